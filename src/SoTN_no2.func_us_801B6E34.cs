/*
 * Runs one update of the record passed in A0, picking a handler from a word table indexed by the
 * halfword at +44, and goes straight to the epilogue for values of 17 or more. S0 holds the record
 * and S1 points 188 bytes into it. The step-0 handler passes that same address to
 * CreateEntityFromEntity_no2, so many handlers read from S0 and write into the second record at
 * S1. Handlers change state with SetStep_no2 and SetSubStep_no2 and branch on
 * GetDistanceToPlayerX_no2 thresholds of 64 and 65. They also call the routine at 2149301340 with
 * a fixed table address in A0 and the record in A1, then act on a zero or nonzero result.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B6E34(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; every read and write below goes through r.
        PSMemory r = (PSMemory)m;
        // The prologue reserves 32 bytes and saves S0, RA and S1 at offsets 16, 24 and 20. The
        // epilogue at block16 reads them back from the same slots, so these offsets must stay
        // paired.
        c.SP -= 32u; r.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 24u, c.RA);
        r.WriteU32(c.SP + 20u, c.S1);
        c.V1 = r.ReadU16(c.S0 + 44u);
        // The compare is unsigned, so any step of 17 or more skips the table and leaves the record
        // untouched.
        c.V0 = (uint)((c.V1 < 17u) ? 1 : 0);
        if (c.V0 != 0u)
        {
        c.S1 = c.S0 + 188u;
        // Table entries are 4 bytes wide; for example, step 3 gives offset 12, so the word is read
        // from the fixed base plus 11892 plus 12.
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = r.ReadU32(c.At + 11892u);
        switch (c.V0)
        {
            // A word that matches none of the listed cases is handed to Dispatcher.Call, and the
            // method returns right after that call.
            default: Dispatcher.Call(c, m, c.V0); return;
            case 2149281400u: goto block1;
            case 2149281564u: goto block2;
            case 2149281752u: goto block5;
            case 2149281816u: goto block6;
            case 2149281936u: goto block7;
            case 2149282212u: goto block12;
            case 2149282296u: goto block13;
            case 2149282328u: goto block14;
            case 2149282348u: goto block15;
            case 2149282512u: goto block16;
        }
block1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2224u;
        c.RA = 2149281416u;
        // Halfword +86 is cleared after initialization, and +36 is set to 30 on both paths below.
        // Only when bit 0 of the +48 parameter is set is +22 also incremented.
        InitializeEntity_no2(c, m);
        c.V0 = r.ReadU16(c.S0 + 48u);
        c.V1 = 30u;
        r.WriteU16(c.S0 + 86u, (ushort)0);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
        r.WriteU16(c.S0 + 36u, (ushort)c.V1);
        }
        else
        {
        r.WriteU16(c.S0 + 36u, (ushort)c.V1);
        c.V0 = r.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S0 + 22u, (ushort)c.V0);
        }
        c.V0 = r.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 16u;
        // Bit 4 of the parameter chooses the path. When it is clear, a new record is spawned. When
        // it is set, the code after this branch writes byte 80 to +24 and 128 to +108, sets step
        // 8, sets bit 3 of +25 and raises +36 from 30 to 31.
        if (c.V0 != 0u)
        {
        c.V0 = 80u;
        }
        else
        {
        c.V0 = 80u;
        c.A0 = 40u;
        c.A1 = c.S0;
        c.A2 = c.S0 + 188u;
        c.RA = 2149281492u;
        // The new record is placed at S0+188, the same address that S1 refers to in the other
        // handlers.
        CreateEntityFromEntity_no2(c, m);
        c.V0 = r.ReadU16(c.S0 + 48u);
        c.V1 = 1u;
        r.WriteU16(c.S0 + 44u, (ushort)c.V1);
        // +236 is the +48 field of the record at +188. Since this path runs only with bit 4 clear,
        // adding 16 sets exactly that bit; for example, a parameter of 1 gives 17.
        c.V0 = c.V0 + 16u;
        r.WriteU16(c.S0 + 236u, (ushort)c.V0);
        goto block16;
        }
        r.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 128u;
        r.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = 8u;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = r.ReadU8(c.S0 + 25u);
        c.V1 = r.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 | 8u;
        c.V1 = c.V1 + 1u;
        r.WriteU8(c.S0 + 25u, (byte)c.V0);
        r.WriteU16(c.S0 + 36u, (ushort)c.V1);
        goto block16;
block2:
        c.RA = 2149281572u;
        GetDistanceToPlayerX_no2(c, m);
        // This is a signed test. Within 64 the handler may act; otherwise it only clears +86 and
        // falls into block3.
        c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
        if (c.V0 != 0u)
        {
        // Byte +128 is a flag that is set further down. Once it is set, the result of the routine
        // at 2149287700 is masked with 15 instead of 1. Any nonzero masked bits then move the
        // record to step 6, and only an all-zero result takes the offset path below.
        c.V0 = r.ReadU8(c.S0 + 128u);
        if (c.V0 != 0u)
        {
        c.RA = 2149281608u;
        Dispatcher.Call(c, m, 2149287700u);
        c.V0 = c.V0 & 15u;
        }
        else
        {
        c.RA = 2149281624u;
        Dispatcher.Call(c, m, 2149287700u);
        c.V0 = c.V0 & 1u;
        }
        if (c.V0 != 0u)
        {
        c.V0 = 6u;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        else
        {
        c.V0 = 6u;
        c.V0 = r.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 | 1u;
        r.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.RA = 2149281656u;
        Dispatcher.Call(c, m, 2149287700u);
        c.V0 = c.V0 & 3u;
        // The two-bit value times 7 (shift left by 3, then subtract the value) gives an offset of
        // 0, 7, 14 or 21, which is stored at +132.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        r.WriteU16(c.S0 + 132u, (ushort)c.V1);
        c.RA = 2149281676u;
        Dispatcher.Call(c, m, 2149287700u);
        c.V0 = c.V0 & 1u;
        // A further result bit negates the stored offset; for example, 14 becomes 65522 as a
        // halfword.
        if (c.V0 != 0u)
        {
        c.V0 = r.ReadU16(c.S0 + 132u);
        c.V0 = 0u - c.V0;
        r.WriteU16(c.S0 + 132u, (ushort)c.V0);
        }
        c.V0 = r.ReadU16(c.S0 + 2u);
        c.V1 = r.ReadU16(c.S0 + 44u);
        c.A0 = r.ReadU16(c.S0 + 132u);
        c.V1 = c.V1 + 1u;
        // The offset is added to +2 and the step advances by one. block12 later subtracts the same
        // +132 from +2, which undoes this shift.
        c.V0 = c.V0 + c.A0;
        r.WriteU16(c.S0 + 2u, (ushort)c.V0);
        r.WriteU16(c.S0 + 44u, (ushort)c.V1);
        }
        }
        r.WriteU16(c.S0 + 86u, (ushort)0);
// Reached from block2 and from every substep handler whose routine call returned nonzero. It polls
// interrupts and clears the +86 field of the second record.
block3:
        Interrupts.Poll(c, m);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
block5:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3652u;
        c.A1 = c.S0;
        c.RA = 2149281768u;
        Dispatcher.Call(c, m, 2149301340u);
        c.V0 = r.ReadU8(c.S1 + 108u);
        c.V1 = r.ReadU16(c.S0 + 86u);
        // Adding 255 to a byte decrements it. When the byte at S1+108 reaches zero the step
        // becomes 3; otherwise only +86 is copied into the second record. A starting value of 0
        // wraps to 255.
        c.V0 = c.V0 + 255u;
        r.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.V0 = r.ReadU8(c.S1 + 108u);
        if (c.V0 != 0u)
        {
        r.WriteU16(c.S1 + 86u, (ushort)c.V1);
        goto block16;
        }
        r.WriteU16(c.S1 + 86u, (ushort)c.V1);
        c.A0 = 3u;
        c.RA = 2149281808u;
        SetStep_no2(c, m);
        goto block16;
block6:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3672u;
        c.A1 = c.S0;
        c.RA = 2149281832u;
        Dispatcher.Call(c, m, 2149301340u);
        // PlaySfxPositional_no2 runs with 1984 only when the routine returns zero.
        if (c.V0 == 0u)
        {
        c.A0 = 1984u;
        c.RA = 2149281848u;
        PlaySfxPositional_no2(c, m);
        }
        c.V0 = r.ReadU16(c.S0 + 86u);
        c.V1 = 106u;
        r.WriteU16(c.S1 + 36u, (ushort)c.V1);
        r.WriteU8(c.S1 + 24u, (byte)0);
        r.WriteU8(c.S1 + 25u, (byte)0);
        c.V0 = c.V0 + 2u;
        r.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.RA = 2149281880u;
        GetDistanceToPlayerX_no2(c, m);
        // At distance 65 or more, the second record is reconfigured (byte 80 at +24, bit 3 of +25,
        // and this record's +36 plus one at +36) and the step becomes 4. When closer, the handler
        // ends here with the values written just above.
        c.V0 = (uint)(((int)c.V0 < 65) ? 1 : 0);
        if (c.V0 != 0u)
        {
        c.V1 = 80u;
        goto block16;
        }
        c.V1 = 80u;
        c.V0 = r.ReadU8(c.S1 + 25u);
        r.WriteU8(c.S1 + 24u, (byte)c.V1);
        c.V0 = c.V0 | 8u;
        r.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = r.ReadU16(c.S0 + 36u);
        c.A0 = 4u;
        c.V0 = c.V0 + 1u;
        r.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.RA = 2149281928u;
        SetStep_no2(c, m);
        goto block16;
block7:
        c.V1 = r.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else
        {
        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        if (c.V0 != 0u)
        {
        if (c.V1 == 0u)
        {
        goto block8;
        }
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
        }
        c.V0 = 2u;
        if (c.V1 == c.V0)
        {
        c.V0 = 3u;
        goto block9;
        }
        c.V0 = 3u;
        if (c.V1 == c.V0)
        {
        goto block10;
        }
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
block8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3688u;
        c.A1 = c.S0;
        c.RA = 2149282020u;
        Dispatcher.Call(c, m, 2149301340u);
        // In each substep handler, a nonzero result from the routine leaves the step unchanged and
        // exits through block3. The transitions that follow happen only when the routine returns
        // zero.
        if (c.V0 != 0u)
        {
        goto block3;
        }
        c.RA = 2149282036u;
        Dispatcher.Call(c, m, 2149287700u);
        // One result bit chooses between step 5 and substep 1.
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
        c.A0 = 5u;
        goto block11;
        }
        c.A0 = 5u;
        c.A0 = 1u;
        c.RA = 2149282056u;
        SetSubStep_no2(c, m);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3708u;
        c.A1 = c.S0;
        c.RA = 2149282080u;
        Dispatcher.Call(c, m, 2149301340u);
        if (c.V0 != 0u)
        {
        goto block3;
        }
        c.RA = 2149282096u;
        GetDistanceToPlayerX_no2(c, m);
        // The threshold here is 64, so a distance of exactly 64 leads to substep 3 rather than 2.
        c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
        if (c.V0 != 0u)
        {
        c.A0 = 2u;
        c.RA = 2149282116u;
        SetSubStep_no2(c, m);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
        }
        c.A0 = 3u;
        c.RA = 2149282132u;
        SetSubStep_no2(c, m);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
block9:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3724u;
        c.A1 = c.S0;
        c.RA = 2149282156u;
        Dispatcher.Call(c, m, 2149301340u);
        if (c.V0 != 0u)
        {
        c.A0 = 3u;
        goto block3;
        }
        c.A0 = 3u;
        goto block11;
block10:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3716u;
        c.A1 = c.S0;
        c.RA = 2149282188u;
        Dispatcher.Call(c, m, 2149301340u);
        if (c.V0 != 0u)
        {
        c.A0 = 5u;
        goto block3;
        }
        c.A0 = 5u;
// Shared step change; A0 already holds 3 or 5 from the code that jumps here. It also clears S1+86.
block11:
        c.RA = 2149282204u;
        SetStep_no2(c, m);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        goto block16;
block12:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3732u;
        c.A1 = c.S0;
        c.RA = 2149282228u;
        Dispatcher.Call(c, m, 2149301340u);
        c.V0 = r.ReadU8(c.S1 + 108u);
        c.V1 = r.ReadU16(c.S0 + 86u);
        c.V0 = c.V0 + 1u;
        r.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.V0 = r.ReadU8(c.S1 + 108u);
        // Byte S1+108 counts up by one per call. Once it exceeds 128, the +132 offset is
        // subtracted from +2 and the step returns to 1; for example, a value of 128 becomes 129
        // and triggers it.
        c.V0 = (uint)((c.V0 < 129u) ? 1 : 0);
        if (c.V0 != 0u)
        {
        r.WriteU16(c.S1 + 86u, (ushort)c.V1);
        goto block16;
        }
        r.WriteU16(c.S1 + 86u, (ushort)c.V1);
        c.V0 = r.ReadU16(c.S0 + 2u);
        c.V1 = r.ReadU16(c.S0 + 132u);
        c.A0 = 1u;
        c.V0 = c.V0 - c.V1;
        r.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.RA = 2149282288u;
        SetStep_no2(c, m);
        goto block16;
block13:
        r.WriteU16(c.S0 + 86u, (ushort)0);
        r.WriteU16(c.S1 + 86u, (ushort)0);
        c.RA = 2149282308u;
        GetDistanceToPlayerX_no2(c, m);
        c.V0 = (uint)(((int)c.V0 < 65) ? 1 : 0);
        if (c.V0 != 0u)
        {
        c.V0 = 1u;
        goto block16;
        }
        c.V0 = 1u;
        r.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto block16;
block14:
        c.V0 = r.ReadU16(c.S0 - 186u);
        c.V1 = r.ReadU16(c.S0 - 182u);
        r.WriteU16(c.S0 + 2u, (ushort)c.V0);
        r.WriteU16(c.S0 + 6u, (ushort)c.V1);
        goto block16;
block15:
        c.A1 = (uint)(short)r.ReadU16(c.S0 + 86u);
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 11876u;
        c.RA = 2149282368u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        c.V0 = r.ReadU16(c.V0 + 29848u);
        // Bit 128 of the halfword at the fixed address is edge-detected through the +48 latch. The
        // first call that sees the bit set adds 1 to +86 and latches +48. Later calls with the bit
        // still set return at once, so the bit 32 test is not reached. A call with the bit clear
        // resets the latch.
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
        c.V0 = r.ReadU16(c.S0 + 48u);
        if (c.V0 != 0u)
        {
        goto block16;
        }
        c.V0 = r.ReadU16(c.S0 + 86u);
        c.V1 = r.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 | 1u;
        r.WriteU16(c.S0 + 86u, (ushort)c.V0);
        r.WriteU16(c.S0 + 48u, (ushort)c.V1);
        }
        else
        {
        r.WriteU16(c.S0 + 48u, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = r.ReadU16(c.V0 + 29848u);
        // Bit 32 works the same way, with +46 as its latch, but subtracts 1 from +86. For example,
        // three calls in a row with the bit set lower +86 only once.
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u)
        {
        c.V0 = r.ReadU16(c.S0 + 46u);
        if (c.V0 == 0u)
        {
        c.V0 = r.ReadU16(c.S0 + 86u);
        c.V1 = r.ReadU16(c.S0 + 46u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V1 | 1u;
        r.WriteU16(c.S0 + 86u, (ushort)c.V0);
        r.WriteU16(c.S0 + 46u, (ushort)c.V1);
        }
        }
        else
        {
        r.WriteU16(c.S0 + 46u, (ushort)0);
        }
        }
block16:
        c.RA = r.ReadU32(c.SP + 24u);
        c.S1 = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }
}
