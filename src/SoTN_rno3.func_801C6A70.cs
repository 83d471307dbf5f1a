/*
 * Runs one update for the entity whose pointer arrives in A0. It probes a run of indices through
 * func_801C6940, prints the outcome with FntPrint, and, depending on flag bits at 0x80072F2C and
 * the signed halfword at FP+0xE, allocates entities through RNO3_AllocEntity and sets each up
 * through the routine at 0x801B659C. Each call's probe result, two sums, row index and two probe
 * outputs are saved at entity offsets 0x7C to 0x8E and read back on the next call, so the spawn
 * decisions compare this call with the previous one. When the found row's halfword 5 exceeds
 * 0x1000 in magnitude, it also shifts the 32-bit word at 0x800733D8 and adds the change in that
 * word's upper halfword to 0x8009748A. A zero at entity+0x2C routes the call to
 * RNO3_InitializeEntity instead, and state is still saved afterwards.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_rno3
{

/// <summary>
/// Uses the MIPS register convention held in CpuContext: A0 carries the entity pointer, and S0 to
/// S7, FP and RA are saved in a 0xA0-byte stack frame and restored before returning.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C6A70(CpuContext c, IMemory m)
{
    PSMemory mem = (PSMemory)m;
    // sp+0x18 gets the halfword at 0x800733DA (FP+2 once FP is set) plus the halfword at
    // 0x8007308E; it is later compared with entity+0x80, which holds the same sum from the
    // previous call.
    c.V0 = (uint)0x80070000;
    c.V0 = mem.ReadU16(c.V0 + (uint)0x33DA);
    c.V1 = (uint)0x80070000;
    c.V1 = mem.ReadU16(c.V1 + (uint)0x308E);
    // Opens the frame. Callee-saved registers go to sp+0x78 through 0x9C, so the caller sees them
    // unchanged after the restore at the end.
    c.SP = c.SP - (uint)0xA0;
    mem.WriteU32(c.SP + (uint)0x90, c.S6);
    // S6 holds the flag word for most of the call. Only the tile-spawn paths A and B overwrite it,
    // and both leave through L_UpdateState without testing flags again.
    c.S6 = (uint)0x80070000;
    c.S6 = mem.ReadU32(c.S6 + (uint)0x2F2C);
    mem.WriteU32(c.SP + (uint)0x84, c.S3);
    mem.WriteU32(c.SP + (uint)0x98, (uint)c.FP);
    // FP points at 0x800733D8 for the whole call. Offsets 0x2, 0x6, 0x8, 0xC, 0xE and 0x24 of that
    // block are read, and the word at offset 0 is written by the scroll step.
    c.FP = (uint)0x80070000;
    c.FP = c.FP + (uint)0x33D8;
    mem.WriteU32(c.SP + (uint)0x9C, c.RA);
    mem.WriteU32(c.SP + (uint)0x94, c.S7);
    mem.WriteU32(c.SP + (uint)0x8C, c.S5);
    mem.WriteU32(c.SP + (uint)0x88, c.S4);
    mem.WriteU32(c.SP + (uint)0x80, c.S2);
    mem.WriteU32(c.SP + (uint)0x7C, c.S1);
    mem.WriteU32(c.SP + (uint)0x78, c.S0);
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.SP + (uint)0x18, (ushort)c.V0);
    // S7, a threshold later compared with the probe result, and the signed offset at sp+0x38 are
    // picked from flag bits. With none of 0x27 set they are 40 and -15. With bit 0x20 the offset
    // is 25 - S7, i.e. 15 with bit 0x4 (S7 = 10) or 5 without it (S7 = 20). Otherwise bits 0x3
    // give 12 and -7, and bit 0x4 alone gives 20 and 5.
    c.V0 = c.S6 & (uint)0x27;
    // S3 keeps the entity pointer across the calls to other routines.
    c.S3 = c.A0;
    if (c.V0 == 0u) {
        goto L_DefaultOffset;
    }
    c.V0 = c.S6 & (uint)0x20;
    if (c.V0 == 0u) {
        goto L_CheckFlags;
    }
    c.V0 = c.S6 & (uint)0x4;
    if (c.V0 != 0u) {
        goto L_NarrowOffset;
    }
    c.S7 = (uint)0x14;
    goto L_SetOffset;
    L_NarrowOffset:
    c.S7 = (uint)0xA;
    L_SetOffset:
    c.V0 = (uint)0x19;
    c.V0 = c.V0 - c.S7;
    mem.WriteU16(c.SP + (uint)0x38, (ushort)c.V0);
    goto L_ScanTiles;
    L_CheckFlags:
    c.V0 = c.S6 & (uint)0x3;
    c.T0 = (uint)0xFFF9;
    if (c.V0 == 0u) {
        goto L_CheckFlag4;
    }
    c.S7 = (uint)0xC;
    goto L_StoreOffset;
    L_CheckFlag4:
    c.V0 = c.S6 & (uint)0x4;
    c.T0 = (uint)0x5;
    if (c.V0 == 0u) {
        goto L_ScanTiles;
    }
    c.S7 = (uint)0x14;
    goto L_StoreOffset;
    // Reached from the probe loop on the first nonzero result. The probed index times 8 goes to
    // sp+0x30; doubled, it becomes a byte offset into the 16-byte rows of halfwords at 0x80181100
    // that are read later.
    L_TileFound:
    Interrupts.Poll(c, m);
    c.S0 = c.S0 << 3;
    mem.WriteU16(c.SP + (uint)0x30, (ushort)c.S0);
    goto L_PrintDebug;
    L_DefaultOffset:
    c.S7 = (uint)0x28;
    c.T0 = (uint)0xFFF1;
    L_StoreOffset:
    mem.WriteU16(c.SP + (uint)0x38, (ushort)c.T0);
    L_ScanTiles:
    c.S2 = (uint)0;
    c.V0 = mem.ReadU16(c.FP + (uint)0x6);
    c.V1 = (uint)0x80070000;
    c.V1 = mem.ReadU16(c.V1 + (uint)0x3092);
    c.S4 = mem.ReadU16(c.S3 + (uint)0x30);
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.V0 = c.V0 + c.V1;
    c.V0 = c.T0 + c.V0;
    c.S1 = c.S4;
    mem.WriteU16(c.SP + (uint)0x20, (ushort)c.V0);
    // Entity+0x30 packs the probe run: its high byte, sign-extended, is the number of indices to
    // try, and its low byte is the first index. For example, 0x0305 probes 5, 6 and 7. A count of
    // zero or less skips probing.
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 24);
    c.S4 = c.S4 & (uint)0xFF;
    if ((int)c.V0 <= 0) {
        goto L_PrintDebug;
    }
    c.T0 = mem.ReadU16(c.SP + (uint)0x18);
    c.S1 = c.V0;
    c.S5 = c.T0 << 16;
    // Each pass calls func_801C6940 with the index, the sp+0x18 and sp+0x20 values as signed
    // halfwords, and sp+0x10 as the place for two halfword outputs. The loop stops at the first
    // nonzero result.
    L_ScanLoop:
    Interrupts.Poll(c, m);
    c.V0 = c.S4 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.A0 = c.S0;
    c.A1 = (uint)((int)c.S5 >> 16);
    c.T0 = mem.ReadU16(c.SP + (uint)0x20);
    c.A3 = c.SP + (uint)0x10;
    c.A2 = c.T0 << 16;
    c.A2 = (uint)((int)c.A2 >> 16);
    c.RA = (uint)0x801C6BA0;
    func_801C6940(c, m);
    // Only the low 16 bits of the result are kept, so a result with only higher bits set counts as
    // zero.
    mem.WriteU16(c.SP + (uint)0x28, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.SP + (uint)0x28);
    if (c.V0 != 0u) {
        c.V0 = c.S2 + 1;
        goto L_TileFound;
    }
    c.V0 = c.S2 + 1;
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)(((int)c.V0 < (int)c.S1) ? 1 : 0);
    c.S4 = c.S4 + 1;
    if (c.V0 != 0u) {
        goto L_ScanLoop;
    }
    // Three FntPrint calls use the format strings at 0x801B02A4, 0x801B02B0 and 0x801B02C0 to
    // print the word at 0x800730C8, the probe result, and the two probe outputs.
    L_PrintDebug:
    c.A1 = (uint)0x80070000;
    c.A1 = mem.ReadU32(c.A1 + (uint)0x30C8);
    c.A0 = (uint)0x801B0000;
    c.A0 = c.A0 + (uint)0x2A4;
    c.RA = (uint)0x801C6BE4;
    SoTN_main.FntPrint(c, m);
    c.S0 = mem.ReadU16(c.SP + (uint)0x28);
    c.A0 = (uint)0x801B0000;
    c.A0 = c.A0 + (uint)0x2B0;
    c.A1 = c.S0;
    c.RA = (uint)0x801C6BF8;
    SoTN_main.FntPrint(c, m);
    c.A1 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x10);
    c.A2 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x12);
    c.A0 = (uint)0x801B0000;
    c.A0 = c.A0 + (uint)0x2C0;
    c.RA = (uint)0x801C6C10;
    SoTN_main.FntPrint(c, m);
    // S4 is the probe result with bit 15 cleared. It feeds the spawn offsets, the threshold tests
    // against S7 and the words written at 0x80097448.
    c.T0 = mem.ReadU16(c.SP + (uint)0x28);
    c.V0 = mem.ReadU16(c.S3 + (uint)0x2C);
    c.S1 = c.T0 & (uint)0x7FFF;
    c.S4 = c.S1;
    // A zero at entity+0x2C sends the call to RNO3_InitializeEntity, skipping every spawn and
    // scroll step but still saving the probe state.
    if (c.V0 == 0u) {
        goto L_InitEntity;
    }
    // The signed halfword at FP+0xE chooses the path. Zero, or flag bits 0x3 set, goes to
    // L_CheckFlag2; a positive value goes to path A below and a negative one to path B at
    // L_NegativeSpeed.
    c.V1 = (uint)(int)(short)mem.ReadU16(c.FP + (uint)0xE);
    c.V0 = c.S6 & (uint)0x3;
    if (c.V1 == 0u) {
        goto L_CheckFlag2;
    }
    if (c.V0 != 0u) {
        goto L_CheckFlag2;
    }
    if ((int)c.V1 <= 0) {
        goto L_NegativeSpeed;
    }
    // Path A runs only when this call found nothing but the previous call (entity+0x7C) found a
    // result whose low 15 bits are below 17. It works from the outputs and row saved by that
    // previous call.
    if (c.S0 != 0u) {
        goto L_UpdateState;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x7C);
    c.S1 = c.V0;
    if (c.V0 == 0u) {
        goto L_UpdateState;
    }
    c.V0 = c.S1 & (uint)0x7FFF;
    c.V0 = (uint)(((int)c.V0 < (int)0x11) ? 1 : 0);
    if (c.V0 == 0u) {
        goto L_UpdateState;
    }
    // Builds a packed value from the saved row (entity+0x88 doubled addresses halfwords 0, 3 and
    // 4). If the saved first output is below 14: S2 = ((14 - out0) << 11) + (row[0] << 8) +
    // (row[4] << 5). Else, if the second is below 14: S2 = ((out1 + 14) << 11) + (row[0] << 8) +
    // (row[3] << 5). Else: S2 = row[0] << 8. E.g. out0 = 10, row[0] = 2, row[4] = 3 gives 0x2000 +
    // 0x200 + 0x60 = 0x2260.
    c.A0 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x8C);
    c.S1 = mem.ReadU16(c.S3 + (uint)0x88);
    c.V0 = (uint)(((int)c.A0 < (int)0xE) ? 1 : 0);
    c.V1 = (uint)0xE;
    if (c.V0 == 0u) {
        goto L_CheckSecondOffsetA;
    }
    c.V1 = c.V1 - c.A0;
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.V1 = c.V1 << 11;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.A0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1108);
    c.A0 = c.A0 << 8;
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 << 5;
    c.S2 = c.V1 + c.V0;
    goto L_DecodeTileA;
    L_CheckSecondOffsetA:
    c.A0 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x8E);
    c.V0 = (uint)(((int)c.A0 < (int)0xE) ? 1 : 0);
    c.A0 = c.A0 + (uint)0xE;
    if (c.V0 == 0u) {
        goto L_UseBaseTileA;
    }
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.A0 = c.A0 << 11;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V1 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1106);
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    c.V0 = c.V0 << 5;
    c.S2 = c.A0 + c.V0;
    goto L_DecodeTileA;
    L_UseBaseTileA:
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 15);
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.S2 = c.V0 << 8;
    // S1 takes bits 8-10 of S2 unless they are 0 or 7, then bits 5-7 under the same rule, else 0.
    // For 0x2260, bits 8-10 give 2; for 0x2060 they give 0 and bits 5-7 give 3.
    L_DecodeTileA:
    c.V0 = c.S2 >> 8;
    c.V0 = c.V0 & (uint)0x7;
    c.V1 = c.V0;
    c.S1 = c.V0;
    if (c.V1 == 0u) {
        goto L_DecodeLowBitsA;
    }
    c.V0 = (uint)0x7;
    if (c.V1 == c.V0) {
        goto L_DecodeLowBitsA;
    }
    c.V0 = c.S1 << 16;
    goto L_CheckTileA;
    L_DecodeLowBitsA:
    c.V0 = c.S2 >> 5;
    c.V0 = c.V0 & (uint)0x7;
    c.V1 = c.V0;
    c.S1 = c.V0;
    if (c.V1 == 0u) {
        goto L_ClearTileA;
    }
    c.V0 = (uint)0x7;
    if (c.V1 == c.V0) {
        goto L_ClearTileA;
    }
    c.V0 = c.S1 << 16;
    goto L_CheckTileA;
    L_ClearTileA:
    c.S1 = (uint)0;
    c.V0 = c.S1 << 16;
    L_CheckTileA:
    c.S6 = c.S1 << 4;
    if (c.V0 == 0u) {
        goto L_SpawnSingleA;
    }
    // Entities are allocated from the range 0x8007D858 to +0x1780. Each is set up by the routine
    // at 0x801B659C with A0 = 0x4B, A1 = FP and A2 = the new entity. A failed allocation ends
    // spawning, and entities already made are kept.
    c.S2 = (uint)0;
    c.S5 = (uint)0x80080000;
    c.S5 = c.S5 - (uint)0x27A8;
    c.S7 = (uint)0x80180000;
    c.S7 = c.S7 + (uint)0x110A;
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.S1 = c.T0 + c.S4;
    L_SpawnLoopA:
    Interrupts.Poll(c, m);
    c.A0 = c.S5;
    c.A1 = c.S5 + (uint)0x1780;
    c.RA = (uint)0x801C6DA0;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x4B;
    if (c.S0 == 0u) {
        goto L_UpdateState;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C6DB8;
    Dispatcher.Call(c, m, 0x801B659C);
    // Each entity's +6 is raised by offset + S4. Its +0x30 is the saved row's halfword 5 + S1 * 16
    // + the loop counter, so the eight get consecutive values. +0x24 copies FP+0x24.
    c.V0 = mem.ReadU16(c.S3 + (uint)0x88);
    c.V1 = mem.ReadU16(c.S0 + (uint)0x6);
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 + c.S7;
    c.V0 = mem.ReadU16(c.V0);
    c.V1 = c.V1 + c.S1;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V1);
    c.V0 = c.V0 + c.S6;
    c.V0 = c.S2 + c.V0;
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    c.V0 = c.S2 + 1;
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = mem.ReadU16(c.FP + (uint)0x24);
    c.V0 = (uint)(((int)c.V0 < (int)0x8) ? 1 : 0);
    mem.WriteU16(c.S0 + (uint)0x24, (ushort)c.V1);
    if (c.V0 != 0u) {
        goto L_SpawnLoopA;
    }
    goto L_UpdateState;
    // Spawns one entity, set up with A0 = 0x49. Its +2 and +6 take the saved sums and subtract the
    // current halfwords at 0x8007308E and 0x80073092; +6 also adds the low 15 bits of the previous
    // result.
    L_SpawnSingleA:
    c.A0 = (uint)0x80080000;
    c.A0 = c.A0 - (uint)0x27A8;
    c.A1 = c.A0 + (uint)0x1780;
    c.RA = (uint)0x801C6E18;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x49;
    if (c.S0 == 0u) {
        goto L_UpdateState;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C6E30;
    Dispatcher.Call(c, m, 0x801B659C);
    c.V0 = mem.ReadU16(c.S3 + (uint)0x80);
    c.V1 = (uint)0x80070000;
    c.V1 = mem.ReadU16(c.V1 + (uint)0x308E);
    c.V0 = c.V0 - c.V1;
    mem.WriteU16(c.S0 + (uint)0x2, (ushort)c.V0);
    c.V1 = mem.ReadU16(c.S3 + (uint)0x7C);
    c.V0 = mem.ReadU16(c.S3 + (uint)0x82);
    c.A0 = (uint)0x80070000;
    c.A0 = mem.ReadU16(c.A0 + (uint)0x3092);
    c.V1 = c.V1 & (uint)0x7FFF;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 - c.A0;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + (uint)0x24);
    mem.WriteU16(c.S0 + (uint)0x24, (ushort)c.V0);
    // (int)0xFFFC0000 is -0x40000. When the word at FP+0xC is above that, +0x30 gets S2 + 1;
    // otherwise it gets S2 (the packed value, truncated to 16 bits).
    c.V1 = mem.ReadU32(c.FP + (uint)0xC);
    c.V0 = (uint)0xFFFC0000;
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 == 0u) {
        goto L_StoreIndexA;
    }
    c.V0 = c.S2 + 1;
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    goto L_UpdateState;
    L_StoreIndexA:
    c.V0 = c.S2 + 1;
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.S2);
    goto L_UpdateState;
    // Path B is the reverse case: this call found a result with low 15 bits below 9, and the
    // previous call found none. It applies path A's packing to this call's outputs at sp+0x10/0x12
    // and the row at sp+0x30.
    L_NegativeSpeed:
    c.V0 = (uint)(((int)c.S1 < (int)0x9) ? 1 : 0);
    if (c.S0 == 0u) {
        goto L_UpdateState;
    }
    if (c.V0 == 0u) {
        goto L_UpdateState;
    }
    c.V0 = mem.ReadU16(c.S3 + (uint)0x7C);
    if (c.V0 != 0u) {
        goto L_UpdateState;
    }
    c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x10);
    c.V0 = (uint)(((int)c.A0 < (int)0xE) ? 1 : 0);
    c.V1 = (uint)0xE;
    if (c.V0 == 0u) {
        goto L_CheckSecondOffsetB;
    }
    c.V1 = c.V1 - c.A0;
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.V1 = c.V1 << 11;
    c.V0 = c.V0 << 1;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.A0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1108);
    c.A0 = c.A0 << 8;
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 << 5;
    c.S2 = c.V1 + c.V0;
    goto L_DecodeTileB;
    L_CheckSecondOffsetB:
    c.A0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x12);
    c.V0 = (uint)(((int)c.A0 < (int)0xE) ? 1 : 0);
    c.A0 = c.A0 + (uint)0xE;
    if (c.V0 == 0u) {
        goto L_UseBaseTileB;
    }
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.A0 = c.A0 << 11;
    c.V0 = c.V0 << 1;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V1 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1106);
    c.V1 = c.V1 << 8;
    c.A0 = c.A0 + c.V1;
    c.V0 = c.V0 << 5;
    c.S2 = c.A0 + c.V0;
    goto L_DecodeTileB;
    L_UseBaseTileB:
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.V0 = c.V0 << 1;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V0 = (uint)(int)(short)mem.ReadU16(c.At + (uint)0x1100);
    c.S2 = c.V0 << 8;
    L_DecodeTileB:
    c.V0 = c.S2 >> 8;
    c.V0 = c.V0 & (uint)0x7;
    c.V1 = c.V0;
    c.S1 = c.V0;
    if (c.V1 == 0u) {
        goto L_DecodeLowBitsB;
    }
    c.V0 = (uint)0x7;
    if (c.V1 == c.V0) {
        goto L_DecodeLowBitsB;
    }
    c.V0 = c.S1 << 16;
    goto L_CheckTileB;
    L_DecodeLowBitsB:
    c.V0 = c.S2 >> 5;
    c.V0 = c.V0 & (uint)0x7;
    c.V1 = c.V0;
    c.S1 = c.V0;
    if (c.V1 == 0u) {
        goto L_ClearTileB;
    }
    c.V0 = (uint)0x7;
    if (c.V1 == c.V0) {
        goto L_ClearTileB;
    }
    c.V0 = c.S1 << 16;
    goto L_CheckTileB;
    L_ClearTileB:
    c.S1 = (uint)0;
    c.V0 = c.S1 << 16;
    L_CheckTileB:
    if (c.V0 == 0u) {
        goto L_SpawnSingleB;
    }
    // Same eight-entity loop as path A, but S6 points at halfword 5 of this call's row, and +6 is
    // raised by offset + S4 after setup.
    c.S2 = (uint)0;
    c.S5 = (uint)0x80080000;
    c.S5 = c.S5 - (uint)0x27A8;
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.V1 = (uint)0x80180000;
    c.V1 = c.V1 + (uint)0x110A;
    c.V0 = c.V0 << 1;
    c.S6 = c.V0 + c.V1;
    L_SpawnLoopB:
    Interrupts.Poll(c, m);
    c.A0 = c.S5;
    c.A1 = c.S5 + (uint)0x1780;
    c.RA = (uint)0x801C6FF0;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x4B;
    if (c.S0 == 0u) {
        goto L_UpdateState;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C7008;
    Dispatcher.Call(c, m, 0x801B659C);
    c.V0 = mem.ReadU16(c.S6);
    c.V1 = c.S1 << 4;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.S2 + c.V0;
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
    c.V0 = c.S2 + 1;
    c.S2 = c.V0;
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = mem.ReadU16(c.FP + (uint)0x24);
    c.V0 = (uint)(((int)c.V0 < (int)0x8) ? 1 : 0);
    mem.WriteU16(c.S0 + (uint)0x24, (ushort)c.V1);
    if (c.V0 != 0u) {
        goto L_SpawnLoopB;
    }
    goto L_UpdateState;
    L_SpawnSingleB:
    c.A0 = (uint)0x80080000;
    c.A0 = c.A0 - (uint)0x27A8;
    c.A1 = c.A0 + (uint)0x1780;
    c.RA = (uint)0x801C7068;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x49;
    if (c.S0 == 0u) {
        goto L_UpdateState;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C7080;
    Dispatcher.Call(c, m, 0x801B659C);
    c.V0 = mem.ReadU32(c.FP + (uint)0xC);
    c.V1 = (uint)0xFFFC0000;
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_NextIndexB;
    }
    c.V0 = c.S2 + 2;
    goto L_StoreIndexB;
    L_NextIndexB:
    c.V0 = c.S2 + 1;
    L_StoreIndexB:
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.S2);
    // As in the loop, +6 is raised by offset + S4 and +0x24 copies FP+0x24.
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + (uint)0x24);
    mem.WriteU16(c.S0 + (uint)0x24, (ushort)c.V0);
    goto L_UpdateState;
    // Reached when FP+0xE is zero or flag bits 0x3 are set. Flag bit 0x2 or a zero result ends at
    // L_UpdateState. A nonzero cooldown at entity+0x7E skips straight to the scroll step.
    // Otherwise one entity set up with A0 = 0x4A may be spawned.
    L_CheckFlag2:
    c.V0 = c.S6 & (uint)0x2;
    if (c.V0 != 0u) {
        goto L_UpdateState;
    }
    c.V0 = mem.ReadU16(c.SP + (uint)0x28);
    if (c.V0 == 0u) {
        goto L_UpdateState;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x7E);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    // S1 = halfword 5 of this call's row. The branch depends on whether sp+0x18 equals the value
    // saved at entity+0x80 by the last call.
    c.S2 = (uint)0x80180000;
    c.S2 = c.S2 + (uint)0x110A;
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.T0 = mem.ReadU16(c.SP + (uint)0x18);
    c.V1 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x80);
    c.S5 = c.V0 << 1;
    c.V0 = c.T0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.At = (uint)0x80180000;
    c.At = c.At + c.S5;
    c.S1 = mem.ReadU16(c.At + (uint)0x110A);
    if (c.V0 == c.V1) {
        goto L_CheckTurnSpawn;
    }
    // Spawning needs S4 no larger than S7 and both probe outputs at least 6.
    c.V0 = c.S7 & (uint)0xFFFF;
    c.S2 = c.S4 << 16;
    c.V1 = (uint)((int)c.S2 >> 16);
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x10);
    c.V0 = (uint)(((int)c.V0 < (int)0x6) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x12);
    c.V0 = (uint)(((int)c.V0 < (int)0x6) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.A0 = (uint)0x80080000;
    c.A0 = c.A0 - (uint)0x27A8;
    c.A1 = c.A0 + (uint)0x1780;
    c.RA = (uint)0x801C716C;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x4A;
    if (c.S0 == 0u) {
        goto L_ApplySpeed;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C7184;
    Dispatcher.Call(c, m, 0x801B659C);
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
    // With FP+8 nonzero, the new entity's +0x30 is S4 / 8 capped at 4 (S4 = 20 gives 2; S4 = 40
    // gives 5, capped to 4); with it zero, it is 0. Row[0] << 8 is then ORed in.
    c.V0 = mem.ReadU32(c.FP + (uint)0x8);
    if (c.V0 == 0u) {
        goto L_ClearFrame;
    }
    c.V0 = (uint)((int)c.S2 >> 19);
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x30);
    c.V0 = (uint)((c.V0 < (uint)0x5) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_StoreFrame;
    }
    c.V0 = (uint)0x4;
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    goto L_StoreFrame;
    L_ClearFrame:
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)0);
    L_StoreFrame:
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.T0 = mem.ReadU16(c.SP + (uint)0x30);
    c.V0 = c.V0 << 1;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.V1 = mem.ReadU16(c.At + (uint)0x1100);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x30);
    // The new entity keeps the row index (sp+0x30) at +0x88 and row halfword 5 at +0x8A.
    mem.WriteU16(c.S0 + (uint)0x88, (ushort)c.T0);
    mem.WriteU16(c.S0 + (uint)0x8A, (ushort)c.S1);
    c.V1 = c.V1 << 8;
    c.V0 = c.V0 | c.V1;
    goto L_StoreParams;
    // With sp+0x18 unchanged, a spawn also needs row halfword 5 to be nonzero. S2 still holds
    // 0x8018110A, so S2 + S5 - 0xA addresses row[0], and +0x30 gets row[0] << 8 with a zero low
    // byte.
    L_CheckTurnSpawn:
    c.V0 = c.S1 << 16;
    c.V1 = c.S4 << 16;
    if (c.V0 == 0u) {
        goto L_ApplySpeed;
    }
    c.V1 = (uint)((int)c.V1 >> 16);
    c.V0 = c.S7 & (uint)0xFFFF;
    c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x10);
    c.V0 = (uint)(((int)c.V0 < (int)0x6) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.V0 = (uint)(int)(short)mem.ReadU16(c.SP + (uint)0x12);
    c.V0 = (uint)(((int)c.V0 < (int)0x6) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ApplySpeed;
    }
    c.A0 = (uint)0x80080000;
    c.A0 = c.A0 - (uint)0x27A8;
    c.A1 = c.A0 + (uint)0x1780;
    c.RA = (uint)0x801C725C;
    RNO3_AllocEntity(c, m);
    c.S0 = c.V0;
    c.A0 = (uint)0x4A;
    if (c.S0 == 0u) {
        goto L_ApplySpeed;
    }
    c.A1 = (uint)c.FP;
    c.A2 = c.S0;
    c.RA = (uint)0x801C7274;
    Dispatcher.Call(c, m, 0x801B659C);
    c.T0 = mem.ReadU16(c.SP + (uint)0x38);
    c.V0 = mem.ReadU16(c.S0 + (uint)0x6);
    c.V1 = c.T0 + c.S4;
    c.V0 = c.V0 + c.V1;
    mem.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
    c.V0 = c.S2 + c.S5;
    c.V0 = mem.ReadU16(c.V0 - (uint)0xA);
    c.T0 = mem.ReadU16(c.SP + (uint)0x30);
    mem.WriteU16(c.S0 + (uint)0x8A, (ushort)c.S1);
    c.V0 = c.V0 << 8;
    mem.WriteU16(c.S0 + (uint)0x88, (ushort)c.T0);
    // Every spawn on this branch sets the cooldown at entity+0x7E to 8. L_UpdateState lowers it by
    // one per call, including this one, so the seven following calls skip spawning here.
    L_StoreParams:
    mem.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.FP + (uint)0x24);
    mem.WriteU16(c.S0 + (uint)0x24, (ushort)c.V0);
    c.V0 = (uint)0x8;
    mem.WriteU16(c.S3 + (uint)0x7E, (ushort)c.V0);
    // Scrolling needs a nonzero result and row halfword 5 outside -0x1000 to 0x1000. Adding 0x1000
    // and masking maps that range onto 0 to 0x2000, which the unsigned test rejects.
    L_ApplySpeed:
    c.V0 = mem.ReadU16(c.SP + (uint)0x28);
    if (c.V0 == 0u) {
        goto L_UpdateState;
    }
    c.V0 = mem.ReadU16(c.SP + (uint)0x30);
    c.V0 = c.V0 << 1;
    c.At = (uint)0x80180000;
    c.At = c.At + c.V0;
    c.S1 = mem.ReadU16(c.At + (uint)0x110A);
    c.V0 = c.S1 + (uint)0x1000;
    c.V0 = c.V0 & (uint)0xFFFF;
    c.V0 = (uint)((c.V0 < (uint)0x2001) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_UpdateState;
    }
    // With S4 below S7, the value becomes halfword5 * S4 / 80. Otherwise it becomes halfword5 * 3
    // / 4 when flag bit 0x1 is set and halfword5 / 2 when it is not. All three round toward zero.
    c.V0 = c.S4 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.S7 & (uint)0xFFFF;
    c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ScaleSpeed;
    }
    c.V0 = c.S6 & (uint)0x1;
    if (c.V0 == 0u) {
        goto L_HalveSpeed;
    }
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = c.V0 << 1;
    c.V1 = c.V1 + c.V0;
    // Adding 3 before the shift makes the divide by 4 round toward zero for negative values.
    if ((int)c.V1 < 0) {
        c.V1 = c.V1 + (uint)0x3;
    }
    c.S1 = c.V1 >> 2;
    goto L_ApplyOffset;
    L_HalveSpeed:
    c.V0 = c.S1 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    // Adding the sign bit before the shift makes the halving round toward zero for negative
    // values.
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.S1 = c.V1 >> 1;
    goto L_ApplyOffset;
    L_ScaleSpeed:
    c.V0 = c.S1 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // Multiplying by 0x66666667 and shifting the high word right by 5 divides by 80; subtracting
    // the sign bit rounds toward zero. E.g. 0x1800 with S4 = 10: 61440 / 80 = 768.
    long product = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.LO;
    c.V0 = (uint)0x66660000;
    c.V0 = c.V0 | (uint)0x6667;
    long scaled = (long)(int)c.V1 * (long)(int)c.V0;
    c.LO = (uint)scaled;
    c.HI = (uint)(scaled >> 32);
    c.V1 = (uint)((int)c.V1 >> 31);
    c.V0 = c.HI;
    c.V0 = (uint)((int)c.V0 >> 5);
    c.S1 = c.V0 - c.V1;
    // A negative value is dropped when bit 0x4 of the word at 0x80072F20 is set, and a positive
    // one when bit 0x8 is set.
    L_ApplyOffset:
    c.V0 = c.S1 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    if ((int)c.V1 >= 0) {
        goto L_CheckRightLimit;
    }
    c.V0 = (uint)0x80070000;
    c.V0 = mem.ReadU32(c.V0 + (uint)0x2F20);
    c.V0 = c.V0 & (uint)0x4;
    if (c.V0 != 0u) {
        goto L_UpdateState;
    }
    c.V0 = c.S1 << 16;
    goto L_Scroll;
    L_CheckRightLimit:
    if ((int)c.V1 <= 0) {
        goto L_UpdateState;
    }
    c.V0 = (uint)0x80070000;
    c.V0 = mem.ReadU32(c.V0 + (uint)0x2F20);
    c.V0 = c.V0 & (uint)0x8;
    if (c.V0 != 0u) {
        goto L_UpdateState;
    }
    c.V0 = c.S1 << 16;
    // The value times 16 is subtracted from the word at FP, and the change in its upper halfword
    // is added to the halfword at 0x8009748A. E.g. 0x00500000 minus 0x18000 is 0x004E8000, so
    // 0x8009748A drops by 2.
    L_Scroll:
    c.V0 = (uint)((int)c.V0 >> 12);
    c.A0 = (uint)0x80090000;
    c.A0 = c.A0 + (uint)0x748A;
    c.V1 = mem.ReadU32(c.FP);
    c.S2 = mem.ReadU16(c.FP + (uint)0x2);
    c.V1 = c.V1 - c.V0;
    mem.WriteU32(c.FP, c.V1);
    c.V0 = mem.ReadU16(c.FP + (uint)0x2);
    c.V1 = mem.ReadU16(c.A0 + (uint)0x0);
    c.V0 = c.V0 - c.S2;
    c.V1 = c.V1 + c.V0;
    mem.WriteU16(c.A0 + (uint)0x0, (ushort)c.V1);
    // The cooldown at entity+0x7E counts down by one per call and stops at zero.
    L_UpdateState:
    c.V0 = (uint)(int)(short)mem.ReadU16(c.S3 + (uint)0x7E);
    c.V1 = c.V0;
    if (c.V0 == 0u) {
        goto L_StoreScanWidth;
    }
    c.V0 = c.V1 - 1;
    mem.WriteU16(c.S3 + (uint)0x7E, (ushort)c.V0);
    L_StoreScanWidth:
    c.V0 = c.S4 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.At = (uint)0x80090000;
    mem.WriteU32(c.At + (uint)0x7448, c.V1);
    c.V0 = (uint)(((int)c.V1 < (int)0x5) ? 1 : 0);
    if (c.V0 != 0u) {
        goto L_ClearExcess;
    }
    c.V0 = c.V1 - 4;
    c.At = (uint)0x80090000;
    mem.WriteU32(c.At + (uint)0x744C, c.V0);
    goto L_StoreScanTotal;
    L_ClearExcess:
    c.V0 = c.V1 - 4;
    c.At = (uint)0x80090000;
    mem.WriteU32(c.At + (uint)0x744C, 0u);
    L_StoreScanTotal:
    c.V0 = c.S4 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.At = (uint)0x80090000;
    mem.WriteU32(c.At + (uint)0x7450, c.V0);
    goto L_SaveState;
    L_InitEntity:
    c.A0 = (uint)0x80180000;
    c.A0 = c.A0 + (uint)0x8F0;
    c.RA = (uint)0x801C7460;
    RNO3_InitializeEntity(c, m);
    // Saves this call's probe result, the two sums, the row index and both outputs at entity+0x7C
    // to 0x8E. The next call reads them as the previous state for paths A and B and for the
    // sp+0x18 comparison.
    L_SaveState:
    c.T0 = mem.ReadU16(c.SP + (uint)0x28);
    mem.WriteU16(c.S3 + (uint)0x7C, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + (uint)0x18);
    mem.WriteU16(c.S3 + (uint)0x80, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + (uint)0x20);
    mem.WriteU16(c.S3 + (uint)0x82, (ushort)c.T0);
    c.T0 = mem.ReadU16(c.SP + (uint)0x30);
    mem.WriteU16(c.S3 + (uint)0x88, (ushort)c.T0);
    c.V0 = mem.ReadU16(c.SP + (uint)0x10);
    mem.WriteU16(c.S3 + (uint)0x8C, (ushort)c.V0);
    c.V0 = mem.ReadU16(c.SP + (uint)0x12);
    mem.WriteU16(c.S3 + (uint)0x8E, (ushort)c.V0);
    // Restores the callee-saved registers and pops the frame, reversing the prologue.
    c.RA = mem.ReadU32(c.SP + (uint)0x9C);
    c.FP = mem.ReadU32(c.SP + (uint)0x98);
    c.S7 = mem.ReadU32(c.SP + (uint)0x94);
    c.S6 = mem.ReadU32(c.SP + (uint)0x90);
    c.S5 = mem.ReadU32(c.SP + (uint)0x8C);
    c.S4 = mem.ReadU32(c.SP + (uint)0x88);
    c.S3 = mem.ReadU32(c.SP + (uint)0x84);
    c.S2 = mem.ReadU32(c.SP + (uint)0x80);
    c.S1 = mem.ReadU32(c.SP + (uint)0x7C);
    c.S0 = mem.ReadU32(c.SP + (uint)0x78);
    c.SP = c.SP + (uint)0xA0;
    return;
}

}
}
