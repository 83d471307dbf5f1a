/*
 * Runs one update of an entity record in emulated memory. The record's address comes in through A0
 * and is kept in S2, and its 16-bit step value at offset 44 chooses what happens. For steps 0 to
 * 4, a 32-bit code address is read from a table indexed by the step. A compare tree matches that
 * address against the labels of the blocks below, and any unmatched address goes to
 * Dispatcher.Call. The blocks share state only through CpuContext registers and memory. An init
 * block links a chain of 52-byte-stride records through offsets 124 and 128, a tracking block
 * steers that chain toward the entity whose pointer sits at offset 156 using ratan2, rcos and
 * rsin, and later steps fade the entity and destroy it. Blocks further down, reached from the same
 * compare tree, animate an orbit from angle and radius fields and run a second step sequence that
 * works on S1, and each of them leaves through its own epilogue.
 */
#pragma warning disable CS0109

using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

using System.Runtime.CompilerServices;

namespace Recompiled
{ 
    public static partial class SoTN_lib
    {
        /// <summary>
        /// The entity address is passed in c.A0. m must be a PSMemory, because the `as` cast gives
        /// null for any other IMemory and the first mem.WriteU32 would then throw a
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CC984(CpuContext c, IMemory m)
        {
            PSMemory mem = m as PSMemory;
            // Reserves a 48-byte frame below SP; the main epilogue at L_801CCEA8 restores SP by
            // the same 48.
            c.SP = unchecked(c.SP - 48u);
            mem.WriteU32(c.SP + 24u, c.S2);
            // S2 holds the entity pointer for the rest of the routine, so every later mem access
            // through S2 + n targets a field of this entity.
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            // The step is read as an unsigned halfword, so any stored value of 5 or more,
            // including values that were negative when written, fails the range test below.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            // Out-of-range steps skip every step block and fall straight through to L_801CCE88,
            // where only the shared keep-or-destroy check runs.
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = unchecked(c.At + c.V0);
                // The table entry is the word at a fixed base plus step*4 minus 9296; for example,
                // step 3 reads the fourth entry, 12 bytes after the first.
                c.V0 = mem.ReadU32(c.At - 9296u);
                uint _switch13_11_temp = c.V0;
                // This nested compare is a binary search over the known block addresses. Each leaf
                // does an exact equality test, so a value that falls inside a range but matches no
                // label drops out to Dispatcher.Call.
                if (_switch13_11_temp <= 2149373468u) {
                    if (_switch13_11_temp <= 2149371452u) {
                        if (_switch13_11_temp <= 2149370712u) {
                            if (_switch13_11_temp == 2149370324u) {
                                goto L_801CC9D4;
                            }
                            if (_switch13_11_temp == 2149370712u) {
                                goto L_801CCB58;
                            }
                        }
                        else {
                            if (_switch13_11_temp == 2149371300u) {
                                goto L_801CCDA4;
                            }
                            if (_switch13_11_temp == 2149371452u) {
                                goto L_801CCE3C;
                            }
                        }
                    }
                    else if (_switch13_11_temp <= 2149372980u) {
                        if (_switch13_11_temp == 2149371484u) {
                            goto L_801CCE5C;
                        }
                        if (_switch13_11_temp == 2149372980u) {
                            goto L_801CD434;
                        }
                    }
                    else {
                        if (_switch13_11_temp == 2149373304u) {
                            goto L_801CD578;
                        }
                        if (_switch13_11_temp == 2149373320u) {
                            goto L_801CD588;
                        }
                        if (_switch13_11_temp == 2149373468u) {
                            goto L_801CD61C;
                        }
                    }
                }
                else if (_switch13_11_temp <= 2149375088u) {
                    if (_switch13_11_temp <= 2149373812u) {
                        if (_switch13_11_temp == 2149373684u) {
                            goto L_801CD6F4;
                        }
                        if (_switch13_11_temp == 2149373812u) {
                            goto L_801CD774;
                        }
                    }
                    else {
                        if (_switch13_11_temp == 2149374164u) {
                            goto L_801CD8D4;
                        }
                        if (_switch13_11_temp == 2149375036u) {
                            goto L_801CDC3C;
                        }
                        if (_switch13_11_temp == 2149375088u) {
                            goto L_801CDC70;
                        }
                    }
                }
                else if (_switch13_11_temp <= 2149375168u) {
                    if (_switch13_11_temp == 2149375132u) {
                        goto L_801CDC9C;
                    }
                    if (_switch13_11_temp == 2149375168u) {
                        goto L_801CDCC0;
                    }
                }
                else {
                    if (_switch13_11_temp == 2149375228u) {
                        goto L_801CDCFC;
                    }
                    if (_switch13_11_temp == 2149375404u) {
                        goto L_801CDDAC;
                    }
                    if (_switch13_11_temp == 2149375588u) {
                        goto L_801CDE64;
                    }
                }
                // Dispatch call for jump table (func_us_801CC984)
                Dispatcher.Call(c, m, c.V0);
                return;
                L_801CC9D4:
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 2096u);
                // Clears the halfword at +6 before InitializeEntity_lib runs; the chain setup
                // further down reads +6 again for node positions.
                mem.WriteU16(c.S2 + 6u, (ushort)0);
                c.RA = 2149370340u;
                InitializeEntity_lib(c, m);
                c.A0 = 4u;
                c.V0 = 2147745792u;
                // Fetches a function pointer stored at a fixed address and calls it with A0 = 4
                // and A1 = 40. The low 16 bits of the result are sign-extended and used as an
                // index.
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 40u;
                c.RA = 2149370364u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // A result of -1 means no index was obtained; control jumps to L_801CCE9C, which
                // destroys the entity.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    goto L_801CCE9C;
                }
                c.V0 = c.A0 << 1;
                // Together these shifts and adds multiply the index by 52: ((a*2 + a)*4 + a)*4 =
                // 52a. For example, index 3 gives 156, which is added to the fixed base to get
                // that record's address.
                c.V0 = unchecked(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V0 = unchecked(c.V0 + c.A0);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = unchecked(c.V1 + 28652u);
                c.S1 = unchecked(c.V0 + c.V1);
                c.A3 = 0u;
                c.V0 = mem.ReadU32(c.S2 + 52u);
                c.V1 = 8388608u;
                // Stores the index at +100 and the head record pointer at both +124 (chain head)
                // and +128 (current node used by the tracking step).
                mem.WriteU32(c.S2 + 100u, c.A0);
                mem.WriteU32(c.S2 + 124u, c.S1);
                mem.WriteU32(c.S2 + 128u, c.S1);
                // 8388608 is bit 23; it is ORed into the flags word at +52, and both branches
                // below write the updated flags.
                c.V0 = c.V0 | c.V1;
                if (c.S1 == 0u) {
                    mem.WriteU32(c.S2 + 52u, c.V0);
                }
                else {
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    // These constants are written unchanged into every node of the chain. T4 and
                    // T3 go to halfwords +26 and +14, T2 and T1 go to bytes +37/+13 and +49/+25,
                    // and T0 (80) fills the bytes at +4 to +6.
                    c.T4 = 26u;
                    c.T3 = 404u;
                    c.T2 = 208u;
                    c.T1 = 192u;
                    c.T0 = 80u;
                    // A3 is a per-node counter. V0 = A3*16 sets the byte pairs at +24/+12 (V0-112)
                    // and +48/+36 (V0-96), and byte truncation wraps negatives: for A3 = 0 this
                    // writes 144 and 160, for A3 = 5 it writes 224 and 240.
                    c.V0 = c.A3 << 4;
                    // Walks the chain through the word at +0 of each node until it reads zero.
                    // Interrupts.Poll runs once per node, so a long chain still lets pending
                    // interrupts be serviced.
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = unchecked(c.V0 - 112u);
                        c.V0 = unchecked(c.V0 - 96u);
                        mem.WriteU8(c.S1 + 6u, (byte)c.T0);
                        mem.WriteU8(c.S1 + 5u, (byte)c.T0);
                        mem.WriteU8(c.S1 + 4u, (byte)c.T0);
                        // After the three colour bytes are written, the word at +4 is read back
                        // and copied to +16, +28 and +40. Each node therefore has four 12-byte
                        // groups starting at +4, each holding a colour word, an x/y halfword pair
                        // and two bytes.
                        c.A0 = mem.ReadU32(c.S1 + 4u);
                        c.A1 = mem.ReadU32(c.S1 + 4u);
                        c.A2 = mem.ReadU32(c.S1 + 4u);
                        c.A3 = unchecked(c.A3 + 1u);
                        mem.WriteU16(c.S1 + 26u, (ushort)c.T4);
                        mem.WriteU16(c.S1 + 14u, (ushort)c.T3);
                        mem.WriteU8(c.S1 + 24u, (byte)c.V1);
                        mem.WriteU8(c.S1 + 12u, (byte)c.V1);
                        mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 37u, (byte)c.T2);
                        mem.WriteU8(c.S1 + 13u, (byte)c.T2);
                        mem.WriteU8(c.S1 + 49u, (byte)c.T1);
                        mem.WriteU8(c.S1 + 25u, (byte)c.T1);
                        mem.WriteU32(c.S1 + 16u, c.A0);
                        mem.WriteU32(c.S1 + 28u, c.A1);
                        mem.WriteU32(c.S1 + 40u, c.A2);
                        c.V1 = mem.ReadU16(c.S2 + 36u);
                        c.V0 = 8u;
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
                        c.V1 = unchecked(c.V1 - 1u);
                        // Offset +38 of each node gets the entity's halfword at +36 minus one.
                        mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
                        c.S1 = mem.ReadU32(c.S1 + 0u);
                        // Once A3 reaches 6 it resets to 0, so the byte pattern repeats every six
                        // nodes.
                        if (c.V0 == 0u) {
                            c.A3 = 0u;
                        }
                        if (c.S1 == 0u) break;
                        c.V0 = c.A3 << 4;
                    } while (true);
                    c.V0 = c.A3 << 4;
                }
                // Reloads the head node and puts its first x/y pair at the entity's x (+2) and y
                // (+6). The second pair (+20/+22) takes x and its own y minus 16, the third pair
                // (+32/+34) takes x and y again, and the fourth pair (+44/+46) takes x and y minus
                // 16.
                c.S1 = mem.ReadU32(c.S2 + 124u);
                c.V0 = mem.ReadU16(c.S2 + 2u);
                mem.WriteU16(c.S1 + 8u, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S2 + 6u);
                // +22 is read before +20 is written, so the 16 subtracted here comes off the value
                // already stored at +22, not off the new y.
                c.V0 = mem.ReadU16(c.S1 + 22u);
                c.A0 = mem.ReadU16(c.S1 + 8u);
                c.V0 = unchecked(c.V0 - 16u);
                mem.WriteU16(c.S1 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S1 + 20u, (ushort)c.A0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 2u);
                mem.WriteU16(c.S1 + 32u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 6u);
                c.V1 = mem.ReadU16(c.S1 + 32u);
                mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 34u);
                mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
                c.V0 = unchecked(c.V0 - 16u);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                // Starts tracking from the head node with angle 3072 in +132, and a counter of 0
                // in +136 so that the next tracking call computes a new turn step straight away.
                c.V0 = 3072u;
                mem.WriteU32(c.S2 + 128u, c.S1);
                mem.WriteU16(c.S2 + 132u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 136u, (ushort)0);
                goto L_801CCE88;
                L_801CCB58:
                c.S1 = mem.ReadU32(c.S2 + 128u);
                c.V1 = mem.ReadU32(c.S2 + 156u);
                c.S5 = mem.ReadU16(c.S2 + 132u);
                c.V0 = mem.ReadU16(c.V1 + 20u);
                c.S4 = (uint)(short)mem.ReadU16(c.V1 + 2u);
                // The aim point is the target's x plus 7 when the target's halfword +20 is zero
                // and minus 7 otherwise; the aim y is the target's y minus 48.
                if (c.V0 == 0u) {
                    c.S4 = unchecked(c.S4 + 7u);
                }
                else {
                    c.S4 = unchecked(c.S4 - 7u);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.V1 + 6u);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 34u);
                c.A0 = unchecked(c.V0 - 48u);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 32u);
                // S4 becomes dx, the aim x minus the node's third-pair x (+32). A0 later becomes
                // dy, the aim y minus the node's third-pair y (+34).
                c.S4 = unchecked(c.S4 - c.V0);
                if ((int)c.S4 < 0) {
                    c.V0 = c.S4;
                    c.V0 = unchecked(0u - c.V0);
                }
                else {
                    c.V0 = c.S4;
                }
                // When both |dx| and |dy| are under 8, the chain has reached the aim point. Step 2
                // is stored and control leaves through L_801CCCD4, which also skips the
                // keep-or-destroy check.
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.A0 = unchecked(c.A0 - c.V1);
                }
                else {
                    c.A0 = unchecked(c.A0 - c.V1);
                    if ((int)c.A0 < 0) {
                        c.V0 = c.A0;
                        c.V0 = unchecked(0u - c.V0);
                    }
                    else {
                        c.V0 = c.A0;
                    }
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 2u;
                        goto L_801CCCD4;
                    }
                    c.V0 = 2u;
                }
                if ((int)c.S4 < 0) {
                    c.V0 = c.S4;
                    c.V0 = unchecked(0u - c.V0);
                }
                else {
                    c.V0 = c.S4;
                }
                // S3 becomes 1 only when both |dx| and |dy| are under 64, marking the node as
                // close; otherwise it stays 0.
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S3 = 0u;
                }
                else {
                    c.S3 = 0u;
                    if ((int)c.A0 < 0) {
                        c.V0 = c.A0;
                        c.V0 = unchecked(0u - c.V0);
                    }
                    else {
                        c.V0 = c.A0;
                    }
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    c.S3 = c.V0;
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136u);
                // The heading step is recomputed only when the counter at +136 is zero. It is
                // reloaded with 4 when far and 2 when close, and it drops by one for each node
                // advanced.
                if (c.V0 != 0u) {
                    c.V0 = 4u;
                }
                else {
                    c.V0 = 4u;
                    c.S0 = c.S3 & 255u;
                    if (c.S0 == 0u) {
                        mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
                    }
                    else {
                        mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
                        c.V0 = 2u;
                        mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
                    }
                    // ratan2 takes -dy and dx; its result minus the current heading gives the
                    // signed turn d.
                    c.A0 = unchecked(0u - c.A0);
                    c.A1 = c.S4;
                    c.RA = 2149370916u;
                    SoTN_main.ratan2(c, m);
                    c.A0 = unchecked(c.V0 - c.S5);
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // If d as a 16-bit value is 2049 or more, V1 becomes 4096 minus d. A value
                    // below -2048 after that gets 4096 added.
                    c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V1 = c.A0;
                    }
                    else {
                        c.V1 = c.A0;
                        c.V0 = 4096u;
                        c.V1 = unchecked(c.V0 - c.A0);
                    }
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V1 = unchecked(c.V1 + 4096u);
                    }
                    // Close nodes store the turn halved and far nodes store it quartered. Adding
                    // the sign bit (or 3 for quarters) before the shift makes the stored low 16
                    // bits round toward zero: d = -5 stores -2 when halved and -1 when quartered,
                    // and d = 400 stores 200 or 100.
                    if (c.S0 != 0u) {
                        c.V0 = c.V1 << 16;
                    }
                    else {
                        c.V0 = c.V1 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if ((int)c.V0 < 0) {
                            c.V1 = c.V0 >> 2;
                            c.V0 = unchecked(c.V0 + 3u);
                            c.V1 = c.V0 >> 2;
                        }
                        else {
                            c.V1 = c.V0 >> 2;
                        }
                        goto L_801CCC90;
                    }
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = c.V1 >> 1;
                    L_801CCC90:
                    mem.WriteU16(c.S2 + 134u, (ushort)c.V1);
                }
                c.V0 = mem.ReadU16(c.S2 + 134u);
                // The new heading is the old heading plus the stored turn step at +134.
                c.S0 = unchecked(c.S5 + c.V0);
                c.V0 = c.S3 & 255u;
                if (c.V0 != 0u) {
                    c.S5 = c.S0;
                }
                else {
                    c.S5 = c.S0;
                    // Far nodes get jitter: Random_lib's low two bits pick an offset of 384, 128,
                    // -128 or -384 (384 minus 0, 256, 512 or 768).
                    c.RA = 2149371056u;
                    Random_lib(c, m);
                    c.V1 = unchecked(c.S0 + 384u);
                    c.V0 = c.V0 & 3u;
                    c.V0 = c.V0 << 8;
                    c.S5 = unchecked(c.V1 - c.V0);
                }
                // The heading is masked to 0 to 4095 before it is used as an angle.
                c.S0 = c.S5 & 4095u;
                c.S3 = mem.ReadU32(c.S1 + 0u);
                // When the current node has no successor, the whole chain has been laid out; step
                // 2 is stored and control leaves through the epilogue.
                if (c.S3 == 0u) {
                    c.S5 = c.S0;
                }
                else {
                    c.S5 = c.S0;
                    goto L_801CCCE0;
                }
                c.V0 = 2u;
                L_801CCCD4:
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_801CCEA8;
                L_801CCCE0:
                c.V0 = mem.ReadU32(c.S1 + 32u);
                mem.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 44u);
                c.A0 = c.S0;
                mem.WriteU32(c.S3 + 20u, c.V0);
                // Saves the heading and advances +128 to the next node, so the next call continues
                // from there.
                mem.WriteU16(c.S2 + 132u, (ushort)c.S5);
                mem.WriteU32(c.S2 + 128u, c.S3);
                c.RA = 2149371140u;
                SoTN_main.rcos(c, m);
                // The cosine is scaled by 12 (3V0 then *4) and shifted right by 12, so the new
                // third pair sits 12 units along the heading; if rcos returns 4096, x moves by
                // exactly 12.
                c.V1 = c.V0 << 1;
                c.V1 = unchecked(c.V1 + c.V0);
                c.V1 = c.V1 << 2;
                c.S4 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149371164u;
                SoTN_main.rsin(c, m);
                // The fourth pair is offset perpendicular to the heading (angle minus 1024),
                // scaled by 16 >> 12. Both sine terms are subtracted from y.
                c.S0 = unchecked(c.S0 - 1024u);
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V1 = mem.ReadU16(c.S3 + 8u);
                c.A0 = c.S0;
                c.V1 = unchecked(c.V1 + c.S4);
                mem.WriteU16(c.S3 + 32u, (ushort)c.V1);
                c.V1 = c.V0 << 1;
                c.V1 = unchecked(c.V1 + c.V0);
                c.V1 = c.V1 << 2;
                c.V0 = mem.ReadU16(c.S3 + 10u);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = unchecked(c.V0 - c.V1);
                mem.WriteU16(c.S3 + 34u, (ushort)c.V0);
                c.RA = 2149371224u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.S4 = (uint)((int)c.V0 >> 12);
                c.A0 = c.S0;
                c.RA = 2149371240u;
                SoTN_main.rsin(c, m);
                c.A0 = 55u;
                c.V1 = mem.ReadU16(c.S3 + 32u);
                c.V0 = c.V0 << 4;
                c.V1 = unchecked(c.V1 + c.S4);
                mem.WriteU16(c.S3 + 44u, (ushort)c.V1);
                c.V1 = mem.ReadU16(c.S3 + 34u);
                c.V0 = (uint)((int)c.V0 >> 12);
                // Writes 55 into the next node's +50, where the init loop wrote 8.
                mem.WriteU16(c.S3 + 50u, (ushort)c.A0);
                c.V1 = unchecked(c.V1 - c.V0);
                mem.WriteU16(c.S3 + 46u, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S2 + 136u);
                c.V0 = unchecked(c.V0 - 1u);
                mem.WriteU16(c.S2 + 136u, (ushort)c.V0);
                goto L_801CCE88;
                L_801CCDA4:
                c.S1 = mem.ReadU32(c.S2 + 124u);
                if (c.S1 == 0u) {
                    c.V0 = 8u;
                }
                else {
                    c.V0 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.S1 = mem.ReadU32(c.S1 + 0u);
                    } while (c.S1 != 0u);
                }
                // Takes position from the target entity at +156 and writes byte 1 to the target's
                // +137.
                c.V1 = mem.ReadU32(c.S2 + 156u);
                c.A0 = (uint)(short)mem.ReadU16(c.V1 + 6u);
                c.S4 = (uint)(short)mem.ReadU16(c.V1 + 2u);
                c.V0 = 1u;
                mem.WriteU8(c.V1 + 137u, (byte)c.V0);
                c.V0 = 10u;
                mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                c.V0 = 384u;
                mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.S2 + 108u, (byte)c.V0);
                c.V0 = 112u;
                mem.WriteU8(c.S2 + 24u, (byte)c.V0);
                c.V0 = 33115u;
                mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                c.V0 = 78u;
                mem.WriteU16(c.S2 + 90u, (ushort)c.V0);
                c.V0 = 4294934532u;
                mem.WriteU16(c.S2 + 84u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.S2 + 86u, (ushort)0);
                mem.WriteU16(c.S2 + 80u, (ushort)0);
                mem.WriteU16(c.S2 + 82u, (ushort)0);
                // Moves to step 3 and places this entity 24 units below the target's y, at the
                // target's x.
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.V0 = unchecked(c.A0 + 24u);
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 2u, (ushort)c.S4);
                goto L_801CCE88;
                L_801CCE3C:
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 + 10956u);
                c.A1 = c.S2;
                c.RA = 2149371468u;
                // AnimateEntity_lib runs with a fixed table address and this entity. A zero result
                // moves the entity to step 4; otherwise the step stays the same.
                AnimateEntity_lib(c, m);
                if (c.V0 != 0u) {
                    c.V0 = 4u;
                    goto L_801CCE88;
                }
                c.V0 = 4u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L_801CCE88;
                L_801CCE5C:
                c.V0 = mem.ReadU8(c.S2 + 108u);
                c.V0 = unchecked(c.V0 + 248u);
                mem.WriteU8(c.S2 + 108u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S2 + 4u);
                c.V1 = mem.ReadU8(c.S2 + 108u);
                c.V0 = unchecked(c.V0 - 16384u);
                if (c.V1 != 0u) {
                    mem.WriteU32(c.S2 + 4u, c.V0);
                }
                else {
                    mem.WriteU32(c.S2 + 4u, c.V0);
                    c.A0 = c.S2;
                    c.RA = 2149371528u;
                    DestroyEntity_lib(c, m);
                }
            }
            L_801CCE88:
            c.V1 = mem.ReadU32(c.S2 + 156u);
            c.V1 = mem.ReadU16(c.V1 + 38u);
            c.V0 = 51u;
            if (c.V1 == c.V0) {
                goto L_801CCEA8;
            }
            L_801CCE9C:
            c.A0 = c.S2;
            c.RA = 2149371560u;
            DestroyEntity_lib(c, m);
            L_801CCEA8:
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = unchecked(c.SP + 48u);
            // JALR_TAIL_CALL: jr $ra
            return;
            L_801CD434:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 2240u);
            c.RA = 2149372996u;
            InitializeEntity_lib(c, m);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 2149056512u;
                c.V0 = unchecked(c.V0 + 10992u);
                mem.WriteU32(c.S2 + 76u, c.V0);
            }
            else {
                c.V0 = 2149056512u;
                c.V0 = unchecked(c.V0 + 11064u);
                mem.WriteU32(c.S2 + 76u, c.V0);
            }
            c.A0 = 1u;
            c.V0 = 2147745792u;
            // Calls the same function pointer as the first init block, but with A0 = 1 and A1 = 1.
            // A result of -1 is stored at +100 and the entity is destroyed through L_801CD8C0.
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149373064u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S2 + 100u, c.V0);
                goto L_801CD8C0;
            }
            mem.WriteU32(c.S2 + 100u, c.V0);
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.A0 = mem.ReadU16(c.S2 + 2u);
            c.V0 = 3u;
            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 256u;
            mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = unchecked(c.V1 + 28652u);
            // A1 is the record for the index in +100 (base + 52*index); its x/y pair at +8/+10
            // takes this entity's position, and it becomes the centre for the orbit below.
            c.A1 = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52u, c.V0);
            mem.WriteU16(c.A1 + 8u, (ushort)c.A0);
            c.V0 = mem.ReadU16(c.S2 + 6u);
            c.V1 = 10u;
            mem.WriteU16(c.A1 + 50u, (ushort)c.V1);
            mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            // A zero +48 gives radii 14336/8192 in +132/+136 and speed 8 in +146 with limit 8 in
            // +148. Otherwise the values are 16384/6144, speed -10 and limit 10, with V1 still
            // holding 10 for +148.
            if (c.V0 != 0u) {
                c.V0 = 16384u;
            }
            else {
                c.V0 = 16384u;
                c.V0 = 14336u;
                mem.WriteU32(c.S2 + 132u, c.V0);
                c.V0 = 8192u;
                mem.WriteU32(c.S2 + 136u, c.V0);
                c.V0 = 8u;
                mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 148u, (ushort)c.V0);
                goto L_801CD540;
            }
            mem.WriteU32(c.S2 + 132u, c.V0);
            c.V0 = 6144u;
            mem.WriteU32(c.S2 + 136u, c.V0);
            c.V0 = 4294967286u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 148u, (ushort)c.V1);
            L_801CD540:
            c.V0 = mem.ReadU16(c.S2 + 48u);
            // With bit 4 of +48 set, the horizontal radius is zeroed, +60 and +86 are cleared, the
            // step becomes 32 and bit 13 is set in the flags at +52.
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) {
                c.V1 = 32u;
                goto L_801CD8D4;
            }
            c.V1 = 32u;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            mem.WriteU32(c.S2 + 132u, 0u);
            mem.WriteU16(c.S2 + 60u, (ushort)0);
            mem.WriteU16(c.S2 + 86u, (ushort)0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
            c.V0 = c.V0 | 8192u;
            mem.WriteU32(c.S2 + 52u, c.V0);
            goto L_801CD8D4;
            L_801CD578:
            c.A0 = 0u;
            c.RA = 2149373312u;
            // Calls func_us_801BB8DC with A0 = 0, then joins the shared tail with A0 = 0.
            func_us_801BB8DC(c, m);
            c.A0 = 0u;
            goto L_801CD8D8;
            L_801CD588:
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.A0 = mem.ReadU16(c.S2 + 146u);
            c.V1 = mem.ReadU16(c.S2 + 126u);
            c.V0 = unchecked(c.V0 + c.A0);
            c.V1 = unchecked(c.V1 + 64u);
            mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 126u, (ushort)c.V1);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29844u);
            // When bit 7 of the halfword at a fixed address is set, the step advances by one, +128
            // is cleared and the speed doubles.
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
                mem.WriteU16(c.S2 + 128u, (ushort)0);
                c.V0 = unchecked(c.V0 + 1u);
                c.V1 = c.V1 << 1;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
            }
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
            if ((int)c.A1 < 0) {
                c.V0 = c.A1;
                c.V0 = unchecked(0u - c.V0);
            }
            else {
                c.V0 = c.A1;
            }
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // While |speed| exceeds the limit at +148, the speed moves one unit toward zero per
            // call; for example, a doubled speed of 16 with limit 8 decays over 8 calls.
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0u) {
                c.A0 = c.A1;
            }
            else {
                c.A0 = c.A1;
                if ((int)c.A1 > 0) {
                    c.V0 = unchecked(c.A0 - 1u);
                    mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
                }
                else {
                    c.V0 = unchecked(c.A0 + 1u);
                    mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
                }
            }
            goto L_801CD8D4;
            L_801CD61C:
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.V1 = mem.ReadU16(c.S2 + 146u);
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 126u);
            c.V1 = mem.ReadU16(c.S2 + 128u);
            c.V0 = unchecked(c.V0 + 64u);
            mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
            // The phase at +128 is read before it changes. Below 4096 it rises by 32 per call and
            // both radii grow by rsin(phase) >> 4; from 4096 on it rises by 64 and both radii
            // shrink by rsin(phase) >> 5.
            c.V0 = (uint)((int)c.S0 < 4096 ? 1 : 0);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.V0 = unchecked(c.V1 + 32u);
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.RA = 2149373528u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V1 = mem.ReadU32(c.S2 + 132u);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.S2 + 132u, c.V0);
                c.RA = 2149373552u;
                SoTN_main.rsin(c, m);
                c.V1 = mem.ReadU32(c.S2 + 136u);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = unchecked(c.V0 + c.V1);
                mem.WriteU32(c.S2 + 136u, c.V0);
                goto L_801CD6B8;
            }
            c.V0 = unchecked(c.V1 + 64u);
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.RA = 2149373584u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S2 + 132u);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = unchecked(c.V1 - c.V0);
            mem.WriteU32(c.S2 + 132u, c.V1);
            c.RA = 2149373608u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(c.S2 + 136u);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.V1 = unchecked(c.V1 - c.V0);
            mem.WriteU32(c.S2 + 136u, c.V1);
            L_801CD6B8:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            // When the phase is exactly 8192, the step goes back by one and the speed is halved,
            // rounded toward zero through the added sign bit.
            c.V0 = 8192u;
            if (c.V1 != c.V0) {
                c.A0 = 0u;
                goto L_801CD8D8;
            }
            c.A0 = 0u;
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = mem.ReadU16(c.S2 + 146u);
            c.V0 = unchecked(c.V0 - 1u);
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 >> 31;
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            goto L_801CD8D8;
            L_801CD6F4:
            c.S0 = mem.ReadU16(c.S2 + 144u);
            c.S0 = c.S0 & 2047u;
            c.A0 = c.S0;
            c.RA = 2149373704u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = unchecked(c.V0 + 256u);
            mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
            c.RA = 2149373724u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.A0 = 256u;
            c.A0 = unchecked(c.A0 - c.V0);
            c.V1 = mem.ReadU16(c.S2 + 144u);
            c.V0 = 4096u;
            mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
            c.V1 = unchecked(c.V1 + 128u);
            mem.WriteU16(c.S2 + 144u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            // The phase rises by 128 per call, so starting from 0 it reaches 4096 after 32 calls.
            // Then both halfwords reset to 256, the step is set to the value held at +46, and the
            // speed becomes minus twice its old value.
            if (c.V1 != c.V0) {
                c.A0 = 0u;
                goto L_801CD8D8;
            }
            c.A0 = 0u;
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            c.A0 = 256u;
            mem.WriteU16(c.S2 + 28u, (ushort)c.A0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.A0);
            c.V1 = unchecked(0u - c.V1);
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
            goto L_801CD8D4;
            L_801CD774:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 130u);
            c.V0 = 32u;
            // The sound with id 1650 plays once, on the call where the counter at +130 equals 32.
            if (c.V1 == c.V0) {
                c.A0 = 1650u;
                c.RA = 2149373836u;
                PlaySfxPositional_lib(c, m);
            }
            c.S0 = mem.ReadU16(c.S2 + 144u);
            c.S0 = c.S0 & 2047u;
            c.A0 = c.S0;
            c.RA = 2149373856u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            // Same pulse as the previous step, but centred on +150 instead of 256. +150 shrinks by
            // one per call and is clamped to 96.
            c.V1 = mem.ReadU16(c.S2 + 150u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V1 = unchecked(c.V1 + c.V0);
            mem.WriteU16(c.S2 + 28u, (ushort)c.V1);
            c.RA = 2149373880u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.V1 = mem.ReadU16(c.S2 + 150u);
            c.A0 = mem.ReadU32(c.S2 + 12u);
            c.V1 = unchecked(c.V1 - c.V0);
            mem.WriteU16(c.S2 + 26u, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S2 + 4u);
            c.V0 = mem.ReadU16(c.S2 + 144u);
            // The word at +12 is added to +4 and then grows by 1024, so the motion on +4 speeds up
            // on each call.
            c.V1 = unchecked(c.V1 + c.A0);
            mem.WriteU32(c.S2 + 4u, c.V1);
            c.V1 = mem.ReadU32(c.S2 + 12u);
            c.V0 = unchecked(c.V0 + 128u);
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 150u);
            c.V1 = unchecked(c.V1 + 1024u);
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0u) {
                mem.WriteU32(c.S2 + 12u, c.V1);
            }
            else {
                mem.WriteU32(c.S2 + 12u, c.V1);
                c.V0 = 96u;
                mem.WriteU16(c.S2 + 150u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 130u);
            c.V0 = c.V0 & 1u;
            // On calls where +130 is even, the function pointer at a fixed address is called with
            // 224 and 256. A nonzero result is treated as a new entity: it is cleared, given +38 =
            // 2 and +36 two above this entity's +36, and placed at this entity's position offset
            // by (rand & 31) - 16, which is -16 to 15 on each axis.
            if (c.V0 != 0u) {
                c.A0 = 224u;
            }
            else {
                c.A0 = 224u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14388u);
                c.A1 = 256u;
                c.RA = 2149374012u;
                Dispatcher.Call(c, m, c.V0);
                c.S0 = c.V0;
                if (c.S0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 2149374032u;
                    DestroyEntity_lib(c, m);
                    c.V0 = 2u;
                    mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 = mem.ReadU32(c.V0 + 1740u);
                    mem.WriteU16(c.S0 + 48u, (ushort)0);
                    mem.WriteU32(c.S0 + 40u, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 36u);
                    c.V0 = unchecked(c.V0 + 2u);
                    mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.RA = 2149374076u;
                    SoTN_main.rand(c, m);
                    c.V1 = mem.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = unchecked(c.V1 - 16u);
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                    c.RA = 2149374100u;
                    SoTN_main.rand(c, m);
                    c.A0 = 16u;
                    c.V1 = mem.ReadU16(c.S2 + 6u);
                    c.V0 = c.V0 & 31u;
                    mem.WriteU8(c.S0 + 24u, (byte)c.A0);
                    c.V1 = unchecked(c.V1 + c.V0);
                    c.V1 = unchecked(c.V1 - 16u);
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 6u);
            // Once y as a signed value reaches 257, the entity is destroyed and the exit skips the
            // position update below.
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = 0u;
                goto L_801CD8D8;
            }
            c.A0 = 0u;
            L_801CD8C0:
            c.A0 = c.S2;
            c.RA = 2149374156u;
            DestroyEntity_lib(c, m);
            goto L_801CD9D0;
            L_801CD8D4:
            c.A0 = 0u;
            L_801CD8D8:
            c.V0 = 2147745792u;
            // Calls the function pointer at another fixed address with A0 (0 on the paths that set
            // it) and A1 = 0.
            c.V0 = mem.ReadU32(c.V0 - 14396u);
            c.A1 = 0u;
            c.RA = 2149374188u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 130u);
            c.V0 = unchecked(c.V0 + 1u);
            mem.WriteU16(c.S2 + 130u, (ushort)c.V0);
            // The frame counter at +130 increments, and on every eighth value func_us_801CCED0 is
            // called with 1 if +48 is nonzero and 0 otherwise.
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u) {
                    c.A0 = 1u;
                }
                else {
                    c.A0 = 1u;
                    c.A0 = 0u;
                }
                c.RA = 2149374244u;
                func_us_801CCED0(c, m);
            }
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 4u;
            // Outside step 4, the position is recomputed from the orbit: x gets
            // (rcos(+124)*radius132 >> 8) << 4. For example, a cosine of 4096 with radius 16384
            // gives 4194304, which is 64 after the >> 16.
            if (c.V1 != c.V0) {
                c.S0 = (uint)(short)mem.ReadU16(c.S2 + 124u);
                c.A0 = c.S0;
                c.RA = 2149374272u;
                SoTN_main.rcos(c, m);
                c.V1 = mem.ReadU32(c.S2 + 132u);
                long _mult_result18 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(_mult_result18);
                c.HI = (uint)((_mult_result18) >> 32);
                c.A0 = c.S0;
                c.S1 = c.LO;
                c.S1 = (uint)((int)c.S1 >> 8);
                c.S1 = c.S1 << 4;
                c.RA = 2149374304u;
                SoTN_main.rsin(c, m);
                c.V1 = mem.ReadU32(c.S2 + 136u);
                long _mult_result19 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(_mult_result19);
                c.HI = (uint)((_mult_result19) >> 32);
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 126u);
                c.S0 = c.LO;
                c.S0 = (uint)((int)c.S0 >> 8);
                // The y offset is the negated sine term on radius +136, minus rsin(+126) << 5 as a
                // bobbing term, then shifted down by 16 and added to the centre record's y.
                c.S0 = unchecked(0u - c.S0);
                c.S0 = c.S0 << 4;
                c.RA = 2149374340u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 5;
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.S0 = unchecked(c.S0 - c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = c.V0 << 2;
                // The centre record is found again from the index in +100 with the same 52-byte
                // stride used at init.
                c.V1 = 2148007936u;
                c.V1 = unchecked(c.V1 + 28652u);
                c.A1 = unchecked(c.V0 + c.V1);
                c.V0 = mem.ReadU16(c.A1 + 8u);
                c.S1 = (uint)((int)c.S1 >> 16);
                c.V0 = unchecked(c.V0 + c.S1);
                mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 10u);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.V0 = unchecked(c.V0 + c.S0);
                mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            }
            L_801CD9D0:
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S2 = mem.ReadU32(c.SP + 40u);
            c.S1 = mem.ReadU32(c.SP + 36u);
            c.S0 = mem.ReadU32(c.SP + 32u);
            c.SP = unchecked(c.SP + 48u);
            // JALR_TAIL_CALL: jr $ra
            return;
            L_801CDC3C:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 2252u);
            c.RA = 2149375052u;
            InitializeEntity_lib(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) {
                c.V0 = 9u;
            }
            else {
                c.V0 = 9u;
                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                goto L_801CDE64;
            }
            c.V0 = 1u;
            mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            goto L_801CDE64;
            L_801CDC70:
            c.A0 = 2149056512u;
            c.A0 = unchecked(c.A0 + 11136u);
            c.RA = 2149375104u;
            // Bit 0 of UnkCollisionFunc3_lib's result moves the record to step 2 through
            // SetStep_lib.
            UnkCollisionFunc3_lib(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                goto L_801CDE64;
            }
            c.A0 = 2u;
            c.RA = 2149375124u;
            SetStep_lib(c, m);
            goto L_801CDE64;
            L_801CDC9C:
            c.RA = 2149375140u;
            GetDistanceToPlayerX_lib(c, m);
            // A distance result under 80 from GetDistanceToPlayerX_lib moves the record to step 3.
            c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L_801CDE64;
            }
            c.A0 = 3u;
            c.RA = 2149375160u;
            SetStep_lib(c, m);
            goto L_801CDE64;
            L_801CDCC0:
            c.V0 = mem.ReadU16(c.S1 + 48u);
            // The animation table is chosen by +48: the word at base+11228 + 4*(+48). When the
            // animation returns 0, the countdown +128 is set to 64 and the step becomes 4.
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.A0 = mem.ReadU32(c.At + 11228u);
            c.A1 = c.S1;
            c.RA = 2149375200u;
            AnimateEntity_lib(c, m);
            if (c.V0 != 0u) {
                c.V0 = 64u;
                goto L_801CDE64;
            }
            c.V0 = 64u;
            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.A0 = 4u;
            c.RA = 2149375220u;
            SetStep_lib(c, m);
            goto L_801CDE64;
            L_801CDCFC:
            c.V0 = mem.ReadU16(c.S1 + 46u);
            // Substep +46 starts at 0. With +48 zero it advances at once. Otherwise +128 counts
            // down, and on reaching zero in its low 16 bits a child of type 59 is created at
            // S1+188, the routine at a fixed address is called, and its low bit is saved at +208.
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S1 + 128u);
                    c.V0 = unchecked(c.V0 - 1u);
                    mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u) {
                        c.A0 = 59u;
                    }
                    else {
                        c.A0 = 59u;
                        c.A1 = c.S1;
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        c.A2 = c.S1 + 188u;
                        c.V0 = unchecked(c.V0 + 1u);
                        mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        c.RA = 2149375312u;
                        CreateEntityFromEntity_lib(c, m);
                        c.RA = 2149375320u;
                        Dispatcher.Call(c, m, 2149329316u);
                        c.V0 = c.V0 & 1u;
                        mem.WriteU16(c.S1 + 208u, (ushort)c.V0);
                        c.V0 = 158u;
                        mem.WriteU16(c.S1 + 58u, (ushort)c.V0);
                        c.V0 = 1u;
                        mem.WriteU8(c.S1 + 134u, (byte)c.V0);
                    }
                }
                else {
                    c.V0 = mem.ReadU16(c.S1 + 46u);
                    c.V0 = unchecked(c.V0 + 1u);
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            // The looping animation uses the table word one entry (four bytes) past the one the
            // previous step read, at base+11236 + 4*(+48).
            c.A0 = mem.ReadU32(c.At + 11236u);
            c.A1 = c.S1;
            c.RA = 2149375396u;
            AnimateEntity_lib(c, m);
            goto L_801CDE64;
            L_801CDDAC:
            c.V0 = mem.ReadU16(c.S1 + 46u);
            // On the first call (substep 0), byte +108 is set to 128, +60 is cleared, bit 8 is set
            // in +240 and bit 3 in byte +25, then the substep advances so this setup is not
            // repeated.
            if (c.V0 != 0u) {
                c.V0 = 128u;
            }
            else {
                c.V0 = 128u;
                c.A0 = mem.ReadU16(c.S1 + 46u);
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S1 + 240u);
                c.V1 = mem.ReadU8(c.S1 + 25u);
                mem.WriteU16(c.S1 + 60u, (ushort)0);
                c.A0 = unchecked(c.A0 + 1u);
                c.V0 = c.V0 | 256u;
                c.V1 = c.V1 | 8u;
                mem.WriteU32(c.S1 + 240u, c.V0);
                mem.WriteU8(c.S1 + 25u, (byte)c.V1);
                mem.WriteU16(c.S1 + 46u, (ushort)c.A0);
            }
            c.V0 = mem.ReadU8(c.S1 + 108u);
            // Byte +108 counts down by one per call, so the record lasts 128 calls. When it hits
            // zero, an entity is allocated from the given range, a type-2 child is placed 12 above
            // it, sound 1681 is sent through a function pointer, and the record is destroyed.
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.A0 = 2148007936u;
                c.A0 = unchecked(c.A0 - 10152u);
                c.A1 = unchecked(c.A0 + 6016u);
                c.RA = 2149375508u;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                }
                else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149375532u;
                    CreateEntityFromEntity_lib(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.V1 = 2u;
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = unchecked(c.V0 - 12u);
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1681u;
                c.RA = 2149375572u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149375580u;
                DestroyEntity_lib(c, m);
                goto L_801CDEBC;
            }
            L_801CDE64:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.V0);
            c.V0 = mem.ReadU8(c.At + 11288u);
            c.V1 = 2149056512u;
            c.V1 = unchecked(c.V1 + 11244u);
            c.V0 = c.V0 << 2;
            c.V1 = unchecked(c.V0 + c.V1);
            c.V0 = mem.ReadU8(c.V1 + 0u);
            c.V1 = unchecked(c.V1 + 1u);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 0u);
            c.V1 = unchecked(c.V1 + 1u);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 0u);
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 1u);
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            L_801CDEBC:
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            Dispatcher.Call(c, m, 2149375696u);
        }
    }
}
