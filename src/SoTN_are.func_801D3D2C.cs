/*
 * Three routines that work on entity records, reading and writing halfword and byte fields at
 * fixed offsets through PSMemory, and most of them use the entity pointed to by the word at
 * 0x80070000 - 15432. func_801D3D2C pops a 192-byte frame and restores its saved registers, so SP
 * must point at a frame laid out that way. SpawnDustParticles_are_801D3D60 allocates a new entity,
 * copies it from the pointed-to entity, then shifts and configures it. func_us_801D12E0_are probes
 * a point 16 units to one side of that entity. On a hit or an out-of-range position, it toggles
 * bit 0 of the entity's field +20 and calls SetStep_are with 10.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D3D2C(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reloads RA, FP and S7 down to S0 from offsets 188 down to 152. SP is raised only
            // after every read, so all of them address the same frame.
            c.RA = ps.ReadU32(c.SP + 188);
            c.FP = ps.ReadU32(c.SP + 184);
            c.S7 = ps.ReadU32(c.SP + 180);
            c.S6 = ps.ReadU32(c.SP + 176);
            c.S5 = ps.ReadU32(c.SP + 172);
            c.S4 = ps.ReadU32(c.SP + 168);
            c.S3 = ps.ReadU32(c.SP + 164);
            c.S2 = ps.ReadU32(c.SP + 160);
            c.S1 = ps.ReadU32(c.SP + 156);
            c.S0 = ps.ReadU32(c.SP + 152);
            c.SP = c.SP + 192;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SpawnDustParticles_are_801D3D60(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reserves 24 bytes to save RA and S0, because S0 holds the new entity across the
            // calls below.
            c.SP = c.SP - 24;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            // AllocEntity_are receives a base address in A0 and, in A1, an address 6016 bytes
            // beyond it.
            c.A1 = c.A0 + 6016;
            ps.WriteU32(c.SP + 20, c.RA);
            ps.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801D3D7C;
            AllocEntity_are(c, m);
            c.S0 = c.V0;
            // A zero result skips all setup, and the routine only restores its frame.
            if (c.S0 == 0)
            {
                c.A0 = 6;
            }
            else
            {
                c.A0 = 6;
                c.A1 = 0x80070000;
                c.A1 = ps.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 0x801D3D98;
                // Copies from the entity at the shared pointer (A1) into the new one (A2), with 6
                // in A0.
                CreateEntityFromEntity_are(c, m);
                c.V0 = (uint)ps.ReadU16(c.S0 + 6);
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 - 15432);
                c.V0 = c.V0 + 24;
                ps.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU16(c.V1 + 20);
                // The shift along field +2 depends on the source's halfword at +20: nonzero
                // subtracts 8 and zero adds 8, so 100 becomes 92 or 108.
                if (c.V0 != 0)
                {
                    c.V0 = (uint)ps.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 8;
                }
                else
                {
                    c.V0 = (uint)ps.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 8;
                }
                ps.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU8(c.S0 + 25);
                // Sets bits 0 and 1 of byte +25 and keeps its other bits.
                c.V0 = c.V0 | 3;
                ps.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU32(c.V1 - 15432);
                c.V0 = 160;
                ps.WriteU16(c.S0 + 28, (ushort)c.V0);
                ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU16(c.V1 + 36);
                c.V1 = 16;
                ps.WriteU16(c.S0 + 48, (ushort)c.V1);
                // Field +36 of the new entity becomes the source's +36 plus 2, re-read through the
                // shared pointer after the copy.
                c.V0 = c.V0 + 2;
                ps.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// The A0 argument is kept in S1. When it is nonzero, the probe result is ignored and only
        /// the bound test can trigger a step change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D12E0_are(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 72;
            ps.WriteU32(c.SP + 60, c.S1);
            ps.WriteU32(c.SP + 64, c.RA);
            ps.WriteU32(c.SP + 56, c.S0);
            c.S0 = (uint)(short)ps.ReadU16(c.V0 + 2);
            c.V1 = ps.ReadU32(c.V0 + 8);
            c.A1 = (uint)(short)ps.ReadU16(c.V0 + 6);
            // The sign of the word at +8 picks the side: positive probes at x + 16 and checks an
            // upper bound, zero or negative probes at x - 16 and checks a lower bound.
            if ((int)c.V1 <= 0)
            {
                c.S1 = c.A0;
            }
            else
            {
                c.S1 = c.A0;
                c.S0 = c.S0 + 16;
                c.A0 = c.S0;
                c.A2 = c.SP + 16;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 0x801D3E70;
                // Calls the routine whose address is stored at 0x80040000 - 14404, passing the
                // probe x, y from +6, a result buffer at SP+16 and 0 in A3.
                Dispatcher.Call(c, m, c.V0);
                // Clearing the result word after the call overrides whatever the routine wrote.
                if (c.S1 != 0)
                {
                    ps.WriteU32(c.SP + 16, 0);
                }
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.A0 = 10;
                }
                else
                {
                    c.A0 = 10;
                    c.A1 = 0x80070000;
                    c.A1 = ps.ReadU32(c.A1 - 15432);
                    // The halfword at buffer offset 20 is added to field +2; the negative side
                    // uses offset 28 instead.
                    c.A2 = (uint)ps.ReadU16(c.SP + 36);
                    c.V0 = 1;
                    ps.WriteU8(c.A1 + 133, (byte)c.V0);
                    c.V0 = (uint)ps.ReadU16(c.A1 + 2);
                    c.V1 = (uint)ps.ReadU16(c.A1 + 20);
                    ps.WriteU16(c.A1 + 130, (ushort)0);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 ^ 1;
                    ps.WriteU16(c.A1 + 2, (ushort)c.V0);
                    ps.WriteU16(c.A1 + 20, (ushort)c.V1);
                    // J L1
                    goto L1;
                }
                c.V1 = 0x80070000;
                // Adds the signed halfword at 0x80070000 + 12430 to the probe x and sets V0 if the
                // word at +12488 is smaller. For example, 216 plus 40 gives 256, so a bound of 250
                // trips it.
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 12488);
                c.S0 = c.S0 + c.V1;
                c.V0 = ((int)c.V0 < (int)c.S0) ? 1u : 0u;
                // J L0
                goto L0;
            }
            c.S0 = c.S0 - 16;
            c.A0 = c.S0;
            c.A2 = c.SP + 16;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 0x801D3F00;
            Dispatcher.Call(c, m, c.V0);
            if (c.S1 != 0)
            {
                ps.WriteU32(c.SP + 16, 0);
            }
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.A1 = 0x80070000;
                c.A1 = ps.ReadU32(c.A1 - 15432);
                c.A2 = (uint)ps.ReadU16(c.SP + 44);
                ps.WriteU8(c.A1 + 133, (byte)c.V0);
                c.V0 = (uint)ps.ReadU16(c.A1 + 2);
                c.V1 = (uint)ps.ReadU16(c.A1 + 20);
                c.A0 = 10;
                ps.WriteU16(c.A1 + 130, (ushort)0);
                c.V0 = c.V0 + c.A2;
                c.V1 = c.V1 ^ 1;
                ps.WriteU16(c.A1 + 2, (ushort)c.V0);
                ps.WriteU16(c.A1 + 20, (ushort)c.V1);
                // J L1
                goto L1;
            }
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 12480);
            c.S0 = c.S0 + c.V1;
            // Lower-bound test: trips when the shifted probe x is below the word at +12480.
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
L0:
            if (c.V0 == 0)
            {
                // Neither a hit nor a bound crossing, so the routine returns without calling
                // SetStep_are.
                c.A0 = 10;
                // J L2
                goto L2;
            }
            c.A0 = 10;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 - 15432);
            c.V1 = (uint)ps.ReadU16(c.V0 + 20);
            c.A1 = 1;
            ps.WriteU16(c.V0 + 130, (ushort)0);
            ps.WriteU8(c.V0 + 133, (byte)c.A1);
            // The bound case toggles bit 0 of +20 without moving the entity, after zeroing +130
            // and setting byte +133 to 1.
            c.V1 = c.V1 ^ 1;
            ps.WriteU16(c.V0 + 20, (ushort)c.V1);
L1:
            c.RA = 0x801D3FA0;
            // Every turning path reaches here with 10 in A0.
            SetStep_are(c, m);
L2:
            c.RA = ps.ReadU32(c.SP + 64);
            c.S1 = ps.ReadU32(c.SP + 60);
            c.S0 = ps.ReadU32(c.SP + 56);
            // Restores S1, S0 and RA and releases the 72-byte frame.
            c.SP = c.SP + 72;
        }
    }
}
