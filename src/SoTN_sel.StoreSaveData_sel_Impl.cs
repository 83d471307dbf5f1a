/*
 * Builds a fixed-layout save record from memory and copies it back. StoreSaveData_sel_Impl takes a
 * destination pointer in A0, a number in A1 and a value in A2. It clears 8192 bytes at the
 * destination and assembles a 512-byte image on its stack: four fixed bytes, a text line built
 * with strcat, and the areas handed to GetSavePalette_sel and GetSaveIcon_sel. That image goes to
 * offset 0, and copies of fixed memory regions and scalar fields follow it, with 4556 stamped at
 * offset 564. ApplySaveData_sel wraps ApplySaveData_sel_Impl in hooks; the implementation checks
 * the stamp and copies the same regions back, so both methods must agree on every offset.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;


namespace Recompiled {
    public static partial class SoTN_sel {

/// <summary>
/// S0 to S4 and RA are saved in a 624-byte frame and restored before returning. A1 appears in the
/// text as A1+1, and A2 is kept in S3 for the palette and icon calls and is also stored at record
/// offset 544.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void StoreSaveData_sel_Impl(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    // Frame layout: SP+16..527 holds the 512-byte image that is copied out, SP+528..534 is scratch
    // for a digit template, and SP+600..620 holds the saved registers.
    c.SP = (c.SP - 624u);
    mem.WriteU32(c.SP + 616, c.S4);
    c.S4 = c.A0;
    c.A3 = c.A1;
    mem.WriteU32(c.SP + 612, c.S3);
    c.S3 = c.A2;
    c.V0 = c.S4;
    mem.WriteU32(c.SP + 600, c.S0);
    // Clears 2048 words, as S0 counts from 2047 down to -1, which is 8192 bytes. The record only
    // uses offsets 0..4555, so everything past that stays zero.
    c.S0 = 2047;
    mem.WriteU32(c.SP + 620, c.RA);
    mem.WriteU32(c.SP + 608, c.S2);
    mem.WriteU32(c.SP + 604, c.S1);
LAB_80046420:
    Interrupts.Poll(c, m);
    mem.WriteU32(c.V0, 0);
    c.S0 = (c.S0 - 1u);
    if ((int)c.S0 < 0)
        goto LAB_80046484;
    c.V0 = (c.V0 + 4u);
    goto LAB_80046420;
LAB_80046484:
    c.V0 = (c.V0 + 4u);
    // Writes four fixed bytes at SP+16..19, then clears 92 bytes from SP+111 down to SP+20 (S0
    // runs 91 to -1). The text area therefore starts empty, and any room the text does not use is
    // zero.
    c.S0 = 91;
    c.V1 = (c.SP + 111u);
    c.V0 = 83;
    mem.WriteU8(c.SP + 16, (byte)c.V0);
    c.V0 = 67;
    mem.WriteU8(c.SP + 17, (byte)c.V0);
    c.V0 = 19;
    mem.WriteU8(c.SP + 18, (byte)c.V0);
    c.V0 = 1;
    mem.WriteU8(c.SP + 19, (byte)c.V0);
LAB_80046488:
    Interrupts.Poll(c, m);
    mem.WriteU8(c.V1, (byte)0);
    c.S0 = (c.S0 - 1u);
    if ((int)c.S0 < 0)
        goto LAB_8004650c;
    c.V1 = (c.V1 - 1u);
    goto LAB_80046488;
LAB_8004650c:
    c.V1 = (c.V1 - 1u);
    // Copies 25 bytes of fixed data, six words and one byte, from 0x801A0000 + 32760 to SP+20.
    // These form the start of the text.
    c.A1 = 2149187584;
    c.A1 = (c.A1 + 32760u);
    c.V0 = mem.ReadU32(c.A1 + 0);
    c.V1 = mem.ReadU32(c.A1 + 4);
    c.A0 = mem.ReadU32(c.A1 + 8);
    mem.WriteU32(c.SP + 20, c.V0);
    mem.WriteU32(c.SP + 24, c.V1);
    mem.WriteU32(c.SP + 28, c.A0);
    c.V0 = mem.ReadU32(c.A1 + 12);
    c.V1 = mem.ReadU32(c.A1 + 16);
    c.A0 = mem.ReadU32(c.A1 + 20);
    mem.WriteU32(c.SP + 32, c.V0);
    mem.WriteU32(c.SP + 36, c.V1);
    mem.WriteU32(c.SP + 40, c.A0);
    c.V0 = (uint)(sbyte)mem.ReadU8(c.A1 + 24);
    mem.WriteU8(c.SP + 44, (byte)c.V0);
    // A1+1 goes into a template at SP+528 by adding digit values to its bytes. Below 9 (signed
    // compare) there is one digit, in byte 529. From 9 up, the tens go to byte 529 and the ones to
    // byte 531.
    c.V0 = ((int)c.A3 < 9) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_800464e8;
    c.A2 = (c.SP + 20u);
    c.V0 = 1717960704;
    c.V0 = (c.V0 | 26215);
    c.A3 = (c.A3 + 1u);
    // Taking the high word of a multiply by 0x66666667, shifting it right by 2 and subtracting the
    // sign bit gives signed division by 10. Example: A1 = 11 gives A3 = 12, so quotient 1 is added
    // to byte 529 and remainder 12 - 10 = 2 to byte 531.
    long tmp0 = (long)(int)c.A3 * (long)(int)c.V0;
    c.LO = (uint)tmp0;
    c.HI = (uint)(tmp0 >> 32);
    c.V0 = 2149253120;
    c.V0 = mem.ReadU32(c.V0 - 32748);
    c.V1 = 2149253120;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 32744);
    mem.WriteU32(c.SP + 528, c.V0);
    mem.WriteU8(c.SP + 532, (byte)c.V1);
    c.A0 = c.A2;
    c.A1 = (c.SP + 528u);
    c.A2 = (uint)((int)c.A3 >> 31);
    c.V1 = mem.ReadU8(c.SP + 529);
    c.V0 = c.HI;
    c.V0 = (uint)((int)c.V0 >> 2);
    c.V0 = (c.V0 - c.A2);
    c.V1 = (c.V1 + c.V0);
    mem.WriteU8(c.SP + 529, (byte)c.V1);
    c.V1 = (c.V0 << 2);
    c.V1 = (c.V1 + c.V0);
    c.V1 = (c.V1 << 1);
    c.V0 = mem.ReadU8(c.SP + 531);
    c.A3 = (c.A3 - c.V1);
    c.V0 = (c.V0 + c.A3);
    mem.WriteU8(c.SP + 531, (byte)c.V0);
    goto LAB_80046758;
LAB_800464e8:
    c.A2 = (c.SP + 20u);
    c.V0 = 2149253120;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 - 32740);
    c.V1 = 2149253120;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 32738);
    mem.WriteU16(c.SP + 528, (ushort)c.V0);
    mem.WriteU8(c.SP + 530, (byte)c.V1);
    c.A0 = c.A2;
    c.A1 = (c.SP + 528u);
    c.V0 = mem.ReadU8(c.SP + 529);
    // One-digit case: A1 = 3 adds 4 to byte 529 of the 3-byte template.
    c.V1 = (c.A3 + 1u);
    c.V0 = (c.V0 + c.V1);
    mem.WriteU8(c.SP + 529, (byte)c.V0);
LAB_80046758:
    c.S1 = 7;
    c.RA = 0x801B8F8C;
    // Appends the filled template at SP+528 to the text at SP+20; both branches set A0 and A1 for
    // this call.
    SoTN_main.strcat(c, m);
    c.A1 = 2149187584;
    // Appends a fixed string from 0x801A0000 + 32332. The same string is appended again after the
    // translated name.
    c.A1 = (c.A1 + 32332u);
    c.A0 = (c.SP + 20u);
    c.RA = 0x801B8F9C;
    SoTN_main.strcat(c, m);
    // Trims trailing bytes equal to 32 from the 8-byte buffer at 0x80090000 + 31632. S1 walks from
    // index 7 toward 1 and stops at the first other byte, so it ends as the last index kept. If
    // indices 7 down to 1 all match, S1 ends at 0 and index 0 is still processed.
    c.V1 = 32;
LAB_80046774:
    Interrupts.Poll(c, m);
    c.At = 2148073472;
    c.At = (c.At + c.S1);
    c.V0 = mem.ReadU8(c.At + 31632);
    if (c.V0 == c.V1)
        goto LAB_80046794;
    c.S0 = 0;
    goto LAB_800467c4;
LAB_80046794:
    c.S0 = 0;
    c.S1 = (c.S1 - 1u);
    if ((int)c.S1 > 0)
        goto LAB_80046774;
LAB_800467c4:
    c.V0 = (c.S1 + 1u);
    if ((int)c.V0 <= 0)
        goto LAB_80046818;
    c.V1 = 0;
    c.S2 = 2149056512;
    c.S2 = (c.S2 + 9156u);
LAB_800467d8:
    Interrupts.Poll(c, m);
    c.At = 2148073472;
    c.At = (c.At + c.S0);
    c.A0 = mem.ReadU8(c.At + 31632);
    c.A1 = c.S2;
LAB_800467e4:
    Interrupts.Poll(c, m);
    c.At = 2149056512;
    c.At = (c.At + c.V1);
    c.V0 = mem.ReadU8(c.At + 9120);
    if (c.A0 != c.V0)
        goto LAB_800467fc;
    c.V1 = (c.V1 + 1u);
    // A1 has advanced in step with V1 to the entry's address, so this load fetches the pointer
    // that is handed to strcat.
    c.A1 = mem.ReadU32(c.A1 + 0);
    c.A0 = (c.SP + 20u);
    c.RA = 0x801B900C;
    SoTN_main.strcat(c, m);
    c.S0 = (c.S0 + 1u);
    goto LAB_80046808;
LAB_800467fc:
    c.V1 = (c.V1 + 1u);
    c.V0 = ((int)c.V1 < 32) ? 1u : 0u;
    if (c.V0 == 0)
        goto LAB_80046804;
    c.A1 = (c.A1 + 4u);
    goto LAB_800467e4;
LAB_80046804:
    c.A1 = (c.A1 + 4u);
    c.S0 = (c.S0 + 1u);
LAB_80046808:
    c.V0 = (c.S1 + 1u);
    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
    if (c.V0 == 0)
        goto LAB_80046818;
    // V1 restarts at 0 so that every byte is compared against the whole table.
    c.V1 = 0;
    goto LAB_800467d8;
LAB_80046818:
    c.V1 = 0;
    c.S1 = (c.SP + 20u);
    c.A1 = 2149187584;
    c.A1 = (c.A1 + 32332u);
    c.A0 = c.S1;
    c.RA = 0x801B9048;
    SoTN_main.strcat(c, m);
    c.A0 = 291766272;
    c.V1 = 2147745792;
    c.V1 = mem.ReadU32(c.V1 - 14496);
    c.A0 = (c.A0 | 36177);
    // V0 = ((V1*3)*8 + V1)*4 = 100*V1, computed in 32 bits from the word at 0x80040000 - 14496.
    c.V0 = (c.V1 << 1);
    c.V0 = (c.V0 + c.V1);
    c.V0 = (c.V0 << 3);
    c.V0 = (c.V0 + c.V1);
    c.V0 = (c.V0 << 2);
    // Taking the high word of an unsigned multiply by 0x11648D51 and shifting it by 6 divides by
    // 942 and rounds down. Example: V1 = 471 gives 47100/942 = 50.
    ulong tmp1 = (ulong)c.V0 * (ulong)c.A0;
    c.LO = (uint)tmp1;
    c.HI = (uint)(tmp1 >> 32);
    c.V0 = c.HI;
    c.S0 = (c.V0 >> 6);
    // S0 gets as many digits as it needs: three from 100 up, two from 10 up, otherwise one. Each
    // case uses its own template copied to SP+528.
    c.V0 = ((int)c.S0 < 100) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_800468f4;
    c.V0 = ((int)c.S0 < 10) ? 1u : 0u;
    c.V0 = 1374355456;
    c.V0 = (c.V0 | 34079);
    // 0x51EB851F with a shift of 5 divides by 100, and 0x66666667 with a shift of 2 divides by 10.
    // For S0 = 123, the hundreds digit 1 goes to byte 529, the tens 12 - 10 = 2 to byte 531, and
    // the ones 123 - 120 = 3 to byte 533.
    long tmp2 = (long)(int)c.S0 * (long)(int)c.V0;
    c.LO = (uint)tmp2;
    c.HI = (uint)(tmp2 >> 32);
    c.V0 = 1717960704;
    c.V1 = c.HI;
    c.V0 = (c.V0 | 26215);
    c.A3 = (uint)((int)c.S0 >> 31);
    long tmp3 = (long)(int)c.S0 * (long)(int)c.V0;
    c.LO = (uint)tmp3;
    c.HI = (uint)(tmp3 >> 32);
    c.V0 = 2149253120;
    c.V0 = mem.ReadU32(c.V0 - 32736);
    c.A0 = 2149253120;
    c.A0 = (uint)(short)mem.ReadU16(c.A0 - 32732);
    c.A1 = 2149253120;
    c.A1 = (uint)(sbyte)mem.ReadU8(c.A1 - 32730);
    mem.WriteU32(c.SP + 528, c.V0);
    mem.WriteU16(c.SP + 532, (ushort)c.A0);
    mem.WriteU8(c.SP + 534, (byte)c.A1);
    c.A0 = c.S1;
    c.A1 = (c.SP + 528u);
    c.V1 = (uint)((int)c.V1 >> 5);
    c.V0 = mem.ReadU8(c.SP + 529);
    c.V1 = (c.V1 - c.A3);
    c.V0 = (c.V0 + c.V1);
    mem.WriteU8(c.SP + 529, (byte)c.V0);
    c.V0 = (c.V1 << 2);
    c.V0 = (c.V0 + c.V1);
    c.V0 = (c.V0 << 1);
    c.V1 = mem.ReadU8(c.SP + 531);
    c.A2 = c.HI;
    c.A2 = (uint)((int)c.A2 >> 2);
    c.A2 = (c.A2 - c.A3);
    c.V0 = (c.A2 - c.V0);
    c.V1 = (c.V1 + c.V0);
    c.V0 = (c.A2 << 2);
    c.V0 = (c.V0 + c.A2);
    c.V0 = (c.V0 << 1);
    mem.WriteU8(c.SP + 531, (byte)c.V1);
    c.V1 = mem.ReadU8(c.SP + 533);
    c.V0 = (c.S0 - c.V0);
    c.V1 = (c.V1 + c.V0);
    mem.WriteU8(c.SP + 533, (byte)c.V1);
    goto LAB_80046988;
LAB_800468f4:
    c.V0 = ((int)c.S0 < 10) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_80046960;
    c.V0 = 1717960704;
    c.V0 = (c.V0 | 26215);
    // Two-digit case, using the same template as the number above. S0 = 47 adds 4 to byte 529 and
    // 7 to byte 531.
    long tmp4 = (long)(int)c.S0 * (long)(int)c.V0;
    c.LO = (uint)tmp4;
    c.HI = (uint)(tmp4 >> 32);
    c.V0 = 2149253120;
    c.V0 = mem.ReadU32(c.V0 - 32748);
    c.V1 = 2149253120;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 32744);
    mem.WriteU32(c.SP + 528, c.V0);
    mem.WriteU8(c.SP + 532, (byte)c.V1);
    c.A0 = c.S1;
    c.A1 = (c.SP + 528u);
    c.A2 = (uint)((int)c.S0 >> 31);
    c.V0 = mem.ReadU8(c.SP + 529);
    c.V1 = c.HI;
    c.V1 = (uint)((int)c.V1 >> 2);
    c.V1 = (c.V1 - c.A2);
    c.V0 = (c.V0 + c.V1);
    mem.WriteU8(c.SP + 529, (byte)c.V0);
    c.V0 = (c.V1 << 2);
    c.V0 = (c.V0 + c.V1);
    c.V0 = (c.V0 << 1);
    c.V1 = mem.ReadU8(c.SP + 531);
    c.V0 = (c.S0 - c.V0);
    c.V1 = (c.V1 + c.V0);
    mem.WriteU8(c.SP + 531, (byte)c.V1);
    goto LAB_80046988;
LAB_80046960:
    c.V0 = 1717960704;
    c.V0 = 2149253120;
    c.V0 = (uint)(short)mem.ReadU16(c.V0 - 32740);
    c.V1 = 2149253120;
    c.V1 = (uint)(sbyte)mem.ReadU8(c.V1 - 32738);
    mem.WriteU16(c.SP + 528, (ushort)c.V0);
    mem.WriteU8(c.SP + 530, (byte)c.V1);
    c.A0 = c.S1;
    c.V0 = mem.ReadU8(c.SP + 529);
    c.A1 = (c.SP + 528u);
    // One-digit case: S0 is added to byte 529 directly.
    c.V0 = (c.V0 + c.S0);
    mem.WriteU8(c.SP + 529, (byte)c.V0);
LAB_80046988:
    c.RA = 0x801B91CC;
    // Appends the filled template, then a final fixed string from 0x801B0000 - 32728, which
    // completes the text at SP+20.
    SoTN_main.strcat(c, m);
    c.A1 = 2149253120;
    c.A1 = (c.A1 - 32728);
    c.A0 = (c.SP + 20u);
    c.RA = 0x801B91DC;
    SoTN_main.strcat(c, m);
    // The palette and icon routines receive SP+112 and SP+144, both inside the 512-byte stack
    // image copied next, plus the value kept in S3.
    c.A0 = (c.SP + 112u);
    c.A1 = c.S3;
    c.RA = 0x801B91E8;
    GetSavePalette_sel(c, m);
    c.A0 = (c.SP + 144u);
    c.A1 = c.S3;
    c.RA = 0x801B91F4;
    GetSaveIcon_sel(c, m);
    // Copies SP+16..527 to the record start, 16 bytes per pass, until A2 reaches SP+528. If either
    // address is not a multiple of 4, partial-word left/right loads and stores are used; otherwise
    // whole words are. T2, T3 and T4 hold record offsets 568, 1388 and 1464 for the copies further
    // down.
    c.T0 = c.S4;
    c.A3 = c.T0;
    c.A2 = (c.SP + 16u);
    c.V0 = (c.A2 | c.T0);
    c.V0 = (c.V0 & 3u);
    c.T2 = (c.T0 + 568u);
    c.T3 = (c.T0 + 1388u);
    if (c.V0 == 0)
        goto LAB_80046a30;
    c.T4 = (c.T0 + 1464u);
    c.T1 = (c.SP + 528u);
LAB_80046a00:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
    c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0);
    c.V1 = mem.ReadWordLeft(c.V1, c.A2 + 7);
    c.V1 = mem.ReadWordRight(c.V1, c.A2 + 4);
    c.A0 = mem.ReadWordLeft(c.A0, c.A2 + 11);
    c.A0 = mem.ReadWordRight(c.A0, c.A2 + 8);
    c.A1 = mem.ReadWordLeft(c.A1, c.A2 + 15);
    c.A1 = mem.ReadWordRight(c.A1, c.A2 + 12);
    mem.WriteWordLeft(c.A3 + 3, c.V0);
    mem.WriteWordRight(c.A3 + 0, c.V0);
    mem.WriteWordLeft(c.A3 + 7, c.V1);
    mem.WriteWordRight(c.A3 + 4, c.V1);
    mem.WriteWordLeft(c.A3 + 11, c.A0);
    mem.WriteWordRight(c.A3 + 8, c.A0);
    mem.WriteWordLeft(c.A3 + 15, c.A1);
    mem.WriteWordRight(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046a7c;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046a00;

LAB_80046a30:
    c.T4 = (c.T0 + 1464u);
    c.T1 = (c.SP + 528u);
LAB_80046a3c:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    c.A1 = mem.ReadU32(c.A2 + 12);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    mem.WriteU32(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046a7c;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046a3c;

LAB_80046a7c:
    c.A3 = (c.A3 + 16u);
    // Copies 10 bytes from the buffer trimmed above, at 0x80090000 + 31632, to record offsets
    // 512..521.
    c.S0 = 0;
LAB_80046a8c:
    Interrupts.Poll(c, m);
    c.V1 = (c.T0 + c.S0);
    c.At = 2148073472;
    c.At = (c.At + c.S0);
    c.V0 = mem.ReadU8(c.At + 31632);
    c.S0 = (c.S0 + 1u);
    mem.WriteU8(c.V1 + 512, (byte)c.V0);
    c.V0 = ((int)c.S0 < 10) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_80046a8c;
    c.V1 = (c.T0 + c.S0);
    // Scalar fields fill offsets 524..564. Offsets 524..540 take words from 0x80090000 + 31720,
    // 31728, 31792, 31796 and 31800, and offset 544 takes S3. Offsets 548..560 take further words
    // and halfwords, and only these are written back one by one by ApplySaveData_sel_Impl.
    c.V1 = 2148073472;
    c.V1 = (c.V1 + 31720);
    c.V0 = mem.ReadU32(c.V1 + 0);
    c.A0 = 2147745792;
    c.A0 = mem.ReadU32(c.A0 - 16928);
    c.A1 = 2147745792;
    c.A1 = mem.ReadU32(c.A1 - 13920);
    c.A2 = 2147745792;
    // Only the low 16 bits of the word at 0x80040000 - 14496 are stored, at offset 554.
    c.A2 = mem.ReadU16(c.A2 - 14496);
    mem.WriteU32(c.T0 + 524, c.V0);
    c.V0 = 2148073472;
    c.V0 = mem.ReadU32(c.V0 + 31728);
    mem.WriteU32(c.T0 + 528, c.V0);
    c.V0 = 2148073472;
    c.V0 = mem.ReadU32(c.V0 + 31792);
    mem.WriteU32(c.T0 + 532, c.V0);
    c.V0 = 2148073472;
    c.V0 = mem.ReadU32(c.V0 + 31796);
    mem.WriteU32(c.T0 + 536, c.V0);
    c.A3 = 2148073472;
    c.A3 = mem.ReadU32(c.A3 + 31800);
    c.V0 = 2148073472;
    c.V0 = mem.ReadU16(c.V0 + 29856);
    // T1 and A2 bound the 816 bytes from 0x80090000 + 31076 to 31892. With the extra word after
    // the loop, 820 bytes land at offsets 568..1387, and this region includes the buffer and words
    // read above.
    c.T1 = (c.V1 - 644u);
    mem.WriteU32(c.T0 + 544, c.S3);
    mem.WriteU32(c.T0 + 548, c.A0);
    mem.WriteU32(c.T0 + 560, c.A1);
    mem.WriteU16(c.T0 + 554, (ushort)c.A2);
    mem.WriteU16(c.T0 + 552, (ushort)c.V0);
    mem.WriteU32(c.T0 + 540, c.A3);
    c.V0 = 2147942400;
    c.V0 = mem.ReadU16(c.V0 + 12464);
    c.A2 = (c.V1 + 172u);
    mem.WriteU16(c.T0 + 556, (ushort)c.V0);
    c.V1 = 2147942400;
    c.V1 = mem.ReadU16(c.V1 + 12468);
    // 4556 at offset 564 is the stamp that ApplySaveData_sel_Impl requires. It also equals the
    // record's length, because the last field written is the word at 4552..4555.
    c.V0 = 4556;
    mem.WriteU32(c.T0 + 564, c.V0);
    mem.WriteU16(c.T0 + 558, (ushort)c.V1);
LAB_80046b40:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.T1 + 0);
    c.V1 = mem.ReadU32(c.T1 + 4);
    c.A0 = mem.ReadU32(c.T1 + 8);
    c.A1 = mem.ReadU32(c.T1 + 12);
    mem.WriteU32(c.T2 + 0, c.V0);
    mem.WriteU32(c.T2 + 4, c.V1);
    mem.WriteU32(c.T2 + 8, c.A0);
    mem.WriteU32(c.T2 + 12, c.A1);
    c.T1 = (c.T1 + 16u);
    if (c.T1 == c.A2)
        goto LAB_80046b8c;
    c.T2 = (c.T2 + 16u);
    goto LAB_80046b40;
LAB_80046b8c:
    c.T2 = (c.T2 + 16u);
    c.V0 = mem.ReadU32(c.T1 + 0);
    mem.WriteU32(c.T2 + 0, c.V0);
    // Copies 76 bytes from 0x80040000 - 13912 (four 16-byte passes plus three words) to offsets
    // 1388..1463.
    c.A3 = c.T3;
    c.A2 = 2147745792;
    c.A2 = (c.A2 - 13912u);
    c.T1 = (c.A2 + 64u);
LAB_80046ba8:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    c.A1 = mem.ReadU32(c.A2 + 12);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    mem.WriteU32(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046bf0;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046ba8;
LAB_80046bf0:
    c.A3 = (c.A3 + 16u);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    // Copies 272 bytes from 0x80040000 - 13832 to offsets 1464..1735. The length is a whole number
    // of passes, so no tail copy follows.
    c.A3 = c.T4;
    c.A2 = 2147745792;
    c.A2 = (c.A2 - 13832u);
    c.T1 = (c.A2 + 272u);
LAB_80046c18:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    c.A1 = mem.ReadU32(c.A2 + 12);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    mem.WriteU32(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046c60;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046c18;
LAB_80046c60:
    c.A3 = (c.A3 + 16u);
    // Copies 768 bytes from 0x80040000 - 16916, one byte at a time, to offsets 1736..2503.
    c.S0 = 0;
LAB_80046c70:
    Interrupts.Poll(c, m);
    c.V1 = (c.T0 + c.S0);
    c.At = 2147745792;
    c.At = (c.At + c.S0);
    c.V0 = mem.ReadU8(c.At - 16916);
    c.S0 = (c.S0 + 1u);
    mem.WriteU8(c.V1 + 1736, (byte)c.V0);
    c.V0 = ((int)c.S0 < 768) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_80046c70;
    c.V1 = (c.T0 + c.S0);
    // Copies 2048 bytes from 0x80070000 - 17548 to offsets 2504..4551.
    c.S0 = 0;
LAB_80046cb0:
    Interrupts.Poll(c, m);
    c.V1 = (c.T0 + c.S0);
    c.At = 2147942400;
    c.At = (c.At + c.S0);
    c.V0 = mem.ReadU8(c.At - 17548);
    c.S0 = (c.S0 + 1u);
    mem.WriteU8(c.V1 + 2504, (byte)c.V0);
    c.V0 = ((int)c.S0 < 2048) ? 1u : 0u;
    if (c.V0 != 0)
        goto LAB_80046cb0;
    // Copies the word at 0x80090000 + 30904 to offset 4552, the record's last field.
    c.V0 = 2148073472;
    c.V0 = mem.ReadU32(c.V0 + 30904);
    mem.WriteU32(c.T0 + 4552, c.V0);
    c.RA = mem.ReadU32(c.SP + 620);
    c.S4 = mem.ReadU32(c.SP + 616);
    c.S3 = mem.ReadU32(c.SP + 612);
    c.S2 = mem.ReadU32(c.SP + 608);
    c.S1 = mem.ReadU32(c.SP + 604);
    c.S0 = mem.ReadU32(c.SP + 600);
    c.SP = (c.SP + 624u);
    return;
}

/// <summary>
/// Runs ApplySaveData_sel_Impl only when PreHook.Run returns true, and in that case calls
/// GameHooks.OnApplySaveData afterwards. When the pre-hook returns false, neither of them runs.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ApplySaveData_sel(CpuContext c, IMemory m) {
    if (!PreHook.Run(GameHooks.PreApplySaveData, c, m))
        return;
    ApplySaveData_sel_Impl(c, m);
    GameHooks.OnApplySaveData(c, m);
}

/// <summary>
/// A0 points at a record laid out by StoreSaveData_sel_Impl. The method returns V0 = 0 after
/// restoring. If the word at offset 564 is not 4556, it returns V0 = 0xFFFFFFFF without writing any
/// memory.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ApplySaveData_sel_Impl(CpuContext c, IMemory m) {
    PSMemory mem = (PSMemory)m;
    c.T0 = c.A0;
    c.V1 = mem.ReadU32(c.T0 + 564);
    c.V0 = 4556;
    if (c.V1 != c.V0)
        goto LAB_80046d90;
    c.V0 = (uint.MaxValue);
    c.T3 = (c.T0 + 1388u);
    c.T4 = (c.T0 + 1464u);
    c.T1 = 2148073472;
    c.T1 = (c.T1 + 31076);
    // The halfwords at offsets 552..558 are written back as full 32-bit words: 552 is
    // sign-extended, and 554, 556 and 558 are zero-extended. The upper half of each target word is
    // therefore replaced, not kept.
    c.V1 = (uint)(short)mem.ReadU16(c.T0 + 552);
    c.A0 = mem.ReadU32(c.T0 + 548);
    c.A1 = mem.ReadU32(c.T0 + 560);
    c.A2 = mem.ReadU16(c.T0 + 554);
    c.V0 = mem.ReadU16(c.T0 + 556);
    // Copies 816 bytes from offset 568 until A3 reaches offset 1384, then one more word. This
    // restores the 820 bytes at 0x80090000 + 31076.
    c.A3 = (c.T0 + 568u);
    c.At = 2147942400;
    mem.WriteU32(c.At + 12464, c.V0);
    c.V0 = mem.ReadU16(c.T0 + 558);
    c.T2 = (c.T0 + 1384u);
    c.At = 2148073472;
    mem.WriteU32(c.At + 29856, c.V1);
    c.At = 2147745792;
    mem.WriteU32(c.At - 16928, c.A0);
    c.At = 2147745792;
    mem.WriteU32(c.At - 13920, c.A1);
    c.At = 2147745792;
    mem.WriteU32(c.At - 14496, c.A2);
    c.At = 2147942400;
    mem.WriteU32(c.At + 12468, c.V0);
LAB_80046d18:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A3 + 0);
    c.V1 = mem.ReadU32(c.A3 + 4);
    c.A0 = mem.ReadU32(c.A3 + 8);
    c.A1 = mem.ReadU32(c.A3 + 12);
    mem.WriteU32(c.T1 + 0, c.V0);
    mem.WriteU32(c.T1 + 4, c.V1);
    mem.WriteU32(c.T1 + 8, c.A0);
    mem.WriteU32(c.T1 + 12, c.A1);
    c.A3 = (c.A3 + 16u);
    if (c.A3 == c.T2)
        goto LAB_80046d5c;
    c.T1 = (c.T1 + 16u);
    goto LAB_80046d18;
LAB_80046d5c:
    c.T1 = (c.T1 + 16u);
    c.V0 = mem.ReadU32(c.A3 + 0);
    mem.WriteU32(c.T1 + 0, c.V0);
    // Restores 76 bytes from offset 1388 to 0x80040000 - 13912: 64 bytes in the loop and three
    // words after it.
    c.A3 = 2147745792;
    c.A3 = (c.A3 - 13912u);
    c.A2 = c.T3;
    c.T1 = (c.A2 + 64u);
LAB_80046d88:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    c.A1 = mem.ReadU32(c.A2 + 12);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    mem.WriteU32(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046da4;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046d88;

LAB_80046da4:
    c.A3 = (c.A3 + 16u);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    // The 272-byte restore to 0x80040000 - 13832 covers the words at -13568 and -13564. Their
    // current values are held in T2 and T3 and OR-ed into the loaded values, so set bits there are
    // never cleared. For example, current binary 0101 with saved 0011 ends as 0111.
    c.V0 = 2147745792;
    c.V0 = (c.V0 - 13568u);
    c.A3 = (c.V0 - 264u);
    c.A2 = c.T4;
    c.T1 = (c.A2 + 272u);
    c.T2 = mem.ReadU32(c.V0 + 0);
    c.T3 = 2147745792;
    c.T3 = mem.ReadU32(c.T3 - 13564u);
LAB_80046dc0:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32(c.A2 + 0);
    c.V1 = mem.ReadU32(c.A2 + 4);
    c.A0 = mem.ReadU32(c.A2 + 8);
    c.A1 = mem.ReadU32(c.A2 + 12);
    mem.WriteU32(c.A3 + 0, c.V0);
    mem.WriteU32(c.A3 + 4, c.V1);
    mem.WriteU32(c.A3 + 8, c.A0);
    mem.WriteU32(c.A3 + 12, c.A1);
    c.A2 = (c.A2 + 16u);
    if (c.A2 == c.T1)
        goto LAB_80046dfc;
    c.A3 = (c.A3 + 16u);
    goto LAB_80046dc0;
LAB_80046dfc:
    c.A3 = (c.A3 + 16u);
    c.A1 = 0;
    c.V0 = 2147745792;
    c.V0 = (c.V0 - 13568u);
    c.V1 = mem.ReadU32(c.V0 + 0);
    c.A0 = 2147745792;
    c.A0 = mem.ReadU32(c.A0 - 13564u);
    c.V1 = (c.T2 | c.V1);
    c.A0 = (c.T3 | c.A0);
    mem.WriteU32(c.V0 + 0, c.V1);
    c.At = 2147745792;
    mem.WriteU32(c.At - 13564, c.A0);
    // Restores 768 bytes from offset 1736 to 0x80040000 - 16916, then 2048 bytes from offset 2504
    // to 0x80070000 - 17548.
    c.V0 = (c.T0 + c.A1);
LAB_80046efc:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU8(c.V0 + 1736);
    c.At = 2147745792;
    c.At = (c.At + c.A1);
    mem.WriteU8(c.At - 16916, (byte)c.V0);
    c.A1 = (c.A1 + 1u);
    c.V0 = ((int)c.A1 < 768) ? 1u : 0u;
    if (c.V0 == 0)
        goto LAB_80046f2c;
    c.V0 = (c.T0 + c.A1);
    goto LAB_80046efc;
LAB_80046f2c:
    c.V0 = (c.T0 + c.A1);
    c.A1 = 0;
    c.V0 = (c.T0 + c.A1);
LAB_80046f44:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU8(c.V0 + 2504);
    c.At = 2147942400;
    c.At = (c.At + c.A1);
    mem.WriteU8(c.At - 17548, (byte)c.V0);
    c.A1 = (c.A1 + 1u);
    c.V0 = ((int)c.A1 < 2048) ? 1u : 0u;
    if (c.V0 == 0)
        goto LAB_80046f74;
    c.V0 = (c.T0 + c.A1);
    goto LAB_80046f44;
LAB_80046f74:
    c.V0 = (c.T0 + c.A1);
    // Restores the word at offset 4552 to 0x80090000 + 30904 and reports success with V0 = 0.
    c.V1 = mem.ReadU32(c.T0 + 4552);
    c.V0 = 0;
    c.At = 2148073472;
    mem.WriteU32(c.At + 30904, c.V1);
    return;

LAB_80046d90:
    c.V0 = (uint.MaxValue);
    return;
}

}}
