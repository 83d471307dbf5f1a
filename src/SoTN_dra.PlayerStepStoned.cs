using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_8010FDF8, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PlayerStepStoned(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // This 32-byte frame saves S0, S1, S2 and RA. They are restored in reverse at the end,
            // and every path falls through to that restore.
            c.SP += unchecked((uint)-32);
            mem.WriteU32(c.SP + 16, c.S0);
            // S1 keeps the address of the step state at 0x80073406 for the whole call. S1 - 0x22
            // is the word at 0x800733e4, and S1 - 2 is the halfword at 0x80073404.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x00003406;
            mem.WriteU32(c.SP + 28, c.RA);
            // Dispatch on the step state: 0 sets up the effect, 1 waits in the air for a landing,
            // 2 is the struggle, and 3 is the shake after a press. Other values only run the
            // common tail.
            c.V1 = mem.ReadU16(c.S1);
            c.V0 = 0x00000001;
            if (c.V1 != c.V0) {
                c.S2 = 0x00000000;
                c.V0 = unchecked((((int)c.V1 < 2) ? 1u : 0u));
                if (c.V0 == 0) {
                    c.V0 = 0x00000002;
                    if (c.V1 == c.V0) {
                        c.V0 = 0x00000003;
                        c.V0 = 0x80090000;
                        c.V0 = mem.ReadU32(c.V0 + 0x00007448);
                        // The per-frame increment is 0x2c00 while the word at 0x97448 is below
                        // 0x29 (signed), and 0xb00 otherwise.
                        c.V0 = unchecked((((int)c.V0 < 0x29) ? 1u : 0u));
                        if (c.V0 != 0) {
                            c.V1 = 0x00002c00;
                        } else {
                            c.V1 = 0x00002c00;
                            c.V1 = 0x00000b00;
                        }
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU32(c.V0 + 0x00002f20);
                        c.V0 &= 0x00000001;
                        bool struggle = false;
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU32(c.S1 - 0x00000022);
                            c.V0 = c.V1 + c.V0;
                            c.V1 = 0x00070000;
                            mem.WriteU32(c.S1 - 0x00000022, c.V0);
                            // Signed clamp: the accumulated value at 0x33e4 never ends above
                            // 0x70000. Example: 0x6e000 + 0x2c00 = 0x70c00, which is stored as
                            // 0x70000.
                            c.V0 = unchecked((((int)c.V1 < (int)c.V0) ? 1u : 0u));
                            if (c.V0 == 0) {
                                c.A0 = 0x00000001;
                            } else {
                                c.A0 = 0x00000001;
                                mem.WriteU32(c.S1 - 0x00000022, c.V1);
                            }
                        } else {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0x00002f24);
                            c.V0 &= 0x00000001;
                            // The landing sound and the call to func_80102CD8 happen only while
                            // bit 0 of 0x2f24 is clear.
                            if (c.V0 == 0) {
                                c.A0 = 0x00000001;
                                c.RA = 0x801150b0;
                                func_80102CD8(c, m);
                                c.A0 = 0x00000644;
                                c.RA = 0x801150b8;
                                PlaySfx(c, m);
                            }
                            c.V0 = 0x80090000;
                            c.V0 = mem.ReadU32(c.V0 + 0x00007ba0);
                            if (c.V0 != 0) {
                                mem.WriteU32(c.S1 - 0x00000022, unchecked(0x00000000));
                                struggle = true;
                            } else {
                                mem.WriteU32(c.S1 - 0x00000022, unchecked(0x00000000));
                                c.V0 = 0x80130000;
                                c.V0 = mem.ReadU32(c.V0 + 0x00007fe0);
                                c.V0 = unchecked(c.V0 - 0x00000001);
                                c.At = 0x80130000;
                                mem.WriteU32(c.At + 0x00007fe0, c.V0);
                                // When the count reaches zero, both 0x3404 and the step state are
                                // set to 0x10, and S0 carries that value to both stores.
                                if (c.V0 != 0) {
                                    c.A0 = 0x00000001;
                                } else {
                                    c.A0 = 0x00000001;
                                    c.A0 = 0x000006f6;
                                    c.S0 = 0x00000010;
                                    mem.WriteU16(c.S1 - 0x00000002, unchecked((ushort)c.S0));
                                    c.RA = 0x801150fc;
                                    PlaySfx(c, m);
                                    mem.WriteU16(c.S1, unchecked((ushort)c.S0));
                                    c.A0 = 0x00000001;
                                }
                            }
                        }
                        if (!struggle) {
                            c.A1 = 0x00000004;
                            c.RA = 0x8011510c;
                            func_8010E168(c, m);
                        } else {
                            c.V0 = 0x80070000;
                            c.V0 = mem.ReadU32(c.V0 + 0x00002eec);
                            c.V0 &= 0x0000f000;
                            // S0 still holds the incoming A0 here, because only the branch that
                            // leaves struggle reassigns it. So a nonzero first argument counts as
                            // a press even when no bit of 0xf000 is set.
                            bool pressed = c.V0 != 0 || c.S0 != 0;
                            if (!pressed) {
                                c.V0 = 0x00000010;
                                c.V0 = 0x800b0000;
                                c.V0 = mem.ReadU32(c.V0 - 0x000031bc);
                                pressed = c.V0 != 0;
                            }
                            bool updateAnim = true;
                            if (pressed) {
                                c.V0 = 0x00000010;
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU16(c.V1 + 0x00002f7e);
                                c.A1 = 0x80070000;
                                c.A1 = c.A1 + 0x00002eec;
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x0000342a, unchecked((ushort)c.V0));
                                c.V0 = mem.ReadU32(c.A1);
                                // The count at 0x2f7e was set from GetStatusAilmentTimer in state
                                // 0, and each press takes one off. If it is already 0, the stored
                                // value wraps to 0xffff instead of releasing the player.
                                c.V1 = unchecked(c.V1 - 0x00000001);
                                // This sets the same four bits that were tested above.
                                c.V0 |= 0x0000f000;
                                mem.WriteU32(c.A1, c.V0);
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x00002f7e, unchecked((ushort)c.V1));
                                c.A0 = 0x00000608;
                                c.RA = 0x80115184;
                                PlaySfx(c, m);
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU16(c.V0 + 0x00002f7e);
                                // Presses left: go to the shake state 3. The entity factory ids
                                // depend on whether animation 0x3a is playing.
                                if (c.V0 != 0) {
                                    c.A0 = 0x00000001;
                                    c.A1 = 0x0000001c;
                                    c.RA = 0x80115214;
                                    func_8010E168(c, m);
                                    c.V1 = 0x80070000;
                                    c.V1 = mem.ReadU8(c.V1 + 0x00003484);
                                    c.V0 = 0x00000003;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x00003406, unchecked((ushort)c.V0));
                                    c.V0 = 0x0000003a;
                                    if (c.V1 == c.V0) {
                                        c.A1 = 0x00030000;
                                        c.A1 = 0x00080000;
                                        c.A1 |= 0x0000000d;
                                        c.A0 = 0x80070000;
                                        c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                                        c.A2 = 0x00000000;
                                        c.RA = 0x8011526c;
                                        CreateEntFactoryFromEntity_dra(c, m);
                                        c.A1 = 0x00070000;
                                        c.A1 |= 0x0000001e;
                                    } else {
                                        c.A1 = 0x00030000;
                                        c.A1 |= 0x0000000d;
                                        c.A0 = 0x80070000;
                                        c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                                        c.A2 = 0x00000000;
                                        c.RA = 0x80115248;
                                        CreateEntFactoryFromEntity_dra(c, m);
                                        c.A1 = 0x00030000;
                                        c.A1 |= 0x0000001f;
                                    }
                                    c.A0 = 0x80070000;
                                    c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                                    c.A2 = 0x00000000;
                                    c.RA = 0x80115284;
                                    CreateEntFactoryFromEntity_dra(c, m);
                                } else {
                                    c.A0 = 0x00000001;
                                    c.A0 = 0x0000003b;
                                    c.RA = 0x801151a0;
                                    SetPlayerAnim(c, m);
                                    c.V1 = 0x80070000;
                                    c.V1 = mem.ReadU8(c.V1 + 0x00003484);
                                    c.V0 = 0x0000003a;
                                    if (c.V1 == c.V0) {
                                        c.A1 = 0x00030000;
                                        c.A0 = 0x80070000;
                                        c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                                        c.A1 |= 0x00000020;
                                    } else {
                                        c.A1 = 0x00030000;
                                        c.A0 = 0x80070000;
                                        c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                                        c.A1 |= 0x00000010;
                                    }
                                    c.A2 = 0x00000000;
                                    c.RA = 0x801151d8;
                                    CreateEntFactoryFromEntity_dra(c, m);
                                    c.A0 = 0x000006e7;
                                    c.RA = 0x801151e0;
                                    PlaySfx(c, m);
                                    c.V0 = 0x0000000a;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x00003404, unchecked((ushort)c.V0));
                                    c.V0 = 0x00000006;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x00003406, unchecked((ushort)c.V0));
                                    c.V0 = 0x00008100;
                                    c.At = 0x80070000;
                                    mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                                    updateAnim = false;
                                }
                            }
                            if (updateAnim) {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU8(c.V0 + 0x00003484);
                                c.V1 = 0x0000ffc8;
                                // Adding 0xffc8 subtracts 0x38 plus 0x10000; bit 0 is then the
                                // parity of the animation. Subtracting 0x7e62 gives 0x819e for an
                                // even animation and 0x819f for an odd one. For example, 0x39
                                // gives 1 - 0x7e62, which is stored as 0x819f.
                                c.V0 = c.V0 + c.V1;
                                c.V0 &= 0x00000001;
                                c.V0 = unchecked(c.V0 - 0x00007e62);
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                            }
                        }
                    } else {
                        c.V0 = 0x00000003;
                        if (c.V1 == c.V0) {
                            c.V1 = 0x80070000;
                            c.V1 = unchecked((uint)(short)mem.ReadU16(c.V1 + 0x0000342a));
                            // State 3 holds while 0x342a, read as signed 16 bits, is not negative.
                            // It was set to 0x10 on the last press. When it goes negative, this
                            // step goes back to state 2 and clears bit 2 of 0x33f1.
                            if ((int)c.V1 < 0) {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU8(c.V0 + 0x000033f1);
                                c.V1 = 0x00000002;
                                mem.WriteU16(c.S1, unchecked((ushort)c.V1));
                                c.V0 &= 0x000000fb;
                                c.At = 0x80070000;
                                mem.WriteU8(c.At + 0x000033f1, unchecked((byte)c.V0));
                            } else {
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU8(c.V0 + 0x000033f1);
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x000033f8, unchecked((ushort)0x00000000));
                                c.V0 |= 0x00000004;
                                c.At = 0x80070000;
                                mem.WriteU8(c.At + 0x000033f1, unchecked((byte)c.V0));
                                c.V0 = c.V1 << 1;
                                c.At = 0x800b0000;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At - 0x0000306c);
                                c.V0 = c.V0 << 16;
                                // The table entry is sign-extended from 16 bits and then
                                // arithmetically shifted by 4, so it is divided by 16 rounding
                                // down. Example: 0x0030 gives 3, and 0xFFE0 gives -2.
                                c.V0 = unchecked((uint)((int)c.V0 >> 20));
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x000033f6, unchecked((ushort)c.V0));
                                // A zero table result selects 0x18 for 0x33fa instead of 0x14.
                                if (c.V0 != 0) {
                                    c.V0 = 0x00000014;
                                } else {
                                    c.V0 = 0x00000014;
                                    c.V0 = 0x00000018;
                                }
                                c.At = 0x80070000;
                                mem.WriteU16(c.At + 0x000033fa, unchecked((ushort)c.V0));
                            }
                        }
                    }
                } else if (c.V1 == 0) {
                    c.S2 = 0x00000001;
                    c.RA = 0x80114e64;
                    func_80113EE0(c, m);
                    c.RA = 0x80114e6c;
                    func_80113F7C(c, m);
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 0x00002f20);
                    // The upward start value is -0x40000 when bit 0 of 0x2f20 is set, and -0x20000
                    // otherwise. The first store is overwritten in the second case.
                    c.V1 = 0xfffc0000;
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x000033e4, c.V1);
                    c.V0 &= 0x00000001;
                    if (c.V0 != 0) {
                        c.A0 = 0xfffe0000;
                    } else {
                        c.A0 = 0xfffe0000;
                        c.V0 = 0xfffe0000;
                        c.At = 0x80070000;
                        mem.WriteU32(c.At + 0x000033e4, c.V0);
                    }
                    // A0 becomes 0xfffec000, which is -0x14000 as a signed word.
                    c.A0 |= 0x0000c000;
                    c.RA = 0x80114ea0;
                    func_8010E3B8_dra(c, m);
                    c.RA = 0x80114ea8;
                    func_80113E68_dra(c, m);
                    c.V0 = 0x00008161;
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                    c.A0 = 0x000006ec;
                    c.RA = 0x80114ebc;
                    PlaySfx(c, m);
                    c.A0 = 0x00000002;
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x00002f04, unchecked((ushort)0x00000000));
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x00002f00, unchecked((ushort)0x00000000));
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x00002f02, unchecked((ushort)0x00000000));
                    c.A1 = 0x00000008;
                    c.RA = 0x80114ee0;
                    GetStatusAilmentTimer(c, m);
                    c.A1 = 0x00030000;
                    c.A1 |= 0x0000002f;
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                    c.At = 0x80070000;
                    // This stores the number of presses still needed to break free, counted down
                    // in state 2.
                    mem.WriteU16(c.At + 0x00002f7e, unchecked((ushort)c.V0));
                    c.A2 = 0x00000000;
                    c.RA = 0x80114f00;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.A0 = 0x00000001;
                    c.A1 = 0x00000004;
                    c.RA = 0x80114f0c;
                    func_8010E168(c, m);
                    c.V0 = 0x00000001;
                    // Setup runs once; the next frame goes to state 1.
                    mem.WriteU16(c.S1, unchecked((ushort)c.V0));
                }
            } else {
                c.S2 = 0x00000000;
                c.A0 = 0x00000001;
                c.A1 = 0x00000004;
                c.RA = 0x80114f24;
                func_8010E168(c, m);
                c.V0 = 0x00008161;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                c.A0 = 0x00020000;
                c.A0 |= 0x00000280;
                c.RA = 0x80114f3c;
                func_8010FDF8(c, m);
                // Nothing beyond the per-frame setup happens until func_8010FDF8 returns nonzero.
                // Then both words at 0x33e0 and 0x33e4 are zeroed and the step enters state 2.
                if (c.V0 == 0) {
                    c.V0 = 0x0000000b;
                } else {
                    c.V0 = 0x0000000b;
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x00003404, unchecked((ushort)c.V0));
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x000033e4, unchecked(0x00000000));
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x000033e0, unchecked(0x00000000));
                    c.A0 = 0x00000001;
                    c.RA = 0x80114f64;
                    func_80102CD8(c, m);
                    c.A0 = 0x00000644;
                    c.RA = 0x80114f6c;
                    PlaySfx(c, m);
                    c.A1 = 0x00000027;
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                    c.A2 = 0x00000000;
                    c.RA = 0x80114f80;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.RA = 0x80114f88;
                    rand(c, m);
                    c.A0 = c.V0;
                    // This is rand() modulo 64 with the remainder taking the sign of the dividend:
                    // adding 63 before the arithmetic shift makes negative values round toward
                    // zero. Example: 100 >> 6 = 1, 1 << 6 = 64, 100 - 64 = 36.
                    if ((int)c.A0 >= 0) {
                        c.V0 = unchecked((uint)((int)c.V0 >> 6));
                    } else {
                        c.V0 = unchecked((uint)((int)c.V0 >> 6));
                        c.V0 = c.A0 + 0x0000003f;
                        c.V0 = unchecked((uint)((int)c.V0 >> 6));
                    }
                    c.V0 = c.V0 << 6;
                    c.V1 = 0x80090000;
                    c.V1 = mem.ReadU32(c.V1 + 0x00007ba0);
                    if (c.V1 != 0) {
                        c.A0 = c.A0 - c.V0;
                    } else {
                        c.A0 = c.A0 - c.V0;
                        // With the 0x97ba0 word zero there is no struggle. Instead a 32-frame
                        // count at 0x80137fe0 starts, and state 2 decrements it.
                        c.V0 = 0x00000020;
                        c.At = 0x80130000;
                        mem.WriteU32(c.At + 0x00007fe0, c.V0);
                        c.A0 = 0x00000002;
                    }
                    // Only the low 16 bits of the remainder are tested. A zero remainder (1 in 64)
                    // picks animation 0x3a. When the 0x97ba0 word is zero, A0 was forced to 2, so
                    // this path is never taken and the animation is always 0x38.
                    c.V0 = c.A0 << 16;
                    if (c.V0 == 0) {
                        c.V0 = c.A0 & 1;
                        c.V0 = 0x0000819e;
                        c.At = 0x80070000;
                        mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                        c.A0 = 0x0000003a;
                        c.RA = 0x80115008;
                        SetPlayerAnim(c, m);
                        c.A1 = 0x00070000;
                        c.A1 |= 0x0000001d;
                    } else {
                        c.V0 = c.A0 & 1;
                        // A nonzero remainder picks animation 0x38 or 0x39 from its low bit, and
                        // 0x33ee gets the matching 0x819e or 0x819f, as in the struggle update.
                        c.A0 = c.V0 | 0x00000038;
                        c.V0 = unchecked(c.V0 - 0x00007e62);
                        c.At = 0x80070000;
                        mem.WriteU16(c.At + 0x000033ee, unchecked((ushort)c.V0));
                        c.RA = 0x80114fe8;
                        SetPlayerAnim(c, m);
                        c.A1 = 0x00030000;
                        c.A1 |= 0x00000010;
                    }
                    c.A0 = 0x80070000;
                    c.A0 = mem.ReadU32(c.A0 - 0x00003c48);
                    c.A2 = 0x00000000;
                    c.RA = 0x80115020;
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.V0 = 0x00000002;
                    c.At = 0x80070000;
                    mem.WriteU16(c.At + 0x00003406, unchecked((ushort)c.V0));
                }
            }
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU8(c.V1 + 0x00003484);
            c.V0 = 0x0000003a;
            // While animation 0x3a is playing, func_8010E168(1, 4) runs every frame, whatever the
            // state.
            if (c.V1 != c.V0) {
                c.A0 = 0x00000001;
            } else {
                c.A0 = 0x00000001;
                c.A1 = 0x00000004;
                c.RA = 0x80115354;
                func_8010E168(c, m);
            }
            // S2 is 1 only on the setup frame. There, a nonzero 0x2f92 cancels the upward value
            // stored into 0x33e4.
            if (c.S2 != 0) {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 0x00002f92);
                if (c.V0 != 0) {
                    c.At = 0x80070000;
                    mem.WriteU32(c.At + 0x000033e4, unchecked(0x00000000));
                }
            }

            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
#endif
    }
}
