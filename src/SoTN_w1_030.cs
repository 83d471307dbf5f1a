/*
 * Supplies entity helpers: clearing an entity, copying and uploading a palette block, storing a
 * value into a bank slot, easing and setting velocity, copying fields out of a filled buffer, and
 * a per-frame attack routine. Methods take arguments in A0 and A1 and return in V0. The ones that
 * make calls keep a frame in memory below SP, saving RA and the S registers they reuse. SetSpeedX
 * and the Decelerate pair change the entity whose pointer is stored at 2147942400-15432, and the
 * word at 2149056512-10628 switches offsets in several methods. EntityWeaponAttack combines these:
 * it copies fields from the record at 2147942400+13272, checks a table entry, initialises on its
 * first call and ends in DestroyEntity when a check fails.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled {
    public static partial class SoTN_w1_030 {
        /// <summary>
        /// Clears the entity at A0. If bit 8388608 of its word +52 is set, it first calls the
        /// routine whose address is stored at 2147745792-14412, passing the entity's word +100. It
        /// then writes zero to 47 words, bytes 0 to 187. That size matches the 188-byte stride that
        /// func_ptr_80170004_w1_030 uses to step through entity slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
// This is a 24-byte frame. S0 is saved at SP+16 because it is reused to hold the entity across the
// optional call, and RA is saved at SP+20 because that call overwrites it.
c.SP -= 24;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 20, c.RA);
            // The flag test and the read of +100 must come before the clearing loop, because the
            // loop zeroes both fields.
            c.V0 = m.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            c.V0 &= c.V1;
            if(c.V0 != 0) {
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14412));
                c.A0 = m.ReadU32((c.S0 + 100));
                c.RA = 2149046036;
                // The target is only known at run time, so Call dispatches on the address in V0;
                // RA is loaded with the return address first, as at every Call site in these
                // files.
                Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            // V1 counts the writes. After each write V1 becomes 1..47, and the loop exits when it
            // reaches 47, so the last word cleared is at entity+184.
            while (true) {
                Interrupts.Poll(c, m);
                // Reset stuff
                m.WriteU32((c.A0 + 0),0);
                c.V1 += 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 += 4;
            }
            c.A0 += 4;
            // RA and S0 come back from the frame and SP returns to its entry value; callers rely
            // on both being unchanged.
            c.RA = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Copies one palette block and uploads it. A0 indexes a word table of source pointers at
        /// 2149056512-10636, and a zero entry skips all the work. Otherwise 384 halfwords (768
        /// bytes) are copied into the buffer at 2147942400-4660, offset by 768 bytes times the word
        /// at 2149056512-10628. LoadImage then sends the rectangle 0, 241, 256, 3. Example: with
        /// that word at 1, the copy lands at bytes 768..1535, the second half of the 256×3
        /// halfwords uploaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.SP -= 32;
            c.V1 = 2149056512;
            c.V1 = m.ReadU32((c.V1 - 10628));
            // The index is scaled by 4 because each table entry is a 32-bit pointer.
            c.A0 <<= 2;
            m.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512;
            c.At += c.A0;
            c.A1 = m.ReadU32((c.At - 10636));
            // V0 = word*3, then shifted left by 8, which is word*768 bytes, the size of one
            // 384-halfword block.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 8;
            c.V1 = 2147942400;
            c.V1 -= 4660;
            // A null source pointer means there is no data, so only the destination is computed
            // and nothing is copied or uploaded.
            if(c.A1 == 0){
                c.V1 += c.V0;
            } else {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = m.ReadU16((c.A1 + 0));
                    c.A1 += 2;
                    c.A0 += 1;
                    m.WriteU16((c.V1 + 0), (ushort)c.V0);
                    // A0 counts the halfwords copied, and the loop stops after the 384th.
                    c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V1 += 2;
                }
                c.V1 += 2;
                c.V0 = 256;
                m.WriteU16((c.SP + 20), (ushort)c.V0);
                c.V0 = 3;
                m.WriteU16((c.SP + 22), (ushort)c.V0);
                c.V0 = 241;
                // LoadImage receives the rectangle built at SP+16 in A0 and the start of the whole
                // buffer in A1, not the block just written. Both 768-byte halves therefore go up
                // in one upload.
                c.A0 = c.SP + 16;
                c.A1 = 2147942400;
                c.A1 = c.A1 - 4660;
                m.WriteU16((c.SP + 16), (ushort)(0));
                m.WriteU16((c.SP + 18), (ushort)c.V0);
                c.RA = 2149046224;
                // Call to LoadImage
                SoTN_main.LoadImage(c, m);
            }
            c.RA = m.ReadU32(c.SP + 24);
            c.SP += 32;
        }
        /// <summary>
        /// Stores A0 into the structure whose pointer sits at 2147745792-14456. The store goes to
        /// offset 64, or to offset 72 when the word at 2149056512-10628 is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.V1 = 2147745792;
            c.V1 = m.ReadU32((c.V1 - 14456));
            c.V0 = 2149056512;
            c.V0 = m.ReadU32((c.V0 - 10628));
            if(c.V0 == 0){
                c.V1 = (c.V1 + 64);
            } else {
                c.V1 = c.V1 + 64;
                c.V1 = c.V1 + 8;
            }
            m.WriteU32((c.V1 + 0), (c.A0));
        }
        /// <summary>
        /// Same as SetSpriteBank1_w1_030 but at offsets 68 and 76, so the two banks use separate
        /// slots in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.V1 = 2147745792;
            c.V1 = m.ReadU32((c.V1 - 14456));
            c.V0 = 2149056512;
            c.V0 = m.ReadU32((c.V0 - 10628));
            if(c.V0 == 0){
                c.V1 = (c.V1 + 68);
            } else {
                c.V1 = c.V1 + 68;
                c.V1 = c.V1 + 8;
            }
            m.WriteU32((c.V1 + 0), (c.A0));
        }
        /// <summary>
        /// Moves the 32-bit value at +8 of the entity pointed to by 2147942400-15432 toward zero by
        /// A0, without letting it cross zero. The sign of the old value decides whether A0 is added
        /// or subtracted. Example: -12288 with A0 = 4096 becomes -8192. 2048 with A0 = 4096 would
        /// become -2048, so 0 is stored instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.V1 = 2147942400;
            c.V1 = m.ReadU32((c.V1 - 15432));
            c.V0 = m.ReadU32((c.V1 + 8));
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if((int)c.V0 <= 0){
                    m.WriteU32((c.V1 + 8), (c.V0));
                } else {
                    // The sum crossed past zero. It is written and then replaced by 0, so the
                    // value ends at exactly zero.
                    m.WriteU32((c.V1 + 8), (c.V0));
                    m.WriteU32((c.V1 + 8), 0);
                }
            } else {
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    m.WriteU32((c.V1 + 8), (c.V0));
                } else {
                    m.WriteU32((c.V1 + 8), (c.V0));
                    m.WriteU32((c.V1 + 8), 0);
                }
            }
        }
        /// <summary>
        /// Same rule as DecelerateX_w1_030, applied to the word at +12 of the same entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.V1 = 2147942400;
            c.V1 = m.ReadU32((c.V1 - 15432));
            c.V0 = m.ReadU32((c.V1 + 12));
            if ((int)c.V0 < 0) {
                c.V0 = c.A0 + c.V0;
                if((int)c.V0 <= 0){
                    m.WriteU32((c.V1 + 12), (c.V0));
                } else {
                    m.WriteU32((c.V1 + 12), (c.V0));
                    m.WriteU32((c.V1 + 12), 0);
                }
            } else {
                c.V0 = c.V0 - c.A0;
                if ((int)c.V0 >= 0) {
                    m.WriteU32((c.V1 + 12), (c.V0));
                } else {
                    m.WriteU32((c.V1 + 12), (c.V0));
                    m.WriteU32((c.V1 + 12), 0);
                }
            }
        }
        /// <summary>
        /// Writes A0 to +8 of the entity pointed to by 2147942400-15432, negated when that entity's
        /// halfword +20 equals 1. Example: A0 = 98304 is stored as -98304 when +20 is 1, and
        /// unchanged for any other +20. The method takes no entity argument, so it acts on whatever
        /// that pointer holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
c.A1 = 2147942400;
            c.A1 = m.ReadU32((c.A1 - 15432));
            c.V1 = m.ReadU16((c.A1 + 20));
            c.V0 = 1;
            if(c.V1 == c.V0){
                c.A0 = (0 - c.A0);
            }
            m.WriteU32((c.A1 + 8), (c.A0));
        }
        /// <summary>
        /// Fills the entity at A0 from a buffer. The routine whose address is stored at
        /// 2147745792-14384 is called with three arguments: the word at 2149056512-10628, the
        /// buffer at SP+16, and the entity's signed halfword +174. The fields copied afterwards are
        /// read from that buffer. A1 values 0 and 1 copy seven fields and then call the routine at
        /// 2147745792-14332 with the entity. A1 = 2 copies only +64, and other values copy nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
            
// This is an 88-byte frame. The buffer starts at SP+16, below the saved S0, S1 and RA at SP+72,
// SP+76 and SP+80.
c.SP -= 88;
            m.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512;
            c.A0 = m.ReadU32((c.A0 - 10628));
            c.V0 = 2147745792;
            c.V0 = m.ReadU32((c.V0 - 14384));
            m.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            m.WriteU32(c.SP + 80, c.RA);
            c.A2 = (uint)(short)m.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 2149046556;
            Call(c, m, c.V0);
            // A negative A1 goes straight to L1. For A1 ≥ 0, the compares below split the cases
            // into 0–1, exactly 2, and anything above 2.
            if ((int)c.S1 < 0){
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 != 0){
                    c.V0 = 2;
                } else {
                    c.V0 = 2;
                    if (c.S1 != c.V0){
                        goto L1;
                    } else {
                        goto L0;
                    }
                }
                // Buffer offsets are the SP offsets minus 16. Buffer byte 8 lands in +64, 12 in
                // +66, 40 in +60, 26 in +73, 38 in +88, 42 in +106 and 48 in +50.
                c.V0 = m.ReadU16(c.SP + 24);
                m.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = m.ReadU16(c.SP + 28);
                m.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = m.ReadU16(c.SP + 56);
                m.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = m.ReadU8(c.SP + 42);
                m.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = m.ReadU16(c.SP + 54);
                m.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = m.ReadU16(c.SP + 58);
                m.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = m.ReadU16(c.SP + 64);
                m.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V0 = 2147745792;
                c.V0 = m.ReadU32((c.V0 - 14332));
                c.A0 = c.S0;
                c.RA = 2149046692;
                // This call is made only in the 0–1 case, after all seven copies, with the entity
                // in A0.
                Call(c, m, c.V0);
                goto L1;
                // A1 == 2: only the buffer halfword that feeds +64 is copied.
                L0:
                c.V0 = m.ReadU16(c.SP + 24);
                m.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            L1:
            c.V1 = m.ReadU16(c.S0 + 60);
            // This rule is applied last, so it overrides any +64 just copied: an entity whose +60
            // is 4 always leaves with +64 = 255.
            c.V0 = 4;
            if(c.V1 != c.V0){
                c.V0 = 255;
            } else {
                c.V0 = 255;
                m.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            c.RA = m.ReadU32(c.SP + 80);
            c.S1 = m.ReadU32(c.SP + 76);
            c.S0 = m.ReadU32(c.SP + 72);
            c.SP += 88;
        }

        /// <summary>
        /// Runs once per call for the entity at A0. It copies words +0 and +4 and halfword +20 from
        /// the record at 2147942400+13272, then picks a 16-byte entry at 2149056512-10780 using
        /// bits 8..14 of +48. The entity is destroyed unless three checks pass: the record's byte
        /// +172 lies between the entry's byte +12 and that value plus 6; the halfword at
        /// 2147942400+12134 is nonzero; and the routine at 2147745792-14316 returns a non-negative
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_030(CpuContext c, IMemory mRaw) {
            PSMemory m = (PSMemory)mRaw;
            c.V0 = 2147942400;
            // The record's fields are read at 13272 plus the same offsets this entity uses. 13276
            // is +4, 13292 is +20, 13297 is +25, 13300 is +28, 13306 is +34, 13308 is +36, 13352
            // is +80, 13354 is +82 and 13444 is +172.
            c.V0 = m.ReadU32((c.V0 + 13272));
c.SP -= 32;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            m.WriteU32(c.SP + 24, c.RA);
            m.WriteU32(c.SP + 20, c.S1);
            m.WriteU32(c.S0 + 0, (c.V0));
            c.V0 = 2147942400;
            c.V0 = m.ReadU32((c.V0 + 13276));
            m.WriteU32(c.S0 + 4, (c.V0));
            c.V0 = m.ReadU16(c.S0 + 48);
            c.V1 = 2147942400;
            c.V1 = m.ReadU16((c.V1 + 13292));
            // (+48 >> 4) & 2032 equals ((+48 >> 8) & 127) * 16, the byte offset of a 16-byte
            // entry. Example: +48 = 768 gives 48, the entry at index 3.
            c.V0 >>= 4;
            c.V0 &= 2032;
            m.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = 2149056512;
            c.V1 = c.V1 - 10780;
            c.S1 = (c.V0 + c.V1);
            c.A0 = 2147942400;
            c.A0 = m.ReadU8((c.A0 + 13444));
            c.V1 = m.ReadU8((c.S1 + 12));
            // This is an unsigned lower bound: a byte below the entry's minimum sends the entity
            // to DestroyEntity.
            c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
            if (c.V0 != 0){
                c.V0 = c.V1 + 7;
            } else {
                c.V0 = c.V1 + 7;
                // Upper bound: the byte must be below minimum + 7. Example: a minimum of 10
                // accepts 10 through 16.
                c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
                if (c.V0 != 0){
                    c.V0 = 2147942400;
                    c.V0 = m.ReadU16((c.V0 + 12134));
                    // A zero halfword at 2147942400+12134 also destroys the entity.
                    if (c.V0 != 0){
                        c.V0 = m.ReadU16(c.S0 + 44);
                        // A nonzero step in +44 means setup already ran, so only the first call
                        // initialises.
                        if (c.V0 != 0){
                            c.V0 = 10;
                        } else {
                            c.V0 = 10;
                            // First-call setup sets +84 = 10, +22 = 272 and +90 = 100. These
                            // become 296 and 102 when the word at 2149056512-10628 is nonzero, and
                            // +22 then gains the entry's halfword +8.
                            c.V1 = 2149056512;
                            c.V1 = m.ReadU32((c.V1 - 10628));
                            m.WriteU16(c.S0 + 84, (ushort)c.V0);
                            c.V0 = 272;
                            m.WriteU16(c.S0 + 22, (ushort)c.V0);
                            c.V0 = 100;
                            if (c.V1 == 0){
                                m.WriteU16(c.S0 + 90, (ushort)c.V0);
                            } else {
                                m.WriteU16(c.S0 + 90, (ushort)c.V0);
                                c.V0 = m.ReadU16(c.S0 + 22);
                                c.V1 = m.ReadU16(c.S0 + 90);
                                c.V0 = c.V0 + 24;
                                c.V1 = c.V1 + 2;
                                m.WriteU16(c.S0 + 22, (ushort)c.V0);
                                m.WriteU16(c.S0 + 90, (ushort)c.V1);
                            }
                            c.A0 = c.S0;
                            c.A1 = 0;
                            c.V1 = m.ReadU16(c.S0 + 22);
                            c.A2 = m.ReadU16(c.S1 + 8);
                            c.V0 = 393216;
                            m.WriteU32(c.S0 + 52, c.V0);
                            c.V1 = c.V1 + c.A2;
                            m.WriteU16(c.S0 + 22, (ushort)c.V1);
                            c.V0 = 2147942400;
                            c.V0 = m.ReadU16((c.V0 + 13308));
                            c.V1 = 112;
                            m.WriteU8(c.S0 + 24, (byte)c.V1);
                            c.V0 = c.V0 - 2;
                            m.WriteU16(c.S0 + 36, (ushort)c.V0);
                            // The routine at the fixed address 2149046504 is called with A0 =
                            // entity, A1 = 0 and A2 = the entry's halfword +8 loaded above.
                            c.RA = 2149047032;
                            // Function call to unknown size func
                            Call(c, m, 2149046504);
                            c.V0 = m.ReadU16(c.S0 + 44);
                            c.V0 = c.V0 + 1;
                            // Bumping the step keeps this setup block from running again on later
                            // calls.
                            m.WriteU16(c.S0 + 44, (ushort)c.V0);
                        }
                        c.V0 = 2147942400;
                        c.V0 = m.ReadU8((c.V0 + 13444));
                        c.V1 = m.ReadU8((c.S1 + 12));
                        // +172 records how far the record's byte sits above the entry's minimum,
                        // which is 0..6 after the range check. Example: 13 against a minimum of 10
                        // stores 3.
                        c.V0 = c.V0 - c.V1;
                        m.WriteU8(c.S0 + 172, (byte)c.V0);
                        c.V1 = 2147942400;
                        c.V1 = (uint)(short)m.ReadU16((c.V1 + 13354));
                        c.V0 = 1;
                        // The extra call runs only when the record's signed +82 is 1 and its +80
                        // equals the entry's byte +13. It receives the entry's halfword +10.
                        if(c.V1 == c.V0){
                            c.V1 = 2147942400;
                            c.V1 = m.ReadU16((c.V1 + 13352));
                            c.V0 = m.ReadU8((c.S1 + 13));
                            if(c.V1 == c.V0){
                                c.A0 = m.ReadU16((c.S1 + 10));
                                c.V0 = 2147745792;
                                c.V0 = m.ReadU32((c.V0 - 14372));
                                c.RA = 2149047140;
                                Call(c, m, c.V0);
                            }
                        }
                        c.A0 = m.ReadU32((c.S1 + 4));
                        c.A1 = m.ReadU32((c.S1 + 0));
                        c.V0 = 2147745792;
                        c.V0 = m.ReadU32((c.V0 - 14316));
                        c.RA = 2149047168;
                        Call(c, m, c.V0);
                        // The call gets the entry's words +4 and +0. A non-negative result keeps
                        // the entity and copies three more record fields. A negative result falls
                        // through to DestroyEntity.
                        if ((int)c.V0 >= 0) {
                            goto L0;
                        }
                    }
                }
            }

            c.A0 = c.S0;
            c.RA = 2149047184;
            // All failed checks meet here. Jumping to L1 afterwards skips the field copies, so
            // nothing is written into the cleared entity.
            DestroyEntity_w1_030(c, m);

            goto L1;
            L0:
            c.V0 = 2147942400;
            // These copy the record's byte +25 and halfwords +28 and +34 into the same offsets of
            // this entity.
            c.V0 = m.ReadU8((c.V0 + 13297));
            m.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2147942400;
            c.V0 = m.ReadU16((c.V0 + 13300));
            m.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 2147942400;
            c.V0 = m.ReadU16((c.V0 + 13306));
            m.WriteU16(c.S0 + 34, (ushort)c.V0);
            L1:
            c.RA = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
