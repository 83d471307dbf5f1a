/*
 * Five of the methods share one finishing sequence. They walk a zero-terminated table of signed
 * halfwords at a fixed address and use each entry to pick a 188-byte record relative to the record
 * in S2. In each picked record they clear a byte and copy in S2's halfword at +20, then publish
 * S2's halfwords at +176 and +180 to two fixed words and restore S0–S4 and RA from a 144-byte
 * stack frame. They differ only in what runs first: a call to func_801D60E4, or an update of the
 * halfword counter at S2+46. func_801D9AB4 updates the entity passed in A0: a step value at +44
 * selects setup, an angle reload or flag changes, then it shifts coordinates along a linked chain
 * of records and writes fresh ones from rsin and rcos. All state passes through the shared
 * CpuContext registers and memory, so callers must leave S2, SP and the stack slots as each method
 * expects.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_te2 {
        /// <summary>
        /// Calls func_801D60E4 with the incoming V0 as its argument, then runs the shared table
        /// walk and teardown. S2 must point at the base record, and SP at the 144-byte frame whose
        /// slots +120 to +140 hold the saved registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9774_te2(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A0 = c.V0;
            // RA is loaded with the return address a MIPS jal would set, so the callee sees the
            // same register state.
            c.RA = 2149422972u;
            func_801D60E4(c, m);
            // S1 becomes the cursor into the fixed table of signed halfword indices; the loop
            // stops at the first zero entry, so an empty table leaves every record untouched.
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 11116u;
            while (true) {
                // The entry is read twice: V0 sign-extended for the zero test, V1 raw and then
                // sign-extended by the shift pair, so negative entries select records below S2.
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0u) break;
                // The loop length depends only on the table contents, so pending interrupts are
                // polled on each pass.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                // These shifts and adds compute 188 times the index: 3n, then 48n, 47n, 188n. For
                // example, entry 2 gives offset 376, so S0 = S2 + 376.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.S1 + 2u;
                // Each selected record gets its byte at +168 cleared and inherits S2's halfword at
                // +20. Index 0 can't reach this point because zero ends the loop, so S2's own
                // record is not changed here.
                a.WriteU8(c.S0 + 168u, (byte)(0u & 0xFFu));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            // Both halfwords are zero-extended and stored as full words at two fixed addresses 8
            // bytes apart.
            c.V0 = a.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15808u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15800u, c.V0);
            // Restores RA and S0–S4 from frame slots +120 to +140 and releases 144 bytes; SP must
            // still be where that frame was built, or wrong values are restored.
            c.RA = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Same sequence as func_801D9774_te2, except that func_801D60E4 always receives 5 in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9784(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.A0 = 5u;
            c.RA = 2149422988u;
            func_801D60E4(c, m);
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 11116u;
            while (true) {
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0u) break;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Sign extension then the ×188 chain; a negative entry such as -1 gives S0 = S2 -
                // 188.
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.S1 + 2u;
                a.WriteU8(c.S0 + 168u, (byte)(0u & 0xFFu));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            // Publishes the two halfwords exactly as the first method does, before the 144-byte
            // frame is popped.
            c.V0 = a.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15808u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15800u, c.V0);
            c.RA = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Increments the halfword at S2+46 only when the incoming V0 is zero, then runs the shared
        /// walk and teardown. Only the low 16 bits are stored, so 65535 wraps to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9940(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 11116u;
            while (true) {
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0u) break;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.S1 + 2u;
                a.WriteU8(c.S0 + 168u, (byte)(0u & 0xFFu));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = a.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15808u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15800u, c.V0);
            c.RA = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Stores V0 + 1 into S2+46 unconditionally without reading +46, so the caller must already
        /// have loaded V0 with the value to advance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D994C(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)(c.V0 & 0xFFFFu));
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 11116u;
            while (true) {
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0u) break;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.S1 + 2u;
                a.WriteU8(c.S0 + 168u, (byte)(0u & 0xFFu));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = a.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15808u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15800u, c.V0);
            c.RA = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Only the shared part: table walk, publishing of +176 and +180, and register restore from
        /// the 144-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9A28(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 11116u;
            while (true) {
                c.V0 = (uint)(short)a.ReadU16(c.S1);
                c.V1 = a.ReadU16(c.S1);
                if (c.V0 == 0u) break;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.S1 = c.S1 + 2u;
                a.WriteU8(c.S0 + 168u, (byte)(0u & 0xFFu));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.V0 = a.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15808u, c.V0);
            c.V0 = a.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            a.WriteU32(c.At - 15800u, c.V0);
            c.RA = a.ReadU32(c.SP + 140u);
            c.S4 = a.ReadU32(c.SP + 136u);
            c.S3 = a.ReadU32(c.SP + 132u);
            c.S2 = a.ReadU32(c.SP + 128u);
            c.S1 = a.ReadU32(c.SP + 124u);
            c.S0 = a.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }

        /// <summary>
        /// Updates the entity whose address arrives in A0 and is held in S4 throughout. It builds
        /// its own 40-byte frame saving S0–S4 and RA, and restores them at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D9AB4(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // A nonzero byte at +140 forces the step at +44 to 8, so the step-8 branch then runs
            // on every call.
            c.V0 = a.ReadU8(c.S4 + 140u);
            if (c.V0 == 0u) {
                c.V0 = 8u;
            }
            else {
                c.V0 = 8u;
                a.WriteU16(c.S4 + 44u, (ushort)(c.V0 & 0xFFFFu));
            }
            // V1 holds the step: 1 reloads the angle, 0 performs setup, 8 and 24 set flag bits,
            // and any other value goes straight to the shared chain update.
            c.V1 = a.ReadU16(c.S4 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                // Copies the halfword at +156 into +30, which the code after the branches reads as
                // the angle.
                c.V0 = a.ReadU16(c.S4 + 156u);
                a.WriteU16(c.S4 + 30u, (ushort)(c.V0 & 0xFFFFu));
            }
            else {
                // The step is a zero-extended halfword, so the signed less-than-2 test, after the
                // check for 1, leaves only 0 here.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2740u;
                        c.RA = 2149423932u;
                        TE2_InitializeEntity(c, m);
                        c.A0 = 3u;
                        // Bytes +70 and +71 are set to 6 and bit 4 is ORed into byte +25 before
                        // the dispatched call.
                        c.V0 = a.ReadU8(c.S4 + 25u);
                        c.V1 = 6u;
                        a.WriteU8(c.S4 + 70u, (byte)(c.V1 & 0xFFu));
                        a.WriteU8(c.S4 + 71u, (byte)(c.V1 & 0xFFu));
                        c.V0 = c.V0 | 4u;
                        a.WriteU8(c.S4 + 25u, (byte)(c.V0 & 0xFFu));
                        // A function pointer read from a fixed word is called through Dispatcher
                        // with A0 = 3 and A1 = 6. The result is sign-extended from 16 bits, so
                        // 0xFFFF counts as -1 and takes the destroy path.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14668u);
                        c.A1 = 6u;
                        c.RA = 2149423980u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        // Any other result indexes a table of 52-byte records (3n, 12n, 13n, 52n);
                        // for example, index 2 gives base + 104. The index goes to +100, the
                        // record pointer to +124, and bit 0x800000 is set in +52.
                        if (c.A0 != c.V0) {
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 27292u;
                            c.S3 = c.V0 + c.V1;
                            c.A1 = 0u;
                            c.V0 = a.ReadU32(c.S4 + 52u);
                            c.V1 = 8388608u;
                            a.WriteU32(c.S4 + 100u, c.A0);
                            a.WriteU32(c.S4 + 124u, c.S3);
                            c.V0 = c.V0 | c.V1;
                            // The null check guards only the chain walk; bit 0x800000 in +52 is
                            // written on both paths.
                            if (c.S3 == 0u) {
                                a.WriteU32(c.S4 + 52u, c.V0);
                            }
                            else {
                                a.WriteU32(c.S4 + 52u, c.V0);
                                c.A2 = 51u;
                                // Walks the chain through the next pointer at offset 0 until it is
                                // null. Node k, counting from 0, gets 10k in bytes +4 to +6 and
                                // 10k+10 in bytes +28 to +30, each truncated to a byte; for
                                // example, the third node gets 20 and 30. Those words are then
                                // copied to +16 and +40.
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    a.WriteU8(c.S3 + 4u, (byte)(c.A1 & 0xFFu));
                                    a.WriteU8(c.S3 + 5u, (byte)(c.A1 & 0xFFu));
                                    a.WriteU8(c.S3 + 6u, (byte)(c.A1 & 0xFFu));
                                    c.V0 = a.ReadU32(c.S3 + 4u);
                                    c.A1 = c.A1 + 10u;
                                    a.WriteU8(c.S3 + 28u, (byte)(c.A1 & 0xFFu));
                                    a.WriteU8(c.S3 + 29u, (byte)(c.A1 & 0xFFu));
                                    a.WriteU8(c.S3 + 30u, (byte)(c.A1 & 0xFFu));
                                    c.V1 = a.ReadU32(c.S3 + 28u);
                                    a.WriteU32(c.S3 + 16u, c.V0);
                                    a.WriteU32(c.S3 + 40u, c.V1);
                                    // The node's halfwords +8 and +10 take the entity's +2 and +6,
                                    // and that word is copied to +20, +32 and +44, so every point
                                    // starts at the entity's position. +38 copies entity +36, and
                                    // +50 is set to 51.
                                    c.V0 = a.ReadU16(c.S4 + 2u);
                                    a.WriteU16(c.S3 + 8u, (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = a.ReadU16(c.S4 + 6u);
                                    a.WriteU16(c.S3 + 10u, (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = a.ReadU32(c.S3 + 8u);
                                    c.V1 = a.ReadU32(c.S3 + 8u);
                                    c.A0 = a.ReadU32(c.S3 + 8u);
                                    a.WriteU32(c.S3 + 20u, c.V0);
                                    a.WriteU32(c.S3 + 32u, c.V1);
                                    a.WriteU32(c.S3 + 44u, c.A0);
                                    c.V0 = a.ReadU16(c.S4 + 36u);
                                    a.WriteU16(c.S3 + 50u, (ushort)(c.A2 & 0xFFFFu));
                                    a.WriteU16(c.S3 + 38u, (ushort)(c.V0 & 0xFFFFu));
                                    c.S3 = a.ReadU32(c.S3);
                                } while (c.S3 != 0u);
                            }
                            // After setup the angle at +30 is loaded from +156, as in step 1.
                            c.V0 = a.ReadU16(c.S4 + 156u);
                            a.WriteU16(c.S4 + 30u, (ushort)(c.V0 & 0xFFFFu));
                        }
                        else {
                            // When the dispatched call returned -1, the entity is handed to
                            // TE2_DestroyEntity.
                            c.V0 = c.A0 << 1;
                            c.A0 = c.S4;
                            c.RA = 2149424008u;
                            TE2_DestroyEntity(c, m);
                        }
                    }
                }
                else {
                    // Step 8 sets the word at +8 to 524288 when halfword +20 is nonzero, else to
                    // -524288 (4294443008 unsigned). It then calls func_801C610C and sets bit
                    // 0x80000000 in +52.
                    c.V0 = 8u;
                    if (c.V1 == c.V0) {
                        c.V0 = 24u;
                        c.V0 = a.ReadU16(c.S4 + 20u);
                        if (c.V0 != 0u) {
                            c.V0 = 524288u;
                        }
                        else {
                            c.V0 = 524288u;
                            c.V0 = 4294443008u;
                        }
                        a.WriteU32(c.S4 + 8u, c.V0);
                        c.RA = 2149424252u;
                        func_801C610C(c, m);
                        c.V0 = a.ReadU32(c.S4 + 52u);
                        c.V1 = 2147483648u;
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S4 + 52u, c.V0);
                    }
                    else {
                        c.V0 = 24u;
                        // Step 24 clears halfword +60 and sets bit 0x40000000 in +52; any other
                        // step changes nothing before the shared update.
                        if (c.V1 == c.V0) {
                            c.V1 = 1073741824u;
                            c.V0 = a.ReadU32(c.S4 + 52u);
                            a.WriteU16(c.S4 + 60u, (ushort)(0u & 0xFFFFu));
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S4 + 52u, c.V0);
                        }
                        else {
                            c.V1 = 1073741824u;
                        }
                    }
                }
            }
            // The sign-extended angle goes to rsin; the result is multiplied by 13 (3, 12, 13),
            // negated and shifted right 12 arithmetically into +16. For example, a result of 4096
            // stores -13.
            c.S0 = (uint)(short)a.ReadU16(c.S4 + 30u);
            c.A0 = c.S0;
            c.RA = 2149424280u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = 0u - c.V1;
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU16(c.S4 + 16u, (ushort)(c.V1 & 0xFFFFu));
            c.RA = 2149424316u;
            // rcos uses the same angle, and 13 times its result, shifted right 12, goes to +18
            // without negation. A1 counts the loop below, and A2 = 51 and A0 = 10 are the two
            // choices for +50.
            SoTN_main.rcos(c, m);
            c.A1 = 0u;
            c.A2 = 51u;
            c.A0 = 10u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // Starting at the record pointer stored at +124, the loop runs exactly five times.
            // Each pass copies words +8, +20, +32 and +44 from the next node into the current one,
            // shifting coordinates one link toward the start. Every node visited must have a valid
            // next pointer, and S3 ends on the sixth node.
            c.S3 = a.ReadU32(c.S4 + 124u);
            c.V1 = (uint)((int)c.V1 >> 12);
            a.WriteU16(c.S4 + 18u, (ushort)(c.V1 & 0xFFFFu));
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V1 = a.ReadU32(c.S3);
                c.V0 = a.ReadU32(c.V1 + 8u);
                a.WriteU32(c.S3 + 8u, c.V0);
                c.V0 = a.ReadU32(c.V1 + 20u);
                a.WriteU32(c.S3 + 20u, c.V0);
                c.V0 = a.ReadU32(c.V1 + 32u);
                a.WriteU32(c.S3 + 32u, c.V0);
                c.V0 = a.ReadU32(c.V1 + 44u);
                a.WriteU32(c.S3 + 44u, c.V0);
                // A nonzero byte at +141 selects 51 for each node's +50, otherwise 10.
                c.V0 = a.ReadU8(c.S4 + 141u);
                if (c.V0 != 0u) {
                    a.WriteU16(c.S3 + 50u, (ushort)(c.A2 & 0xFFFFu));
                }
                else {
                    a.WriteU16(c.S3 + 50u, (ushort)(c.A0 & 0xFFFFu));
                }
                c.A1 = c.A1 + 1u;
                c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
                c.S3 = c.V1;
            } while (c.V0 != 0u);
            // The angle is reread from +30, negated when halfword +20 is nonzero, then
            // sign-extended; for example, 256 negated becomes -256.
            c.V0 = a.ReadU16(c.S4 + 20u);
            c.S2 = a.ReadU16(c.S4 + 30u);
            if (c.V0 != 0u) {
                c.S2 = 0u - c.S2;
            }
            c.S2 = c.S2 << 16;
            c.S2 = (uint)((int)c.S2 >> 16);
            c.A0 = c.S2;
            c.RA = 2149424492u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S2;
            // S1 = x - ((20 × sin) >> 12), with x from +2 (4, 5, 20); a sine of 4096 gives x - 20.
            // S0 below is y + ((20 × cos) >> 12), with y from +6.
            c.S1 = c.V0 << 2;
            c.S1 = c.S1 + c.V0;
            c.S1 = c.S1 << 2;
            c.S1 = 0u - c.S1;
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 2u);
            c.S1 = (uint)((int)c.S1 >> 12);
            c.S1 = c.S1 + c.V0;
            c.RA = 2149424528u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S2;
            c.S0 = c.V0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 6u);
            c.S0 = (uint)((int)c.S0 >> 12);
            c.S0 = c.S0 + c.V0;
            c.RA = 2149424560u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S2;
            // The second point uses a factor of 4 and the opposite signs: x + ((4 × sin) >> 12)
            // and y - ((4 × cos) >> 12).
            c.S2 = c.V0 << 2;
            c.V0 = (uint)(short)a.ReadU16(c.S4 + 2u);
            c.S2 = (uint)((int)c.S2 >> 12);
            c.S2 = c.S2 + c.V0;
            c.RA = 2149424584u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 2;
            c.V0 = 0u - c.V0;
            c.A1 = (uint)(short)a.ReadU16(c.S4 + 6u);
            // The old words at +8 and +20 are read before being overwritten and moved to +32 and
            // +44, so the sixth node keeps its previous points one slot further on.
            c.V1 = a.ReadU32(c.S3 + 8u);
            c.A0 = a.ReadU32(c.S3 + 20u);
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU16(c.S3 + 8u, (ushort)(c.S1 & 0xFFFFu));
            a.WriteU16(c.S3 + 10u, (ushort)(c.S0 & 0xFFFFu));
            a.WriteU16(c.S3 + 20u, (ushort)(c.S2 & 0xFFFFu));
            c.V0 = c.V0 + c.A1;
            a.WriteU32(c.S3 + 32u, c.V1);
            a.WriteU32(c.S3 + 44u, c.A0);
            a.WriteU16(c.S3 + 22u, (ushort)(c.V0 & 0xFFFFu));
            // The sixth node's +50 again takes 51 or 10, chosen by byte +141.
            c.V0 = a.ReadU8(c.S4 + 141u);
            if (c.V0 != 0u) {
                c.V0 = 51u;
            }
            else {
                c.V0 = 51u;
                c.V0 = 10u;
            }
            a.WriteU16(c.S3 + 50u, (ushort)(c.V0 & 0xFFFFu));
            // Restores S0–S4 and RA from the 40-byte frame built on entry and releases it.
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
