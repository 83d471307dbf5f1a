using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;
namespace Recompiled {
    public static partial class SoTN_dra {
#if false // Left out of the build (see README): needs EntityPlayerBlinkWhite, which nothing defines
        /// <summary>
        /// Per-frame update for the mist entity whose record comes in A0 and is held in FP. The
        /// step at +44 picks a phase; the -1 check at +100 means no primitives are owned. Unless
        /// drawMist is cleared, the 16-particle ring is redrawn as shaded polygons. Unless
        /// syncFacing is cleared, +20 is recopied from 13292 before return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMist_dra(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)(object)m;
            long product;
            bool drawMist = true;
            bool syncFacing = true;
            // 216-byte frame. 176 to 212 hold the saved registers, and 16 to 136 are scratch slots
            // shared across steps. The restore at the end must mirror these offsets.
            c.SP = c.SP - 216u;
            mem.WriteU32(c.SP + 208u, c.FP);
            c.FP = c.A0;
            c.A0 = 2148794368u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 32300u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 13280u);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 + 13284u);
            mem.WriteU32(c.SP + 212u, c.RA);
            mem.WriteU32(c.SP + 204u, c.S7);
            mem.WriteU32(c.SP + 200u, c.S6);
            mem.WriteU32(c.SP + 196u, c.S5);
            mem.WriteU32(c.SP + 192u, c.S4);
            mem.WriteU32(c.SP + 188u, c.S3);
            mem.WriteU32(c.SP + 184u, c.S2);
            mem.WriteU32(c.SP + 180u, c.S1);
            mem.WriteU32(c.SP + 176u, c.S0);
            // Arithmetic shifts halve the two words at 13280/13284 while keeping their sign.
            // Example: -5 becomes -3. The halves are used only in step 1's particle loop.
            c.V0 = (uint)((int)c.V0 >> 1);
            c.V1 = (uint)((int)c.V1 >> 1);
            mem.WriteU32(c.SP + 112u, c.V0);
            mem.WriteU32(c.SP + 120u, c.V1);
            c.RA = 2148672376u;
            // Four sine lookups, one per wobble timer at -32300..-32288. Each result >> 8 is added
            // to the matching radius at -32284..-32272, giving the weights stored at SP+64, 72, 80
            // and 88. These weights shade the band polygons from the inside out.
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = 2148794368u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 32284u);
            c.A0 = 2148794368u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 32296u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.SP + 64u, c.V1);
            c.RA = 2148672408u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = 2148794368u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 32280u);
            c.A0 = 2148794368u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 32292u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.SP + 72u, c.V1);
            c.RA = 2148672440u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = 2148794368u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 32276u);
            c.A0 = 2148794368u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 32288u);
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.SP + 80u, c.V1);
            c.RA = 2148672472u;
            // The result of this last rsin stays in V0 and is only used where -32272 is added. No
            // call may be placed in between, or V0 would be lost.
            SoTN_main.rsin(c, m);
            c.A1 = mem.ReadU16(c.FP + 124u);
            c.V1 = 2148794368u;
            c.V1 = mem.ReadU16(c.V1 - 32300u);
            c.A0 = 2148794368u;
            c.A0 = mem.ReadU16(c.A0 - 32292u);
            // The counter at +124 advances on every frame before dispatch, so the thresholds of
            // 12, 25 and 79 count this frame.
            c.A1 = c.A1 + 1u;
            // The four timers step by +32, -32, +32 and -32, wrapping as 16-bit values. They drift
            // in opposite directions.
            c.V1 = c.V1 + 32u;
            c.At = 2148794368u;
            mem.WriteU16(c.At - 32300u, (ushort)c.V1);
            c.V1 = 2148794368u;
            c.V1 = mem.ReadU16(c.V1 - 32296u);
            c.A0 = c.A0 + 32u;
            c.At = 2148794368u;
            mem.WriteU16(c.At - 32292u, (ushort)c.A0);
            mem.WriteU16(c.FP + 124u, (ushort)c.A1);
            c.V1 = c.V1 - 32u;
            c.At = 2148794368u;
            mem.WriteU16(c.At - 32296u, (ushort)c.V1);
            c.V1 = 2148794368u;
            c.V1 = mem.ReadU16(c.V1 - 32288u);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 13292u);
            c.V1 = c.V1 - 32u;
            c.At = 2148794368u;
            mem.WriteU16(c.At - 32288u, (ushort)c.V1);
            c.V1 = 2148794368u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 32272u);
            c.V0 = (uint)((int)c.V0 >> 8);
            // The halfword at 13292 is copied into +20 before dispatch. It is forced to 0 when the
            // halfword at 13356 equals 15.
            mem.WriteU16(c.FP + 20u, (ushort)c.A0);
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.SP + 88u, c.V1);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13356u);
            c.V0 = 15u;
            if (c.V1 == c.V0) {
                mem.WriteU16(c.FP + 20u, (ushort)0);
            }
            // Steps 0 to 5 go through the jump table. Steps 6 and above skip all update logic but
            // still draw. S7 is cleared on both paths because the draw loops count from it.
            c.V1 = mem.ReadU16(c.FP + 44u);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0u) {
                c.S7 = 0u;
            } else {
                c.S7 = 0u;
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                // Jump table of 4-byte targets indexed by step. Two steps may enter the same block
                // at different labels.
                c.V0 = mem.ReadU32(c.At + 7612u);
                uint target = c.V0;
                switch (target) {
                    // Setup step. It blinks the entity, snapshots eight primitives, swaps them for
                    // an 80-primitive set, seeds the particles, timers and radii, and moves to
                    // step 1.
                    case 2148672668u: {
                        c.A0 = c.FP;
                        c.V0 = 23808u;
                        mem.WriteU16(c.FP + 48u, (ushort)c.V0);
                        c.RA = 2148672684u;
                        EntityPlayerBlinkWhite(c, m);
                        c.V1 = mem.ReadU32(c.FP + 100u);
                        c.V0 = uint.MaxValue;
                        // -1 at +100 means no primitives are owned. Nothing is snapshotted and
                        // this frame draws nothing, but +20 is still synced.
                        if (c.V1 == c.V0) {
                            c.V0 = c.V1 << 1;
                            drawMist = false;
                            break;
                        }
                        // The primitive index at +100 is scaled by 52, the record size. Example:
                        // index 3 is byte 156 of the primitive array.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A2 = c.V0 + c.V1;
                        c.T1 = 2148794368u;
                        c.T1 = c.T1 - 32268u;
                        c.S3 = 0u;
                        // Copies eight linked 52-byte records into the contiguous save area at
                        // -32268. Each record is moved as three 16-byte blocks and then one final
                        // word. The next source is the link word at offset 0 of the current
                        // source, so the sources need not be contiguous.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.T0 = c.T1;
                            c.A3 = c.A2;
                            c.T2 = c.A2 + 48u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU32(c.A3);
                                c.V1 = mem.ReadU32(c.A3 + 4u);
                                c.A0 = mem.ReadU32(c.A3 + 8u);
                                c.A1 = mem.ReadU32(c.A3 + 12u);
                                mem.WriteU32(c.T0, c.V0);
                                mem.WriteU32(c.T0 + 4u, c.V1);
                                mem.WriteU32(c.T0 + 8u, c.A0);
                                mem.WriteU32(c.T0 + 12u, c.A1);
                                c.A3 = c.A3 + 16u;
                                if (c.A3 == c.T2) {
                                    break;
                                }
                                c.T0 = c.T0 + 16u;
                            }
                            // A3 now points at byte 48 of the record, the one word the 16-byte
                            // loop did not copy.
                            c.T0 = c.T0 + 16u;
                            c.V0 = mem.ReadU32(c.A3);
                            mem.WriteU32(c.T0, c.V0);
                            c.A2 = mem.ReadU32(c.A2);
                            c.S3 = c.S3 + 1u;
                            c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.T1 = c.T1 + 52u;
                        }
                        c.T1 = c.T1 + 52u;
                        c.A0 = mem.ReadU32(c.FP + 100u);
                        c.RA = 2148672840u;
                        // The old set is freed only after its records have been copied, because
                        // the seeding loop below reads positions from the copies.
                        FreePrimitives(c, m);
                        c.A0 = 4u;
                        c.A1 = 80u;
                        mem.WriteU16(c.FP + 44u, (ushort)0);
                        c.RA = 2148672856u;
                        // 80 primitives are requested: 16 outline polygons plus 16 × 4 band
                        // polygons for the two draw passes. A return of -1 is still stored, so
                        // later frames also see that no set is owned.
                        AllocPrimitives(c, m);
                        c.V1 = uint.MaxValue;
                        if (c.V0 == c.V1) {
                            mem.WriteU32(c.FP + 100u, c.V0);
                            drawMist = false;
                            break;
                        }
                        mem.WriteU32(c.FP + 100u, c.V0);
                        c.S3 = 0u;
                        c.RA = 2148672876u;
                        // All four wobble timers are reseeded from rand(), truncated to 16 bits.
                        SoTN_main.rand(c, m);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32300u, (ushort)c.V0);
                        c.RA = 2148672892u;
                        SoTN_main.rand(c, m);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32296u, (ushort)c.V0);
                        c.RA = 2148672908u;
                        SoTN_main.rand(c, m);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32292u, (ushort)c.V0);
                        c.RA = 2148672924u;
                        SoTN_main.rand(c, m);
                        c.S1 = 2148794368u;
                        c.S1 = c.S1 - 32268u;
                        c.S0 = 2148794368u;
                        c.S0 = c.S0 - 32608u;
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32288u, (ushort)c.V0);
                        // All four radii start at 239 before step 1 shrinks them.
                        c.V0 = 239u;
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32284u, (ushort)c.V0);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32280u, (ushort)c.V0);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32276u, (ushort)c.V0);
                        c.At = 2148794368u;
                        mem.WriteU16(c.At - 32272u, (ushort)c.V0);
                        // Seeding loop for the 16 particles. S3 >> 1 picks a 4-byte word from the
                        // table at -7600 when +20 is zero, or from -7632 otherwise. That word
                        // times 52 selects one of the saved records.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.FP + 20u);
                            if (c.V0 == 0u) {
                                c.V0 = (uint)((int)c.S3 >> 1);
                                c.V0 = c.V0 << 2;
                                c.At = 2148204544u;
                                c.At = c.At + c.V0;
                                c.V1 = mem.ReadU32(c.At - 7600u);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.T1 = c.V0 + c.S1;
                                c.S6 = mem.ReadU16(c.T1 + 20u);
                                c.S2 = mem.ReadU16(c.T1 + 22u);
                            } else {
                                c.V0 = (uint)((int)c.S3 >> 1);
                                c.V0 = c.V0 << 2;
                                c.At = 2148204544u;
                                c.At = c.At + c.V0;
                                c.V1 = mem.ReadU32(c.At - 7632u);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.T1 = c.V0 + c.S1;
                                c.S6 = mem.ReadU16(c.T1 + 8u);
                                c.S2 = mem.ReadU16(c.T1 + 10u);
                            }
                            // The sign bit is added before the shift by 1, so the midpoint rounds
                            // toward zero for negative sums. Example: -7 gives -3.
                            c.A0 = (uint)(short)mem.ReadU16(c.T1 + 8u);
                            c.V0 = (uint)(short)mem.ReadU16(c.T1 + 20u);
                            c.V1 = (uint)(short)mem.ReadU16(c.T1 + 10u);
                            c.A0 = c.A0 + c.V0;
                            c.V0 = c.A0 >> 31;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = (uint)(short)mem.ReadU16(c.T1 + 22u);
                            c.A0 = c.A0 >> 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.V1 >> 31;
                            c.V1 = c.V1 + c.V0;
                            // Even particles take a corner of the saved record. Odd particles take
                            // the midpoint between its +8/+10 and +20/+22 corners. Two particles
                            // per record turn the eight saved records into 16 points.
                            c.V0 = c.S3 & 1u;
                            if (c.V0 != 0u) {
                                c.A1 = c.V1 >> 1;
                                mem.WriteU16(c.S0 - 10u, (ushort)c.A0);
                                mem.WriteU16(c.S0 - 6u, (ushort)c.A1);
                            } else {
                                c.A1 = c.V1 >> 1;
                                mem.WriteU16(c.S0 - 10u, (ushort)c.S6);
                                mem.WriteU16(c.S0 - 6u, (ushort)c.S2);
                            }
                            // Each record's +32/+34 point is the reference for its particle's
                            // distance. The last record's values stay at SP+32/40 and become the
                            // cloud centre.
                            c.T8 = mem.ReadU16(c.T1 + 32u);
                            mem.WriteU16(c.SP + 32u, (ushort)c.T8);
                            c.V0 = mem.ReadU16(c.S0 - 10u);
                            c.V0 = c.V0 - c.T8;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // Both differences are sign-extended from 16 bits before squaring, so
                            // a difference that wrapped in 16 bits still squares as a small
                            // number.
                            product = (long)(int)c.V0 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.T1 = mem.ReadU16(c.T1 + 34u);
                            mem.WriteU16(c.SP + 40u, (ushort)c.T1);
                            c.V0 = mem.ReadU16(c.S0 - 6u);
                            c.V0 = c.V0 - c.T1;
                            c.A0 = c.LO;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            product = (long)(int)c.V0 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            // Each particle starts with its own phase (+10, S3 << 9) and angle
                            // (+8, S3 << 8). Example: particle 3 gets 1536 and 768, so the 16
                            // particles begin spread around the circle.
                            c.V1 = c.S3 << 9;
                            mem.WriteU16(c.S0 - 2u, (ushort)c.V1);
                            c.V0 = c.S3 << 8;
                            c.S3 = c.S3 + 1u;
                            mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
                            c.V0 = c.LO;
                            c.A0 = c.A0 + c.V0;
                            // The sum of squares is shifted up 12 bits before SquareRoot12 and the
                            // result down 12 bits after. The integer distance goes to record +12.
                            c.A0 = c.A0 << 12;
                            c.RA = 2148673300u;
                            SoTN_main.SquareRoot12(c, m);
                            c.V0 = (uint)((int)c.V0 >> 12);
                            // Record +12 starts at this distance and is later raised by step 1,
                            // one at a time, until it reaches 40.
                            mem.WriteU16(c.S0, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.S0 = c.S0 + 20u;
                        }
                        c.S0 = c.S0 + 20u;
                        c.T8 = mem.ReadU16(c.SP + 32u);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13274u);
                        c.S7 = 0u;
                        mem.WriteU16(c.SP + 96u, (ushort)c.T8);
                        c.T8 = mem.ReadU16(c.SP + 40u);
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28652u;
                        mem.WriteU16(c.SP + 104u, (ushort)c.T8);
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.V1 = mem.ReadU32(c.FP + 100u);
                        // +128/+130 hold the centre minus the halfwords at 13274/13278. Step 1
                        // adds them back each frame, so the centre keeps this offset as those
                        // words change.
                        c.V0 = c.T8 - c.V0;
                        mem.WriteU16(c.FP + 128u, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU16(c.V1 + 13278u);
                        c.V0 = c.V0 << 2;
                        mem.WriteU16(c.FP + 2u, (ushort)c.T8);
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.A2 = c.V0 + c.A0;
                        c.V1 = c.T8 - c.V1;
                        mem.WriteU16(c.FP + 6u, (ushort)c.T8);
                        mem.WriteU16(c.FP + 130u, (ushort)c.V1);
                        c.A0 = 0u;
                        // Two passes of 16 calls to func_80121F58_dra, with A0 = 0 and then 1,
                        // index in A1 and +20 in A3. Each returned V0 is fed back in A2, so the
                        // calls chain.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S7;
                            c.A3 = (uint)(short)mem.ReadU16(c.FP + 20u);
                            c.S7 = c.S7 + 1u;
                            c.RA = 2148673444u;
                            func_80121F58_dra(c, m);
                            c.A2 = c.V0;
                            c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = 0u;
                        }
                        c.A0 = 0u;
                        c.S7 = 0u;
                        c.A0 = 1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S7;
                            c.A3 = (uint)(short)mem.ReadU16(c.FP + 20u);
                            c.S7 = c.S7 + 1u;
                            c.RA = 2148673484u;
                            func_80121F58_dra(c, m);
                            c.A2 = c.V0;
                            c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = 1u;
                        }
                        c.A0 = 1u;
                        c.V1 = mem.ReadU16(c.FP + 44u);
                        // After the flags at +52 are set, the frame counter and the fade level at
                        // -31852 are zeroed, so the cloud fades in from nothing. The step goes
                        // from 0 to 1.
                        c.V0 = 209846272u;
                        mem.WriteU32(c.FP + 52u, c.V0);
                        mem.WriteU16(c.FP + 124u, (ushort)0);
                        c.At = 2148794368u;
                        mem.WriteU32(c.At - 31852u, 0u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.FP + 44u, (ushort)c.V1);
                        c.S7 = 0u;
                        break;
                    }
                    case 2148673536u:
                    case 2148673764u: {
                        // Entering at the first label shrinks the radii and checks the frame-79
                        // advance. Entering at 2148673764 resumes just after the func_800EA538
                        // call and only reloads the counter.
                        if (target == 2148673536u) {
                            c.V0 = 2148794368u;
                            c.V0 = mem.ReadU16(c.V0 - 32284u);
                            c.V1 = 2148794368u;
                            c.V1 = mem.ReadU16(c.V1 - 32280u);
                            c.A0 = 2148794368u;
                            c.A0 = mem.ReadU16(c.A0 - 32272u);
                            c.V0 = c.V0 - 1u;
                            c.A1 = c.V1 - 2u;
                            c.A0 = c.A0 - 4u;
                            c.At = 2148794368u;
                            mem.WriteU16(c.At - 32284u, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = 2148794368u;
                            c.V1 = mem.ReadU16(c.V1 - 32276u);
                            // The radii shrink by 1, 2, 3 and 4 per frame and are held at floors
                            // of 208, 160, 112 and 48. From 239, the first reaches its floor after
                            // 31 frames and the fourth after 48.
                            c.V0 = (uint)((int)c.V0 < 208 ? 1 : 0);
                            c.At = 2148794368u;
                            mem.WriteU16(c.At - 32280u, (ushort)c.A1);
                            c.At = 2148794368u;
                            mem.WriteU16(c.At - 32272u, (ushort)c.A0);
                            c.V1 = c.V1 - 3u;
                            c.At = 2148794368u;
                            mem.WriteU16(c.At - 32276u, (ushort)c.V1);
                            if (c.V0 == 0u) {
                                c.V0 = 208u;
                            } else {
                                c.V0 = 208u;
                                c.At = 2148794368u;
                                mem.WriteU16(c.At - 32284u, (ushort)c.V0);
                            }
                            c.V0 = c.A1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 160u;
                            } else {
                                c.V0 = 160u;
                                c.At = 2148794368u;
                                mem.WriteU16(c.At - 32280u, (ushort)c.V0);
                            }
                            c.V0 = c.V1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 112u;
                            } else {
                                c.V0 = 112u;
                                c.At = 2148794368u;
                                mem.WriteU16(c.At - 32276u, (ushort)c.V0);
                            }
                            c.V0 = c.A0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 48u;
                            } else {
                                c.V0 = 48u;
                                c.At = 2148794368u;
                                mem.WriteU16(c.At - 32272u, (ushort)c.V0);
                            }
                            c.V1 = (uint)(short)mem.ReadU16(c.FP + 124u);
                            c.V0 = 79u;
                            // At counter 79 the step advances once and func_800EA538 is called
                            // with 8.
                            if (c.V1 == c.V0) {
                                c.V0 = mem.ReadU16(c.FP + 44u);
                                c.A0 = 8u;
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.FP + 44u, (ushort)c.V0);
                                c.RA = 2148673764u;
                                func_800EA538(c, m);
                                c.V1 = (uint)(short)mem.ReadU16(c.FP + 124u);
                            }
                        } else {
                            c.V1 = (uint)(short)mem.ReadU16(c.FP + 124u);
                        }
                        c.S1 = 2147942400u;
                        c.S1 = mem.ReadU16(c.S1 + 13274u);
                        c.V0 = mem.ReadU16(c.FP + 128u);
                        c.S0 = 2147942400u;
                        c.S0 = mem.ReadU16(c.S0 + 13278u);
                        c.S1 = c.S1 + c.V0;
                        c.V0 = mem.ReadU16(c.FP + 130u);
                        mem.WriteU16(c.SP + 96u, (ushort)c.S1);
                        c.S0 = c.S0 + c.V0;
                        c.V0 = mem.ReadU16(c.FP + 2u);
                        // S7 is 1 only during the first 16 counter frames. It selects the smaller
                        // orbit term in the particle loop.
                        c.S7 = (uint)((int)c.V1 < 16 ? 1 : 0);
                        mem.WriteU16(c.SP + 104u, (ushort)c.S0);
                        c.S1 = c.S1 - c.V0;
                        c.S6 = c.S1;
                        c.S1 = c.S1 << 16;
                        c.S1 = (uint)((int)c.S1 >> 16);
                        c.V0 = mem.ReadU16(c.FP + 6u);
                        c.A1 = c.S1;
                        c.S0 = c.S0 - c.V0;
                        c.S2 = c.S0;
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = 0u - c.S0;
                        c.RA = 2148673864u;
                        // The Y difference is negated before ratan2, and the Y updates below
                        // subtract the sine. The two sign flips cancel, so movement follows the
                        // screen Y direction.
                        SoTN_main.ratan2(c, m);
                        product = (long)(int)c.S1 * (long)(int)c.S1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A0 = c.LO;
                        product = (long)(int)c.S0 * (long)(int)c.S0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.S0 = c.V0;
                        c.V1 = c.LO;
                        c.A0 = c.A0 + c.V1;
                        c.A0 = c.A0 << 12;
                        c.RA = 2148673904u;
                        SoTN_main.SquareRoot12(c, m);
                        // Shifting left 4 and then arithmetic right 16 equals a right shift by 12
                        // that keeps only a signed 16-bit distance.
                        c.V0 = c.V0 << 4;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        // Movement depends on the distance to the target centre. Under 11 there is
                        // none. From 11 to 35 the sine and cosine are scaled by 8, from 36 to 60
                        // by 16, and from 61 by 32. Example: heading straight along X at distance
                        // 50 adds 4096 << 4 to the 32-bit word at +0.
                        c.V0 = (uint)((int)c.S3 < 11 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.S5 = c.S0;
                        } else {
                            c.S5 = c.S0;
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 2148673940u;
                            SoTN_main.rcos(c, m);
                            c.S4 = c.V0;
                            c.S1 = c.S4 << 3;
                            c.A0 = c.S0;
                            c.RA = 2148673956u;
                            SoTN_main.rsin(c, m);
                            c.V1 = 0u - c.V0;
                            c.V0 = (uint)((int)c.S3 < 36 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.A0 = c.V1 << 3;
                            } else {
                                c.A0 = c.V1 << 3;
                                c.S1 = c.S4 << 4;
                                c.A0 = c.V1 << 4;
                            }
                            c.V0 = (uint)((int)c.S3 < 61 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.S1 = c.S1 << 1;
                                c.A0 = c.A0 << 1;
                            }
                            c.V0 = mem.ReadU32(c.FP);
                            c.V1 = mem.ReadU32(c.FP + 4u);
                            c.V0 = c.S1 + c.V0;
                            c.V1 = c.A0 + c.V1;
                            mem.WriteU32(c.FP, c.V0);
                            mem.WriteU32(c.FP + 4u, c.V1);
                        }
                        // Half of |dx| and half of |dy| go to SP+32/40. The further the entity
                        // lags its target, the larger each particle's radius becomes.
                        c.V0 = c.S6 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if ((int)c.V0 < 0) {
                            c.V0 = 0u - c.V0;
                        }
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16(c.SP + 32u, (ushort)c.V0);
                        c.V0 = c.S2 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        if ((int)c.V0 < 0) {
                            c.V0 = 0u - c.V0;
                        }
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 >> 1;
                        // SP+16 keeps the low 16 bits of the heading from ratan2, which the
                        // particle loop compares against each particle's angle.
                        mem.WriteU16(c.SP + 16u, (ushort)c.S5);
                        c.S5 = 2148794368u;
                        c.S5 = c.S5 - 32620u;
                        c.S3 = 0u;
                        // 0x66666667 is kept at SP+136 as a multiplier. The high word of a product
                        // with it, shifted right 5 with the sign bit subtracted, is a divide by 80
                        // rounded toward zero. Example: a product of 8000 gives 100.
                        c.T8 = 1717960704u;
                        c.T8 = c.T8 | 26215u;
                        mem.WriteU32(c.SP + 136u, c.T8);
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.S4 = c.S5 + 4u;
                        mem.WriteU16(c.SP + 40u, (ushort)c.V0);
                        // SP+48/56 are the midpoints between the entity's +2/+6, read after this
                        // frame's move, and the new centre. Particles orbit this midpoint.
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 2u);
                        c.V1 = c.T8 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V0 + c.V1;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16(c.SP + 48u, (ushort)c.V0);
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 6u);
                        c.V1 = c.T8 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V0 + c.V1;
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 >> 1;
                        mem.WriteU16(c.SP + 56u, (ushort)c.V0);
                        // Per-particle loop. S5 points at the 32-bit X of a record and S4 at its
                        // 32-bit Y, both moving by the 20-byte record stride.
                        while (true) {
                            Interrupts.Poll(c, m);
                            // The growth value at record +12 rises by 1 only on frames where bit 0
                            // of the word at -14140 is set, and stops at 40.
                            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 8u);
                            c.V1 = c.V0;
                            c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14140u);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 1u;
                                } else {
                                    c.V0 = c.V1 + 1u;
                                    mem.WriteU16(c.S4 + 8u, (ushort)c.V0);
                                }
                            }
                            c.S2 = mem.ReadU16(c.S4 + 4u);
                            c.T8 = mem.ReadU16(c.SP + 16u);
                            c.V1 = (uint)(short)mem.ReadU16(c.S4 + 8u);
                            // The particle's angle relative to the heading is wrapped to 0..4095
                            // and bucketed by 128. Example: 1000 gives bucket 7, so the index is
                            // always 0..31.
                            c.A2 = c.T8 - c.S2;
                            c.A2 = c.A2 & 4095u;
                            c.A2 = c.A2 >> 7;
                            c.A0 = c.A2 << 1;
                            c.T8 = mem.ReadU16(c.SP + 32u);
                            c.At = 2148204544u;
                            c.At = c.At + c.A0;
                            // This halfword table scales the radius by bucket. The product is
                            // divided by 80 below.
                            c.A0 = (uint)(short)mem.ReadU16(c.At - 7760u);
                            c.V0 = c.T8 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.V1 + c.V0;
                            product = (long)(int)c.V0 * (long)(int)c.A0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A1 = c.LO;
                            c.T8 = mem.ReadU32(c.SP + 136u);
                            product = (long)(int)c.A1 * (long)(int)c.T8;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.T8 = mem.ReadU16(c.SP + 40u);
                            c.V0 = c.T8 << 16;
                            c.S1 = c.HI;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 + c.V0;
                            product = (long)(int)c.V1 * (long)(int)c.A0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.LO;
                            c.T8 = mem.ReadU32(c.SP + 136u);
                            product = (long)(int)c.V0 * (long)(int)c.T8;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.S2 = c.S2 << 16;
                            c.S2 = (uint)((int)c.S2 >> 16);
                            mem.WriteU16(c.SP + 24u, (ushort)c.A2);
                            c.A1 = (uint)((int)c.A1 >> 31);
                            c.A0 = c.S2;
                            // Subtracting the sign bit after the arithmetic shift makes the divide
                            // by 80 round toward zero.
                            c.S1 = (uint)((int)c.S1 >> 5);
                            c.S1 = c.S1 - c.A1;
                            c.V0 = (uint)((int)c.V0 >> 31);
                            c.S0 = c.HI;
                            c.S0 = (uint)((int)c.S0 >> 5);
                            c.S0 = c.S0 - c.V0;
                            c.RA = 2148674420u;
                            SoTN_main.rcos(c, m);
                            // The cosine is reduced by 16 and multiplied by the radius, and the
                            // product is reduced by 256. With rcos at 4096 and a radius of 50,
                            // that is 256 × 50 >> 8 = 50.
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.S1 = c.S1 << 16;
                            c.S1 = (uint)((int)c.S1 >> 16);
                            product = (long)(int)c.V0 * (long)(int)c.S1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = c.S2;
                            c.T8 = mem.ReadU16(c.SP + 48u);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.S1 = c.T8 + c.V0;
                            c.RA = 2148674460u;
                            SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            product = (long)(int)c.V0 * (long)(int)c.S0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = mem.ReadU16(c.S4 + 6u);
                            // Each particle's phase advances 8 per frame and is stored back before
                            // it is used.
                            c.S0 = c.V0 + 8u;
                            mem.WriteU16(c.S4 + 6u, (ushort)c.S0);
                            c.T8 = mem.ReadU16(c.SP + 56u);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 8);
                            // After the first 16 frames (S7 == 0) the orbit term is 3 × (rcos >>
                            // 4) >> 7. Earlier frames use rcos >> 11. Example: rcos at 4096 gives
                            // 6 against 2.
                            if (c.S7 == 0u) {
                                c.S2 = c.T8 - c.V0;
                                c.S0 = c.S0 << 16;
                                c.S0 = (uint)((int)c.S0 >> 16);
                                c.A0 = c.S0;
                                c.RA = 2148674572u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.S6 = c.S1 + c.V1;
                                c.A0 = c.S0;
                                c.RA = 2148674600u;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.S2 = c.S2 - c.V1;
                            } else {
                                c.S2 = c.T8 - c.V0;
                                c.S0 = c.S0 << 16;
                                c.S0 = (uint)((int)c.S0 >> 16);
                                c.A0 = c.S0;
                                c.RA = 2148674528u;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 11);
                                c.S6 = c.S1 + c.V0;
                                c.A0 = c.S0;
                                c.RA = 2148674544u;
                                SoTN_main.rsin(c, m);
                                c.V0 = (uint)((int)c.V0 >> 11);
                                c.S2 = c.S2 - c.V0;
                            }
                            c.A0 = mem.ReadU16(c.S4 + 2u);
                            c.A1 = mem.ReadU16(c.S4 - 2u);
                            // The particle steers toward its target with a fixed step of 32 times
                            // the sine and cosine of the heading, so its speed does not depend on
                            // distance.
                            c.A0 = c.S2 - c.A0;
                            c.A0 = c.A0 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A0 = 0u - c.A0;
                            c.A1 = c.S6 - c.A1;
                            c.A1 = c.A1 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.RA = 2148674660u;
                            SoTN_main.ratan2(c, m);
                            c.S0 = c.V0 & 4095u;
                            c.A0 = c.S0;
                            c.RA = 2148674672u;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S0;
                            c.V1 = mem.ReadU32(c.S5);
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S5, c.V0);
                            c.RA = 2148674696u;
                            SoTN_main.rsin(c, m);
                            c.V1 = mem.ReadU32(c.S4);
                            c.V0 = c.V0 << 5;
                            c.V1 = c.V1 - c.V0;
                            mem.WriteU32(c.S4, c.V1);
                            c.T8 = mem.ReadU16(c.SP + 24u);
                            c.V0 = c.T8 << 1;
                            c.At = 2148204544u;
                            c.At = c.At + c.V0;
                            // Where the -7696 table holds -1 for this bucket, the halved words
                            // saved at SP+112/120 are added to the particle as well.
                            c.V1 = (uint)(short)mem.ReadU16(c.At - 7696u);
                            c.V0 = uint.MaxValue;
                            if (c.V1 != c.V0) {
                                c.S3 = c.S3 + 1u;
                            } else {
                                c.S3 = c.S3 + 1u;
                                c.V0 = mem.ReadU32(c.S5);
                                c.T8 = mem.ReadU32(c.SP + 112u);
                                c.V0 = c.T8 + c.V0;
                                mem.WriteU32(c.S5, c.V0);
                                c.V0 = mem.ReadU32(c.S4);
                                c.T8 = mem.ReadU32(c.SP + 120u);
                                c.V0 = c.T8 + c.V0;
                                mem.WriteU32(c.S4, c.V0);
                            }
                            c.S4 = c.S4 + 20u;
                            c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.S5 = c.S5 + 20u;
                        }
                        c.S5 = c.S5 + 20u;
                        c.V0 = 2148794368u;
                        // The fade level rises by 8 per frame and is clamped at 255, so from 0 it
                        // reaches full after 32 frames.
                        c.V0 = mem.ReadU32(c.V0 - 31852u);
                        c.V0 = c.V0 + 8u;
                        c.At = 2148794368u;
                        mem.WriteU32(c.At - 31852u, c.V0);
                        c.V0 = (uint)((int)c.V0 < 255 ? 1 : 0);
                        c.S7 = 0u;
                        if (c.V0 == 0u) {
                            c.V0 = 255u;
                            c.At = 2148794368u;
                            mem.WriteU32(c.At - 31852u, c.V0);
                            c.S7 = 0u;
                        }
                        break;
                    }
                    // Preparation for the dissolve. +128/+130 are read into S6/S2 before the blink
                    // call and written back after reallocation, so their current values carry
                    // over. The step is set to 4 before allocation.
                    case 2148674860u: {
                        c.A0 = mem.ReadU32(c.FP + 100u);
                        c.RA = 2148674872u;
                        FreePrimitives(c, m);
                        c.A0 = c.FP;
                        c.S6 = mem.ReadU16(c.FP + 128u);
                        c.S2 = mem.ReadU16(c.FP + 130u);
                        c.V0 = 23808u;
                        mem.WriteU16(c.FP + 44u, (ushort)0);
                        mem.WriteU16(c.FP + 48u, (ushort)c.V0);
                        c.RA = 2148674900u;
                        EntityPlayerBlinkWhite(c, m);
                        c.V1 = mem.ReadU32(c.FP + 100u);
                        c.V0 = uint.MaxValue;
                        bool destroy;
                        if (c.V1 == c.V0) {
                            c.V0 = c.V1 << 1;
                            mem.WriteU32(c.FP + 52u, 0u);
                            destroy = true;
                        } else {
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.A2 = c.V0 + c.V1;
                            c.T1 = 2148794368u;
                            c.T1 = c.T1 - 32268u;
                            c.S3 = 0u;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.T0 = c.T1;
                                c.A3 = c.A2;
                                c.T2 = c.A2 + 48u;
                                while (true) {
                                    Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU32(c.A3);
                                    c.V1 = mem.ReadU32(c.A3 + 4u);
                                    c.A0 = mem.ReadU32(c.A3 + 8u);
                                    c.A1 = mem.ReadU32(c.A3 + 12u);
                                    mem.WriteU32(c.T0, c.V0);
                                    mem.WriteU32(c.T0 + 4u, c.V1);
                                    mem.WriteU32(c.T0 + 8u, c.A0);
                                    mem.WriteU32(c.T0 + 12u, c.A1);
                                    c.A3 = c.A3 + 16u;
                                    if (c.A3 == c.T2) {
                                        break;
                                    }
                                    c.T0 = c.T0 + 16u;
                                }
                                c.T0 = c.T0 + 16u;
                                c.V0 = mem.ReadU32(c.A3);
                                mem.WriteU32(c.T0, c.V0);
                                c.A2 = mem.ReadU32(c.A2);
                                c.S3 = c.S3 + 1u;
                                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                                if (c.V0 == 0u) {
                                    break;
                                }
                                c.T1 = c.T1 + 52u;
                            }
                            c.T1 = c.T1 + 52u;
                            c.A0 = mem.ReadU32(c.FP + 100u);
                            c.RA = 2148675064u;
                            FreePrimitives(c, m);
                            c.A0 = 4u;
                            c.A1 = 80u;
                            c.V0 = 4u;
                            mem.WriteU16(c.FP + 128u, (ushort)c.S6);
                            mem.WriteU16(c.FP + 130u, (ushort)c.S2);
                            mem.WriteU16(c.FP + 124u, (ushort)0);
                            mem.WriteU16(c.FP + 44u, (ushort)c.V0);
                            c.RA = 2148675096u;
                            AllocPrimitives(c, m);
                            c.V1 = uint.MaxValue;
                            mem.WriteU32(c.FP + 100u, c.V0);
                            destroy = c.V0 == c.V1;
                        }
                        // The entity is destroyed, with nothing drawn, when it held no set or when
                        // the new allocation fails.
                        if (destroy) {
                            c.A0 = c.FP;
                            c.RA = 2148675116u;
                            DestroyEntity_dra(c, m);
                            drawMist = false;
                            break;
                        }
                        // Builds each particle's end point at record +14/+16 from the saved
                        // records, using the same corner and midpoint rule as the setup seeding.
                        c.S3 = 0u;
                        c.T3 = 2148204544u;
                        c.T3 = c.T3 - 7632u;
                        c.T0 = 2148794368u;
                        c.T0 = c.T0 - 32268u;
                        c.T2 = 2148204544u;
                        c.T2 = c.T2 - 7600u;
                        c.A3 = 2147942400u;
                        c.A3 = c.A3 + 13274u;
                        c.A2 = 2148794368u;
                        c.A2 = c.A2 - 32604u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.FP + 20u);
                            if (c.V0 == 0u) {
                                c.V0 = (uint)((int)c.S3 >> 1);
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.T2;
                                c.V1 = mem.ReadU32(c.V0);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.T1 = c.V0 + c.T0;
                                c.S6 = mem.ReadU16(c.T1 + 20u);
                                c.S2 = mem.ReadU16(c.T1 + 22u);
                            } else {
                                c.V0 = (uint)((int)c.S3 >> 1);
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.T3;
                                c.V1 = mem.ReadU32(c.V0);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.T1 = c.V0 + c.T0;
                                c.S6 = mem.ReadU16(c.T1 + 8u);
                                c.S2 = mem.ReadU16(c.T1 + 10u);
                            }
                            c.A0 = (uint)(short)mem.ReadU16(c.T1 + 8u);
                            c.V0 = (uint)(short)mem.ReadU16(c.T1 + 20u);
                            c.V1 = (uint)(short)mem.ReadU16(c.T1 + 10u);
                            c.A0 = c.A0 + c.V0;
                            c.V0 = c.A0 >> 31;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = (uint)(short)mem.ReadU16(c.T1 + 22u);
                            c.A0 = c.A0 >> 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.V1 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = c.S3 & 1u;
                            if (c.V0 != 0u) {
                                c.A1 = c.V1 >> 1;
                                mem.WriteU16(c.A2 - 2u, (ushort)c.A0);
                                mem.WriteU16(c.A2, (ushort)c.A1);
                            } else {
                                c.A1 = c.V1 >> 1;
                                mem.WriteU16(c.A2 - 2u, (ushort)c.S6);
                                mem.WriteU16(c.A2, (ushort)c.S2);
                            }
                            // End points are stored relative to the halfwords at 13274/13278, so
                            // the dissolve step can re-add them as those words change.
                            c.V0 = mem.ReadU16(c.A2 - 2u);
                            c.V1 = mem.ReadU16(c.A3);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.A2 - 2u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.A2);
                            c.V1 = mem.ReadU16(c.A3 + 4u);
                            c.S3 = c.S3 + 1u;
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.A2, (ushort)c.V0);
                            c.T8 = mem.ReadU16(c.T1 + 32u);
                            c.A2 = c.A2 + 20u;
                            mem.WriteU16(c.SP + 32u, (ushort)c.T8);
                            c.T1 = mem.ReadU16(c.T1 + 34u);
                            c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            mem.WriteU16(c.SP + 40u, (ushort)c.T1);
                        }
                        mem.WriteU16(c.SP + 40u, (ushort)c.T1);
                        c.S7 = 0u;
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 + 28652u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13274u);
                        c.V1 = mem.ReadU32(c.FP + 100u);
                        c.V0 = c.T8 - c.V0;
                        // +132/+134 hold the final centre offset. +128/+130 walk toward it one
                        // unit per frame during the dissolve.
                        mem.WriteU16(c.FP + 132u, (ushort)c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU16(c.V1 + 13278u);
                        c.A2 = c.V0 + c.A0;
                        c.V1 = c.T1 - c.V1;
                        mem.WriteU16(c.FP + 134u, (ushort)c.V1);
                        c.A0 = 0u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S7;
                            c.A3 = (uint)(short)mem.ReadU16(c.FP + 20u);
                            c.S7 = c.S7 + 1u;
                            c.RA = 2148675524u;
                            func_80121F58_dra(c, m);
                            c.A2 = c.V0;
                            c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = 0u;
                        }
                        c.A0 = 0u;
                        c.S7 = 0u;
                        c.A0 = 1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.A1 = c.S7;
                            c.A3 = (uint)(short)mem.ReadU16(c.FP + 20u);
                            c.S7 = c.S7 + 1u;
                            c.RA = 2148675564u;
                            func_80121F58_dra(c, m);
                            c.A2 = c.V0;
                            c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = 1u;
                        }
                        c.A0 = 1u;
                        c.V0 = 209846272u;
                        mem.WriteU32(c.FP + 52u, c.V0);
                        c.A1 = 2147942400u;
                        c.A1 = mem.ReadU16(c.A1 + 13274u);
                        c.V1 = mem.ReadU16(c.FP + 128u);
                        c.V0 = 255u;
                        c.At = 2148794368u;
                        // The fade level is set to full so the dissolve fades out from 255.
                        mem.WriteU32(c.At - 31852u, c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13278u);
                        c.A0 = mem.ReadU16(c.FP + 130u);
                        c.V1 = c.A1 + c.V1;
                        mem.WriteU16(c.SP + 96u, (ushort)c.V1);
                        // The entity's +2/+6 snap to the halfwords at 13274/13278.
                        mem.WriteU16(c.FP + 2u, (ushort)c.A1);
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU16(c.V1 + 13278u);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.SP + 104u, (ushort)c.V0);
                        mem.WriteU16(c.FP + 6u, (ushort)c.V1);
                        c.S7 = 0u;
                        break;
                    }
                    case 2148675660u: {
                        // At counter 12, func_800EA538(8) and func_800EA5E4(285) are each called
                        // once.
                        c.V1 = (uint)(short)mem.ReadU16(c.FP + 124u);
                        c.V0 = 12u;
                        if (c.V1 == c.V0) {
                            c.A0 = 8u;
                            c.RA = 2148675684u;
                            func_800EA538(c, m);
                            c.A0 = 285u;
                            c.RA = 2148675692u;
                            func_800EA5E4(c, m);
                        }
                        // +128 moves one unit toward +132, and +130 toward +134 below. At most one
                        // of each pair of checks fires per frame.
                        c.V1 = (uint)(short)mem.ReadU16(c.FP + 128u);
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 132u);
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.A0 = c.V1;
                        } else {
                            c.A0 = c.V1;
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.FP + 128u, (ushort)c.V0);
                        }
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 128u);
                        c.V1 = (uint)(short)mem.ReadU16(c.FP + 132u);
                        c.A0 = c.V0;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.A0 + 1u;
                        } else {
                            c.V0 = c.A0 + 1u;
                            mem.WriteU16(c.FP + 128u, (ushort)c.V0);
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.FP + 130u);
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 134u);
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.A0 = c.V1;
                        } else {
                            c.A0 = c.V1;
                            c.V0 = c.A0 - 1u;
                            mem.WriteU16(c.FP + 130u, (ushort)c.V0);
                        }
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 130u);
                        c.V1 = (uint)(short)mem.ReadU16(c.FP + 134u);
                        c.A0 = c.V0;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.S3 = 0u;
                        } else {
                            c.S3 = 0u;
                            c.V0 = c.A0 + 1u;
                            mem.WriteU16(c.FP + 130u, (ushort)c.V0);
                        }
                        c.S5 = 2148794368u;
                        c.S5 = c.S5 - 32620u;
                        c.V0 = 2147942400u;
                        c.V0 = c.V0 + 13274u;
                        c.S2 = c.V0;
                        c.V1 = mem.ReadU16(c.S2);
                        c.V0 = mem.ReadU16(c.FP + 128u);
                        c.A0 = mem.ReadU16(c.FP + 130u);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13278u);
                        c.S1 = c.S5 + 4u;
                        mem.WriteU16(c.SP + 96u, (ushort)c.V1);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.SP + 104u, (ushort)c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S1 + 10u);
                            c.V1 = mem.ReadU16(c.S2);
                            c.A0 = mem.ReadU16(c.S1 - 2u);
                            c.V0 = c.V0 + c.V1;
                            c.A1 = c.V0 - c.A0;
                            c.V0 = mem.ReadU16(c.S1 + 12u);
                            c.V1 = mem.ReadU16(c.S2 + 4u);
                            c.A0 = mem.ReadU16(c.S1 + 2u);
                            c.V0 = c.V0 + c.V1;
                            c.A0 = c.V0 - c.A0;
                            c.V0 = c.A1 | c.A0;
                            c.V0 = c.V0 << 16;
                            // Only the low 16 bits of dx | dy are tested. Steering is skipped when
                            // both differences are zero there.
                            if (c.V0 == 0u) {
                                c.S3 = c.S3 + 1u;
                            } else {
                                c.S3 = c.S3 + 1u;
                                c.A0 = c.A0 << 16;
                                c.A0 = (uint)((int)c.A0 >> 16);
                                c.A0 = 0u - c.A0;
                                c.A1 = c.A1 << 16;
                                c.A1 = (uint)((int)c.A1 >> 16);
                                c.RA = 2148675956u;
                                SoTN_main.ratan2(c, m);
                                c.S0 = c.V0 << 16;
                                c.S0 = (uint)((int)c.S0 >> 16);
                                c.A0 = c.S0;
                                c.RA = 2148675972u;
                                SoTN_main.rcos(c, m);
                                c.A0 = c.S0;
                                c.V1 = mem.ReadU32(c.S5);
                                c.V0 = c.V0 << 5;
                                c.V0 = c.V0 + c.V1;
                                mem.WriteU32(c.S5, c.V0);
                                c.RA = 2148675996u;
                                SoTN_main.rsin(c, m);
                                c.V1 = mem.ReadU32(c.S1);
                                c.V0 = c.V0 << 5;
                                c.V1 = c.V1 - c.V0;
                                mem.WriteU32(c.S1, c.V1);
                            }
                            // The full words at 13280/13284 are added to every particle here, not
                            // the halved copies used in step 1.
                            c.V0 = mem.ReadU32(c.S5);
                            c.V1 = mem.ReadU32(c.S2 + 6u);
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S5, c.V0);
                            c.V0 = mem.ReadU32(c.S1);
                            c.V1 = mem.ReadU32(c.S2 + 10u);
                            c.S5 = c.S5 + 20u;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S1, c.V0);
                            c.V0 = (uint)((int)c.S3 < 16 ? 1 : 0);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.S1 = c.S1 + 20u;
                        }
                        c.S1 = c.S1 + 20u;
                        // From counter 25 onwards, the counter is set back to 16 and the step
                        // advances.
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 124u);
                        c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V1 = 16u;
                        } else {
                            c.V1 = 16u;
                            c.V0 = mem.ReadU16(c.FP + 44u);
                            mem.WriteU16(c.FP + 124u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.FP + 44u, (ushort)c.V0);
                        }
                        // The fade level drops by 16 per frame and is clamped at 0. From 255, it
                        // hits 0 on the 16th frame.
                        c.V0 = 2148794368u;
                        c.V0 = mem.ReadU32(c.V0 - 31852u);
                        c.V0 = c.V0 - 16u;
                        c.At = 2148794368u;
                        mem.WriteU32(c.At - 31852u, c.V0);
                        c.S7 = 0u;
                        if ((int)c.V0 <= 0) {
                            c.At = 2148794368u;
                            mem.WriteU32(c.At - 31852u, 0u);
                            c.S7 = 0u;
                        }
                        break;
                    }
                    case 2148676148u: {
                        // Final step. Destroys the entity once the counter is 0 or below. No frame
                        // of this step draws or syncs +20.
                        c.V0 = (uint)(short)mem.ReadU16(c.FP + 124u);
                        if ((int)c.V0 <= 0) {
                            c.A0 = c.FP;
                            c.RA = 2148676172u;
                            DestroyEntity_dra(c, m);
                        }
                        drawMist = false;
                        syncFacing = false;
                        break;
                    }
                    // The entries from here work on the record in S2 and leave through a tail
                    // call, never reaching the drawing code below.
                    case 2148680728u: {
                        c.A0 = 4u;
                        c.A1 = 36u;
                        c.RA = 2148680740u;
                        AllocPrimitives(c, m);
                        c.V1 = uint.MaxValue;
                        if (c.V0 == c.V1) {
                            mem.WriteU32(c.S2 + 100u, c.V0);
                            func_80124A58(c, m);
                            return;
                        }
                        mem.WriteU32(c.S2 + 100u, c.V0);
                        c.A2 = 0u;
                        c.T2 = 192u;
                        c.T1 = 240u;
                        c.T0 = 1u;
                        c.A3 = 509u;
                        c.A1 = 57u;
                        c.A0 = 0u;
                        c.V1 = mem.ReadU32(c.S2 + 100u);
                        c.V0 = 209780736u;
                        mem.WriteU32(c.S2 + 52u, c.V0);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S1 = c.V0 + c.V1;
                        while (true) {
                            Interrupts.Poll(c, m);
                            mem.WriteU16(c.S1 + 8u, (ushort)c.A0);
                            c.A2 = c.A2 + 1u;
                            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
                            mem.WriteU8(c.S1 + 5u, (byte)0);
                            mem.WriteU8(c.S1 + 6u, (byte)0);
                            mem.WriteU8(c.S1 + 4u, (byte)0);
                            mem.WriteU16(c.S1 + 10u, (ushort)0);
                            mem.WriteU8(c.S1 + 12u, (byte)c.T2);
                            mem.WriteU8(c.S1 + 13u, (byte)c.T1);
                            mem.WriteU8(c.S1 + 7u, (byte)c.T0);
                            mem.WriteU16(c.S1 + 38u, (ushort)c.A3);
                            mem.WriteU16(c.S1 + 50u, (ushort)c.A1);
                            c.S1 = mem.ReadU32(c.S1);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = c.A0 + 192u;
                        }
                        c.A0 = c.A0 + 192u;
                        c.A2 = 0u;
                        c.A1 = 3u;
                        c.A0 = 504u;
                        c.V1 = 49u;
                        c.A2 = c.A2 + 1u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)((int)c.A2 < 2 ? 1 : 0);
                            mem.WriteU8(c.S1 + 7u, (byte)c.A1);
                            mem.WriteU16(c.S1 + 38u, (ushort)c.A0);
                            mem.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S1 = mem.ReadU32(c.S1);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A2 = c.A2 + 1u;
                        }
                        c.A2 = c.A2 + 1u;
                        c.S0 = 0u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.RA = 2148680944u;
                            SoTN_main.rand(c, m);
                            // The high word of rand() times this constant, plus rand() itself,
                            // shifted right 4 and corrected by the sign bit, is a signed divide by
                            // 28. The next lines subtract 28 times that quotient, leaving rand() %
                            // 28. Example: 100 gives quotient 3 and remainder 16, so S4 ends up as
                            // the halfword at 13274 plus 2.
                            c.V1 = 2454257664u;
                            c.V1 = c.V1 | 9363u;
                            product = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.A0 = (uint)((int)c.V0 >> 31);
                            c.V1 = c.HI;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = (uint)((int)c.V1 >> 4);
                            c.V1 = c.V1 - c.A0;
                            c.A0 = c.V1 << 3;
                            c.A0 = c.A0 - c.V1;
                            c.A0 = c.A0 << 2;
                            c.V1 = 2147942400u;
                            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
                            c.V0 = c.V0 - c.A0;
                            c.V1 = c.V1 + c.V0;
                            c.S4 = c.V1 - 14u;
                            c.RA = 2148681012u;
                            SoTN_main.rand(c, m);
                            // rand() & 63 subtracted from 224 gives values from 161 to 224.
                            c.V0 = c.V0 & 63u;
                            c.V1 = 224u;
                            c.S3 = c.V1 - c.V0;
                            c.V0 = 442u;
                            c.At = 2148794368u;
                            c.At = c.At + c.S0;
                            // S0 steps by 4 up to 128, filling 32 pairs of halfwords from
                            // -31844/-31842.
                            mem.WriteU16(c.At - 31844u, (ushort)c.S4);
                            c.At = 2148794368u;
                            c.At = c.At + c.S0;
                            mem.WriteU16(c.At - 31842u, (ushort)c.S3);
                            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
                            c.V0 = 26u;
                            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                            mem.WriteU8(c.S1 + 6u, (byte)0);
                            mem.WriteU8(c.S1 + 18u, (byte)0);
                            mem.WriteU8(c.S1 + 5u, (byte)0);
                            c.RA = 2148681080u;
                            SoTN_main.rand(c, m);
                            c.S0 = c.S0 + 4u;
                            // rand() & 31 plus 1 gives values from 1 to 32.
                            c.V0 = c.V0 & 31u;
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.S1 + 17u, (byte)c.V0);
                            c.V0 = 496u;
                            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                            c.V0 = 8u;
                            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S0 < 128 ? 1 : 0);
                            mem.WriteU8(c.S1 + 29u, (byte)0);
                            c.S1 = mem.ReadU32(c.S1);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.V1 = 16u;
                        }
                        c.V1 = 16u;
                        c.V0 = mem.ReadU16(c.S2 + 48u);
                        c.A1 = 128u;
                        mem.WriteU32(c.S2 + 124u, 0u);
                        mem.WriteU32(c.S2 + 128u, c.V1);
                        c.V0 = c.V0 & 256u;
                        // Bit 256 of +48 selects between the two setups and their sound calls.
                        if (c.V0 != 0u) {
                            mem.WriteU32(c.S2 + 136u, c.A1);
                            c.S5 = 1u;
                            c.A0 = 2235u;
                            c.V0 = 256u;
                            mem.WriteU32(c.S2 + 128u, c.V0);
                            c.V0 = 255u;
                            mem.WriteU32(c.S2 + 144u, c.V0);
                            c.V0 = 20u;
                            mem.WriteU32(c.S2 + 124u, c.V1);
                            mem.WriteU32(c.S2 + 136u, c.A1);
                            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            c.RA = 2148681204u;
                            PlaySfx(c, m);
                            func_80124864(c, m);
                            return;
                        }
                        mem.WriteU32(c.S2 + 136u, c.A1);
                        c.A0 = 1589u;
                        c.V0 = 1u;
                        mem.WriteU32(c.S2 + 124u, c.V0);
                        c.V0 = 1u;
                        mem.WriteU32(c.S2 + 144u, 0u);
                        mem.WriteU32(c.S2 + 128u, c.V1);
                        mem.WriteU32(c.S2 + 136u, c.A1);
                        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        c.RA = 2148681248u;
                        PlaySfx(c, m);
                        c.A0 = 2234u;
                        c.RA = 2148681256u;
                        PlaySfx(c, m);
                        func_80124864(c, m);
                        return;
                    }
                    case 2148681264u: {
                        c.V0 = mem.ReadU32(c.S2 + 128u);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU32(c.S2 + 128u, c.V0);
                        // +128 grows by 32 per frame and the step advances once it exceeds 256.
                        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                        if (c.V0 != 0u) {
                            func_80124864(c, m);
                            return;
                        }
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        c.V0 = c.V0 + 1u;
                        func_80124808(c, m);
                        return;
                    }
                    case 2148681304u: {
                        c.V0 = mem.ReadU32(c.S2 + 124u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU32(c.S2 + 124u, c.V0);
                        c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 16u;
                            func_80124864(c, m);
                            return;
                        }
                        c.V0 = 16u;
                        mem.WriteU32(c.S2 + 124u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        c.V1 = 128u;
                        mem.WriteU32(c.S2 + 132u, c.V1);
                        func_80124804(c, m);
                        return;
                    }
                    case 2148681352u: {
                        c.V0 = mem.ReadU32(c.S2 + 136u);
                        c.T3 = 1u;
                        mem.WriteU32(c.SP + 24u, c.T3);
                        c.V0 = c.V0 + 4u;
                        mem.WriteU32(c.S2 + 136u, c.V0);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 256u;
                        } else {
                            c.V0 = 256u;
                            mem.WriteU32(c.S2 + 136u, c.V0);
                        }
                        c.V0 = mem.ReadU32(c.S2 + 132u);
                        c.V0 = c.V0 - 1u;
                        if (c.V0 != 0u) {
                            mem.WriteU32(c.S2 + 132u, c.V0);
                            func_80124864(c, m);
                            return;
                        }
                        mem.WriteU32(c.S2 + 132u, c.V0);
                        c.V0 = 33037u;
                        c.At = 2147942400u;
                        mem.WriteU16(c.At + 13294u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        c.V0 = c.V0 + 1u;
                        func_80124808(c, m);
                        return;
                    }
                    case 2148681432u: {
                        c.V0 = 33037u;
                        c.At = 2147942400u;
                        mem.WriteU16(c.At + 13294u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 124u);
                        c.V0 = c.V0 - 1u;
                        if ((int)c.V0 > 0) {
                            mem.WriteU32(c.S2 + 124u, c.V0);
                            func_80124864(c, m);
                            return;
                        }
                        mem.WriteU32(c.S2 + 124u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        mem.WriteU32(c.S2 + 124u, 0u);
                        func_80124804(c, m);
                        return;
                    }
                    case 2148681476u: {
                        c.V0 = 33037u;
                        c.At = 2147942400u;
                        mem.WriteU16(c.At + 13294u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 144u);
                        c.V0 = c.V0 + 4u;
                        mem.WriteU32(c.S2 + 144u, c.V0);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.S5 = 1u;
                            func_80124864(c, m);
                            return;
                        }
                        c.S5 = 1u;
                        c.V0 = 255u;
                        mem.WriteU32(c.S2 + 144u, c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 44u);
                        c.V1 = 32u;
                        mem.WriteU32(c.S2 + 132u, c.V1);
                        func_80124804(c, m);
                        return;
                    }
                    case 2148681540u: {
                        c.V0 = 33037u;
                        c.At = 2147942400u;
                        mem.WriteU16(c.At + 13294u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S2 + 132u);
                        c.S5 = 1u;
                        c.V0 = c.V0 - 1u;
                        if (c.V0 != 0u) {
                            mem.WriteU32(c.S2 + 132u, c.V0);
                            func_80124864(c, m);
                            return;
                        }
                        mem.WriteU32(c.S2 + 132u, c.V0);
                        if (c.FP != 0u) {
                            mem.WriteU32(c.S2 + 144u, 0u);
                        } else {
                            mem.WriteU32(c.S2 + 144u, 0u);
                            c.V0 = 6u;
                            c.At = 2148073472u;
                            mem.WriteU32(c.At + 31896u, c.V0);
                        }
                        c.V0 = 512u;
                        if (c.FP != c.V0) {
                            c.V0 = 1024u;
                            func_80124794(c, m);
                            return;
                        }
                        c.V0 = 1024u;
                        c.V0 = 4u;
                        Dispatcher.Call(c, m, 2148681608u);
                        return;
                    }
                    default:
                        // Step targets not listed above go through the dispatcher, and this
                        // routine returns without drawing.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Drawing. The first pass fills the 16 outline polygons and the second fills the 64
            // band polygons. Each pass continues along the link words from where the previous one
            // stopped.
            if (drawMist) {
                c.V1 = mem.ReadU32(c.FP + 100u);
                c.A3 = 0u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A2 = c.V0 + c.V1;
                // -31848 receives 255 minus the fade level. Example: a fade of 200 gives 55.
                c.V1 = 2148794368u;
                c.V1 = mem.ReadU32(c.V1 - 31852u);
                c.V0 = 255u;
                c.V0 = c.V0 - c.V1;
                c.At = 2148794368u;
                mem.WriteU32(c.At - 31848u, c.V0);
                // Each outline polygon joins a particle, its neighbour and the centre twice. The
                // particle-side colours are zero and the centre-side colours are 255 minus the
                // fade.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.S7 + 1u;
                    c.At = 2148794368u;
                    c.At = c.At + c.A3;
                    c.A0 = mem.ReadU16(c.At - 32618u);
                    c.At = 2148794368u;
                    c.At = c.At + c.A3;
                    c.A1 = mem.ReadU16(c.At - 32614u);
                    // The neighbour index is (S7+1) mod 16, computed the same way as in the band
                    // pass, so the last outline polygon joins particle 15 back to particle 0.
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0) {
                        c.V0 = c.S7 + 16u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 - c.V0;
                    // Multiplying by 20 gives the particle record offset. Records run from -32620
                    // with a 20-byte stride, so each record's X halfword is at -32618 and its Y
                    // halfword at -32614.
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.At = 2148794368u;
                    c.At = c.At + c.V1;
                    c.T8 = mem.ReadU16(c.At - 32618u);
                    mem.WriteU16(c.SP + 32u, (ushort)c.T8);
                    c.At = 2148794368u;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU16(c.At - 32614u);
                    mem.WriteU16(c.SP + 40u, (ushort)c.V1);
                    mem.WriteU8(c.A2 + 18u, (byte)0);
                    mem.WriteU8(c.A2 + 17u, (byte)0);
                    mem.WriteU8(c.A2 + 16u, (byte)0);
                    mem.WriteU8(c.A2 + 6u, (byte)0);
                    mem.WriteU8(c.A2 + 5u, (byte)0);
                    mem.WriteU8(c.A2 + 4u, (byte)0);
                    c.V0 = 2148794368u;
                    c.V0 = mem.ReadU8(c.V0 - 31848u);
                    mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
                    mem.WriteU16(c.A2 + 10u, (ushort)c.A1);
                    mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 41u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 40u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 29u, (byte)c.V0);
                    mem.WriteU8(c.A2 + 28u, (byte)c.V0);
                    c.T8 = mem.ReadU16(c.SP + 96u);
                    c.V0 = 2148794368u;
                    c.V0 = mem.ReadU32(c.V0 - 31848u);
                    mem.WriteU16(c.A2 + 32u, (ushort)c.T8);
                    mem.WriteU16(c.A2 + 44u, (ushort)c.T8);
                    c.T8 = mem.ReadU16(c.SP + 104u);
                    mem.WriteU16(c.A2 + 34u, (ushort)c.T8);
                    mem.WriteU16(c.A2 + 46u, (ushort)c.T8);
                    c.T8 = mem.ReadU16(c.SP + 32u);
                    // Bit 8 of +50 is set only when 255 minus the fade is below 16, which means
                    // the fade is above 239. It is cleared otherwise.
                    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                    mem.WriteU16(c.A2 + 20u, (ushort)c.T8);
                    if (c.V0 == 0u) {
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.A2 + 50u);
                        c.V0 = c.V0 & 65527u;
                    } else {
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
                        c.V0 = mem.ReadU16(c.A2 + 50u);
                        c.V0 = c.V0 | 8u;
                    }
                    mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    // The next polygon is found through the link word at offset 0, not by stride.
                    c.A2 = mem.ReadU32(c.A2);
                    c.S7 = c.S7 + 1u;
                    c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A3 = c.A3 + 20u;
                }
                c.A3 = c.A3 + 20u;
                c.S7 = 0u;
                // The centre is sign-extended once into S0/T7. Every band vertex is an offset from
                // it.
                c.T8 = mem.ReadU16(c.SP + 96u);
                c.T6 = 0u;
                c.V0 = c.T8 << 16;
                c.T8 = mem.ReadU16(c.SP + 104u);
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = c.T8 << 16;
                c.T7 = (uint)((int)c.V0 >> 16);
                // T4/T5 are this particle's offset from the centre. T0/T1 and T2/T3 grow by that
                // offset per band, giving the (S3+1) and S3 multiples.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = c.S7 + 1u;
                    c.At = 2148794368u;
                    c.At = c.At + c.T6;
                    c.A0 = mem.ReadU16(c.At - 32618u);
                    c.At = 2148794368u;
                    c.At = c.At + c.T6;
                    c.A1 = mem.ReadU16(c.At - 32614u);
                    c.A3 = c.V1;
                    if ((int)c.V1 < 0) {
                        c.A3 = c.S7 + 16u;
                    }
                    c.S3 = 0u;
                    c.T3 = 0u;
                    c.T2 = 0u;
                    c.V0 = c.A1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.T5 = c.V0 - c.T7;
                    c.T1 = c.T5;
                    c.V0 = c.A0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.T4 = c.V0 - c.S0;
                    // A3 is S7+1, biased by 15 when negative, so the shift pair leaves (S7+1) mod
                    // 16 with truncating division. Particle 15 therefore pairs with particle 0 and
                    // the ring closes.
                    c.V0 = (uint)((int)c.A3 >> 4);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 - c.V0;
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.At = 2148794368u;
                    c.At = c.At + c.V1;
                    c.T8 = mem.ReadU16(c.At - 32618u);
                    c.T0 = c.T4;
                    mem.WriteU16(c.SP + 32u, (ushort)c.T8);
                    c.At = 2148794368u;
                    c.At = c.At + c.V1;
                    c.V1 = mem.ReadU16(c.At - 32614u);
                    mem.WriteU16(c.SP + 40u, (ushort)c.V1);
                    // Each particle pair gets four band polygons from the centre outwards.
                    // Vertices 0 and 1 sit at (S3+1)/4 of the particle's and the neighbour's
                    // offset from the centre, and vertices 2 and 3 sit at S3/4. Example: with a
                    // particle 40 units from the centre, band 2 spans 20 to 30 and band 3 spans 30
                    // to 40.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = c.T0;
                        c.A0 = c.S3 + 1u;
                        // Adding 3 before a right shift by 2 makes negative offsets divide by 4
                        // toward zero, the same as positive ones. Example: -10 becomes -2, not -3,
                        // so the left and right halves of the cloud stay mirror images.
                        if ((int)c.T0 < 0) {
                            c.V0 = c.T0 + 3u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.V1 = c.T1;
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                        if ((int)c.T1 < 0) {
                            c.V1 = c.T1 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 32u);
                        c.V0 = c.T8 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.A3 = c.V0 - c.S0;
                        product = (long)(int)c.A0 * (long)(int)c.A3;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.V0 = (uint)((int)c.V1 >> 2);
                        c.V0 = c.T8 + c.V0;
                        c.V1 = c.LO;
                        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        if ((int)c.V1 < 0) {
                            c.V1 = c.V1 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 40u);
                        c.V0 = c.T8 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.A1 = c.V0 - c.T7;
                        product = (long)(int)c.A0 * (long)(int)c.A1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.V0 = (uint)((int)c.V1 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V0 = c.T2;
                        if ((int)c.T2 < 0) {
                            c.V0 = c.T2 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                        c.V0 = c.T3;
                        if ((int)c.T3 < 0) {
                            c.V0 = c.T3 + 3u;
                        }
                        product = (long)(int)c.S3 * (long)(int)c.A3;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
                        c.V0 = c.LO;
                        product = (long)(int)c.S3 * (long)(int)c.A1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 96u);
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 3u;
                        }
                        c.T8 = mem.ReadU16(c.SP + 104u);
                        c.V0 = (uint)((int)c.V0 >> 2);
                        c.V0 = c.T8 + c.V0;
                        mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
                        // Band S3 takes its outer-edge colour from frontSlot and its inner-edge
                        // colour from backSlot. The slots are the SP+64..88 weights, and each
                        // band's inner weight equals the outer weight of the band inside it, so
                        // shared edges match. Band 3's outer edge at the particles gets no front
                        // slot and is drawn as zero.
                        uint frontSlot = 0u;
                        uint backSlot = 0u;
                        c.V0 = 1u;
                        if (c.S3 == c.V0) {
                            c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                            frontSlot = 80u;
                            backSlot = 72u;
                        } else {
                            c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                            if (c.V0 != 0u) {
                                if (c.S3 == 0u) {
                                    frontSlot = 72u;
                                    backSlot = 64u;
                                }
                            } else {
                                c.V0 = 2u;
                                if (c.S3 == c.V0) {
                                    c.V0 = 3u;
                                    frontSlot = 88u;
                                    backSlot = 80u;
                                } else {
                                    c.V0 = 3u;
                                    if (c.S3 == c.V0) {
                                        backSlot = 88u;
                                    }
                                }
                            }
                        }
                        // A zero backSlot can only occur for S3 above 3, which the band loop never
                        // reaches, so every band gets colours.
                        if (backSlot != 0u) {
                            if (frontSlot != 0u) {
                                c.V0 = 2148794368u;
                                c.V0 = mem.ReadU32(c.V0 - 31852u);
                                c.T8 = mem.ReadU32(c.SP + frontSlot);
                                product = (long)(int)c.T8 * (long)(int)c.V0;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                c.V0 = c.LO;
                                // A +255 bias makes the shift by 8 a signed divide by 256.
                                // Example: weight 200 at fade level 128 gives 25600 >> 8 = 100 for
                                // all three colour bytes.
                                if ((int)c.V0 < 0) {
                                    c.V0 = c.V0 + 255u;
                                }
                                c.V0 = c.V0 >> 8;
                                mem.WriteU8(c.A2 + 18u, (byte)c.V0);
                                mem.WriteU8(c.A2 + 17u, (byte)c.V0);
                                mem.WriteU8(c.A2 + 16u, (byte)c.V0);
                                mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                                mem.WriteU8(c.A2 + 5u, (byte)c.V0);
                                mem.WriteU8(c.A2 + 4u, (byte)c.V0);
                            } else {
                                // Only band 3 reaches here. Its outer vertices lie on the particle
                                // ring and are set to zero, so the cloud fades out at its rim.
                                mem.WriteU8(c.A2 + 18u, (byte)0);
                                mem.WriteU8(c.A2 + 17u, (byte)0);
                                mem.WriteU8(c.A2 + 16u, (byte)0);
                                mem.WriteU8(c.A2 + 6u, (byte)0);
                                mem.WriteU8(c.A2 + 5u, (byte)0);
                                mem.WriteU8(c.A2 + 4u, (byte)0);
                            }
                            c.V0 = 2148794368u;
                            c.V0 = mem.ReadU32(c.V0 - 31852u);
                            c.T8 = mem.ReadU32(c.SP + backSlot);
                            product = (long)(int)c.T8 * (long)(int)c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0) {
                                c.V0 = c.V0 + 255u;
                            }
                            c.V0 = c.V0 >> 8;
                            mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 41u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 40u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 29u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 28u, (byte)c.V0);
                        }
                        c.A2 = mem.ReadU32(c.A2);
                        c.T3 = c.T3 + c.T5;
                        c.T2 = c.T2 + c.T4;
                        c.T1 = c.T1 + c.T5;
                        c.S3 = c.S3 + 1u;
                        c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                        if (c.V0 == 0u) {
                            break;
                        }
                        c.T0 = c.T0 + c.T4;
                    }
                    c.T0 = c.T0 + c.T4;
                    c.S7 = c.S7 + 1u;
                    c.V0 = (uint)((int)c.S7 < 16 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.T6 = c.T6 + 20u;
                }
                c.T6 = c.T6 + 20u;
            }
            // Skipped only by the final step, whose entity may already have been destroyed this
            // frame.
            if (syncFacing) {
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(c.V0 + 13292u);
                mem.WriteU16(c.FP + 20u, (ushort)c.V0);
            }
            // The register restore mirrors the saves at entry. Tail-call exits in the switch do
            // not pass here.
            c.RA = mem.ReadU32(c.SP + 212u);
            c.FP = mem.ReadU32(c.SP + 208u);
            c.S7 = mem.ReadU32(c.SP + 204u);
            c.S6 = mem.ReadU32(c.SP + 200u);
            c.S5 = mem.ReadU32(c.SP + 196u);
            c.S4 = mem.ReadU32(c.SP + 192u);
            c.S3 = mem.ReadU32(c.SP + 188u);
            c.S2 = mem.ReadU32(c.SP + 184u);
            c.S1 = mem.ReadU32(c.SP + 180u);
            c.S0 = mem.ReadU32(c.SP + 176u);
            c.SP = c.SP + 216u;
        }
#endif
    }
}
