/*
 * Walks a chain of 52-byte records that starts at 0x80086FEC plus 52 times the index read from
 * S7+100, following the pointer at offset 0 of each record until it reads zero. A position counter
 * kept at SP+16 tells each record where it sits in the chain. The first record gets four points
 * set from the halfwords at S7+2 and S7+6, moved by rcos and rsin results scaled by 21/4096. Each
 * later record uses bytes at S7+139, S7+143 and S7+147 plus its position as state. While its flag
 * is set it steps through a table of byte triples, or copies the first record's points when asked
 * to.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo6 {

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C5A58(CpuContext c, IMemory m) {
PSMemory psm = (PSMemory)m;
c.V1 = psm.ReadU32(c.S7 + 100U);
c.A0 = 2148007936U; // 80080000
c.A0 = c.A0 + 28652U; // 6FEC
psm.WriteU32(c.SP + 16U, 0U);
// Shifts and adds build index*52: 2v+v=3v, <<2 gives 12v, +v gives 13v, <<2 gives 52v. For
// example, index 2 gives 104.
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.S6 = c.V0 + c.A0;
c.V1 = 2147745792U; // 80040000
c.V1 = psm.ReadU32(c.V1 - 14140U); // -373C
c.FP = c.S6;
// Bit 1 of the word at 0x8003C8C4 picks 427 or 428. Every record's halfword at offset 14 gets this
// value.
c.V1 = c.V1 >> 1;
c.V1 = c.V1 & 1U;
c.V1 = c.V1 + 427U;
// A zero start address means an empty chain, so only the value is stored and no record is touched.
if (c.S6 == 0U) {
psm.WriteU32(c.SP + 24U, c.V1);
} else {
psm.WriteU32(c.SP + 24U, c.V1);
while (true) {
Interrupts.Poll(c, m);
c.T1 = psm.ReadU16(c.SP + 24U);
psm.WriteU16(c.S6 + 14U, (ushort)(c.T1));
c.T1 = psm.ReadU32(c.SP + 16U);
if (c.T1 != 0U) {
c.A0 = c.S7 + c.T1;
c.V0 = psm.ReadU8(c.A0 + 143U);
// A zero flag byte leaves this record unchanged apart from offset 14.
if (c.V0 != 0U) {
c.V0 = psm.ReadU8(c.A0 + 147U);
// A nonzero request byte is cleared so that the copy of the first record's eight coordinate
// halfwords happens once per request.
if (c.V0 != 0U) {
psm.WriteU8(c.A0 + 147U, (byte)(0U));
c.V0 = psm.ReadU16(c.FP + 8U);
psm.WriteU16(c.S6 + 8U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 10U);
psm.WriteU16(c.S6 + 10U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 20U);
psm.WriteU16(c.S6 + 20U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 22U);
psm.WriteU16(c.S6 + 22U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 32U);
psm.WriteU16(c.S6 + 32U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 34U);
psm.WriteU16(c.S6 + 34U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 44U);
psm.WriteU16(c.S6 + 44U, (ushort)(c.V0));
c.V0 = psm.ReadU16(c.FP + 46U);
psm.WriteU16(c.S6 + 46U, (ushort)(c.V0));
}
// Post-increment: the old step count picks the table entry, and the byte wraps after 255.
c.V0 = psm.ReadU8(c.A0 + 139U);
c.V1 = c.V0 + 1U;
psm.WriteU8(c.A0 + 139U, (byte)(c.V1));
c.V1 = c.V0 & 255U;
// Steps 0 to 9 use table entries. From step 10 on, the flag is cleared and bit 3 of offset 50 is
// set, so the record is skipped until the flag is set again.
c.V0 = (uint)((int)(c.V1) < 10 ? 1 : 0);
if (c.V0 == 0U) {
c.V0 = c.V1 << 2;
psm.WriteU8(c.A0 + 143U, (byte)(0U));
c.V0 = psm.ReadU16(c.S6 + 50U);
c.V0 = c.V0 | 8U;
psm.WriteU16(c.S6 + 50U, (ushort)(c.V0));
} else {
// Each table entry is 4 bytes at 0x8018299C, and bytes 0 to 2 are used. The same triple goes to
// offsets 4, 16, 28 and 40, and bit 3 of offset 50 is cleared.
c.V0 = c.V1 << 2;
c.T1 = 2149056512U; // 80180000
c.T1 = c.T1 + 10652U; // 299C
c.V1 = c.V0 + c.T1;
c.A0 = c.T1 + c.V0;
c.T1 = 2149056512U; // 80180000
c.T1 = c.T1 + 10654U; // 299E
c.V0 = c.V0 + c.T1;
c.V1 = psm.ReadU8(c.V1);
c.A0 = psm.ReadU8(c.A0 + 1U);
c.A1 = psm.ReadU16(c.S6 + 50U);
c.V0 = psm.ReadU8(c.V0);
c.A1 = c.A1 & 65527U;
psm.WriteU8(c.S6 + 4U, (byte)(c.V1));
psm.WriteU8(c.S6 + 5U, (byte)(c.A0));
psm.WriteU8(c.S6 + 6U, (byte)(c.V0));
psm.WriteU8(c.S6 + 16U, (byte)(c.V1));
psm.WriteU8(c.S6 + 17U, (byte)(c.A0));
psm.WriteU8(c.S6 + 18U, (byte)(c.V0));
psm.WriteU8(c.S6 + 28U, (byte)(c.V1));
psm.WriteU8(c.S6 + 29U, (byte)(c.A0));
psm.WriteU8(c.S6 + 30U, (byte)(c.V0));
psm.WriteU8(c.S6 + 40U, (byte)(c.V1));
psm.WriteU8(c.S6 + 41U, (byte)(c.A0));
psm.WriteU8(c.S6 + 42U, (byte)(c.V0));
psm.WriteU16(c.S6 + 50U, (ushort)(c.A1));
}
}
} else {
c.A0 = c.S7 + c.T1;
c.V0 = psm.ReadU16(c.S7 + 20U);
// The halfword at S7+20 decides which angle the first two points get. When it is zero, 672 and
// 1376 swap places and 3424 and 2720 swap places.
if (c.V0 == 0U) {
c.S0 = 1376U;
c.S1 = 1376U;
c.S0 = 672U;
c.S3 = 2720U;
c.S2 = 3424U;
} else {
c.S0 = 1376U;
c.S1 = 672U;
c.S2 = 2720U;
c.S3 = 3424U;
}
c.A1 = psm.ReadU16(c.S7 + 124U);
c.S4 = psm.ReadU16(c.S7 + 2U);
c.S5 = psm.ReadU16(c.S7 + 6U);
c.S0 = c.S0 + c.A1;
// Each angle is sign-extended to 16 bits before being passed in A0.
c.S0 = c.S0 << 16;
c.S0 = (uint)((int)c.S0 >> 16);
c.A0 = c.S0;
c.S1 = c.S1 + c.A1;
c.S2 = c.S2 + c.A1;
c.S3 = c.S3 + c.A1;
c.RA = 2149341976U; // 801C5B18
SoTN_main.rcos(c, m);
// (r<<4)*21>>16 equals r*21/4096 in the low product word; a return of 4096 gives 21.
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.A0 = c.S0;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = c.S4 + c.V0;
psm.WriteU16(c.S6 + 8U, (ushort)(c.V0));
c.RA = 2149342012U; // 801C5B3C
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.S1 = c.S1 << 16;
c.S1 = (uint)((int)c.S1 >> 16);
c.A0 = c.S1;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
// The sine term is subtracted from the Y base, while the cosine term is added to the X base.
c.V0 = c.S5 - c.V0;
psm.WriteU16(c.S6 + 10U, (ushort)(c.V0));
c.RA = 2149342056U; // 801C5B68
SoTN_main.rcos(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.A0 = c.S1;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = c.S4 + c.V0;
psm.WriteU16(c.S6 + 20U, (ushort)(c.V0));
c.RA = 2149342092U; // 801C5B8C
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.S2 = c.S2 << 16;
c.S2 = (uint)((int)c.S2 >> 16);
c.A0 = c.S2;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = c.S5 - c.V0;
psm.WriteU16(c.S6 + 22U, (ushort)(c.V0));
c.RA = 2149342136U; // 801C5BB8
SoTN_main.rcos(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.A0 = c.S2;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = c.S4 + c.V0;
psm.WriteU16(c.S6 + 32U, (ushort)(c.V0));
c.RA = 2149342172U; // 801C5BDC
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.S3 = c.S3 << 16;
c.S3 = (uint)((int)c.S3 >> 16);
c.A0 = c.S3;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = c.S5 - c.V0;
psm.WriteU16(c.S6 + 34U, (ushort)(c.V0));
c.RA = 2149342216U; // 801C5C08
SoTN_main.rcos(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
c.A0 = c.S3;
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.S4 = c.S4 + c.V0;
psm.WriteU16(c.S6 + 44U, (ushort)(c.S4));
c.RA = 2149342252U; // 801C5C2C
SoTN_main.rsin(c, m);
c.V0 = c.V0 << 4;
c.T1 = 21U;
{long mult_tmp = (long)(int)(c.V0) * (long)(int)(c.T1); c.LO = (uint)mult_tmp; c.HI = (uint)(mult_tmp >> 32);}
// The first record always has bit 3 of offset 50 cleared.
c.V0 = psm.ReadU16(c.S6 + 50U);
c.V0 = c.V0 & 65527U;
psm.WriteU16(c.S6 + 50U, (ushort)(c.V0));
c.V0 = c.LO;
c.V0 = (uint)((int)c.V0 >> 16);
c.S5 = c.S5 - c.V0;
psm.WriteU16(c.S6 + 46U, (ushort)(c.S5));
}
// The counter is advanced after the next pointer is read, and it is stored back both when the loop
// goes on and when it ends.
c.T1 = psm.ReadU32(c.SP + 16U);
c.S6 = psm.ReadU32(c.S6 + 0U);
c.T1 = c.T1 + 1U;
if (c.S6 == 0U) {
break;
}
psm.WriteU32(c.SP + 16U, c.T1);
}
psm.WriteU32(c.SP + 16U, c.T1);
}
// Restores RA, FP and S0 to S7 from the frame and releases its 80 bytes.
c.RA = psm.ReadU32(c.SP + 76U);
c.FP = psm.ReadU32(c.SP + 72U);
c.S7 = psm.ReadU32(c.SP + 68U);
c.S6 = psm.ReadU32(c.SP + 64U);
c.S5 = psm.ReadU32(c.SP + 60U);
c.S4 = psm.ReadU32(c.SP + 56U);
c.S3 = psm.ReadU32(c.SP + 52U);
c.S2 = psm.ReadU32(c.SP + 48U);
c.S1 = psm.ReadU32(c.SP + 44U);
c.S0 = psm.ReadU32(c.SP + 40U);
c.SP = c.SP + 80U;
return;
    }
}
