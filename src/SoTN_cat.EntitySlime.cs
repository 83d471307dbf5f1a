/*
 * Advances one record per call. A0 gives the record's address, which the code keeps in S2 and
 * touches only through offsets from it. A step halfword at +44 picks, through a table of code
 * addresses, which stage runs; on first entry stages fall into one another. Most stages end at a
 * shared tail that, once a node pointer has been stored at +124, recomputes +144, +146, +16 and
 * +18 from the angle to a companion record at +188, then calls func_us_801D3468. func_801D4470 and
 * func_801D4634 repeat two tails of that routine and pop the same 72-byte frame, so they are only
 * valid when entered with S2 and that frame already set up as EntitySlime builds them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Builds a 72-byte frame, applies the +52 override, runs the stage chosen by +44 and then
        /// the tail at L14, and restores RA, S0–S2 and SP at L15. The sub-step at +46 orders the
        /// work inside the later stages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySlime(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless m is really a PSMemory, so callers must
            // pass that implementation.
            PSMemory a = (PSMemory)(object)m;

            // The four saved registers sit at SP+56..68. S2 takes over A0 here and stays fixed, so
            // every later +N offset is relative to the record.
            c.SP = (uint)(c.SP - 72);
            a.WriteU32((uint)(c.SP + 64), c.S2);
            c.S2 = c.A0;
            a.WriteU32((uint)(c.SP + 68), c.RA);
            a.WriteU32((uint)(c.SP + 60), c.S1);
            a.WriteU32((uint)(c.SP + 56), c.S0);
            // Bit 256 of the word at +52 forces the record to step 6 when its step is 0–5. It
            // plays sound id 1651 and clears +60 first. Steps 6 and above ignore the bit.
            c.V0 = a.ReadU32((uint)(c.S2 + 52));
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0)
            {
                {
                    c.V0 = a.ReadU16((uint)(c.S2 + 44));
                    c.V0 = (c.V0 < 6) ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        c.A0 = 1651;
                        c.RA = 2149400784;
                        PlaySfxPositional_cat(c, m);
                        a.WriteU16((uint)(c.S2 + 60), (ushort)0);
                        c.A0 = 6;
                        c.RA = 2149400796;
                        SetStep_cat(c, m);
                    }
                }
            }
            // Steps 7 and above skip every stage and go straight to the shared tail at L14.
            c.V1 = a.ReadU16((uint)(c.S2 + 44));
            c.V0 = (c.V1 < 7) ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V1 << 2);
            }
            else
            {
                // The table entry address is 2149253120 + 27884 + step*4. For example, step 2
                // reads the word 8 bytes past the table start.
                c.V0 = (uint)(c.V1 << 2);
                c.At = 2149253120;
                c.At = (uint)(c.At + c.V0);
                c.V0 = a.ReadU32((uint)(c.At + 27884));
                // Only the seven listed targets map to labels. The comparisons are split into
                // ranges so each lookup needs at most five compares.
                uint __dispatch_target = c.V0;
                if (__dispatch_target <= 2149401260)
                {
                    if (__dispatch_target == 2149400840)
                    {
                        goto L0;
                    }
                    if (__dispatch_target == 2149400868)
                    {
                        goto L1;
                    }
                    if (__dispatch_target == 2149401260)
                    {
                        goto L2;
                    }
                }
                else if (__dispatch_target <= 2149401392)
                {
                    if (__dispatch_target == 2149401284)
                    {
                        goto L3;
                    }
                    if (__dispatch_target == 2149401392)
                    {
                        goto L4;
                    }
                }
                else
                {
                    if (__dispatch_target == 2149401568)
                    {
                        goto L6;
                    }
                    if (__dispatch_target == 2149401832)
                    {
                        goto L9;
                    }
                }
                // Any other table value is run through Dispatcher.Call, and this method returns at
                // once without the tail or the frame restore.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 4800);
                c.RA = 2149400856;
                InitializeEntity_cat(c, m);
                c.V0 = 16;
                a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
                a.WriteU16((uint)(c.S2 + 140), (ushort)0);
                L1:
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)((uint)c.V0 - 14408));
                c.A1 = 4;
                c.RA = 2149400892;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                    goto L13;
                }
                // Computes the index times 52 with shifts and adds: 2A+A=3A, then 12A, 13A and
                // 52A. For example, index 3 gives a node at base+156.
                c.V0 = c.A1 << 1;
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)(c.V0 + c.A1);
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = (uint)(c.V1 + 28652);
                c.A0 = (uint)(c.V0 + c.V1);
                c.T2 = 0;
                c.T4 = 19;
                c.T3 = 31;
                c.T1 = 64;
                c.T0 = 128;
                c.A3 = 79;
                c.A2 = 64;
                // Stores the index at +100 and the first node at both +124 and +128. It also sets
                // bit 8388608 in the +52 flags. The nonzero +124 is what later enables the L14
                // tail.
                c.V0 = a.ReadU32((uint)(c.S2 + 52));
                c.V1 = 8388608;
                a.WriteU32((uint)(c.S2 + 100), c.A1);
                a.WriteU32((uint)(c.S2 + 124), c.A0);
                a.WriteU32((uint)(c.S2 + 128), c.A0);
                c.V0 = (uint)(c.V0 | c.V1);
                a.WriteU32((uint)(c.S2 + 52), c.V0);
                // Makes exactly four passes over a chain of nodes. The next node is the word at
                // offset 0 of the current one. A2 gives 64, 80, 96 and 112 to +12/+36, and A3
                // gives 79, 95, 111 and 127 to +24/+48. The byte triples at 4–6 and 16–18 get 64,
                // and those at 28–30 and 40–42 get 128.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = 360;
                    a.WriteU8((uint)(c.A0 + 24), (byte)c.A3);
                    a.WriteU8((uint)(c.A0 + 48), (byte)c.A3);
                    c.A3 = (uint)(c.A3 + 16);
                    a.WriteU16((uint)(c.A0 + 26), (ushort)c.T4);
                    a.WriteU16((uint)(c.A0 + 14), (ushort)c.V0);
                    a.WriteU8((uint)(c.A0 + 12), (byte)c.A2);
                    a.WriteU8((uint)(c.A0 + 36), (byte)c.A2);
                    a.WriteU8((uint)(c.A0 + 13), (byte)0);
                    a.WriteU8((uint)(c.A0 + 25), (byte)0);
                    a.WriteU8((uint)(c.A0 + 37), (byte)c.T3);
                    a.WriteU8((uint)(c.A0 + 49), (byte)c.T3);
                    a.WriteU8((uint)(c.A0 + 6), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 5), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 4), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 18), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 17), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 16), (byte)c.T1);
                    a.WriteU8((uint)(c.A0 + 30), (byte)c.T0);
                    a.WriteU8((uint)(c.A0 + 29), (byte)c.T0);
                    a.WriteU8((uint)(c.A0 + 28), (byte)c.T0);
                    a.WriteU8((uint)(c.A0 + 42), (byte)c.T0);
                    a.WriteU8((uint)(c.A0 + 41), (byte)c.T0);
                    a.WriteU8((uint)(c.A0 + 40), (byte)c.T0);
                    // Each node copies the record's +2 halfword into four slots and its +6
                    // halfword into four more. It also gets +36 plus 2 at +38, 55 at +50 and 8 at
                    // +43.
                    c.V0 = a.ReadU16((uint)(c.S2 + 2));
                    a.WriteU16((uint)(c.A0 + 8), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 32), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 20), (ushort)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 6));
                    c.T2 = (uint)(c.T2 + 1);
                    a.WriteU16((uint)(c.A0 + 10), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 46), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 34), (ushort)c.V0);
                    a.WriteU16((uint)(c.A0 + 22), (ushort)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 36));
                    // S0 keeps the node just filled, so after the loop it holds the fourth node.
                    // That node is stored at +132.
                    c.S0 = c.A0;
                    c.V0 = (uint)(c.V0 + 2);
                    a.WriteU16((uint)(c.A0 + 38), (ushort)c.V0);
                    c.V0 = 55;
                    a.WriteU16((uint)(c.A0 + 50), (ushort)c.V0);
                    c.V0 = 8;
                    a.WriteU8((uint)(c.A0 + 43), (byte)c.V0);
                    // T2 is tested before the next pointer is loaded. The pointer read still
                    // happens on the last pass, so A0 ends on the node after S0.
                    c.V0 = ((int)c.T2 < 4) ? 1U : 0U;
                    c.A0 = a.ReadU32((uint)c.A0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A2 = (uint)(c.A2 + 16);
                }
                c.A2 = (uint)(c.A2 + 16);
                // Dispatcher.Call gets A0=77, A1=the record and A2=record+188. From here on,
                // offsets 188 and above address that companion: +190 is its +2, +232 its +44, +234
                // its +46 and +328 its +140.
                c.A0 = 77;
                c.A1 = c.S2;
                c.A2 = (uint)(c.S2 + 188);
                c.RA = 2149401204;
                Dispatcher.Call(c, m, 2149309840u);
                // Sets up the companion: its +148 becomes 16, its +140 0, and its +2 is raised by
                // 24. Its +48 copies this record's +48. This record's step then advances by one
                // before falling into L2.
                c.V1 = a.ReadU16((uint)(c.S2 + 44));
                c.V0 = 16;
                a.WriteU16((uint)(c.S2 + 336), (ushort)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 190));
                c.A0 = a.ReadU16((uint)(c.S2 + 194));
                c.A1 = a.ReadU16((uint)(c.S2 + 48));
                a.WriteU16((uint)(c.S2 + 328), (ushort)0);
                a.WriteU32((uint)(c.S2 + 132), c.S0);
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(c.V0 + 24);
                a.WriteU16((uint)(c.S2 + 190), (ushort)c.V0);
                a.WriteU16((uint)(c.S2 + 194), (ushort)c.A0);
                a.WriteU16((uint)(c.S2 + 236), (ushort)c.A1);
                a.WriteU16((uint)(c.S2 + 44), (ushort)c.V1);
                L2:
                c.V1 = a.ReadU16((uint)(c.S2 + 44));
                c.V0 = a.ReadU8((uint)(c.S2 + 48));
                c.V1 = (uint)(c.V1 + 1);
                c.V0 = (uint)(c.V0 & 1);
                a.WriteU8((uint)(c.S2 + 158), (byte)c.V0);
                a.WriteU16((uint)(c.S2 + 44), (ushort)c.V1);
                L3:
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 10232);
                c.RA = 2149401300;
                UnkCollisionFunc3_cat(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V1 = a.ReadU16((uint)(c.S2 + 232));
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 32;
                        goto L14;
                    }
                    // Moving on sets the +136 countdown to 32 and clears +8, +12, +138 and the
                    // companion's +138. It copies the +158 flag into the sub-step +46 and advances
                    // the step.
                    c.V0 = 32;
                    a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 44));
                    c.V1 = a.ReadU8((uint)(c.S2 + 158));
                    a.WriteU32((uint)(c.S2 + 8), 0);
                    a.WriteU32((uint)(c.S2 + 12), 0);
                    a.WriteU8((uint)(c.S2 + 138), (byte)0);
                    a.WriteU8((uint)(c.S2 + 326), (byte)0);
                    c.V0 = (uint)(c.V0 + 1);
                    a.WriteU16((uint)(c.S2 + 46), (ushort)c.V1);
                    a.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
                    goto L14;
                }
                c.V0 = a.ReadU32((uint)(c.S2 + 12));
                c.V0 = (uint)(c.V0 - 8192);
                a.WriteU32((uint)(c.S2 + 12), c.V0);
                goto L14;
                L4:
                c.V0 = a.ReadU8((uint)(c.S2 + 136));
                c.V0 = (uint)(c.V0 - 1);
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                c.V0 = (uint)(c.V0 & 255);
                if (c.V0 != 0)
                {
                    c.A0 = 5;
                }
                else
                {
                    c.A0 = 5;
                    a.WriteU16((uint)(c.S2 + 140), (ushort)0);
                    a.WriteU16((uint)(c.S2 + 328), (ushort)0);
                    c.RA = 2149401432;
                    SetStep_cat(c, m);
                    goto L5;
                }
                // On every count that is a multiple of 4, writes -4 (if +46 is nonzero) or 4 to
                // +140 on both records, then toggles +46. The sign therefore alternates every four
                // frames.
                c.V0 = a.ReadU8((uint)(c.S2 + 136));
                c.V0 = (uint)(c.V0 & 3);
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU16((uint)(c.S2 + 46));
                    if (c.V0 != 0)
                    {
                        c.V0 = 4294967292;
                    }
                    else
                    {
                        c.V0 = 4294967292;
                        c.V0 = 4;
                    }
                    a.WriteU16((uint)(c.S2 + 140), (ushort)c.V0);
                    a.WriteU16((uint)(c.S2 + 328), (ushort)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 46));
                    c.V0 = (uint)(c.V0 ^ 1);
                    a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
                }
                L5:
                c.V0 = a.ReadU16((uint)(c.S2 + 190));
                c.V1 = a.ReadU16((uint)(c.S2 + 2));
                c.V0 = (uint)(c.V0 - c.V1);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 25) ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = 4294934528;
                }
                else
                {
                    c.V0 = 4294934528;
                    c.V0 = 32768;
                }
                a.WriteU32((uint)(c.S2 + 8), c.V0);
                // UnkCollisionFunc4_cat receives the byte at +138, and its result is written back
                // there. The same read-call-store pattern recurs in L7 and L9.
                c.A0 = a.ReadU8((uint)(c.S2 + 138));
                c.RA = 2149401560;
                UnkCollisionFunc4_cat(c, m);
                a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
                goto L14;
                L6:
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L14;
                    }
                    goto L7;
                }
                c.V0 = 1;
                a.WriteU16((uint)(c.S2 + 234), (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                c.RA = 2149401620;
                // Random_cat's low two bits, doubled, pick one of four even offsets (0, 2, 4, 6)
                // into the byte table at 2149056512+10248. The chosen byte goes to +137.
                Random_cat(c, m);
                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V1 = a.ReadU8((uint)(c.At + 10248));
                c.V0 = 4294934528;
                a.WriteU32((uint)(c.S2 + 8), c.V0);
                // Sets +139 to +158 xor 1 and the companion's +139 to +158. Then +8 starts at
                // -32768 and becomes 32768 when +158 is nonzero. The final +8 is copied to the
                // companion's +8.
                c.V0 = a.ReadU8((uint)(c.S2 + 158));
                c.A0 = a.ReadU8((uint)(c.S2 + 158));
                a.WriteU8((uint)(c.S2 + 137), (byte)c.V1);
                c.V1 = a.ReadU8((uint)(c.S2 + 158));
                c.V0 = (uint)(c.V0 ^ 1);
                a.WriteU8((uint)(c.S2 + 139), (byte)c.V0);
                if (c.A0 == 0)
                {
                    a.WriteU8((uint)(c.S2 + 327), (byte)c.V1);
                }
                else
                {
                    a.WriteU8((uint)(c.S2 + 327), (byte)c.V1);
                    c.V0 = 32768;
                    a.WriteU32((uint)(c.S2 + 8), c.V0);
                }
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                c.V1 = a.ReadU32((uint)(c.S2 + 8));
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU32((uint)(c.S2 + 196), c.V1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
                goto L14;
                L7:
                c.V0 = a.ReadU8((uint)(c.S2 + 139));
                if (c.V0 != 0)
                {
                    c.A0 = a.ReadU8((uint)(c.S2 + 138));
                    c.RA = 2149401740;
                    UnkCollisionFunc4_cat(c, m);
                    a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
                }
                c.V0 = a.ReadU8((uint)(c.S2 + 136));
                c.V0 = (uint)(c.V0 - 1);
                a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                c.V0 = (uint)(c.V0 & 255);
                if (c.V0 != 0)
                {
                    c.V0 = 16;
                    goto L14;
                }
                c.V0 = 16;
                c.V1 = a.ReadU8((uint)(c.S2 + 139));
                if (c.V1 == 0)
                {
                    a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                }
                else
                {
                    a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                    c.V0 = 1;
                    a.WriteU8((uint)(c.S2 + 327), (byte)c.V0);
                    goto L8;
                }
                a.WriteU8((uint)(c.S2 + 327), (byte)0);
                L8:
                c.V1 = a.ReadU8((uint)(c.S2 + 137));
                c.V0 = a.ReadU8((uint)(c.S2 + 139));
                c.V1 = (uint)(c.V1 - 1);
                c.V0 = (uint)(c.V0 ^ 1);
                a.WriteU8((uint)(c.S2 + 139), (byte)c.V0);
                a.WriteU8((uint)(c.S2 + 137), (byte)c.V1);
                goto L14;
                L9:
                c.V1 = a.ReadU16((uint)(c.S2 + 46));
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (c.V1 < 2) ? 1U : 0U;
                }
                else
                {
                    c.V0 = (c.V1 < 2) ? 1U : 0U;
                    if (c.V0 != 0)
                    {
                        if (c.V1 == 0)
                        {
                            c.V0 = 4;
                            goto L10;
                        }
                        c.V0 = 4;
                        goto L14;
                    }
                    c.V0 = 2;
                    if (c.V1 != c.V0)
                    {
                        goto L14;
                    }
                    goto L12;
                    L10:
                    c.V1 = a.ReadU32((uint)(c.S2 + 8));
                    a.WriteU16((uint)(c.S2 + 232), (ushort)c.V0);
                    if ((int)c.V1 >= 0)
                    {
                        a.WriteU16((uint)(c.S2 + 234), (ushort)0);
                    }
                    else
                    {
                        a.WriteU16((uint)(c.S2 + 234), (ushort)0);
                        c.V1 = (uint)(c.V1 + 3);
                    }
                    c.A0 = a.ReadU32((uint)(c.S2 + 12));
                    c.V0 = (uint)((int)c.V1 >> 2);
                    if ((int)c.A0 >= 0)
                    {
                        a.WriteU32((uint)(c.S2 + 8), c.V0);
                    }
                    else
                    {
                        a.WriteU32((uint)(c.S2 + 8), c.V0);
                        c.A0 = (uint)(c.A0 + 3);
                    }
                    c.V1 = a.ReadU8((uint)(c.S2 + 158));
                    c.V0 = (uint)((int)c.A0 >> 2);
                    // When +158 is set, both quartered values are negated. This mirrors the setup
                    // in L6, where +158 picked the sign of +8.
                    if (c.V1 == 0)
                    {
                        a.WriteU32((uint)(c.S2 + 12), c.V0);
                    }
                    else
                    {
                        a.WriteU32((uint)(c.S2 + 12), c.V0);
                        c.V0 = a.ReadU32((uint)(c.S2 + 8));
                        c.V1 = a.ReadU32((uint)(c.S2 + 12));
                        c.V0 = (uint)(0 - c.V0);
                        c.V1 = (uint)(0 - c.V1);
                        a.WriteU32((uint)(c.S2 + 8), c.V0);
                        a.WriteU32((uint)(c.S2 + 12), c.V1);
                    }
                    // Sets +159 to 1, +161 to 0 and +160 to 128, then advances the sub-step
                    // through L11.
                    c.V0 = 1;
                    a.WriteU8((uint)(c.S2 + 159), (byte)c.V0);
                    c.V0 = a.ReadU16((uint)(c.S2 + 46));
                    c.V1 = 128;
                    a.WriteU8((uint)(c.S2 + 161), (byte)0);
                    a.WriteU8((uint)(c.S2 + 160), (byte)c.V1);
                    goto L11;
                }
                // Bit 0 of the global word at 2147745792-13928 writes 3 or 4294967293 (-3) to +140
                // on both records. The same word then drives the test below.
                c.V0 = 2147745792;
                c.V0 = a.ReadU32((uint)((uint)c.V0 - 13928));
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 3;
                }
                else
                {
                    c.V0 = 3;
                    c.V0 = 4294967293;
                }
                a.WriteU16((uint)(c.S2 + 140), (ushort)c.V0);
                a.WriteU16((uint)(c.S2 + 328), (ushort)c.V0);
                // Multiplying by 2863311531 and shifting the high word right 2 gives the word
                // divided by 6. The code multiplies the quotient back by 6 and compares. For
                // example, 12 gives 12*2863311531>>32 = 8, then 8>>2 = 2 and 2*6 = 12, so +148
                // drops by one.
                c.V0 = 2863267840;
                c.A0 = 2147745792;
                c.A0 = a.ReadU32((uint)((uint)c.A0 - 13928));
                c.V0 = (uint)(c.V0 | 43691);
                ulong mult_14 = (ulong)c.A0 * c.V0;
                c.LO = unchecked((uint)mult_14);
                c.HI = (uint)(mult_14 >> 32);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 2;
                c.V0 = (uint)(c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.V0 << 1);
                if (c.A0 == c.V0)
                {
                    c.V0 = a.ReadU16((uint)(c.S2 + 148));
                    c.V0 = (uint)(c.V0 - 1);
                    a.WriteU16((uint)(c.S2 + 148), (ushort)c.V0);
                }
                c.A0 = a.ReadU8((uint)(c.S2 + 138));
                c.RA = 2149402112;
                UnkCollisionFunc4_cat(c, m);
                a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
                // The byte at +160 is decremented on every path. Only when the signed +148 has
                // reached 0 does the sub-step advance to 2.
                c.V0 = a.ReadU8((uint)(c.S2 + 160));
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 148));
                c.V0 = (uint)(c.V0 - 1);
                if (c.V1 != 0)
                {
                    a.WriteU8((uint)(c.S2 + 160), (byte)c.V0);
                    goto L14;
                }
                a.WriteU8((uint)(c.S2 + 160), (byte)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 46));
                L11:
                c.V0 = (uint)(c.V0 + 1);
                a.WriteU16((uint)(c.S2 + 46), (ushort)c.V0);
                goto L14;
                L12:
                c.A0 = (uint)(c.S2 + 188);
                c.RA = 2149402164;
                DestroyEntity_cat(c, m);
                L13:
                c.A0 = c.S2;
                c.RA = 2149402172;
                DestroyEntity_cat(c, m);
                goto L15;
            }
            L14:
            c.V0 = a.ReadU32((uint)(c.S2 + 124));
            if (c.V0 != 0)
            {
                c.A0 = a.ReadU16((uint)(c.S2 + 194));
                c.V0 = a.ReadU16((uint)(c.S2 + 6));
                c.A1 = a.ReadU16((uint)(c.S2 + 190));
                c.A0 = (uint)(c.A0 - c.V0);
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = a.ReadU16((uint)(c.S2 + 2));
                c.A0 = (uint)(0 - c.A0);
                c.A1 = (uint)(c.A1 - c.V0);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149402244;
                SoTN_main.ratan2(c, m);
                // The angle plus 1024, cut to signed 16 bits, feeds rcos and rsin. Each result is
                // multiplied by the signed +148 and shifted right 12. For example, an rcos of 4096
                // with +148 at 16 gives 65536>>12 = 16 for +146.
                c.S1 = c.V0;
                c.S0 = (uint)(c.S1 + 1024);
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149402268;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 148));
                long mult_15 = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = unchecked((uint)mult_15);
                c.HI = (uint)(mult_15 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16((uint)(c.S2 + 146), (ushort)c.V0);
                c.RA = 2149402300;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 148));
                long mult_16 = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = unchecked((uint)mult_16);
                c.HI = (uint)(mult_16 >> 32);
                // The angle plus 256 drives +16 and +18 as (value*5)>>10. The shift is logical,
                // but only the low 16 bits are stored, and those match a signed shift. For
                // example, 4096 gives 20480>>10 = 20.
                c.S1 = (uint)(c.S1 + 256);
                c.S1 = c.S1 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16((uint)(c.S2 + 144), (ushort)c.V0);
                c.RA = 2149402344;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V1 = (uint)(c.V0 << 2);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = c.V1 >> 10;
                a.WriteU16((uint)(c.S2 + 16), (ushort)c.V1);
                c.RA = 2149402368;
                SoTN_main.rsin(c, m);
                c.A0 = 4;
                c.V0 = (uint)(0 - c.V0);
                c.V1 = (uint)(c.V0 << 2);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = c.V1 >> 10;
                c.V0 = 8;
                a.WriteU16((uint)(c.S2 + 18), (ushort)c.V1);
                // Writes 8 to bytes +70 and +71, then calls func_us_801D3468 with A0=4 and S2
                // still holding the record.
                a.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
                a.WriteU8((uint)(c.S2 + 71), (byte)c.V0);
                c.RA = 2149402408;
                func_us_801D3468(c, m);
            }
            L15:
            c.RA = a.ReadU32((uint)(c.SP + 68));
            c.S2 = a.ReadU32((uint)(c.SP + 64));
            c.S1 = a.ReadU32((uint)(c.SP + 60));
            c.S0 = a.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 72);
        }

        /// <summary>
        /// Runs the L7 countdown and then the same angle tail as EntitySlime, without building a
        /// frame of its own. It needs S2 holding the record and SP pointing at a 72-byte frame laid
        /// out as EntitySlime's, which it pops at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4470(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;

            c.V0 = a.ReadU8((uint)(c.S2 + 139));
            if (c.V0 != 0)
            {
                c.A0 = a.ReadU8((uint)(c.S2 + 138));
                c.RA = 2149401740;
                UnkCollisionFunc4_cat(c, m);
                a.WriteU8((uint)(c.S2 + 138), (byte)c.V0);
            }
            c.V0 = a.ReadU8((uint)(c.S2 + 136));
            c.V0 = (uint)(c.V0 - 1);
            a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
            c.V0 = (uint)(c.V0 & 255);
            if (c.V0 != 0)
            {
                c.V0 = 16;
            }
            else
            {
                c.V0 = 16;
                c.V1 = a.ReadU8((uint)(c.S2 + 139));
                if (c.V1 == 0)
                {
                    a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                }
                else
                {
                    a.WriteU8((uint)(c.S2 + 136), (byte)c.V0);
                    c.V0 = 1;
                    a.WriteU8((uint)(c.S2 + 327), (byte)c.V0);
                    goto L0;
                }
                a.WriteU8((uint)(c.S2 + 327), (byte)0);
                L0:
                c.V1 = a.ReadU8((uint)(c.S2 + 137));
                c.V0 = a.ReadU8((uint)(c.S2 + 139));
                c.V1 = (uint)(c.V1 - 1);
                c.V0 = (uint)(c.V0 ^ 1);
                a.WriteU8((uint)(c.S2 + 139), (byte)c.V0);
                a.WriteU8((uint)(c.S2 + 137), (byte)c.V1);
            }
            c.V0 = a.ReadU32((uint)(c.S2 + 124));
            if (c.V0 != 0)
            {
                c.A0 = a.ReadU16((uint)(c.S2 + 194));
                c.V0 = a.ReadU16((uint)(c.S2 + 6));
                c.A1 = a.ReadU16((uint)(c.S2 + 190));
                c.A0 = (uint)(c.A0 - c.V0);
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = a.ReadU16((uint)(c.S2 + 2));
                c.A0 = (uint)(0 - c.A0);
                c.A1 = (uint)(c.A1 - c.V0);
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149402244;
                SoTN_main.ratan2(c, m);
                c.S1 = c.V0;
                c.S0 = (uint)(c.S1 + 1024);
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149402268;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 148));
                long mult_19 = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = unchecked((uint)mult_19);
                c.HI = (uint)(mult_19 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16((uint)(c.S2 + 146), (ushort)c.V0);
                c.RA = 2149402300;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)a.ReadU16((uint)(c.S2 + 148));
                long mult_20 = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = unchecked((uint)mult_20);
                c.HI = (uint)(mult_20 >> 32);
                c.S1 = (uint)(c.S1 + 256);
                c.S1 = c.S1 << 16;
                c.S1 = (uint)((int)c.S1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                a.WriteU16((uint)(c.S2 + 144), (ushort)c.V0);
                c.RA = 2149402344;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1;
                c.V1 = (uint)(c.V0 << 2);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = c.V1 >> 10;
                a.WriteU16((uint)(c.S2 + 16), (ushort)c.V1);
                c.RA = 2149402368;
                SoTN_main.rsin(c, m);
                c.A0 = 4;
                c.V0 = (uint)(0 - c.V0);
                c.V1 = (uint)(c.V0 << 2);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = c.V1 >> 10;
                c.V0 = 8;
                a.WriteU16((uint)(c.S2 + 18), (ushort)c.V1);
                a.WriteU8((uint)(c.S2 + 70), (byte)c.V0);
                a.WriteU8((uint)(c.S2 + 71), (byte)c.V0);
                c.RA = 2149402408;
                func_us_801D3468(c, m);
            }
            // Pops a frame this method never pushed, so calling it without that frame in place
            // corrupts SP, RA and S0–S2.
            c.RA = a.ReadU32((uint)(c.SP + 68));
            c.S2 = a.ReadU32((uint)(c.SP + 64));
            c.S1 = a.ReadU32((uint)(c.SP + 60));
            c.S0 = a.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 72);
        }

        /// <summary>
        /// Destroys the record in S2 and pops the caller's 72-byte frame, as the L13 path in
        /// EntitySlime does. The same precondition on S2 and SP applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4634(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)(object)m;

            c.A0 = c.S2;
            c.RA = 2149402172;
            DestroyEntity_cat(c, m);
            c.RA = a.ReadU32((uint)(c.SP + 68));
            c.S2 = a.ReadU32((uint)(c.SP + 64));
            c.S1 = a.ReadU32((uint)(c.SP + 60));
            c.S0 = a.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 72);
        }
    }

}
