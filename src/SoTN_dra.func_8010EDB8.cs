using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_800FDD44, itself left out
        /// <summary>
        /// Handles an attack press for either hand. It picks the item for the pressed button, runs
        /// the chain-limit and MP checks, and spawns the item's effect entity. It then runs the
        /// per-type animation, sound and timer setup. V0 is 1 when the press was consumed and 0
        /// when nothing was used. Item table entries at 0x800A4B04 are 52 bytes each. This routine
        /// reads their bytes 0x11 to 0x18 and the halfword at 0x24.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8010EDB8 (CpuContext c, IMemory m) {
            var mt = (PSMemory) m;
            c.V1 = 0x80070000;
            c.V1 = mt.ReadU32(c.V1 + 0x2EEC);
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU32(c.V0 + 0x2F20);
            // The 0x78-byte frame keeps the nine saved registers at 0x50 to 0x70. The area from
            // SP+0x10 is the output buffer handed to GetEquipProperties, so that buffer must end
            // below 0x50.
            c.SP = c.SP - 0x78;
            mt.WriteU32(c.SP + 0x006C, c.S7);
            c.S7 = 0;
            mt.WriteU32(c.SP + 0x0070, c.RA);
            mt.WriteU32(c.SP + 0x0068, c.S6);
            mt.WriteU32(c.SP + 0x0064, c.S5);
            mt.WriteU32(c.SP + 0x0060, c.S4);
            mt.WriteU32(c.SP + 0x005C, c.S3);
            mt.WriteU32(c.SP + 0x0058, c.S2);
            mt.WriteU32(c.SP + 0x0054, c.S1);
            mt.WriteU32(c.SP + 0x0050, c.S0);
            // Only the two attack bits count. 0x80 selects hand 0 and 0x20 selects hand 1, as the
            // writes to 0x80072EF8 below show, and 0xA0 means both.
            c.S0 = c.V1 & 0xA0;
            // S6 becomes 1 when bit 0x20 of 0x80072F20 is set, else 0. It is added to animation
            // bases later as the variant offset.
            c.V0 = c.V0 & 0x20;
            if(c.S0 == 0) {
                c.S6 = (uint)(0 < c.V0 ? 1 : 0);
            } else {
                c.S6 = (uint)(0 < c.V0 ? 1 : 0);
                // A zero result from func_8010EB5C ends the press here and still returns 1.
                c.RA = 0x8010EE0C;
                func_8010EB5C(c, m);
                if(c.V0 == 0) {
                    c.V0 = 1;
                    goto epilogue;
                }
                c.V0 = 1;
            }
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU16(c.V0 + 0x2F68);
            // While the halfword at 0x80072F68 is zero, a category 9 item keeps firing as long as
            // its button is held. The held mask at 0x80072EE8 is merged into the pressed mask for
            // each hand.
            if(c.V0 == 0) {
                c.A0 = 0;
                c.RA = 0x8010EE30;
                GetEquipItemCategory(c, m);
                c.V1 = 9;
                if(c.V0 == c.V1) {
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
                    c.V0 = c.V0 & 0x80;
                    if(c.V0 != 0) {
                        c.S0 = c.S0 | 0x80;
                    }
                }
                c.A0 = 1;
                c.RA = 0x8010EE60;
                GetEquipItemCategory(c, m);
                c.V1 = 9;
                if(c.V0 == c.V1) {
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
                    c.V0 = c.V0 & 0x20;
                    if(c.V0 != 0) {
                        c.S0 = c.S0 | 0x20;
                    }
                }
            }
            // With no pressed or held attack bit, this skips everything and returns 0.
            if(c.S0 == 0) {
                c.V0 = 0x20;
            } else {
                c.V0 = 0x20;
                // A single button stores its own mask at 0x80072EF8 and sets the hand in S4.
                if(c.S0 != c.V0) {
                    c.A1 = 0x80;
                } else {
                    c.A1 = 0x80;
                    c.At = 0x80070000;
                    mt.WriteU32(c.At + 0x2EF8, c.S0);
                    c.S4 = 1;
                }
                if(c.S0 != c.A1) {
                    c.V0 = 0xA0;
                } else {
                    c.V0 = 0xA0;
                    c.At = 0x80070000;
                    mt.WriteU32(c.At + 0x2EF8, c.A1);
                    c.S4 = 0;
                }
                // When both buttons are pressed, the word at 0x8013AEE4 may name a combined item.
                // Its low halfword is the id and its sign bit is the hand, so 0x80000012 means id
                // 0x12 in hand 1. A zero word, or a refusal from the chain or MP check, falls back
                // to hand 0 alone.
                if(c.S0 == c.V0) {
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU16(c.V0 + 0x2F92);
                    if(c.V0 == 0) {
                        c.A0 = 0x80140000;
                        c.A0 = mt.ReadU32(c.A0 - 0x511C);
                        if(c.A0 != 0) {
                            c.V1 = 0x80140000;
                            c.V1 = (uint)(short)mt.ReadU16(c.V1 - 0x511C);
                            c.S2 = 0x80140000;
                            c.S2 = mt.ReadU16(c.S2 - 0x511C);
                            // The entry address is id*52, built from shifts as ((id*2+id)*4+id)*4.
                            // Id 3 gives 156, which is address 0x800A4BA0.
                            if(c.V1 == 0) {
                                c.V0 = c.V1 << 1;
                            } else {
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 0x800A0000;
                                c.V1 = c.V1 + 0x4B04;
                                c.S1 = c.V0 + c.V1;
                                c.S3 = c.S2;
                            }
                            c.At = 0x80070000;
                            mt.WriteU32(c.At + 0x2EF8, c.A1);
                            // The sign bit of the word selects the hand passed to CheckChainLimit
                            // and later used for the spawn.
                            c.V0 = (uint)(((int)(c.A0)) < 0 ? 1 : 0);
                            c.S4 = c.V0;
                            c.S0 = c.S3 & 0xFFFF;
                            c.A0 = c.S0;
                            c.A1 = c.S4;
                            c.RA = 0x8010EF40;
                            CheckChainLimit(c, m);
                            // A negative CheckChainLimit result refuses the item, and HasEnoughMp
                            // must return zero for it to go ahead. Success sets S7, so
                            // func_800FDD44 later runs for both hands and the spawn parameter uses
                            // the 14-bit hand shift.
                            if(((int)(c.V0)) < 0) {
                                c.V0 = c.S0 << 1;
                            } else {
                                c.V0 = c.S0 << 1;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.V0 << 2;
                                c.At = 0x800A0000;
                                c.At = c.At + c.V0;
                                c.A0 = mt.ReadU16(c.At + 0x4B28);
                                c.A1 = 0;
                                c.RA = 0x8010EF6C;
                                HasEnoughMp(c, m);
                                if(c.V0 != 0) {
                                    c.V0 = 0x80;
                                    goto writeFallbackMask;
                                }
                                c.V0 = 0x80;
                                c.S7 = 1;
                                goto useCurrentItem;
                            }
                        }
                    }
                    c.V0 = 0x80;
                    writeFallbackMask:
                    c.At = 0x80070000;
                    mt.WriteU32(c.At + 0x2EF8, c.V0);
                    c.S4 = 0;
                }
                // From here S4 is the hand, 0 or 1. The item id for that hand is the word at
                // 0x80097C00 + hand*4.
                c.A1 = c.S4 & 0xFFFF;
                c.V0 = 0x80090000;
                c.V0 = c.V0 + 0x7C00;
                c.A0 = c.A1 << 2;
                c.A0 = c.A0 + c.V0;
                c.V1 = mt.ReadU32(c.A0);
                c.A2 = 0x800A0000;
                c.A2 = c.A2 + 0x4B04;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S1 = c.V0 + c.A2;
                c.V1 = mt.ReadU8(c.S1 + 0x17);
                c.V0 = mt.ReadU8(c.S1 + 0x18);
                c.S3 = mt.ReadU16(c.A0);
                // Bytes 0x17 and 0x18 of an entry name linked item ids. When both are equal and
                // nonzero, the halfword at 0x80074046 decides which entry is used. If it equals
                // the current id, the linked entry is used; if it equals the link, the current
                // entry is used. Either choice must still pass CheckChainLimit.
                if(c.V1 == c.V0) {
                    if(c.V1 == 0) {
                        c.A0 = c.S3 & 0xFFFF;
                    } else {
                        c.A0 = c.S3 & 0xFFFF;
                        c.V0 = 0x80070000;
                        c.V0 = (uint)(short)mt.ReadU16(c.V0 + 0x4046);
                        if(c.V0 == c.A0) {
                            c.S2 = mt.ReadU8(c.S1 + 0x17);
                            c.V1 = c.S2;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.S1 = c.V0 + c.A2;
                            c.S3 = c.S2;
                            c.A0 = c.S3;
                            c.RA = 0x8010F024;
                            CheckChainLimit(c, m);
                            if(((int)(c.V0)) < 0) {
                                c.A1 = c.S4 & 0xFFFF;
                                goto tryPrimarySlot;
                            }
                            c.A1 = c.S4 & 0xFFFF;
                            c.A2 = c.S3 & 0xFFFF;
                            goto checkItem;
                        }
                        if(c.V0 == c.V1) {
                            c.RA = 0x8010F044;
                            CheckChainLimit(c, m);
                            if(((int)(c.V0)) >= 0) {
                                c.A2 = c.S3 & 0xFFFF;
                                goto checkItem;
                            }
                            c.A2 = c.S3 & 0xFFFF;
                        }
                        c.A1 = c.S4 & 0xFFFF;
                    }
                }
                tryPrimarySlot:
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7C00;
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.V1;
                c.A2 = 0x800A0000;
                c.A2 = c.A2 + 0x4B04;
                c.V1 = mt.ReadU32(c.V0);
                c.S3 = mt.ReadU16(c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S1 = c.V0 + c.A2;
                c.V1 = 0x80140000;
                // The halfword at 0x80138FC4 is read signed, so only 0x00FF enables this branch;
                // 0xFFFF reads as -1 and does not match.
                c.V1 = (uint)(short)mt.ReadU16(c.V1 - 0x703C);
                c.V0 = 0x000000FF;
                if(c.V1 == c.V0) {
                    c.S2 = mt.ReadU8(c.S1 + 0x18);
                    c.A0 = c.S2;
                    if(c.A0 == 0) {
                        c.V1 = c.S3 & 0xFFFF;
                    } else {
                        c.V1 = c.S3 & 0xFFFF;
                        // Item 0x11 may switch to its link only when bit 0 of 0x80072F20 is set
                        // and bit 6 is clear, that is, when the mask 0x41 equals 1.
                        c.V0 = 0x11;
                        if(c.V1 != c.V0) {
                            c.V1 = 1;
                        } else {
                            c.V1 = 1;
                            c.V0 = 0x80070000;
                            c.V0 = mt.ReadU32(c.V0 + 0x2F20);
                            c.V0 = c.V0 & 0x41;
                            if(c.V0 != c.V1) {
                                goto tryAlternateSlot;
                            }
                        }
                        c.V0 = 0x80070000;
                        c.V0 = mt.ReadU32(c.V0 + 0x2F20);
                        // The byte 0x18 link is used only while bit 0 of 0x80072F20 is set and the
                        // link passes both the chain and MP checks. Otherwise the byte 0x17 link
                        // is tried.
                        c.V0 = c.V0 & 1;
                        if(c.V0 == 0) {
                            c.V0 = c.A0 << 1;
                        } else {
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.S1 = c.V0 + c.A2;
                            c.S3 = c.S2;
                            c.S0 = c.S3 & 0xFFFF;
                            c.A0 = c.S0;
                            c.RA = 0x8010F110;
                            CheckChainLimit(c, m);
                            if(((int)(c.V0)) < 0) {
                                c.V0 = c.S0 << 1;
                            } else {
                                c.V0 = c.S0 << 1;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = c.V0 << 2;
                                c.At = 0x800A0000;
                                c.At = c.At + c.V0;
                                c.A0 = mt.ReadU16(c.At + 0x4B28);
                                c.A1 = 0;
                                c.RA = 0x8010F13C;
                                HasEnoughMp(c, m);
                                if(c.V0 == 0) {
                                    c.A2 = c.S3 & 0xFFFF;
                                    goto checkItem;
                                }
                                c.A2 = c.S3 & 0xFFFF;
                            }
                        }
                    }
                }
                tryAlternateSlot:
                c.A1 = c.S4 & 0xFFFF;
                c.V0 = c.A1 << 2;
                c.At = 0x80090000;
                c.At = c.At + c.V0;
                c.V1 = mt.ReadU32(c.At + 0x7C00);
                c.A0 = 0x800A0000;
                c.A0 = c.A0 + 0x4B04;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S1 = c.V0 + c.A0;
                c.V1 = 0x80140000;
                // This is the same signed 0xFF gate, here on 0x80138FC8, for the byte 0x17 link.
                // This path checks only the chain limit, not MP.
                c.V1 = (uint)(short)mt.ReadU16(c.V1 - 0x7038);
                c.V0 = 0x000000FF;
                if(c.V1 == c.V0) {
                    c.S2 = mt.ReadU8(c.S1 + 0x17);
                    c.V1 = c.S2;
                    if(c.V1 == 0) {
                        c.V0 = c.V1 << 1;
                    } else {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.S1 = c.V0 + c.A0;
                        c.S3 = c.S2;
                        c.A0 = c.S3;
                        c.RA = 0x8010F1C0;
                        CheckChainLimit(c, m);
                        if(((int)(c.V0)) >= 0) {
                            c.A2 = c.S3 & 0xFFFF;
                            goto checkItem;
                        }
                        c.A2 = c.S3 & 0xFFFF;
                        c.A1 = c.S4 & 0xFFFF;
                    }
                }
                // As a last resort the plain item in the hand is used. If even that is refused by
                // CheckChainLimit, nothing is used and 0 is returned.
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7C00;
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = mt.ReadU32(c.V0);
                c.S3 = mt.ReadU16(c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x800A0000;
                c.V1 = c.V1 + 0x4B04;
                c.S1 = c.V0 + c.V1;
                c.A0 = c.S3;
                c.RA = 0x8010F20C;
                CheckChainLimit(c, m);
                if(((int)(c.V0)) < 0) {
                    c.V0 = 0;
                    goto epilogue;
                }
                c.V0 = 0;
                useCurrentItem:
                c.A2 = c.S3 & 0xFFFF;
                checkItem:
                if(c.A2 == 0) {
                    c.V0 = 0x37;
                } else {
                    c.V0 = 0x37;
                    c.A3 = mt.ReadU8(c.S1 + 0x13);
                    // Kind 0x37 with parameter 0x14 spawns nothing here. It proceeds only while
                    // the step at 0x80073404 is 0, 1 or 2, and from 3 upward it returns 0.
                    if(c.A3 != c.V0) {
                        c.V0 = 0x14;
                    } else {
                        c.V0 = 0x14;
                        c.V1 = mt.ReadU8(c.S1 + 0x14);
                        if(c.V1 != c.V0) {
                            c.V1 = 0x20;
                        } else {
                            c.V1 = 0x20;
                            c.V1 = 0x80070000;
                            c.V1 = c.V1 + 0x3404;
                            c.V0 = mt.ReadU16(c.V1);
                            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                            if(c.V0 != 0) {
                                c.V0 = 2;
                            } else {
                                c.V0 = 2;
                                c.V1 = mt.ReadU16(c.V1);
                                if(c.V1 != c.V0) {
                                    c.V0 = 0;
                                    goto epilogue;
                                }
                                c.V0 = 0;
                            }
                            c.A0 = 0;
                            c.RA = 0x8010F274;
                            func_8010E42C(c, m);
                            c.A0 = c.S4 & 0xFFFF;
                            c.RA = 0x8010F27C;
                            func_800FDD44(c, m);
                            c.V0 = 1;
                            goto epilogue;
                        }
                        c.A0 = 0x80070000;
                        c.A0 = c.A0 + 0x4B58;
                        c.A1 = 0x00000027;
                        // V1 enters this loop at 0x20, not 0, so it scans 32 entities of 0xBC
                        // bytes from 0x80074B58. Any entity whose halfword at 0x26 is 0x27 makes
                        // the press return 0 without spawning.
                        while(true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mt.ReadU16(c.A0 + 0x26);
                            if(c.V0 == c.A1) {
                                c.V1 = c.V1 + 1;
                                goto returnZero;
                            }
                            c.V1 = c.V1 + 1;
                            c.V0 = (uint)(((int)(c.V1)) < 0x00000040 ? 1 : 0);
                            if(c.V0 == 0) {
                                break;
                            }
                            c.A0 = c.A0 + 0xBC;
                        }
                        c.A0 = c.A0 + 0xBC;
                        c.A2 = c.S3 & 0xFFFF;
                        c.V0 = c.S4 & 0xFFFF;
                        c.V0 = c.V0 << 7;
                        c.A1 = mt.ReadU8(c.S1 + 0x14);
                        c.A0 = 0x80070000;
                        c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                        // The high half of this parameter is (byte 0x14 & 0x7F) + hand*128 and the
                        // low half is the kind 0x37. Hand 1 with byte 5 gives 0x00850037.
                        c.A1 = c.A1 & 0x7F;
                        c.A1 = c.A1 + c.V0;
                        c.A1 = c.A1 << 16;
                        c.A1 = c.A1 | 0x37;
                        goto createFactory;
                    }
                    c.V0 = 0x80070000;
                    c.V0 = (uint)(short)mt.ReadU16(c.V0 + 0x2F02);
                    // A nonzero signed halfword at 0x80072F02 replaces the item's own effect with
                    // parameter 0x10039 and goes straight to the animation step.
                    if(c.V0 == 0) {
                        c.A1 = 0x10000;
                    } else {
                        c.A1 = 0x10000;
                        c.A0 = 0x80070000;
                        c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                        c.A1 = c.A1 | 0x39;
                        c.A2 = 0;
                        c.RA = 0x8010F300;
                        CreateEntFactoryFromEntity_dra(c, m);
                        goto dispatchStep;
                    }
                    if(c.S7 != 0) {
                        c.V1 = c.S4 & 0xFFFF;
                    } else {
                        // The spawn parameter is kind + ((hand+1) << 12) + (((byte 0x14 & 0x7F) +
                        // hand*128) << 16). Hand 0 with kind 0x10 and byte 3 gives 0x00031010. The
                        // two-hand case below uses a shift of 14 instead, giving 0x00034010.
                        c.V1 = c.S4 & 0xFFFF;
                        c.V0 = c.V1 + 1;
                        c.V0 = c.V0 << 12;
                        c.V0 = c.A3 + c.V0;
                        c.V1 = c.V1 << 7;
                        c.A1 = mt.ReadU8(c.S1 + 0x14);
                        c.A0 = 0x80070000;
                        c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                        c.A1 = c.A1 & 0x7F;
                        c.A1 = c.A1 + c.V1;
                        c.A1 = c.A1 << 16;
                        c.A1 = c.V0 + c.A1;
                        goto createFactory;
                    }
                    c.V0 = c.V1 + 1;
                    c.V0 = c.V0 << 14;
                    c.V0 = c.A3 + c.V0;
                    c.V1 = c.V1 << 7;
                    c.A1 = mt.ReadU8(c.S1 + 0x14);
                    c.A0 = 0x80070000;
                    c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                    c.A1 = c.A1 & 0x7F;
                    c.A1 = c.A1 + c.V1;
                    c.A1 = c.A1 << 16;
                    c.A1 = c.V0 + c.A1;
                    goto createFactory;
                }
                c.A0 = 0x80070000;
                c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                // The bare-hand effect uses parameter (hand << 23) + 0x2A + hand. That is 0x2A for
                // hand 0 and 0x0080002B for hand 1.
                c.V0 = c.S4 & 0xFFFF;
                c.A1 = c.V0 << 23;
                c.A1 = c.A1 + 0x2A;
                c.A1 = c.V0 + c.A1;
                c.A2 = 0;
                createFactory:
                c.RA = 0x8010F394;
                CreateEntFactoryFromEntity_dra(c, m);
                // If no factory could be created, the press counts as unused and returns 0 before
                // func_800FDD44 or the MP call run.
                if(c.V0 == 0) {
                    c.S0 = c.S4 & 0xFFFF;
                    goto returnZero;
                }
                c.S0 = c.S4 & 0xFFFF;
                c.A0 = c.S0;
                c.RA = 0x8010F3A4;
                func_800FDD44(c, m);
                // With S7 set, the other hand, (hand+1)&1, is also passed to func_800FDD44.
                if(c.S7 == 0) {
                    c.A0 = c.S0 + 1;
                } else {
                    c.A0 = c.S0 + 1;
                    c.A0 = c.A0 & 1;
                    c.RA = 0x8010F3B4;
                    func_800FDD44(c, m);
                }
                c.S0 = c.S3 & 0xFFFF;
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.A0 = mt.ReadU16(c.At + 0x4B28);
                // This HasEnoughMp call comes after the spawn and passes 1 as its second argument.
                // The gating calls above pass 0.
                c.A1 = 1;
                c.RA = 0x8010F3E0;
                HasEnoughMp(c, m);
                c.V0 = 0x5F;
                // Item 0x5F returns 0 while the halfword at 0x80072F92 is nonzero. Its effect has
                // already been spawned by this point.
                if(c.S0 == c.V0) {
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU16(c.V0 + 0x2F92);
                    if(c.V0 != 0) {
                        c.V0 = 0;
                        goto epilogue;
                    }
                    c.V0 = 0;
                }
                c.V1 = mt.ReadU8(c.S1 + 0x11);
                c.S2 = mt.ReadU8(c.S1 + 0x12);
                // Byte 0x11 selects a case from the table at 0x800E108C. Values of 0x88 or more
                // skip all setup and return 1. Table targets not listed here go through
                // Dispatcher.Call.
                c.V0 = (uint)(c.V1 < 0x00000088 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto l_8010FAC0;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = mt.ReadU32(c.At + 0x108C);
                uint target = c.V0;
                if(target == 0x8010F42C) {
                    goto l_8010F42C;
                }
                if(target == 0x8010F450) {
                    goto l_8010F450;
                }
                if(target == 0x8010F494) {
                    goto l_8010F494;
                }
                if(target == 0x8010F4AC) {
                    goto l_8010F4AC;
                }
                if(target == 0x8010F4BC) {
                    goto l_8010F4BC;
                }
                if(target == 0x8010F504) {
                    goto l_8010F504;
                }
                if(target == 0x8010F564) {
                    goto l_8010F564;
                }
                if(target == 0x8010F588) {
                    goto l_8010F588;
                }
                if(target == 0x8010F5AC) {
                    goto l_8010F5AC;
                }
                if(target == 0x8010F5D0) {
                    goto l_8010F5D0;
                }
                if(target == 0x8010F5F4) {
                    goto l_8010F5F4;
                }
                if(target == 0x8010F618) {
                    goto l_8010F618;
                }
                if(target == 0x8010F64C) {
                    goto l_8010F64C;
                }
                if(target == 0x8010F6B8) {
                    goto l_8010F6B8;
                }
                if(target == 0x8010F6F8) {
                    goto l_8010F6F8;
                }
                if(target == 0x8010F72C) {
                    goto l_8010F72C;
                }
                if(target == 0x8010F734) {
                    goto l_8010F734;
                }
                if(target == 0x8010F8A0) {
                    goto l_8010F8A0;
                }
                if(target == 0x8010F930) {
                    goto l_8010F930;
                }
                if(target == 0x8010F994) {
                    goto l_8010F994;
                }
                if(target == 0x8010F9A0) {
                    goto l_8010F9A0;
                }
                if(target == 0x8010F9A8) {
                    goto l_8010F9A8;
                }
                if(target == 0x8010FA5C) {
                    goto l_8010FA5C;
                }
                if(target == 0x8010FAA0) {
                    goto l_8010FAA0;
                }
                if(target == 0x8010FAC0) {
                    goto l_8010FAC0;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                l_8010F42C:
                c.A0 = c.S4 & 0xFFFF;
                c.A1 = c.SP + 0x10;
                c.A2 = c.S3 & 0xFFFF;
                c.RA = 0x8010F43C;
                GetEquipProperties(c, m);
                c.V0 = (uint)(short)mt.ReadU16(c.SP + 0x18);
                // This reads byte 8 of the buffer filled by GetEquipProperties as a signed value.
                // Only values below 0xB go on to the random roll.
                c.V0 = (uint)(((int)(c.V0)) < 0xB ? 1 : 0);
                if(c.V0 == 0) {
                    goto l_8010F72C;
                }
                l_8010F450:
                c.RA = 0x8010F458;
                SoTN_main.rand(c, m);
                // rand() & 7 is zero one time in eight. Only then does the special animation run;
                // otherwise the normal path at l_8010F72C is taken.
                c.V0 = c.V0 & 7;
                if(c.V0 != 0) {
                    goto l_8010F72C;
                }
                dispatchStep:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU16(c.V1 + 0x3404);
                // The step at 0x80073404 indexes a five-entry table. At 5 or more the animation
                // call is skipped, but the flags, timer and sound below are still set.
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto setAnimFlags;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = mt.ReadU32(c.At + 0x12AC);
                target = c.V0;
                if(target != 0x8010F494) {
                    if(target == 0x8010F4AC) {
                        goto l_8010F4AC;
                    }
                    if(target == 0x8010F4BC) {
                        goto l_8010F4BC;
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                l_8010F494:
                c.A0 = 0xB5;
                c.RA = 0x8010F49C;
                SetPlayerAnim(c, m);
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.V0 = 0x8012;
                goto storeAnimFlags;
                l_8010F4AC:
                c.A0 = 0xB6;
                c.RA = 0x8010F4B4;
                SetPlayerAnim(c, m);
                c.V0 = 2;
                goto storeStep;
                l_8010F4BC:
                c.A0 = 0xB7;
                c.RA = 0x8010F4C4;
                SetPlayerAnim(c, m);
                c.V0 = 4;
                storeStep:
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, (ushort)c.V0);
                setAnimFlags:
                c.V0 = 0x8012;
                // 0x8012 and 0x51 are what the common setup below writes for a type byte of 0x11:
                // 0x11 - 0x7FFF truncates to 0x8012, and 0x11 + 0x40 is 0x51.
                storeAnimFlags:
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x2F66, (ushort)c.V0);
                c.V0 = 0x00FF;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x2F74, (ushort)c.V0);
                c.V0 = 0x51;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3406, (ushort)c.V0);
                c.A0 = 0x6E7;
                c.RA = 0x8010F4FC;
                PlaySfx(c, m);
                c.V0 = 1;
                goto epilogue;
                l_8010F504:
                c.A0 = mt.ReadU8(c.S1 + 0x18);
                // The byte 0x18 link is left alone only if both hands pass CheckChainLimit. If
                // either refuses, the bare-hand effect is spawned instead, and S2 takes the base
                // animation byte of table entry 0.
                c.S0 = c.S4 & 0xFFFF;
                c.A1 = c.S0;
                c.RA = 0x8010F514;
                CheckChainLimit(c, m);
                if(((int)(c.V0)) < 0) {
                    c.A1 = c.S0 + 1;
                } else {
                    c.A1 = c.S0 + 1;
                    c.A0 = mt.ReadU8(c.S1 + 0x18);
                    c.A1 = c.A1 & 1;
                    c.RA = 0x8010F528;
                    CheckChainLimit(c, m);
                    if(((int)(c.V0)) >= 0) {
                        goto l_8010F72C;
                    }
                }
                c.S1 = 0x800A0000;
                c.S1 = c.S1 + 0x4B04;
                c.A1 = c.S0 << 23;
                c.A1 = c.A1 + 0x2A;
                c.A1 = c.S0 + c.A1;
                c.A0 = 0x80070000;
                c.A0 = mt.ReadU32(c.A0 - 0x3C48);
                c.A2 = 0;
                c.RA = 0x8010F554;
                CreateEntFactoryFromEntity_dra(c, m);
                c.S2 = 0x800A0000;
                c.S2 = mt.ReadU8(c.S2 + 0x4B16);
                goto l_8010F72C;
                l_8010F564:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000028;
                c.At = 0x80140000;
                // These cases store a timer at 0x80139824: 0x28 here, 0xA at l_8010F5F4 and 0x80
                // at l_8010F6B8. They all clear the player's word at +8 before the sound. Only the
                // cases that pass through storeTimer also clear +0xC.
                mt.WriteU32(c.At - 0x67DC, c.V0);
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.A0 = 0x6EF;
                goto clearSpeedAndPlay;
                l_8010F588:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000028;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.At = 0x80140000;
                mt.WriteU32(c.At - 0x67DC, c.V0);
                c.A0 = 0x6EF;
                goto clearSpeedAndPlay;
                l_8010F5AC:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000028;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.At = 0x80140000;
                mt.WriteU32(c.At - 0x67DC, c.V0);
                c.A0 = 0x6EF;
                goto clearSpeedAndPlay;
                l_8010F5D0:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000028;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.At = 0x80140000;
                mt.WriteU32(c.At - 0x67DC, c.V0);
                c.A0 = 0x6EF;
                goto clearSpeedAndPlay;
                l_8010F5F4:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x0000000A;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.At = 0x80140000;
                mt.WriteU32(c.At - 0x67DC, c.V0);
                c.A0 = 0x6EF;
                goto clearSpeedAndPlay;
                l_8010F618:
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                c.RA = 0x8010F628;
                CheckMoveDirection_dra(c, m);
                c.A0 = 0x50000;
                c.RA = 0x8010F630;
                SetSpeedX_dra(c, m);
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU32(c.V0 - 0x3C48);
                c.A0 = 0x6EF;
                mt.WriteU32(c.V0 + 0xC, 0);
                c.RA = 0x8010F644;
                PlaySfx(c, m);
                goto l_8010F734;
                l_8010F64C:
                c.S5 = c.S6;
                c.RA = 0x8010F654;
                CheckMoveDirection_dra(c, m);
                c.A0 = 0x40000;
                c.RA = 0x8010F65C;
                SetSpeedX_dra(c, m);
                c.V0 = 0x80070000;
                c.V0 = c.V0 + 0x33E0;
                c.V1 = mt.ReadU32(c.V0);
                c.A0 = 0x6EF;
                // The arithmetic shift halves the signed word at 0x800733E0 and keeps its sign.
                c.V1 = (uint)(((int)(c.V1)) >> 1);
                mt.WriteU32(c.V0, c.V1);
                c.RA = 0x8010F678;
                PlaySfx(c, m);
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU32(c.V0 + 0x2F20);
                c.V0 = c.V0 & 1;
                if(c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU32(c.V0 - 0x3C48);
                    c.At = 0x80070000;
                    mt.WriteU16(c.At + 0x3404, 0);
                    mt.WriteU32(c.V0 + 0xC, 0);
                    goto setAnim;
                }
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, (ushort)c.V0);
                c.V0 = c.S2 << 16;
                goto setAnimFromS2;
                l_8010F6B8:
                c.V1 = 0x80070000;
                c.V1 = c.V1 + 0x3404;
                c.V0 = mt.ReadU16(c.V1);
                // The unsigned test step - 3 < 2 holds only for steps 3 and 4, which become 4.
                // Steps 0 to 2 wrap to large values, and they and every other step reset to 0.
                c.V0 = c.V0 - 3;
                c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    mt.WriteU16(c.V1, (ushort)c.V0);
                    goto playLandingSfx;
                }
                mt.WriteU16(c.V1, 0);
                playLandingSfx:
                c.A0 = 0x6EF;
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x80;
                goto storeTimer;
                l_8010F6F8:
                c.A0 = 0x6EF;
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                c.V0 = 0x00000028;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3404, 0);
                storeTimer:
                c.At = 0x80140000;
                mt.WriteU32(c.At - 0x67DC, c.V0);
                mt.WriteU32(c.V1 + 0xC, 0);
                clearSpeedAndPlay:
                mt.WriteU32(c.V1 + 0x8, 0);
                c.RA = 0x8010F724;
                PlaySfx(c, m);
                goto l_8010F734;
                l_8010F72C:
                c.A0 = 8;
                c.RA = 0x8010F734;
                func_8010EA54_dra(c, m);
                l_8010F734:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU16(c.V1 + 0x3404);
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 0x800E0000;
                    c.At = c.At + c.V0;
                    // A second step table at 0x800E12C4, for steps 0 to 4, picks the animation
                    // variant in S5.
                    c.V0 = mt.ReadU32(c.At + 0x12C4);
                    target = c.V0;
                    if(target != 0x8010F764) {
                        if(target != 0x8010F790) {
                            if(target == 0x8010F7E4) {
                                goto l_8010F7E4;
                            }
                            Dispatcher.Call(c, m, c.V0);
                            return;
                        }
                    } else {
                        c.V1 = 0x80070000;
                        c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                        c.V0 = mt.ReadU32(c.V1 + 0x8);
                        c.V0 = (uint)(((int)(c.V0)) >> 1);
                        mt.WriteU32(c.V1 + 0x8, c.V0);
                        c.At = 0x80070000;
                        mt.WriteU16(c.At + 0x3404, 0);
                        c.S5 = c.S6;
                        goto setAnim;
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
                    // Held bits 0xA000 select variant 3 instead of 2.
                    c.V0 = c.V0 & 0xA000;
                    if(c.V0 == 0) {
                        c.S5 = 2;
                    } else {
                        c.S5 = 2;
                        c.S5 = 3;
                    }
                    c.V0 = 0x80070000;
                    c.V0 = mt.ReadU16(c.V0 + 0x2F92);
                    if(c.V0 != 0) {
                        c.V0 = c.S2 << 16;
                        goto setAnimFromS2;
                    }
                    c.V0 = c.S2 << 16;
                    // With 0x80072F92 clear and 0x80073406 equal to 2, the step returns to 0 and
                    // the variant falls back to S6.
                    c.V1 = 0x80070000;
                    c.V1 = mt.ReadU16(c.V1 + 0x3406);
                    c.V0 = 2;
                    if(c.V1 != c.V0) {
                        c.V0 = c.S2 << 16;
                        goto setAnimFromS2;
                    }
                    c.V0 = c.S2 << 16;
                    c.At = 0x80070000;
                    mt.WriteU16(c.At + 0x3404, 0);
                    c.S5 = c.S6;
                    goto setAnimFromS2;
                    l_8010F7E4:
                    c.V0 = 0x80070000;
                    // If the word at 0x800733E4 is zero or below, the variant stays 4. Otherwise
                    // it is 5, raised to 6 when held bit 0x4000 is set. When byte 0x11 is zero,
                    // bit 0x4000 is checked only if bits 0xA000 are also held.
                    c.V0 = mt.ReadU32(c.V0 + 0x33E4);
                    if(((int)(c.V0)) <= 0) {
                        c.S5 = 4;
                    } else {
                        c.S5 = 4;
                        c.V0 = mt.ReadU8(c.S1 + 0x11);
                        if(c.V0 != 0) {
                            c.S5 = 5;
                        } else {
                            c.S5 = 5;
                            c.V1 = 0x80070000;
                            c.V1 = mt.ReadU32(c.V1 + 0x2EE8);
                            c.V0 = c.V1 & 0xA000;
                            if(c.V0 == 0) {
                                c.V0 = c.V1 & 0x4000;
                                goto setAnim;
                            }
                            c.V0 = c.V1 & 0x4000;
                            goto checkUpPressed;
                        }
                        c.V0 = 0x80070000;
                        c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
                        c.V0 = c.V0 & 0x4000;
                        checkUpPressed:
                        if(c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                            goto setAnimFromS2;
                        }
                        c.V0 = c.S2 << 16;
                        c.S5 = 6;
                    }
                }
                setAnim:
                c.V0 = c.S2 << 16;
                setAnimFromS2:
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.A0 = c.S5 << 16;
                c.A0 = (uint)(((int)(c.A0)) >> 16);
                c.A0 = c.V0 + c.A0;
                c.RA = 0x8010F85C;
                SetPlayerAnim(c, m);
                c.V0 = mt.ReadU8(c.S1 + 0x11);
                // This is a halfword store of type minus 0x7FFF. Type 3 gives 0xFFFF8004, which is
                // stored as 0x8004, so the stored value is always 0x8001 plus the type byte.
                c.V0 = c.V0 - 0x7FFF;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x2F66, (ushort)c.V0);
                c.V0 = mt.ReadU8(c.S1 + 0x15);
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x2F74, (ushort)c.V0);
                c.V0 = mt.ReadU8(c.S1 + 0x11);
                c.V1 = 4;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x2F12, (ushort)c.V1);
                // 0x80073406 receives the type plus 0x40, so it is at least 0x40. Branches that
                // test it against 0x40 return early once this has been written.
                c.V0 = c.V0 + 0x40;
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3406, (ushort)c.V0);
                c.V0 = 1;
                goto epilogue;
                l_8010F8A0:
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 0x3404;
                c.V0 = mt.ReadU16(c.S0);
                // The step is a zero-extended halfword, so the signed test never takes the
                // negative side. Only steps 0 to 2 reset the animation here.
                if(((int)(c.V0)) < 0) {
                    c.V0 = (uint)(((int)(c.V0)) < 3 ? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)(c.V0)) < 3 ? 1 : 0);
                    if(c.V0 == 0) {
                        c.A0 = c.S2 << 16;
                    } else {
                        c.A0 = c.S2 << 16;
                        c.V1 = 0x80070000;
                        c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                        c.A0 = (uint)(((int)(c.A0)) >> 16);
                        c.V0 = mt.ReadU32(c.V1 + 0x8);
                        c.A0 = c.A0 + c.S6;
                        c.V0 = (uint)(((int)(c.V0)) >> 1);
                        mt.WriteU32(c.V1 + 0x8, c.V0);
                        c.RA = 0x8010F8E0;
                        SetPlayerAnim(c, m);
                        c.V0 = mt.ReadU8(c.S1 + 0x11);
                        c.V0 = c.V0 - 0x7FFF;
                        c.At = 0x80070000;
                        mt.WriteU16(c.At + 0x2F66, (ushort)c.V0);
                        c.V0 = mt.ReadU8(c.S1 + 0x15);
                        mt.WriteU16(c.S0, 0);
                        c.At = 0x80070000;
                        mt.WriteU16(c.At + 0x2F74, (ushort)c.V0);
                        c.V0 = mt.ReadU8(c.S1 + 0x11);
                        c.V1 = 0x80070000;
                        c.V1 = mt.ReadU32(c.V1 - 0x3C48);
                        c.V0 = c.V0 + 0x40;
                        c.At = 0x80070000;
                        mt.WriteU16(c.At + 0x3406, (ushort)c.V0);
                        mt.WriteU32(c.V1 + 0x8, 0);
                    }
                }
                c.A0 = 8;
                c.RA = 0x8010F928;
                func_8010EA54_dra(c, m);
                c.V0 = 1;
                goto epilogue;
                l_8010F930:
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU16(c.V1 + 0x3404);
                c.S2 = mt.ReadU8(c.S1 + 0x12);
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto l_8010FAC0;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = mt.ReadU32(c.At + 0x12DC);
                target = c.V0;
                if(target != 0x8010F960) {
                    if(target != 0x8010F974) {
                        if(target == 0x8010FAC0) {
                            goto l_8010FAC0;
                        }
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                } else {
                    c.V0 = 2;
                    c.At = 0x80070000;
                    mt.WriteU16(c.At + 0x3406, (ushort)c.V0);
                    c.A0 = c.S2 << 16;
                    goto setAnimWithOffset;
                }
                c.At = 0x80070000;
                mt.WriteU16(c.At + 0x3406, 0);
                c.A0 = c.S2 << 16;
                c.A0 = (uint)(((int)(c.A0)) >> 16);
                c.A0 = c.A0 + 2;
                c.RA = 0x8010F98C;
                SetPlayerAnim(c, m);
                c.V0 = 1;
                goto epilogue;
                l_8010F994:
                c.A0 = 1;
                c.A1 = 0x00000020;
                c.RA = 0x8010F9A0;
                func_8010DFF0(c, m);
                l_8010F9A0:
                c.A0 = 8;
                c.RA = 0x8010F9A8;
                func_8010EA54_dra(c, m);
                l_8010F9A8:
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU16(c.V0 + 0x3406);
                // Once 0x80073406 is 0x40 or more, as the common setup leaves it, nothing further
                // changes and 1 is returned.
                c.V0 = (uint)(c.V0 < 0x00000040 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = 1;
                    goto epilogue;
                }
                c.V0 = 1;
                c.V1 = 0x80070000;
                c.V1 = mt.ReadU16(c.V1 + 0x3404);
                c.S2 = mt.ReadU8(c.S1 + 0x12);
                c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                    goto l_8010FAC0;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = mt.ReadU32(c.At + 0x12F4);
                target = c.V0;
                if(target == 0x8010F9F0) {
                    goto l_8010F9F0;
                }
                if(target == 0x8010FA08) {
                    goto l_8010FA08;
                }
                if(target == 0x8010FAC0) {
                    goto l_8010FAC0;
                }
                // Some table targets continue into the blocks placed after the epilogue. Those
                // blocks end by passing control to another routine instead of returning through
                // the epilogue.
                if(target == 0x801109D8) {
                    goto l_801109D8;
                }
                if(target == 0x80110A6C) {
                    goto l_80110A6C;
                }
                if(target == 0x80110AB0) {
                    goto l_80110AB0;
                }
                if(target == 0x80110ACC) {
                    goto l_80110ACC;
                }
                if(target == 0x80110AE0) {
                    goto l_80110AE0;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                l_8010F9F0:
                c.A0 = c.S2 << 16;
                setAnimWithOffset:
                c.A0 = (uint)(((int)(c.A0)) >> 16);
                c.A0 = c.A0 + c.S6;
                c.RA = 0x8010FA00;
                SetPlayerAnim(c, m);
                c.V0 = 1;
                goto epilogue;
                l_8010FA08:
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU16(c.V0 + 0x2F92);
                if(c.V0 != 0) {
                    c.S5 = 2;
                } else {
                    c.S5 = 2;
                    c.V1 = 0x80070000;
                    c.V1 = mt.ReadU16(c.V1 + 0x3406);
                    c.V0 = 2;
                    if(c.V1 != c.V0) {
                        c.V0 = c.S2 << 16;
                        goto setAnimWithStep;
                    }
                    c.V0 = c.S2 << 16;
                    c.S5 = c.S6;
                    c.A0 = 0;
                    c.RA = 0x8010FA3C;
                    SetPlayerStep(c, m);
                }
                c.V0 = c.S2 << 16;
                setAnimWithStep:
                c.V0 = (uint)(((int)(c.V0)) >> 16);
                c.A0 = c.S5 << 16;
                c.A0 = (uint)(((int)(c.A0)) >> 16);
                c.A0 = c.V0 + c.A0;
                c.RA = 0x8010FA54;
                SetPlayerAnim(c, m);
                c.V0 = 1;
                goto epilogue;
                l_8010FA5C:
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU16(c.V0 + 0x3406);
                c.V0 = (uint)(c.V0 < 0x00000040 ? 1 : 0);
                if(c.V0 == 0) {
                    c.V0 = 1;
                    goto epilogue;
                }
                c.V0 = 1;
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU16(c.V0 + 0x3404);
                c.S2 = mt.ReadU8(c.S1 + 0x12);
                if(c.V0 != 0) {
                    c.V0 = 1;
                    goto epilogue;
                }
                c.V0 = 1;
                c.A0 = c.S2 + c.S6;
                c.RA = 0x8010FA90;
                SetPlayerAnim(c, m);
                c.V0 = 1;
                goto epilogue;
            }
            returnZero:
            c.V0 = 0;
            goto epilogue;
            l_8010FAA0:
            c.A0 = 0x6F0;
            c.RA = 0x8010FAA8;
            PlaySfx(c, m);
            c.V0 = 4;
            c.At = 0x80070000;
            mt.WriteU16(c.At + 0x2F12, (ushort)c.V0);
            c.A0 = mt.ReadU8(c.S1 + 0x12);
            c.RA = 0x8010FAC0;
            func_8010ED54_dra(c, m);
            l_8010FAC0:
            c.V0 = 1;
            epilogue:
            c.RA = mt.ReadU32(c.SP + 0x0070);
            c.S7 = mt.ReadU32(c.SP + 0x006C);
            c.S6 = mt.ReadU32(c.SP + 0x0068);
            c.S5 = mt.ReadU32(c.SP + 0x0064);
            c.S4 = mt.ReadU32(c.SP + 0x0060);
            c.S3 = mt.ReadU32(c.SP + 0x005C);
            c.S2 = mt.ReadU32(c.SP + 0x0058);
            c.S1 = mt.ReadU32(c.SP + 0x0054);
            c.S0 = mt.ReadU32(c.SP + 0x0050);
            c.SP = c.SP + 0x78;
            return;
            l_801109D8:
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU16(c.V0 + 0x33EC);
            // The halfword at 0x800733EC selects which held bit arms the counter: 0x8000 when it
            // is zero, 0x2000 otherwise. Arming sets 0x80138FFE to 0x14 and 0x80137FC8 to 0 or 1
            // respectively.
            if(c.V0 == 0) {
                c.V0 = 0x80070000;
                c.V0 = mt.ReadU32(c.V0 + 0x2EEC);
                c.V0 = c.V0 & 0x8000;
                if(c.V0 == 0) {
                    c.V0 = 0x14;
                    func_80110BB4(c, m);
                    return;
                }
                c.V0 = 0x14;
                c.V1 = 0x80140000;
                c.V1 = mt.ReadU16(c.V1 - 0x7004);
                c.At = 0x80140000;
                mt.WriteU16(c.At - 0x7002, (ushort)c.V0);
                c.At = 0x80130000;
                mt.WriteU32(c.At + 0x7FC8, 0);
                c.V1 = c.V1 + 1;
                c.At = 0x80140000;
                mt.WriteU16(c.At - 0x7004, (ushort)c.V1);
                c.V0 = 0;
                func_80110BB8(c, m);
                return;
            }
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU32(c.V0 + 0x2EEC);
            c.V0 = c.V0 & 0x2000;
            if(c.V0 == 0) {
                c.V0 = 0x14;
                func_80110BB4(c, m);
                return;
            }
            c.V0 = 0x14;
            c.At = 0x80140000;
            mt.WriteU16(c.At - 0x7002, (ushort)c.V0);
            c.V0 = 0x80140000;
            c.V0 = mt.ReadU16(c.V0 - 0x7004);
            c.V1 = 1;
            c.At = 0x80130000;
            mt.WriteU32(c.At + 0x7FC8, c.V1);
            // On this path the incremented count is left in V0 for func_80110B00 instead of being
            // written back.
            c.V0 = c.V0 + 1;
            func_80110B00(c, m);
            return;
            l_80110A6C:
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
            // The check continues only if every bit in A0 is held. A partial hold counts the timer
            // down instead.
            c.V0 = c.A0 & c.V0;
            if(c.V0 == c.A0) {
                goto continueCheck;
            }
            decrementTimer:
            Interrupts.Poll(c, m);
            c.V1 = 0x80140000;
            c.V1 = c.V1 - 0x7002;
            c.V0 = mt.ReadU16(c.V1);
            c.V0 = c.V0 - 1;
            mt.WriteU16(c.V1, (ushort)c.V0);
            // Shifting left by 16 tests only the low halfword of the decremented count. A count of
            // 1 reaches func_80110BAC, while 0 wraps to 0xFFFF and goes to func_80110BB8.
            c.V0 = c.V0 << 16;
            if(c.V0 != 0) {
                c.V0 = 0;
                func_80110BB8(c, m);
                return;
            }
            c.V0 = 0;
            func_80110BAC(c, m);
            return;
            l_80110AB0:
            c.V0 = 0x80070000;
            c.V0 = mt.ReadU32(c.V0 + 0x2EE8);
            if(c.V0 != c.T0) {
                goto decrementTimer;
            }
            goto continueCheck;
            l_80110ACC:
            c.V0 = c.A3 & c.A1;
            if(c.V0 != c.A1) {
                goto decrementTimer;
            }
            goto continueCheck;
            l_80110AE0:
            if(c.A3 != c.A2) {
                goto decrementTimer;
            }
            continueCheck:
            c.V0 = 0x80140000;
            c.V0 = mt.ReadU16(c.V0 - 0x7004);
            c.V1 = 0x14;
            Dispatcher.Call(c, m, 0x80110AF4);
        }
#endif
    }
}
