using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_mad
    {
#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
        /// <summary>
        /// Calls MoveEntity_mad and FallEntity_mad, then probes four points given as halfword
        /// offset pairs at A0 (16 bytes read). On the first record with bit 0 set, it adjusts
        /// offset 6 of the object at the pointer word 0x80070000 - 15764 and returns 1. Otherwise
        /// it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80192408_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 232;
            pm.WriteU32(c.SP + 208, c.S2);
            c.S2 = c.A0;
            pm.WriteU32(c.SP + 220, c.S5);
            c.S5 = c.A1;
            pm.WriteU32(c.SP + 224, c.RA);
            pm.WriteU32(c.SP + 216, c.S4);
            pm.WriteU32(c.SP + 212, c.S3);
            pm.WriteU32(c.SP + 204, c.S1);
            pm.WriteU32(c.SP + 200, c.S0);
            c.RA = 0x80192434;
            MoveEntity_mad(c, m);
            c.RA = 0x8019243C;
            FallEntity_mad(c, m);
            c.A1 = 0x80070000;
            c.A1 = pm.ReadU32(c.A1 - 15764);
            c.V0 = pm.ReadU32(c.A1 + 12);
            // A negative word at offset 12 skips every probe and returns 0.
            if ((int)c.V0 < 0)
            {
                c.S1 = c.SP + 16;
            }
            else
            {
                c.S1 = c.SP + 16;
                c.S0 = 0;
                c.S4 = pm.ReadU16(c.A1 + 2);
                c.S3 = pm.ReadU16(c.A1 + 6);
                // Four 36-byte records fill SP+16 to SP+159, below the registers saved from
                // SP+200.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = pm.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    c.A1 = pm.ReadU16(c.S2);
                    c.S2 = c.S2 + 2;
                    // The routine's address is reloaded from 0x80040000 - 14664 on every pass. It
                    // gets the point in A0/A1, the record buffer in A2 and 0 in A3.
                    c.A2 = c.S1;
                    c.A3 = 0;
                    c.V0 = 0x80040000;
                    c.V0 = pm.ReadU32(c.V0 - 14664);
                    // The offset pairs are cumulative: each is added to the previous probe point,
                    // not to the start. From (100, 50), pairs (0, 10) and (4, 0) probe (100, 60),
                    // then (104, 60).
                    c.A0 = c.S4 + c.A0;
                    c.S4 = c.A0;
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A0 = c.A0 << 16;
                    c.A1 = c.A1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x801924A8;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 36;
                }
                c.S1 = c.S1 + 36;
                c.A0 = 1;
                c.S0 = 0;
                c.S1 = c.SP + 16;
                c.A1 = 1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = pm.ReadU32(c.S1);
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 17);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S0 + 1;
                            goto clearIndex;
                        }
                        c.V0 = c.S0 + 1;
                        goto nextEntry;
                    }
                    c.V0 = c.V1 & 1;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S0 << 16;
                    }
                    else
                    {
                        c.V0 = c.S0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if (c.V0 != c.A1)
                        {
                            c.V0 = c.S0 + 1;
                            goto nextEntry;
                        }
                        c.V0 = c.S0 + 1;
                        c.V0 = c.A0 & 0xFFFF;
                        if (c.V0 != 0)
                        {
                            c.V0 = c.S0 + 1;
                            goto nextEntry;
                        }
                        c.V0 = c.S0 + 1;
                        c.S0 = 0;
                        goto scanHits;
                    }
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.A1)
                    {
                        c.V0 = c.S0 + 1;
                    }
                    else
                    {
                        c.V0 = c.S0 + 1;
                        c.A0 = 0;
                    }
                    nextEntry:
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 36;
                }
                c.S1 = c.S1 + 36;
                clearIndex:
                c.S0 = 0;
                scanHits:
                c.A2 = c.SP + 16;
                c.A3 = 1;
                c.A0 = 0x80070000;
                c.A0 = pm.ReadU32(c.A0 - 15764);
                c.A1 = c.S5 & 0xFFFF;
                c.V0 = c.S0 << 16;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = (uint)((int)c.V0 >> 16);
                    // The record address is SP+16 + 36*i, built as ((i<<3)+i)<<2. With i = 2 that
                    // is 72, so SP+88.
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.S1 = c.A2 + c.V0;
                    c.V0 = pm.ReadU32(c.S1);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == c.A3)
                        {
                            c.V0 = pm.ReadU16(c.A0 + 6);
                            c.V0 = c.V0 + 4;
                            pm.WriteU16(c.A0 + 6, (ushort)c.V0);
                        }
                        c.V0 = pm.ReadU16(c.A0 + 6);
                        c.V1 = pm.ReadU16(c.S1 + 24);
                        pm.WriteU32(c.A0 + 12, 0);
                        c.V0 = c.V0 + c.V1;
                        // Offset 12 is always cleared on a hit. Offset 8 is cleared too only when
                        // the low 16 bits of the second argument are nonzero.
                        if (c.A1 == 0)
                        {
                            pm.WriteU16(c.A0 + 6, (ushort)c.V0);
                        }
                        else
                        {
                            pm.WriteU16(c.A0 + 6, (ushort)c.V0);
                            pm.WriteU32(c.A0 + 8, 0);
                        }
                        c.V0 = 1;
                        goto epilogue;
                    }
                    c.V0 = c.S0 + 1;
                    c.S0 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S0 << 16;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = 0;
            epilogue:
            c.RA = pm.ReadU32(c.SP + 224);
            c.S5 = pm.ReadU32(c.SP + 220);
            c.S4 = pm.ReadU32(c.SP + 216);
            c.S3 = pm.ReadU32(c.SP + 212);
            c.S2 = pm.ReadU32(c.SP + 208);
            c.S1 = pm.ReadU32(c.SP + 204);
            c.S0 = pm.ReadU32(c.SP + 200);
            c.SP = c.SP + 232;
        }
#endif

        /// <summary>
        /// After the entry step, this probes at the first offset pair from A0 and returns 0 on a
        /// miss. On a hit, it adds the halfword at SP+40 to offset 6. With offset 8 nonzero, it
        /// also probes sideways. Returns 1, 0x61, 0xFF or 0x80. On 0xFF and 0x80 the horizontal
        /// step is undone and offset 8 zeroed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkCollisionFunc2_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 72;
            pm.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            c.A2 = c.SP + 16;
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU32(c.V1 - 15764);
            c.A3 = 0;
            pm.WriteU32(c.SP + 68, c.RA);
            pm.WriteU32(c.SP + 64, c.S2);
            pm.WriteU32(c.SP + 60, c.S1);
            // The step from offset 8 is added to the word at offset 0, and 3 to the halfword at
            // offset 6, before the probe. Both stay applied even when the probe misses and 0 is
            // returned.
            c.V0 = pm.ReadU32(c.V1);
            c.A0 = pm.ReadU32(c.V1 + 8);
            c.T0 = pm.ReadU16(c.V1 + 6);
            c.V0 = c.V0 + c.A0;
            c.T0 = c.T0 + 3;
            pm.WriteU32(c.V1, c.V0);
            pm.WriteU16(c.V1 + 6, (ushort)c.T0);
            c.V1 = pm.ReadU16(c.V1 + 2);
            c.V0 = pm.ReadU16(c.S0);
            c.S0 = c.S0 + 2;
            c.S1 = c.V1 + c.V0;
            c.A0 = c.S1 << 16;
            c.V0 = pm.ReadU16(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.T0 = c.T0 + c.V0;
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.V0 = 0x80040000;
            c.V0 = pm.ReadU32(c.V0 - 14664);
            c.S2 = c.T0;
            c.RA = 0x80192698;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.S0 = c.S0 + 2;
            }
            else
            {
                c.S0 = c.S0 + 2;
                c.V0 = 0;
                goto epilogue;
            }
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU32(c.V0 - 15764);
            c.A0 = pm.ReadU16(c.SP + 40);
            c.V1 = pm.ReadU16(c.V0 + 6);
            c.A1 = pm.ReadU32(c.V0 + 8);
            c.V1 = c.V1 + c.A0;
            if (c.A1 == 0)
            {
                pm.WriteU16(c.V0 + 6, (ushort)c.V1);
            }
            else
            {
                pm.WriteU16(c.V0 + 6, (ushort)c.V1);
                // The sign of offset 8 picks whether the third halfword is subtracted from or
                // added to x.
                if ((int)c.A1 < 0)
                {
                    c.V0 = pm.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = pm.ReadU16(c.S0);
                c.A3 = 0;
                c.S0 = c.S2 + c.V0;
                c.A1 = c.S0 - 7;
                // From here S2 holds the address of the routine pointer, not y, so the second
                // probe reloads the pointer through it.
                c.S2 = 0x80040000;
                c.S2 = c.S2 - 14664;
                c.A1 = c.A1 << 16;
                c.V0 = pm.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x80192734;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 & 0x8002;
                }
                else
                {
                    c.V1 = c.V1 & 0x8002;
                    c.V0 = 2;
                    // A hit with bit 1 set and 0x8000 clear gives 0xFF and undoes the step. Any
                    // other hit value returns 0x61.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0x61;
                        goto epilogue;
                    }
                    c.V0 = 0x61;
                    c.V1 = 0x80070000;
                    c.V1 = pm.ReadU32(c.V1 - 15764);
                    c.A0 = pm.ReadU32(c.V1);
                    c.A1 = pm.ReadU32(c.V1 + 8);
                    c.V0 = 0xFF;
                    goto stopHorizontal;
                }
                c.A0 = c.S1;
                c.A1 = c.S0 + 8;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A2 = c.SP + 16;
                c.V0 = pm.ReadU32(c.S2);
                c.A3 = 0;
                c.RA = 0x80192794;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = pm.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 & 0x8000;
                }
                else
                {
                    c.V1 = c.V1 & 0x8000;
                    // On a hit at y + 8, the result is 1 unless 0x8000 is set, which gives 0x61.
                    if (c.V1 == 0)
                    {
                        c.V0 = 1;
                        goto epilogue;
                    }
                    c.V0 = 1;
                    c.V0 = 0x61;
                    goto epilogue;
                }
                c.V1 = 0x80070000;
                c.V1 = pm.ReadU32(c.V1 - 15764);
                c.A0 = pm.ReadU32(c.V1);
                c.A1 = pm.ReadU32(c.V1 + 8);
                c.V0 = 0x80;
                stopHorizontal:
                pm.WriteU32(c.V1 + 8, 0);
                c.A0 = c.A0 - c.A1;
                pm.WriteU32(c.V1, c.A0);
                goto epilogue;
            }
            c.V0 = 1;
            epilogue:
            c.RA = pm.ReadU32(c.SP + 68);
            c.S2 = pm.ReadU32(c.SP + 64);
            c.S1 = pm.ReadU32(c.SP + 60);
            c.S0 = pm.ReadU32(c.SP + 56);
            c.SP = c.SP + 72;
        }

        /// <summary>
        /// Scans 188-byte slots from A0 while the slot start is below A1 (unsigned compare). The
        /// first slot whose halfword at +38 is 0 goes to DestroyEntity_mad and is returned. Returns
        /// 0 if none is free or A0 &gt;= A1. A slot starting just below A1 is still taken even if
        /// it runs past A1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AllocEntity_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
            if (c.V0 == 0)
            {
                pm.WriteU32(c.SP + 20, c.RA);
            }
            else
            {
                pm.WriteU32(c.SP + 20, c.RA);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU16(c.S0 + 38);
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x80192830;
                        DestroyEntity_mad(c, m);
                        c.V0 = c.S0;
                        goto epilogue;
                    }
                    c.S0 = c.S0 + 188;
                    c.V0 = (uint)(c.S0 < c.A1 ? 1 : 0);
                } while (c.V0 != 0);
            }
            c.V0 = 0;
            epilogue:
            c.RA = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Reads the signed halfword at 0x80180000 + 2540 + 2*(A0 &amp; 0xFF) and multiplies it by
        /// the signed low 16 bits of A1. Only the low 32 bits are returned, and HI/LO are set as a
        /// MIPS mult would set them. A0 = 0x141 uses index 0x41, byte offset 130.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSineScaled_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)pm.ReadU16(c.At + 2540);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            long product = (long)(int)c.V0 * (long)(int)c.A1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
        }

        /// <summary>
        /// This is the same 256-entry lookup without the multiply. The index wraps, so 256 reads
        /// entry 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetSine_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.A0 = c.A0 & 0xFF;
            c.A0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = (uint)(short)pm.ReadU16(c.At + 2540);
        }

        /// <summary>
        /// Writes table[A0] * A1 to offset 8 and table[A0 - 64] * A1 to offset 12, with the index
        /// wrapping at 256. A0 = 0x10 uses entries 0x10 and 0xD0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetEntityVelocityFromAngle_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = c.S0 & 0xFF;
            pm.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A1 << 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            pm.WriteU32(c.SP + 24, c.RA);
            c.A1 = c.S1;
            c.RA = 0x801928D0;
            GetSineScaled_mad(c, m);
            c.S0 = c.S0 - 64;
            c.A0 = c.S0 & 0xFF;
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU32(c.V1 - 15764);
            c.A1 = c.S1;
            pm.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x801928EC;
            GetSineScaled_mad(c, m);
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU32(c.V1 - 15764);
            pm.WriteU32(c.V1 + 12, c.V0);
            c.RA = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// ratan2 gets the arguments swapped (A1 first), each cut to signed 16 bits. The result is
        /// mapped to 0..255: arithmetic shift right 4, add 64, keep 8 bits. 1024 gives 128; -2048
        /// gives -128 + 64 = -64, kept as 192.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2Shifted_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80192930;
            SoTN_main.ratan2(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 + 64;
            c.V0 = c.V0 & 0xFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Uses the halfwords at +2 and +6 of the object at A1 minus those of the object at A0. The
        /// differences are cut to signed 16 bits, so 30000 - (-30000) becomes -5536.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntitiesShifted_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.V0 = pm.ReadU16(c.A1 + 2);
            c.A2 = pm.ReadU16(c.A0 + 2);
            c.A1 = pm.ReadU16(c.A1 + 6);
            c.V1 = pm.ReadU16(c.A0 + 6);
            c.V0 = c.V0 - c.A2;
            c.A1 = c.A1 - c.V1;
            c.V0 = c.V0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80192980;
            Ratan2Shifted_mad(c, m);
            c.V0 = c.V0 & 0xFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Differences are the point (A0, A1) minus offsets +2 and +6 of the object at the pointer
        /// word, cut to signed 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntityShifted_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU32(c.V0 - 15764);
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.V1 = pm.ReadU16(c.V0 + 2);
            c.V0 = pm.ReadU16(c.V0 + 6);
            c.A0 = c.A0 - c.V1;
            c.A1 = c.A1 - c.V0;
            c.A0 = c.A0 << 16;
            c.A1 = c.A1 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801929C8;
            Ratan2Shifted_mad(c, m);
            c.V0 = c.V0 & 0xFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Moves A1 toward A2 by A0 on an 8-bit circle, the short way. Bit 7 of A2 - A1 gives the
        /// direction and its 8-bit magnitude gives the distance. If A0 is at least the distance, A2
        /// is returned. For current 250, target 10, step 4: -240 is 16 in 8 bits with bit 7 clear,
        /// so the result is 254. A step of 20 returns 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AdjustValueWithinThreshold_mad(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 << 24;
            if ((int)c.V0 >= 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0 - c.A2;
                goto compare;
            }
            c.V0 = c.A1;
            compare:
            c.V1 = c.V0 & 0xFF;
            c.V0 = c.A0 & 0xFF;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A1 << 24;
            }
            else
            {
                c.V0 = c.A1 << 24;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFF;
                return;
            }
            c.V0 = c.T0 & 0xFF;
        }

        /// <summary>
        /// Writes rcos(A0) * A1 / 16 to offset 8 and rsin(A0) * A1 / 16 to offset 12. A0 is taken
        /// as unsigned 16 bits and A1 as signed 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkEntityFunc0_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32;
            pm.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A1;
            pm.WriteU32(c.SP + 20, c.S1);
            // A0 is not preserved across calls, so the angle is kept in S1 for the rsin call.
            c.S1 = c.A0 & 0xFFFF;
            pm.WriteU32(c.SP + 24, c.RA);
            c.A0 = c.S1;
            c.RA = 0x80192A54;
            SoTN_main.rcos(c, m);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            long cosProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU32(c.V1 - 15764);
            c.V0 = c.LO;
            // Adding 15 to a negative product before the shift rounds toward zero: -17 gives -1,
            // where a plain shift gives -2.
            if ((int)c.V0 >= 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            pm.WriteU32(c.V1 + 8, c.V0);
            c.RA = 0x80192A84;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.V0 * (long)(int)c.S0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V1 = 0x80070000;
            c.V1 = pm.ReadU32(c.V1 - 15764);
            c.V0 = c.LO;
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 15;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            pm.WriteU32(c.V1 + 12, c.V0);
            c.RA = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// ratan2 gets A1 then A0, each cut to signed 16 bits. The result is kept to 16 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Ratan2_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.A1 = c.A1 << 16;
            c.V0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A1 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80192ADC;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Here the halfwords are sign-extended first and the differences are not cut, so 30000 -
        /// (-30000) stays 60000. The ratan2 result is kept to 16 bits with no shift.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAngleBetweenEntities_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.A2 = (uint)(short)pm.ReadU16(c.A1 + 2);
            c.V1 = (uint)(short)pm.ReadU16(c.A1 + 6);
            c.V0 = (uint)(short)pm.ReadU16(c.A0 + 6);
            c.A1 = (uint)(short)pm.ReadU16(c.A0 + 2);
            c.A0 = c.V1 - c.V0;
            c.A1 = c.A2 - c.A1;
            c.RA = 0x80192B14;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAnglePointToEntity_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU32(c.V0 - 15764);
            c.SP = c.SP - 24;
            pm.WriteU32(c.SP + 16, c.RA);
            c.V1 = pm.ReadU16(c.V0 + 2);
            c.A2 = pm.ReadU16(c.V0 + 6);
            c.V0 = c.A0 - c.V1;
            c.A0 = c.A1 - c.A2;
            c.A0 = c.A0 << 16;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = (uint)((int)c.V0 >> 16);
            c.RA = 0x80192B5C;
            SoTN_main.ratan2(c, m);
            c.V0 = c.V0 & 0xFFFF;
            c.RA = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// This works the same way on a 12-bit circle. When bit 0x800 of the difference is set, the
        /// distance is (0x800 - diff) &amp; 0x7FF. For current 100, target 40, step 16: distance
        /// 60, result 84. Results are masked to 16 bits, not 12, so 2 stepped back by 4 returns
        /// 0xFFFE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetNormalizedAngle_mad(CpuContext c, IMemory m)
        {
            c.A3 = c.A1;
            c.T0 = c.A2;
            c.A2 = c.A2 - c.A1;
            c.V0 = c.A2 & 0x800;
            if (c.V0 == 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A1 = c.A2;
                c.V0 = 0x800;
                c.V0 = c.V0 - c.A2;
                c.V0 = c.V0 & 0x7FF;
                goto compare;
            }
            c.V0 = c.A1;
            compare:
            c.V1 = c.V0 & 0xFFFF;
            c.V0 = c.A0 & 0xFFFF;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.A1 & 0x800;
            }
            else
            {
                c.V0 = c.A1 & 0x800;
                if (c.V0 == 0)
                {
                    c.V0 = c.A3 + c.A0;
                }
                else
                {
                    c.V0 = c.A3 + c.A0;
                    c.V0 = c.A3 - c.A0;
                }
                c.V0 = c.V0 & 0xFFFF;
                return;
            }
            c.V0 = c.T0 & 0xFFFF;
        }

        /// <summary>
        /// Stores A0 &amp; 0xFF at halfword offset 44 and clears 46, 80 and 82, so setting a step
        /// always resets the halfword at 46 as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStep_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 & 0xFF;
            pm.WriteU16(c.V0 + 44, (ushort)c.A0);
            pm.WriteU16(c.V0 + 46, (ushort)0);
            pm.WriteU16(c.V0 + 80, (ushort)0);
            pm.WriteU16(c.V0 + 82, (ushort)0);
        }

        /// <summary>
        /// Leaves offset 44 alone and clears 80 and 82 just as SetStep_mad does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSubStep_mad(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = pm.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 & 0xFF;
            pm.WriteU16(c.V0 + 46, (ushort)c.A0);
            pm.WriteU16(c.V0 + 80, (ushort)0);
            pm.WriteU16(c.V0 + 82, (ushort)0);
        }
    }
}
