/*
 * Four routines that work on entity records in emulated memory. Each record is passed as a pointer
 * in A0 and kept in S0, and each routine keeps saved registers on the emulated stack, restoring
 * them at one shared exit. Two routines are update routines: a step at +44 and a sub-step at +46
 * drive them, and they spawn, link and destroy entities through the RNO4_ helpers.
 * RNO4_StepTowards moves a signed halfword toward a target. func_801D5DC8 runs a randomized
 * fixed-point motion keyed on byte +31.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno4 {
        
        /// <summary>
        /// func_801D58FC reads the record 188 bytes below its own (kept in S1) and copies that
        /// record's +2 and +6 into its own on every call. The step at +44 selects init (0), animate
        /// (1) or the sub-step machine (2); any other step only returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D58FC(CpuContext c, IMemory m) {
            // A 32-byte frame holds S0, S1 and RA at +16, +20 and +24; they are restored at L4,
            // which every path reaches.
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            c.V0 = m.ReadU32(c.S0 + 52);
            c.V0 = c.V0 & 256;
            // If bit 256 of word +52 is set and the step is below 2, the routine first resets +108
            // to 128, clears +60, sets +130 to 128, sets bit 8 of byte +25 and calls func_801CE23C
            // with A0 = 2.
            if (c.V0 == 0) {
                c.S1 = c.S0 - 188;
            } else {
                c.S1 = c.S0 - 188;
                c.V0 = m.ReadU16(c.S0 + 44);
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.V0 = 128;
                    m.WriteU8(c.S0 + 108, unchecked((byte)(c.V0 & 0xFF)));
                    c.V0 = m.ReadU8(c.S0 + 25);
                    c.V1 = 128;
                    m.WriteU16(c.S0 + 60, unchecked((UInt16)((0) & 0xFFFF)));
                    m.WriteU16(c.S0 + 130, unchecked((UInt16)((c.V1) & 0xFFFF)));
                    c.V0 = c.V0 | 8;
                    m.WriteU8(c.S0 + 25, unchecked((byte)(c.V0 & 0xFF)));
                    c.RA = 2149407068;
                    func_801CE23C(c, m);
                }
            }
            // The offset added to +6 comes from a halfword table indexed by the signed halfword at
            // S0-102, doubled because entries are 2 bytes; index 3 reads table base + 9008 + 6.
            c.A0 = m.ReadU16(c.S0 - 186);
            c.V0 = (uint)((Int16)m.ReadU16(c.S0 - 102));
            c.V1 = m.ReadU16(c.S0 - 182);
            c.V0 = c.V0 << 1;
            m.WriteU16(c.S0 + 2, unchecked((UInt16)((c.A0) & 0xFFFF)));
            m.WriteU16(c.S0 + 6, unchecked((UInt16)((c.V1) & 0xFFFF)));
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU16(c.At + 9008);
            c.V1 = c.V1 + c.V0;
            m.WriteU16(c.S0 + 6, unchecked((UInt16)((c.V1) & 0xFFFF)));
            // Step 1 goes straight to the animation call. Step 0, the only value below 2 that is
            // not 1, initializes from the descriptor at base + 2888 and then animates in the same
            // call. Step 2 jumps to L0.
            c.V1 = m.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((Int32)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((Int32)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L4;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L4;
                    }
                    goto L0;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2888;
                c.RA = 2149407192;
                RNO4_InitializeEntity(c, m);
                c.V0 = 6;
                m.WriteU8(c.S0 + 70, unchecked((byte)(c.V0 & 0xFF)));
                c.V0 = 11;
                m.WriteU8(c.S0 + 71, unchecked((byte)(c.V0 & 0xFF)));
                c.V0 = 1;
                m.WriteU16(c.S0 + 16, unchecked((UInt16)((c.V0) & 0xFFFF)));
                // Truncated to a halfword this stores 0xFFFB, which is -5 when read as signed.
                c.V0 = 4294967291;
                m.WriteU16(c.S0 + 18, unchecked((UInt16)((c.V0) & 0xFFFF)));
                m.WriteU32(c.S0 + 96, c.S1);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8972;
            c.A1 = c.S0;
            c.RA = 2149407244;
            RNO4_AnimateEntity(c, m);
            goto L4;
        L0:
            c.V0 = 2147745792;
            c.V0 = m.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0) {
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149407292;
                RNO4_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 2;
                } else {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149407316;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = 17;
                    m.WriteU16(c.S1 + 48, unchecked((UInt16)((c.V0) & 0xFFFF)));
                }
            }
            c.V1 = m.ReadU16(c.S0 + 46);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((Int32)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((Int32)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L4;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L1;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L4;
                    }
                    goto L3;
                }
                c.A0 = 2148007936;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149407408;
                RNO4_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0) {
                    c.A0 = 61;
                } else {
                    c.A0 = 61;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149407432;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = 2;
                    m.WriteU16(c.S1 + 48, unchecked((UInt16)((c.V0) & 0xFFFF)));
                    // Parent and child each store the other's address at +140, so sub-step 1 can
                    // destroy the child later. When allocation fails, +140 is cleared so that
                    // destroy is skipped.
                    m.WriteU32(c.S0 + 140, c.S1);
                    m.WriteU32(c.S1 + 140, c.S0);
                    goto L2;
                }
                m.WriteU32(c.S0 + 140, 0);
                goto L2;
            }
            // Subtracts 4 from byte +108 by adding 252 with byte wraparound. From 128 it reaches 0
            // after 32 calls, and only then does the rest of this block run.
            c.V0 = m.ReadU8(c.S0 + 108);
            c.V0 = c.V0 + 252;
            m.WriteU8(c.S0 + 108, unchecked((byte)(c.V0 & 0xFF)));
            c.V0 = m.ReadU8(c.S0 + 108);
            if (c.V0 != 0) {
                c.V0 = 128;
                goto L4;
            }
            c.V0 = 128;
            m.WriteU8(c.S0 + 108, unchecked((byte)(c.V0 & 0xFF)));
            c.V0 = 33316;
            m.WriteU16(c.S0 + 22, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = 256;
            m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = m.ReadU8(c.S0 + 25);
            // A0 takes the child from +140, so DestroyEntity_rno4 below destroys the child, not
            // this entity. Byte +25 is written on both paths before the null test.
            c.A0 = m.ReadU32(c.S0 + 140);
            m.WriteU8(c.S0 + 24, unchecked((byte)((0) & 0xFF)));
            m.WriteU16(c.S0 + 82, unchecked((UInt16)((0) & 0xFFFF)));
            m.WriteU16(c.S0 + 80, unchecked((UInt16)((0) & 0xFFFF)));
            c.V0 = c.V0 | 2;
            if (c.A0 == 0) {
                m.WriteU8(c.S0 + 25, unchecked((byte)(c.V0 & 0xFF)));
                goto L2;
            }
            m.WriteU8(c.S0 + 25, unchecked((byte)(c.V0 & 0xFF)));
            c.RA = 2149407552;
            DestroyEntity_rno4(c, m);
            goto L2;
        L1:
            c.V0 = m.ReadU16(c.S0 + 28);
            c.V0 = c.V0 - 4;
            m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = m.ReadU32(c.S0 + 4);
            c.V1 = (uint)((Int16)m.ReadU16(c.S0 + 28));
            c.V0 = unchecked(c.V0 + 12288);
            c.V1 = (uint)((Int32)c.V1 < 32 ? 1 : 0);
            if (c.V1 == 0) {
                m.WriteU32(c.S0 + 4, c.V0);
                goto L4;
            }
            m.WriteU32(c.S0 + 4, c.V0);
        // Common advance of sub-step +46 by one, shared by the spawn, countdown and shrink paths.
        L2:
            c.V0 = m.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            m.WriteU16(c.S0 + 46, unchecked((UInt16)((c.V0) & 0xFFFF)));
            goto L4;
        L3:
            c.A0 = c.S0;
            c.RA = 2149407628;
            DestroyEntity_rno4(c, m);
        L4:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }


        /// <summary>
        /// func_801D5BA4: step 0 initializes from descriptor base + 2900 and returns. Step 1 moves
        /// along the angle at +132 at the speed in +136 and runs a two-phase change on +26, +28 and
        /// +108. S1 keeps the step value, which is compared again later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D5BA4(CpuContext c, IMemory m) {
            c.SP = c.SP - 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            c.S1 = m.ReadU16(c.S0 + 44);
            if (c.S1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.S1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2900;
            c.RA = 2149407720;
            RNO4_InitializeEntity(c, m);
            c.V0 = 80;
            m.WriteU8(c.S0 + 24, unchecked((byte)(c.V0 & 0xFF)));
            c.V0 = 64;
            m.WriteU8(c.S0 + 108, unchecked((byte)(c.V0 & 0xFF)));
            c.V0 = 16;
            m.WriteU16(c.S0 + 26, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = m.ReadU8(c.S0 + 25);
            c.V1 = 64;
            m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V1) & 0xFFFF)));
            c.V0 = c.V0 | 15;
            m.WriteU8(c.S0 + 25, unchecked((byte)(c.V0 & 0xFF)));
            // +30 copies the angle halfword +132, and +36 gets a global halfword plus one.
            c.V0 = m.ReadU16(c.S0 + 132);
            c.V1 = 2147942400;
            c.V1 = m.ReadU16(c.V1 + 13308);
            m.WriteU16(c.S0 + 46, unchecked((UInt16)((0) & 0xFFFF)));
            m.WriteU16(c.S0 + 30, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = 48;
            c.V1 = c.V1 + 1;
            m.WriteU8(c.S0 + 136, unchecked((byte)(c.V0 & 0xFF)));
            m.WriteU16(c.S0 + 36, unchecked((UInt16)((c.V1) & 0xFFFF)));
            goto L1;
        L0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8924;
            c.RA = 2149407820;
            RNO4_UnkCollisionFunc2(c, m);
            // Velocity is speed × rsin(angle) into +8 and −rcos(angle) × speed into +12, keeping
            // the low 32 bits of each product.
            c.A0 = (uint)((Int16)m.ReadU16(c.S0 + 132));
            c.RA = 2149407832;
            SoTN_main.rsin(c, m);
            c.V1 = m.ReadU8(c.S0 + 136);
            c.LO = unchecked((uint)(((int) c.V0) * ((int) c.V1)));
            c.HI = (uint)((((long) ((int)c.V0) * (long) ((int)c.V1)) >> 32) & 0xFFFFFFFF);
            c.A0 = (uint)((Int16)m.ReadU16(c.S0 + 132));
            c.V0 = c.LO;
            m.WriteU32(c.S0 + 8, c.V0);
            c.RA = 2149407860;
            SoTN_main.rcos(c, m);
            c.V1 = m.ReadU8(c.S0 + 136);
            c.V0 = 0 - c.V0;
            c.LO = unchecked((uint)(((int) c.V0) * ((int) c.V1)));
            c.HI = (uint)((((long) ((int)c.V0) * (long) ((int)c.V1)) >> 32) & 0xFFFFFFFF);
            // Speed falls by 2 per call while it is 13 or more, after being used this call: 48,
            // 46, …, 14, 12, then it stays at 12. Phase 0 ending sets it to 4, which also stays.
            c.V0 = m.ReadU8(c.S0 + 136);
            c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
            c.V1 = c.LO;
            if (c.V0 != 0) {
                m.WriteU32(c.S0 + 12, c.V1);
            } else {
                m.WriteU32(c.S0 + 12, c.V1);
                c.V0 = m.ReadU8(c.S0 + 136);
                c.V0 = c.V0 + 254;
                m.WriteU8(c.S0 + 136, unchecked((byte)(c.V0 & 0xFF)));
            }
            // Phase 0 grows +26 by 8 and +28 by 16 each call. Starting from 16, +26 equals 256
            // after 30 calls; then +28 is pinned to 256, speed becomes 4, +60 is cleared and the
            // phase advances.
            c.V0 = m.ReadU16(c.S0 + 46);
            if (c.V0 != 0) {
                // S1 is 1 on this path, so this selects phase 1; any other sub-step returns.
                if (c.V0 != c.S1) {
                    goto L1;
                }
            } else {
                c.V0 = m.ReadU16(c.S0 + 26);
                c.V1 = m.ReadU16(c.S0 + 28);
                c.V0 = c.V0 + 8;
                c.V1 = c.V1 + 16;
                m.WriteU16(c.S0 + 26, unchecked((UInt16)((c.V0) & 0xFFFF)));
                m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V1) & 0xFFFF)));
                c.V1 = (uint)((Int16)m.ReadU16(c.S0 + 26));
                c.V0 = 256;
                if (c.V1 != c.V0) {
                    c.V0 = 256;
                    goto L1;
                }
                c.V0 = 256;
                c.V1 = m.ReadU16(c.S0 + 46);
                m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V0) & 0xFFFF)));
                c.V0 = 4;
                m.WriteU8(c.S0 + 136, unchecked((byte)(c.V0 & 0xFF)));
                m.WriteU16(c.S0 + 60, unchecked((UInt16)((0) & 0xFFFF)));
                c.V1 = c.V1 + 1;
                m.WriteU16(c.S0 + 46, unchecked((UInt16)((c.V1) & 0xFFFF)));
                goto L1;
            }
            // Phase 1 grows +26 and +28 by 8 while +108 drops by 2 through byte wraparound. From
            // 64 it hits 0 after 32 calls, and the entity destroys itself.
            c.V0 = m.ReadU16(c.S0 + 26);
            c.V1 = m.ReadU8(c.S0 + 108);
            c.V0 = c.V0 + 8;
            m.WriteU16(c.S0 + 26, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = m.ReadU16(c.S0 + 28);
            c.V1 = c.V1 + 254;
            m.WriteU8(c.S0 + 108, unchecked((byte)(c.V1 & 0xFF)));
            c.V1 = m.ReadU8(c.S0 + 108);
            c.V0 = c.V0 + 8;
            if (c.V1 != 0) {
                m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V0) & 0xFFFF)));
            } else {
                m.WriteU16(c.S0 + 28, unchecked((UInt16)((c.V0) & 0xFFFF)));
                c.A0 = c.S0;
                c.RA = 2149408068;
                DestroyEntity_rno4(c, m);
            }
        L1:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }


        /// <summary>
        /// RNO4_StepTowards moves the signed halfword at A0 toward A1 by at most A2. If the
        /// distance is below A2, it stores A1 and returns V0 = 1; otherwise it steps by A2 and
        /// returns 0. With value 10, target 3 and step 4: distance 7 stores 6 and returns 0; next,
        /// distance 3 stores 3 and returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO4_StepTowards(CpuContext c, IMemory m) {
            c.V1 = (uint)((Int16)m.ReadU16(c.A0));
            c.SP = c.SP - 16;
            c.V0 = c.V1 - c.A1;
            if ((Int32)c.V0 < 0) {
                c.V0 = 0 - c.V0;
            }
            // The comparison is signed and strict, so a distance exactly equal to A2 takes the
            // stepping path. That path lands on the target but returns 0.
            c.V0 = (uint)((Int32)c.V0 < (Int32)c.A2 ? 1 : 0);
            if (c.V0 == 0) {
                c.A3 = c.V1;
            } else {
                c.A3 = c.V1;
                m.WriteU16(c.A0, unchecked((UInt16)((c.A1) & 0xFFFF)));
                c.V0 = 1;
                goto L0;
            }
            // At most one adjustment applies. After subtracting A2 the value is still at least A1,
            // so the re-read test fires only when the value started below the target.
            c.V0 = (uint)((Int32)c.A1 < (Int32)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = unchecked(c.A3 - c.A2);
            } else {
                c.V0 = unchecked(c.A3 - c.A2);
                m.WriteU16(c.A0, unchecked((UInt16)((c.V0) & 0xFFFF)));
            }
            c.V0 = (uint)((Int16)m.ReadU16(c.A0));
            c.V1 = c.V0;
            c.V0 = (uint)((Int32)c.V0 < (Int32)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 + c.A2;
            } else {
                c.V0 = c.V1 + c.A2;
                m.WriteU16(c.A0, unchecked((UInt16)((c.V0) & 0xFFFF)));
            }
            c.V0 = 0;
        L0:
            c.SP = c.SP + 16;
        }


        /// <summary>
        /// func_801D5DC8: state 0 seeds a random velocity and count, then falls into the motion in
        /// the same call. State 1 runs only the motion; other states return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D5DC8(CpuContext c, IMemory m) {
            c.SP = c.SP - 24;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 20, c.RA);
            c.V1 = m.ReadU8(c.S0 + 31);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.RA = 2149408256;
            Random_rno4(c, m);
            // Word +32 gets Random × 8 as velocity, and +44 gets a frame count of 16 to 47 (Random
            // & 31, plus 16).
            c.V0 = c.V0 << 3;
            m.WriteU32(c.S0 + 32, c.V0);
            c.RA = 2149408268;
            Random_rno4(c, m);
            c.V0 = c.V0 & 31;
            c.V0 = c.V0 + 16;
            m.WriteU16(c.S0 + 44, unchecked((UInt16)((c.V0) & 0xFFFF)));
            c.V0 = m.ReadU8(c.S0 + 31);
            c.V1 = 2;
            m.WriteU16(c.S0 + 50, unchecked((UInt16)((c.V1) & 0xFFFF)));
            c.V0 = c.V0 + 1;
            m.WriteU8(c.S0 + 31, unchecked((byte)(c.V0 & 0xFF)));
        L0:
            c.V1 = (uint)((Int16)m.ReadU16(c.S0 + 10));
            c.A0 = (uint)((Int16)m.ReadU16(c.S0 + 22));
            c.V0 = m.ReadU32(c.S0 + 32);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V0 - 4096;
            m.WriteU32(c.S0 + 32, c.V0);
            c.V0 = m.ReadU16(c.S0 + 44);
            c.A0 = (uint)((Int32)c.V1 >> 16);
            m.WriteU16(c.S0 + 10, unchecked((UInt16)((c.A0) & 0xFFFF)));
            m.WriteU16(c.S0 + 22, unchecked((UInt16)((c.V1) & 0xFFFF)));
            c.V0 = c.V0 - 1;
            m.WriteU16(c.S0 + 44, unchecked((UInt16)((c.V0) & 0xFFFF)));
            // The shift tests only the low halfword of the count. At 0 the state returns to 0, so
            // the next call re-seeds, +50 becomes 8 and +43 is cleared.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                m.WriteU8(c.S0 + 31, unchecked((byte)((0) & 0xFF)));
                m.WriteU16(c.S0 + 50, unchecked((UInt16)((c.V0) & 0xFFFF)));
                m.WriteU8(c.S0 + 43, unchecked((byte)((0) & 0xFF)));
            }
        L1:
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
