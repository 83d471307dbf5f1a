/*
 * Routines that act on one record passed in A0 and on shared globals, all through a CpuContext
 * register set and a PSMemory view of memory. Arguments arrive in A0 to A2 and results leave in
 * V0; methods that call out reserve a stack frame below SP and restore it before returning. Small
 * helpers clear a record, copy a 384-halfword block, store sprite words and step speed words. Two
 * larger methods each run one step of a state machine kept in the halfword at +44, laying out and
 * animating a chain of 52-byte records. Many methods read the same selector word at 2149056512 -
 * 21824.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    /// <summary>
    /// Holds only static methods with the signature (CpuContext, IMemory). Each method that touches
    /// memory first casts m to PSMemory, so a non-null IMemory of another type throws
    /// InvalidCastException before any register changes. NoInlining on every method keeps the JIT
    /// from folding it into its caller, so each routine keeps its own call frame.
    /// </summary>
    public static class SoTN_w0_008 {
        /// <summary>
        /// Clears the record at A0. If bit 8388608 of its word at +52 is set, it first calls the
        /// function pointer stored at 2147745792 - 14412 with the record's word at +100. It then
        /// zeroes 47 words, 188 bytes, from +0 through +184. EntityWeaponShieldSpell stores
        /// 75563008 into +52, a value with that bit set, and keeps its allocated index at +100, so
        /// records it set up hand that index to the callback here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Reserves 24 bytes below SP and saves S0 and RA there; S0 must survive the call to
            // keep the record address, and RA is overwritten before the call.
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // Only bit 8388608 of the +52 word is tested; any other bits in that word do not
            // affect the call.
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                // The function pointer is read from memory on each call rather than cached, so a
                // new value written to that global is used the next time this runs.
                c.V0 = mem.ReadU32(c.V0 - 14412);
                // A0 is replaced by the +100 word for the callback, which is why the clear below
                // starts from S0 and not from A0.
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.RA = 2149034884;
                Dispatcher.Call(c, m, c.V0);
            }
            // The clear runs whether or not the callback ran, starting at the saved record
            // address.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            // V1 counts stores and is tested after each one, so the loop stores at least once and
            // stops after the 47th: the store at S0 + 184 brings V1 to 47 and ends it.
            while (true) {
                // Poll is called once per iteration, 47 times for one clear.
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            // Restores RA and S0 from the frame and gives the 24 bytes back; the zeroed record
            // stays in place for its owner.
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies a 384-halfword block chosen by index A0 into a buffer slot chosen by the selector
        /// word, then passes a four-halfword block and the buffer start to SoTN_main.LoadImage. The
        /// source address comes from a word table at 2149056512 - 21832 indexed by A0 * 4. A zero
        /// entry skips both the copy and the LoadImage call and only restores RA and SP.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 32-byte frame: RA at +24 and the four halfwords for LoadImage at +16 to +22.
            c.SP = c.SP - 32;
            c.V1 = 2149056512;
            c.V1 = mem.ReadU32(c.V1 - 21824);
            // Turns A0 into a byte offset into the word table; A0 = 3 reads the entry at
            // 2149056512 - 21832 + 12.
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At - 21832);
            // V0 = selector * 768, built as ((selector << 1) + selector) << 8. Selector 1 gives
            // 768 bytes, exactly 384 halfwords, so each selector value owns its own slot of the
            // destination buffer and the two slots never overlap.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            // The destination base is 2147942400 - 4660; V1 ends as that base plus the slot offset
            // in both branches below.
            c.V1 = 2147942400;
            c.V1 = c.V1 - 4660;
            // A zero table entry means there is no block to load: control jumps to L, skipping the
            // copy and LoadImage.
            if (c.A1 == 0) {
                c.V1 = c.V0 + c.V1;
                goto L;
            }
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // Copies one halfword per iteration and stops when A0 reaches 384, so exactly 768
            // bytes are read from A1 onward and written from V1 onward.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // Fills the four halfwords at SP+16 with 0, 241, 256 and 3 in that order; A0 points at
            // this block for LoadImage.
            c.V0 = 256;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 241;
            c.A0 = c.SP + 16;
            // A1 is the buffer start without the selector slot offset.
            c.A1 = 2147942400;
            c.A1 = c.A1 - 4660;
            mem.WriteU16(c.SP + 16, (ushort)0);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 2149035072;
            SoTN_main.LoadImage(c, m);
        L:
            c.RA = mem.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Stores A0 into one of two words of the structure whose address is held at 2147745792 -
        /// 14456: offset +64 when the selector word is zero, +72 otherwise. SetSpriteBank2 does the
        /// same at +68 or +76, so each selector value keeps its own pair of slots, 8 bytes apart
        /// from the other pair. No frame is set up because nothing is called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21824);
            // Any nonzero selector, not only 1, picks the slot 8 bytes further on.
            if (c.V0 == 0) {
                c.V1 = c.V1 + 64;
            } else {
                c.V1 = c.V1 + 64;
                c.V1 = c.V1 + 8;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same as SetSpriteBank1 with base offset +68: A0 lands at +68 for a zero selector and at
        /// +76 for any other selector, leaving the +64/+72 pair untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = mem.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21824);
            if (c.V0 == 0) {
                c.V1 = c.V1 + 68;
            } else {
                c.V1 = c.V1 + 68;
                c.V1 = c.V1 + 8;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +172 of the record whose address is held at 2147942400 -
        /// 15432 and clears that record's halfwords at +80 and +82. EntityWeaponAttack also writes
        /// +172 and in one state advances once +82 goes negative, so the pair starts from zero
        /// whenever +172 is set through this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            // Only the low 8 bits of A0 are kept; A0 = 300 stores 44.
            mem.WriteU8(c.V0 + 172, (byte)c.A0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            mem.WriteU16(c.V0 + 82, 0);
            mem.WriteU16(c.V0 + 80, 0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the record held at 2147942400 - 15432 toward zero by A0
        /// without letting it cross zero; the result is either the stepped value or exactly 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 8);
            // Negative speed: A0 is added. A result still zero or below is kept; a result above
            // zero becomes 0. Example: -12288 with A0 = 4096 gives -8192; -2048 gives 2048, which
            // is clamped to 0.
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    mem.WriteU32(c.V1 + 8, c.V0);
                    return;
                }
                mem.WriteU32(c.V1 + 8, c.V0);
                mem.WriteU32(c.V1 + 8, 0);
                return;
            }
            // Zero or positive speed: A0 is subtracted. 10000 with A0 = 4096 becomes 5904; a speed
            // of 0 with a positive A0 goes negative and is clamped back to 0, so a stopped record
            // stays stopped.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0);
        }

        /// <summary>
        /// Same rule as DecelerateX applied to the signed word at +12 of the same record: step
        /// toward zero by A0 and stop at 0 instead of crossing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15432);
            c.V0 = mem.ReadU32(c.V1 + 12);
            // The sign of the stored word alone picks the branch; A0 is expected to be a positive
            // step for the clamping to work toward zero.
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    mem.WriteU32(c.V1 + 12, c.V0);
                    return;
                }
                mem.WriteU32(c.V1 + 12, c.V0);
                mem.WriteU32(c.V1 + 12, 0);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, 0);
        }

        /// <summary>
        /// Stores A0 as the word at +8 of the record held at 2147942400 - 15432, negated when that
        /// record's halfword at +20 equals 1. Example: A0 = 98304 with +20 = 1 stores -98304, which
        /// DecelerateX then steps back toward zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.V1 = mem.ReadU16(c.A1 + 20);
            c.V0 = 1;
            // Only the exact value 1 flips the sign; 0, 2 or any other halfword keeps A0 as given.
            if (c.V1 == c.V0) {
                c.A0 = 0 - c.A0;
            }
            mem.WriteU32(c.A1 + 8, c.A0);
        }

        /// <summary>
        /// Uses A0 as a mode, kept in S0 across calls. Mode 0 calls the fixed target 2149034828
        /// with the address 2147942400 + 16280. Mode 1 makes the same call only while the halfword
        /// flag at 2147942400 + 12136 is nonzero, then clears that flag. Any other mode does
        /// nothing beyond setting up and releasing the 24-byte frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            // Both branches save RA at SP+20; only the zero mode calls out here.
            if (c.S0 != 0) {
                mem.WriteU32(c.SP + 20, c.RA);
            } else {
                mem.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 = c.A0 + 16280;
                c.RA = 2149035428;
                Dispatcher.Call(c, m, 2149034828);
            }
            // Reached after the mode-0 call as well, but S0 still holds 0 there, so the flag test
            // runs only for mode 1.
            c.V0 = 1;
            if (c.S0 == c.V0) {
                c.S0 = 2147942400;
                c.S0 = c.S0 + 12136;
                // EntityWeaponAttack sets this flag to 1 in its start state and clears it in two
                // later states, so mode 1 repeats the call only while that flag is set.
                c.V0 = mem.ReadU16(c.S0);
                if (c.V0 != 0) {
                    c.A0 = 2147942400;
                    c.A0 = c.A0 + 16280;
                    c.RA = 2149035480;
                    Dispatcher.Call(c, m, 2149034828);
                    // Clearing the flag after the call makes a second mode-1 call in a row skip
                    // the call.
                    mem.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Fills fields of the record in A0 from a buffer at SP+16 that the function pointer at
        /// 2147745792 - 14384 fills, called with A0 = selector word, A1 = buffer and A2 = the
        /// signed halfword at +174. A1 picks how much is copied: below 2, negatives included,
        /// copies seven fields and calls the function pointer at 2147745792 - 14332 with the
        /// record; exactly 2 copies only the buffer's offset 8 into +64; above 2 copies nothing. In
        /// every mode, a halfword 4 at +60 then forces +64 to 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 88-byte frame: the buffer runs from SP+16 to SP+71, and S0, S1 and RA are saved at
            // +72, +76 and +80.
            c.SP = c.SP - 88;
            mem.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            // The selector word becomes the callback's first argument, so the buffer contents can
            // differ per selector.
            c.A0 = 2149056512;
            c.A0 = mem.ReadU32(c.A0 - 21824);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14384);
            mem.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 80, c.RA);
            // Sign-extends the +174 halfword, so 65535 reaches the callback as -1 rather than
            // 65535.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 2149035556;
            Dispatcher.Call(c, m, c.V0);
            // Signed compare: S1 = -1 takes the same full-copy path as 0 and 1.
            if ((int)c.S1 < 0) {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                goto L;
            }
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L;
            }
            c.V0 = 2;
            // Reached only with S1 of 2 or more: 2 goes to L2 to copy a single field, 3 and above
            // skip straight to the +60 check at L1.
            if (c.S1 != c.V0) {
                goto L1;
            }
            goto L2;
        L:
            c.V0 = mem.ReadU16(c.SP + 24);
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 28);
            mem.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 56);
            mem.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.SP + 42);
            mem.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = mem.ReadU16(c.SP + 54);
            mem.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 58);
            mem.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 64);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14332);
            // The second callback runs after the copy so it sees the new field values; A0 is set
            // to the record again because the first call may have changed it.
            c.A0 = c.S0;
            c.RA = 2149035692;
            Dispatcher.Call(c, m, c.V0);
            goto L1;
        L2:
            c.V0 = mem.ReadU16(c.SP + 24);
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        L1:
            c.V1 = mem.ReadU16(c.S0 + 60);
            c.V0 = 4;
            if (c.V1 != c.V0) {
                c.V0 = 255;
                goto L3;
            }
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        L3:
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// One step of a state machine for the record in A0, with its state in the halfword at +44.
        /// Before the step it may force state 3 or 4 from bits in global words, copies position
        /// fields from globals while the state is not 4, and sets S1 to 1 when the halfword at
        /// 2147942400 + 13316 is 2 and the one at +13318 is not. States below 5 branch through the
        /// word table at 2149056512 - 21820. Paths that do not end the record finish by calling the
        /// function pointer at 2147745792 - 14312 outside state 4 and copying three global fields
        /// into the record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 32-byte frame holding S0, S1 and RA at +16, +20 and +24. S0 keeps the record for the
            // whole method and S1 the 0-or-1 offset added to +172 values below.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = 0;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0;
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21824);
            // Mask 128 for selector 0 and 32 for any other selector; the mask is then tested
            // against the word at 2147942400 + 12008.
            c.V1 = 128;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 24, c.RA);
                goto L;
            }
            mem.WriteU32(c.SP + 24, c.RA);
            c.V1 = 32;
        L:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12008);
            c.V0 = c.V1 & c.V0;
            // A set mask bit skips the reset. With it clear, an unsigned state of 0, 1 or 2 jumps
            // to 3 and clears +80 and +82, while state 3 and above stay as they are.
            if (c.V0 != 0) {
                c.A1 = 4;
                goto L1;
            }
            c.A1 = 4;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 3;
                goto L1;
            }
            c.V0 = 3;
            mem.WriteU16(c.S0 + 82, (ushort)0);
            mem.WriteU16(c.S0 + 80, (ushort)0);
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        L1:
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == c.A1) {
                c.V1 = 65536;
                goto L0;
            }
            c.V1 = 65536;
            // Outside state 4 the record follows the globals: words at 2147942400 + 13272 and +
            // 13276 go to +0 and +4, and the halfword at + 13292 goes to +20, the field SetSpeedX
            // tests for its sign flip.
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 13276);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13292);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        L0:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 + 12076);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 44);
                if (c.V0 == c.A1) {
                    c.V1 = 4;
                    goto L2;
                }
                c.V1 = 4;
                // +36 becomes the global halfword at 2147942400 + 13308 plus 2.
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 2147942400;
                // Bit 0 of the word at 2147942400 + 12064 set keeps the + 13280 word as it is for
                // +8; clear doubles it, so 20000 becomes 40000.
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU32(c.V0 + 13280);
                    mem.WriteU32(c.S0 + 8, c.V0);
                    goto L3;
                }
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32(c.V0 + 13280);
                c.V0 = c.V0 << 1;
                mem.WriteU32(c.S0 + 8, c.V0);
            L3:
                c.V0 = 4294705152;
                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 128;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = 134217728;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 62;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
        L2:
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13316);
            c.V0 = 2;
            if (c.V1 != c.V0) {
                goto L4;
            }
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13318);
            if (c.V0 == c.V1) {
                goto L4;
            }
            c.S1 = c.S1 + 1;
        L4:
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 21820);
                // The loaded entry is matched against the five values this method handles as local
                // labels; any other entry goes to Dispatcher.Call and the method returns right
                // after it.
                uint br = c.V0;
                if (br <= 2149036316) {
                    if (br == 2149036168) goto L5_band6;
                    if (br == 2149036316) goto L13_band9;
                } else {
                    if (br == 2149036352) goto L20_band12;
                    if (br == 2149036476) goto L51_band15;
                    if (br == 2149036508) goto L94_band16;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L5_band6:
                c.A0 = 2149056512;
                c.A0 = c.A0 - 24512;
                c.RA = 2149036184;
                Dispatcher.Call(c, m, 2149035088);
                c.V0 = 2149056512;
                c.V0 = mem.ReadU32(c.V0 - 21824);
                if (c.V0 == 0) {
                    c.V0 = 4294934546;
                    goto L6;
                }
                c.V0 = 4294934546;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 296;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 102;
                goto L7;
            L6:
                c.V0 = 4294934544;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 272;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 100;
            L7:
                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                // +52 becomes 393216 and +36 the global halfword at 2147942400 + 13308 minus 2,
                // two less than the value state 4 uses.
                c.A0 = c.S0;
                c.V0 = 393216;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 2147942400;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 1;
                c.At = 2147942400;
                // Sets the flag at 2147942400 + 12136 to 1, the flag DestroyEntityWeapon mode 1
                // tests and two later states here clear.
                mem.WriteU16(c.At + 12136, (ushort)c.V0);
                c.A1 = 0;
                c.RA = 2149036300;
                // Calls target 2149035504 with A0 = record and A1 = 0 before the state advances.
                Dispatcher.Call(c, m, 2149035504);
                c.V0 = mem.ReadU16(c.S0 + 44);
                // After the increment there is no jump: the start step falls into L13_band9 and
                // runs that code in the same call.
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            L13_band9:
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
                c.V0 = c.S1 + 10;
                if ((int)c.V1 >= 0) {
                    mem.WriteU8(c.S0 + 172, (byte)c.V0);
                    goto L14;
                }
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L14;
            L20_band12:
                c.V0 = 2147942400;
                c.V0 = mem.ReadU8(c.V0 + 13444);
                c.V1 = c.V0 - 7;
                c.V0 = (uint)(c.V1 < 20 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    // Matched entries jump to local labels; an unmatched one goes to
                    // Dispatcher.Call and the method returns right after it.
                    c.V0 = mem.ReadU32(c.At - 21796);
                    uint br_1 = c.V0;
                    if (br_1 <= 2149036432) {
                        if (br_1 <= 2149036416) {
                            if (br_1 <= 2149036408) {
                                if (br_1 == 2149036404) goto L21_band19;
                                if (br_1 == 2149036408) goto L22_band19;
                            } else {
                                if (br_1 == 2149036412) goto L23_band19;
                                if (br_1 == 2149036416) goto L24_band19;
                            }
                        } else if (br_1 <= 2149036424) {
                            if (br_1 == 2149036420) goto L25_band19;
                            if (br_1 == 2149036424) goto L26_band19;
                        } else {
                            if (br_1 == 2149036428) goto L27_band19;
                            if (br_1 == 2149036432) goto L28_band19;
                        }
                    } else if (br_1 <= 2149037892) {
                        if (br_1 <= 2149036936) {
                            if (br_1 == 2149036452) goto L29_band19;
                            if (br_1 == 2149036936) goto L78_band15;
                        } else {
                            if (br_1 == 2149037744) goto L19_band12;
                            if (br_1 == 2149037892) goto L22_band12;
                        }
                    } else if (br_1 <= 2149038168) {
                        if (br_1 == 2149037932) goto L25_band12;
                        if (br_1 == 2149038168) goto L26_band12;
                    } else {
                        if (br_1 == 2149038448) goto L27_band12;
                        if (br_1 == 2149038488) goto L28_band12;
                        if (br_1 == 2149038624) goto L30_band12;
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                // These labels fall through, so each adds one more to A0 before L28_band19 adds 2.
                // With A0 starting at 0, L21_band19 ends at 9, L24_band19 at 6 and L28_band19 at
                // 2. These paths copy the global halfword at 2147942400 + 13352 into +80 and do
                // not add S1.
                L21_band19:
                    c.A0 = c.A0 + 1;
                L22_band19:
                    c.A0 = c.A0 + 1;
                L23_band19:
                    c.A0 = c.A0 + 1;
                L24_band19:
                    c.A0 = c.A0 + 1;
                L25_band19:
                    c.A0 = c.A0 + 1;
                L26_band19:
                    c.A0 = c.A0 + 1;
                L27_band19:
                    c.A0 = c.A0 + 1;
                L28_band19:
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 13352);
                    c.A0 = c.A0 + 2;
                    mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                    goto L29;
                }
            // Out-of-range bytes and the L29_band19 entry clear +80 and use S1 alone, 0 or 1, as
            // the +172 value.
            L29_band19:
                mem.WriteU16(c.S0 + 80, (ushort)0);
                c.A0 = c.A0 + c.S1;
            L29:
                c.V0 = 2;
                mem.WriteU8(c.S0 + 172, (byte)c.A0);
                mem.WriteU16(c.S0 + 82, (ushort)c.V0);
                goto L14;
            L51_band15:
                c.At = 2147942400;
                mem.WriteU16(c.At + 12136, (ushort)0);
                c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
                c.V0 = c.S1 + 12;
                if ((int)c.V1 >= 0) {
                    mem.WriteU8(c.S0 + 172, (byte)c.V0);
                    goto L14;
                }
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                goto L15;
            L94_band16:
                mem.WriteU16(c.S0 + 60, (ushort)0);
                c.At = 2147942400;
                mem.WriteU16(c.At + 12136, (ushort)0);
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V1 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 12);
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S0);
                c.V1 = c.V1 + c.A0;
                mem.WriteU32(c.S0 + 4, c.V1);
                c.V1 = mem.ReadU32(c.S0 + 12);
                c.A0 = mem.ReadU32(c.S0 + 8);
                c.V1 = c.V1 + 10240;
                mem.WriteU32(c.S0 + 12, c.V1);
                c.V1 = mem.ReadU16(c.S0 + 30);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.S0, c.V0);
                // +124 is a countdown decremented twice per call. When the first decrement leaves
                // it below 16 as a signed halfword, bit 128 of byte +25 is set.
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V1 = c.V1 + 128;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                if (c.V0 == 0) {
                    mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                    goto L30;
                }
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 128;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
            L30:
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L14;
                }
            L15:
                c.A0 = c.S0;
                c.RA = 2149036668;
                Dispatcher.Call(c, m, 2149034828);
                goto L31;
            L14:
                c.V1 = mem.ReadU16(c.S0 + 44);
            }
            // Reached with V1 holding the state from every path above. In state 4 the call is
            // skipped; otherwise the function pointer at 2147745792 - 14312 gets the fixed
            // addresses 2149056512 - 22024 and 2149056512 - 21952.
            c.V0 = 4;
            if (c.V1 != c.V0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 - 22024;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14312);
                c.A1 = 2149056512;
                c.A1 = c.A1 - 21952;
                c.RA = 2149036724;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2147942400;
            // Byte +25 and halfwords +28 and +34 are copied from globals at 2147942400 + 13297, +
            // 13300 and + 13306 on every call that reaches this point.
            c.V0 = mem.ReadU8(c.V0 + 13297);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13300);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13306);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        // Restores S0, S1 and RA and releases the 32-byte frame.
        L31:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        // Entered only from the nested table when its entry matches one of these labels; the steps
        // from here to L33 repeat those of EntityWeaponShieldSpell, addressed through S1.
        L78_band15:
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 11;
            c.RA = 2149036960;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S1 + 100, c.V0);
                goto L32;
            }
            mem.WriteU32(c.S1 + 100, c.V0);
            c.A0 = 2149056512;
            c.A0 = c.A0 - 24512;
            c.RA = 2149036996;
            Dispatcher.Call(c, m, 2149035088);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU32(c.V0 - 21824);
            if (c.V0 == 0) {
                c.V0 = 4294934546;
                goto L8;
            }
            c.V0 = 4294934546;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 296;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 297;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
            c.V0 = 102;
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 124, (byte)0);
            mem.WriteU8(c.S1 + 125, (byte)c.V0);
            goto L9;
        L8:
            c.V0 = 4294934544;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 272;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 273;
            mem.WriteU16(c.S1 + 136, (ushort)c.V0);
            c.V0 = 100;
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = 128;
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            mem.WriteU8(c.S1 + 125, (byte)0);
        L9:
            c.V0 = 75563008;
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.A1 = 25;
            mem.WriteU32(c.S1 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13308);
            c.V0 = 62;
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S1 + 36, (ushort)c.V1);
            c.V1 = 2147942400;
            c.V1 = mem.ReadU16(c.V1 + 13292);
            c.A0 = 128;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 415;
            mem.WriteU16(c.S1 + 28, (ushort)0);
            mem.WriteU16(c.S1 + 26, (ushort)0);
            mem.WriteU16(c.S1 + 20, (ushort)c.V1);
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 207;
            mem.WriteU16(c.S0 + 26, (ushort)c.A1);
            mem.WriteU8(c.S0 + 36, (byte)c.A0);
            mem.WriteU8(c.S0 + 12, (byte)c.A0);
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 124);
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 124);
            c.V0 = c.V0 + 79;
            mem.WriteU8(c.S0 + 49, (byte)c.V0);
            mem.WriteU8(c.S0 + 37, (byte)c.V0);
            mem.WriteU16(c.S1 + 130, (ushort)0);
            mem.WriteU8(c.S0 + 42, (byte)c.A0);
            mem.WriteU8(c.S0 + 41, (byte)c.A0);
            mem.WriteU8(c.S0 + 40, (byte)c.A0);
            mem.WriteU8(c.S0 + 30, (byte)c.A0);
            mem.WriteU8(c.S0 + 29, (byte)c.A0);
            mem.WriteU8(c.S0 + 28, (byte)c.A0);
            mem.WriteU8(c.S0 + 18, (byte)c.A0);
            mem.WriteU8(c.S0 + 17, (byte)c.A0);
            mem.WriteU8(c.S0 + 16, (byte)c.A0);
            mem.WriteU8(c.S0 + 6, (byte)c.A0);
            mem.WriteU8(c.S0 + 5, (byte)c.A0);
            mem.WriteU8(c.S0 + 4, (byte)c.A0);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V1 = 117;
            mem.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S1 + 136);
            c.S2 = 0;
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 71;
            mem.WriteU16(c.S0 + 26, (ushort)c.A1);
            mem.WriteU8(c.S0 + 36, (byte)0);
            mem.WriteU8(c.S0 + 12, (byte)0);
            mem.WriteU8(c.S0 + 48, (byte)c.V0);
            mem.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.T3 = 351;
            c.V0 = c.V0 + 48;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 125);
            c.T2 = 446;
            c.V0 = c.V0 + 103;
            mem.WriteU8(c.S0 + 49, (byte)c.V0);
            mem.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = 444;
            mem.WriteU16(c.S1 + 134, (ushort)0);
            mem.WriteU16(c.S1 + 132, (ushort)0);
            mem.WriteU8(c.S0 + 42, (byte)c.A0);
            mem.WriteU8(c.S0 + 41, (byte)c.A0);
            mem.WriteU8(c.S0 + 40, (byte)c.A0);
            mem.WriteU8(c.S0 + 30, (byte)c.A0);
            mem.WriteU8(c.S0 + 29, (byte)c.A0);
            mem.WriteU8(c.S0 + 28, (byte)c.A0);
            mem.WriteU8(c.S0 + 18, (byte)c.A0);
            mem.WriteU8(c.S0 + 17, (byte)c.A0);
            mem.WriteU8(c.S0 + 16, (byte)c.A0);
            mem.WriteU8(c.S0 + 6, (byte)c.A0);
            mem.WriteU8(c.S0 + 5, (byte)c.A0);
            mem.WriteU8(c.S0 + 4, (byte)c.A0);
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S0;
                c.A3 = c.V0;
                c.S0 = mem.ReadU32(c.S0);
                c.T0 = c.A3 + 48;
                c.A2 = c.S0;
                c.T1 = mem.ReadU32(c.S0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A3);
                    c.V1 = mem.ReadU32(c.A3 + 4);
                    c.A0 = mem.ReadU32(c.A3 + 8);
                    c.A1 = mem.ReadU32(c.A3 + 12);
                    mem.WriteU32(c.A2, c.V0);
                    mem.WriteU32(c.A2 + 4, c.V1);
                    mem.WriteU32(c.A2 + 8, c.A0);
                    mem.WriteU32(c.A2 + 12, c.A1);
                    c.A3 = c.A3 + 16;
                    if (c.A3 == c.T0) {
                        break;
                    }
                    c.A2 = c.A2 + 16;
                }
                c.A2 = c.A2 + 16;
                c.V0 = mem.ReadU32(c.A3);
                mem.WriteU32(c.A2, c.V0);
                c.A1 = c.S2 << 3;
                c.V1 = c.S2 + 1;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - 1;
                c.A0 = mem.ReadU16(c.S0 + 50);
                c.S2 = c.V1;
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                mem.WriteU32(c.S0, c.T1);
                mem.WriteU8(c.S0 + 36, (byte)c.A1);
                mem.WriteU8(c.S0 + 12, (byte)c.A1);
                mem.WriteU16(c.S0 + 14, (ushort)c.T3);
                mem.WriteU16(c.S0 + 38, (ushort)c.T2);
                c.A0 = c.A0 | 53;
                if (c.V0 == 0) {
                    break;
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            }
            mem.WriteU16(c.S0 + 50, (ushort)c.A0);
            c.A0 = 4294836224;
            c.V0 = 64;
            mem.WriteU16(c.S1 + 138, (ushort)c.V0);
            c.V0 = 256;
            mem.WriteU16(c.S1 + 148, (ushort)0);
            mem.WriteU16(c.S1 + 146, (ushort)0);
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.RA = 2149037692;
            Dispatcher.Call(c, m, 2149035352);
            c.A0 = 1;
            mem.WriteU32(c.S1 + 12, 0);
            c.RA = 2149037704;
            Dispatcher.Call(c, m, 2149035392);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1601;
            c.RA = 2149037724;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 2148073472;
            mem.WriteU32(c.At + 29728, c.V0);
            goto L10;
        L19_band12:
            c.A0 = 4096;
            c.RA = 2149037752;
            Dispatcher.Call(c, m, 2149035208);
            c.V0 = mem.ReadU32(c.S1 + 12);
            c.V1 = mem.ReadU16(c.S1 + 26);
            c.A0 = mem.ReadU32(c.S1 + 8);
            c.V0 = c.V0 - 10240;
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S1);
            c.V1 = c.V1 + 12;
            mem.WriteU16(c.S1 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 26);
            mem.WriteU16(c.S1 + 28, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S1 + 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S1, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0) {
                mem.WriteU32(c.S1 + 4, c.V1);
                goto L16;
            }
            mem.WriteU32(c.S1 + 4, c.V1);
            c.A1 = c.A1 + 255;
        L16:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                goto L17;
            }
            mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = 40;
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = 256;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            mem.WriteU16(c.S1 + 28, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 8;
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L11;
        L22_band12:
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V1 = 16;
                goto L17;
            }
            c.V1 = 16;
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            goto L11;
        L25_band12:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S1 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                c.S0 = c.V0 + c.A0;
                goto L18;
            }
            c.S0 = c.V0 + c.A0;
            c.V0 = 444;
            goto L19;
        L18:
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V0 = c.V0 - 2;
        L19:
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0) {
                mem.WriteU16(c.S1 + 26, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V1 = mem.ReadU16(c.S1 + 26);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                mem.WriteU16(c.S1 + 28, (ushort)c.V1);
                goto L17;
            }
            mem.WriteU16(c.S1 + 28, (ushort)c.V1);
            mem.WriteU16(c.S1 + 86, (ushort)0);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.S2 = 0;
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S2 = c.S2 + 1;
                c.V0 = c.V0 & 65527;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = 32;
            }
            c.V0 = 32;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 1713;
            c.RA = 2149038160;
            Dispatcher.Call(c, m, c.V0);
            goto L10;
        L26_band12:
            c.V1 = mem.ReadU16(c.S1 + 130);
            c.V0 = mem.ReadU16(c.S1 + 26);
            c.V1 = c.V1 + 8;
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 256;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            }
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255;
            }
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = (uint)((int)c.V0 >> 8);
            mem.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S0 + 42);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU8(c.S0 + 42);
                c.V0 = c.V0 + 252;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.S0 + 42);
            mem.WriteU8(c.S0 + 41, (byte)c.V0);
            mem.WriteU8(c.S0 + 40, (byte)c.V0);
            mem.WriteU8(c.S0 + 30, (byte)c.V0);
            mem.WriteU8(c.S0 + 29, (byte)c.V0);
            mem.WriteU8(c.S0 + 28, (byte)c.V0);
            mem.WriteU8(c.S0 + 18, (byte)c.V0);
            mem.WriteU8(c.S0 + 17, (byte)c.V0);
            mem.WriteU8(c.S0 + 16, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L17;
            }
            goto L10;
        L27_band12:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L17;
            }
            c.V0 = mem.ReadU16(c.S1 + 44);
            mem.WriteU16(c.S1 + 144, (ushort)0);
            goto L11;
        L28_band12:
            c.V0 = mem.ReadU16(c.S1 + 144);
            c.V0 = c.V0 + 16;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = c.S1;
                goto L17;
            }
            c.A0 = c.S1;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            c.S0 = mem.ReadU32(c.At + 28652);
            c.A1 = 524288;
            c.V0 = mem.ReadU16(c.S0 + 50);
            c.A1 = c.A1 | 55;
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14348);
            c.A2 = 0;
            c.RA = 2149038604;
            Dispatcher.Call(c, m, c.V0);
        L10:
            c.V0 = mem.ReadU16(c.S1 + 44);
        L11:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L17;
        L30_band12:
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 132);
            c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S1 + 134);
                c.V0 = c.V0 - 2;
                mem.WriteU16(c.S1 + 134, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 144);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 - 8;
                goto L20;
            }
            c.V0 = c.V1 - 8;
            mem.WriteU16(c.S1 + 144, (ushort)c.V0);
            goto L20;
        L20:
            c.V0 = mem.ReadU16(c.S1 + 148);
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.S1 + 148, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 193 ? 1 : 0);
            if (c.V0 != 0) {
                goto L17;
            }
            c.At = 2148073472;
            mem.WriteU32(c.At + 29728, 0);
        L32:
            c.A0 = c.S1;
            c.RA = 2149038740;
            Dispatcher.Call(c, m, 2149034828);
            goto L33;
        L17:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S0 + 42);
            c.A0 = mem.ReadU16(c.S1 + 6);
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    goto L21;
                }
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            L21:
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A1 + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A0 - c.V0;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 134);
            c.S0 = mem.ReadU32(c.S0);
            c.V1 = c.A0 - c.V1;
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 134);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            c.S7 = c.V0;
            mem.WriteU16(c.S0 + 46, (ushort)c.S7);
            mem.WriteU16(c.S0 + 34, (ushort)c.S7);
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                mem.WriteU16(c.SP + 16, (ushort)c.V1);
                goto L22;
            }
            mem.WriteU16(c.SP + 16, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 132);
            c.S6 = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.FP = c.V1;
            mem.WriteU16(c.S0 + 44, (ushort)c.FP);
            mem.WriteU16(c.S0 + 20, (ushort)c.FP);
            goto L23;
        L22:
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 132);
            c.FP = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.S6 = c.V1;
            mem.WriteU16(c.S0 + 32, (ushort)c.S6);
            mem.WriteU16(c.S0 + 8, (ushort)c.S6);
        L23:
            c.FP = c.FP + 1;
            c.S7 = c.S7 + 1;
            c.S0 = mem.ReadU32(c.S0);
            c.S2 = 0;
            c.S4 = 954400768;
            c.S4 = c.S4 | 36409;
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.S2 << 2;
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                c.S5 = c.V0 + c.T4;
                c.A0 = (uint)(short)mem.ReadU16(c.S5);
                c.RA = 2149039164;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul;
                c.HI = (uint)(mul >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) {
                    c.S3 = c.S2 + 1;
                    goto L24;
                }
                c.S3 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            L24:
                long mul_1 = (long)(int)c.S3 * (long)(int)c.S4;
                c.LO = (uint)mul_1;
                c.HI = (uint)(mul_1 >> 32);
                c.T4 = mem.ReadU16(c.SP + 16);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V1 = c.T4 + c.V0;
                c.V0 = c.S7 + c.V0;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                c.V0 = (uint)((int)c.S3 >> 31);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.S3 - c.V0;
                c.V0 = c.V0 << 2;
                c.T4 = c.V0 + c.T4;
                mem.WriteU32(c.SP + 32, c.T4);
                c.A0 = (uint)(short)mem.ReadU16(c.T4);
                c.RA = 2149039284;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_2;
                c.HI = (uint)(mul_2 >> 32);
                c.A1 = c.LO;
                if ((int)c.A1 >= 0) {
                    c.V1 = c.FP << 16;
                    goto L25;
                }
                c.V1 = c.FP << 16;
                c.A1 = c.A1 + 255;
            L25:
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.S6 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 - c.V0;
                long mul_3 = (long)(int)c.V1 * (long)(int)c.S2;
                c.LO = (uint)mul_3;
                c.HI = (uint)(mul_3 >> 32);
                c.A2 = c.LO;
                long mul_4 = (long)(int)c.A2 * (long)(int)c.S4;
                c.LO = (uint)mul_4;
                c.HI = (uint)(mul_4 >> 32);
                c.A0 = c.HI;
                long mul_5 = (long)(int)c.V1 * (long)(int)c.S3;
                c.LO = (uint)mul_5;
                c.HI = (uint)(mul_5 >> 32);
                c.A3 = c.LO;
                long mul_6 = (long)(int)c.A3 * (long)(int)c.S4;
                c.LO = (uint)mul_6;
                c.HI = (uint)(mul_6 >> 32);
                c.T4 = mem.ReadU16(c.SP + 16);
                c.A2 = (uint)((int)c.A2 >> 31);
                c.V1 = (uint)((int)c.A1 >> 8);
                c.V0 = c.T4 + c.V1;
                c.V1 = c.S7 + c.V1;
                c.V1 = c.V1 - 1;
                c.A1 = c.S2 + 6;
                c.A0 = (uint)((int)c.A0 >> 1);
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = c.HI;
                c.A0 = c.A0 - c.A2;
                c.A0 = c.S6 + c.A0;
                long mul_7 = (long)(int)c.A1 * (long)(int)c.S4;
                c.LO = (uint)mul_7;
                c.HI = (uint)(mul_7 >> 32);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                mem.WriteU16(c.S0 + 32, (ushort)c.A0);
                mem.WriteU16(c.S0 + 8, (ushort)c.A0);
                c.A3 = (uint)((int)c.A3 >> 31);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 - c.A3;
                c.V0 = c.S6 + c.V0;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.A1 = c.A1 - c.V0;
                c.A1 = c.A1 << 2;
                c.A1 = c.A1 + c.T4;
                c.A0 = (uint)(short)mem.ReadU16(c.A1);
                c.RA = 2149039524;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_8 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_8;
                c.HI = (uint)(mul_8 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 >= 0) {
                    c.A0 = c.S2 + 7;
                    goto L26;
                }
                c.A0 = c.S2 + 7;
                c.V1 = c.V1 + 255;
            L26:
                long mul_9 = (long)(int)c.A0 * (long)(int)c.S4;
                c.LO = (uint)mul_9;
                c.HI = (uint)(mul_9 >> 32);
                c.V1 = (uint)((int)c.V1 >> 8);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                c.V0 = mem.ReadU16(c.S0 + 8);
                c.A1 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A1;
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 >> 31);
                mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.T4;
                c.A0 = (uint)(short)mem.ReadU16(c.A0);
                c.RA = 2149039640;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_10 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_10;
                c.HI = (uint)(mul_10 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 255;
                }
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = mem.ReadU16(c.S0 + 32);
                c.A0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.A0 = (uint)(short)mem.ReadU16(c.S5);
                c.RA = 2149039708;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul_11 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_11;
                c.HI = (uint)(mul_11 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.T4 = mem.ReadU32(c.SP + 32);
                c.A0 = (uint)(short)mem.ReadU16(c.T4);
                c.RA = 2149039788;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul_12 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_12;
                c.HI = (uint)(mul_12 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) {
                    c.S2 = c.S3;
                    goto L27;
                }
                c.S2 = c.S3;
                c.V0 = c.V0 + 255;
            L27:
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 138);
                c.V1 = mem.ReadU32(c.S5);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S5, c.V0);
                c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
        L33:
            c.RA = mem.ReadU32(c.SP + 76);
            c.FP = mem.ReadU32(c.SP + 72);
            c.S7 = mem.ReadU32(c.SP + 68);
            c.S6 = mem.ReadU32(c.SP + 64);
            c.S5 = mem.ReadU32(c.SP + 60);
            c.S4 = mem.ReadU32(c.SP + 56);
            c.S3 = mem.ReadU32(c.SP + 52);
            c.S2 = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 80;
        }

        /// <summary>
        /// Returns at once; c and m are left exactly as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Empty like the one before it: no register or memory is read or written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns the constant 8 in V0 and changes nothing else; no other register or memory is
        /// touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_008(CpuContext c, IMemory m) {
            c.V0 = 8;
            return;
        }

        /// <summary>
        /// One step of an eight-state machine for the record in A0, kept in S1, with its state in
        /// the halfword at +44 and the step chosen through the word table at 2149056512 - 21716.
        /// The first state obtains an index, configures a chain of 52-byte records from it and
        /// raises a global word. Later states count +26, +128, +130, +144 and +148 up or down. The
        /// last clears that global word and ends the record; every other step finishes by writing
        /// the chain's coordinates from +2, +6 and the size fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_008(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 80-byte frame: S0 to S7, FP and RA are saved from +40 to +76, while SP+16 holds a
            // halfword and SP+32 a table address during the drawing loop.
            c.SP = c.SP - 80;
            mem.WriteU32(c.SP + 44, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 76, c.RA);
            mem.WriteU32(c.SP + 72, c.FP);
            mem.WriteU32(c.SP + 68, c.S7);
            mem.WriteU32(c.SP + 64, c.S6);
            mem.WriteU32(c.SP + 60, c.S5);
            mem.WriteU32(c.SP + 56, c.S4);
            mem.WriteU32(c.SP + 52, c.S3);
            mem.WriteU32(c.SP + 48, c.S2);
            mem.WriteU32(c.SP + 40, c.S0);
            // Unsigned test: states 0 to 7 go through the table, while 8 and above skip the step
            // and go straight to drawing at L15 with the stored values.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 21716);
                // Each table entry is compared with the eight values handled here as labels; an
                // unmatched entry goes to Dispatcher.Call and the method returns right after.
                uint br = c.V0;
                if (br <= 2149037932) {
                    if (br <= 2149037744) {
                        if (br == 2149036936) goto L0_band7;
                        if (br == 2149037744) goto L13_band17;
                    } else {
                        if (br == 2149037892) goto L23_band21;
                        if (br == 2149037932) goto L51_band25;
                    }
                } else if (br <= 2149038448) {
                    if (br == 2149038168) goto L101_band28;
                    if (br == 2149038448) goto L206_band30;
                } else {
                    if (br == 2149038488) goto L225_band33;
                    if (br == 2149038624) goto L236_band37;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            L0_band7:
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14408);
                c.A1 = 11;
                c.RA = 2149036960;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295;
                if (c.V0 == c.V1) {
                    mem.WriteU32(c.S1 + 100, c.V0);
                    goto L12;
                }
                mem.WriteU32(c.S1 + 100, c.V0);
                // Calls target 2149035088 with the fixed address 2149056512 - 24512, as the start
                // state of EntityWeaponAttack does.
                c.A0 = 2149056512;
                c.A0 = c.A0 - 24512;
                c.RA = 2149036996;
                Dispatcher.Call(c, m, 2149035088);
                c.V0 = 2149056512;
                c.V0 = mem.ReadU32(c.V0 - 21824);
                if (c.V0 == 0) {
                    // Selector-dependent setup: nonzero gives +84 = 32786, +22 = 296, +136 = 297,
                    // +90 = 102 and bytes +124/+125 = 0/128; zero gives 32784, 272, 273, 100 and
                    // 128/0. Bytes +124 and +125 feed byte fields of the first two records below.
                    c.V0 = 4294934546;
                    goto L1;
                }
                c.V0 = 4294934546;
                mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 296;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 297;
                mem.WriteU16(c.S1 + 136, (ushort)c.V0);
                c.V0 = 102;
                mem.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU8(c.S1 + 124, (byte)0);
                mem.WriteU8(c.S1 + 125, (byte)c.V0);
                goto L2;
            L1:
                c.V0 = 4294934544;
                mem.WriteU16(c.S1 + 84, (ushort)c.V0);
                c.V0 = 272;
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = 273;
                mem.WriteU16(c.S1 + 136, (ushort)c.V0);
                c.V0 = 100;
                mem.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU8(c.S1 + 124, (byte)c.V0);
                mem.WriteU8(c.S1 + 125, (byte)0);
            L2:
                c.V0 = 75563008;
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.A1 = 25;
                mem.WriteU32(c.S1 + 52, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6);
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.V0 = c.V0 - 8;
                mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                // Record address = 2148007936 + 28652 + index * 52, the multiply built as (((i <<
                // 1) + i) << 2 + i) << 2; index 3 gives an offset of 156.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.V0 + c.A0;
                // +36 becomes the global halfword at 2147942400 + 13308 minus 2, +86 = 62, byte
                // +25 = 3, +26 and +28 are cleared, and +20 takes the global halfword at + 13292.
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 13308);
                c.V0 = 62;
                c.V1 = c.V1 - 2;
                mem.WriteU16(c.S1 + 36, (ushort)c.V1);
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 13292);
                c.A0 = 128;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 3;
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = 415;
                mem.WriteU16(c.S1 + 28, (ushort)0);
                mem.WriteU16(c.S1 + 26, (ushort)0);
                mem.WriteU16(c.S1 + 20, (ushort)c.V1);
                // First record: +14 = 415, +26 = 25, bytes +12/+36 = 128, +24/+48 = 207, +13/+25 =
                // byte +124 and +37/+49 = byte +124 + 79, so 128 and 207 for selector zero, 0 and
                // 79 otherwise.
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 207;
                mem.WriteU16(c.S0 + 26, (ushort)c.A1);
                mem.WriteU8(c.S0 + 36, (byte)c.A0);
                mem.WriteU8(c.S0 + 12, (byte)c.A0);
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 124);
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V0 = c.V0 + 79;
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                // Twelve bytes at 4-6, 16-18, 28-30 and 40-42 are set to 128, +50 to 117 and +38
                // to the main record's +36 minus 4.
                mem.WriteU16(c.S1 + 130, (ushort)0);
                mem.WriteU8(c.S0 + 42, (byte)c.A0);
                mem.WriteU8(c.S0 + 41, (byte)c.A0);
                mem.WriteU8(c.S0 + 40, (byte)c.A0);
                mem.WriteU8(c.S0 + 30, (byte)c.A0);
                mem.WriteU8(c.S0 + 29, (byte)c.A0);
                mem.WriteU8(c.S0 + 28, (byte)c.A0);
                mem.WriteU8(c.S0 + 18, (byte)c.A0);
                mem.WriteU8(c.S0 + 17, (byte)c.A0);
                mem.WriteU8(c.S0 + 16, (byte)c.A0);
                mem.WriteU8(c.S0 + 6, (byte)c.A0);
                mem.WriteU8(c.S0 + 5, (byte)c.A0);
                mem.WriteU8(c.S0 + 4, (byte)c.A0);
                c.V0 = mem.ReadU16(c.S1 + 36);
                c.V1 = 117;
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                // The first word of each record links to the next. S0 moves to the second record,
                // which gets +14 = the main record's +136, +26 = 25, bytes +12/+36 = 0, +24/+48 =
                // 71, +13/+25 = +125 plus 48, +37/+49 = +125 plus 103, the same twelve bytes at
                // 128, +38 = 444 and +50 = 8.
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.S1 + 136);
                c.S2 = 0;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = 71;
                mem.WriteU16(c.S0 + 26, (ushort)c.A1);
                mem.WriteU8(c.S0 + 36, (byte)0);
                mem.WriteU8(c.S0 + 12, (byte)0);
                mem.WriteU8(c.S0 + 48, (byte)c.V0);
                mem.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 125);
                c.T3 = 351;
                c.V0 = c.V0 + 48;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
                mem.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 125);
                c.T2 = 446;
                c.V0 = c.V0 + 103;
                mem.WriteU8(c.S0 + 49, (byte)c.V0);
                mem.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V0 = 444;
                mem.WriteU16(c.S1 + 134, (ushort)0);
                mem.WriteU16(c.S1 + 132, (ushort)0);
                mem.WriteU8(c.S0 + 42, (byte)c.A0);
                mem.WriteU8(c.S0 + 41, (byte)c.A0);
                mem.WriteU8(c.S0 + 40, (byte)c.A0);
                mem.WriteU8(c.S0 + 30, (byte)c.A0);
                mem.WriteU8(c.S0 + 29, (byte)c.A0);
                mem.WriteU8(c.S0 + 28, (byte)c.A0);
                mem.WriteU8(c.S0 + 18, (byte)c.A0);
                mem.WriteU8(c.S0 + 17, (byte)c.A0);
                mem.WriteU8(c.S0 + 16, (byte)c.A0);
                mem.WriteU8(c.S0 + 6, (byte)c.A0);
                mem.WriteU8(c.S0 + 5, (byte)c.A0);
                mem.WriteU8(c.S0 + 4, (byte)c.A0);
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                // Clones nine further records down the chain. Each pass copies 52 bytes from the
                // current record into the next one, keeps the next record's own link word, then
                // sets bytes +12/+36 = S2*8, +24/+48 = S2*8 + 7, +14 = 351, +38 = 446 and ORs 53
                // into +50. S2 = 0 gives 0 and 7; S2 = 8 gives 64 and 71.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S0;
                    c.A3 = c.V0;
                    c.S0 = mem.ReadU32(c.S0);
                    c.T0 = c.A3 + 48;
                    c.A2 = c.S0;
                    // T1 saves the next record's link before the copy overwrites it; writing it
                    // back afterwards keeps the chain intact.
                    c.T1 = mem.ReadU32(c.S0);
                    // Three 16-byte moves cover offsets 0 to 47; the word at 48 is copied after
                    // the inner loop, 52 bytes in all.
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.A3);
                        c.V1 = mem.ReadU32(c.A3 + 4);
                        c.A0 = mem.ReadU32(c.A3 + 8);
                        c.A1 = mem.ReadU32(c.A3 + 12);
                        mem.WriteU32(c.A2, c.V0);
                        mem.WriteU32(c.A2 + 4, c.V1);
                        mem.WriteU32(c.A2 + 8, c.A0);
                        mem.WriteU32(c.A2 + 12, c.A1);
                        c.A3 = c.A3 + 16;
                        if (c.A3 == c.T0) {
                            break;
                        }
                        c.A2 = c.A2 + 16;
                    }
                    c.A2 = c.A2 + 16;
                    c.V0 = mem.ReadU32(c.A3);
                    mem.WriteU32(c.A2, c.V0);
                    c.A1 = c.S2 << 3;
                    c.V1 = c.S2 + 1;
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 - 1;
                    // +50 is read after the copy, so the OR with 53 applies to the value cloned
                    // from the previous record.
                    c.A0 = mem.ReadU16(c.S0 + 50);
                    c.S2 = c.V1;
                    mem.WriteU8(c.S0 + 48, (byte)c.V0);
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                    mem.WriteU32(c.S0, c.T1);
                    mem.WriteU8(c.S0 + 36, (byte)c.A1);
                    mem.WriteU8(c.S0 + 12, (byte)c.A1);
                    mem.WriteU16(c.S0 + 14, (ushort)c.T3);
                    mem.WriteU16(c.S0 + 38, (ushort)c.T2);
                    c.A0 = c.A0 | 53;
                    if (c.V0 == 0) {
                        break;
                    }
                    mem.WriteU16(c.S0 + 50, (ushort)c.A0);
                }
                mem.WriteU16(c.S0 + 50, (ushort)c.A0);
                // Main record: +138 = 64, +144 = 256, +146 and +148 cleared. Target 2149035352
                // gets A0 = 4294836224, signed -131072; +12 is cleared; target 2149035392 gets A0
                // = 1; the function pointer at 2147745792 - 14372 gets 1601.
                c.A0 = 4294836224;
                c.V0 = 64;
                mem.WriteU16(c.S1 + 138, (ushort)c.V0);
                c.V0 = 256;
                mem.WriteU16(c.S1 + 148, (ushort)0);
                mem.WriteU16(c.S1 + 146, (ushort)0);
                mem.WriteU16(c.S1 + 144, (ushort)c.V0);
                c.RA = 2149037692;
                Dispatcher.Call(c, m, 2149035352);
                c.A0 = 1;
                mem.WriteU32(c.S1 + 12, 0);
                c.RA = 2149037704;
                Dispatcher.Call(c, m, 2149035392);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1601;
                c.RA = 2149037724;
                Dispatcher.Call(c, m, c.V0);
                // Sets the word at 2148073472 + 29728 to 1; the final state clears it again just
                // before the record ends.
                c.V0 = 1;
                c.At = 2148073472;
                mem.WriteU32(c.At + 29728, c.V0);
                // Non-ending steps join L3, L5 or L15: L3 reloads the state, L5 adds one to it,
                // and both continue into drawing at L15.
                goto L3;
            L13_band17:
                c.A0 = 4096;
                c.RA = 2149037752;
                Dispatcher.Call(c, m, 2149035208);
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.V1 = mem.ReadU16(c.S1 + 26);
                c.A0 = mem.ReadU32(c.S1 + 8);
                c.V0 = c.V0 - 10240;
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = mem.ReadU32(c.S1);
                c.V1 = c.V1 + 12;
                mem.WriteU16(c.S1 + 26, (ushort)c.V1);
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 26);
                mem.WriteU16(c.S1 + 28, (ushort)c.V1);
                c.V1 = mem.ReadU32(c.S1 + 4);
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.S1, c.V0);
                // +130 = +26 * 40 / 256, the multiply built as ((v << 2) + v) << 3; +26 = 100
                // gives 15. Adding 255 before the shift makes negative values round toward zero:
                // -100 gives -15.
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.A1;
                c.A0 = mem.ReadU32(c.S1 + 12);
                c.A1 = c.V0 << 3;
                c.V1 = c.V1 + c.A0;
                if ((int)c.A1 >= 0) {
                    mem.WriteU32(c.S1 + 4, c.V1);
                    goto L14;
                }
                mem.WriteU32(c.S1 + 4, c.V1);
                c.A1 = c.A1 + 255;
            L14:
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
                c.V1 = (uint)((int)c.A1 >> 8);
                // Once +26 reaches 256, +130 is fixed at 40 (256 * 40 / 256), +26 and +28 are set
                // to exactly 256, +128 becomes 8 and the state advances.
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                    goto L15;
                }
                mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                c.V0 = 40;
                mem.WriteU16(c.S1 + 130, (ushort)c.V0);
                c.V0 = 256;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                mem.WriteU16(c.S1 + 28, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V1 = 8;
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L5;
            L23_band21:
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    c.V1 = 16;
                    goto L15;
                }
                c.V1 = 16;
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                goto L5;
            L51_band25:
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.A0 = 2148007936;
                c.A0 = c.A0 + 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S1 + 128);
                c.V1 = c.V1 & 1;
                if (c.V1 != 0) {
                    c.S0 = c.V0 + c.A0;
                    goto L16;
                }
                c.S0 = c.V0 + c.A0;
                c.V0 = 444;
                goto L17;
            L16:
                c.V0 = mem.ReadU16(c.S1 + 36);
                c.V0 = c.V0 - 2;
            L17:
                mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                // +26 drops by 16 and is clamped to 0 once its low 16 bits read as zero or
                // negative; +28 mirrors it. From 256 it reaches 0 after 16 calls, the same count
                // +128 started with.
                c.V0 = mem.ReadU16(c.S1 + 26);
                c.V0 = c.V0 - 16;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 <= 0) {
                    mem.WriteU16(c.S1 + 26, (ushort)0);
                }
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V1 = mem.ReadU16(c.S1 + 26);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    mem.WriteU16(c.S1 + 28, (ushort)c.V1);
                    goto L15;
                }
                // When +128 runs out: +86 is cleared, bit 8 of +50 is cleared on the second record
                // and on the nine records after it, +128 becomes 32, and the function pointer at
                // 2147745792 - 14372 gets 1713.
                mem.WriteU16(c.S1 + 28, (ushort)c.V1);
                mem.WriteU16(c.S1 + 86, (ushort)0);
                c.S0 = mem.ReadU32(c.S0);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.S2 = 0;
                c.V0 = c.V0 & 65527;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.S2 = c.S2 + 1;
                    c.V0 = c.V0 & 65527;
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = 32;
                }
                c.V0 = 32;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1713;
                c.RA = 2149038160;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
            L101_band28:
                c.V1 = mem.ReadU16(c.S1 + 130);
                c.V0 = mem.ReadU16(c.S1 + 26);
                c.V1 = c.V1 + 8;
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                if (c.V0 != 0) {
                    mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                } else {
                    mem.WriteU16(c.S1 + 130, (ushort)c.V1);
                    c.V0 = 256;
                    mem.WriteU16(c.S1 + 26, (ushort)c.V0);
                }
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 26);
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU16(c.S1 + 134, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.S0 = c.V0 + c.V1;
                // Byte +42 of the first record drops by 4 per call (adding 252 wraps the byte)
                // while it is 9 or more, then is copied to its eleven sibling bytes. From 128 it
                // reaches 8 after 30 calls and stays there.
                c.V0 = mem.ReadU8(c.S0 + 42);
                c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU8(c.S0 + 42);
                    c.V0 = c.V0 + 252;
                    mem.WriteU8(c.S0 + 42, (byte)c.V0);
                }
                c.V0 = mem.ReadU8(c.S0 + 42);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                // Counts +128 down from 32; at zero the state advances, and drawing follows either
                // way.
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0) {
                    goto L15;
                }
                goto L3;
            L206_band30:
                c.V0 = mem.ReadU16(c.S1 + 144);
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.S1 + 144, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    goto L15;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 144, (ushort)0);
                goto L5;
            L225_band33:
                c.V0 = mem.ReadU16(c.S1 + 144);
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S1 + 144, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = c.S1;
                    goto L15;
                }
                c.A0 = c.S1;
                c.V1 = mem.ReadU32(c.S1 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936;
                c.At = c.At + c.V0;
                c.S0 = mem.ReadU32(c.At + 28652);
                c.A1 = 524288;
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.A1 = c.A1 | 55;
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14348);
                c.A2 = 0;
                c.RA = 2149038604;
                Dispatcher.Call(c, m, c.V0);
            L3:
                c.V0 = mem.ReadU16(c.S1 + 44);
            L5:
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L15;
            L236_band37:
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 132);
                c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 134);
                    c.V0 = c.V0 - 2;
                    mem.WriteU16(c.S1 + 134, (ushort)c.V0);
                }
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 144);
                c.V1 = c.V0;
                c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = c.V1 - 8;
                    goto L18;
                }
                c.V0 = c.V1 - 8;
                mem.WriteU16(c.S1 + 144, (ushort)c.V0);
                goto L18;
            L18:
                c.V0 = mem.ReadU16(c.S1 + 148);
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.S1 + 148, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 193 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L15;
                }
                c.At = 2148073472;
                mem.WriteU32(c.At + 29728, 0);
            L12:
                c.A0 = c.S1;
                c.RA = 2149038740;
                Dispatcher.Call(c, m, 2149034828);
                goto L31;
            }
        L15:
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S0 + 42);
            c.A0 = mem.ReadU16(c.S1 + 6);
            // When the record's byte +42 is 9 or more, bit 8 of its +50 follows bit 0 of the word
            // at 2147745792 - 13928: set when odd, cleared when even. Below 9 the bit stays as the
            // states left it.
            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 50);
                    c.V0 = c.V0 | 8;
                    goto L19;
                }
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            L19:
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
            // First record: +8/+32 = A1 - h, +20/+44 = A1 + h - 1, +10/+22 = A0 - h and +34/+46 =
            // A0 + h - 1, with h = +130; A1 = 128 and h = 40 give 88 and 167.
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A1 + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A0 - c.V0;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            // Second record: its +10/+22 and +34/+46 pairs use +134 around A0; A0 - +134 is also
            // kept at SP+16 and A0 + +134 - 1 in S7 for the loop.
            c.V1 = mem.ReadU16(c.S1 + 134);
            c.S0 = mem.ReadU32(c.S0);
            c.V1 = c.A0 - c.V1;
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 134);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1;
            c.S7 = c.V0;
            mem.WriteU16(c.S0 + 46, (ushort)c.S7);
            mem.WriteU16(c.S0 + 34, (ushort)c.S7);
            // The main record's +20 decides the order: zero puts A1 - +132 in +8/+32 and A1 + +132
            // - 1 in +20/+44, while nonzero swaps them. S6 ends holding the +8 value and FP the
            // +20 value.
            c.V0 = mem.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                mem.WriteU16(c.SP + 16, (ushort)c.V1);
                goto L20;
            }
            mem.WriteU16(c.SP + 16, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 132);
            c.S6 = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.FP = c.V1;
            mem.WriteU16(c.S0 + 44, (ushort)c.FP);
            mem.WriteU16(c.S0 + 20, (ushort)c.FP);
            goto L21;
        L20:
            c.V0 = mem.ReadU16(c.S1 + 132);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S1 + 132);
            c.FP = c.V0;
            c.V1 = c.A1 + c.V1;
            c.V1 = c.V1 - 1;
            c.S6 = c.V1;
            mem.WriteU16(c.S0 + 32, (ushort)c.S6);
            mem.WriteU16(c.S0 + 8, (ushort)c.S6);
        L21:
            c.FP = c.FP + 1;
            c.S7 = c.S7 + 1;
            c.S0 = mem.ReadU32(c.S0);
            c.S2 = 0;
            // S4 = 954400768 | 36409. Taking HI of a product with S4, shifting it right by 1 and
            // subtracting the sign bit of the other factor gives that factor divided by 9, used
            // below both for W*k/9 and for indices mod 9.
            c.S4 = 954400768;
            c.S4 = c.S4 | 36409;
            // Nine passes, S2 = 0 to 8, each filling the next record in the chain. A nine-entry
            // word table at 2149056512 - 21896 supplies values; S5 points at entry S2, and entries
            // (S2+1), (S2+6) and (S2+7) mod 9 are read too.
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.S2 << 2;
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                c.S5 = c.V0 + c.T4;
                // SoTN_main.rsin gets the signed halfword in A0 and leaves its result in V0; that
                // result >> 5 is multiplied by +148 and divided by 256, rounding toward zero.
                c.A0 = (uint)(short)mem.ReadU16(c.S5);
                c.RA = 2149039164;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul;
                c.HI = (uint)(mul >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) {
                    c.S3 = c.S2 + 1;
                    goto L22;
                }
                c.S3 = c.S2 + 1;
                c.V0 = c.V0 + 255;
            L22:
                long mul_1 = (long)(int)c.S3 * (long)(int)c.S4;
                c.LO = (uint)mul_1;
                c.HI = (uint)(mul_1 >> 32);
                // +10 gets the SP+16 value plus r and +34 gets S7 + r - 1, where r is the scaled
                // value from entry S2.
                c.T4 = mem.ReadU16(c.SP + 16);
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V1 = c.T4 + c.V0;
                c.V0 = c.S7 + c.V0;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 34, (ushort)c.V0);
                // Index (S2+1) mod 9: for S3 = 9, HI >> 1 gives 1 and 9 - 9 = 0, so the last pass
                // wraps to entry 0. The entry's address is saved at SP+32 for a later read.
                c.V0 = (uint)((int)c.S3 >> 31);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.S3 - c.V0;
                c.V0 = c.V0 << 2;
                c.T4 = c.V0 + c.T4;
                mem.WriteU32(c.SP + 32, c.T4);
                c.A0 = (uint)(short)mem.ReadU16(c.T4);
                c.RA = 2149039284;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 148);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_2;
                c.HI = (uint)(mul_2 >> 32);
                c.A1 = c.LO;
                if ((int)c.A1 >= 0) {
                    c.V1 = c.FP << 16;
                    goto L23;
                }
                c.V1 = c.FP << 16;
                c.A1 = c.A1 + 255;
            L23:
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.S6 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // W = FP - S6 as signed 16-bit values. +8/+32 get S6 + W*S2/9 and +20/+44 get S6 +
                // W*S3/9, so the nine records split W into ninths; W = 80 and S2 = 2 give S6 + 17
                // and S6 + 26.
                c.V1 = c.V1 - c.V0;
                long mul_3 = (long)(int)c.V1 * (long)(int)c.S2;
                c.LO = (uint)mul_3;
                c.HI = (uint)(mul_3 >> 32);
                c.A2 = c.LO;
                long mul_4 = (long)(int)c.A2 * (long)(int)c.S4;
                c.LO = (uint)mul_4;
                c.HI = (uint)(mul_4 >> 32);
                c.A0 = c.HI;
                long mul_5 = (long)(int)c.V1 * (long)(int)c.S3;
                c.LO = (uint)mul_5;
                c.HI = (uint)(mul_5 >> 32);
                c.A3 = c.LO;
                long mul_6 = (long)(int)c.A3 * (long)(int)c.S4;
                c.LO = (uint)mul_6;
                c.HI = (uint)(mul_6 >> 32);
                // +22 gets the SP+16 value plus r2 and +46 gets S7 + r2 - 1, with r2 scaled from
                // entry (S2+1) mod 9.
                c.T4 = mem.ReadU16(c.SP + 16);
                c.A2 = (uint)((int)c.A2 >> 31);
                c.V1 = (uint)((int)c.A1 >> 8);
                c.V0 = c.T4 + c.V1;
                c.V1 = c.S7 + c.V1;
                c.V1 = c.V1 - 1;
                // A1 = S2 + 6, reduced mod 9 below, picks the entry whose value, scaled by +146,
                // is added to +8 and +20.
                c.A1 = c.S2 + 6;
                c.A0 = (uint)((int)c.A0 >> 1);
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = c.HI;
                c.A0 = c.A0 - c.A2;
                c.A0 = c.S6 + c.A0;
                long mul_7 = (long)(int)c.A1 * (long)(int)c.S4;
                c.LO = (uint)mul_7;
                c.HI = (uint)(mul_7 >> 32);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                mem.WriteU16(c.S0 + 46, (ushort)c.V1);
                mem.WriteU16(c.S0 + 32, (ushort)c.A0);
                mem.WriteU16(c.S0 + 8, (ushort)c.A0);
                c.A3 = (uint)((int)c.A3 >> 31);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = c.V0 - c.A3;
                c.V0 = c.S6 + c.V0;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 >> 31);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.A1 = c.A1 - c.V0;
                c.A1 = c.A1 << 2;
                c.A1 = c.A1 + c.T4;
                c.A0 = (uint)(short)mem.ReadU16(c.A1);
                c.RA = 2149039524;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_8 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_8;
                c.HI = (uint)(mul_8 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 >= 0) {
                    // Entry (S2+7) mod 9, scaled by +146, is added to +32 and +44 in the same way.
                    c.A0 = c.S2 + 7;
                    goto L24;
                }
                c.A0 = c.S2 + 7;
                c.V1 = c.V1 + 255;
            L24:
                long mul_9 = (long)(int)c.A0 * (long)(int)c.S4;
                c.LO = (uint)mul_9;
                c.HI = (uint)(mul_9 >> 32);
                c.V1 = (uint)((int)c.V1 >> 8);
                c.T4 = 2149056512;
                c.T4 = c.T4 - 21896;
                c.V0 = mem.ReadU16(c.S0 + 8);
                c.A1 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A1;
                mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 >> 31);
                mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V1 = c.HI;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.T4;
                c.A0 = (uint)(short)mem.ReadU16(c.A0);
                c.RA = 2149039640;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 146);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mul_10 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_10;
                c.HI = (uint)(mul_10 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 < 0) {
                    c.V1 = c.V1 + 255;
                }
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = mem.ReadU16(c.S0 + 32);
                c.A0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A0;
                mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                // Entry S2 again: the rsin result plus 4096, shifted right by 6, times +144 and
                // divided by 256, sets bytes 4-6 and 28-30.
                c.A0 = (uint)(short)mem.ReadU16(c.S5);
                c.RA = 2149039708;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul_11 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_11;
                c.HI = (uint)(mul_11 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 255;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 30, (byte)c.V0);
                mem.WriteU8(c.S0 + 29, (byte)c.V0);
                mem.WriteU8(c.S0 + 28, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                // The entry saved at SP+32, (S2+1) mod 9, gives bytes 16-18 and 40-42 the same
                // way.
                c.T4 = mem.ReadU32(c.SP + 32);
                c.A0 = (uint)(short)mem.ReadU16(c.T4);
                c.RA = 2149039788;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 144);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul_12 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_12;
                c.HI = (uint)(mul_12 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) {
                    c.S2 = c.S3;
                    goto L25;
                }
                c.S2 = c.S3;
                c.V0 = c.V0 + 255;
            L25:
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 42, (byte)c.V0);
                mem.WriteU8(c.S0 + 41, (byte)c.V0);
                mem.WriteU8(c.S0 + 40, (byte)c.V0);
                mem.WriteU8(c.S0 + 18, (byte)c.V0);
                mem.WriteU8(c.S0 + 17, (byte)c.V0);
                mem.WriteU8(c.S0 + 16, (byte)c.V0);
                // Entry S2 then advances by the signed +138, 64 from the first state, so the table
                // keeps changing across calls; S2 takes S3 and S0 the link to the next record.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 138);
                c.V1 = mem.ReadU32(c.S5);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S5, c.V0);
                c.V0 = (uint)((int)c.S2 < 9 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0);
        L31:
            c.RA = mem.ReadU32(c.SP + 76);
            c.FP = mem.ReadU32(c.SP + 72);
            c.S7 = mem.ReadU32(c.SP + 68);
            c.S6 = mem.ReadU32(c.SP + 64);
            c.S5 = mem.ReadU32(c.SP + 60);
            c.S4 = mem.ReadU32(c.SP + 56);
            c.S3 = mem.ReadU32(c.SP + 52);
            c.S2 = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 80;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Empty like the methods above: returns without reading or writing anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_008(CpuContext c, IMemory m) {
            return;
        }

        /// <summary>
        /// Returns at once without any effect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_008(CpuContext c, IMemory m) {
            return;
        }

    }
}
