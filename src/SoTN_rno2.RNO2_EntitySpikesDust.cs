/*
 * Per-frame entity handlers and two spawn helpers that run on an emulated CPU context, passing
 * arguments in A0–A3 and results in V0, and saving callee registers in a stack frame in emulated
 * memory. Most handlers branch on a state halfword at entity offset 44: zero runs one-time setup
 * through RNO2_InitializeEntity, and later calls animate, move or destroy the entity.
 * RNO2_EntitySpikes scans three cells of a global 16-bit tile array that lie 96 entries apart. It
 * rewrites matching tile values and passes each cell index to RNO2_SpikesBreak. RNO2_SpikesBreak
 * and RNO2_SpikesApplyDamage turn that index into a row and column modulo 96, then spawn entities
 * at the resulting screen-relative position.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Entity handler: on its first call it initialises the entity, sets several fields and
        /// hands an angle toward a global object to a dispatched routine; on later calls it runs
        /// animation and destroys the entity once RNO2_AnimateEntity returns zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntitySpikesDust(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // A 24-byte frame saves S0 and RA; S0 keeps the entity pointer across every call and
            // both registers are restored before returning.
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            // The state halfword at +44 is zero only before setup, so this branch picks
            // initialisation or the per-frame path.
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
                goto L_801B3B30;
            c.A0 = 0x80180000;
            c.A0 += 2152;
            c.RA = 0x801B3EB8;
            RNO2_InitializeEntity(c, m);
            // A0 is reloaded from S0 because the init call may have overwritten it; A1 points at
            // the same global structure that RNO2_EntitySpikes reads at 0x80070000 + 13272.
            c.A0 = c.S0;
            c.A1 = 0x80070000;
            c.A1 += 13272;
            c.V0 = 160;
            ps.WriteU16(c.A0 + 36, (ushort)(c.V0));
            c.V0 = 8;
            ps.WriteU16(c.A0 + 84, (ushort)(c.V0));
            c.V0 = 1;
            ps.WriteU16(c.A0 + 86, (ushort)(c.V0));
            c.V0 = 33121;
            ps.WriteU16(c.A0 + 22, (ushort)(c.V0));
            c.RA = 0x801B3EE8;
            RNO2_GetAngleBetweenEntitiesShifted(c, m);
            // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword of
            // the angle, so 0xFFF0 becomes -16.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.A1 = 40;
            c.RA = 0x801B3EF8;
            // The dispatched routine receives the signed angle in A0 and 40 in A1.
            Dispatcher.Call(c, m, 0x801BAA20);
            goto L_801B3BB8;
        L_801B3B30:
            c.RA = 0x801B3F08;
            func_801BA4BC(c, m);
            c.A0 = 0x80180000;
            c.A0 += 3376;
            c.A1 = c.S0;
            c.RA = 0x801B3F18;
            RNO2_AnimateEntity(c, m);
            // A nonzero result means the animation is still running and the entity survives this
            // frame.
            if (c.V0 != 0)
                goto L_801B3BB8;
            c.A0 = c.S0;
            c.RA = 0x801B3F28;
            DestroyEntity_rno2(c, m);
        L_801B3BB8:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }


        /// <summary>
        /// Entity handler with a randomised launch and per-frame motion: setup reads direction bits
        /// from byte +48 and sets fields +8, +12, +30 and +128; each later frame adds to +12 and
        /// +30, probes a global routine at the entity position, and bounces or destroys the entity
        /// based on the flags it returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B3F3C(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The 64-byte frame also provides SP+16 as an output word filled by the probe call
            // below.
            c.SP -= 64;
            ps.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 60, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 44);
            c.V0 = 1;
            // Only states 0 and 1 do work; any other state falls straight through to the epilogue.
            if (c.V1 == 0)
                goto L_801B3F68;
            if (c.V1 != c.V0)
                goto L_801B40F4;
            goto L_801B3F98;
        L_801B3F68:
            c.A0 = 0x80180000;
            c.A0 += 2236;
            c.RA = 0x801B3F7C;
            RNO2_InitializeEntity(c, m);
            c.V1 = ps.ReadU8(c.S0 + 25);
            c.V0 = 160;
            ps.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.A0 = ps.ReadU8(c.S0 + 48);
            // These four fields are zeroed first, so the direction adjustments that follow start
            // from 0.
            ps.WriteU32(c.S0 + 8, 0);
            ps.WriteU32(c.S0 + 12, 0);
            ps.WriteU16(c.S0 + 30, 0);
            ps.WriteU16(c.S0 + 128, 0);
            c.V1 = c.V1 | 4;
            ps.WriteU8(c.S0 + 25, (byte)(c.V1));
            c.V1 = 3221225472;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 52, c.V0);
            // Bit 1 of +48 sets +8 to 32768, +30 to 16 and +128 to 8.
            c.V0 = c.A0 & 1;
            if (c.V0 == 0)
                goto L_801B4008;
            c.V0 = 32768;
            ps.WriteU32(c.S0 + 8, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 30);
            c.V1 = ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 + 16;
            c.V1 = c.V1 + 8;
            ps.WriteU16(c.S0 + 30, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 128, (ushort)(c.V1));
        L_801B4008:
            c.V0 = c.A0 & 2;
            if (c.V0 == 0)
                goto L_801B4034;
            // Bit 2 sets +8 to 0xFFFF8000, which is -32768 as a signed word, and undoes the
            // offsets. With both bits set, +8 ends at -32768 and +30 and +128 return to 0.
            c.V0 = 4294934528;
            ps.WriteU32(c.S0 + 8, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 30);
            c.V1 = ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 - 16;
            c.V1 = c.V1 - 8;
            ps.WriteU16(c.S0 + 30, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 128, (ushort)(c.V1));
        L_801B4034:
            c.V1 = 4294770688;
            c.V0 = ps.ReadU32(c.S0 + 12);
            c.V1 = c.V1 | 32768;
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S0 + 12, c.V0);
            c.RA = 0x801B401C;
            Random_rno2(c, m);
            // (rand & 3) << 13 minus 12288 adds one of -12288, -4096, 4096 or 12288 to +8; the
            // next block does the same to +12.
            c.V0 = c.V0 & 3;
            c.V1 = ps.ReadU32(c.S0 + 8);
            c.V0 = c.V0 << 13;
            c.V1 = c.V1 - 12288;
            c.V1 = c.V1 + c.V0;
            ps.WriteU32(c.S0 + 8, c.V1);
            c.RA = 0x801B4038;
            Random_rno2(c, m);
            c.V0 = c.V0 & 3;
            c.V1 = ps.ReadU32(c.S0 + 12);
            c.V0 = c.V0 << 13;
            c.V1 = c.V1 - 12288;
            c.V1 = c.V1 + c.V0;
            ps.WriteU32(c.S0 + 12, c.V1);
            c.RA = 0x801B4054;
            Random_rno2(c, m);
            // (rand & 3) << 4 minus 24 adjusts +128 by -24, -8, 8 or 24.
            c.V0 = c.V0 & 3;
            c.V1 = ps.ReadU16(c.S0 + 128);
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - 24;
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S0 + 128, (ushort)(c.V1));
            // Setup does not write the state halfword here, so reaching state 1 depends on other
            // code.
            goto L_801B40F4;
        L_801B3F98:
            c.RA = 0x801B4078;
            func_801BA4BC(c, m);
            c.A2 = c.SP + 16;
            c.A0 = (uint)((short)ps.ReadU16(c.S0 + 2));
            c.V0 = ps.ReadU32(c.S0 + 12);
            c.V1 = ps.ReadU16(c.S0 + 30);
            c.A1 = ps.ReadU16(c.S0 + 128);
            // Each frame +12 grows by 10240 and +30 grows by the halfword in +128.
            c.V0 = c.V0 + 10240;
            c.V1 = c.V1 + c.A1;
            ps.WriteU32(c.S0 + 12, c.V0);
            ps.WriteU16(c.S0 + 30, (ushort)(c.V1));
            c.V0 = 0x80040000;
            // A function pointer is read from the global table at 0x80040000 - 14404 and called
            // with the signed x (+2) and y (+6), the output buffer at SP+16 and 0 in A3.
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((short)ps.ReadU16(c.S0 + 6));
            c.A3 = 0;
            c.RA = 0x801B40B0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            // A zero flag word means nothing was hit, and the entity keeps moving.
            if (c.V0 == 0)
                goto L_801B40F4;
            c.V0 = ps.ReadU32(c.SP + 16);
            // With bit 1 set, +12 is negated and halved. Adding the sign bit before the arithmetic
            // shift rounds toward zero, so 20001 becomes -10000. +128 is also multiplied by 4 as a
            // signed value.
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
                goto L_801B4088;
            c.V0 = ps.ReadU32(c.S0 + 12);
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)((short)ps.ReadU16(c.S0 + 128));
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU32(c.S0 + 12, c.V0);
            c.V1 = c.V1 << 2;
            ps.WriteU16(c.S0 + 128, (ushort)(c.V1));
        L_801B4088:
            c.V0 = ps.ReadU32(c.SP + 16);
            // Bit 2 flips the sign of +8.
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
                goto L_801B40A4;
            c.V0 = ps.ReadU32(c.S0 + 8);
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.S0 + 8, c.V0);
        L_801B40A4:
            c.V0 = ps.ReadU32(c.S0 + 12);
            // The absolute value of +12 is compared to 12288. After a bounce that leaves it at
            // -10000, the entity is destroyed.
            if ((int)c.V0 >= 0)
                goto L_801B40D8;
            c.V0 = 0u - c.V0;
        L_801B40D8:
            c.V0 = ((int)c.V0 < 12288) ? 1u : 0u;
            if (c.V0 == 0)
                goto L_801B40F4;
            c.A0 = c.S0;
            c.RA = 0x801B413C;
            DestroyEntity_rno2(c, m);
        L_801B40F4:
            c.RA = ps.ReadU32(c.SP + 60);
            c.S0 = ps.ReadU32(c.SP + 56);
            c.SP += 64;
        }


        /// <summary>
        /// Converts a tile index in A0 into a position and spawns five entities there: three of
        /// type 31 whose +48 halfword is 0, 1 and 2, one of type 6 with +48 set to 16, and one of
        /// type 32.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_SpikesBreak(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = 2863267840;
            c.V0 = c.V0 | 43691;
            // Multiplying by 0xAAAAAAAB and shifting HI right by 6 gives the unsigned quotient
            // index / 96. The remainder is index minus quotient × 96. For index 200 that gives row
            // 2 and column 8, so x = 8 × 16 + 8 - global = 136 - global and y = 2 × 16 + 8 -
            // global = 40 - global.
            ulong multResult0 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)multResult0;
            c.HI = (uint)(multResult0 >> 32);
            c.SP -= 40;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            ps.WriteU32(c.SP + 32, c.S4);
            c.S4 = 0x80080000;
            c.S4 -= 10152;
            ps.WriteU32(c.SP + 36, c.RA);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 16, c.S0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 6;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 + 8;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 12430);
            c.V1 = c.V1 << 4;
            c.S3 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 12434);
            c.V1 = c.V1 + 8;
            c.S2 = c.V1 - c.V0;
            // A0 is reset to S4 before every allocation, and A1 is S4 + 6016, because the calls in
            // between may overwrite the argument registers.
            c.A0 = c.S4;
        L_801B4134:
            Interrupts.Poll(c, m);
            c.A1 = c.S4 + 6016;
            c.RA = 0x801B41D0;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation (V0 zero) skips placement, but the loop counter still advances,
            // so the loop makes exactly three attempts.
            if (c.S0 != 0)
                goto L_801B4164;
            c.A0 = 31;
            goto L_801B41F0;
        L_801B4164:
            c.A0 = 31;
            c.A1 = c.S0;
            c.RA = 0x801B41E4;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            ps.WriteU16(c.S0 + 2, (ushort)(c.S3));
            ps.WriteU16(c.S0 + 6, (ushort)(c.S2));
            // S1 is the loop counter, so the three type-31 entities get 0, 1 and 2 at +48.
            ps.WriteU16(c.S0 + 48, (ushort)(c.S1));
        L_801B41F0:
            c.S1 = c.S1 + 1;
            c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
            if (c.V0 == 0)
                goto L_801B4200;
            c.A0 = c.S4;
            goto L_801B4134;
        L_801B4200:
            c.A0 = c.S4;
            // S1 is reused from here on to hold the A1 bound for the last two allocations.
            c.S1 = c.A0 + 6016;
            c.A1 = c.S1;
            c.RA = 0x801B420C;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0)
                goto L_801B422C;
            c.A0 = 6;
            goto L_801B4264;
        L_801B422C:
            c.A0 = 6;
            c.A1 = c.S0;
            c.RA = 0x801B4220;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 16;
            ps.WriteU16(c.S0 + 2, (ushort)(c.S3));
            ps.WriteU16(c.S0 + 6, (ushort)(c.S2));
            ps.WriteU16(c.S0 + 48, (ushort)(c.V0));
        L_801B4264:
            c.A0 = c.S4;
            c.A1 = c.S1;
            c.RA = 0x801B423C;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0)
                goto L_801B42A0;
            // The final allocation creates a type-32 entity at the same position and leaves +48 as
            // it is.
            c.A0 = 32;
            goto L_801B42D8;
        L_801B42A0:
            c.A0 = 32;
            c.A1 = c.S0;
            c.RA = 0x801B4250;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            ps.WriteU16(c.S0 + 2, (ushort)(c.S3));
            ps.WriteU16(c.S0 + 6, (ushort)(c.S2));
        L_801B42D8:
            c.RA = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 40;
        }


        /// <summary>
        /// Uses the same index-to-position conversion as RNO2_SpikesBreak to spawn one type-33
        /// entity. It allocates from a different base address with the same 6016-byte span, and
        /// does nothing further if the allocation fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_SpikesApplyDamage(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A2 = c.A0;
            c.V0 = 2863267840;
            c.V0 = c.V0 | 43691;
            ulong multResult0 = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)multResult0;
            c.HI = (uint)(multResult0 >> 32);
            c.SP -= 32;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 22184;
            c.A1 = c.A0 + 6016;
            ps.WriteU32(c.SP + 28, c.RA);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 6;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 5;
            c.A2 = c.A2 - c.V0;
            c.A2 = c.A2 << 4;
            c.A2 = c.A2 + 8;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 12430);
            c.V1 = c.V1 << 4;
            c.S2 = c.A2 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 12434);
            c.V1 = c.V1 + 8;
            c.S1 = c.V1 - c.V0;
            c.RA = 0x801B42F0;
            RNO2_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0)
                goto L_801B4384;
            c.A0 = 33;
            goto L_801B43C8;
        L_801B4384:
            c.A0 = 33;
            c.A1 = c.S0;
            c.RA = 0x801B4304;
            RNO2_CreateEntityFromCurrentEntity(c, m);
            ps.WriteU16(c.S0 + 2, (ushort)(c.S2));
            ps.WriteU16(c.S0 + 6, (ushort)(c.S1));
        L_801B43C8:
            c.RA = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 32;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntitySpikes(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 40;
            ps.WriteU32(c.SP + 36, c.RA);
            ps.WriteU32(c.SP + 32, c.S4);
            ps.WriteU32(c.SP + 28, c.S3);
            ps.WriteU32(c.SP + 24, c.S2);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.SP + 16, c.S0);
            // The state is read through A0, after which S0 is reused as a pointer to a global
            // structure whose halfwords +2 and +6 are offset by globals and reduced to cell
            // coordinates.
            c.V1 = ps.ReadU16(c.A0 + 44);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 13272;
            c.V0 = 1;
            if (c.V1 == 0)
                goto L_801B4478;
            if (c.V1 != c.V0)
                goto L_801B4530;
            goto L_801B4490;
        L_801B4478:
            c.A0 = 0x80180000;
            c.A0 += 2164;
            c.RA = 0x801B4378;
            RNO2_InitializeEntity(c, m);
            // Setup writes 16 into six global bytes and then falls through, so the cell scan also
            // runs on the first call.
            c.V0 = 16;
            c.At = 0x80040000;
            ps.WriteU8(c.At - 13531, (byte)(c.V0));
            c.At = 0x80040000;
            ps.WriteU8(c.At - 13530, (byte)(c.V0));
            c.At = 0x80040000;
            ps.WriteU8(c.At - 13529, (byte)(c.V0));
            c.At = 0x80050000;
            ps.WriteU8(c.At + 17177, (byte)(c.V0));
            c.At = 0x80050000;
            ps.WriteU8(c.At + 17178, (byte)(c.V0));
            c.At = 0x80050000;
            ps.WriteU8(c.At + 17179, (byte)(c.V0));
        L_801B4490:
            c.V0 = ps.ReadU16(c.S0 + 6);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 + 12452);
            // Shifting left 16 then right 20 takes the low halfword as signed and divides by 16,
            // rounding down. The y value is multiplied by the 32-bit global at 12452, scaled by 16
            // and added to x, and the result minus 96 becomes the first cell index in S1.
            c.V0 = (uint)((int)c.V0 >> 20);
            long multResult0 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)multResult0;
            c.HI = (uint)((long)multResult0 >> 32);
            c.V1 = ps.ReadU16(c.S0 + 2);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 12430);
            c.S4 = 0;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.S1 = c.V1 + c.V0;
            c.S1 = c.S1 - 96;
            // S2 is the byte offset of cell S1 in the 16-bit tile array, so it is always 2 × S1.
            c.S2 = c.S1 << 1;
        L_801B452C:
            Interrupts.Poll(c, m);
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 12420);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 + 12424);
            c.V0 = c.S2 + c.V0;
            c.S0 = ps.ReadU16(c.V0);
            c.V0 = ps.ReadU32(c.V1 + 12);
            c.V0 = c.V0 + c.S0;
            // The tile value indexes a byte table. (byte + 12) & 255 < 4 holds only for bytes 244
            // through 247, and other cells are skipped.
            c.V0 = ps.ReadU8(c.V0);
            c.V0 = c.V0 + 12;
            c.V0 = c.V0 & 255;
            c.V0 = (c.V0 < 4) ? 1u : 0u;
            if (c.V0 == 0)
                goto L_801B45A8;
            c.A0 = 14;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14236);
            c.A1 = 2;
            c.RA = 0x801B445C;
            // The global function pointer is called with 14 and 2; a zero result skips the tile
            // rewrite and sends the cell index to the routine at 0x801B427C instead.
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0)
                goto L_801B4470;
            c.V0 = 1711;
            goto L_801B4618;
        L_801B4470:
            c.V0 = 1711;
            // Tile 1710 becomes 1713, 1711 becomes 1714 and 1712 becomes 1715.
            if (c.S0 == c.V0)
                goto L_801B45C4;
            c.V0 = ((c.S0 < 1712) ? 1u : 0u);
            if (c.V0 == 0)
                goto L_801B45B8;
            c.V0 = 1710;
            if (c.S0 != c.V0)
                goto L_801B4604;
            c.S3 = 1713;
            goto L_801B4604;
        L_801B45B8:
            c.V0 = 1712;
            if (c.S0 != c.V0)
                goto L_801B4604;
            c.S3 = 1715;
            goto L_801B4604;
        L_801B45C4:
            c.S3 = 1714;
        L_801B4604:
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 12420);
            c.A0 = c.S1;
            c.V0 = c.S2 + c.V0;
            // The new value is stored back into the tile array before RNO2_SpikesBreak spawns
            // entities at the cell and another global routine is called with 1618.
            ps.WriteU16(c.V0, (ushort)(c.S3));
            c.RA = 0x801B44C4;
            RNO2_SpikesBreak(c, m);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 1618;
            c.RA = 0x801B44D8;
            Dispatcher.Call(c, m, c.V0);
            goto L_801B45A8;
        L_801B4618:
            c.A0 = c.S1;
            c.RA = 0x801B44E8;
            Dispatcher.Call(c, m, 0x801B427C);
        L_801B45A8:
            c.S2 = c.S2 + 192;
            c.S4 = c.S4 + 1;
            c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
            if (c.V0 == 0)
                goto L_801B4520;
            c.S1 = c.S1 + 96;
            goto L_801B452C;
        L_801B4520:
            c.S1 = c.S1 + 96;
        L_801B4530:
            c.RA = ps.ReadU32(c.SP + 36);
            c.S4 = ps.ReadU32(c.SP + 32);
            c.S3 = ps.ReadU32(c.SP + 28);
            c.S2 = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 40;
        }


        /// <summary>
        /// Entity handler that on its first call initialises the entity and sets fields +60, +64,
        /// +66, +70, +71 and +82, and is destroyed by any later call that finds the +44 halfword
        /// nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntitySpikesDamage(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 != 0)
                goto L_801B46A4;
            c.A0 = 0x80180000;
            c.A0 += 2176;
            c.RA = 0x801B4550;
            RNO2_InitializeEntity(c, m);
            c.V0 = 80;
            ps.WriteU16(c.S0 + 66, (ushort)(c.V0));
            c.V0 = 15;
            ps.WriteU16(c.S0 + 64, (ushort)(c.V0));
            c.V0 = 1;
            ps.WriteU16(c.S0 + 60, (ushort)(c.V0));
            c.V0 = 4;
            // The same value 4 is written to both byte +70 and byte +71.
            ps.WriteU8(c.S0 + 70, (byte)(c.V0));
            ps.WriteU8(c.S0 + 71, (byte)(c.V0));
            c.V0 = 4;
            ps.WriteU16(c.S0 + 82, (ushort)(c.V0));
            goto L_801B46E4;
        L_801B46A4:
            c.A0 = c.S0;
            c.RA = 0x801B4588;
            DestroyEntity_rno2(c, m);
        L_801B46E4:
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP += 24;
        }
    }
}
