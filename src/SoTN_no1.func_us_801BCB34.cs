/*
 * Runs one frame of a state machine whose entity pointer arrives in A0 and stays in S1. The
 * halfword at offset 44 is the step, and the halfword at 46 is a sub-step inside some steps. Steps
 * 0 to 6 are looked up in a table of code addresses and mapped onto the labels below; a larger
 * step, and each branch of the main group, ends at updatePrimitives, which refreshes the primitive
 * chains reached from offsets 144 and 124 and restores the 80-byte frame. The main group raises
 * and lowers the body toward signed target heights chosen by the byte at 133. Further branches
 * work on the entity in S2 or S1 and end at returnFromPart or returnFromEffect. All data sits in
 * emulated memory reached through the CpuContext registers, with arguments in A0–A3 and results in
 * V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
namespace Recompiled
{
    public static partial class SoTN_no1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BCB34(CpuContext c, IMemory m)
        {
            // The IMemory is cast once so the typed PSMemory reads and writes can be used; any
            // other IMemory implementation makes this explicit cast throw InvalidCastException.
            var mem = (PSMemory)m;
            // Holds the full signed 64-bit product of the multiplications below, which is then
            // split into LO and HI the way the register context expects.
            long product;
            // Reserves an 80-byte frame: saved registers sit at offsets 56 to 72, and offsets 16
            // to about 48 act as the buffer whose address some calls receive in A2.
            c.SP -= 80;
            // The callee-saved registers and RA are stored here so updatePrimitives can reload
            // them; S1 is saved before it is overwritten with the entity pointer, which it then
            // holds for the whole main group.
            mem.WriteU32(c.SP + 60, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 72, c.RA);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 56, c.S0);
            // The step is read as an unsigned 16-bit value, so it is never negative and the
            // below-7 test alone bounds the table index.
            c.V1 = mem.ReadU16(c.S1 + 44);
            // S0 is preset to 0x80070000 + 13272 = 0x800733D8; the moving and landing branches
            // write through S0 + 6 (0x800733DE) when they are entered straight from the switch,
            // before S0 is reused.
            c.S0 = 0x80070000;
            c.S0 += 13272;
            // Only steps 0 to 6 have table entries; a step of 7 or more skips dispatch and goes
            // straight to the primitive refresh.
            c.V0 = c.V1 < 0x00000007 ? 1u : 0;
            bool inTable = c.V0 != 0;
            // The shift by 2 turns the step into a byte offset into a table of 4-byte code
            // addresses; for step 3 the word at 0x801B0000 + 18364 + 12 is read.
            c.V0 = c.V1 << 2;
            if (!inTable) goto updatePrimitives;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18364);
            // Each listed address maps to a label in this method, so control stays local; which
            // label a given step reaches depends on the table contents in memory.
            switch (c.V0)
            {
                case 0x801BCB80: goto l801BCB80;
                case 0x801BCC68: goto l801BCC68;
                case 0x801BCC7C: goto l801BCC7C;
                case 0x801BCDA0: goto l801BCDA0;
                case 0x801BCE94: goto l801BCE94;
                case 0x801BD240: goto l801BD240;
                case 0x801BD724: goto l801BD724;
                case 0x801BDA50: goto l801BDA50;
                case 0x801BDB90: goto l801BDB90;
                case 0x801BDBA8: goto l801BDBA8;
                case 0x801BDC34: goto l801BDC34;
                case 0x801BDCB0: goto l801BDCB0;
                case 0x801BDE34: goto l801BDE34;
                case 0x801BDFDC: goto l801BDFDC;
                case 0x801BDFF4: goto l801BDFF4;
                case 0x801BE010: goto l801BE010;
                case 0x801BE0C0: goto l801BE0C0;
                case 0x801BE1C0: goto l801BE1C0;
                case 0x801BE224: goto l801BE224;
                // An address outside the list is passed to the dispatcher, and the method returns
                // at once without running the register restore at updatePrimitives.
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Initialisation: InitializeEntity_no1 is called with 0x80180000 + 2552 in A0, then this
        // entity's own fields are seeded.
        l801BCB80:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2552;
            // RA is loaded with the follow-on address before each call, so every callee sees the
            // same link value a real call would leave.
            c.RA = 0x801BCB90;
            InitializeEntity_no1(c, m);
            // Both the current value at 132 and the target at 133 start as the byte at 48; the
            // moving steps compare 132 with 133, so equal bytes mean nothing is pending. Bytes 134
            // and 135 start at zero.
            c.V0 = mem.ReadU8(c.S1 + 48);
            mem.WriteU8(c.S1 + 134, 0);
            mem.WriteU8(c.S1 + 135, 0);
            mem.WriteU8(c.S1 + 132, (byte)c.V0);
            mem.WriteU8(c.S1 + 133, (byte)c.V0);
            // Offset 36 gets the halfword at 0x80090000 + 29704 plus 16, kept to 16 bits; for
            // example 100 becomes 116.
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29704);
            c.A0 = 4;
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            // Calls through the pointer stored at 0x80040000 - 14408 with A0 = 4 and A1 = 0x28;
            // the result is read as a signed 16-bit index where -1 means nothing was obtained.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x00000028;
            c.RA = 0x801BCBCC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so a V0
            // of 0x0000FFFF becomes -1 and fails the check.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            bool liftAllocated = c.A1 != c.V0;
            c.V0 = c.A1 << 1;
            if (liftAllocated)
            {
                // Builds index × 52 from shifts and adds: ((i×2 + i)×4 + i)×4 = 52i, added to the
                // base 0x80080000 + 28652; index 3 gives base + 156.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                // The index is kept at 100, the element address at 144, and bit 0x00800000 is ORed
                // into the flags word at 52.
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x00800000;
                mem.WriteU32(c.S1 + 100, c.A1);
                mem.WriteU32(c.S1 + 144, c.S0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.RA = 0x801BCC1C;
                // UnkPolyFunc2_no1 gets the element address in A0; S0 still holds it afterwards,
                // so the following reads follow that element's first-word link.
                UnkPolyFunc2_no1(c, m);
                // A byte at offset 36 of the linked element is cleared, and the element two
                // first-word links past the one at 144 is stored at 124 as the head of the chain
                // walked in updatePrimitives.
                c.V0 = mem.ReadU32(c.S0);
                mem.WriteU8(c.V0 + 36, 0);
                c.S0 = mem.ReadU32(c.S0);
                c.S0 = mem.ReadU32(c.S0);
                mem.WriteU32(c.S1 + 124, c.S0);
            }
            else
            {
                // With no element obtained, both 144 and 124 are zero, so both passes in
                // updatePrimitives are skipped.
                mem.WriteU32(c.S1 + 144, 0);
                mem.WriteU32(c.S1 + 124, 0);
            }
            // CreateEntityFromEntity_no1 runs with A0 = 0x2A, source S1 and destination S1 + 188,
            // a fixed slot 188 bytes after this entity instead of one from AllocEntity_no1.
            c.A0 = 0x2A;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188;
            c.RA = 0x801BCC54;
            CreateEntityFromEntity_no1(c, m);
            // In that slot, the halfword at its offset 6 (194 here) is lowered by 34, and the
            // halfword at its offset 140 (328 here) is cleared.
            c.V0 = mem.ReadU16(c.S1 + 194);
            mem.WriteU16(c.S1 + 328, 0);
            c.V0 = c.V0 - 34;
            mem.WriteU16(c.S1 + 194, (ushort)c.V0);
            goto updatePrimitives;
        // Pass-through step: increments the step so the next frame runs the next table entry.
        l801BCC68:
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto updatePrimitives;
        // Waiting step: the word at 12, which the moving steps later change every frame, is
        // cleared before any checks.
        l801BCC7C:
            mem.WriteU32(c.S1 + 12, 0);
            c.RA = 0x801BCC84;
            // The routine at 0x801C4458 returns a value that is compared as signed against 6; any
            // result below 6, including a negative one, continues.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C4458);
            c.V0 = (uint)((int)c.V0 < 0x00000006 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.RA = 0x801BCC98;
                // The signed result of GetDistanceToPlayerY_no1 must be below 16 for the request
                // checks to run.
                GetDistanceToPlayerY_no1(c, m);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                bool playerNear = c.V0 != 0;
                // The mask 0xC5CFFEDF is built in two halves and ANDed with the word at 0x80070000
                // + 12076; any shared set bit abandons the step for this frame.
                c.V0 = 0xC5CF0000;
                if (playerNear)
                {
                    c.S2 = 0x80070000;
                    c.S2 = mem.ReadU32(c.S2 + 12076);
                    c.V0 = c.V0 | 0xFEDF;
                    c.V0 = c.S2 & c.V0;
                    if (c.V0 != 0) goto updatePrimitives;
                    // The delta comes from the halfword at 0x80090000 + 29840: bit 12 gives 1 and
                    // bit 14 overrides with 0xFF, which counts as -1 within a byte; with neither
                    // bit the delta is 0 and nothing happens.
                    c.V0 = 0x80090000;
                    c.V0 = mem.ReadU16(c.V0 + 29840);
                    c.V1 = c.V0 >> 12;
                    c.V0 = c.V0 & 0x4000;
                    c.S0 = c.V1 & 1;
                    if (c.V0 != 0)
                        c.S0 = 0xFF;
                    c.V0 = c.S0 & 0xFF;
                    if (c.V0 != 0)
                    {
                        // The new target is the current byte at 132 plus the delta, kept to 8
                        // bits: 1 + 0xFF = 0x100 gives 0; 0 + 0xFF gives 0xFF and is dropped; 2 +
                        // 1 = 3 fails the below-3 test. Only targets 0, 1 and 2 are accepted.
                        c.V0 = mem.ReadU8(c.S1 + 132);
                        c.V0 = c.S0 + c.V0;
                        c.S0 = c.V0;
                        c.V1 = c.S0 & 0xFF;
                        c.V0 = 0xFF;
                        bool floorWrapped = c.V1 == c.V0;
                        c.V0 = c.V1 < 3 ? 1u : 0;
                        if (floorWrapped) goto updatePrimitives;
                        c.A0 = 0;
                        if (c.V0 == 0) goto updatePrimitives;
                        // Before the call pair, 2 is stored at 0x80070000 + 12028 and zero at
                        // 12020, 13280 and 13284.
                        c.V1 = 0x80040000;
                        c.V1 = mem.ReadU32(c.V1 - 14300);
                        c.V0 = 2;
                        c.At = 0x80070000;
                        mem.WriteU32(c.At + 12028, c.V0);
                        c.At = 0x80070000;
                        mem.WriteU32(c.At + 12020, 0);
                        c.At = 0x80070000;
                        mem.WriteU32(c.At + 13280, 0);
                        c.At = 0x80070000;
                        mem.WriteU32(c.At + 13284, 0);
                        // Calls the pointer at 0x80040000 - 14300 with A0 = 0 and A1 = 1, then the
                        // pointer at -14304 with A0 = 1 and A1 = 32; the same pair comes back in
                        // the start, rise, lower and landing branches.
                        c.A1 = 1;
                        c.RA = 0x801BCD44;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.A0 = 1;
                        c.V0 = 0x80040000;
                        c.V0 = mem.ReadU32(c.V0 - 14304);
                        c.A1 = 32;
                        c.RA = 0x801BCD5C;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // The accepted target goes to 133, the halfwords at 80 and 82 and the
                        // sub-step are reset, and the step advances by one.
                        c.V0 = mem.ReadU16(c.S1 + 44);
                        mem.WriteU8(c.S1 + 133, (byte)c.S0);
                        mem.WriteU16(c.S1 + 80, 0);
                        mem.WriteU16(c.S1 + 82, 0);
                        mem.WriteU16(c.S1 + 46, 0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                    }
                }
            }
            // Separately from the checks above, a nonzero byte at 148 forces step 3 with sub-step
            // 1, replacing any increment made just before.
            c.V0 = mem.ReadU8(c.S1 + 148);
            bool riding = c.V0 != 0;
            c.V0 = 1;
            if (!riding) goto updatePrimitives;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S1 + 80, 0);
            mem.WriteU16(c.S1 + 82, 0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto updatePrimitives;
        // Start step: when byte 148 is zero it runs the call pair and stores 0 at 0x80070000 +
        // 12020 and 64 at 12028; when the byte is nonzero, these are skipped.
        l801BCDA0:
            c.V0 = mem.ReadU8(c.S1 + 148);
            c.A0 = 0;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 0x801BCDC4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 0x801BCDDC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 64;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12028, c.V0);
            }
            // AnimateEntity_no1 uses data at 0x80180000 + 5456; a nonzero return leaves the step
            // unchanged so the same step repeats next frame, and zero continues below.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 5456;
            c.A1 = c.S1;
            c.RA = 0x801BCE00;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) goto updatePrimitives;
            // Once the animation returns zero, the routine at 0x801CA21C is called with A0 = 1973.
            c.A0 = 1973;
            c.RA = 0x801BCE10;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CA21C);
            // With byte 148 zero, bit 0 is set in the word at 0x80090000 + 29724; the landing step
            // clears that bit again with the mask 0xFFFFFFFE.
            c.V0 = mem.ReadU8(c.S1 + 148);
            if (c.V0 == 0)
            {
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 29724;
                c.V0 = mem.ReadU32(c.V1);
                c.V0 = c.V0 | 1;
                mem.WriteU32(c.V1, c.V0);
            }
            // The countdown at 136 starts at 24, and the sub-step and the halfwords at 80 and 82
            // are cleared.
            c.A0 = mem.ReadU8(c.S1 + 133);
            c.V1 = mem.ReadU8(c.S1 + 132);
            c.V0 = 24;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
            mem.WriteU16(c.S1 + 46, 0);
            mem.WriteU16(c.S1 + 80, 0);
            c.V1 = c.V1 < c.A0 ? 1u : 0;
            mem.WriteU16(c.S1 + 82, 0);
            // A current value at 132 below the target at 133 selects step 4; equal or greater
            // selects step 5.
            if (c.V1 != 0)
            {
                c.V0 = 4;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto updatePrimitives;
            }
            // Step 5 also calls the pointer at 0x80040000 - 14372 with A0 = 1773, but only when
            // byte 148 is zero.
            c.V1 = mem.ReadU8(c.S1 + 148);
            c.V0 = 5;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            if (c.V1 != 0) goto updatePrimitives;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1773;
            c.RA = 0x801BCE8C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto updatePrimitives;
        // Rising step. With byte 148 zero it keeps the halfword at S0 + 6 four units below this
        // entity's offset 6, and uses the countdown at 136 to choose the order of that write and
        // the MoveEntity_no1 call.
        l801BCE94:
            c.V0 = mem.ReadU8(c.S1 + 148);
            if (c.V0 == 0)
            {
                // While the signed countdown is nonzero, the write happens before the move and the
                // countdown drops by one; once it reaches zero, the move comes first.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136);
                if (c.V0 == 0)
                {
                    c.RA = 0x801BCEC4;
                    MoveEntity_no1(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 0x801BCEEC;
                    MoveEntity_no1(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 136);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 136, (ushort)c.V0);
                }
                // After the call pair, 0x4000 goes to 0x80070000 + 12020, 2 goes to 12028, and
                // bits 0x41 are ORed into the word at 12064.
                c.A0 = 0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 0x801BCF14;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 0x801BCF2C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x4000;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V1 = 2;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12028, c.V1);
                c.V0 = c.V0 | 65;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12064, c.V0);
            }
            else
            {
                // With byte 148 nonzero, only MoveEntity_no1 runs and no global values are
                // touched.
                c.RA = 0x801BCF68;
                MoveEntity_no1(c, m);
            }
            // The height is offset 6 plus the halfword at 0x80070000 + 12434; only its low 16
            // bits, sign-extended, are used in the comparisons below.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 12434);
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.A0 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1;
            c.S2 = c.A0;
            // The sub-step selects the work: 0 accelerates here, 1 goes to riseSubstep1, 2 goes to
            // riseSlowDown and 3 goes to settleDirection; any other value does nothing this frame.
            if (c.V1 == c.V0) goto riseSubstep1;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 3;
                if (c.V1 == 2) goto riseSlowDown;
                bool riseSettling = c.V1 == c.V0;
                c.V1 = c.A0 << 16;
                if (riseSettling) goto settleDirection;
                goto updatePrimitives;
            }
            if (c.V1 != 0) goto updatePrimitives;
            // Sub-step 0 subtracts 8192 from the word at 12 each frame, so after 8 frames it is
            // 0x10000 lower.
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU32(c.S1 + 124);
            c.V0 = c.V0 - 8192;
            mem.WriteU32(c.S1 + 12, c.V0);
            // Only when a chain head is stored at 124 is the routine at 0x801C19F0 called, and its
            // result is tested for divisibility by 10.
            if (c.V1 != 0)
            {
                c.RA = 0x801BCFE0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
                // Multiplying by 0x66666667, shifting HI right by 2 and subtracting the sign bit
                // is signed division by 10; q×10 is rebuilt as (q×4 + q)×2. For 37, q = 3 and 30 ≠
                // 37; for 40, q = 4 and the values match.
                c.V1 = 0x66660000;
                c.V1 = c.V1 | 0x6667;
                product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 2);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 1;
                if (c.V0 == c.V1)
                {
                    // FindFirstUnkPrim2_no1 searches from the chain head at 124 with A1 = 2; a
                    // zero result skips the setup, but the toggle below still flips.
                    c.A0 = mem.ReadU32(c.S1 + 124);
                    c.A1 = 2;
                    c.RA = 0x801BD01C;
                    FindFirstUnkPrim2_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0)
                    {
                        // The found element goes to UnkPolyFunc2_no1; then, through its first-word
                        // link, halfword 20 gets offset 2 + 16, halfword 10 gets offset 6 + 44,
                        // and byte 40 gets the toggle byte at 134.
                        c.A0 = c.S0;
                        c.RA = 0x801BD030;
                        UnkPolyFunc2_no1(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = c.V0 + 16;
                        mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = c.V0 + 44;
                        mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU8(c.S1 + 134);
                        mem.WriteU8(c.V1 + 40, (byte)c.V0);
                    }
                    // Byte 134 flips between 0 and 1 on each multiple of 10, so successive set-up
                    // elements get alternating values.
                    c.V0 = mem.ReadU8(c.S1 + 134);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S1 + 134, (byte)c.V0);
                }
            }
            // The target is the signed halfword at 0x80180000 + 5480 + 2 × byte 133 (byte 133 = 2
            // reads +5484); movement continues only while the height is below it.
            c.A0 = mem.ReadU8(c.S1 + 133);
            c.V1 = c.S2 << 16;
            c.V0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            c.V0 = 2;
            if (c.V1 == 0) goto updatePrimitives;
            // A target index of 2 takes the branch below that spawns three children; targets 0 and
            // 1 halve the word at 12 instead.
            bool topFloor = c.A0 == c.V0;
            c.A0 = 1971;
            if (topFloor)
            {
                // Calls the pointer at 0x80040000 - 14372 with A0 = 1971, then the pointer at
                // -14404 with A0 = signed offset 2, A1 = offset 6 minus 24 sign-extended, A2 = the
                // stack buffer at SP + 16 and A3 = 0.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.S3 = 0x80080000;
                c.S3 = c.S3 - 10152;
                c.S2 = 0;
                c.RA = 0x801BD0B8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A1 = mem.ReadU16(c.S1 + 6);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 24;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801BD0E0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The halfword at SP + 48, 32 bytes into the buffer, is added to offset 6; the
                // sub-step becomes 2, and the word at 12 is negated so that riseSlowDown can take
                // it back down.
                c.A0 = mem.ReadU16(c.SP + 48);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = mem.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + c.A0;
                c.V1 = 0u - c.V1;
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                mem.WriteU32(c.S1 + 12, c.V1);
                // Three passes with S2 = 0, 1, 2; each pass calls AllocEntity_no1 with A0 =
                // 0x80080000 - 10152 and A1 = A0 + 6016, and a zero result skips that child.
                c.A0 = c.S3;
                do
                {
                    // Polls the interrupt runtime once per pass of the loop.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016;
                    c.RA = 0x801BD110;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    c.A0 = 6;
                    if (c.S0 != 0)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801BD128;
                        CreateEntityFromEntity_no1(c, m);
                        // Child i gets offset 30 = 1024 - 1024i (1024, 0, -1024), offset 48 = 16,
                        // offset 2 moved by 8i - 8 (-8, 0, +8), offset 6 lowered by 24, and bit 4
                        // set in byte 25.
                        c.V1 = c.S2 << 10;
                        c.V0 = 1024;
                        c.V0 = c.V0 - c.V1;
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                        c.V0 = 16;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = c.S2 << 3;
                        c.V1 = c.V1 - 8;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.V1 = mem.ReadU8(c.S0 + 25);
                        c.V0 = c.V0 - 24;
                        c.V1 = c.V1 | 4;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 25, (byte)c.V1);
                    }
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                    c.A0 = c.S3;
                } while (c.V0 != 0);
                goto updatePrimitives;
            }
            // Targets 0 and 1: calls the -14372 pointer with 1653, sets byte 135, halves the word
            // at 12 toward zero and increments the sub-step.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1653;
            c.RA = 0x801BD198;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Adding the sign bit before the arithmetic shift rounds toward zero: -7 becomes (-7 +
            // 1) >> 1 = -3, and 7 becomes 3.
            c.A0 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1;
            mem.WriteU8(c.S1 + 135, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.A0 = c.A0 + 1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S1 + 12, c.V0);
            mem.WriteU16(c.S1 + 46, (ushort)c.A0);
            goto updatePrimitives;
        // Sub-step 1 adds 0x10000 per frame, then compares the height with target + 8; movement
        // stops once the height exceeds that value, so with target 100, 109 stops and 108
        // continues.
        riseSubstep1:
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = 0x00010000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mem.ReadU8(c.S1 + 133);
            c.V1 = c.A0 << 16;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V0 + 8;
            goto compareTargetHeight;
        // Adds -0x20000 per frame until the word at 12 turns negative; for example 0x30000 goes to
        // 0x10000 and then to -0x10000, which stops it with sub-step 3.
        riseSlowDown:
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = 0xFFFE0000;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12, c.V0);
            if ((int)c.V0 >= 0) goto updatePrimitives;
            c.V0 = 3;
            goto stopVertical;
        // Shared by the rise and lower branches, which enter with V1 = height << 16; byte 135 is
        // cleared first.
        settleDirection:
            c.V0 = mem.ReadU8(c.S1 + 133);
            mem.WriteU8(c.S1 + 135, 0);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V1 = (uint)((int)c.V1 >> 16);
            // An exact match goes to reachedTarget; otherwise the halfword at 14 gets 0xFFFF when
            // the target is below the height and 1 when it is above (target 100, height 103 gives
            // 0xFFFF).
            bool atTarget = c.V1 == c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (atTarget) goto reachedTarget;
            if (c.V0 != 0)
                c.V0 = 0xFFFFFFFF;
            else
                c.V0 = 1;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            goto updatePrimitives;
        // Lowering step: the same shape as rising, but the shared section stores only 0x4000 and 2
        // and does not OR into 12064.
        l801BD240:
            c.V0 = mem.ReadU8(c.S1 + 148);
            if (c.V0 == 0)
            {
                // The countdown at 136 chooses the order of the S0 + 6 write and the move exactly
                // as in the rising step.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 136);
                if (c.V0 == 0)
                {
                    c.RA = 0x801BD268;
                    MoveEntity_no1(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.RA = 0x801BD290;
                    MoveEntity_no1(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 136);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 136, (ushort)c.V0);
                }
                // Makes the same call pair as the other moving branches; this step stores only
                // 0x4000 and 2 and does not OR into 12064.
                c.A0 = 0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 0x801BD2B8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 0x801BD2D0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x4000;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, c.V0);
                c.V0 = 2;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12028, c.V0);
            }
            else
            {
                c.RA = 0x801BD2F8;
                MoveEntity_no1(c, m);
            }
            // Here the height is kept in A1 and S2, and lowerSubstep1 and lowerSlowDown read it
            // from A1.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 12434);
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.A1 = c.V0 + c.V1;
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1;
            c.S2 = c.A1;
            // Sub-step 1 goes to lowerSubstep1, 2 to lowerSlowDown and 3 to settleDirection;
            // sub-step 0 continues below, and other values do nothing.
            if (c.V1 == c.V0) goto lowerSubstep1;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 3;
                if (c.V1 == 2) goto lowerSlowDown;
                bool lowerSettling = c.V1 == c.V0;
                c.V1 = c.A1 << 16;
                if (lowerSettling) goto settleDirection;
                goto updatePrimitives;
            }
            if (c.V1 != 0) goto updatePrimitives;
            // Sub-step 0 adds 16384 per frame to the word at 12, the opposite sign of the rising
            // step.
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU32(c.S1 + 124);
            c.V0 = c.V0 + 16384;
            mem.WriteU32(c.S1 + 12, c.V0);
            // The same every-tenth-value primitive setup as in rising, keyed on a nonzero chain
            // head at 124.
            if (c.V1 != 0)
            {
                c.RA = 0x801BD370;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
                c.V1 = 0x66660000;
                c.V1 = c.V1 | 0x6667;
                product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 2);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 1;
                if (c.V0 == c.V1)
                {
                    c.A0 = mem.ReadU32(c.S1 + 124);
                    c.A1 = 2;
                    c.RA = 0x801BD3AC;
                    FindFirstUnkPrim2_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801BD3C0;
                        UnkPolyFunc2_no1(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = c.V0 + 16;
                        mem.WriteU16(c.V1 + 20, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 6);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = c.V0 + 44;
                        mem.WriteU16(c.V1 + 10, (ushort)c.V0);
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU8(c.S1 + 134);
                        mem.WriteU8(c.V1 + 40, (byte)c.V0);
                        // Unlike rising, bit 16 is also ORed into byte 40 of the linked element
                        // after the toggle value is copied.
                        c.V1 = mem.ReadU32(c.S0);
                        c.V0 = mem.ReadU8(c.V1 + 40);
                        c.V0 = c.V0 | 16;
                        mem.WriteU8(c.V1 + 40, (byte)c.V0);
                    }
                    c.V0 = mem.ReadU8(c.S1 + 134);
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU8(c.S1 + 134, (byte)c.V0);
                }
            }
            // Lowering continues only while the target from the table at 0x80180000 + 5480 is
            // below the height.
            c.V0 = mem.ReadU8(c.S1 + 133);
            c.V1 = c.S2 << 16;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            bool belowTarget = c.V0 != 0;
            c.V0 = 1;
            if (!belowTarget) goto updatePrimitives;
            // Byte 135 is set first; a target index of 0 then takes the spawning branch, and 1 or
            // 2 halve the word at 12.
            c.V1 = mem.ReadU8(c.S1 + 133);
            mem.WriteU8(c.S1 + 135, (byte)c.V0);
            if (c.V1 == 0)
            {
                // Calls the -14372 pointer with 1971; the word at 12 is negated and halved toward
                // zero before the next call, so 0x50000 becomes -0x28000.
                c.A0 = 1971;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.S3 = 0x80080000;
                c.S3 = c.S3 - 10152;
                c.S2 = 0;
                c.RA = 0x801BD46C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // Calls the -14404 pointer with A1 = offset 6 + 36, then adds the halfword at SP +
                // 40, 24 bytes into the buffer, to offset 6 and sets sub-step 2.
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
                c.A1 = mem.ReadU16(c.S1 + 6);
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.A1 = c.A1 + 36;
                c.A1 = c.A1 << 16;
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801BD4B0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 6);
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V0 = 2;
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S1 + 6, (ushort)c.V1);
                c.A0 = c.S3;
                // Spawns three children as in rising, but each child's offset 6 is raised by 36
                // instead of lowered by 24.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016;
                    c.RA = 0x801BD4D4;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    c.A0 = 6;
                    if (c.S0 != 0)
                    {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801BD4EC;
                        CreateEntityFromEntity_no1(c, m);
                        c.V1 = c.S2 << 10;
                        c.V0 = 1024;
                        c.V0 = c.V0 - c.V1;
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                        c.V0 = 16;
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = c.S2 << 3;
                        c.V1 = c.V1 - 8;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.V1 = mem.ReadU8(c.S0 + 25);
                        c.V0 = c.V0 + 36;
                        c.V1 = c.V1 | 4;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU8(c.S0 + 25, (byte)c.V1);
                    }
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                    c.A0 = c.S3;
                } while (c.V0 != 0);
                goto updatePrimitives;
            }
            // Targets 1 and 2: calls with 1653, sets the sub-step directly to 1 and halves the
            // word at 12 toward zero.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1653;
            c.RA = 0x801BD55C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S1 + 12, c.V0);
            goto updatePrimitives;
        // Adds 0xFFFE8000, which is -0x18000, per frame, and loads V0 = height and V1 = target, so
        // compareTargetHeight stops once the height drops below the target.
        lowerSubstep1:
            c.A0 = 0xFFFE0000;
            c.A0 = c.A0 | 0x8000;
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU8(c.S1 + 133);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 1;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = c.A1 << 16;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V0 = (uint)((int)c.V0 >> 16);
        // Shared tail: a signed V0 < V1 stops vertical motion; otherwise nothing changes this
        // frame.
        compareTargetHeight:
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            bool pastTarget = c.V0 != 0;
            c.V0 = 3;
            if (!pastTarget) goto updatePrimitives;
        // Clears the word at 12 and stores V0 as the sub-step; each path arriving here has set V0
        // to 3, so settleDirection runs next.
        stopVertical:
            mem.WriteU32(c.S1 + 12, 0);
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto updatePrimitives;
        // Adds 0x10000 to the old value in A0; while the sum stays zero or negative, nothing else
        // happens this frame.
        lowerSlowDown:
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.V0 = 0x00010000;
            c.V0 = c.A0 + c.V0;
            mem.WriteU32(c.S1 + 12, c.V0);
            if ((int)c.V0 <= 0) goto updatePrimitives;
            c.V1 = mem.ReadU8(c.S1 + 133);
            // Once the sum is positive, the stored word is replaced with old + 16384, and the
            // spawn below runs only when the target is below the height.
            c.V0 = c.A0 + 16384;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = c.A1 << 16;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 5480);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            c.A2 = c.SP + 16;
            if (c.V1 == 0) goto updatePrimitives;
            c.A3 = 0;
            c.S2 = 0;
            c.A1 = mem.ReadU16(c.S1 + 6);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 36;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BD630;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // This spawn skips the 1971 call; it clears the word at 12, sets sub-step 3 and adds
            // the halfword at SP + 40 to offset 6.
            c.S3 = 0x80080000;
            c.S3 = c.S3 - 10152;
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = 3;
            mem.WriteU32(c.S1 + 12, 0);
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.A0 = c.S3;
            // The same three-child loop as the lowering spawn, with each child's offset 6 raised
            // by 36.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 0x801BD660;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                c.A0 = 6;
                if (c.S0 != 0)
                {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801BD678;
                    CreateEntityFromEntity_no1(c, m);
                    c.V1 = c.S2 << 10;
                    c.V0 = 1024;
                    c.V0 = c.V0 - c.V1;
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    mem.WriteU16(c.S0 + 30, (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    c.V0 = c.S2 << 3;
                    c.V1 = c.V1 - 8;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                    c.V1 = mem.ReadU8(c.S0 + 25);
                    c.V0 = c.V0 + 36;
                    c.V1 = c.V1 | 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 25, (byte)c.V1);
                }
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                c.A0 = c.S3;
            } while (c.V0 != 0);
            goto updatePrimitives;
        // The height sits exactly on the target: the sub-step is reset and the step becomes 6.
        reachedTarget:
            c.V0 = 6;
            mem.WriteU16(c.S1 + 46, 0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto updatePrimitives;
        // Landing step: sub-step 1 goes to landSubstep1 and 2 goes to finishLanding; sub-step 0
        // continues below, and any other value does nothing.
        l801BD724:
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V1 == 1) goto landSubstep1;
            if (c.V0 == 0)
            {
                c.V0 = 2;
                if (c.V1 == c.V0) goto finishLanding;
                goto updatePrimitives;
            }
            if (c.V1 != 0) goto updatePrimitives;
            // Sub-step 0: with byte 148 zero, S0 + 6 is set to offset 6 minus 8; in either case
            // bit 0 of the word at 0x80090000 + 29724 is cleared.
            c.V0 = mem.ReadU8(c.S1 + 148);
            c.V1 = 0xFFFFFFFE;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 8;
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            }
            // Clears the bit set in the start step, zeroes the word at 12, and moves to sub-step 1
            // through advanceSubstep.
            c.A0 = 0x80090000;
            c.A0 = c.A0 + 29724;
            c.V0 = mem.ReadU32(c.A0);
            c.V0 = c.V0 & c.V1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 46);
            mem.WriteU32(c.S1 + 12, 0);
            goto advanceSubstep;
        // With byte 148 zero it makes the call pair, then stores 0 at 0x80070000 + 12020 and 2 at
        // 12028.
        landSubstep1:
            c.V0 = mem.ReadU8(c.S1 + 148);
            c.A0 = 0;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14300);
                c.A1 = 1;
                c.RA = 0x801BD7C8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14304);
                c.A1 = 32;
                c.RA = 0x801BD7E0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 2;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12020, 0);
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12028, c.V0);
            }
            // AnimateEntity_no1 with data at 0x80180000 + 5468; the sub-step stays at 1 until the
            // call returns zero.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 5468;
            c.A1 = c.S1;
            c.RA = 0x801BD804;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0) goto updatePrimitives;
            // The halfwords at 80 and 82 are cleared before the sub-step moves to 2.
            c.V0 = mem.ReadU16(c.S1 + 46);
            mem.WriteU16(c.S1 + 80, 0);
            mem.WriteU16(c.S1 + 82, 0);
        advanceSubstep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto updatePrimitives;
        // Arrives with V0 = 2: byte 148 and the sub-step are cleared, the step becomes 2, and
        // target 133 is copied into 132 so the two values match again.
        finishLanding:
            c.V1 = mem.ReadU8(c.S1 + 133);
            mem.WriteU8(c.S1 + 148, 0);
            mem.WriteU16(c.S1 + 46, 0);
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU8(c.S1 + 132, (byte)c.V1);
        // Runs at the end of each branch in the main group: an element at 144 is passed in A0 to
        // func_us_801BC9A8.
        updatePrimitives:
            c.S0 = mem.ReadU32(c.S1 + 144);
            if (c.S0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801BD850;
                func_us_801BC9A8(c, m);
            }
            // Walks the chain from 124 through first-word links until a zero link, calling
            // func_us_801BC598 on each element whose byte 43 has bit 0x08 set.
            c.S0 = mem.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.S0 + 43);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801BD87C;
                        func_us_801BC598(c, m);
                    }
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // Reloads RA and S0–S3 from the 80-byte frame in the reverse of the prologue, then
            // releases it.
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP += 80;
            return;
        // Part initialisation on the entity in S2: InitializeEntity_no1 with 0x80180000 + 2504,
        // after which the low nibble of the halfword at 48 drives most settings.
        l801BDA50:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2504;
            c.RA = 0x801BDA60;
            InitializeEntity_no1(c, m);
            // Byte 25 gets bits 0x0F; byte 108 is 128 for nibble 0 or 1 and 32 otherwise.
            c.V0 = mem.ReadU8(c.S2 + 25);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 | 15;
            c.V1 = c.V1 & 15;
            c.V1 = (uint)(c.V1 < 2 ? 1 : 0);
            mem.WriteU8(c.S2 + 25, (byte)c.V0);
            c.V0 = c.V1 != 0 ? 128u : 32u;
            mem.WriteU8(c.S2 + 108, (byte)c.V0);
            // Offsets 26 and 28 both get the halfword at 0x80180000 + 5516 + 2 × nibble; nibble 3
            // reads +5522.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU16(c.At + 5516);
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 & 1;
            mem.WriteU16(c.S2 + 26, (ushort)c.V1);
            mem.WriteU16(c.S2 + 28, (ushort)c.V1);
            // An odd value at 48 sets offset 30 to 0xFC00, which is -1024 as a signed halfword; an
            // even value sets it to zero.
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S2 + 30, 0);
            }
            else
            {
                c.V0 = 0xFFFFFC00;
                mem.WriteU16(c.S2 + 30, (ushort)c.V0);
            }
            // Offset 36 = (64 - value) & 15, so a value of 3 gives 61 & 15 = 13; offset 86 is 100
            // when bit 8 of the value is set and 98 otherwise.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V1 = 64;
            c.V1 = c.V1 - c.V0;
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V1 = c.V1 & 15;
            c.V0 = c.V0 & 256;
            mem.WriteU16(c.S2 + 36, (ushort)c.V1);
            c.V0 = c.V0 == 0 ? 98u : 100u;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            // The same pointer at -14408 as the main initialisation, now with A0 = 1 and A1 = 1; a
            // -1 result destroys the part at once.
            c.A0 = 0x00000001;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x00000001;
            c.RA = 0x801BDB18;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            bool noPrimitives = c.A0 == c.V0;
            c.V0 = c.A0 << 1;
            if (noPrimitives) goto destroyPart;
            // Element = base + 52 × index, stored at 124, with the index at 100 and flag
            // 0x00800000 ORed into 52.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52);
            mem.WriteU32(c.S2 + 100, c.A0);
            c.A0 = mem.ReadU16(c.S2 + 2);
            c.V1 = 0x00800000;
            mem.WriteU32(c.S2 + 124, c.A1);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52, c.V0);
            // The element takes the part's offsets 2 and 6 at 8 and 10, 10 at 50, and offset 36 at
            // 38; byte 132 and the word at 128 start at zero.
            mem.WriteU16(c.A1 + 8, (ushort)c.A0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.A1 + 10, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 36);
            c.V0 = 10;
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
            mem.WriteU16(c.A1 + 38, (ushort)c.V1);
            mem.WriteU8(c.S2 + 132, 0);
            mem.WriteU32(c.S2 + 128, 0);
            goto returnFromPart;
        // Sets offset 22 to 0x804F and holds the step until byte 132 becomes nonzero.
        l801BDB90:
            c.V1 = mem.ReadU8(c.S2 + 132);
            c.V0 = 0x804F;
            mem.WriteU16(c.S2 + 22, (ushort)c.V0);
            if (c.V1 == 0) goto returnFromPart;
            goto advancePartStep;
        // Only a value at 48 with low byte 1 animates here (data +5528, or +5536 when bit 8 is
        // set); any other value falls straight into advancePartStep.
        l801BDBA8:
            c.A0 = mem.ReadU16(c.S2 + 48);
            c.V0 = 1;
            c.V1 = c.A0 & 255;
            bool firstPart = c.V1 == c.V0;
            c.V0 = c.A0 & 256;
            if (firstPart)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 5528;
                if (c.V0 != 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 5536;
                }
                c.A1 = c.S2;
                c.RA = 0x801BDBDC;
                AnimateEntity_no1(c, m);
                // When the low four bits of the word at 0x80040000 - 13928 are all zero, the
                // -14372 pointer is called with 1544.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1544;
                    c.RA = 0x801BDC08;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                // The step advances only once bit 3 of the word at 0x80180000 + 5488 is set.
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32(c.V0 + 5488);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) goto returnFromPart;
            }
        advancePartStep:
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto returnFromPart;
        // Runs only when bit 0 of the word at -13928 is clear; each such frame increments offset
        // 22.
        l801BDC34:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) goto returnFromPart;
            // Once offset 22 exceeds 0x8058 (10 increments from 0x804F), it resets to 0x804F, the
            // -14372 pointer is called with 1556, and the step advances; a value of 5 at 48 also
            // sets byte 320.
            c.V0 = mem.ReadU16(c.S2 + 22);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 22);
            c.V0 = 0x8058;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0) goto returnFromPart;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1556;
            c.RA = 0x801BDC84;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 0x804F;
            mem.WriteU16(c.S2 + 22, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            if (c.V1 != 5) goto returnFromPart;
            mem.WriteU8(c.S2 + 320, (byte)c.V0);
            goto returnFromPart;
        // The radius is the word at 128 rounded toward zero to its high halfword: -0x18000 plus
        // 0xFFFF is -0x8001, and shifting right 16 gives -1.
        l801BDCB0:
            c.S1 = mem.ReadU32(c.S2 + 128);
            c.V0 = 0xFFFF;
            if ((int)c.S1 < 0)
                c.S1 = c.S1 + c.V0;
            // Position = anchor + ((trig(angle - 1024) × r) >> 12), with rcos for x and rsin for
            // y, using the signed angle at 30; results of 4096 and r = 5 give an offset of 5.
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 30);
            c.S1 = (uint)((int)c.S1 >> 16);
            c.A0 = c.A0 - 1024;
            c.RA = 0x801BDCD4;
            SoTN_main.rcos(c, m);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 30);
            c.A0 = c.A0 - 1024;
            c.S0 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 12);
            c.RA = 0x801BDCF0;
            SoTN_main.rsin(c, m);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // The anchor is the element at 124, whose offsets 8 and 10 are added to the x and y
            // offsets.
            c.A1 = mem.ReadU32(c.S2 + 124);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = mem.ReadU16(c.A1 + 8);
            c.V1 = c.V1 & 0x00000100;
            c.S0 = c.S0 + c.V0;
            mem.WriteU16(c.S2 + 2, (ushort)c.S0);
            c.A0 = mem.ReadU16(c.A1 + 10);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.A0;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 5528;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            // The animation data is +5528 normally and +5536 when bit 8 of the value at 48 is set.
            if (c.V1 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 5536;
            }
            c.A1 = c.S2;
            c.RA = 0x801BDD3C;
            AnimateEntity_no1(c, m);
            // Uses the same every-time-the-low-four-bits-are-zero call with 1544 as the earlier
            // part step.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 15;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1544;
                c.RA = 0x801BDD68;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // The word at 136 changes by the signed halfword at 0x80180000 + 5492 + 2 × nibble:
            // subtracted when bit 8 is set, added otherwise.
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = c.V1 & 0x00000100;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)mem.ReadU16(c.At + 5492);
                c.V0 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 - c.V1;
            }
            else
            {
                c.V0 = c.V1 & 15;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)mem.ReadU16(c.At + 5492);
                c.V1 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 + c.V1;
            }
            mem.WriteU32(c.S2 + 136, c.V0);
            // Adds 136 to 128 and compares the absolute value with 0xC0000; 0xC0001 passes and
            // 0xC0000 does not.
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V1 = mem.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S2 + 128, c.V0);
            // Past the limit, byte 508 is set to 1 and the step advances; a value of 5 at 48 also
            // sets byte 320.
            if ((int)c.V0 < 0)
                c.V0 = 0u - c.V0;
            c.V1 = 0x000C0000;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            c.A0 = 1;
            if (c.V1 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 44);
                c.V1 = mem.ReadU16(c.S2 + 48);
                mem.WriteU8(c.S2 + 508, (byte)c.A0);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = 5;
                if (c.V1 == c.V0)
                    mem.WriteU8(c.S2 + 320, (byte)c.A0);
            }
            // Byte 484 rises by one per frame until it reaches 128.
            c.V0 = mem.ReadU8(c.S2 + 484);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0) goto returnFromPart;
            c.V0 = mem.ReadU8(c.S2 + 484);
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.S2 + 484, (byte)c.V0);
            goto returnFromPart;
        // Byte 484 rises by 2 while below 128, so it can stop at 129 (127 + 2).
        l801BDE34:
            c.V0 = mem.ReadU8(c.S2 + 484);
            c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S2 + 484);
                c.V0 = c.V0 + 2;
                mem.WriteU8(c.S2 + 484, (byte)c.V0);
            }
            // The radius and position are computed as in the previous part step, but the animation
            // data is +5544 or +5552.
            c.S1 = mem.ReadU32(c.S2 + 128);
            c.V0 = 0xFFFF;
            if ((int)c.S1 < 0)
                c.S1 = c.S1 + c.V0;
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 30);
            c.S1 = (uint)((int)c.S1 >> 16);
            c.A0 = c.A0 - 1024;
            c.RA = 0x801BDE7C;
            SoTN_main.rcos(c, m);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 30);
            c.A0 = c.A0 - 1024;
            c.S0 = c.LO;
            c.S0 = (uint)((int)c.S0 >> 12);
            c.RA = 0x801BDE98;
            SoTN_main.rsin(c, m);
            product = (long)(int)c.V0 * (int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = mem.ReadU32(c.S2 + 124);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = mem.ReadU16(c.A1 + 8);
            c.V1 = c.V1 & 0x00000100;
            c.S0 = c.S0 + c.V0;
            mem.WriteU16(c.S2 + 2, (ushort)c.S0);
            c.A0 = mem.ReadU16(c.A1 + 10);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.A0;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 5544;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            if (c.V1 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 5552;
            }
            c.A1 = c.S2;
            c.RA = 0x801BDEE4;
            AnimateEntity_no1(c, m);
            // The angle at 30 advances each frame by the halfword at 0x80180000 + 5504 + 2 ×
            // nibble.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V1 = mem.ReadU16(c.S2 + 30);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 5504);
            c.A0 = mem.ReadU16(c.S2 + 48);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 & 0x00000100;
            mem.WriteU16(c.S2 + 30, (ushort)c.V1);
            // The word at 136 is stepped by the same +5492 table and bit-8 sign choice as before.
            if (c.V0 != 0)
            {
                c.V0 = c.A0 & 15;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)mem.ReadU16(c.At + 5492);
                c.V0 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 - c.V1;
            }
            else
            {
                c.V0 = c.A0 & 15;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = (uint)(short)mem.ReadU16(c.At + 5492);
                c.V1 = mem.ReadU32(c.S2 + 136);
                c.V0 = c.V0 + c.V1;
            }
            mem.WriteU32(c.S2 + 136, c.V0);
            // Once the word at 128 exceeds 0x400000 (a signed compare), the part is destroyed;
            // until then, the step repeats.
            c.V0 = mem.ReadU32(c.S2 + 128);
            c.V1 = mem.ReadU32(c.S2 + 136);
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x00400000;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            mem.WriteU32(c.S2 + 128, c.V0);
            if (c.V1 == 0) goto returnFromPart;
        // Reached when allocation returned -1 or when the word at 128 passed its limit; the part
        // is passed in A0.
        destroyPart:
            c.A0 = c.S2;
            c.RA = 0x801BDF80;
            DestroyEntity_no1(c, m);
        // Reloads RA, S2, S1 and S0 from offsets 28 down to 16 and releases 32 bytes of stack.
        returnFromPart:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        // Effect initialisation on the entity in S1 with data 0x80180000 + 2408.
        l801BDFDC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2408;
            c.RA = 0x801BDFEC;
            InitializeEntity_no1(c, m);
            goto returnFromEffect;
        // Waits for byte 132 to become nonzero, clears it, and advances the step.
        l801BDFF4:
            c.V0 = mem.ReadU8(c.S1 + 132);
            if (c.V0 == 0) goto returnFromEffect;
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU8(c.S1 + 132, 0);
            goto advanceEffectStep;
        // Calls the pointer at 0x80040000 - 14368 with A0 = 0x11 and A1 = 0x30; a -1 result
        // destroys the effect.
        l801BE010:
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14368);
            c.A1 = 0x00000030;
            c.RA = 0x801BE028;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF counts as -1.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            bool effectAllocated = c.A1 != c.V0;
            c.V0 = c.A1 << 1;
            if (effectAllocated)
            {
                // The element address (base + 52 × index) is stored at 124 with its index at 100,
                // and the 0x00800000 flag is set at 52.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x00800000;
                mem.WriteU32(c.S1 + 100, c.A1);
                mem.WriteU32(c.S1 + 124, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, c.V0);
                // Every element in the chain gets bytes 4–6 = 8, halfword 38 = 208 and halfword 50
                // = 51; S0 follows along, so it ends on the last element.
                if (c.A0 != 0)
                {
                    c.V0 = 8;
                    c.A1 = 208;
                    c.V1 = 51;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.S0 = c.A0;
                        mem.WriteU8(c.A0 + 6, (byte)c.V0);
                        mem.WriteU8(c.A0 + 5, (byte)c.V0);
                        mem.WriteU8(c.A0 + 4, (byte)c.V0);
                        mem.WriteU16(c.A0 + 38, (ushort)c.A1);
                        mem.WriteU16(c.A0 + 50, (ushort)c.V1);
                        c.A0 = mem.ReadU32(c.A0);
                    } while (c.A0 != 0);
                }
                // The last element is kept at 128 for the fading steps, then the step is reloaded
                // and incremented.
                mem.WriteU32(c.S1 + 128, c.S0);
                goto reloadEffectStep;
            }
            // Destroys the effect when nothing was obtained, and leaves the step unchanged.
            c.A0 = c.S1;
            c.RA = 0x801BE0B8;
            DestroyEntity_no1(c, m);
            goto returnFromEffect;
        // Reads the word 60 bytes before this entity and rounds it toward zero to its high
        // halfword.
        l801BE0C0:
            c.V1 = mem.ReadU32(c.S1 - 60);
            c.V0 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V0 = 0xFFFF;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V1 >> 16);
            }
            // T0 is the absolute value, so 0x28000 and -0x28000 both give 2.
            c.T0 = c.V0;
            if ((int)c.V0 < 0)
                c.T0 = 0u - c.V0;
            c.A1 = 0x00000000;
            // Byte 13 starts at the low byte of 0xFFFFFF94, and byte 12 starts at 2 × T0 + 64;
            // both drop by 2 on each element.
            c.A3 = 0xFFFFFF94;
            c.V0 = c.T0 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.A2 = c.V0 + 0x00000040;
            c.A0 = mem.ReadU32(c.S1 + 124);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.T3 = mem.ReadU16(c.S1 + 2);
            c.T1 = c.V0 - 40;
            c.T2 = c.T3 - c.T0;
            // Runs exactly 32 passes without testing the link, so the chain needs at least 32
            // elements; element i gets x = offset 2 - T0 + i - 32 and y = offset 6 - 40 + i - 32.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.A0 + 13, (byte)c.A3);
                c.A3 = c.A3 - 2;
                mem.WriteU8(c.A0 + 12, (byte)c.A2);
                c.V0 = c.A1 - 32;
                c.A1 = c.A1 + 1;
                c.V1 = c.T2 + c.V0;
                c.V0 = c.T1 + c.V0;
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 < 32 ? 1 : 0);
                mem.WriteU16(c.A0 + 8, (ushort)c.V1);
                c.A0 = mem.ReadU32(c.A0);
                c.A2 = c.A2 - 2;
            } while (c.V0 != 0);
            // Any remaining elements all sit at x - T0 and y - 40, with byte 12 = 2 × T0 and byte
            // 13 = 0x54.
            c.V0 = c.T0 << 16;
            if (c.A0 != 0)
            {
                c.V1 = c.T3 - c.T0;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.A1 = 0x00000054;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.A0 + 8, (ushort)c.V1);
                    mem.WriteU16(c.A0 + 10, (ushort)c.T1);
                    mem.WriteU8(c.A0 + 12, (byte)c.V0);
                    mem.WriteU8(c.A0 + 13, (byte)c.A1);
                    c.A0 = mem.ReadU32(c.A0);
                } while (c.A0 != 0);
            }
            // Once byte 132 is set, the last element is placed at 0,0 with bytes 12 and 13 set to
            // 0xFF.
            c.V0 = mem.ReadU8(c.S1 + 132);
            c.S0 = mem.ReadU32(c.S1 + 128);
            c.V1 = 0xFF;
            if (c.V0 == 0) goto returnFromEffect;
            // Its bytes 4–6 rise by 8 per frame while byte 4 is below 248; at 248 or more, byte
            // 320 is set and the step advances instead.
            c.V0 = mem.ReadU8(c.S0 + 4);
            mem.WriteU16(c.S0 + 8, 0);
            mem.WriteU16(c.S0 + 10, 0);
            mem.WriteU8(c.S0 + 12, (byte)c.V1);
            c.V0 = (uint)(c.V0 < 248 ? 1 : 0);
            mem.WriteU8(c.S0 + 13, (byte)c.V1);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU8(c.S0 + 4);
                c.V0 = c.V0 + 8;
                goto storeFade;
            }
            // The step is read here so that advanceEffectStep can add one to it.
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 1;
            mem.WriteU8(c.S1 + 320, (byte)c.V1);
            goto advanceEffectStep;
        // The head element gets byte 7 = 1, bytes 4–6 = 0xFF and halfword 38 = 0x40.
        l801BE1C0:
            c.A0 = mem.ReadU32(c.S1 + 124);
            c.V0 = 1;
            mem.WriteU8(c.A0 + 7, (byte)c.V0);
            c.V0 = 0xFF;
            mem.WriteU8(c.A0 + 5, (byte)c.V0);
            mem.WriteU8(c.A0 + 6, (byte)c.V0);
            mem.WriteU8(c.A0 + 4, (byte)c.V0);
            c.V0 = 0x00000040;
            mem.WriteU16(c.A0 + 38, (ushort)c.V0);
            // Every element after the head gets halfword 50 = 8; the last one, held at 128, is
            // then set to 0x31.
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 0x00000008;
            while (c.A0 != 0)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
            }
            // After overriding the last element, byte 320 is set and the step advances.
            c.A0 = mem.ReadU32(c.S1 + 128);
            c.V0 = 0x00000031;
            mem.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 1;
            mem.WriteU8(c.S1 + 320, (byte)c.V1);
            goto advanceEffectStep;
        // Fades the last element: while byte 4 is 9 or more, bytes 4–6 all get byte 4 + 248, which
        // within a byte is byte 4 - 8 (255 becomes 247).
        l801BE224:
            c.S0 = mem.ReadU32(c.S1 + 128);
            c.V0 = mem.ReadU8(c.S0 + 4);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            c.V1 = 0xC4EC0000;
            if (c.V0 != 0) goto releasePrimitives;
            // The sum is stored through storeFade, the same label the rising fade in the previous
            // step uses.
            c.V0 = mem.ReadU8(c.S0 + 4);
            c.V0 = c.V0 + 248;
        storeFade:
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            goto returnFromEffect;
        // Below 9 the chain is released: 0xC4EC4EC5 is the inverse of 13 modulo 2^32, used in the
        // multiply below.
        releasePrimitives:
            c.V1 = c.V1 | 0x4EC5;
            c.A0 = mem.ReadU32(c.S1 + 124);
            c.V0 = 1;
            mem.WriteU8(c.S1 + 320, (byte)c.V0);
            c.A0 = mem.ReadU32(c.A0);
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            // For the element after the head, at offset 52i from the base, multiplying by the
            // inverse of 13 gives exactly 4i, and the shift right by 2 gives i; offset 104 gives
            // 2.
            c.V0 = c.A0 - c.V0;
            product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // The recovered index is passed in A0 to the pointer at 0x80040000 - 14412, with byte
            // 320 set just before.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = c.LO;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.RA = 0x801BE288;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Clears the head element's first word so the chain from 124 ends at the head.
            c.A0 = mem.ReadU32(c.S1 + 124);
            mem.WriteU32(c.A0, 0);
        // Branches that have not yet loaded the step read it here before the shared increment.
        reloadEffectStep:
            c.V0 = mem.ReadU16(c.S1 + 44);
        // Branches that already hold the step in V0 jump here to add one.
        advanceEffectStep:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        // Reloads RA, S1 and S0 from offsets 24 down to 16 and releases 32 bytes of stack.
        returnFromEffect:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
