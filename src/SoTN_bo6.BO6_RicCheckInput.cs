/*
 * Reads a bit mask passed in A0 and moves state words in memory to match it. BO6_RicCheckInput
 * tests bits of the mask against flag words, adjusts and clamps a shared signed counter, and then
 * runs one of the BO6_Ric* setters or calls through dispatched addresses; it returns 1 in V0 when
 * one of them fires and 0 otherwise. Two scanners walk fixed 188-byte records, one forward and one
 * backward over an index range, and return the address of the first record whose halfword at
 * offset 38 is zero. The last two helpers copy table rows into memory: one spreads four bytes into
 * slots four bytes apart, and the other copies a 20-byte row, chosen by a record's own index
 * field, into that record. Every method passes arguments and results through CpuContext registers
 * (A0–A2 in, V0 out) and reaches memory through PSMemory.
 */
using System.Numerics;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo6 {

    /// <summary>
    /// Takes a bit mask in A0 and returns V0 = 1 once some handler has run, or 0 when no test
    /// passes. The work goes in a fixed order: the facing check, the counter adjustment, then the
    /// S0&amp;1, S0&amp;131072 and S0&amp;4 groups, and last the mode-0-only checks. The first
    /// group that acts returns, so earlier groups take priority over later ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicCheckInput(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 24-byte frame. S0 and RA are saved because S0 holds the mask across every
        // call and each call below overwrites RA. The epilogue at L37 restores both.
        c.SP -= 24U;
        mem.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 8;
        mem.WriteU32(c.SP + 20U, c.RA);
        // BO6_RicCheckFacing runs only when bit 8 is set and the mode halfword at 2149384192 +
        // 5726 is zero. Later code switches on that same halfword.
        if (c.V0 == 0U) goto L0;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5726U);
        if (c.V0 != 0U) goto L0;
        c.V0 = c.S0 & 32768;
        c.RA = 2149296816U;
        BO6_RicCheckFacing(c, m);
        L0:;
        // Turns bit 32768 into a step of 14336 or 0 without a branch: 0 - (flag ? 1 : 0) is either
        // all ones or zero, and it masks 14336. Example: S0 = 0x8000 gives 0 - 1 = 0xFFFFFFFF, and
        // 0xFFFFFFFF & 14336 = 14336.
        c.V0 = c.S0 & 32768;
        c.V0 = (uint)(0 < c.V0 ? 1 : 0);
        c.V0 = 0U - c.V0;
        c.V1 = c.V0 & 14336;
        c.V0 = 65536;
        c.V0 = c.S0 & c.V0;
        // With bit 65536 set, the step becomes 14336 whatever bit 32768 said. It drops to 2867
        // only when the counter is in range, bit 32 of the halfword at 5724 is clear and bit 64 of
        // the word at 5600 is set.
        if (c.V0 == 0U) goto L1;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(c.V0 + 25316U);
        // Adding 8191 and comparing unsigned with 32767 accepts signed counters from -8191 to
        // 24575 in one test. Example: 0 gives 8191 (in range); 24576 gives 32767 (not below
        // 32767); -8192 wraps to 0xFFFFFFFF (out of range).
        c.V0 = c.V0 + 8191U;
        c.V0 = (uint)(c.V0 < 32767U ? 1 : 0);
        // Assigned before the branch, so V1 is 14336 on the out-of-range path and on both flag
        // exits below.
        c.V1 = 14336;
        if (c.V0 == 0U) goto L1;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5724U);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0U) goto L1;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5600U);
        c.V0 = c.V0 & 64;
        if (c.V0 == 0U) goto L1;
        c.V1 = 2867U;
        L1:;
        // Bit 512 is checked last, so it overrides the step chosen above: 7168 inside the same
        // counter range, 14336 outside it.
        c.V0 = c.S0 & 512;
        if (c.V0 == 0U) goto L2;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(c.V0 + 25316U);
        c.V0 = c.V0 + 8191U;
        c.V0 = (uint)(c.V0 < 32767U ? 1 : 0);
        c.V1 = 14336;
        if (c.V0 == 0U) goto L2;
        c.V1 = 7168;
        L2:;
        // The signed word at 2147942400 + 25316 is a counter read by every later test. A0 keeps
        // its address for the clamps below.
        c.A0 = 2147942400U;
        c.A0 = c.A0 + 25316U;
        c.V0 = mem.ReadU32(c.A0);
        c.V0 = c.V1 + c.V0;
        c.V1 = 458752U;
        mem.WriteU32(c.A0, c.V0);
        // Caps the counter at 458752 with a signed compare. Example: 450000 plus a step of 14336
        // is 464336, which is stored and then overwritten with 458752.
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0U) goto L3;
        mem.WriteU32(c.A0, c.V1);
        L3:;
        // With bit 128 set and bit 2 of the word at 5656 set, the counter is raised to at least
        // -65536 (0xFFFF0000 as signed). -100000 becomes -65536, while -20000 is left alone.
        c.V0 = c.S0 & 128;
        if (c.V0 == 0U) goto L4;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5656U);
        c.V0 = c.V0 & 2;
        c.V1 = 4294901760U;
        if (c.V0 == 0U) goto L4;
        c.V0 = mem.ReadU32(c.A0);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0U) goto L4;
        mem.WriteU32(c.A0, c.V1);
        L4:;
        c.A0 = 2147942400U;
        // The counter is reloaded after clamping, and A0 keeps it for the 450560 comparisons. A
        // negative value skips both the bit-1 and bit-131072 groups and goes straight to the bit-4
        // group.
        c.A0 = mem.ReadU32(c.A0 + 25316U);
        c.V0 = c.S0 & 1;
        if ((int)c.A0 < 0) goto L24;
        if (c.V0 == 0U) goto L21;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5656U);
        c.V0 = c.V0 & 1;
        // Bit 1 acts only when bit 1 of the word at 5656 is set. It then switches on the mode
        // halfword: 1 goes to L9, 2 to L11, 3 to L18, and 0 or anything above 3 to L5. The
        // halfword is read unsigned, so the signed < 2 test only catches 0.
        if (c.V0 == 0U) goto L21;
        c.V0 = 1U;
        c.V1 = 2149384192U;
        c.V1 = mem.ReadU16(c.V1 + 5726U);
        if (c.V1 == c.V0) goto L9;
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0U) goto L5;
        c.V0 = 2U;
        if (c.V1 == c.V0) goto L11;
        c.V0 = 3U;
        if (c.V1 == c.V0) goto L18;
        L5:;
        c.V1 = 2149384192U;
        c.V1 = mem.ReadU16(c.V1 + 5724U);
        c.V0 = c.V1 & 8;
        // Bit 8 of the halfword at 5724 is checked first. If set, BO6_RicSetCrouch gets A0 = 3 and
        // A1 = the word at 25312, then the pointer stored at 2147745792 - 14372 is called with A0
        // = 1611, and 2149301696 is called through L23.
        if (c.V0 == 0U) goto L6;
        c.V0 = 393216;
        c.A1 = 2147942400U;
        c.A1 = mem.ReadU32(c.A1 + 25312U);
        c.A0 = 3U;
        c.RA = 2149297208U;
        BO6_RicSetCrouch(c, m);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1611U;
        c.RA = 2149297228U;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A1 = 0U;
        goto L23;
        L6:;
        // 393216 | 57344 = 450560. Each mode path compares the counter against this with a strict
        // signed test, so a counter of exactly 450560 takes the lower branch.
        c.V0 = 393216;
        c.V0 = c.V0 | 57344;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        // A0 = 1 is set ahead of the branch, so it is the argument to BO6_RicSetCrouch here. It
        // also stays 1 for the call to 2149293428 on the L7 path, while the other two L7 calls
        // reset A0 to 0.
        c.A0 = 1U;
        if (c.V0 == 0U) goto L7;
        c.A1 = 0U;
        c.RA = 2149297268U;
        BO6_RicSetCrouch(c, m);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1611U;
        c.RA = 2149297288U;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A1 = 0U;
        goto L23;
        L7:;
        // When the word at 5600 has none of the bits in 40960, BO6_RicSetStand runs. Otherwise bit
        // 16 of the halfword at 5724, still held in V1, picks between the call to 2149293428 and
        // func_us_801B9DE4.
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5600U);
        c.V0 = c.V0 & 40960;
        if (c.V0 == 0U) {
            c.V0 = c.V1 & 16;
            goto L8;
        }
        c.V0 = c.V1 & 16;
        if (c.V0 != 0U) {
            c.RA = 2149297344U;
            Dispatcher.Call(c, m, 2149293428U);
            c.V0 = 1U;
            goto L37;
        }
        c.A0 = 0U;
        c.RA = 2149297360U;
        func_us_801B9DE4(c, m);
        c.V0 = 1U;
        goto L37;
        L8:;
        c.A0 = 0U;
        c.RA = 2149297376U;
        BO6_RicSetStand(c, m);
        c.V0 = 1U;
        goto L37;
        L9:;
        // Mode 1 and mode 2 share one scheme and differ only in the argument (1607 vs 1611) and
        // the table offsets. Above 450560, the halfword at 25348 becomes 3 and the word at 25380
        // is set before both calls at L12. Otherwise the halfword becomes 1, and bit 8 of the
        // halfword at 5724 decides between making both calls and only clearing the word at 25312.
        c.V0 = 393216;
        c.V0 = c.V0 | 57344;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        if (c.V0 == 0U) goto L10;
        c.V0 = 3U;
        c.V1 = 2147745792U;
        c.V1 = mem.ReadU32(c.V1 - 14372U);
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V0);
        c.V0 = 2149056512U;
        c.V0 = c.V0 + 8496U;
        c.A0 = 1607U;
        goto L12;
        L10:;
        c.V0 = 1U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V0);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5724U);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 8464U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V1);
        c.V0 = c.V0 & 8;
        c.A1 = 0U;
        if (c.V0 == 0U) goto L14;
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A2 = 0U;
        c.RA = 2149297500U;
        Dispatcher.Call(c, m, 2149301696U);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1607U;
        goto L16;
        L11:;
        c.V0 = 393216;
        c.V0 = c.V0 | 57344;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        c.A0 = 1611U;
        if (c.V0 == 0U) goto L13;
        c.V1 = 2147745792U;
        c.V1 = mem.ReadU32(c.V1 - 14372U);
        c.V0 = 3U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V0);
        c.V0 = 2149056512U;
        c.V0 = c.V0 + 8896U;
        // Reached from modes 1 and 2. V0 holds the table address to store, V1 holds the pointer
        // loaded from 2147745792 - 14372, and A0 already carries 1607 or 1611.
        L12:;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V0);
        c.RA = 2149297580U;
        Dispatcher.Call(c, m, c.V1);
        c.A1 = 0U;
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A2 = 0U;
        c.RA = 2149297600U;
        Dispatcher.Call(c, m, 2149301696U);
        goto L17;
        L13:;
        c.V0 = 1U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V0);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5724U);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 8888U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V1);
        c.V0 = c.V0 & 8;
        c.A1 = 0U;
        if (c.V0 != 0U) goto L15;
        L14:;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25312U, 0U);
        goto L17;
        L15:;
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A2 = 0U;
        c.RA = 2149297688U;
        Dispatcher.Call(c, m, 2149301696U);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1611U;
        L16:;
        c.RA = 2149297708U;
        Dispatcher.Call(c, m, c.V0);
        // Every mode 1 and mode 2 exit clears the counter and the halfword at 5724 before
        // returning 1.
        L17:;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25316U, 0U);
        c.At = 2149384192U;
        mem.WriteU16(c.At + 5724U, (ushort)0);
        c.V0 = 1U;
        goto L37;
        L18:;
        // Mode 3 calls the 1611 pointer and then 2149301696 when the counter exceeds 450560 or bit
        // 8 of the halfword at 5724 is set. It continues at L20 in either case.
        c.V0 = 393216;
        c.V0 = c.V0 | 57344;
        c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        if (c.V0 != 0U) goto L19;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5724U);
        c.V0 = c.V0 & 8;
        if (c.V0 == 0U) goto L20;
        L19:;
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1611U;
        c.RA = 2149297792U;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = 0U;
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A2 = 0U;
        c.RA = 2149297812U;
        Dispatcher.Call(c, m, 2149301696U);
        L20:;
        c.A0 = 2149384192U;
        c.A0 = c.A0 + 5724U;
        c.V0 = mem.ReadU16(c.A0);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25316U, 0U);
        c.V0 = c.V0 & 8;
        c.V1 = 1U;
        if (c.V0 == 0U) {
            c.At = 2147942400U;
            mem.WriteU32(c.At + 25312U, 0U);
        }
        c.V0 = 1U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V1);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 8560U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V1);
        // A0 still holds the address 2149384192 + 5724, so this clears that halfword; the counter
        // was already zeroed above.
        mem.WriteU16(c.A0, (ushort)0);
        goto L37;
        L21:;
        // Bit 131072 is gated, like bit 1, by bit 1 of the word at 5656. It always runs
        // BO6_RicSetCrouch (A0 = 1, A1 = the word at 25312) and the 1611 pointer call. It then
        // calls 2149296256 when the halfword at 5748 is nonzero and the signed word at 2148073472
        // + 31648 is below 2, and calls 2149301696 otherwise.
        c.V0 = 131072;
        c.V0 = c.S0 & c.V0;
        if (c.V0 == 0U) goto L24;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5656U);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0U) goto L24;
        c.V0 = c.S0 & 4;
        c.A1 = 2147942400U;
        c.A1 = mem.ReadU32(c.A1 + 25312U);
        c.A0 = 1U;
        c.RA = 2149297944U;
        BO6_RicSetCrouch(c, m);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14372U);
        c.A0 = 1611U;
        c.RA = 2149297964U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5748U);
        if (c.V0 == 0U) goto L22;
        c.V0 = 2148073472U;
        c.V0 = mem.ReadU32(c.V0 + 31648U);
        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0U) goto L22;
        c.RA = 2149298016U;
        Dispatcher.Call(c, m, 2149296256U);
        c.V0 = 1U;
        goto L37;
        L22:;
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU32(c.A0 - 15432U);
        c.A1 = 0U;
        L23:;
        c.A2 = 0U;
        c.RA = 2149298044U;
        Dispatcher.Call(c, m, 2149301696U);
        c.V0 = 1U;
        goto L37;
        L24:;
        // Bit 4 applies only while bit 1 of the word at 5656 is clear. Mode 0 calls
        // BO6_RicSetFall. Modes 1, 2 and 3 write 64, 65 or 66 to the halfword at 25350, write 5 to
        // the halfword at 25348, and store a table address at 25380 (8528 for modes 1 and 2, 8640
        // for mode 3). Any other mode falls through to L28.
        c.V0 = c.S0 & 4;
        if (c.V0 == 0U) goto L28;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5656U);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0U) goto L28;
        c.V1 = 2149384192U;
        c.V1 = mem.ReadU16(c.V1 + 5726U);
        c.V0 = 1U;
        if (c.V1 == 0U) goto L27;
        if (c.V1 == c.V0) {
            c.V1 = 64U;
            goto L25;
        }
        c.V0 = 2U;
        if (c.V1 != c.V0) {
            c.V0 = 3U;
            goto L26;
        }
        c.V0 = 3U;
        c.V0 = 1U;
        c.V1 = 65U;
        L25:;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25350U, (ushort) c.V1);
        c.V1 = 5U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V1);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 8528U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V1);
        goto L37;
        L26:;
        if (c.V1 != c.V0) {
            c.V1 = 66U;
            goto L28;
        }
        c.V1 = 66U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25350U, (ushort) c.V1);
        c.V1 = 5U;
        c.At = 2147942400U;
        mem.WriteU16(c.At + 25348U, (ushort) c.V1);
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 8640U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 25380U, c.V1);
        c.V0 = 1U;
        goto L37;
        L27:;
        c.RA = 2149298248U;
        BO6_RicSetFall(c, m);
        c.V0 = 1U;
        goto L37;
        L28:;
        // Everything from here on runs only in mode 0; any other mode returns 0 at this point.
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU16(c.V0 + 5726U);
        if (c.V0 != 0U) {
            c.V0 = 0U;
            goto L37;
        }
        c.V0 = c.S0 & 64;
        if (c.V0 == 0U) goto L29;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5604U);
        c.V0 = c.V0 & 16;
        if (c.V0 == 0U) goto L29;
        c.V0 = 262144;
        c.RA = 2149298320U;
        // A zero result from BO6_RicDoCrash is not final: the bit-262144 and later checks still
        // run.
        BO6_RicDoCrash(c, m);
        if (c.V0 != 0U) {
            c.V0 = 1U;
            goto L37;
        }
        L29:;
        c.V0 = 262144;
        c.V0 = c.S0 & c.V0;
        if (c.V0 == 0U) goto L34;
        // Bit 32768 is taken from the word at 11288 when the halfword at 25324 is zero, and from
        // the word at 11324 otherwise. If that bit is set, the slide is skipped.
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU16(c.V0 + 25324U);
        if (c.V0 != 0U) goto L30;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(c.V0 + 11288U);
        c.V0 = c.V0 & 32768;
        goto L31;
        L30:;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU32(c.V0 + 11324U);
        c.V0 = c.V0 & 32768;
        L31:;
        if (c.V0 != 0U) goto L34;
        c.V1 = 2147942400U;
        // The signed halfword at 25306 must be below 252 when the halfword at 25324 is zero, and
        // at least 5 when it is nonzero. Example: 260 with 25324 zero goes to L34, and so does 3
        // with 25324 nonzero; 100 passes either way.
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25306U);
        c.V0 = (uint)((int)c.V1 < 252 ? 1 : 0);
        if (c.V0 != 0U) goto L32;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU16(c.V0 + 25324U);
        if (c.V0 == 0U) goto L34;
        L32:;
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0U) goto L33;
        c.V0 = 2147942400U;
        c.V0 = mem.ReadU16(c.V0 + 25324U);
        if (c.V0 != 0U) goto L34;
        L33:;
        // BO6_RicSetSlide also needs bit 16384 of the word at 5600 and bit 64 of the word at 5604.
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5600U);
        c.V0 = c.V0 & 16384;
        if (c.V0 == 0U) goto L34;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5604U);
        c.V0 = c.V0 & 64;
        if (c.V0 == 0U) goto L34;
        c.V0 = c.S0 & 16;
        c.RA = 2149298532U;
        BO6_RicSetSlide(c, m);
        c.V0 = 1U;
        goto L37;
        L34:;
        // The last three checks follow one pattern: a bit of S0 plus a bit of the word at 5604 or
        // 5600. BO6_RicDoAttack is the only one whose zero result lets checking continue.
        c.V0 = c.S0 & 16;
        if (c.V0 == 0U) goto L35;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5604U);
        c.V0 = c.V0 & 64;
        if (c.V0 == 0U) goto L35;
        c.V0 = c.S0 & 4096;
        c.RA = 2149298584U;
        func_us_801B9E70(c, m);
        c.V0 = 1U;
        goto L37;
        L35:;
        c.V0 = c.S0 & 4096;
        if (c.V0 == 0U) goto L36;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5604U);
        c.V0 = c.V0 & 128;
        if (c.V0 == 0U) goto L36;
        c.V0 = c.S0 & 8192;
        c.RA = 2149298632U;
        BO6_RicDoAttack(c, m);
        if (c.V0 != 0U) {
            c.V0 = 1U;
            goto L37;
        }
        L36:;
        c.V0 = c.S0 & 8192;
        if (c.V0 == 0U) goto L37;
        c.V0 = 2149384192U;
        c.V0 = mem.ReadU32(c.V0 + 5600U);
        c.V0 = c.V0 & 16384;
        // A0 = 2 is set before the branch. If bit 16384 of the word at 5600 is clear, V0 is
        // already 0, so the function returns 0.
        c.A0 = 2U;
        if (c.V0 == 0U) goto L37;
        c.A1 = 0U;
        c.RA = 2149298684U;
        BO6_RicSetCrouch(c, m);
        c.V0 = 1U;
        L37:;
        // Restores the saved registers. V0 keeps the 0 or 1 result set on the path taken.
        c.RA = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP += 24U;

    }

    /// <summary>
    /// Scans records from index A0 up to but not including A1, each 188 bytes from 2147942400 +
    /// 13272. It returns in V0 the address of the first record whose halfword at offset 38 is zero,
    /// or 0 if none matches or A0 &gt;= A1. Both indices are treated as signed 16-bit values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicGetFreeEntity(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // The shifts compute 188 * index without a multiply: ((3i << 4) - i) << 2. Example: i = 2
        // gives 6, 96, 94, then 376 = 2 * 188.
        c.V1 = c.A0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = 2147942400U;
        c.A2 = c.A2 + 13272U;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        c.A2 = c.V0 + c.A2;
        if (c.V1 != 0U) {
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 38U);
                if (c.V0 == 0U) {
                    c.V0 = c.A2;
                    return;
                }
                // The index is stepped as a 16-bit value and sign-extended again before the
                // compare, the same way the arguments were narrowed.
                c.V0 = c.A0 + 1U;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
                c.A2 = c.A2 + 188U;
                if (c.V0 == 0U) break;
            }
        }
        c.V0 = 0U;

    }

    /// <summary>
    /// Scans the same records backward, from index A1 - 1 down to A0 inclusive. It returns the
    /// first record whose halfword at offset 38 is zero, or 0 when none matches or A1 - 1 &lt; A0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicGetFreeEntityReverse(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = c.A1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.V1;
        // The base 13084 is one record (188 bytes) below 13272, so 188 * A1 + 13084 addresses
        // record A1 - 1 of the forward scan. Example: A1 = 5 gives 940 + 13084 = 14024 = 13272 + 4
        // * 188.
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400U;
        c.V1 = c.V1 + 13084U;
        c.A1 = c.A1 - 1U;
        c.A2 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
        c.V1 = c.V0 + c.V1;
        if (c.A1 == 0U) {
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.V1 + 38U);
                if (c.V0 == 0U) {
                    c.V0 = c.V1;
                    return;
                }
                c.V0 = c.A2 - 1U;
                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                c.V1 = c.V1 - 188U;
                if (c.V0 != 0U) break;
            }
        }
        c.V0 = 0U;

    }

    /// <summary>
    /// Copies the four bytes of row A0 from the table at 2149056512 + 4792 (4 bytes per row) into
    /// single bytes at 2149384192 + 2044, 2048, 2052 and 2056. Example: A0 = 3 reads bytes 4804 to
    /// 4807. Only one byte of each destination slot is written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BB314(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A0 = c.A0 << 2;
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4792U);
        c.At = 2149384192U;
        mem.WriteU8(c.At + 2044U, (byte) c.V0);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4793U);
        c.At = 2149384192U;
        mem.WriteU8(c.At + 2048U, (byte) c.V0);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4794U);
        c.At = 2149384192U;
        mem.WriteU8(c.At + 2052U, (byte) c.V0);
        c.At = 2149056512U;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4795U);
        c.At = 2149384192U;
        mem.WriteU8(c.At + 2056U, (byte) c.V0);

    }

    /// <summary>
    /// Fills fields of the record at A0 from a 20-byte row of the table at 2149056512 + 4812. The
    /// row is chosen by the signed halfword at offset 176 of that record; for example, index 3
    /// selects row offset 60.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BB370(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.A1 = c.A0;
        c.V1 = (uint)(short)mem.ReadU16(c.A1 + 176U);
        c.A0 = 2149384192U;
        c.A0 = (uint)(short)mem.ReadU16(c.A0 + 5650U);
        // (i << 2) + i, shifted left by 2 again, gives 20 * i.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512U;
        c.V1 = c.V1 + 4812U;
        c.V1 = c.V0 + c.V1;
        // When the signed halfword at 2149384192 + 5650 is nonzero, the row's first halfword is
        // sign-extended and doubled before storing, so -16 (0xFFF0) becomes -32 (0xFFE0).
        // Otherwise it is copied unchanged.
        if (c.A0 != 0U) {
            c.V0 = (uint)(short)mem.ReadU16(c.V1);
            c.V0 = c.V0 << 1;
        } else {
            c.V0 = mem.ReadU16(c.V1);
        }
        mem.WriteU16(c.A1 + 64U, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.V1 + 4U);
        mem.WriteU16(c.A1 + 66U, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.V1 + 12U);
        mem.WriteU16(c.A1 + 60U, (ushort) c.V0);
        // The byte at row offset 7 goes to the single byte at record offset 73; every other copy
        // here moves a halfword.
        c.V0 = mem.ReadU8(c.V1 + 7U);
        mem.WriteU8(c.A1 + 73U, (byte) c.V0);
        c.V0 = mem.ReadU16(c.V1 + 8U);
        mem.WriteU16(c.A1 + 88U, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.V1 + 14U);
        mem.WriteU16(c.A1 + 106U, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.V1 + 18U);
        mem.WriteU16(c.A1 + 50U, (ushort) c.V0);

    }

}
