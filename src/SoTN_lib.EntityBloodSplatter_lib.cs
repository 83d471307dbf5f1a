/*
 * Updates records in guest memory through a CpuContext, register by register, and each method
 * saves the registers it uses in a stack frame carved from SP and restores them before it returns.
 * EntityBloodSplatter_lib runs a step machine kept in the record passed in A0. Step 0 calls
 * InitializeEntity_lib. Step 1 picks an index through an indirect call. Step 2 obtains and sets up
 * two records from FindFirstUnkPrim2_lib, and step 3 animates both until a counter runs out and
 * the record is destroyed. func_801C53AC_lib is a separate two-state routine for one record: it
 * configures the record once, then moves it on each call until a threshold sends it to
 * UnkPolyFunc0_lib.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
namespace Recompiled;

public static partial class SoTN_lib
{
        /// <summary>
        /// Dispatches on the 16-bit step at offset 44 of the record in A0, which is kept in S1 for
        /// the whole call. Steps 1 and 2 advance the step by one here, the step-0 branch writes no
        /// step value, step 3 keeps it, and values above 3 do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBloodSplatter_lib(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory) m;
            // Reserves a 32-byte frame. S1, RA and S0 go into slots +20, +24 and +16 and are
            // reloaded from the same slots at the end, so the callees below may overwrite them.
            c.SP = c.SP - 32u;
            pm.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the record pointer across every call below, because A0 is reused to pass
            // arguments.
            c.S1 = c.A0;
            pm.WriteU32(c.SP + 24u, c.RA);
            pm.WriteU32(c.SP + 16u, c.S0);
            c.V1 = pm.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // Step 1 calls through a function pointer read from a fixed global slot, passing 4 in
            // A0 and 8 in A1. The result comes back in V0.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14408u);
                c.A1 = 8u;
                c.RA = 2149353592u;
                Dispatcher.Call(c, m, c.V0);
                // Keeps only the low 16 bits of the result and sign-extends them, so a return of
                // 0xFFFF compares equal to uint.MaxValue (-1) below.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int) c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 destroys the record and leaves the step at 1.
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149354712u;
                    DestroyEntity_lib(c, m);
                } else {
                    // Multiplies the index by 52 with shifts and adds: 2a+a = 3a, shifted left 2 =
                    // 12a, plus a = 13a, shifted left 2 = 52a. For example, index 5 gives 260,
                    // which is added to the fixed table base in V1.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = pm.ReadU16(c.S1 + 44u);
                    c.V0 = pm.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    // Stores the raw index at +100 and the address of the table entry at +124.
                    // Step 2 later passes the +124 value to FindFirstUnkPrim2_lib.
                    pm.WriteU32(c.S1 + 100u, c.A1);
                    pm.WriteU32(c.S1 + 124u, c.S0);
                    c.A0 = c.A0 + 1u;
                    // Sets bit 23 (0x800000) of the 32-bit word at +52 and keeps its other bits,
                    // then moves the step to 2.
                    c.V0 = c.V0 | c.V1;
                    pm.WriteU32(c.S1 + 52u, c.V0);
                    pm.WriteU16(c.S1 + 44u, (ushort)(c.A0));
                }
            } else {
                // The step was read unsigned, so a value below 2 that is not 1 can only be 0.
                c.V0 = (uint)((int) c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        // Step 0 passes a fixed address as the only argument to
                        // InitializeEntity_lib.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2072u;
                        c.RA = 2149353560u;
                        InitializeEntity_lib(c, m);
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        // Step 2 calls FindFirstUnkPrim2_lib with the table entry stored at +124
                        // in A0 and 2 in A1. A zero result skips the setup of this record, but the
                        // step still advances further down.
                        c.A0 = pm.ReadU32(c.S1 + 124u);
                        c.A1 = 2u;
                        c.RA = 2149353692u;
                        FindFirstUnkPrim2_lib(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            // Saves the returned record at +140 so step 3 can reach it. The
                            // record's first word points to a second block, and fields +10 through
                            // +42 of that block are written through V1 below.
                            pm.WriteU32(c.S1 + 140u, c.S0);
                            c.RA = 2149353712u;
                            UnkPolyFunc2_lib(c, m);
                            c.V1 = 48u;
                            pm.WriteU8(c.S0 + 13u, (byte)(c.V1));
                            pm.WriteU8(c.S0 + 37u, (byte)(c.V1));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = 26u;
                            pm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                            c.V0 = 439u;
                            pm.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                            c.V0 = 80u;
                            pm.WriteU8(c.S0 + 12u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 24u, (byte)(c.V0));
                            c.V0 = 64u;
                            pm.WriteU8(c.S0 + 36u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 48u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 25u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 49u, (byte)(c.V0));
                            c.V0 = 96u;
                            // The byte goes to +42 of the block that the record's first word
                            // points to, not into the record itself.
                            pm.WriteU8(c.V1 + 42u, (byte)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            // Copies halfwords +2 and +6 of the record in S1 into +20 and +10 of
                            // the block. The +20 copy is shifted by 4 further down.
                            c.V0 = pm.ReadU16(c.S1 + 2u);
                            pm.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = pm.ReadU16(c.S1 + 6u);
                            pm.WriteU16(c.V1 + 10u, (ushort)(c.V0));
                            c.V0 = pm.ReadU32(c.S0);
                            c.V1 = 16u;
                            pm.WriteU16(c.V0 + 28u, (ushort)(c.V1));
                            c.V0 = pm.ReadU32(c.S0);
                            pm.WriteU16(c.V0 + 30u, (ushort)(c.V1));
                            c.V1 = pm.ReadU32(c.S0);
                            // 0xFFFFA000 is -24576 as a signed 32-bit value.
                            c.V0 = 4294942720u;
                            pm.WriteU32(c.V1 + 16u, c.V0);
                            c.V0 = pm.ReadU16(c.S1 + 20u);
                            // Halfword +20 of the record in S1 selects a mirrored setup. When it
                            // is zero, +12 gets 0xFFFF6000 (-40960), +26 gets 0xFE00 (-512 as 16
                            // bits) and +20 moves down by 4. Otherwise these become +40960, +512
                            // and an increase of 4.
                            if (c.V0 == 0u) {
                                c.V0 = 40960u;
                                c.V1 = 4294901760u;
                                c.V0 = pm.ReadU32(c.S0);
                                c.V1 = c.V1 | 24576u;
                                pm.WriteU32(c.V0 + 12u, c.V1);
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = 4294966784u;
                                pm.WriteU16(c.V1 + 26u, (ushort)(c.V0));
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 20u);
                                c.V0 = c.V0 - 4u;
                            } else {
                                c.V0 = 40960u;
                                c.V1 = pm.ReadU32(c.S0);
                                pm.WriteU32(c.V1 + 12u, c.V0);
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = 512u;
                                pm.WriteU16(c.V1 + 26u, (ushort)(c.V0));
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 20u);
                                c.V0 = c.V0 + 4u;
                            }
                            // Both branches leave V1 pointing at the block and V0 holding the
                            // adjusted +20 value, so this single store serves both.
                            pm.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                            // Sets the record's halfword +50 to 6 and its +38 to halfword +36 of
                            // S1 plus 2.
                            c.V0 = pm.ReadU16(c.S1 + 36u);
                            c.V1 = 6u;
                            pm.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                        }
                        // The second record follows the same pattern with different constants and
                        // is kept at +144. Again, a zero return skips only the setup of this
                        // record.
                        c.A0 = pm.ReadU32(c.S1 + 124u);
                        c.A1 = 2u;
                        c.RA = 2149353996u;
                        FindFirstUnkPrim2_lib(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            pm.WriteU32(c.S1 + 144u, c.S0);
                            c.RA = 2149354016u;
                            UnkPolyFunc2_lib(c, m);
                            c.V1 = 64u;
                            pm.WriteU8(c.S0 + 25u, (byte)(c.V1));
                            pm.WriteU8(c.S0 + 49u, (byte)(c.V1));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = 26u;
                            pm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                            c.V0 = 439u;
                            pm.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                            c.V0 = 32u;
                            pm.WriteU8(c.S0 + 12u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 24u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 36u, (byte)(0u));
                            pm.WriteU8(c.S0 + 48u, (byte)(0u));
                            pm.WriteU8(c.S0 + 13u, (byte)(c.V0));
                            pm.WriteU8(c.S0 + 37u, (byte)(c.V0));
                            // V1 still holds the block pointer that was read after
                            // UnkPolyFunc2_lib returned, so this store goes to the block.
                            c.V0 = pm.ReadU16(c.S1 + 2u);
                            pm.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = pm.ReadU16(c.S1 + 6u);
                            pm.WriteU16(c.V1 + 10u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = 8u;
                            pm.WriteU16(c.V1 + 28u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = 16u;
                            pm.WriteU16(c.V1 + 30u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = 128u;
                            pm.WriteU8(c.V1 + 42u, (byte)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            // 0xFFFF8000 is -32768 as a signed value.
                            c.V0 = 4294934528u;
                            pm.WriteU32(c.V1 + 16u, c.V0);
                            c.V0 = pm.ReadU16(c.S1 + 20u);
                            // Uses the same mirroring test as the first record, but with ±49152 at
                            // +12 and ±512 at +26, and it does not shift +20.
                            if (c.V0 == 0u) {
                                c.V0 = 49152u;
                                c.V1 = 4294901760u;
                                c.V0 = pm.ReadU32(c.S0);
                                c.V1 = c.V1 | 16384u;
                                pm.WriteU32(c.V0 + 12u, c.V1);
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = 4294966784u;
                            } else {
                                c.V0 = 49152u;
                                c.V1 = pm.ReadU32(c.S0);
                                pm.WriteU32(c.V1 + 12u, c.V0);
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = 512u;
                            }
                            pm.WriteU16(c.V1 + 26u, (ushort)(c.V0));
                            c.V0 = pm.ReadU16(c.S1 + 36u);
                            c.V1 = 6u;
                            pm.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                        }
                        // The step moves to 3 whether or not either record was obtained.
                        c.V0 = pm.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        pm.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                    } else {
                        c.V0 = 3u;
                        if (c.V1 == c.V0) {
                            // Step 3 reloads the two records from +140 and +144 and updates each
                            // one on every call.
                            c.S0 = pm.ReadU32(c.S1 + 140u);
                            c.A0 = c.S0;
                            c.RA = 2149354272u;
                            UnkPrimHelper_lib(c, m);
                            // Bit 0 of a global word decides the update. When it is set, +28 and
                            // +30 each grow by 1 and +14 becomes 439. When it is clear, only +14
                            // changes, to 365.
                            c.V0 = 2147745792u;
                            c.V0 = pm.ReadU32(c.V0 - 13928u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u) {
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 28u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.V1 + 28u, (ushort)(c.V0));
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 30u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.V1 + 30u, (ushort)(c.V0));
                                c.V0 = 439u;
                            } else {
                                c.V0 = 365u;
                            }
                            pm.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                            c.V0 = pm.ReadU32(c.S0);
                            c.V1 = pm.ReadU32(c.V0 + 16u);
                            // Adds 3072 to +16 on each call. If nothing else changes it, the
                            // -24576 stored in step 2 reaches 0 after 8 calls.
                            c.V1 = c.V1 + 3072u;
                            pm.WriteU32(c.V0 + 16u, c.V1);
                            c.V0 = pm.ReadU16(c.S1 + 20u);
                            // Moves +26 by 24 per call: up when halfword +20 of S1 is nonzero and
                            // down when it is zero, matching the sign chosen in step 2.
                            if (c.V0 != 0u) {
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 26u);
                                c.V0 = c.V0 + 24u;
                            } else {
                                c.V1 = pm.ReadU32(c.S0);
                                c.V0 = pm.ReadU16(c.V1 + 26u);
                                c.V0 = c.V0 - 24u;
                            }
                            pm.WriteU16(c.V1 + 26u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 10188u;
                            c.V0 = pm.ReadU8(c.V1 + 42u);
                            c.A1 = c.S0;
                            // Adding 254 and keeping the low 8 bits lowers the byte by 2 modulo
                            // 256. Starting from the 96 set in step 2, it reaches 0 after 48 calls
                            // and then wraps to 254.
                            c.V0 = c.V0 + 254u;
                            pm.WriteU8(c.V1 + 42u, (byte)(c.V0));
                            c.RA = 2149354476u;
                            // Calls UpdateAnimation_lib with a fixed address and the record. A
                            // zero result in V0 passes the record to UnkPolyFunc0_lib.
                            UpdateAnimation_lib(c, m);
                            if (c.V0 == 0u) {
                                c.A0 = c.S0;
                                c.RA = 2149354492u;
                                UnkPolyFunc0_lib(c, m);
                            }
                            c.S0 = pm.ReadU32(c.S1 + 144u);
                            c.A0 = c.S0;
                            c.RA = 2149354504u;
                            UnkPrimHelper_lib(c, m);
                            c.V1 = pm.ReadU32(c.S0);
                            // Grows the second record's +28 and +30 by 2 on each call. Once its
                            // byte at +19 is 4 or more, +30 is set back to 16, so only +28 keeps
                            // growing.
                            c.V0 = pm.ReadU16(c.V1 + 28u);
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.V1 + 28u, (ushort)(c.V0));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = pm.ReadU16(c.V1 + 30u);
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.V1 + 30u, (ushort)(c.V0));
                            c.V0 = pm.ReadU8(c.S0 + 19u);
                            c.V0 = (c.V0 < 4u ? 1u : 0u);
                            if (c.V0 != 0u) {
                                c.V0 = 16u;
                            } else {
                                c.V0 = 16u;
                                c.V1 = pm.ReadU32(c.S0);
                                pm.WriteU16(c.V1 + 30u, (ushort)(c.V0));
                            }
                            c.V0 = pm.ReadU32(c.S0);
                            c.V1 = pm.ReadU8(c.V0 + 42u);
                            // Subtracts 3 modulo 256 from byte +42. A result of 241 or more can
                            // only come from a wrap below zero and is clamped to 0. For example,
                            // 128 falls to 2 after 42 calls, then 2 + 253 = 255 is clamped to 0.
                            c.V1 = c.V1 + 253u;
                            pm.WriteU8(c.V0 + 42u, (byte)(c.V1));
                            c.V1 = pm.ReadU32(c.S0);
                            c.V0 = pm.ReadU8(c.V1 + 42u);
                            c.V0 = (c.V0 < 241u ? 1u : 0u);
                            if (c.V0 == 0u) {
                                pm.WriteU8(c.V1 + 42u, (byte)(0u));
                            }
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 10212u;
                            c.A1 = c.S0;
                            c.RA = 2149354656u;
                            UpdateAnimation_lib(c, m);
                            if (c.V0 == 0u) {
                                c.A0 = c.S0;
                                c.RA = 2149354672u;
                                UnkPolyFunc0_lib(c, m);
                            }
                            // Reads the counter at +128, increments it and stores it back on every
                            // call. The comparison uses the old value, sign-extended from 16 bits.
                            c.V0 = pm.ReadU16(c.S1 + 128u);
                            c.V1 = c.V0 + 1u;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int) c.V0 >> 16);
                            c.V0 = (((int) c.V0 < 129) ? 1u : 0u);
                            // Old values up to 128 only store the increment. When the old value is
                            // 129 (left by the call that read 128), the store of 130 is followed
                            // by DestroyEntity_lib.
                            if (c.V0 != 0u) {
                                pm.WriteU16(c.S1 + 128u, (ushort)(c.V1));
                            } else {
                                pm.WriteU16(c.S1 + 128u, (ushort)(c.V1));
                                c.A0 = c.S1;
                                c.RA = 2149354712u;
                                DestroyEntity_lib(c, m);
                            }
                        }
                    }
                }
            }
            // Reloads RA, S1 and S0 and pops the frame on every path, including after
            // DestroyEntity_lib.
            c.RA = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Takes a record in A0, kept in S0, and branches on byte +36 of the block that the
        /// record's first word points to. Value 0 sets up the record and block and moves to state
        /// 1. Value 1 advances the block's +16 field. Any other value does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C53AC_lib(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory) m;
            // Uses a 24-byte frame that holds S0 at +16 and RA at +20.
            c.SP = c.SP - 24u;
            pm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20u, c.RA);
            c.V0 = pm.ReadU32(c.S0);
            c.V1 = pm.ReadU8(c.V0 + 36u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.V0 = 18u;
                pm.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.V0 = 365u;
                pm.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                c.V0 = 80u;
                pm.WriteU8(c.S0 + 12u, (byte)(c.V0));
                // Bytes +12 and +24 are read back after they are written, so +36 and +48 receive
                // the same 80 and 96. Bytes +13 and +25 get 239, and +37 and +49 get 255.
                c.V1 = pm.ReadU8(c.S0 + 12u);
                c.V0 = 96u;
                pm.WriteU8(c.S0 + 24u, (byte)(c.V0));
                c.A0 = pm.ReadU8(c.S0 + 24u);
                c.V0 = 239u;
                pm.WriteU8(c.S0 + 25u, (byte)(c.V0));
                pm.WriteU8(c.S0 + 13u, (byte)(c.V0));
                c.V0 = 255u;
                pm.WriteU8(c.S0 + 49u, (byte)(c.V0));
                pm.WriteU8(c.S0 + 37u, (byte)(c.V0));
                c.V0 = pm.ReadU32(c.S0);
                pm.WriteU8(c.S0 + 36u, (byte)(c.V1));
                c.V1 = 16u;
                pm.WriteU8(c.S0 + 48u, (byte)(c.A0));
                pm.WriteU16(c.V0 + 28u, (ushort)(c.V1));
                c.V0 = pm.ReadU32(c.S0);
                pm.WriteU16(c.V0 + 30u, (ushort)(c.V1));
                // Loads a pointer from a fixed global slot and copies its halfwords +2 and +6 into
                // the block's +20 and +10. The same pointer's +20 and +36 are also used below.
                c.V1 = 2147942400u;
                c.V1 = pm.ReadU32(c.V1 - 15432u);
                c.A0 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU16(c.V1 + 2u);
                pm.WriteU16(c.A0 + 20u, (ushort)(c.V0));
                c.A0 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU16(c.V1 + 6u);
                pm.WriteU16(c.A0 + 10u, (ushort)(c.V0));
                c.V0 = pm.ReadU16(c.V1 + 20u);
                // When that source's +20 is nonzero, the block's +20 moves down by 8; otherwise it
                // moves up by 8.
                if (c.V0 != 0u) {
                    c.V1 = pm.ReadU32(c.S0);
                    c.V0 = pm.ReadU16(c.V1 + 20u);
                    c.V0 = c.V0 - 8u;
                } else {
                    c.V1 = pm.ReadU32(c.S0);
                    c.V0 = pm.ReadU16(c.V1 + 20u);
                    c.V0 = c.V0 + 8u;
                }
                pm.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = pm.ReadU8(c.V1 + 40u);
                // Byte +40 of the block selects the value of +12: 16384 when the byte is nonzero,
                // or 0xFFFFC000 (-16384) when it is zero.
                if (c.V0 != 0u) {
                    c.V0 = 16384u;
                } else {
                    c.V0 = 16384u;
                    c.V0 = 4294950912u;
                }
                pm.WriteU32(c.V1 + 12u, c.V0);
                c.V1 = pm.ReadU32(c.S0);
                // +16 starts at 0xFFFE0000, which is -131072; state 1 counts upward from this
                // value.
                c.V0 = 4294836224u;
                pm.WriteU32(c.V1 + 16u, c.V0);
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = 128u;
                pm.WriteU8(c.V1 + 42u, (byte)(c.V0));
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU32(c.V0 - 15432u);
                c.V0 = pm.ReadU16(c.V0 + 36u);
                c.V1 = 2u;
                // Sets the record's +50 to 2 and its +38 to the source's +36 halfword plus 1. The
                // block's state byte is set to 1 last, so the next call takes the other branch.
                pm.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                c.V1 = pm.ReadU32(c.S0);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 1u;
                pm.WriteU8(c.V1 + 36u, (byte)(c.V0));
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                    c.RA = 2149355100u;
                    UnkPrimHelper_lib(c, m);
                    c.V1 = pm.ReadU32(c.S0);
                    // Each state-1 call adds 8192 to +16. Starting from -131072, the value after k
                    // calls is -131072 + 8192k. It first exceeds 131072 at k = 33 (139264), while
                    // k = 32 gives exactly 131072 and does not trigger.
                    c.V0 = pm.ReadU32(c.V1 + 16u);
                    c.V0 = c.V0 + 8192u;
                    pm.WriteU32(c.V1 + 16u, c.V0);
                    c.V0 = pm.ReadU32(c.S0);
                    c.V1 = pm.ReadU32(c.V0 + 16u);
                    c.V0 = 131072u;
                    // This is a signed comparison, and nothing here lowers +16 again, so later
                    // calls keep triggering UnkPolyFunc0_lib.
                    c.V0 = (((int) c.V0 < (int) c.V1) ? 1u : 0u);
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 2149355160u;
                        UnkPolyFunc0_lib(c, m);
                    }
                }
            }
            // Reloads RA and S0 and pops the 24-byte frame on every path.
            c.RA = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
}
