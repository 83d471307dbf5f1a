/*
 * Animates a chain of linked nodes for a record at S1, and sets up and runs a second entity
 * through a handler. The first method finds the chain head in a table with 52-byte entries,
 * indexed by V1 and later by the word at S1+100. Each node's first word links to the next, and a
 * zero link ends the chain. It shifts the first nodes' coordinate fields and advances counters in
 * S1. It then sets up at most one node whose field 50 is 8 and steps every later node. The second
 * method runs a one-time setup that may destroy the entity, then calls a stored handler through
 * the dispatcher.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_wrp
{
    /// <summary>
    /// Expects V1 to hold a table index, A3 a starting pass count and S1 a record pointer. It
    /// builds no stack frame of its own, yet it ends by reloading RA and S0–S5 from SP+48..72 and
    /// releasing 80 bytes, so a frame of that layout must exist on entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018E810_wrp(CpuContext c, IMemory m) { PSMemory a = (PSMemory)m; 
        // Computes V1*52 with shifts and adds as ((V1*2+V1)*4+V1)*4; for V1 = 2 this gives
        // ((4+2)*4+2)*4 = 104.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 0x80080000;
        c.At += c.V0;
        // A2 becomes the first node of the chain stored at that table entry.
        c.A2 = a.ReadU32(c.At + 28652);
        // Repeats while A3 stays below 2 after its increment. With A3 = 0 on entry it visits two
        // nodes, taking the A3 == 0 branch for the first and the other branch for the second; with
        // A3 >= 2 the body still runs once.
        do
        {
                Interrupts.Poll(c, m);
                // For the first node, fields 22 and 46 move by -4 and +2, and fields 32 and 44
                // move 3 apart each; the other branch uses -2 and +4 and fields 8 and 20.
                if (c.A3 == 0)
                {
                    c.A0 = a.ReadU16(c.A2 + 22);
                    c.A1 = a.ReadU16(c.A2 + 46);
                    c.V0 = a.ReadU16(c.A2 + 32);
                    c.V1 = a.ReadU16(c.A2 + 44);
                    c.A0 -= 4;
                    c.A1 += 2;
                    c.V0 -= 3;
                    c.V1 += 3;
                    a.WriteU16(c.A2 + 32, (ushort)c.V0);
                    a.WriteU16(c.A2 + 44, (ushort)c.V1);
                }
                else
                {
                    c.A0 = a.ReadU16(c.A2 + 22);
                    c.A1 = a.ReadU16(c.A2 + 46);
                    c.V0 = a.ReadU16(c.A2 + 8);
                    c.V1 = a.ReadU16(c.A2 + 20);
                    c.A0 -= 2;
                    c.A1 += 4;
                    c.V0 -= 3;
                    c.V1 += 3;
                    a.WriteU16(c.A2 + 8, (ushort)c.V0);
                    a.WriteU16(c.A2 + 20, (ushort)c.V1);
                }

                // Both branches then mirror the results, so field 10 equals field 22 and field 34
                // equals field 46.
                a.WriteU16(c.A2 + 22, (ushort)c.A0);
                a.WriteU16(c.A2 + 10, (ushort)c.A0);
                a.WriteU16(c.A2 + 46, (ushort)c.A1);
                a.WriteU16(c.A2 + 34, (ushort)c.A1);
                // Follows the link in the node's first word.
                c.A2 = a.ReadU32(c.A2);
                c.A3++;
                c.V0 = ((int)(c.A3) < 2) ? 1u : 0;
        } while (c.V0 != 0);

        // S1+124 is a tick counter: each call adds one, and on the eighth tick it resets to 0 and
        // S1+44 rises by one, so S1+44 advances once every eight calls. The check uses the 16-bit
        // value, so a stored 0xFFFF wraps to 0 rather than matching.
        c.V0 = a.ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0++;
        a.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 &= 0xffff;
        if (c.V0 == c.V1)
        {
            c.V0 = a.ReadU16(c.S1 + 44);
            a.WriteU16(c.S1 + 124, (ushort)0);
            c.V0++;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
        }

        // Node setup happens only while S1+44 is 0 or 1, which is the first sixteen calls when the
        // counters start at zero.
        c.V0 = a.ReadU16(c.S1 + 44);
        c.V0 = (c.V0 < 2) ? 1u : 0;
        if (c.V0 != 0)
        {
            // Calls the routine at 0x8018D990 with S1 in A0 and a 16-bit global in A1; RA holds
            // the address the callee returns to.
            c.A1 = 0x80040000;
            c.A1 = a.ReadU16(c.A1 - 13928);
            c.A0 = c.S1;
            c.RA = 0x8018EBB4;
            Dispatcher.Call(c, m, 0x8018D990);
            c.V0 = a.ReadU32(c.S1 + 100);
            // Three link hops (A3 = 2, 1, 0) from the table entry for S1+100 land on the third
            // node. When that index equals V1, this skips the two nodes the first loop adjusted.
            c.A3 = 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V0 + c.V1;
            c.V1 = c.V1 << 2;
            c.V1 = c.V0 + c.V1;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 28652;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = a.ReadU32(c.A2);
                c.A3--;
            } while ((int)c.A3 >= 0);
            // S1+128 counts down between setups. After each attempt it is set to 4, the next four
            // calls lower it to 0, and the fifth call tries again.
            c.V0 = a.ReadU16(c.S1 + 128);
            if (c.V0 != 0)
            {
                c.A3 = 0;
                c.V0--;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            else
            {
                c.A3 = 0;
                c.V1 = 8;
                // Scans at most four nodes, starting from the third, for one whose field 50 equals
                // 8. Only the first match is set up before the loop breaks, so at most one node
                // changes per call.
                do
                {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU16(c.A2 + 50);
                        if (c.V0 == c.V1)
                        {
                            c.A3++;
                            Interrupts.Poll(c, m);
                            c.V0 = 26;
                            a.WriteU16(c.A2 + 26, (ushort)c.V0);
                            c.V0 = 0x1B1;
                            a.WriteU16(c.A2 + 14, (ushort)c.V0);
                            c.V0 = 16;
                            a.WriteU8(c.A2 + 48, (byte)c.V0);
                            a.WriteU8(c.A2 + 24, (byte)c.V0);
                            c.V0 = 80;
                            a.WriteU8(c.A2 + 25, (byte)c.V0);
                            a.WriteU8(c.A2 + 13, (byte)c.V0);
                            c.V0 = 96;
                            a.WriteU8(c.A2 + 36, (byte)0);
                            a.WriteU8(c.A2 + 12, (byte)0);
                            a.WriteU8(c.A2 + 49, (byte)c.V0);
                            a.WriteU8(c.A2 + 37, (byte)c.V0);
                            // The low three bits of S1+130 pick one of eight 16-bit offsets from
                            // each of two tables. S1+130 rises after every attempt, so successive
                            // setups cycle through the eight entries.
                            c.V1 = a.ReadU16(c.S1 + 130);
                            c.S0 = a.ReadU16(c.S1 + 2);
                            c.V1 &= 7;
                            c.V1 <<= 1;
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V0 = a.ReadU16(c.At + 4040);
                            // Fields 32/8 get the value at S1+2 plus the offset, minus 6, and
                            // fields 44/20 get it plus 6, spanning 12 units. Fields 22/10 and
                            // 46/34 repeat this with S1+6 and the second table.
                            c.V0 = c.S0 + c.V0;
                            c.A0 = c.V0 - 6;
                            c.V0 = c.V0 + 6;
                            a.WriteU16(c.A2 + 32, (ushort)c.A0);
                            a.WriteU16(c.A2 + 8, (ushort)c.A0);
                            a.WriteU16(c.A2 + 44, (ushort)c.V0);
                            a.WriteU16(c.A2 + 20, (ushort)c.V0);
                            c.S0 = a.ReadU16(c.S1 + 6);
                            c.At = 0x80180000;
                            c.At += c.V1;
                            c.V1 = a.ReadU16(c.At + 4056);
                            // Sets the twelve byte fields that the stepping loop later lowers to
                            // 0x80; byte 19, cleared below, counts those steps.
                            c.V0 = 0x80;
                            a.WriteU8(c.A2 + 40, (byte)c.V0);
                            a.WriteU8(c.A2 + 28, (byte)c.V0);
                            a.WriteU8(c.A2 + 16, (byte)c.V0);
                            a.WriteU8(c.A2 + 4, (byte)c.V0);
                            a.WriteU8(c.A2 + 41, (byte)c.V0);
                            a.WriteU8(c.A2 + 29, (byte)c.V0);
                            a.WriteU8(c.A2 + 17, (byte)c.V0);
                            a.WriteU8(c.A2 + 5, (byte)c.V0);
                            a.WriteU8(c.A2 + 42, (byte)c.V0);
                            a.WriteU8(c.A2 + 30, (byte)c.V0);
                            c.V1 = c.S0 + c.V1;
                            c.A0 = c.V1 - 6;
                            c.V1 = c.V1 + 6;
                            a.WriteU16(c.A2 + 22, (ushort)c.A0);
                            a.WriteU16(c.A2 + 10, (ushort)c.A0);
                            a.WriteU16(c.A2 + 46, (ushort)c.V1);
                            a.WriteU16(c.A2 + 34, (ushort)c.V1);
                            a.WriteU8(c.A2 + 18, (byte)c.V0);
                            a.WriteU8(c.A2 + 6, (byte)c.V0);
                            c.V0 = 0x7f;
                            a.WriteU16(c.A2 + 38, (ushort)c.V0);
                            c.V0 = 55;
                            a.WriteU8(c.A2 + 19, (byte)0);
                            // Field 50 becomes 55, which is not 8, so later searches skip the node
                            // and the stepping loop handles it in this same call.
                            a.WriteU16(c.A2 + 50, (ushort)c.V0);
                            break;
                        }

                        c.A3++;
                        c.A2 = a.ReadU32(c.A2);
                        c.V0 = ((int)c.A3 < 4) ? 1u : 0;
                } while (c.V0 != 0);

                // Runs whether or not a matching node was found.
                c.V0 = a.ReadU16(c.S1 + 130);
                c.V1 = 4;
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0++;
                a.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
        }

        // Walks again to the third node, then visits nodes until a zero link. Only that first node
        // is checked for zero before the loop body runs.
        c.V0 = a.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V0 + c.V1;
        c.V1 = c.V1 << 2;
        c.V1 = c.V0 + c.V1;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 28652;
        c.A2 = c.V1 + c.V0;
        do
        {
            Interrupts.Poll(c, m);
            c.A2 = a.ReadU32(c.A2);
            c.A3--;
        } while ((int)c.A3 >= 0);
        c.A3 = 8;
        if (c.A2 != 0)
        {
            do
            {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A2 + 50);
                    // Nodes whose field 50 equals 8 are left unchanged.
                    if (c.V0 != c.A3)
                    {
                        // When either low bit of byte 19 is set (three steps of every four),
                        // fields 22 and 46 drop by 1 while 10 and 34 keep the old values. On every
                        // fourth step, 46/34 drop by 2, 32 rises by 1 and 44 drops by 1, while 8
                        // and 20 keep the old values.
                        c.V0 = a.ReadU8(c.A2 + 19);
                        c.V0 &= 3;
                        if (c.V0 != 0)
                        {
                            c.V1 = a.ReadU16(c.A2 + 22);
                            c.A0 = a.ReadU16(c.A2 + 46);
                            c.V0 = c.V1 - 1;
                            a.WriteU16(c.A2 + 22, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            a.WriteU16(c.A2 + 10, (ushort)c.V1);
                            a.WriteU16(c.A2 + 46, (ushort)c.V0);
                            a.WriteU16(c.A2 + 34, (ushort)c.A0);
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.A2 + 46);
                            c.V1 = a.ReadU16(c.A2 + 32);
                            c.A0 = a.ReadU16(c.A2 + 44);
                            c.V0 = c.V0 - 2;
                            a.WriteU16(c.A2 + 46, (ushort)c.V0);
                            a.WriteU16(c.A2 + 34, (ushort)c.V0);
                            c.V0 = c.V1 + 1;
                            a.WriteU16(c.A2 + 32, (ushort)c.V0);
                            c.V0 = c.A0 - 1;
                            a.WriteU16(c.A2 + 8, (ushort)c.V1);
                            a.WriteU16(c.A2 + 44, (ushort)c.V0);
                            a.WriteU16(c.A2 + 20, (ushort)c.A0);
                        }

                        // Each step lowers the three byte groups by 6 and increments byte 19; once
                        // byte 19 reaches 17, field 50 is set back to 8. Starting from 0x80 (128),
                        // that leaves 128 - 17*6 = 26, so the bytes never wrap before field 50
                        // returns to 8.
                        c.V1 = a.ReadU8(c.A2 + 40);
                        c.A0 = a.ReadU8(c.A2 + 41);
                        c.V0 = a.ReadU8(c.A2 + 19);
                        c.V1 = c.V1 - 6;
                        c.V0 = c.V0 + 1;
                        a.WriteU8(c.A2 + 19, (byte)c.V0);
                        c.V0 = a.ReadU8(c.A2 + 42);
                        c.A1 = a.ReadU8(c.A2 + 19);
                        c.A0 = c.A0 - 6;
                        a.WriteU8(c.A2 + 40, (byte)c.V1);
                        a.WriteU8(c.A2 + 28, (byte)c.V1);
                        a.WriteU8(c.A2 + 16, (byte)c.V1);
                        a.WriteU8(c.A2 + 4, (byte)c.V1);
                        a.WriteU8(c.A2 + 41, (byte)c.A0);
                        a.WriteU8(c.A2 + 29, (byte)c.A0);
                        a.WriteU8(c.A2 + 17, (byte)c.A0);
                        a.WriteU8(c.A2 + 5, (byte)c.A0);
                        c.V0 = c.V0 - 6;
                        c.A1 = (c.A1 < 17) ? 1u : 0;
                        a.WriteU8(c.A2 + 42, (byte)c.V0);
                        a.WriteU8(c.A2 + 30, (byte)c.V0);
                        a.WriteU8(c.A2 + 18, (byte)c.V0);
                        a.WriteU8(c.A2 + 6, (byte)c.V0);
                        if (c.A1 == 0)
                            a.WriteU16(c.A2 + 50, (ushort)c.A3);
                    }

                    c.A2 = a.ReadU32(c.A2);
            } while (c.A2 != 0);
        }

        // Restores the registers from the frame the method expects on entry.
        c.RA = a.ReadU32(c.SP + 72);
        c.S5 = a.ReadU32(c.SP + 68);
        c.S4 = a.ReadU32(c.SP + 64);
        c.S3 = a.ReadU32(c.SP + 60);
        c.S2 = a.ReadU32(c.SP + 56);
        c.S1 = a.ReadU32(c.SP + 52);
        c.S0 = a.ReadU32(c.SP + 48);
        c.SP += 80;
        return;
    }

    /// <summary>
    /// Takes the entity pointer in A0, copies it to A2 and saves RA in its own 24-byte frame. Field
    /// 44 is a step: step 0 runs setup, and steps 1–4 may set a flag and move to step 5. Every path
    /// except destruction then calls the handler stored at offset 184, with the entity in A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_wrp(CpuContext c, IMemory m) { PSMemory a = (PSMemory)m; 
        c.SP -= 24;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0)
        {
                c.V0 = (c.V0 < 5) ? 1u : 0;
                // Field 180 indexes a bit array at 0x80040000-16660: the byte is index >> 3 and
                // the bit is index & 7.
                c.A0 = a.ReadU16(c.A2 + 180);
                if (c.V0 != 0)
                {
                        // When byte 72 is nonzero, the entity's bit is set and the step moves to
                        // 5, so this happens once. With byte 72 zero, nothing changes and the
                        // handler still runs.
                        c.V0 = a.ReadU8(c.A2 + 72);
                        if (c.V0 == 0)
                        {
                                c.A1 = c.A0 >> 3;
                        }
                        else
                        {
                            c.A1 = c.A0 >> 3;
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 0x80040000;
                            c.At += c.A1;
                            c.V1 = a.ReadU8(c.At - 16660);
                            c.V0 <<= (int)(c.A0 & 31);
                            c.V1 |= c.V0;
                            c.V0 = 5;
                            c.At = 0x80040000;
                            c.At += c.A1;
                            a.WriteU8(c.At - 16660, (byte)c.V1);
                            a.WriteU16(c.A2 + 44, (ushort)c.V0);
                        }
                }
        }
        else
        {
                c.V0 = (c.V0 < 5) ? 1u : 0;
                c.V0 = a.ReadU16(c.A2 + 48);
                // Setup stores field 48 + 280 in field 180 as the bit index. For field 48 = 3 that
                // is 283, which checks bit 3 of byte 35; masking matches the 16-bit stored value.
                c.A0 = c.V0 + 280;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180, (ushort)c.V0);
                c.V0 &= 0xffff;
                c.V0 >>= 3;
                c.At = 0x80040000;
                c.At += c.V0;
                c.V0 = a.ReadU8(c.At - 16660);
                c.V1 = c.A0 & 7;
                c.V0 >>= (int)(c.V1 & 31);
                c.V0 &= 1;
                c.A0 = c.A0 - 280;
                // If the bit is already set, the entity is destroyed and the method returns
                // without calling a handler or changing the step.
                if (c.V0 != 0)
                {
                    c.A0 = c.A2;
                    c.RA = 0x8018EDFC;
                    DestroyEntity_wrp(c, m);
                    c.RA = a.ReadU32(c.SP + 16);
                    c.SP += 24;
                    return;
                }

                // A0 is back to the old field 48, used to read a 16-bit entry from a table at
                // 0x80180000+1544.
                c.V0 = c.A0 & 0xffff;
                c.V0 <<= 1;
                c.At = 0x80180000;
                c.At += c.V0;
                c.A0 = a.ReadU16(c.At + 1544);
                c.V0 = (c.A0 < 128) ? 1u : 0;
                // Entries of 128 or more select the other handler and have 128 removed; for
                // example, entry 130 picks the first handler and stores 2.
                if (c.V0 == 0)
                {
                    c.V0 = 0x80190000;
                    c.V0 -= 9676;
                    a.WriteU32(c.A2 + 184, c.V0);
                    c.A0 -= 128;
                }
                else
                {
                    c.V0 = 0x80190000;
                    c.V0 -= 12256;
                    a.WriteU32(c.A2 + 184, c.V0);
                }

                // Field 48 is replaced by the adjusted entry plus 0x8000, truncated to 16 bits.
                c.V0 = 0x8000;
                c.V0 = c.A0 + c.V0;
                a.WriteU16(c.A2 + 48, (ushort)c.V0);
        }

        // The handler address chosen during setup is read back on every call, so later calls go
        // straight to it.
        c.V0 = a.ReadU32(c.A2 + 184);
        c.A0 = c.A2;
        c.RA = 0x8018EEB4;
        Dispatcher.Call(c, m, c.V0);

        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }
}
