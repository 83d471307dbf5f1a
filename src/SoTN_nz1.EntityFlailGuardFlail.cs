/*
 * Runs the per-frame behavior of an enemy that swings a flail, of the flail itself, and of a
 * jumping enemy, all working on entity records in the memory object `m` through a shared
 * `CpuContext`. `EntityFlailGuardFlail` saves registers in a 48-byte frame. On its first call it
 * sets up the flail and a linked list of link records; on every call it picks a handler from a
 * memory table indexed by the parent's +86 value. The swing handlers place the flail head around
 * the parent with `rcos` and `rsin`, and `UpdateFlailChain` spaces the links between pivot and
 * head. Guard handlers act on the entity in S1 and Leaper handlers on the entity in S0, and each
 * ends by reloading registers from its own 96- or 40-byte frame layout, so whoever enters them
 * must have saved that layout. Shared state lives in entity fields: +44 holds a step number the
 * handlers set or advance, +46 a sub-step or latch, and +8 and +12 the x and y speeds.
 */
namespace Recompiled {
    public static partial class SoTN_nz1 {
        /// <summary>
        /// Flail update: the flail entity arrives in A0, and every path out of this method ends in
        /// `RestoreFlailFrame`, either directly or through a local handler that restores its own
        /// frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFlailGuardFlail(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Saves RA and S0–S6 at offsets 16–44 of a 48-byte frame. `RestoreFlailFrame` reads
            // the same offsets back, so the two layouts must change together.
            c.SP = c.SP - 48;
            pm.WriteU32(c.SP + 20, c.S1);
            // From here on, S1 is the flail entity for this method and for every flail helper it
            // jumps to.
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 44, c.RA);
            pm.WriteU32(c.SP + 40, c.S6);
            pm.WriteU32(c.SP + 36, c.S5);
            pm.WriteU32(c.SP + 32, c.S4);
            pm.WriteU32(c.SP + 28, c.S3);
            pm.WriteU32(c.SP + 24, c.S2);
            pm.WriteU32(c.SP + 16, c.S0);
            // A step value of zero at +44 means the flail is not yet set up; any nonzero step
            // skips straight to the handler selection below.
            c.V0 = pm.ReadU16(c.S1 + 44);
            if (c.V0 != 0) {
                // S2 is the parent entity, 188 bytes before the flail. That matches the S1 + 188
                // destination `GuardInit` passes to `CreateEntityFromEntity_nz1`. It is set in
                // both branches because the shared code after the `if` reads S2.
                c.S2 = c.S1 - 188;
            } else {
                c.S2 = c.S1 - 188;
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3180;
                c.RA = 2149314892;
                InitializeEntity_nz1(c, m);
                // The signed +64 value is kept whole at +156, and +64 becomes a quarter of it
                // rounded toward zero: 3 is added before the arithmetic shift when negative. For
                // example, 10 gives 2, and −10 gives −7 >> 2 = −2.
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 64);
                c.V0 = 17;
                // Starting values: +124 = 256 is the angle and +128 = 8 the acceleration that
                // `FlailSwingBounce` later applies to +126.
                pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 256;
                pm.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = 8;
                pm.WriteU16(c.S1 + 128, (ushort)c.V0);
                if ((int)c.V1 >= 0) {
                    pm.WriteU32(c.S1 + 156, c.V1);
                } else {
                    pm.WriteU32(c.S1 + 156, c.V1);
                    c.V1 = c.V1 + 3;
                }
                c.A0 = 4;
                c.V0 = (uint)((int)c.V1 >> 2);
                pm.WriteU16(c.S1 + 64, (ushort)c.V0);
                // A function pointer read from memory is called with A0 = 4 and A1 = 3. Its result
                // is sign-extended from 16 bits, and −1 means no record is available, so the flail
                // is destroyed at once.
                c.V0 = 2147745792;
                c.V0 = pm.ReadU32(c.V0 - 14408);
                c.A1 = 3;
                c.RA = 2149314964;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    DestroyFlail(c, m);
                    return;
                }
                // Multiplies the index by 52 with shifts and adds: ((2A + A) << 2 + A) << 2 = 52A,
                // so index 3 gives 156. The resulting record address goes to +132, where
                // `UpdateFlailChain` starts its walk.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A2 = c.V0 + c.V1;
                c.V0 = pm.ReadU32(c.S1 + 52);
                c.V1 = 8388608;
                pm.WriteU32(c.S1 + 100, c.A0);
                pm.WriteU32(c.S1 + 132, c.A2);
                // Sets bit 0x800000 in the +52 flags while keeping the other bits.
                c.V0 = c.V0 | c.V1;
                if (c.A2 == 0) {
                    pm.WriteU32(c.S1 + 52, c.V0);
                } else {
                    pm.WriteU32(c.S1 + 52, c.V0);
                    c.T0 = 26;
                    c.A3 = 368;
                    c.A0 = 31;
                    c.V1 = 48;
                    c.A1 = 6;
                    // Walks the link list; the first word of each record points to the next, and
                    // zero ends it. Each record has four groups spaced 12 bytes apart: three bytes
                    // at +4, a coordinate pair at +8, and a byte pair at +12 within each group.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        pm.WriteU16(c.A2 + 26, (ushort)c.T0);
                        pm.WriteU16(c.A2 + 14, (ushort)c.A3);
                        // Byte pairs (0,0), (31,0), (0,31) and (31,31) go to +12, +24, +36 and
                        // +48. They line up with the four corner coordinates `UpdateFlailChain`
                        // writes at +8, +20, +32 and +44.
                        pm.WriteU8(c.A2 + 12, (byte)0);
                        pm.WriteU8(c.A2 + 24, (byte)c.A0);
                        pm.WriteU8(c.A2 + 36, (byte)0);
                        pm.WriteU8(c.A2 + 48, (byte)c.A0);
                        pm.WriteU8(c.A2 + 13, (byte)0);
                        pm.WriteU8(c.A2 + 25, (byte)0);
                        pm.WriteU8(c.A2 + 37, (byte)c.A0);
                        pm.WriteU8(c.A2 + 49, (byte)c.A0);
                        // Writes 48 into all three bytes of each group: +4–6, +16–18, +28–30 and
                        // +40–42.
                        pm.WriteU8(c.A2 + 40, (byte)c.V1);
                        pm.WriteU8(c.A2 + 28, (byte)c.V1);
                        pm.WriteU8(c.A2 + 16, (byte)c.V1);
                        pm.WriteU8(c.A2 + 4, (byte)c.V1);
                        pm.WriteU8(c.A2 + 41, (byte)c.V1);
                        pm.WriteU8(c.A2 + 29, (byte)c.V1);
                        pm.WriteU8(c.A2 + 17, (byte)c.V1);
                        pm.WriteU8(c.A2 + 5, (byte)c.V1);
                        pm.WriteU8(c.A2 + 42, (byte)c.V1);
                        pm.WriteU8(c.A2 + 30, (byte)c.V1);
                        pm.WriteU8(c.A2 + 18, (byte)c.V1);
                        pm.WriteU8(c.A2 + 6, (byte)c.V1);
                        // Each link copies the flail's current +36 value into +38 and gets 6 at
                        // +50.
                        c.V0 = pm.ReadU16(c.S1 + 36);
                        pm.WriteU16(c.A2 + 50, (ushort)c.A1);
                        pm.WriteU16(c.A2 + 38, (ushort)c.V0);
                        c.A2 = pm.ReadU32(c.A2);
                    } while (c.A2 != 0);
                }
            }
            // Takes the parent's +86 minus 2, sign-extended, and compares it unsigned with 6, so
            // only values 2–7 pass. A value of 1 becomes −1, which as 0xFFFFFFFF fails the test
            // and takes the reset path at the end. Passing values index 4-byte entries of a table
            // at a constant plus 23708.
            c.V0 = pm.ReadU16(c.S2 + 86);
            c.V0 = c.V0 - 2;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At + 23708);
                // Maps the loaded table entry to a local handler. Those handlers restore a frame
                // themselves, so this method returns right after calling them. Any entry not
                // listed here goes through the runtime dispatcher.
                switch (c.V0) {
                    case 2149315232:
                        FlailSwingCircle(c, m);
                        return;
                    case 2149315456:
                        FlailSwingBounce(c, m);
                        return;
                    case 2149315748:
                        // Sets the swing speed +126 to 512, then falls to the reset path below,
                        // which clears +60 and +86 and updates the chain.
                        c.V0 = 512;
                        pm.WriteU16(c.S1 + 126, (ushort)c.V0);
                        break;
                    case 2149315760:
                        // Resets bounce state: +128 = 8, +126 = −272 (stored as 16 bits), +124 =
                        // 864. Clearing +46 means the speed reversal in `FlailSwingBounce` waits
                        // until the speed turns positive again. +64 becomes half of +156, rounded
                        // toward zero by adding the sign bit first, so −7 becomes −3.
                        c.V0 = 8;
                        pm.WriteU16(c.S1 + 128, (ushort)c.V0);
                        c.V0 = 4294967024;
                        pm.WriteU16(c.S1 + 126, (ushort)c.V0);
                        c.V0 = pm.ReadU32(c.S1 + 156);
                        c.V1 = 864;
                        pm.WriteU16(c.S1 + 124, (ushort)c.V1);
                        pm.WriteU16(c.S1 + 46, (ushort)0);
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        pm.WriteU16(c.S1 + 64, (ushort)c.V0);
                        break;
                    case 2149316148:
                        GuardInit(c, m);
                        return;
                    case 2149316200:
                        GuardLand(c, m);
                        return;
                    case 2149316248:
                        GuardIdle(c, m);
                        return;
                    case 2149316356:
                        GuardAdvance(c, m);
                        return;
                    case 2149316736:
                        GuardJump(c, m);
                        return;
                    case 2149317164:
                        GuardExplode(c, m);
                        return;
                    case 2149317512:
                        GuardTumble(c, m);
                        return;
                    case 2149317548:
                        GuardDebugStep(c, m);
                        return;
                    case 2149317692:
                        RestoreGuardFrame(c, m);
                        return;
                    case 2149318456:
                        LeaperInit(c, m);
                        return;
                    case 2149318544:
                        LeaperWatch(c, m);
                        return;
                    case 2149318616:
                        LeaperMove(c, m);
                        return;
                    case 2149318632:
                        LeaperChooseJump(c, m);
                        return;
                    case 2149318976:
                        LeaperAirborne(c, m);
                        return;
                    default:
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Reached when the parent's +86 is outside 2–7, or from the two inline cases: clears
            // +60 and +86 before the chain update.
            pm.WriteU16(c.S1 + 60, (ushort)0);
            pm.WriteU16(c.S1 + 86, (ushort)0);
            UpdateFlailChain(c, m);
        }

        /// <summary>
        /// Circles the flail head around a pivot 64 to one side of the parent. +124 is the angle,
        /// +126 the angle step, which shrinks by 8 on every call; the result is left in S3–S6 for
        /// `UpdateFlailChain`.
        /// </summary>
        private static void FlailSwingCircle(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = pm.ReadU16(c.S1 + 156);
            c.V0 = 1;
            pm.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 17;
            pm.WriteU16(c.S1 + 86, (ushort)c.V0);
            pm.WriteU16(c.S1 + 64, (ushort)c.V1);
            // The parent's +20 picks the direction. When nonzero, the angle grows, the pivot is
            // parent x + 64, and the x offset is −(cos × 20 >> 12). When zero, the angle shrinks,
            // the pivot is parent x − 64, and the offset is cos × 5 shifted right 10 without sign.
            // With `rcos` returning 4096, S3 is −20 in the first case and 20 in the second.
            c.V0 = pm.ReadU16(c.S2 + 20);
            if (c.V0 != 0) {
                c.A0 = pm.ReadU16(c.S1 + 124);
                c.V0 = pm.ReadU16(c.S1 + 126);
                c.A0 = c.A0 + c.V0;
                pm.WriteU16(c.S1 + 124, (ushort)c.A0);
                c.A0 = c.A0 << 16;
                c.V0 = pm.ReadU16(c.S2 + 2);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.S4 = c.V0 + 64;
                c.RA = 2149315312;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S3 = 0 - c.V1;
            } else {
                c.A0 = pm.ReadU16(c.S1 + 124);
                c.V0 = pm.ReadU16(c.S1 + 126);
                c.A0 = c.A0 - c.V0;
                pm.WriteU16(c.S1 + 124, (ushort)c.A0);
                c.A0 = c.A0 << 16;
                c.V0 = pm.ReadU16(c.S2 + 2);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.S4 = c.V0 - 64;
                c.RA = 2149315376;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.S3 = c.V1 >> 10;
            }
            // The y offset is sin × 20 >> 12 from the parent's y at +6. The head is written to the
            // flail's +2 and +6 as S4 + S3 and S5 + S6.
            c.A0 = (uint)(short)pm.ReadU16(c.S1 + 124);
            c.S5 = pm.ReadU16(c.S2 + 6);
            c.RA = 2149315404;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.S6 = c.V1;
            c.V0 = c.S4 + c.S3;
            pm.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S1 + 126);
            c.V1 = c.S5 + c.V1;
            pm.WriteU16(c.S1 + 6, (ushort)c.V1);
            // Each call slows the swing by 8, for example 512, 504, 496 after the inline case sets
            // 512.
            c.V0 = c.V0 - 8;
            pm.WriteU16(c.S1 + 126, (ushort)c.V0);
            UpdateFlailChain(c, m);
        }

        /// <summary>
        /// Swings the flail back and forth in a pendulum around a pivot 51 to one side of the
        /// parent. +124 is the angle, +126 the speed and +128 the acceleration, and the
        /// acceleration flips sign once the speed leaves a bounded range.
        /// </summary>
        private static void FlailSwingBounce(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = pm.ReadU32(c.S1 + 156);
            c.V0 = 1;
            pm.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 17;
            // +64 becomes +156 divided by 8, rounded toward zero: 7 is added when negative. So 9
            // gives 1, and −9 gives −2 >> 3 = −1.
            if ((int)c.V1 >= 0) {
                pm.WriteU16(c.S1 + 86, (ushort)c.V0);
            } else {
                pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V1 = c.V1 + 7;
            }
            c.V0 = (uint)((int)c.V1 >> 3);
            pm.WriteU16(c.S1 + 64, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 20);
            // The side test is reversed compared with the circle swing. When +20 is nonzero, the
            // pivot is parent x − 51 and S3 = cos shifted right 8 without sign. When +20 is zero,
            // the pivot is parent x + 51 and S3 = −(cos × 16 >> 12). A `rcos` of 4096 gives 16 and
            // −16 respectively.
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S2 + 2);
                c.A0 = (uint)(short)pm.ReadU16(c.S1 + 124);
                c.S4 = c.V0 - 51;
                c.RA = 2149315524;
                SoTN_main.rcos(c, m);
                c.S3 = c.V0 >> 8;
            } else {
                c.V0 = pm.ReadU16(c.S2 + 2);
                c.A0 = (uint)(short)pm.ReadU16(c.S1 + 124);
                c.S4 = c.V0 + 51;
                c.RA = 2149315548;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S3 = 0 - c.V0;
            }
            // The parent's signed +86, doubled, indexes a 16-bit table at a constant plus 8688.
            // The entry is added to the parent's y, so the pivot height follows the parent's +86
            // value.
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 86);
            c.S0 = pm.ReadU16(c.S2 + 6);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = pm.ReadU16(c.At + 8688);
            c.A0 = (uint)(short)pm.ReadU16(c.S1 + 124);
            c.S0 = c.S0 + c.V0;
            c.S5 = c.S0;
            c.RA = 2149315600;
            SoTN_main.rsin(c, m);
            // The y offset is sin × 16 >> 12. S0 ends up as the head y, and S5 keeps the pivot y
            // for the chain.
            c.V0 = c.V0 << 4;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.S6 = c.V0;
            c.V1 = c.S4 + c.S3;
            c.S0 = c.S0 + c.V0;
            pm.WriteU16(c.S1 + 2, (ushort)c.V1);
            // Advances the angle by the speed and the speed by the acceleration; both are stored
            // as 16 bits.
            c.V1 = pm.ReadU16(c.S1 + 124);
            c.A0 = pm.ReadU16(c.S1 + 126);
            c.V0 = pm.ReadU16(c.S1 + 126);
            c.A1 = pm.ReadU16(c.S1 + 128);
            pm.WriteU16(c.S1 + 6, (ushort)c.S0);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 + c.A1;
            pm.WriteU16(c.S1 + 126, (ushort)c.V0);
            // Shifting left 16 tests the new speed's sign as a 16-bit value. A positive speed sets
            // bit 0 of +46, which stays set until the inline case in the entry method clears it.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0) {
                pm.WriteU16(c.S1 + 124, (ushort)c.V1);
            } else {
                pm.WriteU16(c.S1 + 124, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S1 + 46);
                c.V0 = c.V0 | 1;
                pm.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.V0 = pm.ReadU16(c.S1 + 46);
            if (c.V0 != 0) {
                c.V0 = c.S3 << 16;
                c.V0 = pm.ReadU16(c.S1 + 126);
                // (speed + 112) & 0xFFFF < 225 holds exactly when the signed 16-bit speed is in
                // −112..112; outside that range the acceleration is negated. A speed of 120 gives
                // 232 and flips it; −113 gives 65535 and flips it; 112 gives 224 and keeps it.
                c.V0 = c.V0 + 112;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 225 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.S3 << 16;
                    c.V0 = pm.ReadU16(c.S1 + 128);
                    c.V0 = 0 - c.V0;
                    pm.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
            }
            UpdateFlailChain(c, m);
        }

        /// <summary>
        /// Places each link of the flail chain on the line from the pivot (S4, S5) toward the head
        /// offset (S3, S6). It then keeps or destroys the flail depending on the parent, and
        /// restores the 48-byte frame on both paths.
        /// </summary>
        private static void UpdateFlailChain(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            // S3 and S6 are sign-extended from 16 bits and divided by 4 toward zero, adding 3
            // first when negative. An S3 of −20 gives −17 >> 2 = −5. The results become the
            // per-link steps T0 (x) and T1 (y).
            c.V0 = c.S3 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            if ((int)c.V1 >= 0) {
                c.V0 = c.S6 << 16;
            } else {
                c.V0 = c.S6 << 16;
                c.V1 = c.V1 + 3;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V1 >> 2);
            } else {
                c.V1 = (uint)((int)c.V1 >> 2);
                c.V0 = c.V0 + 3;
            }
            c.A2 = pm.ReadU32(c.S1 + 132);
            if (c.A2 == 0) {
                c.V0 = (uint)((int)c.V0 >> 2);
            } else {
                c.V0 = (uint)((int)c.V0 >> 2);
                // The first link sits one step from the pivot and each later link one step
                // further. With S4 = 100 and S3 = −20, the links sit at x 95, 90, 85, and so on.
                c.T1 = c.V0;
                c.S0 = c.T1 + c.S5;
                c.T0 = c.V1;
                c.A3 = c.T0 + c.S4;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Each link gets a 3-unit square: (x−3, y−3), (x, y−3), (x−3, y), (x, y). The
                    // lower corners reuse the 16-bit values just stored, read back from memory.
                    c.V0 = c.A3 - 3;
                    pm.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.A0 = pm.ReadU16(c.A2 + 8);
                    pm.WriteU16(c.A2 + 20, (ushort)c.A3);
                    c.A1 = pm.ReadU16(c.A2 + 20);
                    c.V1 = c.S0 - 3;
                    pm.WriteU16(c.A2 + 10, (ushort)c.V1);
                    c.V0 = pm.ReadU16(c.A2 + 10);
                    c.S0 = c.S0 + c.T1;
                    pm.WriteU16(c.A2 + 22, (ushort)c.V1);
                    c.V0 = c.V0 + 3;
                    pm.WriteU16(c.A2 + 32, (ushort)c.A0);
                    pm.WriteU16(c.A2 + 44, (ushort)c.A1);
                    pm.WriteU16(c.A2 + 34, (ushort)c.V0);
                    pm.WriteU16(c.A2 + 46, (ushort)c.V0);
                    // Follows the next pointer at offset 0; zero ends the walk.
                    c.A2 = pm.ReadU32(c.A2);
                    if (c.A2 == 0) {
                        break;
                    }
                    c.A3 = c.A3 + c.T0;
                }
                c.A3 = c.A3 + c.T0;
            }
            // The flail is kept only while the parent's +38 equals 70; any other value destroys
            // it. `GuardExplode` writes 75 there.
            c.V1 = pm.ReadU16(c.S2 + 38);
            c.V0 = 70;
            if (c.V1 == c.V0) {
                RestoreFlailFrame(c, m);
                return;
            }
            DestroyFlail(c, m);
        }

        /// <summary>
        /// Frees the flail with `DestroyEntity_nz1` on S1, then restores the 48-byte frame. This
        /// also makes it the exit for the failed record request during setup.
        /// </summary>
        private static void DestroyFlail(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            c.A0 = c.S1;
            c.RA = 2149315984;
            DestroyEntity_nz1(c, m);
            RestoreFlailFrame(c, m);
        }

        /// <summary>
        /// Reloads exactly the registers and offsets the entry prologue saved, then releases the 48
        /// bytes.
        /// </summary>
        private static void RestoreFlailFrame(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = pm.ReadU32(c.SP + 44);
            c.S6 = pm.ReadU32(c.SP + 40);
            c.S5 = pm.ReadU32(c.SP + 36);
            c.S4 = pm.ReadU32(c.SP + 32);
            c.S3 = pm.ReadU32(c.SP + 28);
            c.S2 = pm.ReadU32(c.SP + 24);
            c.S1 = pm.ReadU32(c.SP + 20);
            c.S0 = pm.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Sets up the guard from a constant table pointer. It then creates entity type 74 from the
        /// guard into the slot at S1 + 188, which is where the flail update looks 188 bytes back to
        /// find its parent. Finally it sets bits 0x30 in byte +24.
        /// </summary>
        private static void GuardInit(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3192;
            c.RA = 2149316164;
            InitializeEntity_nz1(c, m);
            c.A0 = 74;
            c.A1 = c.S1;
            c.A2 = c.S1 + 188;
            c.RA = 2149316180;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = pm.ReadU8(c.S1 + 24);
            c.V0 = c.V0 | 48;
            pm.WriteU8(c.S1 + 24, (byte)c.V0);
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Advances step +44 by one when bit 0 of `UnkCollisionFunc3_nz1`'s result is set;
        /// otherwise nothing changes this call.
        /// </summary>
        private static void GuardLand(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8720;
            c.RA = 2149316216;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Animates the guard, sets its side flag, and starts an advance when the player is near.
        /// </summary>
        private static void GuardIdle(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8700;
            c.A1 = c.S1;
            c.RA = 2149316264;
            AnimateEntity_nz1(c, m);
            c.RA = 2149316272;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149252748);
            // The inverted bit 0 of the dispatched call's result becomes +20. Speed signs and
            // flail pivots all read this side flag.
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            pm.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149316288;
            GetDistanceToPlayerX_nz1(c, m);
            // The signed distance is compared with 112. When closer, +8 becomes 0x20000 if +20 is
            // nonzero and −0x20000 otherwise, and +12 becomes −0x8000. Byte +124 and +80/+82 are
            // cleared, and step 3 is set.
            c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 131072;
                } else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                pm.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294934528;
                pm.WriteU32(c.S1 + 12, c.V0);
                c.V0 = 3;
                pm.WriteU8(c.S1 + 124, (byte)0);
                pm.WriteU16(c.S1 + 80, (ushort)0);
                pm.WriteU16(c.S1 + 82, (ushort)0);
                pm.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Goes to the swing attack only when the y speed +12 is zero and byte +124 has been set.
        /// Otherwise it checks collision and waits.
        /// </summary>
        private static void GuardAdvance(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = pm.ReadU32(c.S1 + 12);
            if (c.V0 == 0) {
                c.V0 = pm.ReadU8(c.S1 + 124);
                if (c.V0 != 0) {
                    GuardSwingAttack(c, m);
                    return;
                }
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8720;
            c.RA = 2149316688;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = c.V0 & 1;
            // On collision bit 0, the x speed is set by side and byte +124 becomes 1, so a later
            // call with +12 at zero takes the attack path.
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 131072;
                } else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                pm.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 1;
                pm.WriteU8(c.S1 + 124, (byte)c.V0);
            }
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Animates the attack, spawns an effect every fourth call, and picks the next move from
        /// the dispatched call's result and the collision result.
        /// </summary>
        private static void GuardSwingAttack(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8712;
            c.A1 = c.S1;
            c.RA = 2149316404;
            AnimateEntity_nz1(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8736;
            c.RA = 2149316420;
            UnkCollisionFunc2_nz1(c, m);
            // Byte +125 counts calls. Its low two bits are zero on the fourth call, which calls
            // `EntityExplosionVariantsSpawner_nz1` and resets the count. The stack words passed
            // are 16, 3, and −2 when +20 is nonzero or 2 otherwise.
            c.V1 = pm.ReadU8(c.S1 + 125);
            c.V1 = c.V1 + 1;
            pm.WriteU8(c.S1 + 125, (byte)c.V1);
            c.V1 = pm.ReadU8(c.S1 + 125);
            c.V1 = c.V1 & 3;
            if (c.V1 != 0) {
                c.S0 = c.V0;
            } else {
                c.S0 = c.V0;
                c.V0 = pm.ReadU16(c.S1 + 20);
                bool flipped = c.V0 != 0;
                c.A0 = c.S1;
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0;
                c.V0 = 16;
                pm.WriteU32(c.SP + 16, c.V0);
                c.V0 = 3;
                pm.WriteU32(c.SP + 20, c.V0);
                c.V0 = flipped ? 4294967294 : 2;
                pm.WriteU32(c.SP + 24, c.V0);
                c.RA = 2149316548;
                EntityExplosionVariantsSpawner_nz1(c, m);
                pm.WriteU8(c.S1 + 125, (byte)0);
            }
            c.RA = 2149316560;
            // If the low five bits of the result are nonzero and the player is within 64, the
            // guard clears +80, +82 and +46 and takes step 4. If the bits are all zero, byte +124
            // is cleared and +12 becomes −0x20000, so `GuardAdvance` waits for the next landing.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
            c.V0 = c.V0 & 31;
            if (c.V0 != 0) {
                c.V0 = 4294836224;
                c.RA = 2149316592;
                GetDistanceToPlayerX_nz1(c, m);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 4;
                } else {
                    c.V0 = 4;
                    pm.WriteU16(c.S1 + 80, (ushort)0);
                    pm.WriteU16(c.S1 + 82, (ushort)0);
                    pm.WriteU16(c.S1 + 46, (ushort)0);
                    pm.WriteU16(c.S1 + 44, (ushort)c.V0);
                }
            } else {
                c.V0 = 4294836224;
                pm.WriteU8(c.S1 + 124, (byte)0);
                pm.WriteU32(c.S1 + 12, c.V0);
            }
            // S0 holds the `UnkCollisionFunc2_nz1` result. With bit 0x80 clear, the call ends.
            // With it set, a nonzero low nibble flips side +20, then +80/+82 are cleared and step
            // 4 is set.
            c.V0 = c.S0 & 128;
            if (c.V0 == 0) {
                c.V0 = c.S0 & 15;
                RestoreGuardFrame(c, m);
                return;
            }
            c.V0 = c.S0 & 15;
            if (c.V0 == 0) {
                c.V0 = 4;
            } else {
                c.V0 = 4;
                c.V0 = pm.ReadU16(c.S1 + 20);
                c.V0 = c.V0 ^ 1;
                pm.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 4;
            }
            pm.WriteU16(c.S1 + 80, (ushort)0);
            pm.WriteU16(c.S1 + 82, (ushort)0);
            SetGuardStep(c, m);
        }

        /// <summary>
        /// Runs a jump: a sub-step 0 launch, wall and ceiling probes, a landing check, and choosing
        /// +86 from the vertical speed.
        /// </summary>
        private static void GuardJump(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The launch block runs once per jump because it increments +46.
            c.V0 = pm.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = pm.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = 131072;
                } else {
                    c.V0 = 131072;
                    c.V0 = 4294836224;
                }
                pm.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149316780;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
                c.V0 = c.V0 & 1;
                // If bit 0 is clear, +12 = −0x70000 and sound 1609 plays. If set, +12 = −0x38000,
                // the x speed is quartered toward zero, and sound 1610 plays. Clearing byte +132
                // lets the apex sound play once more.
                if (c.V0 == 0) {
                    c.V0 = 4294705152;
                    c.V0 = 4294508544;
                    pm.WriteU32(c.S1 + 12, c.V0);
                    c.A0 = 1609;
                } else {
                    c.V0 = 4294705152;
                    c.V1 = pm.ReadU32(c.S1 + 8);
                    c.V0 = c.V0 | 32768;
                    if ((int)c.V1 >= 0) {
                        pm.WriteU32(c.S1 + 12, c.V0);
                    } else {
                        pm.WriteU32(c.S1 + 12, c.V0);
                        c.V1 = c.V1 + 3;
                    }
                    c.V0 = (uint)((int)c.V1 >> 2);
                    pm.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = 1610;
                }
                c.RA = 2149316848;
                PlaySfxPositional_nz1(c, m);
                c.V0 = pm.ReadU16(c.S1 + 46);
                pm.WriteU8(c.S1 + 132, (byte)0);
                c.V0 = c.V0 + 1;
                pm.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // The probe x is the guard x plus 16 when moving right or minus 16 when moving left,
            // with no offset at zero speed. A function pointer read from memory is called with the
            // x, the y, the result buffer at SP + 32 and 0; bit 0 of the result word stops
            // horizontal motion.
            c.V0 = pm.ReadU32(c.S1 + 8);
            c.S2 = (uint)(short)pm.ReadU16(c.S1 + 2);
            if ((int)c.V0 > 0) {
                c.S2 = c.S2 + 16;
            }
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 32;
            } else {
                c.A2 = c.SP + 32;
                c.S2 = c.S2 - 16;
            }
            c.A0 = c.S2;
            c.A3 = 0;
            c.S3 = 2147745792;
            c.S3 = c.S3 - 14404;
            c.S0 = (uint)(short)pm.ReadU16(c.S1 + 6);
            c.V0 = pm.ReadU32(c.S3);
            c.A1 = c.S0;
            c.RA = 2149316932;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = pm.ReadU32(c.SP + 32);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                pm.WriteU32(c.S1 + 8, 0);
            }
            // Only while rising (+12 negative), a second probe 16 units above clears the vertical
            // speed when bit 0 is set.
            c.V0 = pm.ReadU32(c.S1 + 12);
            if ((int)c.V0 >= 0) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                c.A1 = c.S0 - 16;
                c.A2 = c.SP + 32;
                c.V0 = pm.ReadU32(c.S3);
                c.A3 = 0;
                c.RA = 2149316996;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = pm.ReadU32(c.SP + 32);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    pm.WriteU32(c.S1 + 12, 0);
                }
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8720;
            c.RA = 2149317036;
            // On landing (bit 0), step 2 is set and +46 is cleared through `SetGuardStep`.
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 2;
                SetGuardStep(c, m);
                return;
            }
            c.V0 = 2;
            // +86 follows the vertical speed: 7 while it is −4096 or lower, and 8 from −4095 up
            // (with sound 1736 on the first such call of the jump). After the 8 block, a speed of
            // 4097 or more overwrites +86 with 9. So −0x70000 gives 7, −100 gives 8, and 8192 ends
            // at 9.
            c.V0 = pm.ReadU32(c.S1 + 12);
            if ((int)c.V0 >= 0) {
                c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
                c.V0 = 7;
                pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = pm.ReadU32(c.S1 + 12);
                c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
            }
            if (c.V0 != 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                c.V1 = pm.ReadU8(c.S1 + 132);
                if (c.V1 != 0) {
                    pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                } else {
                    pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                    c.A0 = 1736;
                    c.RA = 2149317128;
                    PlaySfxPositional_nz1(c, m);
                    c.V0 = 1;
                    pm.WriteU8(c.S1 + 132, (byte)c.V0);
                }
            }
            c.V0 = pm.ReadU32(c.S1 + 12);
            c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 9;
                RestoreGuardFrame(c, m);
                return;
            }
            c.V0 = 9;
            pm.WriteU16(c.S1 + 86, (ushort)c.V0);
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Plays sound 1738 and spawns six pieces, each from an 8-byte (x speed, y speed) table
        /// entry. It then spawns one more entity and reconfigures the guard with new values and
        /// step 0.
        /// </summary>
        private static void GuardExplode(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 1738;
            c.RA = 2149317172;
            PlaySfxPositional_nz1(c, m);
            c.S3 = 0;
            c.S4 = 2148007936;
            c.S4 = c.S4 - 10152;
            c.S2 = 0;
            // S3 counts 0–5 and S2 is the byte offset 8 × S3. The dispatched call is given a range
            // of S4 to S4 + 6016 and returns a slot or 0. A zero skips that piece but still
            // advances the count.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149317200;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
                c.S0 = c.V0;
                if (c.S0 != 0) {
                    c.A0 = c.S0;
                    c.RA = 2149317220;
                    DestroyEntity_nz1(c, m);
                    c.A0 = 73;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149317236;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149271984);
                    c.V0 = pm.ReadU32(c.S0 + 52);
                    // Each piece gets the top two bits set in +52, +86 = 10 + index (10–15), the
                    // guard's side, and a table x speed that is negated when the guard's +20 is
                    // zero. It also gets step 9 and the table y speed.
                    c.V1 = 3221225472;
                    c.V0 = c.V0 | c.V1;
                    pm.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = pm.ReadU16(c.S1 + 20);
                    c.V0 = c.S3 + 10;
                    pm.WriteU16(c.S0 + 86, (ushort)c.V0);
                    pm.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = pm.ReadU16(c.S1 + 20);
                    if (c.V0 != 0) {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = pm.ReadU32(c.At + 8744);
                        pm.WriteU32(c.S0 + 8, c.V0);
                    } else {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = pm.ReadU32(c.At + 8744);
                        c.V0 = 0 - c.V0;
                        pm.WriteU32(c.S0 + 8, c.V0);
                    }
                    c.At = 2149056512;
                    c.At = c.At + c.S2;
                    c.V1 = pm.ReadU32(c.At + 8748);
                    c.V0 = 9;
                    pm.WriteU16(c.S0 + 44, (ushort)c.V0);
                    pm.WriteU32(c.S0 + 12, c.V1);
                }
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 8;
            }
            c.S2 = c.S2 + 8;
            // S0 is whatever the last iteration returned, so only the sixth piece's slot, if any,
            // gets bit 4 in byte +25.
            if (c.S0 != 0) {
                c.V0 = pm.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 4;
                pm.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149317408;
            // Requests one more slot; if one is found, it becomes entity type 2 from the guard
            // with +48 = 1.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149254028);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.V0 = 134217728;
            } else {
                c.V0 = 134217728;
                c.A0 = c.S0;
                c.RA = 2149317428;
                DestroyEntity_nz1(c, m);
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149317444;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = 1;
                pm.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = 134217728;
            }
            // The guard's +52 is overwritten whole with 0x08000000, not OR'd. +38 = 75 makes the
            // flail's check for 70 fail, so the flail destroys itself on its next update. +40 gets
            // an address built from two constants.
            pm.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 16;
            pm.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = 32767;
            pm.WriteU16(c.S1 + 62, (ushort)c.V0);
            c.V0 = 75;
            pm.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = c.V0 - 352;
            pm.WriteU32(c.S1 + 8, 0);
            pm.WriteU8(c.S1 + 25, (byte)0);
            pm.WriteU16(c.S1 + 44, (ushort)0);
            pm.WriteU32(c.S1 + 40, c.V0);
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Each call moves the entity, then adds 256 to the 16-bit +30 and 16384 to the y speed
        /// +12.
        /// </summary>
        private static void GuardTumble(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = 2149317520;
            MoveEntity_nz1(c, m);
            c.V0 = pm.ReadU16(c.S1 + 30);
            c.V1 = pm.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + 256;
            c.V1 = c.V1 + 16384;
            pm.WriteU16(c.S1 + 30, (ushort)c.V0);
            pm.WriteU32(c.S1 + 12, c.V1);
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Reads a global 16-bit word and adjusts +86 by one per new rise of its bits. Bit 0x80
        /// adds 1, latched in +48; bit 0x20 subtracts 1, latched in +46. A cleared bit releases its
        /// latch.
        /// </summary>
        private static void GuardDebugStep(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2148073472;
            c.V0 = pm.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S1 + 48);
                // While 0x80 is held and already latched, the call returns here, so the 0x20 check
                // is skipped for that call.
                if (c.V0 != 0) {
                    RestoreGuardFrame(c, m);
                    return;
                }
                c.V0 = pm.ReadU16(c.S1 + 86);
                c.V1 = pm.ReadU16(c.S1 + 48);
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                pm.WriteU16(c.S1 + 48, (ushort)c.V1);
            } else {
                pm.WriteU16(c.S1 + 48, (ushort)0);
            }
            c.V0 = 2148073472;
            c.V0 = pm.ReadU16(c.V0 + 29840);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0) {
                c.V0 = pm.ReadU16(c.S1 + 46);
                if (c.V0 == 0) {
                    c.V0 = pm.ReadU16(c.S1 + 86);
                    c.V1 = pm.ReadU16(c.S1 + 46);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    pm.WriteU16(c.S1 + 86, (ushort)c.V0);
                    pm.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
            } else {
                pm.WriteU16(c.S1 + 46, (ushort)0);
            }
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Sets step +44 from V0 and resets sub-step +46, so the new step starts from its first
        /// phase.
        /// </summary>
        private static void SetGuardStep(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            pm.WriteU16(c.S1 + 46, (ushort)0);
            pm.WriteU16(c.S1 + 44, (ushort)c.V0);
            RestoreGuardFrame(c, m);
        }

        /// <summary>
        /// Epilogue for a 96-byte frame: RA at +92, S4 down to S0 at +88 to +72.
        /// </summary>
        private static void RestoreGuardFrame(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = pm.ReadU32(c.SP + 92);
            c.S4 = pm.ReadU32(c.SP + 88);
            c.S3 = pm.ReadU32(c.SP + 84);
            c.S2 = pm.ReadU32(c.SP + 80);
            c.S1 = pm.ReadU32(c.SP + 76);
            c.S0 = pm.ReadU32(c.SP + 72);
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Sets up the leaper in S0. Bit 0 of +48 chooses between step 1 and a moving start at step
        /// 2 (+20 = 1, +8 = 320, +12 = 160). +86 becomes 16 either way, and a nonzero +124 then
        /// overrides the step to 3.
        /// </summary>
        private static void LeaperInit(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3216;
            c.RA = 2149318472;
            InitializeEntity_nz1(c, m);
            c.V0 = pm.ReadU16(c.S0 + 48);
            c.V1 = 16;
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                pm.WriteU16(c.S0 + 86, (ushort)c.V1);
                c.V0 = 1;
            } else {
                pm.WriteU16(c.S0 + 86, (ushort)c.V1);
                c.V0 = 1;
                pm.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = 320;
                pm.WriteU32(c.S0 + 8, c.V0);
                c.V0 = 160;
                pm.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 2;
            }
            pm.WriteU16(c.S0 + 44, (ushort)c.V0);
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 124);
            LeaperTriggerIfSet(c, m);
        }

        /// <summary>
        /// Animates and switches to step 3 only when the signed x distance is under 96 and the y
        /// distance under 64; otherwise the step stays.
        /// </summary>
        private static void LeaperWatch(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8848;
            c.A1 = c.S0;
            c.RA = 2149318560;
            AnimateEntity_nz1(c, m);
            c.RA = 2149318568;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318252);
            c.RA = 2149318576;
            GetDistanceToPlayerX_nz1(c, m);
            c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
            if (c.V0 == 0) {
                RestoreLeaperFrame(c, m);
                return;
            }
            c.RA = 2149318596;
            GetDistanceToPlayerY_nz1(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            LeaperTriggerIfSet(c, m);
        }

        /// <summary>
        /// A nonzero V0 sets step 3; zero leaves +44 unchanged. Both paths restore the 40-byte
        /// frame.
        /// </summary>
        private static void LeaperTriggerIfSet(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                pm.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            RestoreLeaperFrame(c, m);
        }

        /// <summary>
        /// Clears +36, then moves the entity by its speeds.
        /// </summary>
        private static void LeaperMove(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            pm.WriteU16(c.S0 + 36, (ushort)0);
            c.RA = 2149318624;
            MoveEntity_nz1(c, m);
            RestoreLeaperFrame(c, m);
        }

        /// <summary>
        /// Chooses a jump index 0–4, sets both speeds from tables, plays that jump's sound, and
        /// advances the step.
        /// </summary>
        private static void LeaperChooseJump(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = 2149318640;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149318252);
            // A +68 value of 1–3 forces index 2 without calling `SelectLeaperJump`; otherwise that
            // helper's `true` result also means index 2.
            c.V0 = pm.ReadU16(c.S0 + 68);
            bool pending = c.V0 != 0;
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            bool retreat = pending && c.V0 != 0;
            if (!retreat) {
                retreat = SelectLeaperJump(c, m);
            }
            if (retreat) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 2;
            }
            // The index × 4 reads the x speed at a constant plus 8808 and the y speed at a
            // constant plus 8828. The x speed is negated when +20 is nonzero.
            c.V0 = c.A0 << 2;
            c.V1 = pm.ReadU16(c.S0 + 20);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A1 = pm.ReadU32(c.At + 8808);
            c.V0 = 0 - c.A1;
            if (c.V1 == 0) {
                pm.WriteU32(c.S0 + 8, c.A1);
            } else {
                pm.WriteU32(c.S0 + 8, c.V0);
            }
            c.V1 = c.A0 & 255;
            c.V0 = c.V1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = pm.ReadU32(c.At + 8828);
            pm.WriteU32(c.S0 + 12, c.V0);
            // Index 1 plays 1728, indexes 0 and 2 play 1729, and indexes 3 and 4 play nothing. The
            // step then advances by one.
            c.V0 = 1;
            bool playSfx = true;
            if (c.V1 == c.V0) {
                c.A0 = 1728;
            } else {
                c.A0 = 1728;
                if (c.V1 == 0) {
                    c.A0 = 1729;
                } else {
                    c.A0 = 1729;
                    c.V0 = 2;
                    playSfx = c.V1 == c.V0;
                }
            }
            if (playSfx) {
                c.RA = 2149318956;
                PlaySfxPositional_nz1(c, m);
            }
            c.V0 = pm.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S0 + 44, (ushort)c.V0);
            RestoreLeaperFrame(c, m);
        }

        /// <summary>
        /// Uses r = low three bits of the dispatched call's result and the unsigned x distance d.
        /// It returns `true` for index 2, and otherwise leaves the index in A0. For d &lt; 80: r
        /// 0–1 → 3, r 2 → true, r 3 → 1, r 4–7 → 0. For d ≥ 128: 4. For 80–127: r 0 → 3, r 1 →
        /// true, r 2 → 0, and r 3–7 → 1 if +20 equals a global 16-bit word, else 0.
        /// </summary>
        private static bool SelectLeaperJump(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = 2149318680;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238496);
            // Overwrites S1. The leaper frame saved it at SP + 28, and `RestoreLeaperFrame`
            // reloads it.
            c.S1 = c.V0 & 7;
            c.RA = 2149318688;
            GetDistanceToPlayerX_nz1(c, m);
            c.A1 = c.V0;
            c.V0 = (uint)(c.A1 < 80 ? 1 : 0);
            if (c.V0 != 0) {
                c.V1 = c.S1 & 255;
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                    return true;
                }
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 3;
                    c.A0 = 0;
                    if ((int)c.V1 >= 0) {
                        c.A0 = 3;
                    }
                } else {
                    c.V0 = 3;
                    c.A0 = 1;
                    if (c.V1 != c.V0) {
                        c.A0 = 0;
                    }
                }
                return false;
            }
            c.V1 = c.S1 & 255;
            c.V0 = (uint)(c.A1 < 128 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 1;
                c.A0 = 4;
                return false;
            }
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                return true;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 3;
                if (c.V1 == 0) {
                    return false;
                }
            } else {
                c.V0 = 2;
                c.A0 = 0;
                if (c.V1 == c.V0) {
                    return false;
                }
            }
            c.V0 = pm.ReadU16(c.S0 + 20);
            c.V1 = 2147942400;
            c.V1 = pm.ReadU16(c.V1 + 13292);
            c.V0 = c.V0 ^ c.V1;
            c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
            c.A0 = c.V0;
            return false;
        }

        /// <summary>
        /// Sets +86 from the y speed vy. For vy in −16383..16383 it is 19, for 16384 or more 18,
        /// and for −16384 or less 20. Adding 16383 and comparing unsigned with 32767 tests both
        /// bounds at once, because values below the range wrap to large unsigned numbers. So 1000 →
        /// 19, 0x8000 → 18, −0x10000 → 20.
        /// </summary>
        private static void LeaperAirborne(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = pm.ReadU32(c.S0 + 12);
            c.V0 = c.V1 + 16383;
            c.V0 = (uint)(c.V0 < 32767 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 19;
            } else if ((int)c.V1 >= 0) {
                c.A0 = 18;
            } else {
                c.A0 = 18;
                c.A0 = 20;
            }
            pm.WriteU16(c.S0 + 86, (ushort)c.A0);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8860;
            c.RA = 2149319040;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = c.V0 & 1;
            // Collision bit 0 sets step 3; otherwise the step stays.
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                pm.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Every call also runs the dispatched routine with a table and 3, then
            // `CheckFieldCollision_nz1` with another table and 2.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8876;
            c.A1 = 3;
            c.RA = 2149319072;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149317988);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 8888;
            c.A1 = 2;
            c.RA = 2149319088;
            CheckFieldCollision_nz1(c, m);
            RestoreLeaperFrame(c, m);
        }

        /// <summary>
        /// Epilogue for a 40-byte frame: RA at +32, S1 at +28, S0 at +24.
        /// </summary>
        private static void RestoreLeaperFrame(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var pm = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.RA = pm.ReadU32(c.SP + 32);
            c.S1 = pm.ReadU32(c.SP + 28);
            c.S0 = pm.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
    }
}
