/*
 * Moves one segment of a chain of entity records each time it runs. A0 holds the record address,
 * and all state lives in that record, in fixed tables, in global halfwords and in a small stack
 * frame. The low byte of the halfword at +0x30 is the segment index: segment 0 follows a point
 * offset from the global position words at 0x800733D8/0x800733DC, segments 1–7 hang from the
 * record 0xBC bytes earlier under inertia, gravity and a length limit, and segments 8 and up sit
 * midway between the records eight and seven slots back. The halfword at +0x2C is a step number:
 * step 0 sets the segment up, switches it to step 2 and runs the method again at once, step 1
 * steers from a state table and a hold timer, and step 2 takes velocities and behaviours from
 * tables keyed by the global halfword at 0x80073428. Velocities at +0x8/+0xC, the previous
 * position at +0x7C/+0x80 and the last saved position at +0x98/+0x9C link one call to the next,
 * and the save block near the end refreshes the last two.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_ric {

        /// <summary>
        /// Takes the entity record address in c.A0 and works only through c and m. Callees take
        /// arguments in A0–A2 and return in V0. The exit at the end of the main path restores every
        /// S-register, FP, RA and SP to their values on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityWhip(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if m is any other IMemory type. product holds
            // the 64-bit results of the signed multiplies; they are split into c.LO and c.HI
            // wherever the high word is needed.
            PSMemory mem = (PSMemory)m;
            long product;

            // Reserve stack space and save registers.
            c.SP -= 0x88;
            // S1 is saved before it takes the entity address, because every later record access is
            // relative to S1 and the caller's value must come back at the end.
            mem.WriteU32(c.SP + 0x64, c.S1);
            // Move ent to S1.
            c.S1 = c.A0;
            // Slots 0x60–0x84 hold the saved registers. Below them, SP+0x38 keeps the old Y
            // position and SP+0x40 keeps the high-byte flag for this call.
            mem.WriteU32(c.SP + 0x84, c.RA);
            mem.WriteU32(c.SP + 0x80, c.FP);
            mem.WriteU32(c.SP + 0x7C, c.S7);
            mem.WriteU32(c.SP + 0x78, c.S6);
            mem.WriteU32(c.SP + 0x74, c.S5);
            mem.WriteU32(c.SP + 0x70, c.S4);
            mem.WriteU32(c.SP + 0x6C, c.S3);
            mem.WriteU32(c.SP + 0x68, c.S2);
            mem.WriteU32(c.SP + 0x60, c.S0);

            // The halfword at +0x30 is split in two. The low byte becomes the segment index in FP,
            // which holds for the whole call. The high byte is masked but not shifted and parked
            // at SP+0x40, where later code tests it only for zero. Example: 0x0103 gives FP = 3
            // and a stored flag of 0x0100.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.T0 = c.V0 & 0xFF00;
            c.V0 &= 0xFF;
            c.FP = c.V0;
            // Both branches store the flag, but only segment 0 runs the countdown at +0xA6. It is
            // read sign-extended, so any nonzero value, negative ones included, drops by one, and
            // zero stays zero. Segment 0 reloads it with 0x20 when its state changes, further
            // down.
            if (c.V0 != 0) {
                mem.WriteU16(c.SP + 0x40, (ushort)c.T0);
            }
            else {
                mem.WriteU16(c.SP + 0x40, (ushort)c.T0);

                // Check and update whip cooldown.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0xA6);
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S1 + 0xA6, (ushort)c.V0);
                }
            }

            // A zero in the global halfword at 0x80072F66 destroys this entity and jumps straight
            // to the register restore, skipping all movement and save work. Any nonzero value
            // keeps the entity, and that value stays in A0 for the step 2 test just below.
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU16(c.A0 + 0x2F66);
            if (c.A0 != 0) {
                c.V0 = 0x2;
            }
            else {
                c.V0 = 0x2;
                c.A0 = c.S1;
                c.RA = 0x80166804;
                DestroyEntity_ric(c, m);
                goto restoreRegisters;
            }

            // When the step is 2 and that global also equals 2, the segment falls back to step 1.
            // Its velocities are cleared, +0x16 becomes 0x8148 and +0x8C becomes 0x600. The state
            // at +0x88 becomes 3 when the facing halfword at 0x800733EC is nonzero, otherwise 2,
            // the value still held in A0.
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V1 == c.V0) {
                if (c.A0 != c.V1) {
                    c.V0 = 1;
                }
                else {
                    c.V0 = 1;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x8148;
                    mem.WriteU32(c.S1 + 0x8, 0);
                    mem.WriteU32(c.S1 + 0xC, 0);
                    mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                    if (c.V0 != 0) {
                        c.V0 = 0x3;
                    }
                    else {
                        c.V0 = 0x3;
                        mem.WriteU32(c.S1 + 0x88, c.A0);
                        goto setWhipSpeed;
                    }
                    mem.WriteU32(c.S1 + 0x88, c.V0);
                    setWhipSpeed:
                    c.V0 = 0x600;
                    mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                }
            }
            // For any nonzero step, the distance the record moved since +0x98/+0x9C were last
            // saved is added to the previous position at +0x7C/+0x80. Moving both points together
            // keeps their difference, which the inertia code reads as velocity. Example: X saved
            // as 0x100000 and now 0x120000 adds 0x20000 to +0x7C.
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            if (c.V0 != 0) {
                c.A1 = mem.ReadU32(c.S1);
                c.V1 = mem.ReadU32(c.S1 + 0x98);
                c.A0 = mem.ReadU32(c.S1 + 0x4);
                c.V0 = mem.ReadU32(c.S1 + 0x9C);
                c.S0 = c.A1 - c.V1;
                c.A2 = c.A0 - c.V0;
                c.V0 = mem.ReadU32(c.S1 + 0x7C);
                c.V1 = mem.ReadU32(c.S1 + 0x80);
                c.V0 = c.S0 + c.V0;
                c.V1 = c.A2 + c.V1;
                mem.WriteU32(c.S1 + 0x7C, c.V0);
                mem.WriteU32(c.S1 + 0x80, c.V1);
            }

            // Bits 12–15 of the word at 0x80072EE8 pick one of nine tables of nine words each,
            // spaced 0x24 bytes apart from 0x80155B2C to 0x80155C4C. The current +0x88 value
            // indexes the chosen table at 4 bytes per entry, and the word found becomes the new
            // state in S4. Example: bits 0x2000 with +0x88 = 2 read the word at 0x80155B98 + 8.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 0x2EE8);
            c.V1 = c.V0 & 0xF000;
            c.V0 = 0x1000;
            // Each test reloads V0 with the next pattern whether or not it matched, so the chain
            // checks 0x1000, 0x4000, 0x2000, 0x8000, 0x3000, 0x9000, 0x6000 and 0xC000 in turn.
            // Because the patterns differ, at most one lookup fires.
            if (c.V1 != c.V0) {
                c.V0 = 0x4000;
            } else {
                c.V0 = 0x4000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5B2C);
                c.V0 = 0x4000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0x2000;
            } else {
                c.V0 = 0x2000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5B98);
                c.V0 = 0x2000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0x8000;
            } else {
                c.V0 = 0x8000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5B50);
                c.V0 = 0x8000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0x3000;
            } else {
                c.V0 = 0x3000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5B74);
                c.V0 = 0x3000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0x9000;
            } else {
                c.V0 = 0x9000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5BBC);
                c.V0 = 0x9000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0x6000;
            } else {
                c.V0 = 0x6000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5BE0);
                c.V0 = 0x6000;
            }
            if (c.V1 != c.V0) {
                c.V0 = 0xC000;
            } else {
                c.V0 = 0xC000;
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5C04);
                c.V0 = 0xC000;
            }
            if (c.V1 == c.V0) {
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5C28);
            }
            // Zero in those bits has its own table at 0x80155C4C and needs no loaded constant for
            // the compare.
            if (c.V1 == 0) {
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = c.V0 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.S4 = mem.ReadU32(c.At + 0x5C4C);
            }

            // +0x86 is cleared for every segment. Segment 0 then builds its anchor (S3,S5) from
            // signed halfword offset tables. The table is chosen by step, by the global halfword
            // at 0x80073404 and by facing, and the global position words are added to the result.
            if (c.FP != 0) {
                mem.WriteU16(c.S1 + 0x86, (ushort)0);
            }
            else {
                mem.WriteU16(c.S1 + 0x86, (ushort)0);
                // In step 1 the offsets follow the new state S4. Facing selects between two X
                // tables, and the Y value comes from a table shared by both. The table group
                // depends on whether 0x80073404 holds 2, 0 or another value.
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                }
                else {
                    c.V0 = 2;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 0x3404);
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                        if (c.V0 != 0) {
                            c.V0 = c.S4 << 2;
                        }
                        else {
                            c.V0 = c.S4 << 2;
                            c.V0 = c.S4 << 1;
                            c.At = 0x80150000;
                            c.At = c.At + c.V0;
                            c.S3 = (uint)(short)mem.ReadU16(c.At + 0x5A40);
                            c.V0 = c.S4 << 2;
                            goto loadStandingOffsetY;
                        }
                        c.At = 0x80150000;
                        c.At = c.At + c.V0;
                        c.S3 = (uint)(short)mem.ReadU16(c.At + 0x5A1C);
                        c.V0 = c.S4 << 2;
                        loadStandingOffsetY:
                        c.At = 0x80150000;
                        c.At = c.At + c.V0;
                        c.S5 = (uint)(short)mem.ReadU16(c.At + 0x5A1E);
                        // The offsets are whole units. Shifting left by 16 moves them into the
                        // upper half of the 32-bit position before the global words are added.
                        c.S3 = c.S3 << 16;
                        goto addPlayerPosition;
                    }
                    if (c.V1 == 0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                        if (c.V0 != 0) {
                            c.V0 = c.S4 << 2;
                        }
                        else {
                            c.V0 = c.S4 << 2;
                            c.V0 = c.S4 << 1;
                            c.At = 0x80150000;
                            c.At = c.At + c.V0;
                            c.S3 = (uint)(short)mem.ReadU16(c.At + 0x5A08);
                            c.V0 = c.S4 << 2;
                            goto loadOffsetY;
                        }
                        c.At = 0x80150000;
                        c.At = c.At + c.V0;
                        c.S3 = (uint)(short)mem.ReadU16(c.At + 0x59E4);
                        c.V0 = c.S4 << 2;
                    }
                    else {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                        if (c.V0 != 0) {
                            c.V0 = c.S4 << 2;
                        }
                        else {
                            c.V0 = c.S4 << 2;
                            c.V0 = c.S4 << 1;
                            c.At = 0x80150000;
                            c.At = c.At + c.V0;
                            c.S3 = (uint)(short)mem.ReadU16(c.At + 0x5A78);
                            c.V0 = c.S4 << 2;
                            goto loadOffsetY;
                        }
                        c.At = 0x80150000;
                        c.At = c.At + c.V0;
                        c.S3 = (uint)(short)mem.ReadU16(c.At + 0x5A54);
                        c.V0 = c.S4 << 2;
                    }
                    loadOffsetY:
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.S5 = (uint)(short)mem.ReadU16(c.At + 0x59E6);
                    c.S3 = c.S3 << 16;
                    goto addPlayerPosition;
                }
                // In other steps the offset pair is indexed by the global halfword at 0x80073428,
                // at 4 bytes per pair. It comes from 0x801559C8 when 0x80073404 equals 2, which V0
                // still holds, and from 0x801559AC otherwise. Example: index 3 reads X at
                // 0x801559AC + 12 and Y two bytes after it.
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3404);
                if (c.V1 == c.V0) {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x3428);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.S3 = (uint)(short)mem.ReadU16(c.At + 0x59C8);
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.S5 = (uint)(short)mem.ReadU16(c.At + 0x59CA);
                }
                else {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x3428);
                    c.V0 = c.V0 << 2;
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.S3 = (uint)(short)mem.ReadU16(c.At + 0x59AC);
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.S5 = (uint)(short)mem.ReadU16(c.At + 0x59AE);
                }
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                // X is mirrored for facing 0 before the shift. Example: -5 is 0xFFFFFFFB, which
                // becomes 0xFFFB0000 after the shift.
                if (c.V0 == 0) {
                    c.S3 = 0u - c.S3;
                }
                c.S3 = c.S3 << 16;
                addPlayerPosition:
                c.S5 = c.S5 << 16;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 0x33D8);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 + 0x33DC);
                c.S3 = c.S3 + c.V0;
                c.S5 = c.S5 + c.V1;
                goto checkStep;
            }
            // Any nonzero index anchors to the position words of the record 0xBC bytes earlier, so
            // each segment hangs from the one before it. S1 is moved back and then restored, so
            // later field accesses still hit this record.
            c.S1 = c.S1 - 0xBC;
            c.S3 = mem.ReadU32(c.S1);
            c.S5 = mem.ReadU32(c.S1 + 0x4);
            c.S1 = c.S1 + 0xBC;

            checkStep:
            c.V1 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 0xFFFF8012;
                        goto initChain;
                    }
                    c.V0 = 0xFFFF8012;
                    goto updatePosition;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                    goto stepRetract;
                }
                c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                goto updatePosition;

                initChain:
                mem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 0x1E;
                mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0x8138;
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = 0x46;
                c.S0 = c.FP;
                mem.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
                // Segments 0–7 get +0x46/+0x47 = 3, +0x10/+0x12 cleared and +0xB0 = 0xE. They then
                // call RicSetSubweaponParams with the record in A0. Segments 8 and up skip this
                // block.
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                }
                else {
                    c.A0 = c.S1;
                    c.V0 = 3;
                    mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0x47, (byte)c.V0);
                    c.V0 = 0xE;
                    mem.WriteU16(c.S1 + 0x10, (ushort)0);
                    mem.WriteU16(c.S1 + 0x12, (ushort)0);
                    mem.WriteU16(c.S1 + 0xB0, (ushort)c.V0);
                    c.RA = 0x80166C44;
                    RicSetSubweaponParams(c, m);
                }
                if (c.S0 != 0) {
                    c.V0 = 7;
                }
                else {
                    c.V0 = 7;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                    c.V0 = c.V0 - 2;
                    mem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                    c.V0 = 7;
                }
                // Segment 7 raises +0x56 to 0x1F and increments both bytes +0x46/+0x47, so after
                // the block above they read 4.
                if (c.S0 != c.V0) {
                    c.A0 = 2;
                }
                else {
                    c.A0 = 2;
                    c.V0 = 0x1F;
                    mem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S1 + 0x46);
                    c.V1 = mem.ReadU8(c.S1 + 0x47);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 + 1;
                    mem.WriteU8(c.S1 + 0x46, (byte)c.V0);
                    mem.WriteU8(c.S1 + 0x47, (byte)c.V1);
                }
                // The segment starts at rest on its anchor. The position, the previous position
                // (+0x7C/+0x80) and the saved position (+0x98/+0x9C) all take (S3,S5), so the next
                // inertia step sees zero motion. +0x34 becomes 0x04070000, +0x8C becomes 0x500,
                // and +0x24 becomes the 0x800733FC global plus 4.
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x33FC;
                c.V1 = mem.ReadU16(c.S0);
                mem.WriteU32(c.S1, c.S3);
                c.A1 = mem.ReadU32(c.S1);
                mem.WriteU32(c.S1 + 0x4, c.S5);
                c.A2 = mem.ReadU32(c.S1 + 0x4);
                c.V0 = 0x04070000;
                mem.WriteU32(c.S1 + 0x34, c.V0);
                c.V0 = 0x500;
                mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                mem.WriteU32(c.S1 + 0x7C, c.A1);
                c.V0 = mem.ReadU32(c.S1 + 0x7C);
                mem.WriteU32(c.S1 + 0x80, c.A2);
                c.A1 = mem.ReadU32(c.S1 + 0x80);
                c.V1 = c.V1 + 4;
                mem.WriteU16(c.S1 + 0x24, (ushort)c.V1);
                mem.WriteU32(c.S1 + 0x98, c.V0);
                mem.WriteU32(c.S1 + 0x9C, c.A1);
                // The function pointer stored at 0x8003C7B8 is called through the dispatcher with
                // A1 = 1. Its result is sign-extended from 16 bits and kept at +0x64, where -1
                // means no record; that value is tested again near the end of every call.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x80166CEC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                if (c.V0 == c.V1) {
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                }
                else {
                    mem.WriteU32(c.S1 + 0x64, c.V0);
                    c.V1 = mem.ReadU32(c.S1 + 0x64);
                    // A valid index selects a 0x34-byte record in the array at 0x80086FEC, since
                    // the shifts and adds compute idx*13*4. Example: index 2 gives 0x68, so the
                    // record sits at 0x80087054. The code also sets bit 0x800000 of +0x34, which
                    // gates the record updates at the end of each call and the calls through
                    // 0x8003C7B4.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x800000;
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                    c.V0 = 0x7F;
                    mem.WriteU8(c.A1 + 0x4, (byte)c.V0);
                    mem.WriteU8(c.A1 + 0x5, (byte)c.V0);
                    mem.WriteU8(c.A1 + 0x6, (byte)c.V0);
                    c.V0 = 0x1F;
                    mem.WriteU8(c.A1 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.A1 + 0x11, (byte)c.V0);
                    mem.WriteU8(c.A1 + 0x12, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0);
                    c.V1 = 0x35;
                    mem.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                }
                // With the step set to 2, the method calls itself on the same record, so the new
                // segment's first step 2 pass happens in this same call. The nested call restores
                // S-registers and FP when it returns, and this frame then runs its own position
                // update.
                c.V0 = 0x2;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                c.A0 = c.S1;
                c.RA = 0x80166D7C;
                RicEntityWhip(c, m);
                goto updatePosition;
            }

            // This is step 1 with the flag clear. When +0x16 lies in 0x8140–0x8147, adding 0x7EC0
            // wraps it into the range 0–7. In that case it advances by one per call, unless the
            // countdown at +0xA4 is nonzero, which only counts down instead. Example: 0x8147 maps
            // to 7 and advances to 0x8148, which maps to 8 and stops.
            c.T0 = mem.ReadU16(c.SP + 0x40);
            if (c.T0 == 0) {
                c.A0 = mem.ReadU16(c.S1 + 0x16);
                c.V0 = c.A0 + 0x7EC0;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                    goto checkIsHead;
                }
                c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0xA4);
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.S1 + 0xA4, (ushort)c.V0);
                    goto checkIndex;
                }
                c.V0 = c.A0 + 1;
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            }
            else {
                // With the flag set, even-indexed segments with a nonzero +0xA4 call
                // RicCreateEntFactoryFromEntity with A1 = 0x14 and A2 = 0, then clear +0xA4, so
                // the call fires once per nonzero setting. Odd segments skip it.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0xA4);
                if (c.V0 == 0) {
                    c.V0 = c.FP & 1;
                }
                else {
                    c.V0 = c.FP & 1;
                    if (c.V0 != 0) {
                        c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                        goto checkIsHead;
                    }
                    c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
                    c.A0 = c.S1;
                    c.A1 = 0x14;
                    c.A2 = 0;
                    c.RA = 0x80166E00;
                    RicCreateEntFactoryFromEntity(c, m);
                    mem.WriteU16(c.S1 + 0xA4, (ushort)0);
                }
            }
            checkIndex:
            c.V0 = (uint)((int)c.FP < 8 ? 1 : 0);
            checkIsHead:
            if (c.V0 == 0) {
                goto updatePosition;
            }
            // +0x84 is a hold timer, restarted at 6 on every state change. While it is running
            // nothing decays. On the call where it reaches 0, a negative +0xC is zeroed and +0x8
            // is cleared. The test after the decrement looks only at the low 16 bits.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x84);
            if (c.V0 == 0) {
                c.V1 = c.V0;
            }
            else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto checkDirection;
                }
                c.V0 = mem.ReadU32(c.S1 + 0xC);
                if ((int)c.V0 < 0) {
                    mem.WriteU32(c.S1 + 0xC, 0);
                }
                mem.WriteU32(c.S1 + 0x8, 0);
                goto checkDirection;
            }
            // With no timer running, X velocity shrinks to three quarters each call, rounded
            // toward zero by adding 3 to negative values before the arithmetic shift. Example: -5
            // gives -15, then -12, then -3, where a plain shift would give -4.
            c.V1 = mem.ReadU32(c.S1 + 0x8);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32(c.S1 + 0x8, c.V0);

            checkDirection:
            c.V0 = mem.ReadU32(c.S1 + 0x88);
            // When the new state S4 already equals +0x88, steering changes nothing.
            if (c.V0 == c.S4) {
                goto updatePosition;
            }
            // On a state change, segment 0 calls the pointer at 0x8003C7DC with A0 = 0x602, but
            // only while the countdown at +0xA6 is zero; it then reloads the countdown with 0x20.
            // It then calls RicCreateEntFactoryFromEntity with A1 = 0x12, or 0x10012 when the flag
            // is set. T0 is re-read from SP+0x40 after the dispatched call rather than relied on
            // across it.
            if (c.FP != 0) {
                c.V0 = 6;
            }
            else {
                c.V0 = 6;
                c.T0 = mem.ReadU16(c.SP + 0x40);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0xA6);
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x602;
                    c.RA = 0x80166EB4;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x20;
                    mem.WriteU16(c.S1 + 0xA6, (ushort)c.V0);
                    c.T0 = mem.ReadU16(c.SP + 0x40);
                }
                if (c.T0 != 0) {
                    c.A0 = c.S1;
                }
                else {
                    c.A0 = c.S1;
                    c.A1 = 0x12;
                    goto createFactory;
                }
                c.A1 = 0x10000;
                c.A1 = c.A1 | 0x12;
                createFactory:
                c.A2 = 0;
                c.RA = 0x80166EE4;
                RicCreateEntFactoryFromEntity(c, m);
                c.V0 = 6;
            }
            // Every segment restarts the hold timer at 6. For state 0 the velocity aims at a
            // target built from the first table entries plus the second halfwords of the global
            // position words, shifted left by 16. The X entry comes from 0x80155A08 or 0x801559E4
            // by facing, and Y from 0x801559E6. ratan2 gets Y as segment minus target and X as
            // target minus segment.
            if (c.S4 != 0) {
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                if (c.V0 == 0) {
                    c.S0 = 0x80150000;
                    c.S0 = (uint)(short)mem.ReadU16(c.S0 + 0x5A08);
                }
                else {
                    c.S0 = 0x80150000;
                    c.S0 = (uint)(short)mem.ReadU16(c.S0 + 0x59E4);
                }
                c.A2 = 0x80150000;
                c.A2 = (uint)(short)mem.ReadU16(c.A2 + 0x59E6);
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DA);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x33DE);
                c.A0 = mem.ReadU32(c.S1 + 0x4);
                c.A1 = mem.ReadU32(c.S1);
                c.S0 = c.S0 + c.V0;
                c.A2 = c.A2 + c.V1;
                c.S0 = c.S0 << 16;
                c.A2 = c.A2 << 16;
                c.A0 = c.A0 - c.A2;
                c.A1 = c.S0 - c.A1;
                c.RA = 0x80166F58;
                SoTN_main.ratan2(c, m);
                // The angle is sign-extended from 16 bits before it is used. A left shift of 7
                // followed by an arithmetic right shift of 4 multiplies by 8, so an rcos result of
                // 100 gives 800. The rsin product is negated to match the reversed Y difference.
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x80166F68;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 7;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x80166F7C;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 7;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S1 + 0xC, c.V0);
                goto storeDirection;
            }
            // Other states read a velocity pair from 8-byte entries at 0x80155AE4, with +0xC first
            // and +0x8 four bytes later. Example: S4 = 3 reads 0x80155AFC and 0x80155B00. Either
            // way, the new state is then written to +0x88.
            c.V0 = c.S4 << 3;
            c.At = 0x80150000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At + 0x5AE4);
            mem.WriteU32(c.S1 + 0xC, c.V1);
            c.At = 0x80150000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x5AE8);
            mem.WriteU32(c.S1 + 0x8, c.V0);
            storeDirection:
            mem.WriteU32(c.S1 + 0x88, c.S4);
            goto updatePosition;

            stepRetract:
            if (c.V0 != 0) {
                c.V1 = 0x800000;
            }
            else {
                c.V1 = 0x800000;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.V0 = 5;
                }
                else {
                    c.V0 = 5;
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 0x3428);
                    if (c.V1 != c.V0) {
                        c.V0 = 6;
                        goto checkSubweaponSix;
                    }
                    c.V0 = 6;
                    c.A0 = mem.ReadU32(c.S1 + 0x64);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x384C);
                    c.RA = 0x8016700C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = 0xFF7F0000;
                    c.V0 = mem.ReadU32(c.S1 + 0x34);
                    c.V1 = c.V1 | 0xFFFF;
                    c.V0 = c.V0 & c.V1;
                    mem.WriteU32(c.S1 + 0x34, c.V0);
                }
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x3428);
                c.V0 = 6;
                checkSubweaponSix:
                if (c.V1 != c.V0) {
                    goto updatePosition;
                }
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x342A);
                c.A1 = c.V1 << 16;
                c.A0 = (uint)((int)c.A1 >> 16);
                // A counter of 0, or of 15 and above, gives 0x8138. Counters of 11–14 give 0x813C,
                // found by two unsigned below-2 tests on counter-11 and counter-13. Counters of
                // 1–10 pick a halfword from the table at 0x80155C70 by counter modulo 3.
                c.V0 = (uint)((int)c.A0 < 0xF ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.A0 != 0) {
                        c.V0 = c.V1 - 0xB;
                        goto pickAnimSet;
                    }
                    c.V0 = c.V1 - 0xB;
                }
                c.V0 = 0x8138;
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                goto updatePosition;

                pickAnimSet:
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x813C;
                }
                else {
                    c.V0 = 0x813C;
                    c.V0 = c.V1 - 0xD;
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0x813C;
                        goto pickAnimByModulo;
                    }
                    c.V0 = 0x813C;
                }
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                goto updatePosition;

                pickAnimByModulo:
                c.V0 = 0x55550000;
                c.V0 = c.V0 | 0x5556;
                product = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = (uint)((int)c.A1 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.A0 - c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x5C70);
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                goto updatePosition;
            }

            // Step 2 segments 0–7 take a velocity pair from 8-byte entries at 0x80155AAC, indexed
            // by the global halfword at 0x80073428, with +0x8 first and +0xC four bytes later. For
            // indices below 7, a code address is read from the word table at 0x80156AA0 and mapped
            // onto the blocks below. Indices 7 and up go straight to the velocity halving.
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x3428;
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 << 3;
            c.At = 0x80150000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x5AAC);
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = mem.ReadU16(c.V1);
            c.V0 = c.V0 << 3;
            c.At = 0x80150000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x5AB0);
            mem.WriteU32(c.S1 + 0xC, c.V0);
            c.V1 = mem.ReadU16(c.V1);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x6AA0);
                switch (c.V0) {
                    case 0x80167140:
                        goto randomArc;
                    case 0x80167188:
                        goto randomArcHigh;
                    case 0x801671D0:
                        goto setDropVelocity;
                    case 0x801671F4:
                        goto fadeOut;
                    case 0x80167248:
                        goto spinFrame;
                    case 0x80167334:
                        goto halveVelocity;
                    case 0x8016853C:
                        goto subweaponThrowInit;
                    case 0x8016863C:
                        goto subweaponFlying;
                    case 0x8016871C:
                        goto subweaponCountdown;
                    case 0x80168750:
                        goto subweaponEmit;
                }
                // An address not listed in the switch is run through the dispatcher, and the
                // method returns right after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;

                randomArc:
                c.RA = 0x80167148;
                SoTN_main.rand(c, m);
                c.S0 = c.V0 & 0x3FF;
                c.S0 = c.S0 - 0x200;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x80167160;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 11;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x80167174;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 11;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S1 + 0xC, c.V0);
                goto halveVelocity;

                randomArcHigh:
                c.RA = 0x80167190;
                SoTN_main.rand(c, m);
                c.V1 = 0xFFFFFC00;
                c.S0 = c.V0 | c.V1;
                c.A0 = c.S0;
                c.RA = 0x801671A0;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 << 11;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801671B4;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 11;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 3);
                mem.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = 0x600;
                mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                goto halveVelocity;

                setDropVelocity:
                c.V0 = 0x3C0;
                mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342A);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = 0xFFF80000;
                    goto halveVelocity;
                }
                c.V0 = 0xFFF80000;
                mem.WriteU32(c.S1 + 0x8, c.V0);
                goto halveVelocity;

                fadeOut:
                c.V0 = mem.ReadU16(c.S1 + 0x8C);
                c.V0 = c.V0 + 0xC0;
                mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    goto halveVelocity;
                }
                c.A0 = mem.ReadU32(c.S1 + 0x64);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x384C);
                c.RA = 0x80167230;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 0xFF7F0000;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V1 = c.V1 | 0xFFFF;
                c.V0 = c.V0 & c.V1;
                mem.WriteU32(c.S1 + 0x34, c.V0);
                goto halveVelocity;

                spinFrame:
                c.T0 = mem.ReadU16(c.SP + 0x40);
                if (c.T0 == 0) {
                    c.V0 = c.FP << 1;
                }
                else {
                    c.V0 = c.FP << 1;
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342A);
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(short)mem.ReadU16(c.At + 0x5C78);
                    if (c.V1 != c.V0) {
                        c.A0 = c.FP;
                        goto checkSpinTimer;
                    }
                    c.A0 = c.FP;
                    c.A0 = c.S1;
                    c.A1 = 0x14;
                    c.A2 = 0;
                    c.RA = 0x80167288;
                    RicCreateEntFactoryFromEntity(c, m);
                }
                c.A0 = c.FP;
                checkSpinTimer:
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x342A;
                c.V1 = (uint)(short)mem.ReadU16(c.A1);
                c.V0 = 0x10;
                c.V0 = c.V0 - c.V1;
                if (c.A0 != c.V0) {
                    c.V0 = 0x600;
                }
                else {
                    c.V0 = 0x600;
                    mem.WriteU16(c.S1 + 0x8C, (ushort)c.V0);
                }
                c.V1 = mem.ReadU16(c.A1);
                c.A1 = c.V1 << 16;
                c.A0 = (uint)((int)c.A1 >> 16);
                c.V0 = (uint)((int)c.A0 < 0xF ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x8138;
                }
                else {
                    c.V0 = 0x8138;
                    if (c.A0 != 0) {
                        c.V0 = c.V1 - 0xB;
                    }
                    else {
                        c.V0 = c.V1 - 0xB;
                        c.V0 = 0x8138;
                        goto storeSpinAnim;
                    }
                    c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 0x813C;
                    }
                    else {
                        c.V0 = 0x813C;
                        c.V0 = c.V1 - 0xD;
                        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 0x813C;
                        }
                        else {
                            c.V0 = 0x813C;
                            c.V0 = 0x55550000;
                            c.V0 = c.V0 | 0x5556;
                            product = (long)(int)c.A0 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = (uint)((int)c.A1 >> 31);
                            c.V1 = c.HI;
                            c.V1 = c.V1 - c.V0;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.A0 - c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.At = 0x80150000;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU16(c.At + 0x5C70);
                        }
                    }
                }
                storeSpinAnim:
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            }

            halveVelocity:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x33EC);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU32(c.S1 + 0x8);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 0x8, c.V0);
            }
            c.V0 = mem.ReadU32(c.S1 + 0x8);
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V1 = mem.ReadU32(c.S1 + 0xC);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU32(c.S1 + 0xC, c.V1);

            updatePosition:
            c.A2 = mem.ReadU16(c.S1 + 0x8C);
            c.S6 = mem.ReadU32(c.S1);
            c.T0 = mem.ReadU32(c.S1 + 0x4);
            c.V0 = c.FP;
            if (c.V0 != 0) {
                mem.WriteU32(c.SP + 0x38, c.T0);
            } else {
                mem.WriteU32(c.SP + 0x38, c.T0);
                mem.WriteU32(c.S1, c.S3);
                mem.WriteU32(c.S1 + 0x4, c.S5);
                goto savePosition;
            }
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            // Segments 8 and up take the midpoint of the records 0x5E0 and 0x524 bytes back, which
            // is eight and seven strides of 0xBC. The sums are halved with rounding toward zero,
            // and the Y result is written after this branch. S7 keeps the Y of the nearer of the
            // two records.
            if (c.V0 == 0) {
                c.S0 = mem.ReadU32(c.S1 - 0x5E0);
                c.A2 = mem.ReadU32(c.S1 - 0x5DC);
                c.A3 = mem.ReadU32(c.S1 - 0x524);
                c.S7 = mem.ReadU32(c.S1 - 0x520);
                c.V0 = c.S0 + c.A3;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                mem.WriteU32(c.S1, c.V0);
                c.V0 = c.A2 + c.S7;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
            } else {
                // For segments 1–7, (A3,S7) is the current position minus the previous one, which
                // is the motion from the last call. Step 1 adds that motion in tiers chosen by the
                // Y velocity at +0xC; other steps add three quarters of it.
                c.V0 = mem.ReadU32(c.S1 + 0x7C);
                c.V1 = mem.ReadU32(c.S1 + 0x80);
                c.T0 = mem.ReadU32(c.SP + 0x38);
                c.A3 = c.S6 - c.V0;
                c.S7 = c.T0 - c.V1;
                c.V1 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.V0 = c.A3 << 1;
                } else {
                    c.V0 = c.A3 << 1;
                    c.V1 = mem.ReadU32(c.S1 + 0xC);
                    c.V0 = 0x7FFF;
                    // When +0xC is at most 0x7FFF as a signed value, negatives included, the full
                    // motion is added.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V1 = c.A3 + c.S6;
                    } else {
                        c.V1 = c.A3 + c.S6;
                        c.V0 = mem.ReadU32(c.S1 + 0x4);
                        mem.WriteU32(c.S1, c.V1);
                        c.V0 = c.S7 + c.V0;
                        mem.WriteU32(c.S1 + 0x4, c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S1 + 0xC);
                    // Subtracting 0x8000 and comparing unsigned against 0xBFFF selects +0xC values
                    // from 0x8000 to 0x13FFF. Those add 15/16 of the motion: 16x minus x, with 15
                    // added to negatives before the shift. Example: A3 = 0x100 adds 0xF0.
                    c.V1 = 0xFFFF8000;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0xBFFF;
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    if (c.V1 != 0) {
                        c.V0 = 0x10000;
                    } else {
                        c.V0 = 0x10000;
                        c.V0 = c.A3 << 4;
                        c.A0 = c.V0 - c.A3;
                        if ((int)c.A0 >= 0) {
                            c.V0 = c.S7 << 4;
                        } else {
                            c.V0 = c.S7 << 4;
                            c.A0 = c.A0 + 15;
                        }
                        c.A1 = c.V0 - c.S7;
                        c.V1 = mem.ReadU32(c.S1);
                        c.V0 = (uint)((int)c.A0 >> 4);
                        c.V0 = c.V0 + c.V1;
                        if ((int)c.A1 >= 0) {
                            mem.WriteU32(c.S1, c.V0);
                        } else {
                            mem.WriteU32(c.S1, c.V0);
                            c.A1 = c.A1 + 15;
                        }
                        c.V1 = mem.ReadU32(c.S1 + 0x4);
                        c.V0 = (uint)((int)c.A1 >> 4);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S1 + 0x4, c.V0);
                        c.V0 = 0x10000;
                    }
                    // When +0xC exceeds 0x13FFF as an unsigned value, which negative values also
                    // do, 13/16 of the motion is added, built as (2x+x)*4+x. Example: A3 = 0x100
                    // adds 0xD0.
                    c.V1 = mem.ReadU32(c.S1 + 0xC);
                    c.V0 = c.V0 | 0x3FFF;
                    c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.A3 << 1;
                        goto clampFallSpeed;
                    }
                    c.V0 = c.A3 << 1;
                    c.V0 = c.V0 + c.A3;
                    c.V0 = c.V0 << 2;
                    c.A0 = c.V0 + c.A3;
                    if ((int)c.A0 >= 0) {
                        c.V0 = c.S7 << 1;
                    } else {
                        c.V0 = c.S7 << 1;
                        c.A0 = c.A0 + 15;
                    }
                    c.V0 = c.V0 + c.S7;
                    c.V0 = c.V0 << 2;
                    c.A1 = c.V0 + c.S7;
                    c.V1 = mem.ReadU32(c.S1);
                    c.V0 = (uint)((int)c.A0 >> 4);
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.A1 >= 0) {
                        mem.WriteU32(c.S1, c.V0);
                    } else {
                        mem.WriteU32(c.S1, c.V0);
                        c.A1 = c.A1 + 15;
                    }
                    c.V1 = mem.ReadU32(c.S1 + 0x4);
                    c.V0 = (uint)((int)c.A1 >> 4);
                    goto addOffsetY;
                }
                // Steps other than 1 add three quarters of the motion on each axis, rounded toward
                // zero. Example: A3 = 0x100 adds 0xC0 to the old X held in S6.
                c.V0 = c.V0 + c.A3;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 + c.S6;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = c.S7 << 1;
                c.V0 = c.V0 + c.S7;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 3;
                }
                c.V1 = mem.ReadU32(c.S1 + 0x4);
                c.V0 = (uint)((int)c.V0 >> 2);
                addOffsetY:
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 0x4, c.V0);

                clampFallSpeed:
                c.V0 = 0x70000;
                c.V1 = mem.ReadU32(c.S1 + 0xC);
                c.V0 = c.V0 | 0xFFFF;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0) {
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.A2 << 16;
                        goto limitLength;
                    }
                    c.V0 = c.A2 << 16;
                }
                c.V0 = c.V1 + 0xA00;
                mem.WriteU32(c.S1 + 0xC, c.V0);
                c.V0 = c.A2 << 16;

                limitLength:
                c.S2 = (uint)((int)c.V0 >> 16);
                product = (long)(int)c.S2 * (long)(int)c.S2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = mem.ReadU32(c.S1 + 0x4);
                c.V0 = mem.ReadU32(c.S1 + 0xC);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.LO;
                c.A2 = c.A0 - c.S5;
                c.V0 = (uint)((int)c.A2 >> 16);
                product = (long)(int)c.A2 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = mem.ReadU32(c.S1 + 0x8);
                c.V0 = mem.ReadU32(c.S1);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.LO;
                c.S0 = c.V0 - c.S3;
                c.V0 = (uint)((int)c.S0 >> 16);
                product = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 + c.V0;
                c.A1 = (uint)((int)c.A1 < (int)c.V1 ? 1 : 0);
                if (c.A1 == 0) {
                    mem.WriteU32(c.S1 + 0x4, c.A0);
                    goto savePosition;
                }
                mem.WriteU32(c.S1 + 0x4, c.A0);
                // A pulled-in segment keeps its angle around the anchor. ratan2 gets -dy and dx,
                // and the new offsets are (rcos*len)>>4 for X and -(rsin*len)>>4 for Y, added to
                // S3 and S5.
                c.A0 = 0u - c.A2;
                c.A1 = c.S0;
                c.RA = 0x801675D8;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801675E8;
                SoTN_main.rcos(c, m);
                product = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.S0 = (uint)((int)c.V0 >> 4);
                c.RA = 0x801675FC;
                SoTN_main.rsin(c, m);
                product = (long)(int)c.V0 * (long)(int)c.S2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.S3 + c.S0;
                mem.WriteU32(c.S1, c.V0);
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                c.A2 = (uint)((int)c.V0 >> 4);
                c.V0 = c.S5 + c.A2;
            }
            mem.WriteU32(c.S1 + 0x4, c.V0);

            savePosition:
            mem.WriteU32(c.S1 + 0x7C, c.S6);
            c.T0 = mem.ReadU32(c.SP + 0x38);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU32(c.S1 + 0x4);
            mem.WriteU32(c.S1 + 0x80, c.T0);
            mem.WriteU32(c.S1 + 0xA0, c.S7);
            mem.WriteU32(c.S1 + 0x98, c.V0);
            if (c.FP != 0) {
                mem.WriteU32(c.S1 + 0x9C, c.V1);
            } else {
                mem.WriteU32(c.S1 + 0x9C, c.V1);
                c.V0 = mem.ReadU32(c.S1 + 0x88);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 0x5080, c.S4);
                c.At = 0x80170000;
                mem.WriteU32(c.At + 0x5084, c.V0);
            }

            // When +0x64 holds an index and bit 0x800000 is set, the attached 0x34-byte record
            // receives halfwords +0x2, +0x6, +0x7E and +0x82, the second halves of the current and
            // previous position words. Its +0x26 becomes the 0x800733FC global plus 4 when
            // 0x80073428 is 4, otherwise plus 2.
            c.A0 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0) {
                c.V1 = 0x800000;
            }
            else {
                c.V1 = 0x800000;
                c.V0 = mem.ReadU32(c.S1 + 0x34);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A0 = mem.ReadU16(c.S1 + 0x2);
                    c.A1 = c.V0 + c.V1;
                    mem.WriteU16(c.A1 + 0x8, (ushort)c.A0);
                    c.V0 = mem.ReadU16(c.S1 + 0x6);
                    mem.WriteU16(c.A1 + 0xA, (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x7E);
                    mem.WriteU16(c.A1 + 0x14, (ushort)c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x82);
                    mem.WriteU16(c.A1 + 0x16, (ushort)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU16(c.V1 + 0x3428);
                    c.V0 = 4;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        c.V0 = c.V0 + 4;
                    }
                    else {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        c.V0 = c.V0 + 2;
                    }
                    mem.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                }
            }

            // With the flag set, +0x16 becomes 0x8160. Segments other than 7 also get byte +0x6C
            // from a sine, +0x18 = 0x30 and bit 8 set in +0x19. The sine input is bits 2–4 of the
            // word at 0x8003C8C4 plus the FP-indexed halfword at 0x80155C98, times 512; the rsin
            // result is shifted right by 6 and 0x80 is subtracted.
            c.T0 = mem.ReadU16(c.SP + 0x40);
            if (c.T0 == 0) {
                c.V1 = c.FP;
            }
            else {
                c.V1 = c.FP;
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.V0 = c.V1 << 1;
                }
                else {
                    c.V0 = c.V1 << 1;
                    c.A0 = 0x80040000;
                    c.A0 = mem.ReadU32(c.A0 - 0x373C);
                    c.At = 0x80150000;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 0x5C98);
                    c.A0 = c.A0 >> 2;
                    c.A0 = c.A0 & 7;
                    c.A0 = c.A0 + c.V0;
                    // A left shift of 25 followed by an arithmetic right shift of 16 multiplies by
                    // 512. Example: 10 becomes 0x14000000 and then 0x1400.
                    c.A0 = c.A0 << 0x19;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x80167740;
                    SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0 >> 6);
                    c.V0 = c.V0 - 0x80;
                    mem.WriteU8(c.S1 + 0x6C, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S1 + 0x19);
                    c.V1 = 0x30;
                    mem.WriteU8(c.S1 + 0x18, (byte)c.V1);
                    c.V0 = c.V0 | 8;
                    mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
                }
                c.V0 = 0x8160;
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            }

            // Restore registers and return.
            restoreRegisters:
            c.RA = mem.ReadU32(c.SP + 0x84);
            c.FP = mem.ReadU32(c.SP + 0x80);
            c.S7 = mem.ReadU32(c.SP + 0x7C);
            c.S6 = mem.ReadU32(c.SP + 0x78);
            c.S5 = mem.ReadU32(c.SP + 0x74);
            c.S4 = mem.ReadU32(c.SP + 0x70);
            c.S3 = mem.ReadU32(c.SP + 0x6C);
            c.S2 = mem.ReadU32(c.SP + 0x68);
            c.S1 = mem.ReadU32(c.SP + 0x64);
            c.S0 = mem.ReadU32(c.SP + 0x60);
            c.SP += 0x88;
            return;

            subweaponThrowInit:
            c.V0 = 0x8000000;
            mem.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0xFFFF8012;
            mem.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = 0x23;
            mem.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x33FC);
            c.A0 = mem.ReadU16(c.S0 + 0x2);
            c.V0 = 0x46;
            mem.WriteU16(c.S0 + 0x5A, (ushort)c.V0);
            c.V0 = 0x812F;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = c.V1 + 2;
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.S0 + 0x24, (ushort)c.V1);
            mem.WriteU16(c.S0 + 0x2, (ushort)c.A0);
            mem.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.RA = 0x8016858C;
            // The angle at +0x7E is 0xDC0 plus the low 7 bits of rand, or 0x9C0 plus the low bits
            // of a second rand when the facing halfword is 1. Example: rand bits 0x20 with facing
            // 0 give 0xDE0.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x7F;
            c.V0 = c.V0 + 0xDC0;
            mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x33EC);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.RA = 0x801685B4;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 0x7F;
                c.V0 = c.V0 + 0x9C0;
                mem.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);
            c.RA = 0x801685CC;
            SoTN_main.rcos(c, m);
            // (v<<4)+(v<<5) is 48v, and a left shift of 9 followed by an arithmetic right shift of
            // 8 doubles it. X velocity is therefore rcos*96 and Y velocity is -rsin*96. Example:
            // an rcos result of 10 gives 960.
            c.V1 = c.V0 << 4;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 9;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x7E);
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU32(c.S0 + 0x8, c.V0);
            c.RA = 0x801685EC;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 4;
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 9;
            c.V0 = 0u - c.V0;
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = 3;
            // After RicSetSubweaponParams runs, +0x46/+0x47 become 4, +0x80 becomes 0x200, and the
            // step advances by one before control passes to func_80168998.
            mem.WriteU16(c.S0 + 0xB0, (ushort)c.V0);
            c.RA = 0x80168618;
            RicSetSubweaponParams(c, m);
            c.V0 = 4;
            mem.WriteU8(c.S0 + 0x46, (byte)c.V0);
            mem.WriteU8(c.S0 + 0x47, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x2C);
            c.V1 = 0x200;
            mem.WriteU16(c.S0 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            func_80168998(c, m);
            return;

            subweaponFlying:
            c.A0 = 0;
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            c.V1 = mem.ReadU32(c.S0 + 0xC);
            c.A1 = 0;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 0x4, c.V0);
            c.RA = 0x80168658;
            RicCheckHolyWaterCollision(c, m);
            c.S1 = c.V0;
            c.A1 = 4;
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = mem.ReadU32(c.S0 + 0x8);
            c.A0 = mem.ReadU32(c.S0 + 0x8);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.S0, c.V0);
            }
            else {
                mem.WriteU32(c.S0, c.V0);
                c.A1 = 0xFFFFFFFC;
            }
            c.A0 = 0xFFFFFFF9;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8016868C;
            func_8016840C_ric(c, m);
            c.S1 = c.S1 | c.V0;
            // Bit 2 of the combined result reverses X velocity and forces the result to 1. Bit 1,
            // or a nonzero byte at +0x48, leads to the block below; otherwise control passes to
            // func_80168998.
            c.V0 = c.S1 & 2;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 1;
            }
            else {
                c.V0 = c.S1 & 1;
                c.V0 = mem.ReadU32(c.S0 + 0x8);
                c.S1 = 1;
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = c.S1 & 1;
            }
            if (c.V0 != 0) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.V0 = mem.ReadU8(c.S0 + 0x48);
                if (c.V0 == 0) {
                    func_80168998(c, m);
                    return;
                }
            }
            // This block calls the pointers at 0x8003C7F4 (A1 = 0x28, A2 = 0) and 0x8003C7DC (A0 =
            // 0x68A). It then sets +0x7C to 0x50, clears +0x54 and +0x3C, sets step 3 and quarters
            // X velocity with an arithmetic shift.
            c.A1 = 0x28;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x380C);
            c.A2 = 0;
            c.RA = 0x801686E0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x68A;
            c.RA = 0x801686F4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x50;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x8);
            c.V1 = 3;
            mem.WriteU16(c.S0 + 0x54, (ushort)0);
            mem.WriteU16(c.S0 + 0x3C, (ushort)0);
            mem.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
            c.V0 = (uint)((int)c.V0 >> 2);
            mem.WriteU32(c.S0 + 0x8, c.V0);
            func_80168998(c, m);
            return;

            subweaponCountdown:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 0x50;
                func_80168998(c, m);
                return;
            }
            c.V0 = 0x50;
            c.V1 = mem.ReadU16(c.S0 + 0x2C);
            mem.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0x8);
            c.V1 = c.V1 + 1;
            c.V0 = (uint)((int)c.V0 >> 2);
            func_80168990(c, m);
            return;

            subweaponEmit:
            c.V0 = mem.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V0 & 3;
            if (c.V0 != 0) {
                c.A0 = 6;
                func_801687A8(c, m);
                return;
            }
            c.A0 = 6;
            c.A0 = c.S0;
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x82);
            c.A2 = 0;
            c.A1 = c.A1 << 16;
            c.A1 = c.A1 | 7;
            c.RA = 0x8016877C;
            RicCreateEntFactoryFromEntity(c, m);
            c.V1 = mem.ReadU32(c.S0 + 0x8);
            c.V0 = mem.ReadU16(c.S0 + 0x82);
            c.A0 = c.V1;
            c.V0 = c.V0 + 1;
            if ((int)c.V1 >= 0) {
                mem.WriteU16(c.S0 + 0x82, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S0 + 0x82, (ushort)c.V0);
                c.A0 = c.V1 + 0x1F;
            }
            c.V0 = (uint)((int)c.A0 >> 5);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8016879C);
        }
    }
}
