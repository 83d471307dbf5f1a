using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te2 {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D84C8(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.S2 = (uint)0x80180000;
            c.S2 = c.S2 + 9844;
            // S1 must hold the base entity on entry; it is used but never loaded here. The
            // halfword index list ends at its first zero, so index 0 is never processed and an
            // empty list skips the loop.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0);
            c.V1 = a.ReadU16(c.S2 + 0);
            if (c.V0 == 0) {
                c.A0 = 24;
            } else {
                c.A0 = 24;
                c.V0 = c.V1 << 16;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Builds index * 188, the byte stride between entities: ((i*2 + i)*16 - i)*4.
                    // Index 3 gives offset 564. The index is sign-extended, so a negative index
                    // lands before S1.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.S0 = c.S1 + c.V1;
                    c.S2 = c.S2 + 2;
                    a.WriteU16(c.S0 + 44, (ushort)(c.A0));
                    a.WriteU16(c.S0 + 46, (ushort)(0));
                    a.WriteU16(c.S0 + 60, (ushort)(0));
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 0);
                    c.V1 = a.ReadU16(c.S2 + 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                } while (true);
                c.V0 = c.V1 << 16;
            }
            c.A0 = a.ReadU16(c.S1 + 46);
            c.V0 = (uint)(0xFFFE0000);
            a.WriteU32(c.S1 + 12, c.V0);
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = (uint)(0x80000000);
            a.WriteU16(c.S1 + 60, (ushort)(0));
            c.A0 = c.A0 + 1;
            // Sets bit 31 of +52 and keeps all the other bits.
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            a.WriteU16(c.S1 + 46, (ushort)(c.A0));
            c.RA = (uint)(0x801D8550);
            func_801C610C(c, m);
            // +12 is read back after func_801C610C, so whatever that call left there gets 12288
            // added. If the call leaves it untouched, -0x20000 becomes -0x1D000.
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = (uint)(0x80040000);
            c.V1 = a.ReadU32(c.V1 - 14252);
            c.V0 = c.V0 + 12288;
            // Only when the low 3 bits of the global word are zero does a sound play, so one value
            // in eight triggers it.
            c.V1 = c.V1 & 0x00000007;
            if (c.V1 != 0) {
                a.WriteU32(c.S1 + 12, c.V0);
            } else {
                a.WriteU32(c.S1 + 12, c.V0);
                c.RA = (uint)(0x801D8574);
                SoTN_te2.Random_te2(c, m);
                // Bit 0 of the Random_te2 result chooses between sound 1623 and sound 1619.
                c.V0 = c.V0 & 0x00000001;
                if (c.V0 != 0) {
                    c.A0 = (uint)(1623);
                    c.RA = (uint)(0x801D8588);
                    SoTN_te2.TE2_PlaySfxPositional(c, m);
                } else {
                    c.A0 = (uint)(1619);
                    c.RA = (uint)(0x801D8598);
                    SoTN_te2.TE2_PlaySfxPositional(c, m);
                }
            }
            // Restores S0-S4 and RA from a 136-byte frame this method never allocates. It depends
            // on that frame having been pushed before entry.
            c.RA = a.ReadU32(c.SP + 132);
            c.S4 = a.ReadU32(c.SP + 128);
            c.S3 = a.ReadU32(c.SP + 124);
            c.S2 = a.ReadU32(c.SP + 120);
            c.S1 = a.ReadU32(c.SP + 116);
            c.S0 = a.ReadU32(c.SP + 112);
            c.SP = c.SP + 136;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D85A0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.S2 = (uint)0x80180000;
            c.S2 = c.S2 + 9844;
            // Same index list and stride as func_801D84C8. S1 must already hold the base entity.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 0);
            c.V1 = a.ReadU16(c.S2 + 0);
            while (c.V0 != 0) {
                Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.V0 = a.ReadU16(c.S1 + 20);
                c.S2 = c.S2 + 2;
                a.WriteU8(c.S0 + 168, (byte)(0));
                // Each listed part is given the base entity's current +20 on every call.
                a.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 0);
                c.V1 = a.ReadU16(c.S2 + 0);
            }
            c.V0 = a.ReadU16(c.S1 + 176);
            c.At = (uint)(0x80070000);
            // +176 and +180 are read zero-extended into 32-bit globals, so a negative halfword is
            // stored as a positive word, for example 0xFFFF becomes 65535.
            a.WriteU32(c.At - 15808, c.V0);
            c.V0 = a.ReadU16(c.S1 + 180);
            c.At = (uint)(0x80070000);
            a.WriteU32(c.At - 15800, c.V0);
            // Restores from a 136-byte frame that this method does not allocate.
            c.RA = a.ReadU32(c.SP + 132);
            c.S4 = a.ReadU32(c.SP + 128);
            c.S3 = a.ReadU32(c.SP + 124);
            c.S2 = a.ReadU32(c.SP + 120);
            c.S1 = a.ReadU32(c.SP + 116);
            c.S0 = a.ReadU32(c.SP + 112);
            c.SP = c.SP + 136;
        }

#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        /// <summary>
        /// Per-frame handler for the entity passed in A0, which is kept in S2. Halfword +44 selects
        /// one of 25 table entries. Values of 25 and above fall through to the register restore and
        /// do nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityGurkhaWeapon(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 25 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = (uint)(0x801C0000);
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 4992);
                uint jtgt = (c.V0);
                // The cases are the table's target addresses. Any target not handled inline goes
                // through the dispatcher.
                switch (jtgt) {
                    case 0x801D8670:
                        c.A0 = (uint)(0x80180000);
                        c.A0 = c.A0 + 2716;
                        c.RA = (uint)(0x801D8680);
                        SoTN_te2.TE2_InitializeEntity(c, m);
                        c.V0 = a.ReadU8(c.S2 + 25);
                        c.V1 = (uint)(8);
                        a.WriteU8(c.S2 + 70, (byte)(c.V1));
                        a.WriteU8(c.S2 + 71, (byte)(c.V1));
                        c.V0 = c.V0 | 0x00000004;
                        a.WriteU8(c.S2 + 25, (byte)(c.V0));
                        break;
                    case 0x801D869C:
                        c.V0 = a.ReadU16(c.S2 + 156);
                        c.S0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        a.WriteU16(c.S2 + 30, (ushort)(c.V0));
                        c.RA = (uint)(0x801D86B8);
                        // rsin and rcos use 4096 as a full turn and 4096 as 1.0.
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        // The logical shift is harmless because only the low 16 bits are stored. A
                        // sine of -4096 gives 0x00FFFFF0, which is stored as 0xFFF0 (-16). An
                        // angle of 1024 gives 4096 >> 8 = 16.
                        c.V0 = c.V0 >> 8;
                        a.WriteU16(c.S2 + 16, (ushort)(c.V0));
                        c.RA = (uint)(0x801D86C8);
                        SoTN_main.rcos(c, m);
                        // Computes -(cos*16) >> 12, which is -cos/256 rounded down. A cosine of
                        // 4096 gives -16.
                        c.V0 = c.V0 << 4;
                        c.V0 = (uint)(0 - c.V0);
                        c.V1 = a.ReadU8(c.S2 + 140);
                        c.V0 = (uint)((int)c.V0 >> 12);
                        // The entity stays in this step, re-aiming from +156 every frame, until
                        // byte +140 becomes nonzero.
                        if (c.V1 == 0) {
                            a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                        } else {
                            a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                            c.V0 = a.ReadU16(c.S2 + 44);
                            c.V0 = c.V0 + 1;
                            a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        }
                        break;
                    case 0x801D86F4:
                    case 0x801D871C:
                        if (jtgt == 0x801D86F4) {
                            c.V0 = a.ReadU16(c.S2 + 20);
                            // Runs on entry only. A nonzero +20 starts at +0x80000 and is then
                            // reduced each frame; zero starts at -0x80000 and is increased.
                            if (c.V0 != 0) {
                                c.V0 = (uint)(0x00080000);
                            } else {
                                c.V0 = (uint)(0x00080000);
                                c.V0 = (uint)(0xFFF80000);
                            }
                            a.WriteU32(c.S2 + 8, c.V0);
                            c.V0 = a.ReadU16(c.S2 + 44);
                            c.V0 = c.V0 + 1;
                            a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        }
                        c.RA = (uint)(0x801D8724);
                        func_801C610C(c, m);
                        c.V1 = a.ReadU16(c.S2 + 30);
                        // Turns 256 per frame, so a full 4096 turn takes 16 frames. The stored
                        // halfword wraps.
                        c.V1 = c.V1 - 256;
                        a.WriteU16(c.S2 + 30, (ushort)(c.V1));
                        c.S0 = (uint)(short)a.ReadU16(c.S2 + 30);
                        c.V0 = (uint)(0xFFFFFF40);
                        // -192 (stored as 0xFF40) is the per-frame turn read back from +166 during
                        // the scatter step.
                        a.WriteU16(c.S2 + 166, (ushort)(c.V0));
                        // +156 tracks +30, so the aim step resumes from the angle the swing left.
                        a.WriteU16(c.S2 + 156, (ushort)(c.V1));
                        c.A0 = c.S0;
                        c.RA = (uint)(0x801D874C);
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 >> 8;
                        a.WriteU16(c.S2 + 16, (ushort)(c.V0));
                        c.RA = (uint)(0x801D875C);
                        SoTN_main.rcos(c, m);
                        c.V0 = c.V0 << 4;
                        c.V0 = (uint)(0 - c.V0);
                        c.V1 = a.ReadU16(c.S2 + 20);
                        c.V0 = (uint)((int)c.V0 >> 12);
                        if (c.V1 == 0) {
                            a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                            c.V0 = a.ReadU32(c.S2 + 8);
                            c.V0 = c.V0 + 16384;
                        } else {
                            a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                            c.V0 = a.ReadU32(c.S2 + 8);
                            c.V0 = c.V0 - 16384;
                        }
                        a.WriteU32(c.S2 + 8, c.V0);
                        c.V0 = (uint)(0x80040000);
                        c.V0 = a.ReadU32(c.V0 + -14252);
                        c.V0 = c.V0 & 0x0000000F;
                        // Plays sound 1575 only when the low 4 bits of the global word are zero,
                        // which is one value in sixteen.
                        if (c.V0 == 0) {
                            c.A0 = (uint)(1575);
                            c.RA = (uint)(0x801D87B0);
                            SoTN_te2.TE2_PlaySfxPositional(c, m);
                        }
                        // This test cannot match on the entry frame, because +8 is moved by 0x4000
                        // away from ±0x80000 before it is checked.
                        c.V0 = a.ReadU32(c.S2 + 8);
                        c.V1 = (uint)(0x00080000);
                        if ((int)c.V0 < 0) {
                            c.V0 = (uint)(0 - c.V0);
                        }
                        // Equality, not a bound, ends the swing. The per-frame change of 0x4000
                        // divides 0x80000 exactly, so starting from -0x80000 the value reaches
                        // +0x80000 after 64 frames, or the reverse when +20 is nonzero. A change
                        // that did not divide 0x80000 would never match, and the swing would not
                        // end.
                        if (c.V0 != c.V1) {
                            c.V0 = (uint)(1);
                        } else {
                            c.V0 = (uint)(1);
                            // Clears +140 and returns to step 1, which re-aims until +140 is set
                            // again.
                            a.WriteU8(c.S2 + 140, (byte)(0));
                            a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                        }
                        break;
                    case 0x801D87D8:
                        c.V1 = a.ReadU16(c.S2 + 46);
                        // Substep +46 equal to 0 launches a piece and 1 flies it. Any other value
                        // does nothing.
                        if (c.V1 == 0) {
                            c.V0 = (uint)(1);
                            c.RA = (uint)(0x801D8800);
                            SoTN_te2.Random_te2(c, m);
                            // Speed ranges from 16 to 47.
                            c.S1 = c.V0 & 0x0000001F;
                            c.S1 = c.S1 + 16;
                            c.RA = (uint)(0x801D880C);
                            SoTN_te2.Random_te2(c, m);
                            // The angle is 2304 + 6*r, truncated to a signed halfword. 2304 is
                            // 9/16 of a turn.
                            c.S0 = c.V0 << 1;
                            c.S0 = c.S0 + c.V0;
                            c.S0 = c.S0 << 1;
                            c.S0 = c.S0 + 2304;
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = (uint)(0x801D882C);
                            SoTN_main.rcos(c, m);
                            long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
                            c.LO = (uint)cosProduct;
                            c.HI = (uint)(cosProduct >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            // Adding the sign bit before the arithmetic shift halves toward zero:
                            // -7 gives -3, not -4.
                            c.V1 = c.V0 >> 31;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            a.WriteU32(c.S2 + 8, c.V0);
                            c.RA = (uint)(0x801D884C);
                            SoTN_main.rsin(c, m);
                            // +12 takes the full product while +8 was halved, so the vertical
                            // scale is double the horizontal scale for the same speed.
                            long sinProduct = (long)(int)c.S1 * (long)(int)c.V0;
                            c.LO = (uint)sinProduct;
                            c.HI = (uint)(sinProduct >> 32);
                            c.V0 = c.LO;
                            a.WriteU32(c.S2 + 12, c.V0);
                            c.RA = (uint)(0x801D885C);
                            SoTN_te2.Random_te2(c, m);
                            c.V0 = c.V0 & 0x0000001F;
                            c.A0 = a.ReadU16(c.S2 + 46);
                            // Lifetime in flying frames ranges from 32 to 63.
                            c.V0 = c.V0 + 32;
                            a.WriteU16(c.S2 + 128, (ushort)(c.V0));
                            c.V0 = a.ReadU32(c.S2 + 52);
                            c.V1 = (uint)(0x80000000);
                            a.WriteU16(c.S2 + 60, (ushort)(0));
                            c.A0 = c.A0 + 1;
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S2 + 52, c.V0);
                            a.WriteU16(c.S2 + 46, (ushort)(c.A0));
                        } else {
                            c.V0 = (uint)(1);
                            if (c.V1 == c.V0) {
                                c.RA = (uint)(0x801D8894);
                                func_801C610C(c, m);
                                c.V0 = a.ReadU32(c.S2 + 12);
                                c.V1 = a.ReadU16(c.S2 + 30);
                                c.A0 = a.ReadU16(c.S2 + 166);
                                // +12 grows by 8192 on every flying frame.
                                c.V0 = c.V0 + 8192;
                                a.WriteU32(c.S2 + 12, c.V0);
                                c.V0 = a.ReadU16(c.S2 + 128);
                                // Spins by +166 each frame, which is -192 when set by the swing
                                // step.
                                c.V1 = c.V1 + c.A0;
                                a.WriteU16(c.S2 + 30, (ushort)(c.V1));
                                c.V0 = c.V0 - 1;
                                a.WriteU16(c.S2 + 128, (ushort)(c.V0));
                                // Only the low 16 bits of the decremented counter are tested.
                                // Starting from 32-63 it reaches zero after that many frames.
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0) {
                                    // On expiry the entity returns to step 0 with +40 replaced and
                                    // +48 and byte +25 cleared.
                                    c.V0 = (uint)(0x801D0000);
                                    c.V0 = c.V0 - 32204;
                                    a.WriteU16(c.S2 + 44, (ushort)(0));
                                    a.WriteU32(c.S2 + 40, c.V0);
                                    a.WriteU16(c.S2 + 48, (ushort)(0));
                                    a.WriteU8(c.S2 + 25, (byte)(0));
                                }
                            }
                        }
                        break;
                    case 0x801D88E0:
                        break;
                    case 0x801D8D10:
                    case 0x801D8D38:
                        if (jtgt == 0x801D8D10) {
                            c.A0 = (uint)(0x80180000);
                            c.A0 = c.A0 + 2728;
                            c.RA = (uint)(0x801D8D20);
                            SoTN_te2.TE2_InitializeEntity(c, m);
                            c.V1 = a.ReadU16(c.S2 + 48);
                            c.V0 = (uint)(6);
                            a.WriteU16(c.S2 + 86, (ushort)(0));
                            a.WriteU8(c.S2 + 70, (byte)(c.V0));
                            a.WriteU8(c.S2 + 71, (byte)(c.V0));
                            // On entry, +20 starts as a copy of +48.
                            a.WriteU16(c.S2 + 20, (ushort)(c.V1));
                        }
                        c.A0 = (uint)(0x80180000);
                        c.A0 = c.A0 + 10940;
                        c.RA = (uint)(0x801D8D48);
                        Dispatcher.Call(c, m, 0x801C61AC);
                        c.V0 = c.V0 & 0x00000001;
                        // While bit 0 of the call's result is clear, the entity stays in this
                        // step.
                        if (c.V0 == 0) {
                            // Every exit from this block leaves through func_801D9A28 and skips
                            // the register restore at the end of this method.
                            SoTN_te2.func_801D9A28(c, m);
                            return;
                        }
                        c.RA = (uint)(0x801D8D5C);
                        SoTN_te2.TE2_GetSideToPlayer(c, m);
                        c.V0 = c.V0 & 0x00000001;
                        c.V1 = a.ReadU16(c.S2 + 44);
                        // +20 becomes the inverse of bit 0 of TE2_GetSideToPlayer's result.
                        c.V0 = c.V0 ^ 0x00000001;
                        a.WriteU16(c.S2 + 20, (ushort)(c.V0));
                        c.V1 = c.V1 + 1;
                        a.WriteU16(c.S2 + 44, (ushort)(c.V1));
                        SoTN_te2.func_801D9A28(c, m);
                        return;
                    case 0x801D8D78:
                    case 0x801D8E9C:
                        if (jtgt == 0x801D8D78) {
                            c.S4 = (uint)(0x80180000);
                            c.S4 = c.S4 + 10956;
                            // Reads 10-byte records: +0 is the part index (0 ends the list), +2
                            // the index whose entity goes into the part's +160, +4 is copied to
                            // +158, +6 plus 512 goes to +48, and +8 is added to the owner's +36.
                            // S1 runs 8 bytes ahead of S4, so S1-6, S1-4, S1-2 and S1+0 are fields
                            // +2, +4, +6 and +8.
                            c.V0 = (uint)(short)a.ReadU16(c.S4 + 0);
                            c.V1 = a.ReadU16(c.S4 + 0);
                            if (c.V0 == 0) {
                                c.S3 = c.S2;
                            } else {
                                c.S3 = c.S2;
                                c.S1 = c.S4 + 8;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.V1 = c.V1 << 16;
                                    c.V1 = (uint)((int)c.V1 >> 16);
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 4;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.S0 = c.S2 + c.V0;
                                    c.A0 = (uint)(50);
                                    c.A1 = c.S0;
                                    c.RA = (uint)(0x801D8DC0);
                                    SoTN_te2.TE2_CreateEntityFromCurrentEntity(c, m);
                                    c.V0 = a.ReadU16(c.S1 + -4);
                                    a.WriteU16(c.S0 + 158, (ushort)(c.V0));
                                    c.V1 = (uint)(short)a.ReadU16(c.S1 + -6);
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 4;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.V0 = c.S2 + c.V0;
                                    a.WriteU32(c.S0 + 160, c.V0);
                                    c.V0 = a.ReadU16(c.S1 + -2);
                                    c.V0 = c.V0 + 512;
                                    a.WriteU16(c.S0 + 48, (ushort)(c.V0));
                                    c.V0 = a.ReadU16(c.S2 + 36);
                                    c.V1 = a.ReadU16(c.S1 + 0);
                                    c.S4 = c.S4 + 10;
                                    // Each part's +96 points to the part created before it, or to
                                    // the owner for the first. +92 points to the owner. S3 carries
                                    // the chain forward.
                                    a.WriteU32(c.S0 + 96, c.S3);
                                    c.S3 = c.S0;
                                    a.WriteU32(c.S3 + 92, c.S2);
                                    c.V0 = c.V0 + c.V1;
                                    a.WriteU16(c.S3 + 36, (ushort)(c.V0));
                                    c.V0 = (uint)(short)a.ReadU16(c.S4 + 0);
                                    c.V1 = a.ReadU16(c.S4 + 0);
                                    if (c.V0 == 0) {
                                        break;
                                    }
                                    c.S1 = c.S1 + 10;
                                } while (true);
                                c.S1 = c.S1 + 10;
                            }
                            c.A0 = (uint)(55);
                            // Creates two type-55 entities at slots 15 and 16 (2820 = 15*188, 3008
                            // = 16*188). Slot 15 links to slot 5 (940) and slot 16 to slot 8
                            // (1504). Both get +158 = 12 and +48 = 19. Their +36 is the owner's
                            // +36 plus 3 and minus 4 respectively.
                            c.A1 = c.S2 + 2820;
                            // The owner's +96 gets the last part created, or the owner itself when
                            // the list is empty. Its +92 is cleared.
                            a.WriteU32(c.S2 + 96, c.S3);
                            a.WriteU32(c.S2 + 92, (uint)(0));
                            c.RA = (uint)(0x801D8E44);
                            SoTN_te2.TE2_CreateEntityFromCurrentEntity(c, m);
                            // A0 and A1 for the second create are loaded before slot 15's fields
                            // are written. S1 = 12 and S0 = 19 are reused for both slots.
                            c.A0 = (uint)(55);
                            c.A1 = c.S2 + 3008;
                            c.S1 = (uint)(12);
                            c.V0 = c.S2 + 940;
                            a.WriteU32(c.S2 + 2980, c.V0);
                            c.V0 = a.ReadU16(c.S2 + 36);
                            c.S0 = (uint)(19);
                            a.WriteU16(c.S2 + 2978, (ushort)(c.S1));
                            a.WriteU16(c.S2 + 2868, (ushort)(c.S0));
                            c.V0 = c.V0 + 3;
                            a.WriteU16(c.S2 + 2856, (ushort)(c.V0));
                            c.RA = (uint)(0x801D8E74);
                            SoTN_te2.TE2_CreateEntityFromCurrentEntity(c, m);
                            c.V1 = a.ReadU16(c.S2 + 44);
                            c.V0 = c.S2 + 1504;
                            a.WriteU32(c.S2 + 3168, c.V0);
                            c.V0 = a.ReadU16(c.S2 + 36);
                            a.WriteU16(c.S2 + 3166, (ushort)(c.S1));
                            a.WriteU16(c.S2 + 3056, (ushort)(c.S0));
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 - 4;
                            a.WriteU16(c.S2 + 3044, (ushort)(c.V0));
                            a.WriteU16(c.S2 + 44, (ushort)(c.V1));
                        }
                        c.RA = (uint)(0x801D8EA4);
                        func_801D6124(c, m);
                        c.A0 = (uint)(5);
                        c.RA = (uint)(0x801D8EAC);
                        func_801D60E4(c, m);
                        c.S1 = (uint)(0x80180000);
                        c.S1 = c.S1 + 11296;
                        // Byte +132 selects between two lists, using the second when it is 1. It
                        // is toggled below once the +136 check passes, so the lists alternate.
                        c.V1 = a.ReadU8(c.S2 + 132);
                        c.V0 = (uint)(1);
                        if (c.V1 == c.V0) {
                            c.S1 = (uint)(0x80180000);
                            c.S1 = c.S1 + 11272;
                        }
                        c.A0 = c.S1;
                        c.A1 = (uint)(0x80180000);
                        c.A1 = c.A1 + 11480;
                        c.A2 = (uint)(0);
                        c.RA = (uint)(0x801D8EE0);
                        Dispatcher.Call(c, m, 0x801D5E18);
                        c.A0 = c.S1;
                        c.RA = (uint)(0x801D8EE8);
                        func_801D5D0C(c, m);
                        c.A0 = c.S1;
                        c.RA = (uint)(0x801D8EF0);
                        func_801D88FC(c, m);
                        c.RA = (uint)(0x801D8EF8);
                        func_801D8A3C(c, m);
                        c.A0 = (uint)(0x80180000);
                        c.A0 = c.A0 + 11116;
                        c.RA = (uint)(0x801D8F08);
                        TE2_polarPlacePartsList(c, m);
                        c.V0 = a.ReadU16(c.S2 + 176);
                        // When +176 is below 2, the method stops after placing the parts.
                        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = (uint)(9);
                            SoTN_te2.func_801D9A28(c, m);
                            return;
                        }
                        c.V0 = (uint)(9);
                        // The 9 is kept in a stack slot across func_801D5F48 and read back to add
                        // to the entity's +6.
                        a.WriteU32(c.SP + 40, c.V0);
                        // Entry 3 of the selected list names the entity that the next calls work
                        // on.
                        c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
                        c.A1 = c.SP + 16;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = c.S0;
                        c.RA = (uint)(0x801D8F48);
                        func_801D5F48(c, m);
                        c.V0 = a.ReadU16(c.S0 + 136);
                        // A zero +136 on that entity ends the step here for this frame.
                        if (c.V0 == 0) {
                            SoTN_te2.func_801D9A28(c, m);
                            return;
                        }
                        c.V0 = a.ReadU16(c.S0 + 6);
                        c.V1 = a.ReadU16(c.SP + 40);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        c.V0 = a.ReadU8(c.S2 + 132);
                        c.V0 = c.V0 ^ 0x00000001;
                        a.WriteU8(c.S2 + 132, (byte)(c.V0));
                        c.RA = (uint)(0x801D8F80);
                        func_801D6124(c, m);
                        c.A1 = a.ReadU16(c.S2 + 20);
                        c.A0 = c.S0;
                        c.RA = (uint)(0x801D8F8C);
                        func_801D601C(c, m);
                        c.A0 = c.S0;
                        a.WriteU16(c.S2 + 136, (ushort)(c.V0));
                        c.RA = (uint)(0x801D8F98);
                        func_801D8A74(c, m);
                        // A zero result from func_801D8A74 skips the call. Otherwise the result is
                        // passed to func_801D60E4.
                        if (c.V0 == 0) {
                            SoTN_te2.func_801D9A28(c, m);
                            return;
                        }
                        c.A0 = c.V0;
                        c.RA = (uint)(0x801D9764);
                        func_801D60E4(c, m);
                        SoTN_te2.func_801D9A28(c, m);
                        return;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
#endif

        /// <summary>
        /// Places the parts named by the list in A0, using the base held in the global word and the
        /// same 188 stride. Entries 0 to 3 are always used with no terminator check, so a zero
        /// there names the base entity itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D88FC(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48;
            a.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40, c.RA);
            a.WriteU32(c.SP + 36, c.S1);
            // Entry 1 is handled before entry 0, then fixed slot 18 (3384 = 18*188), all through
            // func_801D5818. Entries 2 and 3 go through TE2_polarPlacePart.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)(0x80070000);
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = (uint)(0x801D893C);
            func_801D5818(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)(0x80070000);
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = (uint)(0x801D8968);
            func_801D5818(c, m);
            c.A0 = (uint)(0x80070000);
            c.A0 = a.ReadU32(c.A0 - 15764);
            c.A0 = c.A0 + 3384;
            c.RA = (uint)(0x801D8978);
            func_801D5818(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 4);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)(0x80070000);
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = (uint)(0x801D89A4);
            SoTN_te2.TE2_polarPlacePart(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.S0 = c.S0 + 8;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)(0x80070000);
            c.V0 = a.ReadU32(c.V0 - 15764);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = (uint)(0x801D89D0);
            SoTN_te2.TE2_polarPlacePart(c, m);
            // From entry 4 onward, a zero ends the list and 255 is skipped but still advances to
            // the next entry.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.V1 = a.ReadU16(c.S0 + 0);
            if (c.V0 == 0) {
                c.S1 = (uint)(255);
            } else {
                c.S1 = (uint)(255);
                c.V0 = c.V1 << 16;
                do {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.S1) {
                        c.S0 = c.S0 + 2;
                    } else {
                        c.S0 = c.S0 + 2;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.V0 = (uint)(0x80070000);
                        c.V0 = a.ReadU32(c.V0 - 15764);
                        c.A0 = c.A0 << 2;
                        c.A0 = c.A0 + c.V0;
                        c.RA = (uint)(0x801D8A14);
                        SoTN_te2.TE2_polarPlacePart(c, m);
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 0);
                    c.V1 = a.ReadU16(c.S0 + 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                } while (true);
                c.V0 = c.V1 << 16;
            }
            c.RA = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Slots 15 and 16 of the base in the global word each take the +156 of the entity their
        /// +160 points to, minus 1536. For example, 2048 gives 512 and 1000 wraps to -536. This
        /// matches the slots set up by TE2_EntityGurkhaWeapon only when that base is the same
        /// entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D8A3C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V1 = (uint)(0x80070000);
            c.V1 = a.ReadU32(c.V1 - 15764);
            c.A0 = a.ReadU32(c.V1 + 2980);
            c.V0 = a.ReadU16(c.A0 + 156);
            c.A0 = a.ReadU32(c.V1 + 3168);
            c.V0 = c.V0 - 1536;
            a.WriteU16(c.V1 + 2976, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.A0 + 156);
            c.V0 = c.V0 - 1536;
            a.WriteU16(c.V1 + 3164, (ushort)(c.V0));
        }
    }
}
