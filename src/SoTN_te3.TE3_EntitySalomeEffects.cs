/*
 * Per-call update routines for entity records whose pointer arrives in A0. Each keeps a step
 * counter as the halfword at +44 and runs setup through TE3_InitializeEntity when that step is 0.
 * Each then animates through TE3_AnimateEntity with a table chosen by step or flags.
 * TE3_EntitySalomeEffects dispatches on steps 0, 1, 2 and 8 and copies position halfwords +2, +6
 * and +20 from the record 188 or 376 bytes below its own. func_801CD928 launches along an angle
 * from TE3_GetAngleBetweenEntities, while func_801CDA14_te3 adds a fixed fall speed each call,
 * probes three points and bounces on hits. Both of the latter destroy the entity when bit 0x100 of
 * the word at +52 is set, and func_801CDA14_te3 sets that bit itself once its bounce has died
 * down.
 */
namespace Recompiled
{
    using System;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_te3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntitySalomeEffects(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // m must be a PSMemory; otherwise as yields null and the first write through sh throws
            // NullReferenceException.
            PSMemory sh = m as PSMemory;
            // Saves S0 and RA in a 24-byte frame; S0 holds the entity pointer from here on, and
            // every path leaves through L3, which restores both.
            c.SP = c.SP - 24u;
            sh.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            sh.WriteU32(c.SP + 20u, c.RA);
            // Step dispatch on +44: 1 goes to L5, 0 to L1, 2 to L0, 8 to L2 with V0 = 56, and any
            // other value returns with nothing changed.
            c.V1 = sh.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                goto L5;
            }
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0u) goto L1;
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 8u;
                goto L0;
            }
            c.V0 = 8u;
            if (c.V1 == c.V0)
            {
                c.V0 = 56u;
                goto L2;
            }
            c.V0 = 56u;
            goto L3;
        L1:
            if (c.V1 != 0u) goto L3;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2456u;
            c.RA = 2149373804u;
            TE3_InitializeEntity(c, m);
            c.A0 = 2u;
            c.V0 = sh.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            sh.WriteU16(c.S0 + 60u, (ushort)(c.A0));
            // With +48 nonzero the entity sets +24 to 48, clears +60, moves +44 to step 2 and
            // returns, so step 2 runs from the next call.
            if (c.V0 == 0u) goto L4;
            sh.WriteU8(c.S0 + 24u, (byte)(c.V1));
            sh.WriteU8(c.S0 + 24u, (byte)(c.V1));
            sh.WriteU16(c.S0 + 60u, (ushort)(0));
            sh.WriteU16(c.S0 + 44u, (ushort)(c.A0));
            goto L3;
        L4:
            sh.WriteU8(c.S0 + 24u, (byte)(c.V1));
            c.V0 = 8u;
            sh.WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = 20u;
            sh.WriteU8(c.S0 + 70u, (byte)(c.V0));
            c.V0 = 4294967279u;
            sh.WriteU8(c.S0 + 71u, (byte)(c.V1));
            sh.WriteU16(c.S0 + 16u, (ushort)(c.V0));
        L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8292u;
            c.A1 = c.S0;
            c.RA = 2149373888u;
            TE3_AnimateEntity(c, m);
            c.V0 = sh.ReadU16(c.S0 - 168u);
            c.V1 = sh.ReadU16(c.S0 - 186u);
            c.A0 = sh.ReadU16(c.S0 - 182u);
            c.A1 = sh.ReadU8(c.S0 - 54u);
            sh.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            if (c.A1 == 0u) goto L6;
            sh.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.V0 = sh.ReadU8(c.S0 + 135u);
            // Byte +135 latches the call made with 1720 in A0, so the call runs once while the
            // source byte stays nonzero; L6 clears the latch.
            if (c.V0 != 0u) goto L7;
            c.A0 = 1720u;
            c.RA = 2149373944u;
            Dispatcher.Call(c, m, 2149333508u);
            c.V0 = 1u;
            sh.WriteU8(c.S0 + 135u, (byte)(c.V0));
        L7:
            c.V0 = sh.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 16u;
            sh.WriteU8(c.S0 + 108u, (byte)(c.V0));
            c.V0 = sh.ReadU8(c.S0 + 108u);
            c.V1 = 2u;
            c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
            if (c.V0 != 0u) goto L8;
            sh.WriteU16(c.S0 + 60u, (ushort)(c.V1));
            c.V0 = 128u;
            sh.WriteU8(c.S0 + 108u, (byte)(c.V0));
            goto L3;
        L8:
            sh.WriteU16(c.S0 + 60u, (ushort)(c.V1));
            goto L3;
        L6:
            sh.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.V0 = sh.ReadU8(c.S0 + 108u);
            sh.WriteU8(c.S0 + 135u, (byte)(0));
            if (c.V0 == 0u) goto L9;
            sh.WriteU16(c.S0 + 60u, (ushort)(0));
            c.V0 = sh.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 240u;
            sh.WriteU8(c.S0 + 108u, (byte)(c.V0));
            goto L3;
        L9:
            sh.WriteU16(c.S0 + 60u, (ushort)(0));
            sh.WriteU16(c.S0 + 86u, (ushort)(0));
            goto L3;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8432u;
            c.A1 = c.S0;
            c.RA = 2149374060u;
            TE3_AnimateEntity(c, m);
            c.V0 = sh.ReadU16(c.S0 - 356u);
            c.V1 = sh.ReadU16(c.S0 - 374u);
            c.A0 = sh.ReadU16(c.S0 - 370u);
            sh.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = sh.ReadU16(c.S0 + 20u);
            sh.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.A0 = (uint)(short)sh.ReadU16(c.S0 - 290u);
            // Nonzero +20 subtracts the x offset from +2; zero adds it. Index 3, for example,
            // reads the halfwords at base+8452 and base+8454.
            if (c.V0 == 0u) goto L11;
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            c.V0 = c.A0 << 2;
            c.V1 = sh.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = sh.ReadU16(c.At + 8440u);
            c.V1 = c.V1 - c.V0;
            goto L12;
        L11:
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            c.V0 = c.A0 << 2;
            c.V1 = sh.ReadU16(c.S0 + 2u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = sh.ReadU16(c.At + 8440u);
            c.V1 = c.V1 + c.V0;
        L12:
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V1));
            // The y offset is added to +6 whatever +20 holds.
            c.V0 = c.A0 << 2;
            c.V1 = sh.ReadU16(c.S0 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = sh.ReadU16(c.At + 8442u);
            c.V1 = c.V1 + c.V0;
            sh.WriteU16(c.S0 + 6u, (ushort)(c.V1));
            goto L3;
        L2:
            c.V1 = sh.ReadU16(c.S0 - 356u);
            c.A0 = sh.ReadU16(c.S0 - 374u);
            c.A1 = sh.ReadU16(c.S0 - 370u);
            sh.WriteU8(c.S0 + 25u, (byte)(0));
            sh.WriteU8(c.S0 + 24u, (byte)(0));
            sh.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            sh.WriteU16(c.S0 + 20u, (ushort)(c.V1));
            sh.WriteU16(c.S0 + 2u, (ushort)(c.A0));
            sh.WriteU16(c.S0 + 6u, (ushort)(c.A1));
        L3:
            c.RA = sh.ReadU32(c.SP + 20u);
            c.S0 = sh.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD928(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory sh = m as PSMemory;
            // Uses a 32-byte frame saving S0, S1 and RA; S1 carries the entity pointer because S0
            // holds the angle across the rcos and rsin calls.
            c.SP = c.SP - 32u;
            sh.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            sh.WriteU32(c.SP + 24u, c.RA);
            sh.WriteU32(c.SP + 16u, c.S0);
            c.V0 = sh.ReadU16(c.S1 + 44u);
            // Only step 0 runs setup; any nonzero step goes straight to animation.
            if (c.V0 == 0u) goto L0;
            goto L1;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2468u;
            c.RA = 2149374300u;
            TE3_InitializeEntity(c, m);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 11912u;
            c.A1 = c.S1;
            c.RA = 2149374316u;
            TE3_GetAngleBetweenEntities(c, m);
            // Keeps the low 16 bits of the angle, sign-extended, for both rcos and rsin.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)(c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = 2149374332u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shifting left 16 sign-extends the cosine's low half, negation reverses it, and the
            // arithmetic shift right 12 leaves -16 times the value: 4096 gives 0x10000000, then
            // -0x10000000, then -65536 stored at +8.
            c.V0 = c.V0 << 16;
            c.V0 = 0u - c.V0;
            c.V0 = (uint)((int)(c.V0) >> 12);
            sh.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149374356u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = 0u - c.V0;
            c.V0 = (uint)((int)(c.V0) >> 12);
            sh.WriteU32(c.S1 + 12u, c.V0);
            // Copies the other record's halfword +36 (11948 - 11912 = 36) plus 2 into +36.
            c.V0 = 2147942400u;
            c.V0 = sh.ReadU16(c.V0 + 11948u);
            c.V0 = c.V0 + 2u;
            sh.WriteU16(c.S1 + 36u, (ushort)(c.V0));
        L1:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8300u;
            c.A1 = c.S1;
            c.RA = 2149374408u;
            TE3_AnimateEntity(c, m);
            c.RA = 2149374416u;
            func_801BE058(c, m);
            // Either a nonzero byte +72 or bit 0x100 at +52 destroys the entity.
            c.V0 = sh.ReadU8(c.S1 + 72u);
            if (c.V0 != 0u) goto L2;
            c.V0 = sh.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto L3;
        L2:
            c.A0 = c.S1;
            c.RA = 2149374460u;
            TE3_DestroyEntity(c, m);
        L3:
            c.RA = sh.ReadU32(c.SP + 24u);
            c.S1 = sh.ReadU32(c.SP + 20u);
            c.S0 = sh.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDA14_te3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            PSMemory sh = m as PSMemory;
            // A 72-byte frame saves S0, S1 and RA at +56..+64 and leaves a buffer at SP+16 for the
            // probes. Bit 0 of its first word marks a hit, and the halfwords at SP+36, SP+40 and
            // SP+44 give the corrections.
            c.SP = c.SP - 72u;
            sh.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            sh.WriteU32(c.SP + 64u, c.RA);
            sh.WriteU32(c.SP + 60u, c.S1);
            // With bit 0x100 set it calls the routine at 2149312360. A nonzero result is filled
            // from this entity by TE3_CreateEntityFromEntity with A0 = 2, and that record's +48
            // becomes 1. This entity is destroyed either way.
            c.V0 = sh.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) goto L0;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149374540u;
            Dispatcher.Call(c, m, 2149312360u);
            c.S1 = c.V0;
            if (c.S1 != 0u) goto L1;
            c.A0 = 2u;
            goto L2;
        L1:
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149374564u;
            TE3_CreateEntityFromEntity(c, m);
            c.V0 = 1u;
            sh.WriteU16(c.S1 + 48u, (ushort)(c.V0));
        L2:
            c.A0 = c.S0;
            c.RA = 2149374580u;
            TE3_DestroyEntity(c, m);
            goto L3;
        L0:
            c.V1 = sh.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L4;
            if (c.V1 != c.V0) goto L3;
            goto L5;
        L4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2480u;
            c.RA = 2149374636u;
            TE3_InitializeEntity(c, m);
            // Nonzero +20 sets horizontal speed 0x14000 (81920), zero sets 0xFFFEC000 (-81920);
            // vertical speed starts at 0xFFFF0000 (-65536).
            c.V0 = sh.ReadU16(c.S0 + 20u);
            if (c.V0 == 0u) goto L6;
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            goto L7;
        L6:
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
        L7:
            sh.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = 4294901760u;
            sh.WriteU32(c.S0 + 12u, c.V0);
        L5:
            c.V0 = sh.ReadU8(c.S0 + 156u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8312u;
            if (c.V0 == 0u) goto L8;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8332u;
        L8:
            c.A1 = c.S0;
            c.RA = 2149374716u;
            TE3_AnimateEntity(c, m);
            c.RA = 2149374724u;
            func_801BE058(c, m);
            // Adds 6144 to the vertical speed each call before any probe; -65536 becomes -59392.
            c.V0 = sh.ReadU32(c.S0 + 12u);
            c.A0 = (uint)(short)sh.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 6144u;
            sh.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = sh.ReadU32(c.S0 + 8u);
            c.A1 = (uint)(short)sh.ReadU16(c.S0 + 6u);
            // Probes at x+8 for positive speed at +8, else at x-8. It calls the routine whose
            // address is read from 2147745792 - 14664, with A2 pointing at the buffer and A3 = 0.
            if ((int)(c.V0) <= 0) goto L9;
            c.A2 = c.SP + 16u;
            c.A0 = c.A0 + 8u;
            c.V0 = 2147745792u;
            c.V0 = sh.ReadU32(c.V0 - 14664u);
            c.A3 = 0u;
            c.RA = 2149374780u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = sh.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // On a hit it calls the routine at 2149333508 with 1691, adds the buffer halfword
            // SP+36 to x and reverses the horizontal speed.
            if (c.V0 == 0u) goto L11;
            c.A2 = c.SP + 16u;
            c.A0 = 1691u;
            c.RA = 2149374808u;
            Dispatcher.Call(c, m, 2149333508u);
            c.V0 = sh.ReadU16(c.S0 + 2u);
            c.A0 = sh.ReadU16(c.SP + 36u);
            c.V1 = sh.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.A0;
            c.V1 = 0u - c.V1;
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            sh.WriteU32(c.S0 + 8u, c.V1);
            goto L11;
        L9:
            c.A2 = c.SP + 16u;
            c.A0 = c.A0 - 8u;
            c.V0 = 2147745792u;
            c.V0 = sh.ReadU32(c.V0 - 14664u);
            c.A3 = 0u;
            c.RA = 2149374848u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = sh.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L11;
            c.A2 = c.SP + 16u;
            c.A0 = 1691u;
            c.RA = 2149374876u;
            Dispatcher.Call(c, m, 2149333508u);
            c.V0 = sh.ReadU16(c.S0 + 2u);
            // The leftward probe adds the halfword at SP+44 instead.
            c.A0 = sh.ReadU16(c.SP + 44u);
            c.V1 = sh.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.A0;
            c.V1 = 0u - c.V1;
            sh.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            sh.WriteU32(c.S0 + 8u, c.V1);
        // The third probe, at y+8 under the updated x, reverses vertical speed on a hit and adds
        // the halfword at SP+40 to y.
        L11:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)sh.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)sh.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = sh.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 8u;
            c.RA = 2149374940u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = sh.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L3;
            c.A0 = 1691u;
            c.RA = 2149374968u;
            Dispatcher.Call(c, m, 2149333508u);
            c.V0 = sh.ReadU32(c.S0 + 12u);
            c.V1 = sh.ReadU16(c.SP + 40u);
            c.A0 = 0u - c.V0;
            c.V0 = sh.ReadU16(c.S0 + 6u);
            c.A1 = c.A0;
            sh.WriteU32(c.S0 + 12u, c.A0);
            c.V0 = c.V0 + c.V1;
            // Damps the reversed speed by an eighth, rounding toward zero. A negative value gets 7
            // added before the shift, so -100 becomes -93 >> 3 = -12, leaving -88; 65536 loses
            // 8192, leaving 57344.
            if ((int)(c.A0) >= 0) goto L14;
            sh.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.A1 = c.A0 + 7u;
            goto L15;
        L14:
            sh.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        L15:
            c.V0 = (uint)((int)(c.A1) >> 3);
            c.V1 = sh.ReadU8(c.S0 + 156u);
            c.V0 = c.A0 - c.V0;
            // While byte +156 is still zero, the hit also clears halfwords +80 and +82.
            if (c.V1 != 0u) goto L16;
            sh.WriteU32(c.S0 + 12u, c.V0);
            sh.WriteU16(c.S0 + 80u, (ushort)(0));
            sh.WriteU16(c.S0 + 82u, (ushort)(0));
            goto L17;
        L16:
            sh.WriteU32(c.S0 + 12u, c.V0);
        L17:
            c.V0 = sh.ReadU8(c.S0 + 156u);
            c.V1 = sh.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 | 1u;
            if ((int)(c.V1) >= 0) goto L18;
            c.V1 = 0u - c.V1;
        L18:
            c.V1 = (uint)((int)(c.V1) < 16384 ? 1 : 0);
            if (c.V1 == 0u) goto L19;
            sh.WriteU8(c.S0 + 156u, (byte)(c.V0));
            c.V0 = sh.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 | 256u;
            sh.WriteU32(c.S0 + 52u, c.V0);
            goto L3;
        L19:
            sh.WriteU8(c.S0 + 156u, (byte)(c.V0));
        L3:
            c.RA = sh.ReadU32(c.SP + 64u);
            c.S1 = sh.ReadU32(c.SP + 60u);
            c.S0 = sh.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }
    }
}
