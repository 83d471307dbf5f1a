/*
 * Runs a per-call step handler for an entity whose step counter is the halfword at offset 44,
 * together with a helper that moves one node of the entity's linked chain. Both methods work on
 * the emulated registers in CpuContext and on PSMemory. Each saves the callee-saved registers and
 * RA in a 40-byte stack frame and restores them before returning. Step 0 sets up the entity,
 * copies eight halfwords into a table and obtains a chain whose first record lies at a base
 * address plus 52 times a returned index. Step 1 flags chain nodes and advances each flagged one
 * with func_us_801B6794, step 2 replaces the chain, lays out four nodes and spawns child entities,
 * and step 3 keeps the entity only while some node has bit 0x08 at offset 43. The helper clears a
 * node's offset-43 byte after 32 calls, which is what stops the handler from advancing that node.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        /// <summary>
        /// Advances the chain node passed in A0 (kept in S2) by one step of two 16.16 fixed-point
        /// values with per-node velocities. When byte +41 is zero, the call first seeds those
        /// velocities from two results of the routine at 2149287700.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B6794(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Memory.PSMemory M = (global::ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 40-byte frame: S0, S1, S2 and RA go at +24..+36, and +16..+23 serve as
            // scratch for splitting 32-bit sums into halves.
            c.SP = c.SP - 40;
            M.WriteU32(c.SP + (uint)(32), c.S2);
            c.S2 = c.A0;
            M.WriteU32(c.SP + (uint)(36), c.RA);
            M.WriteU32(c.SP + (uint)(28), c.S1);
            M.WriteU32(c.SP + (uint)(24), c.S0);
            c.V0 = (uint)(M.ReadU8(c.S2 + (uint)(41)));
            // Byte +41 marks the node as seeded, and zero means this call seeds it first. It is
            // cleared again when the countdown at +40 runs out, so the node re-seeds on its next
            // call.
            if (c.V0 != (uint)(0))
            {
                c.S1 = (uint)(1);
            } else
            {
                c.S1 = (uint)(1);
                c.V0 = (uint)(128);
                M.WriteU8(c.S2 + (uint)(4), (byte)(c.V0));
                M.WriteU8(c.S2 + (uint)(5), (byte)(c.V0));
                c.V0 = (uint)(192);
                M.WriteU8(c.S2 + (uint)(12), (byte)(c.S1));
                M.WriteU8(c.S2 + (uint)(13), (byte)(c.S1));
                M.WriteU8(c.S2 + (uint)(6), (byte)(c.V0));
                // The halfwords at +2 and +6 of the record pointed to by the word at 0x80070000 -
                // 15432 give the starting +8 and +10 (the latter plus 8). Both fraction halves at
                // +20/+22 start at zero.
                c.V1 = (uint)(2147942400);
                c.V1 = (uint)(M.ReadU32(c.V1 - (uint)(15432)));
                c.V0 = (uint)(2);
                M.WriteU16(c.S2 + (uint)(50), (ushort)(c.V0));
                c.V0 = (uint)(M.ReadU16(c.V1 + (uint)(2)));
                M.WriteU16(c.S2 + (uint)(8), (ushort)(c.V0));
                c.V0 = (uint)(M.ReadU16(c.V1 + (uint)(6)));
                M.WriteU16(c.S2 + (uint)(20), (ushort)(0));
                M.WriteU16(c.S2 + (uint)(22), (ushort)(0));
                c.V0 = (uint)(c.V0 + (uint)(8));
                M.WriteU16(c.S2 + (uint)(10), (ushort)(c.V0));
                c.RA = (uint)(2149279756);
                Dispatcher.Call(c, m, 2149287700);
                // Keeping the low three bits and shifting by 13 gives a multiple of 8192 from 0 to
                // 57344. The word at +32 becomes 28672 minus that, one of 28672, 20480, ... down
                // to -28672 as a signed value; for example 5 gives 28672 - 40960 = -12288.
                c.V0 = (uint)((ushort)(c.V0) & (7));
                c.V0 = (uint)(c.V0 << 13);
                c.S0 = (uint)(28672);
                c.V0 = (uint)(c.S0 - c.V0);
                M.WriteU32(c.S2 + (uint)(32), c.V0);
                c.RA = (uint)(2149279780);
                // The second result is used the same way for the word at +44; S0 still holds 28672
                // from the first use.
                Dispatcher.Call(c, m, 2149287700);
                c.V0 = (uint)((ushort)(c.V0) & (7));
                c.V0 = (uint)(c.V0 << 13);
                c.S0 = (uint)(c.S0 - c.V0);
                c.V0 = (uint)(32);
                M.WriteU32(c.S2 + (uint)(44), c.S0);
                // Marks the node seeded and starts a 32-call countdown at +40, which this same
                // call already drops to 31.
                M.WriteU8(c.S2 + (uint)(41), (byte)(c.S1));
                M.WriteU8(c.S2 + (uint)(40), (byte)(c.V0));
            }
            // Builds a 16.16 value from the signed halfword at +8 shifted up plus the fraction at
            // +20, then adds the word at +32. In the stack copy, the halfword at +18 is the upper
            // half (memory is little-endian) and becomes the new +8, while +16 becomes the new
            // fraction. Example: +8 = 100, +20 = 0, +32 = 28672 gives 0x00647000, so +8 stays 100
            // and +20 becomes 0x7000, and two more such steps carry +8 to 101.
            c.V0 = (uint)((int)((short)(M.ReadU16(c.S2 + (uint)(8)))));
            c.A0 = (uint)(M.ReadU16(c.S2 + (uint)(20)));
            c.V1 = (uint)((int)((short)(M.ReadU16(c.S2 + (uint)(10)))));
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 << 16);
            M.WriteU32(c.SP + (uint)(16), c.V0);
            c.A1 = (uint)(M.ReadU32(c.S2 + (uint)(32)));
            c.A0 = (uint)(M.ReadU16(c.S2 + (uint)(22)));
            c.V0 = (uint)(c.V0 + c.A1);
            M.WriteU32(c.SP + (uint)(16), c.V0);
            c.V0 = (uint)(M.ReadU16(c.SP + (uint)(18)));
            // The same split is done for the pair +10/+22, using the word at +44 as the step.
            c.V1 = (uint)(c.V1 + c.A0);
            M.WriteU32(c.SP + (uint)(20), c.V1);
            c.A1 = (uint)(M.ReadU32(c.S2 + (uint)(44)));
            c.A0 = (uint)(M.ReadU16(c.SP + (uint)(16)));
            c.V1 = (uint)(c.V1 + c.A1);
            M.WriteU16(c.S2 + (uint)(8), (ushort)(c.V0));
            M.WriteU16(c.S2 + (uint)(20), (ushort)(c.A0));
            M.WriteU32(c.SP + (uint)(20), c.V1);
            c.V1 = (uint)(M.ReadU16(c.SP + (uint)(22)));
            c.V0 = (uint)(M.ReadU8(c.S2 + (uint)(40)));
            c.A0 = (uint)(M.ReadU16(c.SP + (uint)(20)));
            // Adding 255 and storing a byte decrements +40 by one, with wraparound.
            c.V0 = (uint)(c.V0 + (uint)(255));
            M.WriteU8(c.S2 + (uint)(40), (byte)(c.V0));
            c.V0 = (uint)(M.ReadU32(c.S2 + (uint)(44)));
            M.WriteU16(c.S2 + (uint)(10), (ushort)(c.V1));
            c.V1 = (uint)(M.ReadU8(c.S2 + (uint)(40)));
            M.WriteU16(c.S2 + (uint)(22), (ushort)(c.A0));
            // The +44 step grows by 8192 after each use, so over the 32 calls it rises by 262144,
            // four whole units in 16.16.
            c.V0 = (uint)(c.V0 + (uint)(8192));
            // When the countdown reaches zero, the node goes back to unseeded and +50 becomes 8
            // instead of the 2 set at seeding. +43 is cleared, so func_us_801B68EC stops calling
            // this method for the node.
            if (c.V1 != (uint)(0))
            {
                M.WriteU32(c.S2 + (uint)(44), c.V0);
            } else
            {
                M.WriteU32(c.S2 + (uint)(44), c.V0);
                c.V0 = (uint)(8);
                M.WriteU8(c.S2 + (uint)(41), (byte)(0));
                M.WriteU16(c.S2 + (uint)(50), (ushort)(c.V0));
                M.WriteU8(c.S2 + (uint)(43), (byte)(0));
            }
            // Restores the saved registers and frees the frame.
            c.RA = (uint)(M.ReadU32(c.SP + (uint)(36)));
            c.S2 = (uint)(M.ReadU32(c.SP + (uint)(32)));
            c.S1 = (uint)(M.ReadU32(c.SP + (uint)(28)));
            c.S0 = (uint)(M.ReadU32(c.SP + (uint)(24)));
            c.SP = c.SP + 40;
            return;
        }

        /// <summary>
        /// Runs one step of the entity in A0 (kept in S2), chosen by the halfword at +44. Values 0
        /// to 3 select the setup, node-advance, rebuild and wait paths; any other value returns at
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801B68EC(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Memory.PSMemory M = (global::ZalriVel.Runtime.Memory.PSMemory)m;
            // Saves S0 to S3 and RA in a 40-byte frame. Every exit passes through l4, which
            // restores them.
            c.SP = c.SP - 40;
            M.WriteU32(c.SP + (uint)(24), c.S2);
            c.S2 = c.A0;
            M.WriteU32(c.SP + (uint)(32), c.RA);
            M.WriteU32(c.SP + (uint)(28), c.S3);
            M.WriteU32(c.SP + (uint)(20), c.S1);
            M.WriteU32(c.SP + (uint)(16), c.S0);
            // Dispatches on +44. Value 1 leaves this if and runs the code after it, 0 passes the
            // tests below into the setup block, 2 jumps to l0, 3 jumps to l2, and anything else
            // goes to l4.
            c.V1 = (uint)(M.ReadU16(c.S2 + (uint)(44)));
            c.V0 = (uint)(1);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
            } else
            {
                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                if (c.V0 != (uint)(0))
                {
                    if (c.V1 != (uint)(0))
                    {
                        goto l4;
                    }
                } else
                {
                    c.V0 = (uint)(2);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)(3);
                        goto l0;
                    }
                    c.V0 = (uint)(3);
                    if (c.V1 != c.V0)
                    {
                        goto l4;
                    }
                    goto l2;
                }
                // Step 0: InitializeEntity_no2 gets a fixed data address in A0. Then +86 is
                // zeroed, +30 is set to 3072 and bit 0x04 is set in byte +25.
                c.A0 = (uint)(2149056512);
                c.A0 = (uint)(c.A0 + (uint)(2212));
                c.RA = (uint)(2149280092);
                InitializeEntity_no2(c, m);
                c.V0 = (uint)(M.ReadU8(c.S2 + (uint)(25)));
                c.V1 = (uint)(3072);
                M.WriteU16(c.S2 + (uint)(86), (ushort)(0));
                M.WriteU16(c.S2 + (uint)(30), (ushort)(c.V1));
                c.V0 = (uint)(c.V0 | (uint)(4));
                M.WriteU8(c.S2 + (uint)(25), (byte)(c.V0));
                // The byte at 0x80040000 - 16883 is the flag that step 2 sets to 1. When it is
                // already set, the eight-entry value table at +3636 is copied and the entity is
                // destroyed via l3 instead of requesting a chain.
                c.V0 = (uint)(2147745792);
                c.V0 = (uint)(M.ReadU8(c.V0 - (uint)(16883)));
                if (c.V0 == (uint)(0))
                {
                    c.S1 = (uint)(0);
                } else
                {
                    c.S1 = (uint)(0);
                    c.A2 = (uint)(2149056512);
                    c.A2 = (uint)(c.A2 + (uint)(3636));
                    c.A1 = (uint)(2149056512);
                    c.A1 = (uint)(c.A1 + (uint)(3604));
                    // Copies eight halfwords, with S1 counting 1 to 8. Each value from the A2
                    // table is written at base + 2 * index, where the index comes from the A1
                    // table at +3604 and the base is the word re-read each pass from 0x80070000 +
                    // 12420.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.A0 = (uint)(M.ReadU16(c.A2));
                        c.A2 = c.A2 + 2;
                        c.V0 = (uint)(M.ReadU16(c.A1));
                        c.S1 = (uint)(c.S1 + (uint)(1));
                        c.V1 = (uint)(2147942400);
                        c.V1 = (uint)(M.ReadU32(c.V1 + (uint)(12420)));
                        c.V0 = (uint)(c.V0 << 1);
                        c.V0 = (uint)(c.V0 + c.V1);
                        M.WriteU16(c.V0 + (uint)(0), (ushort)(c.A0));
                        c.V0 = (uint)(((int)c.S1 < (int)8) ? 1 : 0);
                        if (c.V0 == (uint)(0))
                        {
                            break;
                        }
                        c.A1 = c.A1 + 2;
                    }
                    c.A1 = c.A1 + 2;
                    goto l3;
                }
                c.A2 = (uint)(2149056512);
                c.A2 = (uint)(c.A2 + (uint)(3620));
                c.A1 = (uint)(2149056512);
                c.A1 = (uint)(c.A1 + (uint)(3604));
                // Same copy with the value table at +3620, used when the flag is clear.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(M.ReadU16(c.A2));
                    c.A2 = c.A2 + 2;
                    c.V0 = (uint)(M.ReadU16(c.A1));
                    c.S1 = (uint)(c.S1 + (uint)(1));
                    c.V1 = (uint)(2147942400);
                    c.V1 = (uint)(M.ReadU32(c.V1 + (uint)(12420)));
                    c.V0 = (uint)(c.V0 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    M.WriteU16(c.V0 + (uint)(0), (ushort)(c.A0));
                    c.V0 = (uint)(((int)c.S1 < (int)8) ? 1 : 0);
                    if (c.V0 == (uint)(0))
                    {
                        break;
                    }
                    c.A1 = c.A1 + 2;
                }
                c.A1 = c.A1 + 2;
                // Sets halfwords +60/+62 and bytes +70/+71, then calls the routine whose address
                // is stored at 0x80040000 - 14368 with A0 = 17 and A1 = 30.
                c.A0 = (uint)(17);
                c.V0 = (uint)(2);
                M.WriteU16(c.S2 + (uint)(60), (ushort)(c.V0));
                c.V0 = (uint)(128);
                M.WriteU16(c.S2 + (uint)(62), (ushort)(c.V0));
                c.V0 = (uint)(16);
                M.WriteU8(c.S2 + (uint)(70), (byte)(c.V0));
                c.V0 = (uint)(40);
                M.WriteU8(c.S2 + (uint)(71), (byte)(c.V0));
                c.V0 = (uint)(2147745792);
                c.V0 = (uint)(M.ReadU32(c.V0 - (uint)(14368)));
                c.A1 = (uint)(30);
                c.RA = (uint)(2149280328);
                Dispatcher.Call(c, m, c.V0);
                // The result is sign-extended from 16 bits. -1 means no index was returned, and
                // the entity is then destroyed through l3.
                c.V0 = (uint)(c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = (uint)(c.A0 << 1);
                    goto l3;
                }
                // The shifts and adds compute 52 * index as ((3a << 2) + a) << 2. For index 3 that
                // is ((9 << 2) + 3) << 2 = 156, which is added to 0x80060000 + 28652 to give the
                // first record of the chain.
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.A0);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = (uint)(2148007936);
                c.V1 = (uint)(c.V1 + (uint)(28652));
                c.S0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(M.ReadU32(c.S2 + (uint)(52)));
                c.V1 = (uint)(8388608);
                // The index is kept at +100 so step 2 can pass it back to a routine, and the chain
                // head is kept at +124 for the later walks. Bit 0x800000 is set in +52.
                M.WriteU32(c.S2 + (uint)(100), c.A0);
                M.WriteU32(c.S2 + (uint)(124), c.S0);
                c.V0 = (uint)(c.V0 | c.V1);
                if (c.S0 == (uint)(0))
                {
                    M.WriteU32(c.S2 + (uint)(52), c.V0);
                    goto l4;
                }
                M.WriteU32(c.S2 + (uint)(52), c.V0);
                // Walks the chain through the word at +0 of each record, setting +50 = 8 and +38 =
                // 104 on every node. +132 ends up holding the last node. The step counter is not
                // advanced on this path.
                c.V1 = (uint)(8);
                c.V0 = (uint)(104);
                M.WriteU16(c.S0 + (uint)(50), (ushort)(c.V1));
                while (true)
                {
                    Interrupts.Poll(c, m);
                    M.WriteU16(c.S0 + (uint)(38), (ushort)(c.V0));
                    M.WriteU32(c.S2 + (uint)(132), c.S0);
                    c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                    if (c.S0 == (uint)(0))
                    {
                        goto l4;
                    }
                    M.WriteU16(c.S0 + (uint)(50), (ushort)(c.V1));
                }
            }
            // Step 1: when byte +72 is nonzero, makes 16 calls to FindFirstUnkPrim_no2 on the
            // chain head. Each node it returns gets +43 = 1, which enrols that node in the walk
            // below.
            c.V0 = (uint)(M.ReadU8(c.S2 + (uint)(72)));
            if (c.V0 != (uint)(0))
            {
                c.S1 = (uint)(0);
                c.S3 = (uint)(1);
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = (uint)(M.ReadU32(c.S2 + (uint)(124)));
                    c.RA = (uint)(2149280484);
                    FindFirstUnkPrim_no2(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == (uint)(0))
                    {
                        c.S1 = (uint)(c.S1 + (uint)(1));
                    } else
                    {
                        c.S1 = (uint)(c.S1 + (uint)(1));
                        M.WriteU8(c.S0 + (uint)(43), (byte)(c.S3));
                    }
                    c.V0 = (uint)(((int)c.S1 < (int)16) ? 1 : 0);
                } while (c.V0 != (uint)(0));
            }
            // Advances every node whose byte +43 is nonzero with func_us_801B6794. That helper
            // clears +43 after 32 calls, so an enrolled node is advanced 32 times unless it is
            // flagged again.
            c.S0 = (uint)(M.ReadU32(c.S2 + (uint)(124)));
            if (c.S0 != (uint)(0))
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(M.ReadU8(c.S0 + (uint)(43)));
                    if (c.V0 != (uint)(0))
                    {
                        c.A0 = c.S0;
                        c.RA = (uint)(2149280552);
                        func_us_801B6794(c, m);
                    }
                    c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                } while (c.S0 != (uint)(0));
            }
            // Resets the last node saved at +132: +8, +10 and byte +12 become zero, and +50
            // becomes 2.
            c.S0 = (uint)(M.ReadU32(c.S2 + (uint)(132)));
            c.V0 = (uint)(2);
            M.WriteU16(c.S0 + (uint)(10), (ushort)(0));
            M.WriteU16(c.S0 + (uint)(8), (ushort)(0));
            M.WriteU8(c.S0 + (uint)(12), (byte)(0));
            M.WriteU16(c.S0 + (uint)(50), (ushort)(c.V0));
            // Step 1 ends only when bit 0x100 of +52 is set; then +86 is cleared and the counter
            // goes to 2 through l1. Otherwise the entity stays in step 1.
            c.V0 = (uint)(M.ReadU32(c.S2 + (uint)(52)));
            c.V0 = (uint)((ushort)(c.V0) & (256));
            if (c.V0 == (uint)(0))
            {
                goto l4;
            }
            c.V0 = (uint)(M.ReadU16(c.S2 + (uint)(44)));
            M.WriteU16(c.S2 + (uint)(86), (ushort)(0));
            goto l1;
            // Step 2: passes the index saved at +100 to the routine stored at 0x80040000 - 14412.
            // It then masks +52 with 0xFF80FFFF, which clears bits 16 to 22 and leaves bit 23 from
            // step 0 in place.
            l0:
            c.A0 = (uint)(M.ReadU32(c.S2 + (uint)(100)));
            c.V0 = (uint)(2147745792);
            c.V0 = (uint)(M.ReadU32(c.V0 - (uint)(14412)));
            c.S1 = (uint)(0);
            c.RA = (uint)(2149280648);
            Dispatcher.Call(c, m, c.V0);
            c.V1 = (uint)(4286513152);
            c.V1 = (uint)(c.V1 | (uint)(65535));
            c.V0 = (uint)(M.ReadU32(c.S2 + (uint)(52)));
            c.V0 = (uint)(c.V0 & c.V1);
            M.WriteU32(c.S2 + (uint)(52), c.V0);
            // Sets to 1 the flag byte that step 0 checks, then calls the routine stored at
            // 0x80040000 - 14228 with A0 = 33.
            c.V1 = (uint)(2147745792);
            c.V1 = (uint)(M.ReadU32(c.V1 - (uint)(14228)));
            c.V0 = (uint)(1);
            c.At = (uint)(2147745792);
            M.WriteU8(c.At - (uint)(16883), (byte)(c.V0));
            c.A0 = (uint)(33);
            c.RA = (uint)(2149280700);
            Dispatcher.Call(c, m, c.V1);
            // Copies the +3636 value table, the same one step 0 uses when this flag is set.
            c.A2 = (uint)(2149056512);
            c.A2 = (uint)(c.A2 + (uint)(3636));
            c.A1 = (uint)(2149056512);
            c.A1 = (uint)(c.A1 + (uint)(3604));
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(M.ReadU16(c.A2));
                c.A2 = c.A2 + 2;
                c.V0 = (uint)(M.ReadU16(c.A1));
                c.S1 = (uint)(c.S1 + (uint)(1));
                c.V1 = (uint)(2147942400);
                c.V1 = (uint)(M.ReadU32(c.V1 + (uint)(12420)));
                c.V0 = (uint)(c.V0 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                M.WriteU16(c.V0 + (uint)(0), (ushort)(c.A0));
                c.V0 = (uint)(((int)c.S1 < (int)8) ? 1 : 0);
                if (c.V0 == (uint)(0))
                {
                    break;
                }
                c.A1 = c.A1 + 2;
            }
            c.A1 = c.A1 + 2;
            // Obtains a new chain the same way as step 0, calling the routine stored at 0x80040000
            // - 14408 with A0 = 4 and A1 = 24. A result of -1 destroys the entity; otherwise +100
            // and +124 are replaced and every node gets +50 = 8.
            c.A0 = (uint)(4);
            c.V0 = (uint)(2147745792);
            c.V0 = (uint)(M.ReadU32(c.V0 - (uint)(14408)));
            c.A1 = (uint)(24);
            c.RA = (uint)(2149280788);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = (uint)(c.A0 << 1);
                goto l3;
            }
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = (uint)(2148007936);
            c.V1 = (uint)(c.V1 + (uint)(28652));
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(M.ReadU32(c.S2 + (uint)(52)));
            c.V1 = (uint)(8388608);
            M.WriteU32(c.S2 + (uint)(100), c.A0);
            M.WriteU32(c.S2 + (uint)(124), c.S0);
            c.V0 = (uint)(c.V0 | c.V1);
            if (c.S0 == (uint)(0))
            {
                M.WriteU32(c.S2 + (uint)(52), c.V0);
            } else
            {
                M.WriteU32(c.S2 + (uint)(52), c.V0);
                c.V0 = (uint)(8);
                do
                {
                    Interrupts.Poll(c, m);
                    M.WriteU16(c.S0 + (uint)(50), (ushort)(c.V0));
                    c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                } while (c.S0 != (uint)(0));
            }
            // Lays out four nodes. Each pass calls UnkPolyFunc2_no2 on S0, writes to the record
            // linked from S0, then moves S0 forward two links.
            c.S0 = (uint)(M.ReadU32(c.S2 + (uint)(124)));
            c.S1 = (uint)(0);
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = (uint)(2149280904);
                UnkPolyFunc2_no2(c, m);
                // S1 / 2 is rounded toward zero using the sign bit, giving rows 0, 0, 1, 1, and S1
                // - 2 * row gives columns 0, 1, 0, 1. So +20 gets entity +2 plus -8 or 8, +10 gets
                // entity +6 plus 0 or 16, and byte +40 gets 12 to 15.
                c.A0 = (uint)(c.S1 >> 31);
                c.A0 = (uint)(c.S1 + c.A0);
                c.A0 = (uint)((int)c.A0 >> 1);
                c.V0 = (uint)(c.A0 << 1);
                c.V0 = (uint)(c.S1 - c.V0);
                c.V0 = (uint)(c.V0 << 4);
                c.V0 = (uint)(c.V0 - (uint)(8));
                c.A0 = (uint)(c.A0 << 4);
                c.V1 = (uint)(M.ReadU16(c.S2 + (uint)(2)));
                c.A1 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                c.V1 = (uint)(c.V1 + c.V0);
                M.WriteU16(c.A1 + (uint)(20), (ushort)(c.V1));
                c.V0 = (uint)(M.ReadU16(c.S2 + (uint)(6)));
                c.V1 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                c.V0 = (uint)(c.V0 + c.A0);
                M.WriteU16(c.V1 + (uint)(10), (ushort)(c.V0));
                c.V0 = (uint)(c.S1 + (uint)(12));
                c.V1 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                c.S1 = (uint)(c.S1 + (uint)(1));
                M.WriteU8(c.V1 + (uint)(40), (byte)(c.V0));
                c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                c.V0 = (uint)(((int)c.S1 < (int)4) ? 1 : 0);
                c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
            } while (c.V0 != (uint)(0));
            // Calls the routine at 2149303196 with A0 = 0x80060000 - 10152 and A1 = that address
            // plus 6016. A nonzero result is passed to CreateEntityFromEntity_no2 with A0 = 2 and
            // this entity, then gets +48 = 43539 and has +6 raised by 32.
            c.S3 = (uint)(2148007936);
            c.S3 = (uint)(c.S3 - (uint)(10152));
            c.A0 = (uint)(c.S3);
            c.A1 = (uint)(c.S3 + (uint)(6016));
            c.RA = (uint)(2149281024);
            Dispatcher.Call(c, m, 2149303196);
            c.S0 = (uint)(c.V0);
            if (c.S0 == (uint)(0))
            {
                c.S1 = (uint)(0);
            } else
            {
                c.S1 = (uint)(0);
                c.A0 = (uint)(2);
                c.A1 = (uint)(c.S2);
                c.A2 = (uint)(c.S0);
                c.RA = (uint)(2149281052);
                CreateEntityFromEntity_no2(c, m);
                c.V0 = (uint)(M.ReadU16(c.S0 + (uint)(6)));
                c.V1 = (uint)(43539);
                M.WriteU16(c.S0 + (uint)(48), (ushort)(c.V1));
                c.V0 = (uint)(c.V0 + (uint)(32));
                M.WriteU16(c.S0 + (uint)(6), (ushort)(c.V0));
            }
            c.A0 = (uint)(c.S3);
            // Makes eight more attempts. Each nonzero result is created with A0 = 6 and gets +48 =
            // 43536. Its +2 changes by 15 minus a 5-bit value from the routine at 2149287700 (-16
            // to +15), and its +6 grows by another 5-bit value (0 to 31). S1 counts attempts, not
            // successes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = (uint)(c.S3 + (uint)(6016));
                c.RA = (uint)(2149281084);
                Dispatcher.Call(c, m, 2149303196);
                c.S0 = (uint)(c.V0);
                if (c.S0 == (uint)(0))
                {
                    c.S1 = (uint)(c.S1 + (uint)(1));
                } else
                {
                    c.S1 = (uint)(c.S1 + (uint)(1));
                    c.A0 = (uint)(6);
                    c.A1 = (uint)(c.S2);
                    c.A2 = (uint)(c.S0);
                    c.RA = (uint)(2149281112);
                    CreateEntityFromEntity_no2(c, m);
                    c.RA = (uint)(2149281120);
                    Dispatcher.Call(c, m, 2149287700);
                    c.V1 = (uint)(M.ReadU16(c.S0 + (uint)(2)));
                    c.V0 = (uint)((ushort)(c.V0) & (31));
                    c.V1 = (uint)(c.V1 + (uint)(15));
                    c.V1 = (uint)(c.V1 - c.V0);
                    M.WriteU16(c.S0 + (uint)(2), (ushort)(c.V1));
                    c.RA = (uint)(2149281144);
                    Dispatcher.Call(c, m, 2149287700);
                    c.V1 = (uint)(43536);
                    M.WriteU16(c.S0 + (uint)(48), (ushort)(c.V1));
                    c.V1 = (uint)(M.ReadU16(c.S0 + (uint)(6)));
                    c.V0 = (uint)((ushort)(c.V0) & (31));
                    c.V1 = (uint)(c.V1 + c.V0);
                    M.WriteU16(c.S0 + (uint)(6), (ushort)(c.V1));
                }
                c.V0 = (uint)(((int)c.S1 < (int)8) ? 1 : 0);
                if (c.V0 == (uint)(0))
                {
                    break;
                }
                c.A0 = c.S3;
            }
            // Calls the routine stored at 0x80040000 - 14372 with A0 = 1604, then reads the
            // counter so l1 can advance it to 3.
            c.A0 = (uint)(c.S3);
            c.V0 = (uint)(2147745792);
            c.V0 = (uint)(M.ReadU32(c.V0 - (uint)(14372)));
            c.A0 = (uint)(1604);
            c.RA = (uint)(2149281200);
            Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(M.ReadU16(c.S2 + (uint)(44)));
            // Shared tail for steps 1 and 2: stores V0 + 1, the counter read just before, back to
            // +44.
            l1:
            c.V0 = (uint)(c.V0 + (uint)(1));
            M.WriteU16(c.S2 + (uint)(44), (ushort)(c.V0));
            goto l4;
            // Step 3: calls func_us_801B59C4 on every node with bit 0x08 in byte +43. S1 drops to
            // 0 at the first such node, and only then does the entity survive this call.
            l2:
            c.S0 = (uint)(M.ReadU32(c.S2 + (uint)(124)));
            if (c.S0 == (uint)(0))
            {
                c.S1 = (uint)(1);
            } else
            {
                c.S1 = (uint)(1);
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(M.ReadU8(c.S0 + (uint)(43)));
                    c.V0 = (uint)((byte)(c.V0) & (8));
                    if (c.V0 != (uint)(0))
                    {
                        c.S1 = (uint)(0);
                        c.A0 = c.S0;
                        c.RA = (uint)(2149281268);
                        func_us_801B59C4(c, m);
                    }
                    c.S0 = (uint)(M.ReadU32(c.S0 + (uint)(0)));
                } while (c.S0 != (uint)(0));
            }
            // If no node had the bit, or the chain was empty, control falls into l3 and the entity
            // is destroyed.
            if (c.S1 == (uint)(0))
            {
                goto l4;
            }
            // Destroys this entity. This is reached from step 3, from a failed chain request, or
            // from step 0 when the flag was already set.
            l3:
            c.A0 = (uint)(c.S2);
            c.RA = (uint)(2149281300);
            DestroyEntity_no2(c, m);
            // Common exit: restores S0 to S3 and RA and frees the frame.
            l4:
            c.RA = (uint)(M.ReadU32(c.SP + (uint)(32)));
            c.S3 = (uint)(M.ReadU32(c.SP + (uint)(28)));
            c.S2 = (uint)(M.ReadU32(c.SP + (uint)(24)));
            c.S1 = (uint)(M.ReadU32(c.SP + (uint)(20)));
            c.S0 = (uint)(M.ReadU32(c.SP + (uint)(16)));
            c.SP = c.SP + 40;
            return;
        }
    }
}
