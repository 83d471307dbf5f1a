/*
 * Runs the per-frame behaviour of one weapon's entities by working on entity records held in
 * PSMemory, with arguments in A0–A3, results in V0, and S0, S1 and RA saved in a stack frame below
 * SP and restored on exit. Three update routines drive small state machines keyed by the halfword
 * at +44 of each record. They call shared helpers here to set speed, copy weapon stats, set sprite
 * banks and destroy records, and reach further routines through Dispatcher.Call on pointers read
 * from fixed addresses. A word at a fixed address, read as a 0/nonzero selector, picks alternate
 * offsets or banks in several routines. DestroyEntity ends each entity's life; it first releases a
 * resource index when a flag bit set by one update routine is present.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Every method takes the shared register state c and memory m. Before each call, RA is loaded
    /// with a fixed value, and it is reloaded from the frame before return, so a callee overwriting
    /// RA does not disturb the caller.
    /// </summary>
    public static class SoTN_w0_013
    {
        /// <summary>
        /// DestroyEntity
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_013(CpuContext c, IMemory m)
        {
            // Clears the record at A0. If bit 8388608 of its word at +52 is set, it first calls
            // the routine whose pointer is stored at a fixed address, passing the word at +100.
            // func_ptr_80170008 sets that bit at the same time as it stores a returned index at
            // +100, so the index is handed back before the record is wiped. It then writes 47 zero
            // words, 188 bytes, from the record start.
            PSMemory ram = (PSMemory)m;
            // 24-byte frame: S0 at SP+16 and RA at SP+20. S0 keeps the record pointer across the
            // dispatched call, which may change A0.
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20u, c.RA);
            c.V0 = ram.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                // The pointer is fetched into V0 first, because A0 is reused for the argument: the
                // word at +100, not the record address.
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14412u);
                c.A0 = ram.ReadU32(c.S0 + 100u);
                c.RA = 2149033572u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
            }
            // A0 walks the record, A1 is the count and V1 the counter. The test comes after the
            // increment, so V1 runs 0..46 and exactly 47 words are written. Interrupts.Poll runs
            // once per word.
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                ram.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 4u;
            }
            // The extra advance past the last cleared word is not read afterwards.
            c.A0 = c.A0 + 4u;
            // Restores RA and S0 in the reverse of the save order and pops the frame.
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        
        /// <summary>
        /// LoadWeaponPalette
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_013(CpuContext c, IMemory m)
        {
            // A0 indexes a table of source pointers at a fixed address. When the pointer is
            // nonzero, 384 halfwords are copied into one slot of a staging buffer, and the whole
            // buffer is sent to LoadImage. A null pointer skips both the copy and the upload.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = 2149056512u;
            // Reads the selector word that SetSpriteBank1/2 and the update routines also test. It
            // picks which slot of the buffer receives the copy.
            c.V1 = ram.ReadU32(c.V1 - 23036u);
            // Scales the index by 4 for a word table. For example A0 = 3 reads the pointer at
            // table offset 12.
            c.A0 = c.A0 << 2;
            ram.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = ram.ReadU32(c.At - 23044u);
            // V0 = selector × 3 × 256 = selector × 768 bytes, which is exactly one 384-halfword
            // slot. Selector 0 writes at the buffer start and selector 1 writes 768 bytes in.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 4660u;
            if (c.A1 == 0u)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                // A0 is reused as the copy counter and tested after the increment, giving 384
                // iterations. The source A1 and the destination V1 both step by 2 bytes.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ram.ReadU16(c.A1);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    ram.WriteU16(c.V1, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.V1 = c.V1 + 2u;
                }
                c.V1 = c.V1 + 2u;
                // Builds a LoadImage RECT at SP+16: x = 0 at +16, y = 241 at +18, w = 256 at +20,
                // h = 3 at +22. 256 × 3 = 768 halfwords, twice the copied amount, so the upload
                // spans both the slot at offset 0 and the slot at offset 768.
                c.V0 = 256u;
                ram.WriteU16(c.SP + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 3u;
                ram.WriteU16(c.SP + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                // A1 is the buffer base, not the slot just filled, so the whole buffer is uploaded
                // whatever the selector.
                c.A1 = 2147942400u;
                c.A1 = c.A1 - 4660u;
                ram.WriteU16(c.SP + 16u, (ushort)0u);
                ram.WriteU16(c.SP + 18u, (ushort)(c.V0 & 0x0000FFFFu));
                c.RA = 2149033760u;
                SoTN_main.LoadImage(c, m); // jal LoadImage
            }
            // Only RA was saved, since S0 and S1 are not used here.
            c.RA = ram.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// SetSpriteBank1
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_013(CpuContext c, IMemory m)
        {
            // Stores A0 into the record pointed to by the word at a fixed address: at +64 when the
            // selector word is 0, at +72 otherwise. For example selector 1 with a base of B writes
            // the word at B+72.
            PSMemory ram = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = ram.ReadU32(c.V0 - 23036u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            ram.WriteU32(c.V1, c.A0);
        }
        
        /// <summary>
        /// SetSpriteBank2
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_013(CpuContext c, IMemory m)
        {
            // Same as SetSpriteBank1, one word further on: +68 for selector 0, +76 for a nonzero
            // selector.
            PSMemory ram = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = ram.ReadU32(c.V0 - 23036u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            ram.WriteU32(c.V1, c.A0);
        }
        
        /// <summary>
        /// SetWeaponAnimation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_013(CpuContext c, IMemory m)
        {
            // Works on the record whose pointer sits at the fixed address also used by
            // DecelerateX/Y and SetSpeedX. It stores the low byte of A0 at +172 and clears the
            // halfwords at +80 and +82.
            PSMemory ram = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU32(c.V0 - 15432u);
            ram.WriteU8(c.V0 + 172u, (byte)c.A0);
            c.V0 = 2147942400u;
            // The pointer is read again before the second group of writes.
            c.V0 = ram.ReadU32(c.V0 - 15432u);
            ram.WriteU16(c.V0 + 82u, (ushort)0u);
            ram.WriteU16(c.V0 + 80u, (ushort)0u);
            return;
        }
        
        /// <summary>
        /// DecelerateX
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_013(CpuContext c, IMemory m)
        {
            // Moves the signed word at +8 of the shared-pointer record toward zero by A0 and
            // clamps at zero instead of crossing it. Examples with A0 = 30: −100 → −70; −20 → 10,
            // which is clamped to 0; 50 → 20; 20 → −10, which is clamped to 0. A value of exactly
            // 0 takes the non-negative branch and ends at 0.
            PSMemory ram = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU32(c.V1 - 15432u);
            c.V0 = ram.ReadU32(c.V1 + 8u);
            if ((int)c.V0 < 0)
            {
                // Negative value: add A0. If the sum is still ≤ 0 it is kept.
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    ram.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                // The sum crossed above zero. The first store is overwritten at once, so the
                // stored result is 0.
                ram.WriteU32(c.V1 + 8u, c.V0);
                ram.WriteU32(c.V1 + 8u, 0u);
                return;
            }
            // Value ≥ 0 (zero included): subtract A0 and keep the result only if it is not below
            // zero.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ram.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            ram.WriteU32(c.V1 + 8u, c.V0);
            ram.WriteU32(c.V1 + 8u, 0u);
        }
        
        /// <summary>
        /// func_8017A7DC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017A7DC_w0_013(CpuContext c, IMemory m)
        {
            // Entered with V0 already holding a new value and V1 a record base, and no A0. It
            // stores V0 at V1+8, or 0 if V0 is negative. This matches the tail of DecelerateX's
            // non-negative branch.
            PSMemory ram = (PSMemory)m;
            if ((int)c.V0 >= 0)
            {
                ram.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            ram.WriteU32(c.V1 + 8u, c.V0);
            ram.WriteU32(c.V1 + 8u, 0u);
        }
        
        /// <summary>
        /// DecelerateY
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_013(CpuContext c, IMemory m)
        {
            // Same clamped step toward zero as DecelerateX, applied to the word at +12. For
            // example −98304 with A0 = 4096 gives −94208.
            PSMemory ram = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU32(c.V1 - 15432u);
            c.V0 = ram.ReadU32(c.V1 + 12u);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    ram.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                ram.WriteU32(c.V1 + 12u, c.V0);
                ram.WriteU32(c.V1 + 12u, 0u);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                ram.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            ram.WriteU32(c.V1 + 12u, c.V0);
            ram.WriteU32(c.V1 + 12u, 0u);
        }
        
        /// <summary>
        /// SetSpeedX
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_013(CpuContext c, IMemory m)
        {
            // Stores A0 at +8 of the shared-pointer record, negated when that record's halfword at
            // +20 equals 1. For example A0 = 393216 stores −393216 when +20 is 1, and 393216 for
            // any other value, including 0.
            PSMemory ram = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = ram.ReadU32(c.A1 - 15432u);
            c.V1 = ram.ReadU16(c.A1 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0u - c.A0;
            }
            ram.WriteU32(c.A1 + 8u, c.A0);
            return;
        }
        
        /// <summary>
        /// DestroyEntityWeapon
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_013(CpuContext c, IMemory m)
        {
            // A0 picks the action. 0 destroys the record at a fixed address. 1 destroys that same
            // record only if a halfword at another fixed address is nonzero, and then clears that
            // halfword. Any other value does nothing. S0 holds the mode across the DestroyEntity
            // call, which restores S0 on return.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            if (c.S0 != 0u)
            {
                // RA is saved on both paths, because the frame restore at the end reads it
                // unconditionally.
                ram.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                ram.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 16280u;
                c.RA = 2149034116u;
                DestroyEntity_w0_013(c, m); // jal DestroyEntity
            }
            c.V0 = 1u;
            // After mode 0 S0 is still 0, so this check fails and mode 0 never also clears the
            // halfword.
            if (c.S0 == c.V0)
            {
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 12136u;
                c.V0 = ram.ReadU16(c.S0);
                if (c.V0 != 0u)
                {
                    c.A0 = 2147942400u;
                    c.A0 = c.A0 + 16280u;
                    c.RA = 2149034168u;
                    DestroyEntity_w0_013(c, m); // jal DestroyEntity
                    ram.WriteU16(c.S0, (ushort)0u);
                }
            }
            c.RA = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        
        /// <summary>
        /// SetWeaponProperties
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_013(CpuContext c, IMemory m)
        {
            // A0 is the entity and A1 a mode. The routine at a fixed-address pointer fills a
            // 56-byte stack buffer at SP+16 to SP+72 from the selector word (A0) and the entity's
            // sign-extended halfword at +174 (A2). Selected fields are then copied into the
            // entity. S0 and S1 carry the entity and the mode across the calls.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 88u;
            ram.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = ram.ReadU32(c.A0 - 23036u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14384u);
            ram.WriteU32(c.SP + 76u, c.S1);
            c.S1 = c.A1;
            ram.WriteU32(c.SP + 80u, c.RA);
            c.A2 = (uint)(short)ram.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 2149034244u;
            // After this call, buffer offsets 8, 12, 40, 26, 38, 42 and 48 (SP+24, +28, +56, +42,
            // +54, +58, +64) are read as the source fields.
            Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
            // Negative mode: V0 is computed but nothing is copied. Only the final +60 check still
            // runs.
            if ((int)c.S1 < 0)
            {
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            }
            else
            {
                // Modes 0 and 1 copy all seven fields. Mode 2 copies only the halfword for +64.
                // Mode 3 and above copy nothing.
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // This V0 = 2 is overwritten by the next load before use.
                    c.V0 = 2u;
                    c.V0 = ram.ReadU16(c.SP + 24u);
                    ram.WriteU16(c.S0 + 64u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.SP + 28u);
                    ram.WriteU16(c.S0 + 66u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.SP + 56u);
                    ram.WriteU16(c.S0 + 60u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU8(c.SP + 42u);
                    ram.WriteU8(c.S0 + 73u, (byte)(c.V0 & 0x000000FFu));
                    c.V0 = ram.ReadU16(c.SP + 54u);
                    ram.WriteU16(c.S0 + 88u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.SP + 58u);
                    ram.WriteU16(c.S0 + 106u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.SP + 64u);
                    ram.WriteU16(c.S0 + 50u, (ushort)(c.V0 & 0x0000FFFFu));
                    // After the full copy, a second fixed-address pointer is called with A0 = the
                    // entity.
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14332u);
                    c.A0 = c.S0;
                    c.RA = 2149034380u;
                    Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                }
                else
                {
                    c.V0 = 2u;
                    if (c.S1 == c.V0)
                    {
                        c.V0 = ram.ReadU16(c.SP + 24u);
                        ram.WriteU16(c.S0 + 64u, (ushort)(c.V0 & 0x0000FFFFu));
                    }
                }
            }
            // For every mode, an entity whose +60 is 4 gets +64 forced to 255, overriding anything
            // copied. +60 may be freshly copied (modes 0/1) or an older value.
            c.V1 = ram.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                ram.WriteU16(c.S0 + 64u, (ushort)(c.V0 & 0x0000FFFFu));
            }
            c.RA = ram.ReadU32(c.SP + 80u);
            c.S1 = ram.ReadU32(c.SP + 76u);
            c.S0 = ram.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;
        }
        
        /// <summary>
        /// func_5F000_8017A9CC
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_5F000_8017A9CC_w0_013(CpuContext c, IMemory m)
        {
            // T0 is a record, and A1/A2 are the centre x/y. The frame byte at +6 chooses a
            // half-size and an 8-byte entry of a table at a fixed address, entry = frame × 8. The
            // routine writes four corners and eight bytes, returns V0 = 0, and advances the frame
            // on every second call. Frame 6 returns V0 = −1 (uint.MaxValue) and writes nothing.
            PSMemory ram = (PSMemory)m;
            c.T0 = c.A0;
            c.A3 = 2149056512u;
            c.A3 = c.A3 - 23120u;
            c.A0 = ram.ReadU8(c.T0 + 6u);
            c.V0 = c.A0 << 3;
            c.A3 = c.V0 + c.A3;
            // Frames 0–2 use half-size 6 and frames 3 and above use 4. For example frame 1 gives a
            // 12-unit square and frame 4 an 8-unit one.
            c.V0 = c.A0 < 3u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.T1 = 6u;
            }
            else
            {
                c.T1 = 6u;
                c.T1 = 4u;
            }
            c.V0 = 6u;
            // Frame 6 is the end marker. The A0 computed on that path is discarded.
            if (c.A0 != c.V0)
            {
                c.A0 = c.A1 - c.T1;
            }
            else
            {
                c.A0 = c.A1 - c.T1;
                c.V0 = uint.MaxValue;
                return;
            }
            // Corners: (x−h, y−h) at +8/+10, (x+h, y−h) at +20/+22, (x−h, y+h) at +32/+34, (x+h,
            // y+h) at +44/+46. Example: x = 100, y = 50, h = 6 gives x 94/106 and y 44/56.
            c.V0 = c.A2 - c.T1;
            c.V1 = c.A1 + c.T1;
            ram.WriteU16(c.T0 + 10u, (ushort)(c.V0 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
            c.V0 = c.A2 + c.T1;
            ram.WriteU16(c.T0 + 8u, (ushort)(c.A0 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 20u, (ushort)(c.V1 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 32u, (ushort)(c.A0 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 34u, (ushort)(c.V0 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 44u, (ushort)(c.V1 & 0x0000FFFFu));
            ram.WriteU16(c.T0 + 46u, (ushort)(c.V0 & 0x0000FFFFu));
            // Entry bytes 0–6 go to +12, +13, +24, +25, +36, +37 and +48. The byte at A3+1 after
            // the last step is entry byte 7, which goes to +49.
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 12u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 13u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 24u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 25u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 36u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            ram.WriteU8(c.T0 + 37u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.A3);
            ram.WriteU8(c.T0 + 48u, (byte)(c.V0 & 0x000000FFu));
            // The byte counter at +18 is incremented and wraps at 256. Only an even new count
            // advances the frame, so each frame lasts two calls. For example counts 3 → 4 advance
            // the frame and 4 → 5 do not.
            c.V0 = ram.ReadU8(c.T0 + 18u);
            c.V1 = ram.ReadU8(c.A3 + 1u);
            c.V0 = c.V0 + 1u;
            ram.WriteU8(c.T0 + 18u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                ram.WriteU8(c.T0 + 49u, (byte)(c.V1 & 0x000000FFu));
            }
            else
            {
                ram.WriteU8(c.T0 + 49u, (byte)(c.V1 & 0x000000FFu));
                c.V0 = ram.ReadU8(c.T0 + 6u);
                c.V0 = c.V0 + 1u;
                ram.WriteU8(c.T0 + 6u, (byte)(c.V0 & 0x000000FFu));
            }
            c.V0 = 0u;
        }
        
        /// <summary>
        /// EntityWeaponAttack
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_013(CpuContext c, IMemory m)
        {
            // State machine on +44: 0 sets up the entity, 1 flies straight on a timer, 2 arcs on a
            // timer, and 3 steers toward a point and destroys itself once close. Any other state
            // returns at once. S0 holds the entity, and S1 holds the turn step in state 3.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 24u, c.RA);
            ram.WriteU32(c.SP + 20u, c.S1);
            // Dispatch: 1 goes to the straight-flight code after the setup block, 0 runs setup, 2
            // and 3 jump to their labels, and anything else exits. The V0 values assigned along
            // the way are scratch.
            c.V1 = ram.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto L_Exit;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L_State2;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) goto L_Exit;
                    goto L_State3;
                }
                // Setup: sets sprite bank 1 from a fixed address, then writes the display
                // halfwords +84, +90, +22 and +86. The constant stored at +84 keeps only its low
                // 16 bits.
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 24512u;
                c.RA = 2149034796u;
                SetSpriteBank1_w0_013(c, m); // jal SetSpriteBank1
                c.V1 = 2149056512u;
                c.V1 = ram.ReadU32(c.V1 - 23036u);
                c.V0 = 4294934544u;
                ram.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 100u;
                ram.WriteU16(c.S0 + 90u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 272u;
                // Selector 0 keeps +22 = 272 and +90 = 100. A nonzero selector uses 296 and 102
                // and adds 2 to +84.
                if (c.V1 == 0u)
                {
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                else
                {
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = 296u;
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.S0 + 84u);
                    c.V1 = 102u;
                    ram.WriteU16(c.S0 + 90u, (ushort)(c.V1 & 0x0000FFFFu));
                    c.V0 = c.V0 + 2u;
                    ram.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = 6u;
                ram.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0x0000FFFFu));
                // +20 is copied from a halfword at a fixed address. The same +20 later picks the
                // sign of the x offset and the target side.
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU16(c.V0 + 13292u);
                // A0 = 393216 survives untouched until SetSpeedX, which stores ±393216 depending
                // on +20 of its own record.
                c.A0 = 393216u;
                ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU16(c.V0 + 13308u);
                c.V1 = 201457664u;
                ram.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = c.V0 - 2u;
                ram.WriteU16(c.S0 + 36u, (ushort)(c.V0 & 0x0000FFFFu));
                c.RA = 2149034912u;
                SetSpeedX_w0_013(c, m); // jal SetSpeedX
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13278u);
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU16(c.V0 + 13290u);
                // A0 is the sum of two fixed-address halfwords. +6 becomes A0−8 when the halfword
                // at the fixed offset 13316 equals 2; otherwise A0−16 overwrites it. The A0−16
                // computed in the equal-to-2 branch is not stored.
                c.A0 = c.V1 + c.V0;
                c.V0 = c.A0 - 8u;
                ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13316u);
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A0 - 16u;
                }
                else
                {
                    c.V0 = c.A0 - 16u;
                    ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                // x (+2) = base minus offset when +20 is nonzero, base plus offset when +20 is
                // zero.
                c.V0 = ram.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = ram.ReadU16(c.V0 + 13274u);
                    c.V1 = 2147942400u;
                    c.V1 = ram.ReadU16(c.V1 + 13288u);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = ram.ReadU16(c.V0 + 13274u);
                    c.V1 = 2147942400u;
                    c.V1 = ram.ReadU16(c.V1 + 13288u);
                    c.V0 = c.V0 + c.V1;
                }
                ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0x0000FFFFu));
                c.A0 = c.S0;
                c.A1 = 0u;
                c.V1 = ram.ReadU32(c.S0 + 8u);
                // Adds a word read from a fixed address to the entity's +8 after SetSpeedX has
                // run, and sets the state-1 timer at +124 to 22.
                c.A2 = 2147942400u;
                c.A2 = ram.ReadU32(c.A2 + 13280u);
                c.V0 = 22u;
                ram.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = c.V1 + c.A2;
                ram.WriteU32(c.S0 + 8u, c.V1);
                c.RA = 2149035076u;
                // Mode 0 gives the full field copy and the follow-up call in SetWeaponProperties.
                SetWeaponProperties_w0_013(c, m); // jal SetWeaponProperties
                c.A0 = 1u;
                c.RA = 2149035084u;
                Dispatcher.Call(c, m, 2149034080u);
                c.V0 = 18u;
                ram.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 4u;
                ram.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14372u);
                // Calls the fixed-address pointer with A0 = 1548. Then +152 starts at 80; states 2
                // and 3 pass it to another call and lower it by 4 each time.
                c.A0 = 1548u;
                c.RA = 2149035120u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                c.V0 = 80u;
                ram.WriteU32(c.S0 + 152u, c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                ram.WriteU16(c.At + 12052u, (ushort)(c.V0 & 0x0000FFFFu));
                goto L_NextState;
            }
            // State 1: x += vx every call. The timer is decremented and read back as signed 16
            // bits. Once it is below 7, a fixed-address routine is called with A0 = 65536.
            // Starting from 22, that happens for the values 6 down to 0, seven calls.
            c.V0 = ram.ReadU32(c.S0);
            c.A0 = ram.ReadU32(c.S0 + 8u);
            c.V1 = ram.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            ram.WriteU16(c.S0 + 124u, (ushort)(c.V1 & 0x0000FFFFu));
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (int)c.V1 < 7 ? 1u : 0u;
            if (c.V1 == 0u)
            {
                ram.WriteU32(c.S0, c.V0);
            }
            else
            {
                ram.WriteU32(c.S0, c.V0);
                c.A0 = 65536u;
                c.RA = 2149035200u;
                Dispatcher.Call(c, m, 2149033896u);
            }
            // While the timer is nonzero the state ends here. The V0 set on that exit is not used.
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 124u);
            if (c.V0 != 0u)
            {
                c.V0 = 4294836224u;
                goto L_Exit;
            }
            // Timer expired: vy (+12) = −98304 (upper 0xFFFE, lower 0x8000), SetSpeedX gets
            // −196608, the timer is reset to 24, and the state advances.
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 32768u;
            c.A0 = 4294770688u;
            ram.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 24u;
            ram.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0x0000FFFFu));
            c.RA = 2149035240u;
            SetSpeedX_w0_013(c, m); // jal SetSpeedX
        L_NextState:
            c.V0 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0x0000FFFFu));
            goto L_Exit;
        // State 2: +70/+71 = 12, bit 4 set in byte +25, and +30 lowered by 128 per call. x and y
        // move by the current velocities before vy is changed.
        L_State2:
            c.V0 = 12u;
            ram.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0x000000FFu));
            ram.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU8(c.S0 + 25u);
            c.V1 = ram.ReadU16(c.S0 + 30u);
            c.A0 = ram.ReadU32(c.S0 + 8u);
            c.A1 = ram.ReadU32(c.S0 + 12u);
            c.V0 = c.V0 | 4u;
            ram.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0x000000FFu));
            c.V0 = ram.ReadU32(c.S0);
            c.V1 = c.V1 - 128u;
            ram.WriteU16(c.S0 + 30u, (ushort)(c.V1 & 0x0000FFFFu));
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.S0, c.V0);
            c.V0 = ram.ReadU32(c.S0 + 12u);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.S0 + 4u, c.V1);
            c.V1 = ram.ReadU16(c.S0 + 124u);
            // vy grows by 4096 per call. From −98304, 24 steps reach exactly 0, which is the same
            // call on which the 24-count timer hits zero.
            c.V0 = c.V0 + 4096u;
            c.V1 = c.V1 - 1u;
            ram.WriteU16(c.S0 + 124u, (ushort)(c.V1 & 0x0000FFFFu));
            // Shifting left by 16 tests only the low 16 bits of the decremented timer for zero.
            c.V1 = c.V1 << 16;
            if (c.V1 != 0u)
            {
                ram.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                ram.WriteU32(c.S0 + 12u, c.V0);
                c.A1 = ram.ReadU32(c.S0 + 8u);
                c.A0 = ram.ReadU32(c.S0 + 12u);
                // On expiry: turn step +132 = 128. ratan2(−vy, vx) gives the heading, masked into
                // 0..4095 at +130. With vy at 0 this is the direction of vx alone. The state then
                // advances.
                c.V0 = 128u;
                ram.WriteU16(c.S0 + 132u, (ushort)(c.V0 & 0x0000FFFFu));
                c.A0 = 0u - c.A0;
                c.RA = 2149035384u;
                SoTN_main.ratan2(c, m); // jal ratan2
                c.V1 = ram.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 & 4095u;
                ram.WriteU16(c.S0 + 130u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = c.V1 + 1u;
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V1 & 0x0000FFFFu));
            }
            // When the low bit of the word at a fixed address is clear, calls a fixed-address
            // pointer with the entity, A2 = 0 and A1 = ((selector + 1) << 12) | 58: 4154 for
            // selector 0 and 8250 for selector 1.
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.V0 = 2454257664u;
            }
            else
            {
                c.V0 = 2454257664u;
                c.A0 = c.S0;
                c.A2 = 0u;
                c.A1 = 2149056512u;
                c.A1 = ram.ReadU32(c.A1 - 23036u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14348u);
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 58u;
                c.RA = 2149035468u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                c.V0 = 2454257664u;
            }
            // Index = (signed +126 >> 1) mod 14. The multiply-high and shifts give the quotient q,
            // and A0 − 14q is the remainder, doubled by the final shift to address halfwords. For
            // example +126 = 30 gives 15, remainder 1 and byte offset 2. The table value plus +22
            // goes to +136.
            c.V1 = ram.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 | 9363u;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 17);
            c.V1 = c.V1 << 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            long hilo = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)hilo;
            c.HI = (uint)(hilo >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 15);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A0 = ram.ReadU16(c.At - 23072u);
            c.V0 = ram.ReadU16(c.S0 + 22u);
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14140u);
            c.V0 = c.A0 + c.V0;
            // When the fixed-address word & 7 is 0, calls a pointer with A0 = 1546, A1 = +152 and
            // A2 = 0. +152 then drops by 4, floored at 0, so 80 reaches 0 after 20 such calls.
            c.V1 = c.V1 & 7u;
            if (c.V1 != 0u)
            {
                ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
            }
            else
            {
                ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
                c.A0 = 1546u;
                c.A1 = ram.ReadU32(c.S0 + 152u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14248u);
                c.A2 = 0u;
                c.RA = 2149035612u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                c.V0 = ram.ReadU32(c.S0 + 152u);
                c.V0 = c.V0 - 4u;
                if ((int)c.V0 >= 0)
                {
                    ram.WriteU32(c.S0 + 152u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S0 + 152u, c.V0);
                    ram.WriteU32(c.S0 + 152u, 0u);
                }
            }
            // +126 advances after the lookup. Because of the >> 1, the table index changes every
            // second call.
            c.V0 = ram.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 126u, (ushort)(c.V0 & 0x0000FFFFu));
            goto L_Exit;
        // State 3: S1 takes the current turn step, and +132 grows by 32, so successive turns allow
        // 128, 160, 192, … units.
        L_State3:
            c.V0 = ram.ReadU16(c.S0 + 30u);
            c.S1 = ram.ReadU16(c.S0 + 132u);
            c.V0 = c.V0 - 128u;
            ram.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0x0000FFFFu));
            c.V0 = c.S1 + 32u;
            ram.WriteU16(c.S0 + 132u, (ushort)(c.V0 & 0x0000FFFFu));
            // Reach test on x: |(base + offset) − x| is compared with (a fixed-address byte + byte
            // +70) >> 1. For example bytes 16 and 12 give 14, so distances 0–13 pass. The same
            // test on y uses +71.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)ram.ReadU16(c.V1 + 13288u);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V1 = 2147942400u;
            c.V1 = ram.ReadU8(c.V1 + 13342u);
            c.A0 = ram.ReadU8(c.S0 + 70u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13278u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)ram.ReadU16(c.V1 + 13290u);
                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = c.V0 << 16;
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU8(c.V1 + 13343u);
                c.A0 = ram.ReadU8(c.S0 + 71u);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V1 + c.A0;
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // Both axes inside their thresholds: the entity destroys itself and returns.
                    c.A0 = c.S0;
                    c.RA = 2149035848u;
                    DestroyEntity_w0_013(c, m); // jal DestroyEntity
                    goto L_Exit;
                }
            }
            // ratan2 gets A0 = −(dy) and A1 = dx, each truncated to signed 16 bits, giving the
            // heading to the point. Masked, it becomes A2, while A3 is the current heading from
            // +130.
            c.A0 = 2147942400u;
            c.A0 = ram.ReadU16(c.A0 + 13278u);
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 13290u);
            c.V1 = ram.ReadU16(c.S0 + 6u);
            c.A1 = 2147942400u;
            c.A1 = ram.ReadU16(c.A1 + 13274u);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A0 = 0u - c.A0;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 13288u);
            c.V1 = ram.ReadU16(c.S0 + 2u);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 - c.V1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149035936u;
            SoTN_main.ratan2(c, m); // jal ratan2
            c.A2 = c.V0 & 4095u;
            c.V0 = c.S1 << 16;
            c.V1 = ram.ReadU16(c.S0 + 130u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.V1 & 4095u;
            c.A3 = c.A0;
            // The turn step is capped at the absolute angle gap, so the heading can land exactly
            // on the target instead of overshooting.
            c.V1 = c.A3 - c.A2;
            if ((int)c.V1 < 0)
            {
                c.V1 = 0u - c.V1;
            }
            c.A1 = c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (int)c.A3 < (int)c.A2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.A3 < (int)c.A2 ? 1u : 0u;
                c.S1 = c.A1;
            }
            // Turns the shorter way round the 4096-unit circle. For example current 100, target
            // 300 (gap 200) with step 128 gives 228. Current 100, target 4000 (gap 3900 ≥ 2048)
            // goes down to −28, wrapped to 4068.
            if (c.V0 == 0u)
            {
                c.V0 = (int)c.V1 < 2048 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2048 ? 1u : 0u;
                if (c.V0 != 0u) goto L_TurnForward;
                c.A0 = c.A0 - c.S1;
                goto L_TurnApply;
            }
            if (c.V0 != 0u)
            {
                c.A0 = c.A0 - c.S1;
                goto L_TurnApply;
            }
        L_TurnForward:
            c.A0 = c.S1 + c.A0;
        L_TurnApply:
            c.A0 = c.A0 & 4095u;
            ram.WriteU16(c.S0 + 130u, (ushort)(c.A0 & 0x0000FFFFu));
            c.RA = 2149036060u;
            // x += rcos(heading) << 6 and y −= rsin(heading) << 6. A full-scale 4096 result moves
            // 262144 per call.
            SoTN_main.rcos(c, m); // jal rcos
            c.V0 = c.V0 << 6;
            c.V1 = ram.ReadU32(c.S0);
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S0, c.V0);
            c.RA = 2149036084u;
            SoTN_main.rsin(c, m); // jal rsin
            c.V0 = c.V0 << 6;
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.A0 = 2147745792u;
            c.A0 = ram.ReadU32(c.A0 - 14140u);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 & 1u;
            if (c.A0 != 0u)
            {
                ram.WriteU32(c.S0 + 4u, c.V1);
            }
            else
            {
                ram.WriteU32(c.S0 + 4u, c.V1);
                c.A0 = c.S0;
                c.A2 = 0u;
                c.A1 = 2149056512u;
                c.A1 = ram.ReadU32(c.A1 - 23036u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14348u);
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 58u;
                c.RA = 2149036156u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
            }
            // Same mod-14 lookup as state 2. +126 is incremented here from its earlier read, so
            // the sequence matches state 2.
            c.V0 = 2454257664u;
            c.V1 = ram.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 | 9363u;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 17);
            c.V1 = c.V1 << 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            long hilo_0 = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)hilo_0;
            c.HI = (uint)(hilo_0 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 1;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 15);
            c.V0 = ram.ReadU16(c.S0 + 126u);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A0 = ram.ReadU16(c.At - 23072u);
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14140u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 126u, (ushort)(c.V0 & 0x0000FFFFu));
            c.V0 = ram.ReadU16(c.S0 + 22u);
            c.V1 = c.V1 & 7u;
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0u)
            {
                ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
            }
            else
            {
                ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
                c.A0 = 1546u;
                c.A1 = ram.ReadU32(c.S0 + 152u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14248u);
                c.A2 = 0u;
                c.RA = 2149036312u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                c.V0 = ram.ReadU32(c.S0 + 152u);
                c.V0 = c.V0 - 4u;
                if ((int)c.V0 >= 0)
                {
                    ram.WriteU32(c.S0 + 152u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S0 + 152u, c.V0);
                    ram.WriteU32(c.S0 + 152u, 0u);
                }
            }
        // Common exit restores S1, S0 and RA from the 32-byte frame.
        L_Exit:
            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// func_ptr_80170004
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_013(CpuContext c, IMemory m)
        {
            // The record pointer stays in A1, and A0 still equals it whenever the code reaches
            // L_Destroy. The parent record's pointer is at +140. In state 0 the entity copies
            // display fields from the parent, or destroys itself if the parent's +38 is 0. Every
            // call then fades byte +108 and destroys the entity once it drops below 48.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.A1 = c.A0;
            ram.WriteU32(c.SP + 16u, c.RA);
            c.V0 = ram.ReadU16(c.A1 + 44u);
            if (c.V0 == 0u)
            {
                c.V1 = ram.ReadU32(c.A1 + 140u);
                c.V0 = ram.ReadU16(c.V1 + 38u);
                if (c.V0 == 0u) goto L_Destroy;
                c.V0 = ram.ReadU16(c.V1 + 86u);
                c.V1 = ram.ReadU32(c.A1 + 140u);
                ram.WriteU16(c.A1 + 86u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = ram.ReadU16(c.V1 + 84u);
                c.V1 = ram.ReadU32(c.A1 + 140u);
                ram.WriteU16(c.A1 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = ram.ReadU16(c.V1 + 20u);
                c.V1 = ram.ReadU32(c.A1 + 140u);
                ram.WriteU16(c.A1 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = ram.ReadU16(c.V1 + 90u);
                ram.WriteU16(c.A1 + 90u, (ushort)(c.V0 & 0x0000FFFFu));
                // +36 = fixed-address halfword − 4, +22 = parent's +136, +25 = parent's +25 + 8
                // (byte wrap), +30 = parent's +30, and the state moves to 1.
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13308u);
                c.V0 = 201457664u;
                ram.WriteU32(c.A1 + 52u, c.V0);
                c.V0 = ram.ReadU32(c.A1 + 140u);
                c.V1 = c.V1 - 4u;
                ram.WriteU16(c.A1 + 36u, (ushort)(c.V1 & 0x0000FFFFu));
                c.A0 = ram.ReadU16(c.V0 + 136u);
                c.V1 = ram.ReadU16(c.A1 + 44u);
                c.V0 = ram.ReadU32(c.A1 + 140u);
                c.V1 = c.V1 + 1u;
                ram.WriteU16(c.A1 + 22u, (ushort)(c.A0 & 0x0000FFFFu));
                c.V0 = ram.ReadU8(c.V0 + 25u);
                c.A0 = ram.ReadU32(c.A1 + 140u);
                c.V0 = c.V0 + 8u;
                ram.WriteU8(c.A1 + 25u, (byte)(c.V0 & 0x000000FFu));
                c.A0 = ram.ReadU16(c.A0 + 30u);
                c.V0 = 128u;
                ram.WriteU8(c.A1 + 108u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU16(c.A1 + 44u, (ushort)(c.V1 & 0x0000FFFFu));
                ram.WriteU16(c.A1 + 30u, (ushort)(c.A0 & 0x0000FFFFu));
            }
            // Runs on every call, the setup call included. Adding 248 to a byte subtracts 8. From
            // 128, eleven steps reach 40, and the twelfth call destroys the record.
            c.V0 = ram.ReadU8(c.A1 + 108u);
            c.V0 = c.V0 < 48u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.A1;
            }
            else
            {
                c.A0 = c.A1;
                c.V0 = ram.ReadU8(c.A1 + 108u);
                c.V0 = c.V0 + 248u;
                ram.WriteU8(c.A1 + 108u, (byte)(c.V0 & 0x000000FFu));
                goto L_Exit;
            }
        L_Destroy:
            c.RA = 2149036592u;
            DestroyEntity_w0_013(c, m); // jal DestroyEntity
        L_Exit:
            c.RA = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
        
        /// <summary>
        /// func_ptr_80170008
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_013(CpuContext c, IMemory m)
        {
            // S0 is the entity. FntPrint receives a format at a fixed address with x (+2) and y
            // (+6). States 0–4 index a jump table at a fixed address (state × 4); a state of 5 or
            // more does nothing.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 64u;
            ram.WriteU32(c.SP + 48u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 56u, c.RA);
            ram.WriteU32(c.SP + 52u, c.S1);
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.A2 = (uint)(short)ram.ReadU16(c.S0 + 6u);
            c.A0 = 2149056512u;
            c.A0 = c.A0 - 23032u;
            c.RA = 2149036652u;
            SoTN_main.FntPrint(c, m); // jal FntPrint
            c.V1 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At - 23016u);
                // Table entries matching the five known addresses branch to the case labels. Any
                // other entry is dispatched as a function pointer.
                switch (c.V0)
                {
                    case 2149036696u:
                        goto L_Case0;
                    case 2149037100u:
                        goto L_Case1;
                    case 2149037564u:
                        goto L_Case2;
                    case 2149037604u:
                        goto L_Case3;
                    case 2149038004u:
                        goto L_Case4;
                    default:
                        Dispatcher.Call(c, m, c.V0); // jump to address in $v0 as function pointer
                        return;
                }
            // Case 0 setup matches EntityWeaponAttack's setup, with these differences: +52 =
            // 67108864, +25 = 4, +36 = fixed-address halfword + 2, and no SetSpeedX.
            L_Case0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 24512u;
                c.RA = 2149036712u;
                SetSpriteBank1_w0_013(c, m); // jal SetSpriteBank1
                c.V1 = 2149056512u;
                c.V1 = ram.ReadU32(c.V1 - 23036u);
                c.V0 = 4294934544u;
                ram.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 100u;
                ram.WriteU16(c.S0 + 90u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 272u;
                if (c.V1 == 0u)
                {
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                else
                {
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = 296u;
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.S0 + 84u);
                    c.V1 = 102u;
                    ram.WriteU16(c.S0 + 90u, (ushort)(c.V1 & 0x0000FFFFu));
                    c.V0 = c.V0 + 2u;
                    ram.WriteU16(c.S0 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = 6u;
                ram.WriteU16(c.S0 + 86u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU16(c.V0 + 13292u);
                ram.WriteU16(c.S0 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13308u);
                c.V0 = 67108864u;
                ram.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 4u;
                ram.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0x000000FFu));
                c.V1 = c.V1 + 2u;
                ram.WriteU16(c.S0 + 36u, (ushort)(c.V1 & 0x0000FFFFu));
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13278u);
                c.V0 = 2147942400u;
                c.V0 = ram.ReadU16(c.V0 + 13290u);
                c.A0 = c.V1 + c.V0;
                c.V0 = c.A0 - 8u;
                ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = 2147942400u;
                c.V1 = ram.ReadU16(c.V1 + 13316u);
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A0 - 16u;
                }
                else
                {
                    c.V0 = c.A0 - 16u;
                    ram.WriteU16(c.S0 + 6u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = ram.ReadU16(c.S0 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = ram.ReadU16(c.V0 + 13274u);
                    c.V1 = 2147942400u;
                    c.V1 = ram.ReadU16(c.V1 + 13288u);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = 2147942400u;
                    c.V0 = ram.ReadU16(c.V0 + 13274u);
                    c.V1 = 2147942400u;
                    c.V1 = ram.ReadU16(c.V1 + 13288u);
                    c.V0 = c.V0 + c.V1;
                }
                ram.WriteU16(c.S0 + 2u, (ushort)(c.V0 & 0x0000FFFFu));
                // Orbit angle +124 starts at −512 (low 16 bits of the constant). The radius word
                // at +132 starts at 256.
                c.V0 = 4294966784u;
                ram.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                c.V1 = 256u;
                ram.WriteU32(c.S0 + 132u, c.V1);
                // The start point is kept as 16.16 fixed point: centre x at +144 = x << 16, centre
                // y at +148 = y << 16.
                c.V0 = c.V0 << 16;
                ram.WriteU32(c.S0 + 144u, c.V0);
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                c.V1 = ram.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 << 16;
                // Target +136 = x − 120 when +20 is nonzero and x + 120 when it is zero. +138 = y.
                if (c.V1 == 0u)
                {
                    ram.WriteU32(c.S0 + 148u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S0 + 148u, c.V0);
                    c.V0 = ram.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 120u;
                    goto L_SetTarget;
                }
                c.V0 = ram.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + 120u;
            L_SetTarget:
                ram.WriteU16(c.S0 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
                c.A0 = c.S0;
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.A1 = 0u;
                ram.WriteU16(c.S0 + 138u, (ushort)(c.V0 & 0x0000FFFFu));
                c.RA = 2149037052u;
                SetWeaponProperties_w0_013(c, m); // jal SetWeaponProperties
                c.A0 = 1u;
                c.RA = 2149037060u;
                Dispatcher.Call(c, m, 2149034080u);
                c.V0 = 14u;
                ram.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0x000000FFu));
                // +152 starts at 96, and +70/+71 are 14.
                c.V0 = 96u;
                ram.WriteU32(c.S0 + 152u, c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                ram.WriteU16(c.At + 12052u, (ushort)(c.V0 & 0x0000FFFFu));
                goto L_NextState;
            // Case 1: +30 += 256. S1 keeps the angle before it drops by 32, and the radius grows
            // by 16. When +20 is nonzero the radius is negated for x only, mirroring the orbit.
            L_Case1:
                c.V0 = ram.ReadU16(c.S0 + 30u);
                c.S1 = ram.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 + 256u;
                ram.WriteU16(c.S0 + 30u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = c.S1 - 32u;
                ram.WriteU16(c.S0 + 124u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = ram.ReadU32(c.S0 + 132u);
                c.V1 = ram.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 + 16u;
                if (c.V1 == 0u)
                {
                    ram.WriteU32(c.S0 + 132u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S0 + 132u, c.V0);
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 2149037156u;
                    SoTN_main.rcos(c, m); // jal rcos
                    c.V1 = ram.ReadU32(c.S0 + 132u);
                    c.V1 = 0u - c.V1;
                    goto L_Case1Move;
                }
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149037180u;
                SoTN_main.rcos(c, m); // jal rcos
                c.V1 = ram.ReadU32(c.S0 + 132u);
            // x = low word of rcos(S1) × radius + centre x. For example rcos 4096 with radius 272
            // adds 1114112, which is 17 in the upper halfword.
            L_Case1Move:
                long hilo = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)hilo;
                c.HI = (uint)(hilo >> 32);
                c.V1 = ram.ReadU32(c.S0 + 144u);
                c.V0 = c.LO;
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S0, c.V0);
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149037220u;
                // y = −radius × rsin(S1) + centre y, with no mirroring.
                SoTN_main.rsin(c, m); // jal rsin
                c.V1 = ram.ReadU32(c.S0 + 132u);
                c.V1 = 0u - c.V1;
                long hilo_0 = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)hilo_0;
                c.HI = (uint)(hilo_0 >> 32);
                c.V1 = 2147745792u;
                c.V1 = ram.ReadU32(c.V1 - 14140u);
                c.A0 = ram.ReadU32(c.S0 + 148u);
                c.V1 = c.V1 & 1u;
                c.V0 = c.LO;
                c.V0 = c.V0 + c.A0;
                // With the low bit of the fixed-address word clear and the new angle below −1024
                // (from the 17th call on), calls a pointer with A2 = 0 and A1 = ((selector + 1) <<
                // 14) + (mod-14 table value << 16) + 70, where the index comes from +128 >> 1.
                // +128 then advances.
                if (c.V1 != 0u)
                {
                    ram.WriteU32(c.S0 + 4u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S0 + 4u, c.V0);
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 124u);
                    c.V0 = (int)c.V0 < -1024 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2454257664u;
                    }
                    else
                    {
                        c.V0 = 2454257664u;
                        c.V1 = ram.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 | 9363u;
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 17);
                        c.V1 = c.V1 << 16;
                        c.A1 = (uint)((int)c.V1 >> 16);
                        long hilo_1 = (long)(int)c.A1 * (long)(int)c.V0;
                        c.LO = (uint)hilo_1;
                        c.HI = (uint)(hilo_1 >> 32);
                        c.A0 = c.S0;
                        c.A3 = 2149056512u;
                        c.A3 = ram.ReadU32(c.A3 - 23036u);
                        c.A2 = 0u;
                        c.A3 = c.A3 + 1u;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        c.A3 = c.A3 << 14;
                        c.V0 = c.HI;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = c.V0 << 3;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 1;
                        c.A1 = c.A1 - c.V1;
                        c.A1 = c.A1 << 16;
                        c.A1 = (uint)((int)c.A1 >> 15);
                        c.At = 2149056512u;
                        c.At = c.At + c.A1;
                        c.A1 = (uint)(short)ram.ReadU16(c.At - 23072u);
                        c.V0 = 2147745792u;
                        c.V0 = ram.ReadU32(c.V0 - 14348u);
                        c.A1 = c.A1 << 16;
                        c.A1 = c.A1 + 70u;
                        c.A1 = c.A3 + c.A1;
                        c.RA = 2149037420u;
                        Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                        c.V0 = ram.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 + 1u;
                        ram.WriteU16(c.S0 + 128u, (ushort)(c.V0 & 0x0000FFFFu));
                    }
                }
                // Tests whether the fixed-address word is a multiple of 6: HI >> 2 of the product
                // is the quotient q, and 6q is compared back. For example 12 passes and 13 does
                // not. Passing runs the +152 call-and-lower step.
                c.V0 = 2863267840u;
                c.A0 = 2147745792u;
                c.A0 = ram.ReadU32(c.A0 - 14140u);
                c.V0 = c.V0 | 43691u;
                ulong hilo_2 = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)hilo_2;
                c.HI = (uint)(hilo_2 >> 32);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 2;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 != c.V0)
                {
                    c.A0 = 1546u;
                }
                else
                {
                    c.A0 = 1546u;
                    c.A1 = ram.ReadU32(c.S0 + 152u);
                    c.V0 = 2147745792u;
                    c.V0 = ram.ReadU32(c.V0 - 14248u);
                    c.A2 = 0u;
                    c.RA = 2149037508u;
                    Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                    c.V0 = ram.ReadU32(c.S0 + 152u);
                    c.V0 = c.V0 - 4u;
                    if ((int)c.V0 >= 0)
                    {
                        ram.WriteU32(c.S0 + 152u, c.V0);
                    }
                    else
                    {
                        ram.WriteU32(c.S0 + 152u, c.V0);
                        ram.WriteU32(c.S0 + 152u, 0u);
                    }
                }
                // The angle is −512 − 32n after n calls. It first drops below −2816 at n = 73
                // (−2848). Then +130 = 8 and the state advances.
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 124u);
                c.V0 = (int)c.V0 < -2816 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V1 = 8u;
                    goto L_Exit;
                }
                c.V1 = 8u;
                c.V0 = ram.ReadU16(c.S0 + 44u);
                ram.WriteU16(c.S0 + 130u, (ushort)(c.V1 & 0x0000FFFFu));
                goto L_IncrementState;
            // Case 2: counts +130 from 8 down to 0, then sets +25 = 128 and advances. +130 is left
            // at 0 for case 3.
            L_Case2:
                c.V0 = ram.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 - 1u;
                ram.WriteU16(c.S0 + 130u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V1 = 128u;
                    goto L_Exit;
                }
                c.V1 = 128u;
                c.V0 = ram.ReadU16(c.S0 + 44u);
                ram.WriteU8(c.S0 + 25u, (byte)(c.V1 & 0x000000FFu));
                goto L_IncrementState;
            // Case 3 counts +130 upward. At 4, 8, …, 28 it calls a pointer with 1547. From 17 on
            // it sets +70/+71 = 18/4 and snaps x/y to the target at +136/+138. From 49 on +25 is
            // 0. At exactly 52 it runs the block below once.
            L_Case3:
                c.V0 = ram.ReadU16(c.S0 + 130u);
                c.V1 = c.V0 + 1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    ram.WriteU16(c.S0 + 130u, (ushort)(c.V1 & 0x0000FFFFu));
                }
                else
                {
                    ram.WriteU16(c.S0 + 130u, (ushort)(c.V1 & 0x0000FFFFu));
                    c.V0 = c.V1 & 3u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2147745792u;
                        c.V0 = ram.ReadU32(c.V0 - 14372u);
                        c.A0 = 1547u;
                        c.RA = 2149037668u;
                        Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                    }
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 130u);
                c.V0 = (int)c.V0 < 17 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 18u;
                }
                else
                {
                    c.V0 = 18u;
                    c.V1 = ram.ReadU16(c.S0 + 136u);
                    c.A0 = ram.ReadU16(c.S0 + 138u);
                    ram.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0x000000FFu));
                    c.V0 = 4u;
                    ram.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0x000000FFu));
                    ram.WriteU16(c.S0 + 2u, (ushort)(c.V1 & 0x0000FFFFu));
                    ram.WriteU16(c.S0 + 6u, (ushort)(c.A0 & 0x0000FFFFu));
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 130u);
                c.V0 = (int)c.V0 < 49 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    ram.WriteU8(c.S0 + 25u, (byte)0u);
                }
                c.V1 = (uint)(short)ram.ReadU16(c.S0 + 130u);
                c.V0 = 52u;
                if (c.V1 != c.V0) goto L_Exit;
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14372u);
                c.A0 = 1642u;
                c.RA = 2149037776u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                // A0 = 2 is set early for the call with A1 = 1. Its result is sign-extended to 16
                // bits. −1 is stored at +100 and the entity is destroyed; any other value is an
                // index.
                c.A0 = 2u;
                c.V0 = 3u;
                ram.WriteU8(c.S0 + 25u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 256u;
                ram.WriteU16(c.S0 + 28u, (ushort)(c.V0 & 0x0000FFFFu));
                ram.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 33119u;
                ram.WriteU16(c.S0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149037828u;
                Dispatcher.Call(c, m, c.V0); // Fn[c.V0](c, m);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    ram.WriteU32(c.S0 + 100u, c.V0);
                    goto L_Destroy;
                }
                ram.WriteU32(c.S0 + 100u, c.V0);
                // Record address = base + index × 52, since ((i × 3) << 2 + i) << 2 = 52i. For
                // example index 2 is at base + 104.
                c.V1 = ram.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                // Sets flag 8388608 in +52, so that DestroyEntity later hands +100 back to its
                // release routine.
                c.V0 = ram.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S0 + 52u, c.V0);
                // Initialises the record: bytes 240 at +4, +6, +16 and +18; 128 at +5 and +17; x
                // at +8 and +20; y at +10 and +22; +50 = 49; +38 = +36.
                c.V0 = 240u;
                ram.WriteU8(c.A0 + 18u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 16u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 6u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 4u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 128u;
                ram.WriteU8(c.A0 + 5u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 17u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = ram.ReadU16(c.S0 + 2u);
                ram.WriteU16(c.A0 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                ram.WriteU16(c.A0 + 8u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = ram.ReadU16(c.S0 + 6u);
                ram.WriteU16(c.A0 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                ram.WriteU16(c.A0 + 10u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V1 = ram.ReadU16(c.S0 + 36u);
                c.V0 = 49u;
                ram.WriteU16(c.A0 + 50u, (ushort)(c.V0 & 0x0000FFFFu));
                ram.WriteU16(c.A0 + 38u, (ushort)(c.V1 & 0x0000FFFFu));
            // L_NextState loads the state. L_IncrementState is entered with it already in V0.
            L_NextState:
                c.V0 = ram.ReadU16(c.S0 + 44u);
            L_IncrementState:
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V0 & 0x0000FFFFu));
                goto L_Exit;
            // Case 4 with a valid index: +8 moves down 16 while it is ≥ −271 and +20 up 16 while
            // it is below 272. For x = 100 the right side stops after 11 steps (276) and the left
            // after 24 (−284).
            L_Case4:
                c.V1 = ram.ReadU32(c.S0 + 100u);
                c.V0 = uint.MaxValue;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.V1 << 1;
                    goto L_Grow;
                }
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = (uint)(short)ram.ReadU16(c.A0 + 8u);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < -271 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 16u;
                }
                else
                {
                    c.V0 = c.V1 - 16u;
                    ram.WriteU16(c.A0 + 8u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = (uint)(short)ram.ReadU16(c.A0 + 20u);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 272 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 16u;
                }
                else
                {
                    c.V0 = c.V1 + 16u;
                    ram.WriteU16(c.A0 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                // Fading starts only once +8 is negative and +20 is at least 257. Until then the
                // code goes straight to the growth step.
                c.V0 = (uint)(short)ram.ReadU16(c.A0 + 8u);
                if ((int)c.V0 >= 0) goto L_Grow;
                c.V0 = (uint)(short)ram.ReadU16(c.A0 + 20u);
                c.V0 = (int)c.V0 < 257 ? 1u : 0u;
                if (c.V0 != 0u) goto L_Grow;
                // Byte +18 drops by 8 while it is ≥ 9. Byte +17 drops by 4 per call and is copied
                // with +18 into +5, +4, +6 and +16. From 128, thirty steps reach 8, and the next
                // call destroys the entity.
                c.V0 = ram.ReadU8(c.A0 + 18u);
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = ram.ReadU8(c.A0 + 18u);
                    c.V0 = c.V0 + 248u;
                    ram.WriteU8(c.A0 + 18u, (byte)(c.V0 & 0x000000FFu));
                }
                c.V0 = ram.ReadU8(c.A0 + 17u);
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 == 0u) goto L_FadeColor;
            L_Destroy:
                c.A0 = c.S0;
                c.RA = 2149038204u;
                DestroyEntity_w0_013(c, m); // jal DestroyEntity
                goto L_Exit;
            L_FadeColor:
                c.V0 = ram.ReadU8(c.A0 + 17u);
                c.V0 = c.V0 + 252u;
                ram.WriteU8(c.A0 + 17u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = ram.ReadU8(c.A0 + 18u);
                c.V1 = ram.ReadU8(c.A0 + 17u);
                ram.WriteU8(c.A0 + 16u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 6u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 4u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU8(c.A0 + 5u, (byte)(c.V1 & 0x000000FFu));
            // +26 grows by 128 per call, and +28 is 32 on both paths. Once +26 reaches 1792 (12
            // calls from 256), +86 is cleared as well.
            L_Grow:
                c.V0 = ram.ReadU16(c.S0 + 26u);
                c.V0 = c.V0 + 128u;
                ram.WriteU16(c.S0 + 26u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 26u);
                c.V1 = 32u;
                c.V0 = (int)c.V0 < 1792 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    ram.WriteU16(c.S0 + 28u, (ushort)(c.V1 & 0x0000FFFFu));
                }
                else
                {
                    ram.WriteU16(c.S0 + 28u, (ushort)(c.V1 & 0x0000FFFFu));
                    ram.WriteU16(c.S0 + 86u, (ushort)0u);
                }
                // +16 = 256 − x when x > 256, −x when x < 0, and unchanged for 0..256. It is then
                // negated whenever +20 is nonzero, including when it was not written on this call.
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 257 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 256u;
                }
                else
                {
                    c.V0 = 256u;
                    c.V0 = c.V0 - c.V1;
                    ram.WriteU16(c.S0 + 16u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                if ((int)c.V0 >= 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = 0u - c.V1;
                    ram.WriteU16(c.S0 + 16u, (ushort)(c.V0 & 0x0000FFFFu));
                }
                c.V0 = ram.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u)
                {
                    c.V0 = 254u;
                }
                else
                {
                    c.V0 = 254u;
                    c.V0 = ram.ReadU16(c.S0 + 16u);
                    c.V0 = 0u - c.V0;
                    ram.WriteU16(c.S0 + 16u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = 254u;
                }
                ram.WriteU8(c.S0 + 70u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 2u;
                ram.WriteU8(c.S0 + 71u, (byte)(c.V0 & 0x000000FFu));
            }
        // The exit restores S1, S0 and RA from the 64-byte frame.
        L_Exit:
            c.RA = ram.ReadU32(c.SP + 56u);
            c.S1 = ram.ReadU32(c.SP + 52u);
            c.S0 = ram.ReadU32(c.SP + 48u);
            c.SP = c.SP + 64u;
        }
        
        /// <summary>
        /// func_ptr_8017000C
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_013(CpuContext c, IMemory m)
        {
            // S1 is the entity, and S0 holds the aim angle across the rcos/rsin calls. The parent
            // pointer at +140 is read first. If the parent's +38 is 0, the entity is destroyed in
            // any state.
            PSMemory ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            ram.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 24u, c.RA);
            ram.WriteU32(c.SP + 16u, c.S0);
            c.A0 = ram.ReadU32(c.S1 + 140u);
            c.V0 = ram.ReadU16(c.A0 + 38u);
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = ram.ReadU16(c.S1 + 44u);
                // Dispatch on own +44: 1 waits, 0 sets up, 2 and 3 jump to their labels, and
                // anything else exits. A0 still points at the parent throughout.
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u) goto L_Exit;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u;
                            goto L_State2;
                        }
                        c.V0 = 3u;
                        if (c.V1 != c.V0) goto L_Exit;
                        goto L_State3;
                    }
                    // State 0 copies from the parent +86, +84, +20, +90, +36, +30, +136 and +138,
                    // and sets +52 = 67108864 and +25 = parent's +25 | 128.
                    c.V0 = ram.ReadU16(c.A0 + 86u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    c.A0 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 86u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.V1 + 84u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 84u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.V1 + 20u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 20u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.V1 + 90u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 90u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V1 = ram.ReadU16(c.V1 + 36u);
                    c.V0 = 67108864u;
                    ram.WriteU32(c.S1 + 52u, c.V0);
                    c.V0 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 36u, (ushort)(c.V1 & 0x0000FFFFu));
                    // +22 = parent's +22 + (own +48 >> 8), the high byte of this entity's own +48.
                    c.V1 = ram.ReadU16(c.S1 + 48u);
                    c.V0 = ram.ReadU16(c.V0 + 22u);
                    c.V1 = c.V1 >> 8;
                    c.V0 = c.V0 + c.V1;
                    ram.WriteU16(c.S1 + 22u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU8(c.A0 + 25u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    c.V0 = c.V0 | 128u;
                    ram.WriteU8(c.S1 + 25u, (byte)(c.V0 & 0x000000FFu));
                    c.V0 = ram.ReadU16(c.V1 + 30u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 30u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.V1 + 136u);
                    c.V1 = ram.ReadU32(c.S1 + 140u);
                    ram.WriteU16(c.S1 + 136u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V0 = ram.ReadU16(c.V1 + 138u);
                    ram.WriteU16(c.S1 + 138u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.RA = 2149038676u;
                    // The delay +128 = (rand & 31) + 1, so 1..32 calls.
                    SoTN_main.rand(c, m); // jal rand
                    c.V0 = c.V0 & 31u;
                    c.V1 = ram.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    ram.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0x0000FFFFu));
                    c.V1 = c.V1 + 1u;
                    ram.WriteU16(c.S1 + 44u, (ushort)(c.V1 & 0x0000FFFFu));
                    goto L_Exit;
                }
                // State 1 advances only when the parent's state halfword equals 3.
                c.V1 = ram.ReadU16(c.A0 + 44u);
                c.V0 = 3u;
                if (c.V1 != c.V0) goto L_Exit;
                c.V0 = ram.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0x0000FFFFu));
                goto L_Exit;
            // State 2: once the delay reaches 0, clears +30 and aims at (+136, +138). ratan2 gets
            // A0 = y − target y and A1 = target x − x.
            L_State2:
                c.V0 = ram.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                ram.WriteU16(c.S1 + 128u, (ushort)(c.V0 & 0x0000FFFFu));
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) goto L_Exit;
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + 6u);
                c.A0 = (uint)(short)ram.ReadU16(c.S1 + 138u);
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 136u);
                c.A1 = (uint)(short)ram.ReadU16(c.S1 + 2u);
                ram.WriteU16(c.S1 + 30u, (ushort)0u);
                c.A0 = c.V1 - c.A0;
                c.A1 = c.V0 - c.A1;
                c.RA = 2149038800u;
                SoTN_main.ratan2(c, m); // jal ratan2
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149038816u;
                SoTN_main.rcos(c, m); // jal rcos
                c.A0 = c.S0;
                // vx = rcos << 8 and vy = −rsin << 8. For angle 0, vx = 4096 << 8 = 1048576 and vy
                // = 0.
                c.V0 = c.V0 << 8;
                ram.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149038832u;
                SoTN_main.rsin(c, m); // jal rsin
                c.A0 = c.S1;
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 << 8;
                ram.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = ram.ReadU16(c.S1 + 44u);
                c.V1 = ram.ReadU32(c.S1 + 140u);
                c.V0 = c.V0 + 1u;
                ram.WriteU16(c.S1 + 44u, (ushort)(c.V0 & 0x0000FFFFu));
                // +174 is copied from the parent before SetWeaponProperties, which passes it on as
                // A2. +58 is also taken from the parent after that call.
                c.V0 = ram.ReadU16(c.V1 + 174u);
                c.A1 = 0u;
                ram.WriteU16(c.S1 + 174u, (ushort)(c.V0 & 0x0000FFFFu));
                c.RA = 2149038880u;
                SetWeaponProperties_w0_013(c, m); // jal SetWeaponProperties
                c.V0 = ram.ReadU32(c.S1 + 140u);
                c.V1 = ram.ReadU16(c.V0 + 58u);
                c.V0 = 18u;
                ram.WriteU8(c.S1 + 70u, (byte)(c.V0 & 0x000000FFu));
                c.V0 = 4u;
                ram.WriteU8(c.S1 + 71u, (byte)(c.V0 & 0x000000FFu));
                ram.WriteU16(c.S1 + 58u, (ushort)(c.V1 & 0x0000FFFFu));
                goto L_Exit;
            // State 3 moves by the velocities. With +20 nonzero the entity is destroyed once x <
            // target x; with +20 zero, once target x < x. For example target 200 with +20 = 0 ends
            // when x reaches 201.
            L_State3:
                c.V0 = ram.ReadU32(c.S1);
                c.V1 = ram.ReadU32(c.S1 + 8u);
                c.V0 = c.V0 + c.V1;
                ram.WriteU32(c.S1, c.V0);
                c.V0 = ram.ReadU32(c.S1 + 4u);
                c.V1 = ram.ReadU32(c.S1 + 12u);
                c.A0 = ram.ReadU16(c.S1 + 20u);
                c.V0 = c.V0 + c.V1;
                if (c.A0 != 0u)
                {
                    ram.WriteU32(c.S1 + 4u, c.V0);
                }
                else
                {
                    ram.WriteU32(c.S1 + 4u, c.V0);
                    c.V1 = (uint)(short)ram.ReadU16(c.S1 + 2u);
                    c.V0 = (uint)(short)ram.ReadU16(c.S1 + 136u);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    goto L_CheckTarget;
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S1 + 2u);
                c.V1 = (uint)(short)ram.ReadU16(c.S1 + 136u);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            L_CheckTarget:
                if (c.V0 == 0u) goto L_Exit;
            }
            // Reached when the parent's +38 is 0 or when the state-3 target test passes.
            c.A0 = c.S1;
            c.RA = 2149039008u;
            DestroyEntity_w0_013(c, m); // jal DestroyEntity
        L_Exit:
            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        
        /// <summary>
        /// func_ptr_80170010
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// func_ptr_80170014
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// GetWeaponId
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_013(CpuContext c, IMemory m)
        {
            // Returns the weapon number 13 in V0 and touches nothing else.
            c.V0 = 13u;
        }
        
        /// <summary>
        /// EntityWeaponShieldSpell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// func_ptr_80170024
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// func_ptr_80170028
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// WeaponUnused2C
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// WeaponUnused30
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// WeaponUnused34
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// WeaponUnused38
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_013(CpuContext c, IMemory m)
        {
        }
        
        /// <summary>
        /// WeaponUnused3C
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_013(CpuContext c, IMemory m)
        {
        }
    }
}
