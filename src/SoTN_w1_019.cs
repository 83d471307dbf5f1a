/*
 * Drives weapon entities through static methods over a shared CpuContext and memory image.
 * Arguments travel in A0–A2 and results in V0, while S0/S1 and RA are kept in per-call stack
 * frames. EntityWeaponAttack is the per-call driver: it reads and advances a step counter at +44
 * of the entity in A0, calls SetSpriteBank1, SetWeaponProperties and DestroyEntity, and keeps a
 * 52-byte record in a global table up to date. A word at one fixed address acts as a slot selector
 * shared by LoadWeaponPalette, the SetSpriteBank pair, SetWeaponProperties and step 0.
 * SetWeaponAnimation, the Decelerate pair and SetSpeedX all work on the entity whose pointer sits
 * at another fixed address, and outside calls go through Dispatcher.Call with pointers loaded from
 * fixed addresses.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    #pragma warning disable 0105

    public static class SoTN_w1_019
    {
        /// <summary>
        /// Clears the entity record passed in A0. If the 8388608 bit of its word at +52 is set, it
        /// first calls the function pointer stored at a fixed address, with A0 set to the record's
        /// word at +100. It then zeroes the first 47 words (188 bytes) of the record. S0 holds the
        /// record across the call because A0 is reused as the argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_019(CpuContext c, IMemory m)
        {
             // The cast throws InvalidCastException when m is not a PSMemory, so every method here
             // needs that concrete memory type.
             PSMemory mem = (PSMemory)m;
            // Reserves a 24-byte frame with S0 at +16 and RA at +20; both are restored before SP
            // is released, so the caller's S0 survives and the nested call may overwrite RA.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Only the 8388608 bit of the word at +52 decides whether the external call runs.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14412u);
                c.A0 = mem.ReadU32(c.S0 + 100u);
                // RA is loaded with the return address before each call, as the register calling
                // convention requires, and Dispatcher.Call gets the pointer read from memory as
                // its target.
                c.RA = 2149045644u;
                Dispatcher.Call(c, m, c.V0);
            }
            // The counter V1 runs 1..47 and is compared with A1 after each store, so exactly 47
            // words at offsets 0, 4, ..., 184 are zeroed; A0 advances only when another pass
            // follows.
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                // Interrupts.Poll runs once per pass, before the store.
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1+=1u;
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 += 4u;
            }
            // This final step leaves A0 at record + 188, one word past the last write.
            c.A0 += 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Copies one 384-halfword block into one of several 768-byte slots, then passes a 256×3
        /// rectangle and the slot area's base to LoadImage. The source comes from a pointer table
        /// indexed by A0, and the slot is the shared selector word. A null table entry skips both
        /// the copy and the upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            // 32-byte frame: RA at +24, and a rectangle of four halfwords at +16..+22.
            c.SP -= 32u;
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(c.V1 - 10928u);
            // A0 is scaled by 4 to index a table of 32-bit source pointers; for example, A0 = 2
            // reads the entry 8 bytes in.
            c.A0 <<= 2;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At += c.A0;
            c.A1 = mem.ReadU32(c.At - 10936u);
            // V0 = slot × 768, built as ((slot << 1) + slot) << 8. Slot 1 gives 768 bytes, exactly
            // the 384 halfwords copied, so consecutive slots neither overlap nor leave gaps.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 8;
            c.V1 = 2147942400u;
            c.V1 -= 4660u;
            // A null source pointer skips both the copy and LoadImage; only RA is restored and the
            // frame popped.
            if (c.A1 == 0)
            {
                c.V1 += c.V0;
            }
            else
            {
                c.V1 += c.V0;
                c.A0 = 0u;
                // Copies until A0 reaches 384; source and destination each advance 2 bytes per
                // pass, 768 bytes in total.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A1);
                    c.A1 += 2u;
                    c.A0+=1u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V1 += 2u;
                }
                c.V1 += 2u;
                // Rectangle at SP+16: x 0, y 241, width 256, height 3. That is 768 halfwords,
                // twice the 384 of one slot.
                c.V0 = 256u;
                mem.WriteU16(c.SP + 20u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22u, (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                // The upload source is the base of the slot area, not the slot just written, so
                // slots 0 and 1 are sent together whichever one changed.
                c.A1 = 2147942400u;
                c.A1 -= 4660u;
                mem.WriteU16(c.SP + 16u, (ushort)0);
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.RA = 2149045832u;
                SoTN_main.LoadImage(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }

        /// <summary>
        /// Runs LoadWeaponPalette's code from just after its frame setup and index scaling, so the
        /// caller must prepare state. A0 must already be the byte offset (index × 4) and V1 the
        /// slot number. SP must point at a 32-byte frame whose +24 word holds the return address,
        /// because the method writes the rectangle at SP+16..22, reloads RA from SP+24 and releases
        /// 32 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017D5D4_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.At = 2149056512u;
            c.At += c.A0;
            c.A1 = mem.ReadU32(c.At - 10936u);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 8;
            c.V1 = 2147942400u;
            c.V1 -= 4660u;
            // A null table entry again means no copy and no upload.
            if (c.A1 == 0)
            {
                c.V1 += c.V0;
            }
            else
            {
                c.V1 += c.V0;
                c.A0 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A1);
                    c.A1 += 2u;
                    c.A0+=1u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V1 += 2u;
                }
                c.V1 += 2u;
                c.V0 = 256u;
                mem.WriteU16(c.SP + 20u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22u, (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                c.A1 = 2147942400u;
                c.A1 -= 4660u;
                mem.WriteU16(c.SP + 16u, (ushort)0);
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.RA = 2149045832u;
                SoTN_main.LoadImage(c, m);
            }
            // RA comes back from the caller frame's +24 word, and the 32 bytes released are the
            // ones that caller reserved.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }

        /// <summary>
        /// Stores A0 into a table whose base pointer is read from a fixed address: at +64 when the
        /// shared slot word is zero, otherwise at +72, 8 bytes further.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 10928u);
            if (c.V0 == 0)
            {
                c.V1 += 64u;
            }
            else
            {
                c.V1 += 64u;
                c.V1 += 8u;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same selection as SetSpriteBank1 but at +68 or +76, so for either slot value the two
        /// bank words sit 4 bytes apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(c.V0 - 10928u);
            if (c.V0 == 0)
            {
                c.V1 += 68u;
            }
            else
            {
                c.V1 += 68u;
                c.V1 += 8u;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes A0's low byte to +172 of the entity whose pointer is stored at a fixed address,
        /// and zeroes the halfwords at +80 and +82, so a new +172 value always comes with both
        /// cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            mem.WriteU8(c.V0 + 172u, (byte)c.A0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15432u);
            mem.WriteU16(c.V0 + 82u, (ushort)0);
            mem.WriteU16(c.V0 + 80u, (ushort)0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the same global entity toward zero by A0 without crossing
        /// it. A negative value gains A0, a non-negative one loses A0, and a result that changes
        /// sign is stored as 0. For example, -12288 with A0 = 4096 becomes -8192, while -2048 would
        /// become +2048 and is stored as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                // Landing exactly on 0 counts as no overshoot here, so 0 is stored directly.
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                // The overshooting sum is written and then immediately overwritten, leaving 0.
                mem.WriteU32(c.V1 + 8u, c.V0);
                mem.WriteU32(c.V1 + 8u, 0u);
                return;
            }
            // Zero takes this branch; with A0 > 0 it goes negative and ends as 0.
            c.V0 -= c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 8u, c.V0);
            mem.WriteU32(c.V1 + 8u, 0u);
        }

        /// <summary>
        /// Same step toward zero as DecelerateX, applied to the signed word at +12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15432u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                mem.WriteU32(c.V1 + 12u, c.V0);
                mem.WriteU32(c.V1 + 12u, 0u);
                return;
            }
            c.V0 -= c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12u, c.V0);
            mem.WriteU32(c.V1 + 12u, 0u);
        }

        /// <summary>
        /// Stores A0 as the word at +8 of the global entity, the same word DecelerateX reduces. A0
        /// is negated when the halfword at +20 equals 1; for example, A0 = 98304 stores -98304. Any
        /// other +20 value keeps the sign.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V1 = mem.ReadU16(c.A1 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0u - c.A0;
            }
            mem.WriteU32(c.A1 + 8u, c.A0);
        }

        /// <summary>
        /// Acts on the value in A0. 0 destroys the record at a fixed address unconditionally. 1
        /// destroys the same record only when the halfword at another fixed address is non-zero,
        /// then clears that halfword. Any other value does nothing. S0 keeps A0 because
        /// DestroyEntity reuses A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            if (c.S0 != 0)
            {
                mem.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 += 16280u;
                c.RA = 2149046188u;
                DestroyEntity_w1_019(c, m);
            }
            // After the 0 case S0 is still 0, so the second test cannot also fire in the same
            // call.
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                c.S0 = 2147942400u;
                c.S0 += 12136u;
                c.V0 = mem.ReadU16(c.S0);
                if (c.V0 != 0)
                {
                    c.A0 = 2147942400u;
                    c.A0 += 16280u;
                    c.RA = 2149046240u;
                    DestroyEntity_w1_019(c, m);
                    // The halfword is cleared after DestroyEntity returns, so later calls with 1
                    // skip the destroy until it is set again.
                    mem.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Calls the pointer at a fixed address with A0 = shared slot word, A1 = a stack buffer at
        /// SP+16 and A2 = signed entity +174, then copies buffer fields into the entity in S0. The
        /// mode in A1 (kept in S1) decides what is copied. Modes 0 and 1 copy seven fields and make
        /// a second call with the entity. Mode 2 copies one field, and a negative mode or one above
        /// 2 copies none. In every mode an entity whose +60 halfword is 4 ends with +64 = 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            // 88-byte frame: the buffer spans SP+16 to at least SP+65, with S0, S1 and RA saved at
            // +72, +76 and +80 above it.
            c.SP -= 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU32(c.A0 - 10928u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14384u);
            mem.WriteU32(c.SP + 76u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 80u, c.RA);
            // Read as signed, so 0xFFFF at +174 is passed as -1.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 2149046316u;
            Dispatcher.Call(c, m, c.V0);
            // S1 is compared signed, so a negative mode takes this branch and copies nothing.
            if ((int)c.S1 < 0)
            {
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 2u;
                    // Buffer offsets relative to SP+16: +8 goes to entity +64, +12 to +66, +40 to
                    // +60, byte +26 to +73, +38 to +88, +42 to +106 and +48 to +50.
                    c.V0 = mem.ReadU16(c.SP + 24u);
                    mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 28u);
                    mem.WriteU16(c.S0 + 66u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 56u);
                    mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 42u);
                    mem.WriteU8(c.S0 + 73u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 54u);
                    mem.WriteU16(c.S0 + 88u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 58u);
                    mem.WriteU16(c.S0 + 106u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 64u);
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 2147745792u;
                    // The second call gets the entity itself in A0, after the copied fields are in
                    // place.
                    c.V0 = mem.ReadU32(c.V0 - 14332u);
                    c.A0 = c.S0;
                    c.RA = 2149046452u;
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    c.V0 = 2u;
                    // Mode 2 copies only the buffer's +8 halfword into entity +64.
                    if (c.S1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.SP + 24u);
                        mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    }
                }
            }
            // Checked after the copies, so a +60 of 4 copied in modes 0 and 1 overrides the +64
            // just written with 255.
            c.V1 = mem.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP += 88u;
        }

        /// <summary>
        /// Runs one call of a step machine on the entity in A0, stepped by the counter at +44. Step
        /// 0 reserves a 52-byte record in a global table and primes it. Step 1 shrinks the
        /// half-size at +126 by 16 per call, then sets up the entity through SetWeaponProperties.
        /// Steps 2 and 3 adjust flags, sizes and +30 until the signed +82 goes negative. Unless the
        /// entity is destroyed, the tail rewrites the record's four corners around (+2, +6) and its
        /// twelve shared bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_019(CpuContext c, IMemory m)
        {
             PSMemory mem = (PSMemory)m;
            // advance makes the tail increment +44, and destroy replaces the tail with
            // DestroyEntity. Step 2 increments +44 itself, so it leaves advance false.
            bool advance = false;
            bool destroy = false;
            c.SP -= 32u;
            mem.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28u, c.RA);
            // Step 1 is tested first and steps 0, 2 and 3 are handled in the else branch. Counter
            // values above 3 run only the tail.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                c.V0 = 2147942400u;
                // Steps 0, 1 and 2 copy halfwords from two fixed global addresses into +2 and +6,
                // the centre the tail uses.
                c.V0 = mem.ReadU16(c.V0 + 13274u);
                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 13278u);
                // +126 is read signed, so 15 - 16 reads back as -1. From 127 it goes 127, 111,
                // ..., 15, -1: eight calls subtract 16, and the ninth sees -1 < 9 and runs the
                // transition.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126u);
                mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 9 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    // Record offset = index × 52, built as ((((i << 1) + i) << 2) + i) << 2; index
                    // 2 gives 104. The store lands at record field +50, since 28702 is 50 past the
                    // table base the tail uses, replacing the 53 set in step 0 with 8.
                    c.V1 = mem.ReadU32(c.S0 + 100u);
                    c.A1 = 0u;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 8u;
                    c.At = 2148007936u;
                    c.At += c.V0;
                    mem.WriteU16(c.At + 28702u, (ushort)c.V1);
                    c.V0 = 2149056512u;
                    c.V0 -= 10964u;
                    // +76 gets a fixed address value. Because +126 is zeroed below, the tail
                    // places all four corners on the same point while it stays zero.
                    mem.WriteU32(c.S0 + 76u, c.V0);
                    c.V0 = mem.ReadU32(c.S0 + 52u);
                    c.V1 = 1048576u;
                    mem.WriteU16(c.S0 + 126u, (ushort)0);
                    // Sets the 1048576 bit of +52, keeping the other bits.
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52u, c.V0);
                    c.RA = 2149047192u;
                    // A1 was set to 0 above, so SetWeaponProperties runs its full-copy mode.
                    SetWeaponProperties_w1_019(c, m);
                    advance = true;
                }
                else
                {
                    c.A0 = c.S0;
                    // V1 still holds the signed +126 value read above.
                    c.V0 = c.V1 - 16u;
                    mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Step 0: the pointer called with A0 = 4 and A1 = 1 returns a value whose
                        // low 16 bits, sign-extended, become the record index at +100. -1 means no
                        // index, and the entity is then destroyed.
                        c.A0 = 4u;
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13274u);
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13278u);
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 1u;
                        c.RA = 2149046652u;
                        Dispatcher.Call(c, m, c.V0);
                        // Shifting left and then arithmetically right by 16 keeps the low halfword
                        // with its sign, so both 0x0001FFFF and 0xFFFFFFFF compare equal to -1.
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 4294967295u;
                        if (c.V0 == c.V1)
                        {
                            mem.WriteU32(c.S0 + 100u, c.V0);
                            destroy = true;
                        }
                        else
                        {
                            mem.WriteU32(c.S0 + 100u, c.V0);
                            c.A0 = 2149056512u;
                            c.A0 -= 12224u;
                            c.RA = 2149046688u;
                            // A0 is a fixed address, stored at +64 or +72 of the bank table
                            // depending on the slot word.
                            SetSpriteBank1_w1_019(c, m);
                            c.V1 = 2149056512u;
                            c.V1 = mem.ReadU32(c.V1 - 10928u);
                            // Only the low 16 bits of this constant reach +84.
                            c.V0 = 4294934544u;
                            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                            c.V0 = 272u;
                            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.V0 = 100u;
                            // A non-zero slot word shifts +84 and +90 by 2 and +22 by 24; for
                            // example, +90 goes 100 → 102 and +22 goes 272 → 296.
                            if (c.V1 == 0)
                            {
                                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 84u);
                                c.V1 = mem.ReadU16(c.S0 + 90u);
                                c.V0 += 2u;
                                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 22u);
                                c.V1 += 2u;
                                mem.WriteU16(c.S0 + 90u, (ushort)c.V1);
                                c.V0 += 24u;
                                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            }
                            // Primes the record at table base + index × 52. The twelve bytes at
                            // +4..6, +16..18, +28..30 and +40..42 start at 0, since the tail
                            // raises +42 and copies it to the other eleven. +50 is 53 until step 1
                            // writes 8.
                            c.V1 = mem.ReadU32(c.S0 + 100u);
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 <<= 2;
                            c.V0 += c.V1;
                            c.V0 <<= 2;
                            c.V1 = 2148007936u;
                            c.V1 += 28652u;
                            c.A2 = c.V0 + c.V1;
                            c.V0 = 26u;
                            mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
                            c.V0 = 432u;
                            mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
                            c.V0 = 64u;
                            mem.WriteU8(c.A2 + 12u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 36u, (byte)c.V0);
                            c.V0 = 192u;
                            mem.WriteU8(c.A2 + 25u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 13u, (byte)c.V0);
                            c.V0 = 127u;
                            mem.WriteU8(c.A2 + 24u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 48u, (byte)c.V0);
                            c.V0 = 255u;
                            mem.WriteU8(c.A2 + 49u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 37u, (byte)c.V0);
                            mem.WriteU8(c.A2 + 42u, (byte)0);
                            mem.WriteU8(c.A2 + 41u, (byte)0);
                            mem.WriteU8(c.A2 + 40u, (byte)0);
                            mem.WriteU8(c.A2 + 30u, (byte)0);
                            mem.WriteU8(c.A2 + 29u, (byte)0);
                            mem.WriteU8(c.A2 + 28u, (byte)0);
                            mem.WriteU8(c.A2 + 18u, (byte)0);
                            mem.WriteU8(c.A2 + 17u, (byte)0);
                            mem.WriteU8(c.A2 + 16u, (byte)0);
                            mem.WriteU8(c.A2 + 6u, (byte)0);
                            mem.WriteU8(c.A2 + 5u, (byte)0);
                            mem.WriteU8(c.A2 + 4u, (byte)0);
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU16(c.V0 + 13308u);
                            c.V1 = 53u;
                            mem.WriteU16(c.A2 + 50u, (ushort)c.V1);
                            c.V0 += 4u;
                            mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
                            c.V0 = 127u;
                            // 127 is the starting half-size that step 1 counts down.
                            mem.WriteU16(c.S0 + 126u, (ushort)c.V0);
                            // 75759616 includes the 8388608 bit, so a later DestroyEntity calls
                            // the external pointer with the record index at +100. It also includes
                            // the 262144 bit that step 2 may clear.
                            c.V0 = 75759616u;
                            mem.WriteU16(c.S0 + 20u, (ushort)0);
                            mem.WriteU32(c.S0 + 52u, c.V0);
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU16(c.V1 + 13308u);
                            c.V0 = 7u;
                            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = 256u;
                            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                            c.V1 += 4u;
                            mem.WriteU16(c.S0 + 36u, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            // Two calls to the same pointer, with 1583 and then 1620 in A0; A0 is
                            // reloaded each time because the call may change it.
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                            c.A0 = 1583u;
                            c.RA = 2149047012u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14372u);
                            c.A0 = 1620u;
                            c.RA = 2149047032u;
                            Dispatcher.Call(c, m, c.V0);
                            // Sets a global halfword to 4 only when an index was obtained; the -1
                            // path never reaches here.
                            c.V0 = 4u;
                            c.At = 2147942400u;
                            mem.WriteU16(c.At + 12056u, (ushort)c.V0);
                            advance = true;
                        }
                    }
                    else
                    {
                        c.A0 = 4u;
                    }
                }
                else
                {
                    // Step 2 zeroes +60 and takes the global centre again. When the whole word at
                    // +80 equals 65539 (65536 | 3), the byte at +24 becomes 48.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        mem.WriteU16(c.S0 + 60u, (ushort)0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13274u);
                        c.V1 = mem.ReadU32(c.S0 + 80u);
                        c.A0 = 65536u;
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU16(c.V0 + 13278u);
                        c.A0 = c.A0 | 3u;
                        if (c.V1 != c.A0)
                        {
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            c.V0 = 48u;
                            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                        }
                        // Only the low halfword of +80 is compared with 5. On a match, +108
                        // becomes 128, the 262144 bit of +52 is cleared (mask 0xFFFBFFFF), the 8
                        // bit of byte +25 is set and +44 moves to 3 directly. Otherwise step 2
                        // repeats on the next call.
                        c.V1 = mem.ReadU16(c.S0 + 80u);
                        c.V0 = 5u;
                        if (c.V1 != c.V0)
                        {
                            c.A1 = 4294639616u;
                        }
                        else
                        {
                            c.A1 = 4294639616u;
                            c.A1 = c.A1 | 65535u;
                            c.A0 = mem.ReadU16(c.S0 + 44u);
                            c.V0 = 128u;
                            mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                            c.V0 = mem.ReadU32(c.S0 + 52u);
                            c.V1 = mem.ReadU8(c.S0 + 25u);
                            c.A0+=1u;
                            c.V0 = c.V0 & c.A1;
                            c.V1 = c.V1 | 8u;
                            mem.WriteU32(c.S0 + 52u, c.V0);
                            mem.WriteU8(c.S0 + 25u, (byte)c.V1);
                            mem.WriteU16(c.S0 + 44u, (ushort)c.A0);
                        }
                    }
                    else
                    {
                        c.V0 = 3u;
                        if (c.V1 == c.V0)
                        {
                            // Step 3: +26 and +28 both become the old +26 plus 16, and +30 grows
                            // by 64 per call.
                            c.V0 = mem.ReadU16(c.S0 + 26u);
                            c.V1 = mem.ReadU8(c.S0 + 108u);
                            c.V0 += 16u;
                            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 30u);
                            // Adding 254 to a byte subtracts 2, so +108 falls 128 → 126 → ... → 4
                            // and stops there, since 4 < 5.
                            c.V1 = (uint)(c.V1 < 5u ? 1 : 0);
                            c.V0 += 64u;
                            if (c.V1 != 0)
                            {
                                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                                c.V0 = mem.ReadU8(c.S0 + 108u);
                                c.V0 += 254u;
                                mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                            }
                            // Read signed; step 3 ends only when +82 is negative, and this method
                            // never writes +82.
                            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
                            if ((int)c.V0 < 0)
                            {
                                destroy = true;
                            }
                        }
                    }
                }
            }
            if (destroy)
            {
                // DestroyEntity zeroes the entity and the tail is skipped, so no corners are
                // written through an index of -1.
                c.A0 = c.S0;
                c.RA = 2149047412u;
                DestroyEntity_w1_019(c, m);
            }
            else
            {
                if (advance)
                {
                    c.V0 = mem.ReadU16(c.S0 + 44u);
                    c.V0+=1u;
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                // Tail: A2 = table base + index × 52 and s = +126. Corners are written as (x - s,
                // y - s) at +8/+10, (x + s, y - s) at +20/+22, (x - s, y + s) at +32/+34 and (x +
                // s, y + s) at +44/+46. For example, x = 128, y = 100, s = 15 gives 113..143
                // across and 85..115 down.
                c.A0 = 2148007936u;
                c.A0 += 28652u;
                c.V1 = mem.ReadU32(c.S0 + 100u);
                c.A1 = mem.ReadU16(c.S0 + 126u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.A2 = c.V0 + c.A0;
                c.V1 = mem.ReadU16(c.S0 + 2u);
                c.A0 = mem.ReadU16(c.S0 + 6u);
                c.V0 = c.V1 - c.A1;
                c.V1 += c.A1;
                mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = c.A0 - c.A1;
                mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
                mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
                c.V1 = mem.ReadU8(c.A2 + 42u);
                c.A0 += c.A1;
                mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
                // Byte +42 rises by 16 per call and is capped at 128: from 0 it reaches 128 on the
                // eighth call and stays there, since 144 is cut back to 128.
                c.V1 += 16u;
                mem.WriteU8(c.A2 + 42u, (byte)c.V1);
                c.V0 = mem.ReadU8(c.A2 + 42u);
                mem.WriteU16(c.A2 + 46u, (ushort)c.A0);
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
                }
                else
                {
                    mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
                    c.V0 = 128u;
                    mem.WriteU8(c.A2 + 42u, (byte)c.V0);
                }
                // The capped byte is copied into the other eleven bytes, so all twelve are equal
                // after every call.
                c.V0 = mem.ReadU8(c.A2 + 42u);
                mem.WriteU8(c.A2 + 41u, (byte)c.V0);
                mem.WriteU8(c.A2 + 40u, (byte)c.V0);
                mem.WriteU8(c.A2 + 30u, (byte)c.V0);
                mem.WriteU8(c.A2 + 29u, (byte)c.V0);
                mem.WriteU8(c.A2 + 28u, (byte)c.V0);
                mem.WriteU8(c.A2 + 18u, (byte)c.V0);
                mem.WriteU8(c.A2 + 17u, (byte)c.V0);
                mem.WriteU8(c.A2 + 16u, (byte)c.V0);
                mem.WriteU8(c.A2 + 6u, (byte)c.V0);
                mem.WriteU8(c.A2 + 5u, (byte)c.V0);
                mem.WriteU8(c.A2 + 4u, (byte)c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }

        /// <summary>
        /// Empty body: calling it changes no register or memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_019(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Only sets V0, the register callers read results from, to 19; it touches no memory and
        /// needs no stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_019(CpuContext c, IMemory m)
        {
            c.V0 = 19u;
        }

        /// <summary>
        /// Empty body, so calls return with the context and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_019(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Empty body, like the other entries without code here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_019(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_019(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Empty body; returns immediately.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_019(CpuContext c, IMemory m)
        {
        }
    }
}
