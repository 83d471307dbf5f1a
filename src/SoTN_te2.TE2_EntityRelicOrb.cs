/*
 * Runs one call of a per-object state machine: the object pointer arrives in A0 and is kept in S1,
 * and the halfword at +0x2C selects a handler. The handler's address comes from a ten-word table
 * at 0x801C0EA0. The stages build and animate a linked chain of 0x34-byte records at 0x80086A9C,
 * whose index is stored at +0x64 during setup and reused by every later stage. Counters at +0x7C,
 * +0x80, +0x82 and +0x90 pace the stages. Unless the object was destroyed or setup failed, a
 * shared tail then moves the head record onto the object and ages records from the fourth node on.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te2
    {
        // TE2_EntityRelicOrb
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_EntityRelicOrb(CpuContext c, IMemory m)
        {
            PSMemory mt = (PSMemory)m;
            // Opens a 0x48-byte frame. RA and S0–S6 go to SP+0x28..0x44 and are reloaded from the
            // same slots at the end. SP+0x10..0x27 holds outgoing stack arguments and a small
            // local block.
            c.SP -= 0x48;
            mt.WriteU32(c.SP + 0x2C, c.S1);
            // S1 keeps the object pointer for the whole call. Every +offset on the object below is
            // relative to it, and S1 itself is restored at the end from SP+0x2C.
            c.S1 = c.A0;
            mt.WriteU32(c.SP + 0x44, c.RA);
            mt.WriteU32(c.SP + 0x40, c.S6);
            mt.WriteU32(c.SP + 0x3C, c.S5);
            mt.WriteU32(c.SP + 0x38, c.S4);
            mt.WriteU32(c.SP + 0x34, c.S3);
            mt.WriteU32(c.SP + 0x30, c.S2);
            mt.WriteU32(c.SP + 0x28, c.S0);
            // S5 is the halfword at +0x30 with bit 15 cleared. For example, 0x8012 gives 0x12. It
            // later indexes per-type tables in the setup, string and 0x801C8C8C stages.
            c.V0 = mt.ReadU16(c.S1 + 0x30);
            c.V1 = mt.ReadU16(c.S1 + 0x2C);
            // V1 is the step number read from +0x2C. Step 0 goes straight to the table lookup.
            if (c.V1 == 0)
            {
                c.S5 = c.V0 & 0x7FFF;
            }
            else
            {
                c.S5 = c.V0 & 0x7FFF;
                // For steps 1 to 4, a nonzero byte at +0x48 forces the step to 5. Steps of 5 and
                // above ignore that byte.
                c.V0 = (c.V1 < 5) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = (c.V1 < 10) ? 1U : 0U;
                }
                else
                {
                    c.V0 = (c.V1 < 10) ? 1U : 0U;
                    c.V0 = mt.ReadU8(c.S1 + 0x48);
                    if (c.V0 == 0)
                    {
                        c.V0 = 5;
                    }
                    else
                    {
                        c.V0 = 5;
                        // The step is written back and then read again, so V1 holds 5 for the
                        // table lookup below.
                        mt.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        c.V1 = mt.ReadU16(c.S1 + 0x2C);
                    }
                }
            }
            // Only steps 0–9 consult the handler table. A step of 10 or more skips the switch with
            // finished still false, so only the shared tail runs.
            c.V0 = (c.V1 < 10) ? 1U : 0U;

            bool finished = false;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is at 0x801C0EA0 + step*4. For example, step 3 reads the word at
                // 0x801C0EAC.
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mt.ReadU32(c.At + 0x0EA0);
                uint entrySel = c.V0;
                // The word read from the table is compared against known handler addresses, so
                // each case label stands for the handler that the table entry names.
                switch (entrySel)
                {
                    case 0x801C8A64U:
                    {
                        // Setup stage. S5 indexes a byte table at 0x80097410. If bit 0 of that
                        // byte is set, the object is destroyed at once and nothing else happens
                        // this call.
                        c.V0 = c.S5 & 0xFFFF;
                        c.At = 0x80090000;
                        c.At = c.At + c.V0;
                        c.V0 = mt.ReadU8(c.At + 0x7410);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0)
                        {
                            c.A0 = c.S1;
                            c.RA = 0x801C91C0;
                            TE2_DestroyEntity(c, m);
                            // Setting finished skips the shared tail. The registers are still
                            // restored at the end of the method.
                            finished = true;
                            break;
                        }
                        // InitializeEntity receives the constant 0x801808E0 in A0, and S0 is
                        // cleared so it can serve as the slot counter for the search that follows.
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + 0x8E0;
                        c.S0 = 0;
                        c.RA = 0x801C8A94;
                        TE2_InitializeEntity(c, m);
                        // V1 points at a table of 32 halfwords at 0x801DEFC4. The loop finds the
                        // first zero entry, leaving its index in S0, or stops with S0 = 0x20.
                        c.V1 = 0x801E0000;
                        c.V1 = c.V1 - 0x103C;
                        c.V0 = c.S0 << 16;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // S0 << 16 followed by an arithmetic >> 15 gives S0*2 as a
                            // sign-extended byte offset. For example, S0 = 5 reads the halfword at
                            // 0x801DEFCE.
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.V1;
                            c.V0 = mt.ReadU16(c.V0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S0 + 1;
                                break;
                            }
                            c.V0 = c.S0 + 1;
                            c.S0 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // The search ends once S0, sign-extended from 16 bits, reaches 0x20,
                            // so at most 32 entries are examined.
                            c.V0 = ((int)c.V0 < 0x20) ? 1U : 0U;
                            if (c.V0 == 0)
                            {
                                break;
                            }
                            c.V0 = c.S0 << 16;
                        }
                        c.V0 = c.S0 << 16;
                        // S3 is the found slot. When every entry was nonzero, S3 = 0x20, V0 is 0,
                        // the allocator is not called and allocated stays false.
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.S3 < 0x20) ? 1U : 0U;
                        c.A0 = 4;
                        bool allocated = false;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = mt.ReadU32(c.V0 - 0x394C);
                            c.A1 = 0x0007;
                            c.RA = 0x801C8AF8;
                            // Calls through the pointer stored at 0x8003C6B4 with A0 = 4 and A1 =
                            // 7. The low 16 bits of V0 are sign-extended into S2, and 0xFFFF (that
                            // is, -1) counts as failure.
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.S2 = (uint)((int)c.V0 >> 16);
                            c.V0 = 0xFFFFFFFF;
                            allocated = c.S2 != c.V0;
                            // V1 = 0x800000 is preloaded for the flag OR into +0x34 below, which
                            // only runs when the allocation succeeded.
                            c.V1 = 0x800000;
                        }
                        if (!allocated)
                        {
                            // On failure, the step is reset to 0 so the next call repeats setup.
                            // No slot entry was marked in use.
                            mt.WriteU16(c.S1 + 0x2C, (ushort)0);
                            finished = true;
                            break;
                        }
                        c.V0 = mt.ReadU32(c.S1 + 0x34);
                        // The allocator result goes to +0x64 and the slot to +0x8C. Later stages
                        // rebuild the record address from +0x64 and the slot table address from
                        // +0x8C.
                        mt.WriteU32(c.S1 + 0x64, c.S2);
                        mt.WriteU16(c.S1 + 0x8C, (ushort)c.S0);
                        c.V0 = c.V0 | c.V1;
                        mt.WriteU32(c.S1 + 0x34, c.V0);
                        // S5*12 indexes an array of 12-byte entries whose base pointer is at
                        // 0x8003C74C. The halfwords at entry+8 and entry+0xA go out as A0 and A1,
                        // with the slot in A2, to the pointer at 0x8003C728.
                        c.V0 = c.S5 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 0x80040000;
                        c.V1 = mt.ReadU32(c.V1 - 0x38B4);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = mt.ReadU16(c.V0 + 0x08);
                        c.A1 = mt.ReadU16(c.V0 + 0x0A);
                        c.V0 = 0x80040000;
                        c.V0 = mt.ReadU32(c.V0 - 0x38D8);
                        c.A2 = c.S3;
                        c.RA = 0x801C8B5C;
                        Dispatcher.Call(c, m, c.V0);
                        // Computes S2*0x34 with shifts and adds. For example, S2 = 3 gives 9, then
                        // 36, then 39, then 156 = 0x9C, so A2 = 0x80086A9C + 0x9C.
                        c.V0 = c.S2 << 1;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S2;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6A9C;
                        c.A2 = c.V0 + c.V1;
                        // A2 is a sum of addresses, so it is zero only on wraparound. In that case
                        // no record is touched.
                        if (c.A2 == 0)
                        {
                            c.A3 = 0;
                        }
                        else
                        {
                            c.A3 = 0;
                            c.T3 = 8;
                            c.T2 = 0x1A;
                            // The slot is packed into four bytes. For example, S0 = 9 gives
                            // (9&7)<<4 = 0x10, so T0 = 0x11 and A1 = 0x1F. It also gives
                            // (9&0x18)<<1 = 0x10, so A0 = 0x91 and V1 = 0x9F. T1 = 9 + 0x1D0 =
                            // 0x1D9.
                            c.T1 = c.S0 + 0x1D0;
                            c.V1 = c.S0;
                            c.V0 = c.V1 & 0x7;
                            c.V0 = c.V0 << 4;
                            c.T0 = c.V0 | 0x1;
                            c.A1 = c.V0 | 0xF;
                            c.V1 = c.V1 & 0x18;
                            c.V1 = c.V1 << 1;
                            c.A0 = c.V1 | 0x81;
                            c.V1 = c.V1 | 0x8F;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // Only the head record (A3 = 0) gets the slot-derived bytes and
                                // +0x32 = 6. Each following record gets +0x32 = 8, which the tail
                                // treats as an idle record.
                                if (c.A3 == 0)
                                {
                                    c.V0 = 6;
                                    mt.WriteU16(c.A2 + 0x1A, (ushort)c.T2);
                                    mt.WriteU16(c.A2 + 0x0E, (ushort)c.T1);
                                    mt.WriteU8(c.A2 + 0x24, (byte)c.T0);
                                    mt.WriteU8(c.A2 + 0x0C, (byte)c.T0);
                                    mt.WriteU8(c.A2 + 0x30, (byte)c.A1);
                                    mt.WriteU8(c.A2 + 0x18, (byte)c.A1);
                                    mt.WriteU8(c.A2 + 0x19, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x0D, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x31, (byte)c.V1);
                                    mt.WriteU8(c.A2 + 0x25, (byte)c.V1);
                                    mt.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                                }
                                else
                                {
                                    c.V0 = 6;
                                    mt.WriteU16(c.A2 + 0x32, (ushort)c.T3);
                                }
                                c.V0 = 0x7E;
                                mt.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                                // The first word of each record links to the next one. The walk
                                // stops at a zero link, so every record in the chain gets +0x26 =
                                // 0x7E.
                                c.A2 = mt.ReadU32(c.A2);
                                if (c.A2 == 0)
                                {
                                    break;
                                }
                                c.A3 = c.A3 + 1;
                            }
                            c.A3 = c.A3 + 1;
                        }
                        // Starting motion values: the halfword 0x8000 at +0x04, 0x4000 at +0x0C, a
                        // 0x40-call countdown at +0x90 and a step of -0x200 at +0x94, all used by
                        // the next handler.
                        c.V0 = 0xFFFF8000;
                        mt.WriteU16(c.S1 + 0x04, (ushort)c.V0);
                        c.V0 = 0x4000;
                        mt.WriteU32(c.S1 + 0x0C, c.V0);
                        c.V0 = 0x0040;
                        mt.WriteU16(c.S1 + 0x90, (ushort)c.V0);
                        c.V0 = 0xFFFFFE00;
                        mt.WriteU32(c.S1 + 0x94, c.V0);
                        break;
                    }
                    case 0x801C8C2CU:
                    {
                        // Each call adds +0x94 to +0x0C and counts +0x90 down. From setup, 64
                        // calls take +0x0C from 0x4000 to 0x4000 - 64*0x200 = -0x4000.
                        c.V0 = mt.ReadU32(c.S1 + 0x0C);
                        c.V1 = mt.ReadU16(c.S1 + 0x90);
                        c.A0 = mt.ReadU32(c.S1 + 0x94);
                        c.V1 = c.V1 - 0x1;
                        c.V0 = c.V0 + c.A0;
                        mt.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                        c.V1 = c.V1 & 0xFFFF;
                        if (c.V1 != 0)
                        {
                            mt.WriteU32(c.S1 + 0x0C, c.V0);
                        }
                        else
                        {
                            mt.WriteU32(c.S1 + 0x0C, c.V0);
                            c.V0 = mt.ReadU32(c.S1 + 0x94);
                            c.V1 = 0x0040;
                            mt.WriteU16(c.S1 + 0x90, (ushort)c.V1);
                            // When the countdown hits 0 it reloads to 0x40 and +0x94 is negated,
                            // so the next 64 calls move +0x0C back by +0x200 each.
                            c.V0 = 0u - c.V0;
                            mt.WriteU32(c.S1 + 0x94, c.V0);
                        }
                        c.RA = 0x801C8C6C;
                        // func_801C610C runs on every call of this stage, after +0x0C has been
                        // updated.
                        func_801C610C(c, m);
                        // Writes 0x10 into this object's entry in the 32-slot table, using the
                        // sign-extended slot from +0x8C. Because the setup search only accepts
                        // zero entries, this keeps the slot marked as taken.
                        c.V0 = (uint)(short)mt.ReadU16(c.S1 + 0x8C);
                        c.V1 = 0x0010;
                        c.V0 = c.V0 << 1;
                        c.At = 0x801E0000;
                        c.At = c.At + c.V0;
                        mt.WriteU16(c.At - 0x103C, (ushort)c.V1);
                        break;
                    }
                    case 0x801C8C8CU:
                    {
                        // Calls through the pointer at 0x8003C744 with A0 = S5 and A1 = 0x2000
                        // before the record chain is rebuilt.
                        c.A0 = c.S5;
                        c.V0 = 0x80040000;
                        c.V0 = mt.ReadU32(c.V0 - 0x38BC);
                        c.A1 = 0x2000;
                        c.RA = 0x801C8CA4;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = c.SP + 0x20;
                        c.A1 = 0x0000;
                        c.A2 = 0x0000;
                        c.A3 = 0x0000;
                        // Sets bit 0x10000 in the flag word at +0x34, next to the 0x800000 bit set
                        // during setup.
                        c.V0 = mt.ReadU32(c.S1 + 0x34);
                        c.V1 = 0x10000;
                        c.V0 = c.V0 | c.V1;
                        mt.WriteU32(c.S1 + 0x34, c.V0);
                        c.V0 = 0x0100;
                        // Fills four halfwords at SP+0x20..0x26 with 0, 0x100, 0x40 and 0x10 in
                        // that order. A0 points at this block, and A1–A3 are all zero for
                        // ClearImage.
                        mt.WriteU16(c.SP + 0x22, (ushort)c.V0);
                        c.V0 = 0x40;
                        mt.WriteU16(c.SP + 0x24, (ushort)c.V0);
                        c.V0 = 0x0010;
                        mt.WriteU16(c.SP + 0x20, (ushort)0);
                        mt.WriteU16(c.SP + 0x26, (ushort)c.V0);
                        c.RA = 0x801C8CE4;
                        SoTN_main.ClearImage(c, m);
                        c.A3 = 0x0000;
                        c.T0 = 0x0010;
                        c.A0 = 0x0080;
                        c.V1 = mt.ReadU32(c.S1 + 0x64);
                        c.A1 = 0x00A7;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6A9C;
                        // A2 is the head record at 0x80086A9C + (+0x64)*0x34, using the same
                        // multiply as in setup.
                        c.A2 = c.V0 + c.V1;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // The loop rewrites exactly three records: the head and the next two.
                            // It follows the links without a null test, so the chain must hold at
                            // least three records here.
                            if (c.A3 != 0)
                            {
                                c.V0 = 3;
                                mt.WriteU8(c.A2 + 0x07, (byte)c.V0);
                                c.V0 = 1;
                                mt.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x20, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x08, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                                mt.WriteU16(c.A2 + 0x16, (ushort)c.A1);
                                mt.WriteU16(c.A2 + 0x0A, (ushort)c.A1);
                                mt.WriteU8(c.A2 + 0x28, (byte)0);
                                mt.WriteU8(c.A2 + 0x1C, (byte)0);
                                mt.WriteU8(c.A2 + 0x10, (byte)0);
                                mt.WriteU8(c.A2 + 0x04, (byte)0);
                                mt.WriteU8(c.A2 + 0x29, (byte)0);
                                mt.WriteU8(c.A2 + 0x1D, (byte)0);
                                mt.WriteU8(c.A2 + 0x11, (byte)0);
                                mt.WriteU8(c.A2 + 0x05, (byte)0);
                                mt.WriteU8(c.A2 + 0x2A, (byte)0);
                                mt.WriteU8(c.A2 + 0x1E, (byte)0);
                                mt.WriteU8(c.A2 + 0x12, (byte)0);
                                // V0 is 1, so the second record (A3 = 1) takes the else branch and
                                // gets 0x80 in the bytes at +0x06/+0x12/+0x1E/+0x2A. The third
                                // record gets 0x80 at +0x05/+0x11/+0x1D/+0x29 and 0 at +0x06.
                                if (c.A3 != c.V0)
                                {
                                    mt.WriteU8(c.A2 + 0x06, (byte)0);
                                    mt.WriteU8(c.A2 + 0x29, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x1D, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x11, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x05, (byte)c.A0);
                                }
                                else
                                {
                                    mt.WriteU8(c.A2 + 0x06, (byte)0);
                                    mt.WriteU8(c.A2 + 0x2A, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x1E, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x12, (byte)c.A0);
                                    mt.WriteU8(c.A2 + 0x06, (byte)c.A0);
                                }
                                c.V0 = 0x1FD;
                                mt.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                                c.V0 = 0x0011;
                            }
                            else
                            {
                                // The 3 is overwritten at once, so the head record gets 6 at +0x07
                                // while the other two get 3.
                                c.V0 = 3;
                                c.V0 = 6;
                                mt.WriteU8(c.A2 + 0x07, (byte)c.V0);
                                c.V0 = 0xA0;
                                mt.WriteU16(c.A2 + 0x0A, (ushort)c.V0);
                                c.V0 = 0xF0;
                                mt.WriteU8(c.A2 + 0x18, (byte)c.V0);
                                c.V0 = 0x1A1;
                                mt.WriteU16(c.A2 + 0x0E, (ushort)c.V0);
                                c.V0 = 0x1FE;
                                mt.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                                c.V0 = 8;
                                mt.WriteU16(c.A2 + 0x1A, (ushort)c.T0);
                                mt.WriteU16(c.A2 + 0x08, (ushort)c.T0);
                                mt.WriteU8(c.A2 + 0x0C, (byte)0);
                                mt.WriteU8(c.A2 + 0x0D, (byte)0);
                                mt.WriteU8(c.A2 + 0x19, (byte)c.T0);
                            }
                            // The head record ends with +0x32 = 8 and the other two with 0x11.
                            // That value is not 8, so the tail does not treat them as idle.
                            mt.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                            c.A2 = mt.ReadU32(c.A2);
                            c.A3 = c.A3 + 1;
                            c.V0 = ((int)c.A3 < 3) ? 1U : 0U;
                        } while (c.V0 != 0);
                        // Advances the step by one, so the next call runs the following table
                        // entry.
                        c.V0 = mt.ReadU16(c.S1 + 0x2C);
                        c.V0 = c.V0 + 0x0001;
                        mt.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        break;
                    }
                    case 0x801C8E14U:
                    {
                        // S2 counts accepted codes, S4 tells which of two strings is being read,
                        // and S3 is the A3 argument for LoadTPage, stepped by 3 for each code.
                        c.S2 = 0;
                        c.S4 = 0;
                        c.S3 = 0;
                        // S6 = 0x801DE944 is the destination buffer, holding 0x60 bytes per
                        // accepted code.
                        c.S6 = 0x801E0000;
                        c.S6 = c.S6 - 0x16BC;
                        c.V0 = c.S5 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 0x80040000;
                        c.V1 = mt.ReadU32(c.V1 - 0x38B4);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        // The first word of the same 12-byte per-type entry used in setup is a
                        // pointer to a byte string.
                        c.S0 = mt.ReadU32(c.V0);
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // A nonzero byte is the high half of a 16-bit code and the next byte
                            // is the low half. For example, bytes 0x82, 0x4F give A0 = 0x824F.
                            c.V1 = mt.ReadU8(c.S0);
                            if (c.V1 != 0)
                            {
                                c.S0 = c.S0 + 1;
                            }
                            else
                            {
                                c.S0 = c.S0 + 1;
                                // The first zero byte switches S0 to the string whose pointer is
                                // at 0x8018167C. The second zero byte ends the loop, so both
                                // strings are processed in one call.
                                if (c.S4 != 0)
                                {
                                    c.S4 = 1;
                                    break;
                                }
                                c.S4 = 1;
                                c.S0 = 0x80180000;
                                c.S0 = mt.ReadU32(c.S0 + 0x167C);
                                continue;
                            }
                            c.V0 = mt.ReadU8(c.S0);
                            c.S0 = c.S0 + 1;
                            c.A1 = 0x0001;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V0 | c.V1;
                            c.V0 = 0x80040000;
                            c.V0 = mt.ReadU32(c.V0 - 0x3904);
                            c.A0 = c.V1 & 0xFFFF;
                            c.RA = 0x801C8E98;
                            // Calls through the pointer at 0x8003C6FC with the code in A0 and A1 =
                            // 1. A zero result means the code is skipped and neither S2 nor S3
                            // advances.
                            Dispatcher.Call(c, m, c.V0);
                            c.A0 = c.V0;
                            if (c.A0 == 0)
                            {
                                c.V1 = c.S2 & 0xFFFF;
                            }
                            else
                            {
                                c.V1 = c.S2 & 0xFFFF;
                                // The destination is S6 + S2*0x60, computed as S2*3 << 5. For
                                // example, the third accepted code (S2 = 2) is copied to offset
                                // 0xC0.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 5;
                                c.V1 = c.V0 + c.S6;
                                c.A3 = 0;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mt.ReadU16(c.A0);
                                    c.A0 = c.A0 + 0x2;
                                    c.A3 = c.A3 + 1;
                                    mt.WriteU16(c.V1, (ushort)c.V0);
                                    // Copies 0x30 halfwords (0x60 bytes) from the returned pointer
                                    // into the buffer.
                                    c.V0 = ((int)c.A3 < 0x30) ? 1U : 0U;
                                    if (c.V0 == 0)
                                    {
                                        break;
                                    }
                                    c.V1 = c.V1 + 0x2;
                                }
                                c.V1 = c.V1 + 0x2;
                                c.V0 = c.S2 & 0xFFFF;
                                c.A0 = c.V0 << 1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 << 5;
                                c.A0 = c.A0 + c.S6;
                                c.A1 = 0;
                                c.A2 = 0;
                                c.A3 = c.S3 & 0xFFFF;
                                c.V0 = 0x0100;
                                // The three words at SP+0x10, 0x14 and 0x18 (0x100, 0x0C, 0x10)
                                // are LoadTPage's arguments after A0–A3. They sit above the
                                // 16-byte area that the stack reserves for the register arguments.
                                mt.WriteU32(c.SP + 0x10, c.V0);
                                c.V0 = 0x000C;
                                mt.WriteU32(c.SP + 0x14, c.V0);
                                c.V0 = 0x0010;
                                mt.WriteU32(c.SP + 0x18, c.V0);
                                c.RA = 0x801C8F10;
                                SoTN_main.LoadTPage(c, m);
                                // S3 grows by 3 for each code. For example, the third accepted
                                // code is passed with A3 = 6.
                                c.S3 = c.S3 + 0x3;
                                c.S2 = c.S2 + 0x0001;
                            }
                        }
                        c.V0 = mt.ReadU16(c.S1 + 0x2C);
                        // Stores the number of accepted codes at +0x7E, which the 0x801C9150 stage
                        // reads. It also zeroes +0x7C, the call counter used by the stages that
                        // follow.
                        mt.WriteU16(c.S1 + 0x7E, (ushort)c.S2);
                        mt.WriteU16(c.S1 + 0x7C, (ushort)0);
                        c.V0 = c.V0 + 0x0001;
                        mt.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        break;
                    }
                    case 0x801C8F28U:
                    case 0x801C8FD8U:
                    {
                        if (entrySel == 0x801C8F28U)
                        {
                            // Reads the head record's link word, so this loop starts at the second
                            // record rather than the head.
                            c.V1 = mt.ReadU32(c.S1 + 0x64);
                            c.A3 = 0;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.At = 0x80080000;
                            c.At = c.At + c.V0;
                            c.A2 = mt.ReadU32(c.At + 0x6A9C);
                            do
                            {
                                Interrupts.Poll(c, m);
                                // The second record has its +0x20/+0x2C halfwords pushed apart by
                                // 3 each. The third has its +0x08/+0x14 halfwords pushed apart by
                                // 3. Both also move +0x16 down and +0x2E up, by different amounts.
                                if (c.A3 == 0)
                                {
                                    c.A0 = mt.ReadU16(c.A2 + 0x16);
                                    c.A1 = mt.ReadU16(c.A2 + 0x2E);
                                    c.V0 = mt.ReadU16(c.A2 + 0x20);
                                    c.V1 = mt.ReadU16(c.A2 + 0x2C);
                                    c.A0 = c.A0 - 0x0004;
                                    c.A1 = c.A1 + 0x0002;
                                    c.V0 = c.V0 - 0x0003;
                                    c.V1 = c.V1 + 0x0003;
                                    mt.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                                    mt.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
                                }
                                else
                                {
                                    c.A0 = mt.ReadU16(c.A2 + 0x16);
                                    c.A1 = mt.ReadU16(c.A2 + 0x2E);
                                    c.V0 = mt.ReadU16(c.A2 + 0x08);
                                    c.V1 = mt.ReadU16(c.A2 + 0x14);
                                    c.A0 = c.A0 - 0x0002;
                                    c.A1 = c.A1 + 0x0004;
                                    c.V0 = c.V0 - 0x0003;
                                    c.V1 = c.V1 + 0x0003;
                                    mt.WriteU16(c.A2 + 0x08, (ushort)c.V0);
                                    mt.WriteU16(c.A2 + 0x14, (ushort)c.V1);
                                }
                                // +0x0A and +0x22 are kept equal to +0x16 and +0x2E, which were
                                // just updated.
                                mt.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x0A, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.A1);
                                c.A2 = mt.ReadU32(c.A2);
                                c.A3 = c.A3 + 0x1;
                                c.V0 = ((int)c.A3 < 2) ? 1U : 0U;
                            } while (c.V0 != 0);
                        }
                        else
                        {
                            c.A3 = 0;
                            // A2 = 0x92492493 is the multiplier for the divide-by-7 sequence
                            // below.
                            c.A2 = 0x92490000;
                            c.A1 = mt.ReadU16(c.S1 + 0x7C);
                            c.A2 = c.A2 | 0x2493;
                            // With A1 the call counter (0–7), V1 = 12*(A1+1) and A0 = 120*A1,
                            // where 15*A1 is shifted left by 3.
                            c.V0 = c.A1 + 1;
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.A0 = c.A1 << 4;
                            c.A0 = c.A0 - c.A1;
                            c.A0 = c.A0 << 3;
                            // A signed 64-bit product split into LO and HI. Only HI is used
                            // afterwards.
                            long product = (long)(int)c.A0 * (long)(int)c.A2;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = 0x80;
                            // T1 = 0x80 - V1 and T0 = 0x80 + V1. For example, A1 = 3 gives V1 =
                            // 48, T1 = 0x50 and T0 = 0xB0.
                            c.T1 = c.V0 - c.V1;
                            c.T0 = c.V1 + 0x80;
                            c.V1 = mt.ReadU32(c.S1 + 0x64);
                            // A1 becomes a halfword index into four 8-entry tables at 0x80181680,
                            // 0x80181690, 0x801816A0 and 0x801816B0.
                            c.A1 = c.A1 << 1;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.At = 0x80080000;
                            c.At = c.At + c.V0;
                            c.A2 = mt.ReadU32(c.At + 0x6A9C);
                            // HI + A0, shifted right by 2 and corrected by the sign bit, is A0/7.
                            // For example, A1 = 3 gives 360/7 = 51, so A0+0x68 = 155 and 0x98-A0 =
                            // 101. At A1 = 7 both pairs reach 224 and 32.
                            c.V0 = c.HI;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = (uint)((int)c.V0 >> 2);
                            c.A0 = (uint)((int)c.A0 >> 31);
                            c.A0 = c.V0 - c.A0;
                            do
                            {
                                Interrupts.Poll(c, m);
                                // The third and fourth records get identical values from the
                                // 0x801816A0/0x801816B0 tables. The second record uses the
                                // 0x80181690/0x80181680 tables and has its x pairs swapped.
                                if (c.A3 != 0)
                                {
                                    c.V0 = c.A0 + 0x68;
                                    mt.WriteU16(c.A2 + 0x08, (ushort)c.V0);
                                    c.V0 = 0x98;
                                    c.V0 = c.V0 - c.A0;
                                    mt.WriteU16(c.A2 + 0x14, (ushort)c.V0);
                                    mt.WriteU16(c.A2 + 0x2C, (ushort)c.T1);
                                    mt.WriteU16(c.A2 + 0x20, (ushort)c.T0);
                                    c.At = 0x80180000;
                                    c.At = c.At + c.A1;
                                    c.V0 = mt.ReadU16(c.At + 0x16A0);
                                    c.V0 = c.V0 + 0xA7;
                                    mt.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                                    mt.WriteU16(c.A2 + 0x0A, (ushort)c.V0);
                                    c.V0 = mt.ReadU8(c.A2 + 0x11);
                                    c.At = 0x80180000;
                                    c.At = c.At + c.A1;
                                    c.V1 = mt.ReadU16(c.At + 0x16B0);
                                    // Each call lowers these bytes by 0x10. A byte that started at
                                    // 0x80 in the previous stage reaches 0 after the eighth call.
                                    c.V0 = c.V0 - 0x10;
                                    c.V1 = c.V1 + 0xA7;
                                    mt.WriteU8(c.A2 + 0x11, (byte)c.V0);
                                    mt.WriteU8(c.A2 + 0x05, (byte)c.V0);
                                }
                                else
                                {
                                    c.V0 = c.A0 + 0x68;
                                    mt.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                                    c.V0 = 0x98;
                                    c.V0 = c.V0 - c.A0;
                                    mt.WriteU16(c.A2 + 0x14, (ushort)c.T1);
                                    mt.WriteU16(c.A2 + 0x08, (ushort)c.T0);
                                    mt.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                                    c.At = 0x80180000;
                                    c.At = c.At + c.A1;
                                    c.V0 = mt.ReadU16(c.At + 0x1690);
                                    c.V0 = c.V0 + 0xA7;
                                    mt.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                                    mt.WriteU16(c.A2 + 0x0A, (ushort)c.V0);
                                    c.V0 = mt.ReadU8(c.A2 + 0x2A);
                                    c.At = 0x80180000;
                                    c.At = c.At + c.A1;
                                    c.V1 = mt.ReadU16(c.At + 0x1680);
                                    c.V0 = c.V0 - 0x10;
                                    c.V1 = c.V1 + 0xA7;
                                    mt.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                                    mt.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                                }
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.V1);
                                c.A2 = mt.ReadU32(c.A2);
                                c.A3 = c.A3 + 0x1;
                                c.V0 = ((int)c.A3 < 3) ? 1U : 0U;
                            } while (c.V0 != 0);
                        }
                        // Both stages share +0x7C. The stage lasts exactly 8 calls: on the eighth,
                        // +0x7C is reset to 0 and the step advances.
                        c.V0 = mt.ReadU16(c.S1 + 0x7C);
                        c.V1 = 8;
                        c.V0 = c.V0 + 0x0001;
                        mt.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                        c.V0 = c.V0 & 0xFFFF;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = mt.ReadU16(c.S1 + 0x2C);
                            mt.WriteU16(c.S1 + 0x7C, (ushort)0);
                            c.V0 = c.V0 + 0x0001;
                            mt.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                        }
                        break;
                    }
                    case 0x801C9150U:
                    {
                        // The head record's +0x08 is set to 0x80 - 6*(+0x7E). For example, 5
                        // accepted codes give 0x80 - 30 = 98.
                        c.V1 = mt.ReadU32(c.S1 + 0x64);
                        c.A0 = mt.ReadU16(c.S1 + 0x7E);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6A9C;
                        c.A2 = c.V0 + c.V1;
                        c.V1 = c.A0 << 1;
                        c.V1 = c.V1 + c.A0;
                        c.V1 = c.V1 << 1;
                        c.V0 = 0x0080;
                        c.V0 = c.V0 - c.V1;
                        mt.WriteU16(c.A2 + 0x08, (ushort)c.V0);
                        mt.WriteU16(c.A2 + 0x32, (ushort)0);
                        c.V0 = mt.ReadU16(c.S1 + 0x7C);
                        c.V0 = c.V0 + 0x0001;
                        mt.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
                        c.V0 = mt.ReadU16(c.S1 + 0x7C);
                        // The object is destroyed once +0x7C, incremented first, reaches 0x61.
                        // That is 97 calls after the counter was reset to 0 by the previous stage.
                        c.V0 = (c.V0 < 0x61) ? 1U : 0U;
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S1;
                            c.RA = 0x801C91C0;
                            TE2_DestroyEntity(c, m);
                            finished = true;
                        }
                        break;
                    }
                    // This entry does nothing in the switch, but the shared tail still runs.
                    case 0x801C91C8U:
                        break;
                    default:
                        // For any other table value, control passes through the dispatcher to that
                        // address and the method returns immediately.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // The tail runs for every call that neither destroyed the object nor failed setup,
            // including steps of 10 and above.
            if (!finished)
            {
                c.V0 = mt.ReadU16(c.S1 + 0x2C);
                // Only steps 0 and 1 place the head record on the object and spawn new records.
                c.V0 = (c.V0 < 2) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V1 = mt.ReadU32(c.S1 + 0x64);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x6A9C;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    // The head record's four x values become X±7 and its four y values Y±7, where
                    // X and Y are the halfwords at +0x02 and +0x06.
                    c.V1 = mt.ReadU16(c.S1 + 0x02);
                    c.A2 = c.V0 + c.A0;
                    c.V0 = c.V1 - 0x0007;
                    c.V1 = c.V1 + 0x0007;
                    mt.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                    mt.WriteU16(c.A2 + 0x08, (ushort)c.V0);
                    mt.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
                    mt.WriteU16(c.A2 + 0x14, (ushort)c.V1);
                    c.V0 = mt.ReadU16(c.S1 + 0x06);
                    c.V1 = 0x80040000;
                    // Bit 1 of the word at 0x8003C854 chooses 0xFF, and otherwise 0x80, for all
                    // twelve bytes written next.
                    c.V1 = mt.ReadU32(c.V1 - 0x37AC);
                    c.A0 = c.V0 - 0x0007;
                    c.V0 = c.V0 + 0x0007;
                    c.V1 = c.V1 & 0x2;
                    mt.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                    mt.WriteU16(c.A2 + 0x0A, (ushort)c.A0);
                    mt.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                    if (c.V1 == 0)
                    {
                        mt.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                        c.V0 = 0x80;
                    }
                    else
                    {
                        mt.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                        c.V0 = 0xFF;
                    }
                    mt.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x12, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x06, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x29, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x1D, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x11, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x05, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x28, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x1C, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x10, (byte)c.V0);
                    mt.WriteU8(c.A2 + 0x04, (byte)c.V0);
                    // Three link reads, with A3 going 2, 1, 0, move A2 from the head to the fourth
                    // record. The loop does not check for a null link.
                    c.A3 = 2;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.A2 = mt.ReadU32(c.A2);
                        c.A3 = c.A3 - 0x1;
                    } while ((int)c.A3 >= 0);
                    // +0x80 is a countdown. A spawn sets it to 4, the next four calls count it
                    // down to 0, and the fifth call spawns again.
                    c.V0 = mt.ReadU16(c.S1 + 0x80);
                    if (c.V0 != 0)
                    {
                        c.A3 = 0;
                        c.V0 = mt.ReadU16(c.S1 + 0x80);
                        c.V0 = c.V0 - 0x0001;
                        mt.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                    }
                    else
                    {
                        c.A3 = 0;
                        c.V1 = 0x0008;
                        // Scans at most four records, starting from the fourth, for one with +0x32
                        // == 8. The first match is set up and the scan stops.
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = mt.ReadU16(c.A2 + 0x32);
                            if (c.V0 == c.V1)
                            {
                                c.A3 = c.A3 + 0x1;
                                Interrupts.Poll(c, m);
                                c.V0 = 0x1A;
                                mt.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
                                c.V0 = 0x1B1;
                                mt.WriteU16(c.A2 + 0x0E, (ushort)c.V0);
                                c.V0 = 0x10;
                                mt.WriteU8(c.A2 + 0x30, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x18, (byte)c.V0);
                                c.V0 = 0x50;
                                mt.WriteU8(c.A2 + 0x19, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x0D, (byte)c.V0);
                                c.V0 = 0x60;
                                mt.WriteU8(c.A2 + 0x24, (byte)0);
                                mt.WriteU8(c.A2 + 0x0C, (byte)0);
                                mt.WriteU8(c.A2 + 0x31, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x25, (byte)c.V0);
                                // The low three bits of +0x82 pick one of eight offsets from the
                                // tables at 0x801816C0 (added to X) and 0x801816D0 (added to Y).
                                // The record is then placed at ±6 around that point.
                                c.V1 = mt.ReadU16(c.S1 + 0x82);
                                c.S0 = mt.ReadU16(c.S1 + 0x02);
                                c.V1 = c.V1 & 0x7;
                                c.V1 = c.V1 << 1;
                                c.At = 0x80180000;
                                c.At = c.At + c.V1;
                                c.V0 = mt.ReadU16(c.At + 0x16C0);
                                c.V0 = c.S0 + c.V0;
                                c.A0 = c.V0 - 0x0006;
                                c.V0 = c.V0 + 0x0006;
                                mt.WriteU16(c.A2 + 0x20, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x08, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                                mt.WriteU16(c.A2 + 0x14, (ushort)c.V0);
                                c.S0 = mt.ReadU16(c.S1 + 0x06);
                                c.At = 0x80180000;
                                c.At = c.At + c.V1;
                                c.V1 = mt.ReadU16(c.At + 0x16D0);
                                c.V0 = 0x80;
                                mt.WriteU8(c.A2 + 0x28, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x1C, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x10, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x04, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x29, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x1D, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x11, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x05, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                                c.V1 = c.S0 + c.V1;
                                c.A0 = c.V1 - 0x0006;
                                c.V1 = c.V1 + 0x0006;
                                mt.WriteU16(c.A2 + 0x16, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x0A, (ushort)c.A0);
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.V1);
                                mt.WriteU8(c.A2 + 0x12, (byte)c.V0);
                                mt.WriteU8(c.A2 + 0x06, (byte)c.V0);
                                c.V0 = 0x7F;
                                mt.WriteU16(c.A2 + 0x26, (ushort)c.V0);
                                // The new record gets age 0 at +0x13 and +0x32 = 0x37, so the tail
                                // ages it starting on this same call.
                                c.V0 = 0x37;
                                mt.WriteU8(c.A2 + 0x13, (byte)0);
                                mt.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                                break;
                            }
                            c.A3 = c.A3 + 0x1;
                            c.A2 = mt.ReadU32(c.A2);
                            c.V0 = ((int)c.A3 < 4) ? 1U : 0U;
                        } while (c.V0 != 0);
                        // Whether or not an idle record was found, +0x80 is reset to 4 and +0x82
                        // advances, so the next spawn uses the next offset.
                        c.V0 = mt.ReadU16(c.S1 + 0x82);
                        c.V1 = 4;
                        mt.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                        c.V0 = c.V0 + 0x0001;
                        mt.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                    }
                }

                // For every step, walks from the fourth record to the end of the chain and ages
                // each record whose +0x32 is not 8.
                c.V0 = mt.ReadU32(c.S1 + 0x64);
                c.A3 = 2;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6A9C;
                c.A2 = c.V1 + c.V0;
                do
                {
                    Interrupts.Poll(c, m);
                    c.A2 = mt.ReadU32(c.A2);
                    c.A3 = c.A3 - 0x1;
                } while ((int)c.A3 >= 0);
                // A2 is null only if the chain has no fourth record, in which case nothing is
                // aged.
                if (c.A2 == 0)
                {
                    c.A3 = 8;
                }
                else
                {
                    c.A3 = 8;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mt.ReadU16(c.A2 + 0x32);
                        if (c.V0 != c.A3)
                        {
                            c.V0 = mt.ReadU8(c.A2 + 0x13);
                            c.V0 = c.V0 & 0x3;
                            // When age & 3 is nonzero (3 of every 4 calls), the record's y values
                            // shift by 1. At ages 0, 4, 8, 12 and 16 the else branch adjusts its x
                            // and y values instead.
                            if (c.V0 != 0)
                            {
                                c.V1 = mt.ReadU16(c.A2 + 0x16);
                                c.A0 = mt.ReadU16(c.A2 + 0x2E);
                                c.V0 = c.V1 - 0x0001;
                                mt.WriteU16(c.A2 + 0x16, (ushort)c.V0);
                                c.V0 = c.A0 - 0x0001;
                                mt.WriteU16(c.A2 + 0x0A, (ushort)c.V1);
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.A0);
                            }
                            else
                            {
                                c.V0 = mt.ReadU16(c.A2 + 0x2E);
                                c.V1 = mt.ReadU16(c.A2 + 0x20);
                                c.A0 = mt.ReadU16(c.A2 + 0x2C);
                                c.V0 = c.V0 - 0x0002;
                                mt.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
                                mt.WriteU16(c.A2 + 0x22, (ushort)c.V0);
                                c.V0 = c.V1 + 0x0001;
                                mt.WriteU16(c.A2 + 0x20, (ushort)c.V0);
                                c.V0 = c.A0 - 0x0001;
                                mt.WriteU16(c.A2 + 0x08, (ushort)c.V1);
                                mt.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
                                mt.WriteU16(c.A2 + 0x14, (ushort)c.A0);
                            }
                            // Every aged record loses 6 from each of its twelve bytes and gains 1
                            // in age at +0x13.
                            c.V1 = mt.ReadU8(c.A2 + 0x28);
                            c.A0 = mt.ReadU8(c.A2 + 0x29);
                            c.V0 = mt.ReadU8(c.A2 + 0x13);
                            c.V1 = c.V1 - 0x0006;
                            c.V0 = c.V0 + 0x0001;
                            mt.WriteU8(c.A2 + 0x13, (byte)c.V0);
                            c.V0 = mt.ReadU8(c.A2 + 0x2A);
                            c.A1 = mt.ReadU8(c.A2 + 0x13);
                            c.A0 = c.A0 - 0x0006;
                            mt.WriteU8(c.A2 + 0x28, (byte)c.V1);
                            mt.WriteU8(c.A2 + 0x1C, (byte)c.V1);
                            mt.WriteU8(c.A2 + 0x10, (byte)c.V1);
                            mt.WriteU8(c.A2 + 0x04, (byte)c.V1);
                            mt.WriteU8(c.A2 + 0x29, (byte)c.A0);
                            mt.WriteU8(c.A2 + 0x1D, (byte)c.A0);
                            mt.WriteU8(c.A2 + 0x11, (byte)c.A0);
                            mt.WriteU8(c.A2 + 0x05, (byte)c.A0);
                            c.V0 = c.V0 - 0x0006;
                            // Once the age reaches 0x11, +0x32 is set back to 8, freeing the
                            // record for another spawn. This happens after 17 aging calls, when
                            // bytes that started at 0x80 have fallen to 0x80 - 17*6 = 26.
                            c.A1 = (c.A1 < 0x11) ? 1U : 0U;
                            mt.WriteU8(c.A2 + 0x2A, (byte)c.V0);
                            mt.WriteU8(c.A2 + 0x1E, (byte)c.V0);
                            mt.WriteU8(c.A2 + 0x12, (byte)c.V0);
                            if (c.A1 != 0)
                            {
                                mt.WriteU8(c.A2 + 0x06, (byte)c.V0);
                            }
                            else
                            {
                                mt.WriteU8(c.A2 + 0x06, (byte)c.V0);
                                mt.WriteU16(c.A2 + 0x32, (ushort)c.A3);
                            }
                        }
                        c.A2 = mt.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }

            // Reloads RA and S0–S6 from the frame slots written on entry and releases the 0x48
            // bytes.
            c.RA = mt.ReadU32(c.SP + 0x44);
            c.S6 = mt.ReadU32(c.SP + 0x40);
            c.S5 = mt.ReadU32(c.SP + 0x3C);
            c.S4 = mt.ReadU32(c.SP + 0x38);
            c.S3 = mt.ReadU32(c.SP + 0x34);
            c.S2 = mt.ReadU32(c.SP + 0x30);
            c.S1 = mt.ReadU32(c.SP + 0x2C);
            c.S0 = mt.ReadU32(c.SP + 0x28);
            c.SP = c.SP + 0x48;
        }
    }
}
