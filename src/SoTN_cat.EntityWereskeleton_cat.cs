/*
 * Runs one update of an entity whose record is passed in A0, using the register context c and the
 * emulated memory p. The halfword at +0x2C selects a step. Values below 0x21 pick a handler
 * address from a word table at 0x801B6D20. Each handler animates, shifts position, checks the
 * player's side and distance, spawns child entities, or destroys the entity, usually choosing the
 * next step through func_us_801CDDD8_cat or SetStep_cat. Byte counters at +0x7C, +0x7E, +0x7F and
 * +0x80 carry timers and random picks from one call to the next. Both exits derive the fields
 * +0x10, +0x12, +0x46 and +0x47 from the halfword at +0x56, either by a fixed two-way choice or
 * through lookup tables.
 */
#pragma warning disable CS0109
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Follows the register convention of the context: the entity pointer arrives in A0, and S0–S4
    /// and RA are saved on a 0x28-byte stack frame so helper calls cannot clobber them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWereskeleton_cat(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP = c.SP - 0x28;
        p.WriteU32(c.SP + 0x14, c.S1);
        // S1 holds the entity record for the whole update. Every field offset below is relative to
        // it, and it survives helper calls because S1 was saved first.
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x24, c.RA);
        p.WriteU32(c.SP + 0x20, c.S4);
        p.WriteU32(c.SP + 0x1C, c.S3);
        p.WriteU32(c.SP + 0x18, c.S2);
        p.WriteU32(c.SP + 0x10, c.S0);
        // Bit 0x100 of the word at +0x34 forces a jump to a later step, but only while the step at
        // +0x2C is still below 0xB.
        c.V0 = p.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V0 < 0xB ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 0x62A;
                c.RA = 0x801D4A90;
                // RA is loaded with a return address before every helper call so callees see a
                // consistent register context.
                PlaySfxPositional_cat(c, p);
                c.V1 = p.ReadU16(c.S1 + 0x2C);
                c.V0 = 0x7;
                // A step of 7 is redirected to 0xC. Any other step below 0xB is redirected to 0xB,
                // and sound 0x62A plays in both cases.
                if (c.V1 != c.V0) {
                    c.V0 = 0xB;
                } else {
                    c.V0 = 0xB;
                    c.V0 = 0xC;
                }
                p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
        }
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V1 < 0x21 ? 1 : 0);
        // Steps of 0x21 or more match no table entry and go straight to the shared tail at
        // L_801D5504.
        if (c.V0 == 0) {
            c.V0 = c.V1 << 0x2;
        } else {
            c.V0 = c.V1 << 0x2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            // Each table entry is four bytes. For example, step 3 reads the word at 0x801B6D20 +
            // 3*4 = 0x801B6D2C.
            c.V0 = p.ReadU32(c.At + 0x6D20);
            uint sw = c.V0;
            // Compares the loaded address against each known handler through nested range checks,
            // so only the handlers listed below are reached directly.
            if (sw <= 0x801D5174) {
                if (sw <= 0x801D4CFC) {
                    if (sw <= 0x801D4AFC) {
                        if (sw == 0x801D4AD4) {
                            goto L_801D4AD4;
                        }
                        if (sw == 0x801D4AFC) {
                            goto L_801D4AFC;
                        }
                    } else {
                        if (sw == 0x801D4B2C) {
                            goto L_801D4B2C;
                        }
                        if (sw == 0x801D4B68) {
                            goto L_801D4B68;
                        }
                        if (sw == 0x801D4CFC) {
                            goto L_801D4CFC;
                        }
                    }
                } else if (sw <= 0x801D4F14) {
                    if (sw == 0x801D4E6C) {
                        goto L_801D4E6C;
                    }
                    if (sw == 0x801D4EB8) {
                        goto L_801D4EB8;
                    }
                    if (sw == 0x801D4F14) {
                        goto L_801D4F14;
                    }
                } else {
                    if (sw == 0x801D4FF8) {
                        goto L_801D4FF8;
                    }
                    if (sw == 0x801D5050) {
                        goto L_801D5050;
                    }
                    if (sw == 0x801D5174) {
                        goto L_801D5174;
                    }
                }
            } else if (sw <= 0x801D5818) {
                if (sw <= 0x801D53D8) {
                    if (sw == 0x801D51EC) {
                        goto L_801D51EC;
                    }
                    if (sw == 0x801D52E0) {
                        goto L_801D52E0;
                    }
                    if (sw == 0x801D53D8) {
                        goto L_801D53D8;
                    }
                } else {
                    if (sw == 0x801D5474) {
                        goto L_801D5474;
                    }
                    if (sw == 0x801D5504) {
                        goto L_801D5504;
                    }
                    if (sw == 0x801D5818) {
                        goto L_801D5818;
                    }
                }
            } else if (sw <= 0x801D589C) {
                if (sw == 0x801D584C) {
                    goto L_801D584C;
                }
                if (sw == 0x801D5878) {
                    goto L_801D5878;
                }
                if (sw == 0x801D589C) {
                    goto L_801D589C;
                }
            } else {
                if (sw == 0x801D58D8) {
                    goto L_801D58D8;
                }
                if (sw == 0x801D5988) {
                    goto L_801D5988;
                }
                if (sw == 0x801D5A40) {
                    goto L_801D5A40;
                }
            }
            // An address that matches no local label is passed to Dispatcher.Call, and the method
            // returns immediately afterwards.
            Dispatcher.Call(c, p, c.V0);
            return;
            L_801D4AD4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x12CC;
            c.RA = 0x801D4AE4;
            InitializeEntity_cat(c, p);
            c.A0 = 0x4F;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBC;
            c.RA = 0x801D4AF4;
            Dispatcher.Call(c, p, 0x801BDD90);
            goto L_801D5504;
            L_801D4AFC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F8;
            c.RA = 0x801D4B0C;
            // When bit 0 of the collision helper's result is set, the step at +0x2C advances by
            // one; otherwise it is rechecked on the next call.
            UnkCollisionFunc3_cat(c, p);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) {
                goto L_801D5504;
            }
            c.V0 = p.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            p.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            goto L_801D5504;
            L_801D4B2C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28B8;
            c.A1 = c.S1;
            c.RA = 0x801D4B3C;
            AnimateEntity_cat(c, p);
            c.RA = 0x801D4B44;
            // +0x14 is set to the inverse of bit 0 of GetSideToPlayer_cat's result. Later handlers
            // read it to choose the sign of every position and movement change.
            GetSideToPlayer_cat(c, p);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.RA = 0x801D4B54;
            GetDistanceToPlayerX_cat(c, p);
            // A signed horizontal distance below 0x70 jumps to the shared random setup at
            // L_801D4EE4, which selects step 3.
            c.V0 = (uint)((int)c.V0 < 0x70 ? 1 : 0);
            if (c.V0 != 0) {
                goto L_801D4EE4;
            }
            goto L_801D5504;
            L_801D4B68:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F0;
            c.RA = 0x801D4B78;
            UnkCollisionFunc2_cat(c, p);
            c.V0 = p.ReadU8(c.S1 + 0x7D);
            // On the first pass, while byte +0x7D is still zero, it is set to 1 and the position
            // nudge is skipped.
            if (c.V0 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x52);
                // A nonzero signed halfword at +0x52 also skips the nudge.
                if (c.V0 != 0) {
                    goto L_801D4C00;
                }
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 << 0x1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    // Index into the halfword table at 0x80182928 by the signed value at +0x56
                    // doubled. For example, +0x56 = 3 reads 0x8018292E. The result is added to
                    // +0x2 when +0x14 is nonzero and subtracted when it is zero.
                    c.V0 = p.ReadU16(c.At + 0x2928);
                    c.V1 = c.V1 + c.V0;
                    p.WriteU16(c.S1 + 0x2, (ushort)c.V1);
                    goto L_801D4C00;
                }
                c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                c.V1 = p.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 << 0x1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16(c.At + 0x2928);
                c.V1 = c.V1 - c.V0;
                p.WriteU16(c.S1 + 0x2, (ushort)c.V1);
                goto L_801D4C00;
            }
            p.WriteU8(c.S1 + 0x7D, (byte)c.V0);
            L_801D4C00:
            c.A1 = p.ReadU16(c.S1 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2908;
            c.RA = 0x801D4C10;
            // CheckColliderOffsets_cat receives the side flag in A1. A zero result sets bit 0 of
            // +0x7E, which ends this step further down.
            CheckColliderOffsets_cat(c, p);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8(c.S1 + 0x7E);
                c.V0 = c.V0 | 0x1;
                p.WriteU8(c.S1 + 0x7E, (byte)c.V0);
            }
            c.V0 = p.ReadU8(c.S1 + 0x80);
            c.V0 = c.V0 << 0x2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // Byte +0x80 (0 or 1) chooses one of two animation pointers at 0x80182854.
            c.A0 = p.ReadU32(c.At + 0x2854);
            c.A1 = c.S1;
            c.RA = 0x801D4C48;
            AnimateEntity_cat(c, p);
            // When AnimateEntity_cat returns zero, the same table offset is applied in the reverse
            // sense to the one used before animating. Counter +0x7F is then decremented, and
            // reaching zero also sets +0x7E.
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 << 0x1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 0x2928);
                    c.V1 = c.V1 - c.V0;
                } else {
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 << 0x1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 0x2928);
                    c.V1 = c.V1 + c.V0;
                }
                p.WriteU16(c.S1 + 0x2, (ushort)c.V1);
                c.V0 = p.ReadU8(c.S1 + 0x7F);
                c.V0 = c.V0 - 1;
                p.WriteU8(c.S1 + 0x7F, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8(c.S1 + 0x7E);
                    c.V0 = c.V0 | 0x1;
                    p.WriteU8(c.S1 + 0x7E, (byte)c.V0);
                }
            }
            // Once any exit condition has set +0x7E, +0x80 is re-rolled to 0 or 1. The shared code
            // at L_801D4EF8 then sets +0x7F to 1 or 2 and calls func_us_801CDDD8_cat with 4.
            c.V0 = p.ReadU8(c.S1 + 0x7E);
            if (c.V0 == 0) {
                goto L_801D5504;
            }
            c.RA = 0x801D4CE8;
            Random_cat(c, p);
            c.V0 = c.V0 & 0x1;
            p.WriteU8(c.S1 + 0x80, (byte)c.V0);
            c.RA = 0x801D4CF4;
            Random_cat(c, p);
            c.A0 = 0x4;
            goto L_801D4EF8;
            L_801D4CFC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F0;
            c.RA = 0x801D4D0C;
            UnkCollisionFunc2_cat(c, p);
            // Applies the same kind of nudge from the table at 0x80182938, with signs opposite to
            // the first nudge of the previous step, and only while +0x52 is zero.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x52);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 << 0x1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 0x2938);
                    c.V1 = c.V1 - c.V0;
                } else {
                    c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 << 0x1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = p.ReadU16(c.At + 0x2938);
                    c.V1 = c.V1 + c.V0;
                }
                p.WriteU16(c.S1 + 0x2, (ushort)c.V1);
            }
            c.A1 = p.ReadU16(c.S1 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2908;
            // This step tests the side opposite the flag, passing +0x14 XOR 1.
            c.A1 = c.A1 ^ 0x1;
            c.RA = 0x801D4D84;
            CheckColliderOffsets_cat(c, p);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8(c.S1 + 0x7E);
                c.V0 = c.V0 | 0x1;
                p.WriteU8(c.S1 + 0x7E, (byte)c.V0);
            }
            c.V0 = p.ReadU8(c.S1 + 0x80);
            c.V0 = c.V0 << 0x2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // The animation pointers for this step start at 0x8018285C, selected again by byte
            // +0x80.
            c.A0 = p.ReadU32(c.At + 0x285C);
            c.A1 = c.S1;
            c.RA = 0x801D4DBC;
            AnimateEntity_cat(c, p);
            if (c.V0 == 0) {
                c.V0 = p.ReadU8(c.S1 + 0x7F);
                c.V0 = c.V0 - 1;
                p.WriteU8(c.S1 + 0x7F, (byte)c.V0);
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU8(c.S1 + 0x7E);
                    c.V0 = c.V0 | 0x1;
                    p.WriteU8(c.S1 + 0x7E, (byte)c.V0);
                }
            }
            // On exit, +0x56 is forced to 1 and +0x2 moves by the halfword at 0x8018293A. The move
            // adds when +0x14 is nonzero and subtracts when it is zero.
            c.V0 = p.ReadU8(c.S1 + 0x7E);
            if (c.V0 == 0) {
                c.V0 = 0x1;
                goto L_801D5504;
            }
            c.V0 = 0x1;
            c.V1 = p.ReadU16(c.S1 + 0x14);
            if (c.V1 == 0) {
                p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            } else {
                p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S1 + 0x2);
                c.V1 = 0x80180000;
                c.V1 = p.ReadU16(c.V1 + 0x293A);
                c.V0 = c.V0 + c.V1;
                goto L_801D4E3C;
            }
            c.V0 = p.ReadU16(c.S1 + 0x2);
            c.V1 = 0x80180000;
            c.V1 = p.ReadU16(c.V1 + 0x293A);
            c.V0 = c.V0 - c.V1;
            L_801D4E3C:
            p.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            // Passes 8 when +0x2E is zero and 9 otherwise, then flips bit 0 of +0x2E. Repeated
            // exits therefore alternate between 8 and 9.
            c.V0 = p.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0) {
                c.A0 = 0x8;
            } else {
                c.A0 = 0x8;
                c.A0 = 0x9;
            }
            c.RA = 0x801D4E58;
            func_us_801CDDD8_cat(c, p);
            c.V0 = p.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            goto L_801D5504;
            L_801D4E6C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2874;
            c.A1 = c.S1;
            c.RA = 0x801D4E7C;
            AnimateEntity_cat(c, p);
            // Waits until AnimateEntity_cat returns zero before setting a new value and calling
            // func_us_801CDDD8_cat with 7.
            if (c.V0 != 0) {
                goto L_801D5504;
            }
            c.V0 = p.ReadU16(c.S1 + 0x14);
            if (c.V0 == 0) {
                // Writes 0x14000 to the word at +0x8 when +0x14 is nonzero. Otherwise it writes
                // 0xFFFEC000, which is -0x14000 as a signed value.
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x4000;
                goto L_801D4EA4;
            }
            c.V0 = 0xFFFE0000;
            c.V0 = c.V0 | 0xC000;
            L_801D4EA4:
            p.WriteU32(c.S1 + 0x8, c.V0);
            c.A0 = 0x7;
            c.RA = 0x801D4EB0;
            func_us_801CDDD8_cat(c, p);
            goto L_801D5504;
            L_801D4EB8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2880;
            c.A1 = c.S1;
            c.RA = 0x801D4EC8;
            AnimateEntity_cat(c, p);
            if (c.V0 != 0) {
                goto L_801D5504;
            }
            c.RA = 0x801D4ED8;
            GetSideToPlayer_cat(c, p);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            // Shared setup: +0x80 becomes 0 or 1 and +0x7F becomes 1 or 2 from two Random_cat
            // calls. The A0 chosen just before (3 here, 4 from L_801D4B68) goes to
            // func_us_801CDDD8_cat.
            L_801D4EE4:
            c.RA = 0x801D4EEC;
            Random_cat(c, p);
            c.V0 = c.V0 & 0x1;
            p.WriteU8(c.S1 + 0x80, (byte)c.V0);
            c.RA = 0x801D4EF8;
            Random_cat(c, p);
            c.A0 = 0x3;
            L_801D4EF8:
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 + 0x1;
            p.WriteU8(c.S1 + 0x7F, (byte)c.V0);
            c.RA = 0x801D4F0C;
            func_us_801CDDD8_cat(c, p);
            goto L_801D5504;
            L_801D4F14:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28F0;
            c.RA = 0x801D4F24;
            UnkCollisionFunc2_cat(c, p);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2864;
            c.A1 = c.S1;
            c.RA = 0x801D4F34;
            AnimateEntity_cat(c, p);
            // On the frame where signed +0x56 is 7, the word at +0x8 moves 0x2800 in the +0x14
            // direction. On frame 0xC it moves 0x2800 back, so the two changes cancel across one
            // pass of the animation.
            c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
            c.V0 = 0x7;
            if (c.V1 != c.V0) {
                c.V0 = 0xC;
            } else {
                c.V0 = 0xC;
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0x2800;
                } else {
                    c.V0 = p.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 - 0x2800;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
                c.V1 = (uint)(short)p.ReadU16(c.S1 + 0x56);
                c.V0 = 0xC;
            }
            if (c.V1 == c.V0) {
                c.V0 = p.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0) {
                    c.V0 = p.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 - 0x2800;
                } else {
                    c.V0 = p.ReadU32(c.S1 + 0x8);
                    c.V0 = c.V0 + 0x2800;
                }
                p.WriteU32(c.S1 + 0x8, c.V0);
            }
            // Sound 0x648 plays only when the low three bits of the word at 0x8003C998 are zero,
            // which is one value in eight.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3668);
            c.V0 = c.V0 & 0x7;
            if (c.V0 == 0) {
                c.A0 = 0x648;
                c.RA = 0x801D4FCC;
                PlaySfxPositional_cat(c, p);
            }
            // The counter at +0x7C increments on every call. Once its value before the increment
            // is 0x61 or more, +0x8 is cleared and step 6 is chosen.
            c.V0 = p.ReadU8(c.S1 + 0x7C);
            c.V1 = c.V0 + 0x1;
            c.V0 = (uint)(c.V0 < 0x61 ? 1 : 0);
            if (c.V0 != 0) {
                p.WriteU8(c.S1 + 0x7C, (byte)c.V1);
                goto L_801D5504;
            }
            p.WriteU8(c.S1 + 0x7C, (byte)c.V1);
            p.WriteU32(c.S1 + 0x8, 0x0);
            c.A0 = 0x6;
            c.RA = 0x801D4FF0;
            func_us_801CDDD8_cat(c, p);
            goto L_801D5504;
            L_801D4FF8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x288C;
            c.A1 = c.S1;
            c.RA = 0x801D5008;
            AnimateEntity_cat(c, p);
            // When the animation ends, func_us_801CDDD8_cat is called with 0xA. The word at +0x50
            // then selects a sound: 7 plays 0x6C9 and 0xB plays 0x6C7.
            if (c.V0 == 0) {
                c.A0 = 0xA;
                c.RA = 0x801D5018;
                func_us_801CDDD8_cat(c, p);
            }
            c.V1 = p.ReadU32(c.S1 + 0x50);
            c.V0 = 0x7;
            if (c.V1 != c.V0) {
                c.V0 = 0xB;
            } else {
                c.V0 = 0xB;
                c.A0 = 0x6C9;
                c.RA = 0x801D5030;
                PlaySfxPositional_cat(c, p);
                c.V1 = p.ReadU32(c.S1 + 0x50);
                c.V0 = 0xB;
            }
            if (c.V1 != c.V0) {
                goto L_801D5504;
            }
            c.A0 = 0x6C7;
            c.RA = 0x801D5048;
            PlaySfxPositional_cat(c, p);
            goto L_801D5504;
            L_801D5050:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x28B8;
            c.A1 = c.S1;
            c.RA = 0x801D5060;
            AnimateEntity_cat(c, p);
            // Computes +0x7C mod 7 by multiplying with 0x24924925 and keeping the high word. For
            // 14: HI = 2, (14-2)>>1 = 6, (2+6)>>2 = 2, and 14 - 7*2 = 0, so a spawn happens. For
            // 15 the remainder is 1.
            c.V0 = 0x24920000;
            c.A0 = p.ReadU8(c.S1 + 0x7C);
            c.V0 = c.V0 | 0x4925;
            ulong prod = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)prod;
            c.HI = (uint)(prod >> 0x20);
            c.V0 = c.HI;
            c.V1 = c.A0 - c.V0;
            c.V1 = c.V1 >> 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 >> 0x2;
            c.V1 = c.V0 << 0x3;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 & 0xFF;
            if (c.A0 == 0) {
                c.A0 = 0x6C8;
                c.RA = 0x801D50A4;
                PlaySfxPositional_cat(c, p);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x56A8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801D50B4;
                // Allocates from the entity range starting at 0x8007A958 and ending 0x1780 bytes
                // later. A zero return means no slot was free and nothing is spawned.
                AllocEntity_cat(c, p);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 0x801D50C8;
                    // The new slot is passed to DestroyEntity_cat before the routine at 0x801BDD90
                    // sets it up with 0x50 and the parent.
                    DestroyEntity_cat(c, p);
                    c.A0 = 0x50;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D50D8;
                    Dispatcher.Call(c, p, 0x801BDD90);
                    c.V0 = p.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.RA = 0x801D50F0;
                        Random_cat(c, p);
                        // Random_cat's low three bits r (0–7) give 0x10000 + r*0x2800, so the
                        // value ranges from 0x10000 to 0x21800. The child's +0x8 gets this value,
                        // negated when the parent's +0x14 is zero.
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0 << 0x2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 0xB;
                        c.V0 = 0x10000;
                        c.V1 = c.V1 + c.V0;
                        p.WriteU32(c.S0 + 0x8, c.V1);
                    } else {
                        c.RA = 0x801D5118;
                        Random_cat(c, p);
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0 << 0x2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 0xB;
                        c.V0 = 0xFFFF0000;
                        c.V0 = c.V0 - c.V1;
                        p.WriteU32(c.S0 + 0x8, c.V0);
                    }
                    // The child's +0xC becomes 0xFFFA4000, and its +0x6 is lowered by 8.
                    c.V1 = 0xFFFA0000;
                    c.V0 = p.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 | 0x4000;
                    p.WriteU32(c.S0 + 0xC, c.V1);
                    c.V0 = c.V0 - 0x8;
                    p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
            }
            // Uses the same 0x61 limit on +0x7C as step L_801D4F14, then calls
            // func_us_801CDDD8_cat with 0xA.
            c.V0 = p.ReadU8(c.S1 + 0x7C);
            c.V1 = c.V0 + 0x1;
            c.V0 = (uint)(c.V0 < 0x61 ? 1 : 0);
            if (c.V0 != 0) {
                p.WriteU8(c.S1 + 0x7C, (byte)c.V1);
                goto L_801D5504;
            }
            p.WriteU8(c.S1 + 0x7C, (byte)c.V1);
            c.A0 = 0xA;
            c.RA = 0x801D516C;
            func_us_801CDDD8_cat(c, p);
            goto L_801D5504;
            L_801D5174:
            c.RA = 0x801D517C;
            GetSideToPlayer_cat(c, p);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 ^ 0x1;
            p.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            c.RA = 0x801D518C;
            GetDistanceToPlayerX_cat(c, p);
            // Step 5 is chosen only when the player is at least 0x71 away and a random bit is set.
            // Otherwise +0x7F and +0x80 are randomised and step 3 is chosen.
            c.V0 = (uint)((int)c.V0 < 0x71 ? 1 : 0);
            if (c.V0 == 0) {
                c.RA = 0x801D51A0;
                Random_cat(c, p);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) {
                    c.A0 = 0x5;
                    c.RA = 0x801D51B4;
                    func_us_801CDDD8_cat(c, p);
                    goto L_801D5504;
                }
            }
            c.RA = 0x801D51C4;
            Random_cat(c, p);
            c.V0 = c.V0 & 0x1;
            c.V0 = c.V0 + 0x1;
            p.WriteU8(c.S1 + 0x7F, (byte)c.V0);
            c.RA = 0x801D51D4;
            Random_cat(c, p);
            c.A0 = 0x3;
            c.V0 = c.V0 & 0x1;
            p.WriteU8(c.S1 + 0x80, (byte)c.V0);
            c.RA = 0x801D51E4;
            func_us_801CDDD8_cat(c, p);
            goto L_801D5504;
            L_801D51EC:
            c.S3 = 0x0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x27A8;
            c.S2 = 0x0;
            while (true) {
                // Interrupts.Poll runs once per iteration of the spawn loop.
                Interrupts.Poll(c, p);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801D5208;
                AllocEntity_cat(c, p);
                c.S0 = c.V0;
                // If allocation fails, this piece is skipped, but S3 and S2 still advance, so the
                // remaining pieces keep their table rows.
                if (c.S0 == 0) {
                    c.A0 = 0x4E;
                } else {
                    c.A0 = 0x4E;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D5220;
                    // Each piece is made with id 0x4E and given +0x16 = 0x8160, +0x34 =
                    // 0xC8002000, step 0xD at +0x2C, and +0x56 = 0x28 + S3. Its +0x14 copies the
                    // parent's.
                    MakeEntityFromId_cat(c, p);
                    c.A0 = 0xC8000000;
                    c.V0 = 0x8160;
                    c.A0 = c.A0 | 0x2000;
                    p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x3C, 0x0);
                    c.V1 = p.ReadU16(c.S1 + 0x14);
                    c.V0 = c.S3 + 0x28;
                    p.WriteU32(c.S0 + 0x34, c.A0);
                    p.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                    c.V0 = p.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32(c.At + 0x2948);
                        // The table X value is negated when the parent's +0x14 is nonzero,
                        // mirroring the layout to the other side.
                        c.V0 = 0 - c.V0;
                    } else {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32(c.At + 0x2948);
                    }
                    p.WriteU32(c.S0 + 0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = p.ReadU32(c.At + 0x294C);
                    c.V0 = 0xD;
                    p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    p.WriteU32(c.S0 + 0xC, c.V1);
                    c.V1 = (uint)(short)p.ReadU16(c.S0 + 0x56);
                    c.V0 = 0x28;
                    // Only the piece with +0x56 = 0x28 (the first) gets bit 2 of +0x19 set and
                    // 0x20000 subtracted from its +0xC.
                    if (c.V1 != c.V0) {
                        c.V1 = 0xFFFE0000;
                    } else {
                        c.V1 = 0xFFFE0000;
                        c.V0 = p.ReadU8(c.S0 + 0x19);
                        c.V0 = c.V0 | 0x4;
                        p.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = p.ReadU32(c.S0 + 0xC);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU32(c.S0 + 0xC, c.V0);
                    }
                }
                c.S3 = c.S3 + 0x1;
                c.V0 = (uint)((int)c.S3 < 0x5 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 0x8;
            }
            c.S2 = c.S2 + 0x8;
            goto L_801D5380;
            L_801D52E0:
            c.S3 = 0x0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x27A8;
            c.S2 = 0x0;
            while (true) {
                Interrupts.Poll(c, p);
                c.A0 = c.S4;
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x801D52FC;
                AllocEntity_cat(c, p);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 0x4E;
                } else {
                    c.A0 = 0x4E;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D5314;
                    MakeEntityFromId_cat(c, p);
                    c.V0 = 0x226;
                    p.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x3C, 0x0);
                    c.V1 = p.ReadU16(c.S1 + 0x14);
                    c.V0 = 0xC8000000;
                    p.WriteU32(c.S0 + 0x34, c.V0);
                    c.V0 = c.S3 + 0x2D;
                    p.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                    p.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                    c.V0 = p.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32(c.At + 0x2948);
                        c.V0 = 0 - c.V0;
                    } else {
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = p.ReadU32(c.At + 0x2948);
                    }
                    p.WriteU32(c.S0 + 0x8, c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = p.ReadU32(c.At + 0x294C);
                    c.V0 = 0xD;
                    p.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    p.WriteU32(c.S0 + 0xC, c.V1);
                }
                c.S3 = c.S3 + 0x1;
                c.V0 = (uint)((int)c.S3 < 0x4 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 0x8;
            }
            c.S2 = c.S2 + 0x8;
            L_801D5380:
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D5390;
            AllocEntity_cat(c, p);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D53C0;
                Dispatcher.Call(c, p, 0x801BDD90);
                c.V0 = 0x2;
                p.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801D53D0;
            DestroyEntity_cat(c, p);
            goto L_801D5504;
            L_801D53D8:
            c.RA = 0x801D53E0;
            // Each call moves the entity, adds 0x4000 to +0xC and 0x80 to +0x1E, then advances
            // +0x7C.
            MoveEntity_cat(c, p);
            c.V0 = p.ReadU32(c.S1 + 0xC);
            c.V0 = c.V0 + 0x4000;
            p.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x1E);
            c.V1 = p.ReadU8(c.S1 + 0x7C);
            c.V0 = c.V0 + 0x80;
            p.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
            c.V0 = c.V1 + 0x1;
            // +0x7C cycles 0–5. On the call where it reads 5 a child is spawned and the counter
            // resets to 0, so one spawn happens every sixth call. The reset happens even if
            // allocation fails.
            c.V1 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V1 != 0) {
                p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
                goto L_801D5504;
            }
            p.WriteU8(c.S1 + 0x7C, (byte)c.V0);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D5420;
            AllocEntity_cat(c, p);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D5438;
                Dispatcher.Call(c, p, 0x801BDD90);
                p.WriteU16(c.S0 + 0x30, 0x0);
                c.RA = 0x801D5440;
                Random_cat(c, p);
                c.V1 = p.ReadU16(c.S0 + 0x2);
                // The child's +0x2 and +0x6 each get (rand & 0x1F) - 0x10, a shift from -16 to
                // +15.
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.V1 - 0x10;
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 + 0x2, (ushort)c.V1);
                c.RA = 0x801D5458;
                Random_cat(c, p);
                c.V1 = p.ReadU16(c.S0 + 0x6);
                c.V0 = c.V0 & 0x1F;
                c.V1 = c.V1 - 0x10;
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.S0 + 0x6, (ushort)c.V1);
            }
            p.WriteU8(c.S1 + 0x7C, 0x0);
            goto L_801D5504;
            L_801D5474:
            c.V0 = 0x80090000;
            c.V0 = p.ReadU16(c.V0 + 0x7490);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0) {
                    goto L_801D5504;
                }
                c.V0 = p.ReadU16(c.S1 + 0x56);
                c.V1 = p.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 | 0x1;
                p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                p.WriteU16(c.S1 + 0x30, (ushort)c.V1);
            } else {
                p.WriteU16(c.S1 + 0x30, 0x0);
            }
            c.V0 = 0x80090000;
            c.V0 = p.ReadU16(c.V0 + 0x7490);
            c.V0 = c.V0 & 0x20;
            // Bit 0x20 lowers +0x56 by one in the same edge-triggered way, latched in +0x2E.
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S1 + 0x56);
                    c.V1 = p.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 - 0x1;
                    c.V1 = c.V1 | 0x1;
                    p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                }
            } else {
                p.WriteU16(c.S1 + 0x2E, 0x0);
            }
        }
        L_801D5504:
        c.V0 = p.ReadU16(c.S1 + 0x56);
        c.V0 = c.V0 - 0x7;
        c.V0 = (uint)(c.V0 < 0x7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 0x16;
        } else {
            c.V0 = 0x16;
            p.WriteU8(c.S1 + 0x46, (byte)c.V0);
            c.V0 = 0xD;
            p.WriteU8(c.S1 + 0x47, (byte)c.V0);
            // For frames 7–13 the fields are +0x46 = 0x16, +0x47 = 0xD, +0x10 = -15 (0xFFF1) and
            // +0x12 = 0xD. Other frames get 0xC, 0x16, 0 and 0.
            c.V0 = 0xFFFFFFF1;
            p.WriteU16(c.S1 + 0x10, (ushort)c.V0);
            c.V0 = 0xD;
            p.WriteU16(c.S1 + 0x12, (ushort)c.V0);
            goto L_801D5550;
        }
        c.V0 = 0xC;
        p.WriteU8(c.S1 + 0x46, (byte)c.V0);
        c.V0 = 0x16;
        p.WriteU8(c.S1 + 0x47, (byte)c.V0);
        p.WriteU16(c.S1 + 0x10, 0x0);
        p.WriteU16(c.S1 + 0x12, 0x0);
        L_801D5550:
        c.RA = p.ReadU32(c.SP + 0x24);
        c.S4 = p.ReadU32(c.SP + 0x20);
        c.S3 = p.ReadU32(c.SP + 0x1C);
        c.S2 = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
        return;
        L_801D5818:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x12E4;
        c.RA = 0x801D5828;
        InitializeEntity_cat(c, p);
        c.V0 = p.ReadU16(c.S1 + 0x30);
        if (c.V0 == 0) {
            c.V0 = 0x9;
        } else {
            c.V0 = 0x9;
            p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            goto L_801D5A40;
        }
        c.V0 = 0x1;
        p.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        goto L_801D5A40;
        L_801D584C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2990;
        c.RA = 0x801D585C;
        // When bit 0 of the result from the collision helper with 0x80182990 is set, SetStep_cat
        // moves on to step 2.
        UnkCollisionFunc3_cat(c, p);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) {
            goto L_801D5A40;
        }
        c.A0 = 0x2;
        c.RA = 0x801D5870;
        SetStep_cat(c, p);
        goto L_801D5A40;
        L_801D5878:
        c.RA = 0x801D5880;
        GetDistanceToPlayerX_cat(c, p);
        // SetStep_cat chooses step 3 once the signed horizontal distance to the player is below
        // 0x50.
        c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D5A40;
        }
        c.A0 = 0x3;
        c.RA = 0x801D5894;
        SetStep_cat(c, p);
        goto L_801D5A40;
        L_801D589C:
        c.V0 = p.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 0x2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = p.ReadU32(c.At + 0x29EC);
        c.A1 = c.S1;
        c.RA = 0x801D58BC;
        AnimateEntity_cat(c, p);
        if (c.V0 != 0) {
            c.V0 = 0x40;
            goto L_801D5A40;
        }
        c.V0 = 0x40;
        p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.A0 = 0x4;
        c.RA = 0x801D58D0;
        SetStep_cat(c, p);
        goto L_801D5A40;
        L_801D58D8:
        c.V0 = p.ReadU16(c.S1 + 0x2E);
        if (c.V0 == 0) {
            c.V0 = p.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0) {
                c.V0 = p.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 - 0x1;
                p.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = c.V0 << 0x10;
                if (c.V0 != 0) {
                    c.A0 = 0x52;
                } else {
                    c.A0 = 0x52;
                    c.A1 = c.S1;
                    c.V0 = p.ReadU16(c.S1 + 0x2E);
                    c.A2 = c.S1 + 0xBC;
                    c.V0 = c.V0 + 0x1;
                    p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    c.RA = 0x801D592C;
                    Dispatcher.Call(c, p, 0x801BDD90);
                    c.RA = 0x801D5934;
                    GetSideToPlayer_cat(c, p);
                    c.V0 = c.V0 & 0x1;
                    // +0xD0 stores bit 0 of GetSideToPlayer_cat's result without inverting it,
                    // unlike +0x14 elsewhere. +0x3A becomes 0x9E and byte +0x86 becomes 1.
                    p.WriteU16(c.S1 + 0xD0, (ushort)c.V0);
                    c.V0 = 0x9E;
                    p.WriteU16(c.S1 + 0x3A, (ushort)c.V0);
                    c.V0 = 0x1;
                    p.WriteU8(c.S1 + 0x86, (byte)c.V0);
                }
            } else {
                c.V0 = p.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 0x1;
                p.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
            }
        }
        // The animation pointer for this step comes from 0x801829F4, again indexed by +0x30.
        c.V0 = p.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 0x2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = p.ReadU32(c.At + 0x29F4);
        c.A1 = c.S1;
        c.RA = 0x801D5980;
        AnimateEntity_cat(c, p);
        goto L_801D5A40;
        L_801D5988:
        c.V0 = p.ReadU16(c.S1 + 0x2E);
        // On the first call (+0x2E zero) this sets byte +0x6C to 0x80, sets bit 0x100 of +0xF0 and
        // bit 3 of +0x19, clears +0x3C, and marks +0x2E so the setup runs once.
        if (c.V0 != 0) {
            c.V0 = 0x80;
        } else {
            c.V0 = 0x80;
            c.A0 = p.ReadU16(c.S1 + 0x2E);
            p.WriteU8(c.S1 + 0x6C, (byte)c.V0);
            c.V0 = p.ReadU32(c.S1 + 0xF0);
            c.V1 = p.ReadU8(c.S1 + 0x19);
            p.WriteU16(c.S1 + 0x3C, 0x0);
            c.A0 = c.A0 + 0x1;
            c.V0 = c.V0 | 0x100;
            c.V1 = c.V1 | 0x8;
            p.WriteU32(c.S1 + 0xF0, c.V0);
            p.WriteU8(c.S1 + 0x19, (byte)c.V1);
            p.WriteU16(c.S1 + 0x2E, (ushort)c.A0);
        }
        // +0x6C counts down once per call, so the entity ends on the 128th call after setup.
        c.V0 = p.ReadU8(c.S1 + 0x6C);
        c.V0 = c.V0 - 0x1;
        p.WriteU8(c.S1 + 0x6C, (byte)c.V0);
        c.V0 = c.V0 & 0xFF;
        if (c.V0 == 0) {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D59F0;
            AllocEntity_cat(c, p);
            c.S0 = c.V0;
            // The spawned entity gets +0x30 = 2 and is raised 0xC on +0x6.
            if (c.S0 == 0) {
                c.A0 = 0x2;
            } else {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D5A08;
                Dispatcher.Call(c, p, 0x801BDD90);
                c.V0 = p.ReadU16(c.S0 + 0x6);
                c.V1 = 0x2;
                p.WriteU16(c.S0 + 0x30, (ushort)c.V1);
                c.V0 = c.V0 - 0xC;
                p.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            }
            c.V0 = 0x80040000;
            // Calls the routine whose address is stored at 0x8003C7DC with 0x691, then destroys
            // this entity. It skips the table update because the record is gone.
            c.V0 = p.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x691;
            c.RA = 0x801D5A30;
            Dispatcher.Call(c, p, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801D5A38;
            DestroyEntity_cat(c, p);
            goto L_801D5A98;
        }
        L_801D5A40:
        c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x56);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU8(c.At + 0x2A28);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x29FC;
        c.V0 = c.V0 << 0x2;
        c.V1 = c.V0 + c.V1;
        // The record's first two bytes are sign-extended into +0x10 and +0x12, so 0xF8 becomes -8.
        // The last two bytes are copied unchanged into +0x46 and +0x47.
        c.V0 = p.ReadU8(c.V1);
        c.V1 = c.V1 + 0x1;
        c.V0 = c.V0 << 0x18;
        c.V0 = (uint)((int)c.V0 >> 0x18);
        p.WriteU16(c.S1 + 0x10, (ushort)c.V0);
        c.V0 = p.ReadU8(c.V1);
        c.V1 = c.V1 + 0x1;
        c.V0 = c.V0 << 0x18;
        c.V0 = (uint)((int)c.V0 >> 0x18);
        p.WriteU16(c.S1 + 0x12, (ushort)c.V0);
        c.V0 = p.ReadU8(c.V1);
        p.WriteU8(c.S1 + 0x46, (byte)c.V0);
        c.V0 = p.ReadU8(c.V1 + 0x1);
        p.WriteU8(c.S1 + 0x47, (byte)c.V0);
        L_801D5A98:
        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
    }
}
