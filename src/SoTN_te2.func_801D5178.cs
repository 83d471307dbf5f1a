/*
 * Runs one object per call through a state machine stored in the object's own memory. Helpers
 * place a linked object at a rotated offset from another object, and a wait loop redraws debug
 * text until a pad press. All methods share one CpuContext register set and one memory image:
 * arguments arrive in A0–A3 and results come back in V0. Each method saves RA and the S registers
 * it uses in a frame below SP and restores them before returning. func_801D5688 is the shared
 * placement step, func_801D5910 and func_801D5968 chain two calls to it, and TE2_polarPlacePart
 * and func_801D5818 inline the same arithmetic.
 */
namespace Recompiled {
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_te2 {
        /// <summary>
        /// Takes the object pointer in A0, kept in S0, and runs one step. The halfword at offset 44
        /// is the state and the halfword at offset 46 the sub-state. func_801C6BEC is passed the
        /// same values (2, 4, 8) that the state switch tests. Every path except the one that calls
        /// TE2_DestroyEntity ends at L8, which updates the byte at offset 108.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5178(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            // When bit 256 of the word at offset 52 is set and the state is below 8, func_801C6BEC
            // is called with 8 before anything else runs.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 8u;
                    c.RA = 2149405116u;
                    func_801C6BEC(c, m);
                }
            }
            // When either of the two low bits of the byte at offset 72 is set and the state is not
            // already 4, func_801C6BEC is called with 4.
            c.V0 = a.ReadU8(c.S0 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.V1 = a.ReadU16(c.S0 + 44u);
                if (c.V1 == c.V0) {
                    c.A0 = 2u;
                    goto L0;
                }
                c.A0 = 2u;
                c.A0 = 4u;
                c.RA = 2149405160u;
                func_801C6BEC(c, m);
            }
            // The state is read again after the call, so the switch sees whatever value
            // func_801C6BEC leaves. A0 holds 2 on both paths into L0, and the state-8 code
            // compares the sub-state against that A0.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.A0 = 2u;
            L0:;
            if (c.V1 == c.A0) {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L8;
                    }
                } else {
                    c.V0 = 4u;
                    if (c.V1 == c.V0) {
                        c.V0 = 8u;
                        goto L3;
                    }
                    c.V0 = 8u;
                    if (c.V1 == c.V0) {
                        c.V0 = 1u;
                        goto L4;
                    }
                    c.V0 = 1u;
                    goto L8;
                }
                // State 0 setup: calls TE2_InitializeEntity with an address built from the
                // constant pair. It then sets byte 25 to 8 and byte 24 to 48, clears byte 108,
                // sets halfword 18 to 1 and calls func_801C6BEC with 2.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2668u;
                c.RA = 2149405244u;
                TE2_InitializeEntity(c, m);
                c.A0 = 2u;
                c.V0 = 8u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 1u;
                a.WriteU8(c.S0 + 108u, (byte)0);
                a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.RA = 2149405280u;
                func_801C6BEC(c, m);
                goto L8;
            }
            // State 2 steps the animation data at this address through TE2_AnimateEntity with the
            // object in A1, then calls func_801C610C. It then branches on the sub-state: 0 aims, 1
            // checks range, and any other value does nothing.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8172u;
            c.A1 = c.S0;
            c.RA = 2149405304u;
            TE2_AnimateEntity(c, m);
            c.RA = 2149405312u;
            func_801C610C(c, m);
            c.V1 = a.ReadU16(c.S0 + 46u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L8;
                }
                goto L2;
            }
            // Sub-state 0 calls ratan2 with y = (global halfword at 11918) − (object halfword 6 +
            // 64) and x = (global halfword at 11914) − (object halfword 2). All four values are
            // read as signed 16-bit.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 11914u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 11918u);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 2u);
            c.A0 = c.A0 + 64u;
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 2149405384u;
            SoTN_main.ratan2(c, m);
            c.A0 = 8u;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 130u);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 2149405404u;
            // TE2_GetNormalizedAngle gets 8 in A0, the stored angle at offset 130 in A1, and the
            // new ratan2 result sign-extended from 16 bits in A2. Its result becomes the new angle
            // at offset 130.
            TE2_GetNormalizedAngle(c, m);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
            c.RA = 2149405420u;
            // Each rcos and rsin result is shifted left 15 and then arithmetically right 12, which
            // multiplies it by 8 and keeps the sign. For angle 0, rcos gives 4096, so the word at
            // offset 8 becomes 32768, and rsin gives 0, so offset 12 becomes 0.
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 15;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149405440u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 15;
            c.V1 = a.ReadU32(c.S0 + 8u);
            c.V0 = (uint)((int)c.V0 >> 12);
            // Halfword 20 becomes 1 when the word at offset 8 is positive, and 0 when that word is
            // zero or negative.
            if ((int)c.V1 <= 0) {
                a.WriteU32(c.S0 + 12u, c.V0);
            } else {
                a.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                goto L1;
            }
            a.WriteU16(c.S0 + 20u, (ushort)0);
            L1:;
            c.RA = 2149405484u;
            // Goes on only when halfword 20 equals bit 0 of TE2_GetSideToPlayer's result inverted.
            // It then moves to sub-state 1 if TE2_GetDistanceToPlayerX returns less than 32,
            // compared as signed.
            TE2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.A0 = c.V0 ^ 1u;
            if (c.V1 != c.A0) {
                goto L8;
            }
            c.RA = 2149405512u;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L8;
            }
            c.V0 = 1u;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L8;
            // Sub-state 1 stays while func_801C6094 and then TE2_GetDistanceToPlayerX both return
            // less than 81. TE2_GetDistanceToPlayerX is called only when the first check passes,
            // and if either value reaches 81 the sub-state drops back to 0.
            L2:;
            c.RA = 2149405540u;
            func_801C6094(c, m);
            c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
            if (c.V0 != 0u) {
                c.RA = 2149405560u;
                TE2_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L8;
                }
            }
            a.WriteU16(c.S0 + 46u, (ushort)0);
            goto L8;
            // State 4 steps a second animation, and calls func_801C6BEC with 2 once
            // TE2_AnimateEntity returns 0.
            L3:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8196u;
            c.A1 = c.S0;
            c.RA = 2149405596u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L8;
            }
            c.A0 = 2u;
            c.RA = 2149405612u;
            func_801C6BEC(c, m);
            goto L8;
            L4:;
            c.V1 = a.ReadU16(c.S0 + 46u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L8;
                    }
                } else {
                    if (c.V1 == c.A0) {
                        c.V0 = 3u;
                        goto L5;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L8;
                    }
                    goto L7;
                }
                // Sub-state 0 clears bytes 24 and 25 and the words at offsets 8 and 12. It then
                // raises the sub-state to 1 before the first animation step in the same call.
                c.V0 = a.ReadU16(c.S0 + 46u);
                a.WriteU8(c.S0 + 25u, (byte)0);
                a.WriteU8(c.S0 + 24u, (byte)0);
                a.WriteU32(c.S0 + 8u, 0u);
                a.WriteU32(c.S0 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            // Sub-states 0 and 1 step a third animation. When it returns 0, the sub-state is
            // incremented through L6, so 1 becomes 2, possibly in the same call that left state 0.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8228u;
            c.A1 = c.S0;
            c.RA = 2149405728u;
            TE2_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto L8;
            }
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + 1u;
            goto L6;
            // Sub-state 2 calls the routine at this address through Dispatcher, with A0 pointing
            // at a constant address. If bit 0 of the result is set, it calls TE2_PlaySfxPositional
            // with 1691, sets the countdown halfword at 128 to 24 and moves to sub-state 3.
            L5:;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8156u;
            c.RA = 2149405764u;
            Dispatcher.Call(c, m, 2149343660u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L8;
            }
            c.A0 = 1691u;
            c.RA = 2149405784u;
            TE2_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16(c.S0 + 46u);
            c.V1 = 24u;
            a.WriteU16(c.S0 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            L6:;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L8;
            // Sub-state 3 decrements halfword 128 once per call and acts only when its low 16 bits
            // reach 0. A countdown set to 24 therefore fires on the 24th call.
            L7:;
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149405852u;
                // TE2_AllocEntity gets two addresses 6016 bytes apart in A0 and A1. On a nonzero
                // result, TE2_CreateEntityFromEntity(2, this, new) fills the new object and its
                // halfword 48 is set to 2. On 0 only that step is skipped.
                TE2_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149405876u;
                    TE2_CreateEntityFromEntity(c, m);
                    c.V0 = 2u;
                    a.WriteU16(c.S1 + 48u, (ushort)c.V0);
                }
                // TE2_PlaySfxPositional(1688) and TE2_DestroyEntity run whether or not allocation
                // succeeded. The jump to L11 skips the offset-108 update for the object just
                // passed to TE2_DestroyEntity.
                c.A0 = 1688u;
                c.RA = 2149405892u;
                TE2_PlaySfxPositional(c, m);
                c.A0 = c.S0;
                c.RA = 2149405900u;
                TE2_DestroyEntity(c, m);
                goto L11;
            }
            // Unless bit 256 of the word at offset 52 is set, byte 108 moves by 16 per call. It
            // moves down, stopping at 0, when either global word (offset 10720 or 11920) is
            // nonzero, and up, stopping at 160, when both are zero. For example, 150 rises to 160
            // and 10 falls to 0.
            L8:;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 10720u);
                c.A0 = a.ReadU8(c.S0 + 108u);
                if (c.V0 == 0u) {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 11920u);
                    if (c.V0 == 0u) {
                        goto L9;
                    }
                }
                c.A0 = c.A0 - 16u;
                // The difference is tested as a signed value, so a result below 0 is stored as 0
                // instead of wrapping in the byte.
                if ((int)c.A0 >= 0) {
                    goto L10;
                }
                c.A0 = 0u;
                goto L10;
                L9:;
                c.A0 = c.A0 + 16u;
                c.V0 = (uint)((int)c.A0 < 161 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = 160u;
                }
                L10:;
                a.WriteU8(c.S0 + 108u, (byte)c.A0);
            }
            L11:;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Prints five consecutive words from a table with FntPrint, each with its own format
        /// string 8 bytes after the previous one. It then waits with DrawSync(0) and VSync(0),
        /// applies the current draw and display environments and flushes the text with
        /// FntFlush(-1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5554(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The global pointer is replaced by the word it points to, so each call moves to the
            // structure linked from the current one. PutDrawEnv and PutDispEnv then use that new
            // pointer plus 4 and plus 96.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15820u);
            c.A1 = 2149449728u;
            c.A1 = a.ReadU32(c.A1 - 4280u);
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU32(c.V0);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 4588u;
            c.At = 2147942400u;
            a.WriteU32(c.At - 15820u, c.V0);
            c.RA = 2149406088u;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728u;
            c.A1 = a.ReadU32(c.A1 - 4276u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 4596u;
            c.RA = 2149406112u;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728u;
            c.A1 = a.ReadU32(c.A1 - 4272u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 4604u;
            c.RA = 2149406136u;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728u;
            c.A1 = a.ReadU32(c.A1 - 4268u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 4612u;
            c.RA = 2149406160u;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149449728u;
            c.A1 = a.ReadU32(c.A1 - 4264u);
            c.A0 = 2149318656u;
            c.A0 = c.A0 + 4620u;
            c.RA = 2149406184u;
            SoTN_main.FntPrint(c, m);
            c.A0 = 0u;
            c.RA = 2149406192u;
            SoTN_main.DrawSync(c, m);
            c.A0 = 0u;
            c.RA = 2149406200u;
            SoTN_main.VSync(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15820u);
            c.A0 = c.A0 + 4u;
            c.RA = 2149406216u;
            SoTN_main.PutDrawEnv(c, m);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15820u);
            c.A0 = c.A0 + 96u;
            c.RA = 2149406232u;
            SoTN_main.PutDispEnv(c, m);
            c.A0 = 4294967295u;
            c.RA = 2149406240u;
            SoTN_main.FntFlush(c, m);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// Blocks until a new pad press. The first loop redraws through func_801D5554 while
        /// PadRead(0) is nonzero, and the second does the same while it returns 0, so a button
        /// already held must be released first. Interrupts.Poll runs at the top of every iteration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5630(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 0u;
                c.RA = 2149406272u;
                SoTN_main.PadRead(c, m);
                
                if (c.V0 == 0u) {
                    break;
                }
                c.RA = 2149406288u;
                func_801D5554(c, m);
            }
            
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 0u;
                c.RA = 2149406304u;
                SoTN_main.PadRead(c, m);
                if (c.V0 != 0u) {
                    break;
                }
                c.RA = 2149406320u;
                func_801D5554(c, m);
            }
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// Copies the two words at A0 into A3, then offsets them by radius A1 at angle A2: word 0
        /// −= (A1·rsin) &lt;&lt; 4 and word 1 += (A1·rcos) &lt;&lt; 4. The angle is negated when
        /// halfword 20 of the object pointed to by the global at −15764 is nonzero, then cut to
        /// signed 16 bits. Example: radius 10 at angle 0 leaves word 0 and adds 10·4096·16 = 655360
        /// (10 &lt;&lt; 16) to word 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5688(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.T0 = c.A0;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A3;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            if (c.V0 == 0u) {
                c.S0 = c.A2;
            } else {
                c.S0 = c.A2;
                c.S0 = 0u - c.A2;
            }
            c.V0 = a.ReadU32(c.T0);
            c.V1 = a.ReadU32(c.T0 + 4u);
            a.WriteU32(c.S1, c.V0);
            a.WriteU32(c.S1 + 4u, c.V1);
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149406436u;
            SoTN_main.rsin(c, m);
            // Only LO, the low 32 bits of the product, feeds the position, so a product beyond 32
            // bits wraps.
            long hiloTemp1 = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp1;
            c.HI = (uint)(hiloTemp1 >> 32);
            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149406468u;
            SoTN_main.rcos(c, m);
            long hiloTemp2 = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp2;
            c.HI = (uint)(hiloTemp2 >> 32);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Uses the func_801D5688 arithmetic with the object in A0 as the destination. The object
        /// is moved to the position of the object whose pointer is at offset 160, then offset by
        /// its own radius (signed halfword 158) at its own angle (halfword 156).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_polarPlacePart(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            c.S0 = a.ReadU16(c.S1 + 156u);
            if (c.V0 != 0u) {
                c.S0 = 0u - c.S0;
            }
            c.V1 = a.ReadU32(c.S1 + 160u);
            c.S0 = c.S0 << 16;
            c.V0 = a.ReadU32(c.V1);
            c.S0 = (uint)((int)c.S0 >> 16);
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU32(c.V1 + 4u);
            c.A0 = c.S0;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.RA = 2149406604u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 158u);
            long hiloTemp1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp1;
            c.HI = (uint)(hiloTemp1 >> 32);
            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149406644u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 158u);
            long hiloTemp2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp2;
            c.HI = (uint)(hiloTemp2 >> 32);
            c.A0 = a.ReadU8(c.S1 + 168u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            // When byte 168 is nonzero, halfword 86 is printed with FntPrint. Bit 0 is set
            // afterwards, so a byte that starts at 0 skips the print on this call but is nonzero
            // at the next check.
            if (c.A0 == 0u) {
                a.WriteU32(c.S1 + 4u, c.V0);
            } else {
                a.WriteU32(c.S1 + 4u, c.V0);
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 4628u;
                c.RA = 2149406704u;
                SoTN_main.FntPrint(c, m);
            }
            c.V0 = a.ReadU8(c.S1 + 168u);
            c.V0 = c.V0 | 1u;
            a.WriteU8(c.S1 + 168u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Reverses TE2_polarPlacePart: the object at offset 160 of A0 is moved to A0's position
        /// and then offset by A0's radius negated, at A0's angle. For radius 10 at angle 0, it ends
        /// 10 &lt;&lt; 16 below A0 in word 1. The print check and bit-0 set use A0's byte 168 and a
        /// different format string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5818(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15764u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.V0 + 20u);
            c.S0 = a.ReadU16(c.S2 + 156u);
            if (c.V0 != 0u) {
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S1 = a.ReadU32(c.S2 + 160u);
            c.V0 = a.ReadU32(c.S2);
            c.S0 = (uint)((int)c.S0 >> 16);
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU32(c.S2 + 4u);
            c.A0 = c.S0;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.RA = 2149406832u;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 158u);
            c.V1 = 0u - c.V1;
            long hiloTemp1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp1;
            c.HI = (uint)(hiloTemp1 >> 32);
            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149406876u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 158u);
            c.V1 = 0u - c.V1;
            long hiloTemp2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hiloTemp2;
            c.HI = (uint)(hiloTemp2 >> 32);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = a.ReadU8(c.S2 + 168u);
            if (c.V0 != 0u) {
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 86u);
                c.A0 = 2149318656u;
                c.A0 = c.A0 + 4656u;
                c.RA = 2149406948u;
                SoTN_main.FntPrint(c, m);
            }
            c.V0 = a.ReadU8(c.S2 + 168u);
            c.V0 = c.V0 | 1u;
            a.WriteU8(c.S2 + 168u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Chains two func_801D5688 calls. First, A0 is set from the object at its offset 160,
        /// using that object's own radius (158) and angle (156). Then A1 is set from A0 using A1's
        /// radius and angle, so the second call reads the position the first one wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5910(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.A0 = a.ReadU32(c.S0 + 160u);
            c.S1 = c.A1;
            c.A1 = (uint)(short)a.ReadU16(c.A0 + 158u);
            c.A2 = (uint)(short)a.ReadU16(c.A0 + 156u);
            c.A3 = c.S0;
            c.RA = 2149407036u;
            func_801D5688(c, m);
            c.A0 = c.S0;
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 158u);
            c.A2 = (uint)(short)a.ReadU16(c.S1 + 156u);
            c.A3 = c.S1;
            c.RA = 2149407056u;
            func_801D5688(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// Walks the chain the other way with negated radii. The object at offset 160 of A0 is set
        /// from A0 using A0's angle and negated radius. Then A1 is set from that object using its
        /// own angle and negated radius, so the order of the two calls matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D5968(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.A2 = (uint)(short)a.ReadU16(c.A0 + 156u);
            c.A1 = (uint)(short)a.ReadU16(c.A0 + 158u);
            c.S0 = a.ReadU32(c.A0 + 160u);
            c.A1 = 0u - c.A1;
            c.A3 = c.S0;
            c.RA = 2149407124u;
            func_801D5688(c, m);
            c.A0 = c.S0;
            c.A3 = c.S1;
            c.A1 = (uint)(short)a.ReadU16(c.A0 + 158u);
            c.A2 = (uint)(short)a.ReadU16(c.A0 + 156u);
            c.A1 = 0u - c.A1;
            c.RA = 2149407148u;
            func_801D5688(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
