using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
#if false // Left out of the build (see README): needs RicCheckCeiling, which nothing defines
        /// <summary>
        /// Updates the collision flag words at 0x80072F20 and 0x80072F24. It moves the position by
        /// the velocities, scaling horizontal speed on slopes and skipping any direction the
        /// previous pass reported as blocked. Then it runs three probe batches, each followed by
        /// its check routine, and zeroes fractional position where the new flags show contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckStageCollision_ric_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Saves every callee-saved register and RA. FP must stay at 0x80072F20 for the whole
            // body, and the epilogue restores all of them from these same slots.
            c.SP = c.SP - 0x60;
            mem.WriteU32(c.SP + 0x58, c.FP);
            c.FP = 0x80070000;
            c.FP = c.FP + 0x2F20;
            mem.WriteU32(c.SP + 0x5C, c.RA);
            mem.WriteU32(c.SP + 0x54, c.S7);
            mem.WriteU32(c.SP + 0x50, c.S6);
            mem.WriteU32(c.SP + 0x4C, c.S5);
            mem.WriteU32(c.SP + 0x48, c.S4);
            mem.WriteU32(c.SP + 0x44, c.S3);
            mem.WriteU32(c.SP + 0x40, c.S2);
            mem.WriteU32(c.SP + 0x3C, c.S1);
            mem.WriteU32(c.SP + 0x38, c.S0);
            // The word at FP becomes this pass's flags, starting from zero. The old value moves to
            // FP+4 (kept in T3). Movement below tests only the previous flags, while the clearing
            // at the end tests the flags just rebuilt by the checks.
            c.V0 = mem.ReadU32(c.FP);
            mem.WriteU32(c.FP, 0x0);
            mem.WriteU32(c.FP + 0x4, c.V0);
            c.T1 = 0x80070000;
            c.T1 = mem.ReadU32(c.T1 + 0x2F2C);
            // A0 == 0 leaves the probe offset tables as they are. Otherwise their y offsets are
            // rewritten from one of two source sets, chosen by bit 0x20 of the word at 0x80072F2C.
            if (c.A0 == 0x0)
            {
                c.T3 = c.FP + 0x4;
            }
            else
            {
                c.T3 = c.FP + 0x4;
                c.T0 = c.T1 & 0x20;
                c.V1 = 0x80150000;
                c.V1 = c.V1 + 0x45E6;
                c.A3 = 0x80150000;
                c.A3 = c.A3 + 0x463C;
                c.A1 = 0x80150000;
                c.A1 = c.A1 + 0x45F6;
                c.A0 = 0x80150000;
                c.A0 = c.A0 + 0x4644;
                c.A2 = 0x80150000;
                c.A2 = c.A2 + 0x465C;
                // Runs 4 times: V1 steps by 4 from 0x801545E6 up to T2 = 0x801545F6. It fills the
                // y offsets of the 4-entry tables at 0x801545E4 (through V1) and 0x801545F4
                // (through A1).
                c.T2 = c.V1 + 16;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.T0 != 0x0)
                    {
                        c.V0 = mem.ReadU16(c.A0);
                        mem.WriteU16(c.A1, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A2);
                        mem.WriteU16(c.V1, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0);
                        mem.WriteU16(c.A1, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A3);
                        mem.WriteU16(c.V1, (ushort)c.V0);
                    }
                    c.V1 = c.V1 + 0x4;
                    c.A3 = c.A3 + 0x2;
                    c.A1 = c.A1 + 0x4;
                    c.A0 = c.A0 + 0x2;
                    c.V0 = (int)c.V1 < (int)c.T2 ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 0x2;
                }
                c.A2 = c.A2 + 0x2;
                c.A3 = c.T1 & 0x20;
                c.V1 = 0x80150000;
                c.V1 = c.V1 + 0x4622;
                c.A2 = 0x80150000;
                c.A2 = c.A2 + 0x464C;
                c.A1 = 0x1C;
                c.A0 = 0x80150000;
                c.A0 = c.A0 + 0x4664;
                // Runs 7 times. A1 starts at 0x1C, so the first target is 0x80154606. Each source
                // value lands in two slots 0x1C bytes apart, so entries k and k+7 of the 14-entry
                // table at 0x80154604 get the same y offset.
                c.T0 = c.V1 + 28;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A3 != 0x0)
                    {
                        c.V0 = mem.ReadU16(c.A0);
                        c.At = 0x80150000;
                        c.At = c.At + c.A1;
                        mem.WriteU16(c.At + 0x45EA, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0);
                        mem.WriteU16(c.V1, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A2);
                        c.At = 0x80150000;
                        c.At = c.At + c.A1;
                        mem.WriteU16(c.At + 0x45EA, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A2);
                        mem.WriteU16(c.V1, (ushort)c.V0);
                    }
                    c.V1 = c.V1 + 0x4;
                    c.A2 = c.A2 + 0x2;
                    c.A1 = c.A1 + 0x4;
                    c.V0 = (int)c.V1 < (int)c.T0 ? 1u : 0u;
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.A0 = c.A0 + 0x2;
                }
                c.A0 = c.A0 + 0x2;
            }
            // When the word at 0x800733E0 is negative, it is added to the word at 0x800733D8, but
            // only if bit 0x8 of the previous flags is clear.
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 + 0x33E0);
            if ((int)c.A0 < 0)
            {
                c.V1 = mem.ReadU32(c.T3);
                c.V0 = c.V1 & 0x8;
                if (c.V0 != 0x0)
                {
                    c.V1 = c.V1 & 0xF000;
                }
                else
                {
                    // The top nibble of the previous flags scales the step: 0xC000 gives 10/16 and
                    // 0xD000 gives 13/16. For example, -0x10000 becomes -0xA000 or -0xD000. Any
                    // other nibble adds the full value.
                    c.V1 = c.V1 & 0xF000;
                    c.V0 = 0xC000;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = c.A0 << 2;
                    }
                    else
                    {
                        c.V0 = c.A0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 1;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                        else
                        {
                            // Adding 0xF before shifting a negative value makes >> 4 round toward
                            // zero, like signed division by 16. For example, (-17 + 15) >> 4 = -1,
                            // where -17 >> 4 alone gives -2.
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 0xF;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                    }
                    c.V0 = mem.ReadU32(c.T3);
                    c.V1 = 0xD000;
                    c.V0 = c.V0 & 0xF000;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 << 1;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                        else
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 0xF;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                    }
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x33D8;
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V1, c.V0);
                }
            }
            // This is the positive-direction mirror: bit 0x4 blocks the add, nibble 0x8000 gives
            // 10/16 and nibble 0x9000 gives 13/16.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x33E0);
            if ((int)c.V0 > 0)
            {
                c.V1 = mem.ReadU32(c.T3);
                c.V0 = c.V1 & 0x4;
                if (c.V0 != 0x0)
                {
                    c.V1 = c.V1 & 0xF000;
                }
                else
                {
                    c.V1 = c.V1 & 0xF000;
                    c.V0 = 0x8000;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = c.A0 << 2;
                    }
                    else
                    {
                        c.V0 = c.A0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 1;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                        else
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 0xF;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                    }
                    c.V0 = mem.ReadU32(c.T3);
                    c.V1 = 0x9000;
                    c.V0 = c.V0 & 0xF000;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 << 1;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                        else
                        {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V0 + 0xF;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                    }
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x33D8;
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU32(c.V1, c.V0);
                }
            }
            // The word at 0x800733E4 is added to the word at 0x800733DC. Negative values are
            // blocked by previous-flag bit 0x2 and positive values by bit 0x1. Since the value is
            // either < 0 or > 0, at most one add runs.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 0x33E4);
            if ((int)c.V1 < 0)
            {
                c.V0 = mem.ReadU32(c.T3);
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0x0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x33DC);
                    c.V0 = c.V0 + c.V1;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33DC, c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 + 0x33E4);
                }
            }
            if ((int)c.V1 <= 0)
            {
                c.S1 = 0x0;
            }
            else
            {
                c.S1 = 0x0;
                c.V0 = mem.ReadU32(c.T3);
                c.V0 = c.V0 & 0x1;
                if (c.V0 == 0x0)
                {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x33DC);
                    c.V0 = c.V0 + c.V1;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x33DC, c.V0);
                }
            }
            // Four probes. Each point is the halfword at 0x800733DA (x) or 0x800733DE (y), the
            // upper half of the position words on this little-endian target, plus a table offset.
            // Each calls the routine pointed to by 0x8003C7BC with (x, y, record, 0). Records are
            // 0x24 bytes long and start at 0x80072BD0.
            c.S7 = 0x80070000;
            c.S7 = c.S7 + 0x33DA;
            c.S6 = 0x80040000;
            c.S6 = c.S6 - 0x3844;
            c.S2 = 0x80070000;
            c.S2 = c.S2 + 0x2BD0;
            c.S5 = c.S2;
            c.S4 = 0x0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = c.S5;
                c.V0 = mem.ReadU16(c.S7);
                c.At = 0x80150000;
                c.At = c.At + c.S4;
                c.V1 = mem.ReadU16(c.At + 0x45F4);
                c.A3 = 0x0;
                c.V0 = c.V0 + c.V1;
                // The sum is cut to 16 bits and sign-extended, so 0x7FFF + 1 wraps to -0x8000.
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = mem.ReadU16(c.S7 + 0x4);
                c.At = 0x80150000;
                c.At = c.At + c.S4;
                c.V1 = mem.ReadU16(c.At + 0x45F6);
                c.A0 = c.S3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = mem.ReadU32(c.S6);
                c.A1 = c.S0;
                c.RA = 0x80157614;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x2F0E);
                // A second probe 0xC lower runs only when the halfword at 0x80072F0E is nonzero
                // and the record has bit 0x40 set. Its result goes to the stack at SP+0x10. If bit
                // 0 is clear there, the record's first word is zeroed.
                if (c.V0 == 0x0)
                {
                    c.S5 = c.S5 + 0x24;
                }
                else
                {
                    c.S5 = c.S5 + 0x24;
                    c.V0 = mem.ReadU32(c.S2);
                    c.V0 = c.V0 & 0x40;
                    if (c.V0 == 0x0)
                    {
                        c.A0 = c.S3;
                    }
                    else
                    {
                        c.A0 = c.S3;
                        c.A1 = c.S0 + 0xC;
                        c.A2 = c.SP + 0x10;
                        c.V0 = mem.ReadU32(c.S6);
                        c.A3 = 0x0;
                        c.RA = 0x80157654;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = mem.ReadU32(c.SP + 0x10);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 == 0x0)
                        {
                            mem.WriteU32(c.S2, 0x0);
                        }
                    }
                }
                // S2 and S5 walk the same records. S5 has already advanced, but S2 still addresses
                // the record just filled.
                c.S2 = c.S2 + 0x24;
                c.S1 = c.S1 + 0x1;
                c.V0 = (int)c.S1 < 0x4 ? 1u : 0u;
                if (c.V0 == 0x0)
                {
                    break;
                }
                c.S4 = c.S4 + 0x4;
            }
            c.S4 = c.S4 + 0x4;
            c.S1 = 0x0;
            c.RA = 0x80157688;
            RicCheckFloor(c, m);
            c.S3 = 0x80070000;
            c.S3 = c.S3 + 0x33DA;
            c.S2 = 0x0;
            c.S0 = 0x0;
            // Four more probes use the table at 0x801545E4. Their records start at 0x80072C60,
            // right after the first batch (4 * 0x24 = 0x90).
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 0x2C60;
                c.A2 = c.S2 + c.A2;
                c.A3 = 0x0;
                // The record address is taken before S2 advances, so the first probe writes at
                // offset 0.
                c.S2 = c.S2 + 0x24;
                c.At = 0x80150000;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU16(c.At + 0x45E4);
                c.At = 0x80150000;
                c.At = c.At + c.S0;
                c.V1 = mem.ReadU16(c.At + 0x45E6);
                c.S0 = c.S0 + 0x4;
                c.S1 = c.S1 + 0x1;
                c.A0 = mem.ReadU16(c.S3);
                c.A1 = mem.ReadU16(c.S3 + 0x4);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.A1 + c.V1;
                c.A1 = c.A1 << 16;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801576FC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (int)c.S1 < 0x4 ? 1u : 0u;
            } while (c.V0 != 0x0);
            c.RA = 0x80157710;
            RicCheckCeiling(c, m);
            // Bit 0x1 with vertical speed >= 0, or bit 0x2 with speed <= 0, zeroes only the low
            // halfword at 0x800733DC. The whole-pixel half at 0x800733DE is kept.
            c.V0 = mem.ReadU32(c.FP);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33E4);
                if ((int)c.V0 >= 0)
                {
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x33DC, 0x0);
                }
            }
            c.V0 = mem.ReadU32(c.FP);
            c.V0 = c.V0 & 0x2;
            if (c.V0 == 0x0)
            {
                c.S1 = 0x0;
            }
            else
            {
                c.S1 = 0x0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33E4);
                if ((int)c.V0 <= 0)
                {
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x33DC, 0x0);
                }
            }
            c.S3 = 0x80070000;
            c.S3 = c.S3 + 0x33DA;
            c.S2 = 0x0;
            c.S0 = 0x0;
            // Fourteen probes use the table at 0x80154604. Their records start at 0x80072CF0,
            // right after the second batch.
            do
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 0x2CF0;
                c.A2 = c.S2 + c.A2;
                c.A3 = 0x0;
                c.S2 = c.S2 + 0x24;
                c.At = 0x80150000;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU16(c.At + 0x4604);
                c.At = 0x80150000;
                c.At = c.At + c.S0;
                c.V1 = mem.ReadU16(c.At + 0x4606);
                c.S0 = c.S0 + 0x4;
                c.S1 = c.S1 + 0x1;
                c.A0 = mem.ReadU16(c.S3);
                c.A1 = mem.ReadU16(c.S3 + 0x4);
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.A1 + c.V1;
                c.A1 = c.A1 << 16;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3844);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801577E4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (int)c.S1 < 0xE ? 1u : 0u;
            } while (c.V0 != 0x0);
            c.RA = 0x801577F8;
            RicCheckWallRight(c, m);
            c.RA = 0x80157800;
            RicCheckWallLeft(c, m);
            // Horizontal counterpart: bit 0x4 with speed > 0, or bit 0x8 with speed < 0, zeroes
            // the low halfword at 0x800733D8.
            c.V0 = mem.ReadU32(c.FP);
            c.V0 = c.V0 & 0x4;
            if (c.V0 != 0x0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33E0);
                if ((int)c.V0 > 0)
                {
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x33D8, 0x0);
                }
            }
            c.V0 = mem.ReadU32(c.FP);
            c.V0 = c.V0 & 0x8;
            if (c.V0 != 0x0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33E0);
                if ((int)c.V0 < 0)
                {
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x33D8, 0x0);
                }
            }
            // Restores registers from the slots the prologue wrote. SP must come back by exactly
            // 0x60.
            c.RA = mem.ReadU32(c.SP + 0x5C);
            c.FP = mem.ReadU32(c.SP + 0x58);
            c.S7 = mem.ReadU32(c.SP + 0x54);
            c.S6 = mem.ReadU32(c.SP + 0x50);
            c.S5 = mem.ReadU32(c.SP + 0x4C);
            c.S4 = mem.ReadU32(c.SP + 0x48);
            c.S3 = mem.ReadU32(c.SP + 0x44);
            c.S2 = mem.ReadU32(c.SP + 0x40);
            c.S1 = mem.ReadU32(c.SP + 0x3C);
            c.S0 = mem.ReadU32(c.SP + 0x38);
            c.SP = c.SP + 0x60;
            return;
        }
#endif

#if false // Left out of the build (see README): needs RicSetBladeDash, which nothing defines
        /// <summary>
        /// Input-sequence detector. The step index is the halfword at 0x801758E0 and the window
        /// timer is the halfword at 0x801758E2. Each advance reloads the timer with 20 calls, and
        /// expiry drops the index back to 0. Indexes below 0 or above 3 fall through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckBladeDashInput(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x20;
            // The direction nibble required at step 2 is 0xC000 when the halfword at 0x800733EC is
            // nonzero, and 0x6000 otherwise.
            c.T0 = 0xC000;
            c.T3 = 0x80070000;
            c.T3 = c.T3 + 0x2EE8;
            c.T1 = 0x80070000;
            c.T1 = c.T1 + 0x33EC;
            mem.WriteU32(c.SP + 0x18, c.RA);
            c.V0 = mem.ReadU32(c.T3);
            c.V1 = mem.ReadU16(c.T1);
            if (c.V1 != 0x0)
            {
                c.A3 = c.V0 & 0xF000;
            }
            else
            {
                c.A3 = c.V0 & 0xF000;
                c.T0 = 0x6000;
            }
            c.T2 = 0x1000;
            c.A1 = 0x80170000;
            c.A1 = c.A1 + 0x58E0;
            c.A0 = (uint)(short)mem.ReadU16(c.A1);
            c.A2 = 0x4000;
            c.V0 = 0x1;
            // startTimer stores V1 as the new step and reloads the timer. tickTimer counts the
            // timer down and resets the step when it hits zero.
            bool startTimer = false;
            bool tickTimer = false;
            if (c.A0 == c.V0)
            {
                c.V1 = c.A0;
                c.V1 = c.V1 + 0x1;
                // The masked nibble must equal 0x4000 exactly, so any extra bit in 0xF000 counts
                // as no match and only ticks.
                if (c.A3 == c.A2)
                {
                    startTimer = true;
                }
                else
                {
                    tickTimer = true;
                }
            }
            else
            {
                c.V1 = c.A0;
                c.V0 = (int)c.A0 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    // Step 0 compares the whole word at 0x80072EEC against 0x1000, so any other
                    // bit set there keeps the sequence from starting.
                    if (c.A0 == 0x0)
                    {
                        c.V0 = mem.ReadU32(c.T3 + 0x4);
                        c.V1 = c.V1 + 0x1;
                        startTimer = c.V0 == c.T2;
                    }
                }
                else
                {
                    c.A2 = 0x2;
                    c.V0 = 0x3;
                    if (c.A0 == c.A2)
                    {
                        c.V1 = c.V1 + 0x1;
                        if (c.A3 != c.T0)
                        {
                            tickTimer = true;
                        }
                        else
                        {
                            startTimer = true;
                        }
                    }
                    else if (c.A0 == c.V0)
                    {
                        // Step 3 counts its own window down first. The checks below still run on
                        // the call where it expires.
                        c.V0 = 0x80170000;
                        c.V0 = mem.ReadU16(c.V0 + 0x58E2);
                        c.V0 = c.V0 - 0x1;
                        c.At = 0x80170000;
                        mem.WriteU16(c.At + 0x58E2, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0x0)
                        {
                            mem.WriteU16(c.A1, 0x0);
                        }
                        // The halfword at 0x80073404 must be 0 to 4. Values below 2 and 2 itself
                        // pass directly, and 3 or 4 pass through the unsigned (v - 3) < 2 test.
                        // For 5, v - 3 = 2, which fails.
                        c.V1 = mem.ReadU16(c.T1 + 0x18);
                        c.V0 = c.V1 < 0x2 ? 1u : 0u;
                        bool dashAllowed = true;
                        if (c.V0 == 0x0)
                        {
                            c.V0 = mem.ReadU16(c.T1 + 0x18);
                            if (c.V0 == c.A2)
                            {
                                c.V0 = c.V1 - 0x3;
                            }
                            else
                            {
                                c.V0 = c.V1 - 0x3;
                                c.V0 = c.V0 < 0x2 ? 1u : 0u;
                                dashAllowed = c.V0 != 0x0;
                            }
                        }
                        if (dashAllowed)
                        {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU16(c.V0 + 0x2F92);
                            // A nonzero halfword at 0x80072F92 drops the step to 0 instead of
                            // dashing.
                            if (c.V0 != 0x0)
                            {
                                c.At = 0x80170000;
                                mem.WriteU16(c.At + 0x58E0, 0x0);
                            }
                            else
                            {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU16(c.V0 + 0x2F66);
                                if (c.V0 == 0x0)
                                {
                                    c.V0 = 0x80070000;
                                    c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
                                    c.V0 = c.V0 & 0x80;
                                    if (c.V0 != 0x0)
                                    {
                                        c.RA = 0x80157A40;
                                        RicSetBladeDash(c, m);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (startTimer)
            {
                c.V0 = 0x14;
                c.At = 0x80170000;
                mem.WriteU16(c.At + 0x58E2, (ushort)c.V0);
                mem.WriteU16(c.A1, (ushort)c.V1);
            }
            else if (tickTimer)
            {
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU16(c.V0 + 0x58E2);
                c.V0 = c.V0 - 0x1;
                c.At = 0x80170000;
                mem.WriteU16(c.At + 0x58E2, (ushort)c.V0);
                // The timer is 16-bit, and << 16 tests only its low half. A timer already at 0
                // wraps to 0xFFFF and does not reset the step.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0x0)
                {
                    mem.WriteU16(c.A1, 0x0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x20;
            return;
        }
#endif

        /// <summary>
        /// Input-sequence detector. The step index is the halfword at 0x801758E4 and the timer is
        /// the halfword at 0x801758E6. Each advance reloads the timer with 16 calls. Step 0 needs
        /// bit 0x4000, step 1 needs bit 0x1000, and step 2 needs bit 0x40 in the word at
        /// 0x80072EEC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckHighJumpInput(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x28;
            c.A1 = 0x80170000;
            c.A1 = c.A1 + 0x58E4;
            mem.WriteU32(c.SP + 0x20, c.RA);
            c.A0 = (uint)(short)mem.ReadU16(c.A1);
            c.V0 = 0x1;
            bool startTimer = false;
            bool tickTimer = false;
            bool clearState = false;
            if (c.A0 == c.V0)
            {
                c.V1 = c.A0;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
                c.V0 = c.V0 & 0x1000;
                c.V1 = c.V1 + 0x1;
                if (c.V0 == 0x0)
                {
                    tickTimer = true;
                }
                else
                {
                    startTimer = true;
                }
            }
            else
            {
                c.V1 = c.A0;
                c.V0 = (int)c.A0 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    // Step 0 also requires the word at 0x80072EF0 to be zero.
                    if (c.A0 == 0x0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
                        c.V0 = c.V0 & 0x4000;
                        if (c.V0 != 0x0)
                        {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0x2EF0);
                            c.V1 = c.V1 + 0x1;
                            startTimer = c.V0 == 0x0;
                        }
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.A0 == c.V0)
                    {
                        // The step-2 timer is decremented only while nonzero, and reaching zero
                        // clears the step. A timer found at zero is left alone, so the window
                        // stays open.
                        c.V0 = 0x80170000;
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x58E6);
                        c.V1 = c.V0;
                        if (c.V0 != 0x0)
                        {
                            c.V0 = c.V1 - 0x1;
                            c.At = 0x80170000;
                            mem.WriteU16(c.At + 0x58E6, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            clearState = c.V0 == 0x0;
                        }
                        if (!clearState)
                        {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0x2EEC);
                            c.V0 = c.V0 & 0x40;
                            if (c.V0 != 0x0)
                            {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU16(c.V0 + 0x2F66);
                                if (c.V0 != 0x0)
                                {
                                    c.V0 = 0x2;
                                }
                                else
                                {
                                    c.V0 = 0x2;
                                    c.A0 = 0x80070000;
                                    c.A0 = mem.ReadU16(c.A0 + 0x3404);
                                    bool canJump = true;
                                    // The halfword at 0x80073404 allows the move when it is 0, 2
                                    // or 3. When it is 4, the word at 0x800733E4 must be above
                                    // 0x10000 (signed): 0x10001 passes and 0x10000 does not. Any
                                    // other value blocks it.
                                    if (c.A0 != c.V0)
                                    {
                                        if (c.A0 == 0x0)
                                        {
                                            c.V0 = 0x4;
                                        }
                                        else
                                        {
                                            c.V0 = 0x4;
                                            if (c.A0 != c.V0)
                                            {
                                                c.V0 = 0x3;
                                                canJump = c.A0 == c.V0;
                                            }
                                            else
                                            {
                                                c.V0 = 0x3;
                                                c.V1 = 0x80070000;
                                                c.V1 = mem.ReadU32(c.V1 + 0x33E4);
                                                c.V0 = 0x10000;
                                                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                                                canJump = c.V0 != 0x0;
                                                c.V0 = 0x3;
                                            }
                                        }
                                    }
                                    if (canJump)
                                    {
                                        // The step is cleared whether or not RicSetHighJump runs,
                                        // so a nonzero halfword at 0x80072F92 still uses up the
                                        // sequence.
                                        c.V0 = 0x80070000;
                                        c.V0 = mem.ReadU16(c.V0 + 0x2F92);
                                        if (c.V0 == 0x0)
                                        {
                                            c.RA = 0x80157BE4;
                                            RicSetHighJump(c, m);
                                        }
                                        c.At = 0x80170000;
                                        mem.WriteU16(c.At + 0x58E4, 0x0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (startTimer)
            {
                c.V0 = 0x10;
                c.At = 0x80170000;
                mem.WriteU16(c.At + 0x58E6, (ushort)c.V0);
                mem.WriteU16(c.A1, (ushort)c.V1);
            }
            else if (tickTimer)
            {
                c.V0 = 0x80170000;
                c.V0 = mem.ReadU16(c.V0 + 0x58E6);
                c.V0 = c.V0 - 0x1;
                c.At = 0x80170000;
                mem.WriteU16(c.At + 0x58E6, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                clearState = c.V0 == 0x0;
            }
            if (clearState)
            {
                // Reached when a window expires: the step drops back to 0.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.A1, 0x0);
            }
            c.RA = mem.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x28;
            return;
        }
    }
}
