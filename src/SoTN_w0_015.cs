/*
 * Per-frame update routines and helpers for a group of weapon entities, working on a CpuContext
 * register set and a PSMemory view. Entity records are addressed through A0. Most routines switch
 * on the state halfword at +44: they fill the record in state 0, then move it by the 32-bit
 * velocities at +8/+12 into the positions at +0/+4, and count +124 down until DestroyEntity clears
 * it. Helpers adjust the entity whose pointer is at 2147942400 − 15432, copy stats through a
 * lookup call, and use the shared word at 2149056512 − 22560 (G below) to pick palette and
 * sprite-bank slots.
 */
namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    /// <summary>
    /// All methods share one calling convention. Arguments arrive in A0–A3 and a result is left in
    /// V0. A routine that calls others first lowers SP by its frame size and stores RA and every S
    /// register it will change. It reloads them before adding the same amount back to SP, so each
    /// routine here returns with S0–S5, SP and RA as they were on entry. A, V and At registers may
    /// come back changed.
    /// </summary>
    public static class SoTN_w0_015
    {
        /// <summary>
        /// Clears one 188-byte entity record addressed by A0. If bit 23 (8388608) of the word at
        /// +52 is set, it first passes the word at +100 to the routine whose pointer is stored at
        /// 2147745792 − 14412. That call has to come before the clear, because the loop below
        /// zeroes both +100 and +52. In this file only func_ptr_8017000C sets bit 23, and it clears
        /// the bit again when it gets −1 for +100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_015(CpuContext c, IMemory m)
        {
            // Every routine casts the IMemory to PSMemory to use its sized reads and writes; the
            // cast throws InvalidCastException if a different implementation is passed in.
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16u, c.S0);
            // A0 is about to be reused for the +100 argument, so the entity pointer is parked in
            // S0, which was saved first, and copied back into A0 for the clear.
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU32(c.S0 + 52u);
            c.V1 = (uint)(8388608L);
            // Only bit 23 is tested; the other flag bits in the +52 word never trigger the release
            // call.
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u) {
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14412u);
                c.A0 = ps.ReadU32(c.S0 + 100u);
                // RA is overwritten for the callee, which is why the caller's RA was stored at
                // SP+20 before this point and is reloaded at the end.
                c.RA = 2149034012u;
                Dispatcher.Call(c, m, c.V0);
            }

            c.A0 = c.S0;
            c.A1 = (uint)(47L);
            c.V1 = 0u;
            // Each pass zeroes one 32-bit word and then tests V1 < 47 after incrementing, so
            // exactly 47 words are written, covering offsets 0 through 187. That range includes
            // every field this file uses; the highest is the halfword at +174. Like every loop in
            // this file, it calls Interrupts.Poll once per iteration.
            while (true){
                Interrupts.Poll(c, m);
                ps.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }

                c.A0 = c.A0 + 4u;
            }

            c.A0 = c.A0 + 4u;
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Copies one 384-halfword (768-byte) table chosen by A0 into a buffer slot, then uploads
        /// the buffer with LoadImage. The source pointer comes from a word table at 2149056512 −
        /// 22564 indexed by A0. The destination is the base 2147942400 − 4660 plus G × 768, so G =
        /// 0 fills the first 768 bytes and G = 1 the next 768. A null source pointer skips both the
        /// copy and the upload, leaving the buffer and the image untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = (uint)(2149056512L);
            c.V1 = ps.ReadU32(c.V1 - 22560u);
            // A0 becomes a byte offset into the table of 4-byte pointers; A0 = 3 reads the entry
            // 12 bytes past the table start.
            c.A0 <<= 2;
            ps.WriteU32(c.SP + 24u, c.RA);
            c.At = (uint)(2149056512L);
            c.At = c.At + c.A0;
            c.A1 = ps.ReadU32(c.At - 22564u);
            // G × 2 + G, shifted left 8, is G × 768, the size of one copied table. G = 1 gives 768
            // and G = 2 gives 1536.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 <<= 8;
            c.V1 = (uint)(2147942400L);
            c.V1 -= 4660;
            // Both branches add the slot offset, but only the non-null branch ever uses the
            // result.
            if (c.A1 == 0u) {
                c.V1 = c.V0 + c.V1;
            } else {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                // Copies halfword by halfword. The counter goes up after each store and the loop
                // stops once it reaches 384, so the last store lands at slot offset 766.
                while (true){
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.A1);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    ps.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }

                    c.V1 = c.V1 + 2u;
                }

                c.V1 = c.V1 + 2u;
                // Builds a four-halfword rectangle on the stack at SP+16: x = 0, y = 241, width
                // 256, height 3. In 16-bit units that is 768 entries, or 1536 bytes, which spans
                // both 768-byte slots. The whole buffer from its base is therefore uploaded
                // whatever G is.
                c.V0 = 256u;
                ps.WriteU16(c.SP + 20u, (ushort)c.V0);
                c.V0 = 3u;
                ps.WriteU16(c.SP + 22u, (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                // A1 is the buffer base, not the slot just written, matching the rectangle that
                // covers both slots.
                c.A1 = (uint)(2147942400L);
                c.A1 -= 4660;
                ps.WriteU16(c.SP + 16u, (ushort)0u);
                ps.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.RA = 2149034200u;
                Recompiled.SoTN_main.LoadImage(c, m);
            }

            c.RA = ps.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Stores A0 into one of two words of the structure whose pointer is read from 2147745792 −
        /// 14456. The word is at offset 64 when G is zero and at 72 otherwise. SetSpriteBank2 does
        /// the same at 68 and 76, so each bank has one word per G slot and the two banks sit 4
        /// bytes apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = (uint)(2147745792L);
            c.V1 = ps.ReadU32(c.V1 - 14456u);
            c.V0 = (uint)(2149056512L);
            c.V0 = ps.ReadU32(c.V0 - 22560u);
            // Any non-zero G selects the second word, so values above 1 act like 1 here, unlike in
            // LoadWeaponPalette, where G scales the offset.
            if (c.V0 == 0u) {
                c.V1 = c.V1 + 64u;
            } else {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }

            ps.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same as SetSpriteBank1 but at offsets 68 and 76. func_ptr_80170010 and func_ptr_80170014
        /// call it with A0 = 2149056512 − 23888.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = (uint)(2147745792L);
            c.V1 = ps.ReadU32(c.V1 - 14456u);
            c.V0 = (uint)(2149056512L);
            c.V0 = ps.ReadU32(c.V0 - 22560u);
            if (c.V0 == 0u) {
                c.V1 = c.V1 + 68u;
            } else {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }

            ps.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low 8 bits of A0 to the byte at +172 of the entity pointed to by the word at
        /// 2147942400 − 15432. It then zeroes the halfwords at +82 and +80 of that same entity;
        /// higher bits of A0 are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            ps.WriteU8(c.V0 + 172u, (byte)c.A0);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            ps.WriteU16(c.V0 + 82u, (ushort)0u);
            ps.WriteU16(c.V0 + 80u, (ushort)0u);
        }

        /// <summary>
        /// Moves the signed X velocity toward zero by A0 without letting it change sign. The
        /// velocity is the word at +8 of the entity pointed to from 2147942400 − 15432. A negative
        /// velocity has A0 added and a non-negative one has A0 subtracted; a result on the other
        /// side of zero is replaced by 0. Example with A0 = 8192: −12288 becomes −4096, and on the
        /// next call −4096 + 8192 = 4096 is positive, so 0 is stored. A velocity of 0 takes the
        /// subtract path and is clamped back to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 8u);
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    ps.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }

                // The crossing case writes the sum and then 0 to the same word, so only 0 remains.
                ps.WriteU32(c.V1 + 8u, c.V0);
                ps.WriteU32(c.V1 + 8u, 0u);
                return;
            }

            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                ps.WriteU32(c.V1 + 8u, c.V0);
                return;
            }

            ps.WriteU32(c.V1 + 8u, c.V0);
            ps.WriteU32(c.V1 + 8u, 0u);
        }

        /// <summary>
        /// Same rule as DecelerateX, applied to the Y velocity word at +12 of the same entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V0 = ps.ReadU32(c.V1 + 12u);
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    ps.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }

                ps.WriteU32(c.V1 + 12u, c.V0);
                ps.WriteU32(c.V1 + 12u, 0u);
                return;
            }

            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0) {
                ps.WriteU32(c.V1 + 12u, c.V0);
                return;
            }

            ps.WriteU32(c.V1 + 12u, c.V0);
            ps.WriteU32(c.V1 + 12u, 0u);
        }

        /// <summary>
        /// Stores A0 as the X velocity (+8) of the entity at the global pointer, negated when the
        /// halfword at +20 equals 1. Any other +20 value, 0 included, keeps the sign. Example: A0 =
        /// 98304 with +20 = 1 stores −98304. Other routines here also use a +20 halfword to choose
        /// which way offsets are applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.A1 = (uint)(2147942400L);
            c.A1 = ps.ReadU32(c.A1 - 15432u);
            c.V1 = ps.ReadU16(c.A1 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.A0 = (uint)(0u - c.A0);
            }

            ps.WriteU32(c.A1 + 8u, c.A0);
        }

        /// <summary>
        /// Clears the entity at 2147942400 + 16280 through DestroyEntity, under a mode passed in
        /// A0. Mode 0 clears it unconditionally. Mode 1 clears it only if the halfword at
        /// 2147942400 + 12136 is non-zero, and then resets that halfword to 0. Any other mode does
        /// nothing. Both callers in this file pass 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Both branches save RA; only mode 0 then makes the unconditional call.
            if (c.S0 != 0u) {
                ps.WriteU32(c.SP + 20u, c.RA);
            } else {
                ps.WriteU32(c.SP + 20u, c.RA);
                c.A0 = (uint)(2147942400L);
                c.A0 = c.A0 + 16280u;
                c.RA = 2149034556u;
                DestroyEntity_w0_015(c, m);
            }

            c.V0 = 1u;
            // S0 is reused for the flag address once the mode has been compared, so the mode test
            // has to come first. DestroyEntity restores S0, so the mode is still intact here after
            // the mode-0 call.
            if (c.S0 == c.V0) {
                c.S0 = (uint)(2147942400L);
                c.S0 = c.S0 + 12136u;
                c.V0 = ps.ReadU16(c.S0);
                if (c.V0 != 0u) {
                    c.A0 = (uint)(2147942400L);
                    c.A0 = c.A0 + 16280u;
                    c.RA = 2149034608u;
                    DestroyEntity_w0_015(c, m);
                    // The flag is cleared only after the destroy, so a second mode-1 call finds it
                    // zero and does nothing.
                    ps.WriteU16(c.S0, (ushort)0u);
                }
            }

            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Fills stat fields of the entity in A0 from a record looked up by the routine whose
        /// pointer is at 2147745792 − 14384, with A1 choosing how much is copied. The lookup gets G
        /// in A0, a result buffer at SP+16 in A1 and the entity's +174 halfword in A2. Modes 0 and
        /// 1 copy seven fields and then call the routine at 2147745792 − 14332 with the entity.
        /// Mode 2 copies only +64, and negative modes or modes above 2 copy nothing. In every mode,
        /// a +60 equal to 4 afterwards forces +64 to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The 88-byte frame holds the lookup buffer between SP+16 and SP+72, below the saved
            // S0, S1 and RA. The fields read back lie at buffer offsets 8 through 49.
            c.SP = c.SP - 88u;
            ps.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = (uint)(2149056512L);
            c.A0 = ps.ReadU32(c.A0 - 22560u);
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14384u);
            ps.WriteU32(c.SP + 76u, c.S1);
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 80u, c.RA);
            // A2 is sign-extended from 16 bits, so 65535 at +174 is passed as −1.
            c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 2149034684u;
            Dispatcher.Call(c, m, c.V0);
            // Signed comparisons route the mode. Below 0 and above 2 go straight to the tail
            // check, 0 and 1 take the full copy, and 2 takes the short copy at L_80170FB8.
            if ((int)c.S1 < 0) {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                goto L_80171048;
            }

            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                if (c.S1 != c.V0) {
                    goto L_80171048;
                }

                goto L_80170FB8;
            }

            // Buffer-to-entity mapping for the full copy, with buffer offsets relative to SP+16:
            // +8→+64, +12→+66, +40→+60, byte +26→byte +73, +38→+88, +42→+106, +48→+50.
            c.V0 = ps.ReadU16(c.SP + 24u);
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 28u);
            ps.WriteU16(c.S0 + 66u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 56u);
            ps.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.SP + 42u);
            ps.WriteU8(c.S0 + 73u, (byte)c.V0);
            c.V0 = ps.ReadU16(c.SP + 54u);
            ps.WriteU16(c.S0 + 88u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 58u);
            ps.WriteU16(c.S0 + 106u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 64u);
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // The follow-up call runs only after all seven fields are stored, so it sees the new
            // values; the mode-2 path never makes it.
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14332u);
            c.A0 = c.S0;
            c.RA = 2149034820u;
            Dispatcher.Call(c, m, c.V0);
            goto L_80171048;
L_80170FB8:
            c.V0 = ps.ReadU16(c.SP + 24u);
            ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
L_80171048:
            c.V1 = ps.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                ps.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }

            c.RA = ps.ReadU32(c.SP + 80u);
            c.S1 = ps.ReadU32(c.SP + 76u);
            c.S0 = ps.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Per-frame update for an attack entity in A0; T below means the low 7 bits of its byte at
        /// +49. State 0 sets up sprite fields, flags, speed, position and stats, makes calls
        /// through the pointer at 2147745792 − 14372, and moves to state 1. State 1 moves X and
        /// counts frames in +124 until the byte at +72 becomes non-zero, then switches to state 2.
        /// State 2 counts +124 down from 24 and destroys the entity at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 28u, c.RA);
            ps.WriteU32(c.SP + 24u, c.S2);
            ps.WriteU32(c.SP + 20u, c.S1);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            // State 1 is tested first. A value below 2 that is not 1 must be 0 and falls through
            // to set-up, 2 goes to L_80171110, and anything higher returns unchanged. +44 is read
            // unsigned, so it is never negative.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_80171510;
            }

            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_8017152C;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L_8017152C;
                }

                goto L_80171110;
            }

            // Calls the routine at the fixed address 2149034216 with A0 = 2149056512 − 24512
            // before any field of the entity is written.
            c.A0 = (uint)(2149056512L);
            c.A0 -= 24512;
            c.RA = 2149034984u;
            Dispatcher.Call(c, m, 2149034216u);
            c.V1 = (uint)(2149056512L);
            c.V1 = ps.ReadU32(c.V1 - 22560u);
            // +84 gets the low 16 bits of 4294934544, which is 32784. With G non-zero the code
            // below adds 2 (32786) and uses 296 instead of 272 for +22 and 102 instead of 100 for
            // +90.
            c.V0 = (uint)(4294934544L);
            ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 272u;
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 100u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S0 + 90u, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 296u;
                ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 84u);
                c.V1 = 102u;
                ps.WriteU16(c.S0 + 90u, (ushort)c.V1);
                c.V0 = c.V0 + 2u;
                ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
            }

            // +86 comes from a halfword table at 2149056512 − 22856 indexed by T. The index is
            // doubled for 2-byte entries, so T = 3 reads the entry 6 bytes in.
            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V0 = c.V0 & 127u;
            c.V0 <<= 1;
            c.At = (uint)(2149056512L);
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At - 22856u);
            ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13292u);
            c.A0 = (uint)(524288L);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13308u);
            // +52 is replaced outright with 134217728 (bit 27 only). Bit 23 is therefore clear,
            // and DestroyEntity makes no release call for this entity.
            c.V1 = (uint)(134217728L);
            ps.WriteU32(c.S0 + 52u, c.V1);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.RA = 2149035128u;
            // The routine at 2149034480 is called with A0 = 524288. For T = 3 it is called again
            // below with A0 = 327680 | 21845 = 349525, so that is the last value passed.
            Dispatcher.Call(c, m, 2149034480u);
            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V1 = 3u;
            c.V0 = c.V0 & 127u;
            if (c.V0 != c.V1) {
                c.A0 = (uint)(327680L);
            } else {
                c.A0 = (uint)(327680L);
                c.A0 = c.A0 | 21845u;
                c.RA = 2149035156u;
                Dispatcher.Call(c, m, 2149034480u);
            }

            // +6 = the halfword at 2147942400 + 13278 plus the one at + 13290, minus 3. When the
            // halfword at 2147942400 + 13316 is not 2, the same sum minus 9 replaces it. Example:
            // 100 + 20 gives 117, or 111 when that halfword is not 2.
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU16(c.V1 + 13278u);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13290u);
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0 - 3;
            ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU16(c.V1 + 13316u);
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = c.A0 - 9;
            } else {
                c.V0 = c.A0 - 9;
                ps.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }

            // +2 is the halfword at 2147942400 + 13274 minus the one at + 13288 when +20 is
            // non-zero, and their sum otherwise. The side therefore follows the +20 value copied a
            // few lines above from 2147942400 + 13292.
            c.V0 = ps.ReadU16(c.S0 + 20u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(2147942400L);
                c.V0 = ps.ReadU16(c.V0 + 13274u);
                c.V1 = (uint)(2147942400L);
                c.V1 = ps.ReadU16(c.V1 + 13288u);
                c.V0 = c.V0 - c.V1;
            } else {
                c.V0 = (uint)(2147942400L);
                c.V0 = ps.ReadU16(c.V0 + 13274u);
                c.V1 = (uint)(2147942400L);
                c.V1 = ps.ReadU16(c.V1 + 13288u);
                c.V0 = c.V0 + c.V1;
            }

            ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
            // SetWeaponProperties runs in mode 0 with the entity's existing +174 as lookup key.
            // DestroyEntityWeapon(1) then clears the entity at 2147942400 + 16280 only if its flag
            // halfword is set.
            c.A0 = c.S0;
            c.A1 = 0u;
            c.RA = 2149035292u;
            SetWeaponProperties_w0_015(c, m);
            c.A0 = 1u;
            c.RA = 2149035300u;
            DestroyEntityWeapon_w0_015(c, m);
            // Bytes +70 and +71 both become 4. T = 1 sets bit 2 of byte +25, and T = 3 also sets
            // it and overrides +22 with 33120. S2 holds 3 so T can be compared with it twice
            // without reloading the constant.
            c.V1 = ps.ReadU8(c.S0 + 49u);
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 70u, (byte)c.V0);
            ps.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 1u;
            c.V1 = c.V1 & 127u;
            if (c.V1 != c.V0) {
                c.S2 = 3u;
            } else {
                c.S2 = 3u;
                c.V0 = ps.ReadU8(c.S0 + 25u);
                c.V0 = c.V0 | 4u;
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            }

            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V0 = c.V0 & 127u;
            if (c.V0 != c.S2) {
                c.V1 = 33120u;
            } else {
                c.V1 = 33120u;
                c.V0 = ps.ReadU8(c.S0 + 25u);
                ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            }

            // T = 0 makes one call through the pointer at 2147745792 − 14372 with A0 = 1546; the
            // jump to L_80171368 skips the 1573 call. Other types call it with 1573, and T = 3
            // follows with 1633. S1 keeps the pointer's address so it can be reread after the
            // first call.
            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V0 = c.V0 & 127u;
            if (c.V0 != 0u) {
                c.A0 = 1546u;
            } else {
                c.A0 = 1546u;
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                goto L_80171368;
            }

            c.S1 = (uint)(2147745792L);
            c.S1 -= 14372;
            c.V0 = ps.ReadU32(c.S1);
            c.A0 = 1573u;
            c.RA = 2149035444u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V0 = c.V0 & 127u;
            if (c.V0 != c.S2) {
                c.V0 = 4u;
                goto L_8017148C;
            }

            c.V0 = 4u;
            c.V0 = ps.ReadU32(c.S1);
            c.A0 = 1633u;
L_80171368:
            c.RA = 2149035480u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 4u;
L_8017148C:
            c.At = (uint)(2147942400L);
            ps.WriteU16(c.At + 12052u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_8017152C;
L_80171510:
            c.V0 = ps.ReadU16(c.S0 + 30u);
            c.A0 = ps.ReadU32(c.S0 + 8u);
            c.V1 = ps.ReadU8(c.S0 + 49u);
            c.V0 = c.V0 + 256u;
            ps.WriteU16(c.S0 + 30u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = c.V1 & 127u;
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.S0, c.V0);
            c.V0 = 2u;
            // For T = 2 the routine at 2147745792 − 14348 is called only on frames where +124 is
            // even, with A1 = ((G + 1) << 12) | 58. G = 0 gives 4154 and G = 1 gives 8250. T = 3
            // makes the same call every frame with 80 in the low bits, so G = 0 gives 4176.
            if (c.V1 == c.V0) {
                c.V0 = ps.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.A2 = 0u;
                    c.A1 = (uint)(2149056512L);
                    c.A1 = ps.ReadU32(c.A1 - 22560u);
                    c.V0 = (uint)(2147745792L);
                    c.V0 = ps.ReadU32(c.V0 - 14348u);
                    c.A1 = c.A1 + 1u;
                    c.A1 <<= 12;
                    c.A1 = c.A1 | 58u;
                    c.RA = 2149035616u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }

            c.V0 = ps.ReadU8(c.S0 + 49u);
            c.V1 = 3u;
            c.V0 = c.V0 & 127u;
            if (c.V0 != c.V1) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A2 = 0u;
                c.A1 = (uint)(2149056512L);
                c.A1 = ps.ReadU32(c.A1 - 22560u);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14348u);
                c.A1 = c.A1 + 1u;
                c.A1 <<= 12;
                c.A1 = c.A1 | 80u;
                c.RA = 2149035672u;
                Dispatcher.Call(c, m, c.V0);
            }

            // +124 counts frames in state 1. When the byte at +72 is non-zero, the incremented
            // count is at once replaced by 24. +60 is cleared, bit 7 of +25 is set and the state
            // moves to 2. This routine never clears +72.
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V1 = ps.ReadU8(c.S0 + 72u);
            c.V0 = c.V0 + 1u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
                goto L_8017152C;
            }

            ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            c.V0 = 24u;
            ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 25u);
            ps.WriteU16(c.S0 + 60u, (ushort)0u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 128u;
            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
            goto L_8017152C;
L_80171110:
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149035768u;
                DestroyEntity_w0_015(c, m);
            }

L_8017152C:
            c.RA = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Per-frame update for an entity that copies its look from the entity pointed to by its
        /// +140. The first call (state 0) copies +84, +86, +20, +22 and +90, sets +36 to the
        /// other's +36 minus 2 and +52 to bit 27 only. It also sets a 10-frame count at +124, bytes
        /// +24 = 16, +25 = 8 and +108 = 128, and moves to state 1. Every call, the first included,
        /// lowers +108 by 8 while it is at least 48 and destroys the entity when +124 reaches 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            ps.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ps.ReadU16(c.A1 + 44u);
            if (c.V0 == 0u) {
                // +140 is reread before each copy rather than kept in a register; all copies come
                // from the same pointed-to entity.
                c.V0 = ps.ReadU32(c.A1 + 140u);
                c.V1 = ps.ReadU32(c.A1 + 140u);
                c.V0 = ps.ReadU16(c.V0 + 84u);
                ps.WriteU16(c.A1 + 84u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.V1 + 86u);
                c.V1 = ps.ReadU32(c.A1 + 140u);
                ps.WriteU16(c.A1 + 86u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.V1 + 20u);
                c.V1 = ps.ReadU32(c.A1 + 140u);
                ps.WriteU16(c.A1 + 20u, (ushort)c.V0);
                c.V1 = ps.ReadU16(c.V1 + 36u);
                c.V0 = (uint)(134217728L);
                ps.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = ps.ReadU32(c.A1 + 140u);
                c.V1 = c.V1 - 2;
                ps.WriteU16(c.A1 + 36u, (ushort)c.V1);
                c.A0 = ps.ReadU16(c.V0 + 22u);
                c.V1 = ps.ReadU16(c.A1 + 44u);
                c.V0 = ps.ReadU32(c.A1 + 140u);
                c.V1 = c.V1 + 1u;
                ps.WriteU16(c.A1 + 22u, (ushort)c.A0);
                c.A0 = ps.ReadU16(c.V0 + 90u);
                c.V0 = 10u;
                ps.WriteU16(c.A1 + 124u, (ushort)c.V0);
                c.V0 = 16u;
                ps.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 8u;
                ps.WriteU8(c.A1 + 25u, (byte)c.V0);
                c.V0 = 128u;
                ps.WriteU8(c.A1 + 108u, (byte)c.V0);
                ps.WriteU16(c.A1 + 44u, (ushort)c.V1);
                ps.WriteU16(c.A1 + 90u, (ushort)c.A0);
            }

            // The comparison is unsigned, and adding 248 to a byte is the same as subtracting 8.
            // Over the 10 calls +108 goes 120, 112, … 48. The entity is destroyed on the 10th
            // call, before the value could drop below 48.
            c.V0 = ps.ReadU8(c.A1 + 108u);
            c.V0 = (uint)(c.V0 < 48L ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU8(c.A1 + 108u);
                c.V0 = c.V0 + 248u;
                ps.WriteU8(c.A1 + 108u, (byte)c.V0);
            }

            c.V0 = ps.ReadU16(c.A1 + 124u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.A1 + 124u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 == 0u) {
                c.A0 = c.A1;
                c.RA = 2149036028u;
                DestroyEntity_w0_015(c, m);
            }

            c.RA = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Per-frame update for a rising entity. The first call sets +84 = 2, +76 to 2149056512 −
        /// 22848, +52 = 135266304 (bits 27 and 20) and a Y velocity of −65536 at +12. It also sets
        /// +36 from the halfword at 2147942400 + 13308 minus 4, jitters the position and advances
        /// +44. Every call adds +12 to the 32-bit Y position at +4, and destroys the entity once
        /// the signed halfword at +82 is negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = (uint)(2149056512L);
                c.V0 -= 22848;
                ps.WriteU32(c.S0 + 76u, c.V0);
                c.V1 = (uint)(2147942400L);
                c.V1 = ps.ReadU16(c.V1 + 13308u);
                c.V0 = (uint)(135266304L);
                ps.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = (uint)(4294901760L);
                ps.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = (uint)(2149056512L);
                // The word at 2149056512 − 16440 is a counter incremented once per set-up below.
                // Only while it is even is the routine at 2147745792 − 14348 called, with A0 still
                // the entity, A1 = 720900 and A2 = 0, so every other set-up makes that call.
                c.V0 = ps.ReadU32(c.V0 - 16440u);
                c.V1 = c.V1 - 4;
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    ps.WriteU16(c.S0 + 36u, (ushort)c.V1);
                } else {
                    ps.WriteU16(c.S0 + 36u, (ushort)c.V1);
                    c.A1 = (uint)(720896L);
                    c.A1 = c.A1 | 4u;
                    c.V0 = (uint)(2147745792L);
                    c.V0 = ps.ReadU32(c.V0 - 14348u);
                    c.A2 = 0u;
                    c.RA = 2149036168u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = c.V0;
                    // A non-zero result is used as a pointer, and its halfword at +38 is set to
                    // 239 when G is zero and to 255 otherwise. A zero result skips the write.
                    if (c.V1 != 0u) {
                        c.V0 = (uint)(2149056512L);
                        c.V0 = ps.ReadU32(c.V0 - 22560u);
                        if (c.V0 != 0u) {
                            c.V0 = 255u;
                        } else {
                            c.V0 = 255u;
                            c.V0 = 239u;
                        }

                        ps.WriteU16(c.V1 + 38u, (ushort)c.V0);
                    }
                }

                c.RA = 2149036216u;
                Recompiled.SoTN_main.rand(c, m);
                // Multiplying by 715784192 | 43691 (0x2AAAAAAB), shifting the high word right 1
                // and subtracting the sign word gives the quotient by 12. Subtracting 12 ×
                // quotient leaves rand() mod 12, so +6 moves by −6 to +5. Example: rand() = 100
                // gives quotient 8 and remainder 4, so +6 changes by −2.
                c.V1 = (uint)(715784192L);
                c.V1 = c.V1 | 43691u;
                long res_1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)res_1;
                c.HI = (uint)(res_1 >> 32);
                c.A1 = ps.ReadU16(c.S0 + 6u);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A1 = c.A1 - 6;
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 1);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 <<= 2;
                c.V0 = c.V0 - c.V1;
                c.A1 = c.A1 + c.V0;
                ps.WriteU16(c.S0 + 6u, (ushort)c.A1);
                c.RA = 2149036280u;
                Recompiled.SoTN_main.rand(c, m);
                // rand() & 7 is 0..7, so +2 moves by −3 to +4.
                c.V0 = c.V0 & 7u;
                c.V1 = ps.ReadU16(c.S0 + 2u);
                c.A0 = (uint)(2149056512L);
                c.A0 = ps.ReadU32(c.A0 - 16440u);
                c.V1 = c.V1 - 3;
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 + 1u;
                ps.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.At = (uint)(2149056512L);
                // The counter is incremented after the parity test above, so the next set-up sees
                // the other parity.
                ps.WriteU32(c.At - 16440u, c.A0);
                c.RA = 2149036328u;
                Recompiled.SoTN_main.rand(c, m);
                // An even rand() sets byte +24 to 112; an odd one leaves it as it was.
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    c.V0 = 112u;
                } else {
                    c.V0 = 112u;
                    ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                }

                c.V0 = ps.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }

            // +82 is read sign-extended, so any value with bit 15 set counts as negative. It ends
            // the entity only after that frame's move has been stored.
            c.V0 = ps.ReadU32(c.S0 + 4u);
            c.V1 = ps.ReadU32(c.S0 + 12u);
            c.A0 = (uint)(short)ps.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0) {
                ps.WriteU32(c.S0 + 4u, c.V0);
            } else {
                ps.WriteU32(c.S0 + 4u, c.V0);
                c.A0 = c.S0;
                c.RA = 2149036392u;
                DestroyEntity_w0_015(c, m);
            }

            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Per-frame state machine for a bouncing entity with an attached list of 52-byte records.
        /// State 0 sets sprite fields, stores a lookup result at +100, initialises that result's
        /// records, sets Y velocity −163840 and stats, and moves to state 1. State 1 applies
        /// gravity and probes points to the side, above and below through the routine at 2147745792
        /// − 14404; a lower hit switches to state 2. It also places each record relative to the
        /// entity. States 2 and 3 count +124 down to 0, then DestroyEntity runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 96u;
            ps.WriteU32(c.SP + 68u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 88u, c.RA);
            ps.WriteU32(c.SP + 84u, c.S5);
            ps.WriteU32(c.SP + 80u, c.S4);
            ps.WriteU32(c.SP + 76u, c.S3);
            ps.WriteU32(c.SP + 72u, c.S2);
            ps.WriteU32(c.SP + 64u, c.S0);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            // State 1 jumps to L_801719E8, 0 falls through to set-up, 2 goes to L_80171A1C and 3
            // to L_80172370; other values return unchanged.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto L_801719E8;
            }

            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_80172434;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L_80171A1C;
                }

                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L_80172434;
                }

                goto L_80172370;
            }

            c.A0 = (uint)(2149056512L);
            c.A0 -= 24512;
            c.RA = 2149036532u;
            Dispatcher.Call(c, m, 2149034216u);
            c.V1 = (uint)(2149056512L);
            c.V1 = ps.ReadU32(c.V1 - 22560u);
            c.V0 = (uint)(4294934544L);
            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 100u;
            ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = 272u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 296u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 84u);
                c.V1 = 102u;
                ps.WriteU16(c.S1 + 90u, (ushort)c.V1);
                c.V0 = c.V0 + 2u;
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            }

            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13292u);
            c.A0 = 1u;
            ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13308u);
            c.V1 = (uint)(142606336L);
            ps.WriteU32(c.S1 + 52u, c.V1);
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = (uint)(2147745792L);
            // The routine at 2147745792 − 14408 is called with A0 = 1 and A1 = 32, and its result,
            // sign-extended from 16 bits, is stored at +100 in both cases. A result of −1 also
            // clears bit 23 of +52 with the mask 4286513152 | 65535. That stops DestroyEntity from
            // passing it on and skips the record walk below.
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 32u;
            c.RA = 2149036656u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 != c.V1) {
                ps.WriteU32(c.S1 + 100u, c.V0);
            } else {
                ps.WriteU32(c.S1 + 100u, c.V0);
                c.V1 = (uint)(4286513152L);
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                ps.WriteU32(c.S1 + 52u, c.V0);
            }

            c.V0 = ps.ReadU32(c.S1 + 52u);
            c.V1 = (uint)(8388608L);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) {
                c.V1 = (uint)(4294770688L);
            } else {
                // The first record's address is +100 × 52 plus 2148007936 + 28652. 3v shifted left
                // 2 is 12v, plus v is 13v, shifted left 2 is 52v; +100 = 2 gives an offset of 104.
                // Each record begins with a link to the next, and a zero link ends the walk.
                c.V1 = (uint)(4294770688L);
                c.V0 = ps.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V0 = (uint)(2148007936L);
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0u) {
                    c.V1 = (uint)(4294770688L);
                } else {
                    c.V1 = (uint)(4294770688L);
                    c.S3 = 128u;
                    c.S2 = 1u;
                    c.V0 = 64u;
                    // Each record gets bytes +4 = 128, +5 = 64, +6 = 0 and +12 = +13 = 1, and
                    // random 0..15 at +20 and +44. It also gets +32 = 0, +50 = 10 and +38 = the
                    // entity's +36 minus 2. Later, +20 indexes two 16-entry tables and +44 acts as
                    // a start delay.
                    while (true){
                        Interrupts.Poll(c, m);
                        ps.WriteU8(c.S0 + 4u, (byte)c.S3);
                        ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 6u, (byte)0);
                        ps.WriteU8(c.S0 + 13u, (byte)c.S2);
                        ps.WriteU8(c.S0 + 12u, (byte)c.S2);
                        c.RA = 2149036800u;
                        Recompiled.SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 15u;
                        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 32u, (ushort)0u);
                        c.RA = 2149036816u;
                        Recompiled.SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 15u;
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        c.V1 = ps.ReadU16(c.S1 + 36u);
                        c.V0 = 10u;
                        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                        c.V1 = c.V1 - 2;
                        ps.WriteU16(c.S0 + 38u, (ushort)c.V1);
                        c.S0 = ps.ReadU32(c.S0);
                        if (c.S0 == 0u) {
                            break;
                        }

                        c.V0 = 64u;
                    }

                    c.V0 = 64u;
                    c.V1 = (uint)(4294770688L);
                }
            }

            // V1 already holds 4294770688; OR-ing 32768 gives −163840 as a signed word, the
            // initial Y velocity stored at +12. The routine at 2149034480 gets A0 = 65536 | 32768
            // = 98304, and +124 is set to 10.
            c.V1 = c.V1 | 32768u;
            c.A0 = (uint)(65536L);
            c.A0 = c.A0 | 32768u;
            c.V0 = 10u;
            ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
            ps.WriteU32(c.S1 + 12u, c.V1);
            c.RA = 2149036892u;
            Dispatcher.Call(c, m, 2149034480u);
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU16(c.V1 + 13278u);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU16(c.V0 + 13290u);
            // Y is computed as in EntityWeaponAttack but with −8, or −14 when the halfword at
            // 2147942400 + 13316 is not 2.
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0 - 8;
            ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V1 = (uint)(2147942400L);
            c.V1 = ps.ReadU16(c.V1 + 13316u);
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.S0 = 4u;
            } else {
                c.S0 = 4u;
                c.V0 = c.A0 - 14;
                ps.WriteU16(c.S1 + 6u, (ushort)c.V0);
            }

            // Stats are written directly instead of through SetWeaponProperties: +66 = 32, +60 =
            // 2, +64 = 1, byte +73 = 20, +88 = 4, +106 = 1 and +50 = 0. The same follow-up routine
            // at 2147745792 − 14332 is then called with the entity.
            c.V1 = 1u;
            c.V0 = 32u;
            ps.WriteU16(c.S1 + 66u, (ushort)c.V0);
            c.V0 = 2u;
            ps.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 20u;
            ps.WriteU16(c.S1 + 64u, (ushort)c.V1);
            ps.WriteU8(c.S1 + 73u, (byte)c.V0);
            ps.WriteU16(c.S1 + 88u, (ushort)c.S0);
            ps.WriteU16(c.S1 + 106u, (ushort)c.V1);
            ps.WriteU16(c.S1 + 50u, (ushort)0u);
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14332u);
            c.A0 = c.S1;
            c.RA = 2149037016u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1u;
            c.RA = 2149037024u;
            DestroyEntityWeapon_w0_015(c, m);
            c.V0 = 4u;
            ps.WriteU8(c.S1 + 70u, (byte)c.V0);
            ps.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            // Set-up ends with id 1548 through the pointer at 2147745792 − 14372. S0 (4) is
            // written to the halfword at 2147942400 + 12052, and the state becomes 1.
            c.A0 = 1548u;
            c.RA = 2149037056u;
            Dispatcher.Call(c, m, c.V0);
            c.At = (uint)(2147942400L);
            ps.WriteU16(c.At + 12052u, (ushort)c.S0);
            c.V0 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_80172434;
L_801719E8:
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                c.A1 = (uint)(393216L);
            } else {
                c.A1 = (uint)(393216L);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                c.A0 = 1699u;
                c.RA = 2149037128u;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = (uint)(393216L);
            }

            // A1 becomes 458751. Both positions move by their velocities and +86 is set to 13.
            // Gravity adds 8192 to the Y velocity only while it is at most 458751. Example: 450560
            // + 8192 = 458752, after which no more is added.
            c.A1 = c.A1 | 65535u;
            c.V1 = ps.ReadU32(c.S1);
            c.A0 = ps.ReadU32(c.S1 + 8u);
            c.V0 = 13u;
            ps.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = ps.ReadU32(c.S1 + 4u);
            c.V1 = c.V1 + c.A0;
            ps.WriteU32(c.S1, c.V1);
            c.V1 = ps.ReadU32(c.S1 + 12u);
            c.A0 = ps.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 + c.V1;
            c.A1 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
            if (c.A1 != 0u) {
                ps.WriteU32(c.S1 + 4u, c.V0);
            } else {
                ps.WriteU32(c.S1 + 4u, c.V0);
                c.V0 = c.A0 + 8192u;
                ps.WriteU32(c.S1 + 12u, c.V0);
            }

            // When the byte at +72 is set, it is cleared and the X velocity becomes 2vx / 3. The
            // high word of 2vx × (1431633920 | 21846), minus the sign, is that quotient. Example:
            // vx = 196608 gives 131072. The probes and record updates are skipped for that frame.
            c.V0 = ps.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) {
                c.V0 = (uint)(1431633920L);
            } else {
                c.V0 = (uint)(1431633920L);
                c.V1 = ps.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 | 21846u;
                c.V1 <<= 1;
                long res_2 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)res_2;
                c.HI = (uint)(res_2 >> 32);
                ps.WriteU8(c.S1 + 72u, (byte)0u);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                ps.WriteU32(c.S1 + 8u, c.V0);
                goto L_80172434;
            }

            // S0 is the side probe's X offset: +4 for a non-negative X velocity, −4 otherwise.
            c.V0 = ps.ReadU32(c.S1 + 8u);
            if ((int)c.V0 >= 0) {
                c.S0 = 4u;
            } else {
                c.S0 = 4u;
                c.S0 = 4294967292u;
            }

            // Side probe: A0 = sign-extended (x + S0), A1 = sign-extended y, A2 = result buffer at
            // SP+16, A3 = 0. Only bit 1 of the first result word is tested.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = ps.ReadU16(c.S1 + 2u);
            c.A1 = (uint)(short)ps.ReadU16(c.S1 + 6u);
            c.V0 = (uint)(2147745792L);
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A0 = c.S0 + c.A0;
            c.A0 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149037312u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                // S0 << 16 is negative only for −4, so moving left adds the halfword at SP+28 to x
                // and moving right adds the one at SP+20. vx then becomes −(vx / 2), rounded
                // toward zero by adding the sign bit before the arithmetic shift. Example: vx =
                // −196608 becomes 98304.
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.SP + 28u);
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = ps.ReadU16(c.S1 + 2u);
                    c.V1 = ps.ReadU16(c.SP + 20u);
                    c.V0 = c.V0 + c.V1;
                }

                ps.WriteU16(c.S1 + 2u, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S1 + 8u);
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V0 = (uint)(0u - c.V0);
                ps.WriteU32(c.S1 + 8u, c.V0);
            }

            // Upper probe at y − 4. On bit 0 of the result, the Y velocity becomes 65536, y
            // becomes y + 1 + the halfword at SP+48, and vx is halved toward zero.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            // S0 now holds the address of the probe pointer so the lower probe can reload it after
            // this call returns.
            c.S0 = (uint)(2147745792L);
            c.S0 -= 14404;
            c.A1 = ps.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU32(c.S0);
            c.A1 = c.A1 - 4;
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149037448u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A2 = c.SP + 16u;
            } else {
                c.A2 = c.SP + 16u;
                c.V1 = ps.ReadU16(c.S1 + 6u);
                c.A0 = ps.ReadU16(c.SP + 48u);
                c.V0 = (uint)(65536L);
                ps.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = ps.ReadU32(c.S1 + 8u);
                c.V1 = c.V1 + 1u;
                c.V1 = c.V1 + c.A0;
                ps.WriteU16(c.S1 + 6u, (ushort)c.V1);
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                ps.WriteU32(c.S1 + 8u, c.V0);
            }

            // Lower probe at y + 6, reusing the A2 = SP+16 set in both branches above. On bit 0 it
            // calls the routine at 2147745792 − 14348 twice, with A1 = ((G + 1) << 12) | 76 and
            // then ((G + 1) << 12) + 1048654, which for G = 0 is 1052750. It then calls the
            // routine at 2147745792 − 14400 with 3, sets vy to −393216 and +124 to 16, and moves
            // to state 2.
            c.A3 = 0u;
            c.A1 = ps.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2u);
            c.V0 = ps.ReadU32(c.S0);
            c.A1 = c.A1 + 6;
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149037548u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = c.S1;
                c.A1 = (uint)(2149056512L);
                c.A1 = ps.ReadU32(c.A1 - 22560u);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14348u);
                c.A1 = c.A1 + 1u;
                c.A1 <<= 12;
                c.A1 = c.A1 | 76u;
                c.RA = 2149037604u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = (uint)(1048576L);
                c.V1 = c.V1 | 78u;
                c.A0 = c.S1;
                c.A2 = 0u;
                c.A1 = (uint)(2149056512L);
                c.A1 = ps.ReadU32(c.A1 - 22560u);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14348u);
                c.A1 = c.A1 + 1u;
                c.A1 <<= 12;
                c.A1 = c.A1 + c.V1;
                c.RA = 2149037652u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14400u);
                c.A0 = 3u;
                c.RA = 2149037672u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)(4294574080L);
                ps.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 44u);
                c.V1 = 16u;
                ps.WriteU16(c.S1 + 124u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
                // After a lower hit, bit 3 of +50 is set in every record of the +100 list, but
                // only while bit 23 of +52 says the list exists.
                c.V0 = ps.ReadU32(c.S1 + 52u);
                c.V1 = (uint)(8388608L);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0u) {
                    c.V0 = (uint)(8388608L);
                    goto L_80172410;
                }

                c.V0 = (uint)(8388608L);
                c.V0 = ps.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V1 = c.V1 + c.V0;
                c.V1 <<= 2;
                c.V0 = (uint)(2148007936L);
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0u) {
                    c.V0 = (uint)(8388608L);
                    goto L_80172410;
                }

                c.V0 = (uint)(8388608L);
                while (true){
                    Interrupts.Poll(c, m);
                    c.V0 = ps.ReadU16(c.S0 + 50u);
                    c.V0 = c.V0 | 8u;
                    ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = ps.ReadU32(c.S0);
                    if (c.S0 == 0u) {
                        break;
                    }
                }
            }

            c.V0 = (uint)(8388608L);
L_80172410:
            c.V1 = ps.ReadU32(c.S1 + 52u);
            c.S2 = ps.ReadU16(c.S1 + 2u);
            c.S4 = ps.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 & c.V0;
            if (c.V1 == 0u) {
                goto L_80172434;
            }

            c.V0 = ps.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V1 = c.V1 + c.V0;
            c.V1 <<= 2;
            c.V0 = (uint)(2148007936L);
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) {
                c.S3 = (uint)(2290614272L);
                goto L_80172434;
            }

            // S3 = 2290614272 | 34953 (0x88888889) turns a product into a quotient by 15: high
            // word plus product, shifted right 3, minus the sign. S5 is the X table at 2149056512
            // − 22788. The Y table is 32 bytes further on, so each holds 16 halfwords, matching
            // the 0..15 range of a record's +20.
            c.S3 = (uint)(2290614272L);
            c.S5 = (uint)(2149056512L);
            c.S5 -= 22788;
            c.S3 = c.S3 | 34953u;
            while (true){
                Interrupts.Poll(c, m);
                // A record with a non-zero signed +44 only has that delay decremented this frame
                // and keeps its bit 3 in +50.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 44u);
                if (c.V0 != 0u) {
                    c.V1 = c.V0;
                    goto L_80172614;
                }

                c.V1 = c.V0;
                // X offset = xtable[record +20] × record +32 / 15 + 8. It is subtracted from the
                // entity x when the entity's +20 is non-zero and added otherwise. Example: table
                // value 30 and step 5 give 150 / 15 + 8 = 18.
                c.V0 = ps.ReadU16(c.S1 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 20u);
                    c.V0 <<= 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = (uint)(short)ps.ReadU16(c.V0);
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 32u);
                    long res_3 = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)res_3;
                    c.HI = (uint)(res_3 >> 32);
                    c.V1 = c.LO;
                    long res_4 = (long)(int)c.V1 * (long)(int)c.S3;
                    c.LO = (uint)res_4;
                    c.HI = (uint)(res_4 >> 32);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 + 8u;
                    c.V0 = c.S2 - c.V0;
                } else {
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 20u);
                    c.V0 <<= 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = (uint)(short)ps.ReadU16(c.V0);
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 32u);
                    long res_5 = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)res_5;
                    c.HI = (uint)(res_5 >> 32);
                    c.V1 = c.LO;
                    long res_6 = (long)(int)c.V1 * (long)(int)c.S3;
                    c.LO = (uint)res_6;
                    c.HI = (uint)(res_6 >> 32);
                    c.V0 = c.HI;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 + 8u;
                    c.V0 = c.S2 + c.V0;
                }

                ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
                // Y offset = ytable[record +20] × record +32 / 15, added to the entity y; at step
                // 15 the full table value is reached. +32 is then incremented, and on reaching 16
                // it resets to 0 with a new random +20, so the record starts over along another
                // table entry.
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 20u);
                c.V0 <<= 1;
                c.At = (uint)(2149056512L);
                c.At = c.At + c.V0;
                c.V1 = (uint)(short)ps.ReadU16(c.At - 22756u);
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 32u);
                long res_7 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)res_7;
                c.HI = (uint)(res_7 >> 32);
                c.A0 = c.LO;
                long res_8 = (long)(int)c.A0 * (long)(int)c.S3;
                c.LO = (uint)res_8;
                c.HI = (uint)(res_8 >> 32);
                c.V1 = ps.ReadU16(c.S0 + 32u);
                c.V1 = c.V1 + 1u;
                ps.WriteU16(c.S0 + 32u, (ushort)c.V1);
                c.V1 <<= 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V1 = (uint)((int)c.V1 < 16 ? 1 : 0);
                c.V0 = c.HI;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.A0 = (uint)((int)c.A0 >> 31);
                c.V0 = c.V0 - c.A0;
                c.V0 = c.S4 + c.V0;
                if (c.V1 != 0u) {
                    ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 32u, (ushort)0u);
                    c.RA = 2149038200u;
                    Recompiled.SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 15u;
                    ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }

                // Bit 3 of the record's +50 is cleared after each move, so the mark set on a lower
                // hit lasts only until that record next moves.
                c.V0 = ps.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 & 65527u;
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
                goto L_8017240C;
L_80172614:
                c.V0 = c.V1 - 1u;
                ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
L_8017240C:
                c.S0 = ps.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    break;
                }
            }

            goto L_80172434;
L_80171A1C:
            c.V0 = ps.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                ps.WriteU16(c.S1 + 60u, (ushort)0u);
            } else {
                ps.WriteU16(c.S1 + 60u, (ushort)0u);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                c.A0 = 1627u;
                c.RA = 2149038300u;
                Dispatcher.Call(c, m, c.V0);
            }

            c.V0 = ps.ReadU32(c.S1 + 4u);
            c.V1 = ps.ReadU32(c.S1 + 12u);
            c.A0 = ps.ReadU16(c.S1 + 124u);
            ps.WriteU16(c.S1 + 86u, (ushort)0u);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 - 1u;
            ps.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = c.A0 << 16;
            if (c.V0 == 0u) {
                ps.WriteU16(c.S1 + 124u, (ushort)c.A0);
                goto L_80172404;
            }

            ps.WriteU16(c.S1 + 124u, (ushort)c.A0);
            // On odd remaining counts, the routine at 2147745792 − 14348 is called with A1 = ((G +
            // 1) << 12) + ((+126 + 16) << 16) + 78, and +126 is then incremented. Example: G = 0
            // and +126 = 0 give 4096 + 1048576 + 78 = 1052750. Starting from 16, the odd counts
            // 15, 13, … 1 make eight calls before 0 destroys the entity.
            c.V0 = c.A0 & 1u;
            if (c.V0 == 0u) {
                c.A0 = c.S1;
                goto L_80172434;
            }

            c.A0 = c.S1;
            c.A2 = 0u;
            c.V0 = (uint)(2149056512L);
            c.V0 = ps.ReadU32(c.V0 - 22560u);
            c.A1 = (uint)(short)ps.ReadU16(c.S1 + 126u);
            c.V1 = (uint)(2147745792L);
            c.V1 = ps.ReadU32(c.V1 - 14348u);
            c.V0 = c.V0 + 1u;
            c.V0 <<= 12;
            c.A1 = c.A1 + 16u;
            c.A1 <<= 16;
            c.A1 = c.A1 + 78u;
            c.A1 = c.V0 + c.A1;
            c.RA = 2149038404u;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = ps.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 126u, (ushort)c.V0);
            goto L_80172434;
L_80172370:
            c.V0 = ps.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                ps.WriteU16(c.S1 + 60u, (ushort)0u);
            } else {
                ps.WriteU16(c.S1 + 60u, (ushort)0u);
                c.V0 = (uint)(2147745792L);
                c.V0 = ps.ReadU32(c.V0 - 14372u);
                c.A0 = 1627u;
                c.RA = 2149038464u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 124u);
                c.V0 = c.V0 & 7u;
                if (c.V0 != 0u) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.A2 = 0u;
                    c.A1 = (uint)(2149056512L);
                    c.A1 = ps.ReadU32(c.A1 - 22560u);
                    c.V0 = (uint)(2147745792L);
                    c.V0 = ps.ReadU32(c.V0 - 14348u);
                    c.A1 = c.A1 + 1u;
                    c.A1 <<= 12;
                    c.A1 = c.A1 | 104u;
                    c.RA = 2149038520u;
                    Dispatcher.Call(c, m, c.V0);
                }
            }

            c.V0 = ps.ReadU16(c.S1 + 124u);
            ps.WriteU16(c.S1 + 86u, (ushort)0u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u) {
                goto L_80172434;
            }

L_80172404:
            c.A0 = c.S1;
            c.RA = 2149038556u;
            DestroyEntity_w0_015(c, m);
L_80172434:
            c.RA = ps.ReadU32(c.SP + 88u);
            c.S5 = ps.ReadU32(c.SP + 84u);
            c.S4 = ps.ReadU32(c.SP + 80u);
            c.S3 = ps.ReadU32(c.SP + 76u);
            c.S2 = ps.ReadU32(c.SP + 72u);
            c.S1 = ps.ReadU32(c.SP + 68u);
            c.S0 = ps.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }

        /// <summary>
        /// Per-frame update for an entity tied to the one at its +140. Its variant is the high byte
        /// of the halfword at +48, kept in S0. Set-up destroys it at once if the parent's +38 is
        /// zero. Otherwise it sets sprite fields and calls SetSpriteBank2. Variants below 16 either
        /// scatter with Y velocity −65536 or launch at a random angle, depending on bit 14 of the
        /// word at 2147942400 + 12008. Variants 16 and up take +26/+28 from a table. Later calls
        /// move it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.V0 = ps.ReadU16(c.S1 + 48u);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            if (c.V1 != 0u) {
                // S0 is computed in both branches because the moving state also tests the variant.
                c.S0 = c.V0 >> 8;
                goto L_8017256C;
            }

            c.S0 = c.V0 >> 8;
            c.V0 = ps.ReadU32(c.S1 + 140u);
            c.V0 = ps.ReadU16(c.V0 + 38u);
            if (c.V0 == 0u) {
                c.RA = 2149038668u;
                DestroyEntity_w0_015(c, m);
                goto exit;
            }

            c.A0 = (uint)(2149056512L);
            c.A0 -= 23888;
            c.RA = 2149038692u;
            SetSpriteBank2_w0_015(c, m);
            c.V1 = (uint)(2149056512L);
            c.V1 = ps.ReadU32(c.V1 - 22560u);
            // +84 gets the low half of 4294934545, which is 32785. G non-zero adds 2 to +84 and 24
            // to +22 and uses 103 at +90.
            c.V0 = (uint)(4294934545L);
            ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = 273u;
            ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 101u;
            if (c.V1 == 0u) {
                ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = 103u;
                ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 84u);
                c.V1 = ps.ReadU16(c.S1 + 22u);
                c.V0 = c.V0 + 2u;
                c.V1 = c.V1 + 24u;
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                ps.WriteU16(c.S1 + 22u, (ushort)c.V1);
            }

            c.V0 = (uint)(2149056512L);
            c.V0 -= 22672;
            ps.WriteU32(c.S1 + 76u, c.V0);
            c.V0 = (uint)(135266304L);
            c.A0 = (uint)(2147942400L);
            c.A0 = c.A0 + 13308u;
            ps.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = ps.ReadU16(c.A0);
            c.V1 = 48u;
            ps.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V1 = c.S0;
            c.V0 = c.V0 - 2;
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            // Variants 0..15 go to L_80172300, which sets +36 to the global halfword + 2; the − 2
            // above stays only for variants 16 and up. Larger variants index the halfword table at
            // 2149056512 − 22644 by variant × 2, store the entry at both +26 and +28, and set no
            // velocity.
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 1;
                goto L_80172300;
            }

            c.V0 = c.V1 << 1;
            c.At = (uint)(2149056512L);
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At - 22644u);
            ps.WriteU16(c.S1 + 28u, (ushort)c.V0);
            ps.WriteU16(c.S1 + 26u, (ushort)c.V0);
            goto L_80172350;
L_80172300:
            c.V0 = ps.ReadU16(c.A0);
            c.V0 = c.V0 + 2u;
            ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = (uint)(2147942400L);
            c.V0 = ps.ReadU32(c.V0 + 12008u);
            c.V0 = c.V0 & 16384u;
            if (c.V0 == 0u) {
                // With bit 14 clear, the Y velocity is −65536. y then moves by −12..+11: rand()
                // mod 24 uses the same multiplier as mod 12 but shifts 2. x moves by −20..+19,
                // using rand() mod 40 via 1717960704 | 26215 and a shift of 4.
                c.V0 = (uint)(4294901760L);
            } else {
                c.V0 = (uint)(4294901760L);
                c.RA = 2149038900u;
                Recompiled.SoTN_main.rand(c, m);
                // With bit 14 set, rand() mod 1535 uses 2865168384 | 8497: quotient q = (high word
                // + value) >> 10 minus the sign, and 1535q is built as (q × 3 << 9) − q. Adding
                // 256 gives an angle of 256..1790, about 22° to 157° on the 4096-per-turn scale of
                // rcos and rsin.
                c.V1 = (uint)(2865168384L);
                c.V1 = c.V1 | 8497u;
                c.S0 = c.V0;
                long res_1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)res_1;
                c.HI = (uint)(res_1 >> 32);
                c.V0 = (uint)((int)c.S0 >> 31);
                c.V1 = c.HI;
                c.V1 = c.V1 + c.S0;
                c.V1 = (uint)((int)c.V1 >> 10);
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 <<= 9;
                c.V0 = c.V0 - c.V1;
                c.S0 = c.S0 - c.V0;
                c.S0 = c.S0 + 256u;
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149038976u;
                // The rcos and rsin results are scaled by 64 (shift 6) into the +8 velocity and
                // the negated +12 velocity.
                Recompiled.SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 <<= 6;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149038992u;
                Recompiled.SoTN_main.rsin(c, m);
                c.V0 <<= 6;
                c.V1 = ps.ReadU32(c.S1 + 8u);
                c.V0 = (uint)(0u - c.V0);
                ps.WriteU32(c.S1 + 12u, c.V0);
                // The entity takes one step at this velocity at once, in the set-up frame.
                c.V0 = ps.ReadU32(c.S1);
                c.A0 = ps.ReadU32(c.S1 + 8u);
                c.A1 = ps.ReadU32(c.S1 + 12u);
                // +156 and +160 receive −vx / 16 and −vy / 16, rounded toward zero by adding 15 to
                // a negative value before the shift. For variant 0 the moving state adds them each
                // frame. Example: vx = 16384 gives −1024, and vx is 0 after 16 frames.
                c.A2 = (uint)(0u - c.V1);
                c.V1 = ps.ReadU32(c.S1 + 4u);
                c.V0 = c.V0 + c.A0;
                ps.WriteU32(c.S1, c.V0);
                c.V1 = c.V1 + c.A1;
                if ((int)c.A2 >= 0) {
                    ps.WriteU32(c.S1 + 4u, c.V1);
                } else {
                    ps.WriteU32(c.S1 + 4u, c.V1);
                    c.A2 = c.A2 + 15u;
                }

                c.V1 = ps.ReadU32(c.S1 + 12u);
                c.V0 = (uint)((int)c.A2 >> 4);
                ps.WriteU32(c.S1 + 156u, c.V0);
                c.V0 = (uint)(0u - c.V1);
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 15u;
                }

                c.V0 = (uint)((int)c.V0 >> 4);
                ps.WriteU32(c.S1 + 160u, c.V0);
                goto L_80172350;
            }

            ps.WriteU32(c.S1 + 12u, c.V0);
            c.RA = 2149039100u;
            Recompiled.SoTN_main.rand(c, m);
            c.V1 = (uint)(715784192L);
            c.V1 = c.V1 | 43691u;
            long res_2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)res_2;
            c.HI = (uint)(res_2 >> 32);
            c.A1 = ps.ReadU16(c.S1 + 6u);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.A1 - 12;
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 2);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 <<= 3;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            ps.WriteU16(c.S1 + 6u, (ushort)c.A1);
            c.RA = 2149039164u;
            Recompiled.SoTN_main.rand(c, m);
            c.V1 = (uint)(1717960704L);
            c.V1 = c.V1 | 26215u;
            long res_3 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)res_3;
            c.HI = (uint)(res_3 >> 32);
            c.A1 = ps.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A1 = c.A1 - 20;
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 4);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V1 <<= 3;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            ps.WriteU16(c.S1 + 2u, (ushort)c.A1);
L_80172350:
            c.V0 = ps.ReadU32(c.S1 + 140u);
            c.A0 = c.S1;
            c.V0 = ps.ReadU16(c.V0 + 174u);
            c.A1 = 0u;
            ps.WriteU16(c.S1 + 174u, (ushort)c.V0);
            c.RA = 2149039248u;
            SetWeaponProperties_w0_015(c, m);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = ps.ReadU32(c.S1 + 140u);
            c.V1 = c.V1 + 1u;
            c.A0 = ps.ReadU16(c.V0 + 58u);
            c.V0 = 12u;
            ps.WriteU8(c.S1 + 70u, (byte)c.V0);
            ps.WriteU8(c.S1 + 71u, (byte)c.V0);
            ps.WriteU16(c.S1 + 44u, (ushort)c.V1);
            ps.WriteU16(c.S1 + 58u, (ushort)c.A0);
            goto exit;
L_8017256C:
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 82u);
            if ((int)c.V0 < 0) {
                c.A0 = c.S1;
                c.RA = 2149039312u;
                DestroyEntity_w0_015(c, m);
                goto exit;
            }

            c.V0 = ps.ReadU32(c.S1 + 4u);
            c.A0 = ps.ReadU32(c.S1 + 12u);
            c.V1 = ps.ReadU32(c.S1);
            c.A1 = ps.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            ps.WriteU32(c.S1 + 4u, c.V0);
            if (c.S0 != 0u) {
                ps.WriteU32(c.S1 + 0u, c.V1);
                goto exit;
            }

            ps.WriteU32(c.S1 + 0u, c.V1);
            c.V0 = ps.ReadU32(c.S1 + 8u);
            c.A0 = ps.ReadU32(c.S1 + 156u);
            c.V1 = ps.ReadU32(c.S1 + 12u);
            c.A1 = ps.ReadU32(c.S1 + 160u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            ps.WriteU32(c.S1 + 8u, c.V0);
            ps.WriteU32(c.S1 + 12u, c.V1);
exit:
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Per-frame update for an entity aimed roughly opposite its parent at +140. Set-up matches
        /// func_ptr_80170010 through +36: same self-destroy on a zero parent +38, same
        /// SetSpriteBank2 call, same sprite values. It then picks an angle from the parent's
        /// velocity, sets velocities and per-frame changes of −velocity / 13, copies parent stats
        /// and advances the state. Later calls destroy it on a negative +82 or move it and apply
        /// the changes every frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_015(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.V0 = ps.ReadU16(c.S1 + 44u);
            if (c.V0 == 0u) {
                c.V0 = ps.ReadU32(c.S1 + 140u);
                c.V0 = ps.ReadU16(c.V0 + 38u);
                if (c.V0 == 0u) {
                    c.RA = 2149039480u;
                    DestroyEntity_w0_015(c, m);
                    goto L_8017283C;
                }

                c.A0 = (uint)(2149056512L);
                c.A0 -= 23888;
                c.RA = 2149039504u;
                SetSpriteBank2_w0_015(c, m);
                c.V1 = (uint)(2149056512L);
                c.V1 = ps.ReadU32(c.V1 - 22560u);
                c.V0 = (uint)(4294934545L);
                ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 273u;
                ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 101u;
                if (c.V1 == 0u) {
                    ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                    c.V0 = 103u;
                    ps.WriteU16(c.S1 + 90u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 84u);
                    c.V1 = ps.ReadU16(c.S1 + 22u);
                    c.V0 = c.V0 + 2u;
                    c.V1 = c.V1 + 24u;
                    ps.WriteU16(c.S1 + 84u, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 22u, (ushort)c.V1);
                }

                c.V0 = (uint)(2149056512L);
                c.V0 -= 22672;
                ps.WriteU32(c.S1 + 76u, c.V0);
                c.V0 = (uint)(135266304L);
                ps.WriteU32(c.S1 + 52u, c.V0);
                c.V1 = (uint)(2147942400L);
                c.V1 = ps.ReadU16(c.V1 + 13308u);
                c.V0 = 48u;
                ps.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = ps.ReadU32(c.S1 + 140u);
                c.V1 = c.V1 - 2;
                ps.WriteU16(c.S1 + 36u, (ushort)c.V1);
                // ratan2 receives −(parent vy) and parent vx, the same sign convention used when
                // vy is built as −(rsin << 6), so the angle matches the parent's direction of
                // travel.
                c.A0 = ps.ReadU32(c.V0 + 12u);
                c.A1 = ps.ReadU32(c.V0 + 8u);
                c.A0 = (uint)(0u - c.A0);
                c.RA = 2149039636u;
                Recompiled.SoTN_main.ratan2(c, m);
                c.S0 = c.V0;
                c.RA = 2149039644u;
                Recompiled.SoTN_main.rand(c, m);
                // Angle = that direction + 1280 + rand() mod 1536; the remainder uses the mod-12
                // multiplier with a shift of 8 and 1536q = (q × 3) << 9. The added 1280..2815 is
                // centred on 2047.5, about half of the 4096-unit turn, so the entity heads
                // opposite the parent within about ±67°.
                c.V1 = (uint)(715784192L);
                c.V1 = c.V1 | 43691u;
                long res_1 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)res_1;
                c.HI = (uint)(res_1 >> 32);
                c.S0 = c.S0 + 1280;
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 8);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 <<= 9;
                c.V0 = c.V0 - c.V1;
                c.S0 = c.S0 + c.V0;
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149039712u;
                Recompiled.SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 <<= 6;
                ps.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149039728u;
                Recompiled.SoTN_main.rsin(c, m);
                // 1321467904 | 60495 (0x4EC4EC4F), with the high word shifted right 2, divides by
                // 13. So +156 = −vx / 13 and +160 = −vy / 13, rounded toward zero. Example: vx =
                // 106496 gives +156 = −8192.
                c.A0 = (uint)(1321467904L);
                c.A1 = ps.ReadU32(c.S1 + 8u);
                c.A0 = c.A0 | 60495u;
                c.A1 = (uint)(0u - c.A1);
                long res_2 = (long)(int)c.A1 * (long)(int)c.A0;
                c.LO = (uint)res_2;
                c.HI = (uint)(res_2 >> 32);
                c.V0 <<= 6;
                c.V0 = (uint)(0u - c.V0);
                ps.WriteU32(c.S1 + 12u, c.V0);
                c.V1 = ps.ReadU32(c.S1 + 12u);
                c.V0 = c.HI;
                c.V1 = (uint)(0u - c.V1);
                long res_3 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)res_3;
                c.HI = (uint)(res_3 >> 32);
                c.A1 = (uint)((int)c.A1 >> 31);
                c.A0 = c.S1;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.A1;
                c.A1 = ps.ReadU32(c.S1 + 140u);
                c.V1 = (uint)((int)c.V1 >> 31);
                ps.WriteU32(c.S1 + 156u, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.V1;
                ps.WriteU32(c.S1 + 160u, c.V0);
                // +174 is copied from the parent before SetWeaponProperties(0) reads it as the
                // lookup key.
                c.V0 = ps.ReadU16(c.A1 + 174u);
                c.A1 = 0u;
                ps.WriteU16(c.S1 + 174u, (ushort)c.V0);
                c.RA = 2149039840u;
                SetWeaponProperties_w0_015(c, m);
                c.V1 = ps.ReadU16(c.S1 + 44u);
                c.V0 = ps.ReadU32(c.S1 + 140u);
                c.V1 = c.V1 + 1u;
                c.A0 = ps.ReadU16(c.V0 + 58u);
                c.V0 = 12u;
                ps.WriteU8(c.S1 + 70u, (byte)c.V0);
                ps.WriteU8(c.S1 + 71u, (byte)c.V0);
                ps.WriteU16(c.S1 + 44u, (ushort)c.V1);
                ps.WriteU16(c.S1 + 58u, (ushort)c.A0);
            } else {
                // Unlike func_ptr_80170010, the per-frame velocity changes are applied on every
                // move, after the position update that uses the old velocities.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 82u);
                if ((int)c.V0 < 0) {
                    c.A0 = c.S1;
                    c.RA = 2149039904u;
                    DestroyEntity_w0_015(c, m);
                    goto L_8017283C;
                }

                c.V0 = ps.ReadU32(c.S1 + 4u);
                c.A0 = ps.ReadU32(c.S1 + 12u);
                c.V1 = ps.ReadU32(c.S1);
                c.A1 = ps.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 + c.A0;
                ps.WriteU32(c.S1 + 4u, c.V0);
                c.V0 = ps.ReadU32(c.S1 + 8u);
                c.A0 = ps.ReadU32(c.S1 + 156u);
                c.V1 = c.V1 + c.A1;
                ps.WriteU32(c.S1 + 0u, c.V1);
                c.V1 = ps.ReadU32(c.S1 + 12u);
                c.A1 = ps.ReadU32(c.S1 + 160u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 + c.A1;
                ps.WriteU32(c.S1 + 8u, c.V0);
                ps.WriteU32(c.S1 + 12u, c.V1);
            }

L_8017283C:
            c.RA = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Returns 15 in V0 and touches no memory or other register.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_015(CpuContext c, IMemory m)
        {
            c.V0 = 15u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_015(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_015(CpuContext c, IMemory m)
        {
        }
    }
}
