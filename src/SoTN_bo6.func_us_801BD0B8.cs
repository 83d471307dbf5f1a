/*
 * Three routines run on an emulated CPU context against guest memory, and each takes a record
 * address in A0. The first two are two-step updaters keyed by the 16-bit counter at +44. Step 0
 * sets up fields and increments the counter. Step 1 adds the velocity word at +12 to +4 (the first
 * updater also adds +8 to +0), may call a dispatched routine, and destroys the record once the
 * signed halfword at +82 is negative. Any other step returns at once. The third routine checks
 * whether another record shares the halfwords at +38 and +48, reporting 1 or 0 in V0.
 */
using System;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using static ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled {
public static partial class SoTN_bo6 {
    /// <summary>
    /// The parameter halfword at +48 drives setup here: its high byte picks the variant and its low
    /// bits refine it. That high byte is kept in S1 so it survives the rand calls, which is why S0
    /// and S1 are saved in the 32-byte frame and restored at L_return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BD0B8(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        c.V0 = a.ReadU16(c.S0 + 48);
        c.A2 = a.ReadU16(c.S0 + 44);
        c.A3 = a.ReadU16(c.S0 + 48);
        c.V0 = c.V0 >> 8;
        // A2 holds the step from +44. Step 0 runs setup, step 1 jumps to the per-call update, and
        // any other value returns with nothing changed.
        if (c.A2 == 0) {
            c.S1 = c.V0;
        } else {
            c.S1 = c.V0;
            c.V0 = 1;
            if (c.A2 != c.V0) {
                goto L_return;
            }
            goto L_4e41ab8;
        }
        c.V1 = c.V0;
        c.V0 = 1;
        // Variant 1 sets +26 and +28 to 192, +25 to 3, +84 to 2 and a constant word at +76.
        // Because 1 is neither 0 nor 2, it then skips straight to the +52 write.
        if (c.V1 != c.V0) {
            c.V0 = 192;
        } else {
            c.V0 = 192;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 3;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 = c.V0 + 6668;
            a.WriteU32(c.S0 + 76, c.V0);
        }
        if (c.V1 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            if (c.V1 != c.V0) {
                c.V0 = 671088640;
                goto L_4e41adc;
            }
            c.V0 = 671088640;
        }
        // Variants 0 and 2 branch on the parameter's low two bits. Nonzero bits give 288 in +26
        // and +28 and a second +76 constant. Zero sets +84 to 5, +22 to 33136 and a third +76
        // constant, which step 1 later compares against.
        c.V0 = c.A3 & 3;
        if (c.V0 == 0) {
            c.V0 = 5;
        } else {
            c.V0 = 5;
            c.V0 = 2149056512;
            c.V0 = c.V0 + 6608;
            a.WriteU32(c.S0 + 76, c.V0);
            c.V0 = 288;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 3;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            goto L_4e41ba8;
        }
        a.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = 2149056512;
        c.V0 = c.V0 + 6312;
        a.WriteU32(c.S0 + 76, c.V0);
        c.V0 = 33136;
        a.WriteU16(c.S0 + 22, (ushort)c.V0);
       L_4e41ba8:
        c.V0 = 671088640;
       L_4e41adc:
        a.WriteU32(c.S0 + 52, c.V0);
        c.RA = 2149306776;
        SoTN_main.rand(c, m);
        // Three rand results in four put +36 two above the global halfword; the rest put it two
        // below.
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 25340);
            c.V0 = c.V0 + 2;
        } else {
            c.V0 = 2147942400;
            c.V0 = a.ReadU16(c.V0 + 25340);
            c.V0 = c.V0 - 2;
        }
        a.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V1 = c.S1;
        c.V0 = 2;
        // For variant 2, +2 gets the global halfword plus the remainder of rand divided by 44,
        // minus 22.
        if (c.V1 == c.V0) {
            c.RA = 2149306848;
            SoTN_main.rand(c, m);
            c.V1 = 780861440;
            c.V1 = c.V1 | 41705;
            // Multiplying by the constant built from 780861440 | 41705 and shifting HI right 3
            // divides by 44. Subtracting the sign word adds one for negative input, and the shifts
            // build 44*q. For example, rand 100 gives q 2, remainder 12 and an offset of -10.
            var b = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)b; c.HI = (uint)(b >> 32);
            c.V1 = (uint)((int)c.V0 >> 31);
            c.A0 = c.HI;
            c.A0 = (uint)((int)c.A0 >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.A0;
            c.V1 = c.V1 << 2;
            c.A0 = 2147942400;
            c.A0 = a.ReadU16(c.A0 + 25306);
            c.V0 = c.V0 - c.V1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 - 22;
            a.WriteU16(c.S0 + 2, (ushort)c.A0);
        } else {
            c.RA = 2149306932;
            SoTN_main.rand(c, m);
            c.V1 = 2147942400;
            c.V1 = a.ReadU16(c.V1 + 25306);
            // Other variants use rand & 15, so +2 lands between 8 below and 7 above the global
            // halfword.
            c.V0 = c.V0 & 15;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 - 8;
            a.WriteU16(c.S0 + 2, (ushort)c.V1);
        }
        c.RA = 2149306964;
        SoTN_main.rand(c, m);
        // 4294934528 is -32768 as a signed word. It is stored at +12 as the velocity that step 1
        // adds to +4.
        c.A0 = 4294934528;
        c.V1 = 2147942400;
        c.V1 = a.ReadU16(c.V1 + 25310);
        c.A1 = 2147942400;
        c.A1 = a.ReadU16(c.A1 + 25322);
        c.V0 = c.V0 & 31;
        a.WriteU32(c.S0 + 12, c.A0);
        c.V1 = c.V1 + c.A1;
        // +6 becomes the sum of two global halfwords plus rand & 31 minus 16, an offset from -16
        // to 15.
        c.V1 = c.V1 + c.V0;
        c.V0 = a.ReadU16(c.S0 + 44);
        c.V1 = c.V1 - 16;
        a.WriteU16(c.S0 + 6, (ushort)c.V1);
        c.V1 = 2147942400;
        c.V1 = a.ReadU32(c.V1 + 25312);
        c.V0 = c.V0 + 1;
        // +8 gets a global word divided by four with an arithmetic shift, so a negative value
        // stays negative. Step 1 adds it to +0 on each call.
        c.V1 = (uint)((int)c.V1 >> 2);
        // Incrementing the counter makes the next call run step 1.
        a.WriteU16(c.S0 + 44, (ushort)c.V0);
        a.WriteU32(c.S0 + 8, c.V1);
        goto L_return;
       L_4e41ab8:
        c.V0 = a.ReadU16(c.S0 + 26);
        c.V1 = a.ReadU16(c.S0 + 28);
        c.A0 = a.ReadU32(c.S0 + 12);
        c.A1 = a.ReadU32(c.S0 + 8);
        // +26 and +28 each shrink by 4 per call. They are 16-bit, so they wrap past zero instead
        // of stopping.
        c.V1 = c.V1 - 4;
        a.WriteU16(c.S0 + 28, (ushort)c.V1);
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V0 - 4;
        a.WriteU16(c.S0 + 26, (ushort)c.V0);
        c.V0 = a.ReadU32(c.S0 + 4);
        // The position update is +0 += +8 and +4 += +12, both as 32-bit wrapping adds.
        c.V1 = c.V1 + c.A1;
        a.WriteU32(c.S0, c.V1);
        c.V1 = a.ReadU16(c.S0 + 80);
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.S0 + 4, c.V0);
        c.V0 = 8;
        // When +80 is 8 and +76 is not the third constant, +24 is set to 16. If in addition the
        // parameter's low bit is clear and signed +82 equals A2 (still the step, 1), the
        // dispatched routine gets the record, 262148 and 0.
        if (c.V1 == c.V0) {
            c.V1 = a.ReadU32(c.S0 + 76);
            c.V0 = 2149056512;
            c.V0 = c.V0 + 6312;
            if (c.V1 == c.V0) {
                c.V0 = 16;
            } else {
                c.V0 = 16;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = c.A3 & 1;
                if (c.V0 == 0) {
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
                    if (c.V0 != c.A2) {
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.A1 = 262144;
                        c.A1 = c.A1 | 4;
                        c.A2 = 0;
                        c.RA = 2149307180;
                        Dispatcher.Call(c, m, 2149301696);
                    }
                }
            }
        }
        c.V1 = a.ReadU16(c.S0 + 80);
        c.V0 = 16;
        // The variant holding the third constant sets +24 to 16 only when +80 is 16.
        if (c.V1 == c.V0) {
            c.V1 = a.ReadU32(c.S0 + 76);
            c.V0 = 2149056512;
            c.V0 = c.V0 + 6312;
            if (c.V1 != c.V0) {
                c.V0 = 16;
            } else {
                c.V0 = 16;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
            }
        }
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
        // A negative +82 ends the record, which DestroyEntity_bo6 receives in A0.
        if ((int)c.V0 < 0) {
            c.A0 = c.S0;
            c.RA = 2149307244;
            DestroyEntity_bo6(c, m);
        }
       L_return:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Step 0 sets +84, +76 and +52, puts +36 four above the global halfword, and gives +12 (rand
    /// &amp; 16383) - 65536, a value from -65536 to -49153. Step 1 adds +12 to +4 on each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BD384(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.A0 = a.ReadU16(c.S0 + 44);
        if (c.A0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.A0 == c.V0) {
                c.V0 = 6;
                goto L_4e41deb;
            }
            c.V0 = 6;
            goto L_4e41f28;
        }
        c.V0 = 2;
        a.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = 2149056512;
        c.V0 = c.V0 + 6720;
        a.WriteU32(c.S0 + 76, c.V0);
        c.V0 = 671088640;
        a.WriteU32(c.S0 + 52, c.V0);
        c.V0 = 2147942400;
        c.V0 = a.ReadU16(c.V0 + 25340);
        c.V0 = c.V0 + 4;
        a.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.RA = 2149307368;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 16383;
        c.A0 = 4294901760;
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.S0 + 12, c.V0);
        c.V1 = c.V1 + 1;
        a.WriteU16(c.S0 + 44, (ushort)c.V1);
        goto L_4e41f28;
       L_4e41deb:
        c.V1 = a.ReadU16(c.S0 + 80);
        // When +80 is 6 and signed +82 equals A0 (still the step, 1), an odd rand result calls the
        // dispatched routine with the record, 4 and 0.
        if (c.V1 == c.V0) {
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
            if (c.V0 == c.A0) {
                c.RA = 2149307440;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.A1 = 4;
                    c.A2 = 0;
                    c.RA = 2149307464;
                    Dispatcher.Call(c, m, 2149301696);
                }
            }
        }
        c.V0 = a.ReadU32(c.S0 + 4);
        c.V1 = a.ReadU32(c.S0 + 12);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 82);
        c.V0 = c.V0 + c.V1;
        // The position is written on both branches before the destroy, so the record still moves
        // on its final call.
        if ((int)c.A0 >= 0) {
            a.WriteU32(c.S0 + 4, c.V0);
        } else {
            a.WriteU32(c.S0 + 4, c.V0);
            c.A0 = c.S0;
            c.RA = 2149307496;
            DestroyEntity_bo6(c, m);
        }
       L_4e41f28:
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// V0 is set to 1 when some other record among 64 spaced 188 bytes apart has the same halfwords
    /// at +38 and +48 as the record in A0, and to 0 otherwise. A3 holds the caller's own +48
    /// address, so the record cannot match itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BD47C(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.A1 = 80;
        c.V1 = 2147942400;
        c.V1 = c.V1 + 28360;
        c.A3 = c.A0 + 48;
        c.A2 = (uint)(short)a.ReadU16(c.A0 + 38);
        c.A0 = (uint)(short)a.ReadU16(c.A0 + 48);
       L_4e41f90:
        Interrupts.Poll(c, m);
        // V1 points at a record's +48 field, so V1 - 10 is that record's +38 field.
        c.V0 = a.ReadU16(c.V1 - 10);
        if (c.A2 == c.V0) {
            c.V0 = a.ReadU16(c.V1);
            if (c.A0 == c.V0) {
                if (c.V1 != c.A3) {
                    c.V0 = 1;
                    return;
                }
                c.V0 = 1;
            }
        }
        c.A1 = c.A1 + 1;
        // A1 starts at 80 and the loop stops when it reaches 144, which gives 64 comparisons.
        c.V0 = (uint)((int)c.A1 < 144 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_4e41fd8;
        }
        c.V1 = c.V1 + 188;
        goto L_4e41f90;
       L_4e41fd8:
        c.V1 = c.V1 + 188;
        // V0 = 0 reports that no other record matched.
        c.V0 = 0;
    }

}
}
