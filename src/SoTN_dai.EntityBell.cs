/*
 * Updates one chain object per call, keeping all state in the emulated registers in c and the
 * memory in m. S5 holds the object pointer from A0 throughout, and scratch values live in a
 * 320-byte stack frame. On the first pass (halfword +44 zero), setup initializes the object,
 * reserves a run of linked records, fills their fixed fields and prepares two draw environments.
 * Every call then moves a spring value at +132/+136 toward the target at +140 and rebuilds the
 * chain's quads segment by segment with rsin/rcos. It also transforms three more quads through the
 * geometry matrices and runs a small state machine on +128 driven by bits of a global word.
 * Records are reached only by following each record's first word as the next pointer, so the order
 * of the writes matches the order the records are walked.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_dai {

        /// <summary>
        /// Saves ten registers into the top of a 320-byte frame and restores them at L5, so every
        /// exit path has to go through L5. The signed halfwords at +2 and +6 of the object are the
        /// start point the chain is built from.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBell(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory _m = ((PSMemory)m);
            c.SP = c.SP - 320u;
            _m.WriteU32(c.SP + 300u, c.S5);
            c.S5 = c.A0;
            _m.WriteU32(c.SP + 316u, c.RA);
            _m.WriteU32(c.SP + 312u, c.FP);
            _m.WriteU32(c.SP + 308u, c.S7);
            _m.WriteU32(c.SP + 304u, c.S6);
            _m.WriteU32(c.SP + 296u, c.S4);
            _m.WriteU32(c.SP + 292u, c.S3);
            _m.WriteU32(c.SP + 288u, c.S2);
            _m.WriteU32(c.SP + 284u, c.S1);
            _m.WriteU32(c.SP + 280u, c.S0);
            // The halfword at +44 chooses the path. Zero runs the one-time setup below and then
            // falls into the per-call update; any other value skips straight to the update.
            c.V0 = _m.ReadU16(c.S5 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2408u;
                c.RA = 2149323496u;
                InitializeEntity_dai(c, m);
                c.A1 = 2148073472u;
                // The fixed global halfword plus 8 is stored at +36. The same global halfword is
                // read again later to derive the +38 fields of several records.
                c.A1 = _m.ReadU16(c.A1 + 29704u);
                c.V1 = _m.ReadU16(c.S5 + 48u);
                c.A0 = 4u;
                // The countdown at +156 starts at zero, so the first state change can fire the
                // timed call at L4 at once.
                _m.WriteU32(c.S5 + 156u, 0u);
                // The index at +48 times 6 picks a table entry of three signed halfwords:
                // (v*2+v)*2, so index 2 gives offset 12. The first halfword becomes the segment
                // count FP, the second is kept at SP+216 and the third at SP+224.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3372u;
                c.S0 = c.V0 + c.V1;
                c.A1 = c.A1 + 8u;
                _m.WriteU16(c.S5 + 36u, (ushort)(c.A1));
                c.FP = (uint)(short)_m.ReadU16(c.S0);
                c.T2 = (uint)(short)_m.ReadU16(c.S0 + 4u);
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14408u);
                c.A1 = c.FP + 6u;
                _m.WriteU32(c.SP + 224u, c.T2);
                c.RA = 2149323576u;
                // Calls through a function pointer read from a fixed global, with A0=4 and
                // A1=FP+6. The result is treated as a signed 16-bit record index, and -1 means
                // failure.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // On -1 the halfword at +44 is written back to zero and the method returns, so a
                // later call enters this setup branch again.
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    _m.WriteU16(c.S5 + 44u, (ushort)(0));
                    goto L5;
                }
                // The index times 52 gives the first record: a*2+a = 3a, shifted to 12a, plus a =
                // 13a, shifted to 52a. Index 3 gives offset 156. The index is kept at +100, the
                // record address at +124, and bit 0x800000 is set in the word at +52.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S3 = c.V0 + c.V1;
                c.V0 = _m.ReadU32(c.S5 + 52u);
                c.V1 = 8388608u;
                _m.WriteU32(c.S5 + 100u, c.A0);
                _m.WriteU32(c.S5 + 124u, c.S3);
                c.V0 = c.V0 | c.V1;
                _m.WriteU32(c.S5 + 52u, c.V0);
                c.S0 = (uint)(short)_m.ReadU16(c.S0 + 2u);
                c.V0 = 15u;
                _m.WriteU32(c.SP + 216u, c.S0);
                _m.WriteU16(c.S3 + 26u, (ushort)(c.V0));
                c.V0 = 118u;
                _m.WriteU16(c.S3 + 14u, (ushort)(c.V0));
                c.V0 = 96u;
                _m.WriteU8(c.S3 + 36u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 12u, (byte)(c.V0));
                c.V0 = 128u;
                _m.WriteU8(c.S3 + 48u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 24u, (byte)(c.V0));
                c.V0 = 24u;
                _m.WriteU8(c.S3 + 25u, (byte)(0));
                _m.WriteU8(c.S3 + 13u, (byte)(0));
                _m.WriteU8(c.S3 + 49u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 37u, (byte)(c.V0));
                // The first record's corners are placed around the start point. +8/+32 get x-16
                // and +20/+44 get x+16. +10/+22 get y-10, and +34/+46 get y+14, which is read back
                // from +22 and raised by 24.
                c.V0 = _m.ReadU16(c.S5 + 2u);
                c.V1 = c.V0 - 16u;
                c.V0 = c.V0 + 16u;
                _m.WriteU16(c.S3 + 32u, (ushort)(c.V1));
                _m.WriteU16(c.S3 + 8u, (ushort)(c.V1));
                _m.WriteU16(c.S3 + 44u, (ushort)(c.V0));
                _m.WriteU16(c.S3 + 20u, (ushort)(c.V0));
                c.A0 = _m.ReadU16(c.S5 + 6u);
                c.T2 = _m.ReadU32(c.SP + 224u);
                c.A0 = c.A0 - 10u;
                _m.WriteU16(c.S3 + 22u, (ushort)(c.A0));
                c.V1 = _m.ReadU16(c.S3 + 22u);
                // This record's +38 gets the third table halfword minus one, and its +50 gets 2.
                c.V0 = c.T2 - 1u;
                _m.WriteU16(c.S3 + 38u, (ushort)(c.V0));
                c.V0 = 2u;
                _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
                _m.WriteU16(c.S3 + 10u, (ushort)(c.A0));
                c.V1 = c.V1 + 24u;
                _m.WriteU16(c.S3 + 46u, (ushort)(c.V1));
                _m.WriteU16(c.S3 + 34u, (ushort)(c.V1));
                // Loading the record's first word moves S3 to the next record. Every later block
                // advances this way after filling a record.
                c.S3 = _m.ReadU32(c.S3);
                // With FP zero or negative no chain records are prefilled. Otherwise the loop
                // fills exactly FP records with the same constants, S4 running 1..FP, so FP=3
                // gives three passes. Bytes +25/+13 get 65, and +49/+37 get the second table
                // halfword plus 65, truncated to a byte.
                if ((int)c.FP <= 0) {
                    c.S4 = 0u;
                }
                else {
                    c.S4 = 0u;
                    c.T1 = 15u;
                    c.T0 = 118u;
                    c.A2 = 120u;
                    c.A1 = 128u;
                    c.A0 = 65u;
                    c.V1 = c.S0 + 65u;
                    c.A3 = 2u;
                    c.S4 = c.S4 + 1u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        _m.WriteU16(c.S3 + 26u, (ushort)(c.T1));
                        _m.WriteU16(c.S3 + 14u, (ushort)(c.T0));
                        _m.WriteU8(c.S3 + 36u, (byte)(c.A2));
                        _m.WriteU8(c.S3 + 12u, (byte)(c.A2));
                        _m.WriteU8(c.S3 + 48u, (byte)(c.A1));
                        _m.WriteU8(c.S3 + 24u, (byte)(c.A1));
                        _m.WriteU8(c.S3 + 25u, (byte)(c.A0));
                        _m.WriteU8(c.S3 + 13u, (byte)(c.A0));
                        _m.WriteU8(c.S3 + 49u, (byte)(c.V1));
                        _m.WriteU8(c.S3 + 37u, (byte)(c.V1));
                        // These records take the low halfword of SP+224 unchanged in +38, unlike
                        // the first record, which got it minus one.
                        c.T2 = _m.ReadU16(c.SP + 224u);
                        c.V0 = (uint)((int)c.S4 < (int)c.FP ? 1 : 0);
                        _m.WriteU16(c.S3 + 50u, (ushort)(c.A3));
                        _m.WriteU16(c.S3 + 38u, (ushort)(c.T2));
                        c.S3 = _m.ReadU32(c.S3);
                        if (c.V0 == 0) break;
                        c.S4 = c.S4 + 1u;
                    }
                    c.S4 = c.S4 + 1u;
                }
                // Three more records follow. One is filled here with the first set of constants,
                // and the loop below fills two more, because its S4 < 2 test stops after exactly
                // two passes.
                c.S4 = 0u;
                c.T1 = 15u;
                c.T0 = 117u;
                c.A2 = 177u;
                c.A1 = 224u;
                c.A0 = 1u;
                c.V1 = 97u;
                c.A3 = 2u;
                c.V0 = 15u;
                _m.WriteU16(c.S3 + 26u, (ushort)(c.V0));
                c.V0 = 118u;
                _m.WriteU16(c.S3 + 14u, (ushort)(c.V0));
                c.V0 = 96u;
                _m.WriteU8(c.S3 + 36u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 12u, (byte)(c.V0));
                c.V0 = 128u;
                _m.WriteU8(c.S3 + 48u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 24u, (byte)(c.V0));
                c.V0 = 36u;
                _m.WriteU8(c.S3 + 25u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 13u, (byte)(c.V0));
                c.V0 = 62u;
                _m.WriteU8(c.S3 + 49u, (byte)(c.V0));
                _m.WriteU8(c.S3 + 37u, (byte)(c.V0));
                c.T2 = _m.ReadU16(c.SP + 224u);
                c.V0 = 2u;
                _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
                _m.WriteU16(c.S3 + 38u, (ushort)(c.T2));
                c.S3 = _m.ReadU32(c.S3);
                c.S4 = c.S4 + 1u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    _m.WriteU16(c.S3 + 26u, (ushort)(c.T1));
                    _m.WriteU16(c.S3 + 14u, (ushort)(c.T0));
                    _m.WriteU8(c.S3 + 36u, (byte)(c.A2));
                    _m.WriteU8(c.S3 + 12u, (byte)(c.A2));
                    _m.WriteU8(c.S3 + 48u, (byte)(c.A1));
                    _m.WriteU8(c.S3 + 24u, (byte)(c.A1));
                    _m.WriteU8(c.S3 + 25u, (byte)(c.A0));
                    _m.WriteU8(c.S3 + 13u, (byte)(c.A0));
                    _m.WriteU8(c.S3 + 49u, (byte)(c.V1));
                    _m.WriteU8(c.S3 + 37u, (byte)(c.V1));
                    c.T2 = _m.ReadU16(c.SP + 224u);
                    c.V0 = (uint)((int)c.S4 < 2 ? 1 : 0);
                    _m.WriteU16(c.S3 + 50u, (ushort)(c.A3));
                    _m.WriteU16(c.S3 + 38u, (ushort)(c.T2));
                    c.S3 = _m.ReadU32(c.S3);
                    if (c.V0 == 0) break;
                    c.S4 = c.S4 + 1u;
                }
                c.S4 = c.S4 + 1u;
                c.S4 = c.S4 - 1u;
                // Copies 92 bytes into SP+40 from the structure a global word points to, starting
                // at that structure's offset 4. A2 goes from +4 to +84 in five 16-byte rounds,
                // then a 12-byte tail follows.
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU32(c.V0 - 15492u);
                c.A3 = c.SP + 40u;
                c.A2 = c.V0 + 4u;
                c.T0 = c.V0 + 84u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU32(c.A2);
                    c.V1 = _m.ReadU32(c.A2 + 4u);
                    c.A0 = _m.ReadU32(c.A2 + 8u);
                    c.A1 = _m.ReadU32(c.A2 + 12u);
                    _m.WriteU32(c.A3, c.V0);
                    _m.WriteU32(c.A3 + 4u, c.V1);
                    _m.WriteU32(c.A3 + 8u, c.A0);
                    _m.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16u;
                    if (c.A2 == c.T0) break;
                    c.A3 = c.A3 + 16u;
                }
                c.A3 = c.A3 + 16u;
                c.V0 = _m.ReadU32(c.A2);
                c.V1 = _m.ReadU32(c.A2 + 4u);
                c.A0 = _m.ReadU32(c.A2 + 8u);
                _m.WriteU32(c.A3, c.V0);
                _m.WriteU32(c.A3 + 4u, c.V1);
                _m.WriteU32(c.A3 + 8u, c.A0);
                // S2 keeps the address of a global function pointer, which is reloaded and called
                // with the current record. A nonzero result T1 becomes the SetDrawEnv target. A
                // zero result skips the rest of setup and goes to the fixed-address call below.
                c.S2 = 2147745792u;
                c.S2 = c.S2 - 14340u;
                c.V0 = _m.ReadU32(c.S2);
                c.A0 = c.S3;
                c.RA = 2149324224u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.T1 = c.V0;
                if (c.T1 == 0) {
                    c.S1 = 7u;
                }
                else {
                    // On success the record's byte +7 becomes 7 and some scratch bytes between
                    // SP+48 and SP+67 are cleared. The four halfwords 0, 20, 256, 207 are built at
                    // SP+136..143 to replace the first eight bytes of the copied structure.
                    c.S1 = 7u;
                    c.V0 = 256u;
                    _m.WriteU8(c.S3 + 7u, (byte)(c.S1));
                    _m.WriteU16(c.SP + 140u, (ushort)(c.V0));
                    c.V0 = 20u;
                    _m.WriteU16(c.SP + 138u, (ushort)(c.V0));
                    c.V0 = 207u;
                    _m.WriteU8(c.SP + 64u, (byte)(0));
                    _m.WriteU8(c.SP + 65u, (byte)(0));
                    _m.WriteU8(c.SP + 66u, (byte)(0));
                    _m.WriteU8(c.SP + 67u, (byte)(0));
                    _m.WriteU8(c.SP + 62u, (byte)(0));
                    _m.WriteU16(c.SP + 48u, (ushort)(0));
                    _m.WriteU16(c.SP + 136u, (ushort)(0));
                    _m.WriteU16(c.SP + 142u, (ushort)(c.V0));
                    // The left/right load and store pairs move the two 32-bit words at SP+136..143
                    // to SP+40..47 byte for byte, without assuming word alignment.
                    c.V0 = _m.ReadWordLeft(c.V0, c.SP + 139u);
                    c.V0 = _m.ReadWordRight(c.V0, c.SP + 136u);
                    c.V1 = _m.ReadWordLeft(c.V1, c.SP + 143u);
                    c.V1 = _m.ReadWordRight(c.V1, c.SP + 140u);
                    _m.WriteWordLeft(c.SP + 43u, c.V0);
                    _m.WriteWordRight(c.SP + 40u, c.V0);
                    _m.WriteWordLeft(c.SP + 47u, c.V1);
                    _m.WriteWordRight(c.SP + 44u, c.V1);
                    c.A0 = c.T1;
                    c.A1 = c.SP + 40u;
                    c.RA = 2149324336u;
                    SoTN_main.SetDrawEnv(c, m);
                    // The next record gets +50=4104 and +38 equal to the global halfword minus 1.
                    // The record after it goes to the same function pointer, and only a nonzero
                    // result reaches L0.
                    c.S0 = 2148073472u;
                    c.S0 = c.S0 + 29704u;
                    c.V0 = _m.ReadU16(c.S0);
                    c.V1 = 4104u;
                    _m.WriteU16(c.S3 + 50u, (ushort)(c.V1));
                    c.V0 = c.V0 - 1u;
                    _m.WriteU16(c.S3 + 38u, (ushort)(c.V0));
                    c.S3 = _m.ReadU32(c.S3);
                    c.V0 = _m.ReadU32(c.S2);
                    c.A0 = c.S3;
                    c.RA = 2149324384u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    if (c.V0 != 0) {
                        c.V1 = 2056u;
                        goto L0;
                    }
                    c.V1 = 2056u;
                }
                // Reached when either pointer call returns zero. The routine at the fixed address
                // gets the object in A0, then the method returns without running the update.
                c.A0 = c.S5;
                c.RA = 2149324400u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                goto L5;
L0:
                _m.WriteU8(c.S3 + 7u, (byte)(c.S1));
                c.V0 = _m.ReadU16(c.S0);
                _m.WriteU16(c.S3 + 50u, (ushort)(c.V1));
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S3 + 38u, (ushort)(c.V0));
            }
            // Spring step: +132 += +136. If the target +140 is below the new value, 16384 is taken
            // from +136; if the value is then below the target, 16384 is added. A value equal to
            // the target changes neither.
            c.V0 = _m.ReadU32(c.S5 + 132u);
            c.A0 = _m.ReadU32(c.S5 + 136u);
            c.V1 = _m.ReadU32(c.S5 + 140u);
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0) {
                _m.WriteU32(c.S5 + 132u, c.V0);
            }
            else {
            _m.WriteU32(c.S5 + 132u, c.V0);
            c.V0 = _m.ReadU32(c.S5 + 136u);
            c.V0 = c.V0 - 16384u;
            _m.WriteU32(c.S5 + 136u, c.V0);
            }
            c.V0 = _m.ReadU32(c.S5 + 132u);
            c.V1 = _m.ReadU32(c.S5 + 140u);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = _m.ReadU32(c.S5 + 136u);
                c.V0 = c.V0 + 16384u;
                _m.WriteU32(c.S5 + 136u, c.V0);
            }
            // Damping removes one eighth of +136, rounded toward zero. The +7 bias on negatives
            // makes the arithmetic shift truncate: 800 becomes 700, and -100 gives (-93>>3) = -12,
            // so it becomes -88.
            c.V1 = _m.ReadU32(c.S5 + 136u);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            }
            else {
            c.V0 = c.V1;
            c.V0 = c.V1 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V1 - c.V0;
            _m.WriteU32(c.S5 + 136u, c.V0);
            // When both |+136| and |+132 - +140| are below 24576, the value snaps to the target
            // and +136 becomes zero, ending small oscillations.
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 24576 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = _m.ReadU32(c.S5 + 132u);
                c.V1 = _m.ReadU32(c.S5 + 140u);
                c.V0 = c.V0 - c.V1;
                if ((int)c.V0 < 0) {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (uint)((int)c.V0 < 24576 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = _m.ReadU32(c.S5 + 140u);
                    _m.WriteU32(c.S5 + 136u, 0u);
                    _m.WriteU32(c.S5 + 132u, c.V0);
                }
            }
            // +132 is clamped to -4194304..4194304; 4290772992u read as signed is -4194304.
            c.V0 = _m.ReadU32(c.S5 + 132u);
            c.V1 = 4194304u;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                _m.WriteU32(c.S5 + 132u, c.V1);
            }
            c.V0 = _m.ReadU32(c.S5 + 132u);
            c.V1 = 4290772992u;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                _m.WriteU32(c.S5 + 132u, c.V1);
            }
            // Uses the same 6-byte table entry as setup. SP+224 gets the third halfword, or, when
            // bit 1 of the global word at 12076 is set, that value minus 173 plus the global word
            // at the other fixed base.
            c.V1 = _m.ReadU16(c.S5 + 48u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3372u;
            c.S0 = c.V0 + c.V1;
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + 12076u);
            c.T2 = (uint)(short)_m.ReadU16(c.S0 + 4u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0) {
                _m.WriteU32(c.SP + 224u, c.T2);
            }
            else {
            _m.WriteU32(c.SP + 224u, c.T2);
            c.V1 = 2148073472u;
            c.V1 = _m.ReadU32(c.V1 + 29704u);
            c.V0 = c.T2 - 173u;
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.SP + 224u, c.V0);
            }
            // SP+208 is the running angle, starting at 0. S7/S6 start at the object's +2/+6 and
            // walk along the chain. SP+232/240 and SP+248/256 hold the previous pair of edge
            // points, which start 4 units to each side horizontally.
            _m.WriteU16(c.SP + 208u, (ushort)(0));
            c.FP = (uint)(short)_m.ReadU16(c.S0);
            c.S0 = (uint)(short)_m.ReadU16(c.S0 + 2u);
            c.S7 = (uint)(short)_m.ReadU16(c.S5 + 2u);
            c.S6 = (uint)(short)_m.ReadU16(c.S5 + 6u);
            _m.WriteU32(c.SP + 216u, c.S0);
            c.S3 = _m.ReadU32(c.S5 + 124u);
            c.T2 = c.S7 - 4u;
            _m.WriteU32(c.SP + 232u, c.T2);
            c.T2 = c.S7 + 4u;
            _m.WriteU32(c.SP + 248u, c.T2);
            c.T2 = _m.ReadU32(c.SP + 224u);
            _m.WriteU32(c.SP + 240u, c.S6);
            _m.WriteU32(c.SP + 256u, c.S6);
            c.V0 = c.T2 - 1u;
            _m.WriteU16(c.S3 + 38u, (ushort)(c.V0));
            c.S3 = _m.ReadU32(c.S3);
            if ((int)c.FP <= 0) {
                c.S4 = 0u;
            }
            else {
            c.S4 = 0u;
            // One pass per segment, with i = S4 from 0 to FP-1. The point advances by the length
            // at SP+216 along the previous angle: S7 -= len*sin>>12 and S6 += len*cos>>12, so
            // rsin/rcos results are used as 12-bit fixed point.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.T2 = _m.ReadU16(c.SP + 208u);
                c.S0 = c.T2 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149324844u;
                SoTN_main.rsin(c, m);
                c.T2 = _m.ReadU32(c.SP + 216u);
                { System.Int64 mul = (System.Int64)(System.Int32)c.T2 * (System.Int64)(System.Int32)c.V0; c.LO = (System.UInt32)mul; c.HI = (System.UInt32)(mul >> 32); }
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.S7 = c.S7 - c.V0;
                c.RA = 2149324876u;
                SoTN_main.rcos(c, m);
                c.T2 = _m.ReadU32(c.SP + 216u);
                { System.Int64 mul = (System.Int64)(System.Int32)c.T2 * (System.Int64)(System.Int32)c.V0; c.LO = (System.UInt32)mul; c.HI = (System.UInt32)(mul >> 32); }
                c.V1 = c.LO;
                // Signed division of +132 by FP, with the quotient in LO and the remainder in HI.
                // The checks after it call Bios.Break for a zero divisor or for -2147483648 / -1;
                // inside this loop FP is positive.
                c.V0 = _m.ReadU32(c.S5 + 132u);
                if (((int)(c.FP)) != 0) {
                    if (((int)(c.V0)) == -2147483648 && ((int)(c.FP)) == -1) {
                        c.LO = 0x80000000;
                        c.HI = 0;
                    }
                    else {
                        c.LO = (uint)((int)c.V0 / (int)c.FP);
                        c.HI = (uint)((int)c.V0 % (int)c.FP);
                    }
                }
                if (((int)(c.FP)) == 0) {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (((int)(c.FP)) != ((int)(c.At))) {
                    c.At = 0x80000000;
                }
                else {
                c.At = 0x80000000;
                if (((int)(c.V0)) == ((int)(c.At))) {
                    Bios.Break(c, m);
                }
                }
                c.V0 = c.LO;
                { System.Int64 mul = (System.Int64)(System.Int32)c.V0 * (System.Int64)(System.Int32)c.S4; c.LO = (System.UInt32)mul; c.HI = (System.UInt32)(mul >> 32); }
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S0 = c.LO;
                if ((int)c.S0 >= 0) {
                    c.S6 = c.S6 + c.V1;
                }
                else {
                c.S6 = c.S6 + c.V1;
                c.V0 = 65535u;
                c.S0 = c.S0 + c.V0;
                }
                c.S0 = (uint)((int)c.S0 >> 16);
                // Two edge points lie 4 units from the new point, at angle+1024 and angle-1024,
                // each offset being (sin or cos * 4) >> 12. S2/S1 form the new left pair and S0/V0
                // the new right pair.
                c.S1 = c.S0 + 1024u;
                c.A0 = c.S1;
                _m.WriteU16(c.SP + 208u, (ushort)(c.S0));
                c.RA = 2149325000u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S1;
                c.S2 = c.V0 << 2;
                c.S2 = (uint)((int)c.S2 >> 12);
                c.S2 = c.S7 - c.S2;
                c.RA = 2149325020u;
                SoTN_main.rcos(c, m);
                c.S0 = c.S0 - 1024u;
                c.A0 = c.S0;
                c.S1 = c.V0 << 2;
                c.S1 = (uint)((int)c.S1 >> 12);
                c.S1 = c.S6 + c.S1;
                c.RA = 2149325044u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.S0 = c.V0 << 2;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.S0 = c.S7 - c.S0;
                c.RA = 2149325064u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 2;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S6 + c.V0;
                c.T2 = _m.ReadU16(c.SP + 232u);
                c.S4 = c.S4 + 1u;
                // Each record becomes a quad. +8/+10 and +20/+22 take the previous edge points,
                // and +32/+34 and +44/+46 take the new ones. The new points then replace the
                // previous ones in the stack slots, so neighbouring quads share an edge. Each
                // record's +38 gets SP+224 and its +50 gets 2.
                _m.WriteU16(c.S3 + 8u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 240u);
                _m.WriteU32(c.SP + 232u, c.S2);
                _m.WriteU16(c.S3 + 10u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 248u);
                _m.WriteU32(c.SP + 240u, c.S1);
                _m.WriteU16(c.S3 + 20u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 256u);
                _m.WriteU32(c.SP + 248u, c.S0);
                _m.WriteU16(c.S3 + 22u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 232u);
                _m.WriteU32(c.SP + 256u, c.V0);
                c.V0 = 2u;
                _m.WriteU16(c.S3 + 32u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 240u);
                _m.WriteU16(c.S3 + 34u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 248u);
                _m.WriteU16(c.S3 + 44u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 256u);
                _m.WriteU16(c.S3 + 46u, (ushort)(c.T2));
                c.T2 = _m.ReadU16(c.SP + 224u);
                _m.WriteU16(c.S3 + 38u, (ushort)(c.T2));
                _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S4 < (int)c.FP ? 1 : 0);
                c.S3 = _m.ReadU32(c.S3);
            } while (c.V0 != 0);
            }
            // After the loop, S7/S6 hold the chain's end point and become the geometry offset. A
            // rotation by the last angle, from the vector (0, 0, angle) at SP+144, plus a
            // translation taken from a fixed table, becomes the current transform.
            c.A0 = 1024u;
            c.RA = 2149325216u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = c.S7;
            c.A1 = c.S6;
            c.RA = 2149325228u;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = c.SP + 144u;
            c.S0 = c.SP + 168u;
            c.T2 = _m.ReadU16(c.SP + 208u);
            c.A1 = c.S0;
            _m.WriteU16(c.SP + 144u, (ushort)(0));
            _m.WriteU16(c.SP + 146u, (ushort)(0));
            _m.WriteU16(c.SP + 148u, (ushort)(c.T2));
            c.RA = 2149325260u;
            SoTN_main.RotMatrix(c, m);
            c.A1 = 2149056512u;
            c.A1 = c.A1 + 3396u;
            c.A0 = c.S0;
            c.RA = 2149325276u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149325284u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149325292u;
            SoTN_main.SetTransMatrix(c, m);
            // Three RotTransPers4 calls, one per record. A0..A3 come from a fixed table in 16-byte
            // rows. The stack arguments point at the record's four corner slots (+8, +20, +32,
            // +44) and at scratch words SP+200 and SP+204.
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 3324u;
            c.S4 = 0u;
            c.S2 = c.SP + 200u;
            c.S0 = c.S1 + 12u;
            c.V0 = c.S3 + 8u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                _m.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.S3 + 20u;
                _m.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.S3 + 32u;
                _m.WriteU32(c.SP + 24u, c.V0);
                c.V0 = c.S3 + 44u;
                _m.WriteU32(c.SP + 28u, c.V0);
                c.V0 = c.SP + 204u;
                _m.WriteU32(c.SP + 32u, c.S2);
                _m.WriteU32(c.SP + 36u, c.V0);
                c.A1 = _m.ReadU32(c.S0 - 8u);
                c.A2 = _m.ReadU32(c.S0 - 4u);
                c.A3 = _m.ReadU32(c.S0);
                c.S0 = c.S0 + 16u;
                c.A0 = _m.ReadU32(c.S1);
                c.S1 = c.S1 + 16u;
                c.S4 = c.S4 + 1u;
                c.RA = 2149325388u;
                SoTN_main.RotTransPers4(c, m);
                c.T2 = _m.ReadU16(c.SP + 224u);
                c.V0 = 2u;
                _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
                _m.WriteU16(c.S3 + 38u, (ushort)(c.T2));
                c.S3 = _m.ReadU32(c.S3);
                if (c.V0 == 0) break;
                c.V0 = c.S3 + 8u;
            }
            c.V0 = c.S3 + 8u;
            // Compares the chain end with the signed global halfwords at offsets 13274 (V1) and
            // 13278 (V0). The masked subtraction is an unsigned range test, true only when S6 lies
            // in [V0-124, V0-44) modulo 65536. S7 becomes V1 minus the end x and serves as a
            // horizontal distance.
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)_m.ReadU16(c.V1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)_m.ReadU16(c.V0 + 13278u);
            _m.WriteU32(c.SP + 240u, c.S6);
            c.V0 = c.V0 - 124u;
            c.V0 = c.S6 - c.V0;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 80u ? 1 : 0);
            if (c.V0 == 0) {
                c.S7 = c.V1 - c.S7;
            }
            else {
            c.S7 = c.V1 - c.S7;
            if ((int)c.S7 >= 0) {
                c.V0 = c.S7;
            }
            else {
            c.V0 = c.S7;
            c.V0 = 0u - c.V0;
            }
            // The branch below runs only when that distance is under 24 in absolute value. It
            // recopies the 92-byte structure and builds the halfwords 0, endY+120, 256, 87-endY at
            // SP+136, then sets them as the draw environment taken from the record's +16 word.
            c.V0 = (uint)((int)c.V0 < 24 ? 1 : 0);
            if (c.V0 == 0) {
                c.A3 = c.SP + 40u;
            }
            else {
            c.A3 = c.SP + 40u;
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 - 15492u);
            c.T1 = _m.ReadU32(c.S3 + 16u);
            c.A2 = c.V0 + 4u;
            c.T0 = c.V0 + 84u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = _m.ReadU32(c.A2);
                c.V1 = _m.ReadU32(c.A2 + 4u);
                c.A0 = _m.ReadU32(c.A2 + 8u);
                c.A1 = _m.ReadU32(c.A2 + 12u);
                _m.WriteU32(c.A3, c.V0);
                _m.WriteU32(c.A3 + 4u, c.V1);
                _m.WriteU32(c.A3 + 8u, c.A0);
                _m.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T0) break;
                c.A3 = c.A3 + 16u;
            }
            c.A3 = c.A3 + 16u;
            c.V0 = _m.ReadU32(c.A2);
            c.V1 = _m.ReadU32(c.A2 + 4u);
            c.A0 = _m.ReadU32(c.A2 + 8u);
            _m.WriteU32(c.A3, c.V0);
            _m.WriteU32(c.A3 + 4u, c.V1);
            _m.WriteU32(c.A3 + 8u, c.A0);
            c.T2 = _m.ReadU32(c.SP + 240u);
            c.V0 = 256u;
            _m.WriteU8(c.SP + 64u, (byte)(0));
            _m.WriteU16(c.SP + 48u, (ushort)(0));
            _m.WriteU16(c.SP + 136u, (ushort)(0));
            _m.WriteU16(c.SP + 140u, (ushort)(c.V0));
            c.V0 = c.T2 + 120u;
            _m.WriteU16(c.SP + 138u, (ushort)(c.V0));
            c.V0 = 87u;
            c.V0 = c.V0 - c.T2;
            _m.WriteU16(c.SP + 142u, (ushort)(c.V0));
            c.V0 = _m.ReadWordLeft(c.V0, c.SP + 139u);
            c.V0 = _m.ReadWordRight(c.V0, c.SP + 136u);
            c.V1 = _m.ReadWordLeft(c.V1, c.SP + 143u);
            c.V1 = _m.ReadWordRight(c.V1, c.SP + 140u);
            _m.WriteWordLeft(c.SP + 43u, c.V0);
            _m.WriteWordRight(c.SP + 40u, c.V0);
            _m.WriteWordLeft(c.SP + 47u, c.V1);
            _m.WriteWordRight(c.SP + 44u, c.V1);
            c.A0 = c.T1;
            c.A1 = c.SP + 40u;
            c.RA = 2149325664u;
            SoTN_main.SetDrawEnv(c, m);
            // The current record gets +50=4096 and +38 equal to the global halfword minus 1, and
            // the next record gets +50=2048. Two pointer calls follow with (1,1) and (1,32), and
            // bits 0x100008 are ORed into the word at 12076. If that word's two low bits were
            // clear, 2 and 0 are stored to two nearby globals.
            c.A0 = 1u;
            c.V0 = 2148073472u;
            c.V0 = _m.ReadU16(c.V0 + 29704u);
            c.V1 = 4096u;
            _m.WriteU16(c.S3 + 50u, (ushort)(c.V1));
            c.V0 = c.V0 - 1u;
            _m.WriteU16(c.S3 + 38u, (ushort)(c.V0));
            c.S3 = _m.ReadU32(c.S3);
            c.V0 = 2048u;
            _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14300u);
            c.A1 = 1u;
            c.RA = 2149325724u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14304u);
            c.A1 = 32u;
            c.RA = 2149325748u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1048576u;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12076u;
            c.V0 = _m.ReadU32(c.V1);
            c.A0 = c.A0 | 8u;
            c.V0 = c.V0 | c.A0;
            _m.WriteU32(c.V1, c.V0);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0) {
                c.V0 = 56u;
                goto L1;
            }
            c.V0 = 56u;
            c.V0 = 2u;
            c.At = 2147942400u;
            _m.WriteU32(c.At + 12028u, c.V0);
            c.At = 2147942400u;
            _m.WriteU32(c.At + 12020u, 0u);
            c.V0 = 56u;
            goto L1;
            }
            }
            // When the end point is outside the window, the current and next records get +50 = 8
            // instead.
            c.V0 = 8u;
            _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
            c.S3 = _m.ReadU32(c.S3);
            _m.WriteU16(c.S3 + 50u, (ushort)(c.V0));
            c.V0 = 56u;
L1:
            _m.WriteU8(c.S5 + 70u, (byte)(c.V0));
            c.V0 = 64u;
            _m.WriteU8(c.S5 + 71u, (byte)(c.V0));
            c.V0 = _m.ReadU16(c.S5 + 6u);
            c.V1 = 1u;
            _m.WriteU16(c.S5 + 60u, (ushort)(c.V1));
            c.V1 = _m.ReadU8(c.S5 + 71u);
            c.T2 = _m.ReadU32(c.SP + 240u);
            c.V0 = c.V0 + 8u;
            c.V0 = c.T2 - c.V0;
            c.V1 = c.V1 + c.V0;
            _m.WriteU16(c.S5 + 18u, (ushort)(c.V0));
            _m.WriteU16(c.S5 + 18u, (ushort)(c.V1));
            // State machine on +128. A1 records whether a state change happened this call and
            // decides the timed call at L4. Values other than 0, 1 and 2 go straight to L4 with A1
            // = 0.
            c.V1 = _m.ReadU32(c.S5 + 128u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A1 = 0u;
            }
            else {
            c.A1 = 0u;
            if (c.V1 == 0) {
                c.V0 = 2u;
            }
            else {
            c.V0 = 2u;
            if (c.V1 != c.V0) goto L4;
            goto L3;
            }
            // State 0 clears the target +140. The rest runs only if (V0 + 8 - endY) mod 65536 <
            // 128 and |V1 - x| < 56, where x is the signed halfword at +2.
            _m.WriteU32(c.S5 + 140u, 0u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)_m.ReadU16(c.A0 + 13274u);
            c.V1 = (uint)(short)_m.ReadU16(c.S5 + 2u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)_m.ReadU16(c.V0 + 13278u);
            c.T2 = _m.ReadU32(c.SP + 240u);
            c.V0 = c.V0 + 8u;
            c.V0 = c.V0 - c.T2;
            c.V0 = c.V0 & 65535u;
            c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
            if (c.V0 == 0) {
                c.S7 = c.A0 - c.V1;
                goto L4;
            }
            c.S7 = c.A0 - c.V1;
            if ((int)c.S7 >= 0) {
                c.V0 = c.S7;
            }
            else {
            c.V0 = c.S7;
            c.V0 = 0u - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
            if (c.V0 == 0) goto L4;
            // Bit 0 of the global word at 12064 moves to state 1, sets A1 = 1, and pushes +136 to
            // +655360 when S7 > 0 or to -655360 otherwise.
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
            c.A1 = 1u;
            if ((int)c.S7 <= 0) {
                _m.WriteU32(c.S5 + 128u, c.A1);
            }
            else {
            _m.WriteU32(c.S5 + 128u, c.A1);
            c.V0 = 655360u;
            goto L2;
            }
            c.V0 = 4294311936u;
L2:
            _m.WriteU32(c.S5 + 136u, c.V0);
            }
            // Bit 1 moves to state 2 with +136 = -524288 when S7 > 0 or +524288 otherwise. If both
            // bits are set, the state and push written here replace those from bit 0.
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0) {
                c.V0 = 2u;
                goto L4;
            }
            c.V0 = 2u;
            c.A1 = 1u;
            if ((int)c.S7 <= 0) {
                _m.WriteU32(c.S5 + 128u, c.V0);
            }
            else {
            _m.WriteU32(c.S5 + 128u, c.V0);
            c.V0 = 4294443008u;
            _m.WriteU32(c.S5 + 136u, c.V0);
            goto L4;
            }
            c.V0 = 524288u;
            _m.WriteU32(c.S5 + 136u, c.V0);
            goto L4;
            }
            // State 1: while bit 0 stays set, the target +140 becomes +1310720 when S7 > 0 or
            // -1310720 otherwise, so the spring leans toward that side. Once bit 0 clears, the
            // state returns to 0, A1 becomes 1, and +136 gets ±655360 by the same side.
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)_m.ReadU16(c.A0 + 13274u);
            c.V1 = (uint)(short)_m.ReadU16(c.S5 + 2u);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.S7 = c.A0 - c.V1;
            }
            else {
            c.S7 = c.A0 - c.V1;
            c.A1 = 1u;
            if ((int)c.S7 <= 0) {
                _m.WriteU32(c.S5 + 128u, 0u);
            }
            else {
            _m.WriteU32(c.S5 + 128u, 0u);
            c.V0 = 655360u;
            _m.WriteU32(c.S5 + 136u, c.V0);
            goto L4;
            }
            c.V0 = 4294311936u;
            _m.WriteU32(c.S5 + 136u, c.V0);
            goto L4;
            }
            if ((int)c.S7 <= 0) {
                c.V0 = 1310720u;
            }
            else {
            c.V0 = 1310720u;
            _m.WriteU32(c.S5 + 140u, c.V0);
            goto L4;
            }
            c.V0 = 4293656576u;
            _m.WriteU32(c.S5 + 140u, c.V0);
            goto L4;
L3:
            _m.WriteU32(c.S5 + 140u, 0u);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + 12064u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0) {
                c.A1 = 1u;
                _m.WriteU32(c.S5 + 128u, 0u);
            }
L4:
            c.V0 = _m.ReadU32(c.S5 + 156u);
            if (c.V0 != 0) {
                c.V0 = c.V0 - 1u;
            }
            else {
            c.V0 = c.V0 - 1u;
            if (c.A1 == 0) goto L5;
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14372u);
            c.A0 = 1980u;
            c.RA = 2149326300u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 64u;
            }
            _m.WriteU32(c.S5 + 156u, c.V0);
L5:
            c.RA = _m.ReadU32(c.SP + 316u);
            c.FP = _m.ReadU32(c.SP + 312u);
            c.S7 = _m.ReadU32(c.SP + 308u);
            c.S6 = _m.ReadU32(c.SP + 304u);
            c.S5 = _m.ReadU32(c.SP + 300u);
            c.S4 = _m.ReadU32(c.SP + 296u);
            c.S3 = _m.ReadU32(c.SP + 292u);
            c.S2 = _m.ReadU32(c.SP + 288u);
            c.S1 = _m.ReadU32(c.SP + 284u);
            c.S0 = _m.ReadU32(c.SP + 280u);
            c.SP = c.SP + 320u;
        }

    }
}
