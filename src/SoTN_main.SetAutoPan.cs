/*
 * Keeps a table of 52-byte per-voice records and a table of 16-byte output blocks in emulated
 * memory, with all values passed through the CpuContext registers and a PSMemory view. SpuVmInit
 * sets the voice count (at most 24), clears both tables and several global areas, seeds each
 * active voice's record and block, and then calls SpuVmFlush. SetAutoPan moves one record's timed
 * value toward a limit and combines it with several global byte factors into a pair of halfwords
 * and two flag bits for that voice. The two noise-on routines get a voice from SpuVmAlloc and pass
 * it to vmNoiseOn2, and SpuVmNoiseOff resets each record whose state byte is 2. Callers must load
 * A0..A3 first, and also the stack slot at SP+16 for vmNoiseOn2.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_main
{
    /// <summary>
    /// Advances the timed value of the voice whose index is in A0, then writes that voice's output
    /// pair and flag bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetAutoPan(CpuContext c, IMemory m)
    {
        var _ = (PSMemory)m;
        long product;
        ulong unsignedProduct;
        c.SP -= 24;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword of A0,
        // so only those 16 bits of the index count.
        c.V1 = c.A0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        // T1 = index*8. It is later doubled to index*16 to address the voice's 16-byte output
        // block.
        c.T1 = c.V1 << 3;
        // These steps form index*13, and A1 = index*52, the offset of the voice's 52-byte record
        // from the shared base. For example, index 2 gives 26 and then 104.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.A1 = c.V0 << 2;
        c.At = 2147745792;
        c.At += c.A1;
        // The halfword at record offset -18348 is a reload period. When it is zero the countdown
        // is skipped, so the value is updated on every call.
        c.V0 = (uint)(short)_.ReadU16(c.At - 18348);
        if (c.V0 == 0)
        {
            c.T0 = c.A0;
            goto L1;
        }
        c.T0 = c.A0;
        c.At = 2147745792;
        c.At += c.A1;
        // Otherwise the countdown at -18346 is decremented and stored back. The test uses the
        // sign-extended value from before the decrement, so a counter of 3 is stored as 2 and the
        // function returns at once.
        c.V0 = _.ReadU16(c.At - 18346);
        c.V1 = c.V0 - 1;
        c.V0 <<= 16;
        c.At = 2147745792;
        c.At += c.A1;
        _.WriteU16(c.At - 18346, (ushort)c.V1);
        if ((int)c.V0 > 0)
            goto L5;
        // The counter was zero or negative, so it is reloaded from the period and the update goes
        // ahead.
        c.At = 2147745792;
        c.At += c.A1;
        c.V0 = _.ReadU16(c.At - 18348);
        c.At = 2147745792;
        c.At += c.A1;
        _.WriteU16(c.At - 18346, (ushort)c.V0);
    L1:
        c.At = 2147745792;
        c.At += c.A1;
        // Adds the signed step at -18350 to the current value at -18344 and stores the sum before
        // any clamp. For example, value 100 with step -5 stores 95.
        c.V1 = _.ReadU16(c.At - 18344);
        c.At = 2147745792;
        c.At += c.A1;
        c.V0 = _.ReadU16(c.At - 18350);
        c.At = 2147745792;
        c.At += c.A1;
        c.A0 = (uint)(short)_.ReadU16(c.At - 18350);
        c.V0 = c.V1 + c.V0;
        c.At = 2147745792;
        c.At += c.A1;
        _.WriteU16(c.At - 18344, (ushort)c.V0);
        // A positive step clamps from above. When the new value is not below the signed limit at
        // -18342, the limit is stored instead and the halfword at -18352 is cleared.
        if ((int)c.A0 > 0) 
        {
            c.V0 <<= 16;
            c.At = 2147745792;
            c.At += c.A1;
            c.V1 = (uint)(short)_.ReadU16(c.At - 18342);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = c.V1;
                goto L0;
            }
            c.A0 = c.V1;
        }
        else 
        {
            // A zero step needs no clamp. A negative step clamps from below: the limit replaces
            // the value unless the limit is strictly less than the new value.
            if ((int)c.A0 >= 0) 
            {
                c.V1 = c.T0 << 16;
                goto L2;
            }
            c.V1 = c.T0 << 16;
            c.V0 <<= 16;
            c.At = 2147745792;
            c.At += c.A1;
            c.V1 = (uint)(short)_.ReadU16(c.At - 18342);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.V1;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0)
            {
                c.V1 = c.T0 << 16;
                goto L2;
            }
            c.V1 = c.T0 << 16;
        }
        c.At = 2147745792;
        c.At += c.A1;
        _.WriteU16(c.At - 18344, (ushort)c.A0);
        c.At = 2147745792;
        c.At += c.A1;
        _.WriteU16(c.At - 18352, (ushort)0);
    // The clamped and unclamped paths join here with the index shifted up again, ready for sign
    // extension.
    L0:
        c.V1 = c.T0 << 16;
    L2:
        c.V1 = (uint)((int)c.V1 >> 16);
        // Recomputes the record offset and reads the byte at the value's address into A3. That
        // byte is copied to a global byte and used later as the third balance factor.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 2147745792;
        c.At += c.V0;
        c.A3 = _.ReadU8(c.At - 18344);
        c.V0 = 2147942400;
        // Loads a pointer from a global word and takes the byte at offset 24 of the structure it
        // points to.
        c.V0 = _.ReadU32(c.V0 - 15424);
        c.At = 2148073472;
        _.WriteU8(c.At + 30925, (byte)c.A3);
        c.V1 = _.ReadU8(c.V0 + 24);
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30924);
        // V0 = byte*16383, computed as (byte<<14) - byte, and multiplied by the global byte at
        // +30924. The next block divides by a constant using a signed multiply-high, an add, a
        // shift by 13 and subtraction of the sign bit, which rounds toward zero.
        c.V0 = c.V1 << 14;
        c.V0 -= c.V1;
        product = (long)(int)c.A0 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = 2181431296;
        c.V0 |= 4137;
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30930);
        c.V0 = c.HI;
        c.V0 += c.V1;
        c.V0 = (uint)((int)c.V0 >> 13);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V1 = c.V0 - c.V1;
        // The quotient is scaled by the global bytes at +30930 and +30933. It is then divided
        // again by a constant with the unsigned sequence (hi + ((x - hi) >> 1)) >> 13, which
        // leaves the base level in V1.
        product = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = 2148073472;
        c.V0 = _.ReadU8(c.V0 + 30933);
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = c.LO;
        c.V0 = 67895296;
        c.V0 |= 8273;
        unsignedProduct = (ulong)c.V1 * (ulong)c.V0;
        c.LO = (uint)unsignedProduct;
        c.HI = (uint)(unsignedProduct >> 32);
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30934);
        c.V0 = c.HI;
        c.V1 = c.V1 - c.V0;
        c.V1 >>= 1;
        c.V0 += c.V1;
        c.V1 = c.V0 >> 13;
        // First balance split, using the byte at +30934. Below 64, the A2 side is scaled by
        // factor/64 and A1 keeps the full level; from 64 up, A1 is scaled by (127 - factor)/64 and
        // A2 keeps it. Level 1000 with factor 32 gives A2 = 500; with factor 96 it gives A1 = 484.
        c.V0 = (uint)(c.A0 < 64 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = c.V1;
            goto L3;
        }
        c.A1 = c.V1;
        product = (long)(int)c.V1 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = c.V1;
        c.V0 = c.LO;
        c.A2 = c.V0 >> 6;
        goto L4;
    L3:
        c.V0 = 127;
        c.V0 -= c.A0;
        product = (long)(int)c.A1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A2 = c.A1;
        c.V0 = c.LO;
        c.A1 = c.V0 >> 6;
    L4:
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30931);
        c.V0 = (uint)(c.A0 < 64 ? 1 : 0);
        if (c.V0 == 0)
            goto L6;
        c.V0 = c.A2 & 65535;
        product = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            // A0 takes the record byte held in A3, so the third split below uses that byte as its
            // factor.
            c.A0 = c.A3;
        }
        else
        {
            c.A0 = c.A3;
            c.V0 += 63;
        }
        c.A2 = c.V0 >> 6;
        goto L7;
    L6:
        c.V1 = c.A1 & 65535;
        c.V0 = 127;
        c.V0 -= c.A0;
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.A3;
        }
        else
        {
            c.A0 = c.A3;
            c.V0 += 63;
        }
        c.A1 = c.V0 >> 6;
    L7:
        c.V0 = (uint)(c.A0 < 64 ? 1 : 0);
        if (c.V0 == 0)
            goto L9;
        c.V0 = c.A2 & 65535;
        product = (long)(int)c.V0 * (long)(int)c.A0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.V0 >> 6;
            goto L10;
        }
        c.A2 = c.V0 >> 6;
        c.V0 += 63;
        c.A2 = c.V0 >> 6;
        goto L10;
    L9:
        c.V1 = c.A1 & 65535;
        c.V0 = 127;
        c.V0 -= c.A0;
        product = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.V0 >> 6;
        }
        else
        {
            c.A1 = c.V0 >> 6;
            c.V0 += 63;
            c.A1 = c.V0 >> 6;
        }
    L10:
        c.V1 = 2147942400;
        c.V1 = (uint)(short)_.ReadU16(c.V1 - 17672);
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            c.A0 = c.T1 << 16;
        }
        else
        {
            c.A0 = c.T1 << 16;
            c.V1 = c.A2 & 65535;
            c.V0 = c.A1 & 65535;
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A1 = c.A2;
            }
            else
            {
                c.A2 = c.A1;
            }
        }
        // (index*8 << 16) >> 15 gives index*16, sign-extended, as the offset of the voice's output
        // block. For example, index 3 gives 48, so A1 goes to base-18800+48 and A2 to the halfword
        // after it.
        c.A0 = (uint)((int)c.A0 >> 15);
        c.V1 = c.T0 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.At = 2147745792;
        c.At += c.A0;
        _.WriteU16(c.At - 18798, (ushort)c.A2);
        c.At = 2147745792;
        c.At += c.V1;
        // Sets the low two bits of the voice's flag byte, one byte per voice at base-18416, after
        // the pair has been written.
        c.V0 = _.ReadU8(c.At - 18416);
        c.At = 2147745792;
        c.At += c.A0;
        _.WriteU16(c.At - 18800, (ushort)c.A1);
        c.V0 |= 3;
        c.At = 2147745792;
        c.At += c.V1;
        _.WriteU8(c.At - 18416, (byte)c.V0);
    // Also reached straight from the countdown branch when the counter was still positive.
    L5:
        c.SP += 24;
        return;
    }
    /// <summary>
    /// Sets up the voice tables for the count requested in A0 and then flushes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmInit(CpuContext c, IMemory m)
    {
        var _ = (PSMemory)m;
        // Saves S0 and RA. S0 keeps the requested voice count across the calls below.
        c.SP -= 24;
        _.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        _.WriteU32(c.SP + 20, c.RA);
        // Calls _spu_setInTransfer with 0 and clears two global halfwords. It then calls
        // SpuInitMalloc with 32 in A0 and a table address in A1.
        c.A0 = 0;
        c.RA = 2147630924;
        _spu_setInTransfer(c, m);
        c.A1 = 2147745792;
        c.A1 -= 17072;
        c.At = 2148073472;
        _.WriteU16(c.At + 29864, (ushort)0);
        c.At = 2147745792;
        _.WriteU16(c.At - 13996, (ushort)0);
        c.A0 = 32;
        c.RA = 2147630956;
        SpuInitMalloc(c, m);
        // Clears 192 halfwords from base-18800, which covers 24 output blocks of 16 bytes each.
        // Interrupts.Poll is called on every pass of this loop and of the loops below.
        c.A1 = 0;
        c.V1 = 2147745792;
        c.V1 -= 18800;
        c.V0 = c.A1 & 65535;
    L0:
        Interrupts.Poll(c, m);
        c.V0 <<= 1;
        c.V0 += c.V1;
        _.WriteU16(c.V0, (ushort)0);
        c.A1++;
        c.V0 = c.A1 & 65535;
        c.V0 = (uint)(c.V0 < 192 ? 1 : 0);
        if (c.V0 == 0)
            goto L1;
        c.V0 = c.A1 & 65535;
        goto L0;
    L1:
        c.V0 = c.A1 & 65535;
        // Clears the 24 per-voice flag bytes at base-18416 that SetAutoPan ORs into.
        c.A1 = 0;
        c.V0 = c.A1 & 65535;
    L2:
        Interrupts.Poll(c, m);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU8(c.At - 18416, (byte)0);
        c.A1++;
        c.V0 = c.A1 & 65535;
        c.V0 = (uint)(c.V0 < 24 ? 1 : 0);
        if (c.V0 == 0)
            goto L3;
        c.V0 = c.A1 & 65535;
        goto L2;
    L3:
        c.V0 = c.A1 & 65535;
        // Clears one global halfword and then 16 bytes from +30952.
        c.At = 2148139008;
        _.WriteU16(c.At - 30708, (ushort)0);
        c.A1 = 0;
        c.V0 = c.A1 & 65535;
    L4:
        Interrupts.Poll(c, m);
        c.At = 2148073472;
        c.At += c.V0;
        _.WriteU8(c.At + 30952, (byte)0);
        c.A1++;
        c.V0 = c.A1 & 65535;
        c.V0 = (uint)(c.V0 < 16 ? 1 : 0);
        if (c.V0 == 0)
            goto L5;
        c.V0 = c.A1 & 65535;
        goto L4;
    L5:
        c.V0 = c.A1 & 65535;
        // Stores min(A0 & 255, 24) as the voice count in the byte at +28648. For example, 30
        // stores 24 and 16 stores 16. The noise routines use this byte as their bound.
        c.A0 = c.S0 & 255;
        c.V0 = (uint)(c.A0 < 24 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 24;
        }
        else
        {
            c.V0 = 24;
            c.At = 2148007936;
            _.WriteU8(c.At + 28648, (byte)c.V0);
            goto L6;
        }
        c.At = 2148007936;
        _.WriteU8(c.At + 28648, (byte)c.A0);
    L6:
        c.V0 = 2148007936;
        c.V0 = _.ReadU8(c.V0 + 28648);
        // A count of zero skips per-voice setup entirely.
        if (c.V0 == 0)
        {
            c.A1 = 0;
            goto L10;
        }
        c.A1 = 0;
        // T1 = 255 and T0 = 1 stay fixed through the loop. 255 is written into two record fields,
        // and 1 is the bit shifted into the voice mask.
        c.T1 = 255;
        c.T0 = 1;
        c.V1 = c.A1 & 65535;
    L8:
        Interrupts.Poll(c, m);
        // A0 = i*8, doubled later, and V0 = i*52 address the voice's output block and record.
        c.A0 = c.V1 << 3;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 24;
        c.At = 2147745792;
        c.At += c.V0;
        // Seeds the record: -18390 = 24, -18378 = 0xFFFF, -18392 and -18372 = 255, byte -18382 =
        // 64. The other listed fields are set to 0, including the value, step, period and
        // countdown that SetAutoPan reads.
        _.WriteU16(c.At - 18390, (ushort)c.V1);
        c.V1 = uint.MaxValue;
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18378, (ushort)c.V1);
        c.V1 = 64;
        c.A0 &= 65535;
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18392, (ushort)c.T1);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU8(c.At - 18365, (byte)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18388, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18386, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18376, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18374, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18372, (ushort)c.T1);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18384, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU8(c.At - 18382, (byte)c.V1);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18364, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18362, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18360, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18358, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18352, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18350, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18348, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18346, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18344, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18356, (ushort)0);
        c.V0 = 2147680256;
        // Loads a base pointer from a global word and writes six halfwords into the voice's
        // 16-byte block there: 0, 0, 4096, 512, 33023 and 16384 at offsets 0 to 10.
        c.V0 = _.ReadU32(c.V0 + 12048);
        c.A0 <<= 1;
        c.A0 += c.V0;
        c.V0 = 512;
        _.WriteU16(c.A0 + 6, (ushort)c.V0);
        c.V0 = 4096;
        _.WriteU16(c.A0 + 4, (ushort)c.V0);
        c.V0 = 33023;
        _.WriteU16(c.A0 + 8, (ushort)c.V0);
        c.V0 = 16384;
        _.WriteU16(c.A0, (ushort)0);
        _.WriteU16(c.A0 + 2, (ushort)0);
        _.WriteU16(c.A0 + 10, (ushort)c.V0);
        c.At = 2148073472;
        // Stores i in the global halfword at +30946 and reads it back. The value read back, not
        // A1, selects the mask bit and the record cleared below.
        _.WriteU16(c.At + 30946, (ushort)c.A1);
        c.V1 = 2148073472;
        c.V1 = _.ReadU16(c.V1 + 30946);
        c.A0 = c.V1 & 65535;
        // Builds a 32-bit voice bit split across two halfwords. Below 16, A3 = 1 << i and A2 = 0;
        // otherwise A3 = 0 and A2 = 1 << (i - 16). For example, i = 18 gives A2 = 4.
        c.V0 = (uint)(c.A0 < 16 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A3 = c.T0 << ((int)c.A0 & 31);
        }
        else
        {
            c.A3 = c.T0 << ((int)c.A0 & 31);
            c.A2 = 0;
            goto L9;
        }
        c.A3 = 0;
        c.V0 = c.A0 - 16;
        c.A2 = c.T0 << ((int)c.V0 & 31);
    L9:
        c.V1 &= 65535;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.At = 2147745792;
        c.At += c.V0;
        // Clears the state byte and the halfwords at -18388 and -18392, which replaces the 255
        // just written at -18392.
        _.WriteU8(c.At - 18365, (byte)0);
        c.V1 = 2148139008;
        c.V1 = _.ReadU16(c.V1 - 30568);
        c.A0 = 2148139008;
        c.A0 = _.ReadU16(c.A0 - 30564);
        c.A1++;
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18388, (ushort)0);
        c.At = 2147745792;
        c.At += c.V0;
        _.WriteU16(c.At - 18392, (ushort)0);
        c.V0 = 2147745792;
        c.V0 = _.ReadU16(c.V0 - 16936);
        // ORs the bit into the two global mask halfwords and clears the same bit in the halfwords
        // at base-16936 and base-16932.
        c.V1 = c.A3 | c.V1;
        c.A0 = c.A2 | c.A0;
        c.At = 2148139008;
        _.WriteU16(c.At - 30568, (ushort)c.V1);
        c.V1 = ~(0 | c.V1);
        c.V0 &= c.V1;
        c.At = 2148139008;
        _.WriteU16(c.At - 30564, (ushort)c.A0);
        c.A0 = ~(0 | c.A0);
        c.At = 2147745792;
        _.WriteU16(c.At - 16936, (ushort)c.V0);
        c.V0 = 2147745792;
        c.V0 = _.ReadU16(c.V0 - 16932);
        c.V1 = 2148007936;
        c.V1 = _.ReadU8(c.V1 + 28648);
        c.V0 &= c.A0;
        c.At = 2147745792;
        _.WriteU16(c.At - 16932, (ushort)c.V0);
        // Loops while the incremented index is below the voice count.
        c.V0 = c.A1 & 65535;
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L7;
        }
        c.V1 = c.A1 & 65535;
        goto L8;
    L7:
        c.V1 = c.A1 & 65535;
    L10:
        c.V0 = 16383;
        c.At = 2147745792;
        _.WriteU16(c.At - 14512, (ushort)c.V0);
        c.At = 2147745792;
        _.WriteU16(c.At - 14510, (ushort)c.V0);
        c.V0 = 128;
        c.At = 2147745792;
        _.WriteU16(c.At - 16936, (ushort)0);
        c.At = 2147745792;
        _.WriteU16(c.At - 16932, (ushort)0);
        c.At = 2148139008;
        _.WriteU16(c.At - 30568, (ushort)0);
        c.At = 2147745792;
        _.WriteU16(c.At - 16924, (ushort)0);
        c.At = 2147745792;
        _.WriteU16(c.At - 16920, (ushort)0);
        c.At = 2147745792;
        _.WriteU32(c.At - 14520, 0);
        c.At = 2147745792;
        _.WriteU32(c.At - 14516, 0);
        c.At = 2148073472;
        _.WriteU8(c.At + 30976, (byte)0);
        c.At = 2147942400;
        _.WriteU16(c.At - 17672, (ushort)0);
        c.At = 2147942400;
        _.WriteU16(c.At - 15468, (ushort)c.V0);
        c.RA = 2147631856;
        SpuVmFlush(c, m);
        // Restores RA and S0 from the frame.
        c.RA = _.ReadU32(c.SP + 20);
        c.S0 = _.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }
    /// <summary>
    /// Gets a voice and starts it through vmNoiseOn2 with four caller values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmNoiseOnWithAdsr(CpuContext c, IMemory m)
    {
        var _ = (PSMemory)m;
        // Saves S0-S3 and RA. The four arguments are kept in S1, S2, S3 and S0 so they survive
        // SpuVmAlloc.
        c.SP -= 48;
        _.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        _.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A1;
        _.WriteU32(c.SP + 36, c.S3);
        c.S3 = c.A2;
        _.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A3;
        // Writes 127 to the global byte at +30935 before allocating. SpuVmAlloc is called with 255
        // in A0.
        c.V0 = 127;
        _.WriteU32(c.SP + 40, c.RA);
        c.At = 2148073472;
        _.WriteU8(c.At + 30935, (byte)c.V0);
        c.A0 = 255;
        c.RA = 2147631936;
        SpuVmAlloc(c, m);
        c.V1 = 2148007936;
        c.V1 = _.ReadU8(c.V1 + 28648);
        // The low byte of SpuVmAlloc's result is stored as the current voice. A result that is not
        // below the voice count, such as 255 with 24 voices, skips vmNoiseOn2.
        c.V0 &= 255;
        c.At = 2148073472;
        _.WriteU16(c.At + 30946, (ushort)c.V0);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.S0 & 65535;
            goto L0;
        }
        // Passes the voice, read back from +30946, in A0, the first three arguments cut to 16 bits
        // in A1-A3, and the fourth in the stack slot at SP+16.
        c.V0 = c.S0 & 65535;
        c.A1 = c.S1 & 65535;
        c.A2 = c.S2 & 65535;
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30946);
        c.A3 = c.S3 & 65535;
        _.WriteU32(c.SP + 16, c.V0);
        c.RA = 2147631996;
        vmNoiseOn2(c, m);
    L0:
        c.RA = _.ReadU32(c.SP + 40);
        c.S3 = _.ReadU32(c.SP + 36);
        c.S2 = _.ReadU32(c.SP + 32);
        c.S1 = _.ReadU32(c.SP + 28);
        c.S0 = _.ReadU32(c.SP + 24);
        c.SP += 48;
        return;
    }
    /// <summary>
    /// Resets every voice record whose state byte is 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmNoiseOff(CpuContext c, IMemory m)
    {
        var _ = (PSMemory)m;
        // With a zero voice count nothing is done.
        c.V0 = 2148007936;
        c.V0 = _.ReadU8(c.V0 + 28648);
        if (c.V0 == 0)
        {
            c.A0 = 0;
            goto L0;
        }
        c.A0 = 0;
        c.A1 = 2;
        // Walks voice indices from 0 up to the count. The 16-bit counter is sign-extended on each
        // pass to address its 52-byte record.
        c.V0 = c.A0 << 16;
    L1:
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.At = 2147745792;
        c.At += c.V1;
        c.V0 = _.ReadU8(c.At - 18365);
        // Only records whose state byte equals 2 are reset. The byte and the halfword at -18388
        // are cleared, and zero goes to the halfwords at offsets 404 and 406 of the pointer in the
        // global word.
        if (c.V0 != c.A1)
        {
            c.V0 = c.A0 + 1;
            goto L3;
        }
        c.V0 = c.A0 + 1;
        c.V0 = c.A0 & 255;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.At = 2147745792;
        c.At += c.V1;
        _.WriteU8(c.At - 18365, (byte)0);
        c.V0 = 2147680256;
        c.V0 = _.ReadU32(c.V0 + 12048);
        c.At = 2147745792;
        c.At += c.V1;
        _.WriteU16(c.At - 18388, (ushort)0);
        _.WriteU16(c.V0 + 404, (ushort)0);
        _.WriteU16(c.V0 + 406, (ushort)0);
        // Advances the counter and compares it, sign-extended, with the voice count, which is read
        // again on each pass.
        c.V0 = c.A0 + 1;
    L3:
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = 2148007936;
        c.V1 = _.ReadU8(c.V1 + 28648);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
            goto L2;
        c.V0 = c.A0 << 16;
        goto L1;
    L2:
        c.V0 = c.A0 << 16;
    L0:
        return;
    }
    /// <summary>
    /// Same as SpuVmNoiseOnWithAdsr, but with two fixed values in place of the last two arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SpuVmNoiseOn(CpuContext c, IMemory m)
    {
        var _ = (PSMemory)m;
        // Saves S0, S1 and RA. The two arguments are kept in S0 and S1 across SpuVmAlloc.
        c.SP -= 40;
        _.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A0;
        _.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A1;
        // Follows the same allocation steps and voice-count check as SpuVmNoiseOnWithAdsr,
        // including the 127 written to +30935.
        c.V0 = 127;
        _.WriteU32(c.SP + 32, c.RA);
        c.At = 2148073472;
        _.WriteU8(c.At + 30935, (byte)c.V0);
        c.A0 = 255;
        c.RA = 2147632256;
        SpuVmAlloc(c, m);
        c.V1 = 2148007936;
        c.V1 = _.ReadU8(c.V1 + 28648);
        c.V0 &= 255;
        c.At = 2148073472;
        _.WriteU16(c.At + 30946, (ushort)c.V0);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 24520;
            goto L0;
        }
        // Calls vmNoiseOn2 with the voice and both arguments cut to 16 bits. It puts 33023 in A3,
        // the value SpuVmInit writes at offset 8 of each block, and 24520 in the SP+16 slot.
        c.V0 = 24520;
        c.A1 = c.S0 & 65535;
        c.A2 = c.S1 & 65535;
        c.A0 = 2148073472;
        c.A0 = _.ReadU8(c.A0 + 30946);
        c.A3 = 33023;
        _.WriteU32(c.SP + 16, c.V0);
        c.RA = 2147632316;
        vmNoiseOn2(c, m);
    L0:
        c.RA = _.ReadU32(c.SP + 32);
        c.S1 = _.ReadU32(c.SP + 28);
        c.S0 = _.ReadU32(c.SP + 24);
        c.SP += 40;
        return;
    }
}
