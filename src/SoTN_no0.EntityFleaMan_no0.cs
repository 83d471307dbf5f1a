/*
 * Runs one update of an entity's step machine as register-level code: the entity address arrives
 * in A0, registers live in CpuContext, and every entity field, table and global is reached through
 * PSMemory at fixed offsets. A flag test first picks between an explosion path and the normal
 * path. The normal path ticks a countdown, reads the step number at +44, looks up a code address
 * for it and uses a comparison tree to jump to the labelled block for that step. Each block does
 * one step's work, usually advancing +44 or calling SetStep. It then leaves through one of two
 * epilogues, or through func_801DDBA0, func_801DDBA4 or func_801DE068 right before returning.
 * Several blocks fill or walk a linked chain of 52-byte records chosen by the index at +100, and
 * in this method only block_74 writes that index.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no0 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFleaMan_no0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Opens a 40-byte stack frame and saves S0, RA and S1 in it; the epilogue at block_25
            // reads them back from these same slots, so the offsets here and there must change
            // together.
            c.SP = (c.SP - 40);
            mem.WriteU32(((c.SP + 24)), c.S0);
            // S0 keeps the entity address for the first part of the method, because A0 is
            // overwritten whenever arguments are set up for a call.
            c.S0 = c.A0;
            mem.WriteU32(((c.SP + 32)), c.RA);
            mem.WriteU32(((c.SP + 28)), c.S1);
            // Bit 256 of the word at +52 picks the path. When it is set, the method calls the
            // fixed routine at 2149369432 with A0 = 1681, then EntityExplosionSpawn with A0 = 1
            // and A1 = 0, and goes to the epilogue without running any step.
            c.V0 = mem.ReadU32((c.S0 + 52));
            c.V0 = (c.V0 & 256);
            if (c.V0 != 0) {
                c.A0 = 1681;
                // Before each call RA is loaded with the address execution would return to, so a
                // callee that saves or compares RA sees a consistent value; nothing in this method
                // branches on these constants.
                c.RA = 2149435320;
                Dispatcher.Call(c, m, 2149369432);
                c.A0 = 1;
                c.A1 = 0;
                c.RA = 2149435332;
                EntityExplosionSpawn_no0(c, m);
            }
            else {
                // The halfword at +124 is read sign-extended and works as a countdown. While
                // nonzero it is decremented and +60 is cleared; at zero it stays zero and +60 is
                // set to 19 on every call. For example 3 becomes 2 with +60 = 0, while 0 stays 0
                // with +60 = 19.
                c.V0 = ((uint)(short)mem.ReadU16((c.S0 + 124)));
                if (c.V0 == 0) {
                    c.V1 = c.V0;
                }
                else {
                    c.V1 = c.V0;
                    c.V0 = (c.V1 - 1);
                    mem.WriteU16(((c.S0 + 124)), ((ushort)(c.V0)));
                    mem.WriteU16(((c.S0 + 60)), (0));
                    goto block_3;
                }
                c.V0 = 19;
                mem.WriteU16(((c.S0 + 60)), ((ushort)(c.V0)));
                block_3:
                c.V1 = ((uint)mem.ReadU16((c.S0 + 44)));
                // The step at +44 is compared unsigned against 5, so only steps 0 to 4 read the
                // table; any larger value skips every step and falls through to the first
                // epilogue.
                c.V0 = (c.V1 < 5) ? 1u : 0;
                if (c.V0 == 0) {
                    c.V0 = (c.V1 << 2);
                }
                else {
                    // The code address for the step is the word at 2149318656 + 6148 + step * 4;
                    // for step 3 that is offset 6160.
                    c.V0 = (c.V1 << 2);
                    c.At = 2149318656;
                    c.At = (c.At + c.V0);
                    c.V0 = mem.ReadU32((c.At + 6148));
                    // The nested comparisons are a binary search on the address, and each match
                    // jumps to its block; a new target has to sit in the branch whose bounds
                    // contain it.
                    uint target = c.V0;
                    if (target <= 2149436500) {
                        if (target <= 2149435600) {
                            if (target <= 2149435512) {
                                if (target == 2149435424) {
                                    goto block_8;
                                }
                                if (target == 2149435512) {
                                    goto block_16;
                                }
                            }
                            else {
                                if (target == 2149435584) {
                                    goto block_34;
                                }
                                if (target == 2149435600) {
                                    goto block_35;
                                }
                            }
                        }
                        else if (target <= 2149436328) {
                            if (target == 2149435944) {
                                goto block_61;
                            }
                            if (target == 2149436328) {
                                goto block_63;
                            }
                        }
                        else {
                            if (target == 2149436364) {
                                goto block_64;
                            }
                            if (target == 2149436408) {
                                goto block_65;
                            }
                            if (target == 2149436500) {
                                goto block_66;
                            }
                        }
                    }
                    else if (target <= 2149438340) {
                        if (target <= 2149436896) {
                            if (target == 2149436608) {
                                goto block_68;
                            }
                            if (target == 2149436896) {
                                goto block_69;
                            }
                        }
                        else {
                            if (target == 2149437176) {
                                goto block_71;
                            }
                            if (target == 2149438340) {
                                goto block_74;
                            }
                        }
                    }
                    else if (target <= 2149439796) {
                        if (target == 2149439184) {
                            goto block_79;
                        }
                        if (target == 2149439796) {
                            goto block_83;
                        }
                    }
                    else {
                        if (target == 2149439972) {
                            goto block_84;
                        }
                        if (target == 2149440056) {
                            goto block_85;
                        }
                        if (target == 2149440160) {
                            goto block_86;
                        }
                    }
                    // An address that matches no test is called through the Dispatcher, and the
                    // method returns right after that call.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    // Step handler. Below, base + n means 2149056512 + n. It runs InitializeEntity
                    // with the table at base + 3116 and sets +86 to 16, then picks the next step
                    // from bit 0 of +48: clear gives step 1, set gives step 2 with +20 = 1, +8 =
                    // 320 and +12 = 160.
                    block_8:
                    c.A0 = 2149056512;
                    c.A0 = (c.A0 + 3116);
                    c.RA = 2149435440;
                    InitializeEntity_no0(c, m);
                    c.V0 = ((uint)mem.ReadU16((c.S0 + 48)));
                    c.V1 = 16;
                    c.V0 = (c.V0 & 1);
                    if (c.V0 == 0) {
                        mem.WriteU16(((c.S0 + 86)), ((ushort)(c.V1)));
                    }
                    else {
                        mem.WriteU16(((c.S0 + 86)), ((ushort)(c.V1)));
                        c.V0 = 1;
                        mem.WriteU16(((c.S0 + 20)), ((ushort)(c.V0)));
                        c.V0 = 320;
                        mem.WriteU32(((c.S0 + 8)), c.V0);
                        c.V0 = 160;
                        mem.WriteU32(((c.S0 + 12)), c.V0);
                        c.V0 = 2;
                        goto block_13;
                    }
                    c.V0 = 1;
                    block_13:
                    mem.WriteU16(((c.S0 + 44)), ((ushort)(c.V0)));
                    // After the step is written, the countdown at +124 is re-read and control
                    // jumps into block_24. That block overwrites the step with 3 whenever the
                    // countdown is nonzero; with the countdown at 0 the step chosen above stays.
                    c.V0 = ((uint)(short)mem.ReadU16((c.S0 + 124)));
                    goto block_24;
                    // Step handler. It calls the fixed routine at 2149349680 with the table at
                    // base + 9792 and the entity, updates facing, and moves to step 3 only when
                    // GetDistanceToPlayerX gives less than 96 and GetDistanceToPlayerY less than
                    // 64. For example X = 50 with Y = 70 keeps the current step.
                    block_16:
                    c.A0 = 2149056512;
                    c.A0 = (c.A0 + 9792);
                    c.A1 = c.S0;
                    c.RA = 2149435528;
                    Dispatcher.Call(c, m, 2149349680);
                    c.RA = 2149435536;
                    UpdateFacingDirection_no0(c, m);
                    c.RA = 2149435544;
                    GetDistanceToPlayerX_no0(c, m);
                    // Both tests are signed through the int casts, and GetDistanceToPlayerY is
                    // only called once the X test has passed.
                    c.V0 = (((int)c.V0 < 96) ? 1u : 0);
                    if (c.V0 == 0) {
                        goto block_25;
                    }
                    c.RA = 2149435564;
                    GetDistanceToPlayerY_no0(c, m);
                    c.V0 = (((int)c.V0 < 64) ? 1u : 0);
                    // Shared tail of block_8 and block_16: a zero V0 leaves the step unchanged,
                    // and any nonzero V0 sets step 3.
                    block_24:
                    if (c.V0 == 0) {
                        c.V0 = 3;
                        goto block_25;
                    }
                    c.V0 = 3;
                    mem.WriteU16(((c.S0 + 44)), ((ushort)(c.V0)));
                    goto block_25;
                    // Step handler that clears +36 before calling MoveEntity, then leaves through
                    // the first epilogue.
                    block_34:
                    mem.WriteU16(((c.S0 + 36)), (0));
                    c.RA = 2149435592;
                    MoveEntity_no0(c, m);
                    goto block_25;
                    // Step handler that picks a choice index from 0 to 4 into A0. A value of 1 to
                    // 3 at +68 forces choice 2; 0 or 4 and above go to block_40, where a random
                    // value and the distance decide.
                    block_35:
                    c.RA = 2149435608;
                    UpdateFacingDirection_no0(c, m);
                    c.V0 = ((uint)mem.ReadU16((c.S0 + 68)));
                    if (c.V0 == 0) {
                        c.V0 = ((c.V0 < 4) ? 1u : 0);
                        goto block_40;
                    }
                    c.V0 = ((c.V0 < 4) ? 1u : 0);
                    if (c.V0 == 0) {
                        goto block_40;
                    }
                    // Target for choice 2, shared by the +68 test and by the random draws below
                    // that map to 2.
                    block_41:
                    Interrupts.Poll(c, m);
                    c.A0 = 2;
                    goto block_45;
                    block_40:
                    c.RA = 2149435648;
                    // Only the low three bits of Random are kept in S1, giving 0 to 7. The
                    // distance is compared unsigned, so a negative result counts as 128 or more.
                    Random_no0(c, m);
                    c.S1 = c.V0 & 7;
                    c.RA = 2149435656;
                    GetDistanceToPlayerX_no0(c, m);
                    c.A1 = c.V0;
                    c.V0 = ((c.A1 < 80) ? 1u : 0);
                    // Below 80 the draw maps like this: 0 or 1 gives choice 3, 2 gives choice 2, 3
                    // gives choice 1, and 4 to 7 give choice 0.
                    if (c.V0 == 0) {
                        c.V1 = c.S1 & 255;
                    }
                    else {
                        c.V1 = c.S1 & 255;
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = (((int)c.V1 < 3) ? 1u : 0);
                            goto block_41;
                        }
                        c.V0 = (((int)c.V1 < 3) ? 1u : 0);
                        if (c.V0 != 0) {
                            c.V0 = 3;
                        }
                        else {
                            c.V0 = 3;
                            if (c.V1 == c.V0) {
                                c.A0 = 1;
                                goto block_45;
                            }
                            c.A0 = 1;
                            c.A0 = 0;
                            goto block_45;
                        }
                        if ((int)c.V1 < 0) {
                            c.A0 = 0;
                            goto block_45;
                        }
                        c.A0 = 0;
                        c.A0 = 3;
                        goto block_45;
                    }
                    // From 80 to 127, a draw of 0 gives choice 3, 1 gives choice 2, 2 gives choice
                    // 0, and 3 to 7 give choice 1 when +20 equals the global halfword at
                    // 2147942400 + 13292 and choice 0 otherwise. At 128 or more the choice is 4.
                    c.V0 = ((c.A1 < 128) ? 1u : 0);
                    if (c.V0 == 0) {
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 1;
                        if (c.V1 == c.V0) {
                            c.V0 = (((int)c.V1 < 2) ? 1u : 0);
                            goto block_41;
                        }
                        c.V0 = (((int)c.V1 < 2) ? 1u : 0);
                        if (c.V0 != 0) {
                            if (c.V1 == 0) {
                                c.A0 = 3;
                                goto block_45;
                            }
                            c.A0 = 3;
                        }
                        else {
                            c.V0 = 2;
                            if (c.V1 == c.V0) {
                                c.A0 = 0;
                                goto block_45;
                            }
                            c.A0 = 0;
                        }
                        c.V0 = mem.ReadU16((c.S0 + 20));
                        c.V1 = 2147942400;
                        c.V1 = mem.ReadU16((c.V1 + 13292));
                        // XOR followed by an unsigned compare with 1 turns equality into 1 and
                        // inequality into 0. For example +20 = 1 and a global of 1 give 1 ^ 1 = 0,
                        // and 0 < 1 yields choice 1.
                        c.V0 = c.V0 ^ c.V1;
                        c.V0 = (c.V0 < 1) ? 1u : 0;
                        c.A0 = c.V0;
                        goto block_45;
                    }
                    c.A0 = 4;
                    // The choice index selects two words. The one at base + 9752 + choice * 4 goes
                    // to +8, negated when +20 is nonzero; the one at base + 9772 + choice * 4 goes
                    // to +12. Choice 3 reads offsets 9764 and 9784.
                    block_45:
                    c.V0 = c.A0 << 2;
                    c.V1 = mem.ReadU16((c.S0 + 20));
                    c.At = 2149056512;
                    c.At = (c.At + c.V0);
                    c.A1 = mem.ReadU32((c.At + 9752));
                    if (c.V1 == 0) {
                        c.V0 = 0u - c.A1;
                    }
                    else {
                        c.V0 = 0u - c.A1;
                        mem.WriteU32(((c.S0 + 8)), c.V0);
                        goto block_49;
                    }
                    mem.WriteU32(((c.S0 + 8)), c.A1);
                    block_49:
                    c.V1 = c.A0 & 255;
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512;
                    c.At = (c.At + c.V0);
                    c.V0 = mem.ReadU32((c.At + 9772));
                    mem.WriteU32(((c.S0 + 12)), c.V0);
                    // Choices 0 and 2 call the fixed routine at 2149369432 with A0 = 1729, choice
                    // 1 calls it with A0 = 1728, and choices 3 and 4 skip the call; in every case
                    // the step at +44 is then incremented.
                    c.V0 = 1;
                    if (c.V1 == c.V0) {
                        c.A0 = 1728;
                    }
                    else {
                        c.A0 = 1728;
                        if (c.V1 == 0) {
                            c.A0 = 1729;
                        }
                        else {
                            c.A0 = 1729;
                            c.V0 = 2;
                            if (c.V1 != c.V0) {
                                goto block_57;
                            }
                        }
                    }
                    c.RA = 2149435924;
                    Dispatcher.Call(c, m, 2149369432);
                    block_57:
                    c.V0 = ((uint)mem.ReadU16((c.S0 + 44)));
                    c.V0 = (c.V0 + 1);
                    mem.WriteU16(((c.S0 + 44)), ((ushort)(c.V0)));
                    goto block_25;
                    // Step handler that sets +86 from the word at +12. Adding 16383 and comparing
                    // unsigned below 32767 accepts exactly -16383 to 16383, giving 19; larger
                    // positive values give 18 and more negative ones give 20. For example 20000 +
                    // 16383 = 36383 fails and is non-negative, so 18; -20000 fails and is
                    // negative, so 20.
                    block_61:
                    c.V1 = ((uint)mem.ReadU32((c.S0 + 12)));
                    c.V0 = (c.V1 + 16383);
                    c.V0 = (c.V0 < 32767) ? 1u : 0;
                    if (c.V0 != 0) {
                        c.A0 = 19;
                    }
                    else if ((int)c.V1 >= 0) {
                        c.A0 = 18;
                    }
                    else {
                        c.A0 = 18;
                        c.A0 = 20;
                    }
                    mem.WriteU16(((c.S0 + 86)), ((ushort)(c.A0)));
                    c.A0 = 2149056512;
                    c.A0 = (c.A0 + 9804);
                    c.RA = 2149436008;
                    UnkCollisionFunc3_no0(c, m);
                    // Bit 0 of the UnkCollisionFunc3 result, called with the table at base + 9804,
                    // moves the step to 3. The two field collision checks after it run in every
                    // case, Y first.
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = 3;
                    }
                    else {
                        c.V0 = 3;
                        mem.WriteU16(((c.S0 + 44)), ((ushort)(c.V0)));
                    }
                    c.A0 = 2149056512;
                    c.A0 = (c.A0 + 9820);
                    c.A1 = 3;
                    c.RA = 2149436040;
                    CheckFieldCollisionY_no0(c, m);
                    c.A0 = 2149056512;
                    c.A0 = (c.A0 + 9832);
                    c.A1 = 2;
                    c.RA = 2149436056;
                    CheckFieldCollision_no0(c, m);
                }
            }
            // First epilogue: restores RA, S1 and S0 from the slots written at entry and releases
            // the 40-byte frame. The blocks placed after it use the second epilogue at block_82 or
            // hand over control.
            block_25:
            c.RA = mem.ReadU32((c.SP + 32));
            c.S1 = mem.ReadU32((c.SP + 28));
            c.S0 = mem.ReadU32((c.SP + 24));
            c.SP = (c.SP + 40);
            return;
            // The blocks from here on address their entity fields through S1 and use S0 for
            // spawned entities and chain records. This one initializes with the table at base +
            // 3128 and sets the bytes +124 = 80, +128 = 0 and +132 = 0.
            block_63:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 3128);
            c.RA = 2149436344;
            InitializeEntity_no0(c, m);
            c.V0 = 80;
            mem.WriteU8(((c.S1 + 124)), ((byte)(c.V0)));
            mem.WriteU8(((c.S1 + 128)), (0));
            mem.WriteU8(((c.S1 + 132)), (0));
            goto block_82;
            // Increments the step whenever UnkCollisionFunc3 with the table at base + 10060
            // returns nonzero; here the whole word is tested, not only bit 0 as in block_61.
            block_64:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 10060);
            c.RA = 2149436380;
            UnkCollisionFunc3_no0(c, m);
            if (c.V0 == 0) {
                goto block_82;
            }
            c.V0 = ((uint)mem.ReadU16((c.S1 + 44)));
            c.V0 = (c.V0 + 1);
            mem.WriteU16(((c.S1 + 44)), ((ushort)(c.V0)));
            goto block_82;
            // Sets +20 to the inverted low bit of GetSideToPlayer and copies its low byte to +128,
            // then calls the fixed routine at 2149349680 with the table at base + 9856. After
            // that, +8 becomes 32768 when +128 is nonzero and -32768 (4294934528) when it is zero;
            // +128 is re-read after the call, so its value then decides the sign.
            block_65:
            c.RA = 2149436416;
            GetSideToPlayer_no0(c, m);
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 9856);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(((c.S1 + 20)), ((ushort)(c.V0)));
            c.V0 = mem.ReadU8((c.S1 + 20));
            c.A1 = c.S1;
            mem.WriteU8(((c.S1 + 128)), ((byte)(c.V0)));
            c.RA = 2149436452;
            Dispatcher.Call(c, m, 2149349680);
            c.V0 = mem.ReadU8((c.S1 + 128));
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            mem.WriteU32(((c.S1 + 8)), c.V0);
            c.RA = 2149436480;
            GetDistanceToPlayerX_no0(c, m);
            // A result below 76 from GetDistanceToPlayerX sets step 3. Both outcomes then run
            // SkeletonAttackCheck on the entity at block_76.
            c.V0 = (((int)c.V0 < 76) ? 1u : 0);
            if (c.V0 == 0) {
                c.V0 = 3;
                goto block_76;
            }
            c.V0 = 3;
            mem.WriteU16(((c.S1 + 44)), ((ushort)(c.V0)));
            goto block_76;
            // Works like block_65 with the table at base + 9872, except that +128 holds the
            // opposite of +20, so +8 takes the other sign. Here a distance of 93 or more sets step
            // 2, and anything closer keeps the step.
            block_66:
            c.RA = 2149436508;
            GetSideToPlayer_no0(c, m);
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 9872);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(((c.S1 + 20)), ((ushort)(c.V0)));
            c.V0 = mem.ReadU8((c.S1 + 20));
            c.A1 = c.S1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(((c.S1 + 128)), ((byte)(c.V0)));
            c.RA = 2149436548;
            Dispatcher.Call(c, m, 2149349680);
            c.V0 = mem.ReadU8((c.S1 + 128));
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 32768;
                c.V0 = 4294934528;
            }
            mem.WriteU32(((c.S1 + 8)), c.V0);
            c.RA = 2149436576;
            GetDistanceToPlayerX_no0(c, m);
            c.V0 = (((int)c.V0 < 93) ? 1u : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                mem.WriteU16(((c.S1 + 44)), ((ushort)(c.V0)));
            }
            block_76:
            c.A0 = c.S1;
            c.RA = 2149436600;
            SkeletonAttackCheck_no0(c, m);
            goto block_82;
            // Calls the fixed routine with the table at base + 9888. A zero low byte in the result
            // ends the step: SetStep(3) runs, the counter byte +132 is incremented, and +124 is
            // loaded from row base + 10020 + (bit 0 of +48) * 4 at column counter & 3. For
            // example, with bit 0 set and the counter going from 4 to 5, it reads base + 10025.
            block_68:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 9888);
            c.A1 = c.S1;
            c.RA = 2149436624;
            Dispatcher.Call(c, m, 2149349680);
            c.V1 = c.V0;
            c.V0 = c.V1 & 255;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 128;
            }
            else {
                c.V0 = c.V1 & 128;
                c.A0 = 3;
                c.RA = 2149436648;
                SetStep_no0(c, m);
                c.A0 = 2149056512;
                c.A0 = (c.A0 + 10020);
                c.V1 = mem.ReadU8((c.S1 + 132));
                c.V0 = mem.ReadU16((c.S1 + 48));
                c.V1 = c.V1 + 1;
                c.V0 = (c.V0 & 1);
                c.V0 = (c.V0 << 2);
                c.V0 = c.V0 + c.A0;
                mem.WriteU8(((c.S1 + 132)), ((byte)(c.V1)));
                c.V1 = (c.V1 & 3);
                c.V0 = c.V0 + c.V1;
                c.V0 = mem.ReadU8(c.V0);
                mem.WriteU8(((c.S1 + 124)), ((byte)(c.V0)));
                goto block_82;
            }
            // With a nonzero low byte, a spawn is tried only when bit 128 of the result is set,
            // the signed halfword +86 equals 10, (+2 + 16) & 65535 is below 289, and +6 is below
            // 241. The +2 test accepts -16 to 272 after 16-bit wrap: for example 65530 becomes 10
            // and passes.
            if (c.V0 == 0) {
                c.V0 = 10;
                goto block_82;
            }
            c.V0 = 10;
            c.V1 = ((uint)((short)(mem.ReadU16((c.S1 + 86)))));
            if (c.V1 != c.V0) {
                goto block_82;
            }
            c.V0 = ((uint)mem.ReadU16((c.S1 + 2)));
            c.V0 = (c.V0 + 16);
            c.V0 = (c.V0 & 65535);
            c.V0 = (c.V0 < 289) ? 1u : 0;
            if (c.V0 == 0) {
                goto block_82;
            }
            c.V0 = ((uint)mem.ReadU16((c.S1 + 6)));
            c.V0 = (c.V0 < 241) ? 1u : 0;
            if (c.V0 == 0) {
                goto block_82;
            }
            // AllocEntity is given a range that starts at 2148007936 - 22184 and ends 6016 bytes
            // later; a zero result ends the step without spawning.
            c.A0 = 2148007936;
            c.A0 = (c.A0 - 22184);
            c.A1 = (c.A0 + 6016);
            c.RA = 2149436792;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                goto block_82;
            }
            c.A0 = 1736;
            c.RA = 2149436812;
            Dispatcher.Call(c, m, 2149369432);
            // CreateEntityFromCurrentEntity(78, new) runs after the fixed call with 1736. The new
            // entity's +2 is then reduced by 8 when the parent's +20 is nonzero and increased by 8
            // otherwise, its +6 is reduced by 16, and it copies the parent's +20.
            c.A0 = 78;
            c.A1 = c.S0;
            c.RA = 2149436824;
            CreateEntityFromCurrentEntity_no0(c, m);
            c.V0 = mem.ReadU16((c.S1 + 20));
            if (c.V0 != 0) {
                c.V0 = ((uint)mem.ReadU16((c.S0 + 2)));
                c.V0 = (c.V0 - 8);
            }
            else {
                c.V0 = ((uint)mem.ReadU16((c.S0 + 2)));
                c.V0 = (c.V0 + 8);
            }
            mem.WriteU16(((c.S0 + 2)), ((ushort)(c.V0)));
            c.V0 = ((uint)mem.ReadU16((c.S0 + 6)));
            c.V0 = (c.V0 - 16);
            mem.WriteU16(((c.S0 + 6)), ((ushort)(c.V0)));
            c.V0 = ((uint)mem.ReadU16((c.S1 + 20)));
            mem.WriteU16(((c.S0 + 20)), ((ushort)(c.V0)));
            goto block_82;
            // Sub-step machine on the halfword +46. Value 0 sets +8 and +12 and advances; 1
            // advances on UnkCollisionFunc3 and runs CheckFieldCollision; 2 goes back to step 3
            // through block_100; any other value leaves at once.
            block_69:
            c.V1 = ((uint)mem.ReadU16((c.S1 + 46)));
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0);
            }
            else {
                c.V0 = (((int)c.V1 < 2) ? 1u : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto block_82;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 != c.V0) {
                        goto block_82;
                    }
                    goto block_100;
                }
                c.A0 = 2149056512;
                c.A0 = (c.A0 + 9904);
                c.A1 = c.S1;
                c.RA = 2149436972;
                Dispatcher.Call(c, m, 2149349680);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    goto block_82;
                }
                // Sub-step 0 continues only when bit 0 of the fixed routine's result (table base +
                // 9904) is clear. It takes byte +128 as a direction flag and flips it when Random
                // & 3 is zero.
                c.S0 = mem.ReadU8((c.S1 + 128));
                c.RA = 2149436996;
                Random_no0(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 255;
                }
                else {
                    c.V0 = c.S0 & 255;
                    c.S0 = c.S0 ^ 1;
                    c.V0 = c.S0 & 255;
                }
                // A nonzero flag gives +8 = 131072 and zero gives -131072. +12 is always set to
                // -196608 (4294770688), +80 and +82 are cleared, and +46 advances to 1.
                if (c.V0 != 0) {
                    c.V0 = 131072;
                }
                else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                mem.WriteU32(((c.S1 + 8)), c.V0);
                c.V1 = ((uint)mem.ReadU16((c.S1 + 46)));
                c.V0 = 4294770688;
                mem.WriteU32(((c.S1 + 12)), c.V0);
                mem.WriteU16(((c.S1 + 80)), (0));
                mem.WriteU16(((c.S1 + 82)), (0));
                c.V1 = c.V1 + 1;
                mem.WriteU16(((c.S1 + 46)), ((ushort)(c.V1)));
                goto block_82;
            }
            // Sub-step 1: +46 goes to 2 when UnkCollisionFunc3 with the table at base + 10060
            // returns nonzero, and CheckFieldCollision with base + 10084 and A1 = 2 runs every
            // time.
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 10060);
            c.RA = 2149437080;
            UnkCollisionFunc3_no0(c, m);
            if (c.V0 != 0) {
                c.V0 = ((uint)mem.ReadU16((c.S1 + 46)));
                c.V0 = (c.V0 + 1);
                mem.WriteU16(((c.S1 + 46)), ((ushort)(c.V0)));
            }
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 10084);
            c.A1 = 2;
            c.RA = 2149437120;
            CheckFieldCollision_no0(c, m);
            goto block_82;
            // Sub-step 2: once bit 0 of the fixed routine's result for the table at base + 9916 is
            // set, +46 is reset to 0 and SetStep(3) runs.
            block_100:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 9916);
            c.A1 = c.S1;
            c.RA = 2149437144;
            Dispatcher.Call(c, m, 2149349680);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                goto block_82;
            }
            mem.WriteU16(((c.S1 + 46)), (0));
            c.A0 = 3;
            c.RA = 2149437168;
            SetStep_no0(c, m);
            goto block_82;
            // After the fixed call with 1579, spawns children of type 79 for i = 0 to 5, with i
            // held in S2. The loop stops early when AllocEntity returns zero, and the entity
            // itself is destroyed after the loop in both cases.
            block_71:
            c.A0 = 1579;
            c.RA = 2149437184;
            Dispatcher.Call(c, m, 2149369432);
            c.S2 = 0;
            c.S3 = 2149056512;
            c.S3 = (c.S3 + 9996);
            do {
                Interrupts.Poll(c, m);
                c.A0 = 2148007936;
                c.A0 = (c.A0 - 10152);
                c.A1 = (c.A0 + 6016);
                c.RA = 2149437212;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 79;
                    break;
                }
                c.A0 = 79;
                c.A1 = c.S0;
                c.RA = 2149437232;
                CreateEntityFromCurrentEntity_no0(c, m);
                // Each child copies +20 from the parent, stores its index in +48, and takes the
                // byte at base + 9940 + i into +136.
                c.V1 = ((uint)mem.ReadU16((c.S1 + 20)));
                c.V0 = c.S2 & 255;
                mem.WriteU16(((c.S0 + 48)), ((ushort)(c.V0)));
                mem.WriteU16(((c.S0 + 20)), ((ushort)(c.V1)));
                c.V1 = c.S2 & 255;
                c.At = 2149056512;
                c.At = (c.At + c.V1);
                c.V0 = mem.ReadU8((c.At + 9940));
                mem.WriteU8(((c.S0 + 136)), ((byte)(c.V0)));
                c.V0 = ((uint)mem.ReadU16((c.S1 + 20)));
                // The +2 offset is the halfword at base + 9996 + i * 2, subtracted when the
                // parent's +20 is nonzero and added otherwise; for i = 3 it is read at base +
                // 10002.
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 1;
                }
                else {
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V1 = ((uint)mem.ReadU16((c.S0 + 2)));
                    c.V0 = mem.ReadU16(c.V0);
                    c.V1 = c.V1 - c.V0;
                    goto block_104;
                }
                c.V0 = c.V0 + c.S3;
                c.V1 = ((uint)mem.ReadU16((c.S0 + 2)));
                c.V0 = mem.ReadU16(c.V0);
                c.V1 = c.V1 + c.V0;
                block_104:
                mem.WriteU16(((c.S0 + 2)), ((ushort)(c.V1)));
                c.A0 = c.S2 & 255;
                // +6 gets the halfword at base + 10008 + i * 2 added, and the words at base + 9948
                // + i * 4 and base + 9972 + i * 4 go to +8 and +12. The counter is masked to a
                // byte before each use and compared unsigned with 6.
                c.V1 = c.A0 << 1;
                c.V0 = ((uint)mem.ReadU16((c.S0 + 6)));
                c.At = 2149056512;
                c.At = (c.At + c.V1);
                c.V1 = mem.ReadU16((c.At + 10008));
                c.A0 = c.A0 << 2;
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(((c.S0 + 6)), ((ushort)(c.V0)));
                c.At = 2149056512;
                c.At = (c.At + c.A0);
                c.V0 = mem.ReadU32((c.At + 9948));
                mem.WriteU32(((c.S0 + 8)), c.V0);
                c.At = 2149056512;
                c.At = (c.At + c.A0);
                c.V0 = mem.ReadU32((c.At + 9972));
                c.S2 = c.S2 + 1;
                mem.WriteU32(((c.S0 + 12)), c.V0);
                c.V0 = c.S2 & 255;
                c.V0 = ((c.V0 < 6) ? 1u : 0);
            } while (c.V0 != 0);
            c.A0 = c.S1;
            c.RA = 2149437432;
            DestroyEntity_no0(c, m);
            // Second epilogue: reloads RA and S0 to S3 from the five slots SP + 16 to SP + 32 and
            // drops the 40-byte frame. Every block from block_63 through block_71 and block_100
            // leaves through here.
            block_82:
            c.RA = mem.ReadU32((c.SP + 32));
            c.S3 = mem.ReadU32((c.SP + 28));
            c.S2 = mem.ReadU32((c.SP + 24));
            c.S1 = mem.ReadU32((c.SP + 20));
            c.S0 = mem.ReadU32((c.SP + 16));
            c.SP = (c.SP + 40);
            return;
            // Setup step. It initializes with the table at base + 2792 and sets +84 = 0, +86 = 1,
            // +22 = 581 and +20 = 0. It sets +36 to the global halfword at 2147942400 + 13308
            // minus 32, and adds 31 to +6.
            block_74:
            c.A0 = 2149056512;
            c.A0 = (c.A0 + 2792);
            c.RA = 2149438356;
            InitializeEntity_no0(c, m);
            c.V0 = 1;
            mem.WriteU16(((c.S1 + 84)), (0));
            mem.WriteU16(((c.S1 + 86)), ((ushort)(c.V0)));
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16((c.V1 + 13308));
            c.V0 = 581;
            mem.WriteU16(((c.S1 + 22)), ((ushort)(c.V0)));
            c.V0 = ((uint)mem.ReadU16((c.S1 + 6)));
            mem.WriteU16(((c.S1 + 20)), (0));
            c.V1 = c.V1 - 32;
            mem.WriteU16(((c.S1 + 36)), ((ushort)(c.V1)));
            c.V1 = ((uint)mem.ReadU16((c.S1 + 48)));
            c.V0 = c.V0 + 31;
            // Bit 256 of +48 picks a shift of -4 (4294967292, stored as 65532) or 4. The shift is
            // stored at +134 and then added to +2.
            c.V1 = (c.V1 & 256);
            if (c.V1 == 0) {
                mem.WriteU16(((c.S1 + 6)), ((ushort)(c.V0)));
            }
            else {
                mem.WriteU16(((c.S1 + 6)), ((ushort)(c.V0)));
                c.V0 = 4294967292;
                goto block_115;
            }
            c.V0 = 4;
            block_115:
            mem.WriteU16(((c.S1 + 134)), ((ushort)(c.V0)));
            c.V0 = ((uint)mem.ReadU16((c.S1 + 2)));
            c.V1 = ((uint)mem.ReadU16((c.S1 + 134)));
            c.A0 = 4;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(((c.S1 + 2)), ((ushort)(c.V0)));
            // The word at 2147745792 - 14408 is a code address, called with A0 = 4 and A1 = 4. Its
            // result is sign-extended from 16 bits and stored at +100 as the record index. A
            // result of -1 (65535 before extension) destroys the entity and hands control to
            // func_801DE068.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((c.V0 - 14408));
            c.A1 = 4;
            c.RA = 2149438476;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295;
            if (c.V0 != c.V1) {
                mem.WriteU32(((c.S1 + 100)), c.V0);
            }
            else {
                mem.WriteU32(((c.S1 + 100)), c.V0);
                c.A0 = c.S1;
                c.RA = 2149438504;
                DestroyEntity_no0(c, m);
                func_801DE068(c, m);
                return;
            }
            // Record address = 2148007936 + 28652 + index * 52, built as ((index * 2 + index) * 4
            // + index) * 4; index 2 gives 104 bytes past that start.
            c.V1 = ((uint)mem.ReadU32((c.S1 + 100)));
            c.T1 = 2149056512;
            c.T1 = (c.T1 + 10096);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = ((uint)mem.ReadU32((c.S1 + 52)));
            // Sets bit 8388608 in the flag word at +52 before the records are filled.
            c.V1 = 8388608;
            c.V0 = c.V0 | c.V1;
            c.V1 = ((uint)mem.ReadU16((c.S1 + 6)));
            c.S2 = 0;
            mem.WriteU32(((c.S1 + 52)), c.V0);
            // Records are linked through the word at offset 0. Each record whose link is nonzero
            // gets the loop setup, and the first record with a zero link gets the separate setup
            // after the loop, so a chain of one record still gets that setup.
            c.V0 = mem.ReadU32((c.S0));
            if (c.V0 == 0) {
                c.T0 = c.V1 - 31;
            }
            else {
                c.T0 = c.V1 - 31;
                c.A3 = c.V1 + 31;
                c.T2 = 127;
                c.A2 = c.T1 + 7;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Eight bytes per record come from the table at base + 10096 (T1, with A2 = T1
                    // + 7 pointing at its last byte) and go to offsets 12, 24, 36, 48, 13, 25, 37
                    // and 49; both pointers advance by 8 per record.
                    c.V0 = mem.ReadU8(c.T1);
                    mem.WriteU8(((c.S0 + 12)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 6));
                    mem.WriteU8(((c.S0 + 24)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 5));
                    mem.WriteU8(((c.S0 + 36)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 4));
                    mem.WriteU8(((c.S0 + 48)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 3));
                    mem.WriteU8(((c.S0 + 13)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 2));
                    mem.WriteU8(((c.S0 + 25)), ((byte)(c.V0)));
                    c.V0 = mem.ReadU8((c.A2 - 1));
                    mem.WriteU8(((c.S0 + 37)), ((byte)(c.V0)));
                    c.V1 = mem.ReadU8((c.A2));
                    c.V0 = 21;
                    mem.WriteU16(((c.S0 + 26)), ((ushort)(c.V0)));
                    c.V0 = 580;
                    mem.WriteU16(((c.S0 + 14)), ((ushort)(c.V0)));
                    mem.WriteU8(((c.S0 + 49)), ((byte)(c.V1)));
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16((c.V0 + 13308));
                    // T0 is +6 - 31 and A3 is +6 + 31, read after the 31 was added. They go to +10
                    // and +22 and to +34 and +46, while +38 takes the global halfword at + 13308
                    // minus 32.
                    mem.WriteU16(((c.S0 + 22)), ((ushort)(c.T0)));
                    mem.WriteU16(((c.S0 + 10)), ((ushort)(c.T0)));
                    mem.WriteU16(((c.S0 + 46)), ((ushort)(c.A3)));
                    mem.WriteU16(((c.S0 + 34)), ((ushort)(c.A3)));
                    c.V0 = c.V0 - 32;
                    if (c.S2 != 0) {
                        mem.WriteU16(((c.S0 + 38)), ((ushort)(c.V0)));
                    }
                    else {
                        mem.WriteU16(((c.S0 + 38)), ((ushort)(c.V0)));
                        mem.WriteU16(((c.S0 + 22)), ((ushort)(c.T0)));
                        mem.WriteU16(((c.S0 + 10)), ((ushort)(c.T0)));
                        mem.WriteU16(((c.S0 + 46)), ((ushort)(c.A3)));
                        mem.WriteU16(((c.S0 + 34)), ((ushort)(c.A3)));
                    }
                    // Bytes +4 to +6 are set to 127, and the word at +4 is then copied into +16,
                    // +28 and +40; +50 starts at 6.
                    mem.WriteU8(((c.S0 + 5)), ((byte)(c.T2)));
                    mem.WriteU8(((c.S0 + 6)), ((byte)(c.T2)));
                    mem.WriteU8(((c.S0 + 4)), ((byte)(c.T2)));
                    c.V1 = ((uint)mem.ReadU32((c.S0 + 4)));
                    c.A0 = ((uint)mem.ReadU32((c.S0 + 4)));
                    c.A1 = ((uint)mem.ReadU32((c.S0 + 4)));
                    c.V0 = 6;
                    mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                    c.V0 = 2;
                    mem.WriteU32(((c.S0 + 16)), c.V1);
                    mem.WriteU32(((c.S0 + 28)), c.A0);
                    // Bit 8 of +50 is added on record 2 when bit 256 of +48 is clear, and on
                    // record 1 when it is set.
                    if (c.S2 != c.V0) {
                        mem.WriteU32(((c.S0 + 40)), c.A1);
                    }
                    else {
                        mem.WriteU32(((c.S0 + 40)), c.A1);
                        c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
                        c.V0 = (c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto block_143;
                        }
                        c.V0 = 1;
                        c.V0 = mem.ReadU16((c.S0 + 50));
                        c.V0 = (c.V0 | 8);
                        mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                    }
                    c.V0 = 1;
                    block_143:
                    if (c.S2 != c.V0) {
                        c.A2 = c.A2 + 8;
                    }
                    else {
                        c.A2 = c.A2 + 8;
                        c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
                        c.V0 = (c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16((c.S0 + 50));
                            c.V0 = (c.V0 | 8);
                            mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                        }
                    }
                    c.S2 = c.S2 + 1;
                    c.S0 = mem.ReadU32((c.S0));
                    c.V0 = mem.ReadU32((c.S0));
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T1 = c.T1 + 8;
                }
                c.T1 = c.T1 + 8;
            }
            // The zero-link record gets fixed bytes plus bounds around the entity: +2 - 8 and +2 +
            // 8, +6 - 36 and +6 + 36. Its +14 is taken from the entity's +22, +38 is set to 170
            // and +50 to 51.
            c.V0 = 21;
            mem.WriteU16(((c.S0 + 26)), ((ushort)(c.V0)));
            c.V1 = ((uint)mem.ReadU16((c.S1 + 22)));
            c.V0 = 64;
            mem.WriteU8(((c.S0 + 36)), ((byte)(c.V0)));
            mem.WriteU8(((c.S0 + 12)), ((byte)(c.V0)));
            c.V0 = 80;
            mem.WriteU8(((c.S0 + 48)), ((byte)(c.V0)));
            mem.WriteU8(((c.S0 + 24)), ((byte)(c.V0)));
            c.V0 = 72;
            mem.WriteU8(((c.S0 + 25)), (0));
            mem.WriteU8(((c.S0 + 13)), (0));
            mem.WriteU8(((c.S0 + 49)), ((byte)(c.V0)));
            mem.WriteU8(((c.S0 + 37)), ((byte)(c.V0)));
            mem.WriteU16(((c.S0 + 14)), ((ushort)(c.V1)));
            c.V0 = mem.ReadU16((c.S1 + 2));
            c.V0 = c.V0 - 8;
            mem.WriteU16(((c.S0 + 32)), ((ushort)(c.V0)));
            mem.WriteU16(((c.S0 + 8)), ((ushort)(c.V0)));
            c.V0 = mem.ReadU16((c.S1 + 2));
            c.V0 = c.V0 + 8;
            mem.WriteU16(((c.S0 + 44)), ((ushort)(c.V0)));
            mem.WriteU16(((c.S0 + 20)), ((ushort)(c.V0)));
            c.V0 = ((uint)mem.ReadU16((c.S1 + 6)));
            c.A0 = c.S1;
            c.V0 = c.V0 - 36;
            mem.WriteU16(((c.S0 + 22)), ((ushort)(c.V0)));
            mem.WriteU16(((c.S0 + 10)), ((ushort)(c.V0)));
            c.V1 = ((uint)mem.ReadU16((c.S1 + 6)));
            c.V0 = 170;
            mem.WriteU16(((c.S0 + 38)), ((ushort)(c.V0)));
            c.V0 = 51;
            mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
            c.V1 = c.V1 + 36;
            mem.WriteU16(((c.S0 + 46)), ((ushort)(c.V1)));
            mem.WriteU16(((c.S0 + 34)), ((ushort)(c.V1)));
            c.RA = 2149439088;
            SealedDoorIsNearPlayer_no0(c, m);
            // When SealedDoorIsNearPlayer returns nonzero, +132 becomes 2048 if bit 256 of +48 is
            // set and 4096 otherwise. The globals at 2147942400 + 12028, + 13284 and + 12020 are
            // set to 24, 0 and 0, +86 is cleared, and control passes to func_801DDBA0. A zero
            // result continues at block_160.
            if (c.V0 == 0) {
                c.A0 = c.S1;
                goto block_160;
            }
            c.A0 = c.S1;
            c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
            c.V0 = (c.V0 & 256);
            if (c.V0 != 0) {
                c.V0 = 2048;
            }
            else {
                c.V0 = 2048;
                c.V0 = mem.ReadU16((c.S1 + 48));
                c.V1 = 4096;
                c.V0 = (c.V0 & 256);
                if (c.V0 == 0) {
                    mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V1)));
                    goto block_154;
                }
                mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V1)));
                c.V0 = 2048;
            }
            mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
            block_154:
            c.V0 = 24;
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12028)), c.V0);
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32(((c.At + 13284)), (0));
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), (0));
            mem.WriteU16(((c.S1 + 86)), (0));
            func_801DDBA0(c, m);
            return;
            // Step entry that joins the path from block_74 at block_160, with the entity in A0.
            block_79:
            c.A0 = c.S1;
            block_160:
            c.A1 = 8;
            c.A2 = 32;
            c.A3 = 5;
            c.RA = 2149439204;
            // GetPlayerCollisionWith runs with A1 = 8, A2 = 32 and A3 = 5. Then +132 is reset to
            // 3072, from which block_83 reaches 4096 or 2048 after 32 moves of 32.
            GetPlayerCollisionWith_no0(c, m);
            c.V1 = ((uint)mem.ReadU32((c.S1 + 100)));
            c.V0 = 3072;
            mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // Re-walks the record chain for the index at +100: the first record's +50 is set to 6,
            // later records with a nonzero link get bit 8 added, and the zero-link record gets 51.
            c.V0 = mem.ReadU32((c.S0));
            if (c.V0 == 0) {
                c.S2 = 0;
            }
            else {
                c.S2 = 0;
                c.V1 = 6;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 != 0) {
                        c.V0 = mem.ReadU16((c.S0 + 50));
                        c.V0 = (c.V0 | 8);
                        mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                    }
                    else {
                        mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V1)));
                    }
                    c.S0 = mem.ReadU32((c.S0));
                    c.V0 = mem.ReadU32((c.S0));
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            c.V0 = 51;
            mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
            // If the global halfword at 2147942400 + 13292 equals the GetSideToPlayer result, the
            // step ends through func_801DDBA4. Otherwise it goes on only when the global halfword
            // at + 13316 is 1, or is 25 while the word at 2147745792 - 13920 is nonzero.
            c.S0 = 2147942400;
            c.S0 = mem.ReadU16((c.S0 + 13292));
            c.RA = 2149439348;
            GetSideToPlayer_no0(c, m);
            if (c.S0 == c.V0) {
                c.V0 = 25;
                func_801DDBA4(c, m);
                return;
            }
            c.V0 = 25;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16((c.V1 + 13316));
            if (c.V1 != c.V0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32((c.V0 - 13920));
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto block_177;
                }
                c.V0 = 1;
            }
            if (c.V1 != c.V0) {
                func_801DDBA4(c, m);
                return;
            }
            block_177:
            c.A0 = c.S1;
            c.RA = 2149439412;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 == 0) {
                func_801DDBA4(c, m);
                return;
            }
            // Bit 2 of the byte at 2148073472 + 31092 splits the rest: when clear, one entity of
            // type 14 may be spawned; when set, the chain is updated and the step advances.
            c.V0 = 2148073472;
            c.V0 = mem.ReadU8((c.V0 + 31092));
            c.V0 = (c.V0 & 2);
            if (c.V0 == 0) {
                // Byte +137 is set only after AllocEntity succeeds, and nothing in this method
                // clears it, so after one type 14 entity exists this path just ends the step. The
                // child is placed at +2 = 128 and +6 = 176, with the address base + 10184 in its
                // +124.
                c.V0 = ((uint)mem.ReadU8((c.S1 + 137)));
                if (c.V0 != 0) {
                    func_801DDBA4(c, m);
                    return;
                }
                c.A0 = 2148007936;
                c.A0 = (c.A0 - 10152);
                c.A1 = (c.A0 + 6016);
                c.RA = 2149439476;
                AllocEntity_no0(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.A0 = 14;
                    func_801DDBA4(c, m);
                    return;
                }
                c.A0 = 14;
                c.A1 = c.S0;
                c.V0 = 1;
                mem.WriteU8(((c.S1 + 137)), ((byte)(c.V0)));
                c.RA = 2149439504;
                CreateEntityFromCurrentEntity_no0(c, m);
                c.V0 = 128;
                mem.WriteU16(((c.S0 + 2)), ((ushort)(c.V0)));
                c.V0 = 176;
                mem.WriteU16(((c.S0 + 6)), ((ushort)(c.V0)));
                c.V0 = 2149056512;
                c.V0 = c.V0 + 10184;
                mem.WriteU32(((c.S0 + 124)), c.V0);
                func_801DDBA4(c, m);
                return;
            }
            // This walk clears bit 8 (mask 65527) of +50 on record 0, on record 1 when bit 256 of
            // +48 is clear, and on record 2 when it is set. Unlike the earlier walks, it stops on
            // a zero record address rather than a zero link word.
            c.V0 = ((uint)mem.ReadU32((c.S1 + 100)));
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0) {
                c.S2 = 0;
            }
            else {
                c.S2 = 0;
                c.A0 = 1;
                c.V1 = 2;
                while (true) {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0) {
                        c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
                        c.V0 = (c.V0 & 256);
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU16((c.S0 + 50));
                            c.V0 = (c.V0 & 65527);
                            mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                        }
                    }
                    if (c.S2 == c.V1) {
                        c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
                        c.V0 = (c.V0 & 256);
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16((c.S0 + 50));
                            c.V0 = (c.V0 & 65527);
                            mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                        }
                    }
                    if (c.S2 == 0) {
                        c.V0 = mem.ReadU16((c.S0 + 50));
                        c.V0 = (c.V0 & 65527);
                        mem.WriteU16(((c.S0 + 50)), ((ushort)(c.V0)));
                    }
                    c.S0 = mem.ReadU32((c.S0));
                    if (c.S0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // Then +86 is cleared, global + 12020 is set to 0 and + 12028 to 2, and byte +136 gets
            // the inverted low bit of GetSideToPlayer. The code address at 2147745792 - 14372 is
            // called with A0 = 1602, and func_801DDBA0 is entered with V0 = step + 1.
            c.V0 = 2;
            mem.WriteU16(((c.S1 + 86)), (0));
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), (0));
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12028)), c.V0);
            c.RA = 2149439752;
            GetSideToPlayer_no0(c, m);
            c.V0 = (c.V0 & 1);
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(((c.S1 + 136)), ((byte)(c.V0)));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((c.V0 - 14372));
            c.A0 = 1602;
            c.RA = 2149439784;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ((uint)mem.ReadU16((c.S1 + 44)));
            c.V0 = (c.V0 + 1);
            func_801DDBA0(c, m);
            return;
            // Sets global + 12020 to 0 and + 12028 to 24. It then moves +132 by 32 toward 4096
            // when bit 256 of +48 is clear, or toward 2048 when set, clamping at the target.
            // Reaching the target enters func_801DDBA0 with V0 = step + 1; otherwise func_801DDBA4
            // runs. For example 4080 + 32 = 4112 is clamped to 4096 and finishes.
            block_83:
            c.V0 = 24;
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), (0));
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12028)), c.V0);
            c.V0 = ((uint)mem.ReadU16((c.S1 + 48)));
            c.V0 = (c.V0 & 256);
            if (c.V0 == 0) {
                c.V0 = ((uint)mem.ReadU16((c.S1 + 132)));
                c.V0 = (c.V0 + 32);
                mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
                // The sum is sign-extended from 16 bits before the signed compare, so the clamp
                // tests the value as stored in the halfword.
                c.V0 = (c.V0 << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (((int)c.V0 < 4096) ? 1u : 0);
                if (c.V0 != 0) {
                    c.V0 = 4096;
                }
                else {
                    c.V0 = 4096;
                    mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
                }
                c.V1 = ((uint)((short)(mem.ReadU16((c.S1 + 132)))));
                c.V0 = 4096;
                if (c.V1 != c.V0) {
                    func_801DDBA4(c, m);
                    return;
                }
                c.V0 = ((uint)mem.ReadU16((c.S1 + 44)));
                c.V0 = (c.V0 + 1);
                func_801DDBA0(c, m);
                return;
            }
            c.V0 = ((uint)mem.ReadU16((c.S1 + 132)));
            c.V0 = (c.V0 - 32);
            mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
            c.V0 = (c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            // Mirror of the clamp above: any result of 2048 or less is written back as exactly
            // 2048, so one move from 2060 lands on 2048 and finishes the step.
            c.V0 = (((int)c.V0 < 2049) ? 1u : 0);
            if (c.V0 == 0) {
                c.V0 = 2048;
            }
            else {
                c.V0 = 2048;
                mem.WriteU16(((c.S1 + 132)), ((ushort)(c.V0)));
            }
            c.V1 = ((uint)((short)(mem.ReadU16((c.S1 + 132)))));
            c.V0 = 2048;
            if (c.V1 != c.V0) {
                func_801DDBA4(c, m);
                return;
            }
            c.V0 = ((uint)mem.ReadU16((c.S1 + 44)));
            c.V0 = (c.V0 + 1);
            func_801DDBA0(c, m);
            return;
            // While the global word at 2147942400 + 12028 is 4 or more (signed), control passes to
            // func_801DE068. Otherwise + 12020 becomes 32768 or 8192 depending on byte +136, +
            // 12028 becomes 3, and func_801DDBA0 is entered with V0 = step + 1.
            block_84:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32((c.V0 + 12028));
            c.V0 = (((int)c.V0 < 4) ? 1u : 0);
            if (c.V0 == 0) {
                func_801DE068(c, m);
                return;
            }
            c.V0 = ((uint)mem.ReadU8((c.S1 + 136)));
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 8192;
            }
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), c.V0);
            c.V0 = 3;
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12028)), c.V0);
            c.V0 = mem.ReadU16((c.S1 + 44));
            c.V0 = c.V0 + 1;
            func_801DDBA0(c, m);
            return;
            // Sets + 12020 from +136 as in block_84 and + 12028 to 4. While SealedDoorIsNearPlayer
            // returns nonzero, the step ends there. Otherwise the code address at 2147745792 -
            // 14372 is called with 1602, the step is incremented, and + 12028 is cleared through
            // S0.
            block_85:
            c.V0 = ((uint)mem.ReadU8((c.S1 + 136)));
            if (c.V0 != 0) {
                c.V0 = 32768;
            }
            else {
                c.V0 = 32768;
                c.V0 = 8192;
            }
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), c.V0);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 12028;
            c.V0 = 4;
            mem.WriteU32(((c.S0)), c.V0);
            c.A0 = c.S1;
            c.RA = 2149440108;
            SealedDoorIsNearPlayer_no0(c, m);
            if (c.V0 != 0) {
                func_801DDBA4(c, m);
                return;
            }
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((c.V0 - 14372));
            c.A0 = 1602;
            c.RA = 2149440136;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ((uint)mem.ReadU16((c.S1 + 44)));
            c.V0 = (c.V0 + 1);
            mem.WriteU16(((c.S1 + 44)), ((ushort)(c.V0)));
            mem.WriteU32(((c.S0)), (0));
            func_801DDBA4(c, m);
            return;
            // Sets global + 12020 to 0 and passes control to the routine at 2149440176 through the
            // Dispatcher.
            block_86:
            c.V0 = 4;
            c.At = 2147942400;
            mem.WriteU32(((c.At + 12020)), (0));
            c.At = 2147942400;
            Dispatcher.Call(c, m, 2149440176);
        }
    }
}
