/*
 * Advances several effect entities by one step per call. Arguments arrive in the CpuContext
 * registers A0–A3, results leave in V0, and callee-saved registers are spilled to a stack frame at
 * SP; entity fields are read and written through PSMemory. One routine walks a 16-node linked
 * list: it steers a heading toward a target angle by random turns, lays a new quad at the current
 * slot and fades the other nodes. Two others are small state machines keyed on the step halfword
 * at entity offset 0x2C. A recursive routine builds a random zigzag of points from a start angle
 * and a depth, and another permutes an array of words with random swaps. Randomness comes from
 * SoTN_main.rand, and headings use SoTN_main.rsin and rcos on a 4096-unit circle, with products
 * scaled back by shifting right 12 bits.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// Takes the list owner in S3. It expects SP to point at a 0x28-byte frame that already
        /// holds S0–S4 and RA at 0x10–0x24, because it pops that frame on exit without building it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80170224(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            // The halfword at 0x8E acts as an active flag: when it is zero the whole list is
            // skipped. The loop clears it and sets it again if any node ends the pass visible.
            c.V0 = (uint)(short)psx.ReadU16(c.S3 + 0x8E);
            if (c.V0 == 0)
            {
                c.S4 = 0;
            }
            else
            {
                c.S4 = 0;
                // S2 walks a singly linked list starting at the word at 0x88; the first word of
                // each node is its next pointer.
                c.S2 = psx.ReadU32(c.S3 + 0x88);
                psx.WriteU16(c.S3 + 0x8E, 0);
                // S4 is the node index, and every path through the body adds exactly one to it.
                // The loop therefore always visits 16 nodes, and the list must hold at least that
                // many.
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    bool hide = false;
                    bool placed = false;
                    c.V0 = (uint)(short)psx.ReadU16(c.S3 + 0x8C);
                    // Only the node whose index equals the slot counter at 0x8C is rebuilt this
                    // pass; every other node fades.
                    if (c.S4 == c.V0)
                    {
                        // Adding 31 and masking to 16 bits turns the signed check -31 <= x <= 287
                        // into one unsigned compare. For example, x = 0xFFE1 (-31) gives 0, which
                        // passes, while x = 288 gives 319, which fails.
                        c.V0 = psx.ReadU16(c.S3 + 0x90);
                        c.V0 = c.V0 + 31;
                        c.V0 = c.V0 & 0xFFFF;
                        c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            hide = true;
                        }
                        else
                        {
                            // The same window applies to y at 0x92; a head outside either range
                            // hides the slot node instead of drawing it.
                            c.V0 = psx.ReadU16(c.S3 + 0x92);
                            c.V0 = c.V0 + 31;
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V1 = 0x80;
                                hide = true;
                            }
                            else
                            {
                                // Placing a node resets its level byte at 0x04 to 0x80 and clears
                                // bit 3 of the halfword at 0x32, the bit that the hide path sets.
                                c.V1 = 0x80;
                                c.V0 = psx.ReadU16(c.S2 + 0x32);
                                psx.WriteU8(c.S2 + 0x04, (byte)c.V1);
                                c.V0 = c.V0 & 0xFFF7;
                                psx.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                                // Slots 0, 4, 8 and 12 take a large turn of rand mod 512 plus 512
                                // (512..1023 units); the other slots turn by rand mod 128 plus 128
                                // (128..255).
                                c.V0 = c.S4 & 3;
                                if (c.V0 == 0)
                                {
                                    c.RA = 0x801702A8;
                                    SoTN_main.rand(c, m);
                                    c.V1 = c.V0;
                                    // For negative values the code adds 511 before shifting, so
                                    // the quotient truncates toward zero as C signed modulo does.
                                    // For example, rand 1300 gives 1300 - 1024 = 276, so the step
                                    // is 788.
                                    if ((int)c.V1 >= 0)
                                    {
                                        c.V0 = (uint)((int)c.V0 >> 9);
                                    }
                                    else
                                    {
                                        c.V0 = (uint)((int)c.V0 >> 9);
                                        c.V0 = c.V1 + 511;
                                        c.V0 = (uint)((int)c.V0 >> 9);
                                    }
                                    c.V0 = c.V0 << 9;
                                    c.V0 = c.V1 - c.V0;
                                    c.A1 = c.V0 + 512;
                                }
                                else
                                {
                                    c.RA = 0x801702D4;
                                    SoTN_main.rand(c, m);
                                    c.V1 = c.V0;
                                    if ((int)c.V1 >= 0)
                                    {
                                        c.V0 = (uint)((int)c.V0 >> 7);
                                    }
                                    else
                                    {
                                        c.V0 = (uint)((int)c.V0 >> 7);
                                        c.V0 = c.V1 + 127;
                                        c.V0 = (uint)((int)c.V0 >> 7);
                                    }
                                    c.V0 = c.V0 << 7;
                                    c.V0 = c.V1 - c.V0;
                                    c.A1 = c.V0 + 128;
                                }
                                // V1 is the current heading at 0x86 minus the target heading at
                                // 0x94.
                                c.V1 = (uint)(short)psx.ReadU16(c.S3 + 0x86);
                                c.V0 = (uint)(short)psx.ReadU16(c.S3 + 0x94);
                                c.V1 = c.V1 - c.V0;
                                if ((int)c.V1 >= 0)
                                {
                                    c.V0 = c.V1;
                                }
                                else
                                {
                                    c.V0 = c.V1;
                                    c.V0 = 0 - c.V0;
                                }
                                // When the gap exceeds 2048 (half a turn), it is wrapped by 4096
                                // so that its sign gives the shorter way round. For example,
                                // heading 100 and target 3000 give -2900, which wraps to 1196.
                                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    if ((int)c.V1 < 0)
                                    {
                                        c.V1 = c.V1 + 4096;
                                    }
                                    else
                                    {
                                        c.V1 = c.V1 - 4096;
                                    }
                                }
                                // A positive gap negates the step so the heading moves toward the
                                // target. In the example above, the heading steps down from 100,
                                // wrapping through 0 to 4095 on its way to 3000. A zero gap keeps
                                // the positive step.
                                if ((int)c.V1 > 0)
                                {
                                    c.S4 = c.S4 + 1;
                                    c.A1 = 0 - c.A1;
                                }
                                else
                                {
                                    c.S4 = c.S4 + 1;
                                }
                                // The 12-bit mask keeps the new heading in 0..4095.
                                c.A0 = psx.ReadU16(c.S3 + 0x86);
                                c.A0 = c.A0 + c.A1;
                                c.A0 = c.A0 & 0xFFF;
                                psx.WriteU16(c.S3 + 0x86, (ushort)c.A0);
                                c.RA = 0x80170354;
                                // rsin takes the masked heading left in A0; rcos gets the same
                                // value re-read from 0x86.
                                SoTN_main.rsin(c, m);
                                c.A0 = (uint)(short)psx.ReadU16(c.S3 + 0x86);
                                c.S0 = c.V0;
                                c.RA = 0x80170360;
                                SoTN_main.rcos(c, m);
                                c.T2 = c.V0;
                                c.A0 = c.S3;
                                // Let s and c be the sine and cosine. The corners written below
                                // are head + 8·(s,-c), that point + 16·(c,s), head - 8·(s,-c), and
                                // that point + 16·(c,s): a 16 by 16 quad that starts at the head
                                // and points along the heading. At heading 0 (s = 0, c = 4096) the
                                // corners are (x,y-8), (x+16,y-8), (x,y+8) and (x+16,y+8).
                                c.A3 = c.S0 << 3;
                                c.V1 = (uint)((int)c.A3 >> 12);
                                c.T0 = c.T2 << 3;
                                c.A1 = 0 - c.T0;
                                c.A2 = 0 - c.A3;
                                c.T2 = c.T2 << 4;
                                c.T1 = c.S0 << 4;
                                c.A3 = c.T2 - c.A3;
                                c.V0 = psx.ReadU16(c.S3 + 0x90);
                                c.A3 = (uint)((int)c.A3 >> 12);
                                c.V0 = c.V0 + c.V1;
                                c.V1 = (uint)((int)c.A1 >> 12);
                                c.A1 = c.T1 + c.A1;
                                // Corners are stored as x,y halfword pairs at node offsets 0x08,
                                // 0x14, 0x20 and 0x2C, 12 bytes apart. The shifts are interleaved
                                // with the stores, but each value is shifted before it is used.
                                psx.WriteU16(c.S2 + 0x08, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x92);
                                c.A1 = (uint)((int)c.A1 >> 12);
                                c.V0 = c.V0 + c.V1;
                                psx.WriteU16(c.S2 + 0x0A, (ushort)c.V0);
                                c.V0 = c.T2 - c.A2;
                                c.V0 = (uint)((int)c.V0 >> 12);
                                c.A2 = (uint)((int)c.A2 >> 12);
                                c.V1 = psx.ReadU16(c.S3 + 0x90);
                                c.T2 = (uint)((int)c.T2 >> 12);
                                c.V1 = c.V1 + c.V0;
                                psx.WriteU16(c.S2 + 0x14, (ushort)c.V1);
                                c.V1 = (uint)((int)c.T0 >> 12);
                                c.V0 = psx.ReadU16(c.S3 + 0x92);
                                c.T0 = c.T1 + c.T0;
                                c.V0 = c.V0 + c.A1;
                                psx.WriteU16(c.S2 + 0x16, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x90);
                                c.T0 = (uint)((int)c.T0 >> 12);
                                c.V0 = c.V0 + c.A2;
                                psx.WriteU16(c.S2 + 0x20, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x92);
                                c.T1 = (uint)((int)c.T1 >> 12);
                                c.V0 = c.V0 + c.V1;
                                psx.WriteU16(c.S2 + 0x22, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x90);
                                c.A1 = 0x0049;
                                c.V0 = c.V0 + c.A3;
                                psx.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
                                c.V1 = psx.ReadU16(c.S3 + 0x92);
                                c.V0 = 0x80;
                                psx.WriteU8(c.S2 + 0x04, (byte)c.V0);
                                c.V1 = c.V1 + c.T0;
                                psx.WriteU16(c.S2 + 0x2E, (ushort)c.V1);
                                c.V0 = psx.ReadU16(c.S3 + 0x90);
                                // S0 and S1 keep the owner's position halfwords at 0x02 and 0x06.
                                // These are overwritten with the head only for the spawn call and
                                // restored right after it.
                                c.S0 = (uint)(short)psx.ReadU16(c.S3 + 0x02);
                                c.V0 = c.V0 + c.T2;
                                // The head then advances 16 units along the heading, so the next
                                // slot's quad starts where this one ends.
                                psx.WriteU16(c.S3 + 0x90, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x92);
                                c.S1 = (uint)(short)psx.ReadU16(c.S3 + 0x06);
                                c.V0 = c.V0 + c.T1;
                                psx.WriteU16(c.S3 + 0x92, (ushort)c.V0);
                                c.V0 = psx.ReadU16(c.S3 + 0x90);
                                c.V1 = psx.ReadU16(c.S3 + 0x92);
                                c.A2 = 0;
                                psx.WriteU16(c.S3 + 0x02, (ushort)c.V0);
                                psx.WriteU16(c.S3 + 0x06, (ushort)c.V1);
                                c.RA = 0x8017045C;
                                // Spawns from the owner (A0 = S3) with A1 = 0x49 and A2 = 0, so
                                // the new entity starts at the advanced head.
                                RicCreateEntFactoryFromEntity(c, m);
                                psx.WriteU16(c.S3 + 0x02, (ushort)c.S0);
                                psx.WriteU16(c.S3 + 0x06, (ushort)c.S1);
                                // placed skips the shared S4 increment below, since this path has
                                // already counted the node.
                                placed = true;
                            }
                        }
                    }
                    else
                    {
                        // Non-slot nodes lose 8 from their level byte each pass, wrapping in 8
                        // bits. Starting from 0x80, it takes 13 passes to fall below 32 (to 0x18),
                        // at which point the node is hidden.
                        c.V0 = psx.ReadU8(c.S2 + 0x04);
                        c.V0 = c.V0 + 0xF8;
                        psx.WriteU8(c.S2 + 0x04, (byte)c.V0);
                        c.V0 = psx.ReadU8(c.S2 + 0x04);
                        c.V0 = (uint)(c.V0 < 32 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            hide = true;
                        }
                    }
                    // Bit 3 of 0x32 marks a node as hidden. Only the placement path clears it, so
                    // a faded node stays hidden while its level keeps dropping.
                    if (hide)
                    {
                        c.V0 = psx.ReadU16(c.S2 + 0x32);
                        c.V0 = c.V0 | 0x8;
                        psx.WriteU16(c.S2 + 0x32, (ushort)c.V0);
                    }
                    if (!placed)
                    {
                        c.S4 = c.S4 + 1;
                    }
                    // The level byte is copied into the three bytes at 0x04–0x06 and into the
                    // matching triples at 0x10, 0x1C and 0x28. That is one triple per corner, at
                    // the same 12-byte stride as the coordinates.
                    c.V1 = psx.ReadU16(c.S2 + 0x32);
                    c.V0 = psx.ReadU8(c.S2 + 0x04);
                    // V1 becomes 1 when bit 3 of 0x32 is clear, meaning the node is visible. It is
                    // ORed into 0x8E so the list stays active while any node shows.
                    c.V1 = c.V1 >> 3;
                    c.V1 = c.V1 ^ 1;
                    psx.WriteU8(c.S2 + 0x2A, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x1E, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x12, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x06, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x29, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x1D, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x11, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x05, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x28, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x1C, (byte)c.V0);
                    psx.WriteU8(c.S2 + 0x10, (byte)c.V0);
                    c.V0 = (uint)(short)psx.ReadU16(c.S3 + 0x8E);
                    c.V1 = c.V1 & 0x1;
                    c.V0 = c.V0 | c.V1;
                    psx.WriteU16(c.S3 + 0x8E, (ushort)c.V0);
                    // The loop test is taken before S2 moves on, so the 16th node's next pointer
                    // is read but never visited.
                    c.V0 = (uint)((int)c.S4 < 16 ? 1 : 0);
                    c.S2 = psx.ReadU32(c.S2);
                } while (c.V0 != 0);
                // After the pass, the slot counter moves on by one and wraps from 16 back to 0, so
                // each call rebuilds the next node in a 16-slot ring.
                c.V0 = psx.ReadU16(c.S3 + 0x8C);
                c.V0 = c.V0 + 0x1;
                psx.WriteU16(c.S3 + 0x8C, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0)
                {
                    psx.WriteU16(c.S3 + 0x8C, (ushort)0);
                }
            }
            // Pops the caller-built 0x28-byte frame, restoring RA and S0–S4.
            c.RA = psx.ReadU32(c.SP + 0x24);
            c.S4 = psx.ReadU32(c.SP + 0x20);
            c.S3 = psx.ReadU32(c.SP + 0x1C);
            c.S2 = psx.ReadU32(c.SP + 0x18);
            c.S1 = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Restores RA and S0–S4 from offsets 0x10–0x24 and pops a 0x28-byte frame, the same exit
        /// sequence as the end of func_80170224. It must run with SP at such a frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80170524(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            c.RA = psx.ReadU32(c.SP + 0x24);
            c.S4 = psx.ReadU32(c.SP + 0x20);
            c.S3 = psx.ReadU32(c.SP + 0x1C);
            c.S2 = psx.ReadU32(c.SP + 0x18);
            c.S1 = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }

        /// <summary>
        /// Per-frame update for the entity in A0, driven by the step halfword at 0x2C. Step 0
        /// initialises, and step 1 counts frames at 0x7C and destroys the entity once that counter
        /// reaches 5; any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityStopwatchCrashLightning(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            // Saves S0 and RA in a 0x18-byte frame; S0 holds the entity across the calls.
            c.SP = c.SP - 0x18;
            psx.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            psx.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = psx.ReadU16(c.S0 + 0x2C);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
                c.A0 = c.S0;
                // Step 0 writes 0x4000000 to the word at 0x34 and 0x1E to 0xB0 before
                // RicSetSubweaponParams runs on the entity, then sets bytes 0x46 and 0x47 to 8.
                c.V0 = 0x4000000;
                psx.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x1E;
                psx.WriteU16(c.S0 + 0xB0, (ushort)c.V0);
                c.RA = 0x80170590;
                RicSetSubweaponParams(c, m);
                // 0x2C is read after the call, so the step advances from whatever value the call
                // leaves there.
                c.V0 = psx.ReadU16(c.S0 + 0x2C);
                c.V1 = 0x8;
                psx.WriteU8(c.S0 + 0x46, (byte)c.V1);
                psx.WriteU8(c.S0 + 0x47, (byte)c.V1);
                c.V0 = c.V0 + 0x1;
                psx.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    // The counter at 0x7C is compared as a signed 16-bit value; starting from 0,
                    // the entity is destroyed on the fifth step-1 frame.
                    c.V0 = psx.ReadU16(c.S0 + 0x7C);
                    c.V0 = c.V0 + 0x1;
                    psx.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801705D8;
                        DestroyEntity_ric(c, m);
                    }
                }
            }
            c.RA = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Per-frame state machine for the entity in A0, keyed on the step at 0x2C. Steps 0..8 pick
        /// a handler address from a word table indexed by step, and steps of 9 or more do nothing.
        /// Four addresses are handled inline: one initialises and falls into a spawn, one spawns,
        /// one waits 16 frames and one destroys. Any other table entry is passed to the runtime
        /// dispatcher.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityCrashStopwatch(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            c.SP = c.SP - 0x18;
            psx.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            psx.WriteU32(c.SP + 0x14, c.RA);
            c.V1 = psx.ReadU16(c.S0 + 0x2C);
            // The unsigned compare sends any step of 9 or more straight to the exit with nothing
            // changed.
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x80150000;
                c.At = c.At + c.V0;
                // The table entry is the word at 0x80150000 + 0x6BC8 + step·4; for example, step 2
                // reads offset 0x6BD0.
                c.V0 = psx.ReadU32(c.At + 0x6BC8);
                uint target = c.V0;
                if (target != 0x80170628 && target != 0x80170640 && target != 0x8017066C && target != 0x801706A4)
                {
                    // Other entries run through the dispatcher, and this method then returns at
                    // once without the register restore below.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
                if (target == 0x801706A4)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801706AC;
                    DestroyEntity_ric(c, m);
                }
                else
                {
                    bool advance = true;
                    if (target == 0x80170628)
                    {
                        // The init target writes 0x4000000 to 0x34, clears the spawn counter at
                        // 0x7E and bumps the step. It then continues into the spawn path, which
                        // bumps the step again, so step s ends this call at s + 2.
                        c.V1 = psx.ReadU16(c.S0 + 0x2C);
                        c.V0 = 0x4000000;
                        psx.WriteU32(c.S0 + 0x34, c.V0);
                        psx.WriteU16(c.S0 + 0x7E, (ushort)0);
                        c.V1 = c.V1 + 0x1;
                        psx.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    }
                    if (target != 0x8017066C)
                    {
                        c.A0 = c.S0;
                        // The spawn counter at 0x7E is incremented and passed in the high half of
                        // A1, with 0x3F in the low half; a counter that becomes 2 gives A1 =
                        // 0x0002003F. The wait counter at 0x7C is cleared after the spawn.
                        c.A1 = psx.ReadU16(c.S0 + 0x7E);
                        c.A2 = 0;
                        c.A1 = c.A1 + 0x1;
                        psx.WriteU16(c.S0 + 0x7E, (ushort)c.A1);
                        c.A1 = c.A1 << 16;
                        c.A1 = c.A1 | 0x3F;
                        c.RA = 0x80170660;
                        RicCreateEntFactoryFromEntity(c, m);
                        // The step is re-read after the spawn call, so advancing uses its current
                        // value.
                        c.V0 = psx.ReadU16(c.S0 + 0x2C);
                        psx.WriteU16(c.S0 + 0x7C, (ushort)0);
                    }
                    else
                    {
                        // The wait target holds the step until the signed counter at 0x7C,
                        // incremented each frame, reaches 16. Since the spawn path clears that
                        // counter, the wait lasts 16 frames.
                        c.V0 = psx.ReadU16(c.S0 + 0x7C);
                        c.V0 = c.V0 + 0x1;
                        psx.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            advance = false;
                        }
                        else
                        {
                            c.V0 = psx.ReadU16(c.S0 + 0x2C);
                        }
                    }
                    if (advance)
                    {
                        c.V0 = c.V0 + 0x1;
                        psx.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                    }
                }
            }
            c.RA = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Recursively lays out a random zigzag and returns in V0 the sign-extended angle chosen at
        /// the deepest level. A0 points at halfwords 0x00–0x06, with a previous x,y pair at
        /// 0x00/0x04 and a current pair at 0x02/0x06. A1 is a base angle, A2 a depth, and A3 points
        /// at a halfword that receives each segment's random length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetAguneaLightningAngle(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            // Builds a 0x30-byte frame saving S0–S6 and RA. The arguments are kept in S1 (point
            // block), S0 (angle), S2 (depth) and S4 (length pointer).
            c.SP = c.SP - 0x30;
            psx.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            psx.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            psx.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A2;
            psx.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = c.A3;
            psx.WriteU32(c.SP + 0x2C, c.RA);
            psx.WriteU32(c.SP + 0x28, c.S6);
            psx.WriteU32(c.SP + 0x24, c.S5);
            psx.WriteU32(c.SP + 0x1C, c.S3);
            c.RA = 0x801706F8;
            SoTN_main.rand(c, m);
            c.V1 = c.V0;
            c.S6 = c.S2;
            // S3 = A1 - 128 + rand mod 256, using truncating modulo, so a non-negative rand gives
            // an angle within -128..+127 of A1. For example, A1 = 1024 and rand = 300 give 896 +
            // 44 = 940.
            if ((int)c.V1 >= 0)
            {
                c.A1 = c.S0 - 0x80;
            }
            else
            {
                c.A1 = c.S0 - 0x80;
                c.V0 = c.V1 + 255;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.V0 << 8;
            c.V0 = c.V1 - c.V0;
            c.S3 = c.A1 + c.V0;
            c.RA = 0x80170720;
            SoTN_main.rand(c, m);
            // Multiplying by 0x2AAAAAAB and shifting the high word right by 3 divides by 48, and
            // the sign correction makes it truncate. The length is rand - 48·q + 16, so 16..63 for
            // a non-negative rand; rand 100 gives q = 2 and length 20.
            c.V1 = 0x2AAA0000;
            c.V1 = c.V1 | 0xAAAB;
            var product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)(product);
            c.HI = (uint)(product >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.S5 = c.S2 << 16;
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 + 16;
            psx.WriteU16(c.S4, (ushort)c.V0);
            c.V0 = psx.ReadU16(c.S1 + 0x02);
            c.V1 = psx.ReadU16(c.S1 + 0x06);
            c.S2 = (uint)((int)c.S5 >> 16);
            // The current point at 0x02/0x06 is copied to 0x00/0x04 before it moves, so after a
            // move the block holds the start and end of the newest segment.
            psx.WriteU16(c.S1, (ushort)c.V0);
            // Depth 0 (the low 16 bits of A2, signed) ends the recursion: no point moves, and S3
            // is returned.
            if (c.S2 == 0)
            {
                psx.WriteU16(c.S1 + 0x04, (ushort)c.V1);
                c.V0 = c.S3 << 16;
            }
            else
            {
                psx.WriteU16(c.S1 + 0x04, (ushort)c.V1);
                c.S0 = c.S3 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x80170780;
                // The end point moves by length·cos and length·sin of S3, each product shifted
                // right 12. At angle 0 with length 20 it moves 20 along x and 0 along y.
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)psx.ReadU16(c.S4);
                var cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(cosProduct);
                c.HI = (uint)(cosProduct >> 32);
                c.A0 = c.S0;
                c.V1 = psx.ReadU16(c.S1 + 0x02);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                psx.WriteU16(c.S1 + 0x02, (ushort)c.V1);
                c.RA = 0x801707A8;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)psx.ReadU16(c.S4);
                var sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)(sinProduct);
                c.HI = (uint)(sinProduct >> 32);
                c.V1 = psx.ReadU16(c.S1 + 0x06);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                // The low bit of the original depth picks the side. Even depths recurse with angle
                // S3 + 0x140 and depth (d - 1)/2; odd depths use S3 - 0x140 and d/2, both
                // truncating. Depth 5 recurses with 2, and 2 recurses with 0, which stops.
                c.V0 = c.S6 & 0x1;
                if (c.V0 == 0)
                {
                    psx.WriteU16(c.S1 + 0x06, (ushort)c.V1);
                    c.RA = 0x80170804;
                    SoTN_main.rand(c, m);
                    c.RA = 0x8017080C;
                    SoTN_main.rand(c, m);
                    c.A0 = c.S1;
                    c.A1 = c.S3 + 0x140;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    // Adding the sign bit before the shift makes the halving truncate toward zero
                    // for negative values.
                    c.A2 = c.S2 - 0x1;
                    c.V0 = c.A2 >> 31;
                    c.A2 = c.A2 + c.V0;
                    c.A2 = c.A2 << 15;
                    c.A2 = (uint)((int)c.A2 >> 16);
                    // A3 passes the same length slot down, so after the return it holds the
                    // deepest segment's length.
                    c.A3 = c.S4;
                    c.RA = 0x80170838;
                    GetAguneaLightningAngle(c, m);
                    c.V0 = c.V0 << 16;
                }
                else
                {
                    psx.WriteU16(c.S1 + 0x06, (ushort)c.V1);
                    c.A0 = c.S1;
                    c.A1 = c.S3 - 0x140;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.S5 >> 31;
                    c.A2 = c.S2 + c.A2;
                    c.A2 = (uint)((int)c.A2 >> 1);
                    c.A3 = c.S4;
                    c.RA = 0x801707C4;
                    GetAguneaLightningAngle(c, m);
                    c.V0 = c.V0 << 16;
                }
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.RA = psx.ReadU32(c.SP + 0x2C);
            c.S6 = psx.ReadU32(c.SP + 0x28);
            c.S5 = psx.ReadU32(c.SP + 0x24);
            c.S4 = psx.ReadU32(c.SP + 0x20);
            c.S3 = psx.ReadU32(c.SP + 0x1C);
            c.S2 = psx.ReadU32(c.SP + 0x18);
            c.S1 = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x30;
        }

        /// <summary>
        /// Randomly permutes the n words at A1, with n in A0. For positions n-1 down to 1, it swaps
        /// the word there with the word at index rand mod n; with n of 1 or less nothing changes.
        /// For n = 4 it makes three swaps, at positions 3, 2 and 1, and position 0 only moves when
        /// picked as the other side of a swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AguneaShuffleParams(CpuContext c, IMemory m)
        {
            var psx = (PSMemory)m;
            c.SP = c.SP - 0x28;
            psx.WriteU32(c.SP + 0x18, c.S2);
            c.S2 = c.A0;
            psx.WriteU32(c.SP + 0x1C, c.S3);
            c.S3 = c.A1;
            psx.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.S2 - 0x1;
            psx.WriteU32(c.SP + 0x20, c.RA);
            if ((int)c.S1 <= 0)
            {
                psx.WriteU32(c.SP + 0x10, c.S0);
            }
            else
            {
                psx.WriteU32(c.SP + 0x10, c.S0);
                c.V0 = c.S1 << 2;
                // S0 starts at the address of the last word (A1 + 4·(n-1)) and steps back one word
                // per pass.
                c.S0 = c.V0 + c.S3;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S1 = c.S1 - 0x1;
                    c.RA = 0x801708AC;
                    SoTN_main.rand(c, m);
                    if (c.S2 != 0)
                    {
                        // Division by -1 of 0x80000000 is special-cased because C# int division
                        // would throw there; otherwise HI receives the remainder used as the swap
                        // index.
                        if (c.V0 == 0x80000000 && c.S2 == 0xFFFFFFFF) { c.LO = 0x80000000; c.HI = 0; } else { c. LO = (uint)((int)c.V0 / (int)c.S2); c. HI = (uint)((int)c.V0 % (int)c.S2); }
                    }
                    // Bios.Break is raised for a zero divisor, and below for 0x80000000 / -1.
                    // Since only n of 2 or more reaches this loop, neither occurs.
                    if (c.S2 == 0)
                    {
                        Recompiled.Bios.Break(c, m);
                    }
                    c.At = 0xFFFFFFFF;
                    if (c.S2 != c.At)
                    {
                        c.At = 0x80000000;
                    }
                    else
                    {
                        c.At = 0x80000000;
                        if (c.V0 == c.At)
                        {
                            Recompiled.Bios.Break(c, m);
                        }
                    }
                    // The swap saves the word at S0 in A0 and replaces it with the word at index
                    // HI. A0 is then stored at that index on either exit of the loop.
                    c.V1 = c.HI;
                    c.A0 = psx.ReadU32(c.S0);
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S3;
                    c.V0 = psx.ReadU32(c.V1);
                    psx.WriteU32(c.S0, c.V0);
                    c.S0 = c.S0 - 0x4;
                    // S1 is decremented before this test, so the loop runs n-1 times.
                    if ((int)c.S1 <= 0)
                    {
                        break;
                    }
                    psx.WriteU32(c.V1, c.A0);
                }
                psx.WriteU32(c.V1, c.A0);
            }
            c.RA = psx.ReadU32(c.SP + 0x20);
            c.S3 = psx.ReadU32(c.SP + 0x1C);
            c.S2 = psx.ReadU32(c.SP + 0x18);
            c.S1 = psx.ReadU32(c.SP + 0x14);
            c.S0 = psx.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
