/*
 * Updates a chain of ten linked nodes and a single bouncing object, working on records that keep a
 * signed 16-bit x at +8 and y at +10, with fraction bytes at +31 and +43 in some routines. Each
 * routine that walks the chain reads a pointer held in a fixed memory word, starts at the node
 * pointed to by that record's +124, and follows each node's first word to the next one.
 * func_us_801D4FCC_are lays the chain out in a line, func_us_801D4E94_are and func_us_801D5074_are
 * pull and smooth it, and func_us_801D5250_are lowers nodes by what a probe routine reports.
 * func_us_801D51EC_are turns each point into four corners, and func_us_801D4E30_are and
 * func_us_801D5384_are average those corners back into a centre. func_us_801D4CAC_are is a step
 * machine keyed on the halfword at +44 of the record passed in A0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_are {
        /// <summary>
        /// Runs one step for the record at A0, chosen by its halfword at +44. Step 0 sets the
        /// record up, 16 moves it under gravity until it has bounced four times, and 17 sets flags.
        /// Step 1 and every other value do nothing. Before any step, the halfword 1672 bytes below
        /// the record is copied into its +20. S0 holds the record across calls and is restored with
        /// RA from the 64-byte frame at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4CAC_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60u, c.RA);
            c.V0 = a.ReadU16(c.S0 - 1672u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    // V1 is a zero-extended halfword, so the signed test above holds only for 0
                    // and 1, and 1 was handled earlier; only 0 reaches this point.
                    if (c.V1 == 0u) {
                        // First step: set the entity up and remember its floor height.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 3168u;
                        c.RA = 2149395500u;
                        InitializeEntity_are(c, m);
                        c.V0 = 22u;
                        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                        c.V0 = 183u;
                        a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = 32767u;
                        a.WriteU16(c.S0 + 62u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 6u);
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU16(c.V1 + 12434u);
                        c.V0 = c.V0 + c.V1;
                        // +172 becomes the y at +6 plus the signed halfword at a fixed address,
                        // the same sum step 16 compares against. Example: y 100 with offset 20
                        // stores 120.
                        a.WriteU16(c.S0 + 172u, (ushort)c.V0);
                    }
                } else {
                    c.V0 = 16u;
                    if (c.V1 == c.V0) {
                        c.V0 = 17u;
                        // Falling: apply gravity and bounce on the ground.
                        c.V0 = a.ReadU32(c.S0 + 4u);
                        c.A0 = a.ReadU32(c.S0 + 12u);
                        c.V1 = a.ReadU32(c.S0 + 12u);
                        c.V0 = c.V0 + c.A0;
                        a.WriteU32(c.S0 + 4u, c.V0);
                        // A1 takes the halfword at +6 only after +4 has been written, so the floor
                        // test uses the moved position; the velocity at +12 grows by 24576 only
                        // after it has been applied.
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 24576u;
                        a.WriteU32(c.S0 + 12u, c.V1);
                        c.V1 = 2147942400u;
                        c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 172u);
                        c.V1 = c.A1 + c.V1;
                        // The probe below runs only when y plus the fixed offset is no longer less
                        // than +172; above that the record just keeps falling.
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        c.A1 = c.A1 + 10u;
                        if (c.V0 == 0u) {
                            // The routine whose address is read from a fixed word is called with
                            // the halfword at +2 in A0, y+10 in A1, A3 = 0 and A2 pointing at a
                            // buffer at SP+16 in this frame. Only bit 0 of the buffer's first word
                            // and the halfword at buffer offset 24 (SP+40) are read back.
                            c.A2 = c.SP + 16u;
                            c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14404u);
                            c.A3 = 0u;
                            c.RA = 2149395640u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = a.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u) {
                                // A hit reverses and halves the velocity, rounding toward zero:
                                // adding the sign bit before the arithmetic shift turns -5 into -4
                                // and then -2, and 196608 becomes -98304. The count at +128 goes
                                // up, and y moves by the halfword the probe left at buffer offset
                                // 24.
                                c.V0 = a.ReadU32(c.S0 + 12u);
                                c.V0 = 0u - c.V0;
                                c.V1 = c.V0 >> 31;
                                c.V0 = c.V0 + c.V1;
                                c.V1 = a.ReadU16(c.S0 + 6u);
                                c.V0 = (uint)((int)c.V0 >> 1);
                                a.WriteU32(c.S0 + 12u, c.V0);
                                c.V0 = a.ReadU16(c.S0 + 128u);
                                c.A0 = a.ReadU16(c.SP + 40u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 + c.A0;
                                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                            }
                            // This count check sits inside the floor branch, so it is made only
                            // while the record is at or past +172; from four hits on, the step
                            // becomes 17.
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 128u);
                            c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = 17u;
                            } else {
                                c.V0 = 17u;
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            }
                        }
                    } else {
                        c.V0 = 17u;
                        if (c.V1 == c.V0) {
                            c.V1 = 3221225472u;
                            // Resting: clear the counter and set the flags.
                            c.V0 = a.ReadU32(c.S0 + 52u);
                            a.WriteU16(c.S0 + 60u, (ushort)0);
                            // 3221225472 has only the two highest bits set, so the OR raises those
                            // bits in the word at +52 and keeps the rest; +60 is cleared on every
                            // call while the step stays 17.
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S0 + 52u, c.V0);
                        } else {
                            c.V1 = 3221225472u;
                        }
                    }
                }
            }
            // Every step path, including the ones that do nothing, leaves through this restore of
            // S0, RA and SP.
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Sets each of ten nodes' point back from its corners: +8 becomes the halved sum of the
        /// halfwords at +8 and +20, and +10 the halved sum of those at +10 and +34, rounding toward
        /// zero. After func_us_801D51EC_are, those pairs hold x-3 and x+3, so 97 and 103 give back
        /// 100. The fraction bytes are not touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4E30_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A2 = 0u;
            c.A1 = a.ReadU32(c.V0 + 124u);
            c.A2 = c.A2 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = (uint)(short)a.ReadU16(c.A1 + 8u);
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 20u);
                c.A0 = (uint)(short)a.ReadU16(c.A1 + 34u);
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.A1 + 10u);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU16(c.A1 + 8u, (ushort)c.V1);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                // A2 starts at 1 and the loop breaks after the node on which it reaches 10, so
                // exactly ten nodes are written; the tenth node's link is read but not followed.
                c.V0 = (uint)((int)c.A2 < 10 ? 1 : 0);
                c.A1 = a.ReadU32(c.A1);
                if (c.V0 == 0u) {
                    break;
                }
                c.A2 = c.A2 + 1u;
            }
            c.A2 = c.A2 + 1u;
            c.A2 = c.A2 - 1u;
        }

        /// <summary>
        /// Adds A0 to each node's y offset from the previous node. If that offset is then longer
        /// than 2048 units, it is replaced by one of fixed length along the angle ratan2 gives for
        /// it. The first node is measured from the record's +0 and +4 words shifted right by 8.
        /// Each node's result becomes the reference for the next, so the chain is settled link by
        /// link. Ten nodes are processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4E94_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 56u;
            a.WriteU32(c.SP + 44u, c.S7);
            c.S7 = c.A0;
            a.WriteU32(c.SP + 40u, c.S6);
            c.S6 = 0u;
            a.WriteU32(c.SP + 48u, c.RA);
            a.WriteU32(c.SP + 36u, c.S5);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.S2 = a.ReadU32(c.V0 + 124u);
            c.V1 = a.ReadU32(c.V0);
            c.V0 = a.ReadU32(c.V0 + 4u);
            c.S5 = (uint)((int)c.V1 >> 8);
            c.S4 = (uint)((int)c.V0 >> 8);
            do {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 8u);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 10u);
                // A node's value is its signed halfword shifted left 8 plus its fraction byte: x 5
                // with byte 128 gives 1408.
                c.S1 = c.V0 << 8;
                c.S0 = c.V1 << 8;
                c.V0 = a.ReadU8(c.S2 + 31u);
                c.V1 = a.ReadU8(c.S2 + 43u);
                c.S1 = c.S1 + c.V0;
                c.S0 = c.S0 + c.V1;
                c.S1 = c.S1 - c.S5;
                c.S0 = c.S0 - c.S4;
                // Only the y offset gets A0, so a node that stays in range ends with x unchanged
                // and y raised by exactly A0.
                c.S0 = c.S0 + c.S7;
                c.A0 = 0u - c.S1;
                c.A1 = c.S0;
                c.RA = 2149396012u;
                // ratan2 gets -dx and dy; its result stays in V0 through the multiplies below and
                // is kept in S3 for the pull.
                SoTN_main.ratan2(c, m);
                long dxSquared = (long)(int)c.S1 * (long)(int)c.S1;
                c.LO = (uint)dxSquared;
                c.HI = (uint)(dxSquared >> 32);
                c.V1 = c.LO;
                long dySquared = (long)(int)c.S0 * (long)(int)c.S0;
                c.LO = (uint)dySquared;
                c.HI = (uint)(dySquared >> 32);
                c.S3 = c.V0;
                c.V0 = c.LO;
                // The squared length keeps only the low 32 bits of each product, and the pull
                // happens only when it is above 4194304, which is 2048 squared; a length equal to
                // that stays.
                c.V1 = c.V1 + c.V0;
                c.V0 = 4194304u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.S6 = c.S6 + 1u;
                } else {
                    // Too far from the previous segment: pull it back along the angle.
                    c.S6 = c.S6 + 1u;
                    c.A0 = c.S3;
                    c.RA = 2149396068u;
                    SoTN_main.rsin(c, m);
                    // The rsin and rcos results are shifted left 3 and then arithmetically right
                    // 4, which halves them, so 4096 becomes 2048. The x offset is the negated
                    // sine, matching the -dx passed to ratan2.
                    c.V0 = c.V0 << 3;
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.S1 = 0u - c.V0;
                    c.A0 = c.S3;
                    c.RA = 2149396088u;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 3;
                    c.S0 = (uint)((int)c.V0 >> 4);
                }
                // The new node value is the reference plus the kept or pulled offset.
                c.S5 = c.S5 + c.S1;
                c.S4 = c.S4 + c.S0;
                c.V0 = (uint)((int)c.S5 >> 8);
                a.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S4 >> 8);
                a.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S6 < 10 ? 1 : 0);
                // The low byte goes to the fraction field and the value shifted right by 8 goes to
                // the halfword; S6 was raised on both branches, so the loop ends after ten nodes.
                a.WriteU8(c.S2 + 31u, (byte)c.S5);
                a.WriteU8(c.S2 + 43u, (byte)c.S4);
                c.S2 = a.ReadU32(c.S2);
            } while (c.V0 != 0u);
            c.RA = a.ReadU32(c.SP + 48u);
            c.S7 = a.ReadU32(c.SP + 44u);
            c.S6 = a.ReadU32(c.SP + 40u);
            c.S5 = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Lays the ten nodes on a straight line starting from the record's halfwords at +2 and +6,
        /// using the angle at +132. Each node is one step further on: x goes down by
        /// rsin(angle)&lt;&lt;3&gt;&gt;12 and y goes up by rcos(angle)&lt;&lt;3&gt;&gt;12. The
        /// angle is the same on every pass, so all steps are equal; a result of 4096 gives a step
        /// of 8, putting the tenth node 80 away. Only +8 and +10 are written, and the fraction
        /// bytes keep their old values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D4FCC_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 88u;
            a.WriteU32(c.SP + 72u, c.S4);
            c.S4 = 0u;
            a.WriteU32(c.SP + 80u, c.RA);
            a.WriteU32(c.SP + 76u, c.S5);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            c.S3 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.S2 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.S1 = a.ReadU32(c.V0 + 124u);
            c.S5 = (uint)(short)a.ReadU16(c.V0 + 132u);
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.RA = 2149396260u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S5;
                c.S0 = c.V0 << 3;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2149396276u;
                SoTN_main.rcos(c, m);
                c.S3 = c.S3 - c.S0;
                c.V0 = c.V0 << 3;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S2 = c.S2 + c.V0;
                c.S4 = c.S4 + 1u;
                c.V0 = (uint)((int)c.S4 < 10 ? 1 : 0);
                a.WriteU16(c.S1 + 8u, (ushort)c.S3);
                a.WriteU16(c.S1 + 10u, (ushort)c.S2);
                c.S1 = a.ReadU32(c.S1);
            } while (c.V0 != 0u);
            c.RA = a.ReadU32(c.SP + 80u);
            c.S5 = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Smooths the chain in 1/256 units. Each node moves halfway toward the midpoint between
        /// the previous node's new position and the next node's old position, and then A0 is added
        /// to its y. The first node's previous position is the record's +0 and +4 words shifted
        /// right by 8. The loop covers nine nodes, and the tenth is handled after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D5074_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.T5 = c.A0;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.T4 = 0u;
            c.T1 = a.ReadU32(c.V0 + 124u);
            c.V1 = a.ReadU32(c.V0);
            c.V0 = a.ReadU32(c.V0 + 4u);
            c.T3 = (uint)((int)c.V1 >> 8);
            c.T2 = (uint)((int)c.V0 >> 8);
            while (true) {
                Interrupts.Poll(c, m);
                c.T4 = c.T4 + 1u;
                c.V0 = (uint)(short)a.ReadU16(c.T1 + 8u);
                c.V1 = a.ReadU8(c.T1 + 31u);
                c.A0 = a.ReadU32(c.T1);
                c.A3 = c.V0 << 8;
                c.A3 = c.A3 + c.V1;
                c.V0 = (uint)(short)a.ReadU16(c.T1 + 10u);
                c.V1 = (uint)(short)a.ReadU16(c.A0 + 10u);
                c.T0 = c.V0 << 8;
                c.V0 = a.ReadU8(c.T1 + 43u);
                c.A2 = c.V1 << 8;
                c.T0 = c.T0 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.A0 + 8u);
                c.V1 = a.ReadU8(c.A0 + 43u);
                c.A1 = c.V0 << 8;
                c.V0 = a.ReadU8(c.A0 + 31u);
                c.A2 = c.A2 + c.V1;
                c.A1 = c.A1 + c.V0;
                c.V0 = c.A1 + c.T3;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.A1 = (uint)((int)c.V0 >> 1);
                c.V0 = c.A2 + c.T2;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.A2 = (uint)((int)c.V0 >> 1);
                c.A3 = c.A3 - c.A1;
                c.T0 = c.T0 - c.A2;
                c.V0 = c.A3 >> 31;
                c.V0 = c.A3 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                // Example in x: previous 0, current 100 and next 300 give a midpoint of 150, then
                // (100-150)/2 = -25, so the node lands at 125; each halving rounds toward zero
                // through the sign-bit add.
                c.T3 = c.V0 + c.A1;
                c.V0 = c.T0 >> 31;
                c.V0 = c.T0 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.T2 = c.V0 + c.A2;
                // Only the looped nodes get A0; the tenth node below does not.
                c.T2 = c.T2 + c.T5;
                c.V0 = (uint)((int)c.T3 >> 8);
                a.WriteU16(c.T1 + 8u, (ushort)c.V0);
                c.V0 = (uint)((int)c.T2 >> 8);
                a.WriteU16(c.T1 + 10u, (ushort)c.V0);
                a.WriteU8(c.T1 + 31u, (byte)c.T3);
                a.WriteU8(c.T1 + 43u, (byte)c.T2);
                // T4 is raised at the top of the pass, so the break after the ninth pass leaves A0
                // pointing at the tenth node.
                c.V0 = (uint)((int)c.T4 < 9 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T1 = c.A0;
            }
            // The last segment is averaged against the anchor position instead of a next segment.
            c.T1 = c.A0;
            c.V0 = (uint)(short)a.ReadU16(c.T1 + 8u);
            c.V1 = a.ReadU8(c.T1 + 31u);
            c.A3 = c.V0 << 8;
            c.V0 = (uint)(short)a.ReadU16(c.T1 + 10u);
            c.A3 = c.A3 + c.V1;
            c.T0 = c.V0 << 8;
            c.V0 = a.ReadU8(c.T1 + 43u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.T0 = c.T0 + c.V0;
            // In place of a next node, the tenth node uses the words at +752 and +756 of the
            // record, shifted right by 8 to the same scale.
            c.V0 = a.ReadU32(c.V1 + 752u);
            c.V1 = a.ReadU32(c.V1 + 756u);
            c.A1 = (uint)((int)c.V0 >> 8);
            c.A2 = (uint)((int)c.V1 >> 8);
            c.V0 = c.A1 + c.T3;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.A1 = (uint)((int)c.V0 >> 1);
            c.V0 = c.A2 + c.T2;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.A2 = (uint)((int)c.V0 >> 1);
            c.A3 = c.A3 - c.A1;
            c.T0 = c.T0 - c.A2;
            c.V0 = c.A3 >> 31;
            c.V0 = c.A3 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.T3 = c.V0 + c.A1;
            c.V0 = c.T0 >> 31;
            c.V0 = c.T0 + c.V0;
            c.V0 = (uint)((int)c.V0 >> 1);
            c.T2 = c.V0 + c.A2;
            c.V0 = (uint)((int)c.T3 >> 8);
            a.WriteU16(c.T1 + 8u, (ushort)c.V0);
            c.V0 = (uint)((int)c.T2 >> 8);
            a.WriteU16(c.T1 + 10u, (ushort)c.V0);
            a.WriteU8(c.T1 + 31u, (byte)c.T3);
            a.WriteU8(c.T1 + 43u, (byte)c.T2);
        }

        /// <summary>
        /// Turns each of ten nodes' points into four corners 3 units around it: +8/+10 become (x-3,
        /// y-3), +20/+22 (x+3, y-3), +32/+34 (x-3, y+3) and +44/+46 (x+3, y+3). The sums are done
        /// on unsigned halfwords and wrap at 16 bits. Because +8 and +10 are overwritten, running
        /// this twice shifts the corners; func_us_801D4E30_are recovers the point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D51EC_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A3 = 0u;
            c.A2 = a.ReadU32(c.V0 + 124u);
            c.A3 = c.A3 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.A2 + 8u);
                c.V1 = a.ReadU16(c.A2 + 10u);
                c.A0 = c.V0 - 3u;
                c.V0 = c.V0 + 3u;
                c.A1 = c.V1 - 3u;
                c.V1 = c.V1 + 3u;
                a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                c.V0 = (uint)((int)c.A3 < 10 ? 1 : 0);
                a.WriteU16(c.A2 + 32u, (ushort)c.A0);
                a.WriteU16(c.A2 + 8u, (ushort)c.A0);
                a.WriteU16(c.A2 + 22u, (ushort)c.A1);
                a.WriteU16(c.A2 + 10u, (ushort)c.A1);
                a.WriteU16(c.A2 + 46u, (ushort)c.V1);
                a.WriteU16(c.A2 + 34u, (ushort)c.V1);
                c.A2 = a.ReadU32(c.A2);
                if (c.V0 == 0u) {
                    break;
                }
                c.A3 = c.A3 + 1u;
            }
            c.A3 = c.A3 + 1u;
            c.A3 = c.A3 - 1u;
        }

        /// <summary>
        /// For each of ten nodes, calls the routine held at a fixed word with x, y+3, the buffer at
        /// SP+16 and A3 = 0. When bit 0 of the buffer's first word comes back set, the halfword at
        /// buffer offset 24 is added to the node's y. Only +10 changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D5250_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = 0u;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = a.ReadU32(c.V0 + 124u);
            c.A2 = c.SP + 16u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A3 = 0u;
                c.A1 = (uint)(short)a.ReadU16(c.S0 + 10u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.A1 = c.A1 + 3u;
                c.RA = 2149396900u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.S1 = c.S1 + 1u;
                } else {
                    c.S1 = c.S1 + 1u;
                    c.V0 = a.ReadU16(c.S0 + 10u);
                    c.V1 = a.ReadU16(c.SP + 40u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                }
                c.S0 = a.ReadU32(c.S0);
                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // A2 is set again before each call, since the call may leave it changed.
                c.A2 = c.SP + 16u;
            }
            c.A2 = c.SP + 16u;
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }

        /// <summary>
        /// Returns in V0 either an angle from ratan2 or 0. dy is the signed halfword 558 bytes
        /// below the record minus (its +6 plus 6), and dx is its +754 minus its +2. SquareRoot0
        /// gets 6400 - dy², 6400 being 80 squared, and its result is the largest |dx| allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D52E0_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.V1 - 558u);
            c.V0 = c.V0 + 6u;
            c.S1 = c.A0 - c.V0;
            long dySquared = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)dySquared;
            c.HI = (uint)(dySquared >> 32);
            c.A0 = (uint)(short)a.ReadU16(c.V1 + 754u);
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 2u);
            c.S0 = c.A0 - c.V0;
            c.V0 = 6400u;
            c.A0 = c.LO;
            // Example: dy = 48 leaves 4096 under the root. With a root of 64, a dx of -90 is
            // clamped to -64 before the angle is taken, while a dx of 50 returns 0.
            c.A0 = c.V0 - c.A0;
            c.RA = 2149397056u;
            SoTN_main.SquareRoot0(c, m);
            c.V1 = c.V0;
            // The absolute value is used only for the comparison; S0 keeps its sign.
            if ((int)c.S0 >= 0) {
                c.V0 = c.S0;
            } else {
                c.V0 = c.S0;
                c.V0 = 0u - c.V0;
            }
            // A |dx| equal to the root counts as inside and returns 0.
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                // Clamp the horizontal distance to the radius, keeping its sign.
                if ((int)c.S0 > 0) {
                    c.S0 = c.V1;
                } else {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                c.A0 = 0u - c.S0;
                c.A1 = c.S1;
                c.RA = 2149397120u;
                SoTN_main.ratan2(c, m);
            } else {
                c.V0 = 0u;
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Stores, in the record's +754 and +758, the centre of the node whose pointer is at its
        /// +160, averaging +8 with +20 and +10 with +34 as func_us_801D4E30_are does. It then
        /// probes at that centre with y+10. If bit 0 of the buffer's first word is set, the
        /// halfword at buffer offset 24 is added to +758. func_us_801D52E0_are reads +754 as its dx
        /// target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D5384_are(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = 2147942400u;
            c.S0 = a.ReadU32(c.S0 - 15432u);
            c.A2 = c.SP + 16u;
            a.WriteU32(c.SP + 60u, c.RA);
            c.V1 = a.ReadU32(c.S0 + 160u);
            c.A3 = 0u;
            c.A1 = (uint)(short)a.ReadU16(c.V1 + 10u);
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 34u);
            c.A0 = (uint)(short)a.ReadU16(c.V1 + 8u);
            c.A1 = c.A1 + c.V0;
            c.V0 = c.A1 >> 31;
            c.A1 = c.A1 + c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.V1 + 20u);
            c.A1 = (uint)((int)c.A1 >> 1);
            a.WriteU16(c.S0 + 758u, (ushort)c.A1);
            c.A0 = c.A0 + c.V0;
            c.V0 = c.A0 >> 31;
            c.A0 = c.A0 + c.V0;
            c.A0 = (uint)((int)c.A0 >> 1);
            a.WriteU16(c.S0 + 754u, (ushort)c.A0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            // A1 is raised by 10 only for the call; +758 keeps the centre as averaged.
            c.A1 = c.A1 + 10u;
            c.RA = 2149397252u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 758u);
                c.V1 = a.ReadU16(c.SP + 40u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 758u, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }
    }
}
