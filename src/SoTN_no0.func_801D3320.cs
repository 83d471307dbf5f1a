/*
 * Moves two halfwords of the structure at register S3 toward fixed targets. It shifts a linked
 * part by the same amount S3's first word moved, and pushes that part by 98304 in either direction
 * when the gap between the two offset-2 halfwords is under 22. A tally in S1 then decides whether
 * to toggle S3+132, call a dispatched routine and decrement S3+46. A countdown at S3+128 either
 * ticks down or, at zero, sets S3+44 to 4 or 9 from GetSideToPlayer_no0, and a two-pass loop then
 * refreshes four chained nodes from the 20-byte records at S3+136 and S3+156. func_801D33F4,
 * func_801D33F8, func_801D4224 and func_801D42F4 repeat the tail of func_801D3320 from later
 * points, and all five reload S0–S7 and RA from a 152-byte frame they never push;
 * func_us_801D4324_no0 is separate and acts on its entity's offset 44.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_no0 {
    /// <summary>
    /// Expects S3 to point at the structure, S5 to hold the argument for func_us_801D26CC_no0, and
    /// SP to point at a frame whose offsets 112..144 already hold the caller's saved registers; on
    /// return those are restored and SP is 152 higher.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_801D3320(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // S6 keeps the first record's address across the calls so it can become A0 of
        // func_us_801D27C4_no0 later.
        c.S6 = c.S3 + 136;
        c.A0 = c.S3 + 160;
        // A1 is -320 as a signed word, the target for the halfword at S3+160, with 16 passed as
        // A2; the second loop pass reads this same halfword as its S6-2 value.
        c.A1 = 4294966976;
        // Snapshot of S3's first word taken before the three calls, so its change can be applied
        // to the linked part below.
        c.S0 = mem.ReadU32(c.S3 + 0);
        c.A2 = 16;
        // The toggle further down XORs this byte with 1, so unless a callee writes it, it ends at
        // 1 after a call whose tally hits 3 and at 0 otherwise.
        mem.WriteU8(c.S3 + 132, (byte)0);
        // RA is loaded with the guest return address before each call, as a jump-and-link would
        // leave it, so callees see the value they expect.
        c.RA = 2149397308;
        StepTowards_no0(c, m);
        // S1 starts a tally: the two step results are summed, and a gap of at least 22 adds one
        // more.
        c.S1 = c.V0;
        c.A0 = c.S3 + 162;
        // -128 is the target for the halfword at S3+162, which the second loop pass reads as its
        // S0 value.
        c.A1 = 4294967168;
        c.A2 = 16;
        c.RA = 2149397328;
        StepTowards_no0(c, m);
        c.S1 = c.S1 + c.V0;
        c.A0 = c.S5;
        c.RA = 2149397340;
        func_us_801D26CC_no0(c, m);
        // S2 takes the first word of the record at S3+136 and uses it as the linked part's
        // address.
        c.S2 = mem.ReadU32(c.S3 + 136);
        c.V0 = mem.ReadU32(c.S3 + 0);
        c.V1 = mem.ReadU32(c.S2 + 0);
        // S0 becomes how far S3's first word moved during the calls; e.g. a move from 256 to 384
        // gives 128, which is added to the part's first word so the part moves by the same amount.
        c.S0 = c.V0 - c.S0;
        c.A0 = c.S0 + c.V1;
        mem.WriteU32(c.S2 + 0, c.A0);
        // Both halfwords are sign-extended so the gap can come out negative.
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 2);
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
        // The halfword at S3+20 picks the sign: zero measures S3 minus part, nonzero measures part
        // minus S3.
        c.A1 = mem.ReadU16(c.S3 + 20);
        if (c.A1 == 0) {
            c.S0 = c.V1 - c.V0;
        } else {
            c.S0 = c.V1 - c.V0;
            c.S0 = 0 - c.S0;
        }
        // The comparison is signed, so any negative gap also counts as below 22; e.g. with S3+20 =
        // 0, S3+2 = 100 and S2+2 = 90 the gap is 10 and the part is pushed.
        c.V0 = ((int)c.S0 < 22) ? 1u : 0;
        if (c.V0 != 0) {
            if (c.A1 == 0) {
                // 0xFFFE0000 | 0x8000 gives -98304 when S3+20 is zero, and the other branch gives
                // 0x10000 | 0x8000 = 98304. The sum builds on A0, the already shifted word, so it
                // replaces the store made just above.
                c.V0 = 4294836224;
            } else {
                c.V0 = 4294836224;
                c.V0 = 65536;
            }
            c.V0 = c.V0 | 32768U;
            c.V0 = c.A0 + c.V0;
            mem.WriteU32(c.S2 + 0, c.V0);
        } else {
            c.S1 = c.S1 + 1;
        }
        c.A0 = c.S6;
        c.A1 = 0;
        c.RA = 2149397448;
        func_us_801D27C4_no0(c, m);
        // Three is reached e.g. when both step calls return 1 and the gap was at least 22.
        c.V0 = 3;
        if (c.S1 != c.V0) {
            c.A0 = 1913;
        } else {
            c.A0 = 1913;
            c.V0 = mem.ReadU8(c.S3 + 132);
            c.V0 = c.V0 ^ 1;
            mem.WriteU8(c.S3 + 132, (byte)c.V0);
            c.RA = 2149397480;
            // Calls the routine at guest address 2149369432 through the dispatcher with A0 = 1913;
            // S3+46 is then decremented, wrapping from 0 to 65535.
            Dispatcher.Call(c, m, 2149369432);
            c.V0 = mem.ReadU16(c.S3 + 46);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S3 + 46, (ushort)c.V0);
        }
        // S3+128 is a countdown: a nonzero value only drops by one (3 becomes 2); at zero, S3+46
        // is cleared and S3+44 is chosen.
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
        if (c.V0 != 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.S0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 2149397524;
            // The low bit of the result is compared with the whole halfword at S3+20: equal writes
            // 4 to S3+44, different writes 9, so any S3+20 value of 2 or more always yields 9.
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 == c.V0) {
                c.V0 = 4;
                goto L_801D351C;
            }
            c.V0 = 4;
            c.V0 = 9;
            goto L_801D3520;
        }
        c.V0 = c.V1 - 1;
        mem.WriteU16(c.S3 + 128, (ushort)c.V0);
        goto L_801D352C;
    L_801D351C:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L_801D352C;
    L_801D3520:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
    L_801D352C:
        c.S1 = mem.ReadU32(c.S3 + 124);
        // S7 steps through records at S3+136 and S3+156. S6 sits 6 bytes into each record, so
        // S6-2, S6 and S6+10 reach its offsets 4, 6 and 16, and S7+8 reaches offset 8.
        c.S7 = c.S3 + 136;
        c.S4 = 0;
        c.S6 = c.S3 + 142;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.S2 = mem.ReadU32(c.S7);
            // S5 is the pointer at record offset 16; its halfwords at 2 and 6 feed the two
            // func_us_801D2424_no0 calls.
            c.S5 = mem.ReadU32(c.S6 + 10);
            c.A1 = (uint)(short)mem.ReadU16(c.S6 - 2);
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.S0 = c.S7 + 8;
            // Arguments past A3 go to SP+16, +20 and +24 per the MIPS calling convention: the
            // record's offset-4 halfword, S5's offset-2 halfword and the current node.
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A3 = c.S0;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401188;
            func_us_801D2424_no0(c, m);
            // If bit 15 of S3+22 is set, its low 12 bits go to the node's offset 14; otherwise 556
            // does. E.g. 0x8123 stores 0x123, and 0x0123 stores 556.
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 556;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.A0 = c.S0;
            // func_801CD78C_no0 gets the record's offset-8 address, -4, the offset-6 halfword and
            // the scratch block at SP+32; that block then becomes A0 of the second
            // func_us_801D2424_no0 call.
            c.A1 = 4294967292;
            c.A3 = c.SP + 32;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            // The node advances before the second call, so the second call and the 555 store act
            // on the next node in the chain.
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 2149401244;
            func_801CD78C_no0(c, m);
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A1 = c.S0;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A3 = c.S2;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401280;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                // Same flag rule as above, with 555 as the fallback value.
                c.V0 = 555;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.S4 = c.S4 + 1;
            c.S6 = c.S6 + 20;
            // Exactly two passes run (S4 = 0 and 1), and S7 advances only when another pass
            // follows.
            c.V0 = ((int)c.S4 < 2) ? 1u : 0;
            if (c.V0 == 0) break;
            c.S7 = c.S7 + 20;
        }
        c.S7 = c.S7 + 20;
        // Epilogue: RA and S0–S7 come back from SP+112..144 and the 152-byte frame is dropped, so
        // SP must still point at that frame here.
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
    /// <summary>
    /// Stores V0 into S3+46, then runs the same countdown, chain refresh and epilogue as
    /// func_801D3320 from its S3+128 check, with the same register and frame preconditions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_801D33F4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // When S3+128 is zero, this value is overwritten with 0 a few steps later.
        mem.WriteU16(c.S3 + 46, (ushort)c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
        if (c.V0 != 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.S0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 2149397524;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 == c.V0) {
                c.V0 = 4;
                goto L_801D349C;
            }
            c.V0 = 4;
            c.V0 = 9;
            goto L_801D34A0;
        }
        c.V0 = c.V1 - 1;
        mem.WriteU16(c.S3 + 128, (ushort)c.V0);
        goto L_801D34AC;
    L_801D349C:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L_801D34AC;
    L_801D34A0:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
    L_801D34AC:
        c.S1 = mem.ReadU32(c.S3 + 124);
        c.S7 = c.S3 + 136;
        c.S4 = 0;
        c.S6 = c.S3 + 142;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.S2 = mem.ReadU32(c.S7);
            c.S5 = mem.ReadU32(c.S6 + 10);
            c.A1 = (uint)(short)mem.ReadU16(c.S6 - 2);
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.S0 = c.S7 + 8;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A3 = c.S0;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401188;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 556;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 4294967292;
            c.A3 = c.SP + 32;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 2149401244;
            func_801CD78C_no0(c, m);
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A1 = c.S0;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A3 = c.S2;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401280;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 555;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.S4 = c.S4 + 1;
            c.S6 = c.S6 + 20;
            c.V0 = ((int)c.S4 < 2) ? 1u : 0;
            if (c.V0 == 0) break;
            c.S7 = c.S7 + 20;
        }
        c.S7 = c.S7 + 20;
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
    /// <summary>
    /// Enters the same sequence at the S3+128 countdown and leaves S3+46 alone unless the countdown
    /// is at zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_801D33F8(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 128);
        if (c.V0 != 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.S0 = mem.ReadU16(c.S3 + 20);
            mem.WriteU16(c.S3 + 46, (ushort)0);
            c.RA = 2149397524;
            GetSideToPlayer_no0(c, m);
            c.V0 = c.V0 & 1;
            if (c.S0 == c.V0) {
                c.V0 = 4;
                goto L_801D34FC;
            }
            c.V0 = 4;
            c.V0 = 9;
            goto L_801D3500;
        }
        c.V0 = c.V1 - 1;
        mem.WriteU16(c.S3 + 128, (ushort)c.V0);
        goto L_801D350C;
    L_801D34FC:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
        goto L_801D350C;
    L_801D3500:
        mem.WriteU16(c.S3 + 44, (ushort)c.V0);
    L_801D350C:
        c.S1 = mem.ReadU32(c.S3 + 124);
        c.S7 = c.S3 + 136;
        c.S4 = 0;
        c.S6 = c.S3 + 142;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.S2 = mem.ReadU32(c.S7);
            c.S5 = mem.ReadU32(c.S6 + 10);
            c.A1 = (uint)(short)mem.ReadU16(c.S6 - 2);
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.S0 = c.S7 + 8;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A3 = c.S0;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401188;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 556;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 4294967292;
            c.A3 = c.SP + 32;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 2149401244;
            func_801CD78C_no0(c, m);
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A1 = c.S0;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A3 = c.S2;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401280;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 555;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.S4 = c.S4 + 1;
            c.S6 = c.S6 + 20;
            c.V0 = ((int)c.S4 < 2) ? 1u : 0;
            if (c.V0 == 0) break;
            c.S7 = c.S7 + 20;
        }
        c.S7 = c.S7 + 20;
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
    /// <summary>
    /// Runs only the two-pass chain refresh and the epilogue; S3 must point at the structure, and
    /// S1 is reloaded from S3+124, so its value on entry is ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_801D4224(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.S1 = mem.ReadU32(c.S3 + 124);
        c.S7 = c.S3 + 136;
        c.S4 = 0;
        c.S6 = c.S3 + 142;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = c.S3;
            c.S2 = mem.ReadU32(c.S7);
            c.S5 = mem.ReadU32(c.S6 + 10);
            c.A1 = (uint)(short)mem.ReadU16(c.S6 - 2);
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.S0 = c.S7 + 8;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A3 = c.S0;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401188;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 556;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.A0 = c.S0;
            c.A1 = 4294967292;
            c.A3 = c.SP + 32;
            c.S0 = (uint)(short)mem.ReadU16(c.S6);
            c.S1 = mem.ReadU32(c.S1);
            c.A2 = c.S0;
            c.RA = 2149401244;
            func_801CD78C_no0(c, m);
            c.A0 = c.SP + 32;
            c.A2 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A1 = c.S0;
            mem.WriteU32(c.SP + 16, c.A1);
            c.V0 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.A3 = c.S2;
            mem.WriteU32(c.SP + 24, c.S1);
            mem.WriteU32(c.SP + 20, c.V0);
            c.RA = 2149401280;
            func_us_801D2424_no0(c, m);
            c.V1 = mem.ReadU16(c.S3 + 22);
            c.V0 = c.V1 & 32768U;
            if (c.V0 != 0) {
                c.V0 = c.V1 & 4095;
            } else {
                c.V0 = c.V1 & 4095;
                c.V0 = 555;
            }
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.S4 = c.S4 + 1;
            c.S6 = c.S6 + 20;
            c.V0 = ((int)c.S4 < 2) ? 1u : 0;
            if (c.V0 == 0) break;
            c.S7 = c.S7 + 20;
        }
        c.S7 = c.S7 + 20;
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
    /// <summary>
    /// Only the shared epilogue: restores RA and S0–S7 from the frame at SP and releases its 152
    /// bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_801D42F4(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.RA = mem.ReadU32(c.SP + 144);
        c.S7 = mem.ReadU32(c.SP + 140);
        c.S6 = mem.ReadU32(c.SP + 136);
        c.S5 = mem.ReadU32(c.SP + 132);
        c.S4 = mem.ReadU32(c.SP + 128);
        c.S3 = mem.ReadU32(c.SP + 124);
        c.S2 = mem.ReadU32(c.SP + 120);
        c.S1 = mem.ReadU32(c.SP + 116);
        c.S0 = mem.ReadU32(c.SP + 112);
        c.SP = c.SP + 152;
    }
    /// <summary>
    /// Takes the entity in A0 and builds its own 72-byte frame saving S0, S1 and RA, which every
    /// path releases at the shared exit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]    public static void func_us_801D4324_no0(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 72;
        mem.WriteU32(c.SP + 60, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 64, c.RA);
        mem.WriteU32(c.SP + 56, c.S0);
        // Offset 20 is copied from the entity 376 bytes lower when offset 48 is nonzero, or 188
        // bytes lower when it is zero; e.g. an entity at 2000 with offset 48 = 0 copies from 1812.
        c.V0 = mem.ReadU16(c.S1 + 48);
        if (c.V0 != 0) {
            c.S0 = c.S1 - 376;
        } else {
            c.S0 = c.S1 - 376;
            c.S0 = c.S1 - 188;
        }
        c.V0 = mem.ReadU16(c.S0 + 20);
        // Offset 44 selects the action: 0 initializes, 1 makes an indirect call, 16 spawns a child
        // and destroys this entity, and any other value stops after the offset-20 copy.
        c.V1 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        } else {
            // Offset 44 is read as an unsigned halfword, so a value below 2 that is not 1 is
            // exactly 0, and the jump on nonzero cannot be taken.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0;
            if (c.V0 != 0) {
                if (c.V1 != 0) goto L_801D4754;
            } else {
                c.V0 = 16;
                if (c.V1 != c.V0) goto L_801D4754;
                goto L_801D45DC;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2948;
            c.RA = 2149401504;
            // InitializeEntity_no0 gets an address built from two constants; offset 48 then
            // decides between 13/177 and 16/174 for offsets 86 and 36.
            InitializeEntity_no0(c, m);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = 32766;
            // Both variants store 32766 at offset 62, and 4 and 8 at bytes 70 and 71.
            mem.WriteU16(c.S1 + 62, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 8;
            if (c.V1 == 0) {
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
            } else {
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 13;
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = 177;
                mem.WriteU16(c.S1 + 36, (ushort)c.V0);
                goto L_801D4754;
            }
            c.V0 = 16;
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 174;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            goto L_801D4754;
        }
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
        // The callee is whatever address is stored at guest word 0x80040000 - 14404 at run time.
        // It gets offset 2, offset 6 plus 4, the result block at SP+16 and 0.
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 4;
        c.RA = 2149401612;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        // If bit 0 of the block's first word is set, byte 133 becomes 1 and offset 6 grows by the
        // halfword at SP+40 (block offset 24), e.g. 100 plus 12 gives 112; otherwise byte 133 is
        // cleared and offset 6 is left alone.
        if (c.V0 == 0) {
            c.V1 = 1;
        } else {
            c.V1 = 1;
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.A0 = mem.ReadU16(c.SP + 40);
            mem.WriteU8(c.S1 + 133, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S1 + 6, (ushort)c.V0);
            goto L_801D4754;
        }
        mem.WriteU8(c.S1 + 133, (byte)0);
        goto L_801D4754;
    L_801D45DC:
        c.A0 = 2148007936U;
        c.A0 = c.A0 - 10152;
        // AllocEntity_no0 gets a range whose end lies 6016 bytes past its start.
        c.A1 = c.A0 + 6016;
        c.RA = 2149401680;
        AllocEntity_no0(c, m);
        c.S0 = c.V0;
        // When allocation returns 0 no child is made, yet this entity is still destroyed below.
        if (c.S0 == 0) {
            c.A0 = 2;
        } else {
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149401704;
            // The child is set up from this entity with A0 = 2, then gets 1 at offset 48 and this
            // entity's offset 36 plus 4.
            CreateEntityFromEntity_no0(c, m);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
        }
        c.A0 = c.S1;
        c.RA = 2149401736;
        DestroyEntity_no0(c, m);
    L_801D4754:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 72;
    }
}
