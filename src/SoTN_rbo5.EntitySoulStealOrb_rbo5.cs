/*
 * Per-frame routines for entities in emulated memory; each takes the entity address in A0 and
 * keeps it in a saved register. Two of them branch on the halfword at +44: step 0 gets a record
 * index from a function pointer, initializes the entity and fills one or twelve 52-byte records in
 * the block at 0x80080000+28652. Step 1 updates the entity and those records, and the index stored
 * at +100 links the two steps. The third routine copies a table row chosen by +48 into the entity
 * when +44 is zero, and animates it on every call. The first two share the halfwords at
 * 0x80070000+12150 and +12152.
 */
#pragma warning disable
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled{public static partial class SoTN_rbo5{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySoulStealOrb_rbo5(CpuContext c,IMemory m){var memory=(PSMemory)m;
// S0, S1 and RA are saved in a 32-byte emulated stack frame, and every exit passes through L3,
// which restores them.
c.SP=c.SP-32;
memory.WriteU32(c.SP+20,c.S1);
c.S1=c.A0;
memory.WriteU32(c.SP+24,c.RA);
memory.WriteU32(c.SP+16,c.S0);
// Step 0 runs the setup below, step 1 jumps to the update at L0, and any other value returns
// unchanged.
c.V1=memory.ReadU16(c.S1+44);
if(c.V1==0){
c.V0=1;}else{
c.V0=1;
if(c.V1==c.V0){c.V1=16;goto L0;}
c.V1=16;goto L3;}
c.A0=4;
c.V0=0x80040000;c.V0=memory.ReadU32(c.V0-14408);
c.A1=1;
c.RA=0x801BFD58;
// A result of -1 after 16-bit sign extension means no record index was obtained, so the entity is
// destroyed at L1.
Dispatcher.Call(c,m,c.V0);
c.V0=c.V0<<16;c.S0=(uint)((int)c.V0>>16);
c.V0=0xFFFFFFFF;
if(c.S0==c.V0)goto L1;
c.A0=0x80180000;
c.A0=c.A0+964;
c.RA=0x801BFD7C;
InitializeEntity_rbo5(c,m);
c.A0=c.S1;
c.A1=0x80070000;
c.A1=c.A1+13272;
// The shifts and adds build index*52, the size of one record (3, 12, 13, then 52 times); index 2
// gives offset 104.
c.V0=c.S0<<1;
c.V0=c.V0+c.S0;
c.V0=c.V0<<2;
c.V0=c.V0+c.S0;
c.V0=c.V0<<2;
c.V1=8;
c.At=0x80080000;
c.At=c.At+c.V0;
// Offset 28702 is 50 bytes into the record based at 0x80080000+28652, the base the update step
// uses, so this sets the record's +50 field.
memory.WriteU16(c.At+28702,(ushort)c.V1);
c.V0=memory.ReadU32(c.S1+52);
c.V1=0x00800000;
memory.WriteU32(c.S1+100,c.S0);
memory.WriteU16(c.S1+84,0);
c.V0=c.V0|c.V1;
memory.WriteU32(c.S1+52,c.V0);
c.RA=0x801BFDC8;
// A1 is the point at 0x80070000+13272; the returned heading stays in S0 across the random calls.
GetAngleBetweenEntities_rbo5(c,m);
c.S0=c.V0;
c.V1=(uint)(short)memory.ReadU16(c.S1+6);
c.A0=0x80070000;
c.A0=(uint)(short)memory.ReadU16(c.A0+13274);
// A2 is set when +6 is below 113, and V1 when +2 is below the halfword at 0x80070000+13274; A1
// becomes 1 when both tests agree and 0 when they differ.
c.A2=(uint)((int)c.V1<113?1:0);
c.V1=(uint)(short)memory.ReadU16(c.S1+2);
c.V1=(uint)((int)c.V1<(int)c.A0?1:0);
if(c.V1==0){
c.A1=c.A2^1;}else{
c.A1=c.A2^1;
c.A1=c.A2;}
c.V0=c.A1&65535;
// (Random & 7)*2 picks one of eight halfwords at 0x80180000+4428. It is subtracted from the
// heading when the tests agree and added otherwise: heading 1000 with entry 64 gives 936 or 1064.
if(c.V0!=0){
c.RA=0x801BFE08;
Random_rbo5(c,m);
c.V0=c.V0&7;
c.V0=c.V0<<1;
c.At=0x80180000;
c.At=c.At+c.V0;
c.V0=memory.ReadU16(c.At+4428);
c.V0=c.S0-c.V0;}else{
c.RA=0x801BFE2C;
Random_rbo5(c,m);
c.V0=c.V0&7;
c.V0=c.V0<<1;
c.At=0x80180000;
c.At=c.At+c.V0;
c.V0=memory.ReadU16(c.At+4428);
c.V0=c.V0+c.S0;}
memory.WriteU16(c.S1+124,(ushort)c.V0);
c.V0=1024;
memory.WriteU16(c.S1+128,(ushort)c.V0);
memory.WriteU16(c.S1+126,0);
memory.WriteU16(c.S1+60,0);
goto L3;
L0:
c.V0=memory.ReadU16(c.S1+130);
// The halfword at +130 counts step-1 frames; when the sign-extended count equals 16, +60 is set to
// 1.
c.V0=c.V0+1;
memory.WriteU16(c.S1+130,(ushort)c.V0);
c.V0=c.V0<<16;c.V0=(uint)((int)c.V0>>16);
if(c.V0!=c.V1){
c.V0=1;}else{
c.V0=1;
memory.WriteU16(c.S1+60,(ushort)c.V0);}
// A nonzero byte at +72 ends the entity. Only an entity that finds the halfword at
// 0x80070000+12150 zero sets it to 1 and writes 8 beside it.
c.V0=memory.ReadU8(c.S1+72);
if(c.V0==0)goto L2;
c.V1=0x80070000;
c.V1=c.V1+12150;
c.V0=memory.ReadU16(c.V1);
if(c.V0!=0){
c.V0=1;}else{
c.V0=1;
memory.WriteU16(c.V1,(ushort)c.V0);
c.V0=8;
c.At=0x80070000;
memory.WriteU16(c.At+12152,(ushort)c.V0);}
L1:
c.A0=c.S1;
c.RA=0x801BFEC4;
DestroyEntity_rbo5(c,m);
goto L3;
L2:
c.V0=(uint)(short)memory.ReadU16(c.S1+26);
c.V0=(uint)((int)c.V0<256?1:0);
if(c.V0!=0){
c.V0=memory.ReadU16(c.S1+28);
c.V0=c.V0+16;
memory.WriteU16(c.S1+28,(ushort)c.V0);
memory.WriteU16(c.S1+26,(ushort)c.V0);}
c.V0=memory.ReadU16(c.S1+126);
// +126 rises by 2 per frame up to 512 and +128 by 4 up to 2048; starting from 0, +126 reaches 512
// after 256 frames.
c.V0=(uint)(c.V0<512?1:0);
if(c.V0!=0){
c.V0=memory.ReadU16(c.S1+126);
c.V0=c.V0+2;
memory.WriteU16(c.S1+126,(ushort)c.V0);}
c.V0=memory.ReadU16(c.S1+128);
c.V0=(uint)(c.V0<2048?1:0);
if(c.V0!=0){
c.V0=memory.ReadU16(c.S1+128);
c.V0=c.V0+4;
memory.WriteU16(c.S1+128,(ushort)c.V0);}
c.A1=0x80070000;
c.A1=c.A1+13272;
c.A0=c.S1;
c.RA=0x801BFF4C;
GetAngleBetweenEntities_rbo5(c,m);
c.A0=memory.ReadU16(c.S1+126);
c.A1=memory.ReadU16(c.S1+124);
c.A2=c.V0&65535;
c.RA=0x801BFF5C;
// The routine at 0x801B98E8 gets +126, the stored heading and the fresh heading to the point. Its
// result becomes the new +124 and is passed, with +128, to UnkEntityFunc0.
Dispatcher.Call(c,m,0x801B98E8);
c.A1=memory.ReadU16(c.S1+128);
c.A0=c.V0&65535;
memory.WriteU16(c.S1+124,(ushort)c.V0);
c.RA=0x801BFF6C;
UnkEntityFunc0_rbo5(c,m);
c.A0=c.S1;
c.RA=0x801BFF74;
Dispatcher.Call(c,m,0x801B90BC);
c.A0=0x80180000;
c.A0=c.A0+4540;
c.V1=memory.ReadU32(c.S1+100);
c.A1=c.S1;
c.V0=c.V1<<1;
c.V0=c.V0+c.V1;
c.V0=c.V0<<2;
c.V0=c.V0+c.V1;
c.V0=c.V0<<2;
c.V1=0x80080000;
c.V1=c.V1+28652;
c.S0=c.V0+c.V1;
c.RA=0x801BFFA8;
AnimateEntity_rbo5(c,m);
c.V0=24;
memory.WriteU16(c.S0+26,(ushort)c.V0);
c.V0=404;
memory.WriteU16(c.S0+14,(ushort)c.V0);
// The offset is ((+86*8 - 8) & 0xFFFF)*2, so +86 = 1 selects the first 16-byte entry at
// 0x80180000+4444 and +86 = 3 selects the entry 32 bytes in.
c.V0=memory.ReadU16(c.S1+86);
c.V1=0x80180000;
c.V1=c.V1+4444;
c.V0=c.V0<<3;
c.V0=c.V0-8;
c.V0=c.V0&65535;
c.V0=c.V0<<1;
c.V0=c.V0+c.V1;
// The first entry halfword is added to the entity's +2 and the second to its +6. The third and
// fourth are added to those two sums, and each result goes to two record fields.
c.V1=memory.ReadU16(c.S1+2);
c.A0=memory.ReadU16(c.V0);
c.V0=c.V0+2;
c.V1=c.V1+c.A0;
memory.WriteU16(c.S0+32,(ushort)c.V1);
memory.WriteU16(c.S0+8,(ushort)c.V1);
c.V1=memory.ReadU16(c.S1+6);
c.A0=memory.ReadU16(c.V0);
c.V0=c.V0+2;
c.V1=c.V1+c.A0;
memory.WriteU16(c.S0+22,(ushort)c.V1);
memory.WriteU16(c.S0+10,(ushort)c.V1);
c.V1=memory.ReadU16(c.S0+8);
c.A0=memory.ReadU16(c.V0);
c.V0=c.V0+2;
c.V1=c.V1+c.A0;
memory.WriteU16(c.S0+44,(ushort)c.V1);
memory.WriteU16(c.S0+20,(ushort)c.V1);
c.V1=memory.ReadU16(c.S0+10);
c.A0=memory.ReadU16(c.V0);
c.V0=c.V0+2;
c.V1=c.V1+c.A0;
memory.WriteU16(c.S0+46,(ushort)c.V1);
memory.WriteU16(c.S0+34,(ushort)c.V1);
// Four bytes are read at a stride of 2, and each is copied into two record byte fields.
c.V1=memory.ReadU8(c.V0);
c.V0=c.V0+2;
memory.WriteU8(c.S0+36,(byte)c.V1);
memory.WriteU8(c.S0+12,(byte)c.V1);
c.V1=memory.ReadU8(c.V0);
c.V0=c.V0+2;
memory.WriteU8(c.S0+25,(byte)c.V1);
memory.WriteU8(c.S0+13,(byte)c.V1);
c.V1=memory.ReadU8(c.V0);
memory.WriteU8(c.S0+48,(byte)c.V1);
memory.WriteU8(c.S0+24,(byte)c.V1);
c.V0=memory.ReadU8(c.V0+2);
memory.WriteU8(c.S0+49,(byte)c.V0);
memory.WriteU8(c.S0+37,(byte)c.V0);
c.V0=memory.ReadU16(c.S1+36);
memory.WriteU16(c.S0+38,(ushort)c.V0);
memory.WriteU16(c.S0+50,0);
L3:
c.RA=memory.ReadU32(c.SP+24);
c.S1=memory.ReadU32(c.SP+20);
c.S0=memory.ReadU32(c.SP+16);
c.SP=c.SP+32;
return;}
/// <summary>
/// Step 0 gets a record index (pointer at 0x80040000-14368, arguments 17 and 12) and launches
/// twelve records with random spread and computed speeds. Step 1 counts down +124 to destruction,
/// may move the entity, and advances all twelve records.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityEnemyBlood_rbo5(CpuContext c,IMemory m){var memory=(PSMemory)m;
c.SP=c.SP-40;
memory.WriteU32(c.SP+20,c.S1);
c.S1=c.A0;
memory.WriteU32(c.SP+36,c.RA);
memory.WriteU32(c.SP+32,c.S4);
memory.WriteU32(c.SP+28,c.S3);
memory.WriteU32(c.SP+24,c.S2);
memory.WriteU32(c.SP+16,c.S0);
c.V1=memory.ReadU16(c.S1+44);
if(c.V1==0){
c.V0=1;}else{
c.V0=1;
if(c.V1!=c.V0)goto L6;
goto L2;}
c.A0=17;
c.V0=0x80040000;c.V0=memory.ReadU32(c.V0-14368);
c.A1=12;
c.RA=0x801C00F8;
Dispatcher.Call(c,m,c.V0);
c.V0=c.V0<<16;c.S2=(uint)((int)c.V0>>16);
c.V0=0xFFFFFFFF;
if(c.S2==c.V0)goto L3;
c.A0=0x80180000;
c.A0=c.A0+964;
c.S3=768;
c.RA=0x801C011C;
InitializeEntity_rbo5(c,m);
c.A0=0x80080000;
c.A0=c.A0+28702;
c.V0=c.S2<<1;
c.V0=c.V0+c.S2;
c.V0=c.V0<<2;
c.V0=c.V0+c.S2;
// S0 points 50 bytes into the first record, so the negative offsets address record fields +0 to
// +49; S0 advances by 52 per pass.
memory.WriteU32(c.S1+100,c.S2);
c.S2=12;
c.V0=c.V0<<2;
c.S0=c.V0+c.A0;
// +48 picks between two mirrored spreads: it sets the heading formula in the loop and the signs of
// the speeds set afterwards.
c.S4=memory.ReadU16(c.S1+48);
c.V0=1;
memory.WriteU16(c.S1+60,(ushort)c.V0);
c.V0=48;
memory.WriteU16(c.S1+124,(ushort)c.V0);
c.V0=8;
memory.WriteU8(c.S1+71,(byte)c.V0);
c.V0=192;
memory.WriteU16(c.S1+36,(ushort)c.V0);
c.V0=memory.ReadU32(c.S1+52);
c.V1=0x00800000;
memory.WriteU16(c.S1+84,0);
memory.WriteU8(c.S1+70,0);
c.V0=c.V0|c.V1;
memory.WriteU32(c.S1+52,c.V0);
while(true){
Interrupts.Poll(c,m);
c.RA=0x801C0188;
Random_rbo5(c,m);
c.V0=c.V0&7;
// (Random & 7) - 5 yields -5 to +2, added to the entity's +2 and +6 to give record +8 and +10.
c.V1=memory.ReadU16(c.S1+2);
c.V0=c.V0-5;
c.V1=c.V1+c.V0;
memory.WriteU16(c.S0-42,(ushort)c.V1);
c.RA=0x801C01A0;
Random_rbo5(c,m);
c.V1=4;
c.V0=c.V0&7;
c.A0=memory.ReadU16(c.S1+6);
c.V0=c.V0-5;
memory.WriteU32(c.S0-34,0);
memory.WriteU32(c.S0-30,0);
memory.WriteU8(c.S0-38,(byte)c.V1);
memory.WriteU8(c.S0-37,(byte)c.V1);
c.A0=c.A0+c.V0;
// The heading is S3+3264 when +48 is nonzero, else 2880-S3. S3 starts at 768 and falls by 64 per
// record, so the first record gets 4032 or 2112 and the twelfth gets 3328 or 2816.
if(c.S4==0){
memory.WriteU16(c.S0-40,(ushort)c.A0);}else{
memory.WriteU16(c.S0-40,(ushort)c.A0);
c.RA=0x801C01D4;
Random_rbo5(c,m);
c.A0=c.S3+3264;
goto L0;}
c.RA=0x801C01E4;
Random_rbo5(c,m);
c.A0=2880;
c.A0=c.A0-c.S3;
L0:
c.V0=c.V0&15;
c.V0=c.V0<<4;
// ((Random & 15) << 4) + 384 ranges from 384 to 624 in steps of 16.
c.A1=c.V0+384;
c.RA=0x801C01FC;
UnkEntityFunc0_rbo5(c,m);
// The entity's +8 and +12 words, read after UnkEntityFunc0 returns, are copied to record +24 and
// +28.
c.V0=memory.ReadU32(c.S1+8);
memory.WriteU32(c.S0-26,c.V0);
c.V0=memory.ReadU32(c.S1+12);
c.A0=memory.ReadU32(c.S0-26);
// Adding 63 before the arithmetic shift rounds the division by 64 toward zero: record +40 is -10
// for 640 and 1 for -100.
if((int)c.A0>=0){
memory.WriteU32(c.S0-22,c.V0);}else{
memory.WriteU32(c.S0-22,c.V0);
c.A0=c.A0+63;}
c.V0=715784192;
c.V1=memory.ReadU32(c.S0-22);
c.V0=c.V0|43691;
// Multiplying by 0x2AAAAAAB, shifting HI right by 3 and subtracting the sign divides record +28 by
// 48 toward zero; 4800 gives +44 = 3072 - 100 = 2972.
var productLo0=(long)(int)c.V1*(long)(int)c.V0;c.LO=(uint)productLo0;c.HI=(uint)(productLo0>>32);
c.S3=c.S3-64;
c.S2=c.S2-1;
c.V0=(uint)((int)c.A0>>6);
c.V0=0-c.V0;
c.V1=(uint)((int)c.V1>>31);
memory.WriteU32(c.S0-10,c.V0);
c.V0=c.HI;
c.V0=(uint)((int)c.V0>>3);
c.V0=c.V0-c.V1;
c.V0=0-c.V0;
c.V0=c.V0+3072;
memory.WriteU32(c.S0-6,c.V0);
c.RA=0x801C0264;
Random_rbo5(c,m);
c.V0=c.V0&7;
c.V0=c.V0+7;
memory.WriteU16(c.S0-16,(ushort)c.V0);
memory.WriteU16(c.S0-18,(ushort)c.V0);
c.V0=128;
memory.WriteU8(c.S0-46,(byte)c.V0);
c.V0=16;
memory.WriteU8(c.S0-44,(byte)c.V0);
memory.WriteU8(c.S0-45,0);
c.V1=memory.ReadU16(c.S1+36);
c.V0=2;
memory.WriteU16(c.S0,(ushort)c.V0);
if(c.S2==0){
memory.WriteU16(c.S0-12,(ushort)c.V1);
break;}
memory.WriteU16(c.S0-12,(ushort)c.V1);
c.S0=c.S0+52;}
// +8 becomes 81920 or -81920 and +128 becomes -512 or 512; the records have already copied the old
// +8.
if(c.S4==0){
c.V0=65536;}else{
c.V0=65536;
c.V0=c.V0|16384;
memory.WriteU32(c.S1+8,c.V0);
c.V0=4294966784;
goto L1;}
c.V0=4294836224;
c.V0=c.V0|49152;
memory.WriteU32(c.S1+8,c.V0);
c.V0=512;
L1:
memory.WriteU32(c.S1+128,c.V0);
memory.WriteU32(c.S1+12,0);
goto L6;
L2:
c.V0=memory.ReadU16(c.S1+124);
c.V0=c.V0-1;
memory.WriteU16(c.S1+124,(ushort)c.V0);
c.V0=c.V0&65535;
if(c.V0!=0)goto L4;
L3:
c.A0=c.S1;
c.RA=0x801C02FC;
DestroyEntity_rbo5(c,m);
goto L6;
L4:
c.V0=memory.ReadU16(c.S1+60);
// Movement needs both +60 and bit 0x02000000 of the word at 0x80070000+12076; if +60 is set while
// the bit is clear, +60 is just cleared.
if(c.V0==0){
c.V1=0x02000000;}else{
c.V1=0x02000000;
c.V0=0x80070000;
c.V0=memory.ReadU32(c.V0+12076);
c.V0=c.V0&c.V1;
if(c.V0==0){
c.A0=c.S1;}else{
c.A0=c.S1;
c.V0=memory.ReadU32(c.S1+8);
c.V1=memory.ReadU32(c.S1+128);
c.S0=memory.ReadU16(c.S1+2);
// +8 advances by +128 before the call to 0x801B90BC. The change in +2 across the call, made
// non-negative, is added to +126.
c.V0=c.V0+c.V1;
memory.WriteU32(c.S1+8,c.V0);
c.RA=0x801C0344;
Dispatcher.Call(c,m,0x801B90BC);
c.V0=memory.ReadU16(c.S1+2);
c.V1=c.S0-c.V0;
c.V0=c.V1<<16;
if((int)c.V0>=0){
c.S0=c.V1;}else{
c.S0=c.V1;
c.S0=0-c.V1;}
c.V0=memory.ReadU16(c.S1+124);
// Below 17, +60 is cleared. Otherwise byte +70 gets +126/2 and byte +71 gets +126/4+8, so 40 gives
// 20 and 18.
c.V0=(uint)(c.V0<17?1:0);
if(c.V0==0){
c.V0=memory.ReadU16(c.S1+126);
c.V0=c.S0+c.V0;
memory.WriteU16(c.S1+126,(ushort)c.V0);
c.V0=memory.ReadU16(c.S1+126);
c.V1=memory.ReadU16(c.S1+126);
c.V0=c.V0>>1;
c.V1=c.V1>>2;
c.V1=c.V1+8;
memory.WriteU8(c.S1+70,(byte)c.V0);
memory.WriteU8(c.S1+71,(byte)c.V1);}else{
memory.WriteU16(c.S1+60,0);}
// With +72 set, only an entity finding the halfword at 0x80070000+12150 zero claims it, writes 8
// beside it and calls the pointer at 0x80040000-14236 with 60 and 4. A nonzero result doubles the
// 8 to 16. The word at 0x80070000+12080 is incremented every time.
c.V0=memory.ReadU8(c.S1+72);
if(c.V0==0)goto L5;
c.V1=0x80070000;
c.V1=c.V1+12150;
c.V0=memory.ReadU16(c.V1);
if(c.V0!=0){
c.A0=60;}else{
c.A0=60;
c.V0=1;
memory.WriteU16(c.V1,(ushort)c.V0);
c.V1=0x80040000;c.V1=memory.ReadU32(c.V1-14236);
c.V0=8;
c.At=0x80070000;
memory.WriteU16(c.At+12152,(ushort)c.V0);
c.A1=4;
c.RA=0x801C03F4;
Dispatcher.Call(c,m,c.V1);
if(c.V0!=0){
c.V0=0x80070000;
c.V0=memory.ReadU16(c.V0+12152);
c.V0=c.V0<<1;
c.At=0x80070000;
memory.WriteU16(c.At+12152,(ushort)c.V0);}}
c.V1=0x80070000;
c.V1=c.V1+12080;
c.V0=memory.ReadU32(c.V1);
c.V0=c.V0+1;
memory.WriteU32(c.V1,c.V0);}
// A zero byte at +72 jumps past this line, leaving +60 set.
memory.WriteU16(c.S1+60,0);}
L5:
c.A0=0x80080000;
c.A0=c.A0+28684;
c.V1=memory.ReadU32(c.S1+100);
c.S2=12;
c.V0=c.V1<<1;
c.V0=c.V0+c.V1;
c.V0=c.V0<<2;
c.V0=c.V0+c.V1;
c.V0=c.V0<<2;
// A2 is 32 bytes into a record, so it addresses record field +32.
c.A2=c.V0+c.A0;
while(true){
Interrupts.Poll(c,m);
c.V0=memory.ReadU16(c.A2-24);
c.V1=memory.ReadU16(c.A2-22);
c.A0=memory.ReadU32(c.A2+8);
c.A1=memory.ReadU32(c.A2+12);
// +8 and +10 are stored into +18 and +22, which lie inside the words at +16 and +20. Accelerations
// +40 and +44 are added to speeds +24 and +28, the speeds are added to those words, and the
// halfwords are read back into +8 and +10.
memory.WriteU16(c.A2-14,(ushort)c.V0);
c.V0=memory.ReadU32(c.A2-8);
memory.WriteU16(c.A2-10,(ushort)c.V1);
c.V1=memory.ReadU32(c.A2-4);
c.V0=c.V0+c.A0;
memory.WriteU32(c.A2-8,c.V0);
c.V0=memory.ReadU32(c.A2-16);
c.A0=memory.ReadU32(c.A2-8);
c.V1=c.V1+c.A1;
memory.WriteU32(c.A2-4,c.V1);
c.V1=memory.ReadU32(c.A2-12);
c.A1=memory.ReadU32(c.A2-4);
c.V0=c.V0+c.A0;
memory.WriteU32(c.A2-16,c.V0);
c.A0=memory.ReadU16(c.A2-14);
c.V0=memory.ReadU16(c.A2);
c.V1=c.V1+c.A1;
memory.WriteU32(c.A2-12,c.V1);
c.V1=memory.ReadU16(c.A2-10);
// When the countdown at +32 reaches 0, it reloads from +34. While byte +12 is nonzero, +12 and +13
// drop by 1, and each even new +12 raises +8 and +10 by 1; starting from 4, that happens at 2 and
// 0.
c.V0=c.V0-1;
memory.WriteU16(c.A2,(ushort)c.V0);
c.V0=c.V0<<16;
memory.WriteU16(c.A2-24,(ushort)c.A0);
if(c.V0!=0){
memory.WriteU16(c.A2-22,(ushort)c.V1);}else{
memory.WriteU16(c.A2-22,(ushort)c.V1);
c.V0=memory.ReadU8(c.A2-20);
if(c.V0!=0){
c.V0=memory.ReadU8(c.A2-19);
c.V1=memory.ReadU8(c.A2-20);
c.V0=c.V0-1;
c.V1=c.V1+255;
memory.WriteU8(c.A2-20,(byte)c.V1);
c.V1=c.V1&1;
if(c.V1!=0){
memory.WriteU8(c.A2-19,(byte)c.V0);}else{
memory.WriteU8(c.A2-19,(byte)c.V0);
c.V0=memory.ReadU16(c.A2-24);
c.V1=memory.ReadU16(c.A2-22);
c.V0=c.V0+1;
c.V1=c.V1+1;
memory.WriteU16(c.A2-24,(ushort)c.V0);
memory.WriteU16(c.A2-22,(ushort)c.V1);}
c.V0=memory.ReadU16(c.A2+2);
memory.WriteU16(c.A2,(ushort)c.V0);}}
c.S2=c.S2-1;
if(c.S2==0)break;
c.A2=c.A2+52;}
c.A2=c.A2+52;
L6:
c.RA=memory.ReadU32(c.SP+36);
c.S4=memory.ReadU32(c.SP+32);
c.S3=memory.ReadU32(c.SP+28);
c.S2=memory.ReadU32(c.SP+24);
c.S1=memory.ReadU32(c.SP+20);
c.S0=memory.ReadU32(c.SP+16);
c.SP=c.SP+40;
return;}
/// <summary>
/// When +44 is zero, the entity is initialized and filled from a 20-byte row at 0x80180000+4576
/// chosen by +48; every call then animates it with that row's +16 word.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRoomForeground_rbo5(CpuContext c,IMemory m){var memory=(PSMemory)m;
c.SP=c.SP-32;
memory.WriteU32(c.SP+16,c.S0);
c.S0=c.A0;
memory.WriteU32(c.SP+24,c.RA);
memory.WriteU32(c.SP+20,c.S1);
c.V1=memory.ReadU16(c.S0+48);
c.A0=memory.ReadU16(c.S0+44);
// The row offset is +48*20 (times 5, then 4), so +48 = 3 selects the row 60 bytes in.
c.V0=c.V1<<2;
c.V0=c.V0+c.V1;
c.V0=c.V0<<2;
c.V1=0x80180000;
c.V1=c.V1+4576;
if(c.A0!=0){
c.S1=c.V0+c.V1;}else{
c.S1=c.V0+c.V1;
c.A0=0x80180000;
c.A0=c.A0+1036;
c.RA=0x801C0598;
InitializeEntity_rbo5(c,m);
c.V0=memory.ReadU16(c.S1);
memory.WriteU16(c.S0+84,(ushort)c.V0);
c.V0=memory.ReadU16(c.S1+2);
memory.WriteU16(c.S0+36,(ushort)c.V0);
c.V0=memory.ReadU16(c.S1+4);
memory.WriteU16(c.S0+90,(ushort)c.V0);
c.V0=memory.ReadU16(c.S1+6);
memory.WriteU16(c.S0+22,(ushort)c.V0);
c.V0=memory.ReadU8(c.S1+8);
memory.WriteU8(c.S0+25,(byte)c.V0);
c.V0=memory.ReadU8(c.S1+10);
memory.WriteU8(c.S0+24,(byte)c.V0);
// Only a nonzero word at row +12 overwrites +52.
c.V0=memory.ReadU32(c.S1+12);
if(c.V0!=0){
memory.WriteU32(c.S0+52,c.V0);}
// A +48 of 5 or more also sets +30 to 2048 and bit 4 of byte +25.
c.V0=memory.ReadU16(c.S0+48);
c.V0=(uint)(c.V0<5?1:0);
if(c.V0!=0){
c.V1=2048;}else{
c.V1=2048;
c.V0=memory.ReadU8(c.S0+25);
memory.WriteU16(c.S0+30,(ushort)c.V1);
c.V0=c.V0|4;
memory.WriteU8(c.S0+25,(byte)c.V0);}}
c.A0=memory.ReadU32(c.S1+16);
c.A1=c.S0;
c.RA=0x801C0624;
AnimateEntity_rbo5(c,m);
c.RA=memory.ReadU32(c.SP+24);
c.S1=memory.ReadU32(c.SP+20);
c.S0=memory.ReadU32(c.SP+16);
c.SP=c.SP+32;
return;}
}}
