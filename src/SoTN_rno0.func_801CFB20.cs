/*
 * Helpers that work on records reached through the pointer word at 0x80070000 - 0x3C48, with
 * arguments, results and saved registers passed through CpuContext in MIPS fashion. func_801CFB20
 * compares signed halfwords from that record and from its argument structures, then steps a small
 * state byte at record +170 through calls to the routine at 2149381600. func_801CFE6C clears that
 * byte in ten 188-byte records, which sends func_801CFB20 back to its first step. func_801CFC98
 * runs two probes through a function pointer read from 0x80040000 - 0x3844 and packs their
 * outcomes into two bits. func_801CFD70 writes one of two value pairs into nodes of a linked list
 * whose head sits at record +124.
 */
namespace Recompiled
{
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_rno0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CFB20(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;

            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // A 24-byte frame keeps the caller's S0 at SP+16 and RA at SP+20; every path,
            // including the early return of 1, leaves through exit, which restores them.
            c.SP = (uint)((int)c.SP - 24);
            ram.WriteU32(c.SP + 16, c.S0);
            ram.WriteU32(c.SP + 20, c.RA);
            c.V1 = ram.ReadU16(c.V0 + 20u);
            // A1 starts as the record's signed halfword at +2, shifted by 2 toward the side chosen
            // by the halfword at +20: plus 2 when it is nonzero, minus 2 when it is zero.
            c.A1 = (uint)(int)(short)ram.ReadU16(c.V0 + 2u);
            if (c.V1 == 0)
            {
                c.S0 = c.A3;
            }
            else
            {
                c.S0 = c.A3;
                c.A1 = c.A1 + 2u;
                goto L_A84;
            }
            c.A1 = c.A1 - 2u;
        L_A84:
            c.V0 = (uint)(int)(short)ram.ReadU16(c.A0 + 2u);
            // A0 is the shifted value minus the first argument's signed halfword at +2; for
            // example, record +2 = 100 with +20 = 0 gives A1 = 98, and an argument value of 90
            // gives A0 = 8.
            c.A0 = c.A1 - c.V0;
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // A1 becomes the shifted value minus the third argument's halfword at +2. When the
            // flag at +20 is set, both differences are negated so the tests below read the same
            // for either side. Continuing the example with 110 gives A1 = -12.
            c.V1 = (uint)(int)(short)ram.ReadU16(c.A2 + 2u);
            c.V0 = ram.ReadU16(c.V0 + 20u);
            if (c.V0 == 0)
            {
                c.A1 = c.A1 - c.V1;
            }
            else
            {
                c.A1 = c.A1 - c.V1;
                c.A1 = 0u - c.A1;
                c.A0 = 0u - c.A0;
            }
            // The early result of 1 needs all three: a nonzero halfword at A2+0x80, A1 < -8 and A0
            // >= 9. The example (A1 = -12, A0 = 8) fails the last test and goes on; all later
            // paths return 0.
            c.V0 = (uint)(int)(short)ram.ReadU16(c.A2 + 0x80u);
            if (c.V0 == 0)
            {
                c.V0 = ((int)c.A1 < -8) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A1 < -8) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = ((int)c.A0 < 9) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.A0 < 9) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = 1u;
                        goto exit;
                    }
                    c.V0 = 1u;
                }
            }
            // The byte at record +170 picks a step. At 0, two calls run and the byte may advance
            // to 1. At 1, one call runs and it may advance to 2. At 2, the code adjusts and calls
            // on every visit without advancing. At any larger value it returns at once.
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            c.V1 = ram.ReadU8(c.V0 + 170u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S0 + 2u;
                        goto L_B50;
                    }
                    c.A0 = c.S0 + 2u;
                    c.V0 = 0u;
                    goto exit;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.A1 < -8) ? 1u : 0u;
                    goto L_C0C;
                }
                c.V0 = ((int)c.A1 < -8) ? 1u : 0u;
                c.V0 = 0u;
                goto exit;
            // Step 0 calls the routine on S0 + 2 with A1 = -640 and A2 = 32, then on S0 with A1 =
            // -192 and A2 = 24. S0 holds the fourth argument (A3) and survives the calls as a
            // callee-saved register.
            L_B50:
                c.A1 = 4294966656u;
                c.A2 = 32u;
                c.RA = 2149383156u;
                Dispatcher.Call(c, m, 2149381600u);
                c.A0 = c.S0;
                c.A1 = 4294967104u;
                c.A2 = 24u;
                goto L_BC4;
            }
            // Step 1 makes one call with S0 + 2, the signed halfword at S0, and 32.
            c.A0 = c.S0 + 2u;
            c.A1 = (uint)(int)(short)ram.ReadU16(c.S0);
            c.A2 = 32u;
        L_BC4:
            c.RA = 2149383192u;
            Dispatcher.Call(c, m, 2149381600u);
            // For steps 0 and 1, only the last call's return value counts. A zero result leaves
            // the step unchanged, so a later call retries it; a nonzero result advances the byte
            // at +170 by one. Either way the function returns 0.
            if (c.V0 == 0u)
            {
                c.V0 = 0u;
                goto exit;
            }
            c.V0 = 0u;
            c.V1 = 0x80070000u;
            c.V1 = ram.ReadU32(c.V1 - 0x3C48u);
            c.V0 = ram.ReadU8(c.V1 + 170u);
            c.V0 = c.V0 + 1u;
            ram.WriteU8(c.V1 + 170u, (byte)c.V0);
            goto L_C8C;
        // Step 2 moves the halfword at S0 by 20: up when A1 < -8, down when A1 >= -7, and
        // unchanged when A1 is exactly -8. With A1 = -12 it adds 20. The call's result is not
        // examined.
        L_C0C:
            if (c.V0 == 0)
            {
                c.V0 = ((int)c.A1 < -7) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A1 < -7) ? 1u : 0u;
                c.V0 = ram.ReadU16(c.S0);
                c.V0 = c.V0 + 20u;
                ram.WriteU16(c.S0, (ushort)c.V0);
                c.V0 = ((int)c.A1 < -7) ? 1u : 0u;
            }
            if (c.V0 != 0)
            {
                c.A0 = c.S0 + 2u;
                goto L_C70;
            }
            c.A0 = c.S0 + 2u;
            c.V0 = ram.ReadU16(c.S0);
            c.V0 = c.V0 - 20u;
            ram.WriteU16(c.S0, (ushort)c.V0);
        L_C70:
            c.A1 = (uint)(int)(short)ram.ReadU16(c.S0);
            c.A2 = 32u;
            c.RA = 2149383296u;
            Dispatcher.Call(c, m, 2149381600u);
        L_C8C:
            c.V0 = 0u;
        exit:
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = (uint)((int)c.SP + 24);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CFC98(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;

            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // The 80-byte frame saves RA and S0 through S3, and its slot at SP+16 serves as the
            // output word filled by the dispatched probe.
            c.SP = (uint)((int)c.SP - 80);
            ram.WriteU32(c.SP + 72, c.RA);
            ram.WriteU32(c.SP + 68, c.S3);
            ram.WriteU32(c.SP + 64, c.S2);
            ram.WriteU32(c.SP + 60, c.S1);
            ram.WriteU32(c.SP + 56, c.S0);
            c.V0 = ram.ReadU16(c.V0 + 20u);
            // S3 is the first argument's signed halfword at +2, moved 56 to one side: plus 56 when
            // A1 differs from record +20, minus 56 when they match.
            c.S3 = (uint)(int)(short)ram.ReadU16(c.A0 + 2u);
            if (c.A1 != c.V0)
            {
                c.S3 = c.S3 + 56u;
            }
            else
            {
                c.S3 = c.S3 - 56u;
            }
            c.S1 = 0u;
            // S2 starts 4 past the signed halfword at +6 and grows by 4 on each pass, so the two
            // probes use offsets +4 and +8.
            c.V0 = (uint)(int)(short)ram.ReadU16(c.A0 + 6u);
            c.S0 = 0u;
            c.S2 = c.V0 + 4u;
        L_CD0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The callee address is read from memory on every pass; it gets S3 and S2 in A0 and
            // A1, the frame buffer in A2 and zero in A3.
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3844u);
            c.A0 = c.S3;
            c.A1 = c.S2;
            c.A2 = c.SP + 16;
            c.A3 = 0u;
            c.RA = 2149383424u;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the returned word is read in opposite senses: on the first pass a set bit
            // sets result bit 0, and on the second pass a clear bit sets result bit 1. V0
            // therefore ranges from 0 to 3; a set bit followed by a clear bit gives 3.
            if (c.S0 != 0u)
            {
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0)
                {
                    c.S1 = c.S1 | 2u;
                }
            }
            else
            {
                c.V0 = ram.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0)
                {
                    c.S1 = c.S1 | 1u;
                }
            }
            c.S0 = c.S0 + 1u;
            c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S2 = c.S2 + 4u;
                goto L_CD0;
            }
            c.S2 = c.S2 + 4u;
            c.V0 = c.S1;
            c.RA = ram.ReadU32(c.SP + 72);
            c.S3 = ram.ReadU32(c.SP + 68);
            c.S2 = ram.ReadU32(c.SP + 64);
            c.S1 = ram.ReadU32(c.SP + 60);
            c.S0 = ram.ReadU32(c.SP + 56);
            c.SP = (uint)((int)c.SP + 80);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CFD70(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;

            c.SP = (uint)((int)c.SP - 16);
            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            // A1 is the list head from record +124, and each node's first word points to the next
            // node. The walk length comes only from A0, so the list must hold at least twice that
            // many nodes.
            c.A1 = ram.ReadU32(c.V0 + 124u);
            // A count of zero or less skips both loops and writes nothing.
            if ((int)c.A0 <= 0)
            {
                c.A2 = 0u;
                goto L_D90;
            }
            c.A2 = 0u;
            c.A3 = c.V0;
            // The first loop writes 562 and 114 to node +14 and +38 when the byte at record +168
            // is zero, and 563 and 110 otherwise.
            c.T3 = 562u;
            c.T2 = 114u;
            c.T1 = 563u;
            c.T0 = 110u;
        L_D40:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.A3 + 168u);
            if (c.V0 == 0)
            {
                ram.WriteU16(c.A1 + 14u, (ushort)c.T3);
                ram.WriteU16(c.A1 + 38u, (ushort)c.T2);
            }
            else
            {
                ram.WriteU16(c.A1 + 14u, (ushort)c.T1);
                ram.WriteU16(c.A1 + 38u, (ushort)c.T0);
            }
            // When bit 15 of record +22 is set, node +14 is overwritten with that halfword's low
            // 12 bits, so 0x8123 writes 0x123; +38 keeps the pair value.
            c.V1 = ram.ReadU16(c.A3 + 22u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 == 0)
            {
                c.A2 = c.A2 + 1u;
                goto L_D84;
            }
            c.A2 = c.A2 + 1u;
            c.V0 = c.V1 & 4095u;
            ram.WriteU16(c.A1 + 14u, (ushort)c.V0);
        L_D84:
            c.A1 = ram.ReadU32(c.A1);
            c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_D40;
            }
        // A1 is not reset, so the second loop covers the next A0 nodes, 2*A0 in all, with the two
        // pairs swapped for the same value of the +168 byte.
        L_D90:
            if ((int)c.A0 <= 0)
            {
                c.A2 = 0u;
                goto L_E5C;
            }
            c.A2 = 0u;
            c.A3 = 0x80070000u;
            c.A3 = ram.ReadU32(c.A3 - 0x3C48u);
            c.T3 = 563u;
            c.T2 = 110u;
            c.T1 = 562u;
            c.T0 = 114u;
        L_E0C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.A3 + 168u);
            if (c.V0 == 0)
            {
                ram.WriteU16(c.A1 + 14u, (ushort)c.T3);
                ram.WriteU16(c.A1 + 38u, (ushort)c.T2);
            }
            else
            {
                ram.WriteU16(c.A1 + 14u, (ushort)c.T1);
                ram.WriteU16(c.A1 + 38u, (ushort)c.T0);
            }
            c.V1 = ram.ReadU16(c.A3 + 22u);
            c.V0 = c.V1 & 32768u;
            if (c.V0 == 0)
            {
                c.A2 = c.A2 + 1u;
                goto L_E50;
            }
            c.A2 = c.A2 + 1u;
            c.V0 = c.V1 & 4095u;
            ram.WriteU16(c.A1 + 14u, (ushort)c.V0);
        L_E50:
            c.A1 = ram.ReadU32(c.A1);
            c.V0 = ((int)c.A2 < (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_E0C;
            }
        L_E5C:
            c.SP = (uint)((int)c.SP + 16);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CFE6C(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;

            c.V0 = 0x80070000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3C48u);
            c.A1 = 0u;
            // V1 walks the byte at +170 of ten records spaced 188 bytes apart, starting with the
            // record the global pointer names.
            c.V1 = c.V0 + 170u;
        L_F4C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.A1 + 1;
            // Offsets -126 and -124 from V1 are record +44 and +46. Each record gets the low 16
            // bits of A0 at +44, while +46 and the step byte at +170 are cleared; for the first
            // record this returns func_801CFB20 to step 0.
            ram.WriteU16(c.V1 - 126, (ushort)c.A0);
            ram.WriteU16(c.V1 - 124, 0);
            ram.WriteU8(c.V1, 0);
            c.V0 = ((int)c.A1 < 10) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V1 = c.V1 + 188u;
                goto L_F4C;
            }
            c.V1 = c.V1 + 188u;
        }
    }
}
