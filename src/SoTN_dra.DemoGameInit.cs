using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
        /// <summary>
        /// Sets the selector word at base+29856 (base is 2148073472 throughout), then the stat,
        /// gear and flag slots that follow from it. A0 is the mode passed down from DemoInit. Mode
        /// 2 takes the selector from a byte table; any other mode remaps a few existing selector
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DemoGameInit(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A1 = 2;
            if (c.A0 == c.A1) {
                memory.WriteU32(c.SP + 16, c.RA);
            } else {
                memory.WriteU32(c.SP + 16, c.RA);
                // Remap chain: 12 becomes 19, 13 becomes 20, 2 becomes 21, and 45 becomes 53. Each
                // test rereads the word, but no result matches a later test, so at most one remap
                // fires.
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 12;
                if (c.V1 != c.V0) {
                    c.V0 = 13;
                } else {
                    c.V0 = 13;
                    c.V0 = 19;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 29856, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 13;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 20;
                } else {
                    c.V0 = 20;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 29856, c.V0);
                }
                // A1 still holds 2 from the mode test, so this compares against the constant 2.
                c.V0 = 2148073472;
                c.V0 = memory.ReadU32(c.V0 + 29856);
                if (c.V0 != c.A1) {
                    c.V0 = 21;
                } else {
                    c.V0 = 21;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 29856, c.V0);
                }
                // Only 45 reaches label0 with 53 in V0. Every other value jumps past the store and
                // keeps its current value.
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 45;
                if (c.V1 != c.V0) {
                    c.V0 = 53;
                    goto label1;
                }
                c.V0 = 53;
                goto label0;
            }
            // Mode 2 path. The low 5 bits give an index from 0 to 31. The index is kept at
            // 2148728832+30100, where DemoOpenFile uses it for the file name. It also picks one
            // byte from the table at 2148139008+9276, which becomes the selector. Example: a word
            // ending in 0x25 gives index 5.
            c.V0 = 2148073472;
            c.V0 = memory.ReadU32(c.V0 + 31896);
            c.V0 = c.V0 & 31;
            c.At = 2148728832;
            memory.WriteU32(c.At + 30100, c.V0);
            c.At = 2148139008;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU8(c.At + 9276);
label0:
            c.At = 2148073472;
            memory.WriteU32(c.At + 29856, c.V0);
label1:
            c.A0 = 0;
            c.RA = 0x800EFCB0;
            InitStatsAndGear(c, m);
            c.V1 = 2148073472;
            c.V1 = memory.ReadU32(c.V1 + 29856);
            c.V0 = 31;
            // Selector 31 keeps only the InitStatsAndGear state and returns without calling
            // func_800F53A4.
            if (c.V1 == c.V0) {
                c.V0 = 99;
            } else {
                c.V0 = 99;
                c.V1 = 2148073472;
                c.V1 = c.V1 + 31720;
                memory.WriteU32(c.V1, c.V0);
                // V1 starts at base+31093 (31720 - 627). A0 counts down from 17 and the loop stops
                // once it reaches -1. That gives 18 writes of 3, covering bytes base+31093 down to
                // base+31076.
                c.V0 = 3;
                c.A0 = 17;
                c.V1 = c.V1 - 627;
                while (true) {
                    Interrupts.Poll(c, m);
                    memory.WriteU8(c.V1, (byte)c.V0);
                    c.A0 = c.A0 - 1;
                    if ((int)c.A0 < 0) {
                        break;
                    }
                    c.V1 = c.V1 - 1;
                }
                c.V1 = c.V1 - 1;
                // Sets bytes base+31094 through base+31105 to 1. These are offsets 18 to 29 from
                // base+31076, directly after the run of 3s.
                c.A0 = 18;
                c.V1 = 1;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.At = 2148073472;
                    c.At = c.At + c.A0;
                    memory.WriteU8(c.At + 31076, (byte)c.V1);
                    c.A0 = c.A0 + 1;
                    c.V0 = (int)c.A0 < 30 ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T1 = 1u;
                }
                c.T1 = 1u;
                // A0 now points at base+31085. The byte store turns offset 9 of the run of 3s into
                // 1. Later stores use A0 as a base, so they hit the same words as the absolute
                // stores: A0+655 is base+31740 and A0+659 is base+31744. Likewise A0+571 is
                // base+31656, A0+579/583/587/595 are base+31664/31668/31672/31680, A0+671 is
                // base+31756 and A0+5 is base+31090.
                c.A0 = 2148073472;
                c.A0 = c.A0 + 31085;
                // Defaults for every selector that no block below overrides. T0 = 20, A2 = 10, A1
                // = 26, A3 = 2 and T2 = 30 serve both as stored values and, further down, as
                // compare values.
                c.V0 = 80;
                c.T2 = 30;
                memory.WriteU8(c.A0, (byte)c.T1);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31648, c.V0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31652, c.V0);
                c.V0 = 99;
                c.T0 = 20;
                c.A2 = 10;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31660, c.V0);
                c.V0 = 92;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31744, c.V0);
                c.V0 = 5;
                c.A1 = 26;
                c.A3 = 2;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31748, c.V0);
                c.V0 = 48;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31760, c.V0);
                c.V0 = 57;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31764, c.V0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31768, c.V0);
                c.V0 = 2148073472;
                c.V0 = memory.ReadU32(c.V0 + 29856);
                c.V1 = 19;
                c.At = 2148073472;
                memory.WriteU32(c.At + 31740, 0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31656, c.T2);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31668, c.T0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31664, c.T0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31672, c.A2);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31676, c.A2);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31680, c.A2);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31684, c.A2);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31752, c.A1);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31756, c.A3);
                // V1 holds 19 here, so selector 19 writes 2 to base+31740 and 19 itself to
                // base+31744.
                if (c.V0 == c.V1) {
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.A3);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V1);
                }
                c.V0 = 2148073472;
                c.V0 = memory.ReadU32(c.V0 + 29856);
                // Selector 26. V1 still holds 19 from the default block, so base+31744 gets 19.
                if (c.V0 != c.A1) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    memory.WriteU32(c.A0 + 655, c.V0);
                    memory.WriteU32(c.A0 + 659, c.V1);
                }
                // From here the tests come in pairs that share one reread of the selector. The
                // constant set in both arms of the first test is the compare value for the second.
                // No block writes the selector, so at most one block's overrides apply.
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 25;
                if (c.V1 != c.V0) {
                    c.V0 = 27;
                } else {
                    c.V0 = 27;
                    c.V0 = 86;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 27;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    memory.WriteU32(c.A0 + 655, c.V0);
                    c.V0 = 86;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V0 = 60;
                    memory.WriteU8(c.A0 + 5, (byte)c.T1);
                    memory.WriteU32(c.A0 + 571, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 28;
                if (c.V1 != c.V0) {
                    c.V0 = 21;
                } else {
                    c.V0 = 21;
                    c.V0 = 88;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 21;
                }
                if (c.V1 != c.V0) {
                    c.A1 = 30;
                } else {
                    c.A1 = 30;
                    c.V0 = 88;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V0 = 15;
                    memory.WriteU32(c.A0 + 587, c.V0);
                }
                c.V0 = 2148073472;
                c.V0 = memory.ReadU32(c.V0 + 29856);
                // T2 is 30, so this is selector 30.
                if (c.V0 != c.T2) {
                    c.V0 = 60;
                } else {
                    c.V0 = 60;
                    memory.WriteU32(c.A0 + 571, c.V0);
                    c.V0 = 98;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V0 = 50;
                    memory.WriteU32(c.A0 + 655, c.A3);
                    memory.WriteU32(c.A0 + 583, c.V0);
                    memory.WriteU32(c.A0 + 579, c.V0);
                    memory.WriteU32(c.A0 + 587, c.T0);
                    memory.WriteU32(c.A0 + 595, c.T0);
                    memory.WriteU32(c.A0 + 671, c.A2);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 22;
                if (c.V1 != c.V0) {
                    c.V0 = 29;
                } else {
                    c.V0 = 29;
                    c.V0 = 3;
                    memory.WriteU32(c.A0 + 655, c.V0);
                    c.V0 = 93;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 29;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 113;
                } else {
                    c.V0 = 113;
                    memory.WriteU32(c.A0 + 659, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 18;
                if (c.V1 != c.V0) {
                    c.V0 = 20;
                } else {
                    c.V0 = 20;
                    c.V0 = 98;
                    memory.WriteU32(c.A0 + 659, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 20;
                }
                // Selector 20 stores V1 into base+31672 and base+31680; V1 still holds 20 at this
                // point. It stores A1, which is 30, into base+31656.
                if (c.V1 != c.V0) {
                    c.V0 = 90;
                } else {
                    c.V0 = 90;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 7;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 8;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V1);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V1);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31656, c.A1);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 24;
                if (c.V1 != c.V0) {
                    c.V0 = 56;
                } else {
                    c.V0 = 56;
                    c.V0 = 110;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 7;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 9;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 10;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 56;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 80;
                } else {
                    c.V0 = 80;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31668, c.V0);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31664, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 55;
                if (c.V1 != c.V0) {
                    c.V0 = 61;
                } else {
                    c.V0 = 61;
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31756, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 61;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 98;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 41;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31752, c.V0);
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 35;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 70;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31656, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 54;
                if (c.V1 != c.V0) {
                    c.V0 = 53;
                } else {
                    c.V0 = 53;
                    c.V0 = 4;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 14;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 42;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31752, c.V0);
                    c.V0 = 60;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 200;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31668, c.V0);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31664, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 53;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 35;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 70;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31656, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 58;
                if (c.V1 != c.V0) {
                    c.V0 = 60;
                } else {
                    c.V0 = 60;
                    c.V0 = 98;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 60;
                }
                // From here A0 holds the compare value 40 instead of the base+31085 pointer. The
                // remaining stores therefore use absolute addresses.
                if (c.V1 != c.V0) {
                    c.A0 = 40;
                } else {
                    c.A0 = 40;
                    c.V0 = 98;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 40;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 15;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31756, c.V0);
                    c.V0 = 9;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 80;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31656, c.V0);
                }
                c.V0 = 2148073472;
                c.V0 = memory.ReadU32(c.V0 + 29856);
                // Selector 40.
                if (c.V0 != c.A0) {
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 123;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 16;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 25;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 35;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 70;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31656, c.V0);
                    c.V0 = 80;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31668, c.V0);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31664, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 57;
                if (c.V1 != c.V0) {
                    c.V0 = 59;
                } else {
                    c.V0 = 59;
                    c.V0 = 104;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 7;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 8;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 30;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 35;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 99;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31660, c.V0);
                    c.V1 = 2148073472;
                    c.V1 = memory.ReadU32(c.V1 + 29856);
                    c.V0 = 59;
                }
                if (c.V1 != c.V0) {
                    c.V0 = 90;
                } else {
                    c.V0 = 90;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 7;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 3;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 30;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.V0 = 99;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31660, c.V0);
                }
                c.V1 = 2148073472;
                c.V1 = memory.ReadU32(c.V1 + 29856);
                c.V0 = 62;
                if (c.V1 != c.V0) {
                    c.V0 = 96;
                } else {
                    c.V0 = 96;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31744, c.V0);
                    c.V0 = 7;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31748, c.V0);
                    c.V0 = 15;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31756, c.V0);
                    c.V0 = 2;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31740, c.V0);
                    c.V0 = 30;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31672, c.V0);
                    c.V0 = 35;
                    c.At = 2148073472;
                    memory.WriteU32(c.At + 31680, c.V0);
                    c.At = 2148073472;
                    // A0 still holds 40, so selector 62 writes 40 to base+31660.
                    memory.WriteU32(c.At + 31660, c.A0);
                }
                // These four words are zeroed for every selector except 31, just before
                // func_800F53A4 runs.
                c.At = 2148073472;
                memory.WriteU32(c.At + 31792, 0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31796, 0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31800, 0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31804, 0);
                c.RA = 0x800F0324;
                func_800F53A4(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
#endif
        /// <summary>
        /// Loads a recorded input file of up to 8192 bytes into the buffer at 2149449728|32768. If
        /// the word at base+30892 is nonzero, no file is touched: two flag words are set instead,
        /// and the index at 2148728832+30100 is copied to base+31000. Otherwise A0 = 0 opens the
        /// fixed name at 2148401152-15216. Any other A0 opens a name built from the template at
        /// -15192, with the index written into it as two decimal digits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DemoOpenFile(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.V0 = 2148073472;
            c.V0 = memory.ReadU32(c.V0 + 30892);
            c.SP = c.SP - 280;
            memory.WriteU32(c.SP + 276, c.RA);
            if (c.V0 == 0) {
                memory.WriteU32(c.SP + 272, c.S0);
            } else {
                memory.WriteU32(c.SP + 272, c.S0);
                c.V1 = 2148728832;
                c.V1 = memory.ReadU32(c.V1 + 30100);
                c.V0 = 1;
                c.At = 2147942400;
                memory.WriteU32(c.At - 15464, c.V0);
                c.V0 = 32;
                c.At = 2147942400;
                memory.WriteU32(c.At - 17668, c.V0);
                c.At = 2148073472;
                memory.WriteU32(c.At + 31000, c.V1);
                goto label1;
            }
            if (c.A0 != 0) {
                c.A1 = 1717960704;
            } else {
                // Copies the 24-byte fixed name to the stack buffer at SP+16, because open is
                // given a pointer into this frame.
                c.A1 = 1717960704;
                c.A1 = 2148401152;
                c.A1 = c.A1 - 15216;
                c.V0 = memory.ReadU32(c.A1);
                c.V1 = memory.ReadU32(c.A1 + 4);
                c.A0 = memory.ReadU32(c.A1 + 8);
                memory.WriteU32(c.SP + 16, c.V0);
                memory.WriteU32(c.SP + 20, c.V1);
                memory.WriteU32(c.SP + 24, c.A0);
                c.V0 = memory.ReadU32(c.A1 + 12);
                c.V1 = memory.ReadU32(c.A1 + 16);
                c.A0 = memory.ReadU32(c.A1 + 20);
                memory.WriteU32(c.SP + 28, c.V0);
                memory.WriteU32(c.SP + 32, c.V1);
                memory.WriteU32(c.SP + 36, c.A0);
                c.A0 = c.SP + 16;
                goto label0;
            }
            // Two-digit conversion. 0x66666667 (1717960704 | 26215) times n, keeping the high
            // word, shifting right by 2 and subtracting the sign bit, gives n / 10 truncated
            // toward zero. For n = 23 the first quotient is 2. So '3' (3 + 48) is written at SP+32
            // and '2' at SP+31.
            c.V1 = 2148728832;
            c.V1 = memory.ReadU32(c.V1 + 30100);
            c.A1 = c.A1 | 26215;
            long __mulResult10 = (long)(int)c.V1 * (long)(int)c.A1;
            c.LO = (uint)__mulResult10;
            c.HI = (uint)(__mulResult10 >> 32);
            c.V0 = (uint)((int)c.V1 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V0;
            long __mulResult11 = (long)(int)c.A0 * (long)(int)c.A1;
            c.LO = (uint)__mulResult11;
            c.HI = (uint)(__mulResult11 >> 32);
            // Copies the 22-byte template (five words and a halfword). Its bytes at offsets 15 and
            // 16 are then overwritten by the two digits.
            c.A3 = 2148401152;
            c.A3 = c.A3 - 15192;
            c.V0 = memory.ReadU32(c.A3);
            c.A1 = memory.ReadU32(c.A3 + 4);
            c.A2 = memory.ReadU32(c.A3 + 8);
            memory.WriteU32(c.SP + 16, c.V0);
            memory.WriteU32(c.SP + 20, c.A1);
            memory.WriteU32(c.SP + 24, c.A2);
            c.V0 = memory.ReadU32(c.A3 + 12);
            c.A1 = memory.ReadU32(c.A3 + 16);
            c.A2 = (uint)(short)memory.ReadU16(c.A3 + 20);
            memory.WriteU32(c.SP + 28, c.V0);
            memory.WriteU32(c.SP + 32, c.A1);
            memory.WriteU16(c.SP + 36, (ushort)c.A2);
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 + 48;
            c.V0 = (uint)((int)c.A0 >> 31);
            memory.WriteU8(c.SP + 32, (byte)c.V1);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 + 48;
            memory.WriteU8(c.SP + 31, (byte)c.A0);
            c.A0 = c.SP + 16;
label0:
            c.A1 = 1;
            c.RA = 0x800F046C;
            SoTN_main.open(c, m);
            c.S0 = c.V0;
            // A negative descriptor skips both read and close, so the buffer keeps what DemoInit
            // left in it.
            if ((int)c.S0 < 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A1 = 2149449728;
                c.A1 = c.A1 | 32768;
                c.A2 = 8192;
                c.RA = 0x800F0488;
                SoTN_main.read(c, m);
                c.A0 = c.S0;
                c.RA = 0x800F0490;
                SoTN_main.close(c, m);
            }
label1:
            c.RA = memory.ReadU32(c.SP + 276);
            c.S0 = memory.ReadU32(c.SP + 272);
            c.SP = c.SP + 280;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DemoSaveFile(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 288;
            memory.WriteU32(c.SP + 280, c.RA);
            memory.WriteU32(c.SP + 276, c.S1);
            memory.WriteU32(c.SP + 272, c.S0);
            c.A1 = 2148401152;
            c.A1 = c.A1 - 15216;
            c.V0 = memory.ReadU32(c.A1);
            c.V1 = memory.ReadU32(c.A1 + 4);
            c.A0 = memory.ReadU32(c.A1 + 8);
            memory.WriteU32(c.SP + 16, c.V0);
            memory.WriteU32(c.SP + 20, c.V1);
            memory.WriteU32(c.SP + 24, c.A0);
            c.V0 = memory.ReadU32(c.A1 + 12);
            c.V1 = memory.ReadU32(c.A1 + 16);
            c.A0 = memory.ReadU32(c.A1 + 20);
            memory.WriteU32(c.SP + 28, c.V0);
            memory.WriteU32(c.SP + 32, c.V1);
            memory.WriteU32(c.SP + 36, c.A0);
            c.S1 = c.SP + 16;
            c.A0 = c.S1;
            c.A1 = 512;
            c.RA = 0x800F04FC;
            SoTN_main.open(c, m);
            c.S0 = c.V0;
            // If open fails, it returns without calling close. If write fails, the descriptor is
            // still closed, but DebugInputWait_dra is not called.
            if ((int)c.S0 < 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A1 = 2149449728;
                c.A1 = c.A1 | 32768;
                c.A2 = 8192;
                c.RA = 0x800F0518;
                SoTN_main.write(c, m);
                if ((int)c.V0 < 0) {
                    c.A0 = c.S0;
                    c.RA = 0x800F0528;
                    SoTN_main.close(c, m);
                } else {
                    c.A0 = c.S0;
                    c.RA = 0x800F0538;
                    SoTN_main.close(c, m);
                    if ((int)c.V0 >= 0) {
                        c.V0 = 2148401152;
                        c.V0 = memory.ReadU32(c.V0 - 15168);
                        c.V1 = 2148401152;
                        c.V1 = (uint)(sbyte)memory.ReadU8(c.V1 - 15164);
                        memory.WriteU32(c.SP + 16, c.V0);
                        memory.WriteU8(c.SP + 20, (byte)c.V1);
                        c.A0 = c.S1;
                        c.RA = 0x800F0560;
                        DebugInputWait_dra(c, m);
                    }
                }
            }
            c.RA = memory.ReadU32(c.SP + 280);
            c.S1 = memory.ReadU32(c.SP + 276);
            c.S0 = memory.ReadU32(c.SP + 272);
            c.SP = c.SP + 288;
        }
#if false // Left out of the build (see README): needs DemoGameInit, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DemoInit(CpuContext c, IMemory m) {
            PSMemory memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.V0 = 2149449728;
            c.V0 = c.V0 | 32768;
            memory.WriteU32(c.SP + 20, c.RA);
            c.At = 2148728832;
            memory.WriteU32(c.At + 30096, c.V0);
            memory.WriteU32(c.V0 + 0, 0);
            c.RA = 0x800F05A0;
            DemoGameInit(c, m);
            c.V0 = 1;
            if (c.S0 == c.V0) {
                c.V0 = (int)c.S0 < 2 ? 1u : 0u;
            } else {
                // The compare is signed, so negative modes take the < 2 branch and leave through
                // the S0 != 0 test.
                c.V0 = (int)c.S0 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.S0 != 0) goto label1;
                } else {
                    c.V0 = 2;
                    if (c.S0 != c.V0) goto label1;
                }
                c.A0 = c.S0;
                c.RA = 0x800F05D8;
                DemoOpenFile(c, m);
                if (c.S0 != 0) {
                    c.V0 = 4;
                    goto label0;
                }
                c.V0 = 4;
                c.V0 = 1;
                goto label0;
            }
            c.V0 = 2;
label0:
            c.At = 2148073472;
            memory.WriteU32(c.At + 30996, c.V0);
label1:
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
#endif
    }
}
