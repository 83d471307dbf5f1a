/*
 * Menu-screen routines run against an emulated CPU register context and memory: arguments arrive
 * in A0–A3 and in stack slots from SP+16, results go back in V0, and any routine that calls others
 * saves RA and the S registers it uses in a stack frame and restores them before returning. The
 * drawing routines call MenuHideAllGfx, make a run of func_801ACBE4 calls, then turn an index from
 * an 8-byte-entry table at 0x801C0000-20712 into an address in 52-byte steps from 0x80086FEC and
 * pass it to SetPrimRect_sel or SetTexturedPrimRect_sel. The scanning routines walk two 15-word
 * arrays that lie 936 bytes apart and set flag words at 0x801C0000-20720 and -20716.
 * SelectMainMenuOption zeroes the two signed words that CheckIfMemcardsCanBeUsed later tests.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_sel {
        /// <summary>
        /// Draws four textured rectangles, one per pass, each fed by table entries 2 to 5. It then
        /// calls DrawNavigationTips with 0 and ends with func_801ACBE4(17, 0).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AE9A8(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            // The 48-byte frame holds RA, S1 and S0 at offsets 40, 36 and 32, and outgoing stack
            // arguments at 16, 20 and 24.
            c.SP = c.SP - 48u;
            pm.WriteU32((c.SP + 40u), c.RA);
            pm.WriteU32((c.SP + 36u), c.S1);
            pm.WriteU32((c.SP + 32u), c.S0);
            c.RA = 0x801AE9BCu;
            MenuHideAllGfx(c, m);
            c.A0 = 0;
            c.A1 = 0;
            c.RA = 0x801AE9C8u;
            func_801ACBE4(c, m);
            // S1 goes 1, 2, 3, 4 and S0 is always S1+1, so the func_801ACBE4 call and the table
            // read in each pass use the same index, 2 through 5.
            c.S1 = 1;
            do {
                Interrupts.Poll(c, m);
                c.S0 = c.S1 + 1;
                c.A0 = c.S0;
                c.A1 = 4;
                c.RA = 0x801AE9DCu;
                func_801ACBE4(c, m);
                // The x argument is S1*64-32, giving 32, 96, 160 and 224 for the four passes.
                c.A1 = c.S1 << 6;
                c.A1 = c.A1 - 32;
                c.V0 = c.S0 << 3;
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                // Reads the first word of the 8-byte entry S0; for S0=2 the address is
                // 0x801C0000+16-20712.
                c.V1 = pm.ReadU32((c.At - 20712));
                c.V0 = 31;
                c.A3 = c.S1 << 2;
                // A2 = (S1*4 + S1) << 3 = S1*40, giving 40, 80, 120 and 160; A3 still holds S1*4
                // for the two 0x80180000 lookups below.
                c.A2 = c.A3 + c.S1;
                // S1 is advanced here, before the loop test, so the test at the bottom checks the
                // next pass's value.
                c.S1 = c.S0;
                c.A2 = c.A2 << 3;
                pm.WriteU32((c.SP + 16), c.V0);
                c.At = 0x80180000u;
                c.At = c.At + c.A3;
                c.V0 = pm.ReadU32((c.At + 64));
                // These shifts and adds form V1*52 (3V1, 12V1, 13V1, 52V1); an index of 2 becomes
                // 104 bytes past the base.
                c.A0 = c.V1 << 1;
                c.A0 = c.A0 + c.V1;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.V1;
                c.A0 = c.A0 << 2;
                pm.WriteU32((c.SP + 20), c.V0);
                // The base address is 0x80080000+28652 = 0x80086FEC.
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652;
                c.A0 = c.A0 + c.V0;
                c.At = 0x80180000u;
                c.At = c.At + c.A3;
                c.V1 = pm.ReadU32((c.At + 84));
                c.A3 = 127;
                pm.WriteU32((c.SP + 24), c.V1);
                c.RA = 0x801AEA54u;
                SetTexturedPrimRect_sel(c, m);
                // The loop ends once S1 reaches 5, after exactly four calls.
                c.V0 = ((int)c.S1 < 5) ? 1u : 0u;
            }
            while (c.V0 != 0);
            c.A0 = 0;
            c.RA = 0x801AEA68u;
            DrawNavigationTips(c, m);
            c.A0 = 17;
            c.A1 = 0;
            c.RA = 0x801AEA74u;
            func_801ACBE4(c, m);
            c.RA = pm.ReadU32((c.SP + 40));
            c.S1 = pm.ReadU32((c.SP + 36));
            c.S0 = pm.ReadU32((c.SP + 32));
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Zeroes two global words, then uses the A0 argument to choose which rectangle to draw: 0
        /// selects table entry 1, any other value selects entry 3. It finishes with
        /// DrawNavigationTips(1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AEA8C(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32u;
            pm.WriteU32((c.SP + 24), c.S0);
            pm.WriteU32((c.SP + 28), c.RA);
            c.At = 0x801D0000u;
            pm.WriteU32((c.At + 27400), 0x00000000u);
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 15392), 0x00000000u);
            // The argument is copied into S0 because A0 is overwritten by the calls before it is
            // tested.
            c.S0 = c.A0;
            c.RA = 0x801AEAB0u;
            MenuHideAllGfx(c, m);
            c.A0 = 7;
            c.A1 = 17;
            c.RA = 0x801AEABCu;
            func_801ACBE4(c, m);
            c.A0 = 8;
            c.A1 = 0;
            c.RA = 0x801AEAC8u;
            func_801ACBE4(c, m);
            c.A0 = 9;
            c.A1 = 17;
            c.RA = 0x801AEAD4u;
            func_801ACBE4(c, m);
            c.A0 = 10;
            c.A1 = 0;
            c.RA = 0x801AEAE0u;
            func_801ACBE4(c, m);
            // In both branches func_801ACBE4 is called with the same index as the table entry read
            // next, and the rectangle is drawn at 24, 24.
            if (c.S0 == 0) {
                c.A0 = 1;
                c.A1 = 0;
                c.RA = 0x801AEAF4u;
                func_801ACBE4(c, m);
                c.A1 = 24;
                c.A2 = 24;
                c.V1 = 0x801C0000u;
                // -20704 is -20712+8, the first word of table entry 1.
                c.V1 = pm.ReadU32((c.V1 - 20704));
                c.A3 = 127;
            } else {
                c.A0 = 3;
                c.A1 = 0;
                c.RA = 0x801AEB18u;
                func_801ACBE4(c, m);
                c.A1 = 24;
                c.A2 = 24;
                c.A3 = 127;
                c.V1 = 0x801C0000u;
                // -20688 is -20712+24, the first word of table entry 3.
                c.V1 = pm.ReadU32((c.V1 - 20688));
            }
            c.V0 = 31;
            pm.WriteU32((c.SP + 16), c.V0);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;
            // Same scaling as elsewhere: V1*52 added to 0x80086FEC.
            c.A0 = c.V1 << 1;
            c.A0 = c.A0 + c.V1;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V1;
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801AEB58u;
            SetPrimRect_sel(c, m);
            c.A0 = 1;
            c.RA = 0x801AEB60u;
            DrawNavigationTips(c, m);
            c.RA = pm.ReadU32((c.SP + 28));
            c.S0 = pm.ReadU32((c.SP + 24));
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Zeroes the two signed status words, then maps the A0 argument to a table index in S1:
        /// 0→2, 1→4, 2→5, 3→3. It draws that entry as a 16×16 rectangle and then sets a halfword in
        /// the drawn element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SelectMainMenuOption(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 40u;
            pm.WriteU32((c.SP + 24), c.S0);
            pm.WriteU32((c.SP + 32), c.RA);
            pm.WriteU32((c.SP + 28), c.S1);
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 13180), 0x00000000u);
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 12244), 0x00000000u);
            c.S0 = c.A0;
            c.RA = 0x801AEB9Cu;
            MenuHideAllGfx(c, m);
            c.A0 = 11;
            c.A1 = 17;
            c.RA = 0x801AEBA8u;
            func_801ACBE4(c, m);
            c.A0 = 13;
            c.A1 = 17;
            c.RA = 0x801AEBB4u;
            func_801ACBE4(c, m);
            c.A0 = 14;
            c.A1 = 17;
            c.RA = 0x801AEBC0u;
            func_801ACBE4(c, m);
            c.A0 = 15;
            c.A1 = 0;
            c.RA = 0x801AEBCCu;
            func_801ACBE4(c, m);
            // The V0 values set in these branches are not read afterwards; only S1 carries the
            // result.
            c.V0 = 1;
            if (c.S0 == c.V0) {
                c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
                c.S1 = 4;
            } else {
                c.V0 = ((int)c.S0 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.S0 == 0) {
                        c.S1 = 2;
                    }
                } else {
                    c.V0 = 2;
                    if (c.S0 == c.V0) {
                        c.V0 = 3;
                        c.S1 = 5;
                    } else {
                        c.V0 = 3;
                        if (c.S0 == c.V0) {
                            c.S1 = 3;
                        }
                    }
                }
            }
            c.A0 = c.S1;
            c.A1 = 0;
            c.RA = 0x801AEC34u;
            func_801ACBE4(c, m);
            c.A1 = 16;
            c.V0 = c.S1 << 3;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V1 = pm.ReadU32((c.At - 20712));
            c.V0 = 31;
            pm.WriteU32((c.SP + 16), c.V0);
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652;
            c.A2 = 16;
            c.A3 = 127;
            // The element address is kept in S0 so it is still available after SetPrimRect_sel
            // returns.
            c.S0 = c.V1 << 1;
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 << 2;
            c.S0 = c.S0 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801AEC80u;
            SetPrimRect_sel(c, m);
            c.V0 = 512;
            // Stores 512 at byte 14 of the same 52-byte element. Because it runs after the call,
            // this is the value that field holds afterwards.
            pm.WriteU16((c.S0 + 14), (ushort)(c.V0));
            c.RA = pm.ReadU32((c.SP + 32));
            c.S1 = pm.ReadU32((c.SP + 28));
            c.S0 = pm.ReadU32((c.SP + 24));
            c.SP = c.SP + 40;
        }

        /// <summary>
        /// Calls SoTN_main.LoadTPage 16 times and then makes one indirect call through a pointer
        /// stored at 0x80040000-14380, with A0 = 32772.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AECA0(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 56u;
            pm.WriteU32((c.SP + 40), c.S2);
            c.S2 = (uint)0;
            pm.WriteU32((c.SP + 48), c.S4);
            c.S4 = (uint)256;
            pm.WriteU32((c.SP + 44), c.S3);
            c.S3 = (uint)16;
            pm.WriteU32((c.SP + 36), c.S1);
            c.S1 = (uint)384;
            pm.WriteU32((c.SP + 32), c.S0);
            c.S0 = 0x80180000u;
            c.S0 = c.S0 + 8932;
            pm.WriteU32((c.SP + 52), c.RA);
            // A3 starts at 384 and S1 stays 4 ahead of it, so the calls receive 384, 388, …, 444.
            c.A3 = c.S1;
            do {
                Interrupts.Poll(c, m);
                c.S1 = c.S1 + 4;
                // A0 for each call is the next word of the 16-word table at 0x80180000+8932 =
                // 0x801822E4.
                c.A0 = pm.ReadU32((c.S0));
                c.S0 = c.S0 + 4;
                c.S2 = c.S2 + 1;
                c.V0 = 48;
                c.A1 = 0;
                c.A2 = 0;
                // The fixed stack arguments are 256, 16 and 48 on every call.
                pm.WriteU32((c.SP + 16), c.S4);
                pm.WriteU32((c.SP + 20), c.S3);
                pm.WriteU32((c.SP + 24), c.V0);
                c.RA = 0x801AED04u;
                SoTN_main.LoadTPage(c, m);
                c.V0 = ((int)c.S2 < 16) ? 1u : 0u;
                c.A3 = c.S1;
            }
            while (c.V0 != 0);
            c.A3 = c.S1;
            c.V0 = 0x80040000u;
            // The word at 0x80040000-14380 is used as a call address through Dispatcher.Call.
            c.V0 = pm.ReadU32((c.V0 - 14380));
            c.A0 = 32772;
            c.RA = 0x801AED24u;
            Dispatcher.Call(c, m, c.V0);
            c.RA = pm.ReadU32((c.SP + 52));
            c.S4 = pm.ReadU32((c.SP + 48));
            c.S3 = pm.ReadU32((c.SP + 44));
            c.S2 = pm.ReadU32((c.SP + 40));
            c.S1 = pm.ReadU32((c.SP + 36));
            c.S0 = pm.ReadU32((c.SP + 32));
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Sets two flag words from two 15-word arrays. The first array starts at 0x801C0000-14112
        /// and the second 936 bytes later; each array has a signed status word 932 bytes after its
        /// start (-13180 and -12244).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckIfMemcardsCanBeUsed(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.A2 = 1;
            c.A3 = 1;
            c.V1 = 0;
            // A2 and A3 start at 1 and are cleared as soon as any word in the first or second
            // array differs from 0xFFFFFFFE (-2).
            c.T0 = 0xFFFFFFFE;
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 - 14112;
            c.A1 = c.V0 + 936;
            c.A0 = c.V0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU32((c.A0));
                if (c.V0 != c.T0) {
                    c.A2 = 0;
                }
                c.V0 = pm.ReadU32((c.A1));
                if (c.V0 == c.T0) {
                    c.A1 = c.A1 + 4;
                } else {
                    c.A1 = c.A1 + 4;
                    c.A3 = 0;
                }
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            c.V0 = 0x801C0000u;
            // Flag -20720 becomes 1 only if each array either has a negative status word or holds
            // -2 in all 15 words. For example, status 3 with one word that is not -2 leaves the
            // flag at 0.
            c.V0 = pm.ReadU32((c.V0 - 13180));
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 20720), 0x00000000u);
            if ((int)c.V0 < 0 || c.A2 != 0) {
                c.V0 = 0x801C0000u;
                c.V0 = pm.ReadU32((c.V0 - 12244));
                if ((int)c.V0 < 0 || c.A3 != 0) {
                    c.V0 = 1;
                    c.At = 0x801C0000u;
                    pm.WriteU32((c.At - 20720), c.V0);
                }
            }
            // The second pass looks for 0xFFFFFFFD (-3), but only in an array whose status word is
            // positive.
            c.V1 = 0;
            c.A3 = 0xFFFFFFFD;
            c.A2 = 0x801C0000u;
            c.A2 = c.A2 - 13180;
            c.A1 = c.A2 + 4;
            // The first status word is read once into T0, while the second is read again on every
            // pass at A2+936.
            c.T0 = pm.ReadU32((c.A2));
            c.A0 = c.A2 - 932;
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 20716), 0x00000000u);
            while (true) {
                Interrupts.Poll(c, m);
                if ((int)c.T0 > 0) {
                    c.V0 = pm.ReadU32((c.A0));
                    if (c.V0 == c.A3) {
                        c.V0 = 15;
                        break;
                    }
                    c.V0 = 15;
                }
                c.V0 = pm.ReadU32((c.A2 + 936));
                if ((int)c.V0 > 0) {
                    c.V0 = pm.ReadU32((c.A1));
                    if (c.V0 == c.A3) {
                        c.V0 = 15;
                        break;
                    }
                    c.V0 = 15;
                }
                c.A1 = c.A1 + 4;
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
                // If the loop finishes all 15 passes, V1 is 15 and V0 is 15, so the test below
                // counts as "no -3 found".
                if (c.V0 == 0) {
                    c.A0 = c.A0 + 4;
                    c.V0 = 15;
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            // An early break leaves V1 below 15, and the routine returns with -20716 still 0. A
            // full scan sets it to 1. V0 is 1 on both paths.
            if (c.V1 != c.V0) {
                c.V0 = 1;
                return;
            }
            c.V0 = 1;
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 20716), c.V0);
        }

        /// <summary>
        /// Scans the same two arrays in pairs and sets -20720 to 1 only if all 30 words are
        /// negative; otherwise that word is left unchanged. V0 returns 1 either way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AEE74(CpuContext c, IMemory m) {
            PSMemory pm = (PSMemory)m;
            c.V1 = 0;
            c.V0 = 0x801C0000u;
            c.V0 = c.V0 - 14112;
            c.A1 = c.V0 + 936;
            c.A0 = c.V0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = pm.ReadU32((c.A0));
                // A non-negative word in either array stops the scan with V1 below 15.
                if ((int)c.V0 >= 0) {
                    c.V0 = 15;
                    break;
                }
                c.V0 = 15;
                c.V0 = pm.ReadU32((c.A1));
                if ((int)c.V0 >= 0) {
                    c.V0 = 15;
                    break;
                }
                c.V0 = 15;
                c.A1 = c.A1 + 4;
                c.V1 = c.V1 + 1;
                c.V0 = ((int)c.V1 < 15) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.A0 = c.A0 + 4;
                    c.V0 = 15;
                    break;
                }
                c.A0 = c.A0 + 4;
            }
            if (c.V1 != c.V0) {
                c.V0 = 1;
                return;
            }
            c.V0 = 1;
            c.At = 0x801C0000u;
            pm.WriteU32((c.At - 20720), c.V0);
        }

        /// <summary>
        /// Runs WidescreenPatch.UpdateWide through PreHook.Run first, and only calls
        /// SEL_Update_Impl if PreHook.Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SEL_Update(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
                return;
            }
            SEL_Update_Impl(c, m);
        }
    }
}
