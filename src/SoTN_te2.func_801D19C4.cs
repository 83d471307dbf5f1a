/*
 * Per-frame behaviour code for game entities held in emulated memory, where each routine receives
 * an entity's base address in a register and moves it through a small state machine stored in the
 * record itself. The two larger routines read a step halfword at +0x2C and a sub-step halfword at
 * +0x2E, act on the current value, and advance one of them so the next call continues from there.
 * New entities are spawned by pairing TE2_AllocEntity over an address range with
 * TE2_CreateEntityFromEntity, which gets a type id in A0, the parent in A1 and the new slot in A2.
 * Three routines only finish a frame opened by their caller, restoring RA, S0 and S1 from the
 * stack, so they must be entered with SP still pointing at that frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_te2
    {
        /// <summary>
        /// Entered with S1 holding the entity and SP at a 0x30-byte frame whose saved RA, S1 and S0
        /// sit at +0x28, +0x24 and +0x20. Halfword +0x82 is a countdown decremented twice per call,
        /// once at the top and once near the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D19C4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = a.ReadU16(c.S1 + 0x82);
            c.V0 = c.V0 - 0x1;
            a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            // The shift by 16 drops bits above the halfword, so only the stored 16-bit value is
            // tested for zero.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto l_801D1A48;
            }
            // On expiry the sub-step +0x2E advances, TE2_PlaySfxPositional is called with 0x7F9,
            // and the countdown reloads with 0x40 (the second decrement below then leaves 0x3F).
            c.A0 = 0x7F9;
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            c.RA = 0x801D19F4;
            TE2_PlaySfxPositional(c, m);
            c.V0 = 0x40;
            a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            l_801D1A48:
            c.A0 = 0x80180000;  // lui $a0, 0x8018
            c.A0 = c.A0 + 0x1D94;
            c.A1 = c.S1;
            c.RA = 0x801D1A0C;
            TE2_AnimateEntity(c, m);
            // 0x2AAAAAAB is the reciprocal-multiply constant for signed division by 6: the high
            // word of the product minus the sign bit is the truncated quotient, and subtracting
            // quotient*6 leaves the remainder. Example: countdown 60 gives HI 10 and remainder 0,
            // so a child is spawned; 64 gives remainder 4 and nothing is spawned.
            c.V1 = 0x2AAA0000;  // lui $v1, 0x2aaa
            c.V0 = a.ReadU16(c.S1 + 0x82);
            c.V1 = c.V1 | 0xAAAB;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            var dm = (long)(int)c.A0 * (long)(int)c.V1;
            c.LO = (uint)dm;
            c.HI = (uint)(dm >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            // quotient*6 is built as ((q<<1)+q)<<1.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            if (c.A0 != 0) {
                goto l_801D1AD4;
            }
            // The allocation range ends 0x1780 past its start; a zero result means no free slot
            // and spawning is skipped.
            c.A0 = 0x80080000;  // lui $a0, 0x8008
            c.A0 = c.A0 - 0x5BF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D1A5C;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            // A0 is loaded before the null test so it already holds type 0x26 when the child is
            // created from S1.
            c.A0 = 0x26;
            if (c.S0 == 0) {
                goto l_801D1AD4;
            }
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1A74;
            TE2_CreateEntityFromEntity(c, m);
            // The child inherits the parent's halfword +0x84.
            c.V0 = a.ReadU16(c.S1 + 0x84);
            a.WriteU16(c.S0 + 0x84, (ushort)c.V0);
            l_801D1AD4:
            c.V0 = a.ReadU16(c.S1 + 0x82);
            c.V0 = c.V0 - 0x1;
            a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = 0x80;
            if (c.V0 != 0) {
                goto l_801D1AE8;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            l_801D1AE8:
            c.RA = a.ReadU32(c.SP + 0x28);
            c.S1 = a.ReadU32(c.SP + 0x24);
            c.S0 = a.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x30;
            return;
        }

        /// <summary>
        /// Enters the same sequence as the second half of func_801D19C4, skipping the
        /// countdown-expiry check, so it has the same preconditions on S1 and the 0x30-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D19FC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.A0 = 0x80180000;  // lui $a0, 0x8018
            c.A0 = c.A0 + 0x1D94;
            c.A1 = c.S1;
            c.RA = 0x801D1A0C;
            TE2_AnimateEntity(c, m);
            // Same divide-by-6 remainder test: a child of type 0x26 is spawned only on calls where
            // the countdown is a multiple of 6.
            c.V1 = 0x2AAA0000;  // lui $v1, 0x2aaa
            c.V0 = a.ReadU16(c.S1 + 0x82);
            c.V1 = c.V1 | 0xAAAB;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            var dm = (long)(int)c.A0 * (long)(int)c.V1;
            c.LO = (uint)dm;
            c.HI = (uint)(dm >> 32);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            if (c.A0 != 0) {
                goto l_801D1AD4;
            }
            c.A0 = 0x80080000;  // lui $a0, 0x8008
            c.A0 = c.A0 - 0x5BF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D1A5C;
            TE2_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 0x26;
            if (c.S0 == 0) {
                goto l_801D1AD4;
            }
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D1A74;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 0x84);
            a.WriteU16(c.S0 + 0x84, (ushort)c.V0);
            l_801D1AD4:
            c.V0 = a.ReadU16(c.S1 + 0x82);
            c.V0 = c.V0 - 0x1;
            a.WriteU16(c.S1 + 0x82, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = 0x80;
            if (c.V0 != 0) {
                goto l_801D1AE8;
            }
            c.V0 = a.ReadU16(c.S1 + 0x2E);
            a.WriteU16(c.S1 + 0x82, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            l_801D1AE8:
            c.RA = a.ReadU32(c.SP + 0x28);
            c.S1 = a.ReadU32(c.SP + 0x24);
            c.S0 = a.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x30;
            return;
        }

        /// <summary>
        /// Only the shared epilogue: restores RA, S1 and S0 from a 0x30-byte frame and pops it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1DBC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32(c.SP + 0x28);
            c.S1 = a.ReadU32(c.SP + 0x24);
            c.S0 = a.ReadU32(c.SP + 0x20);
            c.SP = c.SP + 0x30;
            return;
        }

        /// <summary>
        /// Update for an entity in A0 that follows the record 0xBC bytes before it (kept in S1).
        /// Step +0x2C: 0 initializes, 1 animates, 2 runs sub-steps in +0x2E; other steps only
        /// follow the other record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D1DD4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x18, c.RA);
            a.WriteU32(c.SP + 0x14, c.S1);
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V0 = c.V0 & 0x100;
            // With S1 = S0 - 0xBC, reads at S0-0xBA, S0-0xB6 and S0-0x66 are that record's +0x2,
            // +0x6 and +0x56.
            c.S1 = c.S0 - 0xBC;
            // When flag 0x100 of word +0x34 is set during step 0 or 1, +0x6C and +0x82 become
            // 0x80, +0x3C is cleared, bit 0x8 is set in +0x19 and func_801C6BEC is called with A0
            // = 2.
            if (c.V0 == 0) {
                goto l_801D1E00;
            }
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                goto l_801D1E00;
            }
            c.A0 = 0x2;
            c.V0 = 0x80;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x19);
            c.V1 = 0x80;
            a.WriteU16(c.S0 + 0x3C, 0);
            a.WriteU16(c.S0 + 0x82, (ushort)c.V1);
            c.V0 = c.V0 | 0x8;
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.RA = 0x801D1E34;
            func_801C6BEC(c, m);
            l_801D1E00:
            c.A0 = a.ReadU16(c.S0 - 0xBA);
            c.V0 = (uint)(short)a.ReadU16(c.S0 - 0x66);
            c.V1 = a.ReadU16(c.S0 - 0xB6);
            c.V0 = c.V0 << 1;
            a.WriteU16(c.S0 + 0x2, (ushort)c.A0);
            a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            c.At = 0x80180000;  // lui $at, 0x8018
            c.At = (uint)c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 0x1DCC);
            c.V1 = (uint)c.V1 + c.V0;
            a.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            // Step 1 animates with the table at 0x80181DA8; steps above 2 go straight to the
            // epilogue.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto l_801D1ED8;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                goto l_801D1E84;
            }
            if (c.V1 != 0) {
                goto l_801D1F78;
            }
            // Step 0 calls TE2_InitializeEntity with 0x80180A00, sets bytes +0x46 = 6 and +0x47 =
            // 0xB, halfwords +0x10 = 1 and +0x12 = -5 (0xFFFB), and stores the other record's
            // address at +0x60.
            c.A0 = 0x80180000;  // lui $a0, 0x8018
            c.A0 = c.A0 + 0xA00;
            c.RA = 0x801D1EB0;
            TE2_InitializeEntity(c, m);
            c.V0 = 0x6;
            a.WriteU8(c.S0 + 0x46, (byte)c.V0);
            c.V0 = 0xB;
            a.WriteU8(c.S0 + 0x47, (byte)c.V0);
            c.V0 = 0x1;
            a.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = 0xFFFFFFFB;
            a.WriteU16(c.S0 + 0x12, (ushort)c.V0);
            a.WriteU32(c.S0 + 0x60, c.S1);
            goto l_801D1F78;
            l_801D1E84:
            c.V0 = 0x2;
            if (c.V1 != c.V0) {
                goto l_801D1F78;
            }
            goto l_801D1E6C;
            l_801D1ED8:
            c.A0 = 0x80180000;  // lui $a0, 0x8018
            c.A0 = c.A0 + 0x1DA8;
            c.A1 = c.S0;
            c.RA = 0x801D1EE8;
            TE2_AnimateEntity(c, m);
            goto l_801D1F78;
            l_801D1E6C:
            c.V0 = 0x80040000;  // lui $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 0x37AC);
            c.V0 = c.V0 & 0x7;
            if (c.V0 != 0) {
                goto l_801D1E94;
            }
            c.A0 = 0x80080000;  // lui $a0, 0x8008
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D1F18;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 0x2;
            if (c.S1 == 0) {
                goto l_801D1E94;
            }
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801D1F30;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 0x11;
            a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
            l_801D1E94:
            c.V1 = a.ReadU16(c.S0 + 0x2E);
            c.V0 = 0x1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto l_801D1F14;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                goto l_801D1FC8;
            }
            if (c.V1 != 0) {
                goto l_801D1F78;
            }
            // Spawns type 0x24 with +0x30 = 2 and links the pair through each one's +0x8C; on
            // allocation failure +0x8C is zeroed so later code sees no partner. Either way +0x2E
            // advances.
            c.A0 = 0x80080000;  // lui $a0, 0x8008
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D1F8C;
            TE2_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 0x24;
            if (c.S1 == 0) {
                goto l_801D1FBC;
            }
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801D1FA4;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 0x2;
            a.WriteU16(c.S1 + 0x30, (ushort)c.V0);
            a.WriteU32(c.S0 + 0x8C, c.S1);
            a.WriteU32(c.S1 + 0x8C, c.S0);
            goto l_801D2048;
            l_801D1FBC:
            a.WriteU32(c.S0 + 0x8C, 0);
            goto l_801D2048;
            l_801D1FC8:
            c.V0 = 0x2;
            if (c.V1 == c.V0) {
                goto l_801D1F74;
            }
            c.V0 = 0x3;
            if (c.V1 != c.V0) {
                goto l_801D1F78;
            }
            goto l_801D2060;
            l_801D1F14:
            c.V0 = a.ReadU8(c.S0 + 0x6C);
            c.V0 = c.V0 + 0xFC;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x6C);
            if (c.V0 != 0) {
                c.V0 = 0x80;
                goto l_801D1F78;
            }
            c.V0 = 0x80;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = 0x8212;
            a.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = 0x100;
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x19);
            c.A0 = a.ReadU32(c.S0 + 0x8C);
            a.WriteU8(c.S0 + 0x18, 0);
            a.WriteU16(c.S0 + 0x52, 0);
            a.WriteU16(c.S0 + 0x50, 0);
            c.V0 = c.V0 | 0x2;
            // A0 already holds +0x8C, so a linked partner is passed to TE2_DestroyEntity; with no
            // partner the call is skipped. Both paths advance +0x2E.
            if (c.A0 != 0) {
                goto l_801D1F68;
            }
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            goto l_801D2048;
            l_801D1F68:
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.RA = 0x801D201C;
            TE2_DestroyEntity(c, m);
            goto l_801D2048;
            l_801D1F74:
            c.V0 = a.ReadU16(c.S0 + 0x1C);
            c.V0 = c.V0 - 0x4;
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 0x4);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x1C);
            c.V0 = (uint)c.V0 + 0x3000;
            c.V1 = (uint)((int)c.V1 < 32 ? 1 : 0);
            a.WriteU32(c.S0 + 0x4, c.V0);
            if (c.V1 == 0) {
                goto l_801D1F78;
            }
            l_801D2048:
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 + 0x1;
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
            goto l_801D1F78;
            l_801D2060:
            c.A0 = c.S0;
            c.RA = 0x801D2068;
            TE2_DestroyEntity(c, m);
            l_801D1F78:
            c.RA = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Update for an entity in A0: step 0 initializes, step 1 moves, scales and fades it; other
        /// steps do nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D2080(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x18, c.RA);
            a.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = a.ReadU16(c.S0 + 0x2C);
            c.V0 = 0x1;
            if (c.S1 == 0) {
                goto l_801D20B0;
            }
            if (c.S1 != c.V0) {
                goto l_801D2318;
            }
            goto l_801D20FC;
            l_801D20B0:
            c.A0 = 0x80180000;  // lui $a0, 0x8018
            c.A0 = (uint)c.A0 + 0xA0C;
            c.RA = 0x801D20C4;
            TE2_InitializeEntity(c, m);
            c.V0 = 0x50;
            a.WriteU8(c.S0 + 0x18, (byte)c.V0);
            c.V0 = 0x40;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V0);
            c.V0 = 0x10;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x19);
            c.V1 = 0x40;
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V1);
            c.V0 = c.V0 | 0xF;
            a.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x84);
            c.V1 = 0x80070000;  // lui $v1, 0x8007
            c.V1 = a.ReadU16(c.V1 + 0x2EAC);
            a.WriteU16(c.S0 + 0x2E, 0);
            a.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
            c.V0 = 0x30;
            c.V1 = c.V1 + 0x1;
            a.WriteU8(c.S0 + 0x88, (byte)c.V0);
            a.WriteU16(c.S0 + 0x24, (ushort)c.V1);
            goto l_801D2318;
            l_801D20FC:
            c.RA = 0x801D2120;
            func_801C610C(c, m);
            // rsin and rcos use 4096 per full turn and 4096 as 1.0; +0x8 = rsin(angle)*speed and
            // +0xC = -rcos(angle)*speed. Angle 0 with speed 0x30 gives +0x8 = 0 and +0xC =
            // -196608.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x84);
            c.RA = 0x801D212C;
            SoTN_main.rsin(c, m);
            c.V1 = a.ReadU8(c.S0 + 0x88);
            var dm = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)dm;
            c.HI = (uint)(dm >> 32);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x84);
            c.V0 = c.LO;
            a.WriteU32(c.S0 + 0x8, c.V0);
            c.RA = 0x801D2148;
            SoTN_main.rcos(c, m);
            c.V1 = a.ReadU8(c.S0 + 0x88);
            c.V0 = 0 - c.V0;
            var dm_1 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)dm_1;
            c.HI = (uint)(dm_1 >> 32);
            c.V0 = a.ReadU8(c.S0 + 0x88);
            // Speed falls by 2 per call while at least 13: 48, 46, ... 14, then 12, where it
            // stays.
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            c.V1 = c.LO;
            a.WriteU32(c.S0 + 0xC, c.V1);
            if (c.V0 != 0) {
                goto l_801D2194;
            }
            c.V0 = a.ReadU8(c.S0 + 0x88);
            c.V0 = (uint)c.V0 - 0x2;
            a.WriteU8(c.S0 + 0x88, (byte)c.V0);
            l_801D2194:
            c.V0 = a.ReadU16(c.S0 + 0x2E);
            if (c.V0 == 0) {
                goto l_801D21B0;
            }
            if (c.V0 != c.S1) {
                goto l_801D2318;
            }
            goto l_801D21E0;
            l_801D21B0:
            c.V0 = a.ReadU16(c.S0 + 0x1A);
            c.V1 = a.ReadU16(c.S0 + 0x1C);
            c.V0 = (uint)c.V0 + 0x8;
            c.V1 = (uint)c.V1 + 0x10;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 0x1A);
            c.V0 = 0x100;
            if (c.V1 != c.V0) {
                goto l_801D2318;
            }
            c.V0 = 0x100;
            c.V1 = a.ReadU16(c.S0 + 0x2E);
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            c.V0 = 0x4;
            a.WriteU8(c.S0 + 0x88, (byte)c.V0);
            a.WriteU16(c.S0 + 0x3C, 0);
            c.V1 = (uint)c.V1 + 0x1;
            a.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            goto l_801D2318;
            l_801D21E0:
            c.V0 = a.ReadU16(c.S0 + 0x1A);
            c.V1 = a.ReadU8(c.S0 + 0x6C);
            c.V0 = c.V0 + 0x8;
            a.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x1C);
            c.V1 = (uint)c.V1 + 0xFE;
            a.WriteU8(c.S0 + 0x6C, (byte)c.V1);
            c.V1 = a.ReadU8(c.S0 + 0x6C);
            c.V0 = c.V0 + 0x8;
            a.WriteU16(c.S0 + 0x1C, (ushort)c.V0);
            if (c.V1 != 0) {
                goto l_801D2318;
            }
            c.A0 = c.S0;
            c.RA = 0x801D2218;
            TE2_DestroyEntity(c, m);
            l_801D2318:
            c.RA = a.ReadU32(c.SP + 0x18);
            c.S1 = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
            return;
        }

        /// <summary>
        /// Moves the signed halfword at A0 toward target A1 by step A2, returning 1 in V0 on
        /// arrival and 0 otherwise. Example: value 10, target 3, step 4 gives 6 (returns 0), then 3
        /// (returns 1). With A2 = 0 nothing changes and 0 is returned even at the target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_StepTowards(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = (uint)(short)a.ReadU16(c.A0);
            c.SP = c.SP - 0x10;
            c.V0 = (uint)c.V1 - c.A1;
            if ((int)c.V0 >= 0) {
                goto l_801D2368;
            }
            c.V0 = 0 - c.V0;
            l_801D2368:
            c.V0 = (uint)((int)c.V0 < (int)c.A2 ? 1 : 0);
            c.A3 = c.V1;
            if (c.V0 == 0) {
                goto l_801D238C;
            }
            a.WriteU16(c.A0, (ushort)c.A1);
            c.V0 = 0x1;
            goto l_801D23B4;
            l_801D238C:
            c.V0 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                goto l_801D23A4;
            }
            c.V0 = c.A3 - c.A2;
            a.WriteU16(c.A0, (ushort)c.V0);
            l_801D23A4:
            c.V0 = (uint)(short)a.ReadU16(c.A0);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                goto l_801D23B0;
            }
            c.V0 = c.V1 + c.A2;
            a.WriteU16(c.A0, (ushort)c.V0);
            l_801D23B0:
            c.V0 = 0;
            l_801D23B4:
            c.SP = c.SP + 0x10;
            return;
        }

        /// <summary>
        /// Moves the 16.16 coordinate made of +0xA (integer) and +0x16 (fraction) under a velocity
        /// at +0x20 that falls each call, in cycles controlled by byte +0x1F.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D229C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0x18;
            a.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = a.ReadU8(c.S0 + 0x1F);
            c.V0 = 0x1;
            if (c.V1 == 0) {
                goto l_801D22D8;
            }
            if (c.V1 != c.V0) {
                goto l_801D23A0;
            }
            goto l_801D2348;
            l_801D22D8:
            c.RA = 0x801D22D4;
            Random_te2(c, m);
            c.V0 = c.V0 << 3;
            a.WriteU32(c.S0 + 0x20, c.V0);
            c.RA = 0x801D22E0;
            Random_te2(c, m);
            c.V0 = c.V0 & 0x1F;
            c.V0 = (uint)c.V0 + 0x10;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 0x1F);
            c.V1 = 0x2;
            a.WriteU16(c.S0 + 0x32, (ushort)c.V1);
            c.V0 = (uint)c.V0 + 0x1;
            a.WriteU8(c.S0 + 0x1F, (byte)c.V0);
            l_801D2348:
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 0xA);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x16);
            c.V0 = a.ReadU32(c.S0 + 0x20);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)c.V1 + c.A0;
            c.V1 = (uint)c.V1 + c.V0;
            c.V0 = (uint)c.V0 - 0x1000;
            a.WriteU32(c.S0 + 0x20, c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            c.A0 = (uint)((int)c.V1 >> 16);
            a.WriteU16(c.S0 + 0xA, (ushort)c.A0);
            a.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            // When the count reaches zero, +0x1F returns to 0 so the next call rolls a new cycle,
            // +0x32 becomes 8 and byte +0x2B is cleared.
            c.V0 = (uint)c.V0 - 0x1;
            a.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 0x8;
                goto l_801D23A0;
            }
            c.V0 = 0x8;
            a.WriteU8(c.S0 + 0x1F, 0);
            a.WriteU16(c.S0 + 0x32, (ushort)c.V0);
            a.WriteU8(c.S0 + 0x2B, 0);
            l_801D23A0:
            c.RA = a.ReadU32(c.SP + 0x14);
            c.S0 = a.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }

    }
}
