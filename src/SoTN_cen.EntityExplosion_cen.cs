/*
 * Three routines that act on an emulated CPU register context (c) and memory (m), passing
 * arguments in A0–A3 and results in V0. EntityExplosion_cen and EntityEquipItemDrop_cen take a
 * record pointer in A0, keep it in S0, and use the halfword at +44 as a step counter that selects
 * the work done on each call. They call other routines directly or through Dispatcher.Call with
 * addresses read from memory, and reserve a frame below c.SP to hold S registers and RA across
 * those nested calls. EntityEquipItemDrop_cen reserves a 52-byte record and a slot in a 32-entry
 * halfword table, stores the record index at +100, and calls BlinkItem_cen at its shared exit to
 * rewrite that record.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using CTX = ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using MEM = ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_cen {
    /// <summary>
    /// Two-way routine chosen by the step halfword at +44: when it is zero, the record is set up
    /// from the halfword at +48, otherwise it is advanced one tick. The 24-byte frame keeps S0 at
    /// SP+16 and RA at SP+20, and both are restored at the end of either path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_cen(CTX.CpuContext c, IMemory m) {
        var MEM = (PSMemory)m;
        c.SP = c.SP - 24;
        MEM.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        MEM.WriteU32(c.SP + 20, c.RA);
        // A zero step means the record has not been set up yet; InitializeEntity_cen receives a
        // fixed base plus 1052 in A0.
        c.V0 = MEM.ReadU16(c.S0 + 44);
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1052u;
            c.RA = 2149147944u;
            InitializeEntity_cen(c, m);
            c.V0 = 2u;
            // The set-up path does not advance +44 itself, so the value it holds after this path
            // depends on InitializeEntity_cen.
            MEM.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = MEM.ReadU16(c.S0 + 48);
            c.V1 = 48u;
            MEM.WriteU16(c.S0 + 80, (ushort)0);
            MEM.WriteU16(c.S0 + 82, (ushort)0);
            // Bits 4–7 of +48 pick the byte at +24: 48 when they are clear, and 16 (with 33173 at
            // +22) when they are set. For example, +48 = 0x0213 gives 0x10, so the byte at +24
            // becomes 16.
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) {
                MEM.WriteU8(c.S0 + 24, (byte)c.V1);
            } else {
                MEM.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 33173u;
                MEM.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16u;
                MEM.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            c.V0 = MEM.ReadU16(c.S0 + 48);
            // When the high byte of +48 is nonzero it is stored at +36, so 0x0213 stores 2; when
            // it is zero, +36 is left untouched.
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                MEM.WriteU16(c.S0 + 36, (ushort)c.V0);
            }
            c.V0 = MEM.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 15u;
            // Only the low nibble of +48 is kept, and it is later used as a word index into two
            // tables. For 0x0213 that is 3, giving table offset 12.
            MEM.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = MEM.ReadU16(c.S0 + 48);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The word at +12 is loaded from the table at base+4076 and is added to +4 on every
            // later call.
            c.V0 = MEM.ReadU32(c.At + 4076);
            MEM.WriteU32(c.S0 + 12, c.V0);
        }
        else {
            c.V0 = MEM.ReadU32(c.S0 + 4);
            c.A0 = MEM.ReadU32(c.S0 + 12);
            c.V1 = MEM.ReadU16(c.S0 + 48);
            // Each call after set-up adds the word at +12 to the word at +4.
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            MEM.WriteU32(c.S0 + 4, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A0 = MEM.ReadU32(c.At + 4248);
            c.A1 = c.S0;
            c.RA = 2149148112u;
            // The routine at a fixed address is called with A0 set to the entry of the table at
            // base+4248 for the same nibble and A1 set to the record. A zero result in V0 releases
            // the record through DestroyEntity_cen.
            Dispatcher.Call(c, m, 2149139348u);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 2149148128u;
                DestroyEntity_cen(c, m);
            }
        }
        c.RA = MEM.ReadU32(c.SP + 20);
        c.S0 = MEM.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// Leaf routine with no stack frame. It takes the record in A0 and a counter in A1, and writes
    /// into the 52-byte record whose index is stored at +100. The halfwords at +2 and +6 of the
    /// record become four corner pairs offset by ±7. Bit 1 of A1 then picks 255 or 128 for the
    /// three bytes placed before each pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_cen(CTX.CpuContext c, IMemory m) {
        var MEM = (PSMemory)m;
        c.A2 = MEM.ReadU16(c.A0 + 2);
        c.V1 = MEM.ReadU32(c.A0 + 100);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        // The shifts and adds give 13×index, then ×4, so 52×index. Index 3 therefore selects
        // offset 156 from the fixed base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        // The pairs are (+8,+10) = (x-7, y-7), (+20,+22) = (x+7, y-7), (+32,+34) = (x-7, y+7) and
        // (+44,+46) = (x+7, y+7). With x = 100 the x values are 93 and 107.
        MEM.WriteU16(c.T0 + 32, (ushort)c.A3);
        MEM.WriteU16(c.T0 + 8, (ushort)c.A3);
        MEM.WriteU16(c.T0 + 44, (ushort)c.A2);
        MEM.WriteU16(c.T0 + 20, (ushort)c.A2);
        c.V0 = MEM.ReadU16(c.A0 + 6);
        // A1 is the counter from +124 that the caller decrements once per call, so bit 1 flips
        // every two calls and the value alternates between 255 and 128 in runs of two.
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        MEM.WriteU16(c.T0 + 22, (ushort)c.V1);
        MEM.WriteU16(c.T0 + 10, (ushort)c.V1);
        MEM.WriteU16(c.T0 + 46, (ushort)c.V0);
        if (c.A1 == 0u) {
            MEM.WriteU16(c.T0 + 34, (ushort)c.V0);
        } else {
            MEM.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 255u;
            goto L0;
        }
        c.V0 = 128u;
L0: ;
        MEM.WriteU8(c.T0 + 42, (byte)c.V0);
        MEM.WriteU8(c.T0 + 30, (byte)c.V0);
        MEM.WriteU8(c.T0 + 18, (byte)c.V0);
        MEM.WriteU8(c.T0 + 6, (byte)c.V0);
        MEM.WriteU8(c.T0 + 41, (byte)c.V0);
        MEM.WriteU8(c.T0 + 29, (byte)c.V0);
        MEM.WriteU8(c.T0 + 17, (byte)c.V0);
        MEM.WriteU8(c.T0 + 5, (byte)c.V0);
        MEM.WriteU8(c.T0 + 40, (byte)c.V0);
        MEM.WriteU8(c.T0 + 28, (byte)c.V0);
        MEM.WriteU8(c.T0 + 16, (byte)c.V0);
        MEM.WriteU8(c.T0 + 4, (byte)c.V0);
    }
    /// <summary>
    /// Step machine on the halfword at +44 that runs through a jump table with six entries. The
    /// lower 15 bits of +48 (kept in S2) select the item entry used for drawing and for the final
    /// pickup. Steps 2 and above decrement +124 at the shared exit and redraw through
    /// BlinkItem_cen. The 96-byte frame keeps S0–S5 at SP+64..84 and RA at SP+88.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_cen(CTX.CpuContext c, IMemory m) {
        var MEM = (PSMemory)m;
        c.SP = c.SP - 96;
        MEM.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        MEM.WriteU32(c.SP + 88, c.RA);
        MEM.WriteU32(c.SP + 84, c.S5);
        MEM.WriteU32(c.SP + 80, c.S4);
        MEM.WriteU32(c.SP + 76, c.S3);
        MEM.WriteU32(c.SP + 72, c.S2);
        MEM.WriteU32(c.SP + 68, c.S1);
        c.V1 = MEM.ReadU16(c.S0 + 48);
        c.V0 = MEM.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2u;
        // The unsigned compare of step-2 against 3 holds only for steps 2, 3 and 4; steps 0 and 1
        // wrap to large values and fail it.
        c.V0 = (c.V0 < 3u) ? 1u : 0;
        if (c.V0 == 0u) {
            c.S2 = c.V1 & 32767u;
        } else {
            c.S2 = c.V1 & 32767u;
            c.V0 = MEM.ReadU8(c.S0 + 72);
            // During steps 2–4, a nonzero byte at +72 forces the step to 5 before dispatch.
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                MEM.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        c.V1 = MEM.ReadU16(c.S0 + 44);
        // Steps 6 and above skip the table and go straight to the shared exit.
        c.V0 = (c.V1 < 6u) ? 1u : 0;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            // The table entry for the step is compared against six known addresses, each mapped to
            // a label here. Any other entry is handed to Dispatcher.Call and the method returns at
            // once.
            c.V0 = MEM.ReadU32(c.At - 10912);
            uint RS = c.V0;
            if (RS <= 2149149080) {
                if (RS == 2149148440) {
                    goto L0;
                }
                if (RS == 2149148528) {
                    goto L1;
                }
                if (RS == 2149149080) {
                    goto L5;
                }
            } else {
                if (RS == 2149149308) {
                    goto L7;
                }
                if (RS == 2149149416) {
                    goto L10;
                }
                if (RS == 2149149528) {
                    goto L11;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
L0: ;
            c.V0 = 2147745792u;
            // When the global word is nonzero, the record gets a new word at +40, +48 cleared and
            // +38 set to 3. It is then passed to SetStep_cen (with A0 = 0) and
            // EntityPrizeDrop_cen, and the blink exit is skipped.
            c.V0 = MEM.ReadU32(c.V0 - 13920);
            if (c.V0 == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.V0 = 2149122048u;
                c.V0 = c.V0 + 23684u;
                MEM.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 3u;
                MEM.WriteU16(c.S0 + 48, (ushort)0);
                MEM.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.RA = 2149148488u;
                SetStep_cen(c, m);
                c.A0 = c.S0;
                c.RA = 2149148496u;
                EntityPrizeDrop_cen(c, m);
                goto L15;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1040u;
            c.RA = 2149148520u;
            // Otherwise the record is set up from base+1040 with a zero counter at +124.
            InitializeEntity_cen(c, m);
            MEM.WriteU16(c.S0 + 124, (ushort)0);
            goto L14;
L1: ;
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)MEM.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)MEM.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = MEM.ReadU32(c.V0 - 14404);
            c.A3 = 0u;
            c.RA = 2149148560u;
            // The routine loaded from a global pointer is given the record's sign-extended
            // halfwords at +2 and +6 and a result buffer at SP+16. If any of the low three bits of
            // the first result word are set, the record is released.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = MEM.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u) {
                c.S1 = 0u;
                goto L13;
            }
            c.S1 = 0u;
            c.S5 = 2149187584u;
            c.S5 = c.S5 - 11220u;
            // Scans the 32 halfword slots at S5 for the first zero. S1<<16 followed by an
            // arithmetic >>15 yields the sign-extended slot number times 2, which is the byte
            // offset of the slot.
            c.V0 = c.S1 << 16;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = MEM.ReadU16(c.V0);
                if (c.V0 == 0u) {
                    c.V0 = c.S1 + 1u;
                    goto L2;
                }
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 32) ? 1u : 0;
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
L2: ;
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            // If all 32 slots are taken, S4 is 32 and the record is released without further work.
            c.V0 = ((int)c.S4 < 32) ? 1u : 0;
            if (c.V0 != 0u) {
                c.V0 = (uint)(short)MEM.ReadU16(c.S0 + 148);
                if (c.V0 == 0u) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    // A nonzero halfword n at +148 sets bit (n-1)&7 in byte (n-1)>>3 of a global
                    // byte table. For n = 10 that is byte 1, bit 1, so 0x02 is ORed in.
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = MEM.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    MEM.WriteU8(c.At - 16484, (byte)c.V1);
                }
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = MEM.ReadU32(c.V0 - 14408);
                c.A1 = 1u;
                c.RA = 2149148752u;
                // The dispatched call with A0 = 4 and A1 = 1 returns a record index; it is
                // truncated to a signed 16-bit value, and -1 means none is available, which
                // releases the record.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S3 != c.V0) {
                    c.V1 = 8388608u;
                    goto L3;
                }
                c.V1 = 8388608u;
            }
            c.A0 = c.S0;
            c.RA = 2149148780u;
            DestroyEntity_cen(c, m);
            goto L15;
L3: ;
            c.V0 = MEM.ReadU32(c.S0 + 52);
            MEM.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            // The record index goes to +100 and bit 23 is ORed into +52. The claimed slot is
            // marked with 480, and its number is kept at +140.
            MEM.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            MEM.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = c.S2 & 65535u;
            // Entries below 169 come from the table at the pointer -14288 with a 52-byte stride,
            // reading +44/+46. Other entries, reduced by 169, come from the table at -14284 with a
            // 32-byte stride, reading +24/+26. For example, 170 maps to index 1, which is offset
            // 32.
            c.V0 = (c.V1 < 169u) ? 1u : 0;
            if (c.V0 == 0u) {
                MEM.WriteU16(c.S0 + 140, (ushort)c.S1);
            } else {
                MEM.WriteU16(c.S0 + 140, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = MEM.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = MEM.ReadU16(c.V0 + 44);
                c.A1 = MEM.ReadU16(c.V0 + 46);
                goto L4;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = MEM.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = MEM.ReadU16(c.V0 + 24);
            c.A1 = MEM.ReadU16(c.V0 + 26);
L4: ;
            c.V0 = 2147745792u;
            c.V0 = MEM.ReadU32(c.V0 - 14292);
            c.A2 = c.S4;
            c.RA = 2149148936u;
            // A2 carries the slot number for the dispatched call that receives the two halfwords
            // just read.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The slot number gives the per-corner bytes. For slot 9: (9&7)<<4 = 16, giving 17 and
            // 31; (9&24)<<1 = 16, giving 145 and 159. The halfword at +14 becomes 464 plus the
            // slot.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            MEM.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            MEM.WriteU8(c.A3 + 49, (byte)c.V1);
            MEM.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 128u;
            MEM.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 6u;
            MEM.WriteU8(c.A3 + 36, (byte)c.A1);
            MEM.WriteU8(c.A3 + 12, (byte)c.A1);
            MEM.WriteU8(c.A3 + 48, (byte)c.A0);
            MEM.WriteU8(c.A3 + 24, (byte)c.A0);
            MEM.WriteU8(c.A3 + 25, (byte)c.A2);
            MEM.WriteU8(c.A3 + 13, (byte)c.A2);
            MEM.WriteU16(c.A3 + 38, (ushort)c.V1);
            MEM.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = MEM.ReadU16(c.S0 + 44);
            // V1 holds 128 here, so both +38 of the 52-byte record and the blink counter at +124
            // get 128 before the step advances.
            MEM.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto L8;
L5: ;
            c.V0 = MEM.ReadU32(c.S0 + 12);
            // While the signed word at +12 is negative, a probe at y-7 clears +12 when bit 0 or
            // bit 2 of its first result word is set.
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                c.A3 = 0u;
                c.A0 = (uint)(short)MEM.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)MEM.ReadU16(c.S0 + 6);
                c.V0 = 2147745792u;
                c.V0 = MEM.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7u;
                c.RA = 2149149128u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = MEM.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u) {
                    MEM.WriteU32(c.S0 + 12, 0u);
                }
            }
            c.RA = 2149149160u;
            MoveEntity_cen(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0u;
            c.A0 = (uint)(short)MEM.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)MEM.ReadU16(c.S0 + 6);
            c.V0 = 2147745792u;
            c.V0 = MEM.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7u;
            c.RA = 2149149196u;
            // The probe at y+7 after MoveEntity_cen decides landing. A hit while +12 is positive
            // zeroes +8 and +12, sets the byte at +128 to 240, adds the halfword at SP+40 from the
            // result buffer to +6, and advances the step. Any other outcome runs FallEntity_cen.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = MEM.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u) {
                c.V0 = MEM.ReadU32(c.S0 + 12);
                if ((int)c.V0 <= 0) {
                    c.V0 = 240u;
                } else {
                    c.V0 = 240u;
                    MEM.WriteU32(c.S0 + 8, 0u);
                    MEM.WriteU32(c.S0 + 12, 0u);
                    c.A0 = MEM.ReadU16(c.SP + 40);
                    c.V1 = MEM.ReadU16(c.S0 + 44);
                    MEM.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = MEM.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    MEM.WriteU16(c.S0 + 6, (ushort)c.V0);
                    MEM.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L6;
                }
            }
            c.RA = 2149149284u;
            FallEntity_cen(c, m);
L6: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4064u;
            c.A1 = 2u;
            c.RA = 2149149300u;
            CheckFieldCollision_cen(c, m);
            goto L14;
L7: ;
            c.A0 = 1u;
            c.RA = 2149149316u;
            PrizeDropFall2_cen(c, m);
            c.V0 = MEM.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768u;
            // When bit 15 of +48 is set, the slot recorded at +140 is overwritten with 16 and the
            // step does not advance.
            if (c.V0 != 0u) {
                c.V1 = 16u;
                goto L9;
            }
            c.V1 = 16u;
            c.V0 = MEM.ReadU8(c.S0 + 128);
            // The byte at +128 counts down one per call; on reaching zero it is reloaded with 80
            // and the step advances.
            c.V0 = c.V0 - 1u;
            MEM.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u) {
                c.V1 = 80u;
                goto L14;
            }
            c.V1 = 80u;
            c.V0 = MEM.ReadU16(c.S0 + 44);
            MEM.WriteU8(c.S0 + 128, (byte)c.V1);
L8: ;
            c.V0 = c.V0 + 1u;
            MEM.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L14;
L9: ;
            c.V0 = (uint)(short)MEM.ReadU16(c.S0 + 140);
            c.V0 = c.V0 << 1;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            MEM.WriteU16(c.At - 11220, (ushort)c.V1);
            goto L14;
L10: ;
            c.A0 = 1u;
            c.RA = 2149149424u;
            PrizeDropFall2_cen(c, m);
            c.V0 = MEM.ReadU8(c.S0 + 128);
            // Adding 255 and keeping the low byte decrements +128, and reaching zero releases the
            // record. A0 keeps the unmasked sum, whose bit 1 matches the new count, so +50 of the
            // 52-byte record alternates between 8 and 2 every two calls.
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            MEM.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                goto L13;
            }
            c.V1 = MEM.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                MEM.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L14;
            }
            c.V0 = 2u;
            MEM.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L14;
L11: ;
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = MEM.ReadU32(c.S1);
            // A nonzero global word is passed through the dispatched call along with the word
            // after it, and is then cleared.
            if (c.V0 != 0u) {
                c.A0 = 2148073472u;
                c.A0 = MEM.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792u;
                c.V0 = MEM.ReadU32(c.V0 - 14412);
                c.RA = 2149149580u;
                Dispatcher.Call(c, m, c.V0);
                MEM.WriteU32(c.S1, 0u);
            }
            c.V0 = 2147745792u;
            c.V0 = MEM.ReadU32(c.V0 - 14372);
            c.A0 = 1660u;
            c.RA = 2149149604u;
            Dispatcher.Call(c, m, c.V0);
            // The item entry is chosen as in the drawing step, with A1 set to 0 for the 52-byte
            // table and to 2 for the 32-byte table.
            c.A0 = c.S2 & 65535u;
            c.V0 = (c.A0 < 169u) ? 1u : 0;
            if (c.V0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 2147745792u;
                c.V1 = MEM.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                goto L12;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = MEM.ReadU32(c.V1 - 14284);
            c.V0 = c.A0 << 5;
L12: ;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = MEM.ReadU32(c.V1 - 14260);
            // S1 keeps the first word of the chosen entry across the dispatched call that receives
            // A0 and A1, and then goes to BottomCornerText_cen with A1 = 1.
            c.S1 = MEM.ReadU32(c.V0);
            c.RA = 2149149700u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149149712u;
            BottomCornerText_cen(c, m);
L13: ;
            c.A0 = c.S0;
            c.RA = 2149149720u;
            DestroyEntity_cen(c, m);
        }
L14: ;
        c.V0 = MEM.ReadU16(c.S0 + 44);
        // Only steps 2 and above decrement the counter at +124, stopping at zero, and redraw
        // through BlinkItem_cen; steps 0 and 1 skip both.
        c.V0 = (c.V0 < 2u) ? 1u : 0;
        if (c.V0 == 0u) {
            c.V0 = MEM.ReadU16(c.S0 + 124);
            if (c.V0 != 0u) {
                c.V0 = MEM.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1u;
                MEM.WriteU16(c.S0 + 124, (ushort)c.V0);
            }
            c.A1 = MEM.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 2149149784u;
            BlinkItem_cen(c, m);
        }
// Both the early exit for a set-up record and the exits after DestroyEntity_cen land here, so no
// blink write follows a release.
L15: ;
        c.RA = MEM.ReadU32(c.SP + 88);
        c.S5 = MEM.ReadU32(c.SP + 84);
        c.S4 = MEM.ReadU32(c.SP + 80);
        c.S3 = MEM.ReadU32(c.SP + 76);
        c.S2 = MEM.ReadU32(c.SP + 72);
        c.S1 = MEM.ReadU32(c.SP + 68);
        c.S0 = MEM.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
}
}
