/*
 * Advances one frame of a three-step entity whose address comes in A0, then refreshes a chain of
 * 0x34-byte records chosen by the entity's index at +0x64. Step 0 gets that index from a function
 * pointer, seeds the angle, phase and phase rate, and fills every chain node. Step 1 sets the
 * entity's position on a sine and cosine path until a counter or a global test advances it. Step 2
 * counts +0x90 down with a jittered position, then destroys the entity. Unless the entity is
 * destroyed, each frame shifts the chain's records one node toward the head and writes new values
 * into the sixth node.
 */
using System.Numerics;
using System.Text.Json;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Context = ZalriVel.Runtime.Context.CpuContext;
using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        /// <summary>
        /// Keeps the entity address from A0 in S3 for the whole call; every entity field is an
        /// offset from S3. S0 carries a yes/no flag from the opening checks into step 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopEntityHitByLightning_rbo5(Context c, IMemory m)
        {
            var mem = (PSMemory)m;
            uint ret = 0;
            // Reserves 0x38 bytes of stack and saves RA and S0–S6, so the caller's registers
            // survive the helper calls; the restore at the exit must use the same offsets.
            c.SP -= 0x38;
            mem.WriteU32((c.SP + 0x24), (c.S3));
            c.S3 = c.A0;
            mem.WriteU32((c.SP + 0x34), (c.RA));
            mem.WriteU32((c.SP + 0x30), (c.S6));
            mem.WriteU32((c.SP + 0x2C), (c.S5));
            mem.WriteU32((c.SP + 0x28), (c.S4));
            mem.WriteU32((c.SP + 0x20), (c.S2));
            mem.WriteU32((c.SP + 0x1C), (c.S1));
            mem.WriteU32((c.SP + 0x18), (c.S0));
            // When the high byte of +0x30 is nonzero, the counter at +0x9C is incremented and S0
            // becomes 1 once the new count exceeds 0xA8. Shifting the count left 16 before
            // comparing with 0xA80000 ignores any upper bits; e.g. a stored 0xA8 becomes 0xA9, and
            // 0xA90000 > 0xA80000 gives S0 = 1.
            c.V0 = mem.ReadU16((c.S3 + 0x30));
            c.V0 &= 0xFF00;
            if (c.V0 == 0) {
                c.S0 = 0;
            } else {
                c.S0 = 0;
                c.V0 = mem.ReadU16((c.S3 + 0x9C));
                c.V1 = 0xA80000;
                c.V0 += 1;
                c.A0 = c.V0 << 16;
                c.S0 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                mem.WriteU16((c.S3 + 0x9C), (ushort)(c.V0));
                goto L0_end;
            }
            // With a zero high byte, S0 is instead 1 whenever the global halfword at 0x80076304
            // differs from 0xB.
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16((c.V1 + 0x6304));
            c.V0 = 0xB;
            if (c.V1 != c.V0) {
                c.S0 = 1;
            }
            L0_end:;
            // Dispatches on the step halfword at +0x2C: 1 goes to the moving step, 0 to setup and
            // 2 to the countdown; any other value skips straight to the shared chain update.
            c.V1 = mem.ReadU16((c.S3 + 0x2C));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
                goto L1_step;
            }
            c.V0 = (((int)c.V1 < 2) ? 1u : 0u);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A0 = 0x4;
                    goto L1_end;
                }
                c.A0 = 0x4;
                goto L5_end;
            }
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto L5_end;
            }
            goto L2_end;
            L1_end:;
            // Setup calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 =
            // 6. It keeps the result, sign-extended from 16 bits, as the chain index at +0x64; a
            // result of -1 is still stored but sends the entity to destruction.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((c.V0 - 0x3848));
            c.A1 = 0x6;
            ret = c.RA = 0x801CD238;
            Dispatcher.Call(c, m, (c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                mem.WriteU32((c.S3 + 0x64), (c.V0));
                goto L3_end;
            }
            mem.WriteU32((c.S3 + 0x64), (c.V0));
            c.V0 = 0x08800000;
            mem.WriteU32((c.S3 + 0x34), (c.V0));
            ret = c.RA = 0x801CD258;
            // The angle at +0x7C packs the low four bits of +0x30 above bit 9 and adds a random
            // 0..0x3F; e.g. a low nibble of 3 and rand 0x25 give 0x600 + 0x25 = 0x625.
            rand(c, m);
            c.V1 = mem.ReadU16((c.S3 + 0x30));
            c.V0 &= 0x3F;
            c.V1 &= 0xF;
            c.V1 <<= 9;
            c.V1 += c.V0;
            mem.WriteU16((c.S3 + 0x7C), (ushort)(c.V1));
            ret = c.RA = 0x801CD274;
            rand(c, m);
            // +0x80 gets a random starting phase and +0x82 a random phase step of 0x100 to 0x2FF,
            // which steps 1 and 2 add to +0x80 each frame.
            mem.WriteU16((c.S3 + 0x80), (ushort)(c.V0));
            ret = c.RA = 0x801CD27C;
            rand(c, m);
            c.V0 &= 0x1FF;
            c.V1 = mem.ReadU32((c.S3 + 0x64));
            c.V0 += 0x100;
            mem.WriteU16((c.S3 + 0x82), (ushort)(c.V0));
            // Multiplies the index by 0x34 with shifts and adds, ((i*3)*4 + i)*4 = 52i, so index 2
            // selects 0x80086FEC + 0x68. The chain update repeats this computation.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.S2 = c.V0 + c.V1;
            // Follows the link word at +0 of each node and stops at a zero link, so every node in
            // the chain gets the same starting values.
            if (c.S2 == 0) {
                goto L7_end;
            }
            c.S1 = 0x80180000;
            c.S1 += 0x1E38;
            c.S0 = 0x80;
            L6_loop:;
            Interrupts.Poll(c, m);
            // Copies the entity halfword at +0x2 into four node slots spaced 0xC apart, and the
            // halfword at +0x6 into the four slots two bytes after them.
            c.V0 = mem.ReadU16((c.S3 + 0x2));
            mem.WriteU16((c.S2 + 0x2C), (ushort)(c.V0));
            mem.WriteU16((c.S2 + 0x20), (ushort)(c.V0));
            mem.WriteU16((c.S2 + 0x14), (ushort)(c.V0));
            mem.WriteU16((c.S2 + 0x8), (ushort)(c.V0));
            c.V1 = mem.ReadU16((c.S3 + 0x6));
            c.V0 = 0x1A;
            mem.WriteU16((c.S2 + 0x1A), (ushort)(c.V0));
            mem.WriteU16((c.S2 + 0x2E), (ushort)(c.V1));
            mem.WriteU16((c.S2 + 0x22), (ushort)(c.V1));
            mem.WriteU16((c.S2 + 0x16), (ushort)(c.V1));
            mem.WriteU16((c.S2 + 0xA), (ushort)(c.V1));
            ret = c.RA = 0x801CD2F8;
            // Picks one of two halfwords from the table at 0x80181E38; rand & 1 is shifted left
            // once to make a byte offset.
            rand(c, m);
            c.V0 &= 0x1;
            c.V0 <<= 1;
            c.V0 += c.S1;
            c.V0 = mem.ReadU16((c.V0 + 0x0));
            mem.WriteU16((c.S2 + 0xE), (ushort)(c.V0));
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16((c.V1 + 0x62FC));
            c.V0 = 0x33;
            // Sets four groups of three bytes to 0x80, then writes 0x33 to +0x32 and the global
            // halfword at 0x800762FC minus 2 to +0x26.
            mem.WriteU8((c.S2 + 0x2A), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x29), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x28), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x1E), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x1D), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x1C), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x12), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x11), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x10), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x6), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x5), (byte)(c.S0));
            mem.WriteU8((c.S2 + 0x4), (byte)(c.S0));
            mem.WriteU16((c.S2 + 0x32), (ushort)(c.V0));
            c.V1 -= 0x2;
            mem.WriteU16((c.S2 + 0x26), (ushort)(c.V1));
            c.S2 = mem.ReadU32((c.S2 + 0x0));
            if (c.S2 != 0) {
                goto L6_loop;
            }
            L7_end:;
            // +0x92 is set to 1 only when the global word at 0x800762E4 is nonzero and the global
            // halfword at 0x80076304 is not 0x11; this enables the extra exit test in step 1.
            // Otherwise +0x92 keeps its value.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((c.V0 + 0x62E4));
            if (c.V0 == 0) {
                c.V0 = 0x11;
                goto L8_end;
            }
            c.V0 = 0x11;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16((c.V1 + 0x6304));
            if (c.V1 != c.V0) {
                goto L9_else;
            }
            c.V0 = 0x1;
            goto L9_end;
            L9_else:;
            c.V0 = 0x1;
            mem.WriteU16((c.S3 + 0x92), (ushort)(c.V0));
            L9_end:;
            L8_end:;
            // +0x94 starts at 0x10; step 2 lowers it toward zero, and the chain update uses it to
            // scale the offsets it writes.
            c.V0 = 0x10;
            c.S0 = 0x80040000;
            c.S0 -= 0x3824;
            mem.WriteU16((c.S3 + 0x94), (ushort)(c.V0));
            // Calls the function whose address is stored at 0x8003C7DC twice, with A0 = 0x69D and
            // then A0 = 0x665. S0 holds the pointer's address so the pointer can be reloaded for
            // the second call.
            c.V0 = mem.ReadU32((c.S0 + 0x0));
            c.A0 = 0x69D;
            ret = c.RA = 0x801CD3B4;
            Dispatcher.Call(c, m, (c.V0));
            c.V0 = mem.ReadU32((c.S0 + 0x0));
            c.A0 = 0x665;
            ret = c.RA = 0x801CD3C4;
            Dispatcher.Call(c, m, (c.V0));
            // Moves to step 1, but the chain update still runs this frame.
            c.V0 = mem.ReadU16((c.S3 + 0x2C));
            c.V0 += 0x1;
            mem.WriteU16((c.S3 + 0x2C), (ushort)(c.V0));
            goto L5_end;
            L1_step:;
            ret = c.RA = 0x801CD3E0;
            // Step 1 redraws the angle with a wider random part, 0..0x1FF, on the same +0x30 base.
            rand(c, m);
            c.V0 &= 0x1FF;
            c.V1 = mem.ReadU16((c.S3 + 0x30));
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x80));
            c.V1 &= 0xF;
            c.V1 <<= 9;
            c.V1 += c.V0;
            mem.WriteU16((c.S3 + 0x7C), (ushort)(c.V1));
            ret = c.RA = 0x801CD400;
            // rsin is taken of the phase before +0x82 is added, so the scale in S2 comes from the
            // phase as it was before this frame's step.
            rsin(c, m);
            c.S2 = c.V0;
            c.V0 = mem.ReadU16((c.S3 + 0x80));
            c.V1 = mem.ReadU16((c.S3 + 0x82));
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x7C));
            c.V0 += c.V1;
            mem.WriteU16((c.S3 + 0x80), (ushort)(c.V0));
            ret = c.RA = 0x801CD41C;
            // The +0x0 offset is (rcos(angle) * S2) >> 7, times 12 via (v*2 + v) << 2. E.g. a
            // product of 0x1000 gives 0x20 and an offset of 0x180, which is added to the global
            // word at 0x800762D8.
            rcos(c, m);
            long mult_1 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)mult_1;
            c.HI = (uint)(mult_1 >> 32);
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x7C));
            c.V1 = c.LO;
            c.V1 = (uint)((int)c.V1 >> 7);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.S1 = c.V0 << 2;
            ret = c.RA = 0x801CD43C;
            rsin(c, m);
            // The +0x4 offset is (rsin(angle) * S2) >> 7 times -14, computed as (v - 8v) << 1 and
            // added to the global word at 0x800762DC; e.g. 0x20 gives -0x1C0.
            long mult_2 = (long)(int)c.V0 * (long)(int)c.S2;
            c.LO = (uint)mult_2;
            c.HI = (uint)(mult_2 >> 32);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((c.V0 + 0x62D8));
            c.V0 = c.S1 + c.V0;
            mem.WriteU32((c.S3 + 0x0), (c.V0));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.A0 = c.V0 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((c.V0 + 0x62DC));
            c.V1 = (uint)(short)mem.ReadU16((c.S3 + 0x92));
            c.V0 = c.A0 + c.V0;
            // If +0x92 is nonzero, any of bits 1 to 3 set in the global word at 0x801D4340 also
            // sets S0, which may already be 1 from the opening checks.
            if (c.V1 == 0) {
                mem.WriteU32((c.S3 + 0x4), (c.V0));
            } else {
                mem.WriteU32((c.S3 + 0x4), (c.V0));
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32((c.V0 + 0x4340));
                c.V0 &= 0xE;
                if (c.V0 != 0) {
                    c.S0 = 1;
                }
            }
            // When S0 is set, the countdown at +0x90 is seeded with 16 to 31 and the step advances
            // to 2.
            if (c.S0 == 0) {
                goto L5_end;
            }
            ret = c.RA = 0x801CD4AC;
            rand(c, m);
            c.V0 &= 0xF;
            c.V1 = mem.ReadU16((c.S3 + 0x2C));
            c.V0 += 0x10;
            mem.WriteU16((c.S3 + 0x90), (ushort)(c.V0));
            c.V1 += 0x1;
            mem.WriteU16((c.S3 + 0x2C), (ushort)(c.V1));
            goto L5_end;
            L2_end:;
            // Step 2 decrements +0x90 and tests only its low 16 bits; at zero the entity is
            // destroyed and the chain update is skipped.
            c.V0 = mem.ReadU16((c.S3 + 0x90));
            c.V0 -= 0x1;
            mem.WriteU16((c.S3 + 0x90), (ushort)(c.V0));
            c.V0 <<= 16;
            if (c.V0 != 0) {
                goto L4_end;
            }
            L3_end:;
            // DestroyEntity_rbo5 gets the entity in A0. Setup's -1 result also leads here, and the
            // path jumps straight to the register restore.
            c.A0 = c.S3;
            ret = c.RA = 0x801CD4EC;
            DestroyEntity_rbo5(c, m);
            goto L10_exit;
            L4_end:;
            // +0x94 is read as signed and lowered only while it is positive, so it stops at zero.
            c.V0 = (uint)(short)mem.ReadU16((c.S3 + 0x94));
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x1;
                mem.WriteU16((c.S3 + 0x94), (ushort)(c.V0));
            }
            ret = c.RA = 0x801CD514;
            rand(c, m);
            // Here the angle gets a still smaller random part, 0..0xFF.
            c.V0 &= 0xFF;
            c.V1 = mem.ReadU16((c.S3 + 0x30));
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x80));
            c.V1 &= 0xF;
            c.V1 <<= 9;
            c.V1 += c.V0;
            mem.WriteU16((c.S3 + 0x7C), (ushort)(c.V1));
            ret = c.RA = 0x801CD534;
            rsin(c, m);
            c.S2 = c.V0;
            c.V0 = mem.ReadU16((c.S3 + 0x80));
            c.V1 = mem.ReadU16((c.S3 + 0x82));
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x7C));
            c.V0 += c.V1;
            mem.WriteU16((c.S3 + 0x80), (ushort)(c.V0));
            ret = c.RA = 0x801CD550;
            rcos(c, m);
            c.S0 = c.V0;
            ret = c.RA = 0x801CD558;
            rand(c, m);
            long mult_2b = (long)(int)c.S0 * (long)(int)c.S2;
            c.LO = (uint)mult_2b;
            c.HI = (uint)(mult_2b >> 32);
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            // Computes rand mod 8 rounding toward zero; the +7 added to a negative value keeps the
            // arithmetic shift from rounding down. Adding 8 then gives a factor of 8 to 15 for a
            // non-negative rand; e.g. rand 29 gives 29 - 24 + 8 = 13.
            if ((int)c.V1 >= 0) {
                c.A1 = (uint)((int)c.V0 >> 7);
            } else {
                c.A1 = (uint)((int)c.V0 >> 7);
                c.A0 = c.V1 + 0x7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 <<= 3;
            c.V0 = c.V1 - c.V0;
            c.V0 += 0x8;
            long mult_2c = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)mult_2c;
            c.HI = (uint)(mult_2c >> 32);
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x7C));
            c.S1 = c.LO;
            ret = c.RA = 0x801CD598;
            rsin(c, m);
            c.S0 = c.V0;
            ret = c.RA = 0x801CD5A0;
            rand(c, m);
            // The same remainder step with 10 added gives a factor of 10 to 17, applied to the
            // negated (rsin * S2) >> 7 for the +0x4 offset.
            long mult_2d = (long)(int)c.S0 * (long)(int)c.S2;
            c.LO = (uint)mult_2d;
            c.HI = (uint)(mult_2d >> 32);
            c.V1 = c.V0;
            c.A0 = c.V1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 7);
            if ((int)c.V1 >= 0) {
                c.A1 = 0u - c.V0;
            } else {
                c.A1 = 0u - c.V0;
                c.A0 = c.V1 + 0x7;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 <<= 3;
            c.V0 = c.V1 - c.V0;
            c.V0 += 0xA;
            long mult_2e = (long)(int)c.A1 * (long)(int)c.V0;
            c.LO = (uint)mult_2e;
            c.HI = (uint)(mult_2e >> 32);
            // The +0x4 position adds the word at +0x98 as it was before it is lowered by 0x8000
            // (A0 = 0xFFFF8000). The drift therefore appears one frame late and grows with every
            // step-2 frame.
            c.A0 = 0xFFFF8000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32((c.V0 + 0x62D8));
            c.A1 = mem.ReadU32((c.S3 + 0x98));
            c.V0 = c.S1 + c.V0;
            mem.WriteU32((c.S3 + 0x0), (c.V0));
            c.V0 = mem.ReadU32((c.S3 + 0x98));
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32((c.V1 + 0x62DC));
            c.V0 += c.A0;
            mem.WriteU32((c.S3 + 0x98), (c.V0));
            c.V0 = c.LO;
            c.A0 = c.V0 + c.A1;
            c.V1 = c.A0 + c.V1;
            mem.WriteU32((c.S3 + 0x4), (c.V1));
            L5_end:;
            // Shared chain update: S5 is the entity's +0x2 jittered by -4..+3, and S6 is its +0x6
            // jittered by -24..+7. S4 counts the shift passes.
            c.S4 = 0;
            ret = c.RA = 0x801CD618;
            rand(c, m);
            c.V1 = mem.ReadU16((c.S3 + 0x2));
            c.V0 &= 0x7;
            c.V1 += c.V0;
            c.S5 = c.V1 - 0x4;
            ret = c.RA = 0x801CD62C;
            rand(c, m);
            c.V0 &= 0x1F;
            c.S1 = mem.ReadU16((c.S3 + 0x94));
            c.V1 = mem.ReadU16((c.S3 + 0x6));
            c.A0 = (uint)(short)mem.ReadU16((c.S3 + 0x80));
            c.V1 += c.V0;
            c.S6 = c.V1 - 0x18;
            ret = c.RA = 0x801CD648;
            // S1 = (+0x94 * rsin(phase)) >> 12; e.g. 16 and 0x800 give 0x8000 >> 12 = 8. Only the
            // low 16 bits are later used, sign-extended, so the logical shift matches an
            // arithmetic one.
            rsin(c, m);
            c.V1 = c.S1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            long mult_3 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)mult_3;
            c.HI = (uint)(mult_3 >> 32);
            c.T3 = 0xC0;
            // Recomputes the chain head from the index at +0x64, the same way setup does.
            c.V1 = mem.ReadU32((c.S3 + 0x64));
            c.T2 = 0xCF;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000;
            c.V1 += 0x6FEC;
            c.S2 = c.V0 + c.V1;
            c.V0 = c.LO;
            c.S1 = c.V0 >> 12;
            // Runs five passes. Each copies the successor's 0x34 bytes over the current node
            // (three 16-byte blocks plus the word at +0x30), then puts back the current node's own
            // link, which the copy overwrote. The chain must therefore hold at least six nodes,
            // and S2 ends on the sixth.
            pad_RO1_loop:;
            Interrupts.Poll(c, m);
            c.T0 = c.S2;
            c.S2 = mem.ReadU32((c.S2 + 0x0));
            c.A3 = c.T0;
            c.A2 = c.S2;
            c.T1 = c.S2 + 48;
            block14_loop:;
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32((c.A2 + 0x0));
            c.V1 = mem.ReadU32((c.A2 + 0x4));
            c.A0 = mem.ReadU32((c.A2 + 0x8));
            c.A1 = mem.ReadU32((c.A2 + 0xC));
            mem.WriteU32((c.A3 + 0x0), (c.V0));
            mem.WriteU32((c.A3 + 0x4), (c.V1));
            mem.WriteU32((c.A3 + 0x8), (c.A0));
            mem.WriteU32((c.A3 + 0xC), (c.A1));
            c.A2 += 0x10;
            if (c.A2 == c.T1) {
                goto block14_exit;
            }
            c.A3 += 0x10;
            goto block14_loop;
            block14_exit:;
            c.A3 += 0x10;
            c.V0 = mem.ReadU32((c.A2 + 0x0));
            mem.WriteU32((c.A3 + 0x0), (c.V0));
            // On pass i, bytes +0x0C and +0x24 get 16*i - 0x70, and bytes +0x18 and +0x30 get
            // 16*(i+1) - 0x70. Pass 0 writes 0x90 and 0xA0, and pass 4 writes 0xD0 and 0xE0.
            // +0x0D/+0x19 get 0xC0 and +0x25/+0x31 get 0xCF.
            c.A0 = c.S4 << 4;
            c.A0 -= 0x70;
            c.V1 = c.S4 + 0x1;
            c.V0 = c.V1 << 4;
            c.V0 -= 0x70;
            c.S4 = c.V1;
            mem.WriteU8((c.T0 + 0x30), (byte)(c.V0));
            mem.WriteU8((c.T0 + 0x18), (byte)(c.V0));
            c.V0 = (uint)(((int)c.S4 < 5) ? 1u : 0u);
            mem.WriteU32((c.T0 + 0x0), (c.S2));
            mem.WriteU8((c.T0 + 0x24), (byte)(c.A0));
            mem.WriteU8((c.T0 + 0xC), (byte)(c.A0));
            mem.WriteU8((c.T0 + 0x19), (byte)(c.T3));
            mem.WriteU8((c.T0 + 0xD), (byte)(c.T3));
            mem.WriteU8((c.T0 + 0x31), (byte)(c.T2));
            if (c.V0 != 0) {
                mem.WriteU8((c.T0 + 0x25), (byte)(c.T2));
                goto pad_RO1_loop;
            }
            mem.WriteU8((c.T0 + 0x25), (byte)(c.T2));
            // In the sixth node, the pairs at +0x14 and +0x2C move to +0x08 and +0x20 before new
            // pairs are written, so each new pair follows on from the previous frame's.
            c.V0 = mem.ReadU16((c.S2 + 0x14));
            c.V1 = mem.ReadU16((c.S2 + 0x16));
            c.A0 = mem.ReadU16((c.S2 + 0x2C));
            c.A1 = mem.ReadU16((c.S2 + 0x2E));
            mem.WriteU16((c.S2 + 0x8), (ushort)(c.V0));
            mem.WriteU16((c.S2 + 0xA), (ushort)(c.V1));
            mem.WriteU16((c.S2 + 0x20), (ushort)(c.A0));
            mem.WriteU16((c.S2 + 0x22), (ushort)(c.A1));
            // The first member of the new +0x14 pair is S5 + (((rcos >> 4) * S1) >> 8) and the
            // second is S6 minus the rsin term, using the angle +0x7C plus 0x400, sign-extended
            // from 16 bits. E.g. rcos 0x1000 and S1 = 8 give (0x100 * 8) >> 8 = 8.
            c.S0 = mem.ReadU16((c.S3 + 0x7C));
            c.S0 += 0x400;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            ret = c.RA = 0x801CD754;
            rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.S1 <<= 16;
            c.S1 = (uint)((int)c.S1 >> 16);
            long mult_4 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mult_4;
            c.HI = (uint)(mult_4 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            mem.WriteU16((c.S2 + 0x14), (ushort)(c.V0));
            ret = c.RA = 0x801CD77C;
            rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult_5 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mult_5;
            c.HI = (uint)(mult_5 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            mem.WriteU16((c.S2 + 0x16), (ushort)(c.V0));
            // The same computation with the angle lowered by 0x400 writes the pair at +0x2C and
            // +0x2E.
            c.S0 = mem.ReadU16((c.S3 + 0x7C));
            c.S0 -= 0x400;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            ret = c.RA = 0x801CD7B0;
            rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult_6 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mult_6;
            c.HI = (uint)(mult_6 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S5 + c.V0;
            mem.WriteU16((c.S2 + 0x2C), (ushort)(c.V0));
            ret = c.RA = 0x801CD7D0;
            rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long mult_7 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)mult_7;
            c.HI = (uint)(mult_7 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 - c.V0;
            mem.WriteU16((c.S2 + 0x2E), (ushort)(c.V0));
            // +0x26 of the sixth node is the global at 0x800762FC plus 2 when the phase's low 12
            // bits are below 0x400 or at least 0xC00. It is minus 2 for 0x400 to 0xBFF; e.g. phase
            // 0x1A00 masks to 0xA00, giving minus 2.
            c.V0 = mem.ReadU16((c.S3 + 0x80));
            c.V1 = c.V0 & 0xFFF;
            c.V0 = (uint)(((int)c.V1 < 0x400) ? 1u : 0u);
            if (c.V0 != 0) {
                c.V0 = (uint)(((int)c.V1 < 0xC00) ? 1u : 0u);
                goto L9b_then;
            }
            c.V0 = (uint)(((int)c.V1 < 0xC00) ? 1u : 0u);
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16((c.V0 + 0x62FC));
                c.V0 -= 0x2;
                goto L11_end;
            }
            L9b_then:;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16((c.V0 + 0x62FC));
            c.V0 += 0x2;
            L11_end:;
            mem.WriteU16((c.S2 + 0x26), (ushort)(c.V0));
            // With S4 now 5, the sixth node's byte pairs get 0xE0 and 0xF0, continuing the 16-step
            // sequence of the copied nodes, along with the same 0xC0 and 0xCF bytes.
            c.V0 = c.S4 << 4;
            c.V0 -= 0x70;
            c.V1 = c.S4 << 4;
            c.V1 -= 0x60;
            mem.WriteU8((c.S2 + 0x24), (byte)(c.V0));
            mem.WriteU8((c.S2 + 0xC), (byte)(c.V0));
            c.V0 = 0xC0;
            mem.WriteU8((c.S2 + 0x19), (byte)(c.V0));
            mem.WriteU8((c.S2 + 0xD), (byte)(c.V0));
            c.V0 = 0xCF;
            mem.WriteU8((c.S2 + 0x30), (byte)(c.V1));
            mem.WriteU8((c.S2 + 0x18), (byte)(c.V1));
            mem.WriteU8((c.S2 + 0x31), (byte)(c.V0));
            mem.WriteU8((c.S2 + 0x25), (byte)(c.V0));
            L10_exit:;
            // Both the destroy path and the normal path end here: RA and S0–S6 are restored and
            // the 0x38-byte frame is released.
            c.RA = mem.ReadU32((c.SP + 0x34));
            c.S6 = mem.ReadU32((c.SP + 0x30));
            c.S5 = mem.ReadU32((c.SP + 0x2C));
            c.S4 = mem.ReadU32((c.SP + 0x28));
            c.S3 = mem.ReadU32((c.SP + 0x24));
            c.S2 = mem.ReadU32((c.SP + 0x20));
            c.S1 = mem.ReadU32((c.SP + 0x1C));
            c.S0 = mem.ReadU32((c.SP + 0x18));
            c.SP += 0x38;
        }
    }
}
