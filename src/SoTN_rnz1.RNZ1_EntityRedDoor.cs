/*
 * Runs one step of a state machine for the object passed in A0, keyed by the halfword at offset
 * 44, then updates a chain of 52-byte nodes and writes four halfwords into a memory grid. State 0
 * sets the object up, gets a chain index from a call through a pointer word and fills each node,
 * then moves to state 4. Later states step the halfword at offset 132 between 2048, 3072 and 4096
 * in steps of 32 and set or clear skip bit 8 at node offset 50, in the order 4, 5, 1, 2, 3; this
 * function never moves state 3 on. A shared tail rebuilds the visible nodes from offset 132 using
 * rcos and rsin. Bit 256 of the halfword at offset 48 mirrors most choices, and S0–S7, FP and RA
 * are saved on entry and restored at the single exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_rnz1
	{
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public static void RNZ1_EntityRedDoor(CpuContext c, IMemory m)
	    {
	        PSMemory a = (PSMemory)m;
	        // Opens a 64-byte frame; slots 24–60 hold the saved registers, and slot 16 is later
	        // used as scratch for one flag in the tail loop.
	        c.SP = c.SP - 64;
	        a.WriteU32(c.SP + 28, c.S1);
	        // S1 keeps the object pointer for the whole function; every offset below without
	        // another base is relative to it.
	        c.S1 = c.A0;
	        a.WriteU32(c.SP + 60, c.RA);
	        a.WriteU32(c.SP + 56, c.FP);
	        a.WriteU32(c.SP + 52, c.S7);
	        a.WriteU32(c.SP + 48, c.S6);
	        a.WriteU32(c.SP + 44, c.S5);
	        a.WriteU32(c.SP + 40, c.S4);
	        a.WriteU32(c.SP + 36, c.S3);
	        a.WriteU32(c.SP + 32, c.S2);
	        a.WriteU32(c.SP + 24, c.S0);
	        c.V1 = a.ReadU16(c.S1 + 44);
	        // States 6 and above skip all state handling and enter the shared tail with V1 still
	        // holding the state.
	        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
	        if (c.V0 == 0)
	        {
	            c.V0 = c.V1 << 2;
	            goto L_801AFB04;
	        }
	        c.V0 = c.V1 << 2;
	        // Reads a 32-bit target from a table indexed by state times 4; for example state 2
	        // reads the word at base + 24776 + 8.
	        c.At = 2149187584;
	        c.At = c.At + c.V0;
	        c.V0 = a.ReadU32(c.At + 24776);
	        // A target outside the six known ones is called through Dispatcher, and the function
	        // returns right after without running the shared tail.
	        switch (c.V0)
	        {
	            case 2149250780: goto L_801AF49C;
	            case 2149251624: goto L_801AF6A4;
	            case 2149252020: goto L_801AF790;
	            case 2149252196: goto L_801AF93C;
	            case 2149252272: goto L_801AF9B8;
	            case 2149252344: goto L_801AFA38;
	        }
	        Dispatcher.Call(c, m, c.V0);
	        return;

	        L_801AF49C:
	        c.A0 = 2149056512;
	        c.A0 = c.A0 + 2916;
	        c.RA = 2149250796;
	        RNZ1_InitializeEntity(c, m);
	        // Offset 86 is set to 1 here; the tail uses it to pick which half of a 16-byte record
	        // it writes, and later states clear or set it again.
	        c.V0 = 7;
	        a.WriteU16(c.S1 + 84, (ushort)c.V0);
	        c.V0 = 1;
	        a.WriteU16(c.S1 + 86, (ushort)c.V0);
	        c.V0 = 2147942400;
	        c.V0 = a.ReadU16(c.V0 + 13308);
	        c.V1 = a.ReadU16(c.S1 + 48);
	        a.WriteU16(c.S1 + 20, (ushort)0);
	        // The global halfword minus 32 goes into offset 36 here and into offset 38 of every
	        // node below.
	        c.V0 = c.V0 - 32;
	        a.WriteU16(c.S1 + 36, (ushort)c.V0);
	        c.V0 = a.ReadU16(c.S1 + 6);
	        // Bit 256 of offset 48 picks the side: when set, offset 134 gets -4 (stored as
	        // 0xFFFC), otherwise 4. That amount is added to offset 2, and the tail subtracts it
	        // again.
	        c.V1 = c.V1 & 256;
	        c.V0 = c.V0 + 31;
	        a.WriteU16(c.S1 + 6, (ushort)c.V0);
	        if (c.V1 == 0) goto L_801AF554;
	        c.V0 = 4294967292;
	        goto L_801AF558;
	        L_801AF554:
	        c.V0 = 4;
	        L_801AF558:
	        a.WriteU16(c.S1 + 134, (ushort)c.V0);
	        c.V0 = a.ReadU16(c.S1 + 2);
	        c.V1 = a.ReadU16(c.S1 + 134);
	        c.A0 = 4;
	        c.V0 = c.V0 + c.V1;
	        a.WriteU16(c.S1 + 2, (ushort)c.V0);
	        // Calls the function whose address is stored in this pointer word, with A0=4 and A1=3.
	        // Its result is sign-extended from 16 bits and kept at offset 100 as the chain index,
	        // and -1 destroys the object and jumps to the exit.
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14408);
	        c.A1 = 3;
	        c.RA = 2149250912;
	        Dispatcher.Call(c, m, c.V0);
	        c.V0 = c.V0 << 16;
	        c.V0 = (uint)((int)c.V0 >> 16);
	        c.V1 = 4294967295;
	        a.WriteU32(c.S1 + 100, c.V0);
	        if (c.V0 != c.V1) goto L_801AF590;
	        c.A0 = c.S1;
	        c.RA = 2149250940;
	        DestroyEntity_rnz1(c, m);
	        goto L_801AFC8C;
	        L_801AF590:
	        c.T0 = 2149056512;
	        c.T0 = c.T0 + 5944;
	        c.S2 = 0;
	        c.V1 = a.ReadU32(c.S1 + 100);
	        c.A0 = a.ReadU16(c.S1 + 6);
	        // The shifts multiply the index by 52: 2v+v=3v, times 4 is 12v, plus v is 13v, times 4
	        // is 52v. Index 3 therefore starts 156 bytes past the base, and later code repeats the
	        // same formula. Nodes link through the word at their offset 0, and zero ends the
	        // chain.
	        c.V0 = c.V1 << 1;
	        c.V0 = c.V0 + c.V1;
	        c.V0 = c.V0 << 2;
	        c.V0 = c.V0 + c.V1;
	        c.V0 = c.V0 << 2;
	        c.V1 = 2148007936;
	        c.V1 = c.V1 + 28652;
	        c.S0 = c.V0 + c.V1;
	        // A3 is the new offset 6 minus 31, which is the value offset 6 had on entry. A2 below
	        // is that value plus 62, and these two bound the vertical fields written into each
	        // node.
	        c.A3 = c.A0 - 31;
	        c.V0 = a.ReadU32(c.S1 + 52);
	        c.V1 = 8388608;
	        // Sets bit 0x800000 in the word at offset 52.
	        c.V0 = c.V0 | c.V1;
	        a.WriteU32(c.S1 + 52, c.V0);
	        if (c.S0 == 0) goto L_801AF7F4;
	        c.A2 = c.A0 + 31;
	        c.A1 = 127;
	        // T0 walks 8-byte records, one per node. A0 runs 7 bytes ahead, so A0-6 through A0
	        // reach bytes 1 to 7 of the current record.
	        c.A0 = c.T0 + 7;
	        do
	        {
	            Interrupts.Poll(c, m);
	            c.V0 = a.ReadU8(c.T0);
	            // Record bytes 0–3 go to node offsets 12, 24, 36 and 48, and bytes 4–7 go to 13,
	            // 25, 37 and 49.
	            a.WriteU8(c.S0 + 12, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 6);
	            a.WriteU8(c.S0 + 24, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 5);
	            a.WriteU8(c.S0 + 36, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 4);
	            a.WriteU8(c.S0 + 48, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 3);
	            a.WriteU8(c.S0 + 13, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 2);
	            a.WriteU8(c.S0 + 25, (byte)c.V0);
	            c.V0 = a.ReadU8(c.A0 - 1);
	            a.WriteU8(c.S0 + 37, (byte)c.V0);
	            c.V1 = a.ReadU8(c.A0);
	            c.V0 = 31;
	            a.WriteU16(c.S0 + 26, (ushort)c.V0);
	            c.V0 = 408;
	            a.WriteU16(c.S0 + 14, (ushort)c.V0);
	            a.WriteU8(c.S0 + 49, (byte)c.V1);
	            c.V0 = 2147942400;
	            c.V0 = a.ReadU16(c.V0 + 13308);
	            a.WriteU16(c.S0 + 22, (ushort)c.A3);
	            a.WriteU16(c.S0 + 10, (ushort)c.A3);
	            a.WriteU16(c.S0 + 46, (ushort)c.A2);
	            a.WriteU16(c.S0 + 34, (ushort)c.A2);
	            c.V0 = c.V0 - 32;
	            a.WriteU16(c.S0 + 38, (ushort)c.V0);
	            if (c.S2 != 0) goto L_801AF754;
	            a.WriteU16(c.S0 + 22, (ushort)c.A3);
	            a.WriteU16(c.S0 + 10, (ushort)c.A3);
	            a.WriteU16(c.S0 + 46, (ushort)c.A2);
	            a.WriteU16(c.S0 + 34, (ushort)c.A2);
	            L_801AF754:
	            c.V0 = 6;
	            a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            c.V0 = 2;
	            a.WriteU8(c.S0 + 5, (byte)c.A1);
	            a.WriteU8(c.S0 + 6, (byte)c.A1);
	            a.WriteU8(c.S0 + 4, (byte)c.A1);
	            a.WriteU8(c.S0 + 17, (byte)c.A1);
	            a.WriteU8(c.S0 + 18, (byte)c.A1);
	            a.WriteU8(c.S0 + 16, (byte)c.A1);
	            a.WriteU8(c.S0 + 29, (byte)c.A1);
	            a.WriteU8(c.S0 + 30, (byte)c.A1);
	            a.WriteU8(c.S0 + 28, (byte)c.A1);
	            a.WriteU8(c.S0 + 41, (byte)c.A1);
	            a.WriteU8(c.S0 + 42, (byte)c.A1);
	            a.WriteU8(c.S0 + 40, (byte)c.A1);
	            // With the side flag clear, node 2 gets skip bit 8; with it set, node 1 gets it
	            // instead.
	            if (c.S2 != c.V0) goto L_801AF794;
	            c.V0 = a.ReadU16(c.S1 + 48);
	            c.V0 = c.V0 & 256;
	            if (c.V0 != 0) goto L_801AF794;
	            c.V0 = a.ReadU16(c.S0 + 50);
	            c.V0 = c.V0 | 8;
	            a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            L_801AF794:
	            c.V0 = 1;
	            c.A0 = c.A0 + 8;
	            if (c.S2 != c.V0) goto L_801AF7F0;
	            c.V0 = a.ReadU16(c.S1 + 48);
	            c.V0 = c.V0 & 256;
	            if (c.V0 == 0) goto L_801AF7F0;
	            c.V0 = a.ReadU16(c.S0 + 50);
	            c.V0 = c.V0 | 8;
	            a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            L_801AF7F0:
	            c.S2 = c.S2 + 1;
	            c.S0 = a.ReadU32(c.S0);
	            c.T0 = c.T0 + 8;
	        } while (c.S0 != 0);
	        L_801AF7F4:
	        c.A0 = c.S1;
	        c.RA = 2149251372;
	        // A nonzero result from func_801AF608 runs the calls below and moves to state 4. Zero
	        // goes to L_801AFB00, which does not write offset 44 itself.
	        func_801AF608(c, m);
	        if (c.V0 == 0) goto L_801AFB00;
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        // Calls the function stored in the pointer word with A0=1602, A1=96 and A2=-6 when the
	        // flag is clear, then sets offset 132 to 4096. The flag is read again after the call,
	        // so the A2=6 call that sets 2048 runs only when the flag is set after it.
	        c.A0 = 1602;
	        if (c.V0 != 0) goto L_801AF844;
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 4294967290;
	        c.RA = 2149251424;
	        Dispatcher.Call(c, m, c.V0);
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V1 = 4096;
	        c.V0 = c.V0 & 256;
	        a.WriteU16(c.S1 + 132, (ushort)c.V1);
	        if (c.V0 == 0) goto L_801AF850;
	        c.A0 = 1602;
	        L_801AF844:
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 6;
	        c.RA = 2149251472;
	        Dispatcher.Call(c, m, c.V0);
	        c.V0 = 2048;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        L_801AF850:
	        c.V0 = 4;
	        a.WriteU16(c.S1 + 44, (ushort)c.V0);
	        c.V0 = 24;
	        a.WriteU16(c.S1 + 86, (ushort)0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 13284, 0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, 0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        goto L_801AF970;
	        L_801AFB00:
	        c.V0 = 3072;
	        c.V1 = a.ReadU32(c.S1 + 100);
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        c.V0 = c.V1 << 1;
	        c.V0 = c.V0 + c.V1;
	        c.V0 = c.V0 << 2;
	        c.V0 = c.V0 + c.V1;
	        c.V0 = c.V0 << 2;
	        c.V1 = 2148007936;
	        c.V1 = c.V1 + 28652;
	        c.S0 = c.V0 + c.V1;
	        c.S2 = 0;
	        if (c.S0 == 0) goto L_801AF970;
	        c.V1 = 3;
	        do
	        {
	            Interrupts.Poll(c, m);
	            c.V0 = a.ReadU16(c.S0 + 50);
	            c.S2 = c.S2 + 1;
	            c.V0 = c.V0 | 8;
	            a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            if (c.S2 == c.V1) goto L_801AF970;
	            c.S0 = a.ReadU32(c.S0);
	        } while (c.S0 != 0);
	        goto L_801AF970;

	        L_801AF6A4:
	        c.S0 = 2147942400;
	        c.S0 = a.ReadU16(c.S0 + 13292);
	        c.RA = 2149251640;
	        RNZ1_GetSideToPlayer(c, m);
	        if (c.S0 == c.V0)
	        {
	            c.V0 = 25;
	            goto L_801AF970;
	        }
	        c.V0 = 25;
	        // Otherwise it goes on only if the global halfword at 13316 is 1, or it is 25 and the
	        // word at -13920 is nonzero; any other value leaves the state unchanged.
	        c.V1 = 2147942400;
	        c.V1 = a.ReadU16(c.V1 + 13316);
	        if (c.V1 != c.V0) goto L_801AF6D4;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 13920);
	        if (c.V0 != 0)
	        {
	            c.V0 = 1;
	            goto L_801AF6D8;
	        }
	        L_801AF6D4:
	        c.V0 = 1;
	        if (c.V1 != c.V0) goto L_801AF970;
	        L_801AF6D8:
	        c.A0 = c.S1;
	        c.RA = 2149251704;
	        func_801AF608(c, m);
	        if (c.V0 == 0) goto L_801AF970;
	        // Uses the same two-call pattern as state 0, with A2=-6 or 6 by flag, but does not
	        // write offset 132.
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        c.A0 = 1602;
	        if (c.V0 != 0) goto L_801AF728;
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 4294967290;
	        c.RA = 2149251756;
	        Dispatcher.Call(c, m, c.V0);
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        c.A0 = 1602;
	        if (c.V0 == 0) goto L_801AF734;
	        L_801AF728:
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 6;
	        c.RA = 2149251800;
	        Dispatcher.Call(c, m, c.V0);
	        L_801AF734:
	        c.V0 = a.ReadU32(c.S1 + 100);
	        c.V1 = c.V0 << 1;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V0 = 2148007936;
	        c.V0 = c.V0 + 28652;
	        c.S0 = c.V1 + c.V0;
	        c.S2 = 0;
	        if (c.S0 == 0) goto L_801AF7CC;
	        c.A0 = 1;
	        c.V1 = 2;
	        do
	        {
	            Interrupts.Poll(c, m);
	            // Clears skip bit 8 on node 0 every time, on node 1 when the flag is clear, and on
	            // node 2 when the flag is set.
	            if (c.S2 == c.A0)
	            {
	                c.V0 = a.ReadU16(c.S1 + 48);
	                c.V0 = c.V0 & 256;
	                if (c.V0 == 0)
	                {
	                    c.V0 = a.ReadU16(c.S0 + 50);
	                    c.V0 = c.V0 & 65527;
	                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
	                }
	            }
	            if (c.S2 == c.V1)
	            {
	                c.V0 = a.ReadU16(c.S1 + 48);
	                c.V0 = c.V0 & 256;
	                if (c.V0 != 0)
	                {
	                    c.V0 = a.ReadU16(c.S0 + 50);
	                    c.V0 = c.V0 & 65527;
	                    a.WriteU16(c.S0 + 50, (ushort)c.V0);
	                }
	            }
	            if (c.S2 == 0)
	            {
	                c.V0 = a.ReadU16(c.S0 + 50);
	                c.V0 = c.V0 & 65527;
	                a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            }
	            c.S0 = a.ReadU32(c.S0);
	            c.S2 = c.S2 + 1;
	        } while (c.S0 != 0);
	        L_801AF7CC:
	        c.V0 = 2;
	        a.WriteU16(c.S1 + 86, (ushort)0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, 0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        c.V0 = a.ReadU16(c.S1 + 44);
	        c.V0 = c.V0 + 1;
	        goto L_801AF964;

	        L_801AF790:
	        c.V0 = 24;
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, 0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        // With the flag clear, offset 132 grows by 32 per call and is capped at 4096 by a
	        // signed compare. Starting from 3072, it reaches 4096 after 32 calls, and the state
	        // then advances to 3.
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        if (c.V0 != 0) goto L_801AF838;
	        c.V0 = a.ReadU16(c.S1 + 132);
	        c.V0 = c.V0 + 32;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        c.V0 = c.V0 << 16;
	        c.V0 = (uint)((int)c.V0 >> 16);
	        c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
	        if (c.V0 != 0) goto L_801AF840;
	        c.V0 = 4096;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        L_801AF840:
	        c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
	        c.V0 = 4096;
	        if (c.V1 != c.V0) goto L_801AF970;
	        c.V0 = a.ReadU16(c.S1 + 44);
	        c.V0 = c.V0 + 1;
	        goto L_801AF964;
	        L_801AF838:
	        c.V0 = a.ReadU16(c.S1 + 132);
	        c.V0 = c.V0 - 32;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        c.V0 = c.V0 << 16;
	        c.V0 = (uint)((int)c.V0 >> 16);
	        c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
	        if (c.V0 == 0) goto L_801AF84C;
	        c.V0 = 2048;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        L_801AF84C:
	        c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
	        c.V0 = 2048;
	        if (c.V1 != c.V0) goto L_801AF970;
	        c.V0 = a.ReadU16(c.S1 + 44);
	        c.V0 = c.V0 + 1;
	        goto L_801AF964;

	        L_801AF93C:
	        c.V0 = 2147942400;
	        // If global word 12028, read as signed, is 4 or more, the function jumps straight to
	        // the exit and skips the whole tail, including the grid writes.
	        c.V0 = a.ReadU32(c.V0 + 12028);
	        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
	        if (c.V0 == 0) goto L_801AFC8C;
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        if (c.V0 != 0) goto L_801AF954;
	        // Global 12020 gets 32768 when the flag is clear and 8192 when it is set, and 12028
	        // becomes 3; the state is left unchanged.
	        c.V0 = 32768;
	        goto L_801AF958;
	        L_801AF954:
	        c.V0 = 8192;
	        L_801AF958:
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, c.V0);
	        c.V0 = 3;
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        goto L_801AF970;

	        L_801AF9B8:
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        if (c.V0 != 0) goto L_801AF9D0;
	        c.V0 = 8192;
	        goto L_801AF9D4;
	        L_801AF9D0:
	        c.V0 = 32768;
	        L_801AF9D4:
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, c.V0);
	        c.V0 = 4;
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        c.A0 = c.S1;
	        c.RA = 2149252324;
	        func_801AF608(c, m);
	        if (c.V0 != 0) goto L_801AF970;
	        c.V0 = a.ReadU16(c.S1 + 44);
	        c.V0 = c.V0 + 1;
	        goto L_801AF964;

	        L_801AFA38:
	        c.V0 = 4;
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12020, 0);
	        c.At = 2147942400;
	        a.WriteU32(c.At + 12028, c.V0);
	        // Moves offset 132 back toward 3072 by 32 per call from either side, with a clamp.
	        // From 4096 it takes 32 calls, and until it equals 3072 the state stays 5.
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        if (c.V0 != 0) goto L_801AF990;
	        c.V0 = a.ReadU16(c.S1 + 132);
	        c.V0 = c.V0 - 32;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        c.V0 = c.V0 << 16;
	        c.V0 = (uint)((int)c.V0 >> 16);
	        c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
	        if (c.V0 == 0) goto L_801AF9BC;
	        c.V0 = 3072;
	        goto L_801AF9B4;
	        L_801AF990:
	        c.V0 = a.ReadU16(c.S1 + 132);
	        c.V0 = c.V0 + 32;
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        c.V0 = c.V0 << 16;
	        c.V0 = (uint)((int)c.V0 >> 16);
	        c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
	        if (c.V0 != 0) goto L_801AF9BC;
	        c.V0 = 3072;
	        L_801AF9B4:
	        a.WriteU16(c.S1 + 132, (ushort)c.V0);
	        L_801AF9BC:
	        c.V1 = (uint)(short)a.ReadU16(c.S1 + 132);
	        c.V0 = 3072;
	        if (c.V1 != c.V0) goto L_801AF970;
	        // At 3072 every node in the chain gets skip bit 8.
	        c.V0 = a.ReadU32(c.S1 + 100);
	        c.V1 = c.V0 << 1;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V0 = 2148007936;
	        c.V0 = c.V0 + 28652;
	        c.S0 = c.V1 + c.V0;
	        if (c.S0 == 0) goto L_801AFA30;
	        do
	        {
	            Interrupts.Poll(c, m);
	            c.V0 = a.ReadU16(c.S0 + 50);
	            c.V0 = c.V0 | 8;
	            a.WriteU16(c.S0 + 50, (ushort)c.V0);
	            c.S0 = a.ReadU32(c.S0);
	        } while (c.S0 != 0);
	        L_801AFA30:
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        c.A0 = 1615;
	        if (c.V0 != 0) goto L_801AFA58;
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 4294967290;
	        c.RA = 2149252608;
	        Dispatcher.Call(c, m, c.V0);
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        c.A0 = 1615;
	        if (c.V0 == 0) goto L_801AFAAC;
	        L_801AFA58:
	        c.A1 = 96;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14248);
	        c.A2 = 6;
	        c.RA = 2149252652;
	        Dispatcher.Call(c, m, c.V0);
	        L_801AFAAC:
	        c.V0 = 1;
	        a.WriteU16(c.S1 + 86, (ushort)c.V0);
	        L_801AF964:
	        a.WriteU16(c.S1 + 44, (ushort)c.V0);
	        L_801AF970:
	        c.V1 = a.ReadU16(c.S1 + 44);
	        L_801AFB04:
	        c.V0 = 1;
	        c.A0 = 1;
	        if (c.V1 == c.V0) goto L_801AFB40;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14304);
	        c.A1 = 32;
	        c.RA = 2149252700;
	        Dispatcher.Call(c, m, c.V0);
	        c.A0 = 1;
	        c.V0 = 2147745792;
	        c.V0 = a.ReadU32(c.V0 - 14300);
	        c.A1 = 1;
	        c.RA = 2149252724;
	        Dispatcher.Call(c, m, c.V0);
	        L_801AFB40:
	        c.A0 = a.ReadU16(c.S1 + 2);
	        c.V1 = a.ReadU16(c.S1 + 134);
	        c.V0 = a.ReadU16(c.S1 + 48);
	        c.V0 = c.V0 & 256;
	        c.A0 = c.A0 - c.V1;
	        if (c.V0 == 0) goto L_801AFB88;
	        c.S4 = c.A0 - 1;
	        goto L_801AFBB0;
	        L_801AFB88:
	        c.S4 = c.A0 + 1;
	        L_801AFBB0:
	        c.V0 = a.ReadU32(c.S1 + 100);
	        c.V1 = c.V0 << 1;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V1 = c.V1 + c.V0;
	        c.V1 = c.V1 << 2;
	        c.V0 = 2148007936;
	        c.V0 = c.V0 + 28652;
	        c.S0 = c.V1 + c.V0;
	        c.V1 = a.ReadU16(c.S1 + 132);
	        c.S2 = 0;
	        if (c.S0 == 0) goto L_801AFCC4;
	        c.V0 = c.V1 << 16;
	        // S3 is offset 132 sign-extended. The slot at SP+16 holds whether S3 is below 3585,
	        // because T1 is not kept across calls.
	        c.S3 = (uint)((int)c.V0 >> 16);
	        c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
	        a.WriteU32(c.SP + 16, c.T1);
	        c.V0 = c.V1 & 1023;
	        // FP is the low 10 bits of offset 132 divided by 16, so it ranges from 0 to 63. S5 is
	        // FP+63: 3584 gives 512>>4 = 32 and S5 = 95, while 3072 and 4096 give 0.
	        c.FP = c.V0 >> 4;
	        c.S6 = c.FP;
	        c.S5 = c.FP + 63;
	        do
	        {
	            Interrupts.Poll(c, m);
	            c.V0 = a.ReadU16(c.S0 + 50);
	            c.V0 = c.V0 & 8;
	            // Nodes carrying skip bit 8 are left untouched.
	            if (c.V0 != 0) goto L_801AFE40;
	            c.V0 = a.ReadU16(c.S1 + 48);
	            c.V0 = c.V0 & 256;
	            if (c.V0 != 0) goto L_801AFCA0;
	            c.V0 = 4096;
	            // V0=4096 is set up for the compare at L_801AFD50 that non-first nodes use.
	            if (c.S2 != 0) goto L_801AFD50;
	            c.A0 = c.S3;
	            c.RA = 2149252904;
	            SoTN_main.rcos(c, m);
	            // For the first node with the flag clear, S7 = S4 + 2*(rcos(S3)>>8); an rcos
	            // result of 4096 gives S4+32. S7 is written to offsets 8 and 32.
	            c.V0 = (uint)((int)c.V0 >> 8);
	            c.V0 = c.V0 << 1;
	            c.V0 = c.S4 + c.V0;
	            c.S7 = c.V0;
	            c.A0 = c.S3;
	            a.WriteU16(c.S0 + 32, (ushort)c.S7);
	            a.WriteU16(c.S0 + 8, (ushort)c.S7);
	            c.RA = 2149252936;
	            SoTN_main.rsin(c, m);
	            // Offsets 20 and 44 get offset 8 minus (3*(rsin>>4))>>7. An rsin of 2048 gives
	            // 128, times 3 is 384, shifted right by 7 is 3.
	            c.V0 = (uint)((int)c.V0 >> 4);
	            c.V1 = c.V0 << 1;
	            c.V1 = c.V1 + c.V0;
	            c.V0 = a.ReadU16(c.S0 + 8);
	            c.V1 = (uint)((int)c.V1 >> 7);
	            c.V0 = c.V0 - c.V1;
	            a.WriteU16(c.S0 + 44, (ushort)c.V0);
	            a.WriteU16(c.S0 + 20, (ushort)c.V0);
	            // From S3 = 3969 upward, offsets 20 and 44 are forced to offset 8 plus 1.
	            c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
	            if (c.V0 != 0) goto L_801AFCF0;
	            c.V0 = a.ReadU16(c.S0 + 8);
	            c.V0 = c.V0 + 1;
	            a.WriteU16(c.S0 + 44, (ushort)c.V0);
	            a.WriteU16(c.S0 + 20, (ushort)c.V0);
	            L_801AFCF0:
	            c.T1 = a.ReadU32(c.SP + 16);
	            // When S3 is below 3585, 177 and 183 go to offsets 12/36 and 24/48; from 3585 up,
	            // 178 and 182 go there instead.
	            if (c.T1 != 0) goto L_801AFD14;
	            c.V0 = 178;
	            a.WriteU8(c.S0 + 36, (byte)c.V0);
	            a.WriteU8(c.S0 + 12, (byte)c.V0);
	            c.V0 = 182;
	            goto L_801AFD18;
	            L_801AFD14:
	            c.V0 = 177;
	            a.WriteU8(c.S0 + 36, (byte)c.V0);
	            a.WriteU8(c.S0 + 12, (byte)c.V0);
	            c.V0 = 183;
	            L_801AFD18:
	            a.WriteU8(c.S0 + 48, (byte)c.V0);
	            a.WriteU8(c.S0 + 24, (byte)c.V0);
	            c.V0 = 4096;
	            // At S3 = 4096 the offset 16–18 and 40–42 bytes get 63; otherwise they get 127-FP.
	            if (c.S3 == c.V0) goto L_801AFD48;
	            c.V0 = 127;
	            goto L_801AFE18;
	            L_801AFD48:
	            c.V0 = 63;
	            goto L_801AFE20;
	            L_801AFD50:
	            a.WriteU16(c.S0 + 32, (ushort)c.S4);
	            a.WriteU16(c.S0 + 8, (ushort)c.S4);
	            a.WriteU16(c.S0 + 44, (ushort)c.S7);
	            a.WriteU16(c.S0 + 20, (ushort)c.S7);
	            if (c.S3 != c.V0) goto L_801AFD84;
	            c.V0 = 63;
	            goto L_801AFDCC;
	            L_801AFD84:
	            a.WriteU8(c.S0 + 5, (byte)c.S6);
	            a.WriteU8(c.S0 + 6, (byte)c.S6);
	            a.WriteU8(c.S0 + 4, (byte)c.S6);
	            a.WriteU8(c.S0 + 29, (byte)c.S6);
	            a.WriteU8(c.S0 + 30, (byte)c.S6);
	            a.WriteU8(c.S0 + 28, (byte)c.S6);
	            goto L_801AFE40;
	            L_801AFCA0:
	            c.V0 = c.S7 - 1;
	            if (c.S2 != 0) goto L_801AFDE8;
	            c.A0 = c.S3;
	            c.RA = 2149253148;
	            SoTN_main.rcos(c, m);
	            // This mirrors the clear case: S7 goes to offsets 20/44, and offsets 8/32 get
	            // offset 20 plus the rsin term.
	            c.V0 = (uint)((int)c.V0 >> 8);
	            c.V0 = c.V0 << 1;
	            c.V0 = c.S4 + c.V0;
	            c.S7 = c.V0;
	            c.A0 = c.S3;
	            a.WriteU16(c.S0 + 44, (ushort)c.S7);
	            a.WriteU16(c.S0 + 20, (ushort)c.S7);
	            c.RA = 2149253180;
	            SoTN_main.rsin(c, m);
	            c.V0 = (uint)((int)c.V0 >> 4);
	            c.V1 = c.V0 << 1;
	            c.V1 = c.V1 + c.V0;
	            c.V0 = a.ReadU16(c.S0 + 20);
	            c.V1 = (uint)((int)c.V1 >> 7);
	            c.V0 = c.V0 + c.V1;
	            a.WriteU16(c.S0 + 32, (ushort)c.V0);
	            a.WriteU16(c.S0 + 8, (ushort)c.V0);
	            // Below 2176, offsets 8 and 32 become offset 20 minus 1.
	            c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
	            if (c.V0 == 0) goto L_801AFD7C;
	            c.V0 = a.ReadU16(c.S0 + 20);
	            c.V0 = c.V0 - 1;
	            a.WriteU16(c.S0 + 32, (ushort)c.V0);
	            a.WriteU16(c.S0 + 8, (ushort)c.V0);
	            L_801AFD7C:
	            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
	            if (c.V0 == 0) goto L_801AFD9C;
	            c.V0 = 178;
	            a.WriteU8(c.S0 + 36, (byte)c.V0);
	            a.WriteU8(c.S0 + 12, (byte)c.V0);
	            c.V0 = 182;
	            a.WriteU8(c.S0 + 48, (byte)c.V0);
	            a.WriteU8(c.S0 + 24, (byte)c.V0);
	            L_801AFD9C:
	            c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
	            if (c.V0 != 0) goto L_801AFDC0;
	            c.V0 = 177;
	            a.WriteU8(c.S0 + 36, (byte)c.V0);
	            a.WriteU8(c.S0 + 12, (byte)c.V0);
	            c.V0 = 183;
	            a.WriteU8(c.S0 + 48, (byte)c.V0);
	            a.WriteU8(c.S0 + 24, (byte)c.V0);
	            L_801AFDC0:
	            c.V0 = 2048;
	            if (c.S3 != c.V0) goto L_801AFDA4;
	            c.V0 = 127;
	            L_801AFDCC:
	            a.WriteU8(c.S0 + 5, (byte)c.V0);
	            a.WriteU8(c.S0 + 6, (byte)c.V0);
	            a.WriteU8(c.S0 + 4, (byte)c.V0);
	            a.WriteU8(c.S0 + 29, (byte)c.V0);
	            a.WriteU8(c.S0 + 30, (byte)c.V0);
	            a.WriteU8(c.S0 + 28, (byte)c.V0);
	            goto L_801AFE40;
	            L_801AFDA4:
	            a.WriteU8(c.S0 + 5, (byte)c.S5);
	            a.WriteU8(c.S0 + 6, (byte)c.S5);
	            a.WriteU8(c.S0 + 4, (byte)c.S5);
	            a.WriteU8(c.S0 + 29, (byte)c.S5);
	            a.WriteU8(c.S0 + 30, (byte)c.S5);
	            a.WriteU8(c.S0 + 28, (byte)c.S5);
	            goto L_801AFE40;
	            L_801AFDE8:
	            a.WriteU16(c.S0 + 32, (ushort)c.V0);
	            a.WriteU16(c.S0 + 8, (ushort)c.V0);
	            c.V0 = 2048;
	            a.WriteU16(c.S0 + 44, (ushort)c.S4);
	            a.WriteU16(c.S0 + 20, (ushort)c.S4);
	            if (c.S3 == c.V0)
	            {
	                c.V0 = 63;
	                goto L_801AFE20;
	            }
	            c.V0 = 63;
	            L_801AFE18:
	            c.V0 = c.V0 - c.FP;
	            L_801AFE20:
	            a.WriteU8(c.S0 + 17, (byte)c.V0);
	            a.WriteU8(c.S0 + 18, (byte)c.V0);
	            a.WriteU8(c.S0 + 16, (byte)c.V0);
	            a.WriteU8(c.S0 + 41, (byte)c.V0);
	            a.WriteU8(c.S0 + 42, (byte)c.V0);
	            a.WriteU8(c.S0 + 40, (byte)c.V0);
	            L_801AFE40:
	            c.S0 = a.ReadU32(c.S0);
	            c.S2 = c.S2 + 1;
	        } while (c.S0 != 0);
	        L_801AFCC4:
	        c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
	        c.A0 = a.ReadU8(c.S1 + 48);
	        c.S2 = 0;
	        if (c.V0 == 0) goto L_801AFE54;
	        c.A3 = 2147942400;
	        c.A3 = c.A3 + 12430;
	        c.V1 = 2149056512;
	        c.V1 = c.V1 + 3348;
	        c.V0 = c.A0 << 4;
	        c.A2 = c.V0 + c.V1;
	        // A1 steps -24, -8, 8, 24, giving four rows around offset 6.
	        c.A1 = 4294967272;
	        do
	        {
	            Interrupts.Poll(c, m);
	            // Row = (offset 6 + A1 + halfword at A3+4), sign-extended to 16 bits and shifted
	            // right by 4. Column is the same shift applied to offset 2 plus the halfword at
	            // A3. The index is column + row*width*16, where width is the word at A3+22.
	            c.V0 = a.ReadU16(c.S1 + 6);
	            c.V1 = a.ReadU16(c.A3 + 4);
	            c.V0 = c.V0 + c.A1;
	            c.V0 = c.V0 + c.V1;
	            c.V0 = c.V0 << 16;
	            c.V1 = a.ReadU32(c.A3 + 22);
	            c.V0 = (uint)((int)c.V0 >> 20);
	            long _mult_0 = (long)(int)c.V0 * (long)(int)c.V1;
	            c.LO = (uint)_mult_0;
	            c.HI = (uint)(_mult_0 >> 32);
	            c.A0 = a.ReadU16(c.A2);
	            c.A2 = c.A2 + 2;
	            c.S2 = c.S2 + 1;
	            c.S4 = a.ReadU16(c.S1 + 2);
	            c.V1 = a.ReadU16(c.A3);
	            c.V1 = c.S4 + c.V1;
	            c.V1 = c.V1 << 16;
	            c.V1 = (uint)((int)c.V1 >> 20);
	            c.V0 = c.LO;
	            c.V0 = c.V0 << 4;
	            c.V0 = c.V1 + c.V0;
	            c.V1 = 2147942400;
	            c.V1 = a.ReadU32(c.V1 + 12420);
	            c.V0 = c.V0 << 1;
	            c.V0 = c.V0 + c.V1;
	            // The halfword goes to the base word at 12420 plus index*2. With row 4, width 2
	            // and column 12, the index is 12 + 128 = 140, a byte offset of 280.
	            a.WriteU16(c.V0, (ushort)c.A0);
	            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
	            c.A1 = c.A1 + 16;
	        } while (c.V0 != 0);
	        goto L_801AFC8C;
	        // Same four-row write as above, reading from record offset 8.
	        L_801AFE54:
	        c.A3 = 2147942400;
	        c.A3 = c.A3 + 12430;
	        c.V1 = 2149056512;
	        c.V1 = c.V1 + 3348;
	        c.V0 = c.A0 << 4;
	        c.A2 = c.V0 + c.V1;
	        c.A1 = 4294967272;
	        do
	        {
	            Interrupts.Poll(c, m);
	            c.V0 = a.ReadU16(c.S1 + 6);
	            c.V1 = a.ReadU16(c.A3 + 4);
	            c.V0 = c.V0 + c.A1;
	            c.V0 = c.V0 + c.V1;
	            c.V0 = c.V0 << 16;
	            c.V1 = a.ReadU32(c.A3 + 22);
	            c.V0 = (uint)((int)c.V0 >> 20);
	            long _mult_1 = (long)(int)c.V0 * (long)(int)c.V1;
	            c.LO = (uint)_mult_1;
	            c.HI = (uint)(_mult_1 >> 32);
	            c.A0 = a.ReadU16(c.A2 + 8);
	            c.A2 = c.A2 + 2;
	            c.S2 = c.S2 + 1;
	            c.S4 = a.ReadU16(c.S1 + 2);
	            c.V1 = a.ReadU16(c.A3);
	            c.V1 = c.S4 + c.V1;
	            c.V1 = c.V1 << 16;
	            c.V1 = (uint)((int)c.V1 >> 20);
	            c.V0 = c.LO;
	            c.V0 = c.V0 << 4;
	            c.V0 = c.V1 + c.V0;
	            c.V1 = 2147942400;
	            c.V1 = a.ReadU32(c.V1 + 12420);
	            c.V0 = c.V0 << 1;
	            c.V0 = c.V0 + c.V1;
	            a.WriteU16(c.V0, (ushort)c.A0);
	            c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
	            c.A1 = c.A1 + 16;
	        } while (c.V0 != 0);
	        L_801AFC8C:
	        c.RA = a.ReadU32(c.SP + 60);
	        c.FP = a.ReadU32(c.SP + 56);
	        c.S7 = a.ReadU32(c.SP + 52);
	        c.S6 = a.ReadU32(c.SP + 48);
	        c.S5 = a.ReadU32(c.SP + 44);
	        c.S4 = a.ReadU32(c.SP + 40);
	        c.S3 = a.ReadU32(c.SP + 36);
	        c.S2 = a.ReadU32(c.SP + 32);
	        c.S1 = a.ReadU32(c.SP + 28);
	        c.S0 = a.ReadU32(c.SP + 24);
	        c.SP = c.SP + 64;
	        return;
	    }
	}
}
