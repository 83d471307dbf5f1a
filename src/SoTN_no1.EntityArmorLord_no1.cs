/*
 * Runs one pass of the EntityArmorLord_no1 behavior on a register-level CPU context: the entity
 * pointer arrives in A0 and stays in S1, and the step number at offset 44 picks a handler. It does
 * so by reading a code address from a table and matching it against the labels below. Handlers
 * animate the entity, count down timers, set the word at 8, spawn entities and change step through
 * SetStep_no1; calls with no local method go through Dispatcher.Call by address. Many handlers
 * then share a tail that writes the fields at 71, 16 and 18, picks an offset from a second table
 * keyed by the halfword at 86, and clamps the halfword at 2. A second group of handlers works on
 * the records addressed by S0 and S2 and leaves through its own epilogue.
 */
namespace Recompiled;

using global::System;
using global::System.Collections.Generic;
using global::System.Numerics;
using global::System.Runtime.CompilerServices;
using global::ZalriVel.Runtime.Dispatch;

public unsafe static partial class SoTN_no1 {
    /// <summary>
    /// All inputs and outputs travel through the CpuContext registers and the memory m. The method
    /// keeps a 40-byte frame on the simulated stack and gives it back on its labeled exits. Before
    /// each call, RA is loaded with a fixed address, the value the callee sees as its return link.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityArmorLord_no1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
        // here.
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves 40 bytes and saves S1, RA and S0 at offsets 28, 32 and 24 for restoreAndReturn.
        // S1 then keeps the entity pointer, because A0 is reused for call arguments.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 28u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S0);
        // Teardown starts when bit 256 of the flag word at 52 is set and the step is below 8.
        // SetStep_no1(8) at the end keeps it from repeating, because step 8 fails the test on
        // later passes.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.S1 + 188u;
                c.RA = 0x801D2D44u;
                // Destroys the record at offset 188, the same address the startup handler passes
                // to CreateEntityFromEntity_no1.
                DestroyEntity_no1(c, m);
                c.A0 = 1875u;
                c.RA = 0x801D2D4Cu;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                // If flag bit 8388608 is also set, the function pointer stored at 2147745792 -
                // 14412 is called with the word at 100. The AND with 0xFF80FFFF (4286513152 |
                // 65535) then clears flag bits 16 to 22.
                c.V0 = mem.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0u) {
                    // Both branches load 3758030848, so the OR below forms 0xDFFFFFFF, which
                    // clears only bit 29 of the flags.
                    c.A1 = 3758030848u;
                } else {
                    c.A1 = 3758030848u;
                    c.A0 = mem.ReadU32(c.S1 + 100u);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14412u);
                    c.RA = 0x801D2D78u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = 4286513152u;
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = c.V1 | 65535u;
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                    c.A1 = 3758030848u;
                }
                c.A1 = c.A1 | 65535u;
                c.V0 = 1u;
                // Sets the shared word at 2149056512 + 11596 to 1. The startup handler reads the
                // same word, so any entity that enters that handler afterwards destroys itself
                // instead of initializing.
                c.At = 2149056512u;
                mem.WriteU32(c.At + 11596u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 52u);
                // Also zeroes the halfword at 60 and lowers the halfword at 36 by 4. The write
                // truncates, so a value of 2 wraps to 65534.
                c.V1 = mem.ReadU16(c.S1 + 36u);
                c.A0 = 8u;
                mem.WriteU16(c.S1 + 60u, (ushort)0);
                c.V0 = c.V0 & c.A1;
                c.V1 = c.V1 - 4u;
                mem.WriteU32(c.S1 + 52u, c.V0);
                mem.WriteU16(c.S1 + 36u, (ushort)c.V1);
                c.RA = 0x801D2DC4u;
                SetStep_no1(c, m);
            }
        }
        // Step dispatch: a step s below 10 reads the word at 2149253120 + 19348 + 4*s, so step 3
        // reads offset 19360. A step of 10 or more skips every handler and goes to hitboxDefault.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
        uint target;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 19348u);
            target = c.V0;
            // The nested comparisons form a binary search over the known handler addresses. A
            // value that matches none falls through to the Dispatcher.Call below.
            if (target <= 2149397552u) {
                if (target <= 2149396804u) {
                    if (target <= 2149396072u) {
                        if (target == 2149395952u) {
                            goto L_801D2DF0;
                        }
                        if (target == 2149396028u) {
                            goto L_801D2E3C;
                        }
                        if (target == 2149396072u) {
                            goto L_801D2E68;
                        }
                    } else {
                        if (target == 2149396100u) {
                            goto L_801D2E84;
                        }
                        if (target == 2149396516u) {
                            goto L_801D3024;
                        }
                        if (target == 2149396804u) {
                            goto L_801D3144;
                        }
                    }
                } else if (target <= 2149397280u) {
                    if (target == 2149397028u) {
                        goto L_801D3224;
                    }
                    if (target == 2149397184u) {
                        goto L_801D32C0;
                    }
                    if (target == 2149397280u) {
                        goto L_801D3320;
                    }
                } else {
                    if (target == 2149397440u) {
                        goto L_801D33C0;
                    }
                    if (target == 2149397544u) {
                        goto L_801D3428;
                    }
                    if (target == 2149397552u) {
                        goto L_801D3430;
                    }
                }
            } else if (target <= 2149399636u) {
                if (target <= 2149399360u) {
                    if (target == 2149397572u) {
                        goto L_801D3444;
                    }
                    if (target == 2149397580u) {
                        goto L_801D344C;
                    }
                    if (target == 2149399360u) {
                        goto L_801D3B40;
                    }
                } else {
                    if (target == 2149399440u) {
                        goto L_801D3B90;
                    }
                    if (target == 2149399484u) {
                        goto L_801D3BBC;
                    }
                    if (target == 2149399636u) {
                        goto L_801D3C54;
                    }
                }
            } else if (target <= 2149400144u) {
                if (target == 2149399816u) {
                    goto L_801D3D08;
                }
                if (target == 2149400024u) {
                    goto L_801D3DD8;
                }
                if (target == 2149400144u) {
                    goto L_801D3E50;
                }
            } else if (target <= 2149400460u) {
                if (target == 2149400336u) {
                    goto L_801D3F10;
                }
                if (target == 2149400460u) {
                    goto L_801D3F8C;
                }
            } else {
                if (target == 2149400720u) {
                    goto L_801D4090;
                }
                if (target == 2149400976u) {
                    goto L_801D4190;
                }
            }
            // A table value that matches no label is called through the dispatcher, and the method
            // returns at once without running either epilogue.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Startup handler. It self-destroys if the shared word is set; otherwise it calls
        // InitializeEntity_no1 with 2149056512 + 2780 and CreateEntityFromEntity_no1 with 75, this
        // entity and S1 + 188. The halfword at 20 becomes bit 0 of the 0x801C44C8 result inverted:
        // a result of 1 stores 0, and a result of 0 or 2 stores 1.
        L_801D2DF0:
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 + 11596u);
            if (c.V0 != 0u) {
                goto destroySelf;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2780u;
            c.RA = 0x801D2E14u;
            InitializeEntity_no1(c, m);
            c.A0 = 75u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188u;
            c.RA = 0x801D2E24u;
            CreateEntityFromEntity_no1(c, m);
            c.RA = 0x801D2E2Cu;
            Dispatcher.Call(c, m, 0x801C44C8u);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            goto hitboxDefault;
        // Waits for UnkCollisionFunc3_no1 with 2149056512 + 11608 to return bit 0 set, then goes
        // to step 2. Either way, 28 goes to storeHitbox.
        L_801D2E3C:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11608u;
            c.RA = 0x801D2E4Cu;
            UnkCollisionFunc3_no1(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
            c.A0 = 2u;
            c.RA = 0x801D2E60u;
            SetStep_no1(c, m);
            c.V0 = 28u;
            goto storeHitbox;
        // Goes to step 3 once the signed 0x801C4458 result is below 160; 160 or more keeps the
        // current step.
        L_801D2E68:
            c.RA = 0x801D2E70u;
            Dispatcher.Call(c, m, 0x801C4458u);
            c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
            goto setStep3;
        // The sub-phase at 46 is 0 only on the first pass. That pass sets the halfword at 20,
        // copies it to byte 132, and advances 46 to 1. It also loads the countdown at 128 from the
        // halfword table at 2149056512 + 11632, indexed 0..3 by the low two bits of the 0x801C19F0
        // result (byte offset 0..6).
        L_801D2E84:
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.RA = 0x801D2E9Cu;
                Dispatcher.Call(c, m, 0x801C44C8u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 20u);
                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.RA = 0x801D2EB4u;
                Dispatcher.Call(c, m, 0x801C19F0u);
                c.V0 = c.V0 & 3u;
                c.V0 = c.V0 << 1;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 11632u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11640u;
            c.A1 = c.S1;
            c.RA = 0x801D2EE8u;
            // A zero result from AnimateEntity_no1 re-aims the halfword at 20; byte 132, not 20,
            // decides the word written next.
            AnimateEntity_no1(c, m);
            if (c.V0 == 0u) {
                c.RA = 0x801D2EF8u;
                Dispatcher.Call(c, m, 0x801C44C8u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11624u;
            c.RA = 0x801D2F14u;
            UnkCollisionFunc2_no1(c, m);
            // The word at 8 becomes 16384 when byte 132 is nonzero, and 4294950912 (-16384 as a
            // signed word) when it is 0.
            c.V0 = mem.ReadU8(c.S1 + 132u);
            if (c.V0 != 0u) {
                c.V0 = 16384u;
            } else {
                c.V0 = 16384u;
                c.V0 = 4294950912u;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 0x801D2F30u;
            Dispatcher.Call(c, m, 0x801C4458u);
            // The 0x801C4458 result is sign-extended from 16 bits into V1. Below 80, byte 132
            // becomes the halfword at 20 inverted; at 113 or more it becomes that value itself.
            // From 80 to 112 it keeps its last value, so a result moving around one threshold does
            // not flip it back and forth.
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V1 < 80 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
                c.V0 = mem.ReadU8(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
            }
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU8(c.S1 + 20u);
                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
            }
            // When the low 16 bits of the countdown at 128 reach 0, the halfword at 20 is reset.
            // SetStep_no1 then gets a byte from the table at 2149056512 + 11600, indexed 0..7 by
            // the low three bits of a 0x801C19F0 result. A countdown of 1 leaves on this pass.
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u) {
                c.RA = 0x801D2F90u;
                Dispatcher.Call(c, m, 0x801C44C8u);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 0x801D2FA0u;
                Dispatcher.Call(c, m, 0x801C19F0u);
                c.V0 = c.V0 & 7u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU8(c.At + 11600u);
                c.RA = 0x801D2FB8u;
                SetStep_no1(c, m);
            }
            // Bit 1024 of the word at 2147942400 + 12076 gives one chance per rising edge. Byte
            // 133 is 0 only on the first pass that sees the bit; on that pass, bit 0 of a
            // 0x801C19F0 result decides whether to re-aim and go to step 7. Byte 133 then stays 1
            // until a pass with the bit clear resets it.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & 1024u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU8(c.S1 + 133u);
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    c.RA = 0x801D2FE8u;
                    Dispatcher.Call(c, m, 0x801C19F0u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u) {
                        c.V0 = 1u;
                    } else {
                        c.V0 = 1u;
                        c.RA = 0x801D2FFCu;
                        Dispatcher.Call(c, m, 0x801C44C8u);
                        c.V0 = c.V0 & 1u;
                        c.V0 = c.V0 ^ 1u;
                        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        c.A0 = 7u;
                        c.RA = 0x801D3010u;
                        SetStep_no1(c, m);
                        c.V0 = 1u;
                    }
                }
                mem.WriteU8(c.S1 + 133u, (byte)c.V0);
                goto hitboxDefault;
            }
            mem.WriteU8(c.S1 + 133u, (byte)0);
            goto hitboxDefault;
        // The sub-phase at 46 picks the work: 0 runs step4Phase0, 1 runs the block after the
        // braces, 2 runs step4Phase2. Any other value only stores 28 at storeHitbox.
        L_801D3024:
            c.V1 = mem.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.V0 = 28u;
                        goto step4Phase0;
                    }
                    c.V0 = 28u;
                    goto storeHitbox;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 28u;
                    goto step4Phase2;
                }
                c.V0 = 28u;
                goto storeHitbox;
            // Waits for the animation at 2149056512 + 11652 to return 0. It then clears the
            // halfwords at 80 and 82, loads 128 into the countdown at 128, and moves to sub-phase
            // 1.
            step4Phase0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 11652u;
                c.A1 = c.S1;
                c.RA = 0x801D3070u;
                AnimateEntity_no1(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 28u;
                    goto storeHitbox;
                }
                c.V0 = 28u;
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V1 = 128u;
                mem.WriteU16(c.S1 + 80u, (ushort)0);
                mem.WriteU16(c.S1 + 82u, (ushort)0);
                mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto hitboxDefault;
            }
            // Sub-phase 1 runs the animation at 11676 and counts 128 down. At 0 it clears 80 and
            // 82 and moves to sub-phase 2.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11676u;
            c.A1 = c.S1;
            c.RA = 0x801D30A8u;
            AnimateEntity_no1(c, m);
            c.V0 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) {
                c.V0 = 2454257664u;
            } else {
                c.V0 = 2454257664u;
                c.V0 = mem.ReadU16(c.S1 + 46u);
                mem.WriteU16(c.S1 + 80u, (ushort)0);
                mem.WriteU16(c.S1 + 82u, (ushort)0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = 2454257664u;
            }
            // Computes the countdown modulo 7 without a divide, using the countdown sign-extended
            // from 16 bits. The quotient is HI of the product with 0x92492493, plus the value,
            // shifted right 2 and corrected for sign. The value minus 7 times the quotient is the
            // remainder. For 126 the quotient is 18 and the remainder 0, so 0x801CA21C is called
            // with 1546 on every seventh count.
            c.V1 = mem.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 | 9363u;
            c.V1 = c.V1 << 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            {
                long product = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 16;
            if (c.A0 != 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
            c.A0 = 1546u;
            c.RA = 0x801D3124u;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            c.V0 = 28u;
            goto storeHitbox;
        // Sub-phase 2 hands the animation result for 11684 to checkAnimation, which goes to step 3
        // once that result is 0.
        step4Phase2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11684u;
            c.A1 = c.S1;
            c.RA = 0x801D313Cu;
            AnimateEntity_no1(c, m);
            goto checkAnimation;
        // On its first pass (46 = 0), zeroes the words at 8 and 12 and sets 46 to 1.
        L_801D3144:
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 46u);
                mem.WriteU32(c.S1 + 8u, 0u);
                mem.WriteU32(c.S1 + 12u, 0u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            // When the signed halfword at 82 is 0 and the signed halfword at 86 equals 20, calls
            // 0x801CA21C with 1735 and then 1873. It then calls the function pointer stored at
            // 2147745792 - 14400 with 4.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82u);
            if (c.V0 != 0u) {
                c.V0 = 20u;
            } else {
                c.V0 = 20u;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                if (c.V1 == c.V0) {
                    c.A0 = 1735u;
                    c.RA = 0x801D3190u;
                    Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.A0 = 1873u;
                    c.RA = 0x801D3198u;
                    Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14400u);
                    c.A0 = 4u;
                    c.RA = 0x801D31ACu;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            // Reads 80 as a full word, so the test needs the 32-bit value spanning offsets 80 to
            // 83 to be exactly 5. The word at 8 then becomes 262144, or 4294705152 (-262144) when
            // the halfword at 20 is 0.
            c.V1 = mem.ReadU32(c.S1 + 80u);
            c.V0 = 5u;
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 262144u;
                } else {
                    c.V0 = 4294705152u;
                }
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11624u;
            c.RA = 0x801D31ECu;
            UnkCollisionFunc2_no1(c, m);
            // Takes one eighth off the word at 8, rounding toward zero; negatives get 7 added
            // before the arithmetic shift. So 262144 becomes 229376, -262144 becomes -229376, and
            // values from -7 to 7 stop changing.
            c.V1 = mem.ReadU32(c.S1 + 8u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = c.V1 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V1 - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11692u;
            c.A1 = c.S1;
            c.RA = 0x801D321Cu;
            AnimateEntity_no1(c, m);
            goto checkAnimation;
        L_801D3224:
            c.V0 = mem.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 46u);
                if (c.V0 == 0u) {
                    c.A0 = 1632u;
                    c.RA = 0x801D3250u;
                    Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.A0 = 1874u;
                    c.RA = 0x801D3258u;
                    Dispatcher.Call(c, m, 0x801CA21Cu);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801D3268u;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 76u;
                    } else {
                        // A slot that was found is filled by CreateEntityFromEntity_no1 with 76.
                        // It gets 2149384192 + 6332 at offset 40, 0 at 44, and this entity's
                        // halfword 20.
                        c.A0 = 76u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D3280u;
                        CreateEntityFromEntity_no1(c, m);
                        c.V1 = mem.ReadU16(c.S1 + 20u);
                        c.V0 = 2149384192u;
                        c.V0 = c.V0 + 6332u;
                        mem.WriteU32(c.S0 + 40u, c.V0);
                        mem.WriteU16(c.S0 + 44u, (ushort)0);
                        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    }
                    c.V0 = mem.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11716u;
            c.A1 = c.S1;
            c.RA = 0x801D32B8u;
            AnimateEntity_no1(c, m);
            goto checkAnimation;
        // Runs the animation at 11744; a zero result sets both 60 and 46 to 3. With the halfword
        // at 80 at 2 or more, it calls func_us_801D1A9C_no1. If flag bit 8388608 at 52 is then
        // clear, checkAnimation sees 0 and goes to step 3.
        L_801D32C0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11744u;
            c.A1 = c.S1;
            c.RA = 0x801D32D0u;
            AnimateEntity_no1(c, m);
            if (c.V0 != 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
            c.RA = 0x801D32FCu;
            func_us_801D1A9C_no1(c, m);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
        // Shared by several handlers: V0 is the value under test, usually an AnimateEntity_no1
        // result, and 0 leads to step 3 through setStep3.
        checkAnimation:
            if (c.V0 != 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
        setStep3:
            c.A0 = 3u;
            c.RA = 0x801D3318u;
            SetStep_no1(c, m);
            c.V0 = 28u;
            goto storeHitbox;
        // Runs the animation at 11756 and goes to step 9 when it returns 0. Independently, when
        // the low three bits of the word at 2147745792 - 13928 are 0 (one value in eight), it
        // calls 0x801CA21C with 1619 and CreateEntityFromEntity_no1 with 6 into a slot from the
        // same range as above.
        L_801D3320:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 11756u;
            c.A1 = c.S1;
            c.RA = 0x801D3330u;
            AnimateEntity_no1(c, m);
            if (c.V0 == 0u) {
                c.A0 = 9u;
                c.RA = 0x801D3340u;
                SetStep_no1(c, m);
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
            c.A0 = 1619u;
            c.RA = 0x801D3360u;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801D3370u;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 6u;
                goto hitboxDefault;
            }
            c.A0 = 6u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D3388u;
            CreateEntityFromEntity_no1(c, m);
            // The new record's halfword at 2 moves by bits 0 to 4 of a 0x801C19F0 result minus 16,
            // a range of -16..15. The halfword at 6 moves by bits 0 to 5 of another result minus
            // 16, a range of -16..47.
            c.RA = 0x801D3390u;
            Dispatcher.Call(c, m, 0x801C19F0u);
            c.V1 = mem.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 31u;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.RA = 0x801D33A8u;
            Dispatcher.Call(c, m, 0x801C19F0u);
            c.V1 = mem.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 & 63u;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
            goto hitboxDefault;
        // A nonzero result from func_us_801D1DAC_no1 ends the entity: destroySelf frees it and
        // goes straight to restoreAndReturn, skipping the tail and the clamp.
        L_801D33C0:
            c.RA = 0x801D33C8u;
            func_us_801D1DAC_no1(c, m);
            if (c.V0 == 0u) {
                c.V0 = 28u;
                goto storeHitbox;
            }
            c.V0 = 28u;
        destroySelf:
            c.A0 = c.S1;
            c.RA = 0x801D33D8u;
            DestroyEntity_no1(c, m);
            goto restoreAndReturn;
        }
    // Common tail: byte 71 gets V0 (28 unless the handler chose otherwise), 16 is zeroed and 18 is
    // set to 12. Then the halfword at 86 minus 4 indexes the table at 2149253120 + 19388. The
    // unsigned compare on a sign-extended value sends values of 86 below 4 or above 30 to
    // L_801D344C. For 86 = 10 it reads index 6, at offset 19412.
    hitboxDefault:
        c.V0 = 28u;
    storeHitbox:
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 86u);
        c.V1 = 12u;
        mem.WriteU16(c.S1 + 16u, (ushort)0);
        mem.WriteU16(c.S1 + 18u, (ushort)c.V1);
        c.V0 = c.V0 - 4u;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(c.V1 < 27u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_801D344C;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 19388u);
        target = c.V0;
        if (target <= 2149399484u) {
            if (target <= 2149397572u) {
                if (target == 2149397544u) {
                    goto L_801D3428;
                }
                if (target == 2149397552u) {
                    goto L_801D3430;
                }
                if (target == 2149397572u) {
                    goto L_801D3444;
                }
            } else if (target <= 2149399360u) {
                if (target == 2149397580u) {
                    goto L_801D344C;
                }
                if (target == 2149399360u) {
                    goto L_801D3B40;
                }
            } else {
                if (target == 2149399440u) {
                    goto L_801D3B90;
                }
                if (target == 2149399484u) {
                    goto L_801D3BBC;
                }
            }
        } else if (target <= 2149400144u) {
            if (target <= 2149399816u) {
                if (target == 2149399636u) {
                    goto L_801D3C54;
                }
                if (target == 2149399816u) {
                    goto L_801D3D08;
                }
            } else {
                if (target == 2149400024u) {
                    goto L_801D3DD8;
                }
                if (target == 2149400144u) {
                    goto L_801D3E50;
                }
            }
        } else if (target <= 2149400460u) {
            if (target == 2149400336u) {
                goto L_801D3F10;
            }
            if (target == 2149400460u) {
                goto L_801D3F8C;
            }
        } else {
            if (target == 2149400720u) {
                goto L_801D4090;
            }
            if (target == 2149400976u) {
                goto L_801D4190;
            }
        }
        // Table values with no matching label go through the dispatcher and return, as in the step
        // switch.
        Dispatcher.Call(c, m, c.V0);
        return;
    // The offset cases: L_801D3428 stores 16 at offset 16 and L_801D3444 stores 7. L_801D3430
    // stores 65534 (the low half of 4294967294, -2 as a signed halfword) and lowers byte 71 to 26.
    L_801D3428:
        c.V0 = 16u;
        goto storeHitboxOffset;
    L_801D3430:
        c.V0 = 4294967294u;
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 26u;
        mem.WriteU8(c.S1 + 71u, (byte)c.V0);
        goto L_801D344C;
    L_801D3444:
        c.V0 = 7u;
    storeHitboxOffset:
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
    // Clamps the signed halfword at 2 so that it plus the signed halfword at 2147942400 + 12430
    // stays at most 144. With 20 there and 130 at 2, the sum 150 is too large and 2 becomes 124; a
    // sum of 144 or less is left alone.
    L_801D344C:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.A0 = c.V0;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 < 145 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 144u;
        } else {
            c.V0 = 144u;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
        }
    // Reloads RA, S1 and S0 from the slots the prologue wrote and releases the 40 bytes.
    restoreAndReturn:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S1 = mem.ReadU32(c.SP + 28u);
        c.S0 = mem.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
        return;
    // Calls InitializeEntity_no1 with 2149056512 + 2816 and sets up the record at S0: byte 128 =
    // 176, byte 124 = 64, halfword 18 = 4, and halfword 22 raised by the low two bits of halfword
    // 48. It then calls CreateEntityFromCurrentEntity_no1 with 80 and S2.
    L_801D3B40:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2816u;
        c.RA = 0x801D3B50u;
        InitializeEntity_no1(c, m);
        c.A0 = 80u;
        c.A1 = c.S2;
        c.V0 = 176u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = 64u;
        mem.WriteU8(c.S0 + 124u, (byte)c.V0);
        c.V0 = 4u;
        mem.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 & 3u;
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
        c.RA = 0x801D3B88u;
        CreateEntityFromCurrentEntity_no1(c, m);
        goto restoreAndReturnAll;
    // Goes to step 2 when UnkCollisionFunc3_no1 with 2149056512 + 12396 returns bit 0 set.
    L_801D3B90:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12396u;
        c.RA = 0x801D3BA0u;
        UnkCollisionFunc3_no1(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto restoreAndReturnAll;
        }
        c.A0 = 2u;
        c.RA = 0x801D3BB4u;
        SetStep_no1(c, m);
        goto restoreAndReturnAll;
    // Copies byte 136 into the halfword at 20. It then calls func_us_801D3918_no1 with S0, passing
    // A1 = 1 when the halfword at 44 is not 2 and 0 when it is.
    L_801D3BBC:
        c.A0 = c.S0;
        c.A1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = mem.ReadU8(c.S0 + 136u);
        c.A1 = c.A1 ^ 2u;
        c.A1 = (uint)(0u < c.A1 ? 1 : 0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.RA = 0x801D3BD8u;
        func_us_801D3918_no1(c, m);
        c.RA = 0x801D3BE0u;
        // A GetDistanceToPlayerY_no1 result below 32 takes priority: step 4, a 0x801CA21C call
        // with 1907, and a zero word at 8. Otherwise a 0x801C4458 result below 24 goes to step 7
        // through setStepAndStop.
        GetDistanceToPlayerY_no1(c, m);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 4u;
            c.RA = 0x801D3BF4u;
            SetStep_no1(c, m);
            c.A0 = 1907u;
            c.RA = 0x801D3BFCu;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            mem.WriteU32(c.S0 + 8u, 0u);
            goto restoreAndReturnAll;
        }
        c.RA = 0x801D3C0Cu;
        Dispatcher.Call(c, m, 0x801C4458u);
        c.V0 = (uint)((int)c.V0 < 24 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 7u;
            goto setStepAndStop;
        }
        // Otherwise the byte countdown at 128 ticks. When it reaches 0 it is reloaded with 176,
        // byte 136 toggles, and the word at 8 is negated, so 262144 becomes -262144 after every
        // 176 passes through here.
        c.A0 = 7u;
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            c.V0 = 176u;
            goto restoreAndReturnAll;
        }
        c.V0 = 176u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 136u);
        c.V1 = mem.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 ^ 1u;
        c.V1 = 0u - c.V1;
        mem.WriteU8(c.S0 + 136u, (byte)c.V0);
        mem.WriteU32(c.S0 + 8u, c.V1);
        goto restoreAndReturnAll;
    // The halfword at 44 switches between 4 and 5 with a gap. State 4 becomes 5 when the
    // 0x801C4458 result is below 100; state 5 becomes 4 when it is 121 or more; each switch zeroes
    // the word at 8. A result of 110 keeps the current state. The re-read after switching to 5
    // lets the second test see 5, and it keeps 5 because the result is below 121.
    L_801D3C54:
        c.RA = 0x801D3C5Cu;
        Dispatcher.Call(c, m, 0x801C4458u);
        c.A0 = c.V0;
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            c.V0 = 5u;
        } else {
            c.V0 = 5u;
            c.V0 = (uint)((int)c.A0 < 100 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU32(c.S0 + 8u, 0u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
            }
            c.V0 = 5u;
        }
        if (c.V1 != c.V0) {
            c.V0 = (uint)((int)c.A0 < 121 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < 121 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mem.WriteU32(c.S0 + 8u, 0u);
            }
        }
        // After the halfword at 20 is set, byte 136 copies it in state 4 and holds its inverse in
        // any other state. Then func_us_801D3918_no1 gets S0 and 2, followed by
        // func_us_801D37A4_no1 and func_us_801D38E4_no1.
        c.RA = 0x801D3CACu;
        Dispatcher.Call(c, m, 0x801C44C8u);
        c.V0 = c.V0 & 1u;
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 ^ 1u;
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 4u;
        if (c.V1 == c.V0) {
            c.V0 = mem.ReadU8(c.S0 + 20u);
            mem.WriteU8(c.S0 + 136u, (byte)c.V0);
        } else {
            c.V0 = mem.ReadU8(c.S0 + 20u);
            c.V0 = c.V0 ^ 1u;
            mem.WriteU8(c.S0 + 136u, (byte)c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 2u;
        c.RA = 0x801D3CF0u;
        func_us_801D3918_no1(c, m);
        c.RA = 0x801D3CF8u;
        func_us_801D37A4_no1(c, m);
        c.RA = 0x801D3D00u;
        func_us_801D38E4_no1(c, m);
        goto restoreAndReturnAll;
    // The AnimateEntity_no1 result is split. A low byte of 0 means step 4 and a 1907 call. Bit 128
    // set, with the signed halfword at 86 equal to 7, calls 0x801CA21C with 1547 and sets the word
    // at 8 to 262144 or -262144 by the halfword at 20.
    L_801D3D08:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12208u;
        c.A1 = c.S0;
        c.RA = 0x801D3D18u;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = c.V1 & 255u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 & 128u;
        } else {
            c.V0 = c.V1 & 128u;
            c.A0 = 4u;
            c.RA = 0x801D3D30u;
            SetStep_no1(c, m);
            c.A0 = 1907u;
            c.RA = 0x801D3D38u;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            goto afterAnimation3D08;
        }
        if (c.V0 == 0u) {
            c.V0 = 7u;
        } else {
            c.V0 = 7u;
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86u);
            if (c.V1 == c.V0) {
                c.A0 = 1547u;
                c.RA = 0x801D3D60u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                c.V0 = mem.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 262144u;
                } else {
                    c.V0 = 262144u;
                    c.V0 = 4294705152u;
                }
                mem.WriteU32(c.S0 + 8u, c.V0);
            }
        }
    // While the word at 8 is nonzero, S2's halfwords at 64 and 66 get the values at offsets 3766
    // and 3768 of the record pointed to by 2147745792 - 14328. The word at 8 also moves 16384
    // toward zero, so 262144 becomes 245760.
    afterAnimation3D08:
        c.V0 = mem.ReadU32(c.S0 + 8u);
        if (c.V0 == 0u) {
            goto checkCollision;
        }
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14328u);
        c.V0 = mem.ReadU16(c.V0 + 3766u);
        mem.WriteU16(c.S2 + 64u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14328u);
        c.V0 = mem.ReadU16(c.V0 + 3768u);
        mem.WriteU16(c.S2 + 66u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 8u);
        if ((int)c.V0 > 0) {
            c.V0 = c.V0 - 16384u;
            goto storeVelocity;
        }
        c.V0 = c.V0 + 16384u;
        goto storeVelocity;
    // Re-aims, calls func_us_801D3918_no1 with S0 and 3, and counts byte 124 down. At 0 it goes to
    // step 8, keeps the 0x801C44C8 result in byte 140, and zeroes the word at 8. A 0x801C4458
    // result of 73 or more then goes to step 3 through setStepAndStop, which also zeroes the word
    // at 8.
    L_801D3DD8:
        c.RA = 0x801D3DE0u;
        Dispatcher.Call(c, m, 0x801C44C8u);
        c.A0 = c.S0;
        c.A1 = 3u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.RA = 0x801D3DF8u;
        func_us_801D3918_no1(c, m);
        c.V0 = mem.ReadU8(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.S0 + 124u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0u) {
            c.A0 = 8u;
            c.RA = 0x801D3E1Cu;
            SetStep_no1(c, m);
            c.RA = 0x801D3E24u;
            Dispatcher.Call(c, m, 0x801C44C8u);
            mem.WriteU8(c.S0 + 140u, (byte)c.V0);
            mem.WriteU32(c.S0 + 8u, 0u);
        }
        c.RA = 0x801D3E34u;
        Dispatcher.Call(c, m, 0x801C4458u);
        c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 3u;
            goto restoreAndReturnAll;
        }
        c.A0 = 3u;
    setStepAndStop:
        c.RA = 0x801D3E48u;
        SetStep_no1(c, m);
        mem.WriteU32(c.S0 + 8u, 0u);
        goto restoreAndReturnAll;
    // Bit 2 of byte 140, stored when the countdown above ran out, picks the animation at
    // 2149056512 + 12340 instead of + 12312. The same S2 copies as above follow.
    L_801D3E50:
        c.V0 = mem.ReadU8(c.S0 + 140u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12312u;
        c.V0 = c.V0 & 2u;
        if (c.V0 != 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 12340u;
        }
        c.A1 = c.S0;
        c.RA = 0x801D3E78u;
        AnimateEntity_no1(c, m);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14328u);
        c.V1 = mem.ReadU16(c.V1 + 3766u);
        mem.WriteU16(c.S2 + 64u, (ushort)c.V1);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14328u);
        c.V1 = mem.ReadU16(c.V1 + 3768u);
        mem.WriteU16(c.S2 + 66u, (ushort)c.V1);
        // When the animation ends: step 7, and byte 124 reloaded from the byte table at 2149056512
        // + 12048, indexed 0..3 by the low two bits of a 0x801C19F0 result. With bit 128 set, a
        // signed halfword at 86 of 45 or 38 calls 0x801CA21C with 1547.
        c.V1 = c.V0;
        c.V0 = c.V1 & 255u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 & 128u;
        } else {
            c.V0 = c.V1 & 128u;
            c.A0 = 7u;
            c.RA = 0x801D3EC0u;
            SetStep_no1(c, m);
            c.RA = 0x801D3EC8u;
            Dispatcher.Call(c, m, 0x801C19F0u);
            c.V0 = c.V0 & 3u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU8(c.At + 12048u);
            mem.WriteU8(c.S0 + 124u, (byte)c.V0);
            goto restoreAndReturnAll;
        }
        if (c.V0 == 0u) {
            c.V0 = 45u;
            goto restoreAndReturnAll;
        }
        c.V0 = 45u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 86u);
        if (c.A0 == c.V0) {
            c.V0 = 38u;
        } else {
            c.V0 = 38u;
            if (c.A0 != c.V0) {
                goto restoreAndReturnAll;
            }
        }
        c.A0 = 1547u;
        c.RA = 0x801D3F08u;
        Dispatcher.Call(c, m, 0x801CA21Cu);
        goto restoreAndReturnAll;
    // Calls 0x801CA21C with 1546 when the low five bits of the word at 2147745792 - 13928 are 0,
    // one value in 32. While the animation at 12220 runs, S2's halfword 60 keeps bit 2 set and its
    // word 52 keeps bits 0xC000 (49152) set. On the pass it returns 0, the masks 65533 and
    // 0xFFFF3FFF clear them and step 5 begins.
    L_801D3F10:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 31u;
        if (c.V0 == 0u) {
            c.A0 = 1546u;
            c.RA = 0x801D3F30u;
            Dispatcher.Call(c, m, 0x801CA21Cu);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12220u;
        c.A1 = c.S0;
        c.V0 = mem.ReadU16(c.S2 + 60u);
        c.V1 = mem.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 | 2u;
        c.V1 = c.V1 | 49152u;
        mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
        mem.WriteU32(c.S2 + 52u, c.V1);
        c.RA = 0x801D3F58u;
        AnimateEntity_no1(c, m);
        if (c.V0 != 0u) {
            c.V0 = 4294901760u;
            goto restoreAndReturnAll;
        }
        c.V0 = 4294901760u;
        c.V0 = c.V0 | 16383u;
        c.A0 = 5u;
        c.V1 = mem.ReadU16(c.S2 + 60u);
        c.A1 = mem.ReadU32(c.S2 + 52u);
        c.V1 = c.V1 & 65533u;
        c.A1 = c.A1 & c.V0;
        mem.WriteU16(c.S2 + 60u, (ushort)c.V1);
        mem.WriteU32(c.S2 + 52u, c.A1);
        c.RA = 0x801D3F84u;
        SetStep_no1(c, m);
        goto restoreAndReturnAll;
    // Animation at 12252; its end sets step 4. With bit 128 set, byte 80 minus 6, kept as a byte
    // in S3, picks an event: 3 calls 0x801CA21C with 1904. 0 sets the word at 8 to 524288 or
    // -524288, copies offsets 3806 and 3808 into S2's 64 and 66, sets bit 2 of S2's 60, and stores
    // 1 at 144. 4 stores 0 at 144 and 3 at S2's 64, and clears that bit. Byte 80 of 9 gives 3.
    L_801D3F8C:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12252u;
        c.A1 = c.S0;
        c.RA = 0x801D3F9Cu;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = c.V1 & 255u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 & 128u;
        } else {
            c.V0 = c.V1 & 128u;
            c.A0 = 4u;
            c.RA = 0x801D3FB4u;
            SetStep_no1(c, m);
            c.A0 = 1907u;
            c.RA = 0x801D3FBCu;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            goto afterAnimation3F8C;
        }
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.S0 + 80u);
            // S1 and S3 serve as scratch here; restoreAndReturnAll reloads them.
            c.S1 = c.V0 - 6u;
            c.S3 = c.S1 & 255u;
            c.V0 = 3u;
            if (c.S3 == c.V0) {
                c.A0 = 1904u;
                c.RA = 0x801D3FF0u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
            }
            if (c.S3 != 0u) {
                c.V1 = c.S1 & 255u;
            } else {
                c.V1 = c.S1 & 255u;
                c.V0 = mem.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 524288u;
                } else {
                    c.V0 = 524288u;
                    c.V0 = 4294443008u;
                }
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14328u);
                c.V0 = mem.ReadU16(c.V0 + 3806u);
                mem.WriteU16(c.S2 + 64u, (ushort)c.V0);
                c.V1 = 2147745792u;
                c.V1 = mem.ReadU32(c.V1 - 14328u);
                c.V0 = mem.ReadU16(c.S2 + 60u);
                c.V1 = mem.ReadU16(c.V1 + 3808u);
                c.V0 = c.V0 | 2u;
                mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 66u, (ushort)c.V1);
                mem.WriteU32(c.S0 + 144u, c.V0);
                c.V1 = c.S1 & 255u;
            }
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                c.V1 = 3u;
            } else {
                c.V1 = 3u;
                mem.WriteU32(c.S0 + 144u, 0u);
                c.V0 = mem.ReadU16(c.S2 + 60u);
                mem.WriteU16(c.S2 + 64u, (ushort)c.V1);
                c.V0 = c.V0 & 65533u;
                mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
            }
        }
    // A nonzero word at 8 moves 32768 toward zero, so 524288 reaches 0 after 16 passes. A zero
    // word skips the change, but checkCollision still runs.
    afterAnimation3F8C:
        c.V1 = mem.ReadU32(c.S0 + 8u);
        if (c.V1 == 0u) {
            goto checkCollision;
        }
        if ((int)c.V1 <= 0) {
            c.V0 = 32768u;
            goto addToVelocity;
        }
        c.V0 = 32768u;
        c.V0 = 4294934528u;
        goto addToVelocity;
    // With bit 128 set and byte 80 equal to 7, sets the word at 8 to 524288 or -524288 and calls
    // 0x801CA21C with 1673. It then allocates from the range starting at 2148007936 - 22184 and
    // calls CreateEntityFromCurrentEntity_no1 with 88 and that slot. The new record gets S0 at
    // offset 124 and the halfword at 20.
    L_801D4090:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12276u;
        c.A1 = c.S0;
        c.RA = 0x801D40A0u;
        AnimateEntity_no1(c, m);
        c.V1 = c.V0;
        c.V0 = c.V1 & 255u;
        if (c.V0 != 0u) {
            c.V0 = c.V1 & 128u;
        } else {
            c.V0 = c.V1 & 128u;
            c.A0 = 4u;
            c.RA = 0x801D40B8u;
            SetStep_no1(c, m);
            c.A0 = 1907u;
            c.RA = 0x801D40C0u;
            Dispatcher.Call(c, m, 0x801CA21Cu);
            goto afterAnimation4090;
        }
        if (c.V0 != 0u) {
            c.V0 = mem.ReadU8(c.S0 + 80u);
            c.S1 = c.V0 - 7u;
            c.V0 = c.S1 & 255u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 524288u;
                } else {
                    c.V0 = 524288u;
                    c.V0 = 4294443008u;
                }
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.A0 = 1673u;
                c.RA = 0x801D4108u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801D4118u;
                AllocEntity_no1(c, m);
                c.S2 = c.V0;
                c.A0 = 88u;
                c.A1 = c.S2;
                c.RA = 0x801D4128u;
                CreateEntityFromCurrentEntity_no1(c, m);
                c.V0 = mem.ReadU16(c.S0 + 20u);
                mem.WriteU32(c.S2 + 124u, c.S0);
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
            }
        }
    // Here the word at 8 moves 65536 toward zero, so 524288 reaches 0 after 8 passes.
    afterAnimation4090:
        c.V1 = mem.ReadU32(c.S0 + 8u);
        if (c.V1 == 0u) {
            goto checkCollision;
        }
        if ((int)c.V1 <= 0) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            c.V0 = 4294901760u;
        }
    addToVelocity:
        c.V0 = c.V1 + c.V0;
    storeVelocity:
        mem.WriteU32(c.S0 + 8u, c.V0);
    // Calls UnkCollisionFunc2_no1 with 2149056512 + 12388. Only when both bits 32 and 64 of its
    // result are set is the word at 8 subtracted from the word at offset 0.
    checkCollision:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12388u;
        c.RA = 0x801D4168u;
        UnkCollisionFunc2_no1(c, m);
        c.V0 = c.V0 & 96u;
        c.V1 = 96u;
        if (c.V0 != c.V1) {
            goto restoreAndReturnAll;
        }
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.S0, c.V0);
        goto restoreAndReturnAll;
    // Runs the animation at 12296, then lowers byte 108 by two per pass without going below 0. So
    // 5 becomes 3 and 2 becomes 0, while 1 stops at 0 because the second decrement is skipped once
    // the first reaches 0.
    L_801D4190:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 12296u;
        c.A1 = c.S0;
        c.RA = 0x801D41A0u;
        AnimateEntity_no1(c, m);
        c.V0 = mem.ReadU8(c.S0 + 108u);
        if (c.V0 != 0u) {
            c.V1 = mem.ReadU8(c.S0 + 108u);
            c.V0 = c.V1 - 1u;
            mem.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 108u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 - 2u;
            } else {
                c.V0 = c.V1 - 2u;
                mem.WriteU8(c.S0 + 108u, (byte)c.V0);
            }
        }
        // The byte countdown at 124 destroys the record at S0 when it reaches 0. The loop below
        // still runs on that pass and compares the value 0.
        c.V0 = mem.ReadU8(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.S0 + 124u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.A0 = c.S0;
            c.RA = 0x801D41F8u;
            DestroyEntity_no1(c, m);
        }
        // Sixteen passes, index S1 = 0..15: when byte 124 equals entry S1 of the byte table at
        // 2149056512 + 12052, an entity is spawned. Index 14 calls 0x801CA21C with 1905, other
        // even indexes call it with 1619, and odd ones spawn without a call.
        c.S3 = 2148007936u;
        c.S3 = c.S3 - 10152u;
        c.A0 = c.S1 & 255u;
        while (true) {
            // Gives the runtime's interrupt poll a turn on every pass of the loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.S0 + 124u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 12052u);
            if (c.V1 != c.V0) {
                c.V0 = 14u;
            } else {
                c.V0 = 14u;
                if (c.A0 != c.V0) {
                    c.V0 = c.S1 & 1u;
                } else {
                    c.V0 = c.S1 & 1u;
                    c.A0 = 1905u;
                    goto playSound;
                }
                if (c.V0 != 0u) {
                    c.A0 = c.S3;
                    goto allocDebris;
                }
                c.A0 = c.S3;
                c.A0 = 1619u;
            playSound:
                c.RA = 0x801D4244u;
                Dispatcher.Call(c, m, 0x801CA21Cu);
                c.A0 = c.S3;
            allocDebris:
                c.A1 = c.S3 + 6016u;
                c.RA = 0x801D4250u;
                AllocEntity_no1(c, m);
                c.S2 = c.V0;
                // A null slot from AllocEntity_no1 skips the setup but not the remaining loop
                // passes.
                if (c.S2 == 0u) {
                    c.A0 = 2u;
                } else {
                    // Each spawn gets halfword 48 = 2 and a halfword 36 one below this record's
                    // 36. Its 2 and 6 are raised by the halfword pair at 12068 + 4*index; index 3
                    // reads offsets 12080 and 12082.
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.RA = 0x801D4264u;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V0 = 2u;
                    c.A0 = c.S1 & 255u;
                    mem.WriteU16(c.S2 + 48u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 36u);
                    c.A0 = c.A0 << 2;
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 2u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = mem.ReadU16(c.At + 12068u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 6u);
                    c.At = 2149056512u;
                    c.At = c.At + c.A0;
                    c.V1 = mem.ReadU16(c.At + 12070u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                }
            }
            c.S1 = c.S1 + 1u;
            c.V0 = c.S1 & 255u;
            c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.S1 & 255u;
        }
        c.A0 = c.S1 & 255u;
    // Reloads RA and S3 through S0 from offsets 32 down to 16 and releases the 40-byte frame.
    restoreAndReturnAll:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
