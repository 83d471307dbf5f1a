/*
 * Computes placement data for records that follow a source entity, and runs a per-call step for a
 * record that follows a linked one. func_801C1408_rdai takes a source record in S4 and a target
 * record in S1, and copies the source into the target. Unless bit 0x100 of the source's word at
 * +52 is set, it then measures the angle and distance from the source to a point stored at
 * 0x80070000. It writes coordinates into the six, and then four, 188-byte records after the
 * source, and may spawn a type-35 entity whose +128 points back to the source. func_801C1714 reads
 * the link at +128 of its own record to copy a position each call, and it ages the record until it
 * destroys it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rdai
    {
        /// <summary>
        /// Entered with the source in S4 and the target in S1. It expects SP+24..60 to already hold
        /// saved S0–S7, FP and RA, because every path ends by restoring them and popping 64 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rdai(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // A1 and A2 are the arguments of RDAI_CreateEntityFromEntity: source S4 copied into
            // S1.
            c.A1 = c.S4;
            c.A2 = c.S1;
            c.RA = 0x801C1414u;
            RDAI_CreateEntityFromEntity(c, m);
            // Halfword +48 is written after the copy, so the copy cannot overwrite it.
            c.V0 = 3u;
            a.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            // The signed halfword at +6 is the integer high half of the word at +4. At 353 or
            // more, +86 is cleared and +46 goes up by one; 352 changes neither.
            c.V0 = (uint)((short)(a.ReadU16(c.S4 + 6u)));
            c.V0 = ((int)(c.V0) < 353) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU16(c.S4 + 46u);
                a.WriteU16(c.S4 + 86u, (ushort)(0u));
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S4 + 46u, (ushort)(c.V0));
            }
            // When bit 0x100 is set, all placement and spawning is skipped and control goes
            // straight to the restore.
            c.V0 = a.ReadU32(c.S4 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0)
            {
                // S3 and S5 become the signed integer deltas from the source's halfwords +2 and +6
                // to the two global halfwords. ratan2 gets the second delta in A0, the first in
                // A1, and returns the angle in V0.
                c.A1 = 0x80070000u;
                c.A1 = (uint)((short)(a.ReadU16(c.A1 + 13274u)));
                c.V1 = (uint)((short)(a.ReadU16(c.S4 + 2u)));
                c.A0 = 0x80070000u;
                c.A0 = (uint)((short)(a.ReadU16(c.A0 + 13278u)));
                c.V0 = (uint)((short)(a.ReadU16(c.S4 + 6u)));
                c.S3 = c.A1 - c.V1;
                c.S5 = c.A0 - c.V0;
                c.A0 = c.S5;
                c.A1 = c.S3;
                c.RA = 0x801C14D8u;
                SoTN_main.ratan2(c, m);
                {
                    // The 64-bit signed product is split into LO and HI, and only LO is used. A
                    // delta above about 46340 makes the square wrap.
                    long result = ((long)((int)(c.S3)) * (int)((long)(int)(c.S3)));
                    c.LO = (uint)(result);
                    c.HI = (uint)((ulong)result >> 32);
                }
                c.V1 = c.LO;
                {
                    long result = ((long)((int)(c.S5)) * (int)((long)(int)(c.S5)));
                    c.LO = (uint)(result);
                    c.HI = (uint)((ulong)result >> 32);
                }
                // S2 is the first signed offset, -48, and S6 is offset 140 of the next 188-byte
                // record. The perpendicular angle (angle+1024) is stored at SP+16 because A3 does
                // not survive the rcos and rsin calls.
                c.S1 = c.S4 + 188u;
                c.S2 = 0xFFFFFFD0u;
                c.S0 = 0u;
                c.S6 = c.S4 + 328u;
                c.FP = c.V0;
                c.A3 = c.FP + 1024u;
                a.WriteU32(c.SP + 16, c.A3);
                c.A0 = c.LO;
                c.A0 = c.V1 + c.A0;
                c.RA = 0x801C1514u;
                // SquareRoot0 takes the sum of squares; deltas 30 and 40 give 2500, so S7 becomes
                // 50.
                SoTN_main.SquareRoot0(c, m);
                c.S7 = c.V0;
                // The full words at +0 and +4 keep the fraction bits below the integer halves used
                // for the deltas.
                c.S3 = a.ReadU32(c.S4 + 0);
                c.S5 = a.ReadU32(c.S4 + 4);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // With rcos and rsin scaled so 4096 is 1.0, the expression (S2·cos)<<4 equals
                    // S2·cos/4096·65536. That places the record S2 whole units along angle+1024,
                    // which is measured in the high half.
                    c.A0 = a.ReadU32(c.SP + 16);
                    c.RA = 0x801C152Cu;
                    SoTN_main.rcos(c, m);
                    {
                        long result = ((long)((int)(c.S2)) * (int)((long)(int)(c.V0)));
                        c.LO = (uint)(result);
                        c.HI = (uint)((ulong)result >> 32);
                    }
                    c.A0 = a.ReadU32(c.SP + 16);
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 << 4);
                    c.V0 = c.S3 + c.V0;
                    // S6-4 is offset 136 of the record (the first coordinate); S6 itself is offset
                    // 140 (the second).
                    a.WriteU32(c.S6 - 4, c.V0);
                    c.RA = 0x801C1548u;
                    SoTN_main.rsin(c, m);
                    {
                        long result = ((long)((int)(c.S2)) * (int)((long)(int)(c.V0)));
                        c.LO = (uint)(result);
                        c.HI = (uint)((ulong)result >> 32);
                    }
                    // S2 steps by 16 and skips zero: -48, -32, -16, then 0 becomes 16, 32, 48. The
                    // six offsets are therefore symmetric, with none on the centre line.
                    c.S2 = c.S2 + 0x10u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.V0 << 4);
                    c.V0 = c.S5 + c.V0;
                    if (c.S2 != 0)
                    {
                        a.WriteU32(c.S6, c.V0);
                    }
                    else
                    {
                        a.WriteU32(c.S6, c.V0);
                        c.S2 = 0x10u;
                    }
                    // S1 advances on every pass except the last, so the add after the loop leaves
                    // it at the seventh record past the source.
                    c.S0 = c.S0 + 1u;
                    c.S6 = c.S6 + 188u;
                    c.V0 = ((int)(c.S0) < 6) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                // Adding the sign bit before the arithmetic shift halves the distance toward zero.
                // The result is then clamped to 32..72: 40 gives 20, raised to 32; 100 gives 50;
                // 200 gives 100, cut to 72.
                c.V0 = c.S7 >> 31;
                c.V0 = c.S7 + c.V0;
                c.S7 = (uint)((int)c.V0 >> 1);
                c.V0 = ((int)(c.S7) < 32) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ((int)(c.S7) < 73) ? 1u : 0u;
                }
                else
                {
                    c.S7 = 32u;
                    c.V0 = ((int)(c.S7) < 73) ? 1u : 0u;
                }
                if (c.V0 != 0)
                {
                    c.S0 = 0u;
                }
                else
                {
                    c.S0 = 0u;
                    c.S7 = 72u;
                }
                // The base point moves S7 units along the angle toward the target, with the same
                // <<4 scaling as above.
                c.A0 = c.FP;
                c.RA = 0x801C15B0u;
                SoTN_main.rcos(c, m);
                {
                    long result = ((long)((int)(c.S7)) * (int)((long)(int)(c.V0)));
                    c.LO = (uint)(result);
                    c.HI = (uint)((ulong)result >> 32);
                }
                c.A0 = c.FP;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 << 4);
                c.S3 = c.S3 + c.V0;
                c.RA = 0x801C15C8u;
                SoTN_main.rsin(c, m);
                {
                    long result = ((long)((int)(c.S7)) * (int)((long)(int)(c.V0)));
                    c.LO = (uint)(result);
                    c.HI = (uint)((ulong)result >> 32);
                }
                // S1 moves to offset 140 of the seventh record and S6 holds the perpendicular
                // angle. The start offset is -(byte +135 >> 1)·24; a byte of 6 gives -72.
                c.S6 = c.FP + 1024u;
                c.V1 = a.ReadU8(c.S4 + 135u);
                c.S1 = c.S1 + 140u;
                c.V1 = c.V1 >> 1;
                c.V1 = 0u - c.V1;
                // V1·2 + V1 is V1·3, and the shift by 3 makes it V1·24.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.S2 = c.V0 << 3;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 << 4);
                c.S5 = c.S5 + c.V0;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // S1-88 is the record's +52 flags. Records with bit 0x100 set are counted but
                    // not written, and they do not use up an offset step.
                    c.V0 = a.ReadU32(c.S1 - 88);
                    c.V0 = c.V0 & 256u;
                    if (c.V0 != 0)
                    {
                        c.S0 = c.S0 + 1u;
                    }
                    else
                    {
                        c.S0 = c.S0 + 1u;
                        c.A0 = c.S6;
                        // Each written record gets the plain angle at +144 and coordinates at
                        // +136/+140. S2 then grows by 24: -72, -48, -24, 0 when all four qualify.
                        a.WriteU16(c.S1 + 4u, (ushort)(c.FP));
                        c.RA = 0x801C1618u;
                        SoTN_main.rcos(c, m);
                        {
                            long result = ((long)((int)(c.S2)) * (int)((long)(int)(c.V0)));
                            c.LO = (uint)(result);
                            c.HI = (uint)((ulong)result >> 32);
                        }
                        c.A0 = c.S6;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 << 4);
                        c.V0 = c.S3 + c.V0;
                        a.WriteU32(c.S1 - 4u, c.V0);
                        c.RA = 0x801C1634u;
                        SoTN_main.rsin(c, m);
                        {
                            long result = ((long)((int)(c.S2)) * (int)((long)(int)(c.V0)));
                            c.LO = (uint)(result);
                            c.HI = (uint)((ulong)result >> 32);
                        }
                        c.S2 = c.S2 + 0x18u;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.V0 << 4);
                        c.V0 = c.S5 + c.V0;
                        a.WriteU32(c.S1 + 0u, c.V0);
                    }
                    // The loop examines exactly four records: the seventh through tenth past the
                    // source.
                    c.V0 = ((int)(c.S0) < 4) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S1 = c.S1 + 188u;
                }
                c.S1 = c.S1 + 188u;
                // When the source's flags have low nibble 0, halfword +22 is set to 533 or 534,
                // chosen by bit 0 of the global word at 0x80040000-13928.
                c.V0 = a.ReadU32(c.S4 + 52u);
                c.V0 = c.V0 & 15u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 13928);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.V0 = 533u;
                    }
                    else
                    {
                        c.V0 = 534u;
                    }
                    a.WriteU16(c.S4 + 22u, (ushort)(c.V0));
                }
                // The spawn runs only when that global word's low nibble is 0, so 0x20 passes and
                // 0x21 does not. A0 and A1 are passed to RDAI_AllocEntity 6016 bytes apart.
                c.V0 = 0x80040000u;
                c.V0 = a.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0)
                {
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801C16B4u;
                    RDAI_AllocEntity(c, m);
                    c.S1 = c.V0;
                    // A zero result means nothing was allocated. A0 = 35 is set on both paths but
                    // is used only by the copy call.
                    if (c.S1 == 0)
                    {
                        c.A0 = 35u;
                    }
                    else
                    {
                        c.A0 = 35u;
                        c.A1 = c.S4;
                        c.A2 = c.S1;
                        c.RA = 0x801C16CCu;
                        RDAI_CreateEntityFromEntity(c, m);
                        // The new record links to the source at +128, and its +36 is the source's
                        // +36 plus one.
                        a.WriteU32(c.S1 + 128u, c.S4);
                        c.V0 = a.ReadU16(c.S4 + 36u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                    }
                }
            }
            // Every path ends here, including the bit-0x100 skip, so the frame layout must match
            // on entry.
            c.RA = a.ReadU32(c.SP + 60);
            c.FP = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 64;
        }

        /// <summary>
        /// A0 is the record to step. Each call copies the position of the record at +128, grows +26
        /// and +28 by 6 and lowers byte +108 by 4, destroying the record once that byte falls below
        /// 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1714(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // S0 and RA are saved so that S0 can hold the record across the calls.
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0)
            {
                // These values are written after RDAI_InitializeEntity, so they override anything
                // it stores there. +22 is offset from its current value, and byte +25 keeps its
                // other bits.
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 2216u;
                c.RA = 0x801C1744u;
                RDAI_InitializeEntity(c, m);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                c.V0 = 48u;
                a.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.V0 = 256u;
                a.WriteU16(c.S0 + 28u, (ushort)(c.V0));
                a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.V0 = 128u;
                a.WriteU8(c.S0 + 108u, (byte)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.V1 = a.ReadU8(c.S0 + 25u);
                c.V0 = c.V0 + 14u;
                c.V1 = c.V1 | 11u;
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                a.WriteU8(c.S0 + 25u, (byte)(c.V1));
            }
            // Position words +0 and +4 are copied from the linked record on every call, so this
            // record follows it.
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU32(c.V1 + 0u);
            a.WriteU32(c.S0 + 0u, c.V0);
            c.A0 = a.ReadU32(c.V1 + 4u);
            c.V0 = a.ReadU16(c.S0 + 26u);
            c.V1 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 6u;
            a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 28u);
            // Adding 252 to a byte subtracts 4 modulo 256. The byte is re-read so the compare sees
            // the stored, wrapped value.
            c.V1 = c.V1 + 252u;
            a.WriteU8(c.S0 + 108u, (byte)(c.V1));
            c.V1 = a.ReadU8(c.S0 + 108u);
            a.WriteU32(c.S0 + 4u, c.A0);
            c.V0 = c.V0 + 6u;
            // If setup runs once, the byte is 128-4n after call n, so call 25 sees 28 < 32 and
            // destroys the record. By then +26 and +28 are 256+150 = 406.
            c.V1 = (c.V1 < 32) ? 1u : 0u;
            if (c.V1 == 0)
            {
                a.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            }
            else
            {
                // +28 is stored before DestroyEntity_rdai on this path as well.
                a.WriteU16(c.S0 + 28u, (ushort)(c.V0));
                c.A0 = c.S0;
                c.RA = 0x801C17D4u;
                DestroyEntity_rdai(c, m);
            }
            // Restores RA and S0 and releases the 24-byte frame.
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
