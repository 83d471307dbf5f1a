/*
 * Runs one frame of the entity passed in A0, choosing the work by its step halfword at +0x2C and,
 * in steps 2 and 3, by the substep at +0x2E. Step 0 initializes it, creates two entities below it
 * in memory, claims a linked record list through a function pointer and may snap positions against
 * the global block at 0x800733D8. Step 1 waits on a byte, a flag bit and a distance before
 * entering step 3. Steps 2 and 3 move the word at +4 and call 0x801C7930 and 0x801CC658. Every
 * path that keeps the entity ends in a shared tail that rebuilds the record list from +2 and +6
 * through func_us_801C2044 and func_us_801C1F98, then destroys the entity once |+6| passes 0x180.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static unsafe partial class SoTN_no0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801C2184(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;
            // S1 holds the entity and S2 the global base 0x800733D8 for the whole call. Both are
            // saved with S0 and RA in the 0x28-byte frame and restored before returning.
            c.SP = c.SP - 0x28;
            pm.WriteU32(c.SP + 0x1C, c.S1);
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 0x20, c.S2);
            c.S2 = 0x80070000;
            c.S2 += 0x33D8;
            pm.WriteU32(c.SP + 0x24, c.RA);
            pm.WriteU32(c.SP + 0x18, c.S0);
            // Step 1 goes to the wait, 0 to setup, 2 and 3 to the moving states, and any other
            // value runs only the tail. A1 = 1 and A0 = 2 stay live for later compares and stores.
            c.V1 = pm.ReadU16(c.S1 + 0x2C);
            c.A1 = 1;
            if (c.V1 == c.A1) goto L_801C21E4;
            c.V0 = c.V1 < 2 ? 1U : 0U;
            if (c.V0 != 0)
            {
                if (c.V1 == 0) goto L_801C21D4;
                goto L_801C24EC;
            }
            c.A0 = 2;
            if (c.V1 == c.A0) goto L_801C24AC;
            c.V0 = 3;
            if (c.V1 == c.V0) goto L_801C2350;
            goto L_801C24EC;
        L_801C21D4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x0B60;
            c.RA = 0x801C21F8;
            InitializeEntity_no0(c, m);
            c.A0 = 0x29;
            c.V0 = 3;
            pm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU16(c.V0 + 0x33FC);
            // The two new entities sit 0xBC and 0x178 bytes below this one, one and two strides of
            // 0xBC. Each gets a halfword at its own +0x30: 1 through S1 - 0x8C and 2 through S1 -
            // 0x148. func_us_801C26B8 multiplies that halfword by 0xBC to reach back to this
            // entity.
            c.A1 = c.S1 - 0xBC;
            c.V0 = c.V0 + 0xC;
            pm.WriteU16(c.S1 + 0x24, (ushort)c.V0);
            c.RA = 0x801C221C;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.A0 = 0x29;
            c.A1 = c.S1 - 0x178;
            c.V0 = 1;
            pm.WriteU16(c.S1 - 0x8C, (ushort)c.V0);
            c.RA = 0x801C2230;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.A0 = 4;
            c.V0 = 2;
            pm.WriteU16(c.S1 - 0x148, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 0x3848);
            c.A1 = 0xC;
            c.RA = 0x801C2250;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            // The pointer at 0x80040000 - 0x3848 is called with A0 = 4 and A1 = 0xC, and its
            // result is sign-extended from 16 bits as an index. -1 jumps straight to
            // DestroyEntity_no0 and skips the tail, which would otherwise read the unset +0x7C.
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_801C2668;
            }
            // Shifts and adds give index * 0x34 (3, then 12, 13, 52). For example, index 3 gives
            // 0x80086FEC + 0x9C = 0x80087088 as the first record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // The index goes to +0x64 and the record pointer to +0x7C, which the tail dereferences
            // on every later frame. Bit 0x800000 is set in the word at +0x34.
            c.V0 = pm.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            pm.WriteU32(c.S1 + 0x64, c.A0);
            pm.WriteU32(c.S1 + 0x7C, c.S0);
            c.V0 = c.V0 | c.V1;
            pm.WriteU32(c.S1 + 0x34, c.V0);
            // Only the first record gets the byte fields and 0x6B at +0x26. The loop follows the
            // link word at offset 0 and gives every later node 0x6A, with the same 0x12, 0x223 and
            // 8.
            c.V0 = 0x12;
            pm.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = 0x223;
            c.V1 = 0x28;
            pm.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
            c.V0 = 0x38;
            pm.WriteU8(c.S0 + 0x30, (byte)c.V0);
            pm.WriteU8(c.S0 + 0x18, (byte)c.V0);
            pm.WriteU8(c.S0 + 0x31, (byte)c.V0);
            pm.WriteU8(c.S0 + 0x25, (byte)c.V0);
            c.V0 = 0x6B;
            pm.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            c.V0 = 8;
            pm.WriteU8(c.S0 + 0x24, (byte)c.V1);
            pm.WriteU8(c.S0 + 0x0C, (byte)c.V1);
            pm.WriteU8(c.S0 + 0x19, (byte)c.V1);
            pm.WriteU8(c.S0 + 0x0D, (byte)c.V1);
            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.S0 = pm.ReadU32(c.S0);
            c.V1 = 0x6A;
            if (c.S0 == 0) goto L_801C23DC;
        // Poll runs once per node in each list walk of this method.
        L_801C2394:
            Poll(c, m);
            c.A1 = 0x12;
            c.A0 = 0x223;
            pm.WriteU16(c.S0 + 0x1A, (ushort)c.A1);
            pm.WriteU16(c.S0 + 0x0E, (ushort)c.A0);
            pm.WriteU16(c.S0 + 0x26, (ushort)c.V1);
            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.S0 = pm.ReadU32(c.S0);
            if (c.S0 != 0) goto L_801C2394;
        L_801C23DC:
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 0x6);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)193 ? 1 : 0);
            if (c.V0 != 0) goto L_801C24EC;
            c.V0 = pm.ReadU16(c.S1 + 0x2);
            pm.WriteU16(c.S1 + 0x6, (ushort)c.V1);
            pm.WriteU16(c.S2 + 0x2, (ushort)c.V0);
            c.V0 = 0xA;
            pm.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            pm.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.A0 = 2;
            c.RA = 0x801C2358;
            SetStep_no0(c, m);
            goto L_801C24EC;
        // Step 1 needs a nonzero byte at S1 - 0x3C. That is +0x80 of the entity 0xBC below, the
        // offset where func_us_801C26B8 stores its GetPlayerCollisionWith_no0 result.
        L_801C21E4:
            c.V0 = pm.ReadU8(c.S1 - 0x3C);
            if (c.V0 == 0) goto L_801C24EC;
            // Next, bit 0x4000 of the halfword at 0x80097490 must be set, and +2 minus the global
            // at 0x800733DA is sign-extended from 16 bits and made positive. For example, 100
            // against 95 (5) passes and 100 against 110 (10) does not.
            c.A0 = pm.ReadU16(c.S1 + 0x2);
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU16(c.V1 + 0x33DA);
            c.V0 = 0x80090000;
            c.V0 = pm.ReadU16(c.V0 + 0x7490);
            c.V0 = c.V0 & 0x4000;
            c.A0 = c.A0 - c.V1;
            if (c.V0 == 0) goto L_801C24EC;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 >= 0) goto L_801C2234;
            c.V0 = 0 - c.V0;
        L_801C2234:
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 == 0) goto L_801C2274;
            // A distance under 8 sets the globals at 0x80073510, 0x80072EFC, 0x80072EF4,
            // 0x800733E0 and 0x800733E4. It writes step 3 directly and leaves the substep at +0x2E
            // as it was.
            c.V0 = 1;
            c.At = 0x80070000;
            pm.WriteU8(c.At + 0x3510, (byte)c.V0);
            c.V0 = 2;
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EFC, c.V0);
            c.V0 = 0x4000;
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EF4, c.V0);
            c.V0 = 3;
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x33E0, 0);
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x33E4, 0);
            pm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_801C24EC;
        L_801C2274:
            c.V0 = 1;
            goto L_801C24EC;
        // Each frame of step 3 writes the 2 still in A0 to 0x80072EFC and 0 to 0x80072EF4. Substep
        // 0 or 1 picks the branch, compared against the 1 left in A1.
        L_801C2350:
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EFC, c.A0);
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = pm.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) goto L_801C2380;
            c.V1 = 0x8000;
            if (c.V0 == c.A1) goto L_801C23E4;
            goto L_801C24EC;
        // Substep 0 calls 0x801C7930 with 0x80180FC0 and this entity. A nonzero return keeps the
        // substep. Zero clears +0x50 and +0x52 and moves to substep 1. Both ways reach the +0x50
        // check.
        L_801C2380:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xFC0;
            c.A1 = c.S1;
            c.RA = 0x801C2430;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 != 0) goto L_801C23D4;
            c.V0 = pm.ReadU16(c.S1 + 0x2E);
            pm.WriteU16(c.S1 + 0x50, (ushort)0);
            pm.WriteU16(c.S1 + 0x52, (ushort)0);
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto L_801C23D4;
        // Substep 1 adds 0x8000 to the word at +4 and increments the global halfword at
        // 0x800733DE, the same value step 0 compares with 193. Nothing in this method leaves this
        // substep.
        L_801C23E4:
            c.V0 = pm.ReadU32(c.S1 + 0x4);
            c.V0 = c.V0 + c.V1;
            pm.WriteU32(c.S1 + 0x4, c.V0);
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU16(c.V0 + 0x33DE);
            c.V1 = 0x80040000;
            c.V1 = pm.ReadU32(c.V1 - 0x3668);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 & 0xF;
            c.At = 0x80070000;
            pm.WriteU16(c.At + 0x33DE, (ushort)c.V0);
            if (c.V1 != 0) goto L_801C24EC;
            goto L_801C2520;
        // Step 2 writes its own step value 2 to 0x80072EFC, clears 0x80072EF4 and branches on the
        // substep like step 3.
        L_801C24AC:
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EFC, c.V1);
            c.At = 0x80070000;
            pm.WriteU32(c.At + 0x2EF4, 0);
            c.V0 = pm.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) goto L_801C24C8;
            if (c.V0 != c.A1) goto L_801C24EC;
            goto L_801C246C;
        L_801C24C8:
            c.V0 = pm.ReadU32(c.S1 + 0x4);
            c.V1 = 0xFFFF8000;
            c.V0 = c.V0 + c.V1;
            pm.WriteU32(c.S1 + 0x4, c.V0);
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU16(c.V0 + 0x3092);
            c.V1 = pm.ReadU16(c.S1 + 0x6);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0x94;
            if (c.V0 != c.V1) goto L_801C2500;
            c.V0 = pm.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
        L_801C2500:
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0xF;
            if (c.V0 != 0) goto L_801C24EC;
        L_801C2520:
            c.A0 = 0x60D;
            c.RA = 0x801C2528;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CC658);
            goto L_801C24EC;
        // Step 2 substep 1 calls 0x801C7930 with 0x80180FD8. On zero it clears +0x50, +0x52 and
        // the byte at 0x80073510, and returns the entity to step 1 substep 0 so the cycle can
        // repeat.
        L_801C246C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xFD8;
            c.A1 = c.S1;
            c.RA = 0x801C2540;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C7930);
            if (c.V0 == 0) goto L_801C2558;
            c.V0 = 1;
            goto L_801C23D4;
        L_801C2558:
            c.V0 = 1;
            pm.WriteU16(c.S1 + 0x50, (ushort)0);
            pm.WriteU16(c.S1 + 0x52, (ushort)0);
            c.At = 0x80070000;
            pm.WriteU8(c.At + 0x3510, (byte)0);
            pm.WriteU16(c.S1 + 0x2E, (ushort)0);
            pm.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        L_801C23D4:
            c.V1 = pm.ReadU32(c.S1 + 0x50);
            c.V0 = 4;
            if (c.V1 != c.V0) goto L_801C24EC;
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x675;
            c.RA = 0x801C2584;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_801C24EC:
            c.V0 = pm.ReadU16(c.S1 + 0x2);
            c.S0 = pm.ReadU32(c.S1 + 0x7C);
            c.V0 = c.V0 - 8;
            pm.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            pm.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S1 + 0x2);
            c.V0 = c.V0 + 8;
            pm.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            pm.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.V1 = pm.ReadU16(c.S1 + 0x6);
            c.V0 = 2;
            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.V0 = c.V1 - 0x1F;
            c.V1 = c.V1 - 0x2F;
            pm.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            pm.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            pm.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            pm.WriteU16(c.S0 + 0xA, (ushort)c.V1);
            // Later nodes go one at a time to func_us_801C2044. The walk starts from +6 - 0x28 and
            // feeds each result back as the next A1, sign-extended from 16 bits, and stops when a
            // result is below 0x21 or the list ends.
            c.V0 = pm.ReadU16(c.S1 + 6);
            c.S0 = pm.ReadU32(c.S0);
            c.A1 = c.V0 - 0x28;
            if (c.S0 == 0) goto L_801C2580;
            c.A0 = c.S0;
        L_801C2568:
            Poll(c, m);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C25F4;
            func_us_801C2044(c, m);
            c.A1 = c.V0;
            c.S0 = pm.ReadU32(c.S0);
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)0x21 ? 1 : 0);
            if (c.V0 != 0) goto L_801C2580;
            if (c.S0 == 0) goto L_801C257C;
            c.A0 = c.S0;
            goto L_801C2568;
        L_801C257C:
            c.A0 = c.S0;
        L_801C2580:
            c.V0 = pm.ReadU16(c.S1 + 0x2);
            c.S0 = pm.ReadU32(c.S0);
            c.V0 = c.A1 + c.V0;
            c.A1 = c.V0;
            if (c.S0 == 0) goto L_801C2634;
            c.A0 = c.S0;
        L_801C25B0:
            Poll(c, m);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C263C;
            func_us_801C1F98(c, m);
            c.A1 = c.V0;
            c.S0 = pm.ReadU32(c.S0);
            c.V0 = c.A1 << 16;
            if (c.V0 == 0) goto L_801C25F8;
            if (c.S0 == 0) goto L_801C25C0;
            c.A0 = c.S0;
            goto L_801C25B0;
        L_801C25C0:
            c.A0 = c.S0;
        L_801C25F8:
            c.V0 = 8;
            if (c.S0 == 0) goto L_801C2634;
        L_801C25FC:
            Poll(c, m);
            pm.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            c.S0 = pm.ReadU32(c.S0);
            if (c.S0 != 0) goto L_801C25FC;
        L_801C2634:
            c.V0 = (uint)(short)pm.ReadU16(c.S1 + 0x6);
            if ((int)c.V0 >= 0) goto L_801C265C;
            c.V0 = 0 - c.V0;
        L_801C265C:
            c.V0 = (uint)((int)c.V0 < (int)0x181 ? 1 : 0);
            if (c.V0 != 0) goto L_801C26AC;
        L_801C2668:
            c.A0 = c.S1;
            c.RA = 0x801C269C;
            DestroyEntity_no0(c, m);
        L_801C26AC:
            c.RA = pm.ReadU32(c.SP + 0x24);
            c.S2 = pm.ReadU32(c.SP + 0x20);
            c.S1 = pm.ReadU32(c.SP + 0x1C);
            c.S0 = pm.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x28;
            return;
        }
    }
}
