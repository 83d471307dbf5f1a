/*
 * Entity helpers that run against the emulated CPU context and memory. Each method saves the
 * callee-saved registers it uses on the emulated stack, takes its arguments in A0–A2 and returns
 * any result in V0. RCEN_UnkCollisionFunc4 steps the entity whose pointer sits at a fixed global
 * address by 3 units in one of four directions and probes through a function pointer held at
 * another fixed address. On a hit it reverses and swaps the words at +8 and +12, then packs the
 * outcome into a byte. Two update routines do one-time setup while the halfword at +44 is zero and
 * per-call work after that. RCEN_MakeEntityFromId fills a cleared entity from a source entity and
 * a table, and RCEN_MakeExplosions spawns six children of the global entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcen
{

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_UnkCollisionFunc4(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // The 88-byte frame holds the probe's result buffer from SP+16 and the saved S0–S5 and RA
        // from SP+56 to SP+80.
        c.SP -= 88;
        p.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 80, c.RA);
        p.WriteU32(c.SP + 76, c.S5);
        p.WriteU32(c.SP + 72, c.S4);
        p.WriteU32(c.SP + 68, c.S3);
        p.WriteU32(c.SP + 64, c.S2);
        p.WriteU32(c.SP + 60, c.S1);
        c.RA = 2149220340;
        func_801A3C38(c, m);
        // Clearing S1, S2, S4 and S5 means a path with no bounce and no flags returns only the
        // masked direction in S0.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // Only the low two bits select the case: 1 goes to L5, 0 to L1, 2 to L12 and 3 to L16, so
        // all four values are handled.
        c.S0 &= 3;
        c.V1 = c.S0 & 255;
        c.V0 = 1;
        c.S1 = 0;
        if (c.V1 == c.V0) goto L5;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 == 0) goto L0;
        // A2 is set before the branch because L1 uses it without setting it again.
        c.A2 = c.SP + 16;
        if (c.V1 == 0u) goto L1;
        goto L23;
    L0:
        c.V0 = 2;
        if (c.V1 == c.V0) goto L12;
        c.V0 = 3;
        c.A2 = c.SP + 16;
        if (c.V1 == c.V0) goto L16;
        goto L23;
    L1:
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        // The probe's function-pointer address is kept in S3 because S3 keeps its value across the
        // dispatched calls, and both probes in a case reuse it.
        c.S3 = 2147745792;
        c.S3 -= 14404;
        // The halfword at +6 is moved by 3 and written back before probing. The shift pair
        // sign-extends the stored 16-bit value, so 0xFFFE + 3 is passed as 1.
        c.A1 = p.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.A1 += 3;
        p.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149220484;
        // The probe gets the two sign-extended halfwords in A0 and A1, the SP+16 buffer in A2 and
        // 0 in A3, and fills that buffer.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        // A zero first word means no contact, and L3 takes the reverse path.
        if (c.V0 == 0u) goto L3;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        // The low halfword of the first result word is kept in S1 as the flag bits decoded at L23.
        c.S1 = p.ReadU16(c.SP + 16);
        // The halfword at buffer offset 24 is added to +6, and the second probe looks 4 units back
        // from that adjusted value.
        c.V1 = p.ReadU16(c.SP + 40);
        c.A1 = p.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.A1 += c.V1;
        p.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 -= 4;
        c.A1 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149220560;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 2;
        // A bounce happens only when bit 2 of the second result is set; without it the method
        // returns the direction plus the flags.
        if (c.V0 == 0u) goto L23;
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 8);
        // This path ends with +12 = -|+8| and +8 = 0. For +8 = 5: S0 = 2 and +12 = -5. For +8 =
        // -5: L2 stores 5, then L11 negates it to -5.
        if ((int)c.V0 <= 0) goto L2;
        c.S2 = 64;
        c.S0 = 2;
        goto L11;
    L2:
        c.S2 = 64;
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 8, c.V0);
        goto L10;
    L3:
        c.A2 = c.SP + 16;
        c.A0 = 2147942400;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = p.ReadU32(c.A0);
        c.V1 = p.ReadU32(c.A0 + 8);
        c.A1 = p.ReadU32(c.A0 + 8);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) goto L4;
        p.WriteU32(c.A0, c.V0);
        c.S0 = 3;
        goto L7;
    L4:
        p.WriteU32(c.A0, c.V0);
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        p.WriteU32(c.A0 + 8, c.V0);
        goto L7;
    L5:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A1 = p.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.A1 -= 3;
        p.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149220752;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        if (c.V0 == 0u) goto L8;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S1 = p.ReadU16(c.SP + 16);
        c.V1 = p.ReadU16(c.SP + 48);
        c.A1 = p.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)p.ReadU16(c.V0 + 2);
        c.A1 += c.V1;
        p.WriteU16(c.V0 + 6, (ushort)c.A1);
        c.A1 += 4;
        c.A1 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149220828;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 2;
        if (c.V0 == 0u) goto L23;
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 8);
        if ((int)c.V0 <= 0) goto L6;
        c.S2 = 64;
        c.S0 = 2;
        goto L7;
    L6:
        c.S2 = 64;
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 8, c.V0);
    L7:
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.V1 = p.ReadU32(c.V0 + 8);
        p.WriteU32(c.V0 + 8, 0);
        p.WriteU32(c.V0 + 12, c.V1);
        goto L23;
    L8:
        c.A2 = c.SP + 16;
        c.A0 = 2147942400;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = p.ReadU32(c.A0);
        c.V1 = p.ReadU32(c.A0 + 8);
        c.A1 = p.ReadU32(c.A0 + 8);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) goto L9;
        p.WriteU32(c.A0, c.V0);
        c.S0 = 3;
        goto L10;
    L9:
        p.WriteU32(c.A0, c.V0);
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        p.WriteU32(c.A0 + 8, c.V0);
    L10:
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 8);
    L11:
        p.WriteU32(c.V1 + 8, 0);
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 12, c.V0);
        goto L23;
    L12:
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A0 = p.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)p.ReadU16(c.V0 + 6);
        c.A0 += 3;
        p.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149221072;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        if (c.V0 == 0u) goto L14;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S1 = p.ReadU16(c.SP + 16);
        // Case 2 reads buffer offset 20 and probes 4 units back; case 3, at L16, reads offset 28
        // and probes 4 units forward.
        c.V1 = p.ReadU16(c.SP + 36);
        c.A0 = p.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)p.ReadU16(c.V0 + 6);
        c.A0 += c.V1;
        p.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 -= 4;
        c.A0 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149221148;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0u) goto L23;
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 12);
        // After a case 2 bounce, +8 = -|+12|. For +12 = 6: S0 = 0 and +8 = -6.
        if ((int)c.V0 <= 0) goto L13;
        c.S2 = 64;
        c.S0 = 0;
        goto L22;
    L13:
        c.S2 = 64;
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 12, c.V0);
        goto L21;
    L14:
        c.A2 = c.SP + 16;
        c.A0 = 2147942400;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = p.ReadU32(c.A0 + 4);
        c.V1 = p.ReadU32(c.A0 + 12);
        c.A1 = p.ReadU32(c.A0 + 12);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) goto L15;
        p.WriteU32(c.A0 + 4, c.V0);
        c.S0 = 1;
        goto L18;
    L15:
        p.WriteU32(c.A0 + 4, c.V0);
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        p.WriteU32(c.A0 + 12, c.V0);
        goto L18;
    L16:
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S3 = 2147745792;
        c.S3 -= 14404;
        c.A0 = p.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)p.ReadU16(c.V0 + 6);
        c.A0 -= 3;
        p.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149221336;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        if (c.V0 == 0u) goto L19;
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.S1 = p.ReadU16(c.SP + 16);
        c.V1 = p.ReadU16(c.SP + 44);
        c.A0 = p.ReadU16(c.V0 + 2);
        c.A1 = (uint)(short)p.ReadU16(c.V0 + 6);
        c.A0 += c.V1;
        p.WriteU16(c.V0 + 2, (ushort)c.A0);
        c.A0 += 4;
        c.A0 <<= 16;
        c.V0 = p.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 2149221412;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = p.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 == 0u) goto L23;
        c.V0 = c.S1 & 32768;
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 12);
        if ((int)c.V0 <= 0) goto L17;
        c.S2 = 64;
        c.S0 = 0;
        goto L18;
    L17:
        c.S2 = 64;
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 12, c.V0);
    L18:
        c.V0 = 2147942400;
        c.V0 = p.ReadU32(c.V0 - 15432);
        c.V1 = p.ReadU32(c.V0 + 12);
        p.WriteU32(c.V0 + 12, 0);
        p.WriteU32(c.V0 + 8, c.V1);
        goto L23;
    L19:
        c.A2 = c.SP + 16;
        c.A0 = 2147942400;
        c.A0 = p.ReadU32(c.A0 - 15432);
        c.S2 = 128;
        c.V0 = p.ReadU32(c.A0 + 4);
        c.V1 = p.ReadU32(c.A0 + 12);
        c.A1 = p.ReadU32(c.A0 + 12);
        c.V0 -= c.V1;
        if ((int)c.A1 <= 0) goto L20;
        p.WriteU32(c.A0 + 4, c.V0);
        c.S0 = 1;
        goto L21;
    L20:
        p.WriteU32(c.A0 + 4, c.V0);
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        p.WriteU32(c.A0 + 12, c.V0);
    L21:
        c.V1 = 2147942400;
        c.V1 = p.ReadU32(c.V1 - 15432);
        c.V0 = p.ReadU32(c.V1 + 12);
    L22:
        p.WriteU32(c.V1 + 12, 0);
        c.V0 = 0u - c.V0;
        p.WriteU32(c.V1 + 8, c.V0);
    L23:
        c.V0 = c.S1 & 32768;
        if (c.V0 != 0u) goto L30;
        c.V0 = c.S1 & 4096;
        goto L31;
    L30:
        c.V0 = c.S1 & 4096;
        c.S4 = 4;
    L31:
        if (c.V0 != 0u) goto L32;
        c.V0 = c.S1 & 8192;
        goto L33;
    L32:
        c.V0 = c.S1 & 8192;
        c.S4 = 8;
    L33:
        if (c.V0 != 0u) goto L34;
        c.V0 = c.S1 & 2048;
        goto L35;
    L34:
        c.V0 = c.S1 & 2048;
        c.S4 = 12;
    L35:
        if (c.V0 != 0u) goto L36;
        c.V0 = c.S1 & 16384;
        goto L37;
    L36:
        c.V0 = c.S1 & 16384;
        c.S5 = 32;
    L37:
        if (c.V0 != 0u) goto L38;
        c.V0 = c.S0 + c.S2;
        goto L39;
    L38:
        c.V0 = c.S0 + c.S2;
        c.S5 = 16;
    L39:
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 255;
        // Registers are restored from the same slots in reverse, and SP is released last.
        c.RA = p.ReadU32(c.SP + 80);
        c.S5 = p.ReadU32(c.SP + 76);
        c.S4 = p.ReadU32(c.SP + 72);
        c.S3 = p.ReadU32(c.SP + 68);
        c.S2 = p.ReadU32(c.SP + 64);
        c.S1 = p.ReadU32(c.SP + 60);
        c.S0 = p.ReadU32(c.SP + 56);
        c.SP += 88;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_EntityIntenseExplosion(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        // A zero halfword at +44 selects the setup branch. This method does not write +44 itself.
        c.V0 = p.ReadU16(c.S0 + 44);
        if (c.V0 != 0u) goto L0;
        c.A0 = 2149056512;
        c.A0 += 1296;
        c.RA = 2149221756;
        // The routine at 2149205396 receives the table address base+1296 in A0 before any field is
        // written.
        Dispatcher.Call(c, m, 2149205396);
        c.V0 = 33136;
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 5;
        p.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = 1;
        p.WriteU16(c.S0 + 86, (ushort)c.V0);
        // If any of bits 0xF0 of +48 is set, +22 becomes 33173 and byte +24 becomes 16; otherwise
        // they stay 33136 and 48.
        c.V0 = p.ReadU16(c.S0 + 48);
        c.V1 = 48;
        c.V0 &= 240;
        if (c.V0 != 0u) goto L1;
        p.WriteU8(c.S0 + 24, (byte)c.V1);
        goto L2;
    L1:
        p.WriteU8(c.S0 + 24, (byte)c.V1);
        c.V0 = 33173;
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = 16;
        p.WriteU8(c.S0 + 24, (byte)c.V0);
    L2:
        c.V0 = p.ReadU16(c.S0 + 48);
        c.V0 &= 65280;
        if (c.V0 != 0u) goto L3;
        c.V0 = c.V0 >> 8;
        goto L4;
    L3:
        c.V0 = c.V0 >> 8;
        p.WriteU16(c.S0 + 36, (ushort)c.V0);
    L4:
        c.V0 = p.ReadU16(c.S0 + 36);
        c.V0 += 8;
        p.WriteU16(c.S0 + 36, (ushort)c.V0);
        goto L5;
    L0:
        c.V0 = p.ReadU16(c.S0 + 82);
        c.V0++;
        p.WriteU16(c.S0 + 82, (ushort)c.V0);
        c.V0 = p.ReadU32(c.S0 + 4);
        c.V1 = p.ReadU16(c.S0 + 82);
        c.V0 -= 16384;
        c.V1 &= 1;
        if (c.V1 != 0u) goto L6;
        p.WriteU32(c.S0 + 4, c.V0);
        c.V0 = p.ReadU16(c.S0 + 86);
        c.V0++;
        p.WriteU16(c.S0 + 86, (ushort)c.V0);
        goto L7;
    L6:
        p.WriteU32(c.S0 + 4, c.V0);
    L7:
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 82);
        c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
        if (c.V0 != 0) goto L8;
        c.A0 = c.S0;
        c.RA = 2149221944;
        DestroyEntity_rcen(c, m);
    L8:
    L5:
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_InitializeUnkEntity(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V0 = p.ReadU16(c.S0 + 44);
        if (c.V0 != 0u) goto L0;
        c.A0 = 2149056512;
        c.A0 += 1296;
        c.RA = 2149222012;
        Dispatcher.Call(c, m, 2149205396);
        // Setup writes fixed values to +108, +26, +28, +84 and +86, and adds 16 to +36.
        c.V0 = 240;
        p.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = 416;
        p.WriteU16(c.S0 + 26, (ushort)c.V0);
        p.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 8;
        p.WriteU16(c.S0 + 84, (ushort)c.V0);
        c.V0 = 1;
        p.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 36);
        c.V1 = p.ReadU16(c.S0 + 48);
        c.V0 += 16;
        // A nonzero +48 is copied into +22; zero uses 33120 instead.
        if (c.V1 != 0u) goto L1;
        p.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = 33120;
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
        goto L2;
    L1:
        p.WriteU16(c.S0 + 36, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 48);
        p.WriteU16(c.S0 + 22, (ushort)c.V0);
    L2:
        c.V0 = p.ReadU16(c.S0 + 44);
        c.V0++;
        p.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L3;
    L0:
        c.RA = 2149222116;
        // On this path A0 still holds the entity pointer from entry when func_801A3C38 is called.
        func_801A3C38(c, m);
        c.A0 = 2149056512;
        c.A0 += 5192;
        c.A1 = c.S0;
        c.RA = 2149222132;
        // RCEN_AnimateEntity gets the table at base+5192 and the entity. A zero result destroys
        // the entity.
        RCEN_AnimateEntity(c, m);
        if (c.V0 != 0u) goto L4;
        c.A0 = c.S0;
        c.RA = 2149222148;
        DestroyEntity_rcen(c, m);
    L4:
    L3:
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_MakeEntityFromId(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP + 24, c.S2);
        // The arguments are the id in A0, the source entity in A1 and the target entity in A2.
        c.S2 = c.A1;
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 2149222208;
        // The target is passed to DestroyEntity_rcen before any field is written, so the values
        // written below are what the target keeps.
        DestroyEntity_rcen(c, m);
        p.WriteU16(c.S1 + 38, (ushort)c.S0);
        // Only the low 16 bits of the id index the word table at base+1108. Id 3 reads base+1120
        // and stores the word at +40.
        c.S0 &= 65535;
        c.S0 <<= 2;
        c.At = 2149056512;
        c.At += c.S0;
        c.V0 = p.ReadU32(c.At + 1108);
        p.WriteU32(c.S1 + 40, c.V0);
        c.V0 = p.ReadU16(c.S2 + 2);
        p.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 6);
        p.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 90);
        p.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 36);
        // The word at +52 always gets 3439329280 | 8192, whatever the source holds.
        c.V1 = 3439329280;
        p.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S2 + 84);
        c.V1 |= 8192;
        p.WriteU32(c.S1 + 52, c.V1);
        p.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V1 = p.ReadU16(c.S2 + 22);
        // If bit 0x8000 of the source's +22 is set, the target's +22 comes from the source's +106;
        // otherwise the source's +22 is copied.
        c.V0 = c.V1 & 32768;
        if (c.V0 != 0u) goto L0;
        p.WriteU16(c.S1 + 22, (ushort)c.V1);
        goto L1;
    L0:
        c.V0 = p.ReadU16(c.S2 + 106);
        p.WriteU16(c.S1 + 22, (ushort)c.V0);
    L1:
        c.RA = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCEN_MakeExplosions(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.SP -= 48;
        p.WriteU32(c.SP + 40, c.RA);
        p.WriteU32(c.SP + 36, c.S5);
        p.WriteU32(c.SP + 32, c.S4);
        p.WriteU32(c.SP + 28, c.S3);
        p.WriteU32(c.SP + 24, c.S2);
        p.WriteU32(c.SP + 20, c.S1);
        p.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149222404;
        Dispatcher.Call(c, m, 2149188716);
        // Two results from the routine at 2149188716 are taken once before the loop, so all six
        // children share them. S4 is in the range 0–3.
        c.S4 = c.V0 & 3;
        c.RA = 2149222412;
        Dispatcher.Call(c, m, 2149188716);
        c.V0 &= 15;
        c.V0 <<= 8;
        // S3 = ((result & 15) << 8) - 2048, which ranges from -2048 to 1792 in steps of 256. A
        // result of 3 gives -1280, stored as the halfword 64256.
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        // S2 is the start of the allocation range and S2+6016 its end; both go to RCEN_AllocEntity
        // on each pass.
        c.S2 = 2148007936;
        c.S2 -= 10152;
        c.S5 = 6;
        c.A0 = c.S2;
    L0:
        Interrupts.Poll(c, m);
        c.A1 = c.S2 + 6016;
        c.RA = 2149222452;
        RCEN_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 2;
        // A zero allocation skips that child, but the loop still counts it, so fewer than six may
        // appear.
        if (c.S0 == 0u) goto L1;
        c.A1 = 2147942400;
        c.A1 = p.ReadU32(c.A1 - 15432);
        c.A2 = c.S0;
        c.RA = 2149222480;
        // Each child is created with A0 = 2, the global entity pointer as A1 and the new entity as
        // A2.
        RCEN_CreateEntityFromEntity(c, m);
        c.V0 = c.S5 - c.S1;
        // Byte +133 counts down from 6 to 1 across the passes, while +128 and +132 get the shared
        // values.
        p.WriteU8(c.S0 + 133, (byte)c.V0);
        p.WriteU16(c.S0 + 128, (ushort)c.S3);
        p.WriteU8(c.S0 + 132, (byte)c.S4);
    L1:
        c.S1 += 1;
        c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
        if (c.V0 == 0u) goto L2;
        // A0 is reloaded before looping because the calls overwrite it.
        c.A0 = c.S2;
        goto L0;
    L2:
        c.A0 = c.S2;
        c.RA = p.ReadU32(c.SP + 40);
        c.S5 = p.ReadU32(c.SP + 36);
        c.S4 = p.ReadU32(c.SP + 32);
        c.S3 = p.ReadU32(c.SP + 28);
        c.S2 = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 48;
        return;
    }

}
