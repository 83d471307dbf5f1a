/*
 * Per-frame update routines for four stage entities, written against a MIPS register file
 * (CpuContext) and memory (PSMemory). Each routine gets its entity record address in A0, saves the
 * callee-saved registers and RA on the stack in memory, branches on the step halfword at offset
 * 44, and restores everything before returning. The two pendulum routines place each link relative
 * to the record 188 bytes before it, so consecutive records swing as one chain. The two wall
 * routines redraw tiles in the layout whose base is the word at 2147942400+12420, spawn pieces
 * through CreateEntityFromEntity_nz1, and record being broken in flag bytes below 2147745792, so a
 * later setup starts broken.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_nz1 {
    /// <summary>
    /// Places one chain link. Its angle is the previous record's angle scaled by 9/8. Its position
    /// is the previous record's position plus a 16-unit offset along that angle, turned a quarter
    /// circle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPendulumBoneChain(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // Reserves a 48-byte frame and saves S0–S3 and RA in it so the caller's values survive;
        // the code after L0 restores them from the same slots.
        c.SP -= 48;
        ps.WriteU32(c.SP + 28, c.S1);
        // S1 keeps the entity address for the whole routine because A0 is reused for call
        // arguments.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 40, c.RA);
        ps.WriteU32(c.SP + 36, c.S3);
        ps.WriteU32(c.SP + 32, c.S2);
        ps.WriteU32(c.SP + 24, c.S0);
        // Step 0 runs setup and then falls into the positioning code in the same frame; step 1
        // only positions; any other step goes straight to the epilogue.
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 != 0) {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L0;
            }
        } else {
            // A0 carries a setup data address for InitializeEntity_nz1; afterwards the halfword at
            // 86 gets 10 and the byte at 25 gets 4.
            c.A0 = 2149056512;
            c.A0 += 2964;
            c.RA = 2149224176;
            InitializeEntity_nz1(c, m);
            c.V0 = 10;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 4;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
        }
        // Offsets -188, -184 and -40 are offsets 0, 4 and 148 of the record 188 bytes earlier: the
        // previous link's X, Y and angle. The links must therefore sit in consecutive 188-byte
        // records, with the one they hang from first.
        c.S3 = ps.ReadU32(c.S1 - 188);
        c.S0 = (uint)(short)ps.ReadU16(c.S1 - 40);
        c.S2 = ps.ReadU32(c.S1 - 184);
        // Adding 7 before the arithmetic shift makes the divide by 8 round toward zero for
        // negative angles: -9 gives (-2)>>3 = -1, not -2.
        if ((int)c.S0 >= 0) {
            c.V0 = c.S0;
        } else {
            c.V0 = c.S0;
            c.S0 = c.S0 + 7;
        }
        c.S0 = (uint)((int)c.S0 >> 3);
        // S0 becomes a + a/8. For example, an angle of 80 gives 90, so each link swings a little
        // further than the one above it.
        c.S0 = c.V0 + c.S0;
        c.V0 = c.S0;
        // Only the value passed to rcos/rsin gets 1024 added (a quarter of their 4096-unit circle)
        // and is sign-extended to 16 bits. Angle 0 therefore puts the link straight along +Y from
        // the previous one.
        c.S0 = c.S0 + 1024;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        // The scaled angle goes to offset 148, where the next link reads it, and also to 30.
        ps.WriteU16(c.S1 + 148, (ushort)c.V0);
        ps.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.RA = 2149224256;
        SoTN_main.rcos(c, m);
        // rcos returns fixed point with 4096 meaning 1.0; shifting left by 8 turns 4096 into
        // 1048576, which is 16 whole units in the high halfword of the 32-bit position.
        c.V0 = c.V0 << 8;
        c.S3 = c.S3 + c.V0;
        // S0 still holds the rotated angle after rcos, so A0 is reloaded from it for rsin.
        c.A0 = c.S0;
        c.RA = 2149224272;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 8;
        c.S2 = c.S2 + c.V0;
        ps.WriteU32(c.S1 + 0, c.S3);
        ps.WriteU32(c.S1 + 4, c.S2);
        L0:
            c.RA = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
        return;
    }

    /// <summary>
    /// Hangs the weight 24 units from the previous link along its angle. When flag bit 4 is set, it
    /// passes its movement since last frame into four shared halfwords. It then keeps a snapshot of
    /// its offset-adjusted position for the next frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPendulumWeight(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 40;
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 24, c.S2);
        ps.WriteU32(c.SP + 16, c.S0);
        // Step 0 runs setup and then L0; step 1 goes to L0; any other step jumps to L1, which only
        // stores A2 at 132 and refreshes the snapshot at 140/142.
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        // Setup writes 12 to bytes 70 and 71, 1 to halfword 60, 11 to halfword 86 and 4 to byte
        // 25.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2964;
        c.RA = 2149224396;
        InitializeEntity_nz1(c, m);
        c.V0 = 12;
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
        ps.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 1;
        ps.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 11;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 4;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        L0:
            c.S2 = ps.ReadU32(c.S1 - 188);
        c.V0 = ps.ReadU16(c.S1 - 40);
        c.S3 = ps.ReadU32(c.S1 - 184);
        c.S0 = c.V0 + 1024;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        ps.WriteU16(c.S1 + 148, (ushort)c.V0);
        ps.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.RA = 2149224472;
        SoTN_main.rcos(c, m);
        // (V0*2 + V0) << 7 is V0*384. A full 4096 from rcos becomes 1572864, 24 whole units, so
        // the weight hangs further out than links sit from each other.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 7;
        c.S2 = c.S2 + c.V1;
        c.A0 = c.S0;
        c.RA = 2149224496;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 7;
        // Byte 132 still holds last frame's flags here, because it is rewritten only at L1; bit 4
        // of it decides whether vertical movement is passed on.
        c.V0 = ps.ReadU8(c.S1 + 132);
        c.S3 = c.S3 + c.V1;
        ps.WriteU32(c.S1 + 0, c.S2);
        c.V0 = c.V0 & 4;
        if (c.V0 == 0) {
            ps.WriteU32(c.S1 + 4, c.S3);
        } else {
            ps.WriteU32(c.S1 + 4, c.S3);
            // Takes the whole part of the Y just stored (offset 6), adds the global at
            // 2147942400+12434, and subtracts last frame's snapshot at 142 to get this frame's
            // vertical movement in A1.
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 6);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12434);
            c.A0 = 2148073472;
            c.A0 = c.A0 + 29838;
            c.S3 = c.V1 + c.V0;
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 142);
            c.V1 = 2147942400;
            c.V1 = ps.ReadU16(c.V1 + 13278);
            c.A1 = c.S3 - c.V0;
            // The global at 2147942400+13278 and the halfword at 2148073472+29838 each get A1 plus
            // one. For example, a movement of 3 adds 4 to each, wrapping at 16 bits.
            c.V1 = c.V1 + 1;
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = c.V1 + c.A1;
            c.At = 2147942400;
            ps.WriteU16(c.At + 13278, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 + c.A1;
            ps.WriteU16(c.A0, (ushort)c.V0);
        }
        // Calls 2149256144 with the entity and 12, 12, 4. The V0 result is kept in A2 as the new
        // flags, and its bit 4 gates the horizontal carry below.
        c.A0 = c.S1;
        c.A1 = 12;
        c.A2 = 12;
        c.A3 = 4;
        c.RA = 2149224624;
        Dispatcher.Call(c, m, 2149256144);
        c.A2 = c.V0;
        c.V0 = c.A2 & 4;
        if (c.V0 != 0) {
            // Horizontal movement is X's whole part plus the global at 12430 minus the snapshot at
            // 140. It is added, with no extra one, to the global at 13274 and the halfword at
            // 2148073472+29834.
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12430);
            c.V1 = (uint)(short)ps.ReadU16(c.S1 + 140);
            c.S2 = c.A0 + c.V0;
            c.A1 = c.S2 - c.V1;
            c.A0 = 2148073472;
            c.A0 = c.A0 + 29834;
            c.V0 = 2147942400;
            c.V0 = ps.ReadU16(c.V0 + 13274);
            c.V1 = ps.ReadU16(c.A0);
            c.V0 = c.V0 + c.A1;
            c.V1 = c.V1 + c.A1;
            c.At = 2147942400;
            ps.WriteU16(c.At + 13274, (ushort)c.V0);
            ps.WriteU16(c.A0, (ushort)c.V1);
        }
        // The snapshot must come after both deltas, since next frame subtracts it. Offsets 140 and
        // 142 receive the X and Y whole parts plus the globals at 12430 and 12434, and 132 gets
        // the new flags.
        L1:
            c.V0 = ps.ReadU16(c.S1 + 2);
        ps.WriteU8(c.S1 + 132, (byte)c.A2);
        c.V1 = 2147942400;
        c.V1 = ps.ReadU16(c.V1 + 12430);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S1 + 140, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S1 + 6);
        c.V1 = 2147942400;
        c.V1 = ps.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S1 + 142, (ushort)c.V0);
        c.RA = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// A multi-hit wall. Step 0 sets it up and draws its tiles, step 1 waits for a nonzero byte at
    /// 72, step 2 counts the hit at 132 and redraws, and step 3 waits 32 frames before going back
    /// to step 1. A count of 3 marks it broken, spawns pieces and destroys the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakableWall_nz1(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.SP + 16, c.S0);
        // Step 1 goes straight to the hit check at 311, step 0 runs setup, step 2 jumps to L1 and
        // step 3 to L5; any other value returns.
        c.V1 = ps.ReadU16(c.S2 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 2)? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.V1 < 2)? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L7;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = 3;
                    goto L1;
                }
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    goto L7;
                }
                goto L5;
            }
            c.A0 = 2149056512;
            c.A0 += 2904;
            c.RA = 2149224900;
            InitializeEntity_nz1(c, m);
            // The halfword at 48 picks the variant. Zero uses flag index 161, tile table
            // 2149056512+4088, layout index 2464 and row stride 112; nonzero uses 162, table
            // +4152, index 110 and stride 16.
            c.A3 = 162;
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = 16;
            ps.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 32;
            ps.WriteU8(c.S2 + 71, (byte)c.V0);
            c.V0 = 2;
            if (c.V1 != 0) {
                ps.WriteU16(c.S2 + 60, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S2 + 60, (ushort)c.V0);
                c.A3 = 161;
            }
            c.At = 2147745792;
            c.At = c.At + c.A3;
            // The byte at 2147745792-16916+index is the flag that step 2 sets at -16755 or -16754.
            // The all-ones-or-zero mask keeps 24 when the flag is set, which selects tile set 3
            // (48 bytes at 16 bytes per set).
            c.V0 = ps.ReadU8(c.At - 16916);
            c.V0 = (uint)(0 < c.V0 ? 1 : 0);
            c.V0 = 0 - c.V0;
            if (c.V1 != 0) {
                c.S1 = c.V0 & 24;
            } else {
                c.S1 = c.V0 & 24;
                c.V1 = c.S1 << 1;
                c.V0 = 2149056512;
                c.V0 = c.V0 + 4088;
                c.A2 = c.V1 + c.V0;
                c.A1 = 2464;
                goto L0;
            }
            c.V1 = c.S1 << 1;
            c.V0 = 2149056512;
            c.V0 = c.V0 + 4152;
            c.A2 = c.V1 + c.V0;
            c.A1 = 110;
            L0:
            c.S1 = 0;
            // Each pass copies two halfwords from the tile table into consecutive layout entries
            // at index A1, then moves one row down. Four passes draw a block 2 wide and 4 tall.
            while(true) {
                Interrupts.Poll(c, m);
                c.A0 = c.A1 << 1;
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12420);
                c.V1 = ps.ReadU16(c.A2 + 0);
                c.V0 = c.A0 + c.V0;
                ps.WriteU16(c.V0 + 0, (ushort)c.V1);
                c.V0 = 2147942400;
                c.V0 = ps.ReadU32(c.V0 + 12420);
                c.V1 = ps.ReadU16(c.A2 + 2);
                c.A0 = c.A0 + c.V0;
                ps.WriteU16(c.A0 + 2, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S2 + 48);
                if (c.V0 == 0) {
                    c.A1 = c.A1 + 112;
                } else {
                    c.A1 = c.A1 + 16;
                }
                c.S1 = c.S1 + 1;
                c.V0 = (uint)(((int)c.S1 < 4)? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A2 = c.A2 + 4;
            }
            // A set flag means the wall is drawn broken and removed at once; otherwise execution
            // falls into the hit check in this same frame.
            c.A2 = c.A2 + 4;
            c.At = 2147745792;
            c.At = c.At + c.A3;
            c.V0 = ps.ReadU8(c.At - 16916);
            if (c.V0 != 0) {
                goto L4;
            }
        }
        // A nonzero byte at 72 counts as a hit: sound 1604 plays and the step advances to 2.
        c.V0 = ps.ReadU8(c.S2 + 72);
        if (c.V0 == 0) {
            goto L7;
        }
        c.A0 = 1604;
        c.RA = 2149225156;
        PlaySfxPositional_nz1(c, m);
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        goto L6;
        L1:
            c.V0 = ps.ReadU32(c.S2 + 132);
        c.V1 = ps.ReadU16(c.S2 + 48);
        c.V0 = c.V0 + 1;
        if (c.V1 != 0) {
            ps.WriteU32(c.S2 + 132, c.V0);
        } else {
            ps.WriteU32(c.S2 + 132, c.V0);
            c.V1 = c.V0 << 4;
            c.V0 = 2149056512;
            c.V0 = c.V0 + 4088;
            c.A2 = c.V1 + c.V0;
            c.A1 = 2464;
            goto L2;
        }
        c.V1 = c.V0 << 4;
        c.V0 = 2149056512;
        c.V0 = c.V0 + 4152;
        c.A2 = c.V1 + c.V0;
        c.A1 = 110;
        L2:
        c.S1 = 0;
        while(true) {
            Interrupts.Poll(c, m);
            c.A0 = c.A1 << 1;
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12420);
            c.V1 = ps.ReadU16(c.A2 + 0);
            c.V0 = c.A0 + c.V0;
            ps.WriteU16(c.V0 + 0, (ushort)c.V1);
            c.V0 = 2147942400;
            c.V0 = ps.ReadU32(c.V0 + 12420);
            c.V1 = ps.ReadU16(c.A2 + 2);
            c.A0 = c.A0 + c.V0;
            ps.WriteU16(c.A0 + 2, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 48);
            if (c.V0 == 0) {
                c.A1 = c.A1 + 112;
            } else {
                c.A1 = c.A1 + 16;
            }
            c.S1 = c.S1 + 1;
            c.V0 = (uint)(((int)c.S1 < 4)? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A2 = c.A2 + 4;
        }
        c.A2 = c.A2 + 4;
        // The routine at 2149254028 searches from 2148007936-10152 up 6016 bytes and returns an
        // entity address in V0, or zero; zero just skips the spawn.
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 2149225340;
        Dispatcher.Call(c, m, 2149254028);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149225364;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = 19;
            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        // Arms the 32-frame wait used by step 3 and advances to step 3; only a count of exactly 3
        // goes on to break the wall.
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V1 = 32;
        ps.WriteU32(c.S2 + 128, c.V1);
        c.V1 = ps.ReadU32(c.S2 + 132);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
        c.V0 = 3;
        if (c.V1 != c.V0) {
            goto L7;
        }
        // Sets this variant's flag byte to 1 so a later setup draws the wall broken, then calls
        // the function whose address is stored at 2147745792-14228, with 161 or 162 in A0.
        c.V0 = ps.ReadU16(c.S2 + 48);
        if (c.V0 != 0) {
            c.A0 = 162;
        } else {
            c.A0 = 162;
            c.V1 = 2147745792;
            c.V1 = ps.ReadU32(c.V1 - 14228);
            c.V0 = 1;
            c.At = 2147745792;
            ps.WriteU8(c.At - 16755, (byte)c.V0);
            c.A0 = 161;
            goto L3;
        }
        c.V1 = 2147745792;
        c.V1 = ps.ReadU32(c.V1 - 14228);
        c.V0 = 1;
        c.At = 2147745792;
        ps.WriteU8(c.At - 16754, (byte)c.V0);
        // Makes eight spawn attempts; S1 counts attempts, not successes, so fewer pieces appear
        // when no entity is found.
        L3:
        c.S1 = 0;
        c.RA = 2149225480;
        Dispatcher.Call(c, m, c.V1);
        c.S3 = 2148007936;
        c.S3 = c.S3 - 10152;
        c.A0 = c.S3;
        while(true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 2149225500;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S1 = c.S1 + 1;
            } else {
                c.S1 = c.S1 + 1;
                c.A0 = 35;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149225528;
                CreateEntityFromEntity_nz1(c, m);
                c.RA = 2149225536;
                // Each piece is type 35, copied from this entity, then offset by two results of
                // 2149238496: X by 0..15 (mask 15) and Y by -32..31 (mask 63 minus 32). It
                // inherits the variant at 48.
                Dispatcher.Call(c, m, 2149238496);
                c.V1 = ps.ReadU16(c.S0 + 2);
                c.V0 = c.V0 & 15;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 2149225556;
                Dispatcher.Call(c, m, 2149238496);
                c.V1 = ps.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 63;
                c.V1 = c.V1 - 32;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 6, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S2 + 48);
                ps.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            c.V0 = (uint)(((int)c.S1 < 8)? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        L4:
        c.A0 = c.S2;
        c.RA = 2149225608;
        DestroyEntity_nz1(c, m);
        goto L7;
        L5:
        c.V0 = ps.ReadU32(c.S2 + 128);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            ps.WriteU32(c.S2 + 128, c.V0);
            goto L7;
        }
        ps.WriteU32(c.S2 + 128, c.V0);
        c.V0 = 1;
        L6:
        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
        L7:
        c.RA = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }

    /// <summary>
    /// A single-hit wall section. Step 0 sets it up or, if its bit in the byte at 2147745792-16753
    /// is already set, draws broken tiles and parks at step 16. Step 1 waits for a nonzero byte at
    /// 72. Step 2 draws broken tiles, spawns entities, sets the bit and moves to the idle step 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBreakableWallPartial(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 36, c.RA);
        ps.WriteU32(c.SP + 32, c.S4);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 20, c.S1);
        ps.WriteU32(c.SP + 16, c.S0);
        // Only steps 0, 1 and 2 do work; step 3, step 16 and any other value return at once.
        c.V1 = ps.ReadU16(c.S2 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = (uint)(((int)c.V1 < 2)? 1 : 0);
        } else {
            c.V0 = (uint)(((int)c.V1 < 2)? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L3;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.S1 = 0;
                    goto L0;
                }
                c.S1 = 0;
                goto L3;
            }
            c.A0 = 2149056512;
            c.A0 += 2904;
            c.RA = 2149225784;
            InitializeEntity_nz1(c, m);
            // The halfword at 48 is a bit index into the flag byte; only indices 0..7 can match a
            // bit, since the shift uses the low five bits of an 8-bit value.
            c.V0 = 2147745792;
            c.V0 = ps.ReadU8(c.V0 - 16753);
            c.V1 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.S1 = 0;
            } else {
                c.S1 = 0;
                // Draws three tiles from the table at 2149056512+4222 down one column. The column
                // is (X whole part + global 12430) >> 4, and the rows start at (Y whole part - 16
                // + global 12434) >> 4.
                c.V1 = 2147942400;
                c.V1 = c.V1 + 12430;
                c.T0 = c.V1 + 22;
                c.A2 = 2149056512;
                c.A2 = c.A2 + 4222;
                c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
                c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2);
                c.A1 = c.V0 - 16;
                c.V0 = (uint)(short)ps.ReadU16(c.V1 + 0);
                c.V1 = 2147942400;
                c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12434);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                // Each layout index is column + row*W*16, W being the word at 2147942400+12452.
                // For example, sums of X 100 and Y 80 give column 6 and rows 4, 5 and 6.
                c.A3 = (uint)((int)c.A0 >> 4);
                while(true) {
                    Interrupts.Poll(c, m);
                    c.V1 = ps.ReadU32(c.T0 + 0);
                    c.V0 = (uint)((int)c.A1 >> 4);
                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A1 = c.A1 + 16;
                    c.A0 = ps.ReadU16(c.A2 + 0);
                    c.S1 = c.S1 + 1;
                    c.V1 = 2147942400;
                    c.V1 = ps.ReadU32(c.V1 + 12420);
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.A3 + c.V0;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.V0 + 0, (ushort)c.A0);
                    c.V0 = (uint)(((int)c.S1 < 3)? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.A2 = c.A2 + 2;
                }
                c.A2 = c.A2 + 2;
                // Step 16 is stored, which the dispatch at the top treats as idle.
                c.V0 = 16;
                goto L2;
            }
            // Unbroken setup: halfword 60 = 2, halfword 62 = 32767, byte 70 = 8 and byte 71 = 24;
            // the hit check then runs in the same frame.
            c.V0 = 2;
            ps.WriteU16(c.S2 + 60, (ushort)c.V0);
            c.V0 = 32767;
            ps.WriteU16(c.S2 + 62, (ushort)c.V0);
            c.V0 = 8;
            ps.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = 24;
            ps.WriteU8(c.S2 + 71, (byte)c.V0);
        }
        // A nonzero byte at 72 counts as the hit: sound 1604 plays and the step advances to 2.
        c.V0 = ps.ReadU8(c.S2 + 72);
        if (c.V0 == 0) {
            goto L3;
        }
        c.A0 = 1604;
        c.RA = 2149226004;
        PlaySfxPositional_nz1(c, m);
        goto L1;
        L0:
        c.V1 = 2147942400;
        c.V1 = c.V1 + 12430;
        c.T0 = c.V1 + 22;
        c.A2 = 2149056512;
        c.A2 = c.A2 + 4222;
        c.V0 = (uint)(short)ps.ReadU16(c.S2 + 6);
        c.A0 = (uint)(short)ps.ReadU16(c.S2 + 2);
        c.A1 = c.V0 - 16;
        c.V0 = (uint)(short)ps.ReadU16(c.V1 + 0);
        c.V1 = 2147942400;
        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12434);
        c.A0 = c.A0 + c.V0;
        c.A1 = c.A1 + c.V1;
        c.A3 = (uint)((int)c.A0 >> 4);
        while(true) {
            Interrupts.Poll(c, m);
            c.V1 = ps.ReadU32(c.T0 + 0);
            c.V0 = (uint)((int)c.A1 >> 4);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = c.A1 + 16;
            c.A0 = ps.ReadU16(c.A2 + 0);
            c.S1 = c.S1 + 1;
            c.V1 = 2147942400;
            c.V1 = ps.ReadU32(c.V1 + 12420);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.V0 + 0, (ushort)c.A0);
            c.V0 = (uint)(((int)c.S1 < 3)? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A2 = c.A2 + 2;
        }
        c.A2 = c.A2 + 2;
        // Clears halfword 60, which setup set to 2.
        ps.WriteU16(c.S2 + 60, (ushort)0);
        // Spawns a type-2 entity with 19 at 48, if the search at 2149254028 returns one.
        c.S3 = 2148007936;
        c.S3 = c.S3 - 10152;
        c.A0 = c.S3;
        c.A1 = c.S3 + 6016;
        c.RA = 2149226160;
        Dispatcher.Call(c, m, 2149254028);
        c.S0 = c.V0;
        if (c.S0 == 0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.A0 = 2;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149226188;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = 19;
            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        // Three attempts at type-35 pieces, each with 1 at 48 and Y moved by -16..15 (mask 31
        // minus 16); X stays as copied.
        c.S4 = 1;
        c.A0 = c.S3;
        while(true) {
            Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016;
            c.RA = 2149226212;
            Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S1 = c.S1 + 1;
            } else {
                c.S1 = c.S1 + 1;
                c.A0 = 35;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149226240;
                CreateEntityFromEntity_nz1(c, m);
                c.RA = 2149226248;
                Dispatcher.Call(c, m, 2149238496);
                c.V1 = ps.ReadU16(c.S0 + 6);
                c.V0 = c.V0 & 31;
                ps.WriteU16(c.S0 + 48, (ushort)c.S4);
                c.V1 = c.V1 - 16;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
            c.V0 = (uint)(((int)c.S1 < 3)? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S3;
        }
        c.A0 = c.S3;
        // The next search covers the 6016 bytes ending where the earlier range began. The bit is
        // set before that search, so the break is recorded even when no entity is found.
        c.A0 = c.S3 - 12032;
        c.A1 = c.S3 - 6016;
        c.A3 = 2147745792;
        c.A3 = c.A3 - 16753;
        c.V1 = 1;
        c.A2 = ps.ReadU16(c.S2 + 48);
        c.V0 = ps.ReadU8(c.A3 + 0);
        c.V1 = c.V1 << ((int)c.A2 & 31);
        c.V0 = c.V0 | c.V1;
        ps.WriteU8(c.A3 + 0, (byte)c.V0);
        c.RA = 2149226328;
        Dispatcher.Call(c, m, 2149254028);
        c.S0 = c.V0;
        // A type-10 entity gets at 48 the halfword from the table at 2149056512+4228, with entries
        // 4 bytes apart indexed by the variant.
        if (c.S0 == 0) {
            c.A0 = 10;
        } else {
            c.A0 = 10;
            c.A1 = c.S2;
            c.A2 = c.S0;
            c.RA = 2149226352;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = ps.ReadU16(c.S2 + 48);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 4228);
            ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        // Advances the step by one; from step 2 this reaches the idle step 3.
        L1:
        c.V0 = ps.ReadU16(c.S2 + 44);
        c.V0 = c.V0 + 1;
        L2:
        ps.WriteU16(c.S2 + 44, (ushort)c.V0);
        L3:
        c.RA = ps.ReadU32(c.SP + 36);
        c.S4 = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
        return;
    }
}
