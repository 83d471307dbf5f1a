/*
 * Runs one update of an entity whose record address arrives in A0, as a two-level state machine:
 * the halfword at +44 picks a branch and the halfword at +46 picks a sub-branch inside it.
 * Branches play animations from tables near 2149056512, move the entity, count down the halfword
 * timer at +128, spawn child records through CreateEntityFromEntity_nz1, and pass control on with
 * SetStep_nz1 and SetSubStep_nz1. Two branches index six-entry address tables and jump to the
 * label whose address matches. Most paths finish at lab41, which derives +16, +18, +70 and +71
 * from +86 and keeps the position inside fixed bounds. The flag word at 2149056512+4408 is shared:
 * one branch reads bit 0, and others set bits 1 and 2.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_nz1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityKarasuman(CpuContext c, IMemory m) {
        // The memory is cast to PSMemory for the typed reads and writes; passing any other IMemory
        // implementation makes this explicit cast throw.
        PSMemory P = (PSMemory)m;
        // Reserves 48 bytes of stack. Offsets 24 to 40 hold S0, S1, S2, S3 and RA until the lab41
        // tail restores them.
        c.SP = c.SP - 48;
        P.WriteU32(c.SP + 28, c.S1);
        // S1 holds the record pointer for the whole call, because A0 is reused as the first
        // argument of every callee.
        c.S1 = c.A0;
        P.WriteU32(c.SP + 40, c.RA);
        P.WriteU32(c.SP + 36, c.S3);
        P.WriteU32(c.SP + 32, c.S2);
        P.WriteU32(c.SP + 24, c.S0);
        // SetStep_nz1(14) runs before the main selection when either low bit of the byte at +72 is
        // set and +44 is odd. The selector at +44 is read again after these checks, so whatever
        // SetStep_nz1 leaves there decides the branch taken this frame.
        c.V0 = P.ReadU8(c.S1 + 72);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.A0 = 14;
                c.RA = 2149231580;
                SetStep_nz1(c, m);
            }
        }
        // SetStep_nz1(16) runs when bit 8 of the word at +52 is set and +44 is below 16. For +44
        // of 16 or more, including 255, this check does nothing.
        c.V0 = P.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = (c.V0 < 16) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 16;
                c.RA = 2149231628;
                SetStep_nz1(c, m);
            }
        }
        // Binary search over the selector. 7 goes straight to the code after this block, 0 to 6
        // are split inside the first arm, and 8 and above continue at the test for 12. Values put
        // into V0 or A0 just before a goto are read by the target; lab8, for example, compares
        // against the 1 left in V0 and the 2 left in A0.
        c.V1 = P.ReadU16(c.S1 + 44);
        c.V0 = 7;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = 2;
            } else {
                c.A0 = 2;
                // In this arm 2 goes to lab2, 0 to lab0 and 1 to lab1. Then 4 goes to lab4, 3 (the
                // only value left below 4) to lab6, 6 to lab8, and 5 falls through to lab41.
                if (c.V1 == c.A0) {
                    c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                    goto lab2;
                }
                c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        goto lab0;
                    }
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto lab41;
                    }
                    goto lab1;
                }
                c.V0 = 4;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                    goto lab4;
                }
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 6;
                    goto lab6;
                }
                c.V0 = 6;
                if (c.V1 == c.V0) {
                    c.V0 = 1;
                    goto lab8;
                }
                c.V0 = 1;
                goto lab41;
            }
            // Values of 8 and above: 12 goes to lab26, 8 to lab12, 10 to lab19, 16 to lab32, 14 to
            // lab30 and 255 to lab40. Every other value, such as 9 or 17, goes straight to lab41.
            c.V0 = 12;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 13) ? 1u : 0u;
                goto lab26;
            }
            c.V0 = ((int)c.V1 < 13) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                if (c.V1 == c.V0) {
                    c.V0 = 10;
                    goto lab12;
                }
                c.V0 = 10;
                if (c.V1 == c.V0) {
                    c.V0 = 1;
                    goto lab19;
                }
                c.V0 = 1;
                goto lab41;
            }
            c.V0 = 16;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
                goto lab32;
            }
            c.V0 = ((int)c.V1 < 17) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 14;
            } else {
                c.V0 = 14;
                if (c.V1 != c.V0) {
                    goto lab41;
                }
                goto lab30;
            }
            c.V0 = 255;
            if (c.V1 != c.V0) {
                goto lab41;
            }
            goto lab40;

            lab0:
            c.A0 = 2149056512 + 3228;
            c.RA = 2149231844;
            InitializeEntity_nz1(c, m);
            c.V0 = 1;
            P.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = P.ReadU32(c.S1 + 52);
            c.V1 = 4294964223;
            c.V0 = c.V0 & c.V1;
            P.WriteU32(c.S1 + 52, c.V0);

            lab1:
            c.A0 = 2149056512 + 4444;
            c.RA = 2149231884;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto lab41;
            }
            c.A0 = 2;
            c.RA = 2149231904;
            SetStep_nz1(c, m);
            goto lab41;

            lab2:
            c.V1 = P.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto lab41;
                }
                goto lab3;
            }
            c.A0 = 2149056512 + 4468;
            c.A1 = c.S1;
            c.RA = 2149231960;
            AnimateEntity_nz1(c, m);
            c.V0 = 2149056512;
            c.V0 = P.ReadU32(c.V0 + 4408);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                goto lab21;
            }
            goto lab41;

            lab3:
            c.A0 = 2149056512 + 4476;
            goto lab25;

            lab4:
            c.V1 = P.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto lab41;
                }
                goto lab5;
            }
            c.A0 = 2149056512 + 4500;
            c.A1 = c.S1;
            c.RA = 2149232056;
            AnimateEntity_nz1(c, m);
            if (c.V0 != 0) {
                c.V0 = 4294705152;
                goto lab41;
            }
            c.V0 = 4294705152;
            c.A0 = 1;
            P.WriteU32(c.S1 + 8, 0);
            P.WriteU32(c.S1 + 12, c.V0);
            c.RA = 2149232080;
            SetSubStep_nz1(c, m);
            goto lab41;

            lab5:
            c.RA = 2149232096;
            MoveEntity_nz1(c, m);
            c.A0 = 2149056512 + 4512;
            c.V0 = P.ReadU32(c.S1 + 12);
            c.A1 = c.S1;
            c.V0 = c.V0 + 8192;
            P.WriteU32(c.S1 + 12, c.V0);
            c.RA = 2149232124;
            AnimateEntity_nz1(c, m);
            if (c.V0 != 0) {
                goto lab41;
            }
            c.A0 = 3;
            c.RA = 2149232140;
            SetStep_nz1(c, m);
            c.V0 = P.ReadU8(c.S1 + 134);
            if (c.V0 == 0) {
                goto lab41;
            }
            c.A0 = 12;
            c.RA = 2149232164;
            SetStep_nz1(c, m);
            goto lab41;

            lab6:
            c.V0 = P.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V0 = 48;
            } else {
                c.V0 = 48;
                c.V1 = P.ReadU16(c.S1 + 46);
                P.WriteU16(c.S1 + 128, (ushort)c.V0);
                P.WriteU32(c.S1 + 12, 0);
                c.V1 = c.V1 + 1;
                P.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
            c.A0 = 2149056512 + 4520;
            c.A1 = c.S1;
            c.RA = 2149232224;
            AnimateEntity_nz1(c, m);
            c.RA = 2149232232;
            MoveEntity_nz1(c, m);
            c.RA = 2149232240;
            // The call at 2149252748 sets the direction. If bit 0 is set, +8 drops by 1024 per
            // frame; if it is clear, +8 rises by 1024. lab7 clamps the result to V1: -49152
            // (4294901760 | 16384) going down, 49152 going up. For example, -48640 becomes -49664,
            // which is below -49152 and is replaced by -49152.
            Dispatcher.Call(c, m, 2149252748);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.V1 = 4294901760;
            } else {
                c.V1 = 4294901760;
                c.V0 = P.ReadU32(c.S1 + 8);
                c.V1 = c.V1 | 16384;
                c.V0 = c.V0 - 1024;
                P.WriteU32(c.S1 + 8, c.V0);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                goto lab7;
            }
            c.V0 = P.ReadU32(c.S1 + 8);
            c.V1 = 49152;
            c.V0 = c.V0 + 1024;
            P.WriteU32(c.S1 + 8, c.V0);
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;

            lab7:
            if (c.V0 != 0) {
                P.WriteU32(c.S1 + 8, c.V1);
            }
            // Sound 1826 is played only on frames where the word at +80 equals exactly 1.
            c.V1 = P.ReadU32(c.S1 + 80);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 1826;
                c.RA = 2149232332;
                PlaySfxPositional_nz1(c, m);
            }
            // The timer is decremented and only its low 16 bits are tested, through the shift left
            // by 16. The branch therefore ends when the halfword reaches 0, which is 48 frames
            // after the setup above.
            c.V0 = P.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            P.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto lab41;
            }
            // The byte at +132 picks the next selector: 6 when it is 0, 8 otherwise. The byte is
            // then flipped, so successive passes through this branch alternate between
            // SetStep_nz1(6) and SetStep_nz1(8).
            c.V0 = P.ReadU8(c.S1 + 132);
            if (c.V0 == 0) {
                c.A0 = 6;
            } else {
                c.A0 = 6;
                c.A0 = 8;
            }
            c.RA = 2149232388;
            SetStep_nz1(c, m);
            c.V0 = P.ReadU8(c.S1 + 132);
            c.V0 = c.V0 ^ 1;
            P.WriteU8(c.S1 + 132, (byte)c.V0);
            goto lab41;

            lab8:
            c.V1 = P.ReadU16(c.S1 + 46);
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto lab41;
                    }
                } else {
                    if (c.V1 != c.A0) {
                        goto lab41;
                    }
                    goto lab9;
                }
                c.A0 = 2149056512 + 4556;
                c.A1 = c.S1;
                c.RA = 2149232480;
                AnimateEntity_nz1(c, m);
                // When the +4556 animation returns 0, the timer gets 48 and lab21 selects
                // sub-branch 1.
                if (c.V0 != 0) {
                    c.V0 = 48;
                    goto lab41;
                }
                c.V0 = 48;
                P.WriteU16(c.S1 + 128, (ushort)c.V0);
                goto lab21;
            }
            // Sub-branch 1 spawns only on frames where the low three bits of the word at
            // 2147745792-13928 are all zero. On such a frame it plays sound 1568 and makes eight
            // spawn attempts.
            c.V0 = 2147745792;
            c.V0 = P.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0) {
                c.A0 = 1568;
                c.RA = 2149232528;
                PlaySfxPositional_nz1(c, m);
                c.S2 = 0;
                c.S3 = 2148007936 - 22184;
                c.A0 = c.S3;
                // Each pass calls the function at 2149254028 with A0 = S3 and A1 = S3+6016. A
                // nonzero V0 result is passed to CreateEntityFromEntity_nz1 with first argument
                // 80, and its +6 is lowered by 28. S2 counts passes rather than successes, so the
                // loop always makes eight calls even when some return 0.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016;
                    c.RA = 2149232552;
                    Dispatcher.Call(c, m, 2149254028);
                    c.S0 = c.V0;
                    if (c.S0 != 0) {
                        c.S2 = c.S2 + 1;
                        c.A0 = 80;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149232580;
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = P.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 28;
                        P.WriteU16(c.S0 + 6, (ushort)c.V0);
                    } else {
                        c.S2 = c.S2 + 1;
                    }
                    c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A0 = c.S3;
                }
                c.A0 = c.S3;
            }
            // The 48 loaded into the timer at the end of sub-branch 0 counts this sub-branch down.
            // When it reaches 0, lab35 advances +46 to 2.
            c.V0 = P.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            P.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto lab41;
            }
            goto lab35;

            lab9:
            c.A0 = 2149056512 + 4568;
            c.A1 = c.S1;
            c.RA = 2149232660;
            AnimateEntity_nz1(c, m);
            if (c.V0 != 0) {
                goto lab41;
            }
            c.A0 = 7;
            c.RA = 2149232676;
            SetStep_nz1(c, m);
            c.V0 = 2;
            P.WriteU16(c.S1 + 46, (ushort)c.V0);
            goto lab41;
        }
        // Selector 7. Sub-branch 0 clears both speed words and advances to 1. Sub-branches 0 and 1
        // then run the +4536 animation and call SetSubStep_nz1(2) when it returns 0. Sub-values 2
        // and 3 jump to lab10 and lab11; any other value exits.
        c.V1 = P.ReadU16(c.S1 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto lab41;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto lab10;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto lab41;
                }
                goto lab11;
            }
            c.V0 = P.ReadU16(c.S1 + 46);
            P.WriteU32(c.S1 + 8, 0);
            P.WriteU32(c.S1 + 12, 0);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512 + 4536;
        c.A1 = c.S1;
        c.RA = 2149232792;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 2;
        c.RA = 2149232808;
        SetSubStep_nz1(c, m);
        goto lab41;

        lab10:
        c.A0 = 2149056512 + 4444;
        c.RA = 2149232832;
        UnkCollisionFunc3_nz1(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            goto lab35;
        }
        c.V0 = P.ReadU32(c.S1 + 12);
        c.V0 = c.V0 - 6144;
        P.WriteU32(c.S1 + 12, c.V0);
        goto lab41;

        lab11:
        c.A0 = 2149056512 + 4544;
        c.A1 = c.S1;
        c.RA = 2149232880;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 4;
        c.RA = 2149232896;
        SetStep_nz1(c, m);
        c.A0 = 10;
        c.RA = 2149232904;
        SetStep_nz1(c, m);
        goto lab41;

        lab12:
        c.V1 = P.ReadU16(c.S1 + 46);
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto lab41;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = P.ReadU32(c.At + 22928);
        uint target = c.V0;
        if (target <= 2149234748) {
            if (target <= 2149233216) {
                if (target <= 2149232972) {
                    if (target == 2149232956) {
                        goto lab13;
                    }
                    if (target == 2149232972) {
                        goto lab14;
                    }
                } else {
                    if (target == 2149233080) {
                        goto lab15;
                    }
                    if (target == 2149233216) {
                        goto lab16;
                    }
                }
            } else if (target <= 2149233356) {
                if (target == 2149233256) {
                    goto lab17;
                }
                if (target == 2149233356) {
                    goto lab18;
                }
            } else {
                if (target == 2149234516) {
                    goto lab33;
                }
                if (target == 2149234676) {
                    goto lab34;
                }
                if (target == 2149234748) {
                    goto lab37;
                }
            }
        } else if (target <= 2149236212) {
            if (target <= 2149235032) {
                if (target == 2149234832) {
                    goto lab38;
                }
                if (target == 2149235032) {
                    goto lab39;
                }
            } else {
                if (target == 2149235436) {
                    goto lab41;
                }
                if (target == 2149236172) {
                    goto lab44;
                }
                if (target == 2149236212) {
                    goto lab45;
                }
            }
        } else if (target <= 2149236320) {
            if (target == 2149236268) {
                goto lab46;
            }
            if (target == 2149236320) {
                goto lab47;
            }
        } else {
            if (target == 2149236404) {
                goto lab48;
            }
            if (target == 2149236564) {
                goto lab49;
            }
            if (target == 2149236612) {
                goto lab50;
            }
        }
        // An address with no matching label is passed to Dispatcher.Call, and the method returns
        // at once without running the lab41 tail.
        Dispatcher.Call(c, m, c.V0);
        return;

        lab13:
        c.A0 = 2149056512 + 4576;
        P.WriteU8(c.S1 + 133, (byte)0);
        goto lab20;

        lab14:
        c.S2 = 0;
        c.S3 = 2148007936 - 22184;
        c.A0 = c.S3;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 2149232996;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 81;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149233020;
                CreateEntityFromEntity_nz1(c, m);
                P.WriteU16(c.S0 + 48, (ushort)c.S2);
                P.WriteU32(c.S0 + 156, c.S1);
                c.V0 = P.ReadU16(c.S1 + 36);
                c.V0 = c.V0 + 1;
                P.WriteU16(c.S0 + 36, (ushort)c.V0);
            } else {
                c.A0 = 81;
            }
            c.S2 = c.S2 + 1;
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // Timer 64 and the +46 advance are set once here, then control falls into lab15 in the
        // same frame.
        c.V0 = P.ReadU16(c.S1 + 46);
        c.V1 = 64;
        P.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 46, (ushort)c.V0);

        lab15:
        c.A0 = 2149056512 + 4584;
        c.A1 = c.S1;
        c.RA = 2149233096;
        AnimateEntity_nz1(c, m);
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
            c.A0 = 1758;
            c.RA = 2149233124;
            PlaySfxPositional_nz1(c, m);
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 1589;
        c.RA = 2149233160;
        PlaySfxPositional_nz1(c, m);
        c.A0 = 3;
        c.V0 = 1;
        P.WriteU8(c.S1 + 133, (byte)c.V0);
        c.V0 = 3;
        P.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 256;
        P.WriteU16(c.S1 + 28, (ushort)c.V0);
        P.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = 4294574080;
        P.WriteU32(c.S1 + 12, c.V0);
        P.WriteU32(c.S1 + 8, 0);
        c.RA = 2149233208;
        SetSubStep_nz1(c, m);
        goto lab41;

        lab16:
        c.A0 = 2149056512 + 4592;
        c.A1 = c.S1;
        c.RA = 2149233232;
        AnimateEntity_nz1(c, m);
        if (c.V0 == 0) {
            c.V0 = P.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S1 + 46, (ushort)c.V0);
        }

        lab17:
        c.RA = 2149233264;
        MoveEntity_nz1(c, m);
        c.A0 = P.ReadU32(c.S1 + 12);
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0 + 7;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V1 = (uint)(short)P.ReadU16(c.S1 + 26);
        c.V0 = c.A0 - c.V0;
        c.V1 = ((int)c.V1 < 225) ? 1u : 0u;
        if (c.V1 == 0) {
            P.WriteU32(c.S1 + 12, c.V0);
            c.V0 = P.ReadU16(c.S1 + 28);
            c.V0 = c.V0 - 4;
            P.WriteU16(c.S1 + 28, (ushort)c.V0);
            P.WriteU16(c.S1 + 26, (ushort)c.V0);
            goto lab41;
        } else {
            P.WriteU32(c.S1 + 12, c.V0);
        }
        c.V1 = P.ReadU16(c.S1 + 46);
        c.V0 = 4;
        if (c.V1 != c.V0) {
            goto lab41;
        }
        goto lab35;

        lab18:
        c.V0 = P.ReadU16(c.S1 + 28);
        c.V0 = c.V0 + 8;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
        P.WriteU16(c.S1 + 28, (ushort)c.V1);
        if (c.V0 != 0) {
            P.WriteU16(c.S1 + 26, (ushort)c.V1);
            goto lab41;
        } else {
            P.WriteU16(c.S1 + 26, (ushort)c.V1);
            P.WriteU8(c.S1 + 25, (byte)0);
            goto lab31;
        }

        lab19:
        c.V1 = P.ReadU16(c.S1 + 46);
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto lab22;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto lab41;
            }
        } else {
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto lab23;
            }
            c.V0 = 3;
            if (c.V1 != c.V0) {
                goto lab41;
            }
            goto lab24;
        }
        c.A0 = 2149056512 + 4652;

        lab20:
        c.A1 = c.S1;
        c.RA = 2149233488;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }

        lab21:
        c.A0 = 1;
        c.RA = 2149233504;
        SetSubStep_nz1(c, m);
        goto lab41;

        lab22:
        c.V0 = 64;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = P.ReadU16(c.S1 + 46);
        c.V1 = 1;
        P.WriteU8(c.S1 + 134, (byte)c.V1);
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 46, (ushort)c.V0);

        lab23:
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 3;
        if (c.V0 == 0) {
            c.A0 = 2148007936 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149233576;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 82;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149233600;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = 1;
                P.WriteU32(c.S0 + 156, c.S1);
                P.WriteU16(c.S0 + 48, (ushort)c.V0);
            } else {
                c.A0 = 82;
            }
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            c.V0 = P.ReadU32(c.V0 - 14372);
            c.A0 = 1676;
            c.RA = 2149233652;
            Dispatcher.Call(c, m, c.V0);
        }
        // When the timer reaches 0 it is reloaded with 64, and lab36 adds one to the +46 value
        // read here, moving to sub-branch 3.
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V1 = 64;
            goto lab41;
        }
        c.V1 = 64;
        c.V0 = P.ReadU16(c.S1 + 46);
        P.WriteU16(c.S1 + 128, (ushort)c.V1);
        goto lab36;

        lab24:
        c.A0 = 2149056512 + 4664;

        lab25:
        c.A1 = c.S1;
        c.RA = 2149233708;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 4;
        c.RA = 2149233724;
        SetStep_nz1(c, m);
        goto lab41;

        lab26:
        c.V1 = P.ReadU16(c.S1 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto lab41;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto lab28;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto lab41;
                }
                goto lab29;
            }
            P.WriteU8(c.S1 + 134, (byte)0);
            c.RA = 2149233808;
            Dispatcher.Call(c, m, 2149252748);
            c.V0 = c.V0 & 1;
            c.V1 = P.ReadU16(c.S1 + 46);
            c.V0 = c.V0 ^ 1;
            P.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            P.WriteU16(c.S1 + 46, (ushort)c.V1);
        }
        c.A0 = 2149056512 + 4672;
        c.A1 = c.S1;
        c.RA = 2149233848;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            c.V0 = 96;
            goto lab41;
        }
        c.V0 = 96;
        c.V1 = P.ReadU16(c.S1 + 20);
        if (c.V1 == 0) {
            P.WriteU16(c.S1 + 128, (ushort)c.V0);
        } else {
            P.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 4294836224;
            goto lab27;
        }
        c.V0 = 131072;

        lab27:
        P.WriteU32(c.S1 + 8, c.V0);
        c.V0 = P.ReadU16(c.S1 + 46);
        c.V1 = 4294836224;
        P.WriteU32(c.S1 + 12, c.V1);
        goto lab36;

        lab28:
        c.V0 = (uint)(short)P.ReadU16(c.S1 + 128);
        c.V0 = ((int)c.V0 < 73) ? 1u : 0u;
        if (c.V0 == 0) {
            c.RA = 2149233932;
            MoveEntity_nz1(c, m);
            c.V1 = P.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.A0 = P.ReadU32(c.S1 + 12);
            c.V0 = c.V1 - c.V0;
            P.WriteU32(c.S1 + 8, c.V0);
            if ((int)c.A0 >= 0) {
                c.V0 = c.A0;
            } else {
                c.V0 = c.A0 + 7;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.A0 - c.V0;
            P.WriteU32(c.S1 + 12, c.V0);
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            c.V0 = P.ReadU32(c.V0 - 14372);
            c.A0 = 1676;
            c.RA = 2149234032;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936 - 22184;
            c.A1 = c.A0 + 6016;
            c.RA = 2149234048;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 82;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149234072;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = P.ReadU16(c.S1 + 20);
                P.WriteU32(c.S0 + 156, c.S1);
                P.WriteU16(c.S0 + 20, (ushort)c.V0);
            } else {
                c.A0 = 82;
            }
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 3;
        c.RA = 2149234120;
        SetSubStep_nz1(c, m);
        goto lab41;

        lab29:
        c.A0 = 2149056512 + 4684;
        c.A1 = c.S1;
        c.RA = 2149234144;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 3;
        c.RA = 2149234160;
        SetStep_nz1(c, m);
        goto lab41;

        lab30:
        c.V0 = P.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149234192;
            Dispatcher.Call(c, m, 2149252748);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            P.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = 4294705152;
            } else {
                c.V0 = 262144;
            }
            P.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 4294836224;
            P.WriteU32(c.S1 + 12, c.V0);
            c.S2 = 0;
            c.S3 = 2148007936 - 10152;
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 2149234260;
                Dispatcher.Call(c, m, 2149254028);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = 83;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149234284;
                    CreateEntityFromEntity_nz1(c, m);
                    c.RA = 2149234292;
                    Dispatcher.Call(c, m, 2149238496);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0) {
                        c.V0 = P.ReadU16(c.S1 + 36);
                        c.V0 = c.V0 + 1;
                    } else {
                        c.V0 = P.ReadU16(c.S1 + 36);
                        c.V0 = c.V0 - 1;
                    }
                    P.WriteU16(c.S0 + 36, (ushort)c.V0);
                } else {
                    c.A0 = 83;
                }
                c.S2 = c.S2 + 1;
                c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            c.V0 = P.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        // Every frame, including the setup frame, the entity moves and then loses one sixteenth of
        // each speed. Adding 15 to negative values before the shift by 4 rounds toward zero, so
        // -262144 becomes -245760. When the +4708 animation returns 0, lab31 calls SetStep_nz1(7).
        c.RA = 2149234372;
        MoveEntity_nz1(c, m);
        c.V1 = P.ReadU32(c.S1 + 8);
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.A0 = P.ReadU32(c.S1 + 12);
        c.V0 = c.V1 - c.V0;
        P.WriteU32(c.S1 + 8, c.V0);
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.A0 - c.V0;
        P.WriteU32(c.S1 + 12, c.V0);
        c.A0 = 2149056512 + 4708;
        c.A1 = c.S1;
        c.RA = 2149234448;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }

        lab31:
        c.A0 = 7;
        c.RA = 2149234464;
        SetStep_nz1(c, m);
        goto lab41;

        lab32:
        c.V1 = P.ReadU16(c.S1 + 46);
        c.V0 = (c.V1 < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto lab41;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = P.ReadU32(c.At + 22952);
        // The same target variable is reused. Address matching again decides the label, and any
        // unmatched address goes to Dispatcher.Call with an immediate return.
        target = c.V0;
        if (target <= 2149235436) {
            if (target <= 2149234748) {
                if (target == 2149234516) {
                    goto lab33;
                }
                if (target == 2149234676) {
                    goto lab34;
                }
                if (target == 2149234748) {
                    goto lab37;
                }
            } else {
                if (target == 2149234832) {
                    goto lab38;
                }
                if (target == 2149235032) {
                    goto lab39;
                }
                if (target == 2149235436) {
                    goto lab41;
                }
            }
        } else if (target <= 2149236268) {
            if (target == 2149236172) {
                goto lab44;
            }
            if (target == 2149236212) {
                goto lab45;
            }
            if (target == 2149236268) {
                goto lab46;
            }
        } else if (target <= 2149236404) {
            if (target == 2149236320) {
                goto lab47;
            }
            if (target == 2149236404) {
                goto lab48;
            }
        } else {
            if (target == 2149236564) {
                goto lab49;
            }
            if (target == 2149236612) {
                goto lab50;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;

        lab33:
        c.S2 = 0;
        c.V0 = 2149056512;
        c.V0 = P.ReadU32(c.V0 + 4408);
        c.S3 = 2148007936 - 22184;
        P.WriteU16(c.S1 + 60, (ushort)0);
        c.V0 = c.V0 | 2;
        c.At = 2149056512;
        P.WriteU32(c.At + 4408, c.V0);
        c.A0 = c.S3;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 18048;
            c.RA = 2149234564;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.A0 = 83;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149234588;
                CreateEntityFromEntity_nz1(c, m);
                c.RA = 2149234596;
                Dispatcher.Call(c, m, 2149238496);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = P.ReadU16(c.S1 + 36);
                    c.V0 = c.V0 + 1;
                } else {
                    c.V0 = P.ReadU16(c.S1 + 36);
                    c.V0 = c.V0 - 1;
                }
                P.WriteU16(c.S0 + 36, (ushort)c.V0);
            } else {
                c.A0 = 83;
            }
            c.S2 = c.S2 + 1;
            c.V0 = ((int)c.S2 < 32) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        c.A0 = 1827;
        c.RA = 2149234660;
        PlaySfxPositional_nz1(c, m);
        c.V0 = P.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 46, (ushort)c.V0);

        lab34:
        c.A0 = 2149056512 + 4724;
        c.A1 = c.S1;
        c.RA = 2149234692;
        AnimateEntity_nz1(c, m);
        if (c.V0 != 0) {
            goto lab41;
        }
        c.A0 = 2149056512 + 4444;
        c.RA = 2149234716;
        UnkCollisionFunc3_nz1(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto lab41;
        }

        lab35:
        c.V0 = P.ReadU16(c.S1 + 46);

        lab36:
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto lab41;

        lab37:
        c.A0 = 2148007936 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149234764;
        Dispatcher.Call(c, m, 2149254028);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = 84;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149234788;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = 1;
            P.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = P.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S0 + 36, (ushort)c.V0);
        } else {
            c.A0 = 84;
        }
        c.V0 = P.ReadU16(c.S1 + 46);
        c.V1 = 64;
        P.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 46, (ushort)c.V0);

        lab38:
        c.A0 = 2148007936 - 22184;
        c.A1 = c.A0 + 18048;
        c.RA = 2149234848;
        Dispatcher.Call(c, m, 2149254028);
        c.S0 = c.V0;
        if (c.S0 != 0) {
            c.A0 = 84;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149234872;
            CreateEntityFromEntity_nz1(c, m);
            c.RA = 2149234880;
            Dispatcher.Call(c, m, 2149238496);
            c.V0 = c.V0 & 1;
            P.WriteU16(c.S0 + 20, (ushort)c.V0);
            P.WriteU16(c.S0 + 48, (ushort)0);
            c.V0 = P.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S0 + 36, (ushort)c.V0);
        } else {
            c.A0 = 84;
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0) {
            c.V0 = 2147745792;
            c.V0 = P.ReadU32(c.V0 - 14372);
            c.A0 = 1825;
            c.RA = 2149234948;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            c.V0 = 33508;
            goto lab41;
        }
        c.V0 = 33508;
        c.V1 = P.ReadU16(c.S1 + 46);
        P.WriteU16(c.S1 + 22, (ushort)c.V0);
        c.V0 = 48;
        P.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 128;
        P.WriteU8(c.S1 + 108, (byte)c.V0);
        c.V0 = 64;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = P.ReadU8(c.S1 + 25);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 8;
        P.WriteU8(c.S1 + 25, (byte)c.V0);
        P.WriteU16(c.S1 + 46, (ushort)c.V1);
        goto lab41;

        lab39:
        c.S2 = 0;
        c.S3 = 2148007936 - 22184;
        c.A0 = c.S3;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 18048;
            c.RA = 2149235056;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 != 0) {
                c.S2 = c.S2 + 1;
                c.A0 = 23;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149235084;
                CreateEntityFromEntity_nz1(c, m);
                c.RA = 2149235092;
                Dispatcher.Call(c, m, 2149238496);
                c.V0 = c.V0 & 1;
                P.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V1 = P.ReadU16(c.S1 + 36);
                c.V0 = 3;
                P.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = P.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + 32;
                P.WriteU16(c.S0 + 36, (ushort)c.V1);
                P.WriteU16(c.S0 + 6, (ushort)c.V0);
            } else {
                c.S2 = c.S2 + 1;
            }
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // The byte at +108 falls by 2 per frame, since adding 254 wraps within the byte. The 128
        // set in lab38 therefore reaches 0 after 64 frames, the same length as the timer.
        c.V0 = P.ReadU8(c.S1 + 108);
        if (c.V0 != 0) {
            c.V0 = P.ReadU8(c.S1 + 108);
            c.V0 = c.V0 + 254;
            P.WriteU8(c.S1 + 108, (byte)c.V0);
        }
        // Sound 1632 plays on timer values that are multiples of 16, which is four times when
        // counting down from 64.
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0) {
            c.A0 = 1632;
            c.RA = 2149235204;
            PlaySfxPositional_nz1(c, m);
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            goto lab41;
        }
        // At the end, +86 is cleared, bit 2 of the shared flag word is set, and +44 goes up by
        // one. From 16 this gives 17, which no handler matches, so later calls run only the lab41
        // tail.
        c.V1 = P.ReadU16(c.S1 + 44);
        c.V0 = 2149056512;
        c.V0 = P.ReadU32(c.V0 + 4408);
        P.WriteU16(c.S1 + 86, (ushort)0);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 4;
        c.At = 2149056512;
        P.WriteU32(c.At + 4408, c.V0);
        P.WriteU16(c.S1 + 44, (ushort)c.V1);
        goto lab41;

        lab40:
        c.A1 = (uint)(short)P.ReadU16(c.S1 + 86);
        c.A0 = 2149187584;
        c.A0 = c.A0 + 22912;
        c.RA = 2149235292;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = P.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0) {
            c.V0 = P.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                goto lab41;
            }
            c.V0 = P.ReadU16(c.S1 + 86);
            c.V1 = P.ReadU16(c.S1 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            P.WriteU16(c.S1 + 86, (ushort)c.V0);
            P.WriteU16(c.S1 + 48, (ushort)c.V1);
        } else {
            P.WriteU16(c.S1 + 48, (ushort)0);
        }
        c.V0 = 2148073472;
        c.V0 = P.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = P.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = P.ReadU16(c.S1 + 86);
                c.V1 = P.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                P.WriteU16(c.S1 + 86, (ushort)c.V0);
                P.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
        } else {
            P.WriteU16(c.S1 + 46, (ushort)0);
        }

        lab41:
        c.V0 = (uint)(short)P.ReadU16(c.S1 + 86);
        c.V1 = 2149056512;
        c.V1 = c.V1 + 4732;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = P.ReadU8(c.At + 4792);
        c.A0 = (uint)(short)P.ReadU16(c.S1 + 6);
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = P.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        P.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = P.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        P.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = P.ReadU8(c.V1);
        P.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = P.ReadU8(c.V1 + 1);
        P.WriteU8(c.S1 + 71, (byte)c.V0);
        // A1 is the signed halfword at 2147942400+12430, and A2 = +2 + A1. Only the side that +8
        // points toward is checked. With +8 negative, an A2 below 36 sets +2 to 36 - A1; otherwise
        // an A2 of 221 or more sets +2 to 220 - A1. For example, A1 = 100 and +2 = -70 give A2 =
        // 30, so with +8 negative +2 becomes -64.
        c.V1 = 2147942400;
        c.V1 = (uint)(short)P.ReadU16(c.V1 + 12430);
        c.V0 = (uint)(short)P.ReadU16(c.S1 + 2);
        c.A1 = c.V1;
        c.A2 = c.V0 + c.V1;
        c.V0 = 2147942400;
        c.V0 = (uint)(short)P.ReadU16(c.V0 + 12434);
        c.V1 = P.ReadU32(c.S1 + 8);
        if ((int)c.V1 < 0) {
            c.A0 = c.A0 + c.V0;
            c.V0 = ((int)c.A2 < 36) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 36;
                goto lab43;
            } else {
                c.V0 = 36;
            }
            c.V0 = c.V0 - c.A1;
            goto lab42;
        } else {
            c.A0 = c.A0 + c.V0;
        }
        c.V0 = ((int)c.A2 < 221) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 220;
            goto lab43;
        } else {
            c.V0 = 220;
        }
        c.V0 = c.V0 - c.A1;

        lab42:
        P.WriteU16(c.S1 + 2, (ushort)c.V0);

        // A0 is +6 plus the signed halfword at 2147942400+12434. Only when the speed at +12 is
        // negative and A0 is below 80 is +6 set to 80 minus that halfword.
        lab43:
        c.V0 = P.ReadU32(c.S1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = ((int)c.A0 < 80) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 80;
            } else {
                c.V0 = 80;
                c.V1 = 2147942400;
                c.V1 = P.ReadU16(c.V1 + 12434);
                c.V0 = c.V0 - c.V1;
                P.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
        } else {
            c.V0 = ((int)c.A0 < 80) ? 1u : 0u;
        }
        // Restores RA and S0 to S3 from the frame saved at entry and releases its 48 bytes.
        c.RA = P.ReadU32(c.SP + 40);
        c.S3 = P.ReadU32(c.SP + 36);
        c.S2 = P.ReadU32(c.SP + 32);
        c.S1 = P.ReadU32(c.SP + 28);
        c.S0 = P.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
        return;

        lab44:
        c.A0 = 2149056512 + 3252;
        c.RA = 2149236188;
        InitializeEntity_nz1(c, m);
        c.V0 = 3;
        P.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 48;
        P.WriteU16(c.S1 + 28, (ushort)0);
        P.WriteU16(c.S1 + 26, (ushort)0);
        P.WriteU8(c.S1 + 24, (byte)c.V0);

        lab45:
        c.V0 = P.ReadU16(c.S1 + 28);
        c.V0 = c.V0 + 6;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 161) ? 1u : 0u;
        P.WriteU16(c.S1 + 28, (ushort)c.V1);
        if (c.V0 != 0) {
            P.WriteU16(c.S1 + 26, (ushort)c.V1);
        } else {
            P.WriteU16(c.S1 + 26, (ushort)c.V1);
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
        }

        lab46:
        c.A0 = 2149056512 + 4608;
        c.A1 = c.S1;
        c.RA = 2149236284;
        AnimateEntity_nz1(c, m);
        c.V0 = P.ReadU32(c.S1 + 156);
        c.V0 = P.ReadU8(c.V0 + 133);
        if (c.V0 == 0) {
            goto lab52;
        }
        c.V0 = P.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto lab51;

        lab47:
        c.S0 = P.ReadU16(c.S1 + 48);
        c.S0 = c.S0 << 9;
        c.S0 = c.S0 + 256;
        c.S2 = c.S0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149236356;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 6;
        P.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149236372;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 6;
        P.WriteU32(c.S1 + 12, c.V0);
        c.V0 = P.ReadU16(c.S1 + 44);
        c.V1 = 128;
        P.WriteU16(c.S1 + 160, (ushort)c.S2);
        P.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        P.WriteU16(c.S1 + 44, (ushort)c.V0);

        lab48:
        c.A1 = 2147942400 + 13272;
        c.A0 = c.S1;
        c.RA = 2149236420;
        GetAngleBetweenEntities_nz1(c, m);
        c.A0 = 24;
        c.V0 = c.V0 << 16;
        c.A1 = (uint)(short)P.ReadU16(c.S1 + 160);
        c.A2 = (uint)((int)c.V0 >> 16);
        c.RA = 2149236440;
        GetNormalizedAngle_nz1(c, m);
        c.S0 = c.V0;
        c.S2 = c.S0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149236464;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 6;
        P.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149236480;
        SoTN_main.rsin(c, m);
        c.V1 = P.ReadU8(c.S1 + 72);
        c.V0 = c.V0 << 6;
        P.WriteU32(c.S1 + 12, c.V0);
        c.V1 = c.V1 & 128;
        if (c.V1 != 0) {
            P.WriteU16(c.S1 + 160, (ushort)c.S2);
            c.V0 = 16;
            P.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 6;
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
        } else {
            P.WriteU16(c.S1 + 160, (ushort)c.S2);
        }
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0) {
            c.V0 = P.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            P.WriteU16(c.S1 + 44, (ushort)c.V0);
        }

        lab49:
        c.A0 = 2149056512 + 4608;
        c.A1 = c.S1;
        c.V0 = P.ReadU32(c.A1 + 52);
        c.V1 = 2147483648;
        c.V0 = c.V0 | c.V1;
        P.WriteU32(c.A1 + 52, c.V0);
        c.RA = 2149236596;
        AnimateEntity_nz1(c, m);
        c.RA = 2149236604;
        MoveEntity_nz1(c, m);
        goto lab52;

        lab50:
        c.A0 = 2149056512 + 4608;
        c.A1 = c.S1;
        c.RA = 2149236628;
        AnimateEntity_nz1(c, m);
        c.V0 = 2147942400;
        c.V0 = P.ReadU16(c.V0 + 13274);
        P.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = P.ReadU16(c.S1 + 128);
        c.V1 = 2147942400;
        c.V1 = P.ReadU16(c.V1 + 13278);
        c.V0 = c.V0 - 1;
        P.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            P.WriteU16(c.S1 + 6, (ushort)c.V1);
            goto lab52;
        } else {
            P.WriteU16(c.S1 + 6, (ushort)c.V1);
        }
        c.V0 = 5;

        lab51:
        P.WriteU16(c.S1 + 44, (ushort)c.V0);

        lab52:
        c.RA = P.ReadU32(c.SP + 28);
        c.S2 = P.ReadU32(c.SP + 24);
        c.S1 = P.ReadU32(c.SP + 20);
        c.S0 = P.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
