/*
 * Runs one update of an entity as a six-step state machine keyed on the halfword at entity+44,
 * then recolours and reshapes a chain of linked 52-byte records and writes four halfwords into a
 * grid. The entity pointer arrives in c.A0 and stays in c.S1 for the whole call. The saved c.S
 * registers, c.FP and c.RA sit in a 64-byte stack frame that the normal exits unwind at Epilogue.
 * Step 0 obtains an index stored at entity+100, and every later step finds the record chain again
 * as 0x80086FEC + 52 * index, so step 0 must succeed first. Bit 0x100 of the halfword at entity+48
 * picks mirrored constants throughout, and several steps write the words at 0x80072EF4 and
 * 0x80072EFC, which step 3 reads back.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_rno2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO2_EntityRedDoor(CpuContext c, IMemory m) {
        // The cast is unconditional, so an IMemory that is not a PSMemory throws
        // InvalidCastException here before anything is saved.
        var mem = (PSMemory)m;
        // Reserves 64 bytes: the saved values go at SP+24 through SP+60, and SP+16 is reused later
        // to hold the angle flag computed before the record loop.
        c.SP-=64;
        mem.WriteU32((c.SP + 28),((uint)(c.S1)));
        // c.S1 keeps the entity base for the whole call; every entity+N offset below is relative
        // to it.
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 60),((uint)(c.RA)));
        mem.WriteU32((c.SP + 56),((uint)(c.FP)));
        mem.WriteU32((c.SP + 52),((uint)(c.S7)));
        mem.WriteU32((c.SP + 48),((uint)(c.S6)));
        mem.WriteU32((c.SP + 44),((uint)(c.S5)));
        mem.WriteU32((c.SP + 40),((uint)(c.S4)));
        mem.WriteU32((c.SP + 36),((uint)(c.S3)));
        mem.WriteU32((c.SP + 32),((uint)(c.S2)));
        mem.WriteU32((c.SP + 24),((uint)(c.S0)));
        // Values 0 to 5 go through the jump table; 6 or more skip the whole state machine and
        // reach the drawing code with c.V1 still holding the step.
        c.V1 = mem.ReadU16(((uint)(c.S1 + (short)44)));
        c.V0 = (c.V1<6)?1u:0;
        if (c.V0 == 0){
        c.V0 = ((uint)(c.V1)<<2);
        }
        else
        {c.V0 = ((uint)(c.V1)<<2);
        // Table entry address = 0x801B0000 + 7420 + step * 4, e.g. step 3 reads the word at
        // 0x801B1D08; the six known targets map to labels and any other word is passed to
        // Dispatcher.Call.
        c.At=((uint)(0x801B0000));
        c.At = ((uint)(c.At + c.V0));
        c.V0 = mem.ReadU32((uint)(c.At + (short)7420));
        switch(c.V0){
        case 2149291308u: goto L_801B952C;
        case 2149292152u: goto L_801B9878;
        case 2149292548u: goto L_801B9A04;
        case 2149292724u: goto L_801B9AB4;
        case 2149292800u: goto L_801B9B00;
        case 2149292872u: goto L_801B9B48;
        default: Dispatcher.Call(c, m, c.V0); return;}
        // Step 0, one-time setup: InitializeEntity gets 0x801808A4 in c.A0, and the fields written
        // after it take effect on top of whatever it set.
        L_801B952C:
        c.A0=((uint)(0x80180000));
        c.A0 = ((uint)(c.A0 + (short)0x8A4));
        c.RA=(0x801B953C);RNO2_InitializeEntity(c, m);
        c.V0 = ((uint)(0 + (short)7));
        mem.WriteU16((uint)(c.S1 + (short)84),(ushort)(c.V0));
        c.V0 = ((uint)(0 + (short)1));
        mem.WriteU16((uint)(c.S1 + (short)86),(ushort)(c.V0));
        c.V0=((uint)(0x80070000));
        // +36 becomes the halfword at 0x800733FC minus 32; the same global minus 32 is copied into
        // each record's +38 further down.
        c.V0 = (ushort)mem.ReadU16((uint)(c.V0 + (short)13308));
        c.V1 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        mem.WriteU16((uint)(c.S1 + (short)20),((ushort)(0)));
        c.V0 = ((uint)(c.V0 + (short)-32));
        mem.WriteU16((uint)(c.S1 + (short)36),(ushort)(c.V0));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)6));
        // Both branches add 31 to +6; only the value kept for +134 differs: 4 when bit 0x100 of
        // +48 is clear, -4 (0xFFFC) when it is set.
        c.V1 = ((uint)(c.V1 & 0x100));
        c.V0 = ((uint)(c.V0 + (short)31));
        if (c.V1 == 0) {
            mem.WriteU16((uint)(c.S1 + (short)6),(ushort)(c.V0));
            c.V0 = ((uint)(0 + (short)4));
        }
        else {
            mem.WriteU16((uint)(c.S1 + (short)6),(ushort)(c.V0));
            c.V0 = unchecked((uint)(0 + (short)-4));
        }
        mem.WriteU16((uint)(c.S1 + (short)134),((ushort)(c.V0)));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)2));
        c.V1 = (ushort)mem.ReadU16((uint)(c.S1 + (short)134));
        c.A0 = ((uint)(0 + (short)4));
        // +2 is shifted by +134, so a halfword of 100 becomes 104 with the bit clear or 96 with it
        // set.
        c.V0 = ((uint)(c.V0 + c.V1));
        mem.WriteU16((uint)(c.S1 + (short)2),(ushort)(c.V0));
        c.V0=((uint)(0x80040000));
        // Calls the routine whose address is stored at 0x8003C7B8 with 4 and 3; its result is cut
        // to 16 bits and sign-extended, so 0xFFFF compares equal to -1.
        c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14408)));
        c.A1 = ((uint)(0 + (short)3));
        c.RA=(0x801B95B0);Dispatcher.Call(c, m, c.V0);
        c.V0 = ((uint)(c.V0)<<16);
        c.V0 = (uint)((int)c.V0>>16);
        c.V1=((uint)(0xFFFFFFFF));
        // On -1 the value is still stored at +100, then the entity goes to DestroyEntity_rno2 and
        // the call ends without any drawing.
        if (c.V0 != c.V1) {
            mem.WriteU32((uint)(c.S1 + (short)100),((uint)(c.V0)));
        }
        else {
            mem.WriteU32((uint)(c.S1 + (short)100),((uint)(c.V0)));
            c.A0 = ((uint)(c.S1 + (0)));
            c.RA=(0x801B95CC);DestroyEntity_rno2(c, m);
            goto Epilogue;
        }
        // T0 points at a source table of 8-byte rows at 0x80181334; one row is consumed per
        // record.
        c.T0=((uint)(0x80180000));
        c.T0 = ((uint)(c.T0 + (short)4916));
        c.S2 = ((uint)(0 + (0)));
        // Record address = 0x80086FEC + 52 * index, built as ((i * 3) * 4 + i) * 4; e.g. index 5
        // gives 15, 60, 65, then 260 bytes past the base. Each later step recomputes it the same
        // way.
        c.V1 = ((uint)mem.ReadU32((uint)(c.S1 + (short)100)));
        c.A0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)6));
        c.V0 = ((uint)(c.V1)<<1);
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0)<<2);
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0)<<2);
        c.V1=((uint)(0x80080000));
        c.V1 = ((uint)(c.V1 + (short)28652));
        c.S0 = ((uint)(c.V0 + c.V1));
        // A3 and A2 take the halfword at +6, already raised by 31, minus and plus 31; e.g. 131
        // gives 100 and 162.
        c.A3 = ((uint)(c.A0 + (short)-31));
        // Bit 0x800000 of the word at +52 is set on both paths.
        c.V0 = ((uint)mem.ReadU32((uint)(c.S1 + (short)52)));
        c.V1=((uint)(0x800000));
        c.V0 = ((uint)(c.V0 | c.V1));
        // The walk follows the link word at offset 0 of each record until it reads zero; it is
        // skipped only when the computed address is zero.
        if (c.S0 == 0) {
            mem.WriteU32((uint)(c.S1 + (short)52),((uint)(c.V0)));
        }
        else {
            mem.WriteU32((uint)(c.S1 + (short)52),((uint)(c.V0)));
            c.A2 = ((uint)(c.A0 + (short)31));
            c.A1 = ((uint)(0 + (short)127));
            // A0 runs 7 bytes ahead of T0, so A0-6 through A0 address bytes 1 to 7 of the current
            // row.
            c.A0 = ((uint)(c.T0 + (short)7));
            while (true) {
                Interrupts.Poll(c, m);
                // Row bytes 0 to 3 go to record offsets 12, 24, 36 and 48, bytes 4 to 6 to 13, 25
                // and 37, and byte 7 to 49.
                c.V0 = (byte)mem.ReadU8((c.T0));
                mem.WriteU8((uint)(c.S0 + (short)12),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-6));
                mem.WriteU8((uint)(c.S0 + (short)24),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-5));
                mem.WriteU8((uint)(c.S0 + (short)36),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-4));
                mem.WriteU8((uint)(c.S0 + (short)48),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-3));
                mem.WriteU8((uint)(c.S0 + (short)13),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-2));
                mem.WriteU8((uint)(c.S0 + (short)25),(byte)(c.V0));
                c.V0 = (byte)mem.ReadU8((uint)(c.A0 + (short)-1));
                mem.WriteU8((uint)(c.S0 + (short)37),(byte)(c.V0));
                c.V1 = (byte)mem.ReadU8((c.A0));
                c.V0 = ((uint)(0 + (short)31));
                // Every record gets 31 at +26 and 408 at +14.
                mem.WriteU16((uint)(c.S0 + (short)26),(ushort)(c.V0));
                c.V0 = ((uint)(0 + (short)408));
                mem.WriteU16((uint)(c.S0 + (short)14),(ushort)(c.V0));
                mem.WriteU8((uint)(c.S0 + (short)49),(byte)(c.V1));
                c.V0=((uint)(0x80070000));
                c.V0 = (ushort)mem.ReadU16((uint)(c.V0 + (short)13308));
                // +10 and +22 get A3, +34 and +46 get A2, and +38 the global minus 32; the else
                // branch only repeats the same stores.
                mem.WriteU16((uint)(c.S0 + (short)22),((ushort)(c.A3)));
                mem.WriteU16((uint)(c.S0 + (short)10),((ushort)(c.A3)));
                mem.WriteU16((uint)(c.S0 + (short)46),((ushort)(c.A2)));
                mem.WriteU16((uint)(c.S0 + (short)34),((ushort)(c.A2)));
                c.V0 = ((uint)(c.V0 + (short)-32));
                if (c.S2 != 0) {
                    mem.WriteU16((uint)(c.S0 + (short)38),(ushort)(c.V0));
                }
                else {
                    mem.WriteU16((uint)(c.S0 + (short)38),(ushort)(c.V0));
                    mem.WriteU16((uint)(c.S0 + (short)22),((ushort)(c.A3)));
                    mem.WriteU16((uint)(c.S0 + (short)10),((ushort)(c.A3)));
                    mem.WriteU16((uint)(c.S0 + (short)46),((ushort)(c.A2)));
                    mem.WriteU16((uint)(c.S0 + (short)34),((ushort)(c.A2)));
                }
                // +50 is reset to 6 and the twelve bytes at 4-6, 16-18, 28-30 and 40-42 all become
                // 127.
                c.V0 = ((uint)(0 + (short)6));
                mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                c.V0 = ((uint)(0 + (short)2));
                mem.WriteU8((uint)(c.S0 + (short)5),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)6),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)4),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)17),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)18),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)16),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)29),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)30),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)28),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)41),(byte)(c.A1));
                mem.WriteU8((uint)(c.S0 + (short)42),(byte)(c.A1));
                // Bit 8 of +50 is set on at most one record: the third (S2 == 2) when bit 0x100 of
                // +48 is clear, the second (S2 == 1) when it is set. The record loop near the end
                // skips records carrying bit 8.
                if (c.S2 != c.V0) {
                    mem.WriteU8((uint)(c.S0 + (short)40),(byte)(c.A1));
                }
                else {
                    mem.WriteU8((uint)(c.S0 + (short)40),(byte)(c.A1));
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                    c.V0 = ((uint)(c.V0 & 0x100));
                    if (c.V0 == 0) {
                        c.V0 = ((uint)(0 + (short)1));
                        c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                        c.V0 = ((uint)(c.V0 | 8));
                        mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                    }
                }
                c.V0 = ((uint)(0 + (short)1));
                if (c.S2 != c.V0) {
                    c.A0 = ((uint)(c.A0 + (short)8));
                }
                else {
                    c.A0 = ((uint)(c.A0 + (short)8));
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                    c.V0 = ((uint)(c.V0 & 0x100));
                    if (c.V0 != 0) {
                        c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                        c.V0 = ((uint)(c.V0 | 8));
                        mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                    }
                }
                // S2 counts records from 0; T0 and A0 both advance one 8-byte row per record.
                c.S2 = ((uint)(c.S2 + (short)1));
                c.S0 = ((uint)mem.ReadU32((c.S0)));
                if (c.S0 == 0) {
                    break;
                }
                c.T0 = ((uint)(c.T0 + (short)8));
            }
            c.T0 = ((uint)(c.T0 + (short)8));
        }
        c.A0 = ((uint)(c.S1 + (0)));
        // A nonzero result from func_801B9458 calls the routine at 0x8003C858 and jumps straight
        // to step 4; zero keeps +132 at 3072 and marks the first three records with bit 8.
        c.RA=(0x801B977C);func_801B9458(c, m);
        if (c.V0 == 0) {
            c.V0 = ((uint)(0 + (short)3072));
        }
        else {
            c.V0 = ((uint)(0 + (short)3072));
            // With bit 0x100 clear the routine is called with 1602, 96, -6 and +132 becomes 4096;
            // with it set the call uses 1602, 96, 6 and +132 becomes 2048. The bit is read again
            // after the first call, and the second call happens only if it is set by then.
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
            c.V0 = ((uint)(c.V0 & 0x100));
            if (c.V0 != 0) {
                c.A0 = ((uint)(0 + (short)1602));
            }
            else {
                c.A0 = ((uint)(0 + (short)1602));
                c.A1 = ((uint)(0 + (short)96));
                c.V0=((uint)(0x80040000));
                c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
                c.A2 = unchecked((uint)(0 + (short)-6));
                c.RA=(0x801B97B0);Dispatcher.Call(c, m, c.V0);
                c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                c.V1 = ((uint)(0 + (short)4096));
                c.V0 = ((uint)(c.V0 & 0x100));
                if (c.V0 == 0) {
                    mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V1)));
                    goto AfterOpenCalls;
                }
                mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V1)));
                c.A0 = ((uint)(0 + (short)1602));
            }
            c.A1 = ((uint)(0 + (short)96));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
            c.A2 = ((uint)(0 + (short)6));
            c.RA=(0x801B97E0);Dispatcher.Call(c, m, c.V0);
            c.V0 = ((uint)(0 + (short)2048));
            mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
            // Enters step 4 directly: +86 is cleared, the words at 0x800733E4 and 0x80072EF4
            // become 0, and 0x80072EFC becomes 24.
            AfterOpenCalls:
            c.V0 = ((uint)(0 + (short)4));
            mem.WriteU16((uint)(c.S1 + (short)44),(ushort)(c.V0));
            c.V0 = ((uint)(0 + (short)24));
            mem.WriteU16((uint)(c.S1 + (short)86),((ushort)(0)));
            c.At=((uint)(0x80070000));
            mem.WriteU32((uint)(c.At + (short)13284),(uint)(0));
            c.At=((uint)(0x80070000));
            mem.WriteU32((uint)(c.At + (short)12020),(uint)(0));
            c.At=((uint)(0x80070000));
            mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
            goto ReadStep;
        }
        // Zero result: 3072, still in V0, is stored at +132, then bit 8 of +50 is set on the
        // chain's first records; the step number is not written here.
        c.V1 = ((uint)mem.ReadU32((uint)(c.S1 + (short)100)));
        mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
        c.V0 = ((uint)(c.V1)<<1);
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0)<<2);
        c.V0 = ((uint)(c.V0 + c.V1));
        c.V0 = ((uint)(c.V0)<<2);
        c.V1=((uint)(0x80080000));
        c.V1 = ((uint)(c.V1 + (short)28652));
        c.S0 = ((uint)(c.V0 + c.V1));
        if (c.S0 == 0) {
            c.S2 = ((uint)(0 + (0)));
            goto ReadStep;
        }
        c.S2 = ((uint)(0 + (0)));
        // S2 is incremented before the compare, so the walk stops right after marking the third
        // record even if more follow; a shorter chain is marked to its end.
        c.V1 = ((uint)(0 + (short)3));
        do {
            Interrupts.Poll(c, m);
            c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
            c.S2 = ((uint)(c.S2 + (short)1));
            c.V0 = ((uint)(c.V0 | 8));
            if (c.S2 == c.V1) {
                mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                goto ReadStep;
            }
            mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
            c.S0 = ((uint)mem.ReadU32((c.S0)));
        } while (c.S0 != 0);
        goto ReadStep;
        // Step 1 waits until the halfword at 0x800733EC differs from RNO2_GetSideToPlayer's
        // result, then goes on only if the halfword at 0x80073404 equals 1, or equals 25 while the
        // word at 0x8003C9A0 is nonzero.
        L_801B9878:
        c.S0=((uint)(0x80070000));
        c.S0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)13292));
        c.RA=(0x801B9888);RNO2_GetSideToPlayer(c, m);
        if (c.S0 == c.V0) {
            c.V0 = ((uint)(0 + (short)25));
            goto ReadStep;
        }
        c.V0 = ((uint)(0 + (short)25));
        c.V1=((uint)(0x80070000));
        c.V1 = (ushort)mem.ReadU16((uint)(c.V1 + (short)13316));
        if (c.V1 != c.V0) {
            c.V0 = ((uint)(0 + (short)1));
        }
        else {
            c.V0 = ((uint)(0 + (short)1));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-13920)));
            if (c.V0 != 0) {
                c.V0 = ((uint)(0 + (short)1));
                goto TryOpen;
            }
            c.V0 = ((uint)(0 + (short)1));
        }
        // Reached with V0 = 1, so this tests the halfword against 1; the case of 25 with a zero
        // word also fails here.
        if (c.V1 != c.V0) {
            goto ReadStep;
        }
        TryOpen:
        c.A0 = ((uint)(c.S1 + (0)));
        // func_801B9458 must return nonzero too; otherwise the step stays 1 and the test repeats
        // on the next call.
        c.RA=(0x801B98C8);func_801B9458(c, m);
        if (c.V0 == 0) {
            goto ReadStep;
        }
        // Same pattern as step 0: 0x8003C858 gets 1602, 96, -6 when bit 0x100 of +48 is clear, and
        // 1602, 96, 6 when it is set, or becomes set after the first call.
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 != 0) {
            c.A0 = ((uint)(0 + (short)1602));
        }
        else {
            c.A0 = ((uint)(0 + (short)1602));
            c.A1 = ((uint)(0 + (short)96));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
            c.A2 = unchecked((uint)(0 + (short)-6));
            c.RA=(0x801B98FC);Dispatcher.Call(c, m, c.V0);
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
            c.V0 = ((uint)(c.V0 & 0x100));
            if (c.V0 == 0) {
                c.A0 = ((uint)(0 + (short)1602));
                goto AfterTryOpenCalls;
            }
            c.A0 = ((uint)(0 + (short)1602));
        }
        c.A1 = ((uint)(0 + (short)96));
        c.V0=((uint)(0x80040000));
        c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
        c.A2 = ((uint)(0 + (short)6));
        c.RA=(0x801B9928);Dispatcher.Call(c, m, c.V0);
        AfterTryOpenCalls:
        c.V0 = ((uint)mem.ReadU32((uint)(c.S1 + (short)100)));
        c.V1 = ((uint)(c.V0)<<1);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V0=((uint)(0x80080000));
        c.V0 = ((uint)(c.V0 + (short)28652));
        c.S0 = ((uint)(c.V1 + c.V0));
        if (c.S0 == 0) {
            c.S2 = ((uint)(0 + (0)));
        }
        else {
            c.S2 = ((uint)(0 + (0)));
            c.A0 = ((uint)(0 + (short)1));
            c.V1 = ((uint)(0 + (short)2));
            while (true) {
                Interrupts.Poll(c, m);
                if (c.S2 == c.A0) {
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                    c.V0 = ((uint)(c.V0 & 0x100));
                    if (c.V0 == 0) {
                        c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                        c.V0 = ((uint)(c.V0 & 0xFFF7));
                        mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                    }
                }
                if (c.S2 == c.V1) {
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                    c.V0 = ((uint)(c.V0 & 0x100));
                    if (c.V0 != 0) {
                        c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                        c.V0 = ((uint)(c.V0 & 0xFFF7));
                        mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                    }
                }
                if (c.S2 == 0) {
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                    c.V0 = ((uint)(c.V0 & 0xFFF7));
                    mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                }
                c.S0 = ((uint)mem.ReadU32((c.S0)));
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = ((uint)(c.S2 + (short)1));
            }
            c.S2 = ((uint)(c.S2 + (short)1));
        }
        // +86 is cleared, 0x80072EF4 becomes 0, 0x80072EFC becomes 2, and SetStep stores the step
        // plus one.
        c.V0 = ((uint)(0 + (short)2));
        mem.WriteU16((uint)(c.S1 + (short)86),((ushort)(0)));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12020),(uint)(0));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)44));
        c.V0 = ((uint)(c.V0 + (short)1));
        goto SetStep;
        // Step 2 moves +132 by 32 per call toward 4096 (bit 0x100 clear) or toward 2048 (bit set),
        // clamps at that target and advances on the call that lands on it; from 3072 that takes 32
        // calls either way.
        L_801B9A04:
        c.V0 = ((uint)(0 + (short)24));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12020),(uint)(0));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 == 0) {
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)132));
            c.V0 = ((uint)(c.V0 + (short)32));
            mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
            // +132 is compared as a signed 16-bit value; 4096 or more is clamped to 4096.
            c.V0 = ((uint)(c.V0)<<16);
            c.V0 = (uint)((int)c.V0>>16);
            c.V0 = (((int)c.V0)<4096)?1u:0;
            if (c.V0 != 0) {
                c.V0 = ((uint)(0 + (short)4096));
            }
            else {
                c.V0 = ((uint)(0 + (short)4096));
                mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
            }
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + (short)132));
            c.V0 = ((uint)(0 + (short)4096));
            if (c.V1 != c.V0) {
                goto ReadStep;
            }
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)44));
            c.V0 = ((uint)(c.V0 + (short)1));
            goto SetStep;
        }
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)132));
        c.V0 = ((uint)(c.V0 + (short)-32));
        mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
        c.V0 = ((uint)(c.V0)<<16);
        c.V0 = (uint)((int)c.V0>>16);
        // Results below 2049 are clamped to 2048, so overshooting snaps back to it.
        c.V0 = (((int)c.V0)<2049)?1u:0;
        if (c.V0 == 0) {
            c.V0 = ((uint)(0 + (short)2048));
        }
        else {
            c.V0 = ((uint)(0 + (short)2048));
            mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
        }
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + (short)132));
        c.V0 = ((uint)(0 + (short)2048));
        if (c.V1 != c.V0) {
            goto ReadStep;
        }
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)44));
        c.V0 = ((uint)(c.V0 + (short)1));
        goto SetStep;
        // Step 3: if the signed word at 0x80072EFC is 4 or more the call ends here, skipping all
        // drawing. Otherwise 0x80072EF4 gets 0x2000 (bit set) or 0x8000 (bit clear) and 0x80072EFC
        // gets 3. Step 3 never writes +44 itself.
        L_801B9AB4:
        c.V0=((uint)(0x80070000));
        c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)12028)));
        c.V0 = (((int)c.V0)<4)?1u:0;
        if (c.V0 == 0) {
            goto Epilogue;
        }
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 != 0) {
            c.V0 = ((uint)(0 + (short)8192));
        }
        else {
            c.V0 = ((uint)(0 + (short)8192));
            c.V0 = ((uint)(0x8000));
        }
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12020),((uint)(c.V0)));
        c.V0 = ((uint)(0 + (short)3));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
        goto ReadStep;
        // Step 4 writes 0x8000 (bit set) or 0x2000 (bit clear), the reverse of step 3, to
        // 0x80072EF4 and 4 to 0x80072EFC, then advances to step 5 once func_801B9458 returns zero.
        L_801B9B00:
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 != 0) {
            c.V0 = ((uint)(0x8000));
        }
        else {
            c.V0 = ((uint)(0x8000));
            c.V0 = ((uint)(0 + (short)8192));
        }
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12020),((uint)(c.V0)));
        c.V0 = ((uint)(0 + (short)4));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
        c.A0 = ((uint)(c.S1 + (0)));
        c.RA=(0x801B9B34);func_801B9458(c, m);
        if (c.V0 != 0) {
            goto ReadStep;
        }
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)44));
        c.V0 = ((uint)(c.V0 + (short)1));
        goto SetStep;
        // Step 5 mirrors step 2, moving +132 by 32 back toward 3072: down with bit 0x100 clear, up
        // with it set, using the same clamp-and-land test.
        L_801B9B48:
        c.V0 = ((uint)(0 + (short)4));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12020),(uint)(0));
        c.At=((uint)(0x80070000));
        mem.WriteU32((uint)(c.At + (short)12028),((uint)(c.V0)));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 == 0) {
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)132));
            c.V0 = ((uint)(c.V0 + (short)-32));
            mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
            c.V0 = ((uint)(c.V0)<<16);
            c.V0 = (uint)((int)c.V0>>16);
            // With the bit clear, results above 3072 are kept and 3072 or lower are clamped; e.g.
            // 3090 becomes 3058, then 3072.
            c.V0 = (((int)c.V0)<3073)?1u:0;
            if (c.V0 == 0) {
                c.V0 = ((uint)(0 + (short)3072));
                goto CheckClosed;
            }
            c.V0 = ((uint)(0 + (short)3072));
        }
        else {
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)132));
            c.V0 = ((uint)(c.V0 + (short)32));
            mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
            c.V0 = ((uint)(c.V0)<<16);
            c.V0 = (uint)((int)c.V0>>16);
            // With the bit set, results below 3072 are kept and 3072 or more are clamped.
            c.V0 = (((int)c.V0)<3072)?1u:0;
            if (c.V0 != 0) {
                c.V0 = ((uint)(0 + (short)3072));
                goto CheckClosed;
            }
            c.V0 = ((uint)(0 + (short)3072));
        }
        mem.WriteU16((uint)(c.S1 + (short)132),((ushort)(c.V0)));
        // At exactly 3072 every record gets bit 8 again, 0x8003C858 is called with 1615 and 96 as
        // in step 1, +86 becomes 1, and the step returns to 1.
        CheckClosed:
        c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + (short)132));
        c.V0 = ((uint)(0 + (short)3072));
        if (c.V1 != c.V0) {
            goto ReadStep;
        }
        c.V0 = ((uint)mem.ReadU32((uint)(c.S1 + (short)100)));
        c.V1 = ((uint)(c.V0)<<1);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V0=((uint)(0x80080000));
        c.V0 = ((uint)(c.V0 + (short)28652));
        c.S0 = ((uint)(c.V1 + c.V0));
        if (c.S0 != 0) {
            do {
                Interrupts.Poll(c, m);
                c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                c.V0 = ((uint)(c.V0 | 8));
                mem.WriteU16((uint)(c.S0 + (short)50),(ushort)(c.V0));
                c.S0 = ((uint)mem.ReadU32((c.S0)));
            } while (c.S0 != 0);
        }
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 != 0) {
            c.A0 = ((uint)(0 + (short)1615));
        }
        else {
            c.A0 = ((uint)(0 + (short)1615));
            c.A1 = ((uint)(0 + (short)96));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
            c.A2 = unchecked((uint)(0 + (short)-6));
            c.RA=(0x801B9C50);Dispatcher.Call(c, m, c.V0);
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
            c.V0 = ((uint)(c.V0 & 0x100));
            if (c.V0 == 0) {
                c.A0 = ((uint)(0 + (short)1615));
                goto AfterCloseCalls;
            }
            c.A0 = ((uint)(0 + (short)1615));
        }
        c.A1 = ((uint)(0 + (short)96));
        c.V0=((uint)(0x80040000));
        c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14248)));
        c.A2 = ((uint)(0 + (short)6));
        c.RA=(0x801B9C7C);Dispatcher.Call(c, m, c.V0);
        AfterCloseCalls:
        c.V0 = ((uint)(0 + (short)1));
        mem.WriteU16((uint)(c.S1 + (short)86),(ushort)(c.V0));
        // SetStep expects the new step in V0; ReadStep reloads +44 so the code below sees the step
        // as changed during this call.
        SetStep:
        mem.WriteU16((uint)(c.S1 + (short)44),(ushort)(c.V0));
        ReadStep:
        c.V1 = (ushort)mem.ReadU16((uint)(c.S1 + (short)44));
        }
        // Reached from every step except the early exits in steps 0 and 3. Unless the step is 1,
        // the routines whose addresses are held at 0x8003C820 (called with 1, 32) and 0x8003C824
        // (called with 1, 1) run first.
        c.V0 = ((uint)(0 + (short)1));
        if (c.V1 == c.V0) {
            c.A0 = ((uint)(0 + (short)1));
        }
        else {
            c.A0 = ((uint)(0 + (short)1));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14304)));
            c.A1 = ((uint)(0 + (short)32));
            c.RA=(0x801B9CAC);Dispatcher.Call(c, m, c.V0);
            c.A0 = ((uint)(0 + (short)1));
            c.V0=((uint)(0x80040000));
            c.V0 = ((uint)mem.ReadU32((uint)(c.V0 + (short)-14300)));
            c.A1 = ((uint)(0 + (short)1));
            c.RA=(0x801B9CC4);Dispatcher.Call(c, m, c.V0);
        }
        // S4 = +2 - +134 ± 1: with +134 = 4 and the bit clear this is +2 - 3, with +134 = -4 and
        // the bit set +2 + 3; e.g. +2 = 104 gives 101 or 107.
        c.A0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)2));
        c.V1 = (ushort)mem.ReadU16((uint)(c.S1 + (short)134));
        c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
        c.V0 = ((uint)(c.V0 & 0x100));
        if (c.V0 == 0) {
            c.A0 = ((uint)(c.A0 - c.V1));
            c.S4 = ((uint)(c.A0 + (short)1));
        }
        else {
            c.A0 = ((uint)(c.A0 - c.V1));
            c.S4 = ((uint)(c.A0 + (short)-1));
        }
        c.V0 = ((uint)mem.ReadU32((uint)(c.S1 + (short)100)));
        c.V1 = ((uint)(c.V0)<<1);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V1 = ((uint)(c.V1 + c.V0));
        c.V1 = ((uint)(c.V1)<<2);
        c.V0=((uint)(0x80080000));
        c.V0 = ((uint)(c.V0 + (short)28652));
        c.S0 = ((uint)(c.V1 + c.V0));
        // S3 is +132 sign-extended and is the angle passed to rcos and rsin; SP+16 keeps whether
        // S3 < 3585. FP = (+132 & 0x3FF) >> 4, in 0 to 63, S6 copies it and S5 = FP + 63; e.g.
        // 3584 gives 512, FP 32, S5 95, while 2048, 3072 and 4096 give FP 0.
        c.V1 = (ushort)mem.ReadU16((uint)(c.S1 + (short)132));
        if (c.S0 == 0) {
            c.S2 = ((uint)(0 + (0)));
        }
        else {
            c.S2 = ((uint)(0 + (0)));
            c.V0 = ((uint)(c.V1)<<16);
            c.S3 = (uint)((int)c.V0>>16);
            c.T1 = (((int)c.S3)<3585)?1u:0;
            mem.WriteU32((uint)(c.SP + (short)16),((uint)(c.T1)));
            c.V0 = ((uint)(c.V1 & 0x3ff));
            c.FP = ((uint)(c.V0)>>4);
            c.S6 = c.FP;
            c.S5 = ((uint)(c.FP + (short)63));
            while (true) {
                Interrupts.Poll(c, m);
                // Records with bit 8 of +50 set are left untouched; only their link is followed.
                c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)50));
                c.V0 = ((uint)(c.V0 & 8));
                if (c.V0 == 0) {
                    // Bit 0x100 clear: record 0 is built from rcos and rsin and later records
                    // reuse S7; the set-bit handling starts at the S2 test further down.
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)48));
                    c.V0 = ((uint)(c.V0 & 0x100));
                    if (c.V0 == 0) {
                        if (c.S2 != 0) {
                            c.V0 = ((uint)(0 + (short)4096));
                        }
                        else {
                            // Record 0: S7 = S4 + 2 * (rcos(S3) >> 8) with an arithmetic shift;
                            // e.g. a result of 2048 gives S4 + 16. S7 is assigned only for record
                            // 0, and later records reuse that value.
                            c.V0 = ((uint)(0 + (short)4096));
                            c.A0 = c.S3;
                            c.RA=(0x801B9D78);SoTN_main.rcos(c, m);
                            c.V0 = (uint)((int)c.V0>>8);
                            c.V0 = ((uint)(c.V0)<<1);
                            c.V0 = ((uint)(c.S4 + c.V0));
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16((uint)(c.S0 + (short)32),((ushort)(c.S7)));
                            mem.WriteU16((uint)(c.S0 + (short)8),((ushort)(c.S7)));
                            // The rsin result r gives an offset of (3 * (r >> 4)) >> 7; e.g. r =
                            // 4096 gives 256, 768, then 6. +20 and +44 become +8 minus that
                            // offset.
                            c.RA=(0x801B9D98);SoTN_main.rsin(c, m);
                            c.V0 = (uint)((int)c.V0>>4);
                            c.V1 = ((uint)(c.V0)<<1);
                            c.V1 = ((uint)(c.V1 + c.V0));
                            c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)8));
                            c.V1 = (uint)((int)c.V1>>7);
                            c.V0 = ((uint)(c.V0 - c.V1));
                            mem.WriteU16((uint)(c.S0 + (short)44),((ushort)(c.V0)));
                            mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.V0)));
                            // From S3 = 3969 upward, +20 and +44 are overridden to +8 + 1.
                            c.V0 = (((int)c.S3)<3969)?1u:0;
                            if (c.V0 == 0) {
                                c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)8));
                                c.V0 = ((uint)(c.V0 + (short)1));
                                mem.WriteU16((uint)(c.S0 + (short)44),((ushort)(c.V0)));
                                mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.V0)));
                            }
                            // The byte pairs at +12/+36 and +24/+48 get 177 and 183 when S3 < 3585
                            // (flag read back from SP+16), otherwise 178 and 182.
                            c.T1 = ((uint)mem.ReadU32((uint)(c.SP + (short)16)));
                            if (c.T1 != 0) {
                                c.V0 = ((uint)(0 + (short)178));
                                c.V0 = ((uint)(0 + (short)177));
                                mem.WriteU8((uint)(c.S0 + (short)36),(byte)(c.V0));
                                mem.WriteU8((uint)(c.S0 + (short)12),(byte)(c.V0));
                                c.V0 = ((uint)(0 + (short)183));
                            }
                            else {
                                c.V0 = ((uint)(0 + (short)178));
                                mem.WriteU8((uint)(c.S0 + (short)36),(byte)(c.V0));
                                mem.WriteU8((uint)(c.S0 + (short)12),(byte)(c.V0));
                                c.V0 = ((uint)(0 + (short)182));
                            }
                            mem.WriteU8((uint)(c.S0 + (short)48),(byte)(c.V0));
                            mem.WriteU8((uint)(c.S0 + (short)24),(byte)(c.V0));
                            // The right-side shade at 16-18 and 40-42 is 127 - FP, except at
                            // exactly 4096, where it is 63.
                            c.V0 = ((uint)(0 + (short)4096));
                            if (c.S3 != c.V0) {
                                c.V0 = ((uint)(0 + (short)127));
                                goto SubtractShade;
                            }
                            c.V0 = ((uint)(0 + (short)127));
                            c.V0 = ((uint)(0 + (short)63));
                            goto StoreRightShade;
                        }
                        // Later records with the bit clear: +8/+32 get S4 and +20/+44 get S7; the
                        // left shade at 4-6 and 28-30 is FP (via S6), or 63 when S3 is exactly
                        // 4096.
                        mem.WriteU16((uint)(c.S0 + (short)32),((ushort)(c.S4)));
                        mem.WriteU16((uint)(c.S0 + (short)8),((ushort)(c.S4)));
                        mem.WriteU16((uint)(c.S0 + (short)44),((ushort)(c.S7)));
                        if (c.S3 != c.V0) {
                            mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.S7)));
                        }
                        else {
                            mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.S7)));
                            c.V0 = ((uint)(0 + (short)63));
                            goto StoreLeftShade;
                        }
                        mem.WriteU8((uint)(c.S0 + (short)5),(byte)(c.S6));
                        mem.WriteU8((uint)(c.S0 + (short)6),(byte)(c.S6));
                        mem.WriteU8((uint)(c.S0 + (short)4),(byte)(c.S6));
                        mem.WriteU8((uint)(c.S0 + (short)29),(byte)(c.S6));
                        mem.WriteU8((uint)(c.S0 + (short)30),(byte)(c.S6));
                        mem.WriteU8((uint)(c.S0 + (short)28),(byte)(c.S6));
                        goto NextPrim;
                    }
                    // Bit 0x100 set: records after the first go to RightStraight with S7 - 1;
                    // record 0 is computed next.
                    if (c.S2 != 0) {
                        c.V0 = ((uint)(c.S7 + (short)-1));
                        goto RightStraight;
                    }
                    c.V0 = ((uint)(c.S7 + (short)-1));
                    c.A0 = c.S3;
                    // Mirrored record 0: S7 = S4 + 2 * (rcos >> 8) goes to +20/+44, and +8/+32
                    // become +20 plus the rsin offset rather than minus.
                    c.RA=(0x801B9E6C);SoTN_main.rcos(c, m);
                    c.V0 = (uint)((int)c.V0>>8);
                    c.V0 = ((uint)(c.V0)<<1);
                    c.V0 = ((uint)(c.S4 + c.V0));
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    mem.WriteU16((uint)(c.S0 + (short)44),((ushort)(c.S7)));
                    mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.S7)));
                    c.RA=(0x801B9E8C);SoTN_main.rsin(c, m);
                    c.V0 = (uint)((int)c.V0>>4);
                    c.V1 = ((uint)(c.V0)<<1);
                    c.V1 = ((uint)(c.V1 + c.V0));
                    c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)20));
                    c.V1 = (uint)((int)c.V1>>7);
                    c.V0 = ((uint)(c.V0 + c.V1));
                    mem.WriteU16((uint)(c.S0 + (short)32),((ushort)(c.V0)));
                    mem.WriteU16((uint)(c.S0 + (short)8),((ushort)(c.V0)));
                    // Below S3 = 2176, +8 and +32 are overridden to +20 - 1.
                    c.V0 = (((int)c.S3)<2176)?1u:0;
                    if (c.V0 == 0) {
                        c.V0 = (((int)c.S3)<2560)?1u:0;
                    }
                    else {
                        c.V0 = (((int)c.S3)<2560)?1u:0;
                        c.V0 = (ushort)mem.ReadU16((uint)(c.S0 + (short)20));
                        c.V0 = ((uint)(c.V0 + (short)-1));
                        mem.WriteU16((uint)(c.S0 + (short)32),((ushort)(c.V0)));
                        mem.WriteU16((uint)(c.S0 + (short)8),((ushort)(c.V0)));
                        c.V0 = (((int)c.S3)<2560)?1u:0;
                    }
                    // Below 2560 the pairs get 178/182 and above 2560 they get 177/183; at exactly
                    // 2560 neither pair is rewritten on this call.
                    if (c.V0 == 0) {
                        c.V0 = ((uint)(0 + (short)178));
                    }
                    else {
                        c.V0 = ((uint)(0 + (short)178));
                        mem.WriteU8((uint)(c.S0 + (short)36),(byte)(c.V0));
                        mem.WriteU8((uint)(c.S0 + (short)12),(byte)(c.V0));
                        c.V0 = ((uint)(0 + (short)182));
                        mem.WriteU8((uint)(c.S0 + (short)48),(byte)(c.V0));
                        mem.WriteU8((uint)(c.S0 + (short)24),(byte)(c.V0));
                    }
                    c.V0 = (((int)c.S3)<2561)?1u:0;
                    if (c.V0 != 0) {
                        c.V0 = ((uint)(0 + (short)2048));
                    }
                    else {
                        c.V0 = ((uint)(0 + (short)2048));
                        c.V0 = ((uint)(0 + (short)177));
                        mem.WriteU8((uint)(c.S0 + (short)36),(byte)(c.V0));
                        mem.WriteU8((uint)(c.S0 + (short)12),(byte)(c.V0));
                        c.V0 = ((uint)(0 + (short)183));
                        mem.WriteU8((uint)(c.S0 + (short)48),(byte)(c.V0));
                        mem.WriteU8((uint)(c.S0 + (short)24),(byte)(c.V0));
                        c.V0 = ((uint)(0 + (short)2048));
                    }
                    // Left shade is 127 at exactly 2048, otherwise S5 = FP + 63; e.g. at 2560,
                    // 2560 & 0x3FF = 512, FP = 32, shade 95.
                    if (c.S3 != c.V0) {
                        c.V0 = ((uint)(0 + (short)127));
                        goto StoreLeftGradient;
                    }
                    c.V0 = ((uint)(0 + (short)127));
                    StoreLeftShade:
                    mem.WriteU8((uint)(c.S0 + (short)5),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)6),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)4),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)29),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)30),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)28),(byte)(c.V0));
                    goto NextPrim;
                    StoreLeftGradient:
                    mem.WriteU8((uint)(c.S0 + (short)5),(byte)(c.S5));
                    mem.WriteU8((uint)(c.S0 + (short)6),(byte)(c.S5));
                    mem.WriteU8((uint)(c.S0 + (short)4),(byte)(c.S5));
                    mem.WriteU8((uint)(c.S0 + (short)29),(byte)(c.S5));
                    mem.WriteU8((uint)(c.S0 + (short)30),(byte)(c.S5));
                    mem.WriteU8((uint)(c.S0 + (short)28),(byte)(c.S5));
                    goto NextPrim;
                    // +8/+32 get S7 - 1 and +20/+44 get S4; the right shade is 63 at exactly 2048,
                    // otherwise 63 - FP.
                    RightStraight:
                    mem.WriteU16((uint)(c.S0 + (short)32),((ushort)(c.V0)));
                    mem.WriteU16((uint)(c.S0 + (short)8),((ushort)(c.V0)));
                    c.V0 = ((uint)(0 + (short)2048));
                    mem.WriteU16((uint)(c.S0 + (short)44),((ushort)(c.S4)));
                    if (c.S3 != c.V0) {
                        mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.S4)));
                    }
                    else {
                        mem.WriteU16((uint)(c.S0 + (short)20),((ushort)(c.S4)));
                        c.V0 = ((uint)(0 + (short)63));
                        goto StoreRightShade;
                    }
                    c.V0 = ((uint)(0 + (short)63));
                    // SubtractShade expects its start value in V0 and subtracts FP;
                    // StoreRightShade writes V0 to the six right-side bytes.
                    SubtractShade:
                    c.V0 = ((uint)(c.V0 - c.FP));
                    StoreRightShade:
                    mem.WriteU8((uint)(c.S0 + (short)17),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)18),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)16),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)41),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)42),(byte)(c.V0));
                    mem.WriteU8((uint)(c.S0 + (short)40),(byte)(c.V0));
                }
                // S2 rises after each record, skipped or not, so it is the record's position in
                // the chain.
                NextPrim:
                c.S0 = ((uint)mem.ReadU32((c.S0)));
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = ((uint)(c.S2 + (short)1));
            }
            c.S2 = ((uint)(c.S2 + (short)1));
        }
        // The low byte of +48 picks a 16-byte row of the halfword table at 0x801809C4: the first
        // four entries when +86 is nonzero, the four at +8 otherwise; e.g. a low byte of 2 reads
        // from 0x801809E4 or 0x801809EC.
        c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + (short)86));
        c.A0 = (byte)mem.ReadU8((uint)(c.S1 + (short)48));
        if (c.V0 == 0) {
            c.S2 = ((uint)(0 + (0)));
        }
        else {
            c.S2 = ((uint)(0 + (0)));
            c.A3=((uint)(0x80070000));
            c.A3 = ((uint)(c.A3 + (short)12430));
            c.V1=((uint)(0x80180000));
            c.V1 = ((uint)(c.V1 + (short)2500));
            c.V0 = ((uint)(c.A0)<<4);
            c.A2 = ((uint)(c.V0 + c.V1));
            // A1 takes -24, -8, 8 and 24, so the four writes land 16 units apart along the +6
            // axis.
            c.A1 = unchecked((uint)(0 + (short)-24));
            while (true) {
                Interrupts.Poll(c, m);
                // Address = word at 0x80073084 + 2 * (((+2 + g0) >> 4) + 16 * w * ((+6 + A1 + g4)
                // >> 4)), where g0 and g4 are the halfwords at 0x8007308E and 0x80073092 and w is
                // the word at 0x800730A4. Each sum is cut to 16 bits and sign-extended before the
                // shift, and only LO of the product is used. E.g. 40, 56 and w = 3 give 2 + 144 =
                // 146, byte offset 292.
                c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)6));
                c.V1 = (ushort)mem.ReadU16((uint)(c.A3 + (short)4));
                c.V0 = ((uint)(c.V0 + c.A1));
                c.V0 = ((uint)(c.V0 + c.V1));
                c.V0 = ((uint)(c.V0)<<16);
                c.V1 = ((uint)mem.ReadU32((uint)(c.A3 + (short)22)));
                c.V0 = (uint)((int)c.V0>>20);
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = (ushort)mem.ReadU16((c.A2));
                c.A2 = ((uint)(c.A2 + (short)2));
                c.S2 = ((uint)(c.S2 + (short)1));
                c.S4 = (ushort)mem.ReadU16((uint)(c.S1 + (short)2));
                c.V1 = (ushort)mem.ReadU16((c.A3));
                c.V1 = ((uint)(c.S4 + c.V1));
                c.V1 = ((uint)(c.V1)<<16);
                c.V1 = (uint)((int)c.V1>>20);
                c.V0 = c.LO;
                c.V0 = ((uint)(c.V0)<<4);
                c.V0 = ((uint)(c.V1 + c.V0));
                c.V1=((uint)(0x80070000));
                c.V1 = ((uint)mem.ReadU32((uint)(c.V1 + (short)12420)));
                c.V0 = ((uint)(c.V0)<<1);
                c.V0 = ((uint)(c.V0 + c.V1));
                mem.WriteU16((c.V0),((ushort)(c.A0)));
                // S2 runs 1 to 4, so exactly four halfwords are written.
                c.V0 = (((int)c.S2)<4)?1u:0;
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = ((uint)(c.A1 + (short)16));
            }
            c.A1 = ((uint)(c.A1 + (short)16));
            goto Epilogue;
        }
        // Same loop for +86 == 0, reading the second half of the table row.
        c.A3=((uint)(0x80070000));
        c.A3 = ((uint)(c.A3 + (short)12430));
        c.V1=((uint)(0x80180000));
        c.V1 = ((uint)(c.V1 + (short)2500));
        c.V0 = ((uint)(c.A0)<<4);
        c.A2 = ((uint)(c.V0 + c.V1));
        c.A1 = unchecked((uint)(0 + (short)-24));
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (ushort)mem.ReadU16((uint)(c.S1 + (short)6));
            c.V1 = (ushort)mem.ReadU16((uint)(c.A3 + (short)4));
            c.V0 = ((uint)(c.V0 + c.A1));
            c.V0 = ((uint)(c.V0 + c.V1));
            c.V0 = ((uint)(c.V0)<<16);
            c.V1 = ((uint)mem.ReadU32((uint)(c.A3 + (short)22)));
            c.V0 = (uint)((int)c.V0>>20);
            long product = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = (ushort)mem.ReadU16((uint)(c.A2 + (short)8));
            c.A2 = ((uint)(c.A2 + (short)2));
            c.S2 = ((uint)(c.S2 + (short)1));
            c.S4 = (ushort)mem.ReadU16((uint)(c.S1 + (short)2));
            c.V1 = (ushort)mem.ReadU16((c.A3));
            c.V1 = ((uint)(c.S4 + c.V1));
            c.V1 = ((uint)(c.V1)<<16);
            c.V1 = (uint)((int)c.V1>>20);
            c.V0 = c.LO;
            c.V0 = ((uint)(c.V0)<<4);
            c.V0 = ((uint)(c.V1 + c.V0));
            c.V1=((uint)(0x80070000));
            c.V1 = ((uint)mem.ReadU32((uint)(c.V1 + (short)12420)));
            c.V0 = ((uint)(c.V0)<<1);
            c.V0 = ((uint)(c.V0 + c.V1));
            mem.WriteU16((c.V0),((ushort)(c.A0)));
            c.V0 = (((int)c.S2)<4)?1u:0;
            if (c.V0 == 0) {
                break;
            }
            c.A1 = ((uint)(c.A1 + (short)16));
        }
        c.A1 = ((uint)(c.A1 + (short)16));
        // Restores the saved values and releases the 64-byte frame; step 0's destroy path, step
        // 3's early exit and the end of both grid loops all arrive here.
        Epilogue:
        c.RA = ((uint)mem.ReadU32((uint)(c.SP + (short)60)));
        c.FP = ((uint)mem.ReadU32((uint)(c.SP + (short)56)));
        c.S7 = ((uint)mem.ReadU32((uint)(c.SP + (short)52)));
        c.S6 = ((uint)mem.ReadU32((uint)(c.SP + (short)48)));
        c.S5 = ((uint)mem.ReadU32((uint)(c.SP + (short)44)));
        c.S4 = ((uint)mem.ReadU32((uint)(c.SP + (short)40)));
        c.S3 = ((uint)mem.ReadU32((uint)(c.SP + (short)36)));
        c.S2 = ((uint)mem.ReadU32((uint)(c.SP + (short)32)));
        c.S1 = ((uint)mem.ReadU32((uint)(c.SP + (short)28)));
        c.S0 = ((uint)mem.ReadU32((uint)(c.SP + (short)24)));
        c.SP+=64;
    }
}
