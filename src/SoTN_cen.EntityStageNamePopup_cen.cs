/*
 * Runs a per-call state machine for one entity whose pointer arrives in A0 and stays in S2 for
 * every helper below. The entity's state halfword at +44 selects the phase: state 0 builds a chain
 * of 87 linked nodes and runs the first show step, state 1 steps through a five-entry table of
 * show steps, state 2 counts down 64 calls, and state 3 runs four hide steps before the entity is
 * destroyed. A step halfword at +46 orders the steps inside states 1 and 3, and
 * StageNamePopupNextStep advances it. The phases share a countdown at +128, two fade levels at
 * +144 and +146, and pointers into the node chain at +124, +132, +136 and +140. Helpers change S0,
 * S1, S3 and S4 freely, because the entry method saves those registers and restores them at its
 * end.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_cen
    {
        /// <summary>
        /// Entry point for the entity, called with its pointer in A0. It dispatches on the state at
        /// +44. If the entity survives, it then prints the state and step through two FntPrint
        /// calls; otherwise it hands the entity to DestroyEntity_cen. The saved registers are
        /// restored on both paths. The only exits that skip the restore are the two early returns
        /// taken when StageNamePopupShow reports an unmatched table target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_cen(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 168-byte frame and saves RA and S0–S4 at offsets 144–164. The helpers
            // rely on this, since they overwrite those registers without saving them.
            c.SP = c.SP - 168;
            a.WriteU32(c.SP + 152, c.S2);
            // S2 keeps the entity pointer for the whole call, and every helper reads and writes
            // entity fields through it.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 164, c.RA);
            a.WriteU32(c.SP + 160, c.S4);
            a.WriteU32(c.SP + 156, c.S3);
            a.WriteU32(c.SP + 148, c.S1);
            a.WriteU32(c.SP + 144, c.S0);
            // The state drives the branch chain below. A2 is left at 1 and later doubles as the
            // step value StageNamePopupHide compares against.
            c.A0 = a.ReadU16(c.S2 + 44);
            c.A2 = 1;
            bool destroy = false;
            if (c.A0 == c.A2) {
                c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
                if (StageNamePopupShow(c, m, a)) {
                    return;
                }
            }
            else
            {
                c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
                // The state is 2 or higher here. State 2 is tested first; any value that is
                // neither 2 nor 3 falls through with no action and is only printed.
                if (c.V0 == 0) {
                    c.A1 = 2;
                    if (c.A0 == c.A1) {
                        c.V0 = 3;
                        // State 2 waits for a countdown that StageNamePopupShown set to 64. It
                        // decrements the countdown once per call, so state 3 begins on the 64th
                        // call after Shown.
                        c.V0 = a.ReadU32(c.S2 + 128);
                        c.V0 = c.V0 - 1;
                        if (c.V0 != 0) {
                            a.WriteU32(c.S2 + 128, c.V0);
                        }
                        else
                        {
                            // When the countdown reaches 0, the step is cleared before the state
                            // changes to 3, so that StageNamePopupHide starts at step 0.
                            a.WriteU32(c.S2 + 128, c.V0);
                            c.V0 = 3;
                            a.WriteU16(c.S2 + 46, 0);
                            a.WriteU16(c.S2 + 44, (ushort)c.V0);
                        }
                    }
                    else
                    {
                        c.V0 = 3;
                        if (c.A0 == c.V0) {
                            // Before this call, A2 holds 1, A1 holds 2 and A0 holds 3.
                            // StageNamePopupHide uses these three values as the step numbers for
                            // its branches, so they must not change before the call.
                            destroy = StageNamePopupHide(c, m, a);
                        }
                    }
                }
                else
                {
                    c.A1 = 2;
                    if (c.A0 == 0) {
                        // State 0 runs setup. If setup is refused, the entity is destroyed at
                        // once. If setup succeeds, the first show step runs in the same call, so
                        // no frame passes with an unfilled chain.
                        if (!StageNamePopupSetup(c, m, a)) {
                            destroy = true;
                        }
                        else if (StageNamePopupShow(c, m, a)) {
                            return;
                        }
                    }
                }
            }
            // Only a refused setup or a finished StageNamePopupClose sets destroy. Every other
            // path reaches the two prints instead.
            if (destroy) {
                c.A0 = c.S2;
                c.RA = 2149167648;
                DestroyEntity_cen(c, m);
            }
            else
            {
                // Prints the state and then the step, each through a format string at a fixed
                // address. This happens every call the entity is kept alive.
                c.A1 = a.ReadU16(c.S2 + 44);
                c.A0 = 2149122048;
                c.A0 = c.A0 - 10812;
                c.RA = 2149167676;
                SoTN_main.FntPrint(c, m);
                c.A1 = a.ReadU16(c.S2 + 46);
                c.A0 = 2149122048;
                c.A0 = c.A0 - 10796;
                c.RA = 2149167696;
                SoTN_main.FntPrint(c, m);
            }
            // Restores the registers saved at entry, in the reverse role of the stores above, and
            // releases the 168-byte frame.
            c.RA = a.ReadU32(c.SP + 164);
            c.S4 = a.ReadU32(c.SP + 160);
            c.S3 = a.ReadU32(c.SP + 156);
            c.S2 = a.ReadU32(c.SP + 152);
            c.S1 = a.ReadU32(c.SP + 148);
            c.S0 = a.ReadU32(c.SP + 144);
            c.SP = c.SP + 168;
            return;
        }

        /// <summary>
        /// Builds the node chain the later steps animate. It returns false without touching the
        /// entity if either global guard is non-zero or the allocation call returns -1. On success
        /// it records the chain in the entity, fills all 87 nodes, sets the countdown to 32 and
        /// returns true.
        /// </summary>
        private static bool StageNamePopupSetup(CpuContext c, IMemory m, PSMemory a)
        {
            // The first guard is a global word; any non-zero value refuses setup.
            c.V0 = 2148073472;
            c.V0 = a.ReadU32(c.V0 + 30996);
            if (c.V0 != 0) {
                return false;
            }
            // The second guard is a global byte, the same one StageNamePopupShown sets to 1. Once
            // one popup has been shown, later instances are refused here until that byte is
            // cleared.
            c.V0 = 2147745792;
            c.V0 = a.ReadU8(c.V0 - 16914);
            if (c.V0 != 0) {
                return false;
            }
            // Initializes the entity from a fixed table entry before any fields are written. This
            // order matters, because the writes below would otherwise be overwritten.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1076;
            c.RA = 2149164680;
            InitializeEntity_cen(c, m);
            // Calls the function whose address is stored in a global word, passing 4 and 87. The
            // 87 equals the number of nodes filled below: 4 + 2 + 1 + 40 + 40.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 87;
            c.RA = 2149164704;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1. That value is the
            // failure case and refuses setup.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                return false;
            }
            // Computes index × 52 as ((i×3)×4 + i)×4, then adds a fixed base. For index 2, that
            // gives ((6×4)+2)×4 = 104 bytes past the base. Nodes are 52 bytes apart and linked
            // through the word at offset 0.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            // Records the index at +100 and the chain head at +124, then sets bit 0x800000 in the
            // flag word at +52.
            c.V0 = a.ReadU32(c.S2 + 52);
            c.V1 = 8388608;
            a.WriteU32(c.S2 + 100, c.A0);
            a.WriteU32(c.S2 + 124, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0) {
                a.WriteU32(c.S2 + 52, c.V0);
            }
            else
            {
                // Walks the whole chain through the next pointers at offset 0 and writes 8 to each
                // node's +50 halfword. Nodes not refilled below keep this value.
                a.WriteU32(c.S2 + 52, c.V0);
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            // The fill starts again from the head and walks node by node in chain order. The order
            // of the blocks below therefore fixes which node each stored pointer (+136, +132,
            // +140) refers to.
            c.S0 = a.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.S3 = 17;
            c.T7 = 415;
            c.T2 = 4;
            c.T1 = 120;
            c.T0 = 40;
            c.A3 = 12;
            c.A2 = 157;
            c.A1 = 128;
            c.A0 = 197;
            c.V1 = 8;
            c.V0 = 192;
            // Two iterations, each filling a pair of nodes, cover the first four nodes. In each
            // pair, the +8/+20 fields span 12–128 for the first node and 128–244 for the second,
            // so the two halves meet at 128.
            while (true) {
                Interrupts.Poll(c, m);
                // V0 is reset to 192 before each iteration, so +38 receives 192 − S1. The first
                // pair gets 192 and the second pair gets 191.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.T4 = 124;
                c.T6 = 64;
                c.T3 = 104;
                // In this block each value goes into two fields at once: +8 and +32 get 12, +20
                // and +44 get 128, +10 and +22 get 157, and +34 and +46 get 197. Those fields stay
                // pairwise equal from here on.
                a.WriteU16(c.S0 + 26, (ushort)c.S3);
                a.WriteU16(c.S0 + 14, (ushort)c.T7);
                a.WriteU8(c.S0 + 36, (byte)c.T2);
                a.WriteU8(c.S0 + 12, (byte)c.T2);
                a.WriteU8(c.S0 + 48, (byte)c.T1);
                a.WriteU8(c.S0 + 24, (byte)c.T1);
                a.WriteU8(c.S0 + 25, (byte)0);
                a.WriteU8(c.S0 + 13, (byte)0);
                a.WriteU8(c.S0 + 49, (byte)c.T0);
                a.WriteU8(c.S0 + 37, (byte)c.T0);
                a.WriteU16(c.S0 + 8, (ushort)c.A3);
                a.WriteU16(c.S0 + 32, (ushort)c.A3);
                a.WriteU16(c.S0 + 10, (ushort)c.A2);
                a.WriteU16(c.S0 + 22, (ushort)c.A2);
                a.WriteU16(c.S0 + 20, (ushort)c.A1);
                a.WriteU16(c.S0 + 44, (ushort)c.A1);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                // Moves to the second node of the pair, which reuses most values but covers
                // 128–244 and uses the other byte values (8, 124, 64, 104).
                c.S0 = a.ReadU32(c.S0);
                c.T5 = 244;
                a.WriteU16(c.S0 + 26, (ushort)c.S3);
                a.WriteU16(c.S0 + 14, (ushort)c.T7);
                a.WriteU8(c.S0 + 36, (byte)c.V1);
                a.WriteU8(c.S0 + 12, (byte)c.V1);
                a.WriteU8(c.S0 + 48, (byte)c.T4);
                a.WriteU8(c.S0 + 24, (byte)c.T4);
                a.WriteU8(c.S0 + 25, (byte)c.T6);
                a.WriteU8(c.S0 + 13, (byte)c.T6);
                a.WriteU8(c.S0 + 49, (byte)c.T3);
                a.WriteU8(c.S0 + 37, (byte)c.T3);
                a.WriteU16(c.S0 + 8, (ushort)c.A1);
                a.WriteU16(c.S0 + 32, (ushort)c.A1);
                a.WriteU16(c.S0 + 10, (ushort)c.A2);
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                // S1 has already been incremented, so the test is false after the second pass and
                // the loop runs exactly twice.
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                a.WriteU16(c.S0 + 22, (ushort)c.A2);
                a.WriteU16(c.S0 + 20, (ushort)c.T5);
                a.WriteU16(c.S0 + 44, (ushort)c.T5);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 192;
            }
            c.V0 = 192;
            c.S1 = 0;
            c.T8 = 17;
            c.S4 = 415;
            c.T2 = 17;
            c.A2 = 413;
            c.V0 = 4;
            // +136 is set to the fifth node. The fade-in steps later recolour this node and the
            // sixth node as a pair.
            a.WriteU32(c.S2 + 136, c.S0);
            a.WriteU8(c.S0 + 36, (byte)c.V0);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 120;
            c.T1 = 40;
            c.A1 = 12;
            c.A0 = 157;
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 128;
            c.V1 = 197;
            c.T0 = 191;
            c.A3 = 8;
            a.WriteU16(c.S0 + 26, (ushort)c.T2);
            a.WriteU16(c.S0 + 14, (ushort)c.A2);
            a.WriteU8(c.S0 + 25, (byte)0);
            a.WriteU8(c.S0 + 13, (byte)0);
            a.WriteU8(c.S0 + 49, (byte)c.T1);
            a.WriteU8(c.S0 + 37, (byte)c.T1);
            a.WriteU16(c.S0 + 8, (ushort)c.A1);
            a.WriteU16(c.S0 + 32, (ushort)c.A1);
            a.WriteU16(c.S0 + 10, (ushort)c.A0);
            a.WriteU16(c.S0 + 22, (ushort)c.A0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 38, (ushort)c.T0);
            a.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            c.T7 = 12;
            // The sixth node mirrors the fifth across the 128 split, with the same 157–197 span in
            // +10/+34 and +50 set to 8.
            a.WriteU16(c.S0 + 14, (ushort)c.A2);
            c.A2 = 8;
            a.WriteU16(c.S0 + 26, (ushort)c.T2);
            a.WriteU8(c.S0 + 36, (byte)c.A2);
            a.WriteU8(c.S0 + 12, (byte)c.A2);
            a.WriteU8(c.S0 + 48, (byte)c.T4);
            a.WriteU8(c.S0 + 24, (byte)c.T4);
            a.WriteU8(c.S0 + 25, (byte)c.T6);
            a.WriteU8(c.S0 + 13, (byte)c.T6);
            a.WriteU8(c.S0 + 49, (byte)c.T3);
            a.WriteU8(c.S0 + 37, (byte)c.T3);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.A0);
            a.WriteU16(c.S0 + 22, (ushort)c.A0);
            a.WriteU16(c.S0 + 20, (ushort)c.T5);
            a.WriteU16(c.S0 + 44, (ushort)c.T5);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 38, (ushort)c.T0);
            a.WriteU16(c.S0 + 50, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            c.S3 = 128;
            // +132 is set to the seventh node. StageNamePopupDelay, Open and Close later resize
            // this node.
            a.WriteU32(c.S2 + 132, c.S0);
            a.WriteU8(c.S0 + 12, (byte)0);
            c.V1 = a.ReadU8(c.S0 + 12);
            c.A3 = 4;
            a.WriteU8(c.S0 + 24, (byte)c.T6);
            c.A0 = a.ReadU8(c.S0 + 24);
            c.V0 = 3;
            a.WriteU8(c.S0 + 7, (byte)c.V0);
            c.V0 = 26;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 351;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 192;
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 255;
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            c.V0 = 155;
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 199;
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = 16;
            a.WriteU16(c.S0 + 8, (ushort)c.A1);
            a.WriteU16(c.S0 + 32, (ushort)c.A1);
            a.WriteU16(c.S0 + 20, (ushort)c.T5);
            a.WriteU16(c.S0 + 44, (ushort)c.T5);
            a.WriteU8(c.S0 + 4, (byte)c.V0);
            a.WriteU8(c.S0 + 5, (byte)c.T1);
            a.WriteU8(c.S0 + 36, (byte)c.V1);
            a.WriteU8(c.S0 + 48, (byte)c.A0);
            a.WriteU8(c.S0 + 6, (byte)0);
            // The bytes +4..+6 are written first and then read back as one word. That word is
            // copied into +16 below, and a second assembled word from +28 goes into +40.
            c.V1 = a.ReadU32(c.S0 + 4);
            c.V0 = 56;
            a.WriteU8(c.S0 + 28, (byte)c.A2);
            a.WriteU8(c.S0 + 29, (byte)0);
            a.WriteU8(c.S0 + 30, (byte)c.V0);
            c.A0 = a.ReadU32(c.S0 + 28);
            c.V0 = 176;
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 29;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU32(c.S0 + 16, c.V1);
            a.WriteU32(c.S0 + 40, c.A0);
            c.S0 = a.ReadU32(c.S0);
            c.A2 = 120;
            // +140 is set to the eighth node, which is the first of the 80 nodes that
            // StageNamePopupScatter and the Dissolve/Close walks start from.
            a.WriteU32(c.S2 + 140, c.S0);
            c.V1 = c.S1 + 157;
            // Fills 40 nodes, one per value of S1 from 0 to 39. Each node is one unit tall: for S1
            // = 5, +10/+22 get 162 and +34/+46 get 163. The byte pairs +13/+25 get 5 and +37/+49
            // get 6.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.S1;
                a.WriteU8(c.S0 + 49, (byte)c.V0);
                a.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 168;
                a.WriteU16(c.S0 + 10, (ushort)c.V1);
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                a.WriteU8(c.S0 + 4, (byte)c.A2);
                a.WriteU8(c.S0 + 5, (byte)c.A2);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                // The colour word built from +4..+6 (120, 120, 168) is read back three times and
                // stored at +16, +28 and +40, so all four colour slots match.
                c.V1 = a.ReadU32(c.S0 + 4);
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4);
                a.WriteU8(c.S0 + 25, (byte)c.A1);
                a.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = 192;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
                a.WriteU16(c.S0 + 26, (ushort)c.T8);
                a.WriteU16(c.S0 + 14, (ushort)c.S4);
                a.WriteU16(c.S0 + 8, (ushort)c.T7);
                a.WriteU16(c.S0 + 32, (ushort)c.T7);
                a.WriteU16(c.S0 + 20, (ushort)c.S3);
                a.WriteU16(c.S0 + 44, (ushort)c.S3);
                a.WriteU8(c.S0 + 12, (byte)c.A3);
                a.WriteU8(c.S0 + 36, (byte)c.A3);
                a.WriteU8(c.S0 + 48, (byte)c.A2);
                a.WriteU8(c.S0 + 24, (byte)c.A2);
                a.WriteU16(c.S0 + 50, (ushort)c.T7);
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            c.S1 = 0;
            c.T4 = 17;
            c.T3 = 128;
            c.T2 = 244;
            c.T1 = 8;
            c.T0 = 124;
            c.A3 = 120;
            c.V1 = c.S1 + 157;
            // The second run of 40 nodes uses the same rows 157–196, but spans 128–244 in +8/+20.
            // Its +13/+25 bytes are offset by 64 (for S1 = 5 they get 69, and +37/+49 get 70).
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158;
                c.A1 = c.S1 + 64;
                c.V0 = 415;
                a.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 168;
                a.WriteU16(c.S0 + 10, (ushort)c.V1);
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                a.WriteU8(c.S0 + 4, (byte)c.A3);
                a.WriteU8(c.S0 + 5, (byte)c.A3);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A2 = c.S1 + 65;
                a.WriteU16(c.S0 + 34, (ushort)c.A0);
                a.WriteU16(c.S0 + 46, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 25, (byte)c.A1);
                a.WriteU8(c.S0 + 13, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = 192;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 12;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
                a.WriteU16(c.S0 + 26, (ushort)c.T4);
                a.WriteU16(c.S0 + 8, (ushort)c.T3);
                a.WriteU16(c.S0 + 32, (ushort)c.T3);
                a.WriteU16(c.S0 + 20, (ushort)c.T2);
                a.WriteU16(c.S0 + 44, (ushort)c.T2);
                a.WriteU8(c.S0 + 12, (byte)c.T1);
                a.WriteU8(c.S0 + 36, (byte)c.T1);
                a.WriteU8(c.S0 + 48, (byte)c.T0);
                a.WriteU8(c.S0 + 24, (byte)c.T0);
                a.WriteU8(c.S0 + 49, (byte)c.A2);
                a.WriteU8(c.S0 + 37, (byte)c.A2);
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.S1 + 157;
            }
            c.V1 = c.S1 + 157;
            // Sets the countdown to 32, which StageNamePopupDelay consumes before the show
            // sequence continues.
            c.V0 = 32;
            a.WriteU32(c.S2 + 128, c.V0);
            return true;
        }

        /// <summary>
        /// Runs one show step chosen by the step at +46. It reads a 4-byte entry from a five-entry
        /// table and calls the handler whose address matches. It returns true only when no known
        /// address matches; in that case Dispatcher.Call runs the entry and the entry method
        /// returns at once.
        /// </summary>
        private static bool StageNamePopupShow(CpuContext c, IMemory m, PSMemory a)
        {
            c.V1 = a.ReadU16(c.S2 + 46);
            // For a step of 5 or more, nothing runs and false is returned, so the entity just
            // prints and waits.
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                return false;
            }
            // The table entry sits at a fixed address plus step × 4. For example, step 3 reads the
            // word 12 bytes past step 0.
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 10780);
            uint target = c.V0;
            // Each handler advances the step by one when it finishes, so repeated calls walk
            // through the table entries in order.
            if (target <= 2149165988u) {
                if (target == 2149165908u) {
                    StageNamePopupDelay(c, a);
                    return false;
                }
                if (target == 2149165988u) {
                    StageNamePopupOpen(c, a);
                    return false;
                }
            } else {
                if (target == 2149166140u) {
                    StageNamePopupFadeInFrame(c, m, a);
                    return false;
                }
                if (target == 2149166284u) {
                    StageNamePopupFadeInText(c, m, a);
                    return false;
                }
                if (target == 2149166660u) {
                    StageNamePopupShown(c, a);
                    return false;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return true;
        }

        /// <summary>
        /// Writes V0 + 1 as the new step. Every caller must load the current step from +46 into V0
        /// immediately before calling; otherwise the wrong value is stored.
        /// </summary>
        private static void StageNamePopupNextStep(CpuContext c, PSMemory a)
        {
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S2 + 46, (ushort)c.V0);
        }

        /// <summary>
        /// Waits for the countdown at +128 to run out, then reshapes the seventh node and advances.
        /// Starting from 32, calls 1 to 32 count down to 0, and the 33rd call sees 0 and moves on.
        /// </summary>
        private static void StageNamePopupDelay(CpuContext c, PSMemory a)
        {
            c.V0 = a.ReadU32(c.S2 + 128);
            // When the countdown is already 0, the decremented value is not stored, so +128 stays
            // 0 for the steps that follow.
            if (c.V0 == 0) {
                c.V0 = c.V0 - 1;
            }
            else
            {
                c.V0 = c.V0 - 1;
                a.WriteU32(c.S2 + 128, c.V0);
                return;
            }
            // Sets the seventh node to a point at 128 in all four +8/+20/+32/+44 fields and 177 in
            // all four +10/+22/+34/+46 fields, and sets +50 to 21. StageNamePopupOpen then grows
            // the node from there.
            c.S0 = a.ReadU32(c.S2 + 132);
            c.V0 = 128;
            a.WriteU16(c.S0 + 32, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 177;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 21;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 46);
            StageNamePopupNextStep(c, a);
        }

        /// <summary>
        /// Grows the seventh node by one increment per call until both directions stop. The step
        /// then advances and clears the countdown and both fade levels.
        /// </summary>
        private static void StageNamePopupOpen(CpuContext c, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 132);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
            c.V1 = c.V0;
            // Vertical growth: while +10 is at least 156, +10/+22 drop by 4 and +34/+46 rise by 4.
            // From 177 this takes 6 calls, ending at 153 and 201.
            c.V0 = ((int)c.V0 < 156) ? 1u : 0u;
            if (c.V0 != 0) {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.A0 = 1;
                c.V0 = a.ReadU16(c.S0 + 34);
                c.V1 = c.V1 - 4;
                a.WriteU16(c.S0 + 10, (ushort)c.V1);
                a.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S0 + 34, (ushort)c.V0);
                a.WriteU16(c.S0 + 46, (ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 8);
            c.V1 = c.V0;
            // Horizontal growth: while +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8.
            // From 128 this takes 15 calls, ending at 8 and 248.
            c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = c.A0 & 255;
            }
            else
            {
                c.V0 = c.A0 & 255;
                c.A0 = c.A0 | 1;
                c.V0 = a.ReadU16(c.S0 + 20);
                c.V1 = c.V1 - 8;
                a.WriteU16(c.S0 + 8, (ushort)c.V1);
                a.WriteU16(c.S0 + 32, (ushort)c.V1);
                c.V0 = c.V0 + 8;
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                c.V0 = c.A0 & 255;
            }
            // A0 records whether either direction moved this call. With the starting values above,
            // the step advances on the 16th call, the first one in which neither direction moved.
            if (c.V0 != 0) {
                return;
            }
            c.V0 = a.ReadU16(c.S2 + 46);
            a.WriteU32(c.S2 + 128, 0);
            a.WriteU16(c.S2 + 144, 0);
            a.WriteU16(c.S2 + 146, 0);
            StageNamePopupNextStep(c, a);
        }

        /// <summary>
        /// Raises the level at +144 by 3 each call and writes its low byte into all twelve colour
        /// bytes of the two nodes that start at +136. Those nodes also get +50 set to 117. When the
        /// level reaches 128 or more, the step advances, but the level is still applied in that
        /// call.
        /// </summary>
        private static void StageNamePopupFadeInFrame(CpuContext c, IMemory m, PSMemory a)
        {
            c.V0 = a.ReadU16(c.S2 + 144);
            // Starting from the 0 left by StageNamePopupOpen, the level reaches 129 on the 43rd
            // call, which is the call that advances.
            c.V0 = c.V0 + 3;
            a.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.S0 = a.ReadU32(c.S2 + 136);
            c.V1 = 117;
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                // The low byte goes into bytes 4–6, 16–18, 28–30 and 40–42, which are the first
                // three bytes of each colour word. The bytes at 7, 19, 31 and 43 are untouched.
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        }

        /// <summary>
        /// Does three things in one call. It lowers +144 by 2 on the +136 pair, raises +146 on the
        /// first four chain nodes, and advances when +146 reaches 128.
        /// </summary>
        private static void StageNamePopupFadeInText(CpuContext c, IMemory m, PSMemory a)
        {
            c.V0 = a.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // The level is clamped at 0 once its 16-bit value turns negative. For example, from 1
            // it drops to -1 and is stored as 0.
            if ((int)c.V0 >= 0) {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                a.WriteU16(c.S2 + 144, 0);
            }
            c.S0 = a.ReadU32(c.S2 + 136);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 144);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0);
            // While +144 is still positive, +146 mirrors it as 128 − level. After +144 reaches 0,
            // +146 grows by 4 per call instead. Starting from 129: +144 goes 127, 125 … 1 while
            // +146 goes 1, 3 … 127; the next call gives +144 = 0 and +146 = 131.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 144);
            if (c.V0 == 0) {
                c.V1 = c.V0;
                c.V0 = a.ReadU16(c.S2 + 146);
                c.V0 = c.V0 + 4;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = 128;
                c.V0 = c.V0 - c.V1;
            }
            a.WriteU16(c.S2 + 146, (ushort)c.V0);
            // Any value of 128 or more is clamped to exactly 128 before the step advances, so
            // StageNamePopupFadeOut always starts from 128.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 146);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = a.ReadU16(c.S2 + 46);
                c.V1 = 128;
                a.WriteU16(c.S2 + 146, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            // The first two chain nodes get +50 set to 53 and the +146 byte in their colours.
            c.S0 = a.ReadU32(c.S2 + 124);
            c.V1 = 53;
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0);
            // S0 now points at the third node. The third and fourth nodes get +50 set to 21 and
            // the same colour byte.
            c.S1 = 0;
            c.V1 = 21;
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
            }
        }

        /// <summary>
        /// Finishes the show sequence. It sets +50 on the fifth node to 8, loads the countdown with
        /// 64, moves to state 2 and step 0, and sets the global byte that StageNamePopupSetup
        /// checks, so later popups are refused.
        /// </summary>
        private static void StageNamePopupShown(CpuContext c, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 136);
            c.V0 = 8;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 64;
            a.WriteU32(c.S2 + 128, c.V0);
            c.V0 = 2;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S2 + 46, 0);
            c.At = 2147745792;
            a.WriteU8(c.At - 16914, (byte)c.V0);
        }

        /// <summary>
        /// Chooses the hide step from the step at +46 by comparing it against the caller's
        /// registers, where A2 = 1, A1 = 2 and A0 = 3. Step 0 fades out, 1 scatters, 2 dissolves
        /// and 3 closes. Any other step does nothing. Only the close step can return true, which
        /// tells the entry method to destroy the entity.
        /// </summary>
        private static bool StageNamePopupHide(CpuContext c, IMemory m, PSMemory a)
        {
            c.V1 = a.ReadU16(c.S2 + 46);
            if (c.V1 == c.A2) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                StageNamePopupScatter(c, m, a);
                return false;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 == 0) {
                    c.S1 = 0;
                    StageNamePopupFadeOut(c, m, a);
                    return false;
                }
                c.S1 = 0;
                return false;
            }
            if (c.V1 == c.A1) {
                StageNamePopupDissolve(c, m, a);
                return false;
            }
            if (c.V1 != c.A0) {
                return false;
            }
            return StageNamePopupClose(c, m, a);
        }

        /// <summary>
        /// Fades the third and fourth chain nodes from the +146 level. Each call writes the level
        /// and +50 = 21, then lowers the level by 4.
        /// </summary>
        private static void StageNamePopupFadeOut(CpuContext c, IMemory m, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 124);
            c.S0 = a.ReadU32(c.S0);
            c.V1 = 21;
            c.S0 = a.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 146);
                c.S1 = c.S1 + 1;
                a.WriteU8(c.S0 + 42, (byte)c.V0);
                a.WriteU8(c.S0 + 41, (byte)c.V0);
                a.WriteU8(c.S0 + 40, (byte)c.V0);
                a.WriteU8(c.S0 + 30, (byte)c.V0);
                a.WriteU8(c.S0 + 29, (byte)c.V0);
                a.WriteU8(c.S0 + 28, (byte)c.V0);
                a.WriteU8(c.S0 + 18, (byte)c.V0);
                a.WriteU8(c.S0 + 17, (byte)c.V0);
                a.WriteU8(c.S0 + 16, (byte)c.V0);
                a.WriteU8(c.S0 + 6, (byte)c.V0);
                a.WriteU8(c.S0 + 5, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0);
            // The level is applied before it is lowered, so the values written go 128, 124 … 0. On
            // the 33rd call the value drops to -4, is clamped to 0, and the step advances.
            c.V0 = a.ReadU16(c.S2 + 146);
            c.V0 = c.V0 - 4;
            a.WriteU16(c.S2 + 146, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                return;
            }
            c.V0 = a.ReadU16(c.S2 + 46);
            a.WriteU16(c.S2 + 146, 0);
            StageNamePopupNextStep(c, a);
        }

        /// <summary>
        /// Gives the first four chain nodes +50 = 8. It then re-seeds the 80 strip nodes from +140
        /// in four runs of 20, sets the countdown to 112 and advances.
        /// </summary>
        private static void StageNamePopupScatter(CpuContext c, IMemory m, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 124);
            c.S1 = 0;
            c.V1 = 8;
            c.S1 = c.S1 + 1;
            // S1 starts at 1 and the test runs before the write, so exactly four nodes are written
            // (S1 = 1 to 4).
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S0 = a.ReadU32(c.S2 + 140);
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                // Sets the colour bytes to 128 and copies that word into all three other colour
                // slots. The later writes to +19, +31 and +43 overwrite the top byte of those
                // copies, so those writes must come after the copies.
                a.WriteU8(c.S0 + 4, (byte)c.S3);
                a.WriteU8(c.S0 + 5, (byte)c.S3);
                a.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = a.ReadU32(c.S0 + 4);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                a.WriteU32(c.S0 + 16, c.V0);
                a.WriteU32(c.S0 + 28, c.V1);
                a.WriteU32(c.S0 + 40, c.A0);
                // In the first and third runs, +19 gets 4 × index: 0 for the first node of the run
                // and 76 for the twentieth.
                a.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149167056;
                Random_cen(c, m);
                // +31 gets the low two bits of Random_cen's result, so each strip gets a value
                // from 0 to 3. +43 is cleared.
                c.V0 = c.V0 & 3;
                a.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                a.WriteU8(c.S0 + 43, (byte)0);
                a.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true) {
                Interrupts.Poll(c, m);
                // In the second and fourth runs, +19 gets the byte of −4 × (20 − index). The first
                // node of the run gets −80, stored as 176, and the twentieth gets −4, stored as
                // 252.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                a.WriteU8(c.S0 + 4, (byte)c.S3);
                a.WriteU8(c.S0 + 5, (byte)c.S3);
                a.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = ~c.V0 + 1;
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                a.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149167160;
                Random_cen(c, m);
                c.V0 = c.V0 & 3;
                a.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                a.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            c.V0 = 20;
            c.S1 = 0;
            c.S3 = 128;
            c.S4 = 53;
            c.A1 = c.S1 << 2;
            while (true) {
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 4, (byte)c.S3);
                a.WriteU8(c.S0 + 5, (byte)c.S3);
                a.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V0 = a.ReadU32(c.S0 + 4);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.S1 = c.S1 + 1;
                a.WriteU32(c.S0 + 16, c.V0);
                a.WriteU32(c.S0 + 28, c.V1);
                a.WriteU32(c.S0 + 40, c.A0);
                a.WriteU8(c.S0 + 19, (byte)c.A1);
                c.RA = 2149167260;
                Random_cen(c, m);
                c.V0 = c.V0 & 3;
                a.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                a.WriteU8(c.S0 + 43, (byte)0);
                a.WriteU16(c.S0 + 50, (ushort)c.S4);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
            c.A1 = c.S1 << 2;
            c.S1 = 0;
            c.S3 = 128;
            c.V0 = 20;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1;
                c.V0 = c.V0 << 2;
                a.WriteU8(c.S0 + 4, (byte)c.S3);
                a.WriteU8(c.S0 + 5, (byte)c.S3);
                a.WriteU8(c.S0 + 6, (byte)c.S3);
                c.V1 = a.ReadU32(c.S0 + 4);
                c.A0 = a.ReadU32(c.S0 + 4);
                c.A1 = a.ReadU32(c.S0 + 4);
                c.V0 = ~c.V0 + 1;
                a.WriteU32(c.S0 + 16, c.V1);
                a.WriteU32(c.S0 + 28, c.A0);
                a.WriteU32(c.S0 + 40, c.A1);
                a.WriteU8(c.S0 + 19, (byte)c.V0);
                c.RA = 2149167364;
                Random_cen(c, m);
                c.V0 = c.V0 & 3;
                a.WriteU8(c.S0 + 31, (byte)c.V0);
                c.V0 = 53;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
                a.WriteU8(c.S0 + 43, (byte)0);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 20;
            }
            c.V0 = 20;
            c.V0 = a.ReadU16(c.S2 + 46);
            c.V1 = 112;
            // The countdown of 112 sets how many calls StageNamePopupDissolve runs.
            a.WriteU32(c.S2 + 128, c.V1);
            StageNamePopupNextStep(c, a);
        }

        /// <summary>
        /// Passes every node from +140 to the end of the chain to StageNamePopupDissolver_cen once
        /// per call. It then decrements the countdown and advances when it hits 0.
        /// </summary>
        private static void StageNamePopupDissolve(CpuContext c, IMemory m, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149167440;
                    StageNamePopupDissolver_cen(c, m);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.V0 = a.ReadU32(c.S2 + 128);
            c.V0 = c.V0 - 1;
            // A countdown of 0 on entry wraps to 0xFFFFFFFF, which is non-zero, so it would be
            // stored and the step would not advance.
            if (c.V0 != 0) {
                a.WriteU32(c.S2 + 128, c.V0);
                return;
            }
            a.WriteU32(c.S2 + 128, c.V0);
            c.V0 = a.ReadU16(c.S2 + 46);
            StageNamePopupNextStep(c, a);
        }

        /// <summary>
        /// Keeps dissolving the strip nodes and collapses the seventh node. The node's +10/+22
        /// fields rise by 2 and +34/+46 fall by 2, while +8/+32 fall by 2 and +20/+44 rise by 2. It
        /// returns true once the lower value at +34 is below +10.
        /// </summary>
        private static bool StageNamePopupClose(CpuContext c, IMemory m, PSMemory a)
        {
            c.S0 = a.ReadU32(c.S2 + 140);
            if (c.S0 != 0) {
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149167520;
                    StageNamePopupDissolver_cen(c, m);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
            c.S0 = a.ReadU32(c.S2 + 132);
            c.V0 = a.ReadU16(c.S0 + 10);
            c.V1 = a.ReadU16(c.S0 + 8);
            c.V0 = c.V0 + 2;
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - 2;
            a.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 32);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 10);
            c.V0 = c.V0 - 2;
            a.WriteU16(c.S0 + 34, (ushort)c.V0);
            a.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 20);
            c.V1 = c.V1 - 2;
            a.WriteU16(c.S0 + 32, (ushort)c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 34);
            c.V0 = c.V0 + 2;
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44);
            // After StageNamePopupOpen, +10 and +34 are 153 and 201, a gap of 48 that shrinks by 4
            // per call. After 12 calls both are 177, which is not yet less. On the 13th call the
            // values are 179 and 175, so the method returns true.
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            c.V0 = c.V0 + 2;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
                return false;
            }
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            return true;
        }
    }
}
