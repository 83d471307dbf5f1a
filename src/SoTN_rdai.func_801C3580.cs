/*
 * Runs one update of a state machine kept in the record that A0 points to, with the step number
 * held in the halfword at offset 44. Step 0 sets the record up through RDAI_InitializeEntity,
 * using one of two tables chosen by the halfword at +48, and seeds the words at +8/+12 and the
 * halfwords at +16/+18, deriving them from rsin/rcos of an angle when +48 is nonzero. Steps 0 and
 * 1 then call the routine at 0x801B7DF8 and test the byte at +72 to decide whether to advance.
 * Step 2 follows two global halfwords for 32 calls and then passes the record to
 * DestroyEntity_rdai; step 3 reverses and halves +8 and +12 once, then adds to +12 and +30 on
 * every call. S0, S1 and RA are saved in a 0x20-byte stack frame and restored at L4 on every path.
 */
namespace Recompiled {
    using System.Numerics;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_rdai {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C3580(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0-0x3668);
            // Reserves a 0x20-byte frame; S0 at SP+16, S1 at SP+20 and RA at SP+24 are reloaded
            // from these slots at L4, so code added here must leave them intact.
            c.SP = c.SP - 0x20;
            a.WriteU32(c.SP + 20, c.S1);
            // S1 holds the record pointer for the rest of the function because A0 is reused as an
            // argument for the calls.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            // Bit 0 of the global word at 0x80040000-0x3668 selects the value stored at +22: the
            // halfword at 0x801808D2 as is when the bit is set, or that halfword plus 3 when it is
            // clear. The S0 store is repeated on both branches so it happens before either path
            // continues.
            c.V0 = c.V0 & 1;
            if (c.V0 == 0) {
                a.WriteU32(c.SP + 16, c.S0);
            } else {
                a.WriteU32(c.SP + 16, c.S0);
                c.V0 = 0x80180000;
                c.V0 = a.ReadU16(c.V0+0x8D2);
                a.WriteU16(c.S1 + 22, (ushort)c.V0);
                goto L0;
            }
            c.V0 = 0x80180000;
            c.V0 = a.ReadU16(c.V0+0x8D2);
            c.V0 = c.V0 + 3;
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
        L0:
            c.V1 = a.ReadU16(c.S1 + 44);
            c.V0 = 1;
            // Dispatches on the step: 1 goes straight to the shared call at 0x801B7DF8, 0 runs the
            // setup first and then reaches the same call, 2 jumps to L2, 3 jumps to L3, and any
            // larger value goes directly to L4. The step is an unsigned halfword, so when it is
            // not 1 the less-than-2 test is true only for 0, and the goto below is never taken.
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L4;
                    }
                } else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        c.V0 = 3;
                        goto L2;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto L4;
                    }
                    goto L3;
                }
                // A zero halfword at +48 selects the table at 0x801808D8 and fixed values; any
                // other value selects 0x801808E4 and an angle of +48 times 128.
                c.V0 = a.ReadU16(c.S1 + 48);
                if (c.V0 == 0) {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x8D8;
                    c.RA = 0x801C362C;
                    RDAI_InitializeEntity(c, m);
                    // Bit 31 of the word at +52 is set after initialization on both setup paths.
                    c.V0 = 0x80000000;
                    c.V1 = a.ReadU32(c.S1 + 52);
                    c.A0 = a.ReadU16(c.S1 + 20);
                    c.V1 = c.V1 | c.V0;
                    // In this branch, +8 gets 0x40000 when the halfword at +20 is nonzero and
                    // 0xFFFC0000, its negative, when it is zero; +12 gets 0x40000, +16 gets 0xFFFC
                    // (-4 as a halfword) and +18 gets 5.
                    if (c.A0 == 0) {
                        a.WriteU32(c.S1 + 52, c.V1);
                    } else {
                        a.WriteU32(c.S1 + 52, c.V1);
                        c.V0 = 0x00040000;
                        goto L1;
                    }
                    c.V0 = 0xFFFC0000;
                L1:
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 0x40000;
                    a.WriteU32(c.S1 + 12, c.V0);
                    c.V0 = 0xFFFFFFFC;
                    a.WriteU16(c.S1 + 16, (ushort)c.V0);
                    c.V0 = 5;
                    a.WriteU16(c.S1 + 18, (ushort)c.V0);
                } else {
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x8E4;
                    c.RA = 0x801C3680;
                    RDAI_InitializeEntity(c, m);
                    c.V1 = 0x80000000;
                    c.V0 = a.ReadU16(c.S1 + 48);
                    c.A0 = a.ReadU16(c.S1 + 20);
                    // The angle is +48 shifted left by 7, so +48 = 3 gives 384; a nonzero +20
                    // negates it to -384 and clears +20.
                    c.A2 = c.V0 << 7;
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.A1 = c.A2;
                    c.V0 = c.V0 | c.V1;
                    if (c.A0 == 0) {
                        a.WriteU32(c.S1 + 52, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 52, c.V0);
                        a.WriteU16(c.S1 + 20, (ushort)0);
                        c.A1 = 0 - c.A2;
                    }
                    // S0 keeps the angle sign-extended from its low 16 bits, so every rsin/rcos
                    // call below gets the same argument even though A0 changes. The raw angle is
                    // also stored at +30, and the byte at +25 is set to 4.
                    c.S0 = c.A1 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = 4;
                    a.WriteU16(c.S1 + 30, (ushort)c.A1);
                    a.WriteU8(c.S1 + 25, (byte)c.V0);
                    c.RA = 0x801C36C8;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // (v << 4) >> 12 with an arithmetic shift divides the result by 256, rounding
                    // down. The sine part is added to +2 and the cosine part is subtracted from
                    // +6; with rsin returning 800 and rcos returning 4096, +2 grows by 3 and +6
                    // drops by 16.
                    c.V0 = c.V0 << 4;
                    c.V1 = a.ReadU16(c.S1 + 2);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S1 + 2, (ushort)c.V1);
                    c.RA = 0x801C36E4;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V0 = c.V0 << 4;
                    c.V1 = a.ReadU16(c.S1 + 6);
                    c.V0 = (uint)((int)c.V0 >> 12);
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.S1 + 6, (ushort)c.V1);
                    c.RA = 0x801C3700;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // (v*8 - v)*16 is the sine times 112, and +12 below gets minus the cosine
                    // times 112; for 800 and 4096 these are 89600 and -458752.
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 4;
                    a.WriteU32(c.S1 + 8, c.V1);
                    c.RA = 0x801C3718;
                    SoTN_main.rcos(c, m);
                    c.A0 = c.S0;
                    c.V1 = c.V0 << 3;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = 0 - c.V1;
                    a.WriteU32(c.S1 + 12, c.V1);
                    c.RA = 0x801C3734;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S0;
                    // +16 gets the low 16 bits of (sine*5) >> 11 using a logical shift, and +18
                    // gets -(cosine*10) >> 12 using an arithmetic shift; for 800 and 4096 these
                    // come to 1 and -10.
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 >> 11;
                    a.WriteU16(c.S1 + 16, (ushort)c.V1);
                    c.RA = 0x801C374C;
                    SoTN_main.rcos(c, m);
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 1;
                    c.V1 = 0 - c.V1;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    a.WriteU16(c.S1 + 18, (ushort)c.V1);
                }
            }
            // Steps 0 and 1 both reach this call with S1 still holding the record pointer, and
            // then test the byte at +72.
            c.RA = 0x801C376C;
            Dispatcher.Call(c, m, 0x801B7DF8);
            c.V1 = a.ReadU8(c.S1 + 72);
            c.V0 = c.V1 & 0x80;
            // With bit 7 of +72 set, the record's differences from the global halfwords at
            // 0x800733DA and 0x800733DE are saved in +148 and +150. The counter at +128 is set to
            // 32, +60 is cleared, and the step goes up by one (0 to 1, or 1 to 2).
            if (c.V0 != 0) {
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0+0x33DA);
                c.A0 = a.ReadU16(c.S1 + 44);
                c.V1 = a.ReadU16(c.S1 + 2);
                c.A1 = a.ReadU16(c.S1 + 6);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S1 + 148, (ushort)c.V0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1+0x33DE);
                c.V0 = 0x20;
                a.WriteU32(c.S1 + 128, c.V0);
                a.WriteU16(c.S1 + 60, (ushort)0);
                a.WriteU16(c.S1 + 44, (ushort)c.A0);
                c.V1 = c.V1 - c.A1;
                a.WriteU16(c.S1 + 150, (ushort)c.V1);
            } else {
                // Otherwise the step moves to 3, clearing +60 and +46, if +72 is nonzero or bit 8
                // (0x100) of the word at +52 is set. If neither holds, the step is left unchanged.
                if (c.V1 != 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.V0 = a.ReadU32(c.S1 + 52);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        c.V0 = 3;
                        goto L4;
                    }
                    c.V0 = 3;
                }
                a.WriteU16(c.S1 + 60, (ushort)0);
                a.WriteU16(c.S1 + 46, (ushort)0);
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            goto L4;
        L2:
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0+0x33DA);
            c.V1 = a.ReadU16(c.S1 + 148);
            c.A0 = a.ReadU16(c.S1 + 150);
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            // +128 counts down once per call, so 32 calls after the step is set to 2 it reaches
            // zero and the record is passed to DestroyEntity_rdai. +6 is written on both exits.
            c.V0 = a.ReadU32(c.S1 + 128);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1+0x33DE);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 - c.A0;
            a.WriteU32(c.S1 + 128, c.V0);
            if (c.V0 != 0) {
                a.WriteU16(c.S1 + 6, (ushort)c.V1);
                goto L4;
            }
            a.WriteU16(c.S1 + 6, (ushort)c.V1);
            c.A0 = c.S1;
            c.RA = 0x801C3830;
            DestroyEntity_rdai(c, m);
            goto L4;
        L3:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.A0 = a.ReadU16(c.S1 + 46);
                c.V0 = a.ReadU8(c.S1 + 25);
                c.V1 = a.ReadU32(c.S1 + 8);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 | 4;
                c.V1 = 0 - c.V1;
                a.WriteU8(c.S1 + 25, (byte)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU32(c.S1 + 12);
                c.V1 = (uint)((int)c.V1 >> 1);
                a.WriteU32(c.S1 + 8, c.V1);
                a.WriteU16(c.S1 + 46, (ushort)c.A0);
                c.V0 = 0 - c.V0;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32(c.S1 + 12, c.V0);
            }
            // Every step-3 call runs the routine at 0x801B7DF8, then adds 0x2000 to +12 and 0x40
            // to +30.
            c.RA = 0x801C3898;
            Dispatcher.Call(c, m, 0x801B7DF8);
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = 0x80040000;
            c.V1 = a.ReadU32(c.V1-0x3668);
            c.V0 = c.V0 + 0x2000;
            a.WriteU32(c.S1 + 12, c.V0);
            c.V0 = a.ReadU16(c.S1 + 30);
            c.V1 = c.V1 & 1;
            c.V0 = c.V0 + 0x40;
            // +86 is cleared when bit 0 of the global word tested at entry is set; otherwise it
            // gets 0x3A for a nonzero +48 and 0x11 for zero.
            if (c.V1 == 0) {
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
            } else {
                a.WriteU16(c.S1 + 30, (ushort)c.V0);
                a.WriteU16(c.S1 + 86, (ushort)0);
                goto L4;
            }
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 != 0) {
                c.V0 = 0x3A;
            } else {
                c.V0 = 0x3A;
                c.V0 = 0x11;
            }
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
        L4:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x20;
        }
    }
}
