/*
 * Weapon entity routines that work on a CpuContext register set and a PSMemory: arguments arrive
 * in A0–A3, results leave in V0, S0/S1/RA are saved in a stack frame below SP and restored before
 * return, and every entity field is a fixed byte offset from an entity address. Three shared words
 * tie the methods together. A selector word at 2149056512-22196 picks a slot in LoadWeaponPalette,
 * SetSpriteBank1/2, SetWeaponProperties and both updaters; a pointer at 2147942400-15432 names the
 * entity that SetWeaponAnimation, DecelerateX/Y and SetSpeedX change; a pointer at
 * 2147745792-14456 locates the sprite-bank record. EntityWeaponAttack and func_ptr_80170004 each
 * update one entity per call, run one-time setup while the step halfword at +44 is 0, and end the
 * entity with DestroyEntity, which zeroes its record; routines outside this class are reached
 * through Dispatcher.Call with addresses read from memory or given as constants.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static class SoTN_w0_034
    {
        /// <summary>
        /// Clears the entity whose address arrives in A0. If bit 8388608 of its word at +52 is set,
        /// it first calls the routine whose address is stored at 2147745792-14412, passing the
        /// entity's word at +100 in A0; it then writes zero to 47 consecutive words, +0 through
        /// +184, 188 bytes in all. S0 keeps the entity address across that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // A 24-byte frame: S0 and RA are spilled at +16 and +20 because S0 is reused for the
            // entity and RA is overwritten by the call below; both are read back just before SP is
            // restored.
            c.SP = unchecked(c.SP - 24u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 20u), c.RA);
            c.V0 = mem.ReadU32(unchecked(c.S0 + 52u));
            c.V1 = 8388608u;
            c.V0 = unchecked(c.V0 & c.V1);
            if ((c.V0 != 0u)) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 14412u));
                c.A0 = mem.ReadU32(unchecked(c.S0 + 100u));
                // RA is set to the return address the callee sees before Dispatcher.Call runs the
                // code at the address held in V0.
                c.RA = 2149034376u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            // Each pass writes one zero word and then counts; the pointer advances only while the
            // count is still below 47, so with V1 running 1..47 exactly 47 words are cleared and
            // the loop breaks right after the write at +184.
            while(true)
            {
                Interrupts.Poll(c, m);
                 {
                    mem.WriteU32(c.A0, 0u);
                    c.V1 = unchecked(c.V1 + 1u);
                    c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
                    if((c.V0 == 0u))
                        break;
                }
                c.A0 = unchecked(c.A0 + 4u);
            }
            c.A0 = unchecked(c.A0 + 4u);
            c.RA = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 24u);
        }

        /// <summary>
        /// Copies 384 halfwords (768 bytes) from the source named by entry A0 of a word table at
        /// 2149056512-22204 into a buffer at 2147942400-4660, offset by the selector word times 768
        /// bytes, then passes a rectangle and the buffer start to SoTN_main.LoadImage. A zero table
        /// entry skips both the copy and the upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 32u);
            c.V1 = 2149056512u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 22196u));
            // A0 becomes a byte offset into the word table: entry 3 is read at offset 12.
            c.A0 = unchecked(c.A0 << 2);
            mem.WriteU32(unchecked(c.SP + 24u), c.RA);
            c.At = 2149056512u;
            c.At = unchecked(c.At + c.A0);
            c.A1 = mem.ReadU32(unchecked(c.At - 22204u));
            // Destination offset = ((sel<<1)+sel)<<8 = sel*768; for selector 1 that is 768 bytes,
            // exactly one 384-halfword copy, so slot 0 and slot 1 sit back to back.
            c.V0 = unchecked(c.V1 << 1);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 << 8);
            c.V1 = 2147942400u;
            c.V1 = unchecked(c.V1 - 4660u);
            if ((c.A1 == 0u)) {
                c.V1 = unchecked(c.V0 + c.V1);
            } else {
                c.V1 = unchecked(c.V0 + c.V1);
                c.A0 = 0u;
                // Same shape as the clear loop: copy, count, and advance only while the count is
                // below 384 (unsigned), so exactly 384 halfwords move and the source ends 768
                // bytes past its start.
                while(true)
                {
                    Interrupts.Poll(c, m);
                     {
                        c.V0 = mem.ReadU16(c.A1);
                        c.A1 = unchecked(c.A1 + 2u);
                        c.A0 = unchecked(c.A0 + 1u);
                        mem.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = (c.A0 < 384u) ? 1u : 0u;
                        if((c.V0 == 0u))
                            break;
                    }
                    c.V1 = unchecked(c.V1 + 2u);
                }
                c.V1 = unchecked(c.V1 + 2u);
                // The four halfwords at SP+16..22 hold 0, 241, 256, 3 in that order (x, y, width,
                // height in the libgpu RECT layout) and A0 points at them; 256×3 = 768 halfwords,
                // twice one copy, so the upload covers both selector slots starting from the
                // unoffset buffer base in A1.
                c.V0 = 256u;
                mem.WriteU16(unchecked(c.SP + 20u), (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(unchecked(c.SP + 22u), (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = unchecked(c.SP + 16u);
                c.A1 = 2147942400u;
                c.A1 = unchecked(c.A1 - 4660u);
                mem.WriteU16(unchecked(c.SP + 16u), 0);
                mem.WriteU16(unchecked(c.SP + 18u), (ushort)c.V0);
                c.RA = 2149034564u;
                SoTN_main.LoadImage(c, m);
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 24u));
            c.SP = unchecked(c.SP + 32u);
        }

        /// <summary>
        /// Stores A0 as a word into the record whose address is held at 2147745792-14456: at +64
        /// when the selector word is zero, at +72 (64+8) otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 14456u));
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 22196u));
            if ((c.V0 == 0u)) {
                c.V1 = unchecked(c.V1 + 64u);
            } else {
                c.V1 = unchecked(c.V1 + 64u);
                c.V1 = unchecked(c.V1 + 8u);
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same rule as SetSpriteBank1 one word further on: +68 when the selector word is zero, +76
        /// otherwise, so each selector slot owns a pair of adjacent words.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 14456u));
            c.V0 = 2149056512u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 22196u));
            if ((c.V0 == 0u)) {
                c.V1 = unchecked(c.V1 + 68u);
            } else {
                c.V1 = unchecked(c.V1 + 68u);
                c.V1 = unchecked(c.V1 + 8u);
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Acts on the entity whose address is held at 2147942400-15432, not on an address in A0:
        /// stores the low byte of A0 at +172 and clears the halfwords at +82 and +80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 15432u));
            mem.WriteU8(unchecked(c.V0 + 172u), (byte)c.A0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 15432u));
            mem.WriteU16(unchecked(c.V0 + 82u), 0);
            mem.WriteU16(unchecked(c.V0 + 80u), 0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the entity addressed by 2147942400-15432 toward zero by
        /// A0, clamping to zero instead of crossing it. Example: -300 with A0 500 gives 200, which
        /// has crossed zero, so 0 is stored; 300 with A0 100 gives 200, stored as is. A zero speed
        /// counts as non-negative, so subtracting a positive A0 goes negative and is clamped back
        /// to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 15432u));
            c.V0 = mem.ReadU32(unchecked(c.V1 + 8u));
            if (((int)(c.V0) < 0)) {
                c.V0 = unchecked(c.A0 + c.V0);
                if (((int)(c.V0) <= 0)) {
                    mem.WriteU32(unchecked(c.V1 + 8u), c.V0);
                    return;
                }
                // The unclamped sum is written first and then overwritten with 0, so only 0
                // remains.
                mem.WriteU32(unchecked(c.V1 + 8u), c.V0);
                mem.WriteU32(unchecked(c.V1 + 8u), 0u);
            } else {
                c.V0 = unchecked(c.V0 - c.A0);
                if (((int)(c.V0) >= 0)) {
                    mem.WriteU32(unchecked(c.V1 + 8u), c.V0);
                    return;
                }
                mem.WriteU32(unchecked(c.V1 + 8u), c.V0);
                mem.WriteU32(unchecked(c.V1 + 8u), 0u);
            }
        }

        /// <summary>
        /// Same clamp-toward-zero rule as DecelerateX, applied to the signed word at +12 of the
        /// same pointed-to entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(unchecked(c.V1 - 15432u));
            c.V0 = mem.ReadU32(unchecked(c.V1 + 12u));
            if (((int)(c.V0) < 0)) {
                c.V0 = unchecked(c.A0 + c.V0);
                if (((int)(c.V0) <= 0)) {
                    mem.WriteU32(unchecked(c.V1 + 12u), c.V0);
                    return;
                }
                mem.WriteU32(unchecked(c.V1 + 12u), c.V0);
                mem.WriteU32(unchecked(c.V1 + 12u), 0u);
            } else {
                c.V0 = unchecked(c.V0 - c.A0);
                if (((int)(c.V0) >= 0)) {
                    mem.WriteU32(unchecked(c.V1 + 12u), c.V0);
                    return;
                }
                mem.WriteU32(unchecked(c.V1 + 12u), c.V0);
                mem.WriteU32(unchecked(c.V1 + 12u), 0u);
            }
        }

        /// <summary>
        /// Writes A0 as the word at +8 of the entity addressed by 2147942400-15432, negated when
        /// that entity's halfword at +20 equals 1; any other value there keeps the sign. Example:
        /// A0 294912 with +20 = 1 stores -294912.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(unchecked(c.A1 - 15432u));
            c.V1 = mem.ReadU16(unchecked(c.A1 + 20u));
            c.V0 = unchecked(1u + 0u);
            if ((c.V1 == c.V0)) {
                c.A0 = unchecked(0u - c.A0);
            }
            mem.WriteU32(unchecked(c.A1 + 8u), c.A0);
        }

        /// <summary>
        /// A0 selects what to clear. 0 clears the fixed entity at 2147942400+16280 through
        /// DestroyEntity; 1 clears that same entity only when the halfword at 2147942400+12136 is
        /// non-zero, and then zeroes that halfword; any other value clears nothing. S0 holds the
        /// argument across the calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 24u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            if ((c.S0 != 0u)) {
                mem.WriteU32(unchecked(c.SP + 20u), c.RA);
            } else {
                mem.WriteU32(unchecked(c.SP + 20u), c.RA);
                c.A0 = 2147942400u;
                c.A0 = unchecked(c.A0 + 16280u);
                c.RA = 2149034920u;
                DestroyEntity_w0_034(c, m);
            }
            c.V0 = unchecked(1u + 0u);
            if ((c.S0 == c.V0)) {
                c.S0 = 2147942400u;
                c.S0 = unchecked(c.S0 + 12136u);
                c.V0 = mem.ReadU16(c.S0);
                if ((c.V0 != 0u)) {
                    c.A0 = 2147942400u;
                    c.A0 = unchecked(c.A0 + 16280u);
                    c.RA = 2149034972u;
                    DestroyEntity_w0_034(c, m);
                    // With the halfword zeroed, a second call with 1 finds it zero and clears
                    // nothing.
                    mem.WriteU16(c.S0, 0);
                }
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 24u);
        }

        /// <summary>
        /// A0 is an entity, A1 a mode. It first calls the routine held at 2147745792-14384 with the
        /// selector word in A0, a scratch area at SP+16 in A1 and the sign-extended halfword at
        /// entity+174 in A2, then reads fields back from that scratch area into the entity
        /// according to the mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 88u);
            mem.WriteU32(unchecked(c.SP + 72u), c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = mem.ReadU32(unchecked(c.A0 - 22196u));
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 14384u));
            mem.WriteU32(unchecked(c.SP + 76u), c.S1);
            c.S1 = c.A1;
            mem.WriteU32(unchecked(c.SP + 80u), c.RA);
            c.A2 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 174u)));
            c.A1 = unchecked(c.SP + 16u);
            c.RA = 2149035048u;
            Dispatcher.Call(c, m, c.V0);
            // Mode dispatch: negative modes and modes above 2 copy nothing and go straight to the
            // final check; 0 and 1 copy seven fields and call a further routine; 2 copies only the
            // field for +64.
            if (((int)(c.S1) < 0)) {
                c.V0 = ((int)(c.S1) < 2u) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.S1) < 2u) ? 1u : 0u;
                if ((c.V0 != 0u)) {
                    c.V0 = unchecked(2u + 0u);
                } else {
                    c.V0 = unchecked(2u + 0u);
                    if ((c.S1 != c.V0)) {
                        goto L1;
                    }
                    goto L0;
                }
                // Scratch offsets are relative to SP+16: scratch+8 to +64, +12 to +66, +40 to +60,
                // byte +26 to +73, +38 to +88, +42 to +106, +48 to +50.
                c.V0 = mem.ReadU16(unchecked(c.SP + 24u));
                mem.WriteU16(unchecked(c.S0 + 64u), (ushort)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.SP + 28u));
                mem.WriteU16(unchecked(c.S0 + 66u), (ushort)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.SP + 56u));
                mem.WriteU16(unchecked(c.S0 + 60u), (ushort)c.V0);
                c.V0 = mem.ReadU8(unchecked(c.SP + 42u));
                mem.WriteU8(unchecked(c.S0 + 73u), (byte)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.SP + 54u));
                mem.WriteU16(unchecked(c.S0 + 88u), (ushort)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.SP + 58u));
                mem.WriteU16(unchecked(c.S0 + 106u), (ushort)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.SP + 64u));
                mem.WriteU16(unchecked(c.S0 + 50u), (ushort)c.V0);
                // Modes 0 and 1 only: calls the routine stored at 2147745792-14332 with the entity
                // in A0 after the fields are in place.
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 14332u));
                c.A0 = c.S0;
                c.RA = 2149035184u;
                Dispatcher.Call(c, m, c.V0);
                goto L1;
                L0:
                c.V0 = mem.ReadU16(unchecked(c.SP + 24u));
                mem.WriteU16(unchecked(c.S0 + 64u), (ushort)c.V0);
            }
            // Runs for every mode: when the halfword at +60 equals 4, +64 is forced to 255,
            // overriding any value just copied.
            L1:
            c.V1 = mem.ReadU16(unchecked(c.S0 + 60u));
            c.V0 = unchecked(4u + 0u);
            if ((c.V1 != c.V0)) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                mem.WriteU16(unchecked(c.S0 + 64u), (ushort)c.V0);
            }
            c.RA = mem.ReadU32(unchecked(c.SP + 80u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 76u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 72u));
            c.SP = unchecked(c.SP + 88u);
        }

        /// <summary>
        /// Updates the attack entity in A0. Each call copies the words at 2147942400+13272/+13276
        /// into entity +0/+4 and the halfword at +13292 into +20, then picks a 16-byte record from
        /// the table at 2149056512-22220 using bits 8–14 of the entity halfword at +48. The entity
        /// survives only while the byte counter at 2147942400+13444 lies in [record byte +12, that
        /// byte + 7), the halfword at +12134 is non-zero and a final check routine returns
        /// non-negative; otherwise DestroyEntity clears it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 + 13272u));
            c.SP = unchecked(c.SP - 32u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 24u), c.RA);
            mem.WriteU32(unchecked(c.SP + 20u), c.S1);
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(unchecked(c.V0 + 13276u));
            mem.WriteU32(unchecked(c.S0 + 4u), c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S0 + 48u));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(unchecked(c.V1 + 13292u));
            // (h>>4)&2032 keeps bits 8–14 already multiplied by 16: h = 768 gives 48, the record
            // at index 3.
            c.V0 = unchecked(c.V0 >> 4);
            c.V0 = unchecked(c.V0 & 2032u);
            mem.WriteU16(unchecked(c.S0 + 20u), (ushort)c.V1);
            c.V1 = 2149056512u;
            c.V1 = unchecked(c.V1 - 22220u);
            c.S1 = unchecked(c.V0 + c.V1);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU8(unchecked(c.A0 + 13444u));
            c.V1 = mem.ReadU8(unchecked(c.S1 + 12u));
            // Example: record start 10 with counter 12 passes both tests (12 ≥ 10 and 12 < 17);
            // counter 9 or 17 falls through to DestroyEntity.
            c.V0 = ((byte)(c.A0) < (byte)(c.V1)) ? 1u : 0u;
            if ((c.V0 != 0u)) {
                c.V0 = unchecked(c.V1 + 7u);
            } else {
                c.V0 = unchecked(c.V1 + 7u);
                c.V0 = ((int)(c.A0) < (int)(c.V0)) ? 1u : 0u;
                if ((c.V0 != 0u)) {
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(unchecked(c.V0 + 12134u));
                    if ((c.V0 != 0u)) {
                        // Setup runs only while the step halfword at +44 is 0; it ends by raising
                        // +44 to 1 so later calls skip it.
                        c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
                        if ((c.V0 == 0u)) {
                            c.A0 = 2149056512u;
                            c.A0 = unchecked(c.A0 - 24512u);
                            c.RA = 2149035424u;
                            SetSpriteBank1_w0_034(c, m);
                            c.V1 = 2149056512u;
                            c.V1 = mem.ReadU32(unchecked(c.V1 - 22196u));
                            // Only the low halfword of this constant is stored.
                            c.V0 = unchecked(4294934544u + 0u);
                            mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                            c.V0 = 272u;
                            mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                            c.V0 = 100u;
                            // A non-zero selector shifts +84 and +90 by 2 and +22 by 24, so with
                            // selector 1 the values are +90 = 102 and +22 = 296 before the
                            // record's +8 halfword is added to +22.
                            if ((c.V1 == 0u)) {
                                mem.WriteU16(unchecked(c.S0 + 90u), (ushort)c.V0);
                            } else {
                                mem.WriteU16(unchecked(c.S0 + 90u), (ushort)c.V0);
                                c.V0 = mem.ReadU16(unchecked(c.S0 + 84u));
                                c.V1 = mem.ReadU16(unchecked(c.S0 + 90u));
                                c.V0 = unchecked(c.V0 + 2u);
                                mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                                c.V0 = mem.ReadU16(unchecked(c.S0 + 22u));
                                c.V1 = unchecked(c.V1 + 2u);
                                mem.WriteU16(unchecked(c.S0 + 90u), (ushort)c.V1);
                                c.V0 = unchecked(c.V0 + 24u);
                                mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                            }
                            c.A0 = c.S0;
                            c.A1 = 0u;
                            c.V1 = mem.ReadU16(unchecked(c.S0 + 22u));
                            c.A2 = mem.ReadU16(unchecked(c.S1 + 8u));
                            c.V0 = 393216u;
                            mem.WriteU32(unchecked(c.S0 + 52u), c.V0);
                            c.V1 = unchecked(c.V1 + c.A2);
                            mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V1);
                            c.V0 = 2147942400u;
                            c.V0 = mem.ReadU16(unchecked(c.V0 + 13308u));
                            c.V1 = 16u;
                            mem.WriteU8(unchecked(c.S0 + 24u), (byte)c.V1);
                            c.V0 = unchecked(c.V0 - 2u);
                            mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V0);
                            c.RA = 2149035556u;
                            // Calls the code at fixed address 2149034996 through the dispatcher
                            // with the entity in A0 and 0 in A1.
                            Dispatcher.Call(c, m, 2149034996u);
                            c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
                            c.V0 = unchecked(c.V0 + 1u);
                            mem.WriteU16(unchecked(c.S0 + 44u), (ushort)c.V0);
                        }
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU8(unchecked(c.V0 + 13444u));
                        c.V1 = mem.ReadU8(unchecked(c.S1 + 12u));
                        // Byte +172 gets the counter minus the record start, 0 through 6 inside
                        // the window; with start 10 and counter 12 it is 2.
                        c.V0 = unchecked(c.V0 - c.V1);
                        mem.WriteU8(unchecked(c.S0 + 172u), (byte)c.V0);
                        c.V1 = 2147942400u;
                        c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V1 + 13354u)));
                        c.V0 = unchecked(1u + 0u);
                        // Only when the signed halfword at +13354 is 1 and the halfword at +13352
                        // matches the record's byte +13 is the routine at 2147745792-14372 called,
                        // with the record's halfword +10 in A0.
                        if ((c.V1 == c.V0)) {
                            c.V1 = 2147942400u;
                            c.V1 = mem.ReadU16(unchecked(c.V1 + 13352u));
                            c.V0 = mem.ReadU8(unchecked(c.S1 + 13u));
                            if ((c.V1 == c.V0)) {
                                c.A0 = mem.ReadU16(unchecked(c.S1 + 10u));
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(unchecked(c.V0 - 14372u));
                                c.RA = 2149035664u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // Calls the routine at 2147745792-14316 with record words +4 and +0; a
                        // negative V0 destroys the entity, zero or above copies byte +13297 and
                        // halfwords +13300 and +13306 into entity +25, +28 and +34.
                        c.A0 = mem.ReadU32(unchecked(c.S1 + 4u));
                        c.A1 = mem.ReadU32(c.S1);
                        c.V0 = 2147745792u;
                        c.V0 = mem.ReadU32(unchecked(c.V0 - 14316u));
                        c.RA = 2149035692u;
                        Dispatcher.Call(c, m, c.V0);
                        if (((int)(c.V0) >= 0)) {
                            goto L0;
                        }
                    }
                }
            }
            // Reached from every failed test above.
            c.A0 = c.S0;
            c.RA = 2149035708u;
            DestroyEntity_w0_034(c, m);
            goto L1;
            L0:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU8(unchecked(c.V0 + 13297u));
            mem.WriteU8(unchecked(c.S0 + 25u), (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(unchecked(c.V0 + 13300u));
            mem.WriteU16(unchecked(c.S0 + 28u), (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(unchecked(c.V0 + 13306u));
            mem.WriteU16(unchecked(c.S0 + 34u), (ushort)c.V0);
            L1:
            c.RA = mem.ReadU32(unchecked(c.SP + 24u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 32u);
        }

        /// <summary>
        /// Updates one entity per call through the step halfword at +44: 0 sets it up, 1 moves it
        /// on its own velocities for a countdown, 2 steers it toward a point and removes it when
        /// close; other step values run only the tail at L4. Every path except removal ends at L4,
        /// which calls the routine at 2147745792-14372 with 1547 whenever the low three bits of the
        /// word at 2147745792-14140 are zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_034(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 32u);
            mem.WriteU32(unchecked(c.SP + 16u), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(unchecked(c.SP + 24u), c.RA);
            mem.WriteU32(unchecked(c.SP + 20u), c.S1);
            c.V1 = mem.ReadU16(unchecked(c.S0 + 44u));
            c.V0 = unchecked(1u + 0u);
            // Step 1 goes on to the flight code after this block.
            if ((c.V1 == c.V0)) {
                c.V0 = ((int)(c.V1) < 2u) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.V1) < 2u) ? 1u : 0u;
                if ((c.V0 != 0u)) {
                    if ((c.V1 != 0u)) {
                        goto L4;
                    }
                } else {
                    c.V0 = unchecked(2u + 0u);
                    if ((c.V1 != c.V0)) {
                        goto L4;
                    }
                    goto L1;
                }
                // Step 0 setup uses the same sprite-bank call and selector shifts as
                // EntityWeaponAttack, except that +90 is set to 102 rather than incremented.
                c.A0 = 2149056512u;
                c.A0 = unchecked(c.A0 - 24512u);
                c.RA = 2149035884u;
                SetSpriteBank1_w0_034(c, m);
                c.V1 = 2149056512u;
                c.V1 = mem.ReadU32(unchecked(c.V1 - 22196u));
                c.V0 = unchecked(4294934544u + 0u);
                mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                c.V0 = 100u;
                mem.WriteU16(unchecked(c.S0 + 90u), (ushort)c.V0);
                c.V0 = 272u;
                if ((c.V1 == 0u)) {
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                } else {
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V0);
                    c.V0 = 102u;
                    mem.WriteU16(unchecked(c.S0 + 90u), (ushort)c.V0);
                    c.V0 = mem.ReadU16(unchecked(c.S0 + 84u));
                    c.V1 = mem.ReadU16(unchecked(c.S0 + 22u));
                    c.V0 = unchecked(c.V0 + 2u);
                    c.V1 = unchecked(c.V1 + 24u);
                    mem.WriteU16(unchecked(c.S0 + 84u), (ushort)c.V0);
                    mem.WriteU16(unchecked(c.S0 + 22u), (ushort)c.V1);
                }
                // SetSpeedX writes to the entity addressed at 2147942400-15432, which need not be
                // S0; it receives 262144|32768 = 294912, negated when that entity's +20 is 1.
                c.A0 = 262144u;
                c.V0 = 58u;
                mem.WriteU16(unchecked(c.S0 + 86u), (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(unchecked(c.V0 + 13292u));
                c.A0 = unchecked(c.A0 | 32768u);
                mem.WriteU16(unchecked(c.S0 + 20u), (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13308u));
                c.V0 = 201457664u;
                mem.WriteU32(unchecked(c.S0 + 52u), c.V0);
                c.V0 = 16u;
                mem.WriteU8(unchecked(c.S0 + 24u), (byte)c.V0);
                c.V1 = unchecked(c.V1 - 2u);
                mem.WriteU16(unchecked(c.S0 + 36u), (ushort)c.V1);
                c.RA = 2149036016u;
                SetSpeedX_w0_034(c, m);
                // +126 = 28 is the step-1 countdown: it is decremented once per call, so step 1
                // lasts 28 calls.
                c.V0 = 28u;
                mem.WriteU16(unchecked(c.S0 + 126u), (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13278u));
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(unchecked(c.V0 + 13290u));
                // A0 = halfword +13278 plus halfword +13290; +6 ends as A0 - 8 when the halfword
                // at +13316 equals 2 and as A0 - 16 otherwise.
                c.A0 = unchecked(c.V1 + c.V0);
                c.V0 = unchecked(c.A0 - 8u);
                mem.WriteU16(unchecked(c.S0 + 6u), (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(unchecked(c.V1 + 13316u));
                c.V0 = unchecked(2u + 0u);
                if ((c.V1 == c.V0)) {
                    c.V0 = unchecked(c.A0 - 16u);
                } else {
                    c.V0 = unchecked(c.A0 - 16u);
                    mem.WriteU16(unchecked(c.S0 + 6u), (ushort)c.V0);
                }
                // The flag copied into +20 sets both the start x and the sign of the per-call
                // acceleration at +124: non-zero gives +2 = h13274 - h13288 and +124 = 8192; zero
                // gives h13274 + h13288 and a low halfword that reads back as -8192 when step 1
                // sign-extends it.
                c.V0 = mem.ReadU16(unchecked(c.S0 + 20u));
                if ((c.V0 == 0u)) {
                    c.V1 = 8192u;
                } else {
                    c.V1 = 8192u;
                    c.V0 = 2147942400u;
                    c.V0 = mem.ReadU16(unchecked(c.V0 + 13274u));
                    c.A0 = 2147942400u;
                    c.A0 = mem.ReadU16(unchecked(c.A0 + 13288u));
                    mem.WriteU16(unchecked(c.S0 + 124u), (ushort)c.V1);
                    c.V0 = unchecked(c.V0 - c.A0);
                    goto L0;
                }
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU16(unchecked(c.V0 + 13274u));
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU16(unchecked(c.A0 + 13288u));
                c.V1 = unchecked(4294959104u + 0u);
                mem.WriteU16(unchecked(c.S0 + 124u), (ushort)c.V1);
                c.V0 = unchecked(c.V0 + c.A0);
                L0:
                mem.WriteU16(unchecked(c.S0 + 2u), (ushort)c.V0);
                c.A0 = c.S0;
                c.A2 = 2147942400u;
                c.A2 = mem.ReadU32(unchecked(c.A2 + 13280u));
                // Starting values: +132 = 512 is the turn limit that step 2 uses, word +12 =
                // -16384, +134 = 1024 is added to +12 on each step-1 call, +30 = 0; word +8 gains
                // the word at +13280 and byte +25 gains bit 4.
                c.V0 = 512u;
                mem.WriteU16(unchecked(c.S0 + 132u), (ushort)c.V0);
                c.V0 = unchecked(4294950912u + 0u);
                mem.WriteU32(unchecked(c.S0 + 12u), c.V0);
                c.V0 = 1024u;
                mem.WriteU16(unchecked(c.S0 + 134u), (ushort)c.V0);
                c.V0 = mem.ReadU32(unchecked(c.S0 + 8u));
                c.V1 = mem.ReadU8(unchecked(c.S0 + 25u));
                c.A1 = 0u;
                mem.WriteU16(unchecked(c.S0 + 30u), 0);
                c.V0 = unchecked(c.V0 + c.A2);
                c.V1 = unchecked(c.V1 | 4u);
                mem.WriteU32(unchecked(c.S0 + 8u), c.V0);
                mem.WriteU8(unchecked(c.S0 + 25u), (byte)c.V1);
                c.RA = 2149036228u;
                // Two fixed-address calls follow: 2149034996 with the entity in A0 and 0 in A1,
                // then 2149034884 with 1 in A0.
                Dispatcher.Call(c, m, 2149034996u);
                c.A0 = 1u;
                c.RA = 2149036236u;
                Dispatcher.Call(c, m, 2149034884u);
                // Bytes +70 and +71 both get 9; step 2 averages them with the bytes at +13342 and
                // +13343 to form its closeness thresholds.
                c.V0 = 9u;
                mem.WriteU8(unchecked(c.S0 + 71u), (byte)c.V0);
                mem.WriteU8(unchecked(c.S0 + 70u), (byte)c.V0);
                c.V0 = 4u;
                c.At = 2147942400u;
                mem.WriteU16(unchecked(c.At + 12052u), (ushort)c.V0);
                c.V0 = mem.ReadU16(unchecked(c.S0 + 44u));
                c.V0 = unchecked(c.V0 + 1u);
                mem.WriteU16(unchecked(c.S0 + 44u), (ushort)c.V0);
                goto L4;
            }
            // Step 1: word +0 += word +8 and word +4 += word +12 using the old values, then +8
            // grows by signed +124 and +12 by signed +134, and +30 rises by 512. Example: +12
            // starts at -16384 and gains 1024 per call, reaching 0 after 16 calls.
            c.V0 = mem.ReadU16(unchecked(c.S0 + 30u));
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU32(unchecked(c.S0 + 8u));
            c.A1 = mem.ReadU32(unchecked(c.S0 + 8u));
            c.V0 = unchecked(c.V0 + 512u);
            c.V1 = unchecked(c.V1 + c.A0);
            mem.WriteU16(unchecked(c.S0 + 30u), (ushort)c.V0);
            c.V0 = mem.ReadU32(unchecked(c.S0 + 4u));
            c.A0 = mem.ReadU32(unchecked(c.S0 + 12u));
            mem.WriteU32(c.S0, c.V1);
            c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 124u)));
            c.V0 = unchecked(c.V0 + c.A0);
            c.V1 = unchecked(c.V1 + c.A1);
            mem.WriteU32(unchecked(c.S0 + 8u), c.V1);
            c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 134u)));
            c.A0 = mem.ReadU32(unchecked(c.S0 + 12u));
            c.A1 = mem.ReadU16(unchecked(c.S0 + 134u));
            mem.WriteU32(unchecked(c.S0 + 4u), c.V0);
            c.V0 = mem.ReadU16(unchecked(c.S0 + 126u));
            c.V1 = unchecked(c.V1 + c.A0);
            // Only the low 16 bits of the decremented count decide; from 28 the 28th call brings
            // it to 0.
            c.V0 = unchecked(c.V0 - 1u);
            mem.WriteU16(unchecked(c.S0 + 126u), (ushort)c.V0);
            c.V0 = unchecked(c.V0 << 16);
            mem.WriteU32(unchecked(c.S0 + 12u), c.V1);
            if ((c.V0 != 0u)) {
                mem.WriteU16(unchecked(c.S0 + 134u), (ushort)c.A1);
                goto L4;
            }
            // When the countdown hits zero, the heading at +130 is set from ratan2(-word +12, word
            // +8), masked to 0–4095, and the step advances to 2.
            mem.WriteU16(unchecked(c.S0 + 134u), (ushort)c.A1);
            c.A0 = mem.ReadU32(unchecked(c.S0 + 12u));
            c.A1 = mem.ReadU32(unchecked(c.S0 + 8u));
            c.A0 = unchecked(0u - c.A0);
            c.RA = 2149036400u;
            SoTN_main.ratan2(c, m);
            c.V1 = mem.ReadU16(unchecked(c.S0 + 44u));
            c.V0 = unchecked(c.V0 & 4095u);
            mem.WriteU16(unchecked(c.S0 + 130u), (ushort)c.V0);
            c.V1 = unchecked(c.V1 + 1u);
            mem.WriteU16(unchecked(c.S0 + 44u), (ushort)c.V1);
            goto L4;
            // Step 2: +30 rises by 512 and the turn limit at +132 grows by 16 per call, while the
            // old limit, kept in S1, is what this call uses.
            L1:
            c.V0 = mem.ReadU16(unchecked(c.S0 + 30u));
            c.S1 = mem.ReadU16(unchecked(c.S0 + 132u));
            c.V0 = unchecked(c.V0 + 512u);
            mem.WriteU16(unchecked(c.S0 + 30u), (ushort)c.V0);
            c.V0 = unchecked(c.S1 + 16u);
            mem.WriteU16(unchecked(c.S0 + 132u), (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V0 + 13274u)));
            c.V1 = 2147942400u;
            c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V1 + 13288u)));
            c.A0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 2u)));
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.V0 - c.A0);
            // |target x - entity x| is compared with the average of byte +13342 and byte +70; with
            // 15 and 9 the threshold is (15+9)>>1 = 12, so a distance under 12 passes to the y
            // test.
            if (((int)(c.V0) < 0)) {
                c.V0 = unchecked(0u - c.V0);
            }
            c.V0 = unchecked(c.V0 << 16);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU8(unchecked(c.V1 + 13342u));
            c.A0 = mem.ReadU8(unchecked(c.S0 + 70u));
            c.V0 = unchecked((uint)((int)(c.V0) >> 16));
            c.V1 = unchecked(c.V1 + c.A0);
            c.V1 = unchecked((uint)((int)(c.V1) >> 1));
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
            if ((c.V0 != 0u)) {
                c.V0 = 2147942400u;
                c.V0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V0 + 13278u)));
                c.V1 = 2147942400u;
                c.V1 = unchecked((uint)(short)mem.ReadU16(unchecked(c.V1 + 13290u)));
                c.A0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 6u)));
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = unchecked(c.V0 - c.A0);
                if (((int)(c.V0) < 0)) {
                    c.V0 = unchecked(0u - c.V0);
                }
                c.V0 = unchecked(c.V0 << 16);
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU8(unchecked(c.V1 + 13343u));
                c.A0 = mem.ReadU8(unchecked(c.S0 + 71u));
                c.V0 = unchecked((uint)((int)(c.V0) >> 16));
                c.V1 = unchecked(c.V1 + c.A0);
                c.V1 = unchecked((uint)((int)(c.V1) >> 1));
                c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
                // Both axes inside their thresholds removes the entity and jumps to L5, skipping
                // the L4 call.
                if ((c.V0 != 0u)) {
                    c.A0 = c.S0;
                    c.RA = 2149036616u;
                    DestroyEntity_w0_034(c, m);
                    goto L5;
                }
            }
            // Target angle comes from ratan2 with A0 = -(target y - y) and A1 = target x - x, each
            // cut to a signed 16-bit value.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(unchecked(c.A0 + 13278u));
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(unchecked(c.V0 + 13290u));
            c.V1 = mem.ReadU16(unchecked(c.S0 + 6u));
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU16(unchecked(c.A1 + 13274u));
            c.A0 = unchecked(c.A0 + c.V0);
            c.A0 = unchecked(c.A0 - c.V1);
            c.A0 = unchecked(c.A0 << 16);
            c.A0 = unchecked((uint)((int)(c.A0) >> 16));
            c.A0 = unchecked(0u - c.A0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(unchecked(c.V0 + 13288u));
            c.V1 = mem.ReadU16(unchecked(c.S0 + 2u));
            c.A1 = unchecked(c.A1 + c.V0);
            c.A1 = unchecked(c.A1 - c.V1);
            c.A1 = unchecked(c.A1 << 16);
            c.A1 = unchecked((uint)((int)(c.A1) >> 16));
            c.RA = 2149036704u;
            SoTN_main.ratan2(c, m);
            // A2 = target angle, A3 = current heading, both 0–4095, and V1 = their absolute
            // difference; when that difference is below the turn limit, the turn is cut to the
            // difference so the heading lands exactly on the target.
            c.A2 = unchecked(c.V0 & 4095u);
            c.V0 = unchecked(c.S1 << 16);
            c.V1 = mem.ReadU16(unchecked(c.S0 + 130u));
            c.V0 = unchecked((uint)((int)(c.V0) >> 16));
            c.A0 = unchecked(c.V1 & 4095u);
            c.A3 = c.A0;
            c.V1 = unchecked(c.A3 - c.A2);
            if (((int)(c.V1) < 0)) {
                c.V1 = unchecked(0u - c.V1);
            }
            c.A1 = c.V1;
            c.V1 = unchecked(c.V1 << 16);
            c.V1 = unchecked((uint)((int)(c.V1) >> 16));
            c.V0 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0u;
            // The turn takes the shorter way round the 4096-unit circle: a heading below the
            // target turns up if the gap is under 2048, else down; at or above, it turns down
            // under 2048, else up. Example: heading 100, target 4000, limit 512: gap 3900 ≥ 2048,
            // so 100 - 512 = -412, masked to 3684.
            if ((c.V0 == 0u)) {
                c.V0 = ((int)(c.A3) < (int)(c.A2)) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.A3) < (int)(c.A2)) ? 1u : 0u;
                c.S1 = c.A1;
            }
            if ((c.V0 == 0u)) {
                c.V0 = ((int)(c.V1) < 2048u) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.V1) < 2048u) ? 1u : 0u;
                if ((c.V0 != 0u)) {
                    goto L2;
                }
                c.A0 = unchecked(c.A0 - c.S1);
                goto L3;
            }
            if ((c.V0 != 0u)) {
                c.A0 = unchecked(c.A0 - c.S1);
                goto L3;
            }
            L2:
            c.A0 = unchecked(c.S1 + c.A0);
            L3:
            c.A0 = unchecked(c.A0 & 4095u);
            mem.WriteU16(unchecked(c.S0 + 130u), (ushort)c.A0);
            c.RA = 2149036828u;
            // Moves the entity along the new heading: word +0 += rcos(heading)<<6 and word +4 -=
            // rsin(heading)<<6.
            SoTN_main.rcos(c, m);
            c.V0 = unchecked(c.V0 << 6);
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = unchecked((uint)(short)mem.ReadU16(unchecked(c.S0 + 130u)));
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU32(c.S0, c.V0);
            c.RA = 2149036852u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(unchecked(c.S0 + 4u));
            c.V0 = unchecked(c.V0 << 6);
            c.V1 = unchecked(c.V1 - c.V0);
            mem.WriteU32(unchecked(c.S0 + 4u), c.V1);
            // Reached after setup, after step 1, after a step 2 that kept the entity, and for
            // steps above 2.
            L4:
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(unchecked(c.V0 - 14140u));
            c.V0 = unchecked(c.V0 & 7u);
            if ((c.V0 == 0u)) {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(unchecked(c.V0 - 14372u));
                c.A0 = 1547u;
                c.RA = 2149036912u;
                Dispatcher.Call(c, m, c.V0);
            }
            L5:
            c.RA = mem.ReadU32(unchecked(c.SP + 24u));
            c.S1 = mem.ReadU32(unchecked(c.SP + 20u));
            c.S0 = mem.ReadU32(unchecked(c.SP + 16u));
            c.SP = unchecked(c.SP + 32u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        /// <summary>
        /// Returns 34 in V0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_034(CpuContext c, IMemory m)
        {
            c.V0 = 34u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_034(CpuContext c, IMemory m)
        {
            // Auto-generated stub
        }
    }
}
