/*
 * Per-frame update routines for several entity records, written against a register-level CPU
 * context (ctx) and a byte-addressed memory (ps), with each record's base address arriving in A0.
 * Every routine that calls out first saves RA and the S registers it uses into a frame below SP
 * and restores them before returning. Each keeps a step number at +0x2C (and sometimes a sub-step
 * at +0x2E) and branches on it, so successive calls move the record through a small state machine.
 * RNO0_UpdateStatueTiles is a helper used by RNO0_EntityStatue. RNO0_EntityStatue writes 1 or 2
 * into the +0x7E field of the record at +0x814 from itself, and these are the values
 * RNO0_EntityStatueGear tests in its own +0x7E.
 */
using System;
using System.Collections.Concurrent;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /* [ RNO0_EntityClockHands ] */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_EntityClockHands(CpuContext ctx, IMemory mem)
        {
            // Step 0 sets this record up and spawns a second record at +0x3AC. Every call,
            // including the first, then derives a 12-bit value from the 32-bit field at +0x7C and
            // stores it in +0x1E of both records.
            PSMemory ps = (PSMemory)mem;
            // A 0x30-byte frame holds RA at +40 and S0..S5 at +16..+36; the restore at the end
            // reads the same slots and adds 48 back to SP.
            ctx.SP = ctx.SP - 0x30;
            ps.WriteU32(ctx.SP + 28, ctx.S3);
            ctx.S3 = ctx.A0;
            ps.WriteU32(ctx.SP + 36, ctx.S5);
            ps.WriteU32(ctx.SP + 40, ctx.RA);
            ps.WriteU32(ctx.SP + 32, ctx.S4);
            ps.WriteU32(ctx.SP + 24, ctx.S2);
            ps.WriteU32(ctx.SP + 20, ctx.S1);
            ps.WriteU32(ctx.SP + 16, ctx.S0);

            // +0x2C is the step and +0x30 a per-instance parameter kept in S4 for the whole call.
            ctx.V0 = ps.ReadU16(ctx.S3 + 0x2C);
            ctx.S4 = ps.ReadU16(ctx.S3 + 0x30);
            // S5 is the child record embedded 0x3AC bytes into this one. The later writes at
            // +0x3C4, +0x3C5, +0x3D0, +0x3E0, +0x400, +0x402, +0x3B2 and +0x3CA are the child's
            // +0x18, +0x19, +0x24, +0x34, +0x54, +0x56, +0x06 and +0x1E.
            ctx.S5 = ctx.S3 + 0x3AC;
            // Nonzero step skips setup; this method never writes +0x2C itself.
            if (ctx.V0 != 0) goto L_80181E94;

            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0xAB0;
            // Only the low half, 0x8002, survives the 16-bit writes to +0x54.
            ctx.S2 = 0xFFFF8002u;
            ctx.RA = 0x801C17F4u;
            RNO0_InitializeEntity(ctx, mem);
            ctx.A0 = 0x20;
            // S1 and S0 depend on the parameter: with S4 = 0 they are 0x19 and 0x3F, and with S4 =
            // 1 they are 0x1A and 0x3E.
            ctx.S1 = ctx.S4 + 0x19;
            ctx.S0 = 0x3F;
            ctx.S0 = ctx.S0 - ctx.S4;
            ctx.V0 = 0x4;
            ctx.A1 = ctx.S5;
            ps.WriteU16(ctx.S3 + 0x54, (ushort)ctx.S2);
            ps.WriteU16(ctx.S3 + 0x56, (ushort)ctx.S1);
            ps.WriteU16(ctx.S3 + 0x24, (ushort)ctx.S0);
            ps.WriteU8(ctx.S3 + 0x19, (byte)ctx.V0);
            ctx.RA = 0x801C1820u;
            // A1 = S5 is the slot the child is built in; the fields below are written after this
            // call.
            RNO0_CreateEntityFromCurrentEntity(ctx, mem);
            ctx.V0 = 0xC;
            // The child gets 0xC in +0x19 where the parent got 4, plus 0x10 in +0x18.
            ps.WriteU8(ctx.S3 + 0x3C5, (byte)ctx.V0);

            ctx.V0 = 0x10;
            ps.WriteU8(ctx.S3 + 0x3C4, (byte)ctx.V0);

            ctx.V0 = ps.ReadU16(ctx.S3 + 0x3B2);

            ctx.V1 = 0x8C000000u;
            ps.WriteU16(ctx.S3 + 0x400, (ushort)ctx.S2);
            ps.WriteU16(ctx.S3 + 0x402, (ushort)ctx.S1);

            ps.WriteU16(ctx.S3 + 0x3D0, (ushort)ctx.S0);
            // A full 32-bit word, 0x8C000000, goes into the child's +0x34.
            ps.WriteU32(ctx.S3 + 0x3E0, ctx.V1);

            // The child's +0x06 ends up 4 above whatever value it holds after creation.
            ctx.V0 = ctx.V0 + 4;
            ps.WriteU16(ctx.S3 + 0x3B2, (ushort)ctx.V0);
L_80181E94:
            ctx.V0 = 0x91A20000u;
            // The 32-bit field at +0x7C is shifted left 12 before the division below; bits shifted
            // past bit 31 are lost.
            ctx.V1 = ps.ReadU32(ctx.S3 + 0x7C);
            ctx.V0 = ctx.V0 | (UInt32)(uint)(0x0000B3C5);
            ctx.V1 = ctx.V1 << 12;
            { long p = (long)(Int32)ctx.V1 * (long)(Int32)ctx.V0; ctx.LO = (uint)p; ctx.HI = (uint)(p >> 32); }
            ctx.V0 = ctx.HI;
            // Adding the dividend back, shifting arithmetically by 11 and subtracting the sign bit
            // (V1 >> 31 is 0 or -1) is the multiply-by-reciprocal form of a signed division by a
            // constant, rounding toward zero.
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = (uint)((int)ctx.V0 >> 11);
            ctx.V1 = (uint)((int)ctx.V1 >> 31);
            ctx.V0 = ctx.V0 - ctx.V1;
            ps.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
            // With parameter 0 the quotient is used as is; any other parameter offsets it by
            // 0x400.
            if (ctx.S4 == 0) goto L_80181F24;

            // Example: a quotient of 0xF00 becomes 0x1300 here, and the mask below turns it into
            // 0x300.
            ctx.V0 = ctx.V0 + 0x400;
            ps.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
L_80181F24:
            ctx.V0 = ps.ReadU16(ctx.S3 + 0x1E);
            // Re-reading the stored halfword and masking keeps +0x1E in 0..0xFFF on both paths.
            ctx.V0 = ctx.V0 & 0xFFF;
            ps.WriteU16(ctx.S3 + 0x1E, (ushort)ctx.V0);
            // The child's +0x1E mirrors the parent's every call.
            ps.WriteU16(ctx.S3 + 0x3CA, (ushort)ctx.V0);
            ctx.RA = ps.ReadU32(ctx.SP + 40);
            ctx.S5 = ps.ReadU32(ctx.SP + 36);
            ctx.S4 = ps.ReadU32(ctx.SP + 32);
            ctx.S3 = ps.ReadU32(ctx.SP + 28);
            ctx.S2 = ps.ReadU32(ctx.SP + 24);
            ctx.S1 = ps.ReadU32(ctx.SP + 20);
            ctx.S0 = ps.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 48;
        }


        /* [ RNO0_EntityBirdcageDoor ] */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_EntityBirdcageDoor(CpuContext ctx, IMemory mem)
        {
            // A six-step cycle: set up, wait for +0x80 to change, shrink, slide on +0x00, slide on
            // +0x04, grow back. Each case is reached through a table of code addresses indexed by
            // the step.
            PSMemory ps = (PSMemory)mem;
            // 0x20-byte frame holding S0, S1 and RA, restored at L_801824EC.
            ctx.SP = ctx.SP - 0x20;
            ps.WriteU32(ctx.SP + 16, ctx.S0);
            ctx.S0 = ctx.A0;
            ps.WriteU32(ctx.SP + 24, ctx.RA);
            ps.WriteU32(ctx.SP + 20, ctx.S1);

            // V1 is the step at +0x2C; S1 is the parameter at +0x30, used as a halfword table
            // index.
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.S1 = ps.ReadU16(ctx.S0 + 0x30);

            // Steps 6 and above go straight to the exit and do nothing.
            ctx.V0 = (uint)((ctx.V1 < 6) ? 1 : 0);
            if (ctx.V0 != 0) goto L_80181FA4;
            ctx.V0 = ctx.V1 << 2;
            goto L_801824EC;
L_80181FA4:
            ctx.V0 = ctx.V1 << 2;
            // The table entry is the 32-bit word at 0x801B5C14 + step × 4.
            ctx.At = 0x801B0000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = ps.ReadU32(ctx.At + 0x5C14);
            uint birdcageDoorSwitch = ctx.V0;
            // Known entry values map to the case labels below; any other value is run through
            // Dispatcher.Call instead.
            if (birdcageDoorSwitch <= 0x801C19D8u) { if (birdcageDoorSwitch == 0x801C1904u) goto L_801C1904; if (birdcageDoorSwitch == 0x801C19A4u) goto L_801C19A4; if (birdcageDoorSwitch == 0x801C19D8u) goto L_801C19D8; } else { if (birdcageDoorSwitch == 0x801C1A1Cu) goto L_801C1A1C; if (birdcageDoorSwitch == 0x801C1A88u) goto L_801C1A88; if (birdcageDoorSwitch == 0x801C1AE0u) goto L_801C1AE0; }
            Dispatcher.Call(ctx, mem, ctx.V0);
            return;
L_801C1904:
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0xAB0;
            ctx.RA = 0x801C1914u;
            RNO0_InitializeEntity(ctx, mem);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x80);
            ctx.V1 = 0xFFFF8002u;
            ps.WriteU16(ctx.S0 + 0x54, (ushort)ctx.V1);
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x80);
            // Bit 0 of +0x80 picks one of two halfwords at 0x80181ABC for +0x56; the same lookup
            // is repeated after the +0x00 slide.
            ctx.V0 = ctx.V0 & 0x1;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.A0 = ps.ReadU16(ctx.At + 0x1ABC);
            ctx.V0 = 0x3C;
            ps.WriteU16(ctx.S0 + 0x24, (ushort)ctx.V0);
            ctx.V0 = 0x100;
            ps.WriteU16(ctx.S0 + 0x1C, (ushort)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
            ctx.V0 = 0x80;
            // Copying +0x80 into +0x7E makes the waiting case see no change until +0x80 is written
            // elsewhere.
            ps.WriteU16(ctx.S0 + 0x7E, (ushort)ctx.V1);
            ps.WriteU8(ctx.S0 + 0x6C, (byte)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x56, (ushort)ctx.A0);
            ctx.A0 = ctx.S1 << 1;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.A0;
            // +0x02 = table halfword at 0x80181A94 + S1 × 2 minus the halfword at 0x8007308E;
            // +0x06 is formed the same way from 0x80181A98 and 0x80073092.
            ctx.V0 = ps.ReadU16(ctx.At + 0x1A94);
            ctx.V1 = 0x80070000u;
            ctx.V1 = ps.ReadU16(ctx.V1 + 0x308E);
            ctx.V0 = ctx.V0 - ctx.V1;
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.A0;
            ctx.V0 = ps.ReadU16(ctx.At + 0x1A98);
            ctx.V1 = 0x80070000u;
            ctx.V1 = ps.ReadU16(ctx.V1 + 0x3092);
            ctx.V0 = ctx.V0 - ctx.V1;
            ps.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
            goto L_801824EC;
L_801C19A4:
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x7E);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x80);
            if (ctx.V1 != ctx.V0) goto L_801C19B8;
            ctx.V0 = 0xB;
            goto L_801824EC;
L_801C19B8:
            ctx.V0 = 0xB;
            ps.WriteU8(ctx.S0 + 0x19, (byte)ctx.V0);
            ctx.V0 = 0x40;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x80);
            ctx.V0 = ctx.V0 + 1;
            ps.WriteU16(ctx.S0 + 0x7E, (ushort)ctx.V1);
            goto L_80182174;
// Shrink case: each call lowers +0x1C by 2, copies it into +0x1A, and lowers the byte at +0x6C by
// 1. Starting from setup's 0x100 and 0x80, 64 calls leave them at 0x80 and 0x40.
L_801C19D8:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x1C);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x7C);
            ctx.V1 = ps.ReadU8(ctx.S0 + 0x6C);
            ctx.V0 = ctx.V0 - 2;
            ctx.A0 = ctx.A0 - 1;
            // Adding 255 to a byte that is stored as 8 bits is a decrement modulo 256.
            ctx.V1 = ctx.V1 + 255;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.A0);
            ctx.A0 = ctx.A0 & 0xFFFF;
            ps.WriteU16(ctx.S0 + 0x1C, (ushort)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
            ps.WriteU8(ctx.S0 + 0x6C, (byte)ctx.V1);
            // The countdown is tested after masking to 16 bits, so it ends when the halfword wraps
            // to exactly zero.
            if (ctx.A0 != 0) goto L_801824EC;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V1 = 0x40;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V1);
            // At the end of the shrink, +0x24 is cleared and the countdown is reloaded for the
            // next step.
            ps.WriteU16(ctx.S0 + 0x24, (ushort)0);
            goto L_80182170;
// Slide case: adds 0x2000 to the 32-bit word at +0x00 per call, 0x80000 in total over 64 calls.
L_801C1A1C:
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x7C);
            ctx.V0 = ps.ReadU32(ctx.S0);
            ctx.V1 = ctx.V1 - 1;
            ctx.V0 = ctx.V0 + 0x2000;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V1);
            ctx.V1 = ctx.V1 & 0xFFFF;
            ps.WriteU32(ctx.S0, ctx.V0);
            if (ctx.V1 != 0) goto L_801824EC;

            ctx.A0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V0 = 0x40;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x80);
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x6);
            // This path writes the incremented step itself, so it jumps past L_80182174 to avoid
            // writing it twice.
            ctx.A0 = ctx.A0 + 1;
            ctx.V0 = ctx.V0 & 1;
            ctx.V0 = ctx.V0 << 1;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.A1 = ps.ReadU16(ctx.At + 0x1ABC);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            // After the slide, +0x06 is raised by 8 and +0x02 lowered by 8.
            ctx.V1 = ctx.V1 + 8;
            ps.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V1);
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.A0);
            ctx.V0 = ctx.V0 - 8;
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x56, (ushort)ctx.A1);
            goto L_80182188;
L_801C1A88:
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x7C);
            ctx.V0 = ps.ReadU32(ctx.S0 + 0x4);
            ctx.V1 = ctx.V1 - 1;
            ctx.V0 = ctx.V0 - 0x2000;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V1);
            ctx.V1 = ctx.V1 & 0xFFFF;
            ps.WriteU32(ctx.S0 + 0x4, ctx.V0);
            if (ctx.V1 != 0) goto L_801824EC;
            ctx.V0 = 0x40;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V1 = 0x3C;
            ps.WriteU16(ctx.S0 + 0x24, (ushort)ctx.V1);
// Shared tail: step + 1 is stored, then the routine whose address is held at 0x8003C7DC runs with
// A0 = 0x608.
L_80182170:
            ctx.V0 = ctx.V0 + 1;
L_80182174:
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
L_80182188:
            ctx.V0 = 0x80040000u;
            ctx.V0 = ps.ReadU32(ctx.V0 - 0x3824);
            ctx.A0 = 0x608;
            ctx.RA = 0x801C1AD8u;
            Dispatcher.Call(ctx, mem, ctx.V0);
            goto L_801824EC;
L_801C1AE0:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x1C);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x7C);
            ctx.V1 = ps.ReadU8(ctx.S0 + 0x6C);
            ctx.V0 = ctx.V0 + 2;
            ctx.A0 = ctx.A0 - 1;
            ctx.V1 = ctx.V1 + 1;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.A0);
            ctx.A0 = ctx.A0 & 0xFFFF;
            ps.WriteU16(ctx.S0 + 0x1C, (ushort)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x1A, (ushort)ctx.V0);
            ps.WriteU8(ctx.S0 + 0x6C, (byte)ctx.V1);
            if (ctx.A0 != 0) goto L_801824EC;
            ctx.V0 = 0x1;
            ps.WriteU8(ctx.S0 + 0x19, (byte)0);
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
L_801824EC:
            ctx.RA = ps.ReadU32(ctx.SP + 24);
            ctx.S1 = ps.ReadU32(ctx.SP + 20);
            ctx.S0 = ps.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 32;
        }


        /* [ RNO0_UpdateStatueTiles ] */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_UpdateStatueTiles(CpuContext ctx, IMemory mem)
        {
            // Writes the halfword A1 into a 2-wide, 6-high block of a halfword array whose base
            // pointer is stored at 0x80073084. A0 is the index of the block's top-left entry, and
            // rows are 16 entries apart.
            PSMemory ps = (PSMemory)mem;
            ctx.A2 = ctx.A0;
            ctx.A3 = 0;

L_80182344:
            ZalriVel.Runtime.Interrupts.Poll(ctx, mem);
            ctx.V0 = ctx.A2 << 1;
            ctx.A2 = ctx.A2 + 1;
            ctx.A0 = ctx.A2 << 1;
            ctx.V1 = 0x80070000u;
            // The base pointer is read again for each write rather than cached.
            ctx.V1 = ps.ReadU32(ctx.V1 + 0x3084);
            // +1 then +0xF moves the index to the start of the next row. Example: A0 = 0xA2 writes
            // entries 0xA2, 0xA3, 0xB2, 0xB3 … 0xF2, 0xF3.
            ctx.A2 = ctx.A2 + 0xF;
            ctx.V0 = ctx.V0 + ctx.V1;
            ps.WriteU16(ctx.V0 + 0x0, (ushort)ctx.A1);
            ctx.V0 = 0x80070000u;
            ctx.V0 = ps.ReadU32(ctx.V0 + 0x3084);
            ctx.A3 = ctx.A3 + 1;
            ctx.A0 = ctx.A0 + ctx.V0;
            // A3 counts rows 1..6; the sixth row's second write is done after the loop exits.
            ctx.V0 = (uint)((ctx.A3 < 6) ? 1 : 0);
            if (ctx.V0 == 0) goto L_801823D8;
            ps.WriteU16(ctx.A0 + 0x0, (ushort)ctx.A1);
            goto L_80182344;
L_801823D8:
            ps.WriteU16(ctx.A0 + 0x0, (ushort)ctx.A1);
        }


        /* [ RNO0_EntityStatue ] */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_EntityStatue(CpuContext ctx, IMemory mem)
        {
            // Steps: 0 sets up, 1 watches a shared halfword flag, 2 moves for a fixed number of
            // calls and returns to 1; other steps only sync the child.
            PSMemory ps = (PSMemory)mem;
            ctx.SP = ctx.SP - 0x28;
            ps.WriteU32(ctx.SP + 16, ctx.S0);
            ctx.S0 = ctx.A0;
            ps.WriteU32(ctx.SP + 24, ctx.S2);
            // S2 is a child record 0x178 bytes in, and S3 is another record 0x814 bytes in whose
            // +0x7E this routine writes.
            ctx.S2 = ctx.S0 + 0x178;
            ps.WriteU32(ctx.SP + 28, ctx.S3);
            ctx.V0 = 0x1;

            ps.WriteU32(ctx.SP + 32, ctx.RA);
            ps.WriteU32(ctx.SP + 20, ctx.S1);
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.S1 = ps.ReadU16(ctx.S0 + 0x30);
            ctx.S3 = ctx.S0 + 0x814;
            // Step 1 is checked first; steps 2 and 0 follow, and anything else goes to the exit.
            if (ctx.V1 == ctx.V0) goto L_80182600;
            ctx.V0 = (uint)((ctx.V1 < 2) ? 1 : 0);
            if (ctx.V0 != 0) goto L_8018260C;
            ctx.V0 = 0x2;
            ctx.A0 = ctx.S0;
            if (ctx.V1 == ctx.V0) goto L_80182638;
            goto L_80182688;
L_8018260C:
            if (ctx.V1 != 0) goto L_80182688;

            // Setup: the flag at 0x801D4B48 + S1 × 2 decides both the horizontal offset and what
            // is written into the array.
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0xAB0;
            ctx.RA = 0x801C1BF4u;
            RNO0_InitializeEntity(ctx, mem);
            ctx.V0 = 0xFFFF8002u;
            ps.WriteU16(ctx.S0 + 0x54, (ushort)ctx.V0);
            ctx.V0 = ctx.S1 + 0xA;
            ps.WriteU16(ctx.S0 + 0x56, (ushort)ctx.V0);
            ctx.V0 = 0x10;
            ps.WriteU8(ctx.S0 + 0x46, (byte)ctx.V0);
            ctx.V0 = 0x20;
            ps.WriteU8(ctx.S0 + 0x47, (byte)ctx.V0);
            ctx.V0 = 0x40;
            ctx.V1 = ctx.S1 << 1;
            ps.WriteU16(ctx.S0 + 0x24, (ushort)ctx.V0);
            ctx.At = 0x801D0000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V0 = ps.ReadU16(ctx.At + 0x4B48);
            // With the flag clear, +0x02 gets the offset from 0x80181A9C and the block is filled
            // with 0x597. With it set, the offset comes from 0x80181AA0 and the block is filled
            // with 0.
            if (ctx.V0 != 0) goto L_801824C0;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V1 = ps.ReadU16(ctx.At + 0x1A9C);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x30);
            ctx.V0 = ctx.V0 + ctx.V1;
            // +0x30 (the same value as S1) picks the block start: 0xA2 when zero, 0xAC otherwise.
            if (ctx.A0 != 0) goto L_801824DC;
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ctx.A0 = 0xA2;
            ctx.A1 = 0x597;
            goto L_80182514;
L_801824DC:
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ctx.A0 = 0xAC;
            ctx.A1 = 0x597;
            goto L_80182514;
L_801824C0:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V1;
            ctx.V1 = ps.ReadU16(ctx.At + 0x1AA0);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x30);
            ctx.V0 = ctx.V0 + ctx.V1;
            if (ctx.A0 != 0) goto L_80182500;
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ctx.A0 = 0xA2;
            goto L_80182508;
L_80182500:
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ctx.A0 = 0xAC;
L_80182508:
            ctx.A1 = 0;
L_80182514:
            ctx.RA = 0x801C1CA8u;
            RNO0_UpdateStatueTiles(ctx, mem);
            ctx.A0 = 0x20;
            ctx.V0 = ctx.S1 << 1;
            ctx.At = 0x801D0000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V1 = ps.ReadU16(ctx.At + 0x4B48);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x6);
            ctx.A1 = ctx.S2;
            ctx.V0 = ctx.V0 + 0x3A;
            // +0x7E remembers the flag value seen at setup so step 1 can detect a change.
            ps.WriteU16(ctx.S0 + 0x7E, (ushort)ctx.V1);
            ps.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V0);
            ctx.RA = 0x801C1CD4u;
            // The child at S2 is created from this record, then given its own fields and a +0x06
            // raised by 8 on top of whatever creation left there.
            RNO0_CreateEntityFromCurrentEntity(ctx, mem);
            ctx.V0 = 0xFFFF8002u;
            ps.WriteU16(ctx.S2 + 0x54, (ushort)ctx.V0);

            ctx.V0 = ctx.S1 + 0xA;
            ps.WriteU16(ctx.S2 + 0x56, (ushort)ctx.V0);

            ctx.V0 = 0x3F;

            ps.WriteU16(ctx.S2 + 0x24, (ushort)ctx.V0);

            ctx.V0 = 8;

            ps.WriteU8(ctx.S2 + 0x19, (byte)ctx.V0);
            ctx.V0 = ps.ReadU16(ctx.S2 + 0x6);
            ctx.V1 = 0x10;

            ps.WriteU8(ctx.S2 + 0x18, (byte)ctx.V1);

            ctx.V0 = ctx.V0 + 0x8;
            ps.WriteU16(ctx.S2 + 0x6, (ushort)ctx.V0);
            goto L_80182688;
L_80182600:
            ctx.V1 = 0x801D0000u;
            ctx.V1 = ctx.V1 + 0x4B48;
            ctx.V0 = ctx.S1 << 1;
            ctx.A0 = ctx.V0 + ctx.V1;
            ctx.V1 = ps.ReadU16(ctx.A0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            if (ctx.V1 == ctx.V0) goto L_80182688;
            ctx.V0 = ps.ReadU16(ctx.A0);
            ps.WriteU16(ctx.S0 + 0x7E, (ushort)ctx.V0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            // On a change, the record at +0x814 gets 1 in its +0x7E (0x814 + 0x7E = 0x892) when
            // the flag became nonzero, or 2 when it became zero.
            ctx.V0 = (uint)((ctx.V0 != 0) ? 1 : 2);
            ps.WriteU16(ctx.S0 + 0x892, (ushort)ctx.V0);
            ctx.A0 = 0x609;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V1 = 0x2;
            // +0x3C is set to 2 for the move and reset to 0 when it ends.
            ps.WriteU16(ctx.S0 + 0x3C, (ushort)ctx.V1);
            ctx.V0 = ctx.V0 + 1;
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            ctx.RA = 0x801C1D70u;
            // RNO0_PlaySfxPositional runs with A0 = 0x609 while the step advances to 2.
            RNO0_PlaySfxPositional(ctx, mem);
            goto L_80182688;
L_80182638:
            ctx.A1 = 0x10;
            ctx.A2 = 0x20;
            ctx.A3 = 0x13;
            ctx.RA = 0x801C1D88u;
            RNO0_GetPlayerCollisionWith(ctx, mem);
            // Sub-step +0x2E is 0 only on the first call of a move; it arms a 0x60-call countdown
            // in +0x7C.
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2E);
            if (ctx.V0 != 0) goto L_80182700;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            // When the flag is now set, the block is cleared to 0 at the start of the move.
            if (ctx.V0 == 0) goto L_801826E8;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x30);
            ctx.A0 = 0xA2;
            if (ctx.V0 == 0) goto L_801826D8;
            ctx.A0 = 0xAC;
L_801826D8:
            ctx.A1 = 0;
            ctx.RA = 0x801C1DC4u;
            RNO0_UpdateStatueTiles(ctx, mem);
L_801826E8:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2E);
            ctx.V1 = 0x60;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V1);
            ctx.V0 = ctx.V0 + 1;
            ps.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.V0);
L_80182700:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            if (ctx.V0 == 0) goto L_80182728;
            ctx.V0 = ctx.S1 << 2;
            ctx.V1 = ps.ReadU32(ctx.S0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = ps.ReadU32(ctx.At + 0x1AB4);
            ctx.V1 = ctx.V1 + ctx.V0;
            goto L_80182740;
L_80182728:
            ctx.V0 = ctx.S1 << 2;
            ctx.V1 = ps.ReadU32(ctx.S0);
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            ctx.V0 = ps.ReadU32(ctx.At + 0x1AB4);
            ctx.V1 = ctx.V1 - ctx.V0;
L_80182740:
            ps.WriteU32(ctx.S0, ctx.V1);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7C);
            ctx.V0 = ctx.V0 - 1;
            ps.WriteU16(ctx.S0 + 0x7C, (ushort)ctx.V0);
            ctx.V0 = ctx.V0 & 0xFFFF;
            // After 0x60 calls, a cleared flag refills the block with 0x597 at the end of the
            // move.
            if (ctx.V0 != 0) goto L_80182688;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            if (ctx.V0 != 0) goto L_80182790;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x30);
            ctx.A0 = 0xA2;
            if (ctx.V0 == 0) goto L_80182780;
            ctx.A0 = 0xAC;
L_80182780:
            ctx.A1 = 0x597;
            ctx.RA = 0x801C1E64u;
            RNO0_UpdateStatueTiles(ctx, mem);
L_80182790:
            ps.WriteU16(ctx.S3 + 0x7E, (ushort)0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ps.WriteU16(ctx.S0 + 0x3C, (ushort)0);
            ps.WriteU16(ctx.S0 + 0x2E, (ushort)0);
            ctx.V0 = ctx.V0 - 1;
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
L_80182688:
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            ps.WriteU16(ctx.S2 + 0x2, (ushort)ctx.V0);
            ctx.RA = ps.ReadU32(ctx.SP + 32);
            ctx.S3 = ps.ReadU32(ctx.SP + 28);
            ctx.S2 = ps.ReadU32(ctx.SP + 24);
            ctx.S1 = ps.ReadU32(ctx.SP + 20);
            ctx.S0 = ps.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 40;
        }


        /* [ RNO0_EntityStatueGear ] */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RNO0_EntityStatueGear(CpuContext ctx, IMemory mem)
        {
            // Steps: 0 sets up and claims a slot in an array of 52-byte entries, 1 reads +0x7E, 2
            // and 3 run a routine with one of two data addresses until +0x7E is cleared.
            PSMemory ps = (PSMemory)mem;
            ctx.SP = ctx.SP - 0x20;
            ps.WriteU32(ctx.SP + 16, ctx.S0);
            ctx.S0 = ctx.A0;
            ctx.V0 = 0x1;
            ps.WriteU32(ctx.SP + 24, ctx.RA);
            ps.WriteU32(ctx.SP + 20, ctx.S1);

            ctx.V1 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.S1 = ps.ReadU16(ctx.S0 + 0x30);
            // Step 1 is tested first, then 0, 2 and 3; other steps exit.
            if (ctx.V1 == ctx.V0) goto L_80182874;
            ctx.V0 = (uint)((ctx.V1 < 2) ? 1 : 0);
            if (ctx.V0 != 0) goto L_80182758;
            ctx.V0 = 0x2;
            if (ctx.V1 != ctx.V0) goto L_80182720;
            ctx.V0 = 0x3;
            goto L_801828F0;
L_80182720:
            ctx.V0 = 0x3;
            if (ctx.V1 != ctx.V0) goto L_808283B8;
            goto L_80182784;
L_80182758:
            if (ctx.V1 != 0) goto L_808283B8;

            // +0x2E guards the setup so it runs once; a retry after a failed slot request skips
            // straight to the request.
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2E);
            ctx.A0 = 0x1;
            if (ctx.V0 != 0) goto L_801827C0;
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0xAB0;
            ctx.RA = 0x801C1F24u;
            RNO0_InitializeEntity(ctx, mem);
            ctx.V0 = 0xFFFF8002u;
            ps.WriteU16(ctx.S0 + 0x54, (ushort)ctx.V0);
            ctx.V0 = 0x11;
            ps.WriteU16(ctx.S0 + 0x56, (ushort)ctx.V0);
            ctx.V0 = 0x80;
            ps.WriteU16(ctx.S0 + 0x24, (ushort)ctx.V0);
            ctx.V0 = ctx.S1 << 1;
            ctx.At = 0x80180000u;
            ctx.At = ctx.At + ctx.V0;
            // +0x02 is offset by the halfword at 0x80181AA4 + S1 × 2, +0x06 by 0x2C.
            ctx.A1 = ps.ReadU16(ctx.At + 0x1AA4);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x2E);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x6);
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)0);
            ctx.A0 = ctx.A0 + 1;
            ctx.V0 = ctx.V0 + ctx.A1;
            ctx.V1 = ctx.V1 + 0x2C;
            ps.WriteU16(ctx.S0 + 0x2, (ushort)ctx.V0);
            ps.WriteU16(ctx.S0 + 0x6, (ushort)ctx.V1);
            ps.WriteU16(ctx.S0 + 0x2E, (ushort)ctx.A0);
            ctx.A0 = 0x1;
L_801827C0:
            ctx.V0 = 0x80040000u;
            // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 1 and A1 = 1; its
            // 16-bit result is a slot index.
            ctx.V0 = ps.ReadU32(ctx.V0 - 0x3848);
            ctx.A1 = 0x1;
            ctx.RA = 0x801C1F8Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, ctx.V0);
            // The result is sign-extended from 16 bits; -1 means no slot, so the step stays 0 and
            // the request repeats next call.
            ctx.V0 = ctx.V0 << 0x10;
            ctx.A0 = (UInt32)((int)ctx.V0 >> 0x10);
            ctx.V0 = 0xFFFFFFFFu;
            ctx.V1 = 0x800000u;
            if (ctx.A0 == ctx.V0) goto L_808283B8;
            ctx.V0 = ps.ReadU32(ctx.S0 + 0x34);

            // The slot index is kept at +0x64, and bit 0x800000 is set in +0x34.
            ps.WriteU32(ctx.S0 + 0x64, ctx.A0);

            ctx.V0 = ctx.V0 | ctx.V1;
            // ((i × 2 + i) × 4 + i) × 4 = 52 × i, so slot 3 lands at 0x80086FEC + 156.
            ctx.V1 = ctx.A0 << 1;
            ctx.V1 = ctx.V1 + ctx.A0;
            ctx.V1 = ctx.V1 << 2;
            ctx.V1 = ctx.V1 + ctx.A0;
            ctx.V1 = ctx.V1 << 2;
            ps.WriteU32(ctx.S0 + 0x34, ctx.V0);

            ctx.V0 = 0x80080000u;

            ctx.V0 = ctx.V0 + 0x6FEC;
            ctx.V1 = ctx.V1 + ctx.V0;
            // The slot's bytes +4..+6 are cleared, and it gets this record's +0x02 - 6 and +0x06 -
            // 0x10 as two halfwords.
            ps.WriteU8(ctx.V1 + 0x6, (byte)0);
            ps.WriteU8(ctx.V1 + 0x5, (byte)0);
            ps.WriteU8(ctx.V1 + 0x4, (byte)0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2);
            ctx.V0 = ctx.V0 - 0x6;
            ps.WriteU16(ctx.V1 + 0x8, (ushort)ctx.V0);
            ctx.A0 = ps.ReadU16(ctx.S0 + 0x6);
            ctx.V0 = 0xC;

            ps.WriteU8(ctx.V1 + 0xC, (byte)ctx.V0);

            ctx.V0 = 0x20;
            ps.WriteU8(ctx.V1 + 0xD, (byte)ctx.V0);

            ctx.V0 = 0x7F;

            ps.WriteU16(ctx.V1 + 0x26, (ushort)ctx.V0);
            ps.WriteU16(ctx.V1 + 0x32, (ushort)0);
            ctx.A0 = ctx.A0 - 0x10;
            ps.WriteU16(ctx.V1 + 0xA, (ushort)ctx.A0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x2C);
            ctx.V0 = ctx.V0 + 1;
            goto L_80182870;
L_80182874:
            ctx.V0 = (uint)((ctx.V1 < 2) ? 1 : 0);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            // +0x7E == 1 selects step 2 and +0x50 = +0x56 - 0x11; with +0x56 still 0x11 from setup
            // this is 0.
            if (ctx.V0 != ctx.V1) goto L_808280C8;

            ctx.V1 = 0x2;
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x56);

            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V1);

            ctx.V0 = ctx.V0 - 0x11;
            ps.WriteU16(ctx.S0 + 0x50, (ushort)ctx.V0);
L_808280C8:
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x7E);
            ctx.V0 = 0x2;
            // +0x7E == 2 selects step 3 and +0x50 = 0x14 - +0x56, which is 3 for +0x56 = 0x11.
            // +0x52 is cleared on every step-1 call.
            if (ctx.V1 != ctx.V0) goto L_80182920;
            ctx.V0 = 0x3;
            ctx.V1 = ps.ReadU16(ctx.S0 + 0x56);
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            ctx.V0 = 0x14;
            ctx.V0 = ctx.V0 - ctx.V1;
            ps.WriteU16(ctx.S0 + 0x50, (ushort)ctx.V0);
            goto L_80182924;
L_80182920:
            ctx.V0 = 0x3;
L_80182924:
            ps.WriteU16(ctx.S0 + 0x52, (ushort)0);
            goto L_808283B8;
L_801828F0:
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0x1AD8;
            goto L_80182788;
L_80182784:
            ctx.A0 = 0x80180000u;
            ctx.A0 = ctx.A0 + 0x1AE4;
L_80182788:
            ctx.A1 = ctx.S0;
            ctx.RA = 0x801C208Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(ctx, mem, 0x801BA86Cu);
            ctx.V0 = ps.ReadU16(ctx.S0 + 0x7E);
            // The step stays put while +0x7E is nonzero; once it reads 0 the step returns to 1.
            if (ctx.V0 != 0) goto L_808283B0;
            ctx.V0 = 0x1;
L_80182870:
            ps.WriteU16(ctx.S0 + 0x2C, (ushort)ctx.V0);
            goto L_808283B8;
L_808283B0:
            ctx.V0 = 0x1;
L_808283B8:
            ctx.RA = ps.ReadU32(ctx.SP + 24);
            ctx.S1 = ps.ReadU32(ctx.SP + 20);
            ctx.S0 = ps.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 32;
        }


    }
}
