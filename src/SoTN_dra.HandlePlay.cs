#pragma warning disable CS0109
using static Recompiled.SoTN_main;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static unsafe partial class SoTN_dra {
#if false // Left out of the build (see README): needs RunMainEngine, itself left out
        /// <summary>
        /// One call advances the play state machine by at most one step. The step number is the
        /// word at 0x80073060. Most cases end by incrementing it. Cases that must wait or keep
        /// running leave it unchanged, so the same case runs again on the next call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandlePlay(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 + 12384);
            // Reserves a 0x38-byte frame and saves RA, FP and S0–S7. Every case path ends at
            // L_800E5324, which restores them, so a new exit must jump there rather than return.
            c.SP = c.SP - 0x38;
            ps.WriteU32(c.SP + 0x34, c.RA);
            ps.WriteU32(c.SP + 0x30, c.FP);
            ps.WriteU32(c.SP + 0x2C, c.S7);
            ps.WriteU32(c.SP + 0x28, c.S6);
            ps.WriteU32(c.SP + 0x24, c.S5);
            ps.WriteU32(c.SP + 0x20, c.S4);
            ps.WriteU32(c.SP + 0x1C, c.S3);
            ps.WriteU32(c.SP + 0x18, c.S2);
            ps.WriteU32(c.SP + 0x14, c.S1);
            // The comparison is unsigned, so steps 0–10 select a case. Any other value, including
            // one that is negative as a signed word, only restores registers and returns.
            c.V0 = (uint)(c.V1 < 0xB ? 1 : 0);
            if (c.V0 == 0) {
                ps.WriteU32(c.SP + 0x10, c.S0);
            } else {
                ps.WriteU32(c.SP + 0x10, c.S0);
                // Each table entry is 4 bytes, starting at 0x800DB530; step 3, for example, is
                // read from 0x800DB53C.
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 0x4AD0);
                switch (c.V0) {
                    case 0x800E4A6C:
                        goto L_800E4A6C;
                    case 0x800E4BF0:
                        goto L_800E4BF0;
                    case 0x800E4C10:
                        goto L_800E4C10;
                    case 0x800E4C60:
                        goto L_800E4C60;
                    case 0x800E4C78:
                        goto L_800E4C78;
                    case 0x800E4D74:
                        goto L_800E4D74;
                    case 0x800E510C:
                        goto L_800E510C;
                    case 0x800E511C:
                        goto L_800E511C;
                    case 0x800E51A0:
                        goto L_800E51A0;
                    case 0x800E51D8:
                        goto L_800E51D8;
                    case 0x800E5228:
                        goto L_800E5228;
                }
                // A table entry matching none of the labels is handed to the dispatcher as a code
                // address.
                Dispatcher.Call(c, m, c.V0);
                return;
                // Step 0 resets play state. The two words cleared here are cleared again when step
                // 10 finishes.
                L_800E4A6C:
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x38D0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x365C, 0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x38C8, 0);
                // When the word at 0x8003C730 is nonzero, all the clearing below is skipped and
                // only the calls after it run.
                if (c.V0 != 0) {
                    c.S4 = 0x2FF;
                } else {
                    c.S4 = 0x2FF;
                    c.V0 = 0x80040000;
                    c.V0 = c.V0 - 0x3F15;
                    // S4 counts 0x2FF down to -1, so 0x300 bytes are zeroed, descending from
                    // 0x8003C0EB to 0x8003BDEC.
                    do {
                        Interrupts.Poll(c, m);
                        ps.WriteU8(c.V0, (byte)(0));
                        c.S4 = c.S4 - 1;
                        if ((int)(c.S4) < 0) {
                            break;
                        }
                        c.V0 = c.V0 - 1;
                    } while(true);
                    c.V0 = c.V0 - 1;
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3660);
                    c.V1 = 1;
                    c.At = 0x80040000;
                    ps.WriteU8(c.At - 0x415B, (byte)(c.V1));
                    c.At = 0x80040000;
                    ps.WriteU8(c.At - 0x4179, (byte)(c.V1));
                    // The six extra bytes are set to 1 only when the word at 0x8003C9A0 is
                    // nonzero.
                    if (c.V0 == 0) {
                        c.S4 = 0x0;
                    } else {
                        c.S4 = 0x0;
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x41DF, (byte)(c.V1));
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x41B2, (byte)(c.V1));
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x41B1, (byte)(c.V1));
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x418F, (byte)(c.V1));
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x417F, (byte)(c.V1));
                        c.At = 0x80040000;
                        ps.WriteU8(c.At - 0x417E, (byte)(c.V1));
                    }
                    c.V1 = 0x80040000;
                    c.V1 = c.V1 - 0x3658;
                    // S4 runs from 0 to 0x4B, zeroing 0x4C bytes from 0x8003C9A8 upward.
                    do {
                        Interrupts.Poll(c, m);
                        ps.WriteU8(c.V1, (byte)(0));
                        c.S4 = c.S4 + 1;
                        c.V0 = (uint)((c.S4 < 0x4C) ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.V1 = c.V1 + 1;
                    } while(true);
                    c.V1 = c.V1 + 1;
                    c.S4 = 0;
                    c.V0 = 0x80040000;
                    c.V0 = c.V0 - 0x3608;
                    c.A1 = c.V0 + 0x20;
                    c.A0 = 0x800A0000;
                    c.A0 = c.A0 + 0x160;
                    c.V1 = c.V0;
                    // Eight passes: word i at 0x8003C9F8 gets i, and halfword i at 0x8003CA18 is
                    // copied from 0x800A0160.
                    do {
                        Interrupts.Poll(c, m);
                        ps.WriteU32(c.V1, c.S4);
                        c.V0 = ps.ReadU16(c.A0);
                        c.A0 = c.A0 + 2;
                        c.V1 = c.V1 + 4;
                        c.S4 = c.S4 + 1;
                        ps.WriteU16(c.A1, (ushort)(c.V0));
                        c.V0 = (uint)(((int)(c.S4) < 8) ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A1 = c.A1 + 2;
                    } while(true);
                    c.A1 = c.A1 + 2;
                    c.S4 = 5;
                    c.V0 = 0x80040000;
                    c.V0 = c.V0 - 0x3544;
                    // S4 runs from 5 down to -1, so six words from 0x8003CABC down to 0x8003CAA8
                    // are zeroed.
                    do {
                        Interrupts.Poll(c, m);
                        ps.WriteU32(c.V0, (uint)(0));
                        c.S4 = c.S4 - 1;
                        if ((int)(c.S4) < 0) {
                            break;
                        }
                        c.V0 = c.V0 - 4;
                    } while(true);
                    c.V0 = c.V0 - 4;
                    c.S0 = 0x80040000;
                    c.S0 = c.S0 - 0x3540;
                    c.V0 = 8;
                    ps.WriteU32(c.S0, (uint)(0));
                    c.At = 0x80040000;
                    ps.WriteU32(c.At - 0x3538, c.V0);
                    c.V0 = 1;
                    c.At = 0x80040000;
                    ps.WriteU32(c.At - 0x353C, 0);
                    c.At = 0x80040000;
                    ps.WriteU32(c.At - 0x3508, 0);
                    c.At = 0x80040000;
                    ps.WriteU32(c.At - 0x3504, c.V0);
                    // S4 and S0 are callee-saved registers, so their values survive func_800E493C
                    // and feed the loop below.
                    c.S4 = 0xA;
                    c.RA = 0x800E4BAC;
                    func_800E493C(c, m);
                    c.S0 = c.S0 + 0x34;
                    // Writes 10 down to 0 into the 11 words from 0x8003CAF4 down to 0x8003CACC.
                    do {
                        Interrupts.Poll(c, m);
                        ps.WriteU32(c.S0, c.S4);
                        c.S4 = c.S4 - 1;
                        if ((int)(c.S4) < 0) {
                            break;
                        }
                        c.S0 = c.S0 - 4;
                    } while(true);
                    c.S0 = c.S0 - 4;
                }
                c.RA = 0x800E4BC8;
                func_800F2120(c, m);
                c.RA = 0x800E4BD0;
                func_800FDE00(c, m);
                c.RA = 0x800E4BD8;
                ClearStatBuffs(c, m);
                c.RA = 0x800E4BE0;
                ApplyJosephsCloakPalette(c, m);
                c.RA = 0x800E4BE8;
                func_800EAD0C(c, m);
                goto L_800E520C;
                // Step 1 starts graphics loads and always advances.
                L_800E4BF0:
                c.A0 = 1;
                c.RA = 0x800E4BF8;
                LoadGfxAsync(c, m);
                c.A0 = 0x8000;
                c.RA = 0x800E4C00;
                LoadGfxAsync(c, m);
                c.A0 = 0x8000;
                c.RA = 0x800E4C08;
                func_800EA5E4(c, m);
                goto L_800E520C;
                L_800E4C10:
                c.RA = 0x800E4C18;
                func_800EB720(c, m);
                if (c.V0 != 0) {
                    goto L_800E5324;
                }
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x7914);
                if (c.V0 == 0) {
                    goto L_800E520C;
                }
                // Seeding with a fixed value makes later rand results repeat the same sequence
                // each time this path runs.
                c.A0 = 1;
                c.RA = 0x800E4C3C;
                SoTN_main.srand(c, m);
                c.V0 = 0x4D2;
                c.At = 0x80090000;
                ps.WriteU32(c.At + 0x78B8, c.V0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x3668, 0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x373C, 0);
                goto L_800E520C;
                L_800E4C60:
                c.RA = 0x800E4C68;
                DemoUpdate(c, m);
                c.RA = 0x800E4C70;
                RunMainEngine(c, m);
                goto L_800E5324;
                L_800E4C78:
                c.A0 = 0x12;
                c.RA = 0x800E4C80;
                PlaySfx(c, m);
                c.A0 = 0xB;
                c.RA = 0x800E4C88;
                PlaySfx(c, m);
                c.RA = 0x800E4C90;
                MuteSound(c, m);
                c.V1 = 0x80090000;
                c.V1 = ps.ReadU32(c.V1 + 0x7C98);
                // A negative word (bit 31 set) restarts demo setup. Bit 27 alone only calls
                // func_800E4970. In both cases the step is not advanced.
                if ((int)(c.V1) >= 0) {
                    c.V0 = 1 << 27;
                } else {
                    c.V0 = 1 << 27;
                    c.RA = 0x800E4CAC;
                    func_800E4970(c, m);
                    c.A0 = 0x2;
                    c.RA = 0x800E4CB4;
                    DemoInit(c, m);
                    goto L_800E5324;
                }
                c.V0 = c.V1 & c.V0;
                if (c.V0 != 0) {
                    c.RA = 0x800E4CD0;
                    func_800E4970(c, m);
                    goto L_800E5324;
                }
                // The result of func_800F16D0 is kept at 0x800974A0, which later steps compare
                // against and use as a table index.
                c.RA = 0x800E4CE0;
                func_800F16D0(c, m);
                c.At = 0x80090000;
                ps.WriteU32(c.At + 0x74A0, c.V0);
                c.At = 0x80050000;
                ps.WriteU8(c.At + 0x4318, (byte)(0));
                c.At = 0x80040000;
                ps.WriteU8(c.At - 0x34DC, (byte)(0));
                c.RA = 0x800E4D00;
                HideAllBackgroundLayers(c, m);
                c.A0 = 1;
                c.RA = 0x800E4D08;
                func_800EA538(c, m);
                c.RA = 0x800E4D10;
                ResetPendingGfxLoad(c, m);
                c.A0 = 0;
                c.RA = 0x800E4D18;
                DestroyEntitiesFromIndex_dra(c, m);
                c.RA = 0x800E4D20;
                DestroyAllPrimitives(c, m);
                c.RA = 0x800E4D28;
                func_800EDAE4(c, m);
                c.RA = 0x800E4D30;
                InitFade(c, m);
                // Only a byte with bit 7 set is rewritten. rand & 0xF picks one of 16 bytes at
                // 0x800A01B0, 0x80 is added to it, and the sum is kept to 8 bits.
                c.S0 = 0x80040000;
                c.S0 = c.S0 - 0x4201;
                c.V0 = ps.ReadU8(c.S0);
                c.V0 = c.V0 & 0x80;
                if (c.V0 == 0) {
                    goto L_800E520C;
                }
                c.RA = 0x800E4D54;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 0xF;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8(c.At + 0x1B0);
                c.V0 = c.V0 + 0x80;
                ps.WriteU8(c.S0, (byte)(c.V0));
                goto L_800E520C;
                L_800E4D74:
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x78AC);
                if (c.V0 == 0) {
                    c.V0 = 0x12;
                } else {
                    c.V0 = 0x12;
                    c.V1 = 0x80090000;
                    c.V1 = ps.ReadU32(c.V1 + 0x74A0);
                    if (c.V1 == c.V0) {
                        c.V0 = 0x8;
                    } else {
                        c.V0 = 0x8;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x28;
                        } else {
                            c.V0 = 0x28;
                            if (c.V1 != c.V0) {
                                goto L_800E4DE4;
                            }
                        }
                    }
                    // Reached when 0x800974A0 holds 0x12, 8 or 0x28. If the word at 0x8006C3B0 is
                    // nonzero the function leaves without advancing and the step repeats.
                    // Otherwise it stores 1, 3 and the 0x800974A0 value.
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L_800E5324;
                    }
                    c.V0 = 1;
                    c.V1 = 0x80090000;
                    c.V1 = ps.ReadU32(c.V1 + 0x74A0);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x3C68, c.V0);
                    c.V0 = 3;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x4504, c.V0);
                    c.At = 0x80090000;
                    ps.WriteU32(c.At + 0x7918, c.V1);
                    // The word at 0x8006C374 is tested in turn against 7, 0x3C, 0x25, 0x26 and
                    // 0x27, each with the same wait-or-store pattern. For 0x25, 0x26 and 0x27 the
                    // value stored at 0x80097918 is fixed (9, 0x2B and 0xB) instead of the
                    // 0x800974A0 value.
                    L_800E4DE4:
                    c.A0 = 0x80070000;
                    c.A0 = ps.ReadU32(c.A0 - 0x3C8C);
                    c.V0 = 0x7;
                    if (c.A0 != c.V0) {
                        c.V0 = 0x3C;
                    } else {
                        c.V0 = 0x3C;
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_800E5324;
                        }
                        c.V0 = 1;
                        c.V1 = 0x80090000;
                        c.V1 = ps.ReadU32(c.V1 + 0x74A0);
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x3C68, c.V0);
                        c.V0 = 3;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x4504, c.V0);
                        c.At = 0x80090000;
                        ps.WriteU32(c.At + 0x7918, c.V1);
                        // V0 is set back to the constant because the next comparison reads it.
                        c.V0 = 0x3C;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = 0x25;
                    } else {
                        c.V0 = 0x25;
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_800E5324;
                        }
                        c.V0 = 1;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x3C68, c.V0);
                        c.V0 = 3;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x4504, c.V0);
                        c.V0 = 0x9;
                        c.At = 0x80090000;
                        ps.WriteU32(c.At + 0x7918, c.V0);
                        c.V0 = 0x25;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = 0x26;
                    } else {
                        c.V0 = 0x26;
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_800E5324;
                        }
                        c.V0 = 1;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x3C68, c.V0);
                        c.V0 = 3;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x4504, c.V0);
                        c.V0 = 0x2B;
                        c.At = 0x80090000;
                        ps.WriteU32(c.At + 0x7918, c.V0);
                        c.V0 = 0x26;
                    }
                    if (c.A0 != c.V0) {
                        c.V0 = 0x27;
                    } else {
                        c.V0 = 0x27;
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_800E5324;
                        }
                        c.V0 = 1;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x3C68, c.V0);
                        c.V0 = 3;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x4504, c.V0);
                        c.V0 = 0xB;
                        c.At = 0x80090000;
                        ps.WriteU32(c.At + 0x7918, c.V0);
                        c.V0 = 0x27;
                    }
                    if (c.A0 == c.V0) {
                        c.V0 = 0x80070000;
                        c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                            goto L_800E5324;
                        }
                        c.V0 = 1;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x3C68, c.V0);
                        c.V0 = 3;
                        c.At = 0x80070000;
                        ps.WriteU32(c.At - 0x4504, c.V0);
                        c.V0 = 0x2;
                        c.At = 0x80090000;
                        ps.WriteU32(c.At + 0x7918, c.V0);
                    }
                }
                // Called with the rectangle at 0x800ACD80 and destination (0, 0x100).
                c.A0 = 0x800B0000;
                c.A0 = c.A0 - 0x3280;
                c.A1 = 0;
                c.A2 = 0x100;
                c.RA = 0x800E4F44;
                SoTN_main.MoveImage(c, m);
                c.A0 = 4;
                c.V0 = 1;
                // These two bytes are set to 1 here and to 0 in step 4.
                c.At = 0x80050000;
                ps.WriteU8(c.At + 0x4318, (byte)(c.V0));
                c.At = 0x80040000;
                ps.WriteU8(c.At - 0x34DC, (byte)(c.V0));
                c.A1 = 0x10;
                c.RA = 0x800E4F64;
                AllocPrimitives(c, m);
                // Scales the returned index by 0x34, since ((3n)·4 + n)·4 = 52n, to address its
                // node from 0x80086FEC; index 3 gives 0x80087088. The index is stored so that step
                // 10 can free it.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 0x6FEC;
                c.S6 = c.V1 + c.A0;
                c.At = 0x80130000;
                ps.WriteU32(c.At + 0x640C, c.V0);
                // The word at 0x80136410 scales every vertex offset and is reread for each
                // product. It is zeroed here, so on this pass every vertex lands at (0x80, 0x80).
                c.At = 0x80130000;
                ps.WriteU32(c.At + 0x6410, 0);
                if (c.S6 == 0) {
                    c.S4 = 0;
                } else {
                    c.S4 = 0;
                    c.FP = 0x800A0000;
                    c.FP = c.FP + 0x1C0;
                    c.S7 = 0x80;
                    c.S1 = c.S4 << 3;
                    // Walks the node list through the next-node word at offset 0 until it is zero.
                    // Node i uses the angles 0x400 − 0x100·i and 0x400 − 0x100·(i+1), so
                    // neighbouring nodes share an edge angle. Each node also copies its 8-byte
                    // entry from 0x800A01C0.
                    do {
                        Interrupts.Poll(c, m);
                        c.S5 = c.S1 + c.FP;
                        c.S3 = c.FP + 2;
                        c.S3 = c.S1 + c.S3;
                        c.S2 = c.FP + 4;
                        c.S2 = c.S1 + c.S2;
                        c.T0 = 0x800A0000;
                        c.T0 = c.T0 + 0x1C6;
                        c.S1 = c.S1 + c.T0;
                        c.V0 = ps.ReadU16(c.S5);
                        c.S0 = c.S4 << 8;
                        ps.WriteU16(c.S6 + 8, (ushort)(c.V0));
                        c.V0 = ps.ReadU16(c.S3);
                        c.T0 = 0x400;
                        ps.WriteU16(c.S6 + 10, (ushort)(c.V0));
                        c.V0 = ps.ReadU16(c.S2);
                        c.S0 = c.T0 - c.S0;
                        ps.WriteU16(c.S6 + 20, (ushort)(c.V0));
                        c.V0 = ps.ReadU16(c.S1);
                        c.A0 = c.S0;
                        ps.WriteU16(c.S6 + 22, (ushort)(c.V0));
                        c.RA = 0x800E5000;
                        SoTN_main.rcos(c, m);
                        c.V1 = 0x80130000;
                        c.V1 = ps.ReadU32(c.V1 + 0x6410);
                        c.V0 = (uint)((int)(c.V0) >> 4);
                        // Takes the full 64-bit product and keeps only the low word. With rcos
                        // giving 4096 (1.0) and a scale of 0x400, (4096 >> 4)·0x400 >> 10 = 256,
                        // so x = 0x80 + 256.
                        long r0 = (long)((int)(c.V0)) * (long)((int)(c.V1));
                        c.LO = (uint)r0;
                        c.HI = (uint)(r0 >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)(c.V0) >> 10);
                        c.V0 = c.V0 + 0x80;
                        ps.WriteU16(c.S6 + 32, (ushort)(c.V0));
                        c.RA = 0x800E5028;
                        SoTN_main.rsin(c, m);
                        c.V1 = 0x80130000;
                        c.V1 = ps.ReadU32(c.V1 + 0x6410);
                        c.V0 = (uint)((int)(c.V0) >> 4);
                        long r1 = (long)((int)(c.V0)) * (long)((int)(c.V1));
                        c.LO = (uint)r1;
                        c.HI = (uint)(r1 >> 32);
                        c.S4 = c.S4 + 1;
                        c.S0 = c.S4 << 8;
                        c.T0 = 0x400;
                        c.S0 = c.T0 - c.S0;
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)(c.V0) >> 10);
                        // The sine term is subtracted from 0x80, while the cosine term is added.
                        c.V0 = c.S7 - c.V0;
                        ps.WriteU16(c.S6 + 34, (ushort)(c.V0));
                        c.RA = 0x800E5060;
                        SoTN_main.rcos(c, m);
                        c.V1 = 0x80130000;
                        c.V1 = ps.ReadU32(c.V1 + 0x6410);
                        c.V0 = (uint)((int)(c.V0) >> 4);
                        long r2 = (long)((int)(c.V0)) * (long)((int)(c.V1));
                        c.LO = (uint)r2;
                        c.HI = (uint)(r2 >> 32);
                        c.A0 = c.S0;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)(c.V0) >> 10);
                        c.V0 = c.V0 + 0x80;
                        ps.WriteU16(c.S6 + 44, (ushort)(c.V0));
                        c.RA = 0x800E5088;
                        SoTN_main.rsin(c, m);
                        c.V1 = 0x80130000;
                        c.V1 = ps.ReadU32(c.V1 + 0x6410);
                        c.V0 = (uint)((int)(c.V0) >> 4);
                        long r3 = (long)((int)(c.V0)) * (long)((int)(c.V1));
                        c.LO = (uint)r3;
                        c.HI = (uint)(r3 >> 32);
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)(c.V0) >> 10);
                        c.V0 = c.S7 - c.V0;
                        ps.WriteU16(c.S6 + 46, (ushort)(c.V0));
                        c.V0 = ps.ReadU8(c.S5);
                        ps.WriteU8(c.S6 + 12, (byte)(c.V0));
                        c.V0 = ps.ReadU8(c.S3);
                        ps.WriteU8(c.S6 + 13, (byte)(c.V0));
                        c.V0 = ps.ReadU8(c.S2);
                        ps.WriteU8(c.S6 + 24, (byte)(c.V0));
                        c.V1 = ps.ReadU8(c.S1);
                        c.V0 = 0x110;
                        ps.WriteU8(c.S6 + 36, (byte)(c.S7));
                        ps.WriteU8(c.S6 + 37, (byte)(c.S7));
                        ps.WriteU8(c.S6 + 48, (byte)(c.S7));
                        ps.WriteU8(c.S6 + 49, (byte)(c.S7));
                        ps.WriteU16(c.S6 + 26, (ushort)(c.V0));
                        ps.WriteU8(c.S6 + 25, (byte)(c.V1));
                        c.S6 = ps.ReadU32(c.S6);
                        if (c.S6 == 0) {
                            break;
                        }
                        c.S1 = c.S4 << 3;
                    } while(true);
                    c.S1 = c.S4 << 3;
                }
                c.RA = 0x800E5104;
                SetGPUBuffRGBZero(c, m);
                goto L_800E520C;
                // Step 6 calls func_800E4A04, then waits while the word at 0x8006C3B0 is nonzero.
                L_800E510C:
                c.RA = 0x800E5114;
                func_800E4A04(c, m);
                goto L_800E51C0;
                L_800E511C:
                c.RA = 0x800E5124;
                func_800E4A04(c, m);
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x78AC);
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.V1 = 0x80090000;
                    c.V1 = ps.ReadU32(c.V1 + 0x74A0);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x3C68, c.V0);
                    c.V0 = 0xD;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x4504, c.V0);
                    c.At = 0x80090000;
                    ps.WriteU32(c.At + 0x7918, c.V1);
                    goto L_800E520C;
                }
                c.A0 = 0;
                c.A1 = 0x5;
                c.RA = 0x800E5170;
                LoadFileSim(c, m);
                // A negative result from any of the three loads leaves the step unchanged, so the
                // next call starts again from file 5.
                if ((int)(c.V0) < 0) {
                    c.A0 = 0;
                    goto L_800E5324;
                }
                c.A0 = 0;
                c.A1 = 0x2;
                c.RA = 0x800E5180;
                LoadFileSim(c, m);
                if ((int)(c.V0) < 0) {
                    c.A0 = 0;
                    goto L_800E5324;
                }
                c.A0 = 0;
                c.A1 = 0x3;
                c.RA = 0x800E5190;
                LoadFileSim(c, m);
                if ((int)(c.V0) >= 0) {
                    goto L_800E520C;
                }
                goto L_800E5324;
                L_800E51A0:
                c.RA = 0x800E51A8;
                func_800E4A04(c, m);
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x78AC);
                if (c.V0 == 0) {
                    goto L_800E520C;
                }
                L_800E51C0:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                if (c.V0 != 0) {
                    goto L_800E5324;
                }
                goto L_800E520C;
                L_800E51D8:
                c.RA = 0x800E51E0;
                func_800E4A04(c, m);
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x78AC);
                if (c.V0 == 0) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x3C68, c.V0);
                    c.V0 = 0x100;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At - 0x4504, c.V0);
                }
                L_800E520C:
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 12384);
                c.V0 = c.V0 + 1;
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12384, c.V0);
                goto L_800E5324;
                L_800E5228:
                c.RA = 0x800E5230;
                func_800E4A04(c, m);
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU32(c.V0 + 0x78AC);
                if (c.V0 == 0) {
                    c.A0 = 0;
                } else {
                    c.A0 = 0;
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3C50);
                    if (c.V0 != 0) {
                        goto L_800E5324;
                    }
                    goto L_800E52B8;
                }
                c.A1 = 0x1;
                c.RA = 0x800E5268;
                LoadFileSim(c, m);
                if ((int)(c.V0) < 0) {
                    goto L_800E5324;
                }
                c.V1 = 0x80090000;
                c.V1 = ps.ReadU32(c.V1 + 0x74A0);
                // Multiplies the index by 0x2C, since ((3n)·4 − n)·4 = 44n; for n = 2 the signed
                // byte is read from 0x800A3CC1. A negative byte skips the second load.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.At = 0x800A0000;
                c.At = c.At + c.V0;
                c.A0 = (uint)(sbyte)ps.ReadU8(c.At + 0x3C69);
                if ((int)(c.A0) >= 0) {
                    c.A1 = 0x4;
                    c.RA = 0x800E52B0;
                    LoadFileSim(c, m);
                    if ((int)(c.V0) < 0) {
                        goto L_800E5324;
                    }
                }
                L_800E52B8:
                c.A0 = 0x80130000;
                c.A0 = ps.ReadU32(c.A0 + 0x640C);
                c.RA = 0x800E52C8;
                FreePrimitives(c, m);
                c.V1 = 0x80090000;
                c.V1 = ps.ReadU32(c.V1 + 0x7C98);
                // The unsigned test value − 4 < 2 holds only for 4 and 5, because smaller values
                // wrap to large numbers. Those two values and 6 call func_800EA5AC; any other
                // value skips it.
                c.V0 = c.V1 - 0x4;
                c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A0 = 0xFFFF;
                } else {
                    c.A0 = 0xFFFF;
                    c.V0 = 0x6;
                    if (c.V1 != c.V0) {
                        c.V0 = 1;
                        goto L_800E5304;
                    }
                    c.V0 = 1;
                }
                c.A1 = 0xFF;
                c.A2 = 0xFF;
                c.A3 = 0xFF;
                c.RA = 0x800E5300;
                func_800EA5AC(c, m);
                c.V0 = 1;
                L_800E5304:
                c.At = 0x80070000;
                ps.WriteU32(c.At + 12384, c.V0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x365C, 0);
                c.At = 0x80040000;
                ps.WriteU32(c.At - 0x38C8, 0);
                c.RA = 0x800E5324;
                DRA_InitClutIndices(c, m);
            }
            L_800E5324:
            c.RA = ps.ReadU32(c.SP + 0x34);
            c.FP = ps.ReadU32(c.SP + 0x30);
            c.S7 = ps.ReadU32(c.SP + 0x2C);
            c.S6 = ps.ReadU32(c.SP + 0x28);
            c.S5 = ps.ReadU32(c.SP + 0x24);
            c.S4 = ps.ReadU32(c.SP + 0x20);
            c.S3 = ps.ReadU32(c.SP + 0x1C);
            c.S2 = ps.ReadU32(c.SP + 0x18);
            c.S1 = ps.ReadU32(c.SP + 0x14);
            c.S0 = ps.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x38;
        }
#endif
    }
}
