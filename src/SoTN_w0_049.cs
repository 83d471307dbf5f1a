/*
 * Updates entity records and shared globals in emulated memory m through the register set in c:
 * arguments arrive in A0–A2, results leave in V0, and each method that calls others saves the S
 * registers and RA it uses in a frame carved below SP and restores them before returning. Entity
 * records are reached through A0 and addressed by byte offsets, with +44 acting as a per-entity
 * step counter that the effect routines advance. EntityWeaponAttack and the func_ptr effect
 * routines run one step per call: most gate on a global state byte and a halfword flag, set up at
 * step 0, animate afterwards, and pass the entity to the fixed routine at 2149036364 when their
 * conditions end. Stats and callbacks come from function pointers in a table near 2147745792,
 * while helpers such as DecelerateX, SetSpeedX and SetSpriteBank1 write single fields of shared
 * records.
 */
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static class SoTN_w0_049
    {
        /// <summary>
        /// Clears the entity record whose address arrives in A0. If bit 23 (8388608) of the flags
        /// word at +52 is set, it first calls the function pointer stored at 2147745792 - 14412
        /// with the word at +100 as argument, then zeroes 47 consecutive words from the record
        /// start. The call has to come first because the zeroing wipes both +52 and +100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast throws InvalidCastException for any IMemory that is not a PSMemory; every
            // method in this class relies on the same cast for its sized reads and writes.
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves a 24-byte frame with S0 at SP+16 and RA at SP+20; both are reloaded at the
            // end so the caller sees them unchanged.
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the record address across the indirect call, which may overwrite A0.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            // Only bit 23 matters: a flags word of 8388609 triggers the call, a value of 1 does
            // not.
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 &= c.V1;
            if (c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14412);
                // The callback's argument is read before anything is cleared, so it sees the
                // record's own +100 word.
                c.A0 = a.ReadU32(c.S0 + 100);
                c.RA = 2149036420;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // V1 counts written words against the limit 47 in A1; each pass stores, increments,
            // then exits once V1 reaches 47, so exactly 47 words (188 bytes, offsets 0 through
            // 184) are cleared and Interrupts.Poll runs before each store.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                a.WriteU32(c.A0, 0);
                c.V1 += 1;
                c.V0 = (uint)(((int)c.V1 < (int)c.A1) ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 += 4;
            }
            c.A0 += 4;
            // RA and S0 are reloaded from their SP-relative slots before SP is raised, since the
            // slots are addressed through the current SP.
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Copies a block of 384 halfwords chosen by A0 into one of several 768-byte slots of a
        /// buffer and uploads the buffer through LoadImage. The source pointer comes from a word
        /// table at 2149056512 - 20156 indexed by A0 × 4; a null entry skips both the copy and the
        /// upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 32;
            // V1 gets the word at 2149056512 - 20152, the same word the sprite-bank and attack
            // routines test; here it selects the destination slot.
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 20152);
            // Scales the index to a word offset: index 3 reads the table word at 2149056512 -
            // 20156 + 12.
            c.A0 <<= 2;
            a.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512;
            c.At += c.A0;
            c.A1 = a.ReadU32(c.At - 20156);
            // Slot offset = V1 × 3 × 256 = V1 × 768 bytes, matching the 384 halfwords the loop
            // copies; e.g. V1 = 1 gives the destination (2147942400 - 4660) + 768.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 8;
            c.V1 = 2147942400;
            c.V1 -= 4660;
            // A zero table entry means nothing to load: the method returns without copying or
            // uploading.
            if (c.A1 == 0) {
                c.V1 = c.V0 + c.V1;
            }
            else {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0;
                // A0 counts copied halfwords and the exit test follows each write, so entries 0
                // through 383 are moved and A1 advances 768 bytes; Interrupts.Poll runs once per
                // entry.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU16(c.A1);
                    c.A1 += 2;
                    c.A0 += 1;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (uint)(((int)c.A0 < 384) ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 += 2;
                }
                c.V1 += 2;
                // Builds four halfwords at SP+16..SP+22 in the order x = 0, y = 241, width = 256,
                // height = 3 and passes their address to LoadImage with the buffer base in A1.
                c.V0 = 256;
                a.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = 3;
                a.WriteU16(c.SP + 22, (ushort)c.V0);
                c.V0 = 241;
                c.A0 = c.SP + 16;
                // A1 is the buffer base, not the slot just filled: 256 × 3 = 768 16-bit entries =
                // 1536 bytes, so the upload covers the two 768-byte slots starting at the base.
                c.A1 = 2147942400;
                c.A1 -= 4660;
                a.WriteU16(c.SP + 16, 0);
                a.WriteU16(c.SP + 18, (ushort)c.V0);
                c.RA = 2149036608;
                Recompiled.SoTN_main.LoadImage(c, m);
            }
            // Only RA was saved (at SP+24); the 32-byte frame also holds the rectangle, which has
            // to stay in place until LoadImage returns.
            c.RA = a.ReadU32(c.SP + 24);
            c.SP += 32;
        }

        /// <summary>
        /// Stores A0 into one of two word slots of the record whose address is kept at 2147745792 -
        /// 14456: offset +64 when the word at 2149056512 - 20152 is zero, +72 otherwise. No frame
        /// is built because nothing is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 20152);
            // Any nonzero value, not only 1, selects the slot 8 bytes higher.
            if (c.V0 == 0) {
                c.V1 += 64;
            }
            else {
                c.V1 += 64;
                c.V1 += 8;
            }
            a.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same selection as SetSpriteBank1 one word higher: +68 when the word at 2149056512 -
        /// 20152 is zero, +76 otherwise, so the two methods fill adjacent words for either setting
        /// of that word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 20152);
            if (c.V0 == 0) {
                c.V1 += 68;
            }
            else {
                c.V1 += 68;
                c.V1 += 8;
            }
            a.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +172 of the record addressed by the word at 2147942400 -
        /// 15432 and zeroes that record's halfwords at +82 and +80; e.g. A0 = 261 stores 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            a.WriteU8(c.V0 + 172, (byte)c.A0);
            // The pointer is loaded again from memory before the halfword stores, so those stores
            // go to whatever record the word names at that point.
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 - 15432);
            a.WriteU16(c.V0 + 82, 0);
            a.WriteU16(c.V0 + 80, 0);
        }

        /// <summary>
        /// Moves the signed velocity word at +8 of the record addressed by the word at 2147942400 -
        /// 15432 toward zero by A0 without crossing it. Negative values get A0 added, zero or
        /// positive values get A0 subtracted, and a result past zero is replaced by 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 8);
            // Negative branch: -20480 with A0 = 12288 becomes -8192, while -4096 with A0 = 12288
            // would become 8192 and is clamped.
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    a.WriteU32(c.V1 + 8, c.V0);
                    return;
                }
                // The overshooting value is stored and then overwritten with 0, so only the clamp
                // survives.
                a.WriteU32(c.V1 + 8, c.V0);
                a.WriteU32(c.V1 + 8, 0);
                return;
            }
            // Zero velocity takes this branch; with a positive A0 it goes negative and is clamped
            // back to 0.
            c.V0 -= c.A0;
            if ((int)c.V0 >= 0) {
                a.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            a.WriteU32(c.V1 + 8, c.V0);
            a.WriteU32(c.V1 + 8, 0);
        }

        /// <summary>
        /// Same clamp-toward-zero step as DecelerateX applied to the word at +12 of the same
        /// record; e.g. 4096 with A0 = 1024 leaves 3072, and 512 with A0 = 1024 ends at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 12);
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0) {
                    a.WriteU32(c.V1 + 12, c.V0);
                    return;
                }
                a.WriteU32(c.V1 + 12, c.V0);
                a.WriteU32(c.V1 + 12, 0);
                return;
            }
            c.V0 -= c.A0;
            if ((int)c.V0 >= 0) {
                a.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            a.WriteU32(c.V1 + 12, c.V0);
            a.WriteU32(c.V1 + 12, 0);
        }

        /// <summary>
        /// Sets the word at +8 of the record addressed by 2147942400 - 15432 to A0, negated when
        /// that record's halfword at +20 equals 1; e.g. A0 = 98304 is stored as -98304 when +20 is
        /// 1 and unchanged for 0 or any other value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.A1 = 2147942400;
            c.A1 = a.ReadU32(c.A1 - 15432);
            // The halfword is read unsigned, so only the exact value 1 flips the sign.
            c.V1 = a.ReadU16(c.A1 + 20);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.A0 = 0 - c.A0;
            }
            a.WriteU32(c.A1 + 8, c.A0);
        }

        /// <summary>
        /// A0 chooses an action: 0 calls the routine at 2149036364 with the address 2147942400 +
        /// 16280; 1 calls it with the same address only while the halfword at 2147942400 + 12136 is
        /// nonzero and then clears that halfword; any other value does nothing. Because the
        /// halfword is cleared, repeated calls with 1 do the work once until something sets it
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            // S0 holds the mode across the call so the later test for 1 still sees the argument; a
            // mode of 0 never reaches the second block.
            c.S0 = c.A0;
            if (c.S0 != 0) {
                a.WriteU32(c.SP + 20, c.RA);
            }
            else {
                a.WriteU32(c.SP + 20, c.RA);
                c.A0 = 2147942400;
                c.A0 += 16280;
                c.RA = 2149036964;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            }
            c.V0 = 1;
            if (c.S0 == c.V0) {
                // S0 is reused for the flag's address so the clear after the call writes the same
                // halfword that was tested.
                c.S0 = 2147942400;
                c.S0 += 12136;
                c.V0 = a.ReadU16(c.S0);
                if (c.V0 != 0) {
                    c.A0 = 2147942400;
                    c.A0 += 16280;
                    c.RA = 2149037016;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
                    a.WriteU16(c.S0, 0);
                }
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Fills the entity in A0 with stats obtained from the function pointer at 2147745792 -
        /// 14384, called with the word at 2149056512 - 20152, a 56-byte buffer at SP+16 and the
        /// signed halfword at entity +174. A1 selects how much of the buffer is copied; afterwards,
        /// an entity whose halfword +60 equals 4 gets 255 in +64 for every kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 88;
            a.WriteU32(c.SP + 72, c.S0);
            // S0 keeps the entity and S1 the kind across the call, which may overwrite A0 and A1.
            c.S0 = c.A0;
            c.A0 = 2149056512;
            c.A0 = a.ReadU32(c.A0 - 20152);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14384);
            a.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 80, c.RA);
            c.A2 = (uint)(short)a.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 2149037092;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Kinds below 0 or above 2 copy nothing and go straight to the +60 check; kind 2
            // copies only +64; kinds 0 and 1 copy seven fields and then run a second callback.
            if ((int)c.S1 < 0) {
                goto lbl_L1;
            }
            c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                if (c.S1 != c.V0) {
                    goto lbl_L1;
                }
                goto lbl_L0;
            }
            // Buffer-to-entity mapping for kinds 0 and 1: SP+24 to +64, SP+28 to +66, SP+56 to
            // +60, byte SP+42 to +73, SP+54 to +88, SP+58 to +106, SP+64 to +50 — the same seven
            // fields func_ptr_80170004 copies from the entity at +140.
            c.V0 = a.ReadU16(c.SP + 24);
            a.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 28);
            a.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 56);
            a.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = a.ReadU8(c.SP + 42);
            a.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = a.ReadU16(c.SP + 54);
            a.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 58);
            a.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 64);
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            // After the copy the function pointer at 2147745792 - 14332 is called with the entity
            // in A0.
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 2149037228;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto lbl_L1;
            lbl_L0:
            c.V0 = a.ReadU16(c.SP + 24);
            a.WriteU16(c.S0 + 64, (ushort)c.V0);
            lbl_L1:
            c.V1 = a.ReadU16(c.S0 + 60);
            c.V0 = 4;
            if (c.V1 != c.V0) {
                c.V0 = 255;
            }
            else {
                c.V0 = 255;
                a.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            // Restores RA, S1 and S0 from SP+80, +76 and +72 and releases the 88-byte frame that
            // also held the buffer.
            c.RA = a.ReadU32(c.SP + 80);
            c.S1 = a.ReadU32(c.SP + 76);
            c.S0 = a.ReadU32(c.SP + 72);
            c.SP += 88;
        }

        /// <summary>
        /// One update of the attack entity in A0. It picks a 16-byte table entry from bits 8–14 of
        /// the halfword at +48 and keeps the entity only while the state byte at 2147942400 + 13444
        /// lies in [entry +12, entry +12 + 6], the flag at 2147942400 + 12134 is nonzero and a
        /// final callback returns a non-negative value; any failed test passes the entity to the
        /// routine at 2149036364 and returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 13272);
            c.SP -= 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // The words at 2147942400 + 13272 and + 13276 go to +0 and +4, and the halfword at +
            // 13292 to +20, on every call before any test, so an entity destroyed on this call
            // still receives them first.
            a.WriteU32(c.S1, c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU32(c.V0 + 13276);
            a.WriteU32(c.S1 + 4, c.V0);
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13292);
            // Masking with 32767 drops bit 15 and the shift keeps bits 8–14, giving 0..127; e.g. a
            // halfword of 33280 (bit 15 plus 512) yields 2.
            c.V0 &= 32767;
            c.V0 >>= 8;
            c.S0 = c.V0;
            a.WriteU16(c.S1 + 20, (ushort)c.V1);
            // Table entries are 16 bytes starting at 2149056512 - 20484, so index 2 reads the
            // entry at offset 32; S3 keeps the index for the later kind tests.
            c.V1 = c.S0 << 4;
            c.V0 = 2149056512;
            c.V0 -= 20484;
            c.S2 = c.V1 + c.V0;
            c.A0 = 2147942400;
            // With entry +12 = 65 the entity survives for states 65 through 71 and is destroyed at
            // 64 or 72.
            c.A0 = a.ReadU8(c.A0 + 13444);
            c.V1 = a.ReadU8(c.S2 + 12);
            c.V0 = (uint)((c.A0 < c.V1) ? 1 : 0);
            if (c.V0 != 0) {
                c.S3 = c.S0;
            }
            else {
                c.S3 = c.S0;
                c.V0 = c.V1 + 7;
                c.V0 = (uint)(((int)c.A0 < (int)c.V0) ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 12134);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S1 + 44);
                        // Step 0 (+44 == 0) runs one-time setup: a call to the routine at
                        // 2149036624 with 2149056512 - 24512, initial +84, +22 and +90, +52 =
                        // 393216, +24 = 48, +36 = the halfword at 2147942400 + 13308 minus 2,
                        // kind-dependent callbacks, stat copying through the routine at
                        // 2149037040, and an advance of +44.
                        if (c.V0 == 0) {
                            c.A0 = 2149056512;
                            c.A0 -= 24512;
                            c.RA = 2149037488;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036624);
                            c.V1 = 2149056512;
                            c.V1 = a.ReadU32(c.V1 - 20152);
                            // Only the low 16 bits are stored: 4294934544 becomes 32784 in +84.
                            c.V0 = 4294934544;
                            a.WriteU16(c.S1 + 84, (ushort)c.V0);
                            c.V0 = 272;
                            a.WriteU16(c.S1 + 22, (ushort)c.V0);
                            c.V0 = 100;
                            // When the word at 2149056512 - 20152 is nonzero, +84 and +90 rise by
                            // 2 and +22 by 24; e.g. 32784, 100 and 272 become 32786, 102 and 296.
                            if (c.V1 == 0) {
                                a.WriteU16(c.S1 + 90, (ushort)c.V0);
                            }
                            else {
                                a.WriteU16(c.S1 + 90, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 84);
                                c.V1 = a.ReadU16(c.S1 + 90);
                                c.V0 += 2;
                                a.WriteU16(c.S1 + 84, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S1 + 22);
                                c.V1 += 2;
                                a.WriteU16(c.S1 + 90, (ushort)c.V1);
                                c.V0 += 24;
                                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                            }
                            // The entry's halfword +8 is added to +22 after that adjustment, so
                            // entry +8 = 5 with a zero word gives +22 = 277.
                            c.V1 = a.ReadU16(c.S1 + 22);
                            c.A0 = a.ReadU16(c.S2 + 8);
                            c.V0 = 393216;
                            a.WriteU32(c.S1 + 52, c.V0);
                            c.V1 += c.A0;
                            a.WriteU16(c.S1 + 22, (ushort)c.V1);
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU16(c.V0 + 13308);
                            c.V1 = 48;
                            a.WriteU8(c.S1 + 24, (byte)c.V1);
                            c.V0 -= 2;
                            a.WriteU16(c.S1 + 36, (ushort)c.V0);
                            c.V0 = 1;
                            // Kind 1 gets one callback through the pointer at 2147745792 - 14348
                            // with A1 = ((word at 2149056512 - 20152) + 1) << 12 | 91: 4187 for a
                            // word of 0, 8283 for 1.
                            if (c.S0 != c.V0) {
                                c.V0 = 3;
                            }
                            else {
                                c.V0 = 3;
                                c.A0 = c.S1;
                                c.A2 = 0;
                                c.A1 = 2149056512;
                                c.A1 = a.ReadU32(c.A1 - 20152);
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14348);
                                c.A1 += 1;
                                c.A1 <<= 12;
                                c.A1 |= 91;
                                c.RA = 2149037660;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = 3;
                            }
                            // Kind 3 gets two callbacks through the same pointer, with | 95 and
                            // with + 65600 (65536 | 64); a word of 0 gives 4191 and 69696.
                            if (c.S0 != c.V0) {
                                c.A0 = c.S1;
                            }
                            else {
                                c.A0 = c.S1;
                                c.A2 = 0;
                                c.S0 = 2147745792;
                                c.S0 -= 14348;
                                c.A1 = 2149056512;
                                c.A1 = a.ReadU32(c.A1 - 20152);
                                c.V0 = a.ReadU32(c.S0);
                                c.A1 += 1;
                                c.A1 <<= 12;
                                c.A1 |= 95;
                                c.RA = 2149037712;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V1 = 65536;
                                c.V1 |= 64;
                                c.A0 = c.S1;
                                c.A2 = 0;
                                c.A1 = 2149056512;
                                c.A1 = a.ReadU32(c.A1 - 20152);
                                c.V0 = a.ReadU32(c.S0);
                                c.A1 += 1;
                                c.A1 <<= 12;
                                c.A1 += c.V1;
                                c.RA = 2149037756;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.A0 = c.S1;
                            }
                            // The routine at 2149037040 receives the entity and 0 in the same
                            // registers SetWeaponProperties reads as entity and kind.
                            c.A1 = 0;
                            c.RA = 2149037768;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149037040);
                            c.V0 = a.ReadU16(c.S1 + 44);
                            // Clearing the shared word at 2149056512 - 14132 lets the trigger test
                            // at lbl_L0 fire on the first qualifying call after setup.
                            c.At = 2149056512;
                            a.WriteU32(c.At - 14132, 0);
                            c.V0 += 1;
                            a.WriteU16(c.S1 + 44, (ushort)c.V0);
                        }
                        // Byte +172 gets the state's position inside the window, 0..6; e.g. state
                        // 68 with entry +12 = 65 stores 3.
                        c.V0 = 2147942400;
                        c.V0 = a.ReadU8(c.V0 + 13444);
                        c.V1 = a.ReadU8(c.S2 + 12);
                        c.V0 -= c.V1;
                        a.WriteU8(c.S1 + 172, (byte)c.V0);
                        c.V1 = 2147942400;
                        // When the signed halfword at 2147942400 + 13354 is 1 and the halfword at
                        // + 13352 equals the entry's byte +13, the pointer at 2147745792 - 14372
                        // is called with the entry's halfword +10.
                        c.V1 = (uint)(short)a.ReadU16(c.V1 + 13354);
                        c.V0 = 1;
                        if (c.V1 == c.V0) {
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU16(c.V1 + 13352);
                            c.V0 = a.ReadU8(c.S2 + 13);
                            if (c.V1 == c.V0) {
                                c.A0 = a.ReadU16(c.S2 + 10);
                                c.V0 = 2147745792;
                                c.V0 = a.ReadU32(c.V0 - 14372);
                                c.RA = 2149037880;
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // The pointer at 2147745792 - 14316 gets the entry's words +4 and +0; a
                        // negative V0 destroys the entity, zero or more continues to the trigger
                        // logic.
                        c.A0 = a.ReadU32(c.S2 + 4);
                        c.A1 = a.ReadU32(c.S2 + 0);
                        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 14316);
                        c.RA = 2149037908;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        if ((int)c.V0 >= 0) {
                            goto lbl_L0;
                        }
                    }
                }
            }
            // Reached by every failed test above; after the destroy call the frame is unwound
            // without touching the entity further.
            c.A0 = c.S1;
            c.RA = 2149037924;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            goto lbl_L2;
            lbl_L0:
            c.V0 = 2149056512;
            c.V0 = a.ReadU32(c.V0 - 14132);
            if (c.V0 != 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                c.A0 = 2147942400;
                c.A0 = a.ReadU16(c.A0 + 13352);
                // Kinds 1 and 3 both reach the | 93 callback followed by the pointer at 2147745792
                // - 14372 with 1627; kind 2 jumps to lbl_L1 with V0 = 2 and gets A1 = (word + 1)
                // << 12 plus 65629 (69725 for a word of 0) and the same 1627 call; other kinds get
                // nothing.
                if (c.A0 != c.V0) {
                    c.V1 = c.S3;
                }
                else {
                    c.V1 = c.S3;
                    if (c.V1 == c.A0) {
                        c.A2 = 0;
                    }
                    else {
                        c.A2 = 0;
                        c.V0 = 3;
                        if (c.V1 != c.V0) {
                            c.V0 = 2;
                            goto lbl_L1;
                        }
                        c.V0 = 2;
                    }
                    c.A0 = c.S1;
                    c.A1 = 2149056512;
                    c.A1 = a.ReadU32(c.A1 - 20152);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14348);
                    c.A1 += 1;
                    c.A1 <<= 12;
                    c.A1 |= 93;
                    c.RA = 2149038028;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1627;
                    c.RA = 2149038048;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // After the kind 1 or 3 calls, V1 = S3 is compared with 2 again, which fails,
                    // so those kinds never also take the kind 2 call.
                    c.V1 = c.S3;
                    c.V0 = 2;
                    lbl_L1:
                    if (c.V1 != c.V0) {
                        c.V1 = 65536;
                    }
                    else {
                        c.V1 = 65536;
                        c.V1 |= 93;
                        c.A0 = c.S1;
                        c.A2 = 0;
                        c.A1 = 2149056512;
                        c.A1 = a.ReadU32(c.A1 - 20152);
                        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 14348);
                        c.A1 += 1;
                        c.A1 <<= 12;
                        c.A1 += c.V1;
                        c.RA = 2149038108;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = 2147745792;
                        c.V0 = a.ReadU32(c.V0 - 14372);
                        c.A0 = 1627;
                        c.RA = 2149038128;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    }
                }
            }
            // Every surviving update ends here: the current halfword at 2147942400 + 13352 is
            // saved for the next trigger test, the byte at + 13297 goes to +25, and the halfwords
            // at + 13300 and + 13306 go to +28 and +34.
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13352);
            c.V1 = 2147942400;
            c.V1 = a.ReadU8(c.V1 + 13297);
            c.At = 2149056512;
            a.WriteU32(c.At - 14132, c.V0);
            a.WriteU8(c.S1 + 25, (byte)c.V1);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13300);
            a.WriteU16(c.S1 + 28, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13306);
            a.WriteU16(c.S1 + 34, (ushort)c.V0);
            lbl_L2:
            c.RA = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 40;
        }

        /// <summary>
        /// Offsets the entity in A0 from the base halfwords at 2147942400 + 13274 and + 13278 using
        /// an 8-byte entry at 2149056512 - 20420 chosen by state byte - 65, and writes two derived
        /// halfwords to the address in A1. Entry +0 and +2 offset the entity's +2 and +6; entry +4
        /// and +6 are scaled into the outputs, by 3/4 when A2 is nonzero and by 2/3 when A2 is
        /// zero, both rounded toward zero. Its only caller in this class, func_ptr_8017000C,
        /// reaches it with the state already in 65..71, so the index is 0..6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_15B000_8017B88C_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24;
            c.T1 = c.A0;
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13444);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13292);
            // A nonzero halfword at 2147942400 + 13292 subtracts entry +0 from the base and
            // negates the first output; zero adds it and keeps the sign.
            if (c.V1 == 0) {
                c.T0 = c.V0 - 65;
            }
            else {
                c.T0 = c.V0 - 65;
                c.A3 = c.T0 << 3;
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13274);
                c.At = 2149056512;
                c.At += c.A3;
                c.V1 = a.ReadU16(c.At - 20420);
                c.V0 -= c.V1;
                a.WriteU16(c.T1 + 2, (ushort)c.V0);
                c.V0 = 2149056512;
                c.V0 -= 20420;
                if (c.A2 != 0) {
                    c.V0 += c.A3;
                    // 3/4 scaling: 3v, plus 3 when negative, arithmetic shift by 2; v = 10 gives
                    // 30 >> 2 = 7 and v = -10 gives (-30 + 3) >> 2 = -7.
                    c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    if ((int)c.V0 < 0) {
                        c.V0 += 3;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = 0 - c.V0;
                    goto lbl_L0;
                }
                // 2/3 scaling: 2v times 1431655766 (1431633920 | 21846), high word minus the sign
                // bit, divides 2v by 3 toward zero; v = 10 gives 20 / 3 = 6 and v = -10 gives -6.
                c.A0 = 1431633920;
                c.V0 += c.A3;
                c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
                c.A0 |= 21846;
                c.V1 = c.V1 << 1;
                long t428 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)t428;
                c.HI = (uint)(t428 >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 -= c.V1;
                // Negated afterwards, so with the nonzero halfword the first output for v = 10 is
                // -6.
                c.V0 = 0 - c.V0;
                goto lbl_L0;
            }
            c.A3 = c.T0 << 3;
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13274);
            c.At = 2149056512;
            c.At += c.A3;
            c.V1 = a.ReadU16(c.At - 20420);
            c.V0 += c.V1;
            a.WriteU16(c.T1 + 2, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 -= 20420;
            if (c.A2 == 0) {
                c.A0 = 1431633920;
            }
            else {
                c.A0 = 1431633920;
                c.V0 += c.A3;
                c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                if ((int)c.V0 < 0) {
                    c.V0 += 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                goto lbl_L0;
            }
            c.V0 += c.A3;
            c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
            c.A0 |= 21846;
            c.V1 = c.V1 << 1;
            long t445 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)t445;
            c.HI = (uint)(t445 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 -= c.V1;
            lbl_L0:
            a.WriteU16(c.A1, (ushort)c.V0);
            c.A3 = c.T0 << 3;
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13278);
            c.At = 2149056512;
            c.At += c.A3;
            c.V1 = a.ReadU16(c.At - 20418);
            c.V0 += c.V1;
            a.WriteU16(c.T1 + 6, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 -= 20418;
            if (c.A2 == 0) {
                c.A0 = 1431633920;
            }
            else {
                c.A0 = 1431633920;
                c.V0 += c.A3;
                c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                if ((int)c.V0 < 0) {
                    c.V0 += 3;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                goto lbl_L1;
            }
            c.V0 += c.A3;
            c.V1 = (uint)(short)a.ReadU16(c.V0 + 4);
            c.A0 |= 21846;
            c.V1 = c.V1 << 1;
            long t452 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)t452;
            c.HI = (uint)(t452 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 -= c.V1;
            lbl_L1:
            a.WriteU16(c.A1 + 2, (ushort)c.V0);
            // The 24-byte frame is only reserved and released; no registers are saved because
            // nothing is called.
            c.SP += 24;
        }

        /// <summary>
        /// Moves the entity in A0 along a shrinking arc around an anchor beside the base halfwords,
        /// turning its +30 halfword toward its travel. Outside state 65..71 or with the flag at
        /// 2147942400 + 12134 clear it is destroyed; step 0 sets it up from the entity at +140,
        /// step 1 shrinks the radius and turns the angle until a 40-count timer falls below 17, and
        /// later steps only reposition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13444);
            c.SP -= 64;
            a.WriteU32(c.SP + 32, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 56, c.RA);
            a.WriteU32(c.SP + 52, c.S7);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 36, c.S3);
            a.WriteU32(c.SP + 28, c.S1);
            // Subtracting 65 and comparing unsigned accepts exactly 65..71: state 64 wraps to
            // 4294967295 and fails, 72 gives 7 and fails.
            c.V0 -= 65;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 24, c.S0);
            }
            else {
                a.WriteU32(c.SP + 24, c.S0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 12134);
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 13292);
                    c.A2 = a.ReadU8(c.S2 + 48);
                    // The anchor's first coordinate is the halfword at 2147942400 + 13274 plus 12
                    // when the halfword at + 13292 is 0 and minus 12 otherwise (4294967284 is
                    // -12); the second is the halfword at + 13278 minus 26, or minus 31 when bit 1
                    // of the byte at + 13297 is set.
                    if (c.V0 == 0) {
                        c.A0 = 12;
                    }
                    else {
                        c.A0 = 12;
                        c.A0 = 4294967284;
                    }
                    c.A1 = 2147942400;
                    c.A1 = a.ReadU16(c.A1 + 13278);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 13274);
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU8(c.V0 + 13297);
                    c.S6 = c.A1 - 26;
                    c.V1 = c.A0 + c.V1;
                    c.V0 &= 2;
                    if (c.V0 == 0) {
                        c.S7 = c.V1;
                    }
                    else {
                        c.S7 = c.V1;
                        c.S6 = c.A1 - 31;
                    }
                    // Step 0 runs setup, step 1 the shrink logic at lbl_L0, and any higher step
                    // goes straight to repositioning at lbl_L1.
                    c.V1 = a.ReadU16(c.S2 + 44);
                    if (c.V1 == 0) {
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 1;
                        if (c.V1 != c.V0) {
                            goto lbl_L1;
                        }
                        goto lbl_L0;
                    }
                    c.V0 = 9;
                    a.WriteU16(c.S2 + 84, (ushort)c.V0);
                    c.V0 = 2149056512;
                    c.V0 -= 20364;
                    a.WriteU32(c.S2 + 76, c.V0);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 13308);
                    c.V0 = 1;
                    a.WriteU16(c.S2 + 20, (ushort)c.V0);
                    c.V0 = 1441792;
                    a.WriteU32(c.S2 + 52, c.V0);
                    c.V0 = 4;
                    a.WriteU8(c.S2 + 25, (byte)c.V0);
                    // Angle +128 starts at byte +48 × 512 and +30 at that minus 1024; byte 3 gives
                    // 1536 and 512.
                    c.V0 = c.A2 << 9;
                    a.WriteU16(c.S2 + 128, (ushort)c.V0);
                    c.V0 -= 1024;
                    a.WriteU16(c.S2 + 30, (ushort)c.V0);
                    // Seven fields are copied from the entity whose address is at +140, re-read
                    // before each copy — the same fields SetWeaponProperties copies from its
                    // buffer — and then the pointer at 2147745792 - 14332 is called with this
                    // entity.
                    c.V0 = a.ReadU32(c.S2 + 140);
                    c.V1 += 2;
                    a.WriteU16(c.S2 + 36, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.V0 + 64);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU16(c.S2 + 64, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 66);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU16(c.S2 + 66, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 60);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU16(c.S2 + 60, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.V1 + 73);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU8(c.S2 + 73, (byte)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 88);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU16(c.S2 + 88, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 106);
                    c.V1 = a.ReadU32(c.S2 + 140);
                    a.WriteU16(c.S2 + 106, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 50);
                    // S5 = 0 makes the first positioning skip the ratan2 update of +30.
                    c.S5 = 0;
                    a.WriteU16(c.S2 + 50, (ushort)c.V0);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14332);
                    c.A0 = c.S2;
                    c.RA = 2149039036;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 6;
                    // Setup ends with radius +126 = 64, timer +124 = 40 and +16/+18 cleared,
                    // advances +44 and positions the entity on this same call.
                    a.WriteU8(c.S2 + 70, (byte)c.V0);
                    a.WriteU8(c.S2 + 71, (byte)c.V0);
                    c.V0 = 64;
                    a.WriteU16(c.S2 + 126, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 44);
                    c.V1 = 40;
                    a.WriteU16(c.S2 + 16, 0);
                    a.WriteU16(c.S2 + 18, 0);
                    a.WriteU16(c.S2 + 124, (ushort)c.V1);
                    c.V0 += 1;
                    a.WriteU16(c.S2 + 44, (ushort)c.V0);
                    goto lbl_L1;
                    lbl_L0:
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 126);
                    c.S3 = a.ReadU16(c.S2 + 126);
                    c.V0 = (uint)(((int)c.V0 < 8) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.S5 = 1;
                    }
                    else {
                        c.S5 = 1;
                        c.V0 = c.S3 - 3;
                        a.WriteU16(c.S2 + 126, (ushort)c.V0);
                    }
                    // The timer counts down from 40; when it reaches 24 the pointer at 2147745792
                    // - 14348 is called with ((word at 2149056512 - 20152) + 1) << 12 | 64, but
                    // only if byte +48 is zero.
                    c.V0 = a.ReadU16(c.S2 + 124);
                    c.V1 = 24;
                    c.V0 -= 1;
                    a.WriteU16(c.S2 + 124, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.V1) {
                        if (c.A2 != 0) {
                            c.A0 = c.S2;
                        }
                        else {
                            c.A0 = c.S2;
                            c.A2 = 0;
                            c.A1 = 2149056512;
                            c.A1 = a.ReadU32(c.A1 - 20152);
                            c.V0 = 2147745792;
                            c.V0 = a.ReadU32(c.V0 - 14348);
                            c.A1 += 1;
                            c.A1 <<= 12;
                            c.A1 |= 64;
                            c.RA = 2149039192;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Angle +128 drops 32 per step; once the decremented timer is below 17 the
                    // entity is destroyed, so step 1 repositions 23 times (timer 39 through 17)
                    // and the 24th step destroys it.
                    c.V0 = a.ReadU16(c.S2 + 128);
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 124);
                    c.V0 -= 32;
                    c.V1 = (uint)(((int)c.V1 < 17) ? 1 : 0);
                    if (c.V1 == 0) {
                        a.WriteU16(c.S2 + 128, (ushort)c.V0);
                        goto lbl_L1;
                    }
                    a.WriteU16(c.S2 + 128, (ushort)c.V0);
                }
            }
            c.A0 = c.S2;
            c.RA = 2149039224;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            goto lbl_L2;
            lbl_L1:
            c.S0 = (uint)(short)a.ReadU16(c.S2 + 128);
            // S3 and S4 keep the previous +2 and +6 so the travel direction can be measured after
            // the move.
            c.S3 = a.ReadU16(c.S2 + 2);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.S4 = a.ReadU16(c.S2 + 6);
            c.A0 = c.S0;
            c.RA = 2149039256;
            Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t611 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t611;
            c.HI = (uint)(t611 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 + c.V0;
            a.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.RA = 2149039288;
            Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t618 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t618;
            c.HI = (uint)(t618 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // The sine term is subtracted from the anchor, so a positive sine lowers +6.
            c.A0 = c.S6 - c.V0;
            if (c.S5 == 0) {
                a.WriteU16(c.S2 + 6, (ushort)c.A0);
            }
            else {
                // With S5 set (step 1 only) +30 becomes ratan2 of the negated +6 change and the +2
                // change, each cut to a signed 16-bit value.
                a.WriteU16(c.S2 + 6, (ushort)c.A0);
                c.A0 -= c.S4;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = a.ReadU16(c.S2 + 2);
                c.A0 = 0 - c.A0;
                c.A1 -= c.S3;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149039352;
                Recompiled.SoTN_main.ratan2(c, m);
                a.WriteU16(c.S2 + 30, (ushort)c.V0);
            }
            lbl_L2:
            c.RA = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 64;
        }

        /// <summary>
        /// Builds and animates a ring of 16 linked 52-byte nodes centred beside the base halfwords.
        /// Step 0 gets a chain index from the pointer at 2147745792 - 14408 (arguments 2 and 16),
        /// fills fixed fields of each node and sets radius +124 = 4 and countdown +126; step 1
        /// grows the radius by 6 up to 40 and destroys the entity when the countdown reaches 0;
        /// every surviving call rewrites each node's centre, rim points and the byte pairs +28/+40
        /// and +29/+41.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13444);
            c.SP -= 64;
            a.WriteU32(c.SP + 36, c.S3);
            c.S3 = c.A0;
            a.WriteU32(c.SP + 56, c.RA);
            a.WriteU32(c.SP + 52, c.S7);
            a.WriteU32(c.SP + 48, c.S6);
            a.WriteU32(c.SP + 44, c.S5);
            a.WriteU32(c.SP + 40, c.S4);
            a.WriteU32(c.SP + 32, c.S2);
            a.WriteU32(c.SP + 28, c.S1);
            c.V0 -= 65;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 24, c.S0);
            }
            else {
                a.WriteU32(c.SP + 24, c.S0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 12134);
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 13292);
                    if (c.V0 == 0) {
                        c.V1 = 12;
                    }
                    else {
                        c.V1 = 12;
                        c.V1 = 4294967284;
                    }
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU16(c.V0 + 13274);
                    c.V0 = c.V1 + c.V0;
                    // Unlike func_ptr_80170004, the anchor is written straight into the entity's
                    // +2 and +6 on every call.
                    a.WriteU16(c.S3 + 2, (ushort)c.V0);
                    c.V1 = 2147942400;
                    c.V1 = a.ReadU16(c.V1 + 13278);
                    c.V0 = c.V1 - 26;
                    a.WriteU16(c.S3 + 6, (ushort)c.V0);
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU8(c.V0 + 13297);
                    c.V0 &= 2;
                    if (c.V0 == 0) {
                        c.V0 = c.V1 - 31;
                    }
                    else {
                        c.V0 = c.V1 - 31;
                        a.WriteU16(c.S3 + 6, (ushort)c.V0);
                    }
                    c.V1 = a.ReadU16(c.S3 + 44);
                    if (c.V1 == 0) {
                        c.V0 = 1;
                    }
                    else {
                        c.V0 = 1;
                        if (c.V1 != c.V0) {
                            goto lbl_L2;
                        }
                        goto lbl_L0;
                    }
                    c.A0 = 2;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 16;
                    c.RA = 2149039636;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // The callback result is sign-extended from 16 bits and stored at +100; -1
                    // (4294967295) means no chain, and the entity is destroyed with +100 left at
                    // -1.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 4294967295;
                    if (c.V0 == c.V1) {
                        a.WriteU32(c.S3 + 100, c.V0);
                        goto lbl_L1;
                    }
                    a.WriteU32(c.S3 + 100, c.V0);
                    c.S1 = 0;
                    c.S5 = 4294967264;
                    c.S4 = 255;
                    c.V1 = a.ReadU32(c.S3 + 100);
                    c.V0 = 8781824;
                    a.WriteU32(c.S3 + 52, c.V0);
                    // Node address = 52 × index + 2148007936 + 28652, since ((i × 3) × 4 + i) × 4
                    // = 52i; index 2 starts 104 bytes past the base. Later nodes are reached
                    // through the word at +0 of each node, not by stride.
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 2148007936;
                    c.V1 += 28652;
                    c.S2 = c.V0 + c.V1;
                    // Node i uses angle (i << 24) >> 16, which is 256i for these counts, and its
                    // neighbour 256(i + 1); 16 nodes × 256 = 4096 closes the ring.
                    c.S0 = c.S1 << 24;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 2149039728;
                        Recompiled.SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // Byte +12 = 32 + rcos / 128 and +13 = -32 - rsin / 128, stored as bytes;
                        // node 0 gives 64 and -32 stored as 224. +24 and +25 get the same for
                        // angle 256(i + 1).
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 += 32;
                        a.WriteU8(c.S2 + 12, (byte)c.V0);
                        c.RA = 2149039752;
                        Recompiled.SoTN_main.rsin(c, m);
                        c.S1 += 1;
                        c.S0 = c.S1 << 24;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S5 - c.V0;
                        a.WriteU8(c.S2 + 13, (byte)c.V0);
                        c.RA = 2149039788;
                        Recompiled.SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 += 32;
                        a.WriteU8(c.S2 + 24, (byte)c.V0);
                        c.RA = 2149039812;
                        Recompiled.SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V1 = a.ReadU8(c.S2 + 13);
                        c.V0 = c.S5 - c.V0;
                        // A byte value below 4 at +13 or +25 is replaced by 255.
                        c.V1 = (uint)((c.V1 < 4) ? 1 : 0);
                        if (c.V1 == 0) {
                            a.WriteU8(c.S2 + 25, (byte)c.V0);
                        }
                        else {
                            a.WriteU8(c.S2 + 25, (byte)c.V0);
                            a.WriteU8(c.S2 + 13, (byte)c.S4);
                        }
                        c.V0 = a.ReadU8(c.S2 + 25);
                        c.V0 = (uint)((c.V0 < 4) ? 1 : 0);
                        if (c.V0 == 0) {
                            c.V0 = 32;
                        }
                        else {
                            c.V0 = 32;
                            a.WriteU8(c.S2 + 25, (byte)c.S4);
                        }
                        // Fixed fields: +36/+48 = 32, +37/+49 = 224, +29/+41 = 127, +28/+40 = 255,
                        // +14 = 351, +26 = 26, +50 = 821, +7 = 4 and several bytes zeroed; +38
                        // takes the halfword at 2147942400 + 13308 plus 2.
                        a.WriteU8(c.S2 + 48, (byte)c.V0);
                        a.WriteU8(c.S2 + 36, (byte)c.V0);
                        c.V0 = 224;
                        a.WriteU8(c.S2 + 49, (byte)c.V0);
                        a.WriteU8(c.S2 + 37, (byte)c.V0);
                        c.V0 = 127;
                        a.WriteU8(c.S2 + 29, (byte)c.V0);
                        a.WriteU8(c.S2 + 41, (byte)c.V0);
                        c.V0 = 351;
                        a.WriteU16(c.S2 + 14, (ushort)c.V0);
                        c.V0 = 26;
                        a.WriteU16(c.S2 + 26, (ushort)c.V0);
                        c.V0 = 4;
                        a.WriteU8(c.S2 + 17, 0);
                        a.WriteU8(c.S2 + 18, 0);
                        a.WriteU8(c.S2 + 16, 0);
                        a.WriteU8(c.S2 + 5, 0);
                        a.WriteU8(c.S2 + 6, 0);
                        a.WriteU8(c.S2 + 4, 0);
                        a.WriteU8(c.S2 + 40, (byte)c.S4);
                        a.WriteU8(c.S2 + 28, (byte)c.S4);
                        a.WriteU8(c.S2 + 42, 0);
                        a.WriteU8(c.S2 + 30, 0);
                        a.WriteU8(c.S2 + 7, (byte)c.V0);
                        c.V1 = 2147942400;
                        c.V1 = a.ReadU16(c.V1 + 13308);
                        c.V0 = 821;
                        a.WriteU16(c.S2 + 50, (ushort)c.V0);
                        // The test uses the incremented count, so exactly 16 nodes are visited;
                        // the next address is read from node 15 too, before the loop ends.
                        c.V0 = (uint)(((int)c.S1 < 16) ? 1 : 0);
                        c.V1 += 2;
                        a.WriteU16(c.S2 + 38, (ushort)c.V1);
                        c.S2 = a.ReadU32(c.S2 + 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S0 = c.S1 << 24;
                    }
                    c.S0 = c.S1 << 24;
                    c.V0 = 4;
                    // Countdown +126 is 40 when bits 8–14 of +48 (mask 32512) are nonzero and 25
                    // otherwise; radius +124 starts at 4.
                    a.WriteU16(c.S3 + 124, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S3 + 48);
                    c.V1 = 25;
                    c.V0 &= 32512;
                    if (c.V0 == 0) {
                        a.WriteU16(c.S3 + 126, (ushort)c.V1);
                    }
                    else {
                        a.WriteU16(c.S3 + 126, (ushort)c.V1);
                        c.V0 = 40;
                        a.WriteU16(c.S3 + 126, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S3 + 44);
                    c.V0 += 1;
                    a.WriteU16(c.S3 + 44, (ushort)c.V0);
                    goto lbl_L2;
                    lbl_L0:
                    c.V0 = (uint)(short)a.ReadU16(c.S3 + 124);
                    c.V1 = c.V0;
                    c.V0 = (uint)(((int)c.V0 < 40) ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = c.V1 + 6;
                    }
                    else {
                        c.V0 = c.V1 + 6;
                        a.WriteU16(c.S3 + 124, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S3 + 126);
                    c.V0 -= 1;
                    a.WriteU16(c.S3 + 126, (ushort)c.V0);
                    c.V0 <<= 16;
                    if (c.V0 != 0) {
                        goto lbl_L2;
                    }
                }
            }
            lbl_L1:
            c.A0 = c.S3;
            c.RA = 2149040124;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            goto lbl_L3;
            lbl_L2:
            c.V1 = (uint)(short)a.ReadU16(c.S3 + 126);
            c.V0 = (uint)(((int)c.V1 < 8) ? 1 : 0);
            if (c.V0 == 0) {
                c.S6 = 128;
            }
            else {
                c.S6 = 128;
                c.S6 = c.V1 << 4;
            }
            c.S1 = 0;
            c.V0 = c.S6 & 255;
            c.S7 = c.V0 >> 1;
            c.S5 = a.ReadU16(c.S3 + 2);
            c.S4 = a.ReadU16(c.S3 + 6);
            c.V1 = a.ReadU32(c.S3 + 100);
            // S3 is repurposed as the radius here; the entity pointer is not needed after these
            // reads.
            c.S3 = (uint)(short)a.ReadU16(c.S3 + 124);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 2148007936;
            c.V1 += 28652;
            c.S2 = c.V0 + c.V1;
            c.S0 = c.S1 << 24;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Per node: +32/+44 and +34/+46 get the centre, +8/+10 the rim point at angle 256i
                // and +20/+22 the one at 256(i + 1), each centre + radius × cos and centre -
                // radius × sin; radius 40 at i = 0 gives +8 = centre + 40 and +10 = centre.
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                a.WriteU16(c.S2 + 44, (ushort)c.S5);
                a.WriteU16(c.S2 + 32, (ushort)c.S5);
                a.WriteU16(c.S2 + 46, (ushort)c.S4);
                a.WriteU16(c.S2 + 34, (ushort)c.S4);
                a.WriteU8(c.S2 + 40, (byte)c.S6);
                a.WriteU8(c.S2 + 28, (byte)c.S6);
                a.WriteU8(c.S2 + 41, (byte)c.S7);
                a.WriteU8(c.S2 + 29, (byte)c.S7);
                c.RA = 2149040264;
                Recompiled.SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long t696 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)t696;
                c.HI = (uint)(t696 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                a.WriteU16(c.S2 + 8, (ushort)c.V0);
                c.RA = 2149040296;
                Recompiled.SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long t703 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)t703;
                c.HI = (uint)(t703 >> 32);
                c.S1 += 1;
                c.S0 = c.S1 << 24;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                a.WriteU16(c.S2 + 10, (ushort)c.V0);
                c.RA = 2149040340;
                Recompiled.SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long t711 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)t711;
                c.HI = (uint)(t711 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                a.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.RA = 2149040372;
                Recompiled.SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long t718 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)t718;
                c.HI = (uint)(t718 >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                a.WriteU16(c.S2 + 22, (ushort)c.V0);
                c.V0 = (uint)(((int)c.S1 < 16) ? 1 : 0);
                c.S2 = a.ReadU32(c.S2 + 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S0 = c.S1 << 24;
            }
            c.S0 = c.S1 << 24;
            lbl_L3:
            c.RA = a.ReadU32(c.SP + 56);
            c.S7 = a.ReadU32(c.SP + 52);
            c.S6 = a.ReadU32(c.SP + 48);
            c.S5 = a.ReadU32(c.SP + 44);
            c.S4 = a.ReadU32(c.SP + 40);
            c.S3 = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 64;
        }

        /// <summary>
        /// Launches an entity from a table-driven offset with random jitter, then moves it each
        /// call by adding the word at +12 to +4 until the signed halfword +82 goes negative, when
        /// it is destroyed. Setup runs only while state 65..71 and the flag at 2147942400 + 12134
        /// hold; outside them an entity still at step 0 is destroyed, while one past step 0 keeps
        /// moving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13444);
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32, c.RA);
            c.V0 -= 65;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 28, c.S1);
            }
            else {
                a.WriteU32(c.SP + 28, c.S1);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 12134);
                if (c.V0 != 0) {
                    goto lbl_L0;
                }
            }
            c.V0 = a.ReadU16(c.S0 + 44);
            // Out of the window, step 0 means setup never ran, so the entity is destroyed instead
            // of moved.
            if (c.V0 == 0) {
                goto lbl_L2;
            }
            lbl_L0:
            c.V0 = a.ReadU8(c.S0 + 49);
            c.V1 = c.V0 & 127;
            c.V0 = a.ReadU16(c.S0 + 44);
            c.S1 = a.ReadU8(c.S0 + 48);
            // Step 0 runs setup; any later step skips to the movement code.
            if (c.V0 == 0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 13292);
                a.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                }
                else {
                    c.A0 = c.S0;
                    c.A1 = c.SP + 16;
                    c.A2 = 0;
                    goto lbl_L1;
                }
                c.A1 = c.SP + 16;
                c.A2 = 1;
                lbl_L1:
                c.RA = 2149040620;
                func_15B000_8017B88C_w0_049(c, m);
                // Each output is multiplied by S1, divided by 8 toward zero (7 added to negatives
                // before the shift) and added to +2 or +6; output 6 with S1 = 4 adds 3, and -6
                // adds (-24 + 7) >> 3 = -3.
                c.V0 = (uint)(short)a.ReadU16(c.SP + 16);
                long t833 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)t833;
                c.HI = (uint)(t833 >> 32);
                c.V0 = a.ReadU16(c.SP + 18);
                c.V1 = c.LO;
                if ((int)c.V1 >= 0) {
                    c.V0 <<= 16;
                }
                else {
                    c.V0 <<= 16;
                    c.V1 += 7;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                long t841 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)t841;
                c.HI = (uint)(t841 >> 32);
                c.V0 = a.ReadU16(c.S0 + 2);
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V0 += c.V1;
                c.V1 = c.LO;
                if ((int)c.V1 >= 0) {
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                }
                else {
                    a.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V1 += 7;
                }
                c.V0 = a.ReadU16(c.S0 + 6);
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V0 += c.V1;
                a.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.RA = 2149040708;
                // rand() % 16 via a shift, with 15 added to negatives first so the remainder
                // truncates toward zero, is added to +6; the next rand() % 4 is added to +2.
                Recompiled.SoTN_main.rand(c, m);
                c.A0 = c.V0;
                if ((int)c.A0 >= 0) {
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                else {
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.A0 + 15;
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                c.V0 <<= 4;
                c.V1 = a.ReadU16(c.S0 + 6);
                c.V0 = c.A0 - c.V0;
                c.V1 += c.V0;
                a.WriteU16(c.S0 + 6, (ushort)c.V1);
                c.RA = 2149040752;
                Recompiled.SoTN_main.rand(c, m);
                c.A1 = c.V0;
                if ((int)c.A1 < 0) {
                    c.V0 = c.A1 + 3;
                }
                c.A0 = 2149056512;
                c.A0 -= 21948;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 <<= 2;
                c.V1 = a.ReadU16(c.S0 + 2);
                c.V0 = c.A1 - c.V0;
                c.V1 += c.V0;
                a.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 2149040804;
                // Calls the routine at 2149036664 with 2149056512 - 21948, then sets +84 to 32785
                // (low half of 4294934545) and +90 to 101.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036664);
                c.V0 = 4294934545;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 101;
                a.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.RA = 2149040824;
                Recompiled.SoTN_main.rand(c, m);
                // +22 = 279 + (rand & 7), or 303 + (rand & 7) with +84 and +90 raised by 2 when
                // the word at 2149056512 - 20152 is nonzero; rand & 7 = 5 gives 284 or 308.
                c.A0 = c.V0 & 7;
                c.V1 = 2149056512;
                c.V1 = a.ReadU32(c.V1 - 20152);
                c.V0 = c.A0 + 279;
                if (c.V1 == 0) {
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                else {
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = c.A0 + 303;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 90);
                    c.V1 = a.ReadU16(c.S0 + 84);
                    c.V0 += 2;
                    c.V1 += 2;
                    a.WriteU16(c.S0 + 90, (ushort)c.V0);
                    a.WriteU16(c.S0 + 84, (ushort)c.V1);
                }
                c.V0 = 2149056512;
                c.V0 -= 20268;
                a.WriteU32(c.S0 + 76, c.V0);
                c.V0 = 3;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 128;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                a.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.RA = 2149040916;
                Recompiled.SoTN_main.rand(c, m);
                // +26 and +28 both end at 128 | (rand & 63), a value in 128..191, replacing the
                // 128 written just before.
                c.V0 = c.V0 & 63;
                c.V0 |= 128;
                a.WriteU16(c.S0 + 28, (ushort)c.V0);
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.RA = 2149040936;
                Recompiled.SoTN_main.rand(c, m);
                c.A0 = 2147942400;
                c.A0 = a.ReadU16(c.A0 + 13308);
                c.V1 = 135266304;
                a.WriteU32(c.S0 + 52, c.V1);
                c.V1 = 48;
                // +36 is the halfword at 2147942400 + 13308 plus 0 or 4 from one random bit.
                c.V0 = c.V0 & 1;
                c.V0 <<= 2;
                a.WriteU8(c.S0 + 24, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                a.WriteU16(c.S0 + 36, (ushort)c.A0);
                c.RA = 2149040980;
                Recompiled.SoTN_main.rand(c, m);
                // Multiplying by 1431655766 and subtracting the sign gives rand / 3; comparing 3 ×
                // quotient with the value tests divisibility, so +24 stays 48 for multiples of 3
                // and becomes 112 otherwise.
                c.V1 = 1431633920;
                c.V1 |= 21846;
                long t977 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)t977;
                c.HI = (uint)(t977 >> 32);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 -= c.V1;
                c.V1 = c.A0 << 1;
                c.V1 += c.A0;
                if (c.V0 == c.V1) {
                    c.V0 = 112;
                }
                else {
                    c.V0 = 112;
                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                // +12 is set to 4294934528, which is -32768 as a signed word; each later call adds
                // it to +4.
                c.V0 = 4294934528;
                a.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU8(c.V0 + 13297);
                c.V0 &= 2;
                // When bit 1 of the byte at 2147942400 + 13297 is set, +6 is lowered by 1 for
                // states 67 and 68 and by 3 for the other states in the window.
                if (c.V0 != 0) {
                    c.V0 = 2147942400;
                    c.V0 = a.ReadU8(c.V0 + 13444);
                    c.V0 -= 67;
                    c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S0 + 6);
                        c.V0 -= 1;
                    }
                    else {
                        c.V0 = a.ReadU16(c.S0 + 6);
                        c.V0 -= 3;
                    }
                    a.WriteU16(c.S0 + 6, (ushort)c.V0);
                }
                // Copies +174 from the entity at +140, runs the routine at 2149037040 with kind 0,
                // then copies that entity's +58, clears +16/+18, sets +70/+71 to 6 and advances
                // +44.
                c.V0 = a.ReadU32(c.S0 + 140);
                c.A0 = c.S0;
                c.V0 = a.ReadU16(c.V0 + 174);
                c.A1 = 0;
                a.WriteU16(c.S0 + 174, (ushort)c.V0);
                c.RA = 2149041136;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149037040);
                c.V1 = a.ReadU16(c.S0 + 44);
                c.V0 = a.ReadU32(c.S0 + 140);
                c.V1 += 1;
                c.A0 = a.ReadU16(c.V0 + 58);
                c.V0 = 6;
                a.WriteU16(c.S0 + 16, 0);
                a.WriteU16(c.S0 + 18, 0);
                a.WriteU8(c.S0 + 70, (byte)c.V0);
                a.WriteU8(c.S0 + 71, (byte)c.V0);
                a.WriteU16(c.S0 + 44, (ushort)c.V1);
                a.WriteU16(c.S0 + 58, (ushort)c.A0);
                goto lbl_L3;
            }
            // Later steps: +4 += +12 on every call; the sum is stored in both branches and the
            // entity is destroyed only when the signed halfword +82 is negative.
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU32(c.S0 + 12);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 82);
            c.V0 += c.V1;
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.S0 + 4, c.V0);
                goto lbl_L3;
            }
            a.WriteU32(c.S0 + 4, c.V0);
            lbl_L2:
            c.A0 = c.S0;
            c.RA = 2149041216;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            lbl_L3:
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP += 40;
        }

        /// <summary>
        /// Moves the entity in A0 on an outward spiral around a point beside the base halfwords:
        /// step 0 sets radius 12 and the angle from byte +48, step 1 grows the radius by 4 per call
        /// while turning the angle by -32 until it reaches 64, and step 2 keeps growing to 112 and
        /// then destroys the entity. Outside state 65..71 or with the flag at 2147942400 + 12134
        /// clear, entities at step 0 or 1 are destroyed and later ones continue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13444);
            c.SP -= 40;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 20, c.S1);
            c.V0 -= 65;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 16, c.S0);
            }
            else {
                a.WriteU32(c.SP + 16, c.S0);
                c.V0 = 2147942400;
                c.V0 = a.ReadU16(c.V0 + 12134);
                if (c.V0 != 0) {
                    goto lbl_L0;
                }
            }
            c.V0 = a.ReadU16(c.S2 + 44);
            // Unsigned compare on the step: 0 and 1 are destroyed here, 2 and up carry on.
            c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
            if (c.V0 != 0) {
                goto lbl_L3;
            }
            lbl_L0:
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 13292);
            c.A2 = a.ReadU8(c.S2 + 48);
            if (c.V0 == 0) {
                c.A0 = 12;
            }
            else {
                c.A0 = 12;
                c.A0 = 4294967284;
            }
            c.A1 = 2147942400;
            c.A1 = a.ReadU16(c.A1 + 13278);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13274);
            c.V0 = 2147942400;
            c.V0 = a.ReadU8(c.V0 + 13297);
            c.S3 = c.A1 - 26;
            c.V1 = c.A0 + c.V1;
            c.V0 &= 2;
            if (c.V0 == 0) {
                c.S4 = c.V1;
            }
            else {
                c.S4 = c.V1;
                c.S3 = c.A1 - 31;
            }
            // Step 1 falls to the growth block after this if/else, step 0 jumps to lbl_L1, step 2
            // to lbl_L2, and steps 3 and up go directly to lbl_L4.
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.A0 = c.S2;
                        goto lbl_L1;
                    }
                    c.A0 = c.S2;
                    goto lbl_L4;
                }
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.V1 = 134217728;
                    goto lbl_L2;
                }
                c.V1 = 134217728;
                goto lbl_L4;
                lbl_L1:
                c.V1 = a.ReadU32(c.S2 + 140);
                c.V0 = 1;
                a.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V0 = 393216;
                a.WriteU32(c.S2 + 52, c.V0);
                c.V0 = c.A2 << 9;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 174);
                c.A1 = 0;
                a.WriteU16(c.S2 + 174, (ushort)c.V0);
                c.RA = 2149041508;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149037040);
                c.V0 = a.ReadU32(c.S2 + 140);
                c.V1 = a.ReadU16(c.V0 + 58);
                c.V0 = 12;
                a.WriteU8(c.S2 + 70, 0);
                a.WriteU8(c.S2 + 71, 0);
                a.WriteU16(c.S2 + 126, (ushort)c.V0);
                a.WriteU16(c.S2 + 58, (ushort)c.V1);
                c.RA = 2149041544;
                Recompiled.SoTN_main.rand(c, m);
                // 1717986919 (1717960704 | 26215) times the value, high word shifted right 1 minus
                // the sign, divides by 5; subtracting 5 × quotient leaves rand() % 5 (23 gives 3),
                // which seeds the counter +124.
                c.V1 = 1717960704;
                c.V1 |= 26215;
                long t1122 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)t1122;
                c.HI = (uint)(t1122 >> 32);
                c.V1 = a.ReadU16(c.S2 + 44);
                c.V1 += 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V1);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 1);
                c.A0 -= c.V1;
                c.V1 = c.A0 << 2;
                c.V1 += c.A0;
                c.V0 -= c.V1;
                a.WriteU16(c.S2 + 124, (ushort)c.V0);
                goto lbl_L4;
            }
            // Step 1: radius += 4 and angle -= 32; when the new radius is 64 or more, +44 advances
            // to step 2, which takes 13 calls from 12.
            c.V0 = a.ReadU16(c.S2 + 126);
            c.V0 += 4;
            a.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.V0 -= 32;
            c.V1 = (uint)(((int)c.V1 < 64) ? 1 : 0);
            if (c.V1 != 0) {
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                goto lbl_L4;
            }
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 44);
            c.V0 += 1;
            a.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto lbl_L4;
            lbl_L2:
            c.V0 = a.ReadU16(c.S2 + 126);
            c.V0 += 4;
            a.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.V0 = (uint)(((int)c.V0 < 112) ? 1 : 0);
            if (c.V0 != 0) {
                a.WriteU32(c.S2 + 52, c.V1);
                goto lbl_L4;
            }
            a.WriteU32(c.S2 + 52, c.V1);
            lbl_L3:
            c.A0 = c.S2;
            c.RA = 2149041712;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            goto lbl_L5;
            lbl_L4:
            c.V0 = a.ReadU16(c.S2 + 124);
            c.S0 = a.ReadU16(c.S2 + 128);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.V0 += 1;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            a.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.RA = 2149041756;
            Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t1268 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t1268;
            c.HI = (uint)(t1268 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            a.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.RA = 2149041788;
            Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t1275 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t1275;
            c.HI = (uint)(t1275 >> 32);
            // 2454267027 (2454257664 | 9363) is the divide-by-7 multiplier: high word plus the
            // value, shifted right 2, minus the sign gives counter / 7, and the remainder counter
            // - 7 × quotient decides the callback.
            c.A1 = 2454257664;
            c.A1 |= 9363;
            c.V1 = a.ReadU16(c.S2 + 124);
            c.V0 = c.LO;
            c.V1 <<= 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            long t1284 = (long)(int)c.A0 * (long)(int)c.A1;
            c.LO = (uint)t1284;
            c.HI = (uint)(t1284 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = c.HI;
            c.V0 += c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 -= c.V1;
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.A0 -= c.V1;
            c.A0 = c.A0 << 16;
            // The remainder is zero at counts 7, 14, 21 and so on; then the pointer at 2147745792
            // - 14348 is called with ((word at 2149056512 - 20152) + 1) << 12 | 101. With a seed
            // of 3 the first call comes on the fourth positioning.
            if (c.A0 != 0) {
                c.A0 = c.S2;
            }
            else {
                c.A0 = c.S2;
                c.A2 = 0;
                c.A1 = 2149056512;
                c.A1 = a.ReadU32(c.A1 - 20152);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14348);
                c.A1 += 1;
                c.A1 <<= 12;
                c.A1 |= 101;
                c.RA = 2149041916;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            lbl_L5:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 40;
        }

        /// <summary>
        /// Runs the tail of func_ptr_80170010's step-1 block and its positioning: it stores V0 as
        /// the new radius at +126 and expects S2 (entity), S3 and S4 (anchor) already loaded. It
        /// reloads RA and S0–S4 from SP+16..SP+36 and raises SP by 40 without lowering it first, so
        /// it has to be entered with the 40-byte frame func_ptr_80170010 lays out; the RA values it
        /// sets match that method's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017C5D4_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            a.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.V0 -= 32;
            c.V1 = (uint)(((int)c.V1 < 64) ? 1 : 0);
            // A radius below 64 keeps the step; 64 or more advances +44 to step 2.
            if (c.V1 != 0) {
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 += 1;
                a.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 124);
            c.S0 = a.ReadU16(c.S2 + 128);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 126);
            c.V0 += 1;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            a.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.RA = 2149041756;
            Recompiled.SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t1389 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t1389;
            c.HI = (uint)(t1389 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            a.WriteU16(c.S2 + 2, (ushort)c.V0);
            c.RA = 2149041788;
            Recompiled.SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long t1396 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)t1396;
            c.HI = (uint)(t1396 >> 32);
            // Same divide-by-7 test as func_ptr_80170010: the callback fires when the counter +124
            // becomes a multiple of 7.
            c.A1 = 2454257664;
            c.A1 |= 9363;
            c.V1 = a.ReadU16(c.S2 + 124);
            c.V0 = c.LO;
            c.V1 <<= 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            long t1405 = (long)(int)c.A0 * (long)(int)c.A1;
            c.LO = (uint)t1405;
            c.HI = (uint)(t1405 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = c.HI;
            c.V0 += c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 -= c.V1;
            c.V1 = c.V0 << 3;
            c.V1 -= c.V0;
            c.A0 -= c.V1;
            c.A0 = c.A0 << 16;
            if (c.A0 != 0) {
                c.A0 = c.S2;
            }
            else {
                c.A0 = c.S2;
                c.A2 = 0;
                c.A1 = 2149056512;
                c.A1 = a.ReadU32(c.A1 - 20152);
                c.V0 = 2147745792;
                c.V0 = a.ReadU32(c.V0 - 14348);
                c.A1 += 1;
                c.A1 <<= 12;
                c.A1 |= 101;
                c.RA = 2149041916;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 40;
        }

        /// <summary>
        /// Launches an entity once and then lets it move: step 0 sets its display fields, copies
        /// +174 and +58 from the entity at +140, gives +12 the value 4294942720 (-24576 signed) and
        /// calls the pointer at 2147745792 - 14372 with 1627; step 1 adds +12 to +4 each call and
        /// destroys the entity when the signed halfword +82 is negative; steps 2 and above do
        /// nothing. No state or flag check is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP -= 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto lbl_L1;
                }
                goto lbl_L0;
            }
            c.A0 = 2149056512;
            c.A0 -= 21948;
            c.RA = 2149042016;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036664);
            c.V1 = 2149056512;
            c.V1 = a.ReadU32(c.V1 - 20152);
            c.V0 = 4294934545;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 101;
            a.WriteU16(c.S0 + 90, (ushort)c.V0);
            // +22 is 279, or 303 with +84 and +90 raised by 2 when the word at 2149056512 - 20152
            // is nonzero; unlike func_ptr_8017000C no random offset is added.
            c.V0 = 279;
            if (c.V1 == 0) {
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 303;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 90);
                c.V1 = a.ReadU16(c.S0 + 84);
                c.V0 += 2;
                c.V1 += 2;
                a.WriteU16(c.S0 + 90, (ushort)c.V0);
                a.WriteU16(c.S0 + 84, (ushort)c.V1);
            }
            c.V0 = 2149056512;
            c.V0 -= 20212;
            a.WriteU32(c.S0 + 76, c.V0);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 13308);
            c.V0 = 135266304;
            a.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 3;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            // +26 and +28 get 256, +24 gets 48, +25 gets 3, +52 gets 135266304, and +76 points to
            // 2149056512 - 20212.
            c.V0 = 256;
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 48;
            c.A0 = c.S0;
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = a.ReadU32(c.S0 + 140);
            c.V1 += 2;
            a.WriteU16(c.S0 + 36, (ushort)c.V1);
            c.V0 = a.ReadU16(c.V0 + 174);
            c.A1 = 0;
            a.WriteU16(c.S0 + 174, (ushort)c.V0);
            c.RA = 2149042172;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149037040);
            c.V0 = a.ReadU32(c.S0 + 140);
            c.V1 = a.ReadU16(c.V0 + 58);
            c.V0 = 12;
            a.WriteU8(c.S0 + 70, (byte)c.V0);
            a.WriteU8(c.S0 + 71, (byte)c.V0);
            c.V0 = 4294942720;
            a.WriteU16(c.S0 + 16, 0);
            a.WriteU16(c.S0 + 18, 0);
            a.WriteU32(c.S0 + 12, c.V0);
            a.WriteU16(c.S0 + 58, (ushort)c.V1);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1627;
            c.RA = 2149042236;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Advancing +44 to 1 makes the next call take the movement branch at lbl_L0.
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 += 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto lbl_L1;
            lbl_L0:
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU32(c.S0 + 12);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 82);
            c.V0 += c.V1;
            // The moved value is stored in both branches; only a negative +82 leads to the destroy
            // call.
            if ((int)c.A0 >= 0) {
                a.WriteU32(c.S0 + 4, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 4, c.V0);
                c.A0 = c.S0;
                c.RA = 2149042288;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149036364);
            }
            lbl_L1:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Returns 49 in V0 and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            c.V0 = 49;
        }

        /// <summary>
        /// Empty: leaves c and m unchanged, like the seven methods after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_049(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
        }
    }
}
