/*
 * Updates entity records in emulated memory, each reached through the pointer passed in A0. The
 * two larger routines build a stack frame on ctx.SP, keep the entity in S0 across calls, and
 * restore the saved registers before returning. EntityExplosion_no0 does one-time setup while the
 * step halfword at +44 is zero, splitting the parameter halfword at +48 into fields; on later
 * calls it adds +12 into +4 and calls DestroyEntity_no0 when a dispatched call returns zero.
 * EntityEquipItemDrop_no0 is a six-step state machine keyed on +44. It claims a free entry in a
 * 32-entry halfword table, fills a 52-byte record chosen by a returned index, counts down timers
 * and then releases the entity. From step 2 on it calls BlinkItem_no0, which writes four corner
 * positions and twelve bytes of one value into that same 52-byte record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_no0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_no0(CpuContext ctx, IMemory memory) {
        var mem = (PSMemory)memory;
        // Reserves a 24-byte frame; S0 and RA are saved at +16 and +20 and restored from the same
        // slots before return, so S0 can hold the entity pointer across the calls below.
        ctx.SP -= 24;
        mem.WriteU32(ctx.SP + 16, ctx.S0);
        ctx.S0 = ctx.A0;
        mem.WriteU32(ctx.SP + 20, ctx.RA);
        // The halfword at +44 selects the path: zero runs one-time setup, any other value runs the
        // per-call update.
        ctx.V0 = mem.ReadU16(ctx.S0 + 44);
        if (ctx.V0 == 0u) {
            // InitializeEntity_no0 receives 0x80180000 + 2684 as its argument; RA is set to the
            // return address the called code expects before every call.
            ctx.A0 = 0x80180000u;
            ctx.A0 += 2684;
            ctx.RA = 0x801C9AC4u;
            InitializeEntity_no0(ctx, memory);
            // After setup, +84 is set to 2 and the halfwords at +80 and +82 are cleared.
            ctx.V0 = 2;
            mem.WriteU16(ctx.S0 + 84, (ushort)ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            ctx.V1 = 48;
            mem.WriteU16(ctx.S0 + 80, (ushort)0u);
            mem.WriteU16(ctx.S0 + 82, (ushort)0u);
            // Bits 4-7 of the parameter pick the byte at +24: 48 when all are clear; otherwise +22
            // gets 33173 and +24 ends as 16, because the 48 written first is overwritten.
            ctx.V0 &= 240;
            if (ctx.V0 == 0u) {
                mem.WriteU8(ctx.S0 + 24, (byte)ctx.V1);
            } else {
                mem.WriteU8(ctx.S0 + 24, (byte)ctx.V1);
                ctx.V0 = 33173;
                mem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
                ctx.V0 = 16;
                mem.WriteU8(ctx.S0 + 24, (byte)ctx.V0);
            }
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            // The high byte of the parameter is stored at +36 only when nonzero; the shift runs on
            // both paths but is kept only in the else branch. For a parameter of 0x0213 this
            // stores 2.
            ctx.V0 &= 65280;
            if (ctx.V0 == 0u) {
                ctx.V0 >>>= 8;
            } else {
                ctx.V0 >>>= 8;
                mem.WriteU16(ctx.S0 + 36, (ushort)ctx.V0);
            }
            // The parameter is cut to its low four bits and written back, so later calls index
            // tables with 0-15; for 0x0213 that is 3, so the word at 0x80180000 + 6780 + 12 is
            // stored at +12.
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            ctx.V0 &= 15;
            mem.WriteU16(ctx.S0 + 48, (ushort)ctx.V0);
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            ctx.V0 <<= 2;
            ctx.At = 0x80180000u;
            ctx.At += ctx.V0;
            ctx.V0 = mem.ReadU32(ctx.At + 6780);
            mem.WriteU32(ctx.S0 + 12, ctx.V0);
        } else {
            // Update path: the 32-bit value at +12 is added into +4 with wrapping uint addition,
            // then the masked parameter at +48 picks a word from the table at 0x80180000 + 6952.
            ctx.V0 = mem.ReadU32(ctx.S0 + 4);
            ctx.A0 = mem.ReadU32(ctx.S0 + 12);
            ctx.V1 = mem.ReadU16(ctx.S0 + 48);
            ctx.V0 += ctx.A0;
            ctx.V1 <<= 2;
            mem.WriteU32(ctx.S0 + 4, ctx.V0);
            ctx.At = 0x80180000u;
            ctx.At += ctx.V1;
            ctx.A0 = mem.ReadU32(ctx.At + 6952);
            // The dispatched routine gets that table word in A0 and the entity in A1; a zero
            // result in V0 leads to DestroyEntity_no0 on the same entity.
            ctx.A1 = ctx.S0;
            ctx.RA = 0x801C9B6Cu;
            Dispatcher.Call(ctx, memory, 0x801C7930u);
            if (ctx.V0 == 0u) {
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801C9B7Cu;
                DestroyEntity_no0(ctx, memory);
            }
        }
        // Restores RA and S0 from the frame and releases the 24 bytes, balancing the adjustment at
        // entry.
        ctx.RA = mem.ReadU32(ctx.SP + 20);
        ctx.S0 = mem.ReadU32(ctx.SP + 16);
        ctx.SP += 24;
        return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_no0(CpuContext ctx, IMemory memory) {
        var mem = (PSMemory)memory;
        // Takes the entity in A0 and a counter in A1; no stack frame is used, and only argument
        // and temporary registers change.
        ctx.A2 = mem.ReadU16(ctx.A0 + 2);
        ctx.V1 = mem.ReadU32(ctx.A0 + 100);
        // A3 and A2 hold the halfword at +2 minus and plus 7; for 100 they are 93 and 107,
        // truncated to 16 bits on store.
        ctx.A3 = ctx.A2 - 7;
        ctx.A2 += 7;
        // Computes index*52 as ((i*2 + i)*4 + i)*4 from the 32-bit index at +100; index 3 gives
        // 156, so T0 = 0x80080000 + 28652 + 156.
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 += ctx.V1;
        ctx.V0 <<= 2;
        ctx.V0 += ctx.V1;
        ctx.V0 <<= 2;
        ctx.V1 = 0x80080000u;
        ctx.V1 += 28652;
        ctx.T0 = ctx.V0 + ctx.V1;
        // The 52-byte record holds four 12-byte groups at +4, +16, +28 and +40; each gets
        // halfwords at group+4 and group+6, giving the pairs (low, low), (high, low), (low, high),
        // (high, high) around +2 and +6.
        mem.WriteU16(ctx.T0 + 32, (ushort)ctx.A3);
        mem.WriteU16(ctx.T0 + 8, (ushort)ctx.A3);
        mem.WriteU16(ctx.T0 + 44, (ushort)ctx.A2);
        mem.WriteU16(ctx.T0 + 20, (ushort)ctx.A2);
        ctx.V0 = mem.ReadU16(ctx.A0 + 6);
        // Only bit 1 of the counter matters: set gives 255, clear gives 128, so a counter that
        // steps down by one flips the value every two calls.
        ctx.A1 &= 2;
        ctx.V1 = ctx.V0 - 7;
        ctx.V0 += 7;
        mem.WriteU16(ctx.T0 + 22, (ushort)ctx.V1);
        mem.WriteU16(ctx.T0 + 10, (ushort)ctx.V1);
        mem.WriteU16(ctx.T0 + 46, (ushort)ctx.V0);
        if (ctx.A1 == 0u) {
            mem.WriteU16(ctx.T0 + 34, (ushort)ctx.V0);
            ctx.V0 = 128;
        } else {
            mem.WriteU16(ctx.T0 + 34, (ushort)ctx.V0);
            ctx.V0 = 255;
        }
        // The chosen value fills bytes 0-2 of all four groups, twelve bytes in all.
        mem.WriteU8(ctx.T0 + 42, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 30, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 18, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 6, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 41, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 29, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 17, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 5, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 40, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 28, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 16, (byte)ctx.V0);
        mem.WriteU8(ctx.T0 + 4, (byte)ctx.V0);
        return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_no0(CpuContext ctx, IMemory memory) {
        var mem = (PSMemory)memory;
        // Reserves 96 bytes: S0-S5 and RA are saved at +64..+88, and +16 onward is an output
        // buffer for the calls through 0x80040000 - 14404 below.
        ctx.SP -= 96;
        mem.WriteU32(ctx.SP + 64, ctx.S0);
        ctx.S0 = ctx.A0;
        mem.WriteU32(ctx.SP + 88, ctx.RA);
        mem.WriteU32(ctx.SP + 84, ctx.S5);
        mem.WriteU32(ctx.SP + 80, ctx.S4);
        mem.WriteU32(ctx.SP + 76, ctx.S3);
        mem.WriteU32(ctx.SP + 72, ctx.S2);
        mem.WriteU32(ctx.SP + 68, ctx.S1);
        // S2 keeps the parameter at +48 with bit 15 removed; it later selects a record from one of
        // two tables, split at 169.
        ctx.V1 = mem.ReadU16(ctx.S0 + 48);
        ctx.V0 = mem.ReadU16(ctx.S0 + 44);
        // Subtracting 2 and comparing unsigned is true only for steps 2, 3 and 4, since steps 0
        // and 1 wrap to large values; in those steps a nonzero byte at +72 forces the step to 5.
        ctx.V0 -= 2;
        ctx.V0 = ctx.V0 < 3 ? 1u : 0u;
        if (ctx.V0 == 0u) {
            ctx.S2 = ctx.V1 & 32767;
        } else {
            ctx.S2 = ctx.V1 & 32767;
            ctx.V0 = mem.ReadU8(ctx.S0 + 72);
            if (ctx.V0 == 0u) {
                ctx.V0 = 5;
            } else {
                ctx.V0 = 5;
                mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
            }
        }
        ctx.V1 = mem.ReadU16(ctx.S0 + 44);
        // Steps 0-5 take a target address from the word table at 0x801C0000 + 5124, indexed by
        // step*4; steps 6 and above skip straight to L_Blink.
        ctx.V0 = ctx.V1 < 6 ? 1u : 0u;
        if (ctx.V0 == 0u) {
            ctx.V0 = ctx.V1 << 2;
        } else {
            ctx.V0 = ctx.V1 << 2;
            ctx.At = 0x801C0000u;
            ctx.At += ctx.V0;
            ctx.V0 = mem.ReadU32(ctx.At + 5124);
            switch (ctx.V0)
            {
            case 0x801C9CB4u:
                goto L_801C9CB4;
            case 0x801C9D0Cu:
                goto L_801C9D0C;
            case 0x801C9F34u:
                goto L_801C9F34;
            case 0x801CA018u:
                goto L_801CA018;
            case 0x801CA084u:
                goto L_801CA084;
            case 0x801CA0F4u:
                goto L_801CA0F4;
            // A table entry that matches none of the six labels is run through the dispatcher, and
            // the method returns at once.
            default: Dispatcher.Call(ctx, memory, ctx.V0); return;
            }
            L_801C9CB4:
            ctx.V0 = 0x80040000u;
            // Step 0: when the word at 0x80040000 - 13920 is nonzero, +40 gets an address, +48 is
            // cleared, +38 becomes 3, SetStep_no0 is called with A0 = 0, EntityPrizeDrop_no0 takes
            // the entity, and the blink block is skipped.
            ctx.V0 = mem.ReadU32(ctx.V0 - 13920);
            if (ctx.V0 == 0u) {
                ctx.A0 = 0u;
            } else {
                ctx.A0 = 0u;
                ctx.V0 = 0x801D0000u;
                ctx.V0 -= 28128;
                mem.WriteU32(ctx.S0 + 40, ctx.V0);
                ctx.V0 = 3;
                mem.WriteU16(ctx.S0 + 48, (ushort)0u);
                mem.WriteU16(ctx.S0 + 38, (ushort)ctx.V0);
                ctx.RA = 0x801C9CE4u;
                SetStep_no0(ctx, memory);
                ctx.A0 = ctx.S0;
                ctx.RA = 0x801C9CECu;
                EntityPrizeDrop_no0(ctx, memory);
                goto L_Exit;
            }
            // Otherwise InitializeEntity_no0 gets 0x80180000 + 2672 and the counter at +124 is
            // cleared; with the step below 2, L_Blink does nothing here.
            ctx.A0 = 0x80180000u;
            ctx.A0 += 2672;
            ctx.RA = 0x801C9D04u;
            InitializeEntity_no0(ctx, memory);
            mem.WriteU16(ctx.S0 + 124, (ushort)0u);
            goto L_Blink;
            L_801C9D0C:
            ctx.A2 = ctx.SP + 16;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 2);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 6);
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
            ctx.A3 = 0u;
            ctx.RA = 0x801C9D2Cu;
            Dispatcher.Call(ctx, memory, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.SP + 16);
            ctx.V0 &= 7;
            if (ctx.V0 != 0u) {
                ctx.S1 = 0u;
                goto L_Destroy;
            }
            ctx.S1 = 0u;
            ctx.S5 = 0x801E0000u;
            ctx.S5 -= 2740;
            // Scans the 32 halfwords at 0x801E0000 - 2740 for the first zero, turning the index
            // into a byte offset with (S1 << 16) >> 15. S1 ends at the free index, or at 32 when
            // every entry is used, and interrupts are polled on every pass.
            ctx.V0 = ctx.S1 << 16;
            while (true) {
                Interrupts.Poll(ctx, memory);
                ctx.V0 = (uint)((int)ctx.V0 >> 15);
                ctx.V0 += ctx.S5;
                ctx.V0 = mem.ReadU16(ctx.V0);
                if (ctx.V0 == 0u) {
                    ctx.V0 = ctx.S1 + 1;
                    break;
                }
                ctx.V0 = ctx.S1 + 1;
                ctx.S1 = ctx.V0;
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = ((int)ctx.V0 < 32) ? 1u : 0u;
                if (ctx.V0 == 0u) {
                    break;
                }
                ctx.V0 = ctx.S1 << 16;
            }
            ctx.V0 = ctx.S1 << 16;
            ctx.V0 = ctx.S1 << 16;
            // S4 is the found index as signed 16-bit; a value of 32 means no free entry and leads
            // to DestroyEntity_no0 and exit.
            ctx.S4 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = ((int)ctx.S4 < 32) ? 1u : 0u;
            if (ctx.V0 != 0u) {
                // A nonzero halfword at +148 sets one bit in the byte array at 0x80040000 - 16484:
                // value v uses bit (v-1)&7 of byte (v-1)>>3, so 10 sets bit 1 of byte 1.
                ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 148);
                if (ctx.V0 == 0u) {
                    ctx.A0 = ctx.V0;
                } else {
                    ctx.A0 = ctx.V0;
                    ctx.A0 -= 1;
                    ctx.A1 = ctx.A0 << 16;
                    ctx.A1 = (uint)((int)ctx.A1 >> 19);
                    ctx.A0 &= 7;
                    ctx.V0 = 1u;
                    ctx.At = 0x80040000u;
                    ctx.At += ctx.A1;
                    ctx.V1 = mem.ReadU8(ctx.At - 16484);
                    ctx.V0 = ctx.V0 << (int)((int)ctx.A0 & 31);
                    ctx.V1 |= ctx.V0;
                    ctx.At = 0x80040000u;
                    ctx.At += ctx.A1;
                    mem.WriteU8(ctx.At - 16484, (byte)ctx.V1);
                }
                // The function pointer at 0x80040000 - 14408 is called with 4 and 1; a
                // sign-extended result of -1 destroys the entity, and any other value is kept in
                // S3 as a record index.
                ctx.A0 = 4u;
                ctx.V0 = 0x80040000u;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
                ctx.A1 = 1u;
                ctx.RA = 0x801C9DECu;
                Dispatcher.Call(ctx, memory, ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.S3 = (uint)((int)ctx.V0 >> 16);
                ctx.V0 = 0xFFFFFFFFu;
                if (ctx.S3 != ctx.V0) {
                    ctx.V1 = 0x800000u;
                    goto L_SlotFound;
                }
                ctx.V1 = 0x800000u;
            }
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801C9E08u;
            DestroyEntity_no0(ctx, memory);
            goto L_Exit;
            L_SlotFound:
            ctx.V0 = mem.ReadU32(ctx.S0 + 52);
            mem.WriteU32(ctx.S0 + 100, ctx.S3);
            ctx.V0 |= ctx.V1;
            mem.WriteU32(ctx.S0 + 52, ctx.V0);
            ctx.V0 = ctx.S4 << 1;
            ctx.V0 += ctx.S5;
            ctx.V1 = 480;
            mem.WriteU16(ctx.V0, (ushort)ctx.V1);
            ctx.V1 = ctx.S2 & 65535;
            // Values below 169 read halfwords +44/+46 of a 52-byte record in the table pointed to
            // from 0x80040000 - 14288; larger values subtract 169 and read +24/+26 of a 32-byte
            // record via the pointer at 0x80040000 - 14284.
            ctx.V0 = ctx.V1 < 169 ? 1u : 0u;
            if (ctx.V0 == 0u) {
                mem.WriteU16(ctx.S0 + 140, (ushort)ctx.S1);
            } else {
                mem.WriteU16(ctx.S0 + 140, (ushort)ctx.S1);
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 += ctx.V1;
                ctx.V0 <<= 2;
                ctx.V0 += ctx.V1;
                ctx.V1 = 0x80040000u;
                ctx.V1 = mem.ReadU32(ctx.V1 - 14288);
                ctx.V0 <<= 2;
                ctx.V0 += ctx.V1;
                ctx.A0 = mem.ReadU16(ctx.V0 + 44);
                ctx.A1 = mem.ReadU16(ctx.V0 + 46);
                goto L_LoadIcon;
            }
            ctx.S2 -= 169;
            ctx.V0 = ctx.S2 & 65535;
            ctx.V1 = 0x80040000u;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14284);
            ctx.V0 <<= 5;
            ctx.V0 += ctx.V1;
            ctx.A0 = mem.ReadU16(ctx.V0 + 24);
            ctx.A1 = mem.ReadU16(ctx.V0 + 26);
            L_LoadIcon:
            ctx.V0 = 0x80040000u;
            // Those two halfwords and the entry number go to the function pointer at 0x80040000 -
            // 14292.
            ctx.V0 = mem.ReadU32(ctx.V0 - 14292);
            ctx.A2 = ctx.S4;
            ctx.RA = 0x801C9EA4u;
            Dispatcher.Call(ctx, memory, ctx.V0);
            // A3 addresses the same 52-byte record array BlinkItem_no0 uses, at index S3.
            ctx.V0 = ctx.S3 << 1;
            ctx.V0 += ctx.S3;
            ctx.V0 <<= 2;
            ctx.V0 += ctx.S3;
            ctx.V0 <<= 2;
            ctx.V1 = 0x80080000u;
            ctx.V1 += 28652;
            ctx.A3 = ctx.V0 + ctx.V1;
            // Byte values come from the entry number: bits 0-2 times 16, and bits 3-4 moved up to
            // bits 4-5. For entry 10: A1 = 33, A0 = 47, A2 = 145, V1 = 159.
            ctx.V1 = ctx.S1;
            ctx.A0 = ctx.V1 & 7;
            ctx.A0 <<= 4;
            ctx.A1 = ctx.A0 | 1;
            ctx.A0 |= 15;
            ctx.V1 &= 24;
            ctx.V1 <<= 1;
            ctx.A2 = ctx.V1 | 129;
            ctx.V1 |= 143;
            ctx.V0 = 26;
            // The halfwords are also set: +14 to entry + 464, +26 to 26, +38 to 128 and +50 to 6.
            mem.WriteU16(ctx.A3 + 26, (ushort)ctx.V0);
            ctx.V0 = ctx.S1 + 464;
            mem.WriteU8(ctx.A3 + 49, (byte)ctx.V1);
            mem.WriteU8(ctx.A3 + 37, (byte)ctx.V1);
            ctx.V1 = 128;
            mem.WriteU16(ctx.A3 + 14, (ushort)ctx.V0);
            ctx.V0 = 6;
            mem.WriteU8(ctx.A3 + 36, (byte)ctx.A1);
            mem.WriteU8(ctx.A3 + 12, (byte)ctx.A1);
            mem.WriteU8(ctx.A3 + 48, (byte)ctx.A0);
            mem.WriteU8(ctx.A3 + 24, (byte)ctx.A0);
            mem.WriteU8(ctx.A3 + 25, (byte)ctx.A2);
            mem.WriteU8(ctx.A3 + 13, (byte)ctx.A2);
            mem.WriteU16(ctx.A3 + 38, (ushort)ctx.V1);
            mem.WriteU16(ctx.A3 + 50, (ushort)ctx.V0);
            // The blink counter at +124 starts at 128, and the current step is loaded so that
            // L_AdvanceStep moves it to 2.
            ctx.V0 = mem.ReadU16(ctx.S0 + 44);
            mem.WriteU16(ctx.S0 + 124, (ushort)ctx.V1);
            goto L_AdvanceStep;
            L_801C9F34:
            ctx.V0 = mem.ReadU32(ctx.S0 + 12);
            if ((int)ctx.V0 >= 0) {
                ctx.A2 = ctx.SP + 16;
            } else {
                ctx.A2 = ctx.SP + 16;
                ctx.A3 = 0u;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 2);
                ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 6);
                ctx.V0 = 0x80040000u;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
                ctx.A1 -= 7;
                ctx.RA = 0x801C9F64u;
                Dispatcher.Call(ctx, memory, ctx.V0);
                ctx.V0 = mem.ReadU32(ctx.SP + 16);
                ctx.V0 &= 5;
                if (ctx.V0 != 0u) {
                    mem.WriteU32(ctx.S0 + 12, 0u);
                }
            }
            ctx.RA = 0x801C9F84u;
            // After MoveEntity_no0, the same call is made at +6 plus 7.
            MoveEntity_no0(ctx, memory);
            ctx.A2 = ctx.SP + 16;
            ctx.A3 = 0u;
            ctx.A0 = (uint)(short)mem.ReadU16(ctx.S0 + 2);
            ctx.A1 = (uint)(short)mem.ReadU16(ctx.S0 + 6);
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14404);
            ctx.A1 += 7;
            ctx.RA = 0x801C9FA8u;
            Dispatcher.Call(ctx, memory, ctx.V0);
            ctx.V0 = mem.ReadU32(ctx.SP + 16);
            ctx.V0 &= 5;
            if (ctx.V0 != 0u) {
                // When that call hits and +12 is positive, +8 and +12 are cleared and the byte at
                // +128 becomes 240. The halfword at SP+40 (buffer offset 24) is added to +6, and
                // the step advances to 3 without calling FallEntity_no0.
                ctx.V0 = mem.ReadU32(ctx.S0 + 12);
                if ((int)ctx.V0 <= 0) {
                    ctx.V0 = 240;
                } else {
                    ctx.V0 = 240;
                    mem.WriteU32(ctx.S0 + 8, 0u);
                    mem.WriteU32(ctx.S0 + 12, 0u);
                    ctx.A0 = mem.ReadU16(ctx.SP + 40);
                    ctx.V1 = mem.ReadU16(ctx.S0 + 44);
                    mem.WriteU8(ctx.S0 + 128, (byte)ctx.V0);
                    ctx.V0 = mem.ReadU16(ctx.S0 + 6);
                    ctx.V1 += 1;
                    ctx.V0 += ctx.A0;
                    mem.WriteU16(ctx.S0 + 6, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V1);
                    goto L_CheckField;
                }
            }
            ctx.RA = 0x801CA000u;
            FallEntity_no0(ctx, memory);
            L_CheckField:
            ctx.A0 = 0x80180000u;
            ctx.A0 += 6768;
            ctx.A1 = 2u;
            ctx.RA = 0x801CA010u;
            CheckFieldCollision_no0(ctx, memory);
            goto L_Blink;
            L_801CA018:
            ctx.A0 = 1u;
            ctx.RA = 0x801CA020u;
            Dispatcher.Call(ctx, memory, 0x801C8D34u);
            ctx.V0 = mem.ReadU16(ctx.S0 + 48);
            ctx.V0 &= 32768;
            if (ctx.V0 != 0u) {
                ctx.V1 = 16;
                goto L_ClearSlot;
            }
            ctx.V1 = 16;
            // Otherwise the byte at +128 counts down; reaching 0 reloads it with 80 and advances
            // to step 4, so a start of 240 takes 240 calls.
            ctx.V0 = mem.ReadU8(ctx.S0 + 128);
            ctx.V0 -= 1;
            mem.WriteU8(ctx.S0 + 128, (byte)ctx.V0);
            ctx.V0 &= 255;
            if (ctx.V0 != 0u) {
                ctx.V1 = 80;
                goto L_Blink;
            }
            ctx.V1 = 80;
            ctx.V0 = mem.ReadU16(ctx.S0 + 44);
            mem.WriteU8(ctx.S0 + 128, (byte)ctx.V1);
            L_AdvanceStep:
            ctx.V0 += 1;
            mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
            goto L_Blink;
            L_ClearSlot:
            ctx.V0 = (uint)(short)mem.ReadU16(ctx.S0 + 140);
            ctx.V0 <<= 1;
            ctx.At = 0x801E0000u;
            ctx.At += ctx.V0;
            mem.WriteU16(ctx.At - 2740, (ushort)ctx.V1);
            goto L_Blink;
            L_801CA084:
            ctx.A0 = 1u;
            ctx.RA = 0x801CA08Cu;
            Dispatcher.Call(ctx, memory, 0x801C8D34u);
            ctx.V0 = mem.ReadU8(ctx.S0 + 128);
            ctx.A0 = ctx.V0 + 255;
            ctx.V0 = ctx.A0;
            mem.WriteU8(ctx.S0 + 128, (byte)ctx.V0);
            ctx.V0 &= 255;
            if (ctx.V0 == 0u) {
                goto L_Destroy;
            }
            ctx.V1 = mem.ReadU32(ctx.S0 + 100);
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 += ctx.V1;
            ctx.V0 <<= 2;
            ctx.V0 += ctx.V1;
            ctx.V0 <<= 2;
            ctx.V1 = 0x80080000u;
            ctx.V1 += 28652;
            ctx.A3 = ctx.V0 + ctx.V1;
            // Bit 1 of the decremented count picks 8 or 2 for +50 of the record at +100, so the
            // value changes every two calls: 79 gives 8, 77 gives 2.
            ctx.V0 = ctx.A0 & 2;
            if (ctx.V0 == 0u) {
                ctx.V0 = 8;
            } else {
                ctx.V0 = 8;
                mem.WriteU16(ctx.A3 + 50, (ushort)ctx.V0);
                goto L_Blink;
            }
            ctx.V0 = 2;
            mem.WriteU16(ctx.A3 + 50, (ushort)ctx.V0);
            goto L_Blink;
            L_801CA0F4:
            ctx.S1 = 0x80090000u;
            ctx.S1 += 29712;
            ctx.V0 = mem.ReadU32(ctx.S1);
            if (ctx.V0 != 0u) {
                ctx.A0 = 0x80090000u;
                ctx.A0 = mem.ReadU32(ctx.A0 + 29716);
                ctx.V0 = 0x80040000u;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14412);
                ctx.RA = 0x801CA128u;
                Dispatcher.Call(ctx, memory, ctx.V0);
                mem.WriteU32(ctx.S1, 0u);
            }
            ctx.V0 = 0x80040000u;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14372);
            // Next, the function pointer at 0x80040000 - 14372 receives 1660.
            ctx.A0 = 1660u;
            ctx.RA = 0x801CA140u;
            Dispatcher.Call(ctx, memory, ctx.V0);
            // The same split at 169 chooses the record; A0 is the index within its table and A1 is
            // 0 or 2 to tell the two tables apart.
            ctx.A0 = ctx.S2 & 65535;
            ctx.V0 = ctx.A0 < 169 ? 1u : 0u;
            if (ctx.V0 == 0u) {
                ctx.V0 = ctx.A0 << 1;
            } else {
                ctx.V0 = ctx.A0 << 1;
                ctx.A1 = 0u;
                ctx.V0 += ctx.A0;
                ctx.V0 <<= 2;
                ctx.V0 += ctx.A0;
                ctx.V1 = 0x80040000u;
                ctx.V1 = mem.ReadU32(ctx.V1 - 14288);
                ctx.V0 <<= 2;
                goto L_ShowName;
            }
            ctx.S2 -= 169;
            ctx.A0 = ctx.S2 & 65535;
            ctx.A1 = 2u;
            ctx.V1 = 0x80040000u;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14284);
            ctx.V0 = ctx.A0 << 5;
            L_ShowName:
            ctx.V0 += ctx.V1;
            ctx.V1 = 0x80040000u;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14260);
            ctx.S1 = mem.ReadU32(ctx.V0);
            ctx.RA = 0x801CA1A0u;
            Dispatcher.Call(ctx, memory, ctx.V1);
            ctx.A0 = ctx.S1;
            ctx.A1 = 1u;
            ctx.RA = 0x801CA1ACu;
            BottomCornerText_no0(ctx, memory);
            L_Destroy:
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801CA1B4u;
            DestroyEntity_no0(ctx, memory);
        }
        L_Blink:
        ctx.V0 = mem.ReadU16(ctx.S0 + 44);
        ctx.V0 = (uint)(ctx.V0 < 2 ? 1 : 0);
        if (ctx.V0 == 0u) {
            ctx.V0 = mem.ReadU16(ctx.S0 + 124);
            if (ctx.V0 != 0u) {
                ctx.V0 = mem.ReadU16(ctx.S0 + 124);
                ctx.V0 -= 1;
                mem.WriteU16(ctx.S0 + 124, (ushort)ctx.V0);
            }
            ctx.A1 = mem.ReadU16(ctx.S0 + 124);
            ctx.A0 = ctx.S0;
            ctx.RA = 0x801CA1F4u;
            BlinkItem_no0(ctx, memory);
        }
        L_Exit:
        ctx.RA = mem.ReadU32(ctx.SP + 88);
        ctx.S5 = mem.ReadU32(ctx.SP + 84);
        ctx.S4 = mem.ReadU32(ctx.SP + 80);
        ctx.S3 = mem.ReadU32(ctx.SP + 76);
        ctx.S2 = mem.ReadU32(ctx.SP + 72);
        ctx.S1 = mem.ReadU32(ctx.SP + 68);
        ctx.S0 = mem.ReadU32(ctx.SP + 64);
        ctx.SP += 96;
        return;
    }
}
