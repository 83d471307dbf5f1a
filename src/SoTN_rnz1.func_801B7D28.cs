/*
 * Takes an object pointer in A0 (kept in S3) and a record at 0x800733D8 (kept in FP), and uses
 * flag bits from the word at 0x80072F2C to choose a limit in S7 and a signed offset at SP+56. It
 * then tests a run of indices packed into the halfword at S3+48 with func_801B7BF8 until one
 * returns nonzero, and prints three FntPrint lines. If S3+44 is zero it calls
 * RNZ1_InitializeEntity. Otherwise it compares this call's result with the one saved in S3 by the
 * previous call, may create entities with ids 37, 38 or 39 through RNZ1_AllocEntity and
 * RNZ1_CreateEntityFromEntity, may subtract a scaled amount from the 32-bit value at FP, and
 * writes S4-based figures to words at 0x80097448. Every path ends by copying the stack locals into
 * S3+124..142, which the next call reads as its previous state.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using MemoryType = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        /// <remarks>Address: 0x801B7D28</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B7D28(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // before the function does anything.
            MemoryType mem = (MemoryType)m;
            // 0x800733DA is FP+2 once FP is set to 0x800733D8 below. That halfword plus the
            // halfword at 0x8007308E is kept as a 16-bit sum at SP+24; the type-37 spawn later
            // subtracts the current 0x8007308E halfword from a saved copy of this sum.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13274);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 12430);
            // 160-byte frame. SP+120..156 hold the caller's S0–S7, FP and RA, restored from the
            // same slots at the end; SP+16..56 hold locals that live across the calls below.
            c.SP -= 160;
            mem.WriteU32(c.SP + 144, c.S6);
            c.S6 = 0x80070000;
            // S6 keeps these flags until a spawn loop reuses it, and both spawn loops leave by
            // L_Countdown. So the later tests of bits 0x2 and 0x1 still see the original flags.
            c.S6 = mem.ReadU32(c.S6 + 12076);
            mem.WriteU32(c.SP + 132, c.S3);
            mem.WriteU32(c.SP + 152, c.FP);
            c.FP = 0x80070000;
            c.FP += 13272;
            mem.WriteU32(c.SP + 156, c.RA);
            mem.WriteU32(c.SP + 148, c.S7);
            mem.WriteU32(c.SP + 140, c.S5);
            mem.WriteU32(c.SP + 136, c.S4);
            mem.WriteU32(c.SP + 128, c.S2);
            mem.WriteU32(c.SP + 124, c.S1);
            mem.WriteU32(c.SP + 120, c.S0);
            c.V0 = unchecked(c.V0 + c.V1);
            mem.WriteU16(c.SP + 24, (ushort)c.V0);
            // Choice of S7 and offset: none of bits 0x27 gives 40 and -15. Bit 0x20 gives 20 and
            // 5, or 10 and 15 when bit 0x4 is also set. Bits 0x3 without 0x20 give 12 and -7. Bit
            // 0x4 alone gives 20 and 5.
            c.V0 = c.S6 & 0x27;
            if (c.V0 == 0)
            {
                c.S3 = c.A0;
                goto L_WideSpacing;
            }
            // S3 is set on both branches because it must hold the A0 object for the rest of the
            // call, including the final state save.
            c.S3 = c.A0;
            c.V0 = c.S6 & 0x20;
            if (c.V0 == 0)
            {
                c.V0 = c.S6 & 0x4;
            }
            else
            {
                c.V0 = c.S6 & 0x4;
                if (c.V0 == 0)
                {
                    c.S7 = 20;
                }
                else
                {
                    c.S7 = 20;
                    c.S7 = 10;
                }
                // The offset for the 0x20 case is 25 minus S7: 25-20 = 5 without bit 0x4 and 25-10
                // = 15 with it.
                c.V0 = 25;
                c.V0 = unchecked(c.V0 - c.S7);
                mem.WriteU16(c.SP + 56, (ushort)c.V0);
                goto L_Scan;
            }
            c.V0 = c.S6 & 0x3;
            if (c.V0 == 0)
            {
                c.T0 = 65529;
            }
            else
            {
                // 65529 is -7 once stored as a halfword and later sign-extended.
                c.T0 = 65529;
                c.S7 = 12;
                goto L_StoreOffset;
            }
            c.V0 = c.S6 & 0x4;
            if (c.V0 == 0)
            {
                c.T0 = 5;
                goto L_Scan;
            }
            // Only bit 0x4 of the 0x27 group is set here, so the offset is 5 with S7 20.
            c.T0 = 5;
            c.S7 = 20;
            goto L_StoreOffset;
// S0 is the sign-extended index that produced a hit, and SP+48 gets eight times it. Doubling that
// later gives a 16-byte row offset; for example index 3 gives SP+48 = 24 and the row at 0x80181064
// + 48.
L_ScanHit:
            Interrupts.Poll(c, m);
            c.S0 = unchecked(c.S0 << 3);
            mem.WriteU16(c.SP + 48, (ushort)c.S0);
            goto L_ScanDone;
L_WideSpacing:
            c.S7 = 40;
            // 65521 is -15 as a 16-bit value.
            c.T0 = 65521;
L_StoreOffset:
            mem.WriteU16(c.SP + 56, (ushort)c.T0);
L_Scan:
            c.S2 = 0;
            // SP+32 = FP+6 + halfword at 0x80073092 + offset. Like SP+24, it is handed to
            // func_801B7BF8 sign-extended and saved into S3+130 at the end.
            c.V0 = mem.ReadU16(c.FP + 6);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 12434);
            c.S4 = mem.ReadU16(c.S3 + 48);
            c.T0 = mem.ReadU16(c.SP + 56);
            c.V0 = unchecked(c.V0 + c.V1);
            c.V0 = unchecked(c.T0 + c.V0);
            c.S1 = c.S4;
            mem.WriteU16(c.SP + 32, (ushort)c.V0);
            // The halfword at S3+48 packs a start index in its low byte and a signed try count in
            // its high byte. For example 0x0305 tries indices 5, 6 and 7; a high byte of zero or
            // 0x80 and above skips the loop.
            c.V0 = unchecked(c.S1 << 16);
            c.V0 = unchecked((uint)((int)c.V0 >> 24));
            if ((int)(c.V0) <= 0)
            {
                c.S4 = c.S4 & 0xFF;
            }
            else
            {
                c.S4 = c.S4 & 0xFF;
                c.T0 = mem.ReadU16(c.SP + 24);
                c.S1 = c.V0;
                // SP+24 is parked in the upper half of S5 so that an arithmetic shift right by 16
                // sign-extends it for each call.
                c.S5 = unchecked(c.T0 << 16);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked(c.S4 << 16);
                    c.S0 = unchecked((uint)((int)c.V0 >> 16));
                    // Each try passes the index in A0, SP+24 in A1 and SP+32 in A2, all
                    // sign-extended.
                    c.A0 = c.S0;
                    c.A1 = unchecked((uint)((int)c.S5 >> 16));
                    c.T0 = mem.ReadU16(c.SP + 32);
                    // The address of the halfword pair at SP+16/SP+18 goes in A3; those two
                    // halfwords are read after the scan as coordinates for the debug print and the
                    // row packing below.
                    c.A3 = c.SP + 16;
                    c.A2 = unchecked(c.T0 << 16);
                    c.A2 = unchecked((uint)((int)c.A2 >> 16));
                    c.RA = 0x801B7E58;
                    func_801B7BF8(c, m);
                    // Storing through SP+40 cuts the result to 16 bits, so only its low halfword
                    // decides a hit and is kept as this call's result.
                    mem.WriteU16(c.SP + 40, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 40);
                    if (c.V0 != 0)
                    {
                        c.V0 = unchecked(c.S2 + 1);
                        goto L_ScanHit;
                    }
                    // On a miss the count rises and the next index is tried. On a hit S4 stays at
                    // the hitting index instead.
                    c.V0 = unchecked(c.S2 + 1);
                    c.S2 = c.V0;
                    c.V0 = unchecked(c.V0 << 16);
                    c.V0 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.S1) ? 1 : 0));
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S4 += 1;
                }
                // After a full miss S4 ends at start plus count; for 0x0305 that is 8.
                c.S4 += 1;
            }
L_ScanDone:
            c.A1 = 0x80070000;
            c.A1 = mem.ReadU32(c.A1 + 12488);
            c.A0 = 0x801A0000;
            c.A0 = unchecked(c.A0 + 25064);
            c.RA = 0x801B7E9C;
            Recompiled.SoTN_main.FntPrint(c, m);
            c.S0 = mem.ReadU16(c.SP + 40);
            c.A0 = 0x801A0000;
            c.A0 = unchecked(c.A0 + 25076);
            c.A1 = c.S0;
            c.RA = 0x801B7EB0;
            Recompiled.SoTN_main.FntPrint(c, m);
            c.A1 = unchecked((uint)(short)mem.ReadU16(c.SP + 16));
            c.A2 = unchecked((uint)(short)mem.ReadU16(c.SP + 18));
            c.A0 = 0x801A0000;
            c.A0 = unchecked(c.A0 + 25092);
            c.RA = 0x801B7EC8;
            Recompiled.SoTN_main.FntPrint(c, m);
            // S0 keeps the full 16-bit result for the zero tests below, while S1 and S4 get it
            // without bit 15.
            c.T0 = mem.ReadU16(c.SP + 40);
            c.V0 = mem.ReadU16(c.S3 + 44);
            c.S1 = c.T0 & 0x7FFF;
            // When S3+44 is zero, S4 is only set to the masked result, and the comparison and
            // spawn logic is replaced by RNZ1_InitializeEntity further down.
            if (c.V0 == 0)
            {
                c.S4 = c.S1;
            }
            else
            {
                c.S4 = c.S1;
                // The sign of the halfword at FP+14 picks a branch. Positive reacts to a hit that
                // ended, negative reacts to a hit that just started, and zero (or any of flag bits
                // 0x3 set) goes on to the flag 0x2 block.
                c.V1 = unchecked((uint)(short)mem.ReadU16(c.FP + 14));
                if (c.V1 == 0)
                {
                    c.V0 = c.S6 & 0x3;
                }
                else
                {
                    c.V0 = c.S6 & 0x3;
                    if (c.V0 == 0)
                    {
                        if ((int)(c.V1) > 0)
                        {
                            // Positive case: act only if this call missed and the previous call's
                            // saved result at S3+124 was nonzero with its low 15 bits below 17.
                            if (c.S0 != 0)
                            {
                                goto L_Countdown;
                            }
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.S3 + 124));
                            if (c.V0 == 0)
                            {
                                c.S1 = c.V0;
                                goto L_Countdown;
                            }
                            c.S1 = c.V0;
                            c.V0 = c.S1 & 0x7FFF;
                            c.V0 = unchecked((uint)((int)(c.V0) < 17 ? 1 : 0));
                            if (c.V0 == 0)
                            {
                                goto L_Countdown;
                            }
                            // This path uses the previous call's coordinates (S3+140, S3+142) and
                            // index×8 (S3+136). Rows are eight halfwords at 0x80181064 + index*16,
                            // and (int)(S1<<16)>>15 turns index×8 into that byte offset.
                            c.A0 = unchecked((uint)(short)mem.ReadU16(c.S3 + 140));
                            c.S1 = mem.ReadU16(c.S3 + 136);
                            c.V0 = unchecked((uint)((int)(c.A0) < 14 ? 1 : 0));
                            if (c.V0 == 0)
                            {
                                c.V1 = 14;
                            }
                            else
                            {
                                // x below 14 gives S2 = ((14-x)<<11) + (row[0]<<8) + (row[4]<<5).
                                // For example x=10, row[0]=2, row[4]=1 gives 8192+512+32 = 8736.
                                c.V1 = 14;
                                c.V1 = unchecked(c.V1 - c.A0);
                                c.V0 = unchecked(c.S1 << 16);
                                c.V0 = unchecked((uint)((int)c.V0 >> 15));
                                c.V1 = unchecked(c.V1 << 11);
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.A0 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4204));
                                c.A0 = unchecked(c.A0 << 8);
                                c.V1 = unchecked(c.V1 + c.A0);
                                c.V0 = unchecked(c.V0 << 5);
                                c.S2 = unchecked(c.V1 + c.V0);
                                goto L_RowBitsA;
                            }
                            // If x is 14 or more but y is below 14, S2 = ((y+14)<<11) +
                            // (row[0]<<8) + (row[3]<<5).
                            c.A0 = unchecked((uint)(short)mem.ReadU16(c.S3 + 142));
                            c.V0 = unchecked((uint)((int)(c.A0) < 14 ? 1 : 0));
                            if (c.V0 == 0)
                            {
                                c.A0 = unchecked(c.A0 + 14);
                            }
                            else
                            {
                                c.A0 = unchecked(c.A0 + 14);
                                c.V0 = unchecked(c.S1 << 16);
                                c.V0 = unchecked((uint)((int)c.V0 >> 15));
                                c.A0 = unchecked(c.A0 << 11);
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.V1 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4202));
                                c.V1 = unchecked(c.V1 << 8);
                                c.A0 = unchecked(c.A0 + c.V1);
                                c.V0 = unchecked(c.V0 << 5);
                                c.S2 = unchecked(c.A0 + c.V0);
                                goto L_RowBitsA;
                            }
                            // When both x and y are 14 or more, only row[0] contributes, so bits
                            // 5–7 of S2 are zero.
                            c.V0 = unchecked(c.S1 << 16);
                            c.V0 = unchecked((uint)((int)c.V0 >> 15));
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                            c.S2 = unchecked(c.V0 << 8);
L_RowBitsA:
                            c.V0 = c.S2 >> 8;
                            c.V0 = c.V0 & 0x7;
                            c.V1 = c.V0;
                            if (c.V1 == 0)
                            {
                                c.S1 = c.V0;
                            }
                            else
                            {
                                c.S1 = c.V0;
                                c.V0 = 7;
                                if (c.V1 != c.V0)
                                {
                                    c.V0 = unchecked(c.S1 << 16);
                                    goto L_SpawnA;
                                }
                                c.V0 = unchecked(c.S1 << 16);
                            }
                            c.V0 = c.S2 >> 5;
                            c.V0 = c.V0 & 0x7;
                            c.V1 = c.V0;
                            if (c.V1 == 0)
                            {
                                c.S1 = c.V0;
                            }
                            else
                            {
                                c.S1 = c.V0;
                                c.V0 = 7;
                                if (c.V1 != c.V0)
                                {
                                    c.V0 = unchecked(c.S1 << 16);
                                    goto L_SpawnA;
                                }
                                c.V0 = unchecked(c.S1 << 16);
                            }
                            c.S1 = 0;
                            c.V0 = unchecked(c.S1 << 16);
L_SpawnA:
                            if (c.V0 == 0)
                            {
                                c.S6 = unchecked(c.S1 << 4);
                            }
                            else
                            {
                                c.S6 = unchecked(c.S1 << 4);
                                c.S2 = 0;
                                c.S5 = 0x80080000;
                                // RNZ1_AllocEntity gets the range 0x8007D858 to 0x8007D858+6016. A
                                // zero return ends the run at L_Countdown, and entities already
                                // made in this run stay.
                                c.S5 = unchecked(c.S5 - 10152);
                                c.S7 = 0x80180000;
                                c.S7 = unchecked(c.S7 + 4206);
                                c.T0 = mem.ReadU16(c.SP + 56);
                                // Every entity in the run has offset + S4 added to its halfword at
                                // +6.
                                c.S1 = unchecked(c.T0 + c.S4);
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = c.S5;
                                    c.A1 = unchecked(c.S5 + 6016);
                                    c.RA = 0x801B8058;
                                    Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                                    c.S0 = c.V0;
                                    if (c.S0 == 0)
                                    {
                                        c.A0 = 39;
                                        goto L_Countdown;
                                    }
                                    c.A0 = 39;
                                    // The new entity in S0 is built from the FP record with the id
                                    // in A0.
                                    c.A1 = c.FP;
                                    c.A2 = c.S0;
                                    c.RA = 0x801B8070;
                                    Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                                    // Each entity's +48 gets row[5] of the saved index + S1*16 +
                                    // its run number. With row[5]=0x40 and S1=2, the eight
                                    // entities get 0x60 through 0x67.
                                    c.V0 = mem.ReadU16(c.S3 + 136);
                                    c.V1 = mem.ReadU16(c.S0 + 6);
                                    c.V0 = unchecked(c.V0 << 1);
                                    c.V0 = unchecked(c.V0 + c.S7);
                                    c.V0 = mem.ReadU16(c.V0);
                                    c.V1 = unchecked(c.V1 + c.S1);
                                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                                    c.V0 = unchecked(c.V0 + c.S6);
                                    c.V0 = unchecked(c.S2 + c.V0);
                                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                    c.V0 = unchecked(c.S2 + 1);
                                    c.S2 = c.V0;
                                    c.V0 = unchecked(c.V0 << 16);
                                    c.V0 = unchecked((uint)((int)c.V0 >> 16));
                                    // FP+36 is copied to each entity's +36 inside the loop, and to
                                    // the eighth after the break, so all eight receive it.
                                    c.V1 = mem.ReadU16(c.FP + 36);
                                    c.V0 = unchecked((uint)((int)(c.V0) < 8 ? 1 : 0));
                                    if (c.V0 == 0)
                                    {
                                        break;
                                    }
                                    mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                                }
                                mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                                goto L_Countdown;
                            }
                            // Single id-37 entity, placed from saved state instead of the current
                            // frame.
                            c.A0 = 0x80080000;
                            c.A0 = unchecked(c.A0 - 10152);
                            c.A1 = unchecked(c.A0 + 6016);
                            c.RA = 0x801B80D0;
                            Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0)
                            {
                                c.A0 = 37;
                                goto L_Countdown;
                            }
                            c.A0 = 37;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = 0x801B80E8;
                            Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                            // +2 gets the saved SP+24 minus the current halfword at 0x8007308E. +6
                            // gets the saved SP+32 plus the saved result without bit 15, minus the
                            // current halfword at 0x80073092.
                            c.V0 = mem.ReadU16(c.S3 + 128);
                            c.V1 = 0x80070000;
                            c.V1 = mem.ReadU16(c.V1 + 12430);
                            c.V0 = unchecked(c.V0 - c.V1);
                            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                            c.V1 = mem.ReadU16(c.S3 + 124);
                            c.V0 = mem.ReadU16(c.S3 + 130);
                            c.A0 = 0x80070000;
                            c.A0 = mem.ReadU16(c.A0 + 12434);
                            c.V1 = c.V1 & 0x7FFF;
                            c.V0 = unchecked(c.V0 + c.V1);
                            c.V0 = unchecked(c.V0 - c.A0);
                            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.FP + 36);
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                            // A signed FP+12 above -0x40000 stores S2+1 in +48, otherwise S2, with
                            // both cut to 16 bits. For example FP+12 = 0 gives S2+1.
                            c.V1 = mem.ReadU32(c.FP + 12);
                            c.V0 = 0xFFFC0000;
                            c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
                            if (c.V0 == 0)
                            {
                                c.V0 = unchecked(c.S2 + 1);
                            }
                            else
                            {
                                c.V0 = unchecked(c.S2 + 1);
                                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                goto L_Countdown;
                            }
                            mem.WriteU16(c.S0 + 48, (ushort)c.S2);
                            goto L_Countdown;
                        }
                        if (c.S0 == 0)
                        {
                            c.V0 = unchecked((uint)((int)(c.S1) < 9 ? 1 : 0));
                            goto L_Countdown;
                        }
                        // Negative case: act only if this call hit, the masked result is below 9,
                        // and the previous result at S3+124 was zero.
                        c.V0 = unchecked((uint)((int)(c.S1) < 9 ? 1 : 0));
                        if (c.V0 == 0)
                        {
                            goto L_Countdown;
                        }
                        c.V0 = mem.ReadU16(c.S3 + 124);
                        if (c.V0 != 0)
                        {
                            goto L_Countdown;
                        }
                        // This path packs S2 exactly as the positive case does, but from this
                        // call's SP+16, SP+18 and SP+48 instead of the saved copies.
                        c.A0 = unchecked((uint)(short)mem.ReadU16(c.SP + 16));
                        c.V0 = unchecked((uint)((int)(c.A0) < 14 ? 1 : 0));
                        if (c.V0 == 0)
                        {
                            c.V1 = 14;
                        }
                        else
                        {
                            c.V1 = 14;
                            c.V1 = unchecked(c.V1 - c.A0);
                            c.V0 = mem.ReadU16(c.SP + 48);
                            c.V1 = unchecked(c.V1 << 11);
                            c.V0 = unchecked(c.V0 << 1);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.A0 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4204));
                            c.A0 = unchecked(c.A0 << 8);
                            c.V1 = unchecked(c.V1 + c.A0);
                            c.V0 = unchecked(c.V0 << 5);
                            c.S2 = unchecked(c.V1 + c.V0);
                            goto L_RowBitsB;
                        }
                        c.A0 = unchecked((uint)(short)mem.ReadU16(c.SP + 18));
                        c.V0 = unchecked((uint)((int)(c.A0) < 14 ? 1 : 0));
                        if (c.V0 == 0)
                        {
                            c.A0 = unchecked(c.A0 + 14);
                        }
                        else
                        {
                            c.A0 = unchecked(c.A0 + 14);
                            c.V0 = mem.ReadU16(c.SP + 48);
                            c.A0 = unchecked(c.A0 << 11);
                            c.V0 = unchecked(c.V0 << 1);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V1 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4202));
                            c.V1 = unchecked(c.V1 << 8);
                            c.A0 = unchecked(c.A0 + c.V1);
                            c.V0 = unchecked(c.V0 << 5);
                            c.S2 = unchecked(c.A0 + c.V0);
                            goto L_RowBitsB;
                        }
                        c.V0 = mem.ReadU16(c.SP + 48);
                        c.V0 = unchecked(c.V0 << 1);
                        c.At = 0x80180000;
                        c.At = unchecked(c.At + c.V0);
                        c.V0 = unchecked((uint)(short)mem.ReadU16(c.At + 4196));
                        c.S2 = unchecked(c.V0 << 8);
L_RowBitsB:
                        c.V0 = c.S2 >> 8;
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0;
                        if (c.V1 == 0)
                        {
                            c.S1 = c.V0;
                        }
                        else
                        {
                            c.S1 = c.V0;
                            c.V0 = 7;
                            if (c.V1 != c.V0)
                            {
                                c.V0 = unchecked(c.S1 << 16);
                                goto L_SpawnB;
                            }
                            c.V0 = unchecked(c.S1 << 16);
                        }
                        c.V0 = c.S2 >> 5;
                        c.V0 = c.V0 & 0x7;
                        c.V1 = c.V0;
                        if (c.V1 == 0)
                        {
                            c.S1 = c.V0;
                        }
                        else
                        {
                            c.S1 = c.V0;
                            c.V0 = 7;
                            if (c.V1 != c.V0)
                            {
                                c.V0 = unchecked(c.S1 << 16);
                                goto L_SpawnB;
                            }
                            c.V0 = unchecked(c.S1 << 16);
                        }
                        c.S1 = 0;
                        c.V0 = unchecked(c.S1 << 16);
L_SpawnB:
                        if (c.V0 != 0)
                        {
                            // Same eight-entity run as above, but S6 points at row[5] of the
                            // current index. S0+48 gets row[5] + S1*16 + run number, and +6 gets
                            // offset + S4 added.
                            c.S2 = 0;
                            c.S5 = 0x80080000;
                            c.S5 = unchecked(c.S5 - 10152);
                            c.V0 = mem.ReadU16(c.SP + 48);
                            c.V1 = 0x80180000;
                            c.V1 = unchecked(c.V1 + 4206);
                            c.V0 = unchecked(c.V0 << 1);
                            c.S6 = unchecked(c.V0 + c.V1);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S5;
                                c.A1 = unchecked(c.S5 + 6016);
                                c.RA = 0x801B82A8;
                                Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0)
                                {
                                    c.A0 = 39;
                                    goto L_Countdown;
                                }
                                c.A0 = 39;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = 0x801B82C0;
                                Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                                c.V0 = mem.ReadU16(c.S6);
                                c.V1 = unchecked(c.S1 << 4);
                                c.V0 = unchecked(c.V0 + c.V1);
                                c.V0 = unchecked(c.S2 + c.V0);
                                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                c.T0 = mem.ReadU16(c.SP + 56);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = unchecked(c.T0 + c.S4);
                                c.V0 = unchecked(c.V0 + c.V1);
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                c.V0 = unchecked(c.S2 + 1);
                                c.S2 = c.V0;
                                c.V0 = unchecked(c.V0 << 16);
                                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                                c.V1 = mem.ReadU16(c.FP + 36);
                                c.V0 = unchecked((uint)((int)(c.V0) < 8 ? 1 : 0));
                                if (c.V0 == 0)
                                {
                                    break;
                                }
                                mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                            }
                            mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                            goto L_Countdown;
                        }
                        // Single id-37 entity for the negative case, adjusted by offset + S4
                        // rather than by the global-based placement used for the positive case.
                        c.A0 = 0x80080000;
                        c.A0 = unchecked(c.A0 - 10152);
                        c.A1 = unchecked(c.A0 + 6016);
                        c.RA = 0x801B8320;
                        Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 37;
                            goto L_Countdown;
                        }
                        c.A0 = 37;
                        c.A1 = c.FP;
                        c.A2 = c.S0;
                        c.RA = 0x801B8338;
                        Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                        c.V0 = mem.ReadU32(c.FP + 12);
                        c.V1 = 0xFFFC0000;
                        c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
                        if (c.V0 != 0)
                        {
                            c.V0 = unchecked(c.S2 + 1);
                        }
                        else
                        {
                            c.V0 = unchecked(c.S2 + 1);
                            c.V0 = unchecked(c.S2 + 2);
                        }
                        // Of these two stores the second leaves +48 holding the low 16 bits of S2.
                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 48, (ushort)c.S2);
                        c.T0 = mem.ReadU16(c.SP + 56);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = unchecked(c.T0 + c.S4);
                        c.V0 = unchecked(c.V0 + c.V1);
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.FP + 36);
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                        goto L_Countdown;
                    }
                }
                // Reached when FP+14 is zero or flag bits 0x3 are set. This block needs flag 0x2
                // clear, a hit this call, and the counter at S3+126 at zero.
                c.V0 = c.S6 & 0x2;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.SP + 40);
                    if (c.V0 != 0)
                    {
                        c.V0 = unchecked((uint)(short)mem.ReadU16(c.S3 + 126));
                        if (c.V0 == 0)
                        {
                            // S2 holds the address of row[5] in the first row, S5 holds the hit
                            // index*16, and S1 holds row[5] of the hit row.
                            c.S2 = 0x80180000;
                            c.S2 = unchecked(c.S2 + 4206);
                            c.V0 = mem.ReadU16(c.SP + 48);
                            c.T0 = mem.ReadU16(c.SP + 24);
                            c.V1 = unchecked((uint)(short)mem.ReadU16(c.S3 + 128));
                            c.S5 = unchecked(c.V0 << 1);
                            c.V0 = unchecked(c.T0 << 16);
                            c.V0 = unchecked((uint)((int)c.V0 >> 16));
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.S5);
                            c.S1 = mem.ReadU16(c.At + 4206);
                            // If SP+24 equals the value saved last call, an entity is made only
                            // when row[5] is nonzero. If SP+24 changed, row[5] is not checked.
                            if (c.V0 == c.V1)
                            {
                                c.V0 = c.S7 & 0xFFFF;
                            }
                            else
                            {
                                c.V0 = c.S7 & 0xFFFF;
                                // Both branches require the signed S4 to be no more than S7, and
                                // both SP+16 and SP+18 to be at least 6. If any check fails, or
                                // allocation fails, the code skips to L_Push.
                                c.S2 = unchecked(c.S4 << 16);
                                c.V1 = unchecked((uint)((int)c.S2 >> 16));
                                c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
                                if (c.V0 != 0)
                                {
                                    goto L_Push;
                                }
                                c.V0 = unchecked((uint)(short)mem.ReadU16(c.SP + 16));
                                c.V0 = unchecked((uint)((int)(c.V0) < 6 ? 1 : 0));
                                if (c.V0 != 0)
                                {
                                    goto L_Push;
                                }
                                c.V0 = unchecked((uint)(short)mem.ReadU16(c.SP + 18));
                                c.V0 = unchecked((uint)((int)(c.V0) < 6 ? 1 : 0));
                                if (c.V0 != 0)
                                {
                                    goto L_Push;
                                }
                                c.A0 = 0x80080000;
                                c.A0 = unchecked(c.A0 - 10152);
                                c.A1 = unchecked(c.A0 + 6016);
                                c.RA = 0x801B8424;
                                Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                                c.S0 = c.V0;
                                if (c.S0 == 0)
                                {
                                    c.A0 = 38;
                                    goto L_Push;
                                }
                                c.A0 = 38;
                                c.A1 = c.FP;
                                c.A2 = c.S0;
                                c.RA = 0x801B843C;
                                Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                                c.T0 = mem.ReadU16(c.SP + 56);
                                c.V0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = unchecked(c.T0 + c.S4);
                                c.V0 = unchecked(c.V0 + c.V1);
                                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                                // A nonzero word at FP+8 stores S4/8 in +48, because a shift right
                                // by 19 of S4<<16 is an arithmetic shift by 3. Values of 5 and up
                                // are clamped to 4, and the unsigned compare also sends negative
                                // S4 to 4. For example S4=20 stores 2, and S4=47 gives 5, which
                                // becomes 4.
                                c.V0 = mem.ReadU32(c.FP + 8);
                                if (c.V0 != 0)
                                {
                                    c.V0 = unchecked((uint)((int)c.S2 >> 19));
                                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 48);
                                    c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = 4;
                                        mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                                    }
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 48, (ushort)0);
                                }
                                // +136 gets the hit index×8, +138 gets row[5], and +48 gets
                                // row[0]<<8 OR the small value above. With row[0]=3 and value 2
                                // that is 0x302.
                                c.V0 = mem.ReadU16(c.SP + 48);
                                c.T0 = mem.ReadU16(c.SP + 48);
                                c.V0 = unchecked(c.V0 << 1);
                                c.At = 0x80180000;
                                c.At = unchecked(c.At + c.V0);
                                c.V1 = mem.ReadU16(c.At + 4196);
                                c.V0 = mem.ReadU16(c.S0 + 48);
                                mem.WriteU16(c.S0 + 136, (ushort)c.T0);
                                mem.WriteU16(c.S0 + 138, (ushort)c.S1);
                                c.V1 = unchecked(c.V1 << 8);
                                c.V0 = c.V0 | c.V1;
                                goto L_StoreFrame;
                            }
                            c.V0 = unchecked(c.S1 << 16);
                            if (c.V0 == 0)
                            {
                                c.V1 = unchecked(c.S4 << 16);
                                goto L_Push;
                            }
                            c.V1 = unchecked(c.S4 << 16);
                            c.V1 = unchecked((uint)((int)c.V1 >> 16));
                            c.V0 = c.S7 & 0xFFFF;
                            c.V0 = unchecked((uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0));
                            if (c.V0 != 0)
                            {
                                goto L_Push;
                            }
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.SP + 16));
                            c.V0 = unchecked((uint)((int)(c.V0) < 6 ? 1 : 0));
                            if (c.V0 != 0)
                            {
                                goto L_Push;
                            }
                            c.V0 = unchecked((uint)(short)mem.ReadU16(c.SP + 18));
                            c.V0 = unchecked((uint)((int)(c.V0) < 6 ? 1 : 0));
                            if (c.V0 != 0)
                            {
                                goto L_Push;
                            }
                            c.A0 = 0x80080000;
                            c.A0 = unchecked(c.A0 - 10152);
                            c.A1 = unchecked(c.A0 + 6016);
                            c.RA = 0x801B8514;
                            Recompiled.SoTN_rnz1.RNZ1_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0)
                            {
                                c.A0 = 38;
                                goto L_Push;
                            }
                            c.A0 = 38;
                            c.A1 = c.FP;
                            c.A2 = c.S0;
                            c.RA = 0x801B852C;
                            Recompiled.SoTN_rnz1.RNZ1_CreateEntityFromEntity(c, m);
                            c.T0 = mem.ReadU16(c.SP + 56);
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = unchecked(c.T0 + c.S4);
                            c.V0 = unchecked(c.V0 + c.V1);
                            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                            // S2+S5-10 is 0x80181064 + index*16, which is row[0] of the hit row,
                            // so here +48 gets row[0]<<8 with a zero low byte.
                            c.V0 = unchecked(c.S2 + c.S5);
                            c.V0 = mem.ReadU16(c.V0 - 10);
                            c.T0 = mem.ReadU16(c.SP + 48);
                            mem.WriteU16(c.S0 + 138, (ushort)c.S1);
                            c.V0 = unchecked(c.V0 << 8);
                            mem.WriteU16(c.S0 + 136, (ushort)c.T0);
L_StoreFrame:
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.FP + 36);
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                            c.V0 = 8;
                            mem.WriteU16(c.S3 + 126, (ushort)c.V0);
                        }
L_Push:
                        c.V0 = mem.ReadU16(c.SP + 40);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.SP + 48);
                            c.V0 = unchecked(c.V0 << 1);
                            c.At = 0x80180000;
                            c.At = unchecked(c.At + c.V0);
                            c.S1 = mem.ReadU16(c.At + 4206);
                            // (S1+4096)&0xFFFF below 8193 means S1 as a signed halfword lies in
                            // -4096..4096. Values outside that range take the else branch, which
                            // scales S1 by S4 or by the flags.
                            c.V0 = unchecked(c.S1 + 4096);
                            c.V0 = c.V0 & 0xFFFF;
                            c.V0 = (uint)(c.V0 < 8193 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = unchecked(c.S4 << 16);
                            }
                            else
                            {
                                // S4 below S7 jumps to the multiply below, which makes S1*S4/80.
                                c.V0 = unchecked(c.S4 << 16);
                                c.V1 = unchecked((uint)((int)c.V0 >> 16));
                                c.V0 = c.S7 & 0xFFFF;
                                c.V0 = unchecked((uint)((int)(c.V1) < (int)(c.V0) ? 1 : 0));
                                if (c.V0 != 0)
                                {
                                    c.V0 = unchecked(c.S1 << 16);
                                }
                                else
                                {
                                    c.V0 = unchecked(c.S1 << 16);
                                    // Otherwise flag bit 0x1 picks three quarters of S1, and its
                                    // absence picks one half, both rounded toward zero.
                                    c.V0 = c.S6 & 0x1;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = unchecked(c.S1 << 16);
                                    }
                                    else
                                    {
                                        // 3*S1, plus 3 when negative, then shifted by 2. For
                                        // example -5001 gives -15003+3 = -15000, shifted to -3750,
                                        // which is -3750.75 rounded toward zero.
                                        c.V0 = unchecked(c.S1 << 16);
                                        c.V0 = unchecked((uint)((int)c.V0 >> 16));
                                        c.V1 = unchecked(c.V0 << 1);
                                        c.V1 = unchecked(c.V1 + c.V0);
                                        if ((int)(c.V1) >= 0)
                                        {
                                            c.S1 = c.V1 >> 2;
                                            goto L_PushScaled;
                                        }
                                        c.S1 = c.V1 >> 2;
                                        c.V1 = unchecked(c.V1 + 3);
                                        c.S1 = c.V1 >> 2;
                                        goto L_PushScaled;
                                    }
                                    // Adding the sign bit before the shift rounds toward zero: -5
                                    // gives -4>>1 = -2.
                                    c.V1 = unchecked((uint)((int)c.V0 >> 16));
                                    c.V0 = c.V0 >> 31;
                                    c.V1 = unchecked(c.V1 + c.V0);
                                    c.S1 = c.V1 >> 1;
                                    goto L_PushScaled;
                                }
                                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                                // The product is S4*S1. Taking HI of it times 0x66666667, shifting
                                // right 5 and subtracting the sign divides by 80 toward zero. With
                                // S1=6000 and S4=10: 60000/80 = 750.
                                long product = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = unchecked((uint)product);
                                c.HI = unchecked((uint)(product >> 32));
                                c.V1 = c.LO;
                                c.V0 = 0x66660000;
                                c.V0 = c.V0 | 0x6667;
                                long reciprocal = (long)(int)c.V1 * (long)(int)c.V0;
                                c.LO = unchecked((uint)reciprocal);
                                c.HI = unchecked((uint)(reciprocal >> 32));
                                c.V1 = unchecked((uint)((int)c.V1 >> 31));
                                c.V0 = c.HI;
                                c.V0 = unchecked((uint)((int)c.V0 >> 5));
                                c.S1 = unchecked(c.V0 - c.V1);
L_PushScaled:
                                c.V0 = unchecked(c.S1 << 16);
                                c.V1 = unchecked((uint)((int)c.V0 >> 16));
                                // A negative S1 is applied only if bit 0x4 of the word at
                                // 0x80072F20 is clear, and a positive one only if bit 0x8 is
                                // clear. Zero is never applied.
                                if ((int)(c.V1) < 0)
                                {
                                    c.V0 = 0x80070000;
                                    c.V0 = mem.ReadU32(c.V0 + 12064);
                                    c.V0 = c.V0 & 0x4;
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = unchecked(c.S1 << 16);
                                        goto L_PushApply;
                                    }
                                    c.V0 = unchecked(c.S1 << 16);
                                }
                                if ((int)(c.V1) <= 0)
                                {
                                    goto L_Countdown;
                                }
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU32(c.V0 + 12064);
                                c.V0 = c.V0 & 0x8;
                                if (c.V0 != 0)
                                {
                                    c.V0 = unchecked(c.S1 << 16);
                                    goto L_Countdown;
                                }
                                c.V0 = unchecked(c.S1 << 16);
L_PushApply:
                                c.V0 = unchecked((uint)((int)c.V0 >> 12));
                                c.A0 = 0x80090000;
                                c.A0 = unchecked(c.A0 + 29834);
                                // FP+2 is read before and after the 32-bit store. The change in
                                // that halfword is added to the halfword at 0x8009748A.
                                c.V1 = mem.ReadU32(c.FP);
                                c.S2 = mem.ReadU16(c.FP + 2);
                                c.V1 = unchecked(c.V1 - c.V0);
                                mem.WriteU32(c.FP, c.V1);
                                c.V0 = mem.ReadU16(c.FP + 2);
                                c.V1 = mem.ReadU16(c.A0);
                                c.V0 = unchecked(c.V0 - c.S2);
                                c.V1 = unchecked(c.V1 + c.V0);
                                mem.WriteU16(c.A0, (ushort)c.V1);
                            }
                        }
                    }
                }
L_Countdown:
                c.V0 = unchecked((uint)(short)mem.ReadU16(c.S3 + 126));
                if (c.V0 == 0)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = unchecked(c.V1 - 1);
                    mem.WriteU16(c.S3 + 126, (ushort)c.V0);
                }
                // Signed S4 is written to 0x80097448, and again to 0x80097450 at L_StoreClamp.
                // 0x8009744C gets S4-4 when S4 is 5 or more, else 0. For example S4=3 gives 0 and
                // S4=10 gives 6.
                c.V0 = unchecked(c.S4 << 16);
                c.V1 = unchecked((uint)((int)c.V0 >> 16));
                c.At = 0x80090000;
                mem.WriteU32(c.At + 29768, c.V1);
                c.V0 = unchecked((uint)((int)(c.V1) < 5 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.V0 = unchecked(c.V1 - 4);
                }
                else
                {
                    c.V0 = unchecked(c.V1 - 4);
                    c.At = 0x80090000;
                    mem.WriteU32(c.At + 29772, c.V0);
                    c.V0 = unchecked(c.S4 << 16);
                    goto L_StoreClamp;
                }
                c.At = 0x80090000;
                mem.WriteU32(c.At + 29772, 0);
                c.V0 = unchecked(c.S4 << 16);
L_StoreClamp:
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                c.At = 0x80090000;
                mem.WriteU32(c.At + 29776, c.V0);
                goto L_SaveState;
            }
            // Only reached when S3+44 is zero; A0 carries 0x80180B34 to RNZ1_InitializeEntity.
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 2868);
            c.RA = 0x801B8718;
            Recompiled.SoTN_rnz1.RNZ1_InitializeEntity(c, m);
L_SaveState:
            c.T0 = mem.ReadU16(c.SP + 40);
            mem.WriteU16(c.S3 + 124, (ushort)c.T0);
            c.T0 = mem.ReadU16(c.SP + 24);
            mem.WriteU16(c.S3 + 128, (ushort)c.T0);
            c.T0 = mem.ReadU16(c.SP + 32);
            mem.WriteU16(c.S3 + 130, (ushort)c.T0);
            c.T0 = mem.ReadU16(c.SP + 48);
            mem.WriteU16(c.S3 + 136, (ushort)c.T0);
            c.V0 = mem.ReadU16(c.SP + 16);
            mem.WriteU16(c.S3 + 140, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 18);
            mem.WriteU16(c.S3 + 142, (ushort)c.V0);
            // The callee-saved registers and RA are reloaded from the slots filled at entry, and
            // the frame is released.
            c.RA = mem.ReadU32(c.SP + 156);
            c.FP = mem.ReadU32(c.SP + 152);
            c.S7 = mem.ReadU32(c.SP + 148);
            c.S6 = mem.ReadU32(c.SP + 144);
            c.S5 = mem.ReadU32(c.SP + 140);
            c.S4 = mem.ReadU32(c.SP + 136);
            c.S3 = mem.ReadU32(c.SP + 132);
            c.S2 = mem.ReadU32(c.SP + 128);
            c.S1 = mem.ReadU32(c.SP + 124);
            c.S0 = mem.ReadU32(c.SP + 120);
            c.SP += 160;
        }
    }
}
