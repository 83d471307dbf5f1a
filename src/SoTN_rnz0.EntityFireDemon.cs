/*
 * Runs one per-frame update for the entity whose address arrives in c.A0, and is kept in c.S1. It
 * first prints two halfwords from the entity with FntPrint. It then reads a state number at +44
 * and uses it to pick a handler from an address table. Some handlers read a second number at +46
 * and pick a sub-handler from another table. Handlers animate, move, spawn and link child
 * entities, play positional sounds and call SetStep or SetSubStep. Most paths end in a shared tail
 * that steps a bounded counter at +146, writes +22 from it and sets +16, +18, +70 and +71 from
 * +86; the value left in c.S3 is the tail's reload count.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rnz0 {
        /// <summary>
        /// Expects c.A0 to hold an entity address and m to be a PSMemory. Saved registers live in a
        /// 208-byte frame on c.SP, and the handler blocks pass values to each other through the
        /// context registers and the entity's fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFireDemon(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The cast throws InvalidCastException when m is any other IMemory implementation,
            // before any register or memory is touched.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Reserves the frame and saves S0–S3 and RA at SP+184..200. The epilogue at L32
            // reloads them in the same layout and adds the 208 bytes back.
            c.SP = c.SP - 208u;
            a.WriteU32(c.SP + 188u, c.S1);
            // From here on c.S1 is the entity base. Every field offset below (+2, +44, +136 …) is
            // relative to it unless another register is named.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 200u, c.RA);
            a.WriteU32(c.SP + 196u, c.S3);
            a.WriteU32(c.SP + 192u, c.S2);
            a.WriteU32(c.SP + 184u, c.S0);
            c.A1 = 2149253120u;
            c.A1 = c.A1 - 21116u;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
            a.WriteWordLeft(c.SP + 155u, c.V0);
            a.WriteWordRight(c.SP + 152u, c.V0);
            a.WriteWordLeft(c.SP + 159u, c.V1);
            a.WriteWordRight(c.SP + 156u, c.V1);
            // Both FntPrint calls take a format address in A0 and one entity halfword in A1: first
            // +44, then +46.
            c.A1 = a.ReadU16(c.S1 + 44u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 21108u;
            // S3 = 8 is the default reload value that the tail writes into the +145 countdown.
            // Several handlers overwrite it (2, 16, 1, or a computed value in L11) to change how
            // fast +146 moves.
            c.S3 = 8u;
            c.RA = 2149299760u;
            SoTN_main.FntPrint(c, m);
            c.A1 = a.ReadU16(c.S1 + 46u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 21096u;
            c.RA = 2149299780u;
            SoTN_main.FntPrint(c, m);
            // Runs only when bit 256 of the word at +52 is set and +44 is below 16. It plays sound
            // 1809, clears +60 and calls SetStep(16).
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.A0 = 1809u;
                    c.RA = 2149299828u;
                    PlaySfxPositional_rnz0(c, m);
                    a.WriteU16(c.S1 + 60u, (ushort)0);
                    c.A0 = 16u;
                    c.RA = 2149299840u;
                    SetStep_rnz0(c, m);
                }
            }
            // +44 is read again because the calls above may have changed memory. States of 33 or
            // more skip every handler and go straight to the tail at L30.
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 33u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                // The handler address is the word at 2149253120 − 21068 + 4 × state; for example,
                // state 2 reads base − 21060. The nested comparisons below only map each known
                // address to its label.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 21068u);
                uint b = c.V0;
                if (b <= 2149300904u) {
                    if (b <= 2149300160u) {
                        if (b == 2149299884u) {
                            goto L0;
                        }
                        if (b == 2149300160u) {
                            goto L1;
                        }
                    } else {
                        if (b == 2149300216u) {
                            goto L2;
                        }
                        if (b == 2149300784u) {
                            goto L9;
                        }
                        if (b == 2149300904u) {
                            goto L10;
                        }
                    }
                } else if (b <= 2149302980u) {
                    if (b == 2149301124u) {
                        goto L11;
                    }
                    if (b == 2149301656u) {
                        goto L14;
                    }
                    if (b == 2149302980u) {
                        goto L24;
                    }
                } else {
                    if (b == 2149303052u) {
                        goto L25;
                    }
                    if (b == 2149303204u) {
                        goto L29;
                    }
                    if (b == 2149303368u) {
                        goto L30;
                    }
                }
                // A table word that matches no label is passed to Dispatcher.Call as the call
                // target, and this method returns as soon as that call comes back.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L0: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2592u;
                c.RA = 2149299900u;
                // InitializeEntity receives a data address in A0. The A0 = 3 set just after is the
                // argument for the SetStep call at the end of this block.
                InitializeEntity_rnz0(c, m);
                c.A0 = 3u;
                // +36 is read after initialization, replaced by 110, and then restored from the
                // copy written to +150. The net effect leaves +36 unchanged and keeps a saved copy
                // in +150, which L9 writes back later.
                c.V1 = a.ReadU16(c.S1 + 36u);
                c.V0 = 110u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 3u;
                // Seeds the tail's counter: upper bound +147 = 3, lower bound +138 = 1, current
                // value +146 = 1, step +144 = 1, countdown +145 = 2.
                a.WriteU8(c.S1 + 147u, (byte)c.V0);
                c.V0 = 1u;
                a.WriteU8(c.S1 + 138u, (byte)c.V0);
                a.WriteU8(c.S1 + 146u, (byte)c.V0);
                a.WriteU8(c.S1 + 144u, (byte)c.V0);
                c.V0 = 2u;
                a.WriteU8(c.S1 + 145u, (byte)c.V0);
                a.WriteU16(c.S1 + 150u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S1 + 150u);
                c.V0 = 3u;
                // +60 is written as 0 and then as 3. +86 also becomes 3.
                a.WriteU16(c.S1 + 60u, (ushort)0);
                a.WriteU16(c.S1 + 60u, (ushort)c.V0);
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 36u, (ushort)c.V1);
                c.RA = 2149299980u;
                SetStep_rnz0(c, m);
                // When bit 128 of +48 is set, the block sets +22, +24, +25, +108 = 96 and +136 =
                // 96. It ORs 2105344 (2097152 | 8192) into +52 and calls SetStep(21).
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0u) {
                    c.A1 = 2097152u;
                } else {
                    c.A1 = 2097152u;
                    c.A1 = c.A1 | 8192u;
                    c.A0 = 21u;
                    c.V0 = 33119u;
                    a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    c.V0 = 48u;
                    a.WriteU8(c.S1 + 24u, (byte)c.V0);
                    c.V0 = 8u;
                    a.WriteU8(c.S1 + 25u, (byte)c.V0);
                    c.V0 = 96u;
                    a.WriteU8(c.S1 + 108u, (byte)c.V0);
                    c.V0 = a.ReadU32(c.S1 + 52u);
                    c.V1 = 96u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V1);
                    c.V0 = c.V0 | c.A1;
                    a.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 2149300064u;
                    SetStep_rnz0(c, m);
                }
                // Bit 256 is tested independently of bit 128. When both bits are set, both blocks
                // run and SetStep(20) is the last call made.
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0u) {
                    c.A1 = 2097152u;
                    goto L30;
                }
                c.A1 = 2097152u;
                c.A1 = c.A1 | 8192u;
                // Only the low byte of +48 goes into +86. +36 is lowered by one and +52 gets the
                // same 2105344 flags.
                c.V1 = a.ReadU8(c.S1 + 48u);
                c.V0 = 33118u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 192u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = 32u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 36u);
                c.A0 = 20u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V1 = c.V1 | c.A1;
                a.WriteU32(c.S1 + 52u, c.V1);
                c.RA = 2149300152u;
                SetStep_rnz0(c, m);
                goto L30;
                // L1 stores bit 0 of the dispatched call's result, inverted, in +20, so +20 is 1
                // when that bit is clear. It then advances +44 by one directly, without SetStep,
                // once the signed distance returned is below 64.
                L1: ;
                c.RA = 2149300168u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 2149300184u;
                GetDistanceToPlayerX_rnz0(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L30;
                }
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L30;
                L2: ;
                // L2 sets S3 = 2 and picks a sub-handler from the table at base − 20932, indexed
                // by +46. Sub-steps of 6 or more go to the tail.
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S3 = 2u;
                    goto L30;
                }
                c.S3 = 2u;
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At - 20932u);
                b = c.V0;
                if (b <= 2149302448u) {
                    if (b <= 2149300656u) {
                        if (b <= 2149300384u) {
                            if (b == 2149300264u) {
                                goto L3;
                            }
                            if (b == 2149300384u) {
                                goto L4;
                            }
                        } else {
                            if (b == 2149300516u) {
                                goto L5;
                            }
                            if (b == 2149300588u) {
                                goto L6;
                            }
                            if (b == 2149300656u) {
                                goto L7;
                            }
                        }
                    } else if (b <= 2149301704u) {
                        if (b == 2149300716u) {
                            goto L8;
                        }
                        if (b == 2149301704u) {
                            goto L15;
                        }
                    } else {
                        if (b == 2149301740u) {
                            goto L16;
                        }
                        if (b == 2149301792u) {
                            goto L19;
                        }
                        if (b == 2149302448u) {
                            goto L20;
                        }
                    }
                } else if (b <= 2149305176u) {
                    if (b <= 2149302956u) {
                        if (b == 2149302780u) {
                            goto L22;
                        }
                        if (b == 2149302956u) {
                            goto L23;
                        }
                    } else {
                        if (b == 2149305068u) {
                            goto L33;
                        }
                        if (b == 2149305136u) {
                            goto L34;
                        }
                        if (b == 2149305176u) {
                            goto L35;
                        }
                    }
                } else if (b <= 2149305588u) {
                    if (b == 2149305264u) {
                        goto L36;
                    }
                    if (b == 2149305588u) {
                        goto L38;
                    }
                } else {
                    if (b == 2149305684u) {
                        goto L39;
                    }
                    if (b == 2149305800u) {
                        goto L40;
                    }
                    if (b == 2149305868u) {
                        goto L41;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                // L3 clears +8 on both branches of the +20 test. It sets +12 to −557056
                // (4294377472 | 32768 read as signed) and +140 to 0; L5 later adds +140 to +12.
                L3: ;
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = 8u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                if (c.V1 == 0u) {
                    a.WriteU32(c.S1 + 8u, 0u);
                } else {
                    a.WriteU32(c.S1 + 8u, 0u);
                    a.WriteU32(c.S1 + 8u, 0u);
                }
                c.V0 = 4294377472u;
                c.V0 = c.V0 | 32768u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                a.WriteU32(c.S1 + 12u, c.V0);
                a.WriteU32(c.S1 + 140u, 0u);
                c.RA = 2149300328u;
                // Asks the dispatched routine for a free entity within the range given by A0 (base
                // − 10152) and A1 (A0 + 6016). A zero result means none, and +156 is then cleared.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 31u;
                } else {
                    c.A0 = 31u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149300352u;
                    // On success the child is built as kind 31 from this entity and bit 128 of its
                    // +48 is set. The two are linked both ways through +156, which L25 later
                    // follows. Both paths then advance +46 through L17.
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    a.WriteU32(c.S0 + 156u, c.S1);
                    c.V0 = c.V0 | 128u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    a.WriteU32(c.S1 + 156u, c.S0);
                    goto L17;
                }
                a.WriteU32(c.S1 + 156u, 0u);
                goto L17;
                L4: ;
                // L4 calls the routine whose address is stored at 2147745792 − 14404. It passes A0
                // = +2 sign-extended and A1 = (+6 − 32), sign-extended by the shift pair, so +6 =
                // 20 gives −12. A2 points at an output block at SP+16, and A3 = 0.
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A1 = a.ReadU16(c.S1 + 6u);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 32u;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149300424u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // While bit 0 of the first output word is clear, the method spawns kind 32, raises
                // the child's +6 by −24 and advances +46. Either way control falls into L5, so L4
                // also moves the entity on every pass.
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149300460u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 32u;
                    } else {
                        c.A0 = 32u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149300484u;
                        CreateEntityFromEntity_rnz0(c, m);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - 24u;
                        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                L5: ;
                c.RA = 2149300524u;
                // L5 adds +140 to +12, then adds 4096 to +140, and tests the updated +12 as
                // signed. For example, +12 = −8192 and +140 = 4096 give −4096 and 8192; the next
                // pass gives 4096 > 0, which ends the sub-step.
                MoveEntity_rnz0(c, m);
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V1 = a.ReadU32(c.S1 + 140u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU32(c.S1 + 140u);
                c.V1 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + 4096u;
                if ((int)c.V1 <= 0) {
                    a.WriteU32(c.S1 + 140u, c.V0);
                    goto L30;
                }
                // On the crossing, +60 becomes 3 and +86 becomes 19. L18 then increments +46,
                // using the +46 value already loaded into V0.
                a.WriteU32(c.S1 + 140u, c.V0);
                c.V0 = 3u;
                a.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = 19u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V1);
                goto L18;
                L6: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6912u;
                c.RA = 2149300604u;
                // L6 takes bit 0 of UnkCollisionFunc3's result. When set, it loads +136 = 32 and
                // calls SetSubStep(4); otherwise it lowers +12 by 12288 on each pass.
                UnkCollisionFunc3_rnz0(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.V0 = 32u;
                } else {
                    c.V0 = 32u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                    c.A0 = 4u;
                    c.RA = 2149300628u;
                    SetSubStep_rnz0(c, m);
                    goto L30;
                }
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 - 12288u;
                a.WriteU32(c.S1 + 12u, c.V0);
                goto L30;
                L7: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6736u;
                c.A1 = c.S1;
                c.RA = 2149300672u;
                AnimateEntity_rnz0(c, m);
                // L7 tests the decremented +136 after shifting left 16, so only its low halfword
                // counts. SetSubStep(5) fires when that halfword reaches 0; a +136 of 0 on entry
                // would wrap and count from 65535.
                c.V0 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    goto L30;
                }
                c.A0 = 5u;
                c.RA = 2149300708u;
                SetSubStep_rnz0(c, m);
                goto L30;
                L8: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6688u;
                c.A1 = c.S1;
                c.RA = 2149300732u;
                AnimateEntity_rnz0(c, m);
                // L8 increments the byte at +108 until it reaches 129. Starting from the 48 that
                // L3 writes, that takes 81 passes; it then calls SetStep(3) and clears +25.
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V0 = (uint)(c.V0 < 129u ? 1 : 0);
                if (c.V0 != 0u) {
                    goto L30;
                }
                c.A0 = 3u;
                c.RA = 2149300776u;
                SetStep_rnz0(c, m);
                a.WriteU8(c.S1 + 25u, (byte)0);
                goto L30;
                L9: ;
                // L9 keeps the tail bounds at 1..3 with S3 = 8. On the first pass, marked by +46
                // == 0, it loads the +136 timer with 128 and moves +46 to 1.
                c.S3 = 8u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 3u;
                a.WriteU8(c.S1 + 147u, (byte)c.V0);
                c.V0 = 1u;
                if (c.V1 != 0u) {
                    a.WriteU8(c.S1 + 138u, (byte)c.V0);
                } else {
                    a.WriteU8(c.S1 + 138u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 128u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6708u;
                c.A1 = c.S1;
                c.RA = 2149300848u;
                AnimateEntity_rnz0(c, m);
                c.V0 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.A0 = 4u;
                    goto L30;
                }
                c.A0 = 4u;
                // When the timer runs out, it reloads 128, restores +36 from the copy L0 saved at
                // +150, and calls SetStep(4).
                c.V1 = a.ReadU16(c.S1 + 150u);
                c.V0 = 128u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                a.WriteU16(c.S1 + 36u, (ushort)c.V1);
                c.RA = 2149300896u;
                SetStep_rnz0(c, m);
                goto L30;
                L10: ;
                // L10 uses S3 = 16. While +46 is 0 it picks a facing into +20 and a speed into +8:
                // −16384 (4294950912) when +20 is 0, else 16384. It then sets +46 to 1.
                c.V0 = a.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u) {
                    c.S3 = 16u;
                } else {
                    c.S3 = 16u;
                    c.RA = 2149300928u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028u);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    c.V0 = 4294950912u;
                    if (c.V1 == 0u) {
                        a.WriteU32(c.S1 + 8u, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 16384u;
                        a.WriteU32(c.S1 + 8u, c.V0);
                    }
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6720u;
                c.A1 = c.S1;
                c.RA = 2149300996u;
                AnimateEntity_rnz0(c, m);
                // When AnimateEntity returns 0, sound 1606 plays and +46 is reset to 0, so the
                // next pass picks the facing and speed again.
                if (c.V0 == 0u) {
                    c.A0 = 1606u;
                    c.RA = 2149301012u;
                    PlaySfxPositional_rnz0(c, m);
                    a.WriteU16(c.S1 + 46u, (ushort)0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6928u;
                c.RA = 2149301032u;
                UnkCollisionFunc2_rnz0(c, m);
                // If UnkCollisionFunc2's result has either bit of 96 set, +8 is negated, reversing
                // the speed.
                c.V0 = c.V0 & 96u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU32(c.S1 + 8u);
                    c.V0 = 0u - c.V0;
                    a.WriteU32(c.S1 + 8u, c.V0);
                }
                // A nonzero +136, read as signed, is only counted down. Once it is 0, SetStep(5)
                // fires when the signed distance returned is below 128.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 136u);
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                } else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                    goto L30;
                }
                c.RA = 2149301096u;
                GetDistanceToPlayerX_rnz0(c, m);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0u) {
                    goto L30;
                }
                c.A0 = 5u;
                c.RA = 2149301116u;
                SetStep_rnz0(c, m);
                goto L30;
                L11: ;
                // L11 sets the tail bounds to 3..6 with S3 = 8. A2 keeps 6 for L13. Sub-step 1 is
                // handled below, 0 is set up here, 2 goes to L12, 3 goes to L13, and anything else
                // goes to the tail.
                c.S3 = 8u;
                c.A2 = 6u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 3u;
                a.WriteU8(c.S1 + 138u, (byte)c.V0);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    a.WriteU8(c.S1 + 147u, (byte)c.A2);
                } else {
                    a.WriteU8(c.S1 + 147u, (byte)c.A2);
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) {
                            goto L30;
                        }
                    } else {
                        c.V0 = 2u;
                        if (c.V1 == c.V0) {
                            c.V0 = 3u;
                            goto L12;
                        }
                        c.V0 = 3u;
                        if (c.V1 == c.V0) {
                            c.A1 = c.S1;
                            goto L13;
                        }
                        c.A1 = c.S1;
                        goto L30;
                    }
                    c.RA = 2149301220u;
                    // Sub-step 0 picks the facing as in L1, loads +136 = 128, and moves to
                    // sub-step 1 through L18.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028u);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 128u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V1);
                    goto L18;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6736u;
                c.A1 = c.S1;
                c.RA = 2149301264u;
                AnimateEntity_rnz0(c, m);
                // S3 becomes the low halfword of +136 shifted right by 4, or 2 when the low byte
                // of that is below 2; the tail reuses it as the reload count. The divisor is twice
                // that low byte. For example, +136 = 128 gives 8, divisor 16, remainder 0, so a
                // sound plays; +136 = 100 gives divisor 12, remainder 4, so no sound.
                c.V0 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 << 16;
                c.S3 = c.V0 >> 20;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.S3 & 255u;
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.S3 & 255u;
                } else {
                    c.V0 = c.S3 & 255u;
                    c.S3 = 2u;
                    c.V0 = c.S3 & 255u;
                }
                // The divisor is always between 4 and 510 here, so neither Bios.Break check can
                // fire.
                c.V0 = c.V0 << 1;
                if (c.V0 != 0u) {
                    if (c.V1 == 2147483648u && c.V0 == uint.MaxValue) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                if (c.V0 == 0u) {
                    Bios.Break(c, m);
                }
                c.At = uint.MaxValue;
                if (c.V0 != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                // A zero remainder plays sound 1937. Because the divisor shrinks as +136 falls,
                // the sound repeats more often toward the end of the countdown.
                c.V1 = c.HI;
                if (c.V1 == 0u) {
                    c.A0 = 1937u;
                    c.RA = 2149301376u;
                    PlaySfxPositional_rnz0(c, m);
                }
                // When the +136 halfword reaches 0, the method reloads 32 and calls SetSubStep(2).
                c.V0 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V0 = 32u;
                    goto L30;
                }
                c.V0 = 32u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.A0 = 2u;
                c.RA = 2149301416u;
                SetSubStep_rnz0(c, m);
                goto L30;
                L12: ;
                // L12 sets S3 = 1, so the tail counter moves every pass. When +136 runs out, it
                // requests an entity from a different range (A0 = 2148007936 − 22184) and builds
                // kind 33.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6744u;
                c.A1 = c.S1;
                c.RA = 2149301440u;
                AnimateEntity_rnz0(c, m);
                c.V0 = a.ReadU16(c.S1 + 136u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.S3 = 1u;
                    goto L30;
                }
                c.S3 = 1u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149301484u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 33u;
                } else {
                    c.A0 = 33u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149301508u;
                    CreateEntityFromEntity_rnz0(c, m);
                    // The child's +2 is moved 16 in the direction chosen by +20: +16 when +20 is
                    // nonzero, −16 otherwise. Its +6 is lowered by 24, and it copies this entity's
                    // +20.
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 + 16u;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 - 16u;
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 - 24u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                // Sound 1630 and SetSubStep(3) happen whether or not an entity was obtained.
                c.A0 = 1630u;
                c.RA = 2149301588u;
                PlaySfxPositional_rnz0(c, m);
                c.A0 = 3u;
                c.RA = 2149301596u;
                SetSubStep_rnz0(c, m);
                goto L30;
                L13: ;
                // L13 writes A2 (6, from L11) into +138, making both tail bounds 6, and sets +22
                // to 544. SetStep(3) runs once AnimateEntity returns 0.
                c.S3 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6752u;
                c.V0 = 544u;
                a.WriteU8(c.S1 + 138u, (byte)c.A2);
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.RA = 2149301632u;
                AnimateEntity_rnz0(c, m);
                if (c.V0 != 0u) {
                    goto L30;
                }
                c.A0 = 3u;
                c.RA = 2149301648u;
                SetStep_rnz0(c, m);
                goto L30;
                L14: ;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 2u;
                // L14 writes 2 to +145 on every pass. None of its sub-handlers reaching the tail
                // change +145, so the tail only counts it down to 1 and never reloads it or
                // rewrites +22 while this state runs.
                a.WriteU8(c.S1 + 145u, (byte)c.V0);
                c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                    goto L30;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // Sub-handler address = word at base − 20908 + 4 × (+46). Values of 6 or more go
                // to the tail.
                c.V0 = a.ReadU32(c.At - 20908u);
                b = c.V0;
                if (b <= 2149305068u) {
                    if (b <= 2149301792u) {
                        if (b == 2149301704u) {
                            goto L15;
                        }
                        if (b == 2149301740u) {
                            goto L16;
                        }
                        if (b == 2149301792u) {
                            goto L19;
                        }
                    } else if (b <= 2149302780u) {
                        if (b == 2149302448u) {
                            goto L20;
                        }
                        if (b == 2149302780u) {
                            goto L22;
                        }
                    } else {
                        if (b == 2149302956u) {
                            goto L23;
                        }
                        if (b == 2149305068u) {
                            goto L33;
                        }
                    }
                } else if (b <= 2149305264u) {
                    if (b == 2149305136u) {
                        goto L34;
                    }
                    if (b == 2149305176u) {
                        goto L35;
                    }
                    if (b == 2149305264u) {
                        goto L36;
                    }
                } else if (b <= 2149305684u) {
                    if (b == 2149305588u) {
                        goto L38;
                    }
                    if (b == 2149305684u) {
                        goto L39;
                    }
                } else {
                    if (b == 2149305800u) {
                        goto L40;
                    }
                    if (b == 2149305868u) {
                        goto L41;
                    }
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L15: ;
                // L15 sets +108 = 128, sets bit 8 in +25, and advances +46.
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 128u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 25u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 8u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                goto L30;
                L16: ;
                // L16 adds 254 to the byte at +108, which is −2 modulo 256. Starting from 128 it
                // reaches 0 after 64 passes and then advances +46.
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 + 254u;
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                if (c.V0 != 0u) {
                    goto L30;
                }
                L17: ;
                // L17 loads +46 itself. L18 is entered with +46 already in V0, and both increment
                // it and go to the tail.
                c.V0 = a.ReadU16(c.S1 + 46u);
                L18: ;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L30;
                L19: ;
                // L19 calls the routine stored at 2147745792 − 14408 with A0 = 4 and A1 = 3. Its
                // result is sign-extended from 16 bits, and −1 leads to L28.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149301816u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L28;
                }
                // Multiplies the index by 52 with shifts: ((2n + n) × 4 + n) × 4. For example, n =
                // 2 gives 104, and the record address is 2148007936 + 28652 + 104.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S2 = c.V0 + c.V1;
                // The index is kept at +100 and bit 8388608 is set in +52 before the record is
                // used.
                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                a.WriteU32(c.S1 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 2147745792u;
                // The routine at 2147745792 − 14340 is called with the record address. A zero
                // result abandons the setup through L28; otherwise the result, in T0, is later
                // passed to SetDrawEnv.
                c.V0 = a.ReadU32(c.V0 - 14340u);
                c.A0 = c.S2;
                c.RA = 2149301904u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.T0 = c.V0;
                if (c.T0 == 0u) {
                    c.A3 = c.SP + 56u;
                    goto L28;
                }
                c.A3 = c.SP + 56u;
                c.V0 = 7u;
                a.WriteU8(c.S2 + 7u, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15492u);
                c.V0 = 211u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                a.WriteU16(c.S2 + 50u, (ushort)0);
                c.A2 = c.V1 + 4u;
                c.T1 = c.V1 + 84u;
                // Copies 5 × 16 bytes and then 12 more (92 in all) from the word at 2147942400 −
                // 15492, plus 4, into SP+56..147. Interrupts.Poll runs on each pass. The copy
                // stops before SP+152, so the 8 bytes saved at entry survive.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.A2);
                    c.V1 = a.ReadU32(c.A2 + 4u);
                    c.A0 = a.ReadU32(c.A2 + 8u);
                    c.A1 = a.ReadU32(c.A2 + 12u);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.A3 + 4u, c.V1);
                    a.WriteU32(c.A3 + 8u, c.A0);
                    a.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    if (c.A2 == c.T1) {
                        break;
                    }
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = a.ReadU32(c.A2);
                c.V1 = a.ReadU32(c.A2 + 4u);
                c.A0 = a.ReadU32(c.A2 + 8u);
                a.WriteU32(c.A3, c.V0);
                a.WriteU32(c.A3 + 4u, c.V1);
                a.WriteU32(c.A3 + 8u, c.A0);
                // Patches the copied block: byte SP+80 = 1, SP+56..63 from the entry copy,
                // halfword SP+64 = 0 and SP+66 = 256. SetDrawEnv then receives T0 and SP+56.
                c.V0 = 1u;
                a.WriteU8(c.SP + 80u, (byte)c.V0);
                c.V0 = a.ReadWordLeft(c.V0, c.SP + 155u);
                c.V0 = a.ReadWordRight(c.V0, c.SP + 152u);
                c.V1 = a.ReadWordLeft(c.V1, c.SP + 159u);
                c.V1 = a.ReadWordRight(c.V1, c.SP + 156u);
                a.WriteWordLeft(c.SP + 59u, c.V0);
                a.WriteWordRight(c.SP + 56u, c.V0);
                a.WriteWordLeft(c.SP + 63u, c.V1);
                a.WriteWordRight(c.SP + 60u, c.V1);
                c.A0 = c.T0;
                c.A1 = c.SP + 56u;
                c.V0 = 256u;
                a.WriteU16(c.SP + 64u, (ushort)0);
                a.WriteU16(c.SP + 66u, (ushort)c.V0);
                c.RA = 2149302084u;
                SoTN_main.SetDrawEnv(c, m);
                // Each record's first word links to the next one. The second record passes the
                // same check, and the third is stored at +124, where L22 reads it.
                c.S2 = a.ReadU32(c.S2);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14340u);
                c.A0 = c.S2;
                c.RA = 2149302108u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.V0 = 7u;
                    goto L28;
                }
                c.V0 = 7u;
                a.WriteU8(c.S2 + 7u, (byte)c.V0);
                c.V0 = 214u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2048u;
                a.WriteU16(c.S2 + 50u, (ushort)c.V0);
                c.S2 = a.ReadU32(c.S2);
                c.V0 = 4u;
                a.WriteU32(c.S1 + 124u, c.S2);
                a.WriteU8(c.S2 + 7u, (byte)c.V0);
                c.V0 = 272u;
                a.WriteU16(c.S2 + 26u, (ushort)c.V0);
                c.V0 = 79u;
                a.WriteU8(c.S2 + 48u, (byte)c.V0);
                a.WriteU8(c.S2 + 24u, (byte)c.V0);
                c.V0 = 128u;
                a.WriteU8(c.S2 + 25u, (byte)c.V0);
                a.WriteU8(c.S2 + 13u, (byte)c.V0);
                c.V0 = 255u;
                a.WriteU8(c.S2 + 36u, (byte)0);
                a.WriteU8(c.S2 + 12u, (byte)0);
                a.WriteU8(c.S2 + 49u, (byte)c.V0);
                a.WriteU8(c.S2 + 37u, (byte)c.V0);
                // The third record's halfwords come from entity +2 and +6. +8 and +32 get +2 − 40,
                // and +20 and +44 get +2 + 39, so +2 = 100 gives 60 and 139. +10 and +22 get +6 −
                // 85, and +34 and +46 get +6 + 42.
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.V1 = c.V0 - 40u;
                c.V0 = c.V0 + 39u;
                a.WriteU16(c.S2 + 32u, (ushort)c.V1);
                a.WriteU16(c.S2 + 8u, (ushort)c.V1);
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6u);
                c.A1 = c.A0 + 6016u;
                c.V1 = c.V0 + 42u;
                c.V0 = c.V0 - 85u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V1);
                a.WriteU16(c.S2 + 34u, (ushort)c.V1);
                a.WriteU16(c.S2 + 22u, (ushort)c.V0);
                a.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S1 + 36u);
                c.V0 = 83u;
                a.WriteU16(c.S2 + 50u, (ushort)c.V0);
                a.WriteU16(c.S2 + 38u, (ushort)c.V1);
                c.RA = 2149302292u;
                // Spawns kind 31. The child's +48 gets bit 256 plus this entity's +86 bits, and
                // the child copies +20.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 31u;
                } else {
                    c.A0 = 31u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149302316u;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = a.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 | 256u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 86u);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.A0 = 4160684032u;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 33119u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 212u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 40u;
                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = 213u;
                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 32u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = 192u;
                a.WriteU16(c.S1 + 152u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S1 + 52u);
                // 4160684032 | 65535 is 0xF7FFFFFF, so the AND clears only bit 134217728 of +52.
                // The timers +136 = 32 and +152 = 192 are set up for L20.
                c.A0 = c.A0 | 65535u;
                a.WriteU8(c.S1 + 25u, (byte)0);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 & c.A0;
                a.WriteU32(c.S1 + 52u, c.V0);
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                goto L30;
                L20: ;
                // L20 clears S0, which decides whether L21 spawns. While the signed +136 is
                // nonzero it is counted down, and S0 is set when the decremented value is a
                // multiple of 8.
                c.S0 = 0u;
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 136u);
                c.V0 = 33119u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                if (c.V1 == 0u) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                    c.V0 = c.V0 & 7u;
                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                    c.S0 = c.V0;
                    goto L21;
                }
                // After +136, +152 counts down. The divisor is +152 / 32 (rounded toward zero) +
                // 1. For example, 100 gives 4 and a remainder of 0, so S0 = 1; 99 gives remainder
                // 3, so no spawn; values below 32 give divisor 1 and spawn every pass.
                c.V0 = a.ReadU16(c.S1 + 152u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 152u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                if (c.V1 != 0u) {
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 31u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V0 + 1u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 2147483648u && c.V0 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        } else {
                            c.LO = (uint)((int)c.V1 / (int)c.V0);
                            c.HI = (uint)((int)c.V1 % (int)c.V0);
                        }
                    }
                    if (c.V0 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.V0 != c.At) {
                        c.At = 2147483648u;
                    } else {
                        c.At = 2147483648u;
                        if (c.V1 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V1 = c.HI;
                    if (c.V1 == 0u) {
                        c.S0 = 1u;
                    }
                } else {
                    // When +152 reaches 0, sound 1620 plays and +46 advances.
                    c.A0 = 1620u;
                    c.RA = 2149302620u;
                    PlaySfxPositional_rnz0(c, m);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                L21: ;
                // Sound 1618 plays whenever the low 3 bits of the word at 2147745792 − 13928 are
                // all zero.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u) {
                    c.V0 = c.S0 & 255u;
                } else {
                    c.V0 = c.S0 & 255u;
                    c.A0 = 1618u;
                    c.RA = 2149302668u;
                    PlaySfxPositional_rnz0(c, m);
                    c.V0 = c.S0 & 255u;
                }
                if (c.V0 == 0u) {
                    goto L30;
                }
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149302696u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 34u;
                    goto L30;
                }
                // Spawns kind 34 and sets its +48 to 54562. Its +2 becomes this +2 − 12 + 8 ×
                // (random & 3), which is −12, −4, +4 or +12. Its +6 becomes 256 − 16 × (random &
                // 7), between 144 and 256.
                c.A0 = 34u;
                c.A1 = c.S0;
                c.RA = 2149302716u;
                CreateEntityFromCurrentEntity_rnz0(c, m);
                c.V0 = 54562u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.RA = 2149302728u;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 3u;
                c.V1 = a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 - 12u;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 2149302756u;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 7u;
                c.V0 = c.V0 << 4;
                c.V1 = 256u;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                goto L30;
                L22: ;
                // L22 works on the record saved at +124. +37 takes the old +49 and +49 drops by
                // one; +34 takes the old +46 and +46 drops by one. Both pairs therefore move one
                // step per pass, with one value lagging the other.
                c.S2 = a.ReadU32(c.S1 + 124u);
                c.V1 = a.ReadU8(c.S2 + 49u);
                c.A0 = a.ReadU16(c.S2 + 46u);
                c.A1 = a.ReadU8(c.S2 + 13u);
                c.V0 = c.V1 + 255u;
                a.WriteU8(c.S2 + 37u, (byte)c.V1);
                c.V1 = a.ReadU8(c.S2 + 37u);
                a.WriteU8(c.S2 + 49u, (byte)c.V0);
                c.V0 = c.A0 - 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                // With +49 starting at 255, +37 falls below the record's +13 (128, set in L19) on
                // the 129th pass. The record's +50 then becomes 8, +136 becomes 64, and +46
                // advances.
                c.V1 = (uint)(c.V1 < c.A1 ? 1 : 0);
                if (c.V1 == 0u) {
                    a.WriteU16(c.S2 + 34u, (ushort)c.A0);
                } else {
                    a.WriteU16(c.S2 + 34u, (ushort)c.A0);
                    c.V0 = 8u;
                    a.WriteU16(c.S2 + 50u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    c.V1 = 64u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149302880u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 34u;
                    goto L30;
                }
                // Kind 34 is spawned on every pass here, with +48 = 54560. The +2 spread is the
                // same as in L21, and its +6 becomes the record's +37 − 4.
                c.A0 = 34u;
                c.A1 = c.S0;
                c.RA = 2149302900u;
                CreateEntityFromCurrentEntity_rnz0(c, m);
                c.V0 = 54560u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.RA = 2149302912u;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 3u;
                c.V1 = a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 << 3;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 - 12u;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 37u);
                c.V0 = c.V0 - 4u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                goto L30;
                L23: ;
                // L23 clears +86 and counts down +136, set to 64 by L22. When the halfword reaches
                // 0, L27 falls through to L28.
                c.V0 = a.ReadU16(c.S1 + 136u);
                a.WriteU16(c.S1 + 86u, (ushort)0);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L27;
                L24: ;
                // L24 writes 7 to +145 on every pass, so the tail never reaches its reload. It
                // first counts down a nonzero signed +136, then counts down the byte at +108 and
                // ends the entity at L28 when that reaches 0.
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 136u);
                c.V0 = 33119u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 48u;
                a.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 8u;
                a.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 7u;
                a.WriteU16(c.S1 + 60u, (ushort)0);
                a.WriteU8(c.S1 + 145u, (byte)c.V0);
                if (c.V1 == 0u) {
                    c.V0 = c.V1;
                } else {
                    c.V0 = c.V1;
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S1 + 136u, (ushort)c.V0);
                    goto L30;
                }
                c.V0 = a.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 - 1u;
                goto L26;
                L25: ;
                // L25 follows the +156 link set in L3. It copies +2, +6, +20 and +86 from the
                // linked entity and sets +36 to that entity's +36 plus one.
                c.S0 = a.ReadU32(c.S1 + 156u);
                c.V0 = 33119u;
                a.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 7u;
                a.WriteU16(c.S1 + 60u, (ushort)0);
                a.WriteU8(c.S1 + 145u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 2u);
                a.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                a.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 20u);
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 36u);
                c.A0 = 1431633920u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 86u);
                c.A0 = c.A0 | 21846u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 108u);
                c.V1 = 128u;
                c.V1 = c.V1 - c.V0;
                // Divides (128 − linked +108) by 3 toward zero. It keeps the high word of the
                // product with 0x55555556 (1431633920 | 21846) and subtracts the sign bit. For
                // example, 96 gives 32, and −72 gives −25 − (−1) = −24.
                long e = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)e;
                c.HI = (uint)(e >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                L26: ;
                // The result is stored as a byte and read back. In L24, a +108 of 0 minus one
                // therefore becomes 255, not 0.
                a.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                L27: ;
                if (c.V0 != 0u) {
                    goto L30;
                }
                L28: ;
                // L28 passes the entity to the routine at 2149253148 and jumps to L32, skipping
                // the tail entirely.
                c.A0 = c.S1;
                c.RA = 2149303196u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
                goto L32;
                L29: ;
                // L29 prints the signed +86. Bits 128 and 32 of the halfword at 2148073472 + 29848
                // raise or lower +86 by one, but only on the first pass the bit is seen. +48 and
                // +46 act as latches that are cleared once the bit drops.
                c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
                c.A0 = 2149253120u;
                c.A0 = c.A0 - 21084u;
                c.RA = 2149303224u;
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 48u);
                    // While bit 128 is held and the +48 latch is already set, the method leaves
                    // for the tail without checking bit 32.
                    if (c.V0 != 0u) {
                        goto L30;
                    }
                    c.V0 = a.ReadU16(c.S1 + 86u);
                    c.V1 = a.ReadU16(c.S1 + 48u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S1 + 48u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S1 + 48u, (ushort)0);
                }
                c.V0 = 2148073472u;
                c.V0 = a.ReadU16(c.V0 + 29848u);
                c.V0 = c.V0 & 32u;
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S1 + 86u);
                        c.V1 = a.ReadU16(c.S1 + 46u);
                        c.V0 = c.V0 - 1u;
                        c.V1 = c.V1 | 1u;
                        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                        a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    }
                } else {
                    a.WriteU16(c.S1 + 46u, (ushort)0);
                }
            }
            L30: ;
            // Tail: counts the +145 byte down. When it reaches 0, it reloads +145 from S3, adds
            // the +144 step to +146, and writes the old +146 + 541 to +22.
            c.V0 = a.ReadU8(c.S1 + 145u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S1 + 145u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU8(c.S1 + 146u);
                c.A0 = a.ReadU8(c.S1 + 144u);
                c.V1 = a.ReadU8(c.S1 + 146u);
                a.WriteU8(c.S1 + 145u, (byte)c.S3);
                c.V0 = c.V0 + c.A0;
                a.WriteU8(c.S1 + 146u, (byte)c.V0);
                c.A0 = a.ReadU8(c.S1 + 146u);
                c.V0 = a.ReadU8(c.S1 + 147u);
                c.V1 = c.V1 + 541u;
                // The step flips to 255 (−1 as a byte) when +146 goes above +147, and to 1 when it
                // goes below +138. With bounds 1..3, +146 runs 1, 2, 3, 4, 3, 2, 1, 0, 1 …, so +22
                // ranges over 541..545.
                c.V0 = (uint)(c.V0 < c.A0 ? 1 : 0);
                if (c.V0 == 0u) {
                    a.WriteU16(c.S1 + 22u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S1 + 22u, (ushort)c.V1);
                    c.V0 = 255u;
                    a.WriteU8(c.S1 + 144u, (byte)c.V0);
                }
                c.V0 = a.ReadU8(c.S1 + 146u);
                c.V1 = a.ReadU8(c.S1 + 138u);
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    a.WriteU8(c.S1 + 144u, (byte)c.V0);
                }
            }
            // A signed +86 below 13 sets +16 = −6, +18 = −1 and +70 = 8. Otherwise +16 and +18
            // both become 65535 and +70 becomes 11. +71 is always 40.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 4294967290u;
            } else {
                c.V0 = 4294967290u;
                a.WriteU16(c.S1 + 16u, (ushort)c.V0);
                c.V0 = uint.MaxValue;
                a.WriteU16(c.S1 + 18u, (ushort)c.V0);
                c.V0 = 8u;
                goto L31;
            }
            c.V0 = uint.MaxValue;
            a.WriteU16(c.S1 + 16u, (ushort)c.V0);
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = 11u;
            L31: ;
            a.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = 40u;
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            L32: ;
            // Reloads the registers saved at entry and releases the 208-byte frame.
            c.RA = a.ReadU32(c.SP + 200u);
            c.S3 = a.ReadU32(c.SP + 196u);
            c.S2 = a.ReadU32(c.SP + 192u);
            c.S1 = a.ReadU32(c.SP + 188u);
            c.S0 = a.ReadU32(c.SP + 184u);
            c.SP = c.SP + 208u;
            return;
            L33: ;
            // The blocks from L33 on use c.S0 as the entity base and advance +44 themselves. They
            // end at L43, which reloads RA and S0 from SP+20 and SP+16 and releases 24 bytes. L33
            // initializes the entity from a data address, sets +24 = 48 and +26 = +28 = 384, sets
            // the top bit of +52 and ORs 3 into +25.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2628u;
            c.RA = 2149305084u;
            InitializeEntity_rnz0(c, m);
            c.V0 = 48u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 384u;
            c.A0 = 2147483648u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = a.ReadU8(c.S0 + 25u);
            c.V0 = c.V0 | c.A0;
            c.V1 = c.V1 | 3u;
            a.WriteU32(c.S0 + 52u, c.V0);
            a.WriteU8(c.S0 + 25u, (byte)c.V1);
            goto L43;
            L34: ;
            // L34 sets +8 to 262144 when +20 is nonzero, else −262144 (4294705152). It sets +12 =
            // 262144, then advances +44 through L37 using the value loaded into V0.
            c.V0 = a.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u) {
                c.V0 = 262144u;
            } else {
                c.V0 = 262144u;
                c.V0 = 4294705152u;
            }
            a.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 262144u;
            a.WriteU32(c.S0 + 12u, c.V1);
            goto L37;
            L35: ;
            // L35 moves and animates the entity, then calls CheckColliderOffsets with a data
            // address and 0. A nonzero result sets +26 = 320 and +28 = 512, clears +80 and +82,
            // sets +70 = +71 = 8, and advances +44.
            c.RA = 2149305184u;
            MoveEntity_rnz0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7184u;
            c.A1 = c.S0;
            c.RA = 2149305200u;
            AnimateEntity_rnz0(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6960u;
            c.A1 = 0u;
            c.RA = 2149305216u;
            CheckColliderOffsets_rnz0(c, m);
            if (c.V0 == 0u) {
                c.V0 = 320u;
                goto L43;
            }
            c.V0 = 320u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 512u;
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 8u;
            a.WriteU16(c.S0 + 80u, (ushort)0);
            a.WriteU16(c.S0 + 82u, (ushort)0);
            a.WriteU8(c.S0 + 70u, (byte)c.V1);
            a.WriteU8(c.S0 + 71u, (byte)c.V1);
            goto L37;
            L36: ;
            // L36 waits until AnimateEntity returns 0. It then reserves a record as L19 does,
            // using A1 = 1 and the index × 52; a −1 index ends the entity at L42.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7196u;
            c.A1 = c.S0;
            c.RA = 2149305280u;
            AnimateEntity_rnz0(c, m);
            if (c.V0 != 0u) {
                c.A0 = 4u;
                goto L43;
            }
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149305308u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L42;
            }
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100 and the record address to +124, which L38 and L39 read. Bit
            // 8388608 is set in +52.
            a.WriteU32(c.S0 + 100u, c.A0);
            c.A0 = 104u;
            a.WriteU32(c.S0 + 124u, c.A1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 19u;
            a.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = 561u;
            a.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 200u;
            c.V1 = 127u;
            a.WriteU8(c.A1 + 13u, (byte)c.V0);
            a.WriteU8(c.A1 + 25u, (byte)c.V0);
            c.V0 = 255u;
            a.WriteU8(c.A1 + 12u, (byte)c.A0);
            a.WriteU8(c.A1 + 24u, (byte)c.V1);
            a.WriteU8(c.A1 + 36u, (byte)c.A0);
            a.WriteU8(c.A1 + 37u, (byte)c.V0);
            a.WriteU8(c.A1 + 48u, (byte)c.V1);
            a.WriteU8(c.A1 + 49u, (byte)c.V0);
            // Record coordinates: +8 and +32 get +2 − 16, +20 and +44 get +2 + 28, +10 and +22 get
            // +6 − 48, +34 and +46 get +6 + 12. +38 gets the entity's +36 + 2.
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V1 = c.V0 - 16u;
            c.V0 = c.V0 + 28u;
            a.WriteU16(c.A1 + 8u, (ushort)c.V1);
            a.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 8u);
            c.V1 = a.ReadU16(c.A1 + 20u);
            a.WriteU16(c.A1 + 32u, (ushort)c.V0);
            a.WriteU16(c.A1 + 44u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 48u;
            a.WriteU16(c.A1 + 10u, (ushort)c.V0);
            a.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.A0 = 1627u;
            c.V0 = c.V0 + 12u;
            a.WriteU16(c.A1 + 34u, (ushort)c.V0);
            a.WriteU16(c.A1 + 46u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36u);
            c.V1 = 51u;
            a.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = 37u;
            // Sets +86 = 37, clears +80, +82 and the +128 counter used by L38, plays sound 1627
            // and advances +44.
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            a.WriteU16(c.S0 + 82u, (ushort)0);
            a.WriteU16(c.S0 + 80u, (ushort)0);
            a.WriteU16(c.S0 + 128u, (ushort)0);
            c.RA = 2149305568u;
            PlaySfxPositional_rnz0(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            L37: ;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L43;
            L38: ;
            // L38 increments +128 and adds (new count − 16) to the record's +10 and +22, with
            // 65520 standing for −16 in a halfword. A count going from 0 to 1 moves them by −15,
            // and one going from 16 to 17 moves them by +1.
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.A1 = a.ReadU32(c.S0 + 124u);
            c.A0 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU16(c.S0 + 128u, (ushort)c.A0);
            } else {
                // Once the old count is 17 or more, +128 becomes 29, +71 becomes 64, +18 drops by
                // 32 and +44 advances.
                a.WriteU16(c.S0 + 128u, (ushort)c.A0);
                c.V0 = 29u;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = 64u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S0 + 44u);
                c.V1 = a.ReadU16(c.S0 + 18u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 32u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                a.WriteU16(c.S0 + 18u, (ushort)c.V1);
                goto L43;
            }
            c.V0 = 65520u;
            c.V1 = a.ReadU16(c.A1 + 10u);
            c.V0 = c.A0 + c.V0;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.A1 + 10u, (ushort)c.V1);
            a.WriteU16(c.A1 + 22u, (ushort)c.V1);
            goto L43;
            L39: ;
            // L39 counts +128 down from 29. Each pass moves the record's +10 and +22 by +4, lowers
            // +37 and +49 by 2, and sets +71 = 8 and +18 = −4. At 0 it clears +80, +82 and +60,
            // sets the record's +50 = 8 and advances +44.
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.A1 = a.ReadU32(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S0 + 44u);
                a.WriteU16(c.S0 + 80u, (ushort)0);
                a.WriteU16(c.S0 + 82u, (ushort)0);
                a.WriteU16(c.S0 + 60u, (ushort)0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 8u;
                a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                goto L43;
            }
            c.V0 = a.ReadU16(c.A1 + 10u);
            c.V1 = a.ReadU8(c.A1 + 37u);
            c.V0 = c.V0 + 4u;
            c.V1 = c.V1 + 254u;
            a.WriteU16(c.A1 + 10u, (ushort)c.V0);
            a.WriteU16(c.A1 + 22u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.A1 + 37u, (byte)c.V1);
            a.WriteU8(c.A1 + 49u, (byte)c.V1);
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 4294967292u;
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            goto L43;
            L40: ;
            // L40 lowers +28 by 32 on each pass. When AnimateEntity returns 0, it sets +108 = 128,
            // sets bit 8 in +25 and advances +44.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7212u;
            c.V0 = a.ReadU16(c.S0 + 28u);
            c.A1 = c.S0;
            c.V0 = c.V0 - 32u;
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.RA = 2149305828u;
            AnimateEntity_rnz0(c, m);
            if (c.V0 != 0u) {
                c.V0 = 128u;
                goto L43;
            }
            c.V0 = 128u;
            c.V1 = a.ReadU16(c.S0 + 44u);
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 8u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto L43;
            L41: ;
            // L41 adds 240 to the byte at +108 (−16) and lowers +28 by 16. Starting from 128, +108
            // reaches 0 on the 8th pass, and the entity is then passed on at L42.
            c.V0 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 240u;
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 28u);
            c.V1 = a.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 - 16u;
            if (c.V1 != 0u) {
                a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                goto L43;
            }
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            L42: ;
            // L42 passes the entity in S0 to the routine at 2149253148 and then falls into the L43
            // epilogue.
            c.A0 = c.S0;
            c.RA = 2149305912u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            L43: ;
            // Reloads RA and S0 from SP+20 and SP+16 and adds 24 to SP.
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
