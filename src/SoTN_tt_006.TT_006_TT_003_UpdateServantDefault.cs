/*
 * Runs one update step for an entity record whose address arrives in A0 and is kept in S2, on the
 * emulated CPU context and memory. It first calls a routine through a pointer read from memory,
 * then picks a target point stored in two global words at 2149056512 - 31848 (X) and 2149056512 -
 * 31844 (Y). That point is fixed by func_80178124 when bit 32 of a global halfword is set, and
 * otherwise follows a path around a centre point. The state halfword at +44 then chooses
 * initialisation, the full movement and behaviour logic, or neither. Every path ends in the same
 * three calls before the saved registers come back.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_tt_006 {
        /// <summary>
        /// S0, S1, S2 and RA are saved in a 40-byte stack frame and restored at the end, so callers
        /// keep those registers. S2 holds the entity address for the whole method, and the globals
        /// around 2149056512 serve as scratch shared with the routines it calls. RA is set before
        /// each call to the address the call returns to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_006_TT_003_UpdateServantDefault(CpuContext c, IMemory m) {
            // The memory is cast to PSMemory, so this method only works when the caller passes
            // that implementation.
            PSMemory a = (PSMemory)m;
            c.SP -= 40;
            a.WriteU32(c.SP + 32u, c.S2);
            // The entity address is copied into S2, which survives the calls below; A0 is still
            // the entity when the first call runs.
            c.S2 = c.A0;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 2147745792; // lui
            c.V0 = a.ReadU32(c.V0 - 14220);
            // A3 carries the address 2149056512 - 31640 to the indirect call. The word at that
            // address is read again later, divided by 10, to index two tables.
            c.A3 = 2149056512; // lui
            c.A3 -= 31640;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 28u, c.S1);
            a.WriteU32(c.SP + 24u, c.S0);
            // The call target is the word read from 2147745792 - 14220, with A1 = A2 = 0, so the
            // callee can change from run to run.
            c.RA = 0x80174534;
            Dispatcher.Call(c, m, c.V0);
            // When the word at 2149056512 - 31576 is non-zero, entity halfword +36 becomes the
            // global halfword +13308 minus 2, truncated to 16 bits.
            c.V0 = 2149056512; // lui
            c.V0 = a.ReadU32(c.V0 - 31576);
            if (c.V0 != 0) {
                c.V0 = 2147942400; // lui
                c.V0 = a.ReadU16(c.V0 + 13308);
                c.V0 = (uint)(c.V0 - 2);
                a.WriteU16(c.S2 + 36u, (ushort)(c.V0));
            }
            c.V0 = 2147745792; // lui
            c.V0 = a.ReadU16(c.V0 - 14584);
            c.V0 = (uint)(c.V0 & 32);
            if (c.V0 == 0) {
                // Both branches load -24 into V0. On the clear-bit path it becomes the first value
                // of the X offset written at 2149056512 - 31820.
                c.V0 = 4294967272;
            } else {
                c.V0 = 4294967272;
                c.RA = 0x8017457C;
                // The result of func_80178124 goes into V1 and picks target X. 0 gives 64 and 1
                // gives 192. 2 gives 64 when entity X (signed +2) is below 129, else 192. Any
                // other value leaves target X unchanged. Target Y is set to 160 in every case.
                func_80178124(c, m);
                c.V1 = c.V0;
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    goto L0;
                } else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = 64;
                            goto L1;
                        } else {
                            c.V0 = 64;
                            c.V0 = 160;
                            goto L2;
                        }
                    } else {
                        // V1 is 2 or greater here. Only exactly 2 goes on to compare the entity's
                        // own X, at L3.
                        c.V0 = 2;
                        if (c.V1 == c.V0) {
                            c.V0 = 160;
                            goto L3;
                        } else {
                            c.V0 = 160;
                            goto L2;
                        }
                    }
                }
                L1:;
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31848, c.V0);
                c.V0 = 160;
                goto L2;
                L0:;
                c.V0 = 192;
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31848, c.V0);
                c.V0 = 160;
                goto L2;
                L3:;
                // Example: entity X 100 is below 129, so 64 is chosen. Entity X 200 gives 192.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.V0 = (int)c.V0 < 129 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V1 = 64;
                } else {
                    c.V1 = 64;
                    c.V1 = 192;
                }
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31848, c.V1);
                c.V0 = 160;

                // All fixed-target cases store Y = 160, then skip the path computation and go
                // straight to the state dispatch at L4.
                L2:;
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31844, c.V0);
                goto L4;
            }
            // The X offset from the centre is -24 when the global halfword +13292 is zero and 24
            // otherwise. The same halfword also gives the facing value copied in state 1.
            c.V1 = 2147942400; // lui
            c.V1 = a.ReadU16(c.V1 + 13292);
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31820, (ushort)(c.V0));
            if (c.V1 == 0) {
                c.V0 = 24;
            } else {
                c.V0 = 24;
                c.At = 2149056512; // lui
                a.WriteU16(c.At - 31820, (ushort)(c.V0));
            }
            // A1 is the phase halfword at +132. A0 becomes its signed half, rounded toward zero:
            // adding the sign bit before the arithmetic shift turns -3 into (-3+1)>>1 = -1 instead
            // of -2.
            c.A1 = (ushort)a.ReadU16(c.S2 + 132);
            c.V1 = 2149056512; // lui
            c.V1 = (ushort)a.ReadU16(c.V1 - 31820);
            c.V0 = (uint)(c.A1 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(c.V0 >> 31);
            c.A0 = (uint)(c.A0 + c.V0);
            c.V0 = 2147942400; // lui
            c.V0 = a.ReadU16(c.V0 + 13274);
            c.At = 2149056512; // lui
            // The phase before advancing is kept at -31832 and later passed to rsin, while rcos
            // gets the halved phase. X therefore moves at half the rate of Y.
            a.WriteU16(c.At - 31832, (ushort)(c.A1));
            c.V0 = (uint)(c.V0 + c.V1);
            c.At = 2149056512; // lui
            // Centre X (-31840) is the global halfword +13274 plus the ±24 offset. Centre Y
            // (-31836) is the global halfword +13278 minus 32.
            a.WriteU16(c.At - 31840, (ushort)(c.V0));
            c.V0 = 2147942400; // lui
            c.V0 = a.ReadU16(c.V0 + 13278);
            c.V1 = a.ReadU16(c.S2 + 132);
            c.V0 = (uint)(c.V0 - 32);
            c.V1 = (uint)(c.V1 + 16);
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31836, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 136);
            // The phase advances by 16 per update and wraps into 0..4095. Example: 4090 + 16 =
            // 4106, and 4106 & 4095 = 10.
            c.V1 = (uint)(c.V1 & 4095);
            a.WriteU16(c.S2 + 132, (ushort)(c.V1));
            c.At = 2149056512; // lui
            // The halfword at +136 becomes the path radius at -31824.
            a.WriteU16(c.At - 31824, (ushort)(c.V0));
            c.A0 = (uint)((int)c.A0 >> 1);
            c.RA = 0x801746A0;
            SoTN_main.rcos(c, m);
            c.V1 = 2149056512; // lui
            c.V1 = (uint)(short)a.ReadU16(c.V1 - 31824);
            {
                // The product of the rcos result and the signed radius is taken as a 64-bit value,
                // and only its low word is used. The shift right by 12 scales it down by 4096
                // before it is added to centre X.
                long p = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)p;
                c.HI = (uint)(p >> 32);
            }
            c.A0 = 2149056512; // lui
            c.A0 = (uint)(short)a.ReadU16(c.A0 - 31832);
            c.V1 = 2149056512; // lui
            c.V1 = (uint)(short)a.ReadU16(c.V1 - 31840);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = (uint)(c.V1 + c.V0);
            c.At = 2149056512; // lui
            // Target X is stored as a full word, even though the centre and offset are 16-bit
            // values.
            a.WriteU32(c.At - 31848, c.V1);
            c.RA = 0x801746DC;
            SoTN_main.rsin(c, m);
            c.V1 = 2149056512; // lui
            c.V1 = a.ReadU16(c.V1 - 31824);
            c.V1 = (uint)(c.V1 << 16);
            // The radius is halved, rounding toward zero, before it is multiplied by the rsin
            // result. The Y swing is therefore half the X swing.
            c.A0 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)(c.V1 >> 31);
            c.A0 = (uint)(c.A0 + c.V1);
            c.A0 = (uint)((int)c.A0 >> 1);
            {
                long q = (long)(int)c.V0 * (long)(int)c.A0;
                c.LO = (uint)q;
                c.HI = (uint)(q >> 32);
            }
            c.V1 = 2149056512; // lui
            c.V1 = (uint)(short)a.ReadU16(c.V1 - 31836);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            // The scaled sine term is subtracted from centre Y, so a positive result moves the
            // target toward smaller Y.
            c.V1 = (uint)(c.V1 - c.V0);
            c.At = 2149056512; // lui
            a.WriteU32(c.At - 31844, c.V1);
            L4:;
            // The halfword at +44 is the state. 0 runs the initializer, 1 runs movement and
            // behaviour, and any other value goes straight to the shared tail at L6.
            c.V1 = (ushort)a.ReadU16(c.S2 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.A0 = c.S2;
                    goto L5;
                } else {
                    c.A0 = c.S2;
                    goto L6;
                }
            }
            c.A0 = c.S2;
            c.RA = 0x80174744;
            // After initialising, state 0 skips all movement this update and goes to the tail.
            TT_006_ExecuteAbilityInitialize_tt_003(c, m);
            c.A0 = c.S2;
            goto L6;
            L5:;
            // In state 1 with the fixed-target bit set, +20 becomes 1 when the global halfword
            // +13274 is below entity X, else 0.
            c.V0 = 2147745792; // lui
            c.V0 = (ushort)a.ReadU16(c.V0 - 14584);
            c.V0 = (uint)(c.V0 & 32);
            if (c.V0 != 0) {
                c.V0 = 2147942400; // lui
                c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
                c.V1 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.V0 = 1;
                    goto L7;
                } else {
                    c.V0 = 1;
                    a.WriteU16(c.S2 + 20u, (ushort)(0));
                    goto L8;
                }
            }
            c.A2 = 2147942400; // lui
            c.A2 = (uint)(c.A2 + 13292);
            c.A0 = (ushort)a.ReadU16(c.A2 + 0);
            c.A1 = (ushort)a.ReadU16(c.S2 + 20);
            // When +20 differs from the global value, it is copied over only in some cases. If
            // entity X already equals target X, it is copied. Otherwise, with +20 non-zero, it is
            // copied only when target X lies right of the entity. With +20 zero, it is copied only
            // when target X lies left.
            if (c.A0 != c.A1) {
                c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.V1 = 2149056512; // lui
                c.V1 = a.ReadU32(c.V1 - 31848);
                c.V0 = (uint)(c.V1 - c.A0);
                if ((int)c.V0 < 0) {
                    // V0 becomes the absolute distance between target X and entity X. The test
                    // below then only passes when they are equal.
                    c.V0 = (uint)(0 - c.V0);
                }
                if ((int)c.V0 <= 0) {
                    c.V0 = (ushort)a.ReadU16(c.A2 + 0);
                    a.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                    goto L8;
                }
                if (c.A1 != 0) {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0u;
                    // The first comparison is overwritten straight away; only target X < entity X
                    // decides this case.
                    c.V0 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
                    if (c.V0 == 0) {
                        goto L8;
                    }
                    c.V0 = (ushort)a.ReadU16(c.A2 + 0);
                    a.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                    goto L8;
                }
                if (c.V0 == 0) {
                    goto L8;
                }
                c.V0 = (ushort)a.ReadU16(c.A2 + 0);
                a.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                goto L8;
            } else {
                // When +20 already matches and is zero, it changes to 1 only if the entity is more
                // than 40 right of target X. Example: entity 150 and target 100 give a gap of 50,
                // so the value is set to 1.
                if (c.A0 == 0) {
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
                    c.V1 = 2149056512; // lui
                    c.V1 = a.ReadU32(c.V1 - 31848);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (int)c.V0 < 41 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 1;
                        goto L8;
                    } else {
                        c.V0 = 1;
                        a.WriteU16(c.S2 + 20u, (ushort)(c.V0));
                        goto L8;
                    }
                } else {
                    // When +20 matches and is non-zero, it becomes 0 (A0 < 1 is false) only when
                    // target X is more than 40 right of the entity.
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 2);
                    c.V0 = 2149056512; // lui
                    c.V0 = a.ReadU32(c.V0 - 31848);
                    c.V0 = (uint)(c.V0 - c.V1);
                    c.V0 = (int)c.V0 < 41 ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = c.A0 < 1 ? 1u : 0u;
                        goto L8;
                    } else {
                        c.V0 = c.A0 < 1 ? 1u : 0u;
                        goto L7;
                    }
                }
            }
            L7:;
            a.WriteU16(c.S2 + 20u, (ushort)(c.V0));
            L8:;
            // S0 and S1 hold the addresses of target X and target Y for the rest of the method.
            c.S0 = 2149056512; // lui
            c.S0 = (uint)(c.S0 - 31848);
            c.S1 = 2149056512; // lui
            c.S1 = (uint)(c.S1 - 31844);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 0);
            c.A2 = (uint)(short)a.ReadU16(c.S1 + 0);
            c.A0 = c.S2;
            c.RA = 0x80174880;
            // func_801777F0 receives the entity plus target X and Y as signed halfwords. Its
            // result is sign-extended from 16 bits and passed to func_80177834 with the entity
            // halfwords +134 and +138, and that second result replaces +134.
            func_801777F0(c, m);
            c.A0 = (uint)(c.V0 << 16);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 134);
            c.A2 = (uint)(short)a.ReadU16(c.S2 + 138);
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31832, (ushort)(c.V0));
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017489C;
            func_80177834(c, m);
            a.WriteU16(c.S2 + 134, (ushort)(c.V0));
            c.A2 = (ushort)a.ReadU16(c.S0 + 0);
            c.V1 = (ushort)a.ReadU16(c.S2 + 2);
            // dx and dy are computed in 16 bits and sign-extended before squaring, so they wrap if
            // the gap is outside the short range.
            c.A2 = (uint)(c.A2 - c.V1);
            c.V1 = (uint)(c.A2 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            {
                long r = (long)(int)c.V1 * (long)(int)c.V1;
                c.LO = (uint)r;
                c.HI = (uint)(r >> 32);
            }
            c.A1 = (ushort)a.ReadU16(c.S1 + 0);
            c.V1 = (ushort)a.ReadU16(c.S2 + 6);
            c.A1 = (uint)(c.A1 - c.V1);
            c.A0 = c.LO;
            c.V1 = (uint)(c.A1 << 16);
            c.V1 = (uint)((int)c.V1 >> 16);
            {
                long s = (long)(int)c.V1 * (long)(int)c.V1;
                c.LO = (uint)s;
                c.HI = (uint)(s >> 32);
            }
            c.At = 2149056512; // lui
            // The new +134 value is kept at -31828 as the angle for the velocity below. dx and dy
            // overwrite the centre values at -31840 and -31836.
            a.WriteU16(c.At - 31828, (ushort)(c.V0));
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31840, (ushort)(c.A2));
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31836, (ushort)(c.A1));
            c.V0 = c.LO;
            c.A0 = (uint)(c.A0 + c.V0);
            // dx² + dy² is shifted left 12 before SquareRoot12, and the result is shifted right
            // 12, giving the whole distance. Example: dx 30 and dy 40 give 2500, so the distance
            // is 50.
            c.A0 = (uint)(c.A0 << 12);
            c.RA = 0x80174904;
            SoTN_main.SquareRoot12(c, m);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.At = 2149056512; // lui
            a.WriteU16(c.At - 31824, (ushort)(c.V0));
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.V0 >> 16);
            // The distance picks a speed band. Below 40 uses shift 3 and +138 = 32. Below 60 uses
            // shift 4 and 64. Below 100 uses shift 5 and 96. Below 256 uses shift 6 and 128.
            c.V0 = (int)c.V1 < 40 ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (int)c.V1 < 60 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 60 ? 1u : 0u;
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.RA = 0x80174934;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 << 3);
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.V0 = (uint)(0 - c.V0);
                // Vertical velocity (+12) is the negated, scaled rsin of the stored angle, and
                // horizontal velocity (+8) is the scaled rcos.
                a.WriteU32(c.S2 + 12u, (c.V0));
                c.RA = 0x8017494C;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)(c.V0 << 3);
                a.WriteU32(c.S2 + 8u, (c.V0));
                c.V0 = 32;
                a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
                goto L11;
            }
            if (c.V0 == 0) {
                c.V0 = (int)c.V1 < 100 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 100 ? 1u : 0u;
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.RA = 0x80174978;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 << 4);
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.V0 = (uint)(0 - c.V0);
                a.WriteU32(c.S2 + 12u, (c.V0));
                c.RA = 0x80174990;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)(c.V0 << 4);
                a.WriteU32(c.S2 + 8u, (c.V0));
                c.V0 = 64;
                a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
                goto L11;
            }
            if (c.V0 == 0) {
                c.V0 = (int)c.V1 < 256 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 256 ? 1u : 0u;
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.RA = 0x801749BC;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 << 5);
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.V0 = (uint)(0 - c.V0);
                a.WriteU32(c.S2 + 12u, (c.V0));
                c.RA = 0x801749D4;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)(c.V0 << 5);
                a.WriteU32(c.S2 + 8u, (c.V0));
                c.V0 = 96;
                a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
                goto L11;
            }
            // At a distance of 256 or more, +138 is set to 128. The velocity becomes the raw
            // target-minus-entity gap shifted left 14 instead of the angle-based value.
            if (c.V0 == 0) {
                c.V0 = 128;
            } else {
                c.V0 = 128;
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.RA = 0x80174A00;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)(c.V0 << 6);
                c.A0 = 2149056512; // lui
                c.A0 = (uint)(short)a.ReadU16(c.A0 - 31828);
                c.V0 = (uint)(0 - c.V0);
                a.WriteU32(c.S2 + 12u, (c.V0));
                c.RA = 0x80174A18;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)(c.V0 << 6);
                a.WriteU32(c.S2 + 8u, (c.V0));
                c.V0 = 128;
                a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
                goto L11;
            }
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2);
            c.V1 = 2149056512; // lui
            c.V1 = a.ReadU32(c.V1 - 31848);
            a.WriteU16(c.S2 + 138u, (ushort)(c.V0));
            c.V0 = 2149056512; // lui
            c.V0 = a.ReadU32(c.V0 - 31844);
            // Target words are 32-bit, while entity X and Y are signed halfwords at +2 and +6.
            c.V1 = (uint)(c.V1 - c.A0);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 6);
            c.V1 = (uint)(c.V1 << 14);
            a.WriteU32(c.S2 + 8u, (c.V1));
            c.V0 = (uint)(c.V0 - c.A0);
            c.V0 = (uint)(c.V0 << 14);
            a.WriteU32(c.S2 + 12u, (c.V0));
            L11:;
            // A vertical velocity above 65536 always calls func_8017283C with 10. Otherwise the
            // distance decides: below 60 passes 0, 60 to 100 skips the call, and 101 or more
            // passes 11.
            c.V1 = a.ReadU32(c.S2 + 12);
            c.V0 = 65536;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                c.A1 = 10;
                goto L16;
            }
            c.V1 = 2149056512; // lui
            c.V1 = (uint)(short)a.ReadU16(c.V1 - 31824);
            c.V0 = (int)c.V1 < 60 ? 1u : 0u;
            if (c.V0 != 0) {
                c.A1 = 0;
            } else {
                c.A1 = 0;
                c.V0 = (int)c.V1 < 101 ? 1u : 0u;
                if (c.V0 != 0) {
                    c.A0 = c.S2;
                    goto L17;
                } else {
                    c.A0 = c.S2;
                    c.A1 = 11;
                }
            }
            L16:;
            c.RA = 0x80174AAC;
            func_8017283C(c, m);
            L17:;
            // The words at +0 and +4 are advanced by the velocity words at +8 and +12.
            c.V0 = a.ReadU32(c.S2 + 0);
            c.V1 = a.ReadU32(c.S2 + 8);
            c.V0 = (uint)(c.V0 + c.V1);
            a.WriteU32(c.S2 + 0, (c.V0));
            c.V0 = a.ReadU32(c.S2 + 4);
            c.V1 = a.ReadU32(c.S2 + 12);
            c.A0 = 2147745792; // lui
            c.A0 = a.ReadU32(c.A0 - 14588);
            c.V0 = (uint)(c.V0 + c.V1);
            // When the word at 2147745792 - 14588 is non-zero, only the position update happens.
            // The proximity, idle and request checks below all run only while it is zero.
            if (c.A0 != 0) {
                a.WriteU32(c.S2 + 4u, (c.V0));
            } else {
                a.WriteU32(c.S2 + 4u, (c.V0));
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2);
                c.V1 = 2149056512; // lui
                c.V1 = a.ReadU32(c.V1 - 31848);
                // The gaps to the target are recomputed in 32 bits, stored at -31816 and -31812,
                // and the distance at -31808. The earlier halfword distance at -31824 is left as
                // it was.
                c.V1 = (uint)(c.V1 - c.V0);
                {
                    long v = (long)(int)c.V1 * (long)(int)c.V1;
                    c.LO = (uint)v;
                    c.HI = (uint)(v >> 32);
                }
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 6);
                c.V0 = 2149056512; // lui
                c.V0 = a.ReadU32(c.V0 - 31844);
                c.A0 = c.LO;
                c.V0 = (uint)(c.V0 - c.A1);
                {
                    long w = (long)(int)c.V0 * (long)(int)c.V0;
                    c.LO = (uint)w;
                    c.HI = (uint)(w >> 32);
                }
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31816, (c.V1));
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31812, (c.V0));
                c.V0 = c.LO;
                c.A0 = (uint)(c.A0 + c.V0);
                c.A0 = (uint)(c.A0 << 12);
                c.RA = 0x80174B30;
                SoTN_main.SquareRoot12(c, m);
                c.V0 = (uint)((int)c.V0 >> 12);
                c.At = 2149056512; // lui
                a.WriteU32(c.At - 31808, (c.V0));
                // Within a distance of 32, the counter at +140 counts up once per update.
                c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                if (c.V0 == 0) {
                    c.S0 = 1717960704; // lui
                } else {
                    c.S0 = 1717960704; // lui
                    c.V1 = a.ReadU16(c.S2 + 140);
                    c.S1 = 2149056512; // lui
                    c.S1 = (uint)(c.S1 - 31640);
                    c.V1 = (uint)(c.V1 + 1);
                    a.WriteU16(c.S2 + 140u, (ushort)(c.V1));
                    c.A0 = a.ReadU32(c.S1 + 0);
                    // Multiplying by 0x66666667, taking HI shifted right 2, and subtracting the
                    // sign bit is a signed divide by 10. Example: 37 gives 3.
                    c.S0 = c.S0 | 26215;
                    {
                        long x = (long)(int)c.A0 * (long)(int)c.S0;
                        c.LO = (uint)x;
                        c.HI = (uint)(x >> 32);
                    }
                    c.V1 = (uint)(c.V1 << 16);
                    c.A0 = (uint)((int)c.A0 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = (uint)(c.V0 - c.A0);
                    // The tenth is scaled by 16 to index a word table at 2148990976 + 6160. When
                    // that limit is below the counter, the counter resets and a target search
                    // runs.
                    c.V0 = (uint)(c.V0 << 4);
                    c.At = 2148990976; // lui
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = a.ReadU32(c.At + 6160);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V0 == 0) {
                        c.A0 = c.S2;
                    } else {
                        c.A0 = c.S2;
                        a.WriteU16(c.S2 + 140u, (ushort)(0));
                        c.RA = 0x80174BA4;
                        TT_006_FindValidTarget_tt_003(c, m);
                        if (c.V0 == 0) {
                            // The FindValidTarget result is stored at +164 whether or not it is
                            // zero. Only a non-zero result goes on to choose the next action.
                            a.WriteU32(c.S2 + 164u, (c.V0));
                        } else {
                            a.WriteU32(c.S2 + 164u, (c.V0));
                            c.RA = 0x80174BB4;
                            SoTN_main.rand(c, m);
                            c.A1 = c.V0;
                            if ((int)c.A1 >= 0) {
                                c.A0 = c.A1;
                            } else {
                                c.A0 = c.A1;
                                // Adding 255 before the shifts makes A0 the value rounded toward
                                // zero to a multiple of 256. A1 - A0 is then the remainder; for a
                                // non-negative rand result it lies in 0..255.
                                c.A0 = (uint)(c.A1 + 255);
                            }
                            c.V0 = a.ReadU32(c.S1 + 0);
                            {
                                long y = (long)(int)c.V0 * (long)(int)c.S0;
                                c.LO = (uint)y;
                                c.HI = (uint)(y >> 32);
                            }
                            c.A0 = (uint)((int)c.A0 >> 8);
                            c.A0 = (uint)(c.A0 << 8);
                            c.V0 = (uint)((int)c.V0 >> 31);
                            c.V1 = c.HI;
                            c.V1 = (uint)((int)c.V1 >> 2);
                            c.V1 = (uint)(c.V1 - c.V0);
                            // The same tenth, times 12, indexes a signed halfword table at
                            // 2148990976 + 6040. A remainder above the entry gives 211, otherwise
                            // 210.
                            c.V0 = (uint)(c.V1 << 1);
                            c.V0 = (uint)(c.V0 + c.V1);
                            c.V0 = (uint)(c.V0 << 2);
                            c.At = 2148990976; // lui
                            c.At = (uint)(c.At + c.V0);
                            c.V0 = (uint)(short)a.ReadU16(c.At + 6040);
                            c.A0 = (uint)(c.A1 - c.A0);
                            c.V0 = (int)c.V0 < (int)c.A0 ? 1u : 0u;
                            if (c.V0 != 0) {
                                c.V0 = 211;
                            } else {
                                c.V0 = 211;
                                c.V0 = 210;
                            }
                            // The new value goes to +38, and the state goes back to 0, so the next
                            // update runs the initializer.
                            a.WriteU16(c.S2 + 38u, (ushort)(c.V0));
                            a.WriteU16(c.S2 + 44u, (ushort)(0));
                        }
                    }
                }
                // The idle and request checks below run only when the word at 2149056512 - 31644
                // equals 7.
                c.V1 = 2149056512; // lui
                c.V1 = a.ReadU32(c.V1 - 31644);
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.V0 = 2147745792; // lui
                    c.V0 = a.ReadU32(c.V0 - 14588);
                    if (c.V0 == 0) {
                        c.A0 = 1;
                        c.RA = 0x80174C4C;
                        func_80177F60(c, m);
                        if (c.V0 == 0) {
                            c.RA = 0x80174C5C;
                            Dispatcher.Call(c, m, 0x80178078);
                            if (c.V0 == 0) {
                                c.V0 = 2147745792; // lui
                                c.V0 = a.ReadU16(c.V0 - 14584);
                                c.V0 = (uint)(c.V0 & 32);
                                if (c.V0 == 0) {
                                    c.V0 = 2149056512; // lui
                                    c.V0 = a.ReadU32(c.V0 - 31580);
                                    if (c.V0 == 0) {
                                        c.V0 = (uint)(short)a.ReadU16(c.S2 + 160);
                                        c.V1 = c.V0;
                                        // The +160 counter grows only while every condition above
                                        // holds and it is at most 18000. Any failing condition
                                        // resets it to 0. Once it has passed 18000 (at 18001) it
                                        // stops growing until reset.
                                        c.V0 = (int)c.V0 < 18001 ? 1u : 0u;
                                        if (c.V0 == 0) {
                                            c.V0 = (uint)(c.V1 + 1);
                                            goto L24;
                                        } else {
                                            c.V0 = (uint)(c.V1 + 1);
                                            a.WriteU16(c.S2 + 160u, (ushort)(c.V0));
                                            goto L24;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    a.WriteU16(c.S2 + 160u, (ushort)(0));
                    L24:;
                    c.V1 = (uint)(short)a.ReadU16(c.S2 + 160);
                    c.V0 = 18000;
                    // The event fires only when the counter is exactly 18000, so it happens once
                    // per run of 18000 updates before the counter passes that value.
                    if (c.V1 == c.V0) {
                        c.RA = 0x80174CCC;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0) {
                            c.A0 = 0;
                        } else {
                            c.A0 = 0;
                            c.V0 = (uint)(c.V1 + 255);
                        }
                        c.A1 = (uint)((int)c.V0 >> 8);
                        c.V0 = (uint)(c.A1 << 8);
                        c.A1 = (uint)(c.V1 - c.V0);
                        c.V1 = 2148990976; // lui
                        c.V1 = (uint)(c.V1 + 7772);

                        // Entries four bytes apart from 2148990976 + 7772 are scanned. The scan
                        // stops at the first signed threshold that is not below the remainder, and
                        // has no bound other than the table's contents. Interrupts.Poll runs on
                        // every pass.
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.V0 = (uint)(short)a.ReadU16(c.V1 + 0);
                            c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.A2 = (uint)(c.A0 << 2);
                                break;
                            } else {
                                c.A2 = (uint)(c.A0 << 2);
                                c.V1 = (uint)(c.V1 + 4);
                                c.A0 = (uint)(c.A0 + 1);
                            }
                        }

                        c.A0 = c.S2;
                        c.At = 2148990976; // lui
                        c.At = (uint)(c.At + c.A2);
                        // The second halfword of the chosen entry is passed with 217 to
                        // func_80177EA4.
                        c.A2 = (uint)(short)a.ReadU16(c.At + 7774);
                        c.A1 = 217;
                        c.RA = 0x80174D28;
                        func_80177EA4(c, m);
                    }
                }
                c.V1 = 2149056512; // lui
                c.V1 = a.ReadU32(c.V1 - 31580);
                c.V0 = 2;
                // When the word at 2149056512 - 31580 equals 2, the word at -31572 is cleared.
                // func_80177EA4 is then called with 215 and 0, +38 is set to 214, and the state
                // goes back to 0.
                if (c.V1 != c.V0) {
                    c.A1 = 215;
                } else {
                    c.A1 = 215;
                    c.A0 = c.S2;
                    c.At = 2149056512; // lui
                    a.WriteU32(c.At - 31572, (0));
                    c.A2 = 0;
                    c.RA = 0x80174D50;
                    func_80177EA4(c, m);
                    c.V0 = 214;
                    a.WriteU16(c.S2 + 38u, (ushort)(c.V0));
                    a.WriteU16(c.S2 + 44u, (ushort)(0));
                }
            }
            c.A0 = c.S2;
            // Every path joins here with A0 = entity, including the early jumps for state 0 and
            // for states other than 0 and 1.
            L6:;
            c.A1 = 0;
            c.RA = 0x80174D68;
            // The routine at 0x80177AD0 is reached through Dispatcher.Call with A1 = 0, then
            // func_80172B90, and then func_80177524 with two table addresses based at 2148990976.
            Dispatcher.Call(c, m, 0x80177AD0);
            c.A0 = c.S2;
            c.RA = 0x80174D70;
            func_80172B90(c, m);
            c.A1 = 2148990976; // lui
            c.A1 = (uint)(c.A1 + 7500);
            c.A2 = 2148990976; // lui
            c.A2 = (uint)(c.A2 + 7540);
            c.A0 = c.S2;
            c.RA = 0x80174D88;
            func_80177524(c, m);
            // The saved registers come back in the opposite order to the saves, and SP is restored
            // last, balancing the 40-byte frame.
            c.RA = a.ReadU32(c.SP + 36);
            c.S2 = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = (uint)(c.SP + 40);
        }
    }
}
