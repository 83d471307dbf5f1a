/*
 * Runs per-frame logic over a block of 188-byte entity slots in emulated memory, plus one
 * per-entity routine and a seed step. Update_cat_Impl and UpdateStageEntities_cat walk the slots.
 * For each slot with a nonzero routine address at +40, they may tick a four-bit countdown in the
 * flags word at +52 that loads +22 from a table. They then store the slot address in a global and
 * call that routine with the slot in A0. Update_cat_Impl also ticks 32 halfword timers and a
 * global countdown, and destroys or skips slots by position and flags.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

public static partial class SoTN_cat {
    /// <summary>
    /// Entity routine for the entity in A0, driven by the halfword step at +44; the halfword at +48
    /// picks a 4-byte entry of a table into S1. Step 0 initializes. When +48 is 0 it then sets step
    /// 2 and flag bit 16 and returns; otherwise it falls into the step 1 code in the same call.
    /// Step 1 copies halfwords from the entity pointed to by +156 and destroys itself once that
    /// entity's +38 differs from the table value. Step 2 copies the same halfwords from a fixed
    /// record, and other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BB4CC(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        // Reserves 32 bytes of emulated stack for S0, S1 and RA, which the common exit reloads
        // before releasing the frame.
        c.SP = c.SP - 32u;
        ms.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ms.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 2149056512u;
        c.S1 = c.S1 + 5956u;
        ms.WriteU32(c.SP + 24u, c.RA);
        c.V0 = ms.ReadU16(c.S0 + 48u);
        c.V1 = ms.ReadU16(c.S0 + 44u);
        // Entries are 4 bytes apart but only the first halfword of the entry is read later; for
        // example, +48 = 3 gives an offset of 12.
        c.V0 = c.V0 << 2;
        c.S1 = c.V0 + c.S1;
        c.V0 = 1u;
        // Step 1 only sets V0 here and then continues past the else block to the copy from the
        // entity at +156.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < (int)(sbyte)(byte)2 ? 1 : 0);
        } else {
            // Signed compare on an unsigned halfword; with step 1 already handled, only step 0
            // reaches the initialization below.
            c.V0 = (uint)((int)c.V1 < (int)(sbyte)(byte)2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L_801BB64C;
                }
            } else {
                // Step 2 goes to the fixed-record copy and any larger step returns; V1 gets a
                // constant that step 2 later combines with 7 as a mask.
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V1 = 1086324736u;
                    goto L_801BB530;
                }
                c.V1 = 1086324736u;
                goto L_801BB64C;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4428u;
            c.RA = 2149299520u;
            // The field writes below come after this call, so their values replace anything the
            // call stores at the same offsets.
            InitializeEntity_cat(c, m);
            c.V0 = 33118u;
            ms.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 288u;
            ms.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 512u;
            ms.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = 36u;
            ms.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = ms.ReadU8(c.S0 + 25u);
            c.V1 = ms.ReadU16(c.S0 + 48u);
            // Clears the byte at +108 and ORs 11 (bits 0, 1 and 3) into the byte at +25 before
            // branching on +48.
            ms.WriteU8(c.S0 + 108u, (byte)0);
            c.V0 = c.V0 | 11u;
            // With +48 nonzero, +44 is not written here and control continues straight into the
            // copy from the entity at +156 in this same call.
            if (c.V1 != 0u) {
                ms.WriteU8(c.S0 + 25u, (byte)c.V0);
            } else {
                ms.WriteU8(c.S0 + 25u, (byte)c.V0);
                // With +48 zero, sets step 2 and bit 16 of the flags word at +52;
                // UpdateStageEntities_cat needs that bit to keep calling this routine while the
                // step is nonzero.
                c.V0 = 2u;
                ms.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = ms.ReadU32(c.S0 + 52u);
                c.V1 = 65536u;
                c.V0 = c.V0 | c.V1;
                ms.WriteU32(c.S0 + 52u, c.V0);
                goto L_801BB64C;
            }
        }
        // Loads the other entity's address from +156 and copies its halfwords at +20, +90, +84,
        // +86 and +2 to the same offsets here.
        c.V1 = ms.ReadU32(c.S0 + 156u);
        c.V0 = ms.ReadU16(c.V1 + 20u);
        ms.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 90u);
        ms.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 84u);
        ms.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 86u);
        ms.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 2u);
        ms.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.V1 + 6u);
        // The source +6 minus 20, truncated to 16 bits; for example, 100 gives 80 and 10 gives
        // 65526.
        c.V0 = c.V0 - (uint)(sbyte)(byte)20;
        ms.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V1 = ms.ReadU16(c.V1 + 38u);
        c.V0 = ms.ReadU16(c.S1 + 0u);
        // The entity lives on while the source entity's +38 equals the first halfword of the S1
        // table entry; on a mismatch it destroys itself, with A0 holding this entity.
        if (c.V1 == c.V0) {
            goto L_801BB64C;
        }
        c.A0 = c.S0;
        c.RA = 2149299716u;
        DestroyEntity_cat(c, m);
        goto L_801BB64C;
    // Step 2 copies the same six fields as step 1, again with +6 lowered by 20, but reads them
    // from fixed addresses in one global record.
    L_801BB530:
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13292u);
        ms.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13362u);
        ms.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13356u);
        ms.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13358u);
        ms.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13274u);
        ms.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU16(c.V0 + 13278u);
        c.V0 = c.V0 - (uint)(sbyte)(byte)20;
        ms.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ms.ReadU32(c.V0 + 12076u);
        // Adds the low three bits to the constant set in the step-2 branch and tests a global word
        // against it; if any bit matches, +86 is cleared after the copy.
        c.V1 = c.V1 | 7u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) {
            ms.WriteU16(c.S0 + 86u, (ushort)0);
        }
    // Common exit for every path: reloads RA, S1 and S0 and releases the frame.
    L_801BB64C:
        c.RA = ms.ReadU32(c.SP + 24u);
        c.S1 = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Advances the 32-bit seed as seed * 0x01010101 + 1, wrapping modulo 2^32; the shifts by 8 and
    /// 16 build the multiplier 257 * 65537. It stores the new seed and returns its top byte in V0,
    /// so results range from 0 to 255. For example, seed 1 becomes 0x01010102 and returns 1, and
    /// seed 0 becomes 1 and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_cat(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = ms.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        ms.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// Runs the widescreen hook first; if the hook returns false, Update_cat_Impl is skipped for
    /// this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_cat(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m))
            return;
        Update_cat_Impl(c, m);
    }

    /// <summary>
    /// Per-frame update: ticks 32 halfword timers and a global countdown, then walks every entity
    /// slot. For each slot it applies destroy, skip and freeze rules before calling the slot's
    /// routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_cat_Impl(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.SP = c.SP - 40u;
        c.A0 = 0u;
        c.A2 = 2149449728u;
        c.A2 = c.A2 - 31360u;
        c.A1 = 65535u;
        ms.WriteU32(c.SP + 32u, c.RA);
        ms.WriteU32(c.SP + 28u, c.S1);
        ms.WriteU32(c.SP + 24u, c.S0);
        // The index lives in A0; shifting left 16 and then arithmetic right 15 gives a signed byte
        // offset of index * 2, so index 5 reads the halfword 10 bytes past the table start.
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = ms.ReadU16(c.V1 + 0u);
            // Nonzero timers drop by one, since adding 65535 and storing 16 bits subtracts 1;
            // timers at zero stay at zero.
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                c.V0 = ms.ReadU16(c.V1 + 0u);
                c.V0 = c.V0 + c.A1;
                ms.WriteU16(c.V1 + 0u, (ushort)c.V0);
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The loop stops once the index reaches 32, so timers 0 through 31 are visited.
            c.V0 = (uint)((int)c.V0 < (int)0x00000020 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 29712u;
        // Global countdown: zero stays zero because the decremented value is not stored. Any other
        // value is decremented, and on reaching zero the function whose address is read from
        // another global is called, with A0 taken from the word after the counter. For example, 1
        // becomes 0 and triggers the call, while 5 becomes 4 with no call.
        c.V0 = ms.ReadU32(c.V1 + 0u);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                ms.WriteU32(c.V1 + 0u, c.V0);
            } else {
                ms.WriteU32(c.V1 + 0u, c.V0);
                c.A0 = 2148073472u;
                c.A0 = ms.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = ms.ReadU32(c.V0 + 4294952884u);
                c.RA = 2149300088u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // S1 walks slot addresses from the block start until it reaches the end address. S0 tracks
        // S1 + 72, so negative offsets from S0 reach the slot's lower fields; for example, S0 - 32
        // is +40 and S0 - 20 is +52.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 72u;
        } else {
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                // Slots whose routine word at +40 is zero are left untouched.
                c.V0 = ms.ReadU32(c.S0 + 4294967264u);
                if (c.V0 != 0u) {
                    // When the step at +44 is 0, all the destroy, countdown, skip and freeze
                    // checks are bypassed and the routine is called directly.
                    c.V0 = ms.ReadU16(c.S0 + 4294967268u);
                    if (c.V0 != 0u) {
                        c.A1 = ms.ReadU32(c.S0 + 4294967276u);
                        // Flags bit 31 enables destruction by range, with values read as signed
                        // 16-bit. With bit 30 set, +2 must lie in -64..320 and +6 in -64..288;
                        // without it, the ranges are -128..384 and -128..352. Adding the margin
                        // and masking to 16 bits turns each range into one unsigned compare; for
                        // example, 65500 (-36) + 64 gives 28, which passes.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 33554432u;
                        } else {
                            c.V0 = 33554432u;
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = ms.ReadU16(c.S0 + 4294967226u);
                            c.V1 = ms.ReadU16(c.S0 + 4294967230u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 64u;
                            } else {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 64u;
                                    goto L_8003E968;
                                }
                                c.V0 = c.V1 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 33554432u;
                                    goto L_8003E950;
                                }
                                c.V0 = 33554432u;
                                goto L_8003E968;
                            }
                            c.V0 = c.A0 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 513u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 128u;
                                goto L_8003E968;
                            }
                            c.V0 = c.V1 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)(c.V0 < 481u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 33554432u;
                                goto L_8003E968;
                            }
                            c.V0 = 33554432u;
                        }
                    // Flags bit 25 adds a one-sided test on +6 plus a global halfword. The limit
                    // is another global halfword times 256 plus 128, and both values are
                    // sign-extended. The slot is destroyed if the sum exceeds the limit; for
                    // example, with that global at 1 the limit is 384.
                    L_8003E950:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_8003E990;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = ms.ReadU16(c.S0 + 4294967230u);
                        c.A0 = 2147942400u;
                        c.A0 = ms.ReadU16(c.A0 + 12434u);
                        c.V1 = 2147942400u;
                        c.V1 = ms.ReadU16(c.V1 + 12456u);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L_8003E990;
                        }
                        c.V0 = c.A1 & 15u;
                    // Destroy path: DestroyEntity_cat gets the slot in A0, S1 advances here, and
                    // the jump skips the increment at L_8003EA44; the slot's routine is not called
                    // this frame.
                    L_8003E968:
                        c.A0 = c.S1;
                        c.RA = 2149300344u;
                        DestroyEntity_cat(c, m);
                        c.S1 = c.S1 + 188u;
                        goto L_8003EA50;
                    // If the low four flag bits are nonzero, +22 takes a halfword from a global
                    // table at byte offset (byte +73 * 2 + flags bit 0) * 2; for example, +73 = 3
                    // with bit 0 set gives offset 14. The flags word is then decremented, which
                    // cannot borrow past the nonzero nibble. When the nibble reaches zero, +22
                    // instead takes the halfword at +106, which is then cleared.
                    L_8003E990:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 1u;
                        } else {
                            c.V1 = c.A1 & 1u;
                            c.V0 = ms.ReadU8(c.S0 + 1u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = ms.ReadU32(c.S0 + 4294967276u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = ms.ReadU16(c.At + 6040u);
                            c.V1 = c.V1 - 1u;
                            ms.WriteU32(c.S0 + 4294967276u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                            } else {
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                                c.V0 = ms.ReadU16(c.S0 + 34u);
                                ms.WriteU16(c.S0 + 34u, (ushort)0);
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                            }
                        }
                        // With flags bit 29 set and bit 28 clear, a slot outside the -64..320 /
                        // -64..288 window is skipped this frame but not destroyed.
                        c.V0 = 536870912u;
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = 268435456u;
                        } else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = ms.ReadU16(c.S0 + 4294967226u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 385u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L_8003EA44;
                                }
                                c.V0 = ms.ReadU16(c.S0 + 4294967230u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)(c.V0 < 353u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L_8003EA44;
                                }
                            }
                        }
                        // A nonzero signed countdown at +88 is decremented, and on such a frame
                        // the routine runs only if flags bit 20 is set. For example, starting from
                        // 2, the slot is skipped for two frames and runs on the third.
                        c.V0 = (uint)(short)ms.ReadU16(c.S0 + 16u);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            ms.WriteU16(c.S0 + 16u, (ushort)c.V0);
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                goto L_8003EA44;
                            }
                        }
                        // While a global word is nonzero, a slot runs only if flags bit 8 or bit
                        // 13 is set, or if bit 9 is set and the low two bits of another global
                        // word are zero; otherwise it is skipped.
                        c.V0 = 2148073472u;
                        c.V0 = ms.ReadU32(c.V0 + 29692u);
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 8448u;
                        } else {
                            c.V0 = c.A1 & 8448u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 512u;
                            } else {
                                c.V0 = c.A1 & 512u;
                                if (c.V0 == 0u) {
                                    goto L_8003EA44;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = ms.ReadU32(c.V0 + 4294953156u);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0u) {
                                    goto L_8003EA44;
                                }
                            }
                        }
                    }
                    // Re-reads the routine address at +40 and stores the slot address in a global
                    // before the call; after it returns, the halfword at +68 and the byte at +72
                    // are cleared.
                    c.V0 = ms.ReadU32(c.S0 + 4294967264u);
                    c.At = 2147942400u;
                    ms.WriteU32(c.At - 15432u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149300632u;
                    Dispatcher.Call(c, m, c.V0);
                    ms.WriteU16(c.S0 + 4294967292u, (ushort)0);
                    ms.WriteU8(c.S0 + 0u, (byte)0);
                }
            // Normal advance to the next 188-byte slot; the walk ends once S1 reaches the end
            // address.
            L_8003EA44:
                c.S1 = c.S1 + 188u;
            L_8003EA50:
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = ms.ReadU32(c.SP + 32u);
        c.S1 = ms.ReadU32(c.SP + 28u);
        c.S0 = ms.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// A lighter walk over the same slots, with no timers, destruction, skip windows or freeze
    /// counter. A slot with a nonzero routine is called when its step at +44 is 0 or its flags bit
    /// 16 is set, and skipped when the step is nonzero and bit 16 is clear. The low-nibble
    /// countdown and +22 table update match Update_cat_Impl, with the table base held in S2, which
    /// is saved and restored as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_cat(CpuContext c, IMemory m) {
        var ms = (PSMemory)m;
        c.SP = c.SP - 32u;
        ms.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        ms.WriteU32(c.SP + 28u, c.RA);
        ms.WriteU32(c.SP + 24u, c.S2);
        if (c.V0 == 0u) {
            ms.WriteU32(c.SP + 16u, c.S0);
        } else {
            ms.WriteU32(c.SP + 16u, c.S0);
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 6040u;
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ms.ReadU32(c.S0 + 4294967264u);
                if (c.V0 != 0u) {
                    c.V0 = ms.ReadU16(c.S0 + 4294967268u);
                    if (c.V0 == 0u) {
                        c.V0 = 65536u;
                    } else {
                        c.V0 = 65536u;
                        c.V1 = ms.ReadU32(c.S0 + 4294967276u);
                        c.V0 = c.V1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 & 15u;
                            goto L_8003E448;
                        }
                        c.V0 = c.V1 & 15u;
                        if (c.V0 != 0u) {
                            c.V0 = ms.ReadU8(c.S0 + 1u);
                            c.V1 = ms.ReadU16(c.S0 + 4294967276u);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = ms.ReadU32(c.S0 + 4294967276u);
                            c.V0 = ms.ReadU16(c.V0 + 0u);
                            c.V1 = c.V1 - 1u;
                            ms.WriteU32(c.S0 + 4294967276u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                            } else {
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                                c.V0 = ms.ReadU16(c.S0 + 34u);
                                ms.WriteU16(c.S0 + 34u, (ushort)0);
                                ms.WriteU16(c.S0 + 4294967246u, (ushort)c.V0);
                            }
                        }
                    }
                    c.V0 = ms.ReadU32(c.S0 + 4294967264u);
                    c.At = 2147942400u;
                    ms.WriteU32(c.At - 15432u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149300892u;
                    Dispatcher.Call(c, m, c.V0);
                    ms.WriteU16(c.S0 + 4294967292u, (ushort)0);
                    ms.WriteU8(c.S0 + 0u, (byte)0);
                }
            L_8003E448:
                c.S1 = c.S1 + 188u;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 4136u;
                c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = ms.ReadU32(c.SP + 28u);
        c.S2 = ms.ReadU32(c.SP + 24u);
        c.S1 = ms.ReadU32(c.SP + 20u);
        c.S0 = ms.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs the widescreen hit-detection hook and then HitDetection_cat_Impl, unless the hook
    /// returns false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_cat(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m))
            return;
        HitDetection_cat_Impl(c, m);
    }
}
