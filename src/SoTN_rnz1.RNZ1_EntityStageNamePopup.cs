/*
 * Runs one update of a popup entity whose address arrives in A0 and stays in S2, driven by a state
 * field at entity+44 (0 setup, 1 opening, 2 hold, 3 closing) and a step field at entity+46 within
 * each state. Setup asks for 87 nodes, fills them in and records list heads at entity+124, +132,
 * +136 and +140. The opening, hold and closing handlers then change those nodes through the same
 * heads, until closing returns ExitDestroy. All local functions share the captured CpuContext and
 * memory, so register values set by one part are read by the next. Unless a table word is
 * dispatched, every call ends by passing state and step to FntPrint and restoring the saved
 * registers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz1
{
    /// <summary>
    /// Expects the entity address in A0 and saves S0 to S4 and RA in its stack frame, restoring
    /// them on the ExitPrint and ExitDestroy paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNZ1_EntityStageNamePopup(CpuContext c, IMemory m)
    {
        // Handler outcomes: ExitPrint prints state and step and then restores registers,
        // ExitDestroy destroys the entity and then restores, and ExitReturn leaves at once.
        const int ExitPrint = 0;
        const int ExitDestroy = 1;
        const int ExitReturn = 2;
        // Every field access below goes through e, so the memory passed in must be a PSMemory or
        // this cast throws.
        var e = (PSMemory)m;
        // Reserves 168 bytes; the six saved registers fill bytes 144 to 167, and the handlers then
        // overwrite S0, S1, S3 and S4 freely.
        c.SP = c.SP - 168u;
        e.WriteU32(c.SP + 152u, c.S2);
        // S2 holds the entity address for the whole call, and every handler reaches entity fields
        // as S2 plus an offset.
        c.S2 = c.A0;
        // RA is saved because each call below loads a new return address into it.
        e.WriteU32(c.SP + 164u, c.RA);
        e.WriteU32(c.SP + 160u, c.S4);
        e.WriteU32(c.SP + 156u, c.S3);
        e.WriteU32(c.SP + 148u, c.S1);
        e.WriteU32(c.SP + 144u, c.S0);
        c.A0 = e.ReadU16(c.S2 + 44u);
        // A2 = 1 stays set into UpdateClosing, which compares the step against it.
        c.A2 = 1u;
        int exit = ExitPrint;
        if (c.A0 == c.A2)
        {
            c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            exit = UpdateOpening();
        }
        else
        {
            // A state of 2 or more clears V0 and takes the branch below; a state of 0 sets it.
            c.V0 = (int)c.A0 < 2 ? 1u : 0u;
            if (c.V0 == 0)
            {
                // A1 = 2 also stays set, and on the state 3 route A0 still holds 3, so
                // UpdateClosing gets its comparison values 1, 2 and 3 from the caller.
                c.A1 = 2u;
                if (c.A0 == c.A1)
                {
                    c.V0 = 3u;
                    // UpdateHold returns nothing, so exit stays ExitPrint.
                    UpdateHold();
                }
                else
                {
                    c.V0 = 3u;
                    // States above 3 match nothing here and only print.
                    if (c.A0 == c.V0)
                    {
                        exit = UpdateClosing();
                    }
                }
            }
            else
            {
                // A1 = 2 is set on this path too, though only the state 3 route reads it.
                c.A1 = 2u;
                if (c.A0 == 0)
                {
                    // A failed setup destroys the entity on this same call, while a successful one
                    // runs UpdateOpening right away.
                    exit = InitPopup() ? UpdateOpening() : ExitDestroy;
                }
            }
        }

        // ExitReturn leaves straight after the dispatched call, so neither the printing nor the
        // register restore below runs.
        if (exit == ExitReturn)
        {
            return;
        }

        if (exit == ExitDestroy)
        {
            // DestroyEntity_rnz1 receives the entity address in A0.
            c.A0 = c.S2;
            c.RA = 2149282420u;
            DestroyEntity_rnz1(c, m);
        }
        else
        {
            // The first FntPrint gets the state in A1 and a fixed address in A0, the second gets
            // the step; both run on every ExitPrint, whatever the state.
            c.A1 = e.ReadU16(c.S2 + 44u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 25012u;
            c.RA = 2149282448u;
            SoTN_main.FntPrint(c, m);
            c.A1 = e.ReadU16(c.S2 + 46u);
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 25028u;
            c.RA = 2149282468u;
            SoTN_main.FntPrint(c, m);
        }

        // Restores from the same slots the prologue used and releases the 168 bytes.
        c.RA = e.ReadU32(c.SP + 164u);
        c.S4 = e.ReadU32(c.SP + 160u);
        c.S3 = e.ReadU32(c.SP + 156u);
        c.S2 = e.ReadU32(c.SP + 152u);
        c.S1 = e.ReadU32(c.SP + 148u);
        c.S0 = e.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;

        // Stores V0 + 1 as the new step, so each caller first loads the current step from +46 into
        // V0; any other value in V0 would set an unrelated step.
        void AdvanceStep()
        {
            c.V0 = c.V0 + 1u;
            e.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // Returns false, which the caller turns into ExitDestroy, if either global guard is set or
        // the node request returns -1. Otherwise it fills 87 nodes, records the list heads and
        // sets the timer at +128 to 32.
        bool InitPopup()
        {
            c.V0 = 2148073472u;
            c.V0 = e.ReadU32(c.V0 + 30996u);
            // A nonzero word at this global stops setup.
            if (c.V0 != 0)
            {
                return false;
            }

            // The opening case that switches the state to 2 writes 1 to this same byte, so once a
            // popup has fully opened, later setups fail here while the byte stays nonzero.
            c.V0 = 2147745792u;
            c.V0 = e.ReadU8(c.V0 - 16914u);
            if (c.V0 != 0)
            {
                return false;
            }

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2880u;
            c.RA = 2149279452u;
            RNZ1_InitializeEntity(c, m);
            // Calls the routine whose address is stored at this global with A0 = 4 and A1 = 87. 87
            // equals the nodes filled below: 4 in the first loop, 3 single nodes, then 40 and 40.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = e.ReadU32(c.V0 - 14408u);
            c.A1 = 87u;
            c.RA = 2149279476u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits, and -1 aborts setup.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                return false;
            }

            // Multiplies the index by 52 with shifts and adds (a, 3a, 12a, 13a, 52a); index 2
            // gives 104 bytes past the base, which becomes the first node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = e.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // +100 keeps the index and +124 the first node, and bit 0x800000 is set in the word at
            // +52 on both branches.
            e.WriteU32(c.S2 + 100u, c.A0);
            e.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0)
            {
                e.WriteU32(c.S2 + 52u, c.V0);
            }
            else
            {
                e.WriteU32(c.S2 + 52u, c.V0);
                // Walks the chain through each node's first word, which holds the next node,
                // writing 8 at +50 of every node until a zero link.
                c.V0 = 8u;
                do
                {
                    // Interrupts.Poll is called on every pass of every loop in this method.
                    Interrupts.Poll(c, m);
                    e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = e.ReadU32(c.S0);
                } while (c.S0 != 0);
            }

            // Starts again from the first node; the registers loaded here hold the values copied
            // into the nodes of the first loop.
            c.S0 = e.ReadU32(c.S2 + 124u);
            c.S1 = 0u;
            c.S3 = 17u;
            c.T7 = 415u;
            c.T2 = 4u;
            c.T1 = 120u;
            c.T0 = 40u;
            c.A3 = 12u;
            c.A2 = 157u;
            c.A1 = 128u;
            c.A0 = 197u;
            c.V1 = 8u;
            c.V0 = 192u;
            // Runs twice and fills two consecutive nodes per pass. The left node spans 12 to 128
            // in the pairs +8/+32 and +20/+44, the right one 128 to 244, and both span 157 to 197
            // in +10/+22 and +34/+46.
            while (true)
            {
                Interrupts.Poll(c, m);
                // +38 gets 192 on the first pass and 191 on the second, because V0 is reset to 192
                // and the old S1 is subtracted before S1 grows.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                // T4, T6, T3 and T5 keep these values after the loop and are reused for the sixth
                // node.
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                e.WriteU16(c.S0 + 26u, (ushort)c.S3);
                e.WriteU16(c.S0 + 14u, (ushort)c.T7);
                e.WriteU8(c.S0 + 36u, (byte)c.T2);
                e.WriteU8(c.S0 + 12u, (byte)c.T2);
                e.WriteU8(c.S0 + 48u, (byte)c.T1);
                e.WriteU8(c.S0 + 24u, (byte)c.T1);
                e.WriteU8(c.S0 + 25u, 0);
                e.WriteU8(c.S0 + 13u, 0);
                e.WriteU8(c.S0 + 49u, (byte)c.T0);
                e.WriteU8(c.S0 + 37u, (byte)c.T0);
                e.WriteU16(c.S0 + 8u, (ushort)c.A3);
                e.WriteU16(c.S0 + 32u, (ushort)c.A3);
                e.WriteU16(c.S0 + 10u, (ushort)c.A2);
                e.WriteU16(c.S0 + 22u, (ushort)c.A2);
                e.WriteU16(c.S0 + 20u, (ushort)c.A1);
                e.WriteU16(c.S0 + 44u, (ushort)c.A1);
                e.WriteU16(c.S0 + 34u, (ushort)c.A0);
                e.WriteU16(c.S0 + 46u, (ushort)c.A0);
                e.WriteU16(c.S0 + 38u, (ushort)c.V0);
                e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = e.ReadU32(c.S0);
                c.T5 = 244u;
                e.WriteU16(c.S0 + 26u, (ushort)c.S3);
                e.WriteU16(c.S0 + 14u, (ushort)c.T7);
                e.WriteU8(c.S0 + 36u, (byte)c.V1);
                e.WriteU8(c.S0 + 12u, (byte)c.V1);
                e.WriteU8(c.S0 + 48u, (byte)c.T4);
                e.WriteU8(c.S0 + 24u, (byte)c.T4);
                e.WriteU8(c.S0 + 25u, (byte)c.T6);
                e.WriteU8(c.S0 + 13u, (byte)c.T6);
                e.WriteU8(c.S0 + 49u, (byte)c.T3);
                e.WriteU8(c.S0 + 37u, (byte)c.T3);
                e.WriteU16(c.S0 + 8u, (ushort)c.A1);
                e.WriteU16(c.S0 + 32u, (ushort)c.A1);
                e.WriteU16(c.S0 + 10u, (ushort)c.A2);
                e.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // S1 < 2 limits the loop to two passes, leaving S0 on the fifth node.
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                e.WriteU16(c.S0 + 22u, (ushort)c.A2);
                e.WriteU16(c.S0 + 20u, (ushort)c.T5);
                e.WriteU16(c.S0 + 44u, (ushort)c.T5);
                e.WriteU16(c.S0 + 34u, (ushort)c.A0);
                e.WriteU16(c.S0 + 46u, (ushort)c.A0);
                e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = e.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }

                c.V0 = 192u;
            }

            c.V0 = 192u;
            c.S1 = 0u;
            c.T8 = 17u;
            c.S4 = 415u;
            c.T2 = 17u;
            c.A2 = 413u;
            c.V0 = 4u;
            // +136 records the fifth node, the first of the two nodes whose byte fields the
            // opening's fade cases write.
            e.WriteU32(c.S2 + 136u, c.S0);
            e.WriteU8(c.S0 + 36u, (byte)c.V0);
            e.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            e.WriteU8(c.S0 + 48u, (byte)c.V0);
            e.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            e.WriteU16(c.S0 + 26u, (ushort)c.T2);
            e.WriteU16(c.S0 + 14u, (ushort)c.A2);
            e.WriteU8(c.S0 + 25u, 0);
            e.WriteU8(c.S0 + 13u, 0);
            e.WriteU8(c.S0 + 49u, (byte)c.T1);
            e.WriteU8(c.S0 + 37u, (byte)c.T1);
            e.WriteU16(c.S0 + 8u, (ushort)c.A1);
            e.WriteU16(c.S0 + 32u, (ushort)c.A1);
            e.WriteU16(c.S0 + 10u, (ushort)c.A0);
            e.WriteU16(c.S0 + 22u, (ushort)c.A0);
            e.WriteU16(c.S0 + 20u, (ushort)c.V0);
            e.WriteU16(c.S0 + 44u, (ushort)c.V0);
            e.WriteU16(c.S0 + 34u, (ushort)c.V1);
            e.WriteU16(c.S0 + 46u, (ushort)c.V1);
            e.WriteU16(c.S0 + 38u, (ushort)c.T0);
            e.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = e.ReadU32(c.S0);
            // The sixth node reuses 124, 64, 104 and 244 left in T4, T6, T3 and T5 by the first
            // loop.
            c.T7 = 12u;
            e.WriteU16(c.S0 + 14u, (ushort)c.A2);
            c.A2 = 8u;
            e.WriteU16(c.S0 + 26u, (ushort)c.T2);
            e.WriteU8(c.S0 + 36u, (byte)c.A2);
            e.WriteU8(c.S0 + 12u, (byte)c.A2);
            e.WriteU8(c.S0 + 48u, (byte)c.T4);
            e.WriteU8(c.S0 + 24u, (byte)c.T4);
            e.WriteU8(c.S0 + 25u, (byte)c.T6);
            e.WriteU8(c.S0 + 13u, (byte)c.T6);
            e.WriteU8(c.S0 + 49u, (byte)c.T3);
            e.WriteU8(c.S0 + 37u, (byte)c.T3);
            e.WriteU16(c.S0 + 8u, (ushort)c.V0);
            e.WriteU16(c.S0 + 32u, (ushort)c.V0);
            e.WriteU16(c.S0 + 10u, (ushort)c.A0);
            e.WriteU16(c.S0 + 22u, (ushort)c.A0);
            e.WriteU16(c.S0 + 20u, (ushort)c.T5);
            e.WriteU16(c.S0 + 44u, (ushort)c.T5);
            e.WriteU16(c.S0 + 34u, (ushort)c.V1);
            e.WriteU16(c.S0 + 46u, (ushort)c.V1);
            e.WriteU16(c.S0 + 38u, (ushort)c.T0);
            e.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = e.ReadU32(c.S0);
            c.S3 = 128u;
            // +132 records the seventh node, which the opening grows and closing step 3 shrinks.
            e.WriteU32(c.S2 + 132u, c.S0);
            // Writing and then rereading +12 and +24 puts 0 and 64 into V1 and A0, which are
            // stored later at +36 and +48.
            e.WriteU8(c.S0 + 12u, 0);
            c.V1 = e.ReadU8(c.S0 + 12u);
            c.A3 = 4u;
            e.WriteU8(c.S0 + 24u, (byte)c.T6);
            c.A0 = e.ReadU8(c.S0 + 24u);
            c.V0 = 3u;
            e.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            e.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 351u;
            e.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            e.WriteU8(c.S0 + 13u, (byte)c.V0);
            e.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            e.WriteU8(c.S0 + 37u, (byte)c.V0);
            e.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = 155u;
            e.WriteU16(c.S0 + 10u, (ushort)c.V0);
            e.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 199u;
            e.WriteU16(c.S0 + 34u, (ushort)c.V0);
            e.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 16u;
            e.WriteU16(c.S0 + 8u, (ushort)c.A1);
            e.WriteU16(c.S0 + 32u, (ushort)c.A1);
            e.WriteU16(c.S0 + 20u, (ushort)c.T5);
            e.WriteU16(c.S0 + 44u, (ushort)c.T5);
            e.WriteU8(c.S0 + 4u, (byte)c.V0);
            e.WriteU8(c.S0 + 5u, (byte)c.T1);
            e.WriteU8(c.S0 + 36u, (byte)c.V1);
            e.WriteU8(c.S0 + 48u, (byte)c.A0);
            e.WriteU8(c.S0 + 6u, 0);
            // Reading the word at +4 packs bytes 4 to 7 (16, 40, 0 and the 3 stored at +7) into
            // V1, which is copied whole to +16; the word at +28 is built and copied to +40 the
            // same way.
            c.V1 = e.ReadU32(c.S0 + 4u);
            c.V0 = 56u;
            e.WriteU8(c.S0 + 28u, (byte)c.A2);
            e.WriteU8(c.S0 + 29u, 0);
            e.WriteU8(c.S0 + 30u, (byte)c.V0);
            c.A0 = e.ReadU32(c.S0 + 28u);
            c.V0 = 176u;
            e.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 29u;
            e.WriteU16(c.S0 + 50u, (ushort)c.V0);
            e.WriteU32(c.S0 + 16u, c.V1);
            e.WriteU32(c.S0 + 40u, c.A0);
            c.S0 = e.ReadU32(c.S0);
            c.A2 = 120u;
            // +140 records the eighth node, the first of the 80 that UpdateClosing changes.
            e.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            // Fills 40 nodes, one per pass with S1 from 0 to 39. Node i gets i and i+1 in the byte
            // pairs +13/+25 and +37/+49, and 157+i and 158+i in +10/+22 and +34/+46, so pass 0
            // covers 157 to 158 and pass 39 covers 196 to 197. Every node spans 12 to 128 in the
            // other pairs.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                e.WriteU8(c.S0 + 49u, (byte)c.V0);
                e.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 168u;
                e.WriteU16(c.S0 + 10u, (ushort)c.V1);
                e.WriteU16(c.S0 + 22u, (ushort)c.V1);
                // Bytes 4 to 6 become 120, 120 and 168, and the word at +4 is read three times and
                // stored at +16, +28 and +40, giving four matching copies.
                e.WriteU8(c.S0 + 4u, (byte)c.A2);
                e.WriteU8(c.S0 + 5u, (byte)c.A2);
                e.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = e.ReadU32(c.S0 + 4u);
                e.WriteU16(c.S0 + 34u, (ushort)c.A0);
                e.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = e.ReadU32(c.S0 + 4u);
                e.WriteU8(c.S0 + 25u, (byte)c.A1);
                e.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = e.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                e.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                e.WriteU16(c.S0 + 26u, (ushort)c.T8);
                e.WriteU16(c.S0 + 14u, (ushort)c.S4);
                e.WriteU16(c.S0 + 8u, (ushort)c.T7);
                e.WriteU16(c.S0 + 32u, (ushort)c.T7);
                e.WriteU16(c.S0 + 20u, (ushort)c.S3);
                e.WriteU16(c.S0 + 44u, (ushort)c.S3);
                e.WriteU8(c.S0 + 12u, (byte)c.A3);
                e.WriteU8(c.S0 + 36u, (byte)c.A3);
                e.WriteU8(c.S0 + 48u, (byte)c.A2);
                e.WriteU8(c.S0 + 24u, (byte)c.A2);
                e.WriteU16(c.S0 + 50u, (ushort)c.T7);
                e.WriteU32(c.S0 + 16u, c.V1);
                e.WriteU32(c.S0 + 28u, c.A0);
                e.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = e.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }

                c.V1 = c.S1 + 157u;
            }

            c.V1 = c.S1 + 157u;
            c.S1 = 0u;
            c.T4 = 17u;
            c.T3 = 128u;
            c.T2 = 244u;
            c.T1 = 8u;
            c.T0 = 124u;
            c.A3 = 120u;
            c.V1 = c.S1 + 157u;
            // Fills the next 40 nodes the same way, but they span 128 to 244, use bytes 64+i and
            // 65+i, and get 12 at +50.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1 + 64u;
                c.V0 = 415u;
                e.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 168u;
                e.WriteU16(c.S0 + 10u, (ushort)c.V1);
                e.WriteU16(c.S0 + 22u, (ushort)c.V1);
                e.WriteU8(c.S0 + 4u, (byte)c.A3);
                e.WriteU8(c.S0 + 5u, (byte)c.A3);
                e.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = e.ReadU32(c.S0 + 4u);
                c.A2 = c.S1 + 65u;
                e.WriteU16(c.S0 + 34u, (ushort)c.A0);
                e.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = e.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                e.WriteU8(c.S0 + 25u, (byte)c.A1);
                e.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = e.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                e.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 12u;
                e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (int)c.S1 < 40 ? 1u : 0u;
                e.WriteU16(c.S0 + 26u, (ushort)c.T4);
                e.WriteU16(c.S0 + 8u, (ushort)c.T3);
                e.WriteU16(c.S0 + 32u, (ushort)c.T3);
                e.WriteU16(c.S0 + 20u, (ushort)c.T2);
                e.WriteU16(c.S0 + 44u, (ushort)c.T2);
                e.WriteU8(c.S0 + 12u, (byte)c.T1);
                e.WriteU8(c.S0 + 36u, (byte)c.T1);
                e.WriteU8(c.S0 + 48u, (byte)c.T0);
                e.WriteU8(c.S0 + 24u, (byte)c.T0);
                e.WriteU8(c.S0 + 49u, (byte)c.A2);
                e.WriteU8(c.S0 + 37u, (byte)c.A2);
                e.WriteU32(c.S0 + 16u, c.V1);
                e.WriteU32(c.S0 + 28u, c.A0);
                e.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = e.ReadU32(c.S0);
                if (c.V0 == 0)
                {
                    break;
                }

                c.V1 = c.S1 + 157u;
            }

            c.V1 = c.S1 + 157u;
            c.V0 = 32u;
            // Sets the timer at +128 to 32, which the opening's waiting case counts down first.
            e.WriteU32(c.S2 + 128u, c.V0);
            return true;
        }

        // Runs the opening step held at +46. Steps 0 to 4 read a word from a table at a fixed
        // address plus 4 × step (step 2 reads offset 8) and match it against five known values.
        // Any other word is called through Dispatcher and ends the update with ExitReturn.
        int UpdateOpening()
        {
            c.V1 = e.ReadU16(c.S2 + 46u);
            // Steps of 5 or more change nothing and only print.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                return ExitPrint;
            }

            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = e.ReadU32(c.At + 25044u);
            switch (c.V0)
            {
                case 2149280680u:
                {
                    // While the timer at +128 is nonzero, the step is kept and the timer goes down
                    // by one. With 32 from InitPopup, 32 calls count it down and the 33rd sets
                    // every pair of the +132 node to 128 and 177, puts 21 at +50 and advances.
                    c.V0 = e.ReadU32(c.S2 + 128u);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V0 - 1u;
                    }
                    else
                    {
                        c.V0 = c.V0 - 1u;
                        e.WriteU32(c.S2 + 128u, c.V0);
                        return ExitPrint;
                    }

                    c.S0 = e.ReadU32(c.S2 + 132u);
                    c.V0 = 128u;
                    e.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 177u;
                    e.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    e.WriteU16(c.S0 + 34u, (ushort)c.V0);
                    c.V0 = 21u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = e.ReadU16(c.S2 + 46u);
                    AdvanceStep();
                    return ExitPrint;
                }

                case 2149280760u:
                {
                    // Grows the +132 node each call. While +10 is at least 156, +10/+22 drop by 4
                    // and +34/+46 rise by 4. While +8 is at least 13, +8/+32 drop by 8 and +20/+44
                    // rise by 8.
                    c.S0 = e.ReadU32(c.S2 + 132u);
                    c.V0 = (uint)(short)e.ReadU16(c.S0 + 10u);
                    c.V1 = c.V0;
                    c.V0 = (int)c.V0 < 156 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0u;
                    }
                    else
                    {
                        c.A0 = 0u;
                        c.A0 = 1u;
                        c.V0 = e.ReadU16(c.S0 + 34u);
                        c.V1 = c.V1 - 4u;
                        e.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        e.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        c.V0 = c.V0 + 4u;
                        e.WriteU16(c.S0 + 34u, (ushort)c.V0);
                        e.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    }

                    // From 177 and 128, the first pair stops at 153 and 201 after 6 moves and the
                    // second at 8 and 248 after 15, so the 16th call finds nothing moved.
                    c.V0 = (uint)(short)e.ReadU16(c.S0 + 8u);
                    c.V1 = c.V0;
                    c.V0 = (int)c.V0 < 13 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.A0 & 255u;
                    }
                    else
                    {
                        c.V0 = c.A0 & 255u;
                        c.A0 = c.A0 | 1u;
                        c.V0 = e.ReadU16(c.S0 + 20u);
                        c.V1 = c.V1 - 8u;
                        e.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        e.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        c.V0 = c.V0 + 8u;
                        e.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        e.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.V0 = c.A0 & 255u;
                    }

                    // A0 records whether either pair moved; only a call with no movement clears
                    // +128, +144 and +146 and advances.
                    if (c.V0 != 0)
                    {
                        return ExitPrint;
                    }

                    c.V0 = e.ReadU16(c.S2 + 46u);
                    e.WriteU32(c.S2 + 128u, 0u);
                    e.WriteU16(c.S2 + 144u, 0);
                    e.WriteU16(c.S2 + 146u, 0);
                    AdvanceStep();
                    return ExitPrint;
                }

                case 2149280912u:
                {
                    // Raises +144 by 3 per call and writes its low byte into twelve byte fields
                    // (+4 to 6, +16 to 18, +28 to 30, +40 to 42) of the two nodes from +136. From
                    // 0 it reaches 129 on the 43rd call, which advances the step directly rather
                    // than through AdvanceStep.
                    c.V0 = e.ReadU16(c.S2 + 144u);
                    c.V0 = c.V0 + 3u;
                    e.WriteU16(c.S2 + 144u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.S1 = 0u;
                    }
                    else
                    {
                        c.S1 = 0u;
                        c.V0 = e.ReadU16(c.S2 + 46u);
                        c.V0 = c.V0 + 1u;
                        e.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    }

                    c.S0 = e.ReadU32(c.S2 + 136u);
                    c.V1 = 117u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = e.ReadU8(c.S2 + 144u);
                        c.S1 = c.S1 + 1u;
                        e.WriteU8(c.S0 + 42u, (byte)c.V0);
                        e.WriteU8(c.S0 + 41u, (byte)c.V0);
                        e.WriteU8(c.S0 + 40u, (byte)c.V0);
                        e.WriteU8(c.S0 + 30u, (byte)c.V0);
                        e.WriteU8(c.S0 + 29u, (byte)c.V0);
                        e.WriteU8(c.S0 + 28u, (byte)c.V0);
                        e.WriteU8(c.S0 + 18u, (byte)c.V0);
                        e.WriteU8(c.S0 + 17u, (byte)c.V0);
                        e.WriteU8(c.S0 + 16u, (byte)c.V0);
                        e.WriteU8(c.S0 + 6u, (byte)c.V0);
                        e.WriteU8(c.S0 + 5u, (byte)c.V0);
                        e.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                        c.S0 = e.ReadU32(c.S0);
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        // Only the second node gets 117 here, because the first got it before the
                        // loop.
                        e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    }

                    return ExitPrint;
                }

                case 2149281056u:
                {
                    // Lowers +144 by 2 per call, clamping it to 0 once bit 15 shows it went
                    // negative, and writes its byte into the +136 pair with 53 at +50.
                    c.V0 = e.ReadU16(c.S2 + 144u);
                    c.V0 = c.V0 - 2u;
                    e.WriteU16(c.S2 + 144u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.S1 = 0u;
                    }
                    else
                    {
                        c.S1 = 0u;
                        e.WriteU16(c.S2 + 144u, 0);
                    }

                    c.S0 = e.ReadU32(c.S2 + 136u);
                    c.V1 = 53u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        c.V0 = e.ReadU8(c.S2 + 144u);
                        c.S1 = c.S1 + 1u;
                        e.WriteU8(c.S0 + 42u, (byte)c.V0);
                        e.WriteU8(c.S0 + 41u, (byte)c.V0);
                        e.WriteU8(c.S0 + 40u, (byte)c.V0);
                        e.WriteU8(c.S0 + 30u, (byte)c.V0);
                        e.WriteU8(c.S0 + 29u, (byte)c.V0);
                        e.WriteU8(c.S0 + 28u, (byte)c.V0);
                        e.WriteU8(c.S0 + 18u, (byte)c.V0);
                        e.WriteU8(c.S0 + 17u, (byte)c.V0);
                        e.WriteU8(c.S0 + 16u, (byte)c.V0);
                        e.WriteU8(c.S0 + 6u, (byte)c.V0);
                        e.WriteU8(c.S0 + 5u, (byte)c.V0);
                        e.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                        c.S0 = e.ReadU32(c.S0);
                    } while (c.V0 != 0);

                    // +146 follows 128 minus +144 while +144 is nonzero, then grows by 4 per call.
                    // From 129, +144 is 1 after 64 calls and 0 on the 65th, when +146 goes from
                    // 127 to 131, is clamped to 128 and the step advances.
                    c.V0 = (uint)(short)e.ReadU16(c.S2 + 144u);
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V0;
                        c.V0 = e.ReadU16(c.S2 + 146u);
                        c.V0 = c.V0 + 4u;
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V0 = 128u;
                        c.V0 = c.V0 - c.V1;
                    }

                    e.WriteU16(c.S2 + 146u, (ushort)c.V0);
                    c.V0 = (uint)(short)e.ReadU16(c.S2 + 146u);
                    c.V0 = (int)c.V0 < 128 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.S1 = 0u;
                    }
                    else
                    {
                        c.S1 = 0u;
                        c.V0 = e.ReadU16(c.S2 + 46u);
                        c.V1 = 128u;
                        e.WriteU16(c.S2 + 146u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        e.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    }

                    // The first two nodes from +124 get 53 and the +146 byte; the loop leaves S0
                    // on the third node, so the next loop writes 21 and the same byte into the
                    // third and fourth.
                    c.S0 = e.ReadU32(c.S2 + 124u);
                    c.V1 = 53u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        c.V0 = e.ReadU8(c.S2 + 146u);
                        c.S1 = c.S1 + 1u;
                        e.WriteU8(c.S0 + 42u, (byte)c.V0);
                        e.WriteU8(c.S0 + 41u, (byte)c.V0);
                        e.WriteU8(c.S0 + 40u, (byte)c.V0);
                        e.WriteU8(c.S0 + 30u, (byte)c.V0);
                        e.WriteU8(c.S0 + 29u, (byte)c.V0);
                        e.WriteU8(c.S0 + 28u, (byte)c.V0);
                        e.WriteU8(c.S0 + 18u, (byte)c.V0);
                        e.WriteU8(c.S0 + 17u, (byte)c.V0);
                        e.WriteU8(c.S0 + 16u, (byte)c.V0);
                        e.WriteU8(c.S0 + 6u, (byte)c.V0);
                        e.WriteU8(c.S0 + 5u, (byte)c.V0);
                        e.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                        c.S0 = e.ReadU32(c.S0);
                    } while (c.V0 != 0);

                    c.S1 = 0u;
                    c.V1 = 21u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = e.ReadU8(c.S2 + 146u);
                        c.S1 = c.S1 + 1u;
                        e.WriteU8(c.S0 + 42u, (byte)c.V0);
                        e.WriteU8(c.S0 + 41u, (byte)c.V0);
                        e.WriteU8(c.S0 + 40u, (byte)c.V0);
                        e.WriteU8(c.S0 + 30u, (byte)c.V0);
                        e.WriteU8(c.S0 + 29u, (byte)c.V0);
                        e.WriteU8(c.S0 + 28u, (byte)c.V0);
                        e.WriteU8(c.S0 + 18u, (byte)c.V0);
                        e.WriteU8(c.S0 + 17u, (byte)c.V0);
                        e.WriteU8(c.S0 + 16u, (byte)c.V0);
                        e.WriteU8(c.S0 + 6u, (byte)c.V0);
                        e.WriteU8(c.S0 + 5u, (byte)c.V0);
                        e.WriteU8(c.S0 + 4u, (byte)c.V0);
                        c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                        c.S0 = e.ReadU32(c.S0);
                        if (c.V0 == 0)
                        {
                            break;
                        }

                        e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    }

                    return ExitPrint;
                }

                case 2149281432u:
                {
                    // Ends the opening: puts 8 at +50 of the +136 node, sets a 64-call hold timer,
                    // switches to state 2 with step 0, and sets the global byte that makes
                    // InitPopup stop later setups.
                    c.S0 = e.ReadU32(c.S2 + 136u);
                    c.V0 = 8u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 64u;
                    e.WriteU32(c.S2 + 128u, c.V0);
                    c.V0 = 2u;
                    e.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    c.V0 = 1u;
                    e.WriteU16(c.S2 + 46u, 0);
                    c.At = 2147745792u;
                    e.WriteU8(c.At - 16914u, (byte)c.V0);
                    return ExitPrint;
                }

                default:
                {
                    // A table word that matches no case is used as a call target, and the update
                    // then ends without printing or restoring registers.
                    Dispatcher.Call(c, m, c.V0);
                    return ExitReturn;
                }
            }
        }

        // Counts the +128 timer down once per call; with the 64 left by the opening, 63 calls only
        // store the new count and the 64th resets the step and switches to state 3.
        void UpdateHold()
        {
            c.V0 = e.ReadU32(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0)
            {
                e.WriteU32(c.S2 + 128u, c.V0);
                return;
            }

            e.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = 3u;
            e.WriteU16(c.S2 + 46u, 0);
            e.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }

        // Picks its step by comparing +46 with the 1, 2 and 3 left in A2, A1 and A0 by the caller.
        // Step 0 fades two nodes out, step 1 sets up the 80 nodes from +140, step 2 calls a
        // routine on each of them while a timer runs, and step 3 shrinks the +132 node until the
        // entity is destroyed.
        int UpdateClosing()
        {
            c.V1 = e.ReadU16(c.S2 + 46u);
            if (c.V1 == c.A2)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                // S1 starts at 1, so the loop writes 8 at +50 of exactly four nodes from +124 (S1
                // = 1, 2, 3, 4).
                c.S0 = e.ReadU32(c.S2 + 124u);
                c.S1 = 0u;
                c.V1 = 8u;
                c.S1 = c.S1 + 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (int)c.S1 < 4 ? 1u : 0u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.S0 = e.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.S1 = c.S1 + 1u;
                }

                c.S1 = c.S1 + 1u;
                // Four loops of 20 walk the 80 nodes from +140. Each sets bytes 4 to 6 to 128,
                // copies that word to +16, +28 and +40, then writes byte +19, a value from 0 to 3
                // at +31 taken from Random_rnz1, 0 at +43 and 53 at +50.
                c.S0 = e.ReadU32(c.S2 + 140u);
                c.S1 = 0u;
                c.S3 = 128u;
                c.S4 = 53u;
                c.A1 = c.S1 << 2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    e.WriteU8(c.S0 + 4u, (byte)c.S3);
                    e.WriteU8(c.S0 + 5u, (byte)c.S3);
                    e.WriteU8(c.S0 + 6u, (byte)c.S3);
                    c.V0 = e.ReadU32(c.S0 + 4u);
                    c.V1 = e.ReadU32(c.S0 + 4u);
                    c.A0 = e.ReadU32(c.S0 + 4u);
                    c.S1 = c.S1 + 1u;
                    e.WriteU32(c.S0 + 16u, c.V0);
                    e.WriteU32(c.S0 + 28u, c.V1);
                    e.WriteU32(c.S0 + 40u, c.A0);
                    // Byte +19 is written after the word copy, so it replaces the copied byte; in
                    // this loop it is 4 × i, from 0 to 76.
                    e.WriteU8(c.S0 + 19u, (byte)c.A1);
                    c.RA = 2149281828u;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 3u;
                    e.WriteU8(c.S0 + 31u, (byte)c.V0);
                    c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                    e.WriteU8(c.S0 + 43u, 0);
                    e.WriteU16(c.S0 + 50u, (ushort)c.S4);
                    c.S0 = e.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = c.S1 << 2;
                }

                c.A1 = c.S1 << 2;
                c.S1 = 0u;
                c.S3 = 128u;
                c.V0 = 20u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Here +19 gets −4 × (20 − i) as a byte: 176 for i = 0, rising to 252 for i =
                    // 19.
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 << 2;
                    e.WriteU8(c.S0 + 4u, (byte)c.S3);
                    e.WriteU8(c.S0 + 5u, (byte)c.S3);
                    e.WriteU8(c.S0 + 6u, (byte)c.S3);
                    c.V1 = e.ReadU32(c.S0 + 4u);
                    c.A0 = e.ReadU32(c.S0 + 4u);
                    c.A1 = e.ReadU32(c.S0 + 4u);
                    c.V0 = 0u - c.V0;
                    e.WriteU32(c.S0 + 16u, c.V1);
                    e.WriteU32(c.S0 + 28u, c.A0);
                    e.WriteU32(c.S0 + 40u, c.A1);
                    e.WriteU8(c.S0 + 19u, (byte)c.V0);
                    c.RA = 2149281932u;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 3u;
                    e.WriteU8(c.S0 + 31u, (byte)c.V0);
                    c.V0 = 53u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                    e.WriteU8(c.S0 + 43u, 0);
                    c.S0 = e.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.V0 = 20u;
                }

                // The third and fourth loops repeat the first two on the next 40 nodes.
                c.V0 = 20u;
                c.S1 = 0u;
                c.S3 = 128u;
                c.S4 = 53u;
                c.A1 = c.S1 << 2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    e.WriteU8(c.S0 + 4u, (byte)c.S3);
                    e.WriteU8(c.S0 + 5u, (byte)c.S3);
                    e.WriteU8(c.S0 + 6u, (byte)c.S3);
                    c.V0 = e.ReadU32(c.S0 + 4u);
                    c.V1 = e.ReadU32(c.S0 + 4u);
                    c.A0 = e.ReadU32(c.S0 + 4u);
                    c.S1 = c.S1 + 1u;
                    e.WriteU32(c.S0 + 16u, c.V0);
                    e.WriteU32(c.S0 + 28u, c.V1);
                    e.WriteU32(c.S0 + 40u, c.A0);
                    e.WriteU8(c.S0 + 19u, (byte)c.A1);
                    c.RA = 2149282032u;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 3u;
                    e.WriteU8(c.S0 + 31u, (byte)c.V0);
                    c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                    e.WriteU8(c.S0 + 43u, 0);
                    e.WriteU16(c.S0 + 50u, (ushort)c.S4);
                    c.S0 = e.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.A1 = c.S1 << 2;
                }

                c.A1 = c.S1 << 2;
                c.S1 = 0u;
                c.S3 = 128u;
                c.V0 = 20u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 - c.S1;
                    c.S1 = c.S1 + 1u;
                    c.V0 = c.V0 << 2;
                    e.WriteU8(c.S0 + 4u, (byte)c.S3);
                    e.WriteU8(c.S0 + 5u, (byte)c.S3);
                    e.WriteU8(c.S0 + 6u, (byte)c.S3);
                    c.V1 = e.ReadU32(c.S0 + 4u);
                    c.A0 = e.ReadU32(c.S0 + 4u);
                    c.A1 = e.ReadU32(c.S0 + 4u);
                    c.V0 = 0u - c.V0;
                    e.WriteU32(c.S0 + 16u, c.V1);
                    e.WriteU32(c.S0 + 28u, c.A0);
                    e.WriteU32(c.S0 + 40u, c.A1);
                    e.WriteU8(c.S0 + 19u, (byte)c.V0);
                    c.RA = 2149282136u;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 3u;
                    e.WriteU8(c.S0 + 31u, (byte)c.V0);
                    c.V0 = 53u;
                    e.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = (int)c.S1 < 20 ? 1u : 0u;
                    e.WriteU8(c.S0 + 43u, 0);
                    c.S0 = e.ReadU32(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }

                    c.V0 = 20u;
                }

                c.V0 = 20u;
                c.V0 = e.ReadU16(c.S2 + 46u);
                c.V1 = 112u;
                // Sets a 112-call timer for step 2.
                e.WriteU32(c.S2 + 128u, c.V1);
                AdvanceStep();
                return ExitPrint;
            }

            // A step below 2 that is not 1 is step 0.
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    c.S1 = 0u;
                    return ExitPrint;
                }

                c.S1 = 0u;
                // Skips the first two nodes from +124 and fades the next two, writing 21 at +50
                // and the +146 byte into their twelve fields.
                c.S0 = e.ReadU32(c.S2 + 124u);
                c.S0 = e.ReadU32(c.S0);
                c.V1 = 21u;
                c.S0 = e.ReadU32(c.S0);
                do
                {
                    Interrupts.Poll(c, m);
                    e.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.V0 = e.ReadU8(c.S2 + 146u);
                    c.S1 = c.S1 + 1u;
                    e.WriteU8(c.S0 + 42u, (byte)c.V0);
                    e.WriteU8(c.S0 + 41u, (byte)c.V0);
                    e.WriteU8(c.S0 + 40u, (byte)c.V0);
                    e.WriteU8(c.S0 + 30u, (byte)c.V0);
                    e.WriteU8(c.S0 + 29u, (byte)c.V0);
                    e.WriteU8(c.S0 + 28u, (byte)c.V0);
                    e.WriteU8(c.S0 + 18u, (byte)c.V0);
                    e.WriteU8(c.S0 + 17u, (byte)c.V0);
                    e.WriteU8(c.S0 + 16u, (byte)c.V0);
                    e.WriteU8(c.S0 + 6u, (byte)c.V0);
                    e.WriteU8(c.S0 + 5u, (byte)c.V0);
                    e.WriteU8(c.S0 + 4u, (byte)c.V0);
                    c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                    c.S0 = e.ReadU32(c.S0);
                } while (c.V0 != 0);

                // +146 drops by 4 per call; from 128 it stays at or above 0 for 32 calls and goes
                // negative on the 33rd, which clamps it to 0 and advances.
                c.V0 = e.ReadU16(c.S2 + 146u);
                c.V0 = c.V0 - 4u;
                e.WriteU16(c.S2 + 146u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    return ExitPrint;
                }

                c.V0 = e.ReadU16(c.S2 + 46u);
                e.WriteU16(c.S2 + 146u, 0);
                AdvanceStep();
                return ExitPrint;
            }

            // Step 2, matched against the 2 in A1.
            if (c.V1 == c.A1)
            {
                c.S0 = e.ReadU32(c.S2 + 140u);
                // An empty list at +140 skips the calls, but the timer still runs.
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149282212u;
                        // Calls a fixed routine with each node in A0, following next links until a
                        // zero link.
                        Dispatcher.Call(c, m, 2149278836u);
                        c.S0 = e.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }

                // With 112 from step 1, the 112th call reaches 0 and advances to step 3.
                c.V0 = e.ReadU32(c.S2 + 128u);
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0)
                {
                    e.WriteU32(c.S2 + 128u, c.V0);
                    return ExitPrint;
                }

                e.WriteU32(c.S2 + 128u, c.V0);
                c.V0 = e.ReadU16(c.S2 + 46u);
                AdvanceStep();
                return ExitPrint;
            }

            // Steps other than 0 to 3 only print.
            if (c.V1 != c.A0)
            {
                return ExitPrint;
            }

            c.S0 = e.ReadU32(c.S2 + 140u);
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149282292u;
                    Dispatcher.Call(c, m, 2149278836u);
                    c.S0 = e.ReadU32(c.S0);
                } while (c.S0 != 0);
            }

            // Each call narrows the +10/+22 to +34/+46 span by 4 and widens the +8/+32 to +20/+44
            // span by 4, moving every field by 2.
            c.S0 = e.ReadU32(c.S2 + 132u);
            c.V0 = e.ReadU16(c.S0 + 10u);
            c.V1 = e.ReadU16(c.S0 + 8u);
            c.V0 = c.V0 + 2u;
            e.WriteU16(c.S0 + 10u, (ushort)c.V0);
            e.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = e.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 2u;
            e.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = e.ReadU16(c.S0 + 32u);
            c.A0 = (uint)(short)e.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - 2u;
            e.WriteU16(c.S0 + 34u, (ushort)c.V0);
            e.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = e.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 2u;
            e.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V1 = (uint)(short)e.ReadU16(c.S0 + 34u);
            c.V0 = c.V0 + 2u;
            e.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = e.ReadU16(c.S0 + 44u);
            // Destroys once +34 falls below +10. From 153 and 201, the gap of 48 closes by 4 per
            // call, so the 13th call (179 against 175) returns ExitDestroy.
            c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
            c.V0 = c.V0 + 2u;
            if (c.V1 == 0)
            {
                e.WriteU16(c.S0 + 44u, (ushort)c.V0);
                return ExitPrint;
            }

            e.WriteU16(c.S0 + 44u, (ushort)c.V0);
            return ExitDestroy;
        }
    }
}
