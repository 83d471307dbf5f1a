/*
 * Eases eight 16-bit values toward their targets, and lays a chain of nine angles out as eight
 * four-corner records. The first method moves each value in a table with a 4-byte stride one step
 * toward a matching entry in a table of halfwords. The second method walks the same eight-entry
 * layout but hands each entry to func_801B163C. Each of these two returns 1 in V0 only when no
 * entry still needed work. The third method reads a structure through a pointer kept at a fixed
 * address. It turns that structure's angles into corner coordinates with rcos and rsin and writes
 * them into a linked list of records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo0 {

        /// <summary>
        /// A0 points at eight signed halfwords 4 bytes apart, A1 at eight signed target halfwords 2
        /// bytes apart, and A2 holds the step in its low 16 bits. Each call moves each value by at
        /// most one step toward its target. V0 ends as 1 only if all eight were already close
        /// enough, else 0, and A0 and A1 are left past their tables.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5D6C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            // T3 keeps the raw step for the add and subtract, since only the low 16 bits ever
            // reach memory. T4 is the all-done flag and T2 counts entries.
            c.T3 = c.A2;
            c.T4 = 1u;
            c.T2 = 0u;
            // Sign-extends the step so the signed compare against the gap works on its 16-bit
            // value.
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)(c.A2) >> 16);
            while (true) {
                Interrupts.Poll(c, m);
                c.T0 = (uint)(short)mem.ReadU16((c.A0)); // lh         $t0, 0x0($a0)
                c.A3 = (uint)(short)mem.ReadU16((c.A1)); // lh         $a3, 0x0($a1)
                c.T1 = c.T0;
                c.V0 = (uint)(c.T0 - c.A3);
                // Turns the signed gap into its absolute size.
                if (((int)(c.V0) < 0)) {
                    c.V0 = (uint)(0u - c.V0);
                }
                // The compare is strict. With step 4, value 10 and target 3 the gap is 7, so the
                // value drops to 6 and the flag clears. On the next call the gap is 3, so the
                // value snaps to 3. A gap exactly equal to the step still takes the move path,
                // landing on the target but clearing the flag for that call.
                c.V0 = (uint)(((int)(c.V0) < (int)(c.A2)) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = (uint)(c.A3);
                } else {
                    c.V1 = (uint)(c.A3);
                    // Snapping jumps past both step branches, so a close entry never clears the
                    // flag.
                    mem.WriteU16((c.A0), (ushort)(c.V1)); // sh         $v1, 0x0($a0)
                    goto L0;
                }
                // Any entry outside the snap range clears the flag; one above its target drops by
                // one step.
                c.V0 = (uint)(((int)(c.A3) < (int)(c.T0)) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.T4 = (uint)(0u);
                } else {
                    c.T4 = (uint)(0u);
                    c.V0 = (uint)(c.T1 - c.T3);
                    mem.WriteU16((c.A0), (ushort)(c.V0)); // sh         $v0, 0x0($a0)
                }
                // Rereads after the possible write, so the upward check sees the new value. After
                // a downward step the value is still at or above the target, so within 16-bit
                // range only one move fires per entry.
                c.V0 = (uint)(short)mem.ReadU16((c.A0)); // lh         $v0, 0x0($a0)
                c.V1 = (uint)(short)mem.ReadU16((c.A1)); // lh         $v1, 0x0($a1)
                c.A3 = (uint)(c.V0);
                c.V0 = (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.T3 + c.A3);
                } else {
                    c.V0 = (uint)(c.T3 + c.A3);
                    mem.WriteU16((c.A0), (ushort)(c.V0)); // sh         $v0, 0x0($a0)
                }
L0:
                c.T2 = (uint)(c.T2 + 1);
                c.A0 = (uint)(c.A0 + 4u);
                // Exactly eight entries are processed.
                c.V0 = (uint)(((int)(c.T2) < 8) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.A1 = (uint)(c.A1 + 2u);
            }
            // Mirrors the per-entry bump after the loop exits, so A1 ends 16 bytes past its start.
            c.A1 = (uint)(c.A1 + 2u);
            c.V0 = (uint)(c.T4);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// Walks the same layout as func_801B5D6C, with A0 at a 4-byte stride, A1 at halfwords 2
        /// bytes apart and A2's low 16 bits as a step. Each entry goes to func_801B163C as the
        /// entry pointer, the sign-extended halfword and the step. V0 returns 1 unless some call
        /// returned 0. The S registers and RA are saved in a 40-byte frame and restored before
        /// return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5E08_bo0(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 40u;
            mem.WriteU32((c.SP + 16u), c.S0); // sw         $s0, 0x10($sp)
            c.S0 = (uint)(c.A0);
            mem.WriteU32((c.SP + 24u), c.S2); // sw         $s2, 0x18($sp)
            c.S2 = (uint)(c.A1);
            mem.WriteU32((c.SP + 28u), c.S3); // sw         $s3, 0x1C($sp)
            c.S3 = (uint)(1u);
            mem.WriteU32((c.SP + 20u), c.S1); // sw         $s1, 0x14($sp)
            c.S1 = (uint)(0u);
            mem.WriteU32((c.SP + 32u), c.S4); // sw         $s4, 0x20($sp)
            // The walk state lives in the saved S registers so A0 to A2 can be rebuilt before
            // every call. The step is kept shifted up and re-extended by an arithmetic shift each
            // pass.
            c.S4 = (uint)(c.A2 << 16);
            mem.WriteU32((c.SP + 36u), c.RA); // sw         $ra, 0x24($sp)
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = (uint)(c.S0);
                c.A1 = (uint)(short)mem.ReadU16((c.S2)); // lh         $a1, 0x0($s2)
                c.A2 = (uint)((int)(c.S4) >> 16);
                c.RA = 0x801B5E48u;
                func_801B163C(c, m);
                // S3 starts at 1 and drops to 0 on the first call returning 0. Later calls still
                // run, so all eight entries are handled.
                if (c.V0 != 0u) {
                    c.S1 = (uint)(c.S1 + 1);
                } else {
                    c.S1 = (uint)(c.S1 + 1);
                    c.S3 = (uint)(0u);
                }
                c.S0 = (uint)(c.S0 + 4u);
                // Stops after eight entries.
                c.V0 = (uint)(((int)(c.S1) < 8) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S2 = (uint)(c.S2 + 2u);
            }
            c.S2 = (uint)(c.S2 + 2u);
            c.V0 = (uint)(c.S3);
            c.RA = mem.ReadU32((c.SP + 36u)); // lw         $ra, 0x24($sp)
            c.S4 = mem.ReadU32((c.SP + 32u)); // lw         $s4, 0x20($sp)
            c.S3 = mem.ReadU32((c.SP + 28u)); // lw         $s3, 0x1C($sp)
            c.S2 = mem.ReadU32((c.SP + 24u)); // lw         $s2, 0x18($sp)
            c.S1 = mem.ReadU32((c.SP + 20u)); // lw         $s1, 0x14($sp)
            c.S0 = mem.ReadU32((c.SP + 16u)); // lw         $s0, 0x10($sp)
            c.SP = c.SP + 40u;
            return;
        }

        /// <summary>
        /// Uses a 128-byte frame: SP+16 is the pass counter, FP and SP+48 are the running center x
        /// and y, SP+32/SP+64 hold one new corner and S6/S7 the other. Each of the nine passes
        /// places two corners across the chain at the center, then moves the center along the
        /// pass's angle. From the second pass on, each pass writes the previous and current corner
        /// pairs into one list record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B5E8C(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // The structure pointer is read from this fixed address here and again on every pass.
            c.V0 = (uint)(2147942400u);
            c.V0 = mem.ReadU32((c.V0 - 15432u)); // lw         $v0, -0x3C48($v0)
            c.SP = c.SP - 128u;
            mem.WriteU32((c.SP + 100u), c.S3); // sw         $s3, 0x64($sp)
            // S3 carries the previous pass's angle and is seeded with a constant for the first
            // pass.
            c.S3 = (uint)(4294966912u);
            mem.WriteU32((c.SP + 124u), c.RA); // sw         $ra, 0x7C($sp)
            mem.WriteU32((c.SP + 120u), c.FP); // sw         $fp, 0x78($sp)
            mem.WriteU32((c.SP + 116u), c.S7); // sw         $s7, 0x74($sp)
            mem.WriteU32((c.SP + 112u), c.S6); // sw         $s6, 0x70($sp)
            mem.WriteU32((c.SP + 108u), c.S5); // sw         $s5, 0x6C($sp)
            mem.WriteU32((c.SP + 104u), c.S4); // sw         $s4, 0x68($sp)
            mem.WriteU32((c.SP + 96u), c.S2); // sw         $s2, 0x60($sp)
            mem.WriteU32((c.SP + 92u), c.S1); // sw         $s1, 0x5C($sp)
            mem.WriteU32((c.SP + 88u), c.S0); // sw         $s0, 0x58($sp)
            mem.WriteU32((c.SP + 16u), 0u); // sw         $zero, 0x10($sp)
            // The center starts at the halfwords at offsets 2 and 6. S4 walks angles from offset
            // 136, and S2 starts at the record pointer at offset 124.
            c.FP = mem.ReadU16((c.V0 + 2u)); // lhu        $fp, 0x2($v0)
            c.A2 = mem.ReadU16((c.V0 + 6u)); // lhu        $a2, 0x6($v0)
            c.S4 = (uint)(c.V0 + 136u);
            mem.WriteU16((c.SP + 48u), (ushort)(c.A2)); // sh         $a2, 0x30($sp)
            c.S2 = mem.ReadU32((c.V0 + 124u)); // lw         $s2, 0x7C($v0)
            while (true) {
                Interrupts.Poll(c, m);
                c.S1 = (uint)(8u);
                c.S0 = (uint)(c.S3 << 16);
                c.V1 = (uint)(short)mem.ReadU16((c.S4)); // lh         $v1, 0x0($s4)
                c.S0 = (uint)((int)(c.S0) >> 16);
                c.S0 = (uint)(c.S0 + c.V1);
                // Adding the sign bit before the arithmetic shift halves toward zero, so -3
                // becomes -1, not -2. Adding 1024, a quarter of rcos's 4096-step circle, turns the
                // mean of the previous and current angle into the cross direction. For example,
                // 100 and 300 give 200 + 1024 = 1224, which S3 keeps as the edge angle.
                c.V0 = (uint)(c.S0 >> 31);
                c.S0 = (uint)(c.S0 + c.V0);
                c.S0 = (uint)((int)(c.S0) >> 1);
                c.S0 = (uint)(c.S0 + 1024u);
                c.S3 = (uint)(c.S0);
                // The edge angle minus the current angle feeds both rcos calls.
                c.S0 = (uint)(c.S0 - c.V1);
                c.S0 = (uint)(c.S0 << 16);
                c.S0 = (uint)((int)(c.S0) >> 16);
                c.A0 = (uint)(c.S0);
                c.RA = 0x801B5F18u;
                SoTN_main.rcos(c, m);
                c.A0 = (uint)(c.S0);
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(c.V1 << 1);
                c.V1 = (uint)((int)(c.V1) >> 12);
                // The two half widths are 8 + 6·cos/4096 in S0 and 8 − 6·cos/4096 in S1. On a
                // straight chain the difference is 1024, cos is 0 and both are 8.
                c.S0 = (uint)(c.V1 + 8u);
                c.RA = 0x801B5F34u;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                // The last pass's corners are copied into SP+24, SP+56, SP+40 and SP+72 before new
                // ones are computed, so a record can join the old and new pairs.
                c.A2 = mem.ReadU16((c.SP + 32u)); // lhu        $a2, 0x20($sp)
                c.V1 = (uint)(c.V1 << 1);
                mem.WriteU16((c.SP + 24u), (ushort)(c.A2)); // sh         $a2, 0x18($sp)
                c.A2 = mem.ReadU16((c.SP + 64u)); // lhu        $a2, 0x40($sp)
                c.V1 = (uint)((int)(c.V1) >> 12);
                mem.WriteU16((c.SP + 56u), (ushort)(c.A2)); // sh         $a2, 0x38($sp)
                c.A2 = mem.ReadU32((c.SP + 16u)); // lw         $a2, 0x10($sp)
                c.S1 = (uint)(c.S1 - c.V1);
                mem.WriteU16((c.SP + 40u), (ushort)(c.S6)); // sh         $s6, 0x28($sp)
                // On the first pass the S1 half width is fixed at 12 and the edge angle at 608,
                // replacing the computed ones.
                if (c.A2 != 0u) {
                    mem.WriteU16((c.SP + 72u), (ushort)(c.S7)); // sh         $s7, 0x48($sp)
                } else {
                    mem.WriteU16((c.SP + 72u), (ushort)(c.S7)); // sh         $s7, 0x48($sp)
                    c.S1 = (uint)(12u);
                    c.S3 = (uint)(608u);
                }
                c.A1 = (uint)(2147942400u);
                c.A1 = mem.ReadU32((c.A1 - 15432u)); // lw         $a1, -0x3C48($a1)
                c.A0 = (uint)(c.S0 << 16);
                c.V0 = mem.ReadU16((c.A1 + 132u)); // lhu        $v0, 0x84($a1)
                c.A0 = (uint)((int)(c.A0) >> 16);
                c.V0 = (uint)(c.V0 << 16);
                c.V1 = (uint)((int)(c.V0) >> 16);
                c.V0 = (uint)(c.V0 >> 31);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)((int)(c.V1) >> 1);
                // The scale is the signed halfword at offset 132, halved toward zero, plus 2048,
                // used over 4096. A value of 0 gives 0.5, so a half width of 8 becomes 4; 4096
                // gives 1.0.
                c.V1 = (uint)(c.V1 + 2048u);
                {
                    long mulResult = (long)(int)(c.A0) * (long)(int)(c.V1);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.A0 = (uint)(c.LO);
                c.V0 = (uint)(c.S1 << 16);
                c.V0 = (uint)((int)(c.V0) >> 16);
                {
                    long mulResult = (long)(int)(c.V0) * (long)(int)(c.V1);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                // Both corners start from the current center.
                c.S6 = (uint)(c.FP);
                c.S7 = mem.ReadU16((c.SP + 48u)); // lhu        $s7, 0x30($sp)
                c.S0 = (uint)((int)(c.A0) >> 12);
                c.V1 = mem.ReadU16((c.A1 + 20u)); // lhu        $v1, 0x14($a1)
                c.V0 = (uint)(c.LO);
                // When the halfword at offset 20 is nonzero, the edge angle becomes 2048 minus
                // itself. cos then flips sign and sin does not, so the corners mirror in x.
                if (c.V1 == 0u) {
                    c.S5 = (uint)((int)(c.V0) >> 12);
                } else {
                    c.S5 = (uint)((int)(c.V0) >> 12);
                    c.V0 = (uint)(2048u);
                    c.S3 = (uint)(c.V0 - c.S3);
                }
                c.S1 = (uint)(c.S3 << 16);
                c.S1 = (uint)((int)(c.S1) >> 16);
                c.A0 = (uint)(c.S1);
                c.RA = 0x801B5FE4u;
                SoTN_main.rcos(c, m);
                c.S0 = (uint)(c.S0 << 16);
                c.S0 = (uint)((int)(c.S0) >> 16);
                {
                    long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.A0 = (uint)(c.S1);
                c.V0 = (uint)(c.LO);
                c.V0 = (uint)((int)(c.V0) >> 12);
                c.V0 = (uint)(c.S6 + c.V0);
                // First corner: the center plus S0 along the edge angle, with y moving against
                // sin.
                mem.WriteU16((c.SP + 32u), (ushort)(c.V0)); // sh         $v0, 0x20($sp)
                c.RA = 0x801B6008u;
                SoTN_main.rsin(c, m);
                {
                    long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.A0 = (uint)(c.S1);
                c.V0 = (uint)(c.LO);
                c.V0 = (uint)((int)(c.V0) >> 12);
                c.V0 = (uint)(c.S7 - c.V0);
                mem.WriteU16((c.SP + 64u), (ushort)(c.V0)); // sh         $v0, 0x40($sp)
                c.RA = 0x801B6024u;
                SoTN_main.rcos(c, m);
                c.S0 = (uint)(c.S5 << 16);
                c.S0 = (uint)((int)(c.S0) >> 16);
                {
                    long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.A0 = (uint)(c.S1);
                c.V0 = (uint)(c.LO);
                c.V0 = (uint)((int)(c.V0) >> 12);
                // Second corner: the center moved by S5 in the opposite direction.
                c.S6 = (uint)(c.S6 - c.V0);
                c.RA = 0x801B6044u;
                SoTN_main.rsin(c, m);
                {
                    long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.A1 = (uint)(2147942400u);
                c.A1 = mem.ReadU32((c.A1 - 15432u)); // lw         $a1, -0x3C48($a1)
                c.V1 = (uint)(c.LO);
                c.A0 = (uint)(short)mem.ReadU16((c.A1 + 132u)); // lh         $a0, 0x84($a1)
                c.V0 = (uint)(11u);
                {
                    long mulResult = (long)(int)(c.A0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.V1 = (uint)((int)(c.V1) >> 12);
                c.S7 = (uint)(c.S7 + c.V1);
                c.V0 = (uint)(c.LO);
                // The step length is 11·v/4096 from the halfword at offset 132, so v = 4096 gives
                // 11.
                c.S0 = (uint)((int)(c.V0) >> 12);
                c.V0 = mem.ReadU16((c.A1 + 20u)); // lhu        $v0, 0x14($a1)
                // The center moves along the current angle. Its x direction flips under the same
                // offset-20 flag that mirrors the corners, and y always falls by the sin part.
                if (c.V0 != 0u) {
                    c.S1 = (uint)(c.S0);
                } else {
                    c.S1 = (uint)(c.S0);
                    c.A0 = (uint)(short)mem.ReadU16((c.S4)); // lh         $a0, 0x0($s4)
                    c.RA = 0x801B608Cu;
                    SoTN_main.rcos(c, m);
                    {
                        long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                        c.LO = (uint)mulResult;
                        c.HI = (uint)(mulResult >> 32);
                    }
                    c.V0 = (uint)(c.LO);
                    c.V0 = (uint)((int)(c.V0) >> 12);
                    c.FP = (uint)(c.FP + c.V0);
                    goto L0;
                }
                c.A0 = (uint)(short)mem.ReadU16((c.S4)); // lh         $a0, 0x0($s4)
                c.RA = 0x801B60ACu;
                SoTN_main.rcos(c, m);
                {
                    long mulResult = (long)(int)(c.S0) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.V0 = (uint)(c.LO);
                c.V0 = (uint)((int)(c.V0) >> 12);
                c.FP = (uint)(c.FP - c.V0);
L0:
                c.A0 = (uint)(short)mem.ReadU16((c.S4)); // lh         $a0, 0x0($s4)
                c.RA = 0x801B60C8u;
                SoTN_main.rsin(c, m);
                {
                    long mulResult = (long)(int)(c.S1) * (long)(int)(c.V0);
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                // The current angle becomes the previous one for the next average. It is read
                // unsigned but re-extended at the top of the loop.
                c.S3 = mem.ReadU16((c.S4)); // lhu        $s3, 0x0($s4)
                c.A2 = mem.ReadU16((c.SP + 48u)); // lhu        $a2, 0x30($sp)
                c.V0 = (uint)(c.LO);
                c.V0 = (uint)((int)(c.V0) >> 12);
                c.A2 = (uint)(c.A2 - c.V0);
                mem.WriteU16((c.SP + 48u), (ushort)(c.A2)); // sh         $a2, 0x30($sp)
                c.A2 = mem.ReadU32((c.SP + 16u)); // lw         $a2, 0x10($sp)
                // The first pass has no previous pair, so nothing is written and S2 stays put.
                // Passes 1 to 8 each fill one record, eight in all.
                if (c.A2 == 0u) {
                    c.S4 = (uint)(c.S4 + 2u);
                } else {
                    c.S4 = (uint)(c.S4 + 2u);
                    c.V0 = (uint)(20u);
                    // The record gets previous corners at offsets 8/10 and 32/34 and current
                    // corners at 20/22 and 44/46, plus the constants at 26 and 14. S2 then follows
                    // the word at offset 0 to the next record.
                    mem.WriteU16((c.S2 + 26u), (ushort)(c.V0)); // sh         $v0, 0x1A($s2)
                    c.V0 = (uint)(0x20Bu);
                    mem.WriteU16((c.S2 + 14u), (ushort)(c.V0)); // sh         $v0, 0xE($s2)
                    c.A2 = mem.ReadU16((c.SP + 24u)); // lhu        $a2, 0x18($sp)
                    mem.WriteU16((c.S2 + 8u), (ushort)(c.A2)); // sh         $a2, 0x8($s2)
                    c.A2 = mem.ReadU16((c.SP + 40u)); // lhu        $a2, 0x28($sp)
                    mem.WriteU16((c.S2 + 32u), (ushort)(c.A2)); // sh         $a2, 0x20($s2)
                    c.A2 = mem.ReadU16((c.SP + 56u)); // lhu        $a2, 0x38($sp)
                    mem.WriteU16((c.S2 + 10u), (ushort)(c.A2)); // sh         $a2, 0xA($s2)
                    c.A2 = mem.ReadU16((c.SP + 72u)); // lhu        $a2, 0x48($sp)
                    mem.WriteU16((c.S2 + 34u), (ushort)(c.A2)); // sh         $a2, 0x22($s2)
                    c.A2 = mem.ReadU16((c.SP + 32u)); // lhu        $a2, 0x20($sp)
                    mem.WriteU16((c.S2 + 44u), (ushort)(c.S6)); // sh         $s6, 0x2C($s2)
                    mem.WriteU16((c.S2 + 20u), (ushort)(c.A2)); // sh         $a2, 0x14($s2)
                    c.A2 = mem.ReadU16((c.SP + 64u)); // lhu        $a2, 0x40($sp)
                    mem.WriteU16((c.S2 + 46u), (ushort)(c.S7)); // sh         $s7, 0x2E($s2)
                    mem.WriteU16((c.S2 + 22u), (ushort)(c.A2)); // sh         $a2, 0x16($s2)
                    c.S2 = mem.ReadU32((c.S2 + 0u)); // lw         $s2, 0x0($s2)
                    c.A2 = mem.ReadU32((c.SP + 16u)); // lw         $a2, 0x10($sp)
                }
                // This second bump gives the angle table its 4-byte stride.
                c.S4 = (uint)(c.S4 + 2u);
                c.A2 = (uint)(c.A2 + 1);
                // Nine passes in total.
                c.V0 = (uint)(((int)(c.A2) < 9) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // The counter goes back to its stack slot because A2 is reused as scratch inside
                // the loop.
                mem.WriteU32((c.SP + 16u), c.A2); // sw         $a2, 0x10($sp)
            }
            mem.WriteU32((c.SP + 16u), c.A2); // sw         $a2, 0x10($sp)
            c.RA = mem.ReadU32((c.SP + 124u)); // lw         $ra, 0x7C($sp)
            c.FP = mem.ReadU32((c.SP + 120u)); // lw         $fp, 0x78($sp)
            c.S7 = mem.ReadU32((c.SP + 116u)); // lw         $s7, 0x74($sp)
            c.S6 = mem.ReadU32((c.SP + 112u)); // lw         $s6, 0x70($sp)
            c.S5 = mem.ReadU32((c.SP + 108u)); // lw         $s5, 0x6C($sp)
            c.S4 = mem.ReadU32((c.SP + 104u)); // lw         $s4, 0x68($sp)
            c.S3 = mem.ReadU32((c.SP + 100u)); // lw         $s3, 0x64($sp)
            c.S2 = mem.ReadU32((c.SP + 96u)); // lw         $s2, 0x60($sp)
            c.S1 = mem.ReadU32((c.SP + 92u)); // lw         $s1, 0x5C($sp)
            c.S0 = mem.ReadU32((c.SP + 88u)); // lw         $s0, 0x58($sp)
            c.SP = c.SP + 128u;
            return;
        }

    }
}
