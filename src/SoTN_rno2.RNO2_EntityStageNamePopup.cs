/*
 * Runs one update of an entity whose phase lives in a 16-bit step at +0x2C and a 16-bit substep at
 * +0x2E of the entity that S2 points to. Step 0 passes two global gates, gets a node chain through
 * a call, and fills 87 linked nodes. Step 1 steps through opening substeps chosen through a word
 * table, step 2 counts down a hold timer, and step 3 runs four closing substeps that end by
 * destroying the entity. Every helper is a local function that shares ctx and memory, so they read
 * S2 and the compare registers the outer method leaves behind, and they change S0, S1, S3 and S4
 * freely. Each call ends in one of three ways: it prints the step and substep, it destroys the
 * entity, or it returns at once after an unlisted table word is dispatched.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Tells the outer method how to finish a call. Print runs the two FntPrint calls and then the
    /// epilogue. Destroy passes the entity to DestroyEntity_rno2 and then runs the epilogue.
    /// Dispatched returns at once because control already went through Dispatcher.Call.
    /// </summary>
    private enum StageNamePopupExit
    {
        Print,
        Destroy,
        Dispatched
    }

    /// <summary>
    /// Called once per update with the entity address in A0. All state kept between calls lives in
    /// a few places: the entity fields +0x2C, +0x2E, +0x34, +0x64 and +0x7C through +0x92, the
    /// linked nodes, and the byte at 0x8003BDEE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityStageNamePopup(CpuContext ctx, IMemory mem)
    {
        PSMemory memory = (PSMemory)mem;
        ctx.SP -= 0xA8;
        memory.WriteU32(ctx.SP + 0x98, ctx.S2);
        // S2 holds the entity pointer for the whole call. Every helper reaches entity fields
        // through it, so nothing below may reuse S2 before the epilogue.
        ctx.S2 = ctx.A0;
        memory.WriteU32(ctx.SP + 0xA4, ctx.RA);
        memory.WriteU32(ctx.SP + 0xA0, ctx.S4);
        memory.WriteU32(ctx.SP + 0x9C, ctx.S3);
        memory.WriteU32(ctx.SP + 0x94, ctx.S1);
        memory.WriteU32(ctx.SP + 0x90, ctx.S0);
        // The step is read as unsigned 16 bits, so the signed < 2 tests below only ever see
        // 0..65535. A2 = 1 is not just a compare operand: UpdateClosing compares the substep
        // against A2, A1 and A0 and needs them to still hold 1, 2 and 3.
        ctx.A0 = memory.ReadU16(ctx.S2 + 0x2C);
        ctx.A2 = 0x1;

        StageNamePopupExit exit;
        // Step 1 goes straight to UpdateOpening. Step 0 runs InitPopup first and, if that
        // succeeds, goes on into UpdateOpening in the same call. Step 2 goes to UpdateHolding and
        // step 3 to UpdateClosing. Any other step value only prints.
        if (ctx.A0 == ctx.A2)
        {
            ctx.V0 = (uint)((int)ctx.A0 < 2 ? 1 : 0);
            exit = UpdateOpening();
        }
        else
        {
            ctx.V0 = (uint)((int)ctx.A0 < 2 ? 1 : 0);
            if (ctx.V0 == 0)
            {
                // A1 = 2 stays in place for UpdateClosing, which uses it as the substep value that
                // selects CloseWaitDelay.
                ctx.A1 = 0x2;
                if (ctx.A0 == ctx.A1)
                {
                    ctx.V0 = 0x3;
                    exit = UpdateHolding();
                }
                else
                {
                    ctx.V0 = 0x3;
                    // On the path to UpdateClosing, A0 is the step and therefore 3, which is the
                    // value UpdateClosing tests against for CloseShrinkBox.
                    exit = ctx.A0 != ctx.V0 ? StageNamePopupExit.Print : UpdateClosing();
                }
            }
            else
            {
                ctx.A1 = 0x2;
                if (ctx.A0 != 0)
                {
                    exit = StageNamePopupExit.Print;
                }
                else if (InitPopup())
                {
                    exit = StageNamePopupExit.Destroy;
                }
                else
                {
                    exit = UpdateOpening();
                }
            }
        }

        // An unlisted table word has already run through Dispatcher.Call. This call therefore
        // returns without printing and without the register restore below.
        if (exit == StageNamePopupExit.Dispatched)
        {
            return;
        }

        if (exit == StageNamePopupExit.Destroy)
        {
            // DestroyEntity_rno2 gets the entity pointer in A0; nothing is printed on this path.
            ctx.A0 = ctx.S2;
            ctx.RA = 0x801C10C4;
            DestroyEntity_rno2(ctx, mem);
        }
        else
        {
            // Prints twice: first the step, with 0x801B1DE8 in A0, then the substep, with
            // 0x801B1DF8. Both fields are read again here because the helpers may have changed
            // them during this call.
            ctx.A1 = memory.ReadU16(ctx.S2 + 0x2C);
            ctx.A0 = 0x801B;
            ctx.A0 <<= 16;
            ctx.A0 += 0x1DE8;
            ctx.RA = 0x801C10E0;
            SoTN_main.FntPrint(ctx, mem);
            ctx.A1 = memory.ReadU16(ctx.S2 + 0x2E);
            ctx.A0 = 0x801B;
            ctx.A0 <<= 16;
            ctx.A0 += 0x1DF8;
            ctx.RA = 0x801C10F4;
            SoTN_main.FntPrint(ctx, mem);
        }

        // Restores RA and S0 through S4 from the frame and releases the 0xA8 bytes. This restore
        // is what keeps the helpers' use of S0, S1, S3 and S4 from reaching the caller on the
        // Print and Destroy paths.
        ctx.RA = memory.ReadU32(ctx.SP + 0xA4);
        ctx.S4 = memory.ReadU32(ctx.SP + 0xA0);
        ctx.S3 = memory.ReadU32(ctx.SP + 0x9C);
        ctx.S2 = memory.ReadU32(ctx.SP + 0x98);
        ctx.S1 = memory.ReadU32(ctx.SP + 0x94);
        ctx.S0 = memory.ReadU32(ctx.SP + 0x90);
        ctx.SP += 0xA8;

        // Writes the low byte of V0 into twelve bytes of the node at S0: three bytes each at +0x4,
        // +0x10, +0x1C and +0x28, so all four runs end up equal. Callers load V0 from the level at
        // +0x90 or +0x92 and point S0 at the node first.
        void WriteShade()
        {
            memory.WriteU8(ctx.S0 + 0x2A, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x29, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x28, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x1E, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x1D, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x1C, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x12, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x11, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x10, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.V0);
        }

        // Callers must load V0 with the current substep from +0x2E first. This stores substep + 1
        // and ends the call with a print, so the next substep runs on the next call, not this one.
        StageNamePopupExit NextStep()
        {
            ctx.V0 += 0x1;
            memory.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
            return StageNamePopupExit.Print;
        }

        // Returns true to have the entity destroyed, and false once the nodes are filled. It
        // refuses when the word at 0x80097914 is nonzero, or when the byte at 0x8003BDEE
        // (0x80040000 - 0x4212) is nonzero. OpenFinish sets that byte to 1, so while it stays 1
        // any later pass through step 0 is refused.
        bool InitPopup()
        {
            ctx.V0 = 0x8009;
            ctx.V0 <<= 16;
            ctx.V0 = memory.ReadU32(ctx.V0 + 0x7914);
            if (ctx.V0 != 0)
            {
                return true;
            }
            ctx.V0 = 0x8004;
            ctx.V0 <<= 16;
            ctx.V0 = memory.ReadU8(ctx.V0 - 0x4212);
            if (ctx.V0 != 0)
            {
                return true;
            }

            ctx.A0 = 0x8018;
            ctx.A0 <<= 16;
            ctx.A0 += 0x880;
            ctx.RA = 0x801C052C;
            RNO2_InitializeEntity(ctx, mem);
            // Calls through the function pointer stored at 0x8003C7B8 (0x80040000 - 0x3848) with
            // A0 = 4 and A1 = 0x57. 0x57 is 87, exactly the number of nodes filled below: 4 + 2 +
            // 1 + 40 + 40.
            ctx.A0 = 0x4;
            ctx.V0 = 0x8004;
            ctx.V0 <<= 16;
            ctx.V0 = memory.ReadU32(ctx.V0 - 0x3848);
            ctx.A1 = 0x57;
            ctx.RA = 0x801C0544;
            Dispatcher.Call(ctx, mem, ctx.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF from the call becomes -1 and
            // makes InitPopup return true.
            ctx.V0 <<= 16;
            ctx.A0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFF;
            if (ctx.A0 == ctx.V0)
            {
                ctx.V0 = ctx.A0 << 1;
                return true;
            }
            // Multiplies the index by 0x34 through shifts and adds, building 2A, 3A, 12A, 13A and
            // then 52A. For index 2 that gives 0x68, so S0 = 0x80086FEC + 0x68 = 0x80087054.
            ctx.V0 = ctx.A0 << 1;
            ctx.V0 += ctx.A0;
            ctx.V0 <<= 2;
            ctx.V0 += ctx.A0;
            ctx.V0 <<= 2;
            ctx.V1 = 0x8008;
            ctx.V1 <<= 16;
            ctx.V1 += 0x6FEC;
            ctx.S0 = ctx.V0 + ctx.V1;
            // The index goes to +0x64 and the head node address to +0x7C. Bit 0x800000 is set in
            // the word at +0x34 on both branches.
            ctx.V0 = memory.ReadU32(ctx.S2 + 0x34);
            ctx.V1 = 0x800000;
            memory.WriteU32(ctx.S2 + 0x64, ctx.A0);
            memory.WriteU32(ctx.S2 + 0x7C, ctx.S0);
            ctx.V0 |= ctx.V1;
            if (ctx.S0 == 0)
            {
                memory.WriteU32(ctx.S2 + 0x34, ctx.V0);
            }
            else
            {
                memory.WriteU32(ctx.S2 + 0x34, ctx.V0);
                ctx.V0 = 0x8;

                // Walks the whole chain by following each node's first word until it is zero, and
                // writes 8 to every node's +0x32 halfword. The chain must end in a zero link, or
                // this loop never stops.
                do
                {
                    Interrupts.Poll(ctx, mem);
                    memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
                    ctx.S0 = memory.ReadU32(ctx.S0);
                }
                while (ctx.S0 != 0);
            }

            // The fills below start again from the head and advance S0 without testing for zero,
            // so they rely on the chain having at least 87 linked nodes.
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x7C);
            ctx.S1 = 0x0;
            ctx.S3 = 0x11;
            ctx.T7 = 0x19F;
            ctx.T2 = 0x4;
            ctx.T1 = 0x78;
            ctx.T0 = 0x28;
            ctx.A3 = 0xC;
            ctx.A2 = 0x9D;
            ctx.A1 = 0x80;
            ctx.A0 = 0xC5;
            ctx.V1 = 0x8;
            ctx.V0 = 0xC0;

            // Makes two passes and fills two nodes per pass, so the head and the next three nodes
            // are set. Paired offsets get the same value: +0x8 and +0x20, +0xA and +0x16, +0x14
            // and +0x2C, +0x22 and +0x2E. The second node of each pair starts its +0x8 at 0x80,
            // where the first node's +0x14 ends.
            while (true)
            {
                Interrupts.Poll(ctx, mem);
                // V0 is set back to 0xC0 before each pass, so +0x26 gets 0xC0 - S1: 0xC0 on the
                // first pass and 0xBF on the second.
                ctx.V0 -= ctx.S1;
                ctx.S1 += 0x1;
                ctx.T4 = 0x7C;
                ctx.T6 = 0x40;
                ctx.T3 = 0x68;
                memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.S3);
                memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.T7);
                memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.T2);
                memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.T2);
                memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.T1);
                memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.T1);
                memory.WriteU8(ctx.S0 + 0x19, (byte)0);
                memory.WriteU8(ctx.S0 + 0xD, (byte)0);
                memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.T0);
                memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.T0);
                memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.A3);
                memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.A3);
                memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.A2);
                memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.A2);
                memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.A1);
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.A1);
                memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.S0 = memory.ReadU32(ctx.S0);
                ctx.T5 = 0xF4;
                memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.S3);
                memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.T7);
                memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.V1);
                memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.V1);
                memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.T4);
                memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.T4);
                memory.WriteU8(ctx.S0 + 0x19, (byte)ctx.T6);
                memory.WriteU8(ctx.S0 + 0xD, (byte)ctx.T6);
                memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.T3);
                memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.T3);
                memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.A1);
                memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.A1);
                memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.A2);
                memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
                // S1 has already been incremented here, so this test fails when S1 reaches 2,
                // which is after exactly two passes.
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.A2);
                memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.T5);
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.T5);
                memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.V0 = 0xC0;
            }

            ctx.V0 = 0xC0;
            ctx.S1 = 0x0;
            ctx.T8 = 0x11;
            ctx.S4 = 0x19F;
            ctx.T2 = 0x11;
            ctx.A2 = 0x19D;
            ctx.V0 = 0x4;
            // S0 now points at the fifth node; it is stored at +0x88, and it and the next node are
            // filled much like the loop's pair. T3, T4, T5 and T6 are not set again, so the second
            // of these nodes takes the 0x68, 0x7C, 0xF4 and 0x40 the loop left in them.
            memory.WriteU32(ctx.S2 + 0x88, ctx.S0);
            memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.V0);
            ctx.V0 = 0x78;
            ctx.T1 = 0x28;
            ctx.A1 = 0xC;
            ctx.A0 = 0x9D;
            memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.V0);
            ctx.V0 = 0x80;
            ctx.V1 = 0xC5;
            ctx.T0 = 0xBF;
            ctx.A3 = 0x8;
            memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.T2);
            memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.A2);
            memory.WriteU8(ctx.S0 + 0x19, (byte)0);
            memory.WriteU8(ctx.S0 + 0xD, (byte)0);
            memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.T1);
            memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.T1);
            memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.A1);
            memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.A1);
            memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.A0);
            memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.A0);
            memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V1);
            memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V1);
            memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.T0);
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.A3);
            ctx.S0 = memory.ReadU32(ctx.S0);
            ctx.T7 = 0xC;
            memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.A2);
            ctx.A2 = 0x8;
            memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.T2);
            memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.A2);
            memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.A2);
            memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.T4);
            memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.T4);
            memory.WriteU8(ctx.S0 + 0x19, (byte)ctx.T6);
            memory.WriteU8(ctx.S0 + 0xD, (byte)ctx.T6);
            memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.T3);
            memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.T3);
            memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.A0);
            memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.A0);
            memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.T5);
            memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.T5);
            memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V1);
            memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V1);
            memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.T0);
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.A3);
            ctx.S0 = memory.ReadU32(ctx.S0);
            ctx.S3 = 0x80;
            // The seventh node is stored at +0x84. OpenWaitDelay, OpenGrowBox and CloseShrinkBox
            // later move its +0x8, +0xA, +0x14 and +0x22 fields and their paired fields.
            memory.WriteU32(ctx.S2 + 0x84, ctx.S0);
            // Bytes +0xC and +0x18 are written and then read back, so +0x24 and +0x30 below get
            // exactly those byte values, 0 and 0x40.
            memory.WriteU8(ctx.S0 + 0xC, (byte)0);
            ctx.V1 = memory.ReadU8(ctx.S0 + 0xC);
            ctx.A3 = 0x4;
            memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.T6);
            ctx.A0 = memory.ReadU8(ctx.S0 + 0x18);
            ctx.V0 = 0x3;
            memory.WriteU8(ctx.S0 + 0x7, (byte)ctx.V0);
            ctx.V0 = 0x1A;
            memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
            ctx.V0 = 0x15F;
            memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.V0);
            ctx.V0 = 0xC0;
            memory.WriteU8(ctx.S0 + 0xD, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x19, (byte)ctx.V0);
            ctx.V0 = 0xFF;
            memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.V0);
            ctx.V0 = 0x9B;
            memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V0);
            ctx.V0 = 0xC7;
            memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
            ctx.V0 = 0x10;
            memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.A1);
            memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.A1);
            memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.T5);
            memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.T5);
            memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.V0);
            memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.T1);
            memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.V1);
            memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.A0);
            memory.WriteU8(ctx.S0 + 0x6, (byte)0);
            // Bytes +0x4 through +0x6 are set and then the whole word at +0x4 is copied to +0x10;
            // that word includes +0x7, written as 3 above. The same read-back copies the word at
            // +0x1C to +0x28.
            ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
            ctx.V0 = 0x38;
            memory.WriteU8(ctx.S0 + 0x1C, (byte)ctx.A2);
            memory.WriteU8(ctx.S0 + 0x1D, (byte)0);
            memory.WriteU8(ctx.S0 + 0x1E, (byte)ctx.V0);
            ctx.A0 = memory.ReadU32(ctx.S0 + 0x1C);
            ctx.V0 = 0xB0;
            memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
            ctx.V0 = 0x1D;
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
            memory.WriteU32(ctx.S0 + 0x10, ctx.V1);
            memory.WriteU32(ctx.S0 + 0x28, ctx.A0);
            ctx.S0 = memory.ReadU32(ctx.S0);
            ctx.A2 = 0x78;
            // The eighth node starts the run of 80 nodes stored at +0x8C; the closing substeps
            // walk this run.
            memory.WriteU32(ctx.S2 + 0x8C, ctx.S0);
            ctx.V1 = ctx.S1 + 0x9D;

            // Fills 40 nodes, with i being S1 before its increment, from 0 to 39. +0xA/+0x16 get
            // 0x9D + i and +0x22/+0x2E get 0x9E + i, so i = 0 gives 0x9D/0x9E and i = 39 gives
            // 0xC4/0xC5. Together they cover the 0x9D..0xC5 span of the earlier nodes one unit at
            // a time. +0xD/+0x19 get i and +0x25/+0x31 get i + 1.
            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.A0 = ctx.S1 + 0x9E;
                ctx.A1 = ctx.S1;
                ctx.V0 = ctx.S1 + 0x1;
                ctx.S1 = ctx.V0;
                ctx.V0 = ctx.S1;
                memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.V0);
                memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.V0);
                ctx.V0 = 0xA8;
                memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V1);
                memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V1);
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.A2);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.A2);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.V0);
                // The word at +0x4 is read three times after its bytes are set, and the reads are
                // copied to +0x10, +0x1C and +0x28. All four runs therefore hold 0x78, 0x78, 0xA8
                // and the byte already at +0x7.
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.A0);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                memory.WriteU8(ctx.S0 + 0x19, (byte)ctx.A1);
                memory.WriteU8(ctx.S0 + 0xD, (byte)ctx.A1);
                ctx.A1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V0 = 0xC0;
                memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 40 ? 1 : 0);
                memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.T8);
                memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.S4);
                memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.T7);
                memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.T7);
                memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.S3);
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.S3);
                memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.A3);
                memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.A3);
                memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.A2);
                memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.A2);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.T7);
                memory.WriteU32(ctx.S0 + 0x10, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.A0);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A1);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.V1 = ctx.S1 + 0x9D;
            }

            ctx.V1 = ctx.S1 + 0x9D;
            ctx.S1 = 0x0;
            ctx.T4 = 0x11;
            ctx.T3 = 0x80;
            ctx.T2 = 0xF4;
            ctx.T1 = 0x8;
            ctx.T0 = 0x7C;
            ctx.A3 = 0x78;
            ctx.V1 = ctx.S1 + 0x9D;

            // Fills the next 40 nodes with the same +0xA and +0x22 spans. The differences are
            // +0x8/+0x20 = 0x80 and +0x14/+0x2C = 0xF4 in place of 0xC and 0x80, +0xD/+0x19 = i +
            // 0x40, and +0x25/+0x31 = i + 0x41.
            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.A0 = ctx.S1 + 0x9E;
                ctx.A1 = ctx.S1 + 0x40;
                ctx.V0 = 0x19F;
                memory.WriteU16(ctx.S0 + 0xE, (ushort)ctx.V0);
                ctx.V0 = 0xA8;
                memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V1);
                memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V1);
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.A3);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.A3);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.V0);
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A2 = ctx.S1 + 0x41;
                memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.A0);
                memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.A0);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.S1 += 0x1;
                memory.WriteU8(ctx.S0 + 0x19, (byte)ctx.A1);
                memory.WriteU8(ctx.S0 + 0xD, (byte)ctx.A1);
                ctx.A1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V0 = 0xC0;
                memory.WriteU16(ctx.S0 + 0x26, (ushort)ctx.V0);
                ctx.V0 = 0xC;
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 40 ? 1 : 0);
                memory.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.T4);
                memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.T3);
                memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.T3);
                memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.T2);
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.T2);
                memory.WriteU8(ctx.S0 + 0xC, (byte)ctx.T1);
                memory.WriteU8(ctx.S0 + 0x24, (byte)ctx.T1);
                memory.WriteU8(ctx.S0 + 0x30, (byte)ctx.T0);
                memory.WriteU8(ctx.S0 + 0x18, (byte)ctx.T0);
                memory.WriteU8(ctx.S0 + 0x31, (byte)ctx.A2);
                memory.WriteU8(ctx.S0 + 0x25, (byte)ctx.A2);
                memory.WriteU32(ctx.S0 + 0x10, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.A0);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A1);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.V1 = ctx.S1 + 0x9D;
            }

            ctx.V1 = ctx.S1 + 0x9D;
            ctx.V0 = 0x20;
            // Sets the counter at +0x80 to 0x20 for OpenWaitDelay to count down, then reports
            // success.
            memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
            return false;
        }

        // Only substeps 0 to 4 are handled; 5 or more just prints. The substep is scaled by 4 and
        // used to read a word from the table at 0x801B1E08, so substep 2 reads from 0x801B1E10.
        // The switch then runs whichever handler that word matches.
        StageNamePopupExit UpdateOpening()
        {
            ctx.V1 = memory.ReadU16(ctx.S2 + 0x2E);
            ctx.V0 = (uint)(ctx.V1 < 5 ? 1 : 0);

            if (ctx.V0 == 0)
            {
                ctx.V0 = ctx.V1 << 2;
                return StageNamePopupExit.Print;
            }
            ctx.V0 = ctx.V1 << 2;
            ctx.At = 0x801B;
            ctx.At <<= 16;
            ctx.At += ctx.V0;
            ctx.V0 = memory.ReadU32(ctx.At + 0x1E08);

            switch (ctx.V0)
            {
                case 0x801C09F8:
                    return OpenWaitDelay();
                case 0x801C0A48:
                    return OpenGrowBox();
                case 0x801C0AE0:
                    return OpenFadeInName();
                case 0x801C0B70:
                    return OpenCrossFade();
                case 0x801C0CE8:
                    return OpenFinish();
                default:
                    // A word that matches none of the five cases is called through
                    // Dispatcher.Call. The outer method then returns without printing or
                    // restoring.
                    Dispatcher.Call(ctx, mem, ctx.V0);
                    return StageNamePopupExit.Dispatched;
            }
        }

        // Counts +0x80 down by one per call while it is nonzero. Starting from the 0x20 that
        // InitPopup stores, calls 1 to 32 only decrement. Call 33 resets the node at +0x84 and
        // advances the substep.
        StageNamePopupExit OpenWaitDelay()
        {
            ctx.V0 = memory.ReadU32(ctx.S2 + 0x80);

            if (ctx.V0 != 0)
            {
                ctx.V0 += 0xFFFFFFFF;
                memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
                return StageNamePopupExit.Print;
            }
            ctx.V0 += 0xFFFFFFFF;

            // Puts the node at +0x84 into a collapsed shape. +0x8, +0x14, +0x20 and +0x2C all
            // become 0x80, +0xA, +0x16, +0x22 and +0x2E all become 0xB1, and +0x32 becomes 0x15.
            // OpenGrowBox expands it from here.
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x84);
            ctx.V0 = 0x80;
            memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.V0);
            ctx.V0 = 0xB1;
            memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V0);
            ctx.V0 = 0x15;
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
            return NextStep();
        }

        // Each call moves +0xA/+0x16 down by 4 and +0x22/+0x2E up by 4 while +0xA is at least 156.
        // It also moves +0x8/+0x20 down by 8 and +0x14/+0x2C up by 8 while +0x8 is at least 13.
        // Both tests read signed values. From 0xB1 = 177 the first stops after 6 calls at 153, and
        // from 0x80 = 128 the second stops after 15 calls at 8. The 16th call is therefore the
        // first that changes nothing, and it advances.
        StageNamePopupExit OpenGrowBox()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x84);
            ctx.V0 = (uint)(short)memory.ReadU16(ctx.S0 + 0xA);
            ctx.V1 = ctx.V0;
            ctx.V0 = (uint)((int)ctx.V0 < 156 ? 1 : 0);

            if (ctx.V0 != 0)
            {
                ctx.A0 = 0x0;
            }
            else
            {
                ctx.A0 = 0x0;
                ctx.A0 = 0x1;
                ctx.V0 = memory.ReadU16(ctx.S0 + 0x22);
                ctx.V1 -= 0x4;
                memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V1);
                memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V1);
                ctx.V0 += 0x4;
                memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V0);
                memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
            }

            ctx.V0 = (uint)(short)memory.ReadU16(ctx.S0 + 0x8);
            ctx.V1 = ctx.V0;
            ctx.V0 = (uint)((int)ctx.V0 < 13 ? 1 : 0);

            if (ctx.V0 != 0)
            {
                ctx.V0 = ctx.A0 & 0xFF;
            }
            else
            {
                ctx.V0 = ctx.A0 & 0xFF;
                ctx.A0 |= 0x1;
                ctx.V0 = memory.ReadU16(ctx.S0 + 0x14);
                ctx.V1 -= 0x8;
                memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.V1);
                memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.V1);
                ctx.V0 += 0x8;
                memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.V0);
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                ctx.V0 = ctx.A0 & 0xFF;
            }

            // A0 is nonzero when either axis moved on this call; only a call that moves neither
            // finishes the substep.
            if (ctx.V0 != 0)
            {
                return StageNamePopupExit.Print;
            }
            // Clears the counter at +0x80 and the two levels at +0x90 and +0x92, which the
            // following substeps build up from zero.
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
            memory.WriteU32(ctx.S2 + 0x80, 0x0);
            memory.WriteU16(ctx.S2 + 0x90, (ushort)0);
            memory.WriteU16(ctx.S2 + 0x92, (ushort)0);
            return NextStep();
        }

        // Raises the level at +0x90 by 3 per call and advances the substep once it reads 128 or
        // more as a signed 16-bit value. From 0 that takes 43 calls, since 3 × 43 = 129. The level
        // is not clamped, so the next substep starts from 129. The advance comes before the
        // shading, so this call still writes its level.
        StageNamePopupExit OpenFadeInName()
        {
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x90);
            ctx.V0 += 0x3;
            memory.WriteU16(ctx.S2 + 0x90, (ushort)ctx.V0);
            ctx.V0 <<= 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = (uint)((int)ctx.V0 < 128 ? 1 : 0);

            if (ctx.V0 != 0)
            {
                ctx.S1 = 0x0;
            }
            else
            {
                ctx.S1 = 0x0;
                ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
                ctx.V0 += 0x1;
                memory.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
            }

            // Writes +0x32 = 0x75 and the level into the two nodes starting at +0x88. The loop
            // stops after the second node, so the node after them is not touched.
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x88);
            ctx.V1 = 0x75;
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = memory.ReadU8(ctx.S2 + 0x90);
                ctx.S1 += 0x1;
                WriteShade();
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
            }

            return StageNamePopupExit.Print;
        }

        // Lowers +0x90 by 2 per call, clamping at 0, and shades the two nodes at +0x88 with it.
        // While +0x90 is above 0, +0x92 mirrors it as 0x80 - +0x90; once +0x90 is 0, +0x92 climbs
        // by 4 instead. From 129, call 64 leaves +0x90 = 1 and +0x92 = 127. Call 65 drives +0x90
        // to -1 and clamps it to 0, then sets +0x92 to 131, which is clamped to 128 and advances
        // the substep.
        StageNamePopupExit OpenCrossFade()
        {
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x90);
            ctx.V0 -= 0x2;
            memory.WriteU16(ctx.S2 + 0x90, (ushort)ctx.V0);
            ctx.V0 <<= 16;

            // Without this clamp the shade would come from the low byte of a negative level; -1
            // would write 0xFF.
            if ((int)ctx.V0 >= 0)
            {
                ctx.S1 = 0x0;
            }
            else
            {
                ctx.S1 = 0x0;
                memory.WriteU16(ctx.S2 + 0x90, (ushort)0);
            }

            ctx.S0 = memory.ReadU32(ctx.S2 + 0x88);
            ctx.V1 = 0x35;

            do
            {
                Interrupts.Poll(ctx, mem);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.V0 = memory.ReadU8(ctx.S2 + 0x90);
                ctx.S1 += 0x1;
                WriteShade();
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                ctx.S0 = memory.ReadU32(ctx.S0);
            }
            while (ctx.V0 != 0);

            ctx.V0 = (uint)(short)memory.ReadU16(ctx.S2 + 0x90);

            if (ctx.V0 == 0)
            {
                ctx.V1 = ctx.V0;
                ctx.V0 = memory.ReadU16(ctx.S2 + 0x92);
                ctx.V0 += 0x4;
            }
            else
            {
                ctx.V1 = ctx.V0;
                ctx.V0 = 0x80;
                ctx.V0 -= ctx.V1;
            }

            memory.WriteU16(ctx.S2 + 0x92, (ushort)ctx.V0);
            ctx.V0 = (uint)(short)memory.ReadU16(ctx.S2 + 0x92);
            // A signed test: once +0x92 is 128 or more it is set to exactly 128, the level
            // CloseFadeOutName later lowers from.
            ctx.V0 = (uint)((int)ctx.V0 < 128 ? 1 : 0);

            if (ctx.V0 != 0)
            {
                ctx.S1 = 0x0;
            }
            else
            {
                ctx.S1 = 0x0;
                ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
                ctx.V1 = 0x80;
                memory.WriteU16(ctx.S2 + 0x92, (ushort)ctx.V1);
                ctx.V0 += 0x1;
                memory.WriteU16(ctx.S2 + 0x2E, (ushort)ctx.V0);
            }

            // Shades four nodes from +0x7C with +0x92. The head and the next node get +0x32 =
            // 0x35, and the third and fourth get 0x15. S0 carries over from the first loop into
            // the second, so the order of the two loops decides which nodes each one reaches.
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x7C);
            ctx.V1 = 0x35;

            do
            {
                Interrupts.Poll(ctx, mem);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.V0 = memory.ReadU8(ctx.S2 + 0x92);
                ctx.S1 += 0x1;
                WriteShade();
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                ctx.S0 = memory.ReadU32(ctx.S0);
            }
            while (ctx.V0 != 0);

            ctx.S1 = 0x0;
            ctx.V1 = 0x15;
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = memory.ReadU8(ctx.S2 + 0x92);
                ctx.S1 += 0x1;
                WriteShade();
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
            }

            return StageNamePopupExit.Print;
        }

        // Sets +0x32 = 8 only on the first node at +0x88; the second keeps 0x35. It also sets a
        // hold of 0x40 calls in +0x80, moves to step 2 with substep 0, and writes 1 to the byte at
        // 0x8003BDEE, the same byte InitPopup refuses on.
        StageNamePopupExit OpenFinish()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x88);
            ctx.V0 = 0x8;
            memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
            ctx.V0 = 0x40;
            memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
            ctx.V0 = 0x2;
            memory.WriteU16(ctx.S2 + 0x2C, (ushort)ctx.V0);
            ctx.V0 = 0x1;
            memory.WriteU16(ctx.S2 + 0x2E, (ushort)0);
            ctx.At = 0x8004;
            ctx.At <<= 16;
            memory.WriteU8(ctx.At - 0x4212, (byte)ctx.V0);
            return StageNamePopupExit.Print;
        }

        // Decrements +0x80 once per call. From 0x40, calls 1 to 63 store the new count and print.
        // Call 64 reaches 0, clears the substep and moves to step 3. A counter already at 0 would
        // wrap to 0xFFFFFFFF and hold for that many calls.
        StageNamePopupExit UpdateHolding()
        {
            ctx.V0 = memory.ReadU32(ctx.S2 + 0x80);
            ctx.V0 += 0xFFFFFFFF;

            if (ctx.V0 != 0)
            {
                memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
                return StageNamePopupExit.Print;
            }
            memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
            ctx.V0 = 0x3;
            memory.WriteU16(ctx.S2 + 0x2E, (ushort)0);
            memory.WriteU16(ctx.S2 + 0x2C, (ushort)ctx.V0);
            return StageNamePopupExit.Print;
        }

        // Compares the substep in V1 with A2 = 1, A1 = 2 and A0 = 3, the values the outer method
        // left in those registers. Substep 0 runs CloseFadeOutName, 1 CloseScatterBox, 2
        // CloseWaitDelay and 3 CloseShrinkBox; anything else only prints. S1 is zeroed before
        // CloseFadeOutName because its loop counts in S1.
        StageNamePopupExit UpdateClosing()
        {
            ctx.V1 = memory.ReadU16(ctx.S2 + 0x2E);

            if (ctx.V1 == ctx.A2)
            {
                ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);
                return CloseScatterBox();
            }
            ctx.V0 = (uint)((int)ctx.V1 < 2 ? 1 : 0);

            if (ctx.V0 != 0)
            {
                if (ctx.V1 == 0)
                {
                    ctx.S1 = 0x0;
                    return CloseFadeOutName();
                }
                ctx.S1 = 0x0;
                return StageNamePopupExit.Print;
            }

            if (ctx.V1 == ctx.A1)
            {
                return CloseWaitDelay();
            }
            if (ctx.V1 != ctx.A0)
            {
                return StageNamePopupExit.Print;
            }
            return CloseShrinkBox();
        }

        // Skips the first two nodes after +0x7C and shades the third and fourth with the level in
        // +0x92 and +0x32 = 0x15. The level is written before it is lowered by 4, so from 128 the
        // calls write 128, 124 and so on down to 0. The 33rd call takes it to -4, clamps it to 0
        // and advances.
        StageNamePopupExit CloseFadeOutName()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x7C);
            ctx.S0 = memory.ReadU32(ctx.S0);
            ctx.V1 = 0x15;
            ctx.S0 = memory.ReadU32(ctx.S0);

            do
            {
                Interrupts.Poll(ctx, mem);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.V0 = memory.ReadU8(ctx.S2 + 0x92);
                ctx.S1 += 0x1;
                WriteShade();
                ctx.V0 = (uint)((int)ctx.S1 < 2 ? 1 : 0);
                ctx.S0 = memory.ReadU32(ctx.S0);
            }
            while (ctx.V0 != 0);

            ctx.V0 = memory.ReadU16(ctx.S2 + 0x92);
            ctx.V0 -= 0x4;
            memory.WriteU16(ctx.S2 + 0x92, (ushort)ctx.V0);
            ctx.V0 <<= 16;

            if ((int)ctx.V0 >= 0)
            {
                return StageNamePopupExit.Print;
            }
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
            memory.WriteU16(ctx.S2 + 0x92, (ushort)0);
            return NextStep();
        }

        // S1 starts at 1 and is tested before the node is written, so the loop sets +0x32 = 8 on
        // exactly four nodes from +0x7C, with S1 = 1, 2, 3 and 4.
        StageNamePopupExit CloseScatterBox()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x7C);
            ctx.S1 = 0x0;
            ctx.V1 = 0x8;
            ctx.S1 += 0x1;

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = (uint)((int)ctx.S1 < 4 ? 1 : 0);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V1);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.S1 += 0x1;
            }

            ctx.S1 += 0x1;
            // Walks the 80 nodes from +0x8C in four groups of 20. Every node gets bytes +0x4
            // through +0x6 set to 0x80, and that word is copied to +0x10, +0x1C and +0x28. The
            // bytes +0x13, +0x1F and +0x2B inside those copies are then overwritten. The copies
            // must come first, or those byte writes would be lost.
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x8C);
            ctx.S1 = 0x0;
            ctx.S3 = 0x80;
            ctx.S4 = 0x35;
            ctx.A1 = ctx.S1 << 2;

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                // In the first and third groups, +0x13 gets 4 × i for i = 0 to 19, giving 0, 4 and
                // so on up to 76.
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.S3);
                ctx.V0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.S1 += 0x1;
                memory.WriteU32(ctx.S0 + 0x10, ctx.V0);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A0);
                memory.WriteU8(ctx.S0 + 0x13, (byte)ctx.A1);
                ctx.RA = 0x801C0E74;
                // Random_rno2 is called with S0 still on the current node. Only the low two bits
                // of its result are kept, for +0x1F.
                Random_rno2(ctx, mem);
                ctx.V0 &= 0x3;
                memory.WriteU8(ctx.S0 + 0x1F, (byte)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 20 ? 1 : 0);
                memory.WriteU8(ctx.S0 + 0x2B, (byte)0);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.S4);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.A1 = ctx.S1 << 2;
            }

            ctx.A1 = ctx.S1 << 2;
            ctx.S1 = 0x0;
            ctx.S3 = 0x80;
            ctx.V0 = 0x14;

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                // In the second and fourth groups V0 is reset to 20 on each pass, and +0x13 gets
                // the low byte of -(20 - i) × 4. So i = 0 gives -80 (0xB0) and i = 19 gives -4
                // (0xFC).
                ctx.V0 -= ctx.S1;
                ctx.S1 += 0x1;
                ctx.V0 <<= 2;
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.S3);
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V0 = 0 - ctx.V0;
                memory.WriteU32(ctx.S0 + 0x10, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.A0);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A1);
                memory.WriteU8(ctx.S0 + 0x13, (byte)ctx.V0);
                ctx.RA = 0x801C0EDC;
                Random_rno2(ctx, mem);
                ctx.V0 &= 0x3;
                memory.WriteU8(ctx.S0 + 0x1F, (byte)ctx.V0);
                ctx.V0 = 0x35;
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 20 ? 1 : 0);
                memory.WriteU8(ctx.S0 + 0x2B, (byte)0);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.V0 = 0x14;
            }

            ctx.V0 = 0x14;
            ctx.S1 = 0x0;
            ctx.S3 = 0x80;
            ctx.S4 = 0x35;
            ctx.A1 = ctx.S1 << 2;

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.S3);
                ctx.V0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.S1 += 0x1;
                memory.WriteU32(ctx.S0 + 0x10, ctx.V0);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A0);
                memory.WriteU8(ctx.S0 + 0x13, (byte)ctx.A1);
                ctx.RA = 0x801C0F40;
                Random_rno2(ctx, mem);
                ctx.V0 &= 0x3;
                memory.WriteU8(ctx.S0 + 0x1F, (byte)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 20 ? 1 : 0);
                memory.WriteU8(ctx.S0 + 0x2B, (byte)0);
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.S4);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.A1 = ctx.S1 << 2;
            }

            ctx.A1 = ctx.S1 << 2;
            ctx.S1 = 0x0;
            ctx.S3 = 0x80;
            ctx.V0 = 0x14;

            while (true)
            {
                Interrupts.Poll(ctx, mem);
                ctx.V0 -= ctx.S1;
                ctx.S1 += 0x1;
                ctx.V0 <<= 2;
                memory.WriteU8(ctx.S0 + 0x4, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x5, (byte)ctx.S3);
                memory.WriteU8(ctx.S0 + 0x6, (byte)ctx.S3);
                ctx.V1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A0 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.A1 = memory.ReadU32(ctx.S0 + 0x4);
                ctx.V0 = 0 - ctx.V0;
                memory.WriteU32(ctx.S0 + 0x10, ctx.V1);
                memory.WriteU32(ctx.S0 + 0x1C, ctx.A0);
                memory.WriteU32(ctx.S0 + 0x28, ctx.A1);
                memory.WriteU8(ctx.S0 + 0x13, (byte)ctx.V0);
                ctx.RA = 0x801C0FA8;
                Random_rno2(ctx, mem);
                ctx.V0 &= 0x3;
                memory.WriteU8(ctx.S0 + 0x1F, (byte)ctx.V0);
                ctx.V0 = 0x35;
                memory.WriteU16(ctx.S0 + 0x32, (ushort)ctx.V0);
                ctx.V0 = (uint)((int)ctx.S1 < 20 ? 1 : 0);
                memory.WriteU8(ctx.S0 + 0x2B, (byte)0);
                ctx.S0 = memory.ReadU32(ctx.S0);

                if (ctx.V0 == 0)
                {
                    break;
                }

                ctx.V0 = 0x14;
            }

            ctx.V0 = 0x14;
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
            ctx.V1 = 0x70;
            // After all 80 nodes, +0x80 = 0x70 sets the wait length for CloseWaitDelay, and the
            // substep advances.
            memory.WriteU32(ctx.S2 + 0x80, ctx.V1);
            return NextStep();
        }

        // Each call first calls the routine at 0x801C02C4 once per node in the +0x8C chain, with
        // the node in A0, following first words until a zero link. Then it decrements +0x80. From
        // 0x70 the counter reaches 0 on the 112th call, which advances the substep.
        StageNamePopupExit CloseWaitDelay()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x8C);

            if (ctx.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x801C0FF4;
                    Dispatcher.Call(ctx, mem, 0x801C02C4);
                    ctx.S0 = memory.ReadU32(ctx.S0);
                }
                while (ctx.S0 != 0);
            }
            ctx.V0 = memory.ReadU32(ctx.S2 + 0x80);
            ctx.V0 += 0xFFFFFFFF;

            if (ctx.V0 != 0)
            {
                memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
                return StageNamePopupExit.Print;
            }
            memory.WriteU32(ctx.S2 + 0x80, ctx.V0);
            ctx.V0 = memory.ReadU16(ctx.S2 + 0x2E);
            return NextStep();
        }

        // Runs the same per-node call over the +0x8C chain, then moves the node at +0x84 by 2 per
        // call. +0xA/+0x16 and +0x14 and +0x2C go up; +0x22/+0x2E, +0x8 and +0x20 go down. It asks
        // for destruction once +0x22 is below +0xA, compared as signed values. With the 153 and
        // 201 that OpenGrowBox leaves, call 12 brings both to 177 and call 13 gives 179 against
        // 175. The entity is therefore destroyed on the 13th call.
        StageNamePopupExit CloseShrinkBox()
        {
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x8C);

            if (ctx.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(ctx, mem);
                    ctx.A0 = ctx.S0;
                    ctx.RA = 0x801C1044;
                    Dispatcher.Call(ctx, mem, 0x801C02C4);
                    ctx.S0 = memory.ReadU32(ctx.S0);
                }
                while (ctx.S0 != 0);
            }
            ctx.S0 = memory.ReadU32(ctx.S2 + 0x84);
            ctx.V0 = memory.ReadU16(ctx.S0 + 0xA);
            ctx.V1 = memory.ReadU16(ctx.S0 + 0x8);
            ctx.V0 += 0x2;
            memory.WriteU16(ctx.S0 + 0xA, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x16, (ushort)ctx.V0);
            ctx.V0 = memory.ReadU16(ctx.S0 + 0x22);
            ctx.V1 -= 0x2;
            memory.WriteU16(ctx.S0 + 0x8, (ushort)ctx.V1);
            ctx.V1 = memory.ReadU16(ctx.S0 + 0x20);
            ctx.A0 = (uint)(short)memory.ReadU16(ctx.S0 + 0xA);
            ctx.V0 -= 0x2;
            memory.WriteU16(ctx.S0 + 0x22, (ushort)ctx.V0);
            memory.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
            ctx.V0 = memory.ReadU16(ctx.S0 + 0x14);
            ctx.V1 -= 0x2;
            memory.WriteU16(ctx.S0 + 0x20, (ushort)ctx.V1);
            ctx.V1 = (uint)(short)memory.ReadU16(ctx.S0 + 0x22);
            ctx.V0 += 0x2;
            memory.WriteU16(ctx.S0 + 0x14, (ushort)ctx.V0);
            ctx.V0 = memory.ReadU16(ctx.S0 + 0x2C);
            ctx.V1 = (uint)((int)ctx.V1 < (int)ctx.A0 ? 1 : 0);
            ctx.V0 += 0x2;

            // The last +0x2C write happens on both paths, so the node is fully updated even on the
            // call that returns Destroy.
            if (ctx.V1 == 0)
            {
                memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
                return StageNamePopupExit.Print;
            }
            memory.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            return StageNamePopupExit.Destroy;
        }
    }
}
