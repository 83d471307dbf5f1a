/*
 * Updates the primitive record passed in A0 using its own counter byte t at offset 19 and a shared
 * struct reached through a pointer stored at a fixed address. Two angles derived from t go through
 * rsin and rcos. Each result is scaled by a signed 16-bit radius from that struct. The sine terms
 * set offsets 10, 22 and 46, and the cosine terms set offsets 8, 20, 32 and 44, with their sign
 * chosen by a struct flag. The sine-side fields are then clamped to a band below the struct's base
 * value. Counter thresholds at 169 and 32 rewrite fields or seed a new primitive found through
 * FindFirstUnkPrim_cat.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_cat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateFlamePillarPrims(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory; every read and write below
        // goes through ps.
        PSMemory ps = (PSMemory)(object)m;
        // Opens a 56-byte frame and spills RA and S0–S4 to offsets 32–52 so the exit can restore
        // them; S1 holds the record pointer from A0 for the whole method.
        c.SP -= 56u;
        ps.WriteU32(c.SP + 36u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 52u, c.RA);
        ps.WriteU32(c.SP + 48u, c.S4);
        ps.WriteU32(c.SP + 44u, c.S3);
        ps.WriteU32(c.SP + 40u, c.S2);
        ps.WriteU32(c.SP + 32u, c.S0);
        // Derives the first angle pair from the counter t: S3 = -6t and S2 = S3 + 2048; for t =
        // 10, S3 = -60 and S2 = 1988.
        c.V1 = ps.ReadU8(c.S1 + 19u);
        c.V1 = (0u - c.V1);
        c.V0 = (c.V1 << 1);
        c.V0 = (c.V0 + c.V1);
        c.S3 = (c.V0 << 1);
        c.S2 = (c.S3 + 2048u);
        c.A0 = c.S2;
        c.V1 = 2147942400u;
        // Loads the shared struct pointer; S0 = its 16-bit field at 6 minus t, and S4 = its field
        // at 2; these are the bases the trig offsets are applied to.
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V0 = ps.ReadU8(c.S1 + 19u);
        c.S0 = ps.ReadU16(c.V1 + 6u);
        c.S4 = ps.ReadU16(c.V1 + 2u);
        c.S0 = (c.S0 - c.V0);
        // RA is set to the emulated call's return address before each rsin or rcos call.
        c.RA = 2149373828u;
        // rsin takes its angle in A0 and returns in V0; the struct pointer is re-read from its
        // fixed address after the call rather than kept in a register.
        SoTN_main.rsin(c, m);
        c.V1 = 2147942400u;
        c.V1 = ps.ReadU32(c.V1 - 15432u);
        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
        // Signed 32x32 multiply of the signed 16-bit radius at struct offset 128 by the sine; only
        // LO is used, shifted right arithmetically by 12 to drop the fixed-point scale, then
        // subtracted from S0.
        long hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)hi_lo_temp;
        c.HI = (uint)(hi_lo_temp >> 32);
        c.A0 = c.S3;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = (c.S0 - c.V0);
        ps.WriteU16(c.S1 + 10u, (ushort)c.V0);
        c.RA = 2149373876u;
        // The second sine uses angle S3, loaded into A0 before the multiply, and its result is
        // stored at offset 22.
        SoTN_main.rsin(c, m);
        c.A0 = 2147942400u;
        c.A0 = ps.ReadU32(c.A0 - 15432u);
        c.V1 = (uint)(short)ps.ReadU16(c.A0 + 128u);
        hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)hi_lo_temp;
        c.HI = (uint)(hi_lo_temp >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = (c.S0 - c.V0);
        ps.WriteU16(c.S1 + 22u, (ushort)c.V0);
        // A0 still holds the struct pointer from the reload above; a nonzero 16-bit field at
        // offset 20 makes the cosine terms subtract from S4, while zero makes them add, so the two
        // branches differ only in sign.
        c.V0 = ps.ReadU16(c.A0 + 20u);
        if (c.V0 != 0)
        {
            // rcos of S2 sets offset 8, and rcos of S3 produces the value stored at offset 20.
            c.A0 = c.S2;
            c.RA = 2149373940u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.A0 = c.S3;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 - c.V0);
            ps.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.RA = 2149373988u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 - c.V0);
        }
        else
        {
            c.A0 = c.S2;
            c.RA = 2149374036u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.A0 = c.S3;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 + c.V0);
            ps.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.RA = 2149374084u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 + c.V0);
        }
        // Both branches leave their second cosine result in V0, which is stored here at offset 20.
        ps.WriteU16(c.S1 + 20u, (ushort)c.V0);
        // The second angle is S0 + 32 re-based to the struct field at 6, multiplied by 6 and
        // truncated to signed 16 bits by the shift pair; without wrap it equals 6*(32 - t), for
        // example 132 when t = 10.
        c.S0 = (c.S0 + 32u);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        c.V1 = (c.S0 << 16);
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 6u);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (c.V1 - c.V0);
        c.V0 = (c.V1 << 1);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 17);
        c.S2 = (uint)((int)c.V0 >> 16);
        c.A0 = c.S2;
        c.RA = 2149374176u;
        SoTN_main.rsin(c, m);
        c.A0 = 2147942400u;
        c.A0 = ps.ReadU32(c.A0 - 15432u);
        c.V1 = (uint)(short)ps.ReadU16(c.A0 + 128u);
        hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)hi_lo_temp;
        c.HI = (uint)(hi_lo_temp >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        // Only offset 46 gets a sine-based value from this angle; offset 34 keeps its previous
        // value until the clamps below.
        c.S0 = (c.S0 - c.V0);
        ps.WriteU16(c.S1 + 46u, (ushort)c.S0);
        c.V0 = ps.ReadU16(c.A0 + 20u);
        if (c.V0 != 0)
        {
            // Angle S2 + 2048 sets offset 32 and S2 itself sets offset 44, following the same sign
            // rule on the flag at struct offset 20 as the first pair.
            c.A0 = (c.S2 + 2048u);
            c.RA = 2149374240u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.A0 = c.S2;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 - c.V0);
            ps.WriteU16(c.S1 + 32u, (ushort)c.V0);
            c.RA = 2149374288u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 - c.V0);
        }
        else
        {
            c.A0 = (c.S2 + 2048u);
            c.RA = 2149374336u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.A0 = c.S2;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 + c.V0);
            ps.WriteU16(c.S1 + 32u, (ushort)c.V0);
            c.RA = 2149374384u;
            SoTN_main.rcos(c, m);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432u);
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 128u);
            hi_lo_temp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)hi_lo_temp;
            c.HI = (uint)(hi_lo_temp >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = (c.S4 + c.V0);
        }
        ps.WriteU16(c.S1 + 44u, (ushort)c.V0);
        // Sets the lower bound A1 = struct field at 6 minus 136, with A0 its sign-extended form;
        // each of offsets 10, 22, 34 and 46 whose signed 16-bit value is below A0 is set to A1.
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        c.V0 = ps.ReadU16(c.V0 + 6u);
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 10u);
        c.V0 = (c.V0 - 136u);
        c.A1 = c.V0;
        c.V0 = (c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V1 = (((int)c.V1 < (int)c.A0) ? 1u : 0u);
        if (c.V1 != 0)
        {
            ps.WriteU16(c.S1 + 10u, (ushort)c.A1);
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 22u);
        c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 22u, (ushort)c.A1);
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 34u);
        c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 34u, (ushort)c.A1);
        }
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 46u);
        c.V0 = (((int)c.V0 < (int)c.A0) ? 1u : 0u);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 46u, (ushort)c.A1);
        }
        // Sets the upper bound for offsets 34 and 46 only: when the struct field at 6 is smaller
        // than the stored value, that field replaces it.
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 6u);
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 34u);
        c.A0 = c.V0;
        c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 34u, (ushort)c.A0);
        }
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15432u);
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 6u);
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 46u);
        c.A0 = c.V0;
        c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
        if (c.V0 != 0)
        {
            ps.WriteU16(c.S1 + 46u, (ushort)c.A0);
        }
        // Unsigned byte compare: once t is 169 or more, offset 50 is set to 8 and the byte at 43
        // is cleared; below 169 the record is not written here.
        c.V0 = ps.ReadU8(c.S1 + 19u);
        c.V0 = ((c.V0 < 169u) ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            ps.WriteU16(c.S1 + 50u, (ushort)c.V0);
            ps.WriteU8(c.S1 + 43u, (byte)0u);
        }
        // Only when t is exactly 32, a new primitive is looked up starting from the pointer at
        // struct offset 124; a zero result skips seeding.
        c.V1 = ps.ReadU8(c.S1 + 19u);
        c.V0 = 32u;
        if (c.V1 == c.V0)
        {
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 - 15432u);
            c.A0 = ps.ReadU32(c.V0 + 124u);
            c.RA = 2149374696u;
            FindFirstUnkPrim_cat(c, m);
            c.A0 = c.V0;
            if (c.A0 != 0)
            {
                // Seeds the found record: byte 43 = 1, counter 19 reset to 0, offsets 10, 22, 34
                // and 46 set to the struct field at 6, and offset 50 = 55; its fields at 8, 20, 32
                // and 44 are left untouched.
                c.V0 = 1u;
                ps.WriteU8(c.A0 + 43u, (byte)c.V0);
                ps.WriteU8(c.A0 + 19u, (byte)0u);
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32(c.V1 - 15432u);
                c.V0 = ps.ReadU16(c.V1 + 6u);
                ps.WriteU16(c.A0 + 22u, (ushort)c.V0);
                ps.WriteU16(c.A0 + 10u, (ushort)c.V0);
                c.V1 = ps.ReadU16(c.V1 + 6u);
                c.V0 = 55u;
                ps.WriteU16(c.A0 + 50u, (ushort)c.V0);
                ps.WriteU16(c.A0 + 46u, (ushort)c.V1);
                ps.WriteU16(c.A0 + 34u, (ushort)c.V1);
            }
            else
            {
                c.V0 = 1u;
            }
        }
        // Restores the spilled registers from the same slots they were saved to, then releases the
        // 56-byte frame.
        c.RA = ps.ReadU32(c.SP + 52u);
        c.S4 = ps.ReadU32(c.SP + 48u);
        c.S3 = ps.ReadU32(c.SP + 44u);
        c.S2 = ps.ReadU32(c.SP + 40u);
        c.S1 = ps.ReadU32(c.SP + 36u);
        c.S0 = ps.ReadU32(c.SP + 32u);
        c.SP = (c.SP + 56u);
    }
}
