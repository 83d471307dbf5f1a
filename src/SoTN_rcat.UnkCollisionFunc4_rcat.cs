/*
 * Entity routines that share one CPU register context and memory. Each method takes its arguments
 * in A0–A2, saves the S registers it uses and RA in its own stack frame, restores them before
 * returning, and reaches other routines either directly or through Dispatcher.Call on an address
 * read from memory. UnkCollisionFunc4 calls MoveEntity, probes collision on one of four sides
 * chosen by the low two bits of A0 for the entity named by a global pointer slot, rewrites that
 * entity's words at offsets 8 and 12, and returns a packed byte in V0. EntityIntenseExplosion and
 * InitializeUnkEntity set up their entity when its field at offset 44 is zero and otherwise step
 * it until they destroy it. MakeEntityFromId fills a destination entity from a source entity and a
 * per-id table, and MakeExplosions spawns up to six entities that share one random pair of
 * parameters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat {
    /// <summary>
    /// Works on the entity whose address is read from the global slot at 2147942400 − 15432. Each
    /// case shifts one 16-bit probe coordinate by 3, calls the collision routine whose address is
    /// stored in the word at S3, and on a hit probes a second time 4 units back after adding a
    /// per-side adjustment from the result buffer. V0 returns a byte summing the new case (0–3), 64
    /// or 128 for the outcome, 4/8/12 and 16/32 from result flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_rcat(CpuContext c, IMemory m) {
        // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
        // InvalidCastException here.
        PSMemory memory = (PSMemory)m;
        // The 88-byte frame holds the collision result buffer from SP+16 (fields read at +16, +36,
        // +40, +44 and +48) and the saved S0–S5 and RA from SP+56 to SP+80.
        c.SP -= 88;
        memory.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        // RA has to be spilled before the first call because every call below overwrites it; it is
        // reloaded from SP+80 at the exit.
        memory.WriteU32(c.SP + 80, c.RA);
        memory.WriteU32(c.SP + 76, c.S5);
        memory.WriteU32(c.SP + 72, c.S4);
        memory.WriteU32(c.SP + 68, c.S3);
        memory.WriteU32(c.SP + 64, c.S2);
        memory.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x801BBAD8;
        MoveEntity_rcat(c, m); // MoveEntity
        // S2, S4 and S5 collect parts of the return byte and S1 holds the hit flags; all start at
        // zero so that a miss adds nothing through the flag tests.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Only the low two bits select the case: 0 and 1 probe the field at offset 6 shifted by +3
        // or −3, while 2 and 3 probe the field at offset 2 shifted by +3 or −3.
        c.S0 &= 3;
        c.V1 = c.S0 & 255;
        c.V0 = 1;
        // Case 1 runs the block after this if/else; cases 0, 2 and 3 jump to their labels.
        if (c.V1 == c.V0) {
            c.S1 = 0;
        } else {
            c.S1 = 0;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.A2 = c.SP + 16;
                    goto l0;
                }
                c.A2 = c.SP + 16;
                c.V0 = c.S1 & 32768;
                goto l12;
            }
            c.V0 = 2;
            if (c.V1 == c.V0) {
                c.V0 = 3;
                goto l5;
            }
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.A2 = c.SP + 16;
                goto l6;
            }
            c.A2 = c.SP + 16;
            c.V0 = c.S1 & 32768;
            goto l12;
            // Case 0. The shifted coordinate is written back to offset 6, so the +3 stays in the
            // entity, and both coordinates are sign-extended from 16 bits for the call (0xFFFE
            // becomes −2).
            l0:
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            // S3 keeps the address of the word that holds the collision routine's address, so each
            // probe in this call reads that word again.
            c.S3 = 2147745792;
            c.S3 -= 14404;
            c.A1 = memory.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
            c.A1 += 3;
            memory.WriteU16(c.V0 + 6, (ushort)c.A1);
            c.A1 <<= 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801BBB68;
            // The routine gets x in A0, y in A1, the buffer SP+16 in A2 and 0 in A3, and reports
            // through the buffer; a zero first word means no hit.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            if (c.V0 == 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.V0 = 2147942400;
                c.V0 = memory.ReadU32(c.V0 - 15432);
                // On a hit, S1 keeps the low 16 flag bits for the tests at l12, and the adjustment
                // at SP+40 is added to the stored coordinate before a second probe 4 units back; a
                // field of 100 after the shift with an adjustment of −2 becomes 98 and is probed
                // at 94.
                c.S1 = memory.ReadU16(c.SP + 16);
                c.V1 = memory.ReadU16(c.SP + 40);
                c.A1 = memory.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
                c.A1 += c.V1;
                memory.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 -= 4;
                c.A1 <<= 16;
                c.V0 = memory.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801BBBB4;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32(c.SP + 16);
                // Only bit 2 of the second result counts here; without it offsets 8 and 12 stay
                // unchanged, S2 stays 0 and S0 keeps case 0.
                c.V0 &= 2;
                if (c.V0 == 0) {
                    c.V0 = c.S1 & 32768;
                    goto l12;
                }
                c.V0 = c.S1 & 32768;
                c.V1 = 2147942400;
                c.V1 = memory.ReadU32(c.V1 - 15432);
                // The word at offset 8 is cleared and offset 12 receives −|value| whatever its
                // sign: 0x8000 gives −0x8000 with S0 = 2 through l4, and −0x8000 is negated,
                // reread at l3 and gives −0x8000 with S0 = 3.
                c.V0 = memory.ReadU32(c.V1 + 8);
                if ((int)c.V0 <= 0) {
                    c.S2 = 64;
                } else {
                    c.S2 = 64;
                    c.S0 = 2;
                    goto l4;
                }
                c.S0 = 3;
                c.V0 = 0 - c.V0;
                memory.WriteU32(c.V1 + 8, c.V0);
                goto l3;
            }
            // Case 0 miss: the word at offset 8 is subtracted from the word at offset 0 and S2
            // becomes 128; through l1 offset 12 then receives |value|, with S0 = 3 for a positive
            // value and 2 otherwise.
            c.A0 = 2147942400;
            c.A0 = memory.ReadU32(c.A0 - 15432);
            c.S2 = 128;
            c.V0 = memory.ReadU32(c.A0);
            c.V1 = memory.ReadU32(c.A0 + 8);
            c.A1 = memory.ReadU32(c.A0 + 8);
            c.V0 -= c.V1;
            if ((int)c.A1 <= 0) {
                memory.WriteU32(c.A0, c.V0);
            } else {
                memory.WriteU32(c.A0, c.V0);
                c.S0 = 3;
                goto l1;
            }
            c.S0 = 2;
            c.V0 = 0 - c.A1;
            memory.WriteU32(c.A0 + 8, c.V0);
            goto l1;
        }
        // Case 1 mirrors case 0 with a −3 shift, the adjustment from SP+48 and a second probe 4
        // units forward; the hit path leaves offset 12 = +|value| and the miss path at l2 leaves
        // −|value|, the opposite signs of case 0.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A1 = memory.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
        c.A1 -= 3;
        memory.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 <<= 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BBC74;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto l2;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.S1 = memory.ReadU16(c.SP + 16);
        c.V1 = memory.ReadU16(c.SP + 48);
        c.A1 = memory.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)memory.ReadU16(c.V0 + 2);
        c.A1 += c.V1;
        memory.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 += 4;
        c.A1 <<= 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801BBCC0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 &= 2;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 32768;
            goto l12;
        }
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 8);
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 2;
            goto l1;
        }
        c.S0 = 3;
        c.V0 = 0 - c.V0;
        memory.WriteU32(c.V1 + 8, c.V0);
        // Shared tail: moves offset 8 into offset 12 and clears offset 8; each path reaching it
        // has already made the value non-negative.
        l1:
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.V1 = memory.ReadU32(c.V0 + 8);
        memory.WriteU32(c.V0 + 8, 0);
        memory.WriteU32(c.V0 + 12, c.V1);
        goto l11;
        l2:
        c.A0 = 2147942400;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = memory.ReadU32(c.A0);
        c.V1 = memory.ReadU32(c.A0 + 8);
        c.A1 = memory.ReadU32(c.A0 + 8);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            memory.WriteU32(c.A0, c.V0);
        } else {
            memory.WriteU32(c.A0, c.V0);
            c.S0 = 3;
            goto l3;
        }
        c.S0 = 2;
        c.V0 = 0 - c.A1;
        memory.WriteU32(c.A0 + 8, c.V0);
        // l3 rereads offset 8 and falls into l4, which clears it and stores its negation in offset
        // 12; jumps straight to l4 arrive with the value in V0 and the entity in V1.
        l3:
        c.V1 = 2147942400;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 8);
        l4:
        memory.WriteU32(c.V1 + 8, 0);
        c.V0 = 0 - c.V0;
        memory.WriteU32(c.V1 + 12, c.V0);
        goto l11;
        // Case 2 swaps the axes: the field at offset 2 is shifted by +3 and probed together with
        // the sign-extended field at offset 6, the adjustment comes from SP+36, and bit 0 of the
        // second result decides.
        l5:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A0 = memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
        c.A0 += 3;
        memory.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BBDB4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32(c.V0 - 15432);
            c.S1 = memory.ReadU16(c.SP + 16);
            c.V1 = memory.ReadU16(c.SP + 36);
            c.A0 = memory.ReadU16(c.V0 + 2);
            c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
            c.A0 += c.V1;
            memory.WriteU16(c.V0 + 2, (ushort)c.A0);
            c.A0 -= 4;
            c.A0 <<= 16;
            c.V0 = memory.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801BBE00;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32(c.SP + 16);
            c.V0 &= 1;
            if (c.V0 == 0) {
                c.V0 = c.S1 & 32768;
                goto l12;
            }
            c.V0 = c.S1 & 32768;
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32(c.V1 - 15432);
            // The word at offset 12 is cleared and offset 8 receives −|value| (S0 = 0 for a
            // positive value, 1 otherwise); the miss path below subtracts offset 12 from offset 4
            // and gives offset 8 = +|value|.
            c.V0 = memory.ReadU32(c.V1 + 12);
            if ((int)c.V0 <= 0) {
                c.S2 = 64;
            } else {
                c.S2 = 64;
                c.S0 = 0;
                goto l10;
            }
            c.S0 = 1;
            c.V0 = 0 - c.V0;
            memory.WriteU32(c.V1 + 12, c.V0);
            goto l9;
        }
        c.A0 = 2147942400;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = memory.ReadU32(c.A0 + 4);
        c.V1 = memory.ReadU32(c.A0 + 12);
        c.A1 = memory.ReadU32(c.A0 + 12);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            memory.WriteU32(c.A0 + 4, c.V0);
        } else {
            memory.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto l7;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        memory.WriteU32(c.A0 + 12, c.V0);
        goto l7;
        // Case 3 mirrors case 2 with a −3 shift, the adjustment from SP+44 and a second probe 4
        // units forward; its hit path gives offset 8 = +|value| and its miss path at l8 gives
        // −|value|.
        l6:
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A0 = memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
        c.A0 -= 3;
        memory.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BBEBC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        if (c.V0 == 0) {
            c.A2 = c.SP + 16;
            goto l8;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.S1 = memory.ReadU16(c.SP + 16);
        c.V1 = memory.ReadU16(c.SP + 44);
        c.A0 = memory.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.V0 + 6);
        c.A0 += c.V1;
        memory.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 += 4;
        c.A0 <<= 16;
        c.V0 = memory.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801BBF08;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0) {
            c.V0 = c.S1 & 32768;
            goto l12;
        }
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) {
            c.S2 = 64;
        } else {
            c.S2 = 64;
            c.S0 = 0;
            goto l7;
        }
        c.S0 = 1;
        c.V0 = 0 - c.V0;
        memory.WriteU32(c.V1 + 12, c.V0);
        // Moves offset 12 into offset 8 and clears offset 12, the swap for cases 2 and 3 that l1
        // performs for cases 0 and 1.
        l7:
        c.V0 = 2147942400;
        c.V0 = memory.ReadU32(c.V0 - 15432);
        c.V1 = memory.ReadU32(c.V0 + 12);
        memory.WriteU32(c.V0 + 12, 0);
        memory.WriteU32(c.V0 + 8, c.V1);
        goto l11;
        l8:
        c.A0 = 2147942400;
        c.A0 = memory.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = memory.ReadU32(c.A0 + 4);
        c.V1 = memory.ReadU32(c.A0 + 12);
        c.A1 = memory.ReadU32(c.A0 + 12);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) {
            memory.WriteU32(c.A0 + 4, c.V0);
        } else {
            memory.WriteU32(c.A0 + 4, c.V0);
            c.S0 = 1;
            goto l9;
        }
        c.S0 = 0;
        c.V0 = 0 - c.A1;
        memory.WriteU32(c.A0 + 12, c.V0);
        // The counterpart of l3/l4 for the other axis: offset 12 is cleared and its negation goes
        // to offset 8.
        l9:
        c.V1 = 2147942400;
        c.V1 = memory.ReadU32(c.V1 - 15432);
        c.V0 = memory.ReadU32(c.V1 + 12);
        l10:
        memory.WriteU32(c.V1 + 12, 0);
        c.V0 = 0 - c.V0;
        memory.WriteU32(c.V1 + 8, c.V0);
        // A miss arrives here with S1 still 0, so none of the flag tests below add anything.
        l11:
        c.V0 = c.S1 & 32768;
        // Each test maps one flag bit to a value, and later tests override earlier ones: 8192
        // beats 4096, which beats 32768, for S4, and 16384 beats 2048 for S5.
        l12:
        if (c.V0 == 0) {
            c.V0 = c.S1 & 4096;
        } else {
            c.V0 = c.S1 & 4096;
            c.S4 = 4;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 8192;
        } else {
            c.V0 = c.S1 & 8192;
            c.S4 = 8;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 2048;
        } else {
            c.V0 = c.S1 & 2048;
            c.S4 = 12;
        }
        if (c.V0 == 0) {
            c.V0 = c.S1 & 16384;
        } else {
            c.V0 = c.S1 & 16384;
            c.S5 = 32;
        }
        if (c.V0 == 0) {
            c.V0 = c.S0 + c.S2;
        } else {
            c.V0 = c.S0 + c.S2;
            c.S5 = 16;
        }
        // Example: case 0 with a hit, bit 2 set on the second probe, a positive word at offset 8
        // and flags 32768|16384 gives 2 + 64 + 4 + 16 = 86; a case 0 miss with a positive word
        // gives 3 + 128 = 131.
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255;
        // Restores RA and the S registers from the frame; V0 is left alone, so it carries the
        // result to the caller.
        c.RA = memory.ReadU32(c.SP + 80);
        c.S5 = memory.ReadU32(c.SP + 76);
        c.S4 = memory.ReadU32(c.SP + 72);
        c.S3 = memory.ReadU32(c.SP + 68);
        c.S2 = memory.ReadU32(c.SP + 64);
        c.S1 = memory.ReadU32(c.SP + 60);
        c.S0 = memory.ReadU32(c.SP + 56);
        c.SP += 88;
    }

    /// <summary>
    /// Works on the entity in A0. When its field at offset 44 is zero, it calls InitializeEntity
    /// with a table address and fills fixed fields; otherwise each call advances the counter at
    /// offset 82, subtracts 16384 from the word at offset 4, bumps offset 86 on even counts and
    /// destroys the entity once the counter reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_rcat(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 += 4036;
            c.RA = 0x801BC060;
            InitializeEntity_rcat(c, m); // InitializeEntity
            c.V0 = 33136;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            // Byte 48 goes to offset 24 on both paths; nonzero bits 4–7 of the parameter at offset
            // 48 then replace offset 22 with 33173 and offset 24 with 16.
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.V1 = 48;
            c.V0 &= 240;
            if (c.V0 == 0) {
                memory.WriteU8(c.S0 + 24, (byte)c.V1);
                goto l0;
            }
            memory.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = 33173;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 16;
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            l0:
            c.V0 = memory.ReadU16(c.S0 + 48);
            c.V0 &= 65280;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
                goto l1;
            }
            c.V0 = c.V0 >> 8;
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            l1:
            c.V0 = memory.ReadU16(c.S0 + 36);
            c.V0 += 8;
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto l2;
        }
        // The 16-bit counter is stored before its parity is tested, so the new count decides
        // whether offset 86 also goes up.
        c.V0 = memory.ReadU16(c.S0 + 82);
        c.V0 += 1;
        memory.WriteU16(c.S0 + 82, (ushort)c.V0);
        c.V0 = memory.ReadU32(c.S0 + 4);
        c.V1 = memory.ReadU16(c.S0 + 82);
        c.V0 -= 16384;
        c.V1 &= 1;
        if (c.V1 != 0) {
            memory.WriteU32(c.S0 + 4, c.V0);
            goto l3;
        }
        memory.WriteU32(c.S0 + 4, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 86);
        c.V0 += 1;
        memory.WriteU16(c.S0 + 86, (ushort)c.V0);
        l3:
        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 82);
        c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801BC11C;
            DestroyEntity_rcat(c, m); // DestroyEntity
        }
        l2:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Works on the entity in A0. When offset 44 is zero, it initialises from the same table as
    /// EntityIntenseExplosion, adds 16 to offset 36, takes offset 22 from offset 48 when that is
    /// nonzero or 33120 otherwise, and increments offset 44. Otherwise it calls MoveEntity and
    /// AnimateEntity and destroys the entity when AnimateEntity returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_rcat(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            c.A0 = 2149056512;
            c.A0 += 4036;
            c.RA = 0x801BC160;
            InitializeEntity_rcat(c, m); // InitializeEntity
            c.V0 = 240;
            memory.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416;
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            memory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 36);
            c.V1 = memory.ReadU16(c.S0 + 48);
            c.V0 += 16;
            if (c.V1 == 0) {
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                goto l0;
            }
            memory.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 48);
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            goto l1;
            l0:
            c.V0 = 33120;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            l1:
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 += 1;
            memory.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto l2;
        }
        // A0 still holds the entity from the argument, because nothing on this path changed it.
        c.RA = 0x801BC1C8;
        MoveEntity_rcat(c, m); // MoveEntity
        c.A0 = 2149056512;
        c.A0 += 7968;
        c.A1 = c.S0;
        c.RA = 0x801BC1D8;
        // AnimateEntity gets the table at base + 7968 in A0 and the entity in A1; its V0 is tested
        // right after the call.
        AnimateEntity_rcat(c, m); // AnimateEntity
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 0x801BC1E8;
            DestroyEntity_rcat(c, m); // DestroyEntity
        }
        l2:
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// A0 is the id, A1 the source entity and A2 the destination. The destination goes through
    /// DestroyEntity first, and the fields written afterwards land on top of whatever that leaves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_rcat(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP -= 32;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801BC224;
        DestroyEntity_rcat(c, m); // DestroyEntity
        memory.WriteU16(c.S1 + 38, (ushort)c.S0);
        // The id is masked to 16 bits and multiplied by 4 to index a table of 32-bit words at base
        // + 3792; id 5 reads the word at base + 3812, which is stored at offset 40.
        c.S0 &= 65535;
        c.S0 <<= 2;
        c.At = 2149056512;
        c.At += c.S0;
        c.V0 = memory.ReadU32(c.At + 3792);
        memory.WriteU32(c.S1 + 40, c.V0);
        // Copies the fields at offsets 2, 6, 90, 36 and 84 from source to destination and writes a
        // fixed flag word to offset 52.
        c.V0 = memory.ReadU16(c.S2 + 2);
        memory.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 6);
        memory.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 90);
        memory.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 36);
        c.V1 = 3439329280;
        memory.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S2 + 84);
        c.V1 |= 8192;
        memory.WriteU32(c.S1 + 52, c.V1);
        memory.WriteU16(c.S1 + 84, (ushort)c.V0);
        // When bit 15 of the source's offset 22 is clear, that value is copied as it is; when it
        // is set, the source's offset 106 is used instead.
        c.V1 = memory.ReadU16(c.S2 + 22);
        c.V0 = c.V1 & 32768;
        if (c.V0 == 0) {
            memory.WriteU16(c.S1 + 22, (ushort)c.V1);
            goto l0;
        }
        c.V0 = memory.ReadU16(c.S2 + 106);
        memory.WriteU16(c.S1 + 22, (ushort)c.V0);
        l0:
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Spawns up to six entities from the entity named by the global slot. Each pass calls
    /// AllocEntity with S2 and S2 + 6016; a zero result skips that pass, but the loop still runs
    /// six times.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void MakeExplosions_rcat(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP -= 48;
        memory.WriteU32(c.SP + 40, c.RA);
        memory.WriteU32(c.SP + 36, c.S5);
        memory.WriteU32(c.SP + 32, c.S4);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801BC2E8;
        Random_rcat(c, m); // Random
        // S4 is 0–3 and S3 is (r & 15) × 256 − 2048, from −2048 to 1792 in steps of 256 (r = 9
        // gives 256); both are drawn once, so every spawned entity gets the same pair.
        c.S4 = c.V0 & 3;
        c.RA = 0x801BC2F0;
        Random_rcat(c, m); // Random
        c.V0 &= 15;
        c.V0 <<= 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        c.S2 = 2148007936;
        c.S2 -= 10152;
        // S5 − S1 gives the byte at offset 133 a countdown, 6 on the first pass down to 1 on the
        // sixth.
        c.S5 = 6;
        c.A0 = c.S2;
        l2:
        Interrupts.Poll(c, m);
        c.A1 = c.S2 + 6016;
        c.RA = 0x801BC318;
        AllocEntity_rcat(c, m); // AllocEntity
        c.S0 = c.V0;
        // CreateEntityFromEntity gets 2 in A0, the global entity as source in A1 and the new
        // entity in A2; the three shared fields are then written to the new entity.
        if (c.S0 != 0) {
            c.A0 = 2;
            c.A1 = 2147942400;
            c.A1 = memory.ReadU32(c.A1 - 15432);
            c.A2 = c.S0;
            c.RA = 0x801BC334;
            CreateEntityFromEntity_rcat(c, m); // CreateEntityFromEntity
            c.V0 = c.S5 - c.S1;
            memory.WriteU8(c.S0 + 133, (byte)c.V0);
            memory.WriteU16(c.S0 + 128, (ushort)c.S3);
            memory.WriteU8(c.S0 + 132, (byte)c.S4);
            goto l0;
        }
        c.A0 = 2;
        l0:
        c.S1 += 1;
        // Signed test on the counter: the body runs for S1 = 0 through 5.
        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
        if (c.V0 == 0) {
            goto l1;
        }
        // A0 is overwritten by the calls, so it is reloaded with the search start before looping
        // back.
        c.A0 = c.S2;
        goto l2;
        l1:
        c.A0 = c.S2;
        c.RA = memory.ReadU32(c.SP + 40);
        c.S5 = memory.ReadU32(c.SP + 36);
        c.S4 = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 48;
    }
}
