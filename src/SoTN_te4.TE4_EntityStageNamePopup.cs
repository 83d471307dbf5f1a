/*
 * Drives a multi-state entity whose block arrives in A0 and stays in S1 for the whole call. The
 * halfword at +44 picks the state, and the halfword at +46 picks a sub-step within state 1. State
 * 0 gets an index from a function reached through a pointer at a fixed address and finds a record
 * at base + 52 × index. It then follows each record's first word to the next record, fills five of
 * them, and stores three of those addresses in the entity (+124, +136, +132). State 1 jumps
 * through an address table to sections that move the records' halfwords and bytes a few units per
 * call, and each section advances the sub-step once its limit is met. State 32 counts down +128
 * and then moves to state 18, which narrows the +132 record until its edges cross and then
 * destroys the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te4 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityStageNamePopup(CpuContext c, IMemory m) {
    PSMemory @ps = (PSMemory)m;

    // Opens a 272-byte frame and saves S1, RA and S0 in it; L_80207860 reloads them from the same
    // offsets, so the slots written here and read there must stay matched.
    c.SP = c.SP - 272;
    @ps.WriteU32(c.SP + 260, c.S1);
    c.S1 = c.A0;
    @ps.WriteU32(c.SP + 264, c.RA);
    @ps.WriteU32(c.SP + 256, c.S0);
    // State 1 goes straight to the sub-step dispatch below, 0 runs setup, 18 and 32 jump to their
    // labels, and any other value leaves without changes.
    c.V1 = @ps.ReadU16(c.S1 + 44);
    c.V0 = 1;
    if (c.V1 == c.V0) {
        c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
    } else {
        c.V0 = unchecked((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            if (c.V1 != 0) {
                goto L_80207860;
            }
        } else {
            c.V0 = 18;
            if (c.V1 == c.V0) {
                c.V0 = 32;
                goto L_80207C08;
            }
            c.V0 = 32;
            if (c.V1 != c.V0) {
                goto L_80207860;
            }
            goto L_80207854;
        }
        c.V0 = 2147745792;
        // A nonzero byte here makes setup destroy the entity at once; the countdown at L_80207854
        // writes 1 to this same byte.
        c.V0 = @ps.ReadU8(c.V0 - 16918);
        if (c.V0 != 0) {
            goto L_80207D0C;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2252;
        c.RA = 2149353104;
        TE4_InitializeEntity(c, m);
        c.A0 = 4;
        @ps.WriteU8(c.S1 + 140, 0);
        c.V0 = 2147745792;
        // Calls through a function pointer held at a fixed address with A0 = 4 and A1 = 181. Only
        // the low 16 bits of the result are kept, sign-extended, so a returned 0xFFFF counts as -1
        // and destroys the entity with nothing else set.
        c.V0 = @ps.ReadU32(c.V0 - 14668);
        c.A1 = 181;
        c.RA = 2149353132;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_80207D0C;
        }
        // Multiplies the index by 52 with shifts and adds: ((A0·3)·4 + A0)·4. For example, index 3
        // gives byte offset 156 from the base.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 27292;
        c.S0 = c.V0 + c.V1;
        c.A2 = 0;
        c.T5 = 64;
        c.T4 = 157;
        c.T3 = 196;
        c.T2 = 128;
        c.T1 = 39;
        c.T0 = 120;
        c.A3 = 192;
        c.V0 = @ps.ReadU32(c.S1 + 52);
        c.V1 = 8388608;
        // The index goes to +100 and the first record's address to +124; later sub-steps reload
        // +124 to reach the same two records.
        @ps.WriteU32(c.S1 + 100, c.A0);
        @ps.WriteU32(c.S1 + 124, c.S0);
        // Sets bit 23 (0x800000) of the word at +52 and keeps its other bits.
        c.V0 = c.V0 | c.V1;
        @ps.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 17;
        // Fills two linked records with the same halfword pairs: 64/157, 192/157, 64/196 and
        // 192/196 at offsets 8/10, 20/22, 32/34 and 44/46. The second record differs in +14 (413
        // vs 415), +38 (191 vs 192) and +50 (29 vs 4), and its bytes +4..+6 are cleared.
        while (true) {
            Interrupts.Poll(c, m);
            @ps.WriteU16(c.S0 + 26, (ushort)(c.V0));
            c.V0 = 415;
            if (c.A2 == 0) {
                @ps.WriteU16(c.S0 + 14, (ushort)(c.V0));
            } else {
                @ps.WriteU16(c.S0 + 14, (ushort)(c.V0));
                c.V0 = 413;
                @ps.WriteU16(c.S0 + 14, (ushort)(c.V0));
            }
            c.V0 = 168;
            @ps.WriteU16(c.S0 + 8, (ushort)(c.T5));
            @ps.WriteU16(c.S0 + 32, (ushort)(c.T5));
            @ps.WriteU16(c.S0 + 10, (ushort)(c.T4));
            @ps.WriteU16(c.S0 + 22, (ushort)(c.T4));
            @ps.WriteU16(c.S0 + 20, (ushort)(c.A3));
            @ps.WriteU16(c.S0 + 44, (ushort)(c.A3));
            @ps.WriteU16(c.S0 + 34, (ushort)(c.T3));
            @ps.WriteU16(c.S0 + 46, (ushort)(c.T3));
            @ps.WriteU8(c.S0 + 12, 0);
            @ps.WriteU8(c.S0 + 36, 0);
            @ps.WriteU8(c.S0 + 25, 0);
            @ps.WriteU8(c.S0 + 13, 0);
            @ps.WriteU8(c.S0 + 48, (byte)(c.T2));
            @ps.WriteU8(c.S0 + 24, (byte)(c.T2));
            @ps.WriteU8(c.S0 + 49, (byte)(c.T1));
            @ps.WriteU8(c.S0 + 37, (byte)(c.T1));
            @ps.WriteU8(c.S0 + 4, (byte)(c.T0));
            @ps.WriteU8(c.S0 + 5, (byte)(c.T0));
            if (c.A2 == 0) {
                @ps.WriteU8(c.S0 + 6, (byte)(c.V0));
            } else {
                @ps.WriteU8(c.S0 + 6, (byte)(c.V0));
                @ps.WriteU8(c.S0 + 5, 0);
                @ps.WriteU8(c.S0 + 6, 0);
                @ps.WriteU8(c.S0 + 4, 0);
            }
            // The word at +4 (bytes 4 through 7) is copied to +16, +28 and +40 of the same record.
            c.V1 = @ps.ReadU32(c.S0 + 4);
            c.A0 = @ps.ReadU32(c.S0 + 4);
            c.A1 = @ps.ReadU32(c.S0 + 4);
            c.V0 = c.A3 - c.A2;
            @ps.WriteU16(c.S0 + 38, (ushort)(c.V0));
            c.V0 = 4;
            @ps.WriteU16(c.S0 + 50, (ushort)(c.V0));
            @ps.WriteU32(c.S0 + 16, c.V1);
            @ps.WriteU32(c.S0 + 28, c.A0);
            if (c.A2 == 0) {
                @ps.WriteU32(c.S0 + 40, c.A1);
            } else {
                @ps.WriteU32(c.S0 + 40, c.A1);
                c.V0 = 29;
                @ps.WriteU16(c.S0 + 50, (ushort)(c.V0));
            }
            c.S0 = @ps.ReadU32(c.S0 + 0);
            c.A2 += 1;
            c.V0 = unchecked((int)c.A2 < 2) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.V0 = 17;
        }
        c.V0 = 17;
        c.A0 = c.S0;
        // After the two passes, S0 is the third record in the chain, and its address is kept at
        // +136.
        @ps.WriteU32(c.S1 + 136, c.S0);
        c.RA = 2149353444;
        TE4_UnkPolyFunc2(c, m);
        c.A3 = 26;
        // Each byte is written and then read back into V1 and A0 so that the same values are
        // copied to +36 and +48.
        @ps.WriteU8(c.S0 + 12, 0);
        c.V1 = @ps.ReadU8(c.S0 + 12);
        c.T0 = 16;
        @ps.WriteU8(c.S0 + 24, (byte)(c.T0));
        c.A0 = @ps.ReadU8(c.S0 + 24);
        c.V0 = 414;
        @ps.WriteU16(c.S0 + 14, (ushort)(c.V0));
        c.V0 = 80;
        @ps.WriteU8(c.S0 + 37, (byte)(c.V0));
        @ps.WriteU8(c.S0 + 49, (byte)(c.V0));
        c.V0 = @ps.ReadU32(c.S0 + 0);
        c.A2 = 64;
        @ps.WriteU16(c.S0 + 26, (ushort)(c.A3));
        @ps.WriteU8(c.S0 + 13, (byte)(c.A2));
        @ps.WriteU8(c.S0 + 25, (byte)(c.A2));
        @ps.WriteU8(c.S0 + 36, (byte)(c.V1));
        c.V1 = 14;
        @ps.WriteU8(c.S0 + 48, (byte)(c.A0));
        // V0 is the fourth record, the third one's successor. Its +28 and +30 get 14 and byte +42
        // gets 128, and its address is not stored in the entity.
        @ps.WriteU16(c.V0 + 28, (ushort)(c.V1));
        c.V0 = @ps.ReadU32(c.S0 + 0);
        c.A1 = 8;
        @ps.WriteU16(c.V0 + 30, (ushort)(c.V1));
        c.V1 = @ps.ReadU32(c.S0 + 0);
        c.V0 = 128;
        @ps.WriteU8(c.V1 + 42, (byte)(c.V0));
        c.V0 = 192;
        @ps.WriteU16(c.S0 + 38, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 50, (ushort)(c.A1));
        // Two hops skip the fourth record, so +132 holds the fifth record of the chain.
        c.S0 = @ps.ReadU32(c.S0 + 0);
        c.S0 = @ps.ReadU32(c.S0 + 0);
        @ps.WriteU32(c.S1 + 132, c.S0);
        @ps.WriteU8(c.S0 + 12, 0);
        c.V1 = @ps.ReadU8(c.S0 + 12);
        @ps.WriteU8(c.S0 + 24, (byte)(c.A2));
        c.A0 = @ps.ReadU8(c.S0 + 24);
        c.V0 = 3;
        @ps.WriteU8(c.S0 + 7, (byte)(c.V0));
        c.V0 = 351;
        @ps.WriteU16(c.S0 + 14, (ushort)(c.V0));
        c.V0 = 192;
        @ps.WriteU16(c.S0 + 26, (ushort)(c.A3));
        @ps.WriteU8(c.S0 + 13, (byte)(c.V0));
        @ps.WriteU8(c.S0 + 36, (byte)(c.V1));
        @ps.WriteU8(c.S0 + 48, (byte)(c.A0));
        @ps.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = 255;
        @ps.WriteU8(c.S0 + 37, (byte)(c.V0));
        @ps.WriteU8(c.S0 + 49, (byte)(c.V0));
        c.V0 = 155;
        @ps.WriteU16(c.S0 + 10, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 22, (ushort)(c.V0));
        c.V0 = 248;
        @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.V0 = 198;
        @ps.WriteU16(c.S0 + 34, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 46, (ushort)(c.V0));
        c.V0 = 40;
        // Bytes +4..+6 become 16, 40, 0 and that word is copied to +16; bytes +28..+30 become 8,
        // 0, 56 and that word is copied to +40.
        @ps.WriteU8(c.S0 + 4, (byte)(c.T0));
        @ps.WriteU8(c.S0 + 5, (byte)(c.V0));
        @ps.WriteU8(c.S0 + 6, 0);
        c.V1 = @ps.ReadU32(c.S0 + 4);
        c.V0 = 8;
        @ps.WriteU8(c.S0 + 28, (byte)(c.V0));
        c.V0 = 56;
        @ps.WriteU8(c.S0 + 29, 0);
        @ps.WriteU8(c.S0 + 30, (byte)(c.V0));
        c.A0 = @ps.ReadU32(c.S0 + 28);
        c.V0 = 176;
        @ps.WriteU16(c.S0 + 38, (ushort)(c.V0));
        c.V0 = 21;
        @ps.WriteU16(c.S0 + 50, (ushort)(c.V0));
        c.V0 = 1;
        @ps.WriteU16(c.S0 + 8, (ushort)(c.A1));
        @ps.WriteU16(c.S0 + 32, (ushort)(c.A1));
        @ps.WriteU32(c.S0 + 16, c.V1);
        @ps.WriteU32(c.S0 + 40, c.A0);
        // Setup ends in state 1 without writing +46, so the dispatch below uses whatever sub-step
        // value is already there.
        @ps.WriteU16(c.S1 + 44, (ushort)(c.V0));
    }
    // The sub-step indexes a table of addresses at a fixed location, and values of 5 or more leave
    // at once.
    c.V1 = @ps.ReadU16(c.S1 + 46);
    c.V0 = unchecked(c.V1 < 5u) ? 1u : 0u;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto L_80207860;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 2149318656;
        c.At = c.At + c.V0;
        c.V0 = @ps.ReadU32(c.At - 9052);
    }
    // Each known table entry jumps to its section. An entry matching none of the five labels is
    // handed to Dispatcher.Call, and the method returns right after without passing through
    // L_80207860.
    uint switchTemp = c.V0;
    if (switchTemp <= 2149353996u) {
    if (switchTemp == 2149353812u) goto L_80207864;
    if (switchTemp == 2149353996u) goto L_80207954;
    } else {
    if (switchTemp == 2149354172u) goto L_802079E4;
    if (switchTemp == 2149354332u) goto L_80207A98;
    if (switchTemp == 2149354520u) goto L_80207BF8;
    }
    Dispatcher.Call(c, m, c.V0);
    return;
    L_80207864:
    c.S0 = @ps.ReadU32(c.S1 + 124);
    c.A2 = 0;
    c.T2 = 128;
    c.T1 = 20;
    c.T0 = 22;
    c.A3 = 177;
    c.A1 = 192;
    while (true) {
        Interrupts.Poll(c, m);
        c.A0 = c.A3;
        c.A3 = c.A3 + 2;
        c.V0 = c.A1;
        @ps.WriteU16(c.S0 + 10, (ushort)(c.A0));
        c.V1 = @ps.ReadU16(c.S0 + 10);
        c.A2 += 1;
        @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 32, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 8, (ushort)(c.V0));
        c.V0 = unchecked((int)c.A2 < 2) ? 1u : 0u;
        @ps.WriteU8(c.S0 + 36, (byte)(c.T2));
        @ps.WriteU8(c.S0 + 12, (byte)(c.T2));
        @ps.WriteU8(c.S0 + 25, (byte)(c.T1));
        @ps.WriteU8(c.S0 + 13, (byte)(c.T1));
        @ps.WriteU8(c.S0 + 49, (byte)(c.T0));
        @ps.WriteU8(c.S0 + 37, (byte)(c.T0));
        @ps.WriteU16(c.S0 + 22, (ushort)(c.A0));
        c.V1 = unchecked((uint)((int)c.V1 + 2));
        @ps.WriteU16(c.S0 + 34, (ushort)(c.V1));
        @ps.WriteU16(c.S0 + 46, (ushort)(c.V1));
        c.S0 = @ps.ReadU32(c.S0 + 0);
        if (c.V0 == 0) break;
        c.A1 = c.A1 + 3;
    }
    c.A1 = c.A1 + 3;
    // The +132 record collapses to the point 128/176 in all four pairs. The sub-step is then
    // incremented and control falls into L_80207954 in the same call.
    c.S0 = @ps.ReadU32(c.S1 + 132);
    c.V0 = 128;
    @ps.WriteU16(c.S0 + 32, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 8, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
    c.V0 = 176;
    @ps.WriteU16(c.S0 + 22, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 10, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 46, (ushort)(c.V0));
    @ps.WriteU16(c.S0 + 34, (ushort)(c.V0));
    c.V0 = @ps.ReadU16(c.S1 + 46);
    c.V0 = c.V0 + 1;
    @ps.WriteU16(c.S1 + 46, (ushort)(c.V0));
    L_80207954:
    c.S0 = @ps.ReadU32(c.S1 + 132);
    c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 10));
    c.V1 = c.V0;
    c.V0 = unchecked((int)c.V0 < 156) ? 1u : 0u;
    if (c.V0 != 0) {
        c.A0 = 0;
    } else {
        c.A0 = 0;
        c.A0 = 1;
        c.V0 = @ps.ReadU16(c.S0 + 34);
        c.V1 = unchecked((uint)((int)c.V1 - 4));
        @ps.WriteU16(c.S0 + 10, (ushort)(c.V1));
        @ps.WriteU16(c.S0 + 22, (ushort)(c.V1));
        c.V0 = unchecked((uint)((int)c.V0 + 4));
        @ps.WriteU16(c.S0 + 34, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 46, (ushort)(c.V0));
    }
    c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 8));
    c.V1 = c.V0;
    c.V0 = unchecked((int)c.V0 < 17) ? 1u : 0u;
    if (c.V0 != 0) {
        c.V0 = c.A0 & 255u;
    } else {
        c.V0 = c.A0 & 255u;
        c.A0 = c.A0 | 1u;
        c.V0 = @ps.ReadU16(c.S0 + 20);
        c.V1 = unchecked((uint)((int)c.V1 - 8));
        @ps.WriteU16(c.S0 + 8, (ushort)(c.V1));
        @ps.WriteU16(c.S0 + 32, (ushort)(c.V1));
        c.V0 = unchecked((uint)((int)c.V0 + 8));
        @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.V0 = c.A0 & 255u;
    }
    if (c.V0 != 0) goto L_80207860;
    // Once both limits are met, the sub-step advances, the record after the first +124 record gets
    // +50 = 21, and the +136 record gets +50 = 53.
    c.V0 = @ps.ReadU16(c.S1 + 46);
    c.S0 = @ps.ReadU32(c.S1 + 124);
    c.V0 = c.V0 + 1;
    @ps.WriteU16(c.S1 + 46, (ushort)(c.V0));
    c.S0 = @ps.ReadU32(c.S0 + 0);
    c.V0 = 21;
    @ps.WriteU16(c.S0 + 50, (ushort)(c.V0));
    c.S0 = @ps.ReadU32(c.S1 + 136);
    c.V0 = 53;
    @ps.WriteU16(c.S0 + 50, (ushort)(c.V0));
    goto L_80207860;
    L_802079E4:
    c.S0 = @ps.ReadU32(c.S1 + 124);
    c.A2 = 0;
    c.A2 = c.A2 + 1;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = @ps.ReadU8(c.S0 + 12);
        c.V1 = unchecked((uint)((int)@ps.ReadU16(c.S0 + 8)));
        c.A0 = unchecked((uint)((int)@ps.ReadU16(c.S0 + 10)));
        c.V0 = c.V0 + 248;
        c.V1 = unchecked((uint)((int)c.V1 - 8));
        @ps.WriteU8(c.S0 + 12, (byte)(c.V0));
        @ps.WriteU8(c.S0 + 36, (byte)(c.V0));
        c.V0 = unchecked((int)c.A2 < 2) ? 1u : 0u;
        @ps.WriteU16(c.S0 + 8, (ushort)(c.V1));
        @ps.WriteU16(c.S0 + 32, (ushort)(c.V1));
        c.V1 = @ps.ReadU16(c.S0 + 8);
        c.S0 = @ps.ReadU32(c.S0 + 0);
        if (c.V0 == 0) break;
        c.A2 = c.A2 + 1;
    }
    c.A2 = c.A2 + 1;
    // V1 and A0 still hold the second record's new +8 and its +10. They go into +20 and +10 of the
    // record after +136, whose +26 is then lowered by 128.
    c.S0 = @ps.ReadU32(c.S1 + 136);
    c.V0 = @ps.ReadU32(c.S0 + 0);
    @ps.WriteU16(c.V0 + 20, (ushort)(c.V1));
    c.V0 = @ps.ReadU32(c.S0 + 0);
    @ps.WriteU16(c.V0 + 10, (ushort)(c.A0));
    c.V1 = @ps.ReadU32(c.S0 + 0);
    c.V0 = @ps.ReadU16(c.V1 + 26);
    c.A0 = c.S0;
    c.V0 = unchecked((uint)((int)c.V0 - 128));
    @ps.WriteU16(c.V1 + 26, (ushort)(c.V0));
    c.RA = 2149354300;
    TE4_UnkPrimHelper(c, m);
    // Sub-step 3 is set only when the first record's byte +12 reaches 0; from the 128 set at
    // L_80207864 that takes 16 calls (128 − 16·8).
    c.S0 = @ps.ReadU32(c.S1 + 124);
    c.V0 = @ps.ReadU8(c.S0 + 12);
    if (c.V0 != 0) {
        c.V0 = 3;
        goto L_80207860;
    } else {
        c.V0 = 3;
        @ps.WriteU16(c.S1 + 46, (ushort)(c.V0));
    }
    goto L_80207860;
    L_80207A98:
    c.A0 = @ps.ReadU32(c.S1 + 136);
    c.A1 = 4;
    c.RA = 2149354344;
    // TE4_PrimDecreaseBrightness gets the +136 record and 4; the loop below runs only when bit 0
    // of the word at a fixed address is clear.
    TE4_PrimDecreaseBrightness(c, m);
    c.V0 = 2147745792;
    c.V0 = @ps.ReadU32(c.V0 - 14252);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        c.A2 = 4;
        goto L_80207860;
    } else {
        c.A2 = 4;
        // Two passes with limits 157/196 for the first record and 159/198 for the second, because
        // A0 and A1 step by 2 and the loop stops at A0 = 161. While +10 is above its limit,
        // +10/+22 and bytes +13/+25 drop by 1. While +34 is below its limit, +34/+46 and bytes
        // +37/+49 rise by 1. Either record's +10 at or below its limit sets sub-step 4.
        c.S0 = @ps.ReadU32(c.S1 + 124);
        c.A1 = 196;
        c.A0 = 157;
        do {
            Interrupts.Poll(c, m);
            c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 10));
            c.V0 = unchecked((int)c.V0 > (int)c.A0) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = @ps.ReadU8(c.S0 + 13);
                c.V1 = unchecked((uint)((int)@ps.ReadU16(c.S0 + 10)));
                c.V0 = unchecked((uint)((int)c.V0 - 1));
                c.V1 = unchecked((uint)((int)c.V1 - 1));
                @ps.WriteU8(c.S0 + 13, (byte)(c.V0));
                @ps.WriteU8(c.S0 + 25, (byte)(c.V0));
                @ps.WriteU16(c.S0 + 10, (ushort)(c.V1));
                @ps.WriteU16(c.S0 + 22, (ushort)(c.V1));
            } else {
                @ps.WriteU16(c.S1 + 46, (ushort)(c.A2));
            }
            c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 34));
            c.V0 = unchecked((int)c.V0 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A1 = c.A1 + 2;
            } else {
                c.A1 = c.A1 + 2;
                c.V0 = @ps.ReadU8(c.S0 + 37);
                c.V1 = unchecked((uint)((int)@ps.ReadU16(c.S0 + 34)));
                c.V0 = c.V0 + 1;
                c.V1 = unchecked((uint)((int)c.V1 + 1));
                @ps.WriteU8(c.S0 + 37, (byte)(c.V0));
                @ps.WriteU8(c.S0 + 49, (byte)(c.V0));
                @ps.WriteU16(c.S0 + 34, (ushort)(c.V1));
                @ps.WriteU16(c.S0 + 46, (ushort)(c.V1));
            }
            c.S0 = @ps.ReadU32(c.S0 + 0);
            c.A0 = c.A0 + 2;
            c.V0 = unchecked((int)c.A0 < 161) ? 1u : 0u;
        } while (c.V0 != 0);
    }
    goto L_80207860;
    L_80207BF8:
    c.V0 = 32;
    @ps.WriteU16(c.S1 + 44, (ushort)(c.V0));
    @ps.WriteU16(c.S1 + 128, (ushort)(c.V0));
    goto L_80207860;
    L_80207C08:
    c.V0 = @ps.ReadU16(c.S1 + 46);
    if (c.V0 != 0) {
        c.A2 = 0;
        goto L_80207860;
    } else {
        c.A2 = 0;
        // Lowers the +132 record's +20/+44 by 4, and A1 keeps the new value, sign-extended, as the
        // limit for the two +124 records.
        c.S0 = @ps.ReadU32(c.S1 + 132);
        c.V0 = @ps.ReadU16(c.S0 + 20);
        c.A3 = 8;
        c.V0 = unchecked((uint)((int)c.V0 - 4));
        c.V1 = c.V0 << 16;
        c.A1 = (uint)((int)c.V1 >> 16);
        @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
        @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
        c.S0 = @ps.ReadU32(c.S1 + 124);
        // In each +124 record whose +20 is still above the limit, +20/+44 drop by 4 and bytes
        // +24/+48 drop by 4 (adding 252). +50 becomes 8 once +20 falls below that record's +8.
        do {
            Interrupts.Poll(c, m);
            c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 20));
            c.V1 = c.V0;
            c.V0 = unchecked((int)c.A1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = unchecked((uint)((int)c.V1 - 4));
            } else {
                c.V0 = unchecked((uint)((int)c.V1 - 4));
                @ps.WriteU16(c.S0 + 20, (ushort)(c.V0));
                c.V1 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 20));
                c.A0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 8));
                c.V1 = unchecked((int)c.V1 < (int)c.A0) ? 1u : 0u;
                if (c.V1 == 0) {
                    @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
                } else {
                    @ps.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    @ps.WriteU16(c.S0 + 50, (ushort)(c.A3));
                }
                c.V0 = @ps.ReadU8(c.S0 + 24);
                c.V0 = c.V0 + 252;
                @ps.WriteU8(c.S0 + 24, (byte)(c.V0));
                @ps.WriteU8(c.S0 + 48, (byte)(c.V0));
            }
            c.S0 = @ps.ReadU32(c.S0 + 0);
            c.A2 = c.A2 + 1;
            c.V0 = unchecked((int)c.A2 < 2) ? 1u : 0u;
        } while (c.V0 != 0);
        // The entity is destroyed only when the +132 record's +20 drops below its +8. With +8 at
        // 16 and +20 at 240, the 57th call leaves +20 at 12 and falls through.
        c.S0 = @ps.ReadU32(c.S1 + 132);
        c.V1 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 8));
        c.V0 = unchecked((uint)(short)@ps.ReadU16(c.S0 + 20));
        c.V0 = unchecked((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 == 0) goto L_80207860;
    }
    L_80207D0C:
    c.A0 = c.S1;
    c.RA = 2149354732;
    TE4_DestroyEntity(c, m);
    goto L_80207860;
    L_80207854:
    c.V0 = @ps.ReadU16(c.S1 + 128);
    c.V0 = c.V0 - 1;
    @ps.WriteU16(c.S1 + 128, (ushort)(c.V0));
    c.V0 = unchecked((uint)((int)c.V0 << 16));
    if (c.V0 != 0) {
        c.V0 = 1;
    } else {
        c.V0 = 1;
        c.At = 2147745792;
        @ps.WriteU8(c.At - 16918, (byte)(c.V0));
        c.V0 = 18;
        @ps.WriteU16(c.S1 + 46, (ushort)(0));
        @ps.WriteU16(c.S1 + 44, (ushort)(c.V0));
    }
    L_80207860:
    c.RA = @ps.ReadU32(c.SP + 264);
    c.S1 = @ps.ReadU32(c.SP + 260);
    c.S0 = @ps.ReadU32(c.SP + 256);
    c.SP = unchecked(c.SP + 272);
    }
    }
}
