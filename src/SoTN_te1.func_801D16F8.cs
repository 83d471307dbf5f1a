/*
 * Runs two per-frame entity routines on CPU registers held in CpuContext and on PSMemory. Each
 * takes the entity pointer in A0, saves the callee-saved registers it uses on the emulated stack,
 * branches on the halfword at entity offset 44, and restores those registers before it returns.
 * func_801D16F8 grows the equal pair at offsets 26 and 28 while adding up a total at 148. In its
 * second phase it shrinks the pair as that total nears a limit, and destroys the entity once the
 * total passes it. TE1_EntityBoneMusket picks a block through an address table and fills the two
 * 188-byte slots after itself with followers. It works with linked entities through the pointer at
 * 136 and the flag bytes at 140 and 141, and on most paths ends by copying a record chosen by
 * offset 86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te1 {
    /// <summary>
    /// Steps the entity through phases kept in offset 44. Phase 0 sets up and then runs phase 1 in
    /// the same call; phase 1 widens the pair at 26 and 28; phase 2 narrows it against a limit. Any
    /// other value just returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D16F8(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Reserves 24 bytes of emulated stack for S0 and RA; L2 restores them from the same
        // offsets, and every path in this method leaves through L2.
        c.SP = c.SP - 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        // S0 keeps the entity pointer across the calls below, because A0 is reused as an argument.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 0x14, c.RA);
        c.V1 = a.ReadU16(c.S0 + 0x2C);
        c.V0 = 0x1;
        // Phase 1 skips the setup block and goes straight to the shared growth step after it.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                // A value below 2 can only be 0 here, since 1 was taken above, so only phase 0
                // reaches the setup.
                if (c.V1 != 0) {
                    goto L2;
                }
            } else {
                // Phase 2 goes to L1; 3 and above leave without touching the entity.
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L1;
            }
            // Setup passes a fixed table address to TE1_InitializeEntity; the writes that follow
            // come after it, so they win over anything it stored at offsets 86, 26, 28 and 60.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2816;
            c.RA = 2149390164;
            TE1_InitializeEntity(c, m);
            c.V0 = 0x24;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 0x10;
            // Offsets 26 and 28 start at 16, and every later write in this method keeps them
            // equal.
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V1 = a.ReadU16(c.S0 + 20);
            a.WriteU16(c.S0 + 60, (ushort)0);
            // Sets the low two bits of the byte at 25 and keeps its other bits.
            c.V0 = c.V0 | 3u;
            // The sign of the word at 8 follows offset 20: zero gives 0xFFF80000 (negative),
            // nonzero gives 0x80000. This method only uses its magnitude.
            if (c.V1 == 0) {
                a.WriteU8(c.S0 + 25, (byte)c.V0);
            } else {
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 524288u;
                goto L0;
            }
            c.V0 = 4294443008u;
        L0:
            a.WriteU32(c.S0 + 8, c.V0);
        }
        // Runs right after setup as well as in phase 1. After func_801C3A98, the absolute value of
        // offset 8 is added to the running total at 148.
        c.RA = 2149390232;
        func_801C3A98(c, m);
        c.V1 = a.ReadU32(c.S0 + 8);
        c.A0 = a.ReadU32(c.S0 + 148);
        c.V0 = a.ReadU16(c.S0 + 28);
        // Negation makes the step the same size whichever sign offset 8 holds.
        if ((int)c.V1 < 0) {
            c.V1 = 0 - c.V1;
        }
        c.V1 = c.V1 + c.A0;
        // Widens the pair by 64 per call and tests the sign-extended sum against 256. From 16 the
        // sums run 80, 144, 208, 272, so the fourth call advances offset 44 and leaves 272 in
        // place without clamping.
        c.V0 = c.V0 + 64;
        a.WriteU32(c.S0 + 148, c.V1);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        a.WriteU16(c.S0 + 28, (ushort)c.V1);
        if (c.V0 != 0) {
            a.WriteU16(c.S0 + 26, (ushort)c.V1);
            goto L2;
        }
        a.WriteU16(c.S0 + 26, (ushort)c.V1);
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L2;
    // In phase 2, the limit is the sign-extended halfword at 144 plus 32, shifted left 16 to line
    // up with the 32-bit total at 148.
    L1:
        c.RA = 2149390324;
        func_801C3A98(c, m);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 144);
        c.V0 = c.V0 + 32;
        c.A0 = c.V0 << 16;
        c.V0 = a.ReadU32(c.S0 + 8);
        c.V1 = a.ReadU32(c.S0 + 148);
        // The same absolute step as in phase 1 is added, and the new total is stored on both
        // outcomes.
        if ((int)c.V0 < 0) {
            c.V0 = 0 - c.V0;
        }
        c.V0 = c.V0 + c.V1;
        c.A0 = (uint)((int)c.A0 - (int)c.V0);
        // Once the total passes the limit, the difference turns negative and the entity goes to
        // TE1_DestroyEntity with nothing else written.
        if ((int)c.A0 >= 0) {
            a.WriteU32(c.S0 + 148, c.V0);
        } else {
            a.WriteU32(c.S0 + 148, c.V0);
            c.A0 = c.S0;
            c.RA = 2149390384;
            TE1_DestroyEntity(c, m);
            goto L2;
        }
        // The upper 16 bits of what remains, times 8, become the new value for 26 and 28, capped
        // at 256. For example, 4 whole units left gives 32, while 40 left gives 320, clamped to
        // 256.
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 << 3;
        c.V0 = (uint)((int)c.A0 < 257 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.A0 = 256;
            c.V0 = c.A0;
        }
        a.WriteU16(c.S0 + 28, (ushort)c.V0);
        a.WriteU16(c.S0 + 26, (ushort)c.V0);
    L2:
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Per-frame routine: offset 44 picks one of the blocks L0 to L17 through an address table,
    /// offset 46 picks a sub-step inside several of them, and the L19 tail then refreshes offsets
    /// 16, 18, 70 and 71.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityBoneMusket(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Saves RA and S0 to S4 in a 40-byte frame that L20 restores from the same offsets.
        c.SP = c.SP - 0x28;
        a.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x24, c.RA);
        a.WriteU32(c.SP + 0x20, c.S4);
        a.WriteU32(c.SP + 0x1C, c.S3);
        a.WriteU32(c.SP + 0x18, c.S2);
        a.WriteU32(c.SP + 0x10, c.S0);
        // When bit 0x100 of the word at 52 is set and offset 44 is below 8, the routine at
        // 2149336440 is called with A0 = 8. Offset 44 is read again afterwards, so the lookup sees
        // any change that call made.
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V0 < 8 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 8;
                c.RA = 2149390528;
                Dispatcher.Call(c, m, 2149336440);
            }
        }
        // Index 10 and above runs no block and goes straight to L19. Below 10, the word at the
        // table base minus 5084 plus index*4 is the address of the block to run.
        c.V1 = a.ReadU16(c.S1 + 44);
        c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 5084);
            uint b = c.V0;
            // The loaded address is matched against the ten block addresses below. An address that
            // matches none is passed to Dispatcher.Call, and this method returns right after.
            if (b <= 2149391296) {
                if (b <= 2149390720) {
                    if (b == 2149390572) {
                        goto L0;
                    }
                    if (b == 2149390720) {
                        goto L1;
                    }
                } else {
                    if (b == 2149390904) {
                        goto L2;
                    }
                    if (b == 2149391004) {
                        goto L3;
                    }
                    if (b == 2149391296) {
                        goto L7;
                    }
                }
            } else if (b <= 2149391844) {
                if (b == 2149391552) {
                    goto L9;
                }
                if (b == 2149391844) {
                    goto L11;
                }
            } else {
                if (b == 2149392048) {
                    goto L15;
                }
                if (b == 2149392084) {
                    goto L16;
                }
                if (b == 2149392164) {
                    goto L17;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // L0 calls TE1_InitializeEntity and then falls through into L1 in the same call.
        L0:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2828;
            c.RA = 2149390588;
            TE1_InitializeEntity(c, m);
            // Moves bit 0x100 out of offset 48: when it is set, offset 20 becomes 1 and offset 48
            // keeps only its low byte, which is what the later tests of 48 see.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V1 = a.ReadU8(c.S1 + 48);
                a.WriteU16(c.S1 + 20, (ushort)c.V0);
                a.WriteU16(c.S1 + 48, (ushort)c.V1);
            }
            c.V1 = a.ReadU16(c.S1 + 22);
            c.A0 = a.ReadU16(c.S1 + 48);
            c.V0 = 1u;
            // Offset 86 starts at 1, or at 26 when offset 48 is 1; L19 uses it to choose a record.
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 + 48);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = 26u;
            } else {
                c.V0 = 26u;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
            }
            // Offset 136 becomes a pointer to this entity's address plus 188 times a table word
            // picked by offset 48. The shifts compute ((3x << 4) - x) << 2 = 188x, so a word of 2
            // gives S1 + 376, which is two slots ahead.
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU32(c.At + 10128);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S1 + c.V0;
            a.WriteU32(c.S1 + 136, c.V0);
        // L1 waits for bit 0 of TE1_UnkCollisionFunc3's result; until that bit is set, only the
        // L19 tail runs.
        L1:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 9940;
            c.RA = 2149390736;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) {
                goto L19;
            }
            // Only an entity with offset 48 equal to 0 spawns followers; the others go straight on
            // to the call with A0 = 2.
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                c.S2 = c.S1 + 188;
            } else {
                // Fills the next two 188-byte slots (S2) through TE1_CreateEntityFromEntity with
                // A0 = 54. S0 points 48 bytes into the slot being filled, so S0 - 28 is its offset
                // 20, S0 - 46 its offset 2, and S0 its offset 48.
                c.S2 = c.S1 + 188;
                c.S4 = 1u;
                c.S0 = c.S1 + 236;
                c.S3 = 2149056512u;
                c.S3 = c.S3 + 10122;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 54;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 2149390796;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20);
                    // Each follower copies offset 20, then has offset 2 moved by a halfword from
                    // the table at S3: subtracted when offset 20 is nonzero, added when it is
                    // zero.
                    a.WriteU16(c.S0 - 28, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S0 - 46);
                        c.V1 = a.ReadU16(c.S3);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = a.ReadU16(c.S0 - 46);
                        c.V1 = a.ReadU16(c.S3);
                        c.V0 = c.V0 + c.V1;
                    }
                    a.WriteU16(c.S0 - 46, (ushort)c.V0);
                    // Followers get S4 at offset 48, 1 for the first and 2 for the second; when S4
                    // reaches 3 the loop ends.
                    a.WriteU16(c.S0, (ushort)c.S4);
                    c.S3 = c.S3 + 2u;
                    c.S4 = c.S4 + 1u;
                    c.S0 = c.S0 + 188;
                    c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S2 = c.S2 + 188;
                }
                c.S2 = c.S2 + 188;
            }
            c.A0 = 2u;
            c.RA = 2149390896;
            Dispatcher.Call(c, m, 2149336440);
            goto L19;
        // L2 acts only for the entity whose offset 48 is 0, and only when the routine at
        // 2149333476 returns a signed value below 96.
        L2:
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                goto L19;
            }
            c.RA = 2149390928;
            Dispatcher.Call(c, m, 2149333476);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                c.A0 = c.S1 + 46;
                goto L19;
            }
            // Copies byte pairs from base + 10140 into offsets 44 and 46 of this entity and of the
            // two slots after it (V1 = 0, 2, 4). This sets the block index and sub-step of all
            // three at once.
            c.A0 = c.S1 + 46;
            c.V1 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At + 10140);
                a.WriteU16(c.A0 - 2, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU8(c.At + 10141);
                c.V1 = c.V1 + 2u;
                a.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 188;
            }
            c.A0 = c.A0 + 188;
            goto L19;
        // L3 branches on offset 46. Sub-step 0 animates and, when TE1_AnimateEntity returns 0,
        // clears byte 141 and joins L12. Sub-step 1 continues below, 2 goes to L4, 3 goes to L6,
        // and any other value goes to L19.
        L3:
            c.V1 = a.ReadU16(c.S1 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L19;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L4;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L19;
                    }
                    goto L6;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10100;
                c.A1 = c.S1;
                c.RA = 2149391088;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    goto L19;
                }
                a.WriteU8(c.S1 + 141, (byte)0);
                goto L12;
            }
            // In sub-step 1, func_801C4598 is called with 2 when animation returns 0, and L5 then
            // compares the word at 80 with 6.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9964;
            c.A1 = c.S1;
            c.RA = 2149391120;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = 2u;
                c.RA = 2149391136;
                func_801C4598(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 80);
            c.V0 = 0x6;
            goto L5;
        L4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9988;
            c.A1 = c.S1;
            c.RA = 2149391164;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                c.A0 = 3u;
            } else {
                c.A0 = 3u;
                c.S2 = a.ReadU32(c.S1 + 136);
                c.V0 = 1u;
                a.WriteU8(c.S2 + 140, (byte)c.V0);
                c.RA = 2149391188;
                func_801C4598(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 80);
            c.V0 = 4u;
        // When offset 80 equals the chosen value, TE1_AllocEntity is asked for a slot in the range
        // A0 to A0 + 6016. A null result skips the spawn; otherwise the new entity is made with A0
        // = 55 and copies this entity's offset 20.
        L5:
            if (c.V1 != c.V0) {
                goto L19;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 23544;
            c.A1 = c.A0 + 6016;
            c.RA = 2149391220;
            TE1_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 55;
                goto L19;
            }
            c.A0 = 55;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = 2149391244;
            TE1_CreateEntityFromEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 20);
            a.WriteU16(c.S2 + 20, (ushort)c.V0);
            goto L19;
        L6:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10080;
            c.A1 = c.S1;
            c.RA = 2149391272;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L19;
            }
            c.A0 = 4u;
            c.RA = 2149391288;
            Dispatcher.Call(c, m, 2149336440);
            goto L19;
        L7:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 4294934528u;
                } else {
                    c.V0 = 4294934528u;
                    c.V0 = 32768u;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 11070);
                c.V1 = a.ReadU16(c.S1 + 46);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.S1 + 132, c.V0);
                a.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9956;
            c.RA = 2149391384;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10088;
            c.A1 = c.S1;
            c.RA = 2149391400;
            TE1_AnimateEntity(c, m);
            c.V0 = 2147942400u;
            // Distance is measured along the direction set by offset 20: start minus current when
            // it is nonzero, current minus start when it is zero.
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 11070);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.S1 + 20);
            if (c.A0 == 0) {
                c.V1 = c.V0 + c.V1;
            } else {
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 132);
                c.V1 = c.V0 - c.V1;
                goto L8;
            }
            c.V0 = a.ReadU32(c.S1 + 132);
            c.V1 = c.V1 - c.V0;
        L8:
            c.V0 = (uint)((int)c.V1 < 41 ? 1 : 0);
            if (c.V0 != 0) {
                goto L19;
            }
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 11070);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 40;
            } else {
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 11070);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 40;
            }
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.A0 = 5u;
            c.RA = 2149391544;
            Dispatcher.Call(c, m, 2149336440);
            goto L19;
        L9:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 57344u;
                } else {
                    c.V0 = 57344u;
                    c.V0 = 4294901760u;
                    c.V0 = c.V0 | 8192u;
                }
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 11070);
                c.V1 = a.ReadU16(c.S1 + 46);
                c.A0 = (uint)(short)a.ReadU16(c.S1 + 2);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.S1 + 132, c.V0);
                a.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9956;
            c.RA = 2149391644;
            TE1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10088;
            c.A1 = c.S1;
            c.RA = 2149391660;
            TE1_AnimateEntity(c, m);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 11070);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.S1 + 20);
            if (c.A0 == 0) {
                c.V1 = c.V0 + c.V1;
            } else {
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU32(c.S1 + 132);
                c.V1 = c.V1 - c.V0;
                goto L10;
            }
            c.V0 = a.ReadU32(c.S1 + 132);
            c.V1 = c.V0 - c.V1;
        L10:
            c.V0 = (uint)((int)c.V1 < 21 ? 1 : 0);
            if (c.V0 != 0) {
                goto L19;
            }
            c.V0 = a.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 11070);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 20;
            } else {
                c.V0 = a.ReadU16(c.S1 + 132);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 11070);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 20;
            }
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            // Byte 141 chooses what follows: nonzero calls the routine at 2149336440 with 3, zero
            // calls it with 7.
            c.V0 = a.ReadU8(c.S1 + 141);
            if (c.V0 != 0) {
                c.A0 = 3u;
                c.RA = 2149391820;
                Dispatcher.Call(c, m, 2149336440);
                goto L19;
            }
            c.A0 = 7u;
            c.RA = 2149391836;
            Dispatcher.Call(c, m, 2149336440);
            goto L19;
        L11:
            c.V1 = a.ReadU16(c.S1 + 46);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L13;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L19;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L19;
                }
                goto L14;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10100;
            c.A1 = c.S1;
            c.RA = 2149391920;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L19;
            }
        L12:
            c.A0 = 1u;
            c.RA = 2149391936;
            func_801C4598(c, m);
            goto L19;
        L13:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10012;
            c.A1 = c.S1;
            c.RA = 2149391960;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.A0 = 2u;
                c.RA = 2149391976;
                func_801C4598(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 80);
            c.V0 = 28u;
            if (c.V1 != c.V0) {
                goto L19;
            }
            c.A0 = 1710u;
            c.RA = 2149392000;
            TE1_PlaySfxPositional(c, m);
            goto L19;
        L14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10080;
            c.A1 = c.S1;
            c.RA = 2149392024;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L19;
            }
            c.A0 = 6u;
            c.RA = 2149392040;
            Dispatcher.Call(c, m, 2149336440);
            a.WriteU8(c.S1 + 141, (byte)0);
            goto L19;
        L15:
            c.V0 = a.ReadU8(c.S1 + 140);
            if (c.V0 == 0) {
                c.A0 = 6u;
                goto L19;
            }
            c.A0 = 6u;
            a.WriteU8(c.S1 + 140, (byte)0);
            c.RA = 2149392072;
            Dispatcher.Call(c, m, 2149336440);
            c.V0 = 1u;
            a.WriteU8(c.S1 + 141, (byte)c.V0);
            goto L19;
        L16:
            c.A0 = 1653u;
            c.RA = 2149392092;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149392108;
            TE1_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149392132;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S2 + 48, (ushort)c.V0);
            }
            c.A0 = 9u;
            a.WriteU16(c.S1 + 86, (ushort)0);
            a.WriteU16(c.S1 + 60, (ushort)0);
            c.RA = 2149392156;
            Dispatcher.Call(c, m, 2149336440);
            goto L19;
        L17:
            c.S2 = a.ReadU32(c.S1 + 136);
            c.V1 = a.ReadU16(c.S2 + 38);
            c.V0 = 0x36;
            if (c.V1 == c.V0) {
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V0 = c.V0 & 256u;
                if (c.V0 == 0) {
                    c.V0 = 1u;
                    goto L18;
                }
                c.V0 = 1u;
            }
            c.A0 = c.S1;
            c.RA = 2149392216;
            TE1_DestroyEntity(c, m);
            goto L20;
        L18:
            a.WriteU8(c.S2 + 140, (byte)c.V0);
        }
    L19:
        c.A0 = (uint)(short)a.ReadU16(c.S1 + 86);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 10148;
        c.V0 = (uint)((int)c.A0 < 24 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)((int)c.A0 < 27 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < 27 ? 1 : 0);
            c.V1 = c.V1 + 8u;
        }
        if (c.V0 == 0) {
            c.V1 = c.V1 + 8u;
        }
        // From the record, the halfwords at 0 and 2 go to offsets 16 and 18, and the bytes at 4
        // and 6 go to offsets 70 and 71.
        c.V0 = a.ReadU16(c.V1);
        c.V1 = c.V1 + 2u;
        a.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = a.ReadU16(c.V1);
        c.V1 = c.V1 + 2u;
        a.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 2);
        a.WriteU8(c.S1 + 71, (byte)c.V0);
    L20:
        c.RA = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }
}
