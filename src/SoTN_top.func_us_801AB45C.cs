/*
 * Runs a few object step routines and a cutscene text setup on a CpuContext register set and a
 * PSMemory image. Arguments arrive in A0–A3 and results return in V0, and each method that calls
 * out saves RA and any S0/S1 it uses in a stack frame. func_us_801AB45C and
 * EntityTriggerBeforeCastleWarp_top branch on the halfword at +44 of the object in A0. The
 * cutscene methods share globals at negative offsets from one common base, written below as −15246
 * and so on: the script pointer, a record index, six saved record pointers, a row index and
 * position halfwords. SetCutsceneScript_top stores the record pointers that CutsceneUnk4_top later
 * reads, so it must run first; records are 52 bytes from one table, chained through their first
 * word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_top {
        /// <summary>
        /// Runs one step of the object at A0, chosen by its +44 halfword. Step 0 initializes it,
        /// step 1 waits to set a shared flag bit and call a routine, and step 3 sets fields and
        /// advances to 4. Step 4, also reached straight from 3 in the same call, sets +22 from a
        /// global bit and copies table entries on a five-call cycle. Any other value returns at
        /// once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801AB45C(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte frame holding the caller's S0 and RA; S0 then keeps the object
            // pointer across the calls below.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            c.A1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            // Step 1 skips the else block and continues at the flag check after it.
            if (c.A1 == c.V0) {
                c.V0 = (int)c.A1 < 2 ? 1u : 0u;
            } else {
                // A1 comes from an unsigned halfword, so this signed test is true only for 0 and
                // 1; with 1 handled above, only 0 reaches the initialization below.
                c.V0 = (int)c.A1 < 2 ? 1u : 0u;
                if (c.V0 != 0u) {
                    if (c.A1 != 0u) {
                        goto L3;
                    }
                } else {
                    // Step 2, and any step of 5 or more, matches neither test and leaves through
                    // L3 unchanged.
                    c.V0 = 3u;
                    if (c.A1 == c.V0) {
                        c.V0 = 4u;
                        goto L0;
                    }
                    c.V0 = 4u;
                    if (c.A1 != c.V0) {
                        goto L3;
                    }
                    goto L1;
                }
                // Step 0: initializes with A0 set to a fixed address, then writes +84 = 7, +36 =
                // 92, +86 = 3 and +22.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2560u;
                c.RA = 2149233856u;
                InitializeEntity_top(c, m);
                c.V0 = 7u;
                // +48 is an index shared by steps 0 and 1: it selects bit (index + 2) of the flag
                // byte read below.
                c.V1 = a.ReadU16(c.S0 + 48u);
                c.A0 = 3u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 92u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 33118u;
                a.WriteU16(c.S0 + 86u, (ushort)c.A0);
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU8(c.V0 - 16769u);
                c.V1 = c.V1 + 2u;
                // Example: index 1 shifts by 3, so mask 8 decides; if that bit is already set the
                // object goes straight to step 3, otherwise +44 keeps whatever
                // InitializeEntity_top left there.
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    goto L3;
                }
                a.WriteU16(c.S0 + 44u, (ushort)c.A0);
                goto L3;
            }
            // Step 1: A2 keeps the flag byte's address for the read-modify-write below; a zero
            // byte ends the call here.
            c.A2 = 2147745792u;
            c.A2 = c.A2 - 16769u;
            c.V0 = a.ReadU8(c.A2);
            if (c.V0 == 0u) {
                goto L3;
            }
            // Adds the object's signed +6 halfword to a signed global halfword plus 32 and
            // proceeds only when a global word is below that sum, compared as signed; e.g. 100 and
            // 20 give 152, so 151 passes and 152 does not.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 + c.V1;
            c.V1 = 2149318656u;
            c.V1 = a.ReadU32(c.V1 - 15084u);
            c.V0 = c.V0 + 32u;
            c.V1 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V1 == 0u) {
                c.A0 = 1681u;
                goto L3;
            }
            c.A0 = 1681u;
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V1 = a.ReadU8(c.A2);
            c.V0 = c.V0 + 2u;
            // A1 still holds 1 from the step test, so this builds the same mask step 0 checks, and
            // the OR sets that bit in the byte.
            c.V0 = c.A1 << (int)(c.V0 & 31u);
            c.A1 = 2147745792u;
            c.A1 = a.ReadU32(c.A1 - 14372u);
            c.V1 = c.V1 | c.V0;
            a.WriteU8(c.A2, (byte)c.V1);
            c.RA = 2149234032u;
            // Calls the routine whose address is stored at a fixed word with A0 = 1681, then
            // SetStep_top with A0 = 3.
            Dispatcher.Call(c, m, c.A1);
            c.A0 = 3u;
            c.RA = 2149234040u;
            SetStep_top(c, m);
            goto L3;
        // Step 3: writes +84 (the constant truncated to its low 16 bits), +86 = 11, byte +24 = 48,
        // +22 = 0 and +36 = 112, then increments +44 from 3 to 4 and falls into step 4's code.
        L0:
            c.V0 = 4294934529u;
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 11u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 48u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 112u;
            a.WriteU16(c.S0 + 22u, (ushort)0u);
            a.WriteU16(c.S0 + 36u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L1:
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                a.WriteU16(c.S0 + 22u, (ushort)0u);
                goto L2;
            }
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        L2:
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82u);
            if (c.V0 != 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                // Rows of 5 bytes start at a fixed address; +48 picks the row and the +80 cursor
                // the column, so index 2 with cursor 1 reads the bytes at offsets 10 and 11.
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3324u;
                c.A1 = a.ReadU16(c.S0 + 80u);
                c.A0 = a.ReadU16(c.S0 + 48u);
                c.V0 = 4u;
                a.WriteU16(c.S0 + 82u, (ushort)c.V0);
                c.V0 = c.A0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V0 + c.V1;
                c.V0 = c.V1 + c.A1;
                c.A0 = 2147745792u;
                c.A0 = c.A0 - 16124u;
                // Both row bytes index a table of halfwords; the entry named by the cursor's byte
                // is copied over the entry named by the row's first byte.
                c.V1 = a.ReadU8(c.V1);
                c.A1 = a.ReadU8(c.V0);
                c.V1 = c.V1 << 1;
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.V1, (ushort)c.V0);
                // Advances the cursor and wraps it from 4 back to 0, so columns 0–3 cycle; column
                // 0 copies an entry onto itself.
                c.V0 = a.ReadU16(c.S0 + 80u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 80u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 80u);
                c.V0 = c.V0 < 4u ? 1u : 0u;
                if (c.V0 != 0u) {
                    goto L3;
                }
                a.WriteU16(c.S0 + 80u, (ushort)0u);
                goto L3;
            }
            c.V0 = c.V1 - 1u;
            a.WriteU16(c.S0 + 82u, (ushort)c.V0);
        L3:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Calls FntPrint with a fixed address in A0 on every call. When the object's +44 halfword
        /// is zero, it initializes the object and calls the routine stored at a fixed word nine
        /// times, with A0 = 49153 through 49161.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTriggerBeforeCastleWarp_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149253120u;
            c.A0 = c.A0 - 30332u;
            a.WriteU32(c.SP + 20u, c.RA);
            c.RA = 2149234332u;
            SoTN_main.FntPrint(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2500u;
                c.RA = 2149234364u;
                InitializeEntity_top(c, m);
                // S0 now holds the pointer's address instead of the object; the word is reloaded
                // before each call, so a call that changes it redirects the next one, and the
                // caller's S0 comes back from the frame.
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14380u;
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49153u;
                c.RA = 2149234388u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49154u;
                c.RA = 2149234404u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49155u;
                c.RA = 2149234420u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49156u;
                c.RA = 2149234436u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49157u;
                c.RA = 2149234452u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49158u;
                c.RA = 2149234468u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49159u;
                c.RA = 2149234484u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49160u;
                c.RA = 2149234500u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = 49161u;
                c.RA = 2149234516u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Leaf routine with no frame: sets −15248 and −15250 to 2, clears −15246, −15242 and byte
        /// −15238, and stores 8 in byte −15237.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk1_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15248u, (ushort)c.V0);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15250u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15252u);
            c.V1 = 8u;
            c.At = 2149318656u;
            // −15246 is the row index CutsceneUnk4_top reads, so it restarts at 0.
            a.WriteU16(c.At - 15246u, (ushort)0u);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15242u, (ushort)0u);
            c.At = 2149318656u;
            a.WriteU8(c.At - 15238u, (byte)0u);
            c.At = 2149318656u;
            a.WriteU8(c.At - 15237u, (byte)c.V1);
            // e.g. 100 at −15252 stores 120 at −15254, which CutsceneUnk4_top copies into a
            // record's +10.
            c.V0 = c.V0 + 20u;
            c.At = 2149318656u;
            a.WriteU16(c.At - 15254u, (ushort)c.V0);
        }

        /// <summary>
        /// Takes a script pointer in A0 and calls the routine stored at a fixed word with A0 = 6
        /// and A1 = 7. On success it stores the script, resets state, configures eight chained
        /// records and returns 1 in V0. When the result sign-extends to −1, it stores 0 as the
        /// index and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneScript_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 7u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149234660u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 2149318656u;
            c.S0 = c.S0 - 15204u;
            // Keeps only the low 16 bits, sign-extended, so 0xFFFF compares equal to −1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            if (c.V0 != c.V1) {
                a.WriteU32(c.S0 + 0u, c.V0);
            } else {
                // The failure path writes −1 and then 0 into the index global; only the 0 remains.
                a.WriteU32(c.S0 + 0u, c.V0);
                a.WriteU32(c.S0 + 0u, 0u);
                c.V0 = 0u;
                goto L0;
            }
            c.At = 2149318656u;
            a.WriteU32(c.At - 15260u, c.S1);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15200u, (ushort)0u);
            c.At = 2149318656u;
            // V1 still holds −1, so both globals start at −1; DrawCutsceneActorName_top later
            // overwrites −15208 with its own index.
            a.WriteU32(c.At - 15208u, c.V1);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15212u, c.V1);
            c.RA = 2149234740u;
            Dispatcher.Call(c, m, 2149234536u);
            c.V1 = a.ReadU32(c.S0 + 0u);
            // Multiplies the index by 52 with shifts and adds (3n, 12n, 13n, 52n); e.g. index 2
            // gives offset 104 into the record table.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.V0 = c.V0 + c.V1;
            c.At = 2149318656u;
            // Walks the chain through each record's first word, saving the first six record
            // pointers four bytes apart from −15236 to −15216 and setting +50 = 8 on each; the
            // seventh and eighth records are dereferenced too, so the chain must reach eight.
            a.WriteU32(c.At - 15236u, c.V0);
            c.V1 = a.ReadU32(c.V0 + 0u);
            c.A2 = 8u;
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15232u, c.V1);
            c.V0 = a.ReadU32(c.V1 + 0u);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15228u, c.V0);
            c.V1 = a.ReadU32(c.V0 + 0u);
            a.WriteU16(c.V0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15224u, c.V1);
            c.A0 = a.ReadU32(c.V1 + 0u);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15220u, c.A0);
            c.A1 = a.ReadU32(c.A0 + 0u);
            c.V0 = 1u;
            a.WriteU16(c.A0 + 50u, (ushort)c.A2);
            c.At = 2149318656u;
            a.WriteU32(c.At - 15216u, c.A1);
            c.V1 = a.ReadU32(c.A1 + 0u);
            c.A0 = 4u;
            // The sixth record gets +7 = 4. The seventh gets +7 = 3, bytes 4, 16, 28 and 40 set to
            // 255 with the two bytes after each cleared, +8 and +32 = 4, +20 and +44 = 248, and
            // +38 = 509.
            a.WriteU8(c.A1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.A1 + 50u, (ushort)c.A2);
            c.A1 = 255u;
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 4u;
            a.WriteU8(c.V1 + 40u, (byte)c.A1);
            a.WriteU8(c.V1 + 28u, (byte)c.A1);
            a.WriteU8(c.V1 + 16u, (byte)c.A1);
            a.WriteU8(c.V1 + 4u, (byte)c.A1);
            a.WriteU8(c.V1 + 41u, (byte)0u);
            a.WriteU8(c.V1 + 29u, (byte)0u);
            a.WriteU8(c.V1 + 17u, (byte)0u);
            a.WriteU8(c.V1 + 5u, (byte)0u);
            a.WriteU8(c.V1 + 42u, (byte)0u);
            a.WriteU8(c.V1 + 30u, (byte)0u);
            a.WriteU8(c.V1 + 18u, (byte)0u);
            a.WriteU8(c.V1 + 6u, (byte)0u);
            a.WriteU16(c.V1 + 32u, (ushort)c.A0);
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 248u;
            a.WriteU16(c.V1 + 44u, (ushort)c.A0);
            a.WriteU16(c.V1 + 20u, (ushort)c.A0);
            c.A0 = 509u;
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
            // The eighth record gets +7 = 1, +8 = 3, +10 = 47, byte +13 = 74, bytes 4–6 = 255 and
            // +38 = 508.
            c.V1 = a.ReadU32(c.V1 + 0u);
            c.A0 = 1u;
            a.WriteU8(c.V1 + 7u, (byte)c.A0);
            c.A0 = 3u;
            a.WriteU16(c.V1 + 8u, (ushort)c.A0);
            c.A0 = 47u;
            a.WriteU16(c.V1 + 10u, (ushort)c.A0);
            c.A0 = 74u;
            a.WriteU8(c.V1 + 13u, (byte)c.A0);
            c.A0 = 508u;
            a.WriteU8(c.V1 + 6u, (byte)c.A1);
            a.WriteU8(c.V1 + 5u, (byte)c.A1);
            a.WriteU8(c.V1 + 4u, (byte)c.A1);
            a.WriteU16(c.V1 + 38u, (ushort)c.A0);
            a.WriteU16(c.V1 + 50u, (ushort)c.A2);
        L0:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Calls ClearImage on a 64×12 rectangle at x 0 and y 384 + 12 × n, where n is A0's low 16
        /// bits sign-extended, with zero for the three colour arguments; e.g. n = 2 clears rows
        /// 408–419.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk3_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 384u;
            // The rectangle's halfwords sit at SP+16 to SP+22 in x, y, w, h order, and A0 points
            // at SP+16.
            a.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 12u;
            c.A0 = c.SP + 16u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU16(c.SP + 16u, (ushort)0u);
            a.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.RA = 2149235148u;
            SoTN_main.ClearImage(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Clears the current row's band through CutsceneUnk3_top. It then fills the record that
        /// SetCutsceneScript_top saved for that row with fixed values and with positions taken from
        /// the shared globals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CutsceneUnk4_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 points at the row index; the saved pointers start 10 bytes after it, so row n
            // reads slot −15236 + 4n.
            c.S0 = 2149318656u;
            c.S0 = c.S0 - 15246u;
            a.WriteU32(c.SP + 20u, c.RA);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.RA = 2149235196u;
            CutsceneUnk3_top(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.V0 = c.V0 << 2;
            c.V0 = c.S0 + c.V0;
            c.V1 = a.ReadU32(c.V0 + 10u);
            // Sets +26 = 16, +14 from −15240, +12 = 0, +10 from −15254 and +8 from −15256 plus 4.
            c.V0 = 16u;
            a.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15240u);
            a.WriteU16(c.V1 + 14u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15254u);
            a.WriteU8(c.V1 + 12u, (byte)0u);
            a.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = a.ReadU16(c.V0 - 15256u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.V1 + 8u, (ushort)c.V0);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0u);
            c.V0 = 192u;
            a.WriteU8(c.V1 + 24u, (byte)c.V0);
            c.V0 = 12u;
            a.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V0 = 511u;
            a.WriteU16(c.V1 + 38u, (ushort)c.V0);
            a.WriteU16(c.V1 + 50u, (ushort)0u);
            // 12n − 128 truncated to a byte equals the low byte of 384 + 12n, the band just
            // cleared; e.g. n = 1 gives 140.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - 128u;
            a.WriteU8(c.V1 + 13u, (byte)c.V0);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Finds the string for A0's low 16 bits in a pointer table and counts its units. It then
        /// calls the routine at a fixed word with A0 = 6 and A1 = the count, and fills one record
        /// per nonzero byte. When the result is −1, it passes A1 to DestroyEntity_top instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawCutsceneActorName_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Table entries are 4-byte pointers, so index 3 reads the word 12 bytes past the table
            // start.
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            c.A1 = 0u;
            a.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 3556u);
            c.V0 = 255u;
            // Counting pass: 0xFF and the byte after it count as one unit, 0xFF followed by 0 ends
            // the string, and zero bytes elsewhere are not counted; e.g. 0x12 0x00 0x34 0xFF 0x00
            // counts 2.
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU8(c.A2 + 0u);
                if (c.V1 != c.V0) {
                    c.A2 = c.A2 + 1u;
                } else {
                    c.A2 = c.A2 + 1u;
                    c.V1 = a.ReadU8(c.A2 + 0u);
                    if (c.V1 == 0u) {
                        c.A2 = c.A2 + 1u;
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                if (c.V1 != 0u) {
                    c.A1 = c.A1 + 1u;
                }
            }
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = c.A1 & 65535u;
            c.RA = 2149235472u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the 16-bit result so 0xFFFF means failure.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 != c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 2149235500u;
                DestroyEntity_top(c, m);
                goto L2;
            }
            // Uses the same 52-byte record addressing as SetCutsceneScript_top and stores this
            // index at −15208.
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A0 = c.V0 + c.V1;
            c.V1 = 2149318656u;
            c.V1 = c.V1 - 15208u;
            c.V0 = c.S0 & 65535u;
            c.V0 = c.V0 << 2;
            a.WriteU32(c.V1 + 0u, c.A1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = a.ReadU32(c.At + 3556u);
            // A zero record address skips layout; otherwise the loop below ends at the chain's
            // zero link, not at the string's end marker.
            if (c.A0 == 0u) {
                c.A3 = 56u;
            } else {
                c.A3 = 56u;
                c.T4 = 6u;
                c.T3 = 30u;
                c.T2 = 406u;
                c.T1 = 511u;
                c.A1 = 8u;
                // T0 is −15252, the halfword CutsceneUnk1_top also reads; each record's +10 is
                // that value plus 6.
                c.T0 = c.V1 - 44u;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.A2 + 0u);
                    // A zero byte adds 4 to the X cursor and keeps the same record.
                    if (c.V1 != 0u) {
                        c.A2 = c.A2 + 1u;
                    } else {
                        c.A2 = c.A2 + 1u;
                        c.A3 = c.A3 + 4u;
                        continue;
                    }
                    // The low nibble times 8 goes to +12 and the high nibble times 8 to +13; e.g.
                    // 0x37 gives 56 and 24.
                    c.V0 = c.V1 & 15u;
                    c.V0 = c.V0 << 3;
                    a.WriteU8(c.A0 + 12u, (byte)c.V0);
                    c.V0 = c.V1 & 240u;
                    c.V0 = c.V0 >> 1;
                    a.WriteU8(c.A0 + 7u, (byte)c.T4);
                    a.WriteU16(c.A0 + 26u, (ushort)c.T3);
                    a.WriteU16(c.A0 + 14u, (ushort)c.T2);
                    a.WriteU8(c.A0 + 13u, (byte)c.V0);
                    a.WriteU8(c.A0 + 25u, (byte)c.A1);
                    a.WriteU8(c.A0 + 24u, (byte)c.A1);
                    a.WriteU16(c.A0 + 38u, (ushort)c.T1);
                    a.WriteU16(c.A0 + 50u, (ushort)c.A1);
                    // X starts at 56 and moves 8 per filled record, so with no zero bytes the
                    // third record sits at 72.
                    a.WriteU16(c.A0 + 8u, (ushort)c.A3);
                    c.V0 = a.ReadU16(c.T0 + 0u);
                    c.A3 = c.A3 + 8u;
                    c.V0 = c.V0 + 6u;
                    a.WriteU16(c.A0 + 10u, (ushort)c.V0);
                    c.A0 = a.ReadU32(c.A0 + 0u);
                } while (c.A0 != 0u);
            }
        L2:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Leaf routine: stores A0 + 0x100000 at −15196 (e.g. 0x200 stores 0x100200), clears −15198
        /// and sets −15200, which SetCutsceneScript_top clears, to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCutsceneEnd_top(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 1048576u;
            c.A0 = c.A0 + c.V0;
            c.V0 = 1u;
            c.At = 2149318656u;
            a.WriteU32(c.At - 15196u, c.A0);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15198u, (ushort)0u);
            c.At = 2149318656u;
            a.WriteU16(c.At - 15200u, (ushort)c.V0);
        }
    }
}
