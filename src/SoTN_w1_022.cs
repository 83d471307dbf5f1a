/*
 * Implements weapon entity routines that share a register-style CPU context and an emulated
 * memory. Arguments arrive in A0–A2 and results leave in V0, while S0, S1 and RA are saved into a
 * frame carved from SP and restored before returning. Entity records are reached by pointer and
 * accessed at fixed byte offsets. The two step handlers use the halfword at +44 as a state counter
 * and advance it one state at a time. Several routines read one global word at 2149056512 − 10224
 * as a selector that picks between two slots, offsets or stat variants. Teardown goes through
 * DestroyEntity_w1_022, and the speed helpers act on whatever entity a global pointer names rather
 * than on an argument.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static class SoTN_w1_022 {
        /// <summary>
        /// Clears the entity record at A0. First, if bit 23 (8388608) of the word at +52 is set, it
        /// calls the routine whose address is stored in a global slot, passing the word at +100 as
        /// A0. It then zeroes 47 consecutive words, bytes 0 through 187. S0 holds the entity across
        /// the call, so the clear still targets the right record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntity_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                // Reserves a 24-byte frame and saves S0 and RA at +16 and +20, because both are
                // overwritten before the optional callback.
                c.SP = c.SP - 24;
                d.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                d.WriteU32(c.SP + 20, c.RA);
                c.V0 = d.ReadU32(c.S0 + 52);
                c.V1 = 8388608;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0) {
                    c.V0 = 2147745792;
                    c.V0 = d.ReadU32(c.V0 - 14412);
                    c.A0 = d.ReadU32(c.S0 + 100);
                    c.RA = 2149046348;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = c.S0;
                c.A1 = 47;
                c.V1 = 0;
                // V1 counts stores: it becomes 1 after the first write and the loop exits when it
                // reaches 47 in A1, so exactly 47 words are cleared.
                while (true) {
                    Interrupts.Poll(c, m);
                    d.WriteU32(c.A0, 0);
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.A0 + 4;
                }
                c.A0 = c.A0 + 4;
                c.RA = d.ReadU32(c.SP + 20);
                c.S0 = d.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            }
        /// <summary>
        /// Uses A0 as an index into a word table (A0 × 4 bytes from its base) to fetch a source
        /// pointer. It copies 384 halfwords from that pointer into one of two 768-byte slots,
        /// chosen by the selector as selector × 3 × 256, so selector 1 gives offset 768. A zero
        /// table entry skips both the copy and the upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void LoadWeaponPalette_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.SP = c.SP - 32;
                c.V1 = 2149056512;
                c.V1 = d.ReadU32(c.V1 - 10224);
                c.A0 = c.A0 << 2;
                d.WriteU32(c.SP + 24, c.RA);
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.A1 = d.ReadU32(c.At - 10232);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 8;
                c.V1 = 2147942400;
                c.V1 = c.V1 - 4660;
                if (c.A1 == 0) {
                    c.V1 = c.V0 + c.V1;
                } else {
                    c.V1 = c.V0 + c.V1;
                    c.A0 = 0;
                    // Copies one halfword per pass; A0 reaches 384 after the last store, so 768
                    // bytes are written and V1 stops on the slot's last entry.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = d.ReadU16(c.A1);
                        c.A1 = c.A1 + 2;
                        c.A0 = c.A0 + 1;
                        d.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V1 = c.V1 + 2;
                    }
                    c.V1 = c.V1 + 2;
                    // Builds four halfwords at SP+16..SP+22 holding 0, 241, 256 and 3, and passes
                    // their address in A0. A1 holds the buffer base, not the slot, and 256 × 3 =
                    // 768 halfwords, the size of both 384-entry slots together.
                    c.V0 = 256;
                    d.WriteU16(c.SP + 20, (ushort)c.V0);
                    c.V0 = 3;
                    d.WriteU16(c.SP + 22, (ushort)c.V0);
                    c.V0 = 241;
                    c.A0 = c.SP + 16;
                    c.A1 = 2147942400;
                    c.A1 = c.A1 - 4660;
                    d.WriteU16(c.SP + 16, 0);
                    d.WriteU16(c.SP + 18, (ushort)c.V0);
                    c.RA = 2149046536;
                    SoTN_main.LoadImage(c, m);
                }
                c.RA = d.ReadU32(c.SP + 24);
                c.SP = c.SP + 32;
            }
        /// <summary>
        /// Stores A0 into a record whose pointer sits in a global slot: at +64 when the selector is
        /// 0, otherwise at +72.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank1_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.V1 = 2147745792;
                c.V1 = d.ReadU32(c.V1 - 14456);
                c.V0 = 2149056512;
                c.V0 = d.ReadU32(c.V0 - 10224);
                if (c.V0 == 0) {
                    c.V1 = c.V1 + 64;
                } else {
                    c.V1 = c.V1 + 64;
                    c.V1 = c.V1 + 8;
                }
                d.WriteU32(c.V1, c.A0);
                return;
            }
        /// <summary>
        /// Same rule as SetSpriteBank1_w1_022 one word later: +68 for selector 0, +76 otherwise, so
        /// the two banks stay 4 bytes apart in either layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpriteBank2_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.V1 = 2147745792;
                c.V1 = d.ReadU32(c.V1 - 14456);
                c.V0 = 2149056512;
                c.V0 = d.ReadU32(c.V0 - 10224);
                if (c.V0 == 0) {
                    c.V1 = c.V1 + 68;
                } else {
                    c.V1 = c.V1 + 68;
                    c.V1 = c.V1 + 8;
                }
                d.WriteU32(c.V1, c.A0);
                return;
            }
        /// <summary>
        /// Works on the entity named by the global pointer, not on an argument. It writes A0's low
        /// byte to +172 and zeroes the halfwords at +80 and +82, the pair the step handlers later
        /// test as one word or as a signed value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponAnimation_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.V0 = 2147942400;
                c.V0 = d.ReadU32(c.V0 - 15432);
                d.WriteU8(c.V0 + 172, (byte)c.A0);
                c.V0 = 2147942400;
                c.V0 = d.ReadU32(c.V0 - 15432);
                d.WriteU16(c.V0 + 82, 0);
                d.WriteU16(c.V0 + 80, 0);
                return;
            }
        /// <summary>
        /// Moves the signed word at +8 of the globally pointed entity toward zero by A0 without
        /// crossing it. For example, 5 with A0 = 3 gives 2, and 2 gives −1, which is replaced by 0.
        /// On the negative side, −5 gives −2 and −2 gives 1, which is clamped to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateX_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.V1 = 2147942400;
                c.V1 = d.ReadU32(c.V1 - 15432);
                c.V0 = d.ReadU32(c.V1 + 8);
                if ((int)c.V0 < 0) {
                    goto L0;
                }
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    d.WriteU32(c.V1 + 8, c.V0);
                    goto LFunctionEnd;
                }
                // The overshoot is stored and immediately replaced, so only the final 0 remains.
                d.WriteU32(c.V1 + 8, c.V0);
                d.WriteU32(c.V1 + 8, 0);
                goto LFunctionEnd;
            L0:
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 > 0) {
                    goto L1;
                }
                d.WriteU32(c.V1 + 8, c.V0);
                goto LFunctionEnd;
            L1:
                d.WriteU32(c.V1 + 8, c.V0);
                d.WriteU32(c.V1 + 8, 0);
            LFunctionEnd:
                return;
            }
        /// <summary>
        /// Same clamp-toward-zero rule as DecelerateX_w1_022, applied to the word at +12 instead of
        /// +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DecelerateY_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.V1 = 2147942400;
                c.V1 = d.ReadU32(c.V1 - 15432);
                c.V0 = d.ReadU32(c.V1 + 12);
                if ((int)c.V0 < 0) {
                    goto L0;
                }
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    d.WriteU32(c.V1 + 12, c.V0);
                    goto LFunctionEnd;
                }
                d.WriteU32(c.V1 + 12, c.V0);
                d.WriteU32(c.V1 + 12, 0);
                goto LFunctionEnd;
            L0:
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 > 0) {
                    goto L1;
                }
                d.WriteU32(c.V1 + 12, c.V0);
                goto LFunctionEnd;
            L1:
                d.WriteU32(c.V1 + 12, c.V0);
                d.WriteU32(c.V1 + 12, 0);
            LFunctionEnd:
                return;
            }
        /// <summary>
        /// Writes A0 to the word at +8 of the globally pointed entity. The value is negated only
        /// when that entity's halfword at +20 equals exactly 1, so 327680 becomes −327680 in that
        /// case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetSpeedX_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.A1 = 2147942400;
                c.A1 = d.ReadU32(c.A1 - 15432);
                c.V1 = d.ReadU16(c.A1 + 20);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L0;
                }
                c.A0 = 0 - c.A0;
            L0:
                d.WriteU32(c.A1 + 8, c.A0);
                return;
            }
        /// <summary>
        /// Chooses by A0. Mode 0 destroys the fixed record at 2147942400 + 16280. Mode 1 destroys
        /// that record only when the halfword flag at 2147942400 + 12136 is nonzero, then clears
        /// the flag. Any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void DestroyEntityWeapon_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.SP = c.SP - 24;
                d.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                d.WriteU32(c.SP + 20, c.RA);
                if (c.S0 != 0) {
                    goto L0;
                }
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149046892;
                DestroyEntity_w1_022(c, m);
            // S0 still holds the mode after the first destroy call, because that call restores S0,
            // so mode 0 never falls into the mode-1 path.
            L0:
                c.V0 = 1;
                if (c.S0 != c.V0) {
                    goto L1;
                }
                c.S0 = 2147942400;
                c.S0 = c.S0 + 12136;
                c.V0 = d.ReadU16(c.S0);
                if (c.V0 == 0) {
                    goto L1;
                }
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149046944;
                DestroyEntity_w1_022(c, m);
                // The flag is cleared only after the destroy call, so a set flag is consumed by
                // exactly one mode-1 call.
                d.WriteU16(c.S0, 0);
            L1:
                c.RA = d.ReadU32(c.SP + 20);
                c.S0 = d.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            	return;
            }
        /// <summary>
        /// Takes an entity in A0 and a mode in A1. It first calls a routine from a global slot with
        /// the selector in A0, a stack buffer at SP+16 in A1 and the signed halfword at entity+174
        /// in A2, then reads fields back from that buffer. Modes 0 and 1 copy seven fields into the
        /// entity and call a second global routine on it, mode 2 copies one field, and other modes
        /// copy none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void SetWeaponProperties_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.SP = c.SP - 88;
                d.WriteU32(c.SP + 72, c.S0);
                c.S0 = c.A0;
                c.A0 = 2149056512;
                c.A0 = d.ReadU32(c.A0 - 10224);
                c.V0 = 2147745792;
                c.V0 = d.ReadU32(c.V0 - 14384);
                d.WriteU32(c.SP + 76, c.S1);
                // Entity and mode move into S0 and S1 so they survive the call; both registers are
                // restored from the frame at exit.
                c.S1 = c.A1;
                d.WriteU32(c.SP + 80, c.RA);
                c.A2 = c.S0 + 174;
                c.A1 = c.SP + 16;
                c.A2 = (uint)(short)d.ReadU16(c.A2);
                c.RA = 2149047020;
                Dispatcher.Call(c, m, c.V0);
                if ((int)c.S1 < 0) {
                    c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                    goto L2;
                }
                // Mode routing: 0 and 1 fall through to the full copy, 2 goes to L1, and values
                // above 2 skip to L2. Negative modes were already sent to L2 above.
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.S1 != c.V0) {
                        goto L2;
                    }
                    goto L1;
                }
                c.V0 = 2;
                // Buffer-to-entity mapping, relative to SP+16: +8→+64, +12→+66, +40→+60, byte
                // +26→+73, +38→+88, +42→+106 and +48→+50.
                c.V0 = d.ReadU16(c.SP + 24);
                d.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = d.ReadU16(c.SP + 28);
                d.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = d.ReadU16(c.SP + 56);
                d.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = d.ReadU8(c.SP + 42);
                d.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = d.ReadU16(c.SP + 54);
                d.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = d.ReadU16(c.SP + 58);
                d.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = d.ReadU16(c.SP + 64);
                d.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = d.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 2149047156;
                Dispatcher.Call(c, m, c.V0);
                goto L2;
            L1:
                c.V0 = d.ReadU16(c.SP + 24);
                d.WriteU16(c.S0 + 64, (ushort)c.V0);
            L2:
                c.V1 = d.ReadU16(c.S0 + 60);
                c.V0 = 4;
                if (c.V1 != c.V0) {
                    c.V0 = 255;
                    goto L3;
                }
                c.V0 = 255;
                d.WriteU16(c.S0 + 64, (ushort)c.V0);
            L3:
                c.RA = d.ReadU32(c.SP + 80);
                c.S1 = d.ReadU32(c.SP + 76);
                c.S0 = d.ReadU32(c.SP + 72);
                c.SP = c.SP + 88;
            }
        /// <summary>
        /// Steps the entity at A0 through a state machine kept in the halfword at +44. Step 0 sets
        /// the entity up and advances, step 1 waits for signed +82 to go negative, and step 2
        /// counts +124 down and destroys the entity at zero. Any other value returns unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponAttack_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.SP = c.SP - 24;
                d.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                d.WriteU32(c.SP + 20, c.RA);
                c.V1 = d.ReadU16(c.S0 + 44);
                c.V0 = 1;
                // The dispatch checks 1 first, then values below 2 (leaving 0), then equality with
                // 2; anything else exits via L1.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L2;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L3;
                }
                if (c.V1 != 0) {
                    goto L1;
                }
                // Calls the routine at a fixed address through the dispatcher with 2149056512 −
                // 12224 as its argument, before any entity field is written.
                c.A0 = 2149056512;
                c.A0 = c.A0 - 12224;
                c.RA = 2149047312;
                Dispatcher.Call(c, m, 2149046552);
                c.V1 = 2149056512;
                c.V1 = d.ReadU32(c.V1 - 10224);
                c.V0 = 4294934544;
                d.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 272;
                d.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 100;
                // Base values are +22 = 272 and +90 = 100 for either selector. A nonzero selector
                // then adds 2 to +84 and +90 and 24 to +22, giving 102 and 296.
                if (c.V1 == 0) {
                    d.WriteU16(c.S0 + 90, (ushort)c.V0);
                } else {
                    d.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = d.ReadU16(c.S0 + 84);
                    c.V1 = d.ReadU16(c.S0 + 90);
                    c.V0 = c.V0 + 2;
                    d.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = d.ReadU16(c.S0 + 22);
                    c.V1 = c.V1 + 2;
                    d.WriteU16(c.S0 + 90, (ushort)c.V1);
                    c.V0 = c.V0 + 24;
                    d.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                c.V0 = 2147942400;
                c.V0 = d.ReadU16(c.V0 + 13308);
                // A0 starts at −32 (4294967264) and becomes 32 when the halfword copied into +20
                // is nonzero. It is then added to +2 while +6 drops by 6, so +2 moves by −32 when
                // +20 is 0 and by +32 otherwise.
                c.A0 = 4294967264;
                c.V0 = c.V0 + 2;
                d.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V1 = 2147942400;
                c.V1 = d.ReadU16(c.V1 + 13292);
                c.V0 = 1310720;
                d.WriteU32(c.S0 + 52, c.V0);
                d.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V1 = d.ReadU16(c.S0 + 20);
                c.V0 = 2149056512;
                c.V0 = c.V0 - 10372;
                if (c.V1 == 0) {
                    d.WriteU32(c.S0 + 76, c.V0);
                } else {
                    d.WriteU32(c.S0 + 76, c.V0);
                    c.A0 = 32;
                }
                c.V0 = d.ReadU16(c.S0 + 6);
                c.V1 = d.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 6;
                c.V1 = c.A0 + c.V1;
                d.WriteU16(c.S0 + 6, (ushort)c.V0);
                d.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.V0 = 2147745792;
                c.V0 = d.ReadU32(c.V0 - 14372);
                c.A0 = 1641;
                c.RA = 2149047492;
                Dispatcher.Call(c, m, c.V0);
                // Mode 1 destroys the fixed record only if its flag is set. Afterwards a global
                // halfword is set to 4 and the step advances to 1.
                c.A0 = 1;
                c.RA = 2149047500;
                DestroyEntityWeapon_w1_022(c, m);
                c.V0 = 4;
                c.At = 2147942400;
                d.WriteU16(c.At + 12052, (ushort)c.V0);
                c.V0 = d.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                d.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L1;
            L2:
                c.V0 = (uint)(short)d.ReadU16(c.S0 + 82);
                if ((int)c.V0 >= 0) {
                    c.V1 = 131072;
                } else {
                    c.V1 = 131072;
                    c.V1 = d.ReadU16(c.S0 + 44);
                    c.V0 = 16;
                    d.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = d.ReadU8(c.S0 + 25);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 128;
                    d.WriteU8(c.S0 + 25, (byte)c.V0);
                    d.WriteU16(c.S0 + 44, (ushort)c.V1);
                    c.V1 = 131072;
                }
                // Reads +80 as one word spanning halfwords +80 and +82 and compares it with 131072
                // | 20 = 131092. Only on a match is the global routine called, with A0 = entity,
                // A2 = 0 and A1 = ((selector + 1) << 12) | 56, which is 4152 for selector 0 and
                // 8248 for selector 1.
                c.V0 = d.ReadU32(c.S0 + 80);
                c.V1 = c.V1 | 20;
                if (c.V0 != c.V1) {
                    c.A0 = c.S0;
                    goto L1;
                }
                c.A0 = c.S0;
                c.A2 = 0;
                c.A1 = 2149056512;
                c.A1 = d.ReadU32(c.A1 - 10224);
                c.V0 = 2147745792;
                c.V0 = d.ReadU32(c.V0 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 56;
                c.RA = 2149047636;
                Dispatcher.Call(c, m, c.V0);
                // A nonzero V0 from that call triggers a call through the slot used with 1641
                // during setup, this time passing 1573.
                if (c.V0 == 0) {
                    goto L1;
                }
                c.V0 = 2147745792;
                c.V0 = d.ReadU32(c.V0 - 14372);
                c.A0 = 1573;
                c.RA = 2149047664;
                Dispatcher.Call(c, m, c.V0);
                goto L1;
            L3:
                c.V0 = d.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                d.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 2149047708;
                    DestroyEntity_w1_022(c, m);
                }
            L1:
                c.RA = d.ReadU32(c.SP + 20);
                c.S0 = d.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            }
        /// <summary>
        /// Drives a second entity that copies its setup from a parent record pointed to by the word
        /// at +140, again stepping on the halfword at +44. Step 0 destroys the entity at once when
        /// the parent's halfword +38 is zero; otherwise it fills the entity in and advances. Step 1
        /// either ends its phase or moves the word at +0 by the word at +8, and step 2 destroys the
        /// entity once signed +82 goes negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170004_w1_022(CpuContext c, IMemory m) {
                PSMemory d = (PSMemory)m;
                c.SP = c.SP - 24;
                d.WriteU32(c.SP + 16, c.S0);
                c.S0 = c.A0;
                d.WriteU32(c.SP + 20, c.RA);
                c.V1 = d.ReadU16(c.S0 + 44);
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L2;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto L7;
                    }
                    goto L4;
                }
                if (c.V1 != 0) {
                    goto L7;
                }
                // The parent pointer is reread from +140 before each use instead of being kept in
                // a register.
                c.V1 = d.ReadU32(c.S0 + 140);
                c.V0 = d.ReadU16(c.V1 + 38);
                if (c.V0 != 0) {
                    goto L5;
                }
                // A0 is set to 327680 on both paths, but the destroy path replaces it with the
                // entity before the call, so only the setup path uses it as a speed.
                c.A0 = 327680;
                goto L6;
            L5:
                c.A0 = 327680;
                c.V0 = d.ReadU16(c.V1 + 20);
                c.V1 = d.ReadU32(c.S0 + 140);
                d.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V1 = d.ReadU16(c.V1 + 84);
                c.V0 = 2149056512;
                c.V0 = c.V0 - 10240;
                d.WriteU32(c.S0 + 76, c.V0);
                d.WriteU16(c.S0 + 84, (ushort)c.V1);
                c.V0 = 2147942400;
                c.V0 = d.ReadU16(c.V0 + 13308);
                c.V1 = d.ReadU32(c.S0 + 140);
                c.V0 = c.V0 + 2;
                d.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = d.ReadU16(c.V1 + 90);
                c.V1 = d.ReadU32(c.S0 + 140);
                d.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.V1 = d.ReadU16(c.V1 + 22);
                c.V0 = 135266304;
                d.WriteU32(c.S0 + 52, c.V0);
                d.WriteU16(c.S0 + 22, (ushort)c.V1);
                // SetSpeedX_w1_022 writes to the entity named by its global pointer, which is not
                // taken from S0. When that entity's +20 is 1, the stored value is −327680.
                c.RA = 2149047912;
                SetSpeedX_w1_022(c, m);
                c.V0 = d.ReadU32(c.S0 + 140);
                c.A0 = c.S0;
                c.V0 = d.ReadU16(c.V0 + 174);
                // Mode 0 gives the full field copy and follow-up call; +174 was copied from the
                // parent just before, so the lookup uses the parent's value.
                c.A1 = 0;
                d.WriteU16(c.S0 + 174, (ushort)c.V0);
                c.RA = 2149047936;
                SetWeaponProperties_w1_022(c, m);
                c.V0 = 8;
                d.WriteU16(c.S0 + 16, (ushort)c.V0);
                c.V0 = 8;
                d.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = d.ReadU16(c.S0 + 44);
                c.V1 = 4;
                d.WriteU8(c.S0 + 71, (byte)c.V1);
            // Shared step advance: every path that reaches here has already loaded the current
            // step into V0 and stores V0 + 1.
            L1:
                c.V0 = c.V0 + 1;
                d.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L7;
            L2:
                c.V0 = d.ReadU8(c.S0 + 72);
                if (c.V0 != c.V1) {
                    goto L8;
                }
                c.V0 = d.ReadU16(c.S0 + 44);
                c.V1 = 2149056512;
                c.V1 = c.V1 - 10400;
                d.WriteU16(c.S0 + 82, 0);
                d.WriteU16(c.S0 + 80, 0);
                d.WriteU32(c.S0 + 76, c.V1);
                goto L1;
            L8:
                c.V0 = d.ReadU32(c.S0);
                c.V1 = d.ReadU32(c.S0 + 8);
                c.V0 = c.V0 + c.V1;
                d.WriteU32(c.S0, c.V0);
                goto L7;
            L4:
                c.V0 = (uint)(short)d.ReadU16(c.S0 + 82);
                if ((int)c.V0 >= 0) {
                    goto L7;
                }
            L6:
                c.A0 = c.S0;
                c.RA = 2149048068;
                DestroyEntity_w1_022(c, m);
            L7:
                c.RA = d.ReadU32(c.SP + 20);
                c.S0 = d.ReadU32(c.SP + 16);
                c.SP = c.SP + 24;
            }
        /// <summary>
        /// Returns at once without reading or writing any register or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170008_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_8017000C_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170010_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170014_w1_022(CpuContext c, IMemory m) {
                return;
            }
        /// <summary>
        /// Puts 22 in V0, the register callers read results from, and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void GetWeaponId_w1_022(CpuContext c, IMemory m) {
                c.V0 = 22;
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityWeaponShieldSpell_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170024_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_ptr_80170028_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused2C_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused30_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused34_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused38_w1_022(CpuContext c, IMemory m) {
                return;
            }
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WeaponUnused3C_w1_022(CpuContext c, IMemory m) {
                return;
            }
    }
}
