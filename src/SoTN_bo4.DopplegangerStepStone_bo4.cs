/*
 * These routines work on machine registers held in CpuContext and reach memory through PSMemory.
 * Arguments come in A0–A2, and the search and layout helpers return their result in V0. Routines
 * that call others save RA and the S registers they use in a frame below SP, then restore them on
 * every exit. DopplegangerStepStone_bo4 advances a state word one step per call, and
 * DopEntityHitByHoly_bo4 sets up and then animates 16 linked 52-byte records. GetFreeEntity_bo4
 * and GetFreeEntityReverse_bo4 look for a free 188-byte slot, func_80118C28_bo4 copies a table row
 * into globals, and func_80119E78_bo4 lays out four corner points from a row table.
 * Dispatcher.Call jumps either to fixed code addresses or to function pointers loaded from memory,
 * and RA is set to the return address before each call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_bo4 {
        /// <summary>
        /// Advances the state held as a u16 at 2147942400+25350, at most one state per call. State
        /// 0 does setup and moves to 1. State 1 waits for the dispatch at 2149343296 to return
        /// nonzero, then moves to 2. State 2 runs either a countdown or a hit-count branch. State 3
        /// returns to 2 once the signed u16 at +25386 is negative. Any other value, including the 8
        /// and 16 written here, returns without touching memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopplegangerStepStone_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
// Opens a 32-byte frame holding S0, S1 and RA. Every path leaves through the restore sequence at
// L_05C0, so these slots must match those reads.
c.SP = c.SP - 32;
            a.WriteU32( c.SP + 20, c.S1);
            // S1 keeps the address of the state word for the whole call, so each later state
            // change writes through c.S1 without recomputing it.
            c.S1 = 2147942400;
            c.S1 = c.S1 + 25350;
            a.WriteU32( c.SP + 24, c.RA);
            a.WriteU32( c.SP + 16, c.S0);
            // The tests below send state 1 to the block after the else, 0 to the setup block, 2 to
            // L_0718 and 3 to L_07D4.
            c.V1 = (uint)a.ReadU16(c.S1);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L_05C0;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L_0718;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L_05C0;
                    }
                    goto L_07D4;
                }
                // State 0 runs once: two helper calls, then two fixed-address dispatches, then the
                // function pointer read from 2147745792-14372.
                c.RA = 2149357304;
                func_us_801C72BC(c, m);
                c.RA = 2149357312;
                func_us_801C7340(c, m);
                // A0 is built in two steps, 4294901760 OR 24576, giving 4294926336 for the
                // dispatch at 2149340704. The store to +25316 falls between those two steps.
                c.A0 = 4294901760;
                c.V0 = 4294705152;
                c.At = 2147942400;
                a.WriteU32(c.At + 25316, c.V0);
                c.A0 = c.A0 | 24576;
                c.RA = 2149357336;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149340704);
                c.RA = 2149357344;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149347908);
                c.V1 = 2147745792;
                // Calls the pointer loaded from 2147745792-14372 with A0 = 2012. The same slot is
                // called later with 1604, 2022, 1544 and 2013 as its argument.
                c.V1 = a.ReadU32(c.V1 - 14372);
                c.V0 = 33121;
                c.At = 2147942400;
                a.WriteU16(c.At + 25326, (ushort)c.V0);
                c.A0 = 2012;
                c.RA = 2149357372;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                // Seeds the u16 counter at 2149384192+19918 with 8. State 2 decrements it once per
                // pass through its bit-driven branch and switches to state 8 when it reaches zero.
                c.V0 = 8;
                c.At = 2149384192;
                a.WriteU16(c.At + 19918, (ushort)c.V0);
                c.V0 = 1;
                c.At = 2149384192;
                a.WriteU16(c.At + 19796, (ushort)0);
                // The state moves to 1 only after all setup calls, so the setup runs once per
                // entry into state 0.
                a.WriteU16(c.S1, (ushort)c.V0);
                goto L_05C0;
            }
            // State 1 calls BO4_func_us_801C5430 with A0 = 1, A1 = 4 and writes 33121 to +25326 on
            // every call. It then calls the dispatch at 2149343296 with A0 = 131072|640 = 131712.
            c.A0 = 1;
            c.A1 = 4;
            c.RA = 2149357416;
            BO4_func_us_801C5430(c, m);
            c.V0 = 33121;
            c.At = 2147942400;
            a.WriteU16(c.At + 25326, (ushort)c.V0);
            c.A0 = 131072;
            c.A0 = c.A0 | 640;
            c.RA = 2149357440;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149343296);
            // A zero result leaves the state unchanged. The 12 in V0 is not stored on this path,
            // because jumping to L_05C0 skips the store at L_0A0C.
            if (c.V0 == 0) {
                c.V0 = 12;
                goto L_05C0;
            }
            // On a nonzero result it stores 12 at +25348 and clears the words at +25316 and
            // +25312. Then it calls the pointers read from 2147745792-14400 (A0 = 1) and -14372
            // (A0 = 1604).
            c.V0 = 12;
            c.V1 = 2147745792;
            c.V1 = a.ReadU32(c.V1 - 14400);
            c.At = 2147942400;
            a.WriteU16(c.At + 25348, (ushort)c.V0);
            c.At = 2147942400;
            a.WriteU32(c.At + 25316, 0);
            c.At = 2147942400;
            a.WriteU32(c.At + 25312, 0);
            c.A0 = 1;
            c.RA = 2149357488;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1604;
            c.RA = 2149357508;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Calls BO4_CreateEntFactoryFromEntity with A0 = the word at 2147942400-15432, A1 = 39
            // and A2 = 0. Every factory call in this method takes A0 from that same word.
            c.A1 = 39;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 2149357528;
            BO4_CreateEntFactoryFromEntity(c, m);
            // If the u16 at 2149384192+19930 is zero, state 2 will take its countdown branch, so
            // the u32 countdown at +15688 is loaded with 32 here. If it is nonzero, the countdown
            // is left untouched.
            c.V0 = 2149384192;
            c.V0 = a.ReadU16(c.V0 + 19930);
            if (c.V0 != 0) {
                c.V0 = 33182;
            }
            else {
                c.V0 = 33182;
                c.V0 = 32;
                c.At = 2149384192;
                a.WriteU32(c.At + 15688, c.V0);
                c.V0 = 33182;
            }
            c.At = 2147942400;
            a.WriteU16(c.At + 25326, (ushort)c.V0);
            c.A0 = 56;
            c.RA = 2149357580;
            // Sets animation 56, spawns with A1 = 196608|16 = 196624, and moves to state 2.
            SetDopplegangerAnim_bo4(c, m);
            c.A1 = 196608;
            c.A1 = c.A1 | 16;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 2149357604;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.V0 = 2;
            a.WriteU16(c.S1, (ushort)c.V0);
            goto L_05C0;
            // State 2. The u16 at 2149384192+19930 picks the branch: zero means the countdown,
            // nonzero means the branch driven by the bits 61440 of the word at +19772.
            L_0718:
            c.V0 = 2149384192;
            c.V0 = a.ReadU16(c.V0 + 19930);
            if (c.V0 == 0) {
                // The countdown at +15688 drops by one per call. Starting from the 32 set in state
                // 1, it reaches zero on the 32nd call. That call writes 17 to +25348, calls the
                // shared pointer with 2022, spawns with 196624 and sets state 16.
                // BO4_func_us_801C5430(1, 4) runs on every call of this branch, including the last
                // one.
                c.V0 = 2149384192;
                c.V0 = a.ReadU32(c.V0 + 15688);
                c.V0 = c.V0 - 1;
                c.At = 2149384192;
                a.WriteU32(c.At + 15688, c.V0);
                if (c.V0 != 0) {
                    c.A0 = 1;
                }
                else {
                    c.A0 = 1;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.V1 = 17;
                    c.At = 2147942400;
                    a.WriteU16(c.At + 25348, (ushort)c.V1);
                    c.A0 = 2022;
                    c.RA = 2149357696;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A1 = 196608;
                    c.A1 = c.A1 | 16;
                    c.A0 = 2147942400;
                    c.A0 = a.ReadU32(c.A0 - 15432);
                    c.A2 = 0;
                    c.RA = 2149357720;
                    BO4_CreateEntFactoryFromEntity(c, m);
                    c.V0 = 16;
                    a.WriteU16(c.S1, (ushort)c.V0);
                    c.A0 = 1;
                }
                c.A1 = 4;
                c.RA = 2149357740;
                BO4_func_us_801C5430(c, m);
                goto L_05C0;
            }
            // If all bits selected by 61440 in the word at +19772 are clear and A0 is zero, this
            // call only writes 33182 to +25326. In every other case it sets those bits and
            // continues below.
            c.V1 = 2149384192;
            c.V1 = a.ReadU32(c.V1 + 19772);
            c.V0 = c.V1 & 61440;
            if (c.V0 == 0) {
                if (c.A0 == 0) {
                    c.V0 = 33182;
                    goto L_0A0C;
                }
                c.V0 = 33182;
            }
            c.V0 = c.V1 | 61440;
            c.At = 2149384192;
            a.WriteU32(c.At + 19772, c.V0);
            // Writes 16 to the u16 at +25386, which state 3 reads as signed. Then it decrements
            // the counter at +19918 that state 0 seeded with 8, and calls the shared pointer with
            // 1544.
            c.V0 = 16;
            c.S0 = 2147745792;
            c.S0 = c.S0 - 14372;
            c.At = 2147942400;
            a.WriteU16(c.At + 25386, (ushort)c.V0);
            c.V0 = 2149384192;
            c.V0 = a.ReadU16(c.V0 + 19918);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 - 1;
            c.At = 2149384192;
            a.WriteU16(c.At + 19918, (ushort)c.V0);
            c.A0 = 1544;
            c.RA = 2149357844;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.V0 = 2149384192;
            c.V0 = a.ReadU16(c.V0 + 19918);
            if (c.V0 != 0) {
                c.A0 = 1;
            }
            else {
                // When the counter reaches zero: sets animation 59, spawns with 196624, calls the
                // shared pointer with 2013, writes 11 to +25348, enters state 8, and stores 33280
                // rather than 33182 at +25326.
                c.A0 = 1;
                c.A0 = 59;
                c.RA = 2149357872;
                SetDopplegangerAnim_bo4(c, m);
                c.A1 = 196608;
                c.A1 = c.A1 | 16;
                c.A0 = 2147942400;
                c.A0 = a.ReadU32(c.A0 - 15432);
                c.A2 = 0;
                c.RA = 2149357896;
                BO4_CreateEntFactoryFromEntity(c, m);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 2013;
                c.RA = 2149357912;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 11;
                c.At = 2147942400;
                a.WriteU16(c.At + 25348, (ushort)c.V0);
                c.V0 = 8;
                a.WriteU16(c.S1, (ushort)c.V0);
                c.V0 = 33280;
                goto L_0A0C;
            }
            // While the counter is nonzero: calls BO4_func_us_801C5430(1, 4) and stores state 3.
            // It then spawns twice, with A1 = 196608|13 = 196621 and 196608|31 = 196639.
            c.A1 = 4;
            c.RA = 2149357948;
            BO4_func_us_801C5430(c, m);
            c.A1 = 196608;
            c.A1 = c.A1 | 13;
            c.A2 = 0;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.V0 = 3;
            a.WriteU16(c.S1, (ushort)c.V0);
            c.RA = 2149357980;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.A1 = 196608;
            c.A1 = c.A1 | 31;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A2 = 0;
            c.RA = 2149358004;
            BO4_CreateEntFactoryFromEntity(c, m);
            c.V0 = 33182;
            goto L_0A0C;
            // State 3 reads +25386 as a signed 16-bit value. Once it is negative, the state goes
            // back to 2 and the mask 251 clears bit value 4 in the byte at +25329.
            L_07D4:
            c.V1 = 2147942400;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 25386);
            if ((int)c.V1 < 0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU8(c.V0 + 25329);
                c.V1 = 2;
                a.WriteU16(c.S1, (ushort)c.V1);
                c.V0 = c.V0 & 251;
                c.At = 2147942400;
                a.WriteU8(c.At + 25329, (byte)c.V0);
                c.V0 = 33182;
            }
            else {
                // While +25386 is zero or positive, this zeroes +25336 and sets bit value 4 in the
                // byte at +25329. It also indexes a u16 table at 2149056512+4940 by that value
                // times 2.
                c.V0 = 2147942400;
                c.V0 = a.ReadU8(c.V0 + 25329);
                c.At = 2147942400;
                a.WriteU16(c.At + 25336, (ushort)0);
                c.V0 = c.V0 | 4;
                c.At = 2147942400;
                a.WriteU8(c.At + 25329, (byte)c.V0);
                c.V0 = c.V1 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4940);
                // Shifting left 16 and then arithmetic right 20 keeps the entry's top 12 bits as a
                // signed value, which is the entry divided by 16 rounded down. For example, 64
                // gives 4 and 65520 (−16 as signed) gives −1. The result goes to +25334, and
                // +25338 becomes 20 if it is nonzero, else 24.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 20);
                c.At = 2147942400;
                a.WriteU16(c.At + 25334, (ushort)c.V0);
                if (c.V0 != 0) {
                    c.V0 = 20;
                }
                else {
                    c.V0 = 20;
                    c.V0 = 24;
                }
                c.At = 2147942400;
                a.WriteU16(c.At + 25338, (ushort)c.V0);
                c.V0 = 33182;
            }
            // Shared tail that stores V0 at +25326. Paths that jump straight to L_05C0 leave that
            // halfword unchanged.
            L_0A0C:
            c.At = 2147942400;
            a.WriteU16(c.At + 25326, (ushort)c.V0);
            // Restores S0, S1 and RA from the frame and releases its 32 bytes.
            L_05C0:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Scans slots A0 up to A1−1, both read as signed 16-bit, in a table of 188-byte records at
        /// 2147942400+13272. Returns in V0 the address of the first slot whose u16 at offset 38 is
        /// zero. Returns 0 if A0 is not below A1 or every slot in range is nonzero there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetFreeEntity_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
            // Forms index×188 from shifts and adds, i → 3i → 48i → 47i → 188i. For A0 = 2, the
            // slot starts 376 bytes past the table base.
            c.V1 = c.A0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = 2147942400;
            c.A2 = c.A2 + 13272;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // An empty range (A0 >= A1) skips the loop and returns 0.
            c.V1 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V1 == 0) {
                c.A2 = c.V0 + c.A2;
                goto L_0C3C;
            }
            c.A2 = c.V0 + c.A2;
            L_0B8C:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)a.ReadU16(c.A2 + 38);
            if (c.V0 != 0) {
                goto L_0C14;
            }
            c.V0 = c.A0 + 1;
            c.V0 = c.A2;
            return;
            L_0C14:
            c.V0 = c.A0 + 1;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_0DD0;
            }
            c.A2 = c.A2 + 188;
            goto L_0B8C;
            L_0DD0:
            c.A2 = c.A2 + 188;
            L_0C3C:
            c.V0 = 0;
            return;
        }

        /// <summary>
        /// Scans the same 188-byte table downward, from slot A1−1 to slot A0. V0 is the first free
        /// slot's address, or 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetFreeEntityReverse_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
            c.V1 = c.A1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            // The base 13084 is 188 below the forward base 13272, so adding A1×188 lands on slot
            // A1−1. For example, A1 = 3 gives 13084 + 564 = 13648, which equals 13272 + 376, the
            // start of slot 2.
            c.V1 = 2147942400;
            c.V1 = c.V1 + 13084;
            c.A1 = c.A1 - 1;
            c.A2 = c.A1;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // If A1−1 is already below A0, for example when A0 = A1, nothing is scanned and V0
            // becomes 0.
            c.A1 = ((int)c.A1 < (int)c.A0) ? 1u : 0u;
            if (c.A1 != 0) {
                c.V1 = c.V0 + c.V1;
            }
            else {
                c.V1 = c.V0 + c.V1;
                L_0DF8:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)a.ReadU16(c.V1 + 38);
                if (c.V0 != 0) {
                    goto L_0E80;
                }
                c.V0 = c.A2 - 1;
                c.V0 = c.V1;
                return;
                L_0E80:
                c.V0 = c.A2 - 1;
                c.A2 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L_0FDC;
                }
                c.V1 = c.V1 - 188;
                goto L_0DF8;
                L_0FDC:
                c.V1 = c.V1 - 188;
            }
            c.V0 = 0;
            return;
        }

        /// <summary>
        /// Copies the four bytes of row A0 from a table at 2149056512+4972 into byte globals at
        /// 2149384192+15692, 15696, 15700 and 15704. Each row starts at A0×4, so A0 = 2 reads bytes
        /// 4980 to 4983.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80118C28_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
c.A0 = c.A0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = (uint)a.ReadU8(c.At + 4972);
            c.At = 2149384192;
            a.WriteU8(c.At + 15692, (byte)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = (uint)a.ReadU8(c.At + 4973);
            c.At = 2149384192;
            a.WriteU8(c.At + 15696, (byte)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = (uint)a.ReadU8(c.At + 4974);
            c.At = 2149384192;
            a.WriteU8(c.At + 15700, (byte)c.V0);
            c.At = 2149056512;
            c.At = c.At + c.A0;
            c.V0 = (uint)a.ReadU8(c.At + 4975);
            c.At = 2149384192;
            a.WriteU8(c.At + 15704, (byte)c.V0);
            return;
        }

        /// <summary>
        /// Takes a record in A0 and a position in A1, A2. Writes four corner points of a square
        /// around that position and copies an eight-byte row from a table at 2149056512+5024 into
        /// the record. Returns uint.MaxValue without writing anything when the row index at offset
        /// 6 equals 6; otherwise returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80119E78_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
c.T0 = c.A0;
            c.A3 = 2149056512;
            c.A3 = c.A3 + 5024;
            c.A0 = (uint)a.ReadU8(c.T0 + 6);
            c.V0 = c.A0 << 3;
            c.A3 = c.V0 + c.A3;
            // The half-width is 6 for rows 0–2 and 4 for rows 3 and above. A3 already points at
            // table + row×8.
            c.V0 = (c.A0 < 3) ? 1u : 0u;
            if (c.V0 != 0) {
                c.T1 = 6;
            }
            else {
                c.T1 = 6;
                c.T1 = 4;
            }
            c.V0 = 6;
            if (c.A0 != c.V0) {
                c.A0 = c.A1 - c.T1;
                goto L_11F4;
            }
            c.A0 = c.A1 - c.T1;
            c.V0 = uint.MaxValue;
            return;
            // Corners are 16-bit pairs: (x−h, y−h) at 8/10, (x+h, y−h) at 20/22, (x−h, y+h) at
            // 32/34 and (x+h, y+h) at 44/46. Row 1 at x = 100, y = 50 gives x 94 or 106 and y 44
            // or 56.
            L_11F4:
            c.V0 = c.A2 - c.T1;
            c.V1 = c.A1 + c.T1;
            a.WriteU16(c.T0 + 10, (ushort)c.V0);
            a.WriteU16(c.T0 + 22, (ushort)c.V0);
            c.V0 = c.A2 + c.T1;
            a.WriteU16(c.T0 + 8, (ushort)c.A0);
            a.WriteU16(c.T0 + 20, (ushort)c.V1);
            a.WriteU16(c.T0 + 32, (ushort)c.A0);
            a.WriteU16(c.T0 + 34, (ushort)c.V0);
            a.WriteU16(c.T0 + 44, (ushort)c.V1);
            a.WriteU16(c.T0 + 46, (ushort)c.V0);
            // Row bytes 0–7 go to offsets 12, 13, 24, 25, 36, 37, 48 and 49, two per corner. A3
            // stops advancing after byte 6, so byte 7 is read at A3+1.
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 12, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 13, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 24, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 25, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 36, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            c.A3 = c.A3 + 1;
            a.WriteU8(c.T0 + 37, (byte)c.V0);
            c.V0 = (uint)a.ReadU8(c.A3);
            a.WriteU8(c.T0 + 48, (byte)c.V0);
            // The byte at offset 18 is incremented and wraps at 256. When its new value is even,
            // the row index at offset 6 moves on, so each row serves two calls.
            c.V0 = (uint)a.ReadU8(c.T0 + 18);
            c.V1 = (uint)a.ReadU8(c.A3 + 1);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.T0 + 18, (byte)c.V0);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                a.WriteU8(c.T0 + 49, (byte)c.V1);
            }
            else {
                a.WriteU8(c.T0 + 49, (byte)c.V1);
                c.V0 = (uint)a.ReadU8(c.T0 + 6);
                c.V0 = c.V0 + 1;
                a.WriteU8(c.T0 + 6, (byte)c.V0);
            }
            c.V0 = 0;
            return;
        }

        /// <summary>
        /// Runs a stepped effect for the entity in A0, using the u16 step at offset 44. Step 0 gets
        /// a record index from the pointer at 2147745792-14408 and initialises 16 linked records.
        /// Step 1 continues only while bit 65536 of the word at 2149384192+19836 is set. Otherwise
        /// the entity goes to the code at 2149293524, which also happens when the index is −1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DopEntityHitByHoly_bo4(CpuContext c, IMemory m){
            PSMemory a = (PSMemory)(object)m;
// Opens a 48-byte frame saving RA and S0–S6. S3 holds the entity pointer for the whole call.
c.SP = c.SP - 48;
            a.WriteU32( c.SP + 28, c.S3);
            c.S3 = c.A0;
            a.WriteU32( c.SP + 44, c.RA);
            a.WriteU32( c.SP + 40, c.S6);
            a.WriteU32( c.SP + 36, c.S5);
            a.WriteU32( c.SP + 32, c.S4);
            a.WriteU32( c.SP + 24, c.S2);
            a.WriteU32( c.SP + 20, c.S1);
            a.WriteU32( c.SP + 16, c.S0);
            c.V1 = (uint)a.ReadU16(c.S3 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V1 = 65536;
                    goto L_17A8;
                }
                c.V1 = 65536;
                goto L_19CC;
            }
            // Calls the pointer with A0 = 4, A1 = 16 and sign-extends the 16-bit result. The
            // result is stored at entity+100 either way, but −1 skips setup.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 16;
            c.RA = 2149358872;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1) {
                a.WriteU32(c.S3 + 100, c.V0);
                goto L_17CC;
            }
            a.WriteU32(c.S3 + 100, c.V0);
            // Multiplies rand() by S6 = 715784192|43691 and takes HI. Shifting and subtracting the
            // sign bit gives a quotient, and subtracting 24 or 48 times it leaves rand() mod 24 or
            // mod 48.
            c.S6 = 715784192;
            c.S6 = c.S6 | 43691;
            c.V0 = 142606336;
            c.S2 = 0;
            a.WriteU32(c.S3 + 52, c.V0);
            // The centre used below is S5 = u16 at +25306 plus u16 at +25320, and S4 = u16 at
            // +25310 plus u16 at +25322.
            c.V1 = 2147942400;
            c.V1 = (uint)a.ReadU16(c.V1 + 25306);
            c.V0 = 2147942400;
            c.V0 = (uint)a.ReadU16(c.V0 + 25320);
            c.A0 = 2147942400;
            c.A0 = (uint)a.ReadU16(c.A0 + 25322);
            c.V1 = c.V1 + c.V0;
            c.S5 = c.V1;
            c.V0 = 2147942400;
            c.V0 = (uint)a.ReadU16(c.V0 + 25310);
            c.V1 = a.ReadU32(c.S3 + 100);
            c.V0 = c.V0 + c.A0;
            c.S4 = c.V0;
            // Multiplies the index by 52 (i → 3i → 12i → 13i → 52i) and adds 2148007936+28652 to
            // get the first record. Each record's word at offset 0 links to the next one.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S1 = c.V0 + c.V1;
            // Loops 16 times with S2 stepping by 4 up to 64. Each pass fills an x value at
            // 2149384192+15708+S2 and a y value at +15710+S2 for one record.
            L_1700:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 2149359004;
            SoTN_main.rand(c, m);
            c.S0 = c.V0;
            long b = (long)(int)c.S0 * (long)(int)c.S6;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V0 = (uint)((int)c.S0 >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            // x = S5 + (rand() mod 24) − 12, so it lies within −12 to +11 of the centre. A
            // remainder of 5 with S5 = 100 gives 93.
            c.S0 = c.S0 - c.V0;
            c.S0 = c.S5 + c.S0;
            c.S0 = c.S0 - 12;
            c.RA = 2149359056;
            SoTN_main.rand(c, m);
            long e = (long)(int)c.V0 * (long)(int)c.S6;
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.At = 2149384192;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 15708, (ushort)c.S0);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 4;
            // y = S4 + (rand() mod 48) − 24, within −24 to +23 of the centre.
            c.V0 = c.V0 - c.V1;
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 - 24;
            c.At = 2149384192;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 15710, (ushort)c.V0);
            // Offsets 6 and 18 are zeroed; these are the fields func_80119E78_bo4 uses as row
            // index and parity counter. Byte 5 = 0 marks a waiting record, and byte 17 gets a
            // random delay of 1 to 8.
            c.V0 = 434;
            a.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 26;
            a.WriteU16(c.S1 + 26, (ushort)c.V0);
            a.WriteU8(c.S1 + 6, (byte)0);
            a.WriteU8(c.S1 + 18, (byte)0);
            a.WriteU8(c.S1 + 5, (byte)0);
            c.RA = 2149359156;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            a.WriteU8(c.S1 + 29, (byte)0);
            // Offset 38 gets the u16 at 2147942400+25340 plus 4. Offset 50 is 283, or 379 when a
            // random low bit is set.
            c.V1 = 2147942400;
            c.V1 = (uint)a.ReadU16(c.V1 + 25340);
            c.V0 = 283;
            a.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V1 = c.V1 + 4;
            a.WriteU16(c.S1 + 38, (ushort)c.V1);
            c.RA = 2149359200;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                c.S2 = c.S2 + 4;
            }
            else {
                c.S2 = c.S2 + 4;
                c.V0 = 379;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            c.S1 = a.ReadU32(c.S1);
            c.V0 = ((int)c.S2 < 64) ? 1u : 0u;
            if (c.V0 != 0) {
                goto L_1700;
            }
            // The step becomes 1, and the same call continues straight into the update loop.
            c.V0 = (uint)a.ReadU16(c.S3 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S3 + 44, (ushort)c.V0);
            goto L_19CC;
            // Step 1 keeps updating while bit 65536 is set. Once it is clear, the effect ends
            // through the 2149293524 call.
            L_17A8:
            c.V0 = 2149384192;
            c.V0 = a.ReadU32(c.V0 + 19836);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0) {
                goto L_19CC;
            }
            L_17CC:
            c.A0 = c.S3;
            c.RA = 2149359288;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524);
            goto L_19F0;
            // Update loop. S0 walks the 16 y entries from 15710 to 15774, S2 indexes the matching
            // x entry, and S1 follows the record links.
            L_19CC:
            c.S0 = 2149384192;
            c.S0 = c.S0 + 15710;
            c.V0 = a.ReadU32(c.S3 + 100);
            c.S2 = 0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936;
            c.V0 = c.V0 + 28652;
            c.S1 = c.V1 + c.V0;
            L_1A48:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Byte 5 is the record state. At 0, the delay at 17 counts down and the state becomes
            // 1 when the delay hits zero. At 1 the record is active. Other values are skipped.
            c.V1 = (uint)a.ReadU8(c.S1 + 5);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_1B78;
                }
                goto L_1B90;
            }
            c.V0 = (uint)a.ReadU8(c.S1 + 17);
            c.V0 = c.V0 - 1;
            a.WriteU8(c.S1 + 17, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                goto L_1B78;
            }
            c.V0 = (uint)a.ReadU8(c.S1 + 5);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S1 + 5, (byte)c.V0);
            goto L_1B78;
            L_1B90:
            c.At = 2149384192;
            c.At = c.At + c.S2;
            c.A1 = (uint)(short)a.ReadU16(c.At + 15708);
            c.A2 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = c.S1;
            c.RA = 2149359448;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149358528);
            c.V1 = (uint)a.ReadU16(c.S0);
            c.V1 = c.V1 - 1;
            c.At = 2149384192;
            c.At = c.At + c.S2;
            a.WriteU16(c.At + 15710, (ushort)c.V1);
            // A negative result moves the record to state 2 and sets bit value 8 at offset 50.
            // Otherwise mask 65527 clears that bit.
            if ((int)c.V0 < 0) {
                c.V1 = (uint)a.ReadU8(c.S1 + 5);
                c.V0 = (uint)a.ReadU16(c.S1 + 50);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 8;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
                a.WriteU8(c.S1 + 5, (byte)c.V1);
            }
            else {
                c.V0 = (uint)a.ReadU16(c.S1 + 50);
                c.V0 = c.V0 & 65527;
                a.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            L_1B78:
            c.S1 = a.ReadU32(c.S1);
            c.S0 = c.S0 + 4;
            c.V0 = 2149384192;
            c.V0 = c.V0 + 15774;
            c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0) {
                goto L_1F98;
            }
            c.S2 = c.S2 + 4;
            goto L_1A48;
            L_1F98:
            c.S2 = c.S2 + 4;
            L_19F0:
            c.RA = a.ReadU32(c.SP + 44);
            c.S6 = a.ReadU32(c.SP + 40);
            c.S5 = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 48;
            return;
        }
    }
}
