/*
 * Helpers for 188-byte slots kept in a table at 0x800733D8 and for 48-byte spawn records starting
 * past 0x80172D38. func_801788B4 searches slots by the halfword at offset 38. func_80178934,
 * func_80178978 and func_801789EC compute and turn angles on a 4096-unit circle and measure
 * distances from the halfwords at offsets 2 and 6. func_80178A3C steps a script held in offset 44
 * and publishes the step, or 99 after destroying the slot, to the word at 0x80173668;
 * func_80178B74, func_80178BD8 and func_80178BF4 are exits that only work inside its 24-byte stack
 * frame. func_80178C14 links matching spawn records through offset 0 and counts each one down
 * before func_80178FE8 fills a free slot from it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_tt_005
{
    /// <summary>
    /// Returns in V0 the address of the first 188-byte slot whose halfword at offset 38 equals A1,
    /// taken from an inclusive index range read as a pair of signed halfwords at 0x8017366C + 4·A0;
    /// returns 0 when none matches or the range is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801788B4(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.A2 = c.A1;
        // A0 becomes a byte offset into a table of 4-byte entries, each a signed start index
        // followed by a signed end index.
        c.A0 <<= 2;
        c.V1 = 0x80070000u;
        c.V1 += 13272u;
        c.At = 0x80170000u;
        c.At += c.A0;
        c.A1 = (uint)(short)r.ReadU16(c.At + 13932u);
        c.At = 0x80170000u;
        c.At += c.A0;
        c.A0 = (uint)(short)r.ReadU16(c.At + 13934u);
        // These shifts and adds compute (3·n·16 − n)·4 = 188·n, so a start index of 2 puts V1 at
        // 0x800733D8 + 376.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 4;
        c.V0 -= c.A1;
        c.V0 <<= 2;
        c.V1 += c.V0;
        // When the end index is below the start index, the loop is skipped and the result is 0.
        c.V0 = ((int)c.A0 < (int)c.A1 ? 1u : 0u);
        c.SP -= 8;
        if (c.V0 != 0u) goto L_801789E0;
        do
        {
            Interrupts.Poll(c, m);
            // The compare is against the caller's full A1 word, so a target above 0xFFFF can never
            // equal a halfword.
            c.V0 = r.ReadU16(c.V1 + 38u);
            if (c.V0 != c.A2)
            {
                c.A1 += 1;
            }
            else
            {
                c.A1 += 1;
                c.V0 = c.V1;
                goto L_801789E8;
            }
            // The index is checked before the pointer advances, so with start 3 and end 4 exactly
            // slots 3 and 4 are tested.
            c.V0 = ((int)c.A0 < (int)c.A1 ? 1u : 0u);
            if (c.V0 != 0u) break;
            c.V1 += 188u;
        } while (true);
        // This leaves V1 one slot past the last one tested; only V0 = 0 is returned.
        c.V1 += 188u;
L_801789E0:
        c.V0 = 0u;
L_801789E8:
        c.SP += 8;
        return;
    }

    /// <summary>
    /// Returns the angle from the point at halfwords 2 (x) and 6 (y) of the record in A0 toward
    /// (A1, A2). y is negated before ratan2, so a smaller A2 gives a positive vertical component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178934(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 24;
        r.WriteU32(c.SP + 16u, c.RA);
        c.V0 = r.ReadU16(c.A0 + 2u);
        c.V1 = r.ReadU16(c.A0 + 6u);
        c.A1 -= c.V0;
        c.A0 = c.A2 - c.V1;
        // Both differences are truncated to 16 bits and sign-extended, so they wrap when the
        // points are more than 32767 apart.
        c.A0 = (uint)(int)(short)c.A0;
        c.A1 = (uint)(int)(short)c.A1;
        c.A0 = 0u - c.A0;
        c.RA = 0x80178964u;
        ratan2(c, m);
        // Masking folds the signed angle into 0..4095; −1024 becomes 3072.
        c.V0 = c.V0 & 0xFFFu;
        c.RA = r.ReadU32(c.SP + 16u);
        c.SP += 24;
    }

    /// <summary>
    /// Turns the angle in A1 toward the angle in A0 by at most A2, taking the shorter way round a
    /// 4096-unit circle. Example: with A0 = 100, A1 = 4000 and A2 = 64 the difference is 3900,
    /// which is at least 2048, so the angle grows to 4064 and heads through 4095 toward 100. With
    /// A0 = 4000 and A1 = 100 the result is 36.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178978(CpuContext c, IMemory m)
    {
        // A3 holds the caller's full step. It is replaced by the difference only when the
        // difference is smaller, so a difference of 20 with a step of 64 lands exactly on the
        // target.
        c.A3 = c.A2;
        c.V0 = c.A1 << 16; /* sll $v0,$a1,0x10 */
        c.T1 = (uint)((int)c.V0 >> 16); /* sra $t1,$v0,0x10 */
        c.A0 = c.A0 << 16; /* sll $a0,$a0,0x10 */
        c.A0 = (uint)((int)c.A0 >> 16); /* sra $a0,$a0,0x10 */
        c.V0 = c.T1 - c.A0; /* subu $v0,$t1,$a0 */
        if ((int)c.V0 < 0) {
            c.V0 = 0u - c.V0; /* subu $v0,$zero,$v0 */
        }
        c.T0 = c.V0; /* ori $t0,$v0,0x0 */
        c.A2 = c.A2 << 16; /* sll $a2,$a2,0x10 */
        c.A2 = (uint)((int)c.A2 >> 16); /* sra $a2,$a2,0x10 */
        c.V0 = c.V0 << 16; /* sll $v0,$v0,0x10 */
        c.V1 = (uint)((int)c.V0 >> 16); /* sra $v1,$v0,0x10 */
        c.A2 = (int)c.V1 < (int)c.A2 ? 1u : 0u; /* slt $a2,$v1,$a2 */
        if (c.A2 == 0u) goto L_80178A10;
        // V0 is 1 when the current angle is below the target. Both branches compute it; only the
        // first one also clamps the step.
        c.V0 = (int)c.T1 < (int)c.A0 ? 1u : 0u; /* slt $v0,$t1,$a0 */
        c.A3 = c.T0; /* ori $a3,$t0,0x0 */
        goto L_80178A14;
L_80178A10: ;
        c.V0 = (int)c.T1 < (int)c.A0 ? 1u : 0u; /* slt $v0,$t1,$a0 */
L_80178A14: ;
        // Current angle below the target: a difference under 2048 is closed by adding the step,
        // and a larger one by subtracting it and wrapping through 0.
        if (c.V0 == 0u) goto L_80178A40;
        c.V0 = (int)c.V1 < 2048 ? 1u : 0u;
        if (c.V0 == 0u) goto L_80178A30;
        c.V0 = c.A3 + c.A1; /* addu $v0,$a3,$a1 */
        goto function_end;
L_80178A30: ;
        c.V0 = c.A3 + c.A1; /* addu $v0,$a3,$a1 */
        c.V0 = c.A1 - c.A3; /* subu $v0,$a1,$a3 */
        goto function_end;
// Current angle at or above the target: the same choice reversed. Equal angles with a positive A2
// give a step of 0 and leave A1 unchanged.
L_80178A40: ;
        c.V0 = (int)c.V1 < 2048 ? 1u : 0u;
        if (c.V0 == 0u) goto L_80178A50;
        c.V0 = c.A3 + c.A1; /* addu $v0,$a3,$a1 */
        c.V0 = c.A1 - c.A3; /* subu $v0,$a1,$a3 */
        goto function_end;
L_80178A50: ;
        c.V0 = c.A3 + c.A1; /* addu $v0,$a3,$a1 */
function_end: ;
        // Results below 0 wrap back into the circle; −28 becomes 4068.
        c.V0 = c.V0 & 0xFFFu;
    }

    /// <summary>
    /// Returns in V0 the whole-unit distance from the point at signed halfwords 2 and 6 of the
    /// record in A0 to (A1, A2).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801789EC(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 24;
        r.WriteU32(c.SP + 16u, c.RA);
        c.V0 = (uint)(short)r.ReadU16(c.A0 + 2u);
        c.A1 -= c.V0;
        {
            // The 64-bit product fills HI and LO as a multiply would; only the low word is used.
            var result = (long)(int)c.A1 * (int)c.A1;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V0 = (uint)(short)r.ReadU16(c.A0 + 6u);
        c.A0 = c.LO;
        c.A2 -= c.V0;
        {
            var result = (long)(int)c.A2 * (int)c.A2;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        c.V0 = c.LO;
        c.A0 += c.V0;
        // SquareRoot12 works in 12-bit fixed point, so the sum of squares is shifted up 12 bits
        // and the root shifted back down. For dx = 3 and dy = 4 the input is 25 << 12 and the
        // result is 5. Sums of 2^20 or more lose their top bits in this shift.
        c.A0 <<= 12;
        c.RA = 0x80178A28u;
        SquareRoot12(c, m);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.RA = r.ReadU32(c.SP + 16u);
        c.SP += 24;
    }

    /// <summary>
    /// Runs one step of a script for the record in A0, using its halfword at offset 44 as the step
    /// index. Most steps call a routine through a pointer stored just below 0x80040000; depending
    /// on the result the step either stays, advances, jumps to 4, or ends by storing 99 and
    /// destroying the record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178A3C(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 24;
        // S0 and RA sit at +16 and +20 of this 24-byte frame; the three exit functions restore
        // them from these same offsets.
        r.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 20u, c.RA);
        c.V1 = r.ReadU16(c.S0 + 44u);
        // Steps 9 and above skip the jump table and only republish the step.
        c.V0 = c.V1 < 9u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L_80178BF4;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x80170000u;
        c.At += c.V0;
        // The jump table at 0x8017397C holds one code address per step, and the switch maps each
        // address to its label.
        c.V0 = r.ReadU32(c.At + 14716u);
        switch (c.V0)
        {
            case 0x80178A78u: goto L_80178A78;
            case 0x80178AB8u: goto L_80178AB8;
            case 0x80178ADCu: goto L_80178ADC;
            case 0x80178AF0u: goto L_80178AF0;
            case 0x80178B14u: goto L_80178B14;
            case 0x80178B38u: goto L_80178B38;
            case 0x80178B94u: goto L_80178B94;
            case 0x80178BB8u: goto L_80178BB8;
            case 0x80178BD8u: goto L_80178BD8;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
L_80178A78:
        c.V1 = 0x80040000u;
        // A nonzero word at 0x8003C704 ends the script at once. Either way, offset 52 is set to
        // 0x04020000 first.
        c.V1 = r.ReadU32(c.V1 - 14588u);
        c.V0 = 0x04020000u;
        if (c.V1 != 0u)
        {
            r.WriteU32(c.S0 + 52u, c.V0);
            goto L_80178BD8;
        }
        r.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14208u);
        c.RA = 0x80178AA0u;
        // If the routine at 0x8003C880 returns zero, the step is kept and the same check repeats
        // on the next call. If it returns nonzero, the routine at 0x8003C7DC is called with 16 and
        // the step advances.
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0u)
        {
            c.A0 = 16u;
            goto L_80178BF4;
        }
        c.A0 = 16u;
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14372u);
        goto L_80178B74;
L_80178AB8:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14204u);
        c.RA = 0x80178ACCu;
        Dispatcher.Call(c, m, c.V0);
        // The step advances only when the routine at 0x8003C884 returns nonzero.
        if (c.V0 != 0u) goto L_80178B80;
        goto L_80178BF4;
L_80178ADC:
        c.A0 = r.ReadU16(c.S0 + 48u);
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14372u);
        goto L_80178B74;
L_80178AF0:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14344u);
        c.RA = 0x80178B04u;
        Dispatcher.Call(c, m, c.V0);
        // Advances on a nonzero result from 0x8003C7F8; the next kind of step calls the same
        // routine but advances on zero.
        if (c.V0 != 0u) goto L_80178B80;
        goto L_80178BF4;
L_80178B14:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14344u);
        c.RA = 0x80178B28u;
        Dispatcher.Call(c, m, c.V0);
        // Inverted test: a nonzero result keeps this step.
        if (c.V0 != 0u) goto L_80178BF4;
        goto L_80178B80;
L_80178B38:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14584u);
        // Bits 0x20 or 0x40 at 0x8003C708 end the script. Otherwise this mirrors the first kind of
        // step, using 17 instead of 16.
        c.V0 = c.V0 & 0x60u;
        if (c.V0 != 0u)
        {
            c.V0 = 99u;
            goto L_80178BDC;
        }
        c.V0 = 99u;
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14208u);
        c.RA = 0x80178B64u;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0u)
        {
            c.A0 = 17u;
            goto L_80178BF4;
        }
        c.A0 = 17u;
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14372u);
L_80178B74:
        c.RA = 0x80178B80u;
        // Shared tail: after the call, the step is incremented and then republished.
        Dispatcher.Call(c, m, c.V0);
L_80178B80:
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.V0 += 1;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_80178BF4;
L_80178B94:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14204u);
        c.RA = 0x80178BA8u;
        Dispatcher.Call(c, m, c.V0);
        // A zero result keeps this step; a nonzero result ends the script.
        if (c.V0 == 0u)
        {
            c.V0 = 99u;
            goto L_80178BF4;
        }
        c.V0 = 99u;
        goto L_80178BDC;
L_80178BB8:
        c.V0 = 0x80040000u;
        c.V0 = r.ReadU32(c.V0 - 14372u);
        c.A0 = 10u;
        c.RA = 0x80178BCCu;
        Dispatcher.Call(c, m, c.V0);
        // After calling 0x8003C7DC with 10, the step is set straight to 4 rather than incremented.
        c.V0 = 4u;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_80178BF4;
L_80178BD8:
        c.V0 = 99u;
L_80178BDC:
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13928u, c.V0);
        c.A0 = c.S0;
        c.RA = 0x80178BECu;
        DestroyEntity_tt_005(c, m);
        goto L_80178C00;
L_80178BF4:
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13928u, c.V0);
L_80178C00:
        c.RA = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Exit entered with a routine address in V0. It calls the routine, increments and republishes
    /// the step at offset 44 of S0, then unwinds a 24-byte frame. The caller must already have set
    /// up that frame and S0, as func_80178A3C does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178B74(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.RA = 0x80178B80u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.V0 += 1;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13928u, c.V0);
        c.RA = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Exit that stores 99 to 0x80173668, destroys the record in S0 and unwinds func_80178A3C's
    /// 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178BD8(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.V0 = 99u;
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13928u, c.V0);
        c.A0 = c.S0;
        c.RA = 0x80178BECu;
        DestroyEntity_tt_005(c, m);
        c.RA = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Exit that copies the step at offset 44 of S0 to 0x80173668 and unwinds func_80178A3C's
    /// 24-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178BF4(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.V0 = r.ReadU16(c.S0 + 44u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13928u, c.V0);
        c.RA = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// With A1 nonzero, clears the cached words at 0x80173678, 0x8017367C and 0x80173680, forcing
    /// the next call to rebuild. Otherwise it compares them with 0x8006CBC4, 0x800730B0 and
    /// 0x800730B4. On any difference it refreshes the caches and rebuilds the list of 48-byte
    /// records; if all match it walks the existing list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178C14(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 48;
        r.WriteU32(c.SP + 40u, c.S6);
        c.S6 = c.A0;
        r.WriteU32(c.SP + 44u, c.RA);
        r.WriteU32(c.SP + 36u, c.S5);
        r.WriteU32(c.SP + 32u, c.S4);
        r.WriteU32(c.SP + 28u, c.S3);
        r.WriteU32(c.SP + 24u, c.S2);
        r.WriteU32(c.SP + 20u, c.S1);
        if (c.A1 != 0u) goto L_80178D18;
        r.WriteU32(c.SP + 16u, c.S0);
        c.S5 = 0x80070000u;
        // Each record's offsets 20 and 24 must equal these two signed halfwords before
        // func_80178FE8 is called for it.
        c.S5 = (uint)(short)r.ReadU16(c.S5 + 12430u);
        c.V1 = 0x80170000u;
        c.V1 = r.ReadU32(c.V1 + 13944u);
        c.V0 = 0x80070000u;
        c.V0 = r.ReadU32(c.V0 - 13372u);
        c.S4 = 0x80070000u;
        c.S4 = (uint)(short)r.ReadU16(c.S4 + 12434u);
        if (c.V1 != c.V0) goto L_80178CF0;
        c.V1 = 0x80170000u;
        c.V1 = r.ReadU32(c.V1 + 13948u);
        c.V0 = 0x80070000u;
        c.V0 = r.ReadU32(c.V0 + 12464u);
        if (c.V1 != c.V0) goto L_80178CF0;
        c.V1 = 0x80170000u;
        c.V1 = r.ReadU32(c.V1 + 13952u);
        c.V0 = 0x80070000u;
        c.V0 = r.ReadU32(c.V0 + 12468u);
        // All three caches match, so the list built earlier is reused and only walked.
        if (c.V1 == c.V0) goto L_80178C9C;
L_80178CF0:
        c.V1 = 0x80070000u;
        c.V1 = r.ReadU32(c.V1 + 12464u);
        c.S1 = 0x80170000u;
        // S1 is the address of the slot that receives the first record. Each kept record is stored
        // into the previous slot and becomes the next slot, linking the list through offset 0.
        c.S1 = r.ReadU32(c.S1 + 13940u);
        c.V0 = 0x80070000u;
        c.V0 = r.ReadU32(c.V0 - 13372u);
        c.A0 = 0x80070000u;
        c.A0 = r.ReadU32(c.A0 + 12468u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13948u, c.V1);
        c.V1 = 0x80170000u;
        c.V1 = r.ReadU32(c.V1 + 11636u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13944u, c.V0);
        c.V0 = 4294967295u;
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13952u, c.A0);
        // A first record whose offset 12 is −1 means the table is empty, so the list is terminated
        // at once.
        if (c.V1 != c.V0) goto L_80178D40;
        c.S3 = 4294967295u;
        goto L_80178E40;
L_80178D18:
        r.WriteU32(c.SP + 16u, c.S0);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13952u, 0u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13948u, 0u);
        c.At = 0x80170000u;
        r.WriteU32(c.At + 13944u, 0u);
        goto L_80178EA4;
L_80178D40:
        c.S3 = 4294967295u;
        // S2 steps by 48 from 48, and the scan stops at the first record whose offset 12 is −1.
        c.S2 = 48u;
        do
        {
            Interrupts.Poll(c, m);
            c.V0 = 0x80170000u;
            c.V0 += 11576u;
            c.S0 = c.S2 + c.V0;
            c.V1 = r.ReadU32(c.S0 + 8u);
            // Offset 8 must be −1, which matches anything, or equal the cache at 0x80173678.
            if (c.V1 != c.S3)
            {
                c.V0 = 0x80170000u;
                c.V0 = r.ReadU32(c.V0 + 13944u);
                if (c.V1 != c.V0) goto L_80178EA8;
            }
            c.V0 = r.ReadU32(c.S0 + 12u);
            // The sign of offset 12 selects the required state of bit 0x20 at 0x800974A0: negative
            // needs it set, non-negative needs it clear. Its absolute value must then equal
            // 0x8017367C, so −5 matches 5 only while the bit is set.
            if ((int)c.V0 >= 0) goto L_80178DE4;
            c.V0 = 0x80090000u;
            c.V0 = r.ReadU32(c.V0 + 29856u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u) goto L_80178DF8;
            goto L_80178EA8;
L_80178DE4:
            c.V0 = 0x80090000u;
            c.V0 = r.ReadU32(c.V0 + 29856u);
            c.V0 = c.V0 & 0x20u;
            if (c.V0 != 0u) goto L_80178EA8;
L_80178DF8:
            c.V0 = r.ReadU32(c.S0 + 12u);
            c.V1 = 0x80170000u;
            c.V1 = r.ReadU32(c.V1 + 13948u);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0u - c.V0;
            }
            if (c.V0 != c.V1) goto L_80178EA8;
            c.V1 = r.ReadU32(c.S0 + 16u);
            c.V0 = 0x80170000u;
            c.V0 = r.ReadU32(c.V0 + 13952u);
            // Offset 16 must equal 0x80173680. Records failing any of these tests are left out of
            // the list.
            if (c.V1 != c.V0) goto L_80178EA8;
            c.V0 = r.ReadU32(c.S0 + 20u);
            // Records failing the S5/S4 or offset-28 tests are still linked, with their countdown
            // set, but no call happens now.
            if (c.V0 != c.S5) goto L_80178E20;
            c.V0 = r.ReadU32(c.S0 + 24u);
            if (c.V0 != c.S4) goto L_80178E20;
            c.V1 = r.ReadU32(c.S0 + 28u);
            // Offset 28 of −1 skips its tests. If bit 31 is set, a nonzero byte at 0x8003BDEC plus
            // the low 16 bits blocks the call. If bit 30 is set, bit 0 of the byte at 0x80097964
            // plus the low 16 bits blocks it.
            if (c.V1 == c.S3) goto L_80178E30;
            if ((int)c.V1 >= 0)
            {
                c.V0 = 0x40000000u;
            }
            else
            {
                c.V0 = 0x40000000u;
                c.V0 = c.V1 & 0xFFFFu;
                c.At = 0x80040000u;
                c.At += c.V0;
                c.V0 = r.ReadU8(c.At - 16916u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x40000000u;
                    goto L_80178E20;
                }
                c.V0 = 0x40000000u;
            }
            c.V0 = c.V1 & c.V0;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 & 0xFFFFu;
            }
            else
            {
                c.V0 = c.V1 & 0xFFFFu;
                c.At = 0x80090000u;
                c.At += c.V0;
                c.V0 = r.ReadU8(c.At + 31076u);
                c.V0 = c.V0 & 0x1u;
                if (c.V0 != 0u) goto L_80178E20;
            }
L_80178E30:
            c.V0 = r.ReadU32(c.S0 + 32u);
            // Offset 4 is the countdown. A nonzero reload at offset 32 links the record with
            // reload − 1 instead of calling now, so a reload of 3 starts at 2.
            if (c.V0 != 0u)
            {
                r.WriteU32(c.S0 + 4u, 0u);
                goto L_80178E8C;
            }
            r.WriteU32(c.S0 + 4u, 0u);
            c.A1 = r.ReadU32(c.S0 + 36u);
            c.A2 = r.ReadU32(c.S0 + 40u);
            c.A0 = c.S6;
            c.RA = 0x80178E5Cu;
            // Passes the record given to this function in A0, then this record's offsets 36 and
            // 40.
            func_80178FE8(c, m);
            c.V0 = r.ReadU32(c.S0 + 44u);
            // A nonzero offset 44 makes the record one-shot: after its call it is not linked.
            if (c.V0 != 0u) goto L_80178EA8;
L_80178E20:
            c.V0 = r.ReadU32(c.S0 + 32u);
            if (c.V0 == 0u) goto L_80178E98;
L_80178E8C:
            c.V0 = r.ReadU32(c.S0 + 32u);
            c.V0 -= 1;
            r.WriteU32(c.S0 + 4u, c.V0);
L_80178E98:
            r.WriteU32(c.S1 + 0u, c.S0);
            c.S1 = c.S0;
L_80178EA8:
            c.S2 = c.S2 + 48u;
            c.At = 0x80170000u;
            c.At += c.S2;
            c.V0 = r.ReadU32(c.At + 11588u);
        } while (c.V0 != c.S3);
L_80178E40:
        r.WriteU32(c.S1 + 0u, 0u);
L_80178EA4:
        c.RA = r.ReadU32(c.SP + 44u);
        c.S6 = r.ReadU32(c.SP + 40u);
        c.S5 = r.ReadU32(c.SP + 36u);
        c.S4 = r.ReadU32(c.SP + 32u);
        c.S3 = r.ReadU32(c.SP + 28u);
        c.S2 = r.ReadU32(c.SP + 24u);
        c.S1 = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 48;
        return;
L_80178C9C:
        c.S1 = 0x80170000u;
        c.S1 = r.ReadU32(c.S1 + 13940u);
L_80178CA4:
        Interrupts.Poll(c, m);
        c.V0 = r.ReadU32(c.S1 + 0u);
        if (c.V0 == 0u) goto L_80178EA4;
        c.V1 = r.ReadU32(c.S1 + 0u);
        c.V0 = r.ReadU32(c.V1 + 20u);
        // Same S5/S4 and offset-28 tests as the rebuild; a record that fails them keeps its
        // countdown unchanged.
        if (c.V0 != c.S5) goto L_80178EA0;
        c.V0 = r.ReadU32(c.V1 + 24u);
        if (c.V0 != c.S4)
        {
            c.V0 = 4294967295u;
            goto L_80178EA0;
        }
        c.V0 = 4294967295u;
        c.V1 = r.ReadU32(c.V1 + 28u);
        if (c.V1 == c.V0) goto L_80178DB4;
        if ((int)c.V1 >= 0)
        {
            c.V0 = 0x40000000u;
        }
        else
        {
            c.V0 = 0x40000000u;
            c.V0 = c.V1 & 0xFFFFu;
            c.At = 0x80040000u;
            c.At += c.V0;
            c.V0 = r.ReadU8(c.At - 16916u);
            if (c.V0 != 0u)
            {
                c.V0 = 0x40000000u;
                goto L_80178EA0;
            }
            c.V0 = 0x40000000u;
        }
        c.V0 = c.V1 & c.V0;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 & 0xFFFFu;
        }
        else
        {
            c.V0 = c.V1 & 0xFFFFu;
            c.At = 0x80090000u;
            c.At += c.V0;
            c.V0 = r.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u) goto L_80178EA0;
        }
L_80178DB4:
        c.V1 = r.ReadU32(c.S1);
        c.V0 = r.ReadU32(c.V1 + 4u);
        // A nonzero countdown is decremented and the walk moves on. With a reload of 3, the
        // rebuild leaves 2, so the first call comes on the third walk and then on every fourth.
        if (c.V0 != 0u)
        {
            c.V0 -= 1;
            goto L_80178E94;
        }
        c.V0 -= 1;
        c.A1 = r.ReadU32(c.V1 + 36u);
        c.A2 = r.ReadU32(c.V1 + 40u);
        c.A0 = c.S6;
        c.RA = 0x80178F80u;
        func_80178FE8(c, m);
        c.V1 = r.ReadU32(c.S1);
        c.V0 = r.ReadU32(c.V1 + 44u);
        // One-shot record: its slot is overwritten with its successor, and the same slot is read
        // again without advancing.
        if (c.V0 != 0u)
        {
            c.V0 = r.ReadU32(c.V1 + 0u);
            r.WriteU32(c.S1 + 0u, c.V0);
            goto L_80178CA4;
        }
        // After the call, the countdown is reloaded from offset 32.
        c.V0 = r.ReadU32(c.V1 + 32u);
L_80178E94: ;
        r.WriteU32(c.V1 + 4u, c.V0);
L_80178EA0: ;
        c.S1 = r.ReadU32(c.S1 + 0u);
        goto L_80178CA4;
    }

    /// <summary>
    /// Claims the first of three consecutive 188-byte slots from 0x80073784 whose halfword at
    /// offset 38 is zero; this is five slots into func_801788B4's table, since 940 = 5·188. If no
    /// slot is free it returns without writing. A claimed slot gets A1 at offset 38, A2 at offset
    /// 48, 0x04000000 at offset 52, copies of offsets 0, 4, 20 and 36 from the record in A0, and
    /// that record's address at offset 140.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80178FE8(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;
        c.SP -= 40;
        r.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A1;
        r.WriteU32(c.SP + 28u, c.S3);
        c.S3 = c.A2;
        c.A0 = 0u;
        r.WriteU32(c.SP + 16u, c.S0);
        c.S0 = 0x80070000u;
        c.S0 += 14212u;
        r.WriteU32(c.SP + 32u, c.RA);
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = c.S0;
            c.V0 = r.ReadU16(c.V1 + 38u);
            if (c.V0 == 0u)
            {
                c.A0 += 1;
                goto L_80179040;
            }
            c.A0 = c.A0 + 1u;
            // A0 counts the slots checked; finding the third one busy ends the search.
            c.V0 = ((int)c.A0 < 3 ? 1u : 0u);
            if (c.V0 == 0u) break;
            c.S0 = c.V1 + 188u;
        }
        c.S0 = c.V1 + 188u;
        goto L_80179038;
L_80179040:
        c.A0 = c.S0;
        c.RA = 0x80179048u;
        // The slot is passed to DestroyEntity_tt_005 before any of its fields is written.
        DestroyEntity_tt_005(c, m);
        // Offset 38 is the field func_801788B4 matches on and the one this loop treats as free
        // when zero.
        r.WriteU16(c.S0 + 38u, (ushort)c.S2);
        c.V0 = r.ReadU16(c.S1 + 36u);
        r.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V1 = r.ReadU16(c.S1 + 20u);
        c.V0 = 0x04000000u;
        r.WriteU32(c.S0 + 52u, c.V0);
        r.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V0 = r.ReadU32(c.S1 + 0u);
        r.WriteU32(c.S0 + 0u, c.V0);
        c.V0 = r.ReadU32(c.S1 + 4u);
        r.WriteU32(c.S0 + 140u, c.S1);
        r.WriteU16(c.S0 + 48u, (ushort)c.S3);
        r.WriteU32(c.S0 + 4u, c.V0);
L_80179038:
        c.RA = r.ReadU32(c.SP + 32u);
        c.S3 = r.ReadU32(c.SP + 28u);
        c.S2 = r.ReadU32(c.SP + 24u);
        c.S1 = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 40;
        return;
    }
}
