using System.Runtime.CompilerServices;using ZalriVel.Runtime;using ZalriVel.Runtime.Context;using ZalriVel.Runtime.Dispatch;using ZalriVel.Runtime.Memory;
namespace Recompiled {
public static partial class SoTN_bo2 {
/// <summary>
/// Per-call handler for the popup entity passed in A0. Step (+44) and substep (+46) pick one stage
/// of setup, growing, fading, holding or dissolving; each call does that stage's share of work and
/// returns.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void BO2_EntityStageNamePopup(CpuContext c, IMemory m) {
PSMemory p=(PSMemory)m;
// The frame is 168 bytes. S0-S4 and RA are saved at +144..+164 and restored at L16.
c.SP-=168;
p.WriteU32(c.SP+152,c.S2);
// S2 holds the entity for the whole function and survives the calls below as a saved register.
c.S2=c.A0; // or $s2, $a0, $zero
p.WriteU32(c.SP+164,c.RA);
p.WriteU32(c.SP+160,c.S4);
p.WriteU32(c.SP+156,c.S3);
p.WriteU32(c.SP+148,c.S1);
p.WriteU32(c.SP+144,c.S0);
// +44 is the step. 0 runs setup at L0, 1 uses the substep table below, 2 goes to L7, 3 goes to L8,
// and any other value only prints.
c.A0=p.ReadU16(c.S2+44);
c.A2=1; // ori $a2, $zero, 0x1
if(c.A0==c.A2) {
c.V0=((int)c.A0<2)?1u:0; // slti $v0, $a0, 0x2
} else {
c.V0=((int)c.A0<2)?1u:0; // slti $v0, $a0, 0x2
if(c.V0==0) { c.A1=2; } else { c.A1=2; if(c.A0!=0) goto L15; goto L0; }
if(c.A0==c.A1) { c.V0=3; goto L7; }
c.V0=3; // ori $v0, $zero, 0x3
if(c.A0!=c.V0) goto L15;
goto L8;
L0: ;
// If this global or the byte below is nonzero, the popup is not built and the entity goes to L14.
c.V0=0x80090000;
c.V0=p.ReadU32(c.V0+0x7914);
if(c.V0!=0) goto L14;
c.V0=0x80040000;
c.V0=p.ReadU8(c.V0-0x4212);
if(c.V0!=0) goto L14;
c.A0=0x80180000;
c.A0=c.A0+1256; // addiu $a0, $a0, 0x4E8
c.RA=0x801B0EA0;
BO2_InitializeEntity(c,m);
c.A0=4; // ori $a0, $zero, 0x4
c.V0=0x80040000;
c.V0=p.ReadU32(c.V0-0x3848);
// 87 is exactly the number of records the layout below fills: 4 + 2 + 1 in fixed blocks, then 40 +
// 40 one-row strips. The fixed-count loops never test for a null next pointer, so the chain must
// hold at least 87 records. Change both together.
c.A1=87; // ori $a1, $zero, 0x57
c.RA=0x801B0EB8;
Dispatcher.Call(c,m,c.V0);
// The result is sign-extended from 16 bits, so 0xFFFF becomes 0xFFFFFFFF and matches the -1 test.
// In that case no record is touched and the entity goes to L14.
c.V0=c.V0<<16; // sll $v0, $v0, 16
c.A0=(uint)((int)c.V0>>16); // sra $a0, $v0, 16
c.V0=uint.MaxValue;
if(c.A0==c.V0) { c.V0=c.A0<<1; goto L14; }
c.V0=c.A0<<1; // sll $v0, $a0, 1
c.V0=c.V0+c.A0; // addu $v0, $v0, $a0
c.V0=c.V0<<2; // sll $v0, $v0, 2
c.V0=c.V0+c.A0; // addu $v0, $v0, $a0
c.V0=c.V0<<2; // sll $v0, $v0, 2
c.V1=0x80080000;
c.V1=c.V1+28652; // addiu $v1, $v1, 0x6FEC
c.S0=c.V0+c.V1; // addu $s0, $v0, $v1
// +100 keeps the sign-extended index and +124 the first record; bit 0x800000 is set in the flags
// at +52.
c.V0=p.ReadU32(c.S2+52); // lw $v0, 0x34($s2)
c.V1=0x800000; // lui $v1, 0x80
p.WriteU32(c.S2+100,c.A0); // sw $a0, 0x64($s2)
p.WriteU32(c.S2+124,c.S0); // sw $s0, 0x7C($s2)
c.V0=c.V0|c.V1; // or $v0, $v0, $v1
if(c.S0==0) { p.WriteU32(c.S2+52,c.V0); } else {
p.WriteU32(c.S2+52,c.V0); // sw $v0, 0x34($s2)
c.V0=8; // ori $v0, $zero, 0x8
// Every record in the chain gets +50 = 8; the layout below then overwrites +50 on the first 87.
do {
Interrupts.Poll(c,m);
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.S0!=0);
}
// Two passes of two records each: x 12..128 and 128..244 over y 157..197. +38 is 192 on the first
// pass and 191 on the second.
c.S0=p.ReadU32(c.S2+124); // lw $s0, 0x7C($s2)
c.S1=0; // or $s1, $zero, $zero
c.S3=17; // ori $s3, $zero, 0x11
c.T7=415; // ori $t7, $zero, 0x19F
c.T2=4; // ori $t2, $zero, 0x4
c.T1=120; // ori $t1, $zero, 0x78
c.T0=40; // ori $t0, $zero, 0x28
c.A3=12; // ori $a3, $zero, 0xC
c.A2=157; // ori $a2, $zero, 0x9D
c.A1=128; // ori $a1, $zero, 0x80
c.A0=197; // ori $a0, $zero, 0xC5
c.V1=8; // ori $v1, $zero, 0x8
c.V0=192; // ori $v0, $zero, 0xC0
while(true) {
Interrupts.Poll(c,m);
c.V0=c.V0-c.S1; // subu $v0, $v0, $s1
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
c.T4=124; // ori $t4, $zero, 0x7C
c.T6=64; // ori $t6, $zero, 0x40
c.T3=104; // ori $t3, $zero, 0x68
p.WriteU16(c.S0+26,(ushort)c.S3); // sh $s3, 0x1A($s0)
p.WriteU16(c.S0+14,(ushort)c.T7); // sh $t7, 0xE($s0)
p.WriteU8(c.S0+36,(byte)c.T2); // sb $t2, 0x24($s0)
p.WriteU8(c.S0+12,(byte)c.T2); // sb $t2, 0xC($s0)
p.WriteU8(c.S0+48,(byte)c.T1); // sb $t1, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.T1); // sb $t1, 0x18($s0)
p.WriteU8(c.S0+25,(byte)0); // sb $zero, 0x19($s0)
p.WriteU8(c.S0+13,(byte)0); // sb $zero, 0xD($s0)
p.WriteU8(c.S0+49,(byte)c.T0); // sb $t0, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.T0); // sb $t0, 0x25($s0)
p.WriteU16(c.S0+8,(ushort)c.A3); // sh $a3, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.A3); // sh $a3, 0x20($s0)
p.WriteU16(c.S0+10,(ushort)c.A2); // sh $a2, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.A2); // sh $a2, 0x16($s0)
p.WriteU16(c.S0+20,(ushort)c.A1); // sh $a1, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.A1); // sh $a1, 0x2C($s0)
p.WriteU16(c.S0+34,(ushort)c.A0); // sh $a0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.A0); // sh $a0, 0x2E($s0)
p.WriteU16(c.S0+38,(ushort)c.V0); // sh $v0, 0x26($s0)
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
c.T5=244; // ori $t5, $zero, 0xF4
p.WriteU16(c.S0+26,(ushort)c.S3); // sh $s3, 0x1A($s0)
p.WriteU16(c.S0+14,(ushort)c.T7); // sh $t7, 0xE($s0)
p.WriteU8(c.S0+36,(byte)c.V1); // sb $v1, 0x24($s0)
p.WriteU8(c.S0+12,(byte)c.V1); // sb $v1, 0xC($s0)
p.WriteU8(c.S0+48,(byte)c.T4); // sb $t4, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.T4); // sb $t4, 0x18($s0)
p.WriteU8(c.S0+25,(byte)c.T6); // sb $t6, 0x19($s0)
p.WriteU8(c.S0+13,(byte)c.T6); // sb $t6, 0xD($s0)
p.WriteU8(c.S0+49,(byte)c.T3); // sb $t3, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.T3); // sb $t3, 0x25($s0)
p.WriteU16(c.S0+8,(ushort)c.A1); // sh $a1, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.A1); // sh $a1, 0x20($s0)
p.WriteU16(c.S0+10,(ushort)c.A2); // sh $a2, 0xA($s0)
p.WriteU16(c.S0+38,(ushort)c.V0); // sh $v0, 0x26($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
p.WriteU16(c.S0+22,(ushort)c.A2); // sh $a2, 0x16($s0)
p.WriteU16(c.S0+20,(ushort)c.T5); // sh $t5, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.T5); // sh $t5, 0x2C($s0)
p.WriteU16(c.S0+34,(ushort)c.A0); // sh $a0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.A0); // sh $a0, 0x2E($s0)
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.V0=192; // ori $v0, $zero, 0xC0
}
c.V0=192; // ori $v0, $zero, 0xC0
c.S1=0; // or $s1, $zero, $zero
c.T8=17; // ori $t8, $zero, 0x11
c.S4=415; // ori $s4, $zero, 0x19F
c.T2=17; // ori $t2, $zero, 0x11
c.A2=413; // ori $a2, $zero, 0x19D
c.V0=4; // ori $v0, $zero, 0x4
// +136 keeps the fifth record; the fade handlers write through it and the record after it.
p.WriteU32(c.S2+136,c.S0); // sw $s0, 0x88($s2)
p.WriteU8(c.S0+36,(byte)c.V0); // sb $v0, 0x24($s0)
p.WriteU8(c.S0+12,(byte)c.V0); // sb $v0, 0xC($s0)
c.V0=120; // ori $v0, $zero, 0x78
c.T1=40; // ori $t1, $zero, 0x28
c.A1=12; // ori $a1, $zero, 0xC
c.A0=157; // ori $a0, $zero, 0x9D
p.WriteU8(c.S0+48,(byte)c.V0); // sb $v0, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.V0); // sb $v0, 0x18($s0)
c.V0=128; // ori $v0, $zero, 0x80
c.V1=197; // ori $v1, $zero, 0xC5
c.T0=191; // ori $t0, $zero, 0xBF
c.A3=8; // ori $a3, $zero, 0x8
p.WriteU16(c.S0+26,(ushort)c.T2); // sh $t2, 0x1A($s0)
p.WriteU16(c.S0+14,(ushort)c.A2); // sh $a2, 0xE($s0)
p.WriteU8(c.S0+25,(byte)0); // sb $zero, 0x19($s0)
p.WriteU8(c.S0+13,(byte)0); // sb $zero, 0xD($s0)
p.WriteU8(c.S0+49,(byte)c.T1); // sb $t1, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.T1); // sb $t1, 0x25($s0)
p.WriteU16(c.S0+8,(ushort)c.A1); // sh $a1, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.A1); // sh $a1, 0x20($s0)
p.WriteU16(c.S0+10,(ushort)c.A0); // sh $a0, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.A0); // sh $a0, 0x16($s0)
p.WriteU16(c.S0+20,(ushort)c.V0); // sh $v0, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.V0); // sh $v0, 0x2C($s0)
p.WriteU16(c.S0+34,(ushort)c.V1); // sh $v1, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.V1); // sh $v1, 0x2E($s0)
p.WriteU16(c.S0+38,(ushort)c.T0); // sh $t0, 0x26($s0)
p.WriteU16(c.S0+50,(ushort)c.A3); // sh $a3, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
c.T7=12; // ori $t7, $zero, 0xC
p.WriteU16(c.S0+14,(ushort)c.A2); // sh $a2, 0xE($s0)
c.A2=8; // ori $a2, $zero, 0x8
p.WriteU16(c.S0+26,(ushort)c.T2); // sh $t2, 0x1A($s0)
p.WriteU8(c.S0+36,(byte)c.A2); // sb $a2, 0x24($s0)
p.WriteU8(c.S0+12,(byte)c.A2); // sb $a2, 0xC($s0)
p.WriteU8(c.S0+48,(byte)c.T4); // sb $t4, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.T4); // sb $t4, 0x18($s0)
p.WriteU8(c.S0+25,(byte)c.T6); // sb $t6, 0x19($s0)
p.WriteU8(c.S0+13,(byte)c.T6); // sb $t6, 0xD($s0)
p.WriteU8(c.S0+49,(byte)c.T3); // sb $t3, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.T3); // sb $t3, 0x25($s0)
p.WriteU16(c.S0+8,(ushort)c.V0); // sh $v0, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.V0); // sh $v0, 0x20($s0)
p.WriteU16(c.S0+10,(ushort)c.A0); // sh $a0, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.A0); // sh $a0, 0x16($s0)
p.WriteU16(c.S0+20,(ushort)c.T5); // sh $t5, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.T5); // sh $t5, 0x2C($s0)
p.WriteU16(c.S0+34,(ushort)c.V1); // sh $v1, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.V1); // sh $v1, 0x2E($s0)
p.WriteU16(c.S0+38,(ushort)c.T0); // sh $t0, 0x26($s0)
p.WriteU16(c.S0+50,(ushort)c.A3); // sh $a3, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
c.S3=128; // ori $s3, $zero, 0x80
// +132 keeps the seventh record, the one L1, L2 and L13 reshape.
p.WriteU32(c.S2+132,c.S0); // sw $s0, 0x84($s2)
p.WriteU8(c.S0+12,(byte)0); // sb $zero, 0xC($s0)
c.V1=p.ReadU8(c.S0+12); // lbu $v1, 0xC($s0)
c.A3=4; // ori $a3, $zero, 0x4
p.WriteU8(c.S0+24,(byte)c.T6); // sb $t6, 0x18($s0)
c.A0=p.ReadU8(c.S0+24); // lbu $a0, 0x18($s0)
c.V0=3; // ori $v0, $zero, 0x3
p.WriteU8(c.S0+7,(byte)c.V0); // sb $v0, 0x7($s0)
c.V0=26; // ori $v0, $zero, 0x1A
p.WriteU16(c.S0+26,(ushort)c.V0); // sh $v0, 0x1A($s0)
c.V0=351; // ori $v0, $zero, 0x15F
p.WriteU16(c.S0+14,(ushort)c.V0); // sh $v0, 0xE($s0)
c.V0=192; // ori $v0, $zero, 0xC0
p.WriteU8(c.S0+13,(byte)c.V0); // sb $v0, 0xD($s0)
p.WriteU8(c.S0+25,(byte)c.V0); // sb $v0, 0x19($s0)
c.V0=255; // ori $v0, $zero, 0xFF
p.WriteU8(c.S0+37,(byte)c.V0); // sb $v0, 0x25($s0)
p.WriteU8(c.S0+49,(byte)c.V0); // sb $v0, 0x31($s0)
c.V0=155; // ori $v0, $zero, 0x9B
p.WriteU16(c.S0+10,(ushort)c.V0); // sh $v0, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.V0); // sh $v0, 0x16($s0)
c.V0=199; // ori $v0, $zero, 0xC7
p.WriteU16(c.S0+34,(ushort)c.V0); // sh $v0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.V0); // sh $v0, 0x2E($s0)
c.V0=16; // ori $v0, $zero, 0x10
p.WriteU16(c.S0+8,(ushort)c.A1); // sh $a1, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.A1); // sh $a1, 0x20($s0)
p.WriteU16(c.S0+20,(ushort)c.T5); // sh $t5, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.T5); // sh $t5, 0x2C($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.T1); // sb $t1, 0x5($s0)
p.WriteU8(c.S0+36,(byte)c.V1); // sb $v1, 0x24($s0)
p.WriteU8(c.S0+48,(byte)c.A0); // sb $a0, 0x30($s0)
p.WriteU8(c.S0+6,(byte)0); // sb $zero, 0x6($s0)
// Reading +4 as a word also picks up +7 (3), so +16..+19 become 16, 40, 0, 3. The read of +28
// below copies its four bytes into +40 the same way.
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.V0=56; // ori $v0, $zero, 0x38
p.WriteU8(c.S0+28,(byte)c.A2); // sb $a2, 0x1C($s0)
p.WriteU8(c.S0+29,(byte)0); // sb $zero, 0x1D($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
c.A0=p.ReadU32(c.S0+28); // lw $a0, 0x1C($s0)
c.V0=176; // ori $v0, $zero, 0xB0
p.WriteU16(c.S0+38,(ushort)c.V0); // sh $v0, 0x26($s0)
c.V0=29; // ori $v0, $zero, 0x1D
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
p.WriteU32(c.S0+16,c.V1); // sw $v1, 0x10($s0)
p.WriteU32(c.S0+40,c.A0); // sw $a0, 0x28($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
c.A2=120; // ori $a2, $zero, 0x78
// +140 heads the 80 one-row strip records.
p.WriteU32(c.S2+140,c.S0); // sw $s0, 0x8C($s2)
// Strip i spans y 157+i to 158+i, with +13/+25 = i and +37/+49 = i+1. i = 39 gives 196..197, so 40
// strips cover the same 157..197 band as the first four records.
c.V1=c.S1+157;
while(true) {
Interrupts.Poll(c,m);
c.A0=c.S1+158;
c.A1=c.S1;
c.V0=c.S1+1;
c.S1=c.V0;
c.V0=c.S1;
p.WriteU8(c.S0+49,(byte)c.V0); // sb $v0, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.V0); // sb $v0, 0x25($s0)
c.V0=168; // ori $v0, $zero, 0xA8
p.WriteU16(c.S0+10,(ushort)c.V1); // sh $v1, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.V1); // sh $v1, 0x16($s0)
p.WriteU8(c.S0+4,(byte)c.A2); // sb $a2, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.A2); // sb $a2, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
p.WriteU16(c.S0+34,(ushort)c.A0); // sh $a0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.A0); // sh $a0, 0x2E($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
p.WriteU8(c.S0+25,(byte)c.A1); // sb $a1, 0x19($s0)
p.WriteU8(c.S0+13,(byte)c.A1); // sb $a1, 0xD($s0)
c.A1=p.ReadU32(c.S0+4); // lw $a1, 0x4($s0)
c.V0=192; // ori $v0, $zero, 0xC0
p.WriteU16(c.S0+38,(ushort)c.V0); // sh $v0, 0x26($s0)
c.V0=((int)c.S1<40)?1u:0; // slti $v0, $s1, 0x28
p.WriteU16(c.S0+26,(ushort)c.T8); // sh $t8, 0x1A($s0)
p.WriteU16(c.S0+14,(ushort)c.S4); // sh $s4, 0xE($s0)
p.WriteU16(c.S0+8,(ushort)c.T7); // sh $t7, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.T7); // sh $t7, 0x20($s0)
p.WriteU16(c.S0+20,(ushort)c.S3); // sh $s3, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.S3); // sh $s3, 0x2C($s0)
p.WriteU8(c.S0+12,(byte)c.A3); // sb $a3, 0xC($s0)
p.WriteU8(c.S0+36,(byte)c.A3); // sb $a3, 0x24($s0)
p.WriteU8(c.S0+48,(byte)c.A2); // sb $a2, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.A2); // sb $a2, 0x18($s0)
p.WriteU16(c.S0+50,(ushort)c.T7); // sh $t7, 0x32($s0)
p.WriteU32(c.S0+16,c.V1); // sw $v1, 0x10($s0)
p.WriteU32(c.S0+28,c.A0); // sw $a0, 0x1C($s0)
p.WriteU32(c.S0+40,c.A1); // sw $a1, 0x28($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.V1=c.S1+157;
}
c.V1=c.S1+157; // addiu $v1, $s1, 0x9D
c.S1=0; // or $s1, $zero, $zero
c.T4=17; // ori $t4, $zero, 0x11
c.T3=128; // ori $t3, $zero, 0x80
c.T2=244; // ori $t2, $zero, 0xF4
c.T1=8; // ori $t1, $zero, 0x8
c.T0=124; // ori $t0, $zero, 0x7C
c.A3=120; // ori $a3, $zero, 0x78
c.V1=c.S1+157; // addiu $v1, $s1, 0x9D
// The same 40 rows for x 128..244, with +13/+25 = i+64 and +37/+49 = i+65.
while(true) {
Interrupts.Poll(c,m);
c.A0=c.S1+158;
c.A1=c.S1+64;
c.V0=415; // ori $v0, $zero, 0x19F
p.WriteU16(c.S0+14,(ushort)c.V0); // sh $v0, 0xE($s0)
c.V0=168; // ori $v0, $zero, 0xA8
p.WriteU16(c.S0+10,(ushort)c.V1); // sh $v1, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.V1); // sh $v1, 0x16($s0)
p.WriteU8(c.S0+4,(byte)c.A3); // sb $a3, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.A3); // sb $a3, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.A2=c.S1+65;
p.WriteU16(c.S0+34,(ushort)c.A0); // sh $a0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.A0); // sh $a0, 0x2E($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+25,(byte)c.A1); // sb $a1, 0x19($s0)
p.WriteU8(c.S0+13,(byte)c.A1); // sb $a1, 0xD($s0)
c.A1=p.ReadU32(c.S0+4); // lw $a1, 0x4($s0)
c.V0=192; // ori $v0, $zero, 0xC0
p.WriteU16(c.S0+38,(ushort)c.V0); // sh $v0, 0x26($s0)
c.V0=12; // ori $v0, $zero, 0xC
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
c.V0=((int)c.S1<40)?1u:0; // slti $v0, $s1, 0x28
p.WriteU16(c.S0+26,(ushort)c.T4); // sh $t4, 0x1A($s0)
p.WriteU16(c.S0+8,(ushort)c.T3); // sh $t3, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.T3); // sh $t3, 0x20($s0)
p.WriteU16(c.S0+20,(ushort)c.T2); // sh $t2, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.T2); // sh $t2, 0x2C($s0)
p.WriteU8(c.S0+12,(byte)c.T1); // sb $t1, 0xC($s0)
p.WriteU8(c.S0+36,(byte)c.T1); // sb $t1, 0x24($s0)
p.WriteU8(c.S0+48,(byte)c.T0); // sb $t0, 0x30($s0)
p.WriteU8(c.S0+24,(byte)c.T0); // sb $t0, 0x18($s0)
p.WriteU8(c.S0+49,(byte)c.A2); // sb $a2, 0x31($s0)
p.WriteU8(c.S0+37,(byte)c.A2); // sb $a2, 0x25($s0)
p.WriteU32(c.S0+16,c.V1); // sw $v1, 0x10($s0)
p.WriteU32(c.S0+28,c.A0); // sw $a0, 0x1C($s0)
p.WriteU32(c.S0+40,c.A1); // sw $a1, 0x28($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.V1=c.S1+157;
}
c.V1=c.S1+157;
c.V0=32; // ori $v0, $zero, 0x20
// L1 counts this 32 down before the popup starts growing.
p.WriteU32(c.S2+128,c.V0); // sw $v0, 0x80($s2)
}
c.V1=p.ReadU16(c.S2+46); // lhu $v1, 0x2E($s2)
// Unsigned compare, so substeps 5 and up skip the table and only print.
c.V0=(c.V1<5)?1u:0; // sltiu $v0, $v1, 0x5
if(c.V0==0) { c.V0=c.V1<<2; goto L15; }
c.V0=c.V1<<2; // sll $v0, $v1, 2
c.At=0x801A0000;
c.At=c.At+c.V0; // addu $at, $at, $v0
// The table at 0x801A2164 holds one word per substep; the known addresses map to the labels below.
c.V0=p.ReadU32(c.At+8548); // lw $v0, 0x2164($at)
uint target=c.V0;
if (target<=0x801B14BC) {
switch (target) {
case 0x801B146C: goto L1;
case 0x801B14BC: goto L2;
}
} else {
switch (target) {
case 0x801B1554: goto L3;
case 0x801B15E4: goto L4;
case 0x801B175C: goto L6;
}
}
Dispatcher.Call(c,m,c.V0);return;
L1: ;
c.V0=p.ReadU32(c.S2+128); // lw $v0, 0x80($s2)
// The timer is only decremented while it is nonzero. At 0 every corner field of the seventh record
// is set to x 128, y 177 for L2 to grow from, and the substep advances.
if(c.V0==0) { c.V0=c.V0-1; } else { c.V0=c.V0-1; p.WriteU32(c.S2+128,c.V0); goto L15; }
c.S0=p.ReadU32(c.S2+132); // lw $s0, 0x84($s2)
c.V0=128; // ori $v0, $zero, 0x80
p.WriteU16(c.S0+32,(ushort)c.V0); // sh $v0, 0x20($s0)
p.WriteU16(c.S0+8,(ushort)c.V0); // sh $v0, 0x8($s0)
p.WriteU16(c.S0+44,(ushort)c.V0); // sh $v0, 0x2C($s0)
p.WriteU16(c.S0+20,(ushort)c.V0); // sh $v0, 0x14($s0)
c.V0=177; // ori $v0, $zero, 0xB1
p.WriteU16(c.S0+22,(ushort)c.V0); // sh $v0, 0x16($s0)
p.WriteU16(c.S0+10,(ushort)c.V0); // sh $v0, 0xA($s0)
p.WriteU16(c.S0+46,(ushort)c.V0); // sh $v0, 0x2E($s0)
p.WriteU16(c.S0+34,(ushort)c.V0); // sh $v0, 0x22($s0)
c.V0=21; // ori $v0, $zero, 0x15
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
goto L11;
L2: ;
c.S0=p.ReadU32(c.S2+132); // lw $s0, 0x84($s2)
c.V0=(uint)(short)p.ReadU16(c.S0+10); // lh $v0, 0xA($s0)
c.V1=c.V0; // or $v1, $v0, $zero
c.V0=((int)c.V0<156)?1u:0; // slti $v0, $v0, 0x9C
if(c.V0!=0) { c.A0=0; } else { c.A0=0;
// While +10 is at least 156, +10/+22 drop by 4 and +34/+46 rise by 4. From the 177 set by L1 this
// takes 6 calls, ending with +10 at 153 and +34 at 201.
c.A0=1; // ori $a0, $zero, 0x1
c.V0=p.ReadU16(c.S0+34); // lhu $v0, 0x22($s0)
c.V1=c.V1-4; // addiu $v1, $v1, -0x4
p.WriteU16(c.S0+10,(ushort)c.V1); // sh $v1, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.V1); // sh $v1, 0x16($s0)
c.V0=c.V0+4; // addiu $v0, $v0, 0x4
p.WriteU16(c.S0+34,(ushort)c.V0); // sh $v0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.V0); // sh $v0, 0x2E($s0)
}
c.V0=(uint)(short)p.ReadU16(c.S0+8); // lh $v0, 0x8($s0)
c.V1=c.V0; // or $v1, $v0, $zero
c.V0=((int)c.V0<13)?1u:0; // slti $v0, $v0, 0xD
// While +8 is at least 13, +8/+32 drop by 8 and +20/+44 rise by 8. From 128 that takes 15 calls,
// ending at 8 and 248. The substep advances only on the first call where neither pair moved, the
// 16th.
if(c.V0!=0) { c.V0=c.A0&255; } else { c.V0=c.A0&255;
c.A0=c.A0|1; // ori $a0, $a0, 0x1
c.V0=p.ReadU16(c.S0+20); // lhu $v0, 0x14($s0)
c.V1=c.V1-8; // addiu $v1, $v1, -0x8
p.WriteU16(c.S0+8,(ushort)c.V1); // sh $v1, 0x8($s0)
p.WriteU16(c.S0+32,(ushort)c.V1); // sh $v1, 0x20($s0)
c.V0=c.V0+8; // addiu $v0, $v0, 0x8
p.WriteU16(c.S0+20,(ushort)c.V0); // sh $v0, 0x14($s0)
p.WriteU16(c.S0+44,(ushort)c.V0); // sh $v0, 0x2C($s0)
c.V0=c.A0&255; // andi $v0, $a0, 0xFF
}
if(c.V0!=0) goto L15;
// +128, +144 and +146 are zeroed before advancing, because L3 adds to +144 without setting it
// first.
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
p.WriteU32(c.S2+128,0); // sw $zero, 0x80($s2)
p.WriteU16(c.S2+144,(ushort)0); // sh $zero, 0x90($s2)
p.WriteU16(c.S2+146,(ushort)0); // sh $zero, 0x92($s2)
goto L12;
L3: ;
// +144 rises by 3 per call: 3, 6, ..., 126, 129. The substep advances on the 43rd call, leaving
// 129 unclamped.
c.V0=p.ReadU16(c.S2+144); // lhu $v0, 0x90($s2)
c.V0=c.V0+3; // addiu $v0, $v0, 0x3
p.WriteU16(c.S2+144,(ushort)c.V0); // sh $v0, 0x90($s2)
c.V0=c.V0<<16; // sll $v0, $v0, 16
c.V0=(uint)((int)c.V0>>16); // sra $v0, $v0, 16
c.V0=((int)c.V0<128)?1u:0; // slti $v0, $v0, 0x80
if(c.V0!=0) { c.S1=0; } else { c.S1=0;
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
c.V0=c.V0+1; // addiu $v0, $v0, 0x1
p.WriteU16(c.S2+46,(ushort)c.V0); // sh $v0, 0x2E($s2)
}
c.S0=p.ReadU32(c.S2+136); // lw $s0, 0x88($s2)
// +50 is set on the first record here and on the second inside the loop. The loop exits through
// L15 after two records, so a third is never touched.
c.V1=117; // ori $v1, $zero, 0x75
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
while(true) {
Interrupts.Poll(c,m);
// Only the low byte of +144 is written, into all twelve bytes +4..+6, +16..+18, +28..+30 and
// +40..+42 of the two records from +136.
c.V0=p.ReadU8(c.S2+144); // lbu $v0, 0x90($s2)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+42,(byte)c.V0); // sb $v0, 0x2A($s0)
p.WriteU8(c.S0+41,(byte)c.V0); // sb $v0, 0x29($s0)
p.WriteU8(c.S0+40,(byte)c.V0); // sb $v0, 0x28($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
p.WriteU8(c.S0+29,(byte)c.V0); // sb $v0, 0x1D($s0)
p.WriteU8(c.S0+28,(byte)c.V0); // sb $v0, 0x1C($s0)
p.WriteU8(c.S0+18,(byte)c.V0); // sb $v0, 0x12($s0)
p.WriteU8(c.S0+17,(byte)c.V0); // sb $v0, 0x11($s0)
p.WriteU8(c.S0+16,(byte)c.V0); // sb $v0, 0x10($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
p.WriteU8(c.S0+5,(byte)c.V0); // sb $v0, 0x5($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) goto L15;
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
}
L4: ;
// +144 falls by 2 per call and is clamped to 0 once the 16-bit value goes negative.
c.V0=p.ReadU16(c.S2+144); // lhu $v0, 0x90($s2)
c.V0=c.V0-2; // addiu $v0, $v0, -0x2
p.WriteU16(c.S2+144,(ushort)c.V0); // sh $v0, 0x90($s2)
c.V0=c.V0<<16; // sll $v0, $v0, 16
if((int)c.V0>=0) { c.S1=0; } else { c.S1=0;
p.WriteU16(c.S2+144,(ushort)0); // sh $zero, 0x90($s2)
}
c.S0=p.ReadU32(c.S2+136); // lw $s0, 0x88($s2)
c.V1=53; // ori $v1, $zero, 0x35
do {
Interrupts.Poll(c,m);
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.V0=p.ReadU8(c.S2+144); // lbu $v0, 0x90($s2)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+42,(byte)c.V0); // sb $v0, 0x2A($s0)
p.WriteU8(c.S0+41,(byte)c.V0); // sb $v0, 0x29($s0)
p.WriteU8(c.S0+40,(byte)c.V0); // sb $v0, 0x28($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
p.WriteU8(c.S0+29,(byte)c.V0); // sb $v0, 0x1D($s0)
p.WriteU8(c.S0+28,(byte)c.V0); // sb $v0, 0x1C($s0)
p.WriteU8(c.S0+18,(byte)c.V0); // sb $v0, 0x12($s0)
p.WriteU8(c.S0+17,(byte)c.V0); // sb $v0, 0x11($s0)
p.WriteU8(c.S0+16,(byte)c.V0); // sb $v0, 0x10($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
p.WriteU8(c.S0+5,(byte)c.V0); // sb $v0, 0x5($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.V0!=0);
c.V0=(uint)(short)p.ReadU16(c.S2+144); // lh $v0, 0x90($s2)
// While +144 is nonzero, +146 mirrors it as 128 - +144 (+144 = 29 gives 99). Once +144 is 0, +146
// climbs by 4 instead.
if(c.V0==0) { c.V1=c.V0; } else { c.V1=c.V0;
c.V0=128; // ori $v0, $zero, 0x80
c.V0=c.V0-c.V1; // subu $v0, $v0, $v1
goto L5;
}
c.V0=p.ReadU16(c.S2+146); // lhu $v0, 0x92($s2)
c.V0=c.V0+4; // addiu $v0, $v0, 0x4
L5: ;
p.WriteU16(c.S2+146,(ushort)c.V0); // sh $v0, 0x92($s2)
c.V0=(uint)(short)p.ReadU16(c.S2+146); // lh $v0, 0x92($s2)
// Starting from 129, the mirror reaches 127 when +144 is 1. The next call adds 4 to give 131,
// which is clamped to 128 and advances the substep.
c.V0=((int)c.V0<128)?1u:0; // slti $v0, $v0, 0x80
if(c.V0!=0) { c.S1=0; } else { c.S1=0;
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
c.V1=128; // ori $v1, $zero, 0x80
p.WriteU16(c.S2+146,(ushort)c.V1); // sh $v1, 0x92($s2)
c.V0=c.V0+1; // addiu $v0, $v0, 0x1
p.WriteU16(c.S2+46,(ushort)c.V0); // sh $v0, 0x2E($s2)
}
// +146 goes to the first two records with +50 = 53, then to the third and fourth with +50 = 21.
c.S0=p.ReadU32(c.S2+124); // lw $s0, 0x7C($s2)
c.V1=53; // ori $v1, $zero, 0x35
do {
Interrupts.Poll(c,m);
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.V0=p.ReadU8(c.S2+146); // lbu $v0, 0x92($s2)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+42,(byte)c.V0); // sb $v0, 0x2A($s0)
p.WriteU8(c.S0+41,(byte)c.V0); // sb $v0, 0x29($s0)
p.WriteU8(c.S0+40,(byte)c.V0); // sb $v0, 0x28($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
p.WriteU8(c.S0+29,(byte)c.V0); // sb $v0, 0x1D($s0)
p.WriteU8(c.S0+28,(byte)c.V0); // sb $v0, 0x1C($s0)
p.WriteU8(c.S0+18,(byte)c.V0); // sb $v0, 0x12($s0)
p.WriteU8(c.S0+17,(byte)c.V0); // sb $v0, 0x11($s0)
p.WriteU8(c.S0+16,(byte)c.V0); // sb $v0, 0x10($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
p.WriteU8(c.S0+5,(byte)c.V0); // sb $v0, 0x5($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.V0!=0);
c.S1=0; // or $s1, $zero, $zero
c.V1=21; // ori $v1, $zero, 0x15
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
while(true) {
Interrupts.Poll(c,m);
c.V0=p.ReadU8(c.S2+146); // lbu $v0, 0x92($s2)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+42,(byte)c.V0); // sb $v0, 0x2A($s0)
p.WriteU8(c.S0+41,(byte)c.V0); // sb $v0, 0x29($s0)
p.WriteU8(c.S0+40,(byte)c.V0); // sb $v0, 0x28($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
p.WriteU8(c.S0+29,(byte)c.V0); // sb $v0, 0x1D($s0)
p.WriteU8(c.S0+28,(byte)c.V0); // sb $v0, 0x1C($s0)
p.WriteU8(c.S0+18,(byte)c.V0); // sb $v0, 0x12($s0)
p.WriteU8(c.S0+17,(byte)c.V0); // sb $v0, 0x11($s0)
p.WriteU8(c.S0+16,(byte)c.V0); // sb $v0, 0x10($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
p.WriteU8(c.S0+5,(byte)c.V0); // sb $v0, 0x5($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) goto L15;
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
}
L6: ;
// Only the first record from +136 gets +50 = 8. The 64 in +128 is how many calls step 2 waits
// before step 3.
c.S0=p.ReadU32(c.S2+136); // lw $s0, 0x88($s2)
c.V0=8; // ori $v0, $zero, 0x8
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
c.V0=64; // ori $v0, $zero, 0x40
p.WriteU32(c.S2+128,c.V0); // sw $v0, 0x80($s2)
c.V0=2; // ori $v0, $zero, 0x2
p.WriteU16(c.S2+44,(ushort)c.V0); // sh $v0, 0x2C($s2)
c.V0=1; // ori $v0, $zero, 0x1
p.WriteU16(c.S2+46,(ushort)0); // sh $zero, 0x2E($s2)
c.At=0x80040000;
// This is the same byte tested at 0x80040000-0x4212 during setup. Once it is set, a later entity
// starting at step 0 skips setup and goes to L14.
p.WriteU8(c.At-16914,(byte)c.V0);
goto L15;
L7: ;
// The timer is decremented before the test, so the 64 from L6 lasts 64 calls.
c.V0=p.ReadU32(c.S2+128); // lw $v0, 0x80($s2)
c.V0=c.V0-1; // addiu $v0, $v0, -0x1
if(c.V0!=0) { p.WriteU32(c.S2+128,c.V0);
goto L15;
}
p.WriteU32(c.S2+128,c.V0); // sw $v0, 0x80($s2)
c.V0=3; // ori $v0, $zero, 0x3
p.WriteU16(c.S2+46,(ushort)0); // sh $zero, 0x2E($s2)
p.WriteU16(c.S2+44,(ushort)c.V0); // sh $v0, 0x2C($s2)
goto L15;
L8: ;
c.V1=p.ReadU16(c.S2+46); // lhu $v1, 0x2E($s2)
// These compares rely on A0=3, A1=2 and A2=1 left by the step dispatch above. Substep 0 goes to
// L9, 1 falls through below, 2 goes to L10, 3 goes to L13, and anything else only prints. Reusing
// those registers in between changes the routing.
if(c.V1==c.A2) {
c.V0=((int)c.V1<2)?1u:0;
} else {
c.V0=((int)c.V1<2)?1u:0;
if(c.V0!=0) { if(c.V1==0) { c.S1=0; goto L9; } c.S1=0; goto L15; }
if(c.V1==c.A1) goto L10;
if(c.V1!=c.A0) goto L15;
goto L13;
L9: ;
// The two reads skip from the first record in +124 to the third; this substep fades records three
// and four.
c.S0=p.ReadU32(c.S2+124); // lw $s0, 0x7C($s2)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
c.V1=21; // ori $v1, $zero, 0x15
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
do {
Interrupts.Poll(c,m);
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.V0=p.ReadU8(c.S2+146); // lbu $v0, 0x92($s2)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU8(c.S0+42,(byte)c.V0); // sb $v0, 0x2A($s0)
p.WriteU8(c.S0+41,(byte)c.V0); // sb $v0, 0x29($s0)
p.WriteU8(c.S0+40,(byte)c.V0); // sb $v0, 0x28($s0)
p.WriteU8(c.S0+30,(byte)c.V0); // sb $v0, 0x1E($s0)
p.WriteU8(c.S0+29,(byte)c.V0); // sb $v0, 0x1D($s0)
p.WriteU8(c.S0+28,(byte)c.V0); // sb $v0, 0x1C($s0)
p.WriteU8(c.S0+18,(byte)c.V0); // sb $v0, 0x12($s0)
p.WriteU8(c.S0+17,(byte)c.V0); // sb $v0, 0x11($s0)
p.WriteU8(c.S0+16,(byte)c.V0); // sb $v0, 0x10($s0)
p.WriteU8(c.S0+6,(byte)c.V0); // sb $v0, 0x6($s0)
p.WriteU8(c.S0+5,(byte)c.V0); // sb $v0, 0x5($s0)
p.WriteU8(c.S0+4,(byte)c.V0); // sb $v0, 0x4($s0)
c.V0=((int)c.S1<2)?1u:0; // slti $v0, $s1, 0x2
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.V0!=0);
// +146 drops by 4 only after its value was written, so the written value lags by one call. From
// 128 it reaches 0 after 32 calls, and the 33rd goes negative, is clamped and advances.
c.V0=p.ReadU16(c.S2+146); // lhu $v0, 0x92($s2)
c.V0=c.V0-4; // addiu $v0, $v0, -0x4
p.WriteU16(c.S2+146,(ushort)c.V0); // sh $v0, 0x92($s2)
c.V0=c.V0<<16; // sll $v0, $v0, 16
if((int)c.V0>=0) goto L15;
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
p.WriteU16(c.S2+146,(ushort)0); // sh $zero, 0x92($s2)
goto L12;
}
c.S0=p.ReadU32(c.S2+124); // lw $s0, 0x7C($s2)
c.S1=0; // or $s1, $zero, $zero
c.V1=8; // ori $v1, $zero, 0x8
// S1 starts at 1 and the test comes before the increment, so +50 = 8 goes on the first four
// records.
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
while(true) {
Interrupts.Poll(c,m);
c.V0=((int)c.S1<4)?1u:0; // slti $v0, $s1, 0x4
p.WriteU16(c.S0+50,(ushort)c.V1); // sh $v1, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
}
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
c.S0=p.ReadU32(c.S2+140); // lw $s0, 0x8C($s2)
c.S1=0; // or $s1, $zero, $zero
c.S3=128; // ori $s3, $zero, 0x80
c.S4=53; // ori $s4, $zero, 0x35
c.A1=c.S1<<2; // sll $a1, $s1, 2
while(true) {
Interrupts.Poll(c,m);
p.WriteU8(c.S0+4,(byte)c.S3); // sb $s3, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.S3); // sb $s3, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.S3); // sb $s3, 0x6($s0)
c.V0=p.ReadU32(c.S0+4); // lw $v0, 0x4($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU32(c.S0+16,c.V0); // sw $v0, 0x10($s0)
p.WriteU32(c.S0+28,c.V1); // sw $v1, 0x1C($s0)
p.WriteU32(c.S0+40,c.A0); // sw $a0, 0x28($s0)
// The word copies above fill +16..+19, +28..+31 and +40..+43 with all four bytes from +4, so +19,
// +31 and +43 are only right if written after them.
p.WriteU8(c.S0+19,(byte)c.A1); // sb $a1, 0x13($s0)
c.RA=0x801B18E8;
Random_bo2(c,m);
c.V0=c.V0&3; // andi $v0, $v0, 0x3
p.WriteU8(c.S0+31,(byte)c.V0); // sb $v0, 0x1F($s0)
c.V0=((int)c.S1<20)?1u:0; // slti $v0, $s1, 0x14
p.WriteU8(c.S0+43,(byte)0); // sb $zero, 0x2B($s0)
p.WriteU16(c.S0+50,(ushort)c.S4); // sh $s4, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.A1=c.S1<<2; // sll $a1, $s1, 2
}
c.A1=c.S1<<2; // sll $a1, $s1, 2
c.S1=0; // or $s1, $zero, $zero
c.S3=128; // ori $s3, $zero, 0x80
c.V0=20; // ori $v0, $zero, 0x14
while(true) {
Interrupts.Poll(c,m);
c.V0=c.V0-c.S1; // subu $v0, $v0, $s1
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
// For row i this stores -(20 - i) * 4 as a byte: i = 0 gives -80 (176), and i = 19 gives -4 (252).
// The first and third blocks store i * 4 instead (0 to 76).
c.V0=c.V0<<2; // sll $v0, $v0, 2
p.WriteU8(c.S0+4,(byte)c.S3); // sb $s3, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.S3); // sb $s3, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.S3); // sb $s3, 0x6($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
c.A1=p.ReadU32(c.S0+4); // lw $a1, 0x4($s0)
c.V0=0u-c.V0; // subu $v0, $zero, $v0
p.WriteU32(c.S0+16,c.V1); // sw $v1, 0x10($s0)
p.WriteU32(c.S0+28,c.A0); // sw $a0, 0x1C($s0)
p.WriteU32(c.S0+40,c.A1); // sw $a1, 0x28($s0)
p.WriteU8(c.S0+19,(byte)c.V0); // sb $v0, 0x13($s0)
c.RA=0x801B1950;
Random_bo2(c,m);
c.V0=c.V0&3; // andi $v0, $v0, 0x3
p.WriteU8(c.S0+31,(byte)c.V0); // sb $v0, 0x1F($s0)
c.V0=53; // ori $v0, $zero, 0x35
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
c.V0=((int)c.S1<20)?1u:0; // slti $v0, $s1, 0x14
p.WriteU8(c.S0+43,(byte)0); // sb $zero, 0x2B($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
// Random_bo2 returns in V0, so the 20 this subtraction starts from is reloaded every pass. The
// loop state lives in S0, S1 and S3, which calls preserve.
c.V0=20; // ori $v0, $zero, 0x14
}
c.V0=20; // ori $v0, $zero, 0x14
c.S1=0; // or $s1, $zero, $zero
c.S3=128; // ori $s3, $zero, 0x80
c.S4=53; // ori $s4, $zero, 0x35
c.A1=c.S1<<2; // sll $a1, $s1, 2
while(true) {
Interrupts.Poll(c,m);
p.WriteU8(c.S0+4,(byte)c.S3); // sb $s3, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.S3); // sb $s3, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.S3); // sb $s3, 0x6($s0)
c.V0=p.ReadU32(c.S0+4); // lw $v0, 0x4($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
p.WriteU32(c.S0+16,c.V0); // sw $v0, 0x10($s0)
p.WriteU32(c.S0+28,c.V1); // sw $v1, 0x1C($s0)
p.WriteU32(c.S0+40,c.A0); // sw $a0, 0x28($s0)
p.WriteU8(c.S0+19,(byte)c.A1); // sb $a1, 0x13($s0)
c.RA=0x801B19B4;
Random_bo2(c,m);
c.V0=c.V0&3; // andi $v0, $v0, 0x3
p.WriteU8(c.S0+31,(byte)c.V0); // sb $v0, 0x1F($s0)
c.V0=((int)c.S1<20)?1u:0; // slti $v0, $s1, 0x14
p.WriteU8(c.S0+43,(byte)0); // sb $zero, 0x2B($s0)
p.WriteU16(c.S0+50,(ushort)c.S4); // sh $s4, 0x32($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.A1=c.S1<<2; // sll $a1, $s1, 2
}
c.A1=c.S1<<2; // sll $a1, $s1, 2
c.S1=0; // or $s1, $zero, $zero
c.S3=128; // ori $s3, $zero, 0x80
c.V0=20; // ori $v0, $zero, 0x14
while(true) {
Interrupts.Poll(c,m);
c.V0=c.V0-c.S1; // subu $v0, $v0, $s1
c.S1=c.S1+1; // addiu $s1, $s1, 0x1
c.V0=c.V0<<2; // sll $v0, $v0, 2
p.WriteU8(c.S0+4,(byte)c.S3); // sb $s3, 0x4($s0)
p.WriteU8(c.S0+5,(byte)c.S3); // sb $s3, 0x5($s0)
p.WriteU8(c.S0+6,(byte)c.S3); // sb $s3, 0x6($s0)
c.V1=p.ReadU32(c.S0+4); // lw $v1, 0x4($s0)
c.A0=p.ReadU32(c.S0+4); // lw $a0, 0x4($s0)
c.A1=p.ReadU32(c.S0+4); // lw $a1, 0x4($s0)
c.V0=0u-c.V0; // subu $v0, $zero, $v0
p.WriteU32(c.S0+16,c.V1); // sw $v1, 0x10($s0)
p.WriteU32(c.S0+28,c.A0); // sw $a0, 0x1C($s0)
p.WriteU32(c.S0+40,c.A1); // sw $a1, 0x28($s0)
p.WriteU8(c.S0+19,(byte)c.V0); // sb $v0, 0x13($s0)
c.RA=0x801B1A1C;
Random_bo2(c,m);
c.V0=c.V0&3; // andi $v0, $v0, 0x3
p.WriteU8(c.S0+31,(byte)c.V0); // sb $v0, 0x1F($s0)
c.V0=53; // ori $v0, $zero, 0x35
p.WriteU16(c.S0+50,(ushort)c.V0); // sh $v0, 0x32($s0)
c.V0=((int)c.S1<20)?1u:0; // slti $v0, $s1, 0x14
p.WriteU8(c.S0+43,(byte)0); // sb $zero, 0x2B($s0)
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
if(c.V0==0) break;
c.V0=20; // ori $v0, $zero, 0x14
}
c.V0=20; // ori $v0, $zero, 0x14
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
c.V1=112; // ori $v1, $zero, 0x70
// L10 runs the dissolver for 112 calls on this timer before advancing.
p.WriteU32(c.S2+128,c.V1); // sw $v1, 0x80($s2)
goto L12;
L10: ;
c.S0=p.ReadU32(c.S2+140); // lw $s0, 0x8C($s2)
// This walk stops at a null next pointer, not after a fixed count.
if(c.S0!=0) {
do {
Interrupts.Poll(c,m);
c.A0=c.S0;
c.RA=0x801B1A68;
BO2_StageNamePopupDissolver(c,m);
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.S0!=0);
}
c.V0=p.ReadU32(c.S2+128); // lw $v0, 0x80($s2)
c.V0=c.V0-1; // addiu $v0, $v0, -0x1
if(c.V0!=0) { p.WriteU32(c.S2+128,c.V0);
goto L15;
}
p.WriteU32(c.S2+128,c.V0); // sw $v0, 0x80($s2)
L11: ;
c.V0=p.ReadU16(c.S2+46); // lhu $v0, 0x2E($s2)
L12: ;
c.V0=c.V0+1; // addiu $v0, $v0, 0x1
p.WriteU16(c.S2+46,(ushort)c.V0); // sh $v0, 0x2E($s2)
goto L15;
L13: ;
c.S0=p.ReadU32(c.S2+140); // lw $s0, 0x8C($s2)
if(c.S0!=0) {
do {
Interrupts.Poll(c,m);
c.A0=c.S0;
c.RA=0x801B1AB8;
BO2_StageNamePopupDissolver(c,m);
c.S0=p.ReadU32(c.S0); // lw $s0, 0x0($s0)
} while(c.S0!=0);
}
// Each call raises +10/+22 and lowers +34/+46 by 2, while +8/+32 fall and +20/+44 rise by 2. From
// the 153 and 201 that L2 leaves, they meet at 177 after 12 calls and cross on the 13th.
c.S0=p.ReadU32(c.S2+132); // lw $s0, 0x84($s2)
c.V0=p.ReadU16(c.S0+10); // lhu $v0, 0xA($s0)
c.V1=p.ReadU16(c.S0+8); // lhu $v1, 0x8($s0)
c.V0=c.V0+2; // addiu $v0, $v0, 0x2
p.WriteU16(c.S0+10,(ushort)c.V0); // sh $v0, 0xA($s0)
p.WriteU16(c.S0+22,(ushort)c.V0); // sh $v0, 0x16($s0)
c.V0=p.ReadU16(c.S0+34); // lhu $v0, 0x22($s0)
c.V1=c.V1-2; // addiu $v1, $v1, -0x2
p.WriteU16(c.S0+8,(ushort)c.V1); // sh $v1, 0x8($s0)
c.V1=p.ReadU16(c.S0+32); // lhu $v1, 0x20($s0)
c.A0=(uint)(short)p.ReadU16(c.S0+10); // lh $a0, 0xA($s0)
c.V0=c.V0-2; // addiu $v0, $v0, -0x2
p.WriteU16(c.S0+34,(ushort)c.V0); // sh $v0, 0x22($s0)
p.WriteU16(c.S0+46,(ushort)c.V0); // sh $v0, 0x2E($s0)
c.V0=p.ReadU16(c.S0+20); // lhu $v0, 0x14($s0)
c.V1=c.V1-2; // addiu $v1, $v1, -0x2
p.WriteU16(c.S0+32,(ushort)c.V1); // sh $v1, 0x20($s0)
c.V1=(uint)(short)p.ReadU16(c.S0+34); // lh $v1, 0x22($s0)
c.V0=c.V0+2; // addiu $v0, $v0, 0x2
p.WriteU16(c.S0+20,(ushort)c.V0); // sh $v0, 0x14($s0)
c.V0=p.ReadU16(c.S0+44); // lhu $v0, 0x2C($s0)
// Signed compare. The entity leaves through L14 only once +34 is below +10; equal values still go
// to L15.
c.V1=((int)c.V1<(int)c.A0)?1u:0; // slt $v1, $v1, $a0
c.V0=c.V0+2; // addiu $v0, $v0, 0x2
if(c.V1==0) { p.WriteU16(c.S0+44,(ushort)c.V0); goto L15; }
p.WriteU16(c.S0+44,(ushort)c.V0); // sh $v0, 0x2C($s0)
L14: ;
c.A0=c.S2;
c.RA=0x801B1B38;
// L14 passes the entity to the routine at 0x801AAA88 and jumps to L16, skipping the prints.
Dispatcher.Call(c,m,0x801AAA88);goto L16;
L15: ;
// Paths through L15 print the step and substep with the format strings at 0x801A2144 and
// 0x801A2154.
c.A1=p.ReadU16(c.S2+44); // lhu $a1, 0x2C($s2)
c.A0=0x801A0000;
c.A0=c.A0+8516; // addiu $a0, $a0, 0x2144
c.RA=0x801B1B54;
SoTN_main.FntPrint(c,m);
c.A1=p.ReadU16(c.S2+46); // lhu $a1, 0x2E($s2)
c.A0=0x801A0000;
c.A0=c.A0+8532; // addiu $a0, $a0, 0x2154
c.RA=0x801B1B68;
SoTN_main.FntPrint(c,m);
L16: ;
// Exits through L14 and L15 both end here.
c.RA=p.ReadU32(c.SP+164);
c.S4=p.ReadU32(c.SP+160);
c.S3=p.ReadU32(c.SP+156);
c.S2=p.ReadU32(c.SP+152);
c.S1=p.ReadU32(c.SP+148);
c.S0=p.ReadU32(c.SP+144);
c.SP+=168;
}
}
}
