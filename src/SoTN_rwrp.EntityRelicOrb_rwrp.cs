/*
 * Advances one entity per call through a step sequence: the halfword at entity offset 0x2C picks a
 * case through a table of code addresses, and each case edits the entity and a chain of 52-byte
 * records that starts at 0x80086FEC + 52 × (word at entity+0x64) and is linked through each
 * record's first word. The first cases claim a free entry in a 31-entry halfword table at
 * 0x801966A8, obtain a record chain and lay it out; the middle ones clear a byte buffer at
 * 0x8007EFE4, render strings into it with BlitChar and hand it to LoadTPage, then reshape the
 * records over timed frames; the last ones destroy the entity. Steps 0 and 1 also call BlinkItem
 * and start new fading records every fifth frame, and every path that reaches the common update
 * ages those records. A second group of cases works on the entity in S0, sizing a box from a
 * byte-pair header, drawing its text and collapsing it before destruction.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rwrp {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRelicOrb_rwrp(CpuContext ctx, IMemory mem) {
        var rdram = (PSMemory)mem;

        // Builds a 0x50-byte frame and keeps RA and S0 to S5 at SP+0x30..0x48; S1 then holds the
        // entity base for the rest of the first group of cases.
        ctx.SP -= 0x50;
        rdram.WriteU32(ctx.SP + 0x34, ctx.S1);
        ctx.S1 = ctx.A0;
        rdram.WriteU32(ctx.SP + 0x48, ctx.RA);
        rdram.WriteU32(ctx.SP + 0x44, ctx.S5);
        rdram.WriteU32(ctx.SP + 0x40, ctx.S4);
        rdram.WriteU32(ctx.SP + 0x3C, ctx.S3);
        rdram.WriteU32(ctx.SP + 0x38, ctx.S2);
        rdram.WriteU32(ctx.SP + 0x30, ctx.S0);
        // S4 keeps the low 15 bits of the halfword at +0x30 and is used later as an index into
        // byte and 16-byte-entry tables; V1 holds the current step.
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x30);
        ctx.V1 = rdram.ReadU16(ctx.S1 + 0x2C);
        // Step 0 is dispatched unchanged. For steps 1 to 4, a nonzero byte at +0x48 rewrites the
        // step to 5 before dispatch. For example, with step 3 and that byte set, the step becomes
        // 5 and table entry 5 runs. Steps 5 and up go straight to the range check.
        if (ctx.V1 == 0) {
            ctx.S4 = ctx.V0 & 0x7FFF;
        } else {
            ctx.S4 = ctx.V0 & 0x7FFF;
            ctx.V0 = ctx.V1 < 5 ? 1u : 0u;
            if (ctx.V0 == 0) {
                ctx.V0 = ctx.V1 < 10 ? 1u : 0u;
                goto L_CheckStep;
            }
            ctx.V0 = ctx.V1 < 10 ? 1u : 0u;
            // The halfword is written and then read back, so V1 carries the forced value 5 into
            // the range check below.
            ctx.V0 = rdram.ReadU8(ctx.S1 + 0x48);
            if (ctx.V0 == 0) {
                ctx.V0 = 5;
            } else {
                ctx.V0 = 5;
                rdram.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V1 = rdram.ReadU16(ctx.S1 + 0x2C);
            }
        }
        ctx.V0 = ctx.V1 < 10 ? 1u : 0u;
// A step of 10 or more bypasses the table and goes to the common per-frame update, with no case
// code running.
L_CheckStep:
        if (ctx.V0 == 0) {
            ctx.V0 = ctx.V1 << 2;
            goto L_80190B10;
        }
        ctx.V0 = ctx.V1 << 2;
        // The table entry sits at 0x80190000 + step × 4 − 0x7288; for step 2 that is 0x80188D80.
        // The word read there is a code address, not an index.
        ctx.At = 0x80190000;
        ctx.At = ctx.At + ctx.V0;
        ctx.V0 = rdram.ReadU32(ctx.At - 0x7288);
        uint switchVar1 = ctx.V0;
        // Each address the table can hold is matched to its label here.
        if (switchVar1 <= 0x80190838) {
            if (switchVar1 <= 0x80190500) {
                if (switchVar1 == 0x801902D0) goto L_801902D0;
                if (switchVar1 == 0x801904A0) goto L_801904A0;
                if (switchVar1 == 0x80190500) goto L_80190500;
            } else {
                if (switchVar1 == 0x801906C0) goto L_801906C0;
                if (switchVar1 == 0x80190788) goto L_80190788;
                if (switchVar1 == 0x80190838) goto L_80190838;
            }
        } else if (switchVar1 <= 0x80190E8C) {
            if (switchVar1 == 0x801909B0) goto L_801909B0;
            if (switchVar1 == 0x80190B10) goto L_80190B10;
            if (switchVar1 == 0x80190E8C) goto L_80190E8C;
        } else if (switchVar1 <= 0x8019114C) {
            if (switchVar1 == 0x80190F70) goto L_80190F70;
            if (switchVar1 == 0x8019114C) goto L_8019114C;
        } else {
            if (switchVar1 == 0x80191224) goto L_80191224;
            if (switchVar1 == 0x80191328) goto L_80191328;
        }
        // An address missing from the list is run through Dispatcher.Call, and this method returns
        // right after that call.
        Dispatcher.Call(ctx, mem, ctx.V0);
        return;
L_801902D0:
        ctx.V0 = ctx.S4 & 0xFFFF;
        ctx.At = 0x80090000;
        ctx.At = ctx.At + ctx.V0;
        ctx.V0 = rdram.ReadU8(ctx.At + 0x7964);
        ctx.V0 = ctx.V0 & 1;
        if (ctx.V0 != 0) goto L_Destroy;
        // InitializeEntity receives the address 0x8018044C in A0, and S0 starts the search of the
        // slot table at entry 0.
        ctx.A0 = 0x80180000;
        ctx.A0 = ctx.A0 + 0x44C;
        ctx.S0 = 0;
        ctx.RA = 0x80190300;
        InitializeEntity_rwrp(ctx, mem);
        // S5 holds the base of the 31-entry halfword table. An entry of 0 counts as free, and the
        // first free entry wins.
        ctx.S5 = 0x80190000;
        ctx.S5 = ctx.S5 + 0x66A8;
        ctx.V0 = ctx.S0 << 16;
        while (true) {
            Interrupts.Poll(ctx, mem);
            // S0 was shifted left by 16, so an arithmetic shift right by 15 gives 2 × S0, the byte
            // offset of entry S0. For example, S0 = 4 reads the halfword at S5 + 8.
            ctx.V0 = (uint)((int)ctx.V0 >> 15);
            ctx.V0 = ctx.V0 + ctx.S5;
            ctx.V0 = rdram.ReadU16(ctx.V0);
            if (ctx.V0 == 0) {
                ctx.V0 = ctx.S0 + 1;
                goto L_SlotFound;
            }
            ctx.V0 = ctx.S0 + 1;
            ctx.S0 = ctx.V0;
            ctx.V0 = ctx.V0 << 16;
            ctx.V0 = (uint)((int)ctx.V0 >> 16);
            // The index is sign-extended from 16 bits, so the scan stops after entry 30. If no
            // entry is free, S0 ends at 31.
            ctx.V0 = (uint)((int)ctx.V0 < 31 ? 1 : 0);
            if (ctx.V0 == 0) break;
            ctx.V0 = ctx.S0 << 16;
        }
        ctx.V0 = ctx.S0 << 16;
L_SlotFound:
        ctx.V0 = ctx.S0 << 16;
        ctx.S3 = (uint)((int)ctx.V0 >> 16);
        // S3 is the found index. A value of 31 means the table is full, so no records are
        // requested and the step is reset to 0.
        ctx.V0 = (uint)((int)ctx.S3 < 31 ? 1 : 0);
        if (ctx.V0 == 0) {
            ctx.A0 = 4;
        } else {
            ctx.A0 = 4;
            // Requests records through the function pointer stored at 0x8003C7B8, with A0 = 4 and
            // A1 = 7. The result is sign-extended from 16 bits into S2, and −1 means failure.
            ctx.V0 = 0x80040000;
            ctx.V0 = rdram.ReadU32(ctx.V0 - 0x3848);
            ctx.A1 = 7;
            ctx.RA = 0x80190364;
            Dispatcher.Call(ctx, mem, ctx.V0);
            ctx.V0 = ctx.V0 << 16;
            ctx.S2 = (uint)((int)ctx.V0 >> 16);
            ctx.V0 = 0xFFFFFFFF;
            if (ctx.S2 != ctx.V0) {
                ctx.V1 = 0x800000;
                goto L_PrimsReady;
            }
            ctx.V1 = 0x800000;
        }
        // On a full table or a failed request, the step returns to 0, so the same setup is tried
        // again on a later call.
        rdram.WriteU16(ctx.S1 + 0x2C, (ushort)(0 & 0xFFFF));
        goto L_Exit;
L_PrimsReady:
        ctx.V0 = rdram.ReadU32(ctx.S1 + 0x34);
        rdram.WriteU32(ctx.S1 + 0x64, ctx.S2);
        rdram.WriteU16(ctx.S1 + 0x8C, (ushort)(ctx.S0 & 0xFFFF));
        ctx.V0 = ctx.V0 | ctx.V1;
        rdram.WriteU32(ctx.S1 + 0x34, ctx.V0);
        // Marks the claimed slot entry busy with the value 0x10. Case L_801904A0 rewrites the same
        // value each frame through +0x8C.
        ctx.V0 = ctx.S3 << 1;
        ctx.V0 = ctx.V0 + ctx.S5;
        ctx.V1 = 0x10;
        rdram.WriteU16(ctx.V0, (ushort)(ctx.V1 & 0xFFFF));
        // The word at 0x8003C850 points to a table of 16-byte entries. Entry S4 supplies the
        // halfwords at +8 and +0xA as A0 and A1, and the slot index goes in A2 for the function
        // pointer stored at 0x8003C82C.
        ctx.V1 = 0x80040000;
        ctx.V1 = rdram.ReadU32(ctx.V1 - 0x37B0);
        ctx.V0 = ctx.S4 << 4;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.A0 = rdram.ReadU16(ctx.V0 + 0x8);
        ctx.A1 = rdram.ReadU16(ctx.V0 + 0xA);
        ctx.V0 = 0x80040000;
        ctx.V0 = rdram.ReadU32(ctx.V0 - 0x37D4);
        ctx.A2 = ctx.S3;
        ctx.RA = 0x801903D0;
        Dispatcher.Call(ctx, mem, ctx.V0);
        // The shifts and adds compute 52 × S2 (3, 12, 13, then 52 times), so record S2 lies at
        // 0x80086FEC + 52 × S2. For example, index 2 gives 0x80087054.
        ctx.V0 = ctx.S2 << 1;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.S2;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        if (ctx.A2 == 0) {
            ctx.A3 = 0;
        } else {
            ctx.A3 = 0;
            // These values are derived from the slot index S0. For S0 = 10, bits 0..2 give 0x20,
            // so T0 = 0x21 and A1 = 0x2F. Bits 3..4 give 0x10, so A0 = 0x91 and V1 = 0x9F. Each
            // slot therefore shifts the byte pairs by 16.
            ctx.T3 = 8;
            ctx.T2 = 26;
            // T1 = 0x1D0 + slot index goes to offset 0xE of the first record, and 26 goes to its
            // offset 0x1A.
            ctx.T1 = ctx.S0 + 0x1D0;
            ctx.V1 = ctx.S0;
            ctx.V0 = ctx.V1 & 7;
            ctx.V0 = ctx.V0 << 4;
            ctx.T0 = ctx.V0 | 1;
            ctx.A1 = ctx.V0 | 0xF;
            ctx.V1 = ctx.V1 & 0x18;
            ctx.V1 = ctx.V1 << 1;
            ctx.A0 = ctx.V1 | 0x81;
            ctx.V1 = ctx.V1 | 0x8F;
            while (true) {
                Interrupts.Poll(ctx, mem);
                // The head record (A3 = 0) gets the slot-derived bytes and 6 at +0x32. Every later
                // record gets 8 at +0x32, the value that later loops treat as an idle record. All
                // records get 0x7E at +0x26.
                if (ctx.A3 == 0) {
                    ctx.V0 = 6;
                } else {
                    ctx.V0 = 6;
                    rdram.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.T3 & 0xFFFF));
                    goto L_PrimSetDrawMode;
                }
                rdram.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.T2 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.T1 & 0xFFFF));
                rdram.WriteU8(ctx.A2 + 0x24, (byte)(ctx.T0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0xC, (byte)(ctx.T0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x30, (byte)(ctx.A1 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x18, (byte)(ctx.A1 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x19, (byte)(ctx.A0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0xD, (byte)(ctx.A0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x31, (byte)(ctx.V1 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x25, (byte)(ctx.V1 & 0xFF));
                rdram.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
            L_PrimSetDrawMode:
                ctx.V0 = 0x7E;
                rdram.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
                // The first word of a record links to the next one, and a zero link ends the
                // chain.
                ctx.A2 = rdram.ReadU32(ctx.A2);
                if (ctx.A2 == 0) break;
                ctx.A3 = ctx.A3 + 1;
            }
            ctx.A3 = ctx.A3 + 1;
        }
        // Motion state: 0x8000 to halfword +0x4, 0x4000 to word +0xC, a 64-frame counter at +0x90
        // and a per-frame delta of −0x200 at +0x94. This case leaves the step field unchanged.
        ctx.V0 = 0xFFFF8000;
        rdram.WriteU16(ctx.S1 + 0x4, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x4000;
        rdram.WriteU32(ctx.S1 + 0xC, ctx.V0);
        ctx.V0 = 0x40;
        rdram.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0xFFFFFE00;
        rdram.WriteU32(ctx.S1 + 0x94, ctx.V0);
        goto L_80190B10;
L_801904A0:
        ctx.V0 = rdram.ReadU32(ctx.S1 + 0xC);
        ctx.V1 = rdram.ReadU16(ctx.S1 + 0x90);
        ctx.A0 = rdram.ReadU32(ctx.S1 + 0x94);
        ctx.V1 = ctx.V1 - 1;
        ctx.V0 = ctx.V0 + ctx.A0;
        rdram.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V1 & 0xFFFF));
        ctx.V1 = ctx.V1 & 0xFFFF;
        if (ctx.V1 != 0) {
            rdram.WriteU32(ctx.S1 + 0xC, ctx.V0);
        } else {
            rdram.WriteU32(ctx.S1 + 0xC, ctx.V0);
            ctx.V0 = rdram.ReadU32(ctx.S1 + 0x94);
            ctx.V1 = 0x40;
            rdram.WriteU16(ctx.S1 + 0x90, (ushort)(ctx.V1 & 0xFFFF));
            ctx.V0 = 0 - ctx.V0;
            rdram.WriteU32(ctx.S1 + 0x94, ctx.V0);
        }
        // MoveEntity runs after the motion fields are updated, so it sees this frame's values.
        ctx.RA = 0x801904E0;
        MoveEntity_rwrp(ctx, mem);
        // Rewrites 0x10 into the slot-table entry whose index was stored at +0x8C during setup,
        // using a sign-extended index times 2.
        ctx.V0 = (uint)(short)rdram.ReadU16(ctx.S1 + 0x8C);
        ctx.V1 = 0x10;
        ctx.V0 = ctx.V0 << 1;
        ctx.At = 0x80190000;
        ctx.At = ctx.At + ctx.V0;
        rdram.WriteU16(ctx.At + 0x66A8, (ushort)(ctx.V1 & 0xFFFF));
        goto L_80190B10;
L_80190500:
        ctx.S0 = ctx.S4 & 0xFFFF;
        ctx.A0 = ctx.S0;
        ctx.V0 = 0x80040000;
        ctx.V0 = rdram.ReadU32(ctx.V0 - 0x37B8);
        ctx.A1 = 0x2000;
        ctx.RA = 0x8019051C;
        Dispatcher.Call(ctx, mem, ctx.V0);
        ctx.V0 = ctx.S0 < 22 ? 1u : 0u;
        if (ctx.V0 != 0) {
            ctx.A0 = ctx.SP + 0x20;
        } else {
            ctx.A0 = ctx.SP + 0x20;
            ctx.V0 = ctx.S0 < 20 ? 1u : 0u;
            if (ctx.V0 == 0) {
                ctx.A1 = 0;
                goto L_ClearRect;
            }
            ctx.A1 = 0;
            ctx.At = 0x80090000;
            ctx.At = ctx.At + ctx.S0;
            ctx.V0 = rdram.ReadU8(ctx.At + 0x7964);
            ctx.V0 = ctx.V0 ^ 2;
            ctx.At = 0x80090000;
            ctx.At = ctx.At + ctx.S0;
            rdram.WriteU8(ctx.At + 0x7964, (byte)(ctx.V0 & 0xFF));
        }
        ctx.A1 = 0;
L_ClearRect:
        ctx.A2 = 0;
        ctx.A3 = 0;
        // Sets bit 0x10000 in the word at +0x34, then builds a rectangle at SP+0x20 of halfwords x
        // = 0, y = 0x100, w = 0x40, h = 0x10 for ClearImage, with A1 to A3 set to zero.
        ctx.V0 = rdram.ReadU32(ctx.S1 + 0x34);
        ctx.V1 = 0x10000;
        ctx.V0 = ctx.V0 | ctx.V1;
        rdram.WriteU32(ctx.S1 + 0x34, ctx.V0);
        ctx.V0 = 0x100;
        rdram.WriteU16(ctx.SP + 0x22, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x40;
        rdram.WriteU16(ctx.SP + 0x24, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x10;
        rdram.WriteU16(ctx.SP + 0x20, (ushort)(0 & 0xFFFF));
        rdram.WriteU16(ctx.SP + 0x26, (ushort)(ctx.V0 & 0xFFFF));
        ctx.RA = 0x80190590;
        SoTN_main.ClearImage(ctx, mem);
        ctx.A3 = 0;
        ctx.T0 = 0x10;
        ctx.A0 = 0x80;
        // Walks the first three records of the chain from record +0x64, counting with A3.
        ctx.V1 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.A1 = 0xA7;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        do {
            Interrupts.Poll(ctx, mem);
            // Record 0 gets the byte 6 at +7, 0x10 at +0x8 and +0x1A, 0xA0 at +0xA, 0x1A1 at +0xE,
            // 0x1FE at +0x26 and 8 at +0x32.
            if (ctx.A3 != 0) {
                ctx.V0 = 3;
            } else {
                ctx.V0 = 3;
                ctx.V0 = 6;
                rdram.WriteU8(ctx.A2 + 0x7, (byte)(ctx.V0 & 0xFF));
                ctx.V0 = 0xA0;
                rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0xF0;
                rdram.WriteU8(ctx.A2 + 0x18, (byte)(ctx.V0 & 0xFF));
                ctx.V0 = 0x1A1;
                rdram.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x1FE;
                rdram.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 8;
                rdram.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.T0 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.T0 & 0xFFFF));
                rdram.WriteU8(ctx.A2 + 0xC, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0xD, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x19, (byte)(ctx.T0 & 0xFF));
                goto L_PrimSetFlags;
            }
            // Records 1 and 2 get 3 at +7 and have all four halfword pairs (+0x8/0xA, +0x14/0x16,
            // +0x20/0x22, +0x2C/0x2E) set to 0x80/0xA7. Their twelve bytes at +0x4..6, 0x10..12,
            // 0x1C..1E and 0x28..2A are cleared.
            rdram.WriteU8(ctx.A2 + 0x7, (byte)(ctx.V0 & 0xFF));
            ctx.V0 = 1;
            rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.A1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A1 & 0xFFFF));
            rdram.WriteU8(ctx.A2 + 0x28, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x1C, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x10, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x4, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x29, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x1D, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x11, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x5, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x2A, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x1E, (byte)(0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x12, (byte)(0 & 0xFF));
            // Record 1 then gets 0x80 in the third byte of each three-byte group, and record 2 in
            // the second byte. Both get 0x1FD at +0x26 and 0x11 at +0x32.
            if (ctx.A3 != ctx.V0) {
                rdram.WriteU8(ctx.A2 + 0x6, (byte)(0 & 0xFF));
            } else {
                rdram.WriteU8(ctx.A2 + 0x6, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.A0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.A0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x12, (byte)(ctx.A0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x6, (byte)(ctx.A0 & 0xFF));
                goto L_PrimSetTpage;
            }
            rdram.WriteU8(ctx.A2 + 0x29, (byte)(ctx.A0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.A0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x11, (byte)(ctx.A0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x5, (byte)(ctx.A0 & 0xFF));
        L_PrimSetTpage:
            ctx.V0 = 0x1FD;
            rdram.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x11;
        L_PrimSetFlags:
            rdram.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
        } while (ctx.V0 != 0);
        // The step advances by one, so this case runs for a single frame.
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x2C);
        ctx.V0 = ctx.V0 + 1;
        goto L_StoreStep;
L_801906C0:
        ctx.S0 = 0;
        ctx.S3 = 0x80080000;
        ctx.S3 = ctx.S3 - 0x101C;
        ctx.V0 = ctx.S3;
        ctx.A0 = 0x80180000;
        // A0 starts at the string whose address is the word at 0x80180F84. The halfword at SP+0x28
        // is a running counter whose address BlitChar receives.
        ctx.A0 = rdram.ReadU32(ctx.A0 + 0xF84);
        ctx.A3 = 0xBFF;
        rdram.WriteU16(ctx.SP + 0x28, (ushort)(0 & 0xFFFF));
        while (true) {
            Interrupts.Poll(ctx, mem);
            rdram.WriteU8(ctx.V0, (byte)(0 & 0xFF));
            ctx.A3 = ctx.A3 - 1;
            if ((int)ctx.A3 < 0) break;
            ctx.V0 = ctx.V0 + 1;
        }
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.SP + 0x28, (ushort)(0 & 0xFFFF));
        ctx.S2 = ctx.S4 << 4;
        // Renders zero-terminated strings one byte at a time. The first zero switches A0 to the
        // string addressed by the word at offset 0 of the 16-byte entry S4 (S2 = S4 × 16), and the
        // second zero ends the loop. S0 records which of the two strings is being read.
        while (true) {
            Interrupts.Poll(ctx, mem);
            ctx.V0 = rdram.ReadU8(ctx.A0);
            if (ctx.V0 != 0) {
                ctx.A1 = ctx.SP + 0x28;
            } else {
                ctx.A1 = ctx.SP + 0x28;
                if (ctx.S0 != 0) {
                    ctx.S0 = 1;
                    break;
                }
                ctx.S0 = 1;
                ctx.V0 = 0x80040000;
                ctx.V0 = rdram.ReadU32(ctx.V0 - 0x37B0);
                ctx.V0 = ctx.S2 + ctx.V0;
                ctx.A0 = rdram.ReadU32(ctx.V0);
                continue;
            }
            // BlitChar receives the current string address, the counter address, the buffer and
            // 0xC0. Its return value becomes the next read address.
            ctx.A2 = ctx.S3;
            ctx.A3 = 0xC0;
            ctx.RA = 0x80190738;
            BlitChar_rwrp(ctx, mem);
            ctx.A0 = ctx.V0;
        }
        // LoadTPage receives the buffer and zeros in A1 to A3, with 0x100, 0x180 and 0x10 in the
        // stack argument words. 0x180 × 0x10 / 2 equals the 0xC00 bytes cleared above.
        ctx.A0 = ctx.S3;
        ctx.A1 = 0;
        ctx.A2 = 0;
        ctx.A3 = 0;
        ctx.V0 = 0x100;
        rdram.WriteU32(ctx.SP + 0x10, ctx.V0);
        ctx.V0 = 0x180;
        rdram.WriteU32(ctx.SP + 0x14, ctx.V0);
        ctx.V0 = 0x10;
        rdram.WriteU32(ctx.SP + 0x18, ctx.V0);
        ctx.RA = 0x8019076C;
        SoTN_main.LoadTPage(ctx, mem);
        // Resets the frame timer at +0x7C, keeps the final counter value at +0x7E for the last
        // case, and advances the step.
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x2C);
        rdram.WriteU16(ctx.S1 + 0x7C, (ushort)(0 & 0xFFFF));
        ctx.V1 = rdram.ReadU16(ctx.SP + 0x28);
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S1 + 0x7E, (ushort)(ctx.V1 & 0xFFFF));
        rdram.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
        goto L_80190B10;
L_80190788:
        ctx.V1 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.A3 = 0;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At = ctx.At + ctx.V0;
        ctx.A2 = rdram.ReadU32(ctx.At + 0x6FEC);
        do {
            Interrupts.Poll(ctx, mem);
            // In the first record, each frame the top halfword at +0x16 moves by −4 and the bottom
            // at +0x2E by +2, while the x halfwords at +0x20 and +0x2C spread by 3 each. The
            // second record spreads +0x8/+0x14 by 3 and moves its y by −2/+4. Both records copy
            // the new y values to +0xA and +0x22.
            if (ctx.A3 == 0) {
                ctx.A0 = rdram.ReadU16(ctx.A2 + 0x16);
                ctx.A1 = rdram.ReadU16(ctx.A2 + 0x2E);
                ctx.V0 = rdram.ReadU16(ctx.A2 + 0x20);
                ctx.V1 = rdram.ReadU16(ctx.A2 + 0x2C);
                ctx.A0 = ctx.A0 - 4;
                ctx.A1 = ctx.A1 + 2;
                ctx.V0 = ctx.V0 - 3;
                ctx.V1 = ctx.V1 + 3;
                rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V1 & 0xFFFF));
            } else {
                ctx.A0 = rdram.ReadU16(ctx.A2 + 0x16);
                ctx.A1 = rdram.ReadU16(ctx.A2 + 0x2E);
                ctx.V0 = rdram.ReadU16(ctx.A2 + 0x8);
                ctx.V1 = rdram.ReadU16(ctx.A2 + 0x14);
                ctx.A0 = ctx.A0 - 2;
                ctx.A1 = ctx.A1 + 4;
                ctx.V0 = ctx.V0 - 3;
                ctx.V1 = ctx.V1 + 3;
                rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V1 & 0xFFFF));
            }
            rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.A1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A1 & 0xFFFF));
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 2 ? 1 : 0);
        } while (ctx.V0 != 0);
        // After 8 frames the shared timer at +0x7C advances the step, so the first record grows 48
        // units wider.
        goto L_AdvanceTimer;
L_80190838:
        ctx.A3 = 0;
        ctx.A2 = 0x92490000;
        ctx.A1 = rdram.ReadU16(ctx.S1 + 0x7C);
        ctx.A2 = ctx.A2 | 0x2493;
        ctx.V0 = ctx.A1 + 1;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.A0 = ctx.A1 << 4;
        ctx.A0 = ctx.A0 - ctx.A1;
        ctx.A0 = ctx.A0 << 3;
        long multResult1 = (long)(int)ctx.A0 * (int)ctx.A2;
        ctx.LO = (uint)multResult1; ctx.HI = (uint)(multResult1 >> 32);
        ctx.V0 = 0x80;
        // T1 = 0x80 − 12(t+1) and T0 = 0x80 + 12(t+1). At t = 0 they are 116 and 140. At t = 7
        // they are 32 and 224, the same as 0x98 − 120 and 0x68 + 120, so the x edges written below
        // meet at the last frame.
        ctx.T1 = ctx.V0 - ctx.V1;
        ctx.T0 = ctx.V1 + 0x80;
        ctx.V1 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.A1 = ctx.A1 << 1;
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At = ctx.At + ctx.V0;
        ctx.A2 = rdram.ReadU32(ctx.At + 0x6FEC);
        // Completes the division of A0 by 7 using the HI half of the product. The final
        // subtraction corrects the result for a negative A0.
        ctx.V0 = ctx.HI;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = (uint)((int)ctx.V0 >> 2);
        ctx.A0 = (uint)((int)ctx.A0 >> 31);
        ctx.A0 = ctx.V0 - ctx.A0;
        do {
            Interrupts.Poll(ctx, mem);
            // Three records after the head are updated. The first gets one x ordering and takes
            // its y values from the tables at 0x80180F98 and 0x80180F88, while the others use the
            // swapped ordering and the tables at 0x80180FA8 and 0x80180FB8. Each table holds eight
            // halfwords indexed by 2t, with 0xA7 added to each value.
            if (ctx.A3 != 0) {
                ctx.V0 = ctx.A0 + 0x68;
            } else {
                ctx.V0 = ctx.A0 + 0x68;
                rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x98;
                ctx.V0 = ctx.V0 - ctx.A0;
                rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.T1 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.T0 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
                ctx.At = 0x80180000;
                ctx.At = ctx.At + ctx.A1;
                ctx.V0 = rdram.ReadU16(ctx.At + 0xF98);
                ctx.V0 = ctx.V0 + 0xA7;
                rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0 & 0xFFFF));
                // Each frame lowers one color byte pair by 0x10: +0x2A/+0x1E in the first record
                // and +0x11/+0x5 in the others.
                ctx.V0 = rdram.ReadU8(ctx.A2 + 0x2A);
                ctx.At = 0x80180000;
                ctx.At = ctx.At + ctx.A1;
                ctx.V1 = rdram.ReadU16(ctx.At + 0xF88);
                ctx.V0 = ctx.V0 - 0x10;
                ctx.V1 = ctx.V1 + 0xA7;
                rdram.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0 & 0xFF));
                rdram.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0 & 0xFF));
                goto L_PrimSetBottom;
            }
            rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = 0x98;
            ctx.V0 = ctx.V0 - ctx.A0;
            rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.T1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.T0 & 0xFFFF));
            ctx.At = 0x80180000;
            ctx.At = ctx.At + ctx.A1;
            ctx.V0 = rdram.ReadU16(ctx.At + 0xFA8);
            ctx.V0 = ctx.V0 + 0xA7;
            rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V0 & 0xFFFF));
            ctx.V0 = rdram.ReadU8(ctx.A2 + 0x11);
            ctx.At = 0x80180000;
            ctx.At = ctx.At + ctx.A1;
            ctx.V1 = rdram.ReadU16(ctx.At + 0xFB8);
            ctx.V0 = ctx.V0 - 0x10;
            ctx.V1 = ctx.V1 + 0xA7;
            rdram.WriteU8(ctx.A2 + 0x11, (byte)(ctx.V0 & 0xFF));
            rdram.WriteU8(ctx.A2 + 0x5, (byte)(ctx.V0 & 0xFF));
        L_PrimSetBottom:
            rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V1 & 0xFFFF));
            rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V1 & 0xFFFF));
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 + 1;
            ctx.V0 = (uint)((int)ctx.A3 < 3 ? 1 : 0);
        } while (ctx.V0 != 0);
L_AdvanceTimer:
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x7C);
        ctx.V1 = 8;
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S1 + 0x7C, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = ctx.V0 & 0xFFFF;
        if (ctx.V0 != ctx.V1) goto L_80190B10;
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x2C);
        rdram.WriteU16(ctx.S1 + 0x7C, (ushort)(0 & 0xFFFF));
        ctx.V0 = ctx.V0 + 1;
L_StoreStep:
        rdram.WriteU16(ctx.S1 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
        goto L_80190B10;
L_801909B0:
        ctx.V1 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A2 = ctx.V0 + ctx.V1;
        ctx.V1 = rdram.ReadU16(ctx.S1 + 0x7E);
        ctx.V0 = 0x80;
        rdram.WriteU16(ctx.A2 + 0x32, (ushort)(0 & 0xFFFF));
        ctx.V0 = ctx.V0 - ctx.V1;
        rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x7C);
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S1 + 0x7C, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x7C);
        // The timer at +0x7C counts on from 0. When the incremented value reaches 0x61 (97), the
        // entity is destroyed. Below that, control goes to the common update.
        ctx.V0 = ctx.V0 < 0x61 ? 1u : 0u;
        if (ctx.V0 != 0) goto L_80190B10;
L_Destroy:
        ctx.A0 = ctx.S1;
        ctx.RA = 0x80190A18;
        DestroyEntity_rwrp(ctx, mem);
        goto L_Exit;
L_SparkleStart:
        Interrupts.Poll(ctx, mem);
        ctx.V0 = 0x1A;
        rdram.WriteU16(ctx.A2 + 0x1A, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x1B1;
        rdram.WriteU16(ctx.A2 + 0xE, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x10;
        rdram.WriteU8(ctx.A2 + 0x30, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x18, (byte)(ctx.V0 & 0xFF));
        ctx.V0 = 0x50;
        rdram.WriteU8(ctx.A2 + 0x19, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0xD, (byte)(ctx.V0 & 0xFF));
        ctx.V0 = 0x60;
        rdram.WriteU8(ctx.A2 + 0x24, (byte)(0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0xC, (byte)(0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x31, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x25, (byte)(ctx.V0 & 0xFF));
        // The low 3 bits of the spawn count at +0x82 pick one of eight halfword offsets from the
        // tables at 0x80180FC8 and 0x80180FD8. These are added to the entity's halfwords +0x2 and
        // +0x6 to give a 12-unit square, ±6 around that point.
        ctx.V1 = rdram.ReadU16(ctx.S1 + 0x82);
        ctx.S0 = rdram.ReadU16(ctx.S1 + 0x2);
        ctx.V1 = ctx.V1 & 7;
        ctx.V1 = ctx.V1 << 1;
        ctx.At = 0x80180000;
        ctx.At = ctx.At + ctx.V1;
        ctx.V0 = rdram.ReadU16(ctx.At + 0xFC8);
        ctx.V0 = ctx.S0 + ctx.V0;
        ctx.A0 = ctx.V0 - 6;
        ctx.V0 = ctx.V0 + 6;
        rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.A0 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.A0 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.V0 & 0xFFFF));
        ctx.S0 = rdram.ReadU16(ctx.S1 + 0x6);
        ctx.At = 0x80180000;
        ctx.At = ctx.At + ctx.V1;
        ctx.V1 = rdram.ReadU16(ctx.At + 0xFD8);
        ctx.V0 = 0x80;
        rdram.WriteU8(ctx.A2 + 0x28, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x1C, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x10, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x4, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x29, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x11, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x5, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0 & 0xFF));
        ctx.V1 = ctx.S0 + ctx.V1;
        ctx.A0 = ctx.V1 - 6;
        ctx.V1 = ctx.V1 + 6;
        rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.A0 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.A0 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V1 & 0xFFFF));
        rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V1 & 0xFFFF));
        rdram.WriteU8(ctx.A2 + 0x12, (byte)(ctx.V0 & 0xFF));
        rdram.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0 & 0xFF));
        ctx.V0 = 0x7F;
        rdram.WriteU16(ctx.A2 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x37;
        rdram.WriteU8(ctx.A2 + 0x13, (byte)(0 & 0xFF));
        rdram.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
        goto L_SparkleReset;
L_80190B10:
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x2C);
        ctx.V0 = ctx.V0 < 2 ? 1u : 0u;
        if (ctx.V0 == 0) goto L_SparkleUpdate;
        // BlinkItem receives the entity and the halfword stored at 0x8003C998.
        ctx.A1 = 0x80040000;
        ctx.A1 = rdram.ReadU16(ctx.A1 - 0x3668);
        ctx.A0 = ctx.S1;
        ctx.RA = 0x80190B34;
        BlinkItem_rwrp(ctx, mem);
        ctx.V0 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.A3 = 2;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 0x80080000;
        ctx.V0 = ctx.V0 + 0x6FEC;
        ctx.A2 = ctx.V1 + ctx.V0;
        // Three link reads starting from record +0x64 make A2 the third record after it. Spawning
        // and aging only touch records from there on.
        do {
            Interrupts.Poll(ctx, mem);
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1;
        } while ((int)ctx.A3 >= 0);
        // A nonzero countdown at +0x80 is only decremented. When it is zero, up to four records
        // are checked for the idle value 8 at +0x32, and the first idle one is filled at
        // L_SparkleStart.
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x80);
        if (ctx.V0 != 0) {
            ctx.A3 = 0;
            goto L_SparkleCountdown;
        }
        ctx.A3 = 0;
        ctx.V1 = 8;
        do {
            Interrupts.Poll(ctx, mem);
            ctx.V0 = rdram.ReadU16(ctx.A2 + 0x32);
            if (ctx.V0 == ctx.V1) {
                ctx.A3 = ctx.A3 + 1;
                goto L_SparkleStart;
            }
            ctx.A3 = ctx.A3 + 1;
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.V0 = (uint)((int)ctx.A3 < 4 ? 1 : 0);
        } while (ctx.V0 != 0);
L_SparkleReset:
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x82);
        ctx.V1 = 4;
        rdram.WriteU16(ctx.S1 + 0x80, (ushort)(ctx.V1 & 0xFFFF));
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S1 + 0x82, (ushort)(ctx.V0 & 0xFFFF));
        goto L_SparkleUpdate;
L_SparkleCountdown:
        ctx.V0 = rdram.ReadU16(ctx.S1 + 0x80);
        ctx.V0 = ctx.V0 - 1;
        rdram.WriteU16(ctx.S1 + 0x80, (ushort)(ctx.V0 & 0xFFFF));
L_SparkleUpdate:
        ctx.V0 = rdram.ReadU32(ctx.S1 + 0x64);
        ctx.A3 = 2;
        ctx.V1 = ctx.V0 << 1;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V1 = ctx.V1 + ctx.V0;
        ctx.V1 = ctx.V1 << 2;
        ctx.V0 = 0x80080000;
        ctx.V0 = ctx.V0 + 0x6FEC;
        ctx.A2 = ctx.V1 + ctx.V0;
        do {
            Interrupts.Poll(ctx, mem);
            ctx.A2 = rdram.ReadU32(ctx.A2);
            ctx.A3 = ctx.A3 - 1;
        } while ((int)ctx.A3 >= 0);
        // Ages every non-idle record from the third one after record +0x64 to the end of the
        // chain.
        if (ctx.A2 == 0) {
            ctx.A3 = 8;
        } else {
            ctx.A3 = 8;
            do {
                Interrupts.Poll(ctx, mem);
                ctx.V0 = rdram.ReadU16(ctx.A2 + 0x32);
                if (ctx.V0 != ctx.A3) {
                    ctx.V0 = rdram.ReadU8(ctx.A2 + 0x13);
                    ctx.V0 = ctx.V0 & 3;
                    // On three of every four frames, the halfwords +0x16 and +0x2E drop by 1, and
                    // +0xA and +0x22 take their previous values.
                    if (ctx.V0 != 0) {
                        ctx.V1 = rdram.ReadU16(ctx.A2 + 0x16);
                        ctx.A0 = rdram.ReadU16(ctx.A2 + 0x2E);
                        ctx.V0 = ctx.V1 - 1;
                        rdram.WriteU16(ctx.A2 + 0x16, (ushort)(ctx.V0 & 0xFFFF));
                        ctx.V0 = ctx.A0 - 1;
                        rdram.WriteU16(ctx.A2 + 0xA, (ushort)(ctx.V1 & 0xFFFF));
                        rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V0 & 0xFFFF));
                        rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.A0 & 0xFFFF));
                    } else {
                        // On every fourth frame (age byte & 3 == 0), +0x2E and +0x22 drop by 2,
                        // and the x pairs close in by one on each side: +0x20 rises by 1, +0x2C
                        // falls by 1, and +0x8 and +0x14 take their old values.
                        ctx.V0 = rdram.ReadU16(ctx.A2 + 0x2E);
                        ctx.V1 = rdram.ReadU16(ctx.A2 + 0x20);
                        ctx.A0 = rdram.ReadU16(ctx.A2 + 0x2C);
                        ctx.V0 = ctx.V0 - 2;
                        rdram.WriteU16(ctx.A2 + 0x2E, (ushort)(ctx.V0 & 0xFFFF));
                        rdram.WriteU16(ctx.A2 + 0x22, (ushort)(ctx.V0 & 0xFFFF));
                        ctx.V0 = ctx.V1 + 1;
                        rdram.WriteU16(ctx.A2 + 0x20, (ushort)(ctx.V0 & 0xFFFF));
                        ctx.V0 = ctx.A0 - 1;
                        rdram.WriteU16(ctx.A2 + 0x8, (ushort)(ctx.V1 & 0xFFFF));
                        rdram.WriteU16(ctx.A2 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
                        rdram.WriteU16(ctx.A2 + 0x14, (ushort)(ctx.A0 & 0xFFFF));
                    }
                    // All twelve group bytes lose 6 per frame and the age byte at +0x13 grows by
                    // 1. Starting from 0x80, they reach 0x1A after 17 frames.
                    ctx.V1 = rdram.ReadU8(ctx.A2 + 0x28);
                    ctx.A0 = rdram.ReadU8(ctx.A2 + 0x29);
                    ctx.V0 = rdram.ReadU8(ctx.A2 + 0x13);
                    ctx.V1 = ctx.V1 - 6;
                    ctx.V0 = ctx.V0 + 1;
                    rdram.WriteU8(ctx.A2 + 0x13, (byte)(ctx.V0 & 0xFF));
                    ctx.V0 = rdram.ReadU8(ctx.A2 + 0x2A);
                    ctx.A1 = rdram.ReadU8(ctx.A2 + 0x13);
                    ctx.A0 = ctx.A0 - 6;
                    rdram.WriteU8(ctx.A2 + 0x28, (byte)(ctx.V1 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x1C, (byte)(ctx.V1 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x10, (byte)(ctx.V1 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x4, (byte)(ctx.V1 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x29, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x1D, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x11, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x5, (byte)(ctx.A0 & 0xFF));
                    ctx.V0 = ctx.V0 - 6;
                    // Once the age reaches 17 (0x11), the record's +0x32 is set back to 8, marking
                    // it idle so the spawn scan can reuse it.
                    ctx.A1 = ctx.A1 < 0x11 ? 1u : 0u;
                    rdram.WriteU8(ctx.A2 + 0x2A, (byte)(ctx.V0 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x1E, (byte)(ctx.V0 & 0xFF));
                    rdram.WriteU8(ctx.A2 + 0x12, (byte)(ctx.V0 & 0xFF));
                    if (ctx.A1 != 0) {
                        rdram.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0 & 0xFF));
                    } else {
                        rdram.WriteU8(ctx.A2 + 0x6, (byte)(ctx.V0 & 0xFF));
                        rdram.WriteU16(ctx.A2 + 0x32, (ushort)(ctx.A3 & 0xFFFF));
                    }
                }
                ctx.A2 = rdram.ReadU32(ctx.A2);
            } while (ctx.A2 != 0);
        }
L_Exit:
        ctx.RA = rdram.ReadU32(ctx.SP + 0x48);
        ctx.S5 = rdram.ReadU32(ctx.SP + 0x44);
        ctx.S4 = rdram.ReadU32(ctx.SP + 0x40);
        ctx.S3 = rdram.ReadU32(ctx.SP + 0x3C);
        ctx.S2 = rdram.ReadU32(ctx.SP + 0x38);
        ctx.S1 = rdram.ReadU32(ctx.SP + 0x34);
        ctx.S0 = rdram.ReadU32(ctx.SP + 0x30);
        ctx.SP = ctx.SP + 0x50;
        return;
L_80190E8C:
        ctx.A0 = 0x80180000;
        ctx.A0 = ctx.A0 + 0x44C;
        ctx.RA = 0x80190E9C;
        InitializeEntity_rwrp(ctx, mem);
        ctx.V1 = 0x10000;
        ctx.V0 = rdram.ReadU32(ctx.S0 + 0x34);
        ctx.A0 = rdram.ReadU16(ctx.S0 + 0x30);
        // Sets bit 0x10000 and toggles bit 0x8000000 in the word at +0x34. A zero halfword at
        // +0x30 is replaced with 0x60, which the last case uses as its frame limit.
        ctx.V0 = ctx.V0 | ctx.V1;
        ctx.V1 = 0x8000000;
        ctx.V0 = ctx.V0 ^ ctx.V1;
        if (ctx.A0 != 0) {
            rdram.WriteU32(ctx.S0 + 0x34, ctx.V0);
        } else {
            rdram.WriteU32(ctx.S0 + 0x34, ctx.V0);
            ctx.V0 = 0x60;
            rdram.WriteU16(ctx.S0 + 0x30, (ushort)(ctx.V0 & 0xFFFF));
        }
        // Requests records through the function pointer at 0x8003C7B8 with A1 = 3. A result of −1
        // (after sign-extension from 16 bits) resets the step to 0 and exits.
        ctx.A0 = 4;
        ctx.V0 = 0x80040000;
        ctx.V0 = rdram.ReadU32(ctx.V0 - 0x3848);
        ctx.A1 = 3;
        ctx.RA = 0x80190EDC;
        Dispatcher.Call(ctx, mem, ctx.V0);
        ctx.V0 = ctx.V0 << 16;
        ctx.A0 = (uint)((int)ctx.V0 >> 16);
        ctx.V0 = 0xFFFFFFFF;
        if (ctx.A0 != ctx.V0) {
            ctx.V0 = ctx.A0 << 1;
        } else {
            ctx.V0 = ctx.A0 << 1;
            rdram.WriteU16(ctx.S0 + 0x2C, (ushort)(0 & 0xFFFF));
            goto L_BoxExit;
        }
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.A0;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A1 = ctx.V0 + ctx.V1;
        // Stores the record index at +0x64, sets bit 0x800000 in +0x34, and marks every record in
        // the chain with 8 at +0x32.
        ctx.V0 = rdram.ReadU32(ctx.S0 + 0x34);
        ctx.V1 = 0x800000;
        rdram.WriteU32(ctx.S0 + 0x64, ctx.A0);
        ctx.V0 = ctx.V0 | ctx.V1;
        if (ctx.A1 == 0) {
            rdram.WriteU32(ctx.S0 + 0x34, ctx.V0);
        } else {
            rdram.WriteU32(ctx.S0 + 0x34, ctx.V0);
            ctx.V0 = 8;
            do {
                Interrupts.Poll(ctx, mem);
                rdram.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
                ctx.A1 = rdram.ReadU32(ctx.A1);
            } while (ctx.A1 != 0);
        }
        // The word at +0x7C addresses a two-byte header. Its first byte becomes the width at +0x80
        // and its second the height at +0x82, and the address moves on 2 bytes to the text that
        // follows.
        ctx.A0 = rdram.ReadU32(ctx.S0 + 0x7C);
        ctx.V0 = rdram.ReadU8(ctx.A0);
        rdram.WriteU16(ctx.S0 + 0x80, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = rdram.ReadU32(ctx.S0 + 0x7C);
        ctx.V1 = rdram.ReadU8(ctx.A0 + 1);
        ctx.V0 = ctx.V0 + 2;
        rdram.WriteU32(ctx.S0 + 0x7C, ctx.V0);
        rdram.WriteU16(ctx.S0 + 0x82, (ushort)(ctx.V1 & 0xFFFF));
        goto L_BoxExit;
L_80190F70:
        ctx.A0 = ctx.SP + 0x20;
        ctx.A1 = 0;
        ctx.A2 = 0;
        ctx.V0 = 0x180;
        rdram.WriteU16(ctx.SP + 0x22, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = 0x40;
        rdram.WriteU16(ctx.SP + 0x20, (ushort)(0 & 0xFFFF));
        rdram.WriteU16(ctx.SP + 0x24, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x82);
        ctx.A3 = 0;
        rdram.WriteU16(ctx.SP + 0x26, (ushort)(ctx.V0 & 0xFFFF));
        ctx.RA = 0x80190FA0;
        SoTN_main.ClearImage(ctx, mem);
        ctx.V1 = rdram.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V1 = 0x80080000;
        ctx.V1 = ctx.V1 + 0x6FEC;
        ctx.A1 = ctx.V0 + ctx.V1;
        if (ctx.A1 == 0) {
            ctx.A2 = 0;
        } else {
            ctx.A2 = 0;
            ctx.A0 = 0x80;
            while (true) {
                Interrupts.Poll(ctx, mem);
                // The first record is centered on the entity point (+0x2, +0x6): x = X − w/2 and y
                // = Y − h/2. It takes the low bytes of width and height at +0x18 and +0x19, 0x1A1
                // at +0xE, 0x1FD at +0x26 and 8 at +0x32. With X = 100 and w = 64, x is 68.
                if (ctx.A2 != 0) {
                    ctx.V0 = 3;
                } else {
                    ctx.V0 = 3;
                    ctx.V0 = 6;
                    rdram.WriteU8(ctx.A1 + 0x7, (byte)(ctx.V0 & 0xFF));
                    ctx.V0 = 0x10;
                    rdram.WriteU16(ctx.A1 + 0x1A, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x80);
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x2);
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    rdram.WriteU16(ctx.A1 + 0x8, (ushort)(ctx.V1 & 0xFFFF));
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x6);
                    rdram.WriteU8(ctx.A1 + 0xC, (byte)(0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0xD, (byte)(ctx.A0 & 0xFF));
                    ctx.V0 = ctx.V0 >> 1;
                    ctx.V1 = ctx.V1 - ctx.V0;
                    rdram.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V1 & 0xFFFF));
                    ctx.V0 = rdram.ReadU8(ctx.S0 + 0x80);
                    rdram.WriteU8(ctx.A1 + 0x18, (byte)(ctx.V0 & 0xFF));
                    ctx.V1 = rdram.ReadU8(ctx.S0 + 0x82);
                    ctx.V0 = 0x1A1;
                    rdram.WriteU16(ctx.A1 + 0xE, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 0x1FD;
                    rdram.WriteU16(ctx.A1 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
                    ctx.V0 = 8;
                    rdram.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
                    rdram.WriteU8(ctx.A1 + 0x19, (byte)(ctx.V1 & 0xFF));
                    goto L_NextBoxPrim;
                }
                // Every later record spans x from X − w/2 − 4 to X + w/2 + 4, giving 64 to 136 for
                // X = 100 and w = 64. All its group bytes are cleared first.
                rdram.WriteU8(ctx.A1 + 0x7, (byte)(ctx.V0 & 0xFF));
                ctx.V1 = rdram.ReadU16(ctx.S0 + 0x80);
                ctx.V0 = rdram.ReadU16(ctx.S0 + 0x2);
                ctx.V1 = ctx.V1 >> 1;
                ctx.V0 = ctx.V0 - ctx.V1;
                ctx.V0 = ctx.V0 - 4;
                rdram.WriteU16(ctx.A1 + 0x20, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A1 + 0x8, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V1 = rdram.ReadU16(ctx.S0 + 0x80);
                ctx.V0 = rdram.ReadU16(ctx.S0 + 0x2);
                rdram.WriteU8(ctx.A1 + 0x28, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x1C, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x10, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x4, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x29, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x1D, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x11, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x5, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x2A, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x1E, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x12, (byte)(0 & 0xFF));
                rdram.WriteU8(ctx.A1 + 0x6, (byte)(0 & 0xFF));
                ctx.V1 = ctx.V1 >> 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 + 4;
                rdram.WriteU16(ctx.A1 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A1 + 0x14, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 1;
                // Record 1 puts 0x80 in each group's third byte and places all four y values at Y
                // − h/2 − 4. Any later record uses the second byte and Y + h/2 + 4.
                if (ctx.A2 == ctx.V0) {
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x82);
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x6);
                    rdram.WriteU8(ctx.A1 + 0x2A, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x1E, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x12, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x6, (byte)(ctx.A0 & 0xFF));
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 - ctx.V1;
                    ctx.V0 = ctx.V0 - 4;
                } else {
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x82);
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x6);
                    rdram.WriteU8(ctx.A1 + 0x29, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x1D, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x11, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x5, (byte)(ctx.A0 & 0xFF));
                    ctx.V1 = ctx.V1 >> 1;
                    ctx.V0 = ctx.V0 + ctx.V1;
                    ctx.V0 = ctx.V0 + 4;
                }
                rdram.WriteU16(ctx.A1 + 0x2E, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A1 + 0x22, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A1 + 0x16, (ushort)(ctx.V0 & 0xFFFF));
                rdram.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V0 & 0xFFFF));
                // These records get 0x1FC at +0x26 and 0x11 at +0x32. The step then advances by
                // one.
                ctx.V0 = 0x1FC;
                rdram.WriteU16(ctx.A1 + 0x26, (ushort)(ctx.V0 & 0xFFFF));
                ctx.V0 = 0x11;
                rdram.WriteU16(ctx.A1 + 0x32, (ushort)(ctx.V0 & 0xFFFF));
            L_NextBoxPrim:
                ctx.A1 = rdram.ReadU32(ctx.A1);
                if (ctx.A1 == 0) break;
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.A2 = ctx.A2 + 1;
        }
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x2C);
        ctx.V0 = ctx.V0 + 1;
        goto L_StoreBoxStep;
L_8019114C:
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x80);
        ctx.V1 = rdram.ReadU16(ctx.S0 + 0x82);
        ctx.V0 = ctx.V0 >> 1;
        long multResult2 = (long)(int)ctx.V0 * (int)ctx.V1;
        ctx.LO = (uint)multResult2; ctx.HI = (uint)(multResult2 >> 32);
        ctx.S2 = 0x80080000;
        ctx.S2 = ctx.S2 - 0x101C;
        ctx.S1 = ctx.S2;
        ctx.A0 = rdram.ReadU32(ctx.S0 + 0x7C);
        ctx.A2 = 0;
        ctx.V0 = ctx.LO;
        if ((int)ctx.V0 <= 0) {
            rdram.WriteU16(ctx.SP + 0x28, (ushort)(0 & 0xFFFF));
        } else {
            rdram.WriteU16(ctx.SP + 0x28, (ushort)(0 & 0xFFFF));
            // The product is recomputed from +0x80 and +0x82 on each pass, and A2 counts the
            // cleared bytes.
            while (true) {
                Interrupts.Poll(ctx, mem);
                rdram.WriteU8(ctx.S1, (byte)(0 & 0xFF));
                ctx.V0 = rdram.ReadU16(ctx.S0 + 0x80);
                ctx.V1 = rdram.ReadU16(ctx.S0 + 0x82);
                ctx.V0 = ctx.V0 >> 1;
                long multResult3 = (long)(int)ctx.V0 * (int)ctx.V1;
                ctx.LO = (uint)multResult3; ctx.HI = (uint)(multResult3 >> 32);
                ctx.A2 = ctx.A2 + 1;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)((int)ctx.A2 < (int)ctx.V0 ? 1 : 0);
                if (ctx.V0 == 0) break;
                ctx.S1 = ctx.S1 + 1;
            }
            ctx.S1 = ctx.S1 + 1;
            ctx.S1 = ctx.S2;
        }
        // Reads the text after the header. A zero byte ends it, and the value 1 moves the write
        // point to buffer + w × 8 and resets the counter at SP+0x28. For w = 64, that offset is
        // 512, which is 16 rows of w/2 bytes.
        ctx.S3 = 1;
        while (true) {
            Interrupts.Poll(ctx, mem);
            ctx.V0 = rdram.ReadU8(ctx.A0);
            if (ctx.V0 == 0) {
                ctx.A1 = 0;
                break;
            }
            ctx.A1 = 0;
            if (ctx.V0 != ctx.S3) {
                ctx.A1 = ctx.SP + 0x28;
            } else {
                ctx.A1 = ctx.SP + 0x28;
                ctx.V0 = rdram.ReadU16(ctx.S0 + 0x80);
                ctx.A0 = ctx.A0 + 1;
                rdram.WriteU16(ctx.SP + 0x28, (ushort)(0 & 0xFFFF));
                ctx.V0 = ctx.V0 << 3;
                ctx.S1 = ctx.S2 + ctx.V0;
                continue;
            }
            // Any other byte goes to BlitChar with the counter address, the current write point
            // and w >> 1. Its return value is the next read address.
            ctx.A3 = rdram.ReadU16(ctx.S0 + 0x80);
            ctx.A2 = ctx.S1;
            ctx.A3 = ctx.A3 >> 1;
            ctx.RA = 0x801911EC;
            BlitChar_rwrp(ctx, mem);
            ctx.A0 = ctx.V0;
        }
        // LoadTPage receives the buffer, zeros in A1 to A3, 0x180 and the width and height in the
        // stack argument words. The step then advances and the timer at +0x86 is cleared.
        ctx.A0 = ctx.S2;
        ctx.V0 = 0x180;
        rdram.WriteU32(ctx.SP + 0x10, ctx.V0);
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x80);
        ctx.A2 = 0;
        rdram.WriteU32(ctx.SP + 0x14, ctx.V0);
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x82);
        ctx.A3 = 0;
        rdram.WriteU32(ctx.SP + 0x18, ctx.V0);
        ctx.RA = 0x8019121C;
        SoTN_main.LoadTPage(ctx, mem);
        goto L_NextBoxStep;
L_80191224:
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x86);
        ctx.V1 = rdram.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S0 + 0x86, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At = ctx.At + ctx.V0;
        ctx.A1 = rdram.ReadU32(ctx.At + 0x6FEC);
        if (ctx.A1 == 0) {
            ctx.A2 = 0;
        } else {
            ctx.A2 = 0;
            while (true) {
                Interrupts.Poll(ctx, mem);
                // d = (h + 8) × timer / 8, rounded toward zero by adding 7 to a negative product
                // before the shift. For h = 16, d is 3 at timer 1 and 24 at timer 8. The first
                // record's bottom y becomes +0xA + d, and its color bytes +0x12/+0x6 drop by 0x10.
                if (ctx.A2 == 0) {
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x86);
                    ctx.V0 = ctx.V0 + 8;
                    long multResult4 = (long)(int)ctx.V0 * (int)ctx.V1;
                    ctx.LO = (uint)multResult4; ctx.HI = (uint)(multResult4 >> 32);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 < 0) {
                        ctx.V0 = ctx.V0 + 7;
                    }
                    ctx.V0 = (uint)((int)ctx.V0 >> 3);
                    ctx.V1 = rdram.ReadU16(ctx.A1 + 0xA);
                    ctx.A0 = rdram.ReadU8(ctx.A1 + 0x12);
                    ctx.V1 = ctx.V1 + ctx.V0;
                    ctx.A0 = ctx.A0 - 0x10;
                    rdram.WriteU16(ctx.A1 + 0x2E, (ushort)(ctx.V1 & 0xFFFF));
                    rdram.WriteU16(ctx.A1 + 0x22, (ushort)(ctx.V1 & 0xFFFF));
                    rdram.WriteU8(ctx.A1 + 0x12, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x6, (byte)(ctx.A0 & 0xFF));
                } else {
                    ctx.V0 = rdram.ReadU16(ctx.S0 + 0x82);
                    ctx.V1 = rdram.ReadU16(ctx.S0 + 0x86);
                    ctx.V0 = ctx.V0 + 8;
                    long multResult5 = (long)(int)ctx.V0 * (int)ctx.V1;
                    ctx.LO = (uint)multResult5; ctx.HI = (uint)(multResult5 >> 32);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 < 0) {
                        ctx.V0 = ctx.V0 + 7;
                    }
                    ctx.V0 = (uint)((int)ctx.V0 >> 3);
                    ctx.V1 = rdram.ReadU16(ctx.A1 + 0x22);
                    ctx.A0 = rdram.ReadU8(ctx.A1 + 0x29);
                    ctx.V1 = ctx.V1 - ctx.V0;
                    ctx.A0 = ctx.A0 - 0x10;
                    rdram.WriteU16(ctx.A1 + 0x16, (ushort)(ctx.V1 & 0xFFFF));
                    rdram.WriteU16(ctx.A1 + 0xA, (ushort)(ctx.V1 & 0xFFFF));
                    rdram.WriteU8(ctx.A1 + 0x29, (byte)(ctx.A0 & 0xFF));
                    rdram.WriteU8(ctx.A1 + 0x1D, (byte)(ctx.A0 & 0xFF));
                }
                ctx.A1 = rdram.ReadU32(ctx.A1);
                if (ctx.A1 == 0) break;
                ctx.A2 = ctx.A2 + 1;
            }
            ctx.A2 = ctx.A2 + 1;
        }
        // At timer 8 the timer resets and the step advances. Otherwise this case exits and runs
        // again on the next call.
        ctx.V1 = rdram.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = 8;
        if (ctx.V1 != ctx.V0) goto L_BoxExit;
L_NextBoxStep:
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x2C);
        rdram.WriteU16(ctx.S0 + 0x86, (ushort)(0 & 0xFFFF));
        ctx.V0 = ctx.V0 + 1;
L_StoreBoxStep:
        rdram.WriteU16(ctx.S0 + 0x2C, (ushort)(ctx.V0 & 0xFFFF));
        goto L_BoxExit;
L_80191328:
        ctx.V1 = rdram.ReadU32(ctx.S0 + 0x64);
        ctx.V0 = ctx.V1 << 1;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.V0 = ctx.V0 + ctx.V1;
        ctx.V0 = ctx.V0 << 2;
        ctx.At = 0x80080000;
        ctx.At = ctx.At + ctx.V0;
        rdram.WriteU16(ctx.At + 0x701E, (ushort)(0 & 0xFFFF));
        // The timer at +0x86 grows each frame. When it exceeds the limit at +0x30 (0x60 by
        // default), the entity is destroyed, so the default destroys it on the 97th frame.
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = ctx.V0 + 1;
        rdram.WriteU16(ctx.S0 + 0x86, (ushort)(ctx.V0 & 0xFFFF));
        ctx.V1 = rdram.ReadU16(ctx.S0 + 0x86);
        ctx.V0 = rdram.ReadU16(ctx.S0 + 0x30);
        ctx.V0 = ctx.V0 < ctx.V1 ? 1u : 0u;
        if (ctx.V0 != 0) {
            ctx.A0 = ctx.S0;
            ctx.RA = 0x80191380;
            DestroyEntity_rwrp(ctx, mem);
        }
L_BoxExit:
        ctx.RA = rdram.ReadU32(ctx.SP + 0x48);
        ctx.S3 = rdram.ReadU32(ctx.SP + 0x44);
        ctx.S2 = rdram.ReadU32(ctx.SP + 0x40);
        ctx.S1 = rdram.ReadU32(ctx.SP + 0x3C);
        ctx.S0 = rdram.ReadU32(ctx.SP + 0x38);
        ctx.SP = ctx.SP + 0x50;
    }
}
