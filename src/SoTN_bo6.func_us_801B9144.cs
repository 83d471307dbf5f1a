/*
 * Runs routines against a CpuContext register set and an IMemory, where every shared value lives
 * at a fixed address and calls pass arguments in A0 to A2 and return results in V0. Two handlers
 * switch on a sub-step halfword at 2147942400+25350, and some case bodies fall into the next case
 * within the same call. The handlers move on by bumping that counter, or by writing a new step at
 * +25348 as BO6_RicSetStep does. Shared helpers act on the record whose pointer is stored at
 * 2147942400-15432: they set its animation, set or ease its word at +8 (or +12) toward zero, and
 * read or flip the flag at 2147942400+25324 from input bits. func_us_801B94CC paces a table-driven
 * index and writes snapshots into a linked list, and func_us_801B96F4 walks that same list, fading
 * each node and copying some nodes into 188-byte slots and 40-byte records.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo6 {
    /// <summary>
    /// Handles sub-steps 0 to 3; sub-steps 0 and 1 fall through into later cases in the same call,
    /// so one call starting at 0 can reach the case-2 check, and any value above 3 does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9144 (CpuContext c, IMemory m) { var mem = (PSMemory)m;
        // Opens a 24-byte frame and keeps RA at +16, because the nested calls below overwrite RA
        // and the exit at L4 reloads it from there.
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1+25350u);
        c.A0 = 1u;
        // Sub-step 1 jumps straight to L0; the RA store appears on both paths so the frame slot is
        // filled whichever way the branch goes.
        if(c.V1 == c.A0) { mem.WriteU32(c.SP+16u, c.RA); goto L0; }
        mem.WriteU32(c.SP+16u, c.RA);
        // The counter is read unsigned, so the signed test against 2 is true only for 0, which
        // goes to L1.
        c.V0 = (unchecked((int)(c.V1) < (int)(2u)) ? 1u : 0u);
        if(c.V0 != 0) goto L1;
        {
        c.V0 = 2u;
        if(c.V1 == c.V0) { c.V0 = 3u; goto L2; }
        }
        c.V0 = 3u;
        // Sub-step 3 enters L3 with V0 = 181 and A0 still holding 1 from above, and L3 compares
        // against both values.
        if(c.V1 == c.V0) { c.V0 = 181u; goto L3; }
        c.V0 = 181u;
        goto L4;
        L1:
        if(c.V1 != 0) goto L4;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7964u;
        c.RA = 2149290404u;
        // Case 0 points the record's animation at 2149056512+7964, then calls the routine whose
        // address is stored at 2147745792-14372, passing 2091.
        BO6_RicSetAnimation(c, m);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0-14372u);
        c.A0 = 2091u;
        c.RA = 2149290424u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2147942400u;
        // Sets the flag at +25324 from the sign-extended halfword at +25306: a value below 128
        // stores 0 and any other stores 1, so 100 gives 0 and 200 gives 1.
        c.V0 = (uint)(short)mem.ReadU16(c.V0+25306u);
        c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
        if(c.V0 == 0) { c.V0 = 1u; goto L5; }
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25324u, (ushort)(0u));
        goto L6;
        L5:
        c.At = 2147942400u;
        mem.WriteU16(c.At+25324u, (ushort)(c.V0));
        L6:
        c.V1 = 2147942400u;
        // Bumps the sub-step to 1 and falls into L0 instead of returning, so case 1 also runs in
        // this call.
        c.V1 = c.V1 + 25350u;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.V1, (ushort)(c.V0));
        L0:
        c.A1 = 2148007936u;
        c.A1 = c.A1 - 14664u;
        c.V0 = 20u;
        c.At = 2149056512u;
        // Stores 20 in the word at 2149056512+4728. Case 2 waits for this word to read 30, and
        // case 3 sets it to 40.
        mem.WriteU32(c.At+4728u, c.V0);
        c.A0 = 23u;
        c.RA = 2149290524u;
        Dispatcher.Call(c, m, 2149237196u);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0+25350u);
        c.V1 = 1u;
        c.At = 2148007936u;
        // Writes 1 to the halfword at 2148007936-14616, advances the sub-step to 2 and continues
        // into the case-2 check.
        mem.WriteU16(c.At-14616u, (ushort)(c.V1));
        c.V0 = c.V0 + 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25350u, (ushort)(c.V0));
        L2:
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU32(c.V1+4728u);
        c.V0 = 30u;
        // Case 2 acts only once the word at 2149056512+4728 equals 30; any other value leaves the
        // sub-step unchanged, so the check repeats on the next call.
        if(c.V1 != c.V0) goto L4;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9160u;
        c.RA = 2149290592u;
        BO6_RicSetAnimation(c, m);
        c.A1 = 65536u;
        c.A1 = c.A1 | 36u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0-15432u);
        c.A2 = 0u;
        c.RA = 2149290616u;
        // Calls 2149301696 with the record pointer in A0, 65536|36 in A1 and 0 in A2; other places
        // use the same call with different A1 values.
        Dispatcher.Call(c, m, 2149301696u);
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 25350u;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.V1, (ushort)(c.V0));
        goto L4;
        // Case 3 acts only when the sign-extended halfword at +25390 equals 181; if +25386 also
        // holds 1, it first makes two extra calls.
        L3:
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1+25390u);
        if(c.V1 != c.V0) goto L7;
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0+25386u);
        // On a mismatch, goes straight to the sign test at L8, with V0 already holding the +25386
        // value.
        if(c.V0 != c.A0) { c.A1 = 35u; goto L8; }
        c.A1 = 35u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0-15432u);
        c.A2 = 0u;
        c.RA = 2149290700u;
        Dispatcher.Call(c, m, 2149301696u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0-14372u);
        c.A0 = 1583u;
        c.RA = 2149290720u;
        Dispatcher.Call(c, m, c.V0);
        L7:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0+25386u);
        L8:
        if((int)(c.V0) >= 0) { c.V0 = 40u; goto L4; }
        c.V0 = 40u;
        c.At = 2149056512u;
        // Writes 40 to the word at 2149056512+4728, resets to standing, calls 2149301696 with A1 =
        // 4521984|33, and writes 2048 to the halfword at 2149384192+5624.
        mem.WriteU32(c.At+4728u, c.V0);
        c.A0 = 0u;
        c.RA = 2149290756u;
        BO6_RicSetStand(c, m);
        c.A1 = 4521984u;
        c.A1 = c.A1 | 33u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0-15432u);
        c.A2 = 0u;
        c.RA = 2149290780u;
        Dispatcher.Call(c, m, 2149301696u);
        c.V0 = 2048u;
        c.At = 2149384192u;
        mem.WriteU16(c.At+5624u, (ushort)(c.V0));
        L4:
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    
    /// <summary>
    /// Returns at once and changes no registers or memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9338 (CpuContext c, IMemory m) {
        return;
    }
    
    /// <summary>
    /// Handles sub-steps 0 to 2, keeping the sub-step address in S0. S0 is saved at SP+16 and RA at
    /// SP+20, and both are restored at L3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B9340 (CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 2147942400u;
        c.S0 = c.S0 + 25350u;
        mem.WriteU32(c.SP+20u, c.RA);
        c.V1 = mem.ReadU16(c.S0);
        c.V0 = 1u;
        // As in func_us_801B9144, the unsigned counter makes the signed below-2 test pick only 0.
        if(c.V1 == c.V0) { c.V0 = (unchecked((int)(c.V1) < (int)(2u)) ? 1u : 0u); goto L1; }
        c.V0 = (unchecked((int)(c.V1) < (int)(2u)) ? 1u : 0u);
        if(c.V0 != 0) goto L0;
        {
        c.V0 = 2u;
        if(c.V1 == c.V0) goto L2;
        }
        goto L3;
        L0:
        if(c.V1 != 0) goto L3;
        c.RA = 2149290904u;
        // Case 0 resets the pose, stores 4294639616 (signed -327680) in the word at +25316, and
        // calls func_us_801B9ACC with A0 = 4294901760|4096.
        BO6_RicResetPose(c, m);
        c.A0 = 4294901760u;
        c.V0 = 4294639616u;
        c.At = 2147942400u;
        mem.WriteU32(c.At+25316u, c.V0);
        c.A0 = c.A0 | 4096u;
        c.RA = 2149290928u;
        func_us_801B9ACC(c, m);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1-14372u);
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 8732u;
        c.At = 2147942400u;
        // Saves the address 2149056512+8732 into the word at +25380, then makes the indirect call
        // through 2147745792-14372, passing 2110.
        mem.WriteU32(c.At+25380u, c.V0);
        c.A0 = 2110u;
        c.RA = 2149290960u;
        Dispatcher.Call(c, m, c.V1);
        c.A1 = 5767168u;
        c.A1 = c.A1 | 33u;
        c.V0 = 33126u;
        c.At = 2149384192u;
        // Writes 33126 and 8 to the halfwords at 2149384192+5720 and +5628, then calls 2149301696
        // on the record with A1 = 5767168|33.
        mem.WriteU16(c.At+5720u, (ushort)(c.V0));
        c.V0 = 8u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0-15432u);
        c.At = 2149384192u;
        mem.WriteU16(c.At+5628u, (ushort)(c.V0));
        c.A2 = 0u;
        c.RA = 2149291008u;
        Dispatcher.Call(c, m, 2149301696u);
        // Advances the sub-step through S0, so the next call runs case 1.
        c.V0 = mem.ReadU16(c.S0);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0, (ushort)(c.V0));
        goto L3;
        L1:
        c.V0 = 2149384192u;
        // Case 1: if bit 2 of the word at 2149384192+5656 is set, the signed word at +25316 is
        // raised to at least -65536. For example, -327680 becomes -65536, while -1000 is kept.
        c.V0 = mem.ReadU32(c.V0+5656u);
        c.V0 = c.V0 & 2u;
        if(c.V0 != 0) goto L4;
        c.A0 = 131072u;
        goto L5;
        L4:
        c.A0 = 131072u;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0+25316u);
        c.V1 = 4294901760u;
        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        if(c.V0 == 0) goto L6;
        c.At = 2147942400u;
        mem.WriteU32(c.At+25316u, c.V1);
        L6:
        L5:
        c.A0 = c.A0 | 640u;
        c.RA = 2149291092u;
        BO6_RicCheckInput(c, m);
        if(c.V0 != 0) goto L7;
        c.V0 = 112u;
        goto L3;
        L7:
        c.V0 = 112u;
        c.At = 2147942400u;
        // A nonzero result writes step 112 and sub-step 2 directly. This skips BO6_RicSetStep,
        // which would reset the sub-step to 0.
        mem.WriteU16(c.At+25348u, (ushort)(c.V0));
        c.V0 = 2u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25350u, (ushort)(c.V0));
        goto L3;
        L2:
        c.A0 = 8192u;
        c.RA = 2149291136u;
        // Case 2 eases the record's word at +8 toward zero by 8192 on each call.
        DecelerateX_bo6(c, m);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0+13274u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1+25306u);
        // Subtracts the sign-extended halfword at +25306 from the one at +13274. A positive
        // difference stores 0 in the flag at +25324, and zero or less stores 1; for example, 100
        // minus 80 stores 0.
        c.V0 = c.V0 - c.V1;
        if((int)(c.V0) <= 0) { c.V0 = 1u; goto L9; }
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25324u, (ushort)(0u));
        goto L3;
        L9:
        c.At = 2147942400u;
        mem.WriteU16(c.At+25324u, (ushort)(c.V0));
        L3:
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
    
    /// <summary>
    /// Updates a table-paced index and a snapshot list once per call. It does nothing while the
    /// byte at 2147942400+25616 is nonzero, and it returns before the list step once the index at
    /// +25618 reaches 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B94CC (CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(c.V0+25616u);
        if(c.V0 != 0) { c.SP = c.SP - 40u; goto L0; }
        c.SP = c.SP - 40u;
        c.V0 = 2149384192u;
        // Resets the index and its countdown to 0 through L2 in any of three cases: a bit of the
        // word at 2149384192+5604 is set outside the mask 4294964991, such a bit is set in +5608
        // but clear in +5600, or the signed word at +25316 is above 32768.
        c.V0 = mem.ReadU32(c.V0+5604u);
        c.A0 = 4294964991u;
        c.V0 = c.V0 & c.A0;
        if(c.V0 != 0) goto L2;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1+5608u);
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU32(c.V0+5600u);
        // (V1 ^ V0) & V1 keeps the bits that are set in the +5608 word and clear in the +5600
        // word.
        c.V0 = c.V1 ^ c.V0;
        c.V0 = c.V0 & c.V1;
        c.V0 = c.V0 & c.A0;
        if(c.V0 != 0) { c.V0 = 32768u; goto L2; }
        c.V0 = 32768u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1+25316u);
        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        if(c.V0 == 0) goto L3;
        L2:
        c.At = 2147942400u;
        mem.WriteU8(c.At+25618u, (byte)(0u));
        c.At = 2147942400u;
        mem.WriteU8(c.At+25619u, (byte)(0u));
        goto L4;
        L3:
        c.V1 = 2147942400u;
        // The byte at +25618 indexes a table of byte durations at 2149056512+4740. An empty
        // countdown at +25619 is loaded from the current entry before it is decremented.
        c.V1 = mem.ReadU8(c.V1+25618u);
        c.V0 = (c.V1 < (uint)(10u)) ? 1u : 0u;
        if(c.V0 == 0) goto L5;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(c.V0+25619u);
        if(c.V0 != 0) goto L6;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8(c.At+4740u);
        c.At = 2147942400u;
        mem.WriteU8(c.At+25619u, (byte)(c.V0));
        L6:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(c.V0+25619u);
        c.V0 = c.V0 - 1u;
        c.At = 2147942400u;
        mem.WriteU8(c.At+25619u, (byte)(c.V0));
        // The countdown is tested as a byte. When it reaches 0, the index advances and the
        // countdown reloads from the next entry, so an entry of 3 holds its index for three calls.
        c.V0 = c.V0 & 255u;
        if(c.V0 != 0) { c.V0 = c.V1 + 1u; goto L7; }
        c.V0 = c.V1 + 1u;
        c.At = 2147942400u;
        mem.WriteU8(c.At+25618u, (byte)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(c.V0+25618u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At+4740u);
        c.At = 2147942400u;
        mem.WriteU8(c.At+25619u, (byte)(c.V0));
        L7:
        L4:
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25572u;
        // The halfword at +25572 acts as a delay: while it is nonzero it is decremented and the
        // call ends. Because it is reset to 2, the snapshot runs on one call in three.
        c.V0 = mem.ReadU16(c.A0);
        if(c.V0 == 0) goto L8;
        c.V0 = mem.ReadU16(c.A0);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.A0, (ushort)(c.V0));
        goto L9;
        L8:
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0+25592u);
        // The shifts compute 52 times the word at +25592 (x3, x12, x13, x52), which selects a
        // 52-byte list head at 2148007936+28652; for example, index 2 gives offset 104.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.V1 = c.V1 + c.V0;
        if(c.V1 == 0) { c.A1 = 0u; goto L10; }
        c.A1 = 0u;
        // A0 steps back from +25572 to the slot counter at +25530, and A1 counts positions from 0
        // while the loop follows the next pointers at each node's offset 0.
        c.A0 = c.A0 - 42u;
        c.A2 = 128u;
        L11:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A0);
        // Writes only the node whose position equals the slot counter: bytes 4 to 6 become 128,
        // and halfwords from +25306, +25310, +25390, +25324 and +25326 go to node offsets 8, 10,
        // 20, 32 and 34, with offset 22 cleared.
        if(c.A1 != c.V0) goto L12;
        mem.WriteU8(c.V1+6u, (byte)(c.A2));
        mem.WriteU8(c.V1+5u, (byte)(c.A2));
        mem.WriteU8(c.V1+4u, (byte)(c.A2));
        c.V0 = mem.ReadU16(c.A0-224u);
        mem.WriteU16(c.V1+8u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A0-220u);
        mem.WriteU16(c.V1+10u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A0-140u);
        mem.WriteU16(c.V1+22u, (ushort)(0u));
        mem.WriteU16(c.V1+20u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A0-206u);
        mem.WriteU16(c.V1+32u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A0-204u);
        mem.WriteU16(c.V1+34u, (ushort)(c.V0));
        L12:
        c.V1 = mem.ReadU32(c.V1);
        if(c.V1 == 0) goto L13;
        c.A1 = c.A1 + 1u;
        goto L11;
        L13:
        c.A1 = c.A1 + 1u;
        L10:
        c.V0 = 2147942400u;
        // Advances the slot counter, wrapping 6 back to 0 so positions 0 to 5 are refreshed in
        // turn, and reloads the delay with 2.
        c.V0 = mem.ReadU16(c.V0+25530u);
        c.V0 = c.V0 + 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25530u, (ushort)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0+25530u);
        c.V1 = 2u;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25572u, (ushort)(c.V1));
        c.V0 = (c.V0 < (uint)(6u)) ? 1u : 0u;
        if(c.V0 != 0) goto L14;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25530u, (ushort)(0u));
        L14:
        L9:
        L5:
        L0:
        c.SP = c.SP + 40u;
        return;
    }
    
    /// <summary>
    /// Walks the same list on every call. For each node, byte 4 is lowered and byte 6 raised; nodes
    /// whose position has the same low bit as the word at 2147745792-13928 are also copied out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B96F4 (CpuContext c, IMemory m) { var mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1+25592u);
        c.T2 = 2147942400u;
        c.T2 = mem.ReadU8(c.T2+25617u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU8(c.V0+25618u);
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 32388u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        // T1 is the amount subtracted and T0 the floor, both read with the +25618 index from the
        // byte tables at 2149056512+4760 and +4776. T2 is the byte flag at +25617.
        c.T1 = mem.ReadU8(c.At+4760u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At+4776u);
        if(c.A1 == 0) { c.A3 = 0u; goto L0; }
        c.A3 = 0u;
        c.T0 = c.V0 & 255u;
        c.A2 = c.V1 + 27u;
        L1:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU8(c.A1+4u);
        // Byte 4 drops by T1 only while it is above T0; for example, 128 with T0 = 40 and T1 = 16
        // gives 112.
        c.V0 = (c.T0 < c.V0) ? 1u : 0u;
        if(c.V0 == 0) goto L2;
        c.V0 = mem.ReadU8(c.A1+4u);
        c.V0 = c.V0 - c.T1;
        mem.WriteU8(c.A1+4u, (byte)(c.V0));
        L2:
        c.V0 = mem.ReadU8(c.A1+4u);
        c.V0 = (c.V0 < (uint)(112u)) ? 1u : 0u;
        // Once byte 4 is below 112, byte 6 rises by 6 per call until it reaches at least 240; for
        // example, 238 becomes 244 and then stays.
        if(c.V0 == 0) goto L3;
        c.V0 = mem.ReadU8(c.A1+6u);
        c.V0 = (c.V0 < (uint)(240u)) ? 1u : 0u;
        if(c.V0 == 0) goto L4;
        c.V0 = mem.ReadU8(c.A1+6u);
        c.V0 = c.V0 + 6u;
        mem.WriteU8(c.A1+6u, (byte)(c.V0));
        L4:
        L3:
        c.V0 = mem.ReadU8(c.A1+4u);
        c.V0 = (c.V0 < (uint)(88u)) ? 1u : 0u;
        // Halfword 22 is 16 while byte 4 is below 88 and 0 otherwise; halfword 20 is cleared once
        // byte 4 is at or below T0.
        if(c.V0 == 0) { c.V0 = 16u; goto L5; }
        c.V0 = 16u;
        mem.WriteU16(c.A1+22u, (ushort)(c.V0));
        goto L6;
        L5:
        mem.WriteU16(c.A1+22u, (ushort)(0u));
        L6:
        c.V0 = mem.ReadU8(c.A1+4u);
        c.V0 = (c.T0 < c.V0) ? 1u : 0u;
        if(c.V0 != 0) goto L7;
        mem.WriteU16(c.A1+20u, (ushort)(0u));
        L7:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0-13928u);
        c.V0 = c.A3 ^ c.V0;
        c.V0 = c.V0 & 1u;
        // Nodes whose parity differs from that word skip straight to the next pointer, so A2 does
        // not advance for them.
        if(c.V0 == 0) { c.V1 = c.A3 >> 31; goto L8; }
        // The slot number is the position halved toward zero plus 65, and A0 becomes 188 times it
        // (47 times, then times 4); for example, position 3 gives slot 66 and offset 12408.
        c.V1 = c.A3 >> 31;
        c.V1 = c.A3 + c.V1;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V1 = c.V1 + 65u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V1 = mem.ReadU16(c.A1+8u);
        c.A0 = c.V0 << 2;
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        // Copies node halfwords 8, 10, 20, 32 and 34 and node byte 22 into slot offsets 13274,
        // 13278, 13358, 13292, 13294 and 13296. It also stores the halfword at +25340 minus 2 at
        // offset 13308.
        mem.WriteU16(c.At+13274u, (ushort)(c.V1));
        c.V0 = mem.ReadU16(c.A1+10u);
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13278u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A1+20u);
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13358u, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.A1+22u);
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU8(c.At+13296u, (byte)(c.V0));
        c.V0 = mem.ReadU16(c.A1+32u);
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13292u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A1+34u);
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13294u, (ushort)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0+25340u);
        c.V0 = c.V0 - 2u;
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13308u, (ushort)(c.V0));
        // A nonzero T2 clears slot offset 13358 and node halfword 20.
        if(c.T2 == 0) goto L10;
        c.At = 2147942400u;
        c.At = c.At + c.A0;
        mem.WriteU16(c.At+13358u, (ushort)(0u));
        mem.WriteU16(c.A1+20u, (ushort)(0u));
        L10:
        c.V0 = mem.ReadU8(c.A1+4u);
        // A2 starts 27 bytes past 2148073472+32388. Byte 4 goes to record offsets 24, 26, 28, 30,
        // 32, 34, 36 and 38, byte 6 goes to offsets 25, 29, 33 and 37, and 1 goes to offset 27.
        mem.WriteU8(c.A2+11u, (byte)(c.V0));
        mem.WriteU8(c.A2+7u, (byte)(c.V0));
        mem.WriteU8(c.A2+3u, (byte)(c.V0));
        mem.WriteU8(c.A2-1u, (byte)(c.V0));
        mem.WriteU8(c.A2+9u, (byte)(c.V0));
        mem.WriteU8(c.A2+5u, (byte)(c.V0));
        mem.WriteU8(c.A2+1u, (byte)(c.V0));
        mem.WriteU8(c.A2-3u, (byte)(c.V0));
        c.V1 = mem.ReadU8(c.A1+6u);
        c.V0 = 1u;
        mem.WriteU8(c.A2, (byte)(c.V0));
        mem.WriteU8(c.A2+10u, (byte)(c.V1));
        mem.WriteU8(c.A2+6u, (byte)(c.V1));
        mem.WriteU8(c.A2+2u, (byte)(c.V1));
        mem.WriteU8(c.A2-2u, (byte)(c.V1));
        c.A2 = c.A2 + 40u;
        L8:
        c.A1 = mem.ReadU32(c.A1);
        if(c.A1 == 0) goto L11;
        c.A3 = c.A3 + 1u;
        goto L1;
        L11:
        c.A3 = c.A3 + 1u;
        L0:
        c.SP = c.SP + 40u;
        return;
    }
    
    /// <summary>
    /// Writes step A0 to +25348 and zeroes the sub-step at +25350 that the handlers switch on.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetStep(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.At = 2147942400u;
        mem.WriteU16(c.At+25348u, (ushort)(c.A0));
        c.At = 2147942400u;
        mem.WriteU16(c.At+25350u, (ushort)(0u));
    }
    
    /// <summary>
    /// Stores A0 at offset 76 of the record pointed to by 2147942400-15432 and zeroes its halfwords
    /// at offsets 80 and 82.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetAnimation(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU32(c.V0-15432u);
        mem.WriteU32(c.V0+76u, c.A0);
        mem.WriteU16(c.V0+82u, (ushort)(0u));
        mem.WriteU16(c.V0+80u, (ushort)(0u));
    }
    
    /// <summary>
    /// Moves the record's signed word at offset 8 toward zero by A0 without crossing zero: -10000
    /// with A0 = 8192 gives -1808, while -5000, 0 and 5000 all give 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_bo6(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1-15432u);
        c.V0 = mem.ReadU32(c.V1+8u);
        if((int)(c.V0) >= 0) goto L0;
        c.V0 = c.A0 + c.V0;
        if((int)(c.V0) > 0) goto L1;
        mem.WriteU32(c.V1+8u, c.V0);
        goto L2;
        L1:
        mem.WriteU32(c.V1+8u, c.V0);
        mem.WriteU32(c.V1+8u, (uint)(0u));
        goto L2;
        L0:
        c.V0 = c.V0 - c.A0;
        if((int)(c.V0) < 0) goto L3;
        mem.WriteU32(c.V1+8u, c.V0);
        goto L4;
        L3:
        mem.WriteU32(c.V1+8u, c.V0);
        mem.WriteU32(c.V1+8u, (uint)(0u));
        L4:
        L2:
        return;
    }
    
    /// <summary>
    /// Applies the same easing to the record's word at offset 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_bo6(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU32(c.V1-15432u);
        c.V0 = mem.ReadU32(c.V1+12u);
        if((int)(c.V0) >= 0) goto L0;
        c.V0 = c.A0 + c.V0;
        if((int)(c.V0) > 0) goto L1;
        mem.WriteU32(c.V1+12u, c.V0);
        goto L2;
        L1:
        mem.WriteU32(c.V1+12u, c.V0);
        mem.WriteU32(c.V1+12u, (uint)(0u));
        goto L2;
        L0:
        c.V0 = c.V0 - c.A0;
        if((int)(c.V0) < 0) goto L3;
        mem.WriteU32(c.V1+12u, c.V0);
        goto L4;
        L3:
        mem.WriteU32(c.V1+12u, c.V0);
        mem.WriteU32(c.V1+12u, (uint)(0u));
        L4:
        L2:
        return;
    }
    
    /// <summary>
    /// Returns 0 in V0 when bit 2 of the halfword at 2149384192+5724 is set or no tested input bit
    /// is held. Returns 1 when the held bit matches the flag at +25324, and -1 after it flips the
    /// flag and writes 1 to 2149384192+5732.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicCheckFacing(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU16(c.V0+5724u);
        c.V0 = c.V0 & 2u;
        if(c.V0 == 0) goto L0;
        c.V0 = 0u;
        goto L1;
        L0:
        c.V0 = 0u;
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25324u;
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 1u;
        // With the flag at 1, bit 8192 of the word at 2149384192+5600 flips it to 0 and bit 32768
        // returns 1. With any other flag value, 8192 returns 1 and 32768 sets the flag to 1. Bit
        // 8192 is tested first.
        if(c.V1 != c.V0) goto L2;
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1+5600u);
        c.V0 = c.V1 & 8192u;
        if(c.V0 != 0) goto L3;
        c.V0 = 4294967295u;
        goto L4;
        L3:
        c.V0 = 4294967295u;
        c.V1 = 1u;
        mem.WriteU16(c.A0, (ushort)(0u));
        c.At = 2149384192u;
        mem.WriteU16(c.At+5732u, (ushort)(c.V1));
        goto L1;
        L4:
        c.V0 = c.V1 & 32768u;
        if(c.V0 != 0) goto L5;
        c.V0 = 0u;
        goto L1;
        L5:
        c.V0 = 0u;
        c.V0 = 1u;
        goto L1;
        L2:
        c.V1 = 2149384192u;
        c.V1 = mem.ReadU32(c.V1+5600u);
        c.V0 = c.V1 & 8192u;
        if(c.V0 == 0) goto L7;
        c.V0 = 1u;
        goto L1;
        L7:
        c.V0 = 1u;
        c.V0 = c.V1 & 32768u;
        if(c.V0 != 0) goto L8;
        c.V1 = 1u;
        goto L9;
        L8:
        c.V1 = 1u;
        mem.WriteU16(c.A0, (ushort)(c.V1));
        c.At = 2149384192u;
        mem.WriteU16(c.At+5732u, (ushort)(c.V1));
        c.V0 = 4294967295u;
        goto L1;
        L9:
        c.V0 = 0u;
        L1:
        return;
    }
    
    /// <summary>
    /// Writes A0 to the record's word at offset 8, negated when the record's halfword at offset 20
    /// is 1; for example, 98304 becomes -98304.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicSetSpeedX(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = 2147942400u;
        c.A1 = mem.ReadU32(c.A1-15432u);
        c.V1 = mem.ReadU16(c.A1+20u);
        c.V0 = 1u;
        if(c.V1 != c.V0) goto L0;
        c.A0 = 0u - c.A0;
        L0:
        mem.WriteU32(c.A1+8u, c.A0);
    }
}
