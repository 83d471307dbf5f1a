using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
#pragma warning disable CS0168 // Variable is declared but never used
namespace Recompiled
{
    public static partial class SoTN_np3
    {
        
#if false // Left out of the build (see README): needs UnkPrimHelper_np3, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanFireSpit_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
c.SP=c.SP-32U;
memory.WriteU32(c.SP+20U, c.S1);
c.S1=c.A0;
memory.WriteU32(c.SP+24U, c.RA);
memory.WriteU32(c.SP+16U, c.S0);
c.V0=memory.ReadU16(c.S1+44U);
if(c.V0==0){
c.A0=2149056512U+0x00000AB4U;
c.RA=0x801C7684;InitializeEntity_np3(c, m);
c.V0=memory.ReadU16(c.S1+36U);
c.V1=memory.ReadU16(c.S1+48U);
memory.WriteU16(c.S1+86U, (ushort)0U);
memory.WriteU16(c.S1+60U, (ushort)0U);
c.V0=c.V0+4U;
memory.WriteU16(c.S1+36U, (ushort)c.V0);
// The block below checks +48 again, so +124 is never read when no primitive was set up.
if(c.V1==0)goto L0;
c.A0=4U;
c.V0=2147745792U;
c.V0=memory.ReadU32(c.V0-14408U);
c.A1=2U;
c.RA=0x801C76B8;Dispatcher.Call(c, m, c.V0);
// The result is read as signed 16-bit. -1 means no primitive was allocated, and the entity is
// destroyed.
c.V0=c.V0<<16;c.A1=(uint)((int)(c.V0)>>16);
c.V0=uint.MaxValue;
if(c.A1==c.V0){
c.V0=c.A1<<1;
goto L1;
}
// This multiplies the index by 52 through 2a, 3a, 12a, 13a and 52a, so index 3 gives offset 156.
c.V0=c.A1<<1;
c.V0=c.V0+c.A1;
c.V0=c.V0<<2;
c.V0=c.V0+c.A1;
c.V0=c.V0<<2;
c.V1=2148007936U;
c.V1=c.V1+28652U;
c.S0=c.V0+c.V1;
c.A0=c.S0;
c.V0=memory.ReadU32(c.S1+52U);
c.V1=8388608U;
memory.WriteU32(c.S1+100U, c.A1);
memory.WriteU32(c.S1+124U, c.S0);
c.V0=c.V0|c.V1;
memory.WriteU32(c.S1+52U, c.V0);
c.RA=0x801C7708;UnkPolyFunc2_np3(c, m);
memory.WriteU8(c.S0+12U, (byte)0U);
c.A0=memory.ReadU8(c.S0+12U);
c.V1=32U;
memory.WriteU8(c.S0+24U, (byte)c.V1);
c.A1=memory.ReadU8(c.S0+24U);
c.V0=26U;
memory.WriteU16(c.S0+26U, (ushort)c.V0);
c.V0=511U;
memory.WriteU16(c.S0+14U, (ushort)c.V0);
c.V0=memory.ReadU32(c.S0+0U);
memory.WriteU8(c.S0+37U, (byte)c.V1);
memory.WriteU8(c.S0+49U, (byte)c.V1);
c.V1=64U;
memory.WriteU8(c.S0+13U, (byte)0U);
memory.WriteU8(c.S0+25U, (byte)0U);
memory.WriteU8(c.S0+36U, (byte)c.A0);
memory.WriteU8(c.S0+48U, (byte)c.A1);
memory.WriteU16(c.V0+28U, (ushort)c.V1);
c.V0=memory.ReadU32(c.S0+0U);
memory.WriteU16(c.V0+30U, (ushort)c.V1);
c.V0=memory.ReadU32(c.S0+0U);
memory.WriteU16(c.V0+24U, (ushort)0U);
c.V1=memory.ReadU32(c.S0+0U);
c.V0=96U;
memory.WriteU8(c.V1+42U, (byte)c.V0);
c.V1=memory.ReadU32(c.S0+0U);
c.V0=memory.ReadU16(c.S1+2U);
memory.WriteU16(c.V1+20U, (ushort)c.V0);
c.V1=memory.ReadU32(c.S0+0U);
c.V0=memory.ReadU16(c.S1+6U);
memory.WriteU16(c.V1+10U, (ushort)c.V0);
c.V0=memory.ReadU16(c.S1+36U);
c.V1=6U;
memory.WriteU16(c.S0+50U, (ushort)c.V1);
// Init raised +36 by 4, so the primitive gets the original value.
c.V0=c.V0-4U;
memory.WriteU16(c.S0+38U, (ushort)c.V0);
}
c.V0=memory.ReadU16(c.S1+48U);
if(c.V0!=0){
c.S0=memory.ReadU32(c.S1+124U);
c.A0=c.S0;
c.RA=0x801C77C4;UnkPrimHelper_np3(c, m);
c.V1=memory.ReadU32(c.S0+0U);
c.V0=memory.ReadU8(c.V1+42U);
// Adding 252 to the byte subtracts 4. Starting from 96, it first drops below 16 on the 21st frame,
// and 8 is then stored at +50.
c.V0=c.V0+252U;
memory.WriteU8(c.V1+42U, (byte)c.V0);
c.V1=memory.ReadU32(c.S0+0U);
c.V0=memory.ReadU16(c.V1+24U);
c.V0=c.V0-128U;
memory.WriteU16(c.V1+24U, (ushort)c.V0);
c.V0=memory.ReadU32(c.S0+0U);
c.V0=memory.ReadU8(c.V0+42U);
c.V0=c.V0<16U?1U:0U;
if(c.V0==0){
c.V0=8U;
}else{
c.V0=8U;
memory.WriteU16(c.S0+50U, (ushort)c.V0);
}
}
L0:
c.V0=memory.ReadU8(c.S1+132U);
c.V0=c.V0+1U;
memory.WriteU8(c.S1+132U, (byte)c.V0);
c.V0=memory.ReadU8(c.S1+132U);
// The counter byte wraps at 256, a multiple of 4, so +6 rises once every fourth frame without a
// break.
c.V0=c.V0&3U;
if(c.V0==0){
c.V0=memory.ReadU16(c.S1+6U);
c.V0=c.V0+1U;
memory.WriteU16(c.S1+6U, (ushort)c.V0);
}
c.A0=2149056512U+0x000022B0U;
c.A1=c.S1;
c.RA=0x801C7858;AnimateEntity_np3(c, m);
// A zero return destroys the entity. L1 is also the path taken after a failed allocation.
if(c.V0!=0)goto L2;
L1:
c.A0=c.S1;
c.RA=0x801C7868;DestroyEntity_np3(c, m);
L2:
c.RA = memory.ReadU32(c.SP+24U);
c.S1 = memory.ReadU32(c.SP+20U);
c.S0 = memory.ReadU32(c.SP+16U);
c.SP=c.SP+32U;
        }
#endif
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMediumWaterSplash_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
c.SP=c.SP-32U;
memory.WriteU32(c.SP+20U, c.S1);
c.S1=c.A0;
memory.WriteU32(c.SP+24U, c.RA);
memory.WriteU32(c.SP+16U, c.S0);
c.V0=memory.ReadU16(c.S1+44U);
if(c.V0==0){
c.A0=2149056512U+0x00000AC0U;
c.RA=0x801C78B4;InitializeEntity_np3(c, m);
c.V0=memory.ReadU16(c.S1+20U);
if(c.V0==0){
memory.WriteU16(c.S1+86U, (ushort)0U);
}else{
memory.WriteU16(c.S1+86U, (ushort)0U);
// The sign of +8 follows +20: it is 0x20000 when +20 is nonzero and 0xFFFE0000 otherwise. The
// first frame does not animate or move.
c.V0=131072U;
memory.WriteU32(c.S1+8U, c.V0);
goto L0;
}
c.V0=4294836224U;
memory.WriteU32(c.S1+8U, c.V0);
}
else{
c.A0=2149056512U+0x000022A4U;
c.A1=c.S1;
c.RA=0x801C78EC;AnimateEntity_np3(c, m);
c.RA=0x801C78F4;MoveEntity_np3(c, m);
c.V0=memory.ReadU32(c.S1+52U);
c.V0=c.V0&256U;
// When bit 0x100 is set, a type-2 entity is spawned if a slot is free, and this entity is
// destroyed either way.
if(c.V0!=0){
c.A0=2148007936U-10152U;
c.A1=c.A0+6016U;
c.RA=0x801C7918;AllocEntity_np3(c, m);
c.S0=c.V0;
if(c.S0==0){
c.A0=2U;
}else{
c.A0=2U;
c.A1=c.S1;
c.A2=c.S0;
c.RA=0x801C7930;CreateEntityFromEntity_np3(c, m);
memory.WriteU16(c.S0+48U, (ushort)0U);
}
c.A0=c.S1;
c.RA=0x801C793C;DestroyEntity_np3(c, m);
}
}
L0:
c.RA = memory.ReadU32(c.SP+24U);
c.S1 = memory.ReadU32(c.SP+20U);
c.S0 = memory.ReadU32(c.SP+16U);
c.SP=c.SP+32U;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanWaterSplash_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
c.SP=c.SP-64U;
memory.WriteU32(c.SP+44U, c.S3);
c.S3=c.A0;
memory.WriteU32(c.SP+56U, c.RA);
memory.WriteU32(c.SP+52U, c.S5);
memory.WriteU32(c.SP+48U, c.S4);
memory.WriteU32(c.SP+40U, c.S2);
memory.WriteU32(c.SP+36U, c.S1);
memory.WriteU32(c.SP+32U, c.S0);
c.V1=memory.ReadU16(c.S3+44U);
c.V0=1U;
// Step 0 initialises and returns, step 1 builds primitives and children, and step 2 moves them.
// Any other value just returns.
if(c.V1==c.V0){
c.V0=(uint)((int)(c.V1)<2?1:0);
}else{
c.V0=(uint)((int)(c.V1)<2?1:0);
if(c.V0!=0){
if(c.V1!=0)goto L2;
}else{
c.V0=2U;
if(c.V1!=c.V0)goto L2;
goto L0;
}
c.A0=2149056512U+0x00000A6CU;
c.RA=0x801C79C4;InitializeEntity_np3(c, m);
goto L2;
}
c.A0=1U;
c.V0=2147745792U;
c.V0=memory.ReadU32(c.V0-14408U);
c.A1=4U;
c.RA=0x801C79E4;Dispatcher.Call(c, m, c.V0);
c.V0=c.V0<<16;c.A0=(uint)((int)(c.V0)>>16);
c.V0=uint.MaxValue;
if(c.A0==c.V0){
c.V0=c.A0<<1;
goto L1;
}
c.V0=c.A0<<1;
c.V0=c.V0+c.A0;
c.V0=c.V0<<2;
c.V0=c.V0+c.A0;
c.V0=c.V0<<2;
c.V1=2148007936U;
c.V1=c.V1+28652U;
c.A1=c.V0+c.V1;
c.S1=0U;
c.V0=memory.ReadU32(c.S3+52U);
c.V1=8388608U;
memory.WriteU32(c.S3+100U, c.A0);
memory.WriteU32(c.S3+124U, c.A1);
c.V0=c.V0|c.V1;
if(c.A1==0){
memory.WriteU32(c.S3+52U, c.V0);
}else{
memory.WriteU32(c.S3+52U, c.V0);
c.T1=64U;
c.T2=160U;
c.T0=2U;
c.A2=0U;
c.A3=2149056512U+0x000022F8U;
while(true){
Interrupts.Poll(c, m);
memory.WriteU8(c.A1+4U, (byte)c.T1);
memory.WriteU8(c.A1+5U, (byte)c.T1);
memory.WriteU8(c.A1+6U, (byte)c.T2);
memory.WriteU8(c.A1+12U, (byte)c.T0);
memory.WriteU8(c.A1+13U, (byte)c.T0);
c.V0=memory.ReadU16(c.S3+2U);
c.V1=memory.ReadU16(c.A3+0U);
c.V0=c.V0+c.V1;
memory.WriteU16(c.A1+8U, (ushort)c.V0);
c.V0=memory.ReadU16(c.S3+6U);
c.V0=c.V0-12U;
memory.WriteU16(c.A1+10U, (ushort)c.V0);
c.At=2149056512U+c.A2;
c.V0=memory.ReadU32(c.At+8912U);
// Each 8-byte table entry is split through the stack. The first word's high half goes to +22 and
// its low half to +46; the second word's go to +32 and +44.
memory.WriteU32(c.SP+24U, c.V0);
c.V0=memory.ReadU16(c.SP+26U);
memory.WriteU16(c.A1+22U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+24U);
c.A3=c.A3+2U;
memory.WriteU16(c.A1+46U, (ushort)c.V0);
c.At=2149056512U+c.A2;
c.V0=memory.ReadU32(c.At+8916U);
c.V1=1U;
memory.WriteU32(c.SP+28U, c.V0);
c.V0=memory.ReadU16(c.SP+30U);
c.A2=c.A2+8U;
memory.WriteU16(c.A1+32U, (ushort)c.V0);
// Signed remainder by 2 of the counter gives 0 for even primitives and 1 for odd ones.
c.V0=c.S1>>31;
c.V0=c.S1+c.V0;
c.V0=(uint)((int)(c.V0)>>1);
c.V0=c.V0<<1;
c.A0=memory.ReadU16(c.SP+28U);
c.V0=c.S1-c.V0;
memory.WriteU8(c.A1+19U, (byte)0U);
memory.WriteU8(c.A1+43U, (byte)c.V1);
memory.WriteU8(c.A1+31U, (byte)c.V0);
memory.WriteU16(c.A1+44U, (ushort)c.A0);
c.V1=memory.ReadU16(c.S3+36U);
c.V0=51U;
memory.WriteU16(c.A1+50U, (ushort)c.V0);
c.V1=c.V1+2U;
memory.WriteU16(c.A1+38U, (ushort)c.V1);
c.A1=memory.ReadU32(c.A1+0U);
if(c.A1==0)break;
c.S1=c.S1+1U;
}
c.S1=c.S1+1U;
// S1 restarts at 0 because the spawn loop uses it as the table index.
c.S1=0U;
}
c.S5=2148007936U-8648U;
c.S4=2149056512U+0x0000231CU;
c.S2=2149056512U+0x0000230CU;
while(true){
Interrupts.Poll(c, m);
c.A0=c.S5;
c.A1=c.S5+4512U;
c.RA=0x801C7B44;AllocEntity_np3(c, m);
c.S0=c.V0;
// A failed allocation skips only that child. The loop still runs all seven indices and advances
// every table.
if(c.S0==0){
c.A0=53U;
}else{
c.A0=53U;
c.A1=c.S3;
c.A2=c.S0;
c.RA=0x801C7B5C;CreateEntityFromEntity_np3(c, m);
c.At=2149056512U+c.S1;
c.V0=memory.ReadU8(c.At+8964U);
memory.WriteU16(c.S0+48U, (ushort)c.V0);
c.V0=memory.ReadU16(c.S0+2U);
c.V1=memory.ReadU16(c.S2+0U);
c.V0=c.V0+c.V1;
memory.WriteU16(c.S0+2U, (ushort)c.V0);
c.V0=memory.ReadU32(c.S4+0U);
memory.WriteU32(c.S0+8U, c.V0);
c.V0=memory.ReadU16(c.S3+36U);
c.V0=c.V0+1U;
memory.WriteU16(c.S0+36U, (ushort)c.V0);
}
c.S4=c.S4+4U;
c.S1=c.S1+1U;
c.V0=(uint)((int)(c.S1)<7?1:0);
if(c.V0==0)break;
c.S2=c.S2+2U;
}
c.S2=c.S2+2U;
c.V0=memory.ReadU16(c.S3+44U);
memory.WriteU8(c.S3+132U, (byte)0U);
memory.WriteU8(c.S3+134U, (byte)0U);
c.V0=c.V0+1U;
memory.WriteU16(c.S3+44U, (ushort)c.V0);
goto L2;
L0:
c.A1=memory.ReadU32(c.S3+124U);
if(c.A1==0){
c.A3=0U;
}else{
c.A3=0U;
do{
Interrupts.Poll(c, m);
c.V0=memory.ReadU8(c.A1+19U);
if(c.V0==0){
c.V0=memory.ReadU16(c.A1+8U);
memory.WriteU16(c.SP+18U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+20U);
memory.WriteU16(c.SP+16U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+10U);
c.V1=memory.ReadU32(c.SP+16U);
memory.WriteU16(c.SP+22U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+34U);
memory.WriteU16(c.SP+20U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+22U);
c.A0=memory.ReadU32(c.SP+20U);
memory.WriteU16(c.SP+26U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+46U);
memory.WriteU16(c.SP+24U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+32U);
c.A2=memory.ReadU32(c.SP+24U);
memory.WriteU16(c.SP+30U, (ushort)c.V0);
c.V0=memory.ReadU16(c.A1+44U);
c.A3=c.A3|1U;
memory.WriteU16(c.SP+28U, (ushort)c.V0);
c.V0=memory.ReadU32(c.SP+28U);
// The stack words pair each integer halfword (+8, +10) with its fraction (+20, +34), and each
// velocity (+22, +32) with its fraction (+46, +44), so one 32-bit add moves the position with
// carry between the halves.
c.V1=c.V1+c.A2;
memory.WriteU32(c.SP+16U, c.V1);
c.A0=c.A0+c.V0;
// The stored vertical velocity grows by 0x2000 every frame, and the sign test uses the increased
// value.
c.V0=c.V0+8192U;
memory.WriteU32(c.SP+20U, c.A0);
if((int)c.V0<=0){
memory.WriteU32(c.SP+28U, c.V0);
}else{
memory.WriteU32(c.SP+28U, c.V0);
c.V0=memory.ReadU8(c.A1+31U);
if(c.V0!=0){
c.V0=memory.ReadU8(c.A1+43U);
if(c.V0!=0){
// This runs once per primitive, because +43 is cleared below, and only for odd-indexed ones.
// Horizontal velocity gets 16384 added when the primitive is right of the entity, and subtracted
// otherwise.
c.V1=(uint)(short)memory.ReadU16(c.SP+18U);
c.V0=(uint)(short)memory.ReadU16(c.S3+2U);
c.V0=(uint)((int)(c.V0)<(int)(c.V1)?1:0);
if(c.V0!=0){
c.V0=c.A2+16384U;
}else{
c.V0=c.A2+16384U;
c.V0=c.A2-16384U;
}
memory.WriteU32(c.SP+24U, c.V0);
memory.WriteU8(c.A1+43U, (byte)0U);
}
}
}
c.V0=(uint)(short)memory.ReadU16(c.A1+10U);
// Any bit of 0xFF00 in the signed Y means it is below 0 or at least 256, and the primitive is
// marked done. A3 was already set this frame, so the entity is destroyed one frame after the last
// primitive finishes.
c.V0=c.V0&65280U;
if(c.V0==0){
c.V0=1U;
}else{
c.V0=1U;
c.V1=memory.ReadU16(c.A1+50U);
memory.WriteU8(c.A1+19U, (byte)c.V0);
c.V1=c.V1|8U;
memory.WriteU16(c.A1+50U, (ushort)c.V1);
}
c.V0=memory.ReadU16(c.SP+18U);
memory.WriteU16(c.A1+8U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+16U);
memory.WriteU16(c.A1+20U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+22U);
memory.WriteU16(c.A1+10U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+20U);
memory.WriteU16(c.A1+34U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+30U);
memory.WriteU16(c.A1+32U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+28U);
memory.WriteU16(c.A1+44U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+26U);
memory.WriteU16(c.A1+22U, (ushort)c.V0);
c.V0=memory.ReadU16(c.SP+24U);
memory.WriteU16(c.A1+46U, (ushort)c.V0);
}
c.A1=memory.ReadU32(c.A1+0U);
}while(c.A1!=0);
}
// This is also reached with A3 zero when +124 holds no primitive, so the entity is destroyed at
// once.
c.V0=c.A3&255U;
if(c.V0!=0)goto L2;
L1:
c.A0=c.S3;
c.RA=0x801C7D58;DestroyEntity_np3(c, m);
L2:
c.RA = memory.ReadU32(c.SP+56U);
c.S5 = memory.ReadU32(c.SP+52U);
c.S4 = memory.ReadU32(c.SP+48U);
c.S3 = memory.ReadU32(c.SP+44U);
c.S2 = memory.ReadU32(c.SP+40U);
c.S1 = memory.ReadU32(c.SP+36U);
c.S0 = memory.ReadU32(c.SP+32U);
c.SP=c.SP+64U;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMerman2JumpAir_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
c.SP=c.SP-24U;
memory.WriteU32(c.SP+16U, c.S0);
c.S0=c.A0;
memory.WriteU32(c.SP+20U, c.RA);
c.V0=memory.ReadU16(c.S0+44U);
if(c.V0==0){
c.A0=2149056512U+0x00000AB4U;
c.RA=0x801C7DB0;InitializeEntity_np3(c, m);
c.V0=memory.ReadU32(c.S0+52U);
c.V1=memory.ReadU16(c.S0+36U);
memory.WriteU16(c.S0+86U, (ushort)0U);
memory.WriteU16(c.S0+60U, (ushort)0U);
c.V0=c.V0|8192U;
c.V1=c.V1+4U;
memory.WriteU32(c.S0+52U, c.V0);
memory.WriteU16(c.S0+36U, (ushort)c.V1);
}
c.RA=0x801C7DD8;MoveEntity_np3(c, m);
c.A0=2149056512U+0x000022B8U;
c.V0=memory.ReadU32(c.S0+12U);
c.A1=c.S0;
// +12 grows by 0x2800 each frame, after MoveEntity_np3 has used the old value.
c.V0=c.V0+10240U;
memory.WriteU32(c.S0+12U, c.V0);
c.RA=0x801C7DF4;AnimateEntity_np3(c, m);
if(c.V0==0){
c.A0=c.S0;
c.RA=0x801C7E04;DestroyEntity_np3(c, m);
}
c.RA = memory.ReadU32(c.SP+20U);
c.S0 = memory.ReadU32(c.SP+16U);
c.SP=c.SP+24U;
        }
    }
}
