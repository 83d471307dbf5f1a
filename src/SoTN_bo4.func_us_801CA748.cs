/*
 * Four routines that work on entity records through a MIPS-style register context and emulated
 * memory, with the record's address passed in A0. The two effect routines branch on the step
 * halfword at offset 44: step 0 sets up the record and advances the step, and step 1 adds the
 * 32-bit velocities at 8 and 12 to the positions at 0 and 4. When an effect ends, or when
 * func_us_801CA748's state check fails, the record is passed to the routine at dispatcher address
 * 2149293524. Routines that use saved registers store them and RA in a stack frame and restore
 * them on every exit. The last routine scans a block of 188-byte records for one that matches two
 * fields of the given record.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
public static partial class SoTN_bo4
{
    public static void func_us_801CA748(CpuContext c, IMemory m) {PSMemory R=(PSMemory)(object)m;
// The entity stays in S0 for the whole routine. It only does its work while the word at global
// offset 25348 equals 0x30006 (196608 | 6); any other value sends the entity to the dispatcher
// routine and skips to the epilogue.
c.SP = c.SP-24u;R.WriteU32((c.SP+16u),c.S0);c.S0 = c.A0;c.V1 = 196608u;c.V0 = 2147942400u;c.V0=R.ReadU32(c.V0+25348u);c.V1 = c.V1|6u;
if(c.V0==c.V1){R.WriteU32((c.SP+20u),c.RA);}
else{R.WriteU32((c.SP+20u),c.RA);c.RA = 2149361524u;Dispatcher.Call(c, m, 2149293524u);goto L0;}
c.V0=R.ReadU16(c.S0+44u);
// The 419430400 load sits in both branches so that +52 gets the same value whether or not this is
// the first call.
if(c.V0!=0u){c.V0 = 419430400u;}
else{c.V0 = 419430400u;c.A0 = 2149056512u;c.A0 = c.A0+1076u;c.RA = 2149361564u;InitializeEntity_bo4(c, m);c.V0 = 2149384192u;c.V0=R.ReadU32(c.V0+19836u);c.V0 = c.V0&16384u;
// If bit 0x4000 of the global word is set, this halves the signed halfword at +64, rounding toward
// zero. The sign bit is added before the arithmetic shift, so -5 becomes (-5+1)>>1 = -2, not -3.
if(c.V0!=0u){c.V0=R.ReadU16(c.S0+64u);c.V0 = c.V0<<16;c.V1 = (uint)((int)c.V0>>16);c.V0 = c.V0>>31;c.V1 = c.V1+c.V0;c.V1 = (uint)((int)c.V1>>1);R.WriteU16((c.S0+64u),(ushort)c.V1);}
c.V0=R.ReadU16(c.S0+44u);c.V1 = 4u;R.WriteU16((c.S0+16u),(ushort)c.V1);c.V0 = c.V0+1u;R.WriteU16((c.S0+44u),(ushort)c.V0);c.V0 = 419430400u;}
// Every call copies three global halfwords into +20, +6 and +2. The entity's Y and X (the upper
// halves of the 32-bit positions at +4 and +0) therefore follow those globals.
R.WriteU32((c.S0+52u),c.V0);c.V0 = 2147942400u;c.V0=R.ReadU16(c.V0+25324u);R.WriteU16((c.S0+20u),(ushort)c.V0);c.V0 = 2147942400u;c.V0=R.ReadU16(c.V0+25310u);R.WriteU16((c.S0+6u),(ushort)c.V0);c.V0 = 2147942400u;c.V0=R.ReadU16(c.V0+25306u);R.WriteU16((c.S0+2u),(ushort)c.V0);L0: 
c.RA=R.ReadU32((c.SP+20u));c.S0=R.ReadU32((c.SP+16u));c.SP = c.SP+24u;return;}


public static void BO4_EntitySmokePuff(CpuContext c,IMemory m) {PSMemory R=(PSMemory)(object)m;
c.SP = c.SP-88u;R.WriteU32((c.SP+64u),c.S0);c.S0 = c.A0;R.WriteU32((c.SP+84u),c.RA);R.WriteU32((c.SP+80u),c.S4);R.WriteU32((c.SP+76u),c.S3);R.WriteU32((c.SP+72u),c.S2);R.WriteU32((c.SP+68u),c.S1);c.V1=R.ReadU16(c.S0+44u);
if(c.V1==0u){c.V0 = 1u;}else{c.V0 = 1u;if(c.V1!=c.V0){goto L7;}goto L5;}
// Step 0 reads the halfword at +48: its low byte goes to S2 as a table index, and its high byte
// goes to S4 as the variant. The base horizontal offset S1 comes from the halfword table at 6008
// indexed by S2.
c.V0 = 5u;R.WriteU16((c.S0+84u),(ushort)c.V0);c.V0 = 2149056512u;c.V0 = c.V0+6056u;R.WriteU32((c.S0+76u),c.V0);c.A0 = 2147942400u;c.A0=R.ReadU16(c.A0+25340u);c.V1=R.ReadU8(c.S0+48u);c.V0 = 671088640u;R.WriteU32((c.S0+52u),c.V0);c.V0 = 33173u;R.WriteU16((c.S0+22u),(ushort)c.V0);c.V0 = 16u;R.WriteU8((c.S0+24u),(byte)c.V0);c.V0 = 3u;R.WriteU8((c.S0+25u),(byte)c.V0);c.V0=R.ReadU16(c.S0+48u);c.S2 = c.V1;c.A0 = c.A0+2u;c.V1 = c.V1<<1;c.V0 = c.V0>>8;R.WriteU16((c.S0+36u),(ushort)c.A0);c.At = 2149056512u;c.At = c.At+c.V1;c.S1=R.ReadU16(c.At+6008u);c.V1 = c.V0;
// Variant 0 adds 6 to the offset, variant 1 subtracts 8, and variants 2 and 10 both subtract 2.
if(c.V1!=0u){c.S4 = c.V0;}else{c.S4 = c.V0;c.S1 = c.S1+6u;}
c.V0 = 1u;if(c.V1!=c.V0){c.V0 = 2u;}else{c.V0 = 2u;c.S1 = c.S1-8u;}
if(c.V1==c.V0){c.V0 = 10u;}else{c.V0 = 10u;if(c.V1!=c.V0){c.V1 = c.S4;goto L0;}c.V1 = c.S4;}
c.S1 = c.S1-2u;c.V1 = c.S4;L0: 
c.V0 = 5u;if(c.V1!=c.V0){c.V0 = 6u;}else{c.V0 = 6u;c.S1 = 4294967290u;}
if(c.V1!=c.V0){c.V0 = 3u;}else{c.V0 = 3u;c.S1 = 4294967272u;}
// Variant 3 takes a rand() remainder mod 30 through a reciprocal multiply: the quotient is 30*q =
// (q<<4 - q)<<1. This gives S1 = r%30 - 14, in the range -14..15 for non-negative r. S2 becomes
// 2..5.
if(c.V1!=c.V0){c.V1 = c.S4;}else{c.V1 = c.S4;c.RA = 2149361980u;SoTN_main.rand(c, m);c.V1 = 2290614272u;c.V1 = c.V1|34953u;long product=(long)(int)c.V0*(long)(int)c.V1;c.LO=(uint)product;c.HI=(uint)(product>>32);c.A0 = (uint)((int)c.V0>>31);c.V1 = c.HI;c.V1 = c.V1+c.V0;c.V1 = (uint)((int)c.V1>>4);c.V1 = c.V1-c.A0;c.A0 = c.V1<<4;c.A0 = c.A0-c.V1;c.A0 = c.A0<<1;c.V0 = c.V0-c.A0;c.S1 = c.V0-14u;c.RA = 2149362036u;SoTN_main.rand(c, m);c.V0 = c.V0&3u;c.S2 = c.V0+2u;c.RA = 2149362048u;SoTN_main.rand(c, m);c.A0 = c.V0;
// Signed remainder by 4: a negative value is biased by 3 before the shift so the quotient rounds
// toward zero, and Y is lowered by that remainder.
if((int)c.A0>=0){c.V0 = (uint)((int)c.V0>>2);}else{c.V0 = (uint)((int)c.V0>>2);c.V0 = c.A0+3u;c.V0 = (uint)((int)c.V0>>2);}
c.V0 = c.V0<<2;c.V1=R.ReadU16(c.S0+6u);c.V0 = c.A0-c.V0;c.V1 = c.V1-c.V0;R.WriteU16((c.S0+6u),(ushort)c.V1);c.V1 = c.S4;}
// Variant 7 uses the same method with 60q = (q<<4 - q)<<2, so S1 = r%60 - 30.
c.V0 = 7u;if(c.V1!=c.V0){c.V1 = c.S4;}else{c.V1 = c.S4;c.RA = 2149362112u;SoTN_main.rand(c, m);c.V1 = 2290614272u;c.V1 = c.V1|34953u;long product=(long)(int)c.V0*(long)(int)c.V1;c.LO=(uint)product;c.HI=(uint)(product>>32);c.A0 = (uint)((int)c.V0>>31);c.V1 = c.HI;c.V1 = c.V1+c.V0;c.V1 = (uint)((int)c.V1>>5);c.V1 = c.V1-c.A0;c.A0 = c.V1<<4;c.A0 = c.A0-c.V1;c.A0 = c.A0<<2;c.V0 = c.V0-c.A0;c.S1 = c.V0-30u;c.RA = 2149362168u;SoTN_main.rand(c, m);c.V0 = c.V0&3u;c.S2 = c.V0+2u;c.RA = 2149362180u;SoTN_main.rand(c, m);c.A0 = c.V0;
if((int)c.A0>=0){c.V0 = (uint)((int)c.V0>>2);}else{c.V0 = (uint)((int)c.V0>>2);c.V0 = c.A0+3u;c.V0 = (uint)((int)c.V0>>2);}
c.V0 = c.V0<<2;c.V1=R.ReadU16(c.S0+6u);c.V0 = c.A0-c.V0;c.V1 = c.V1-c.V0;R.WriteU16((c.S0+6u),(ushort)c.V1);c.V1 = c.S4;}
// Variant 9 computes S1 = r%16 - 8. Y then becomes Y - 20 minus a remainder mod 4.
c.V0 = 9u;if(c.V1!=c.V0){c.V1 = c.S4;}else{c.V1 = c.S4;c.RA = 2149362244u;SoTN_main.rand(c, m);c.V1 = c.V0;
if((int)c.V1>=0){c.V0 = (uint)((int)c.V0>>4);}else{c.V0 = (uint)((int)c.V0>>4);c.V0 = c.V1+15u;c.V0 = (uint)((int)c.V0>>4);}
c.V0 = c.V0<<4;c.V0 = c.V1-c.V0;c.S1 = c.V0-8u;c.RA = 2149362280u;SoTN_main.rand(c, m);c.V0 = c.V0&3u;c.S2 = c.V0+2u;c.RA = 2149362292u;SoTN_main.rand(c, m);c.V1 = c.V0;c.V0=R.ReadU16(c.S0+6u);c.A0 = c.V1;
if((int)c.V1>=0){c.A1 = c.V0-20u;}else{c.A1 = c.V0-20u;c.A0 = c.V1+3u;}
c.V0 = (uint)((int)c.A0>>2);c.V0 = c.V0<<2;c.V0 = c.V1-c.V0;c.V0 = c.A1-c.V0;R.WriteU16((c.S0+6u),(ushort)c.V0);c.V1 = c.S4;}
// Variant 4 scans the byte list at 6156 from index 2*S2 up to 14. Each byte picks a 36-byte record
// in the array at 19264, and the scan stops at the first record whose word has either low bit set.
c.V0 = 4u;if(c.V1!=c.V0){c.V0 = 8u;}else{c.V0 = 8u;c.A0 = c.S2<<1;c.V0 = (uint)((int)c.A0<14?1:0);
if(c.V0==0u){c.V0 = 14u;}else{c.V0 = 14u;
while(true){Interrupts.Poll(c, m);c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6156u);c.V1 = c.V0<<3;c.V1 = c.V1+c.V0;c.V1 = c.V1<<2;c.At = 2149384192u;c.At = c.At+c.V1;c.V0=R.ReadU32(c.At+19264u);c.V0 = c.V0&3u;if(c.V0!=0u){c.V0 = 14u;goto L1;}c.V0 = 14u;c.A0 = c.A0+1u;c.V0 = (uint)((int)c.A0<14?1:0);if(c.V0==0u){break;}c.V0 = 14u;}
c.V0 = 14u;}
// If no record matched, the entity is sent to the dispatcher routine. Otherwise X and Y become the
// global base position plus the X and Y halfword pair for that byte in the table at 4780. Velocity
// Y is set to -16384.
L1: 
if(c.A0==c.V0){goto L6;}c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6156u);c.V1 = 2147942400u;c.V1=R.ReadU16(c.V1+25306u);c.V0 = c.V0<<2;c.At = 2149056512u;c.At = c.At+c.V0;c.V0=R.ReadU16(c.At+4780u);c.V1 = c.V1+c.V0;R.WriteU16((c.S0+2u),(ushort)c.V1);c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6156u);c.V1 = 2147942400u;c.V1=R.ReadU16(c.V1+25310u);c.V0 = c.V0<<2;c.At = 2149056512u;c.At = c.At+c.V0;c.A0=R.ReadU16(c.At+4782u);c.V0 = 4294950912u;R.WriteU32((c.S0+12u),c.V0);c.V0=R.ReadU16(c.S0+44u);c.V1 = c.V1+c.A0;R.WriteU16((c.S0+6u),(ushort)c.V1);c.V1 = 2149056512u;c.V1=R.ReadU16(c.V1+6046u);c.V0 = c.V0+1u;R.WriteU16((c.S0+44u),(ushort)c.V0);c.V1 = c.V1+64u;goto L3;}
// Any variant other than 4 and 8 goes to the general placement at L4.
if(c.V1!=c.V0){c.V0 = 1u;goto L4;}
// Variant 8 is the same scan over the list at 6172 with a limit of 10. Its velocity Y and size
// come from the tables at 6020 and 6044 indexed by S2.
c.V0 = 1u;c.A0 = c.S2<<1;c.V0 = (uint)((int)c.A0<10?1:0);
if(c.V0==0u){c.V0 = 10u;}else{c.V0 = 10u;
while(true){Interrupts.Poll(c, m);c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6172u);c.V1 = c.V0<<3;c.V1 = c.V1+c.V0;c.V1 = c.V1<<2;c.At = 2149384192u;c.At = c.At+c.V1;c.V0=R.ReadU32(c.At+19264u);c.V0 = c.V0&3u;if(c.V0!=0u){c.V0 = 10u;goto L2;}c.V0 = 10u;c.A0 = c.A0+1u;c.V0 = (uint)((int)c.A0<10?1:0);if(c.V0==0u){break;}c.V0 = 10u;}
c.V0 = 10u;}
L2: 
if(c.A0==c.V0){goto L6;}c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6172u);c.V1 = 2147942400u;c.V1=R.ReadU16(c.V1+25306u);c.V0 = c.V0<<2;c.At = 2149056512u;c.At = c.At+c.V0;c.V0=R.ReadU16(c.At+4780u);c.V1 = c.V1+c.V0;R.WriteU16((c.S0+2u),(ushort)c.V1);c.At = 2149056512u;c.At = c.At+c.A0;c.V0=R.ReadU8(c.At+6172u);c.V1 = 2147942400u;c.V1=R.ReadU16(c.V1+25310u);c.V0 = c.V0<<2;c.At = 2149056512u;c.At = c.At+c.V0;c.V0=R.ReadU16(c.At+4782u);c.V1 = c.V1+c.V0;R.WriteU16((c.S0+6u),(ushort)c.V1);c.V1 = c.S2;c.V0 = c.V1<<2;c.At = 2149056512u;c.At = c.At+c.V0;c.V0=R.ReadU32(c.At+6020u);c.V1 = c.V1<<1;R.WriteU32((c.S0+12u),c.V0);c.V0=R.ReadU16(c.S0+44u);c.At = 2149056512u;c.At = c.At+c.V1;c.V1=R.ReadU16(c.At+6044u);c.V0 = c.V0+1u;c.V1 = c.V1+32u;R.WriteU16((c.S0+44u),(ushort)c.V0);
// Writes the same value to both +26 and +28.
L3: 
R.WriteU16((c.S0+26u),(ushort)c.V1);R.WriteU16((c.S0+28u),(ushort)c.V1);goto L7;
// For variant 1 only, when bit 0x8000 of the global word is set, the offset is halved rounding
// toward zero.
L4: 
if(c.V1==c.V0){c.V0 = 2149384192u;c.V0=R.ReadU32(c.V0+19824u);c.V0 = c.V0&32768u;if(c.V0==0u){c.V0 = c.S1<<16;}else{c.V0 = c.S1<<16;c.V1 = (uint)((int)c.V0>>16);c.V0 = c.V0>>31;c.V1 = c.V1+c.V0;c.S1 = c.V1>>1;}}
c.V1 = c.S4;c.V0 = 6u;
// The offset's sign flips when the signed global word at 25312 is positive (variant 6) or when +20
// is non-zero (every other variant).
if(c.V1==c.V0){c.V0 = 2147942400u;c.V0=R.ReadU32(c.V0+25312u);if((int)c.V0>0){c.S1 = 0u-c.S1;}}
else{c.V0=R.ReadU16(c.S0+20u);if(c.V0!=0u){c.S1 = 0u-c.S1;}}
// Moves X by the offset and Y down by 24. Velocity Y and size come from the tables at 6020 and
// 6044, with S3 = 2*S2 as the halfword index.
c.V0=R.ReadU16(c.S0+2u);c.V1=R.ReadU16(c.S0+6u);c.V0 = c.S1+c.V0;c.V1 = c.V1+24u;R.WriteU16((c.S0+6u),(ushort)c.V1);c.V1 = c.S2;c.S3 = c.V1<<1;c.V1 = c.V1<<2;R.WriteU16((c.S0+2u),(ushort)c.V0);c.At = 2149056512u;c.At = c.At+c.S3;c.V0=R.ReadU16(c.At+6044u);c.S2 = 2149056512u;c.S2 = c.S2+6020u;c.V0 = c.V0+64u;R.WriteU16((c.S0+26u),(ushort)c.V0);c.At = 2149056512u;c.At = c.At+c.V1;c.V0=R.ReadU32(c.At+6020u);c.S1 = c.S4;R.WriteU32((c.S0+12u),c.V0);
// Variant 1 sets velocity Y to -16384, passes -12288 to SetSpeedX_bo4, and takes its size from
// table entry 6046.
c.V0 = 1u;if(c.S1!=c.V0){c.V0 = 5u;}else{c.V0 = 5u;c.A0 = 4294955008u;c.V0 = 4294950912u;R.WriteU32((c.S0+12u),c.V0);c.RA = 2149363068u;SetSpeedX_bo4(c, m);c.V0 = 2149056512u;c.V0=R.ReadU16(c.V0+6046u);c.V0 = c.V0+64u;R.WriteU16((c.S0+26u),(ushort)c.V0);c.V0 = 5u;}
// Variant 5 instead reads velocity Y from word entry 4 - 2*S2 of the table at 6020.
if(c.S1!=c.V0){c.V0 = 4u;}else{c.V0 = 4u;c.V0 = c.V0-c.S3;c.V0 = c.V0<<2;c.V0 = c.V0+c.S2;c.V0=R.ReadU32(c.V0);R.WriteU32((c.S0+12u),c.V0);}
c.V0=R.ReadU16(c.S0+26u);R.WriteU16((c.S0+28u),(ushort)c.V0);c.V0 = 10u;
if(c.S1==c.V0){c.V0=R.ReadU16(c.S0+6u);c.V0 = c.V0-6u;R.WriteU16((c.S0+6u),(ushort)c.V0);}
c.V0=R.ReadU16(c.S0+44u);c.V0 = c.V0+1u;R.WriteU16((c.S0+44u),(ushort)c.V0);goto L7;
// Step 1 moves the entity by its velocities every call. A negative signed halfword at +82 ends the
// effect through the dispatcher routine.
L5: 
c.V0=R.ReadU32(c.S0+4u);c.V1=R.ReadU32(c.S0+12u);c.V0 = c.V0+c.V1;R.WriteU32((c.S0+4u),c.V0);c.V0=R.ReadU32(c.S0+0u);c.V1=R.ReadU32(c.S0+8u);c.A0=(uint)(short)R.ReadU16(c.S0+82u);c.V0 = c.V0+c.V1;if((int)c.A0>=0){R.WriteU32((c.S0+0u),c.V0);goto L7;}
R.WriteU32((c.S0+0u),c.V0);
L6: 
c.A0 = c.S0;c.RA = 2149363236u;Dispatcher.Call(c, m, 2149293524u);
L7: 
c.RA=R.ReadU32((c.SP+84u));c.S4=R.ReadU32((c.SP+80u));c.S3=R.ReadU32((c.SP+76u));c.S2=R.ReadU32((c.SP+72u));c.S1=R.ReadU32((c.SP+68u));c.S0=R.ReadU32((c.SP+64u));c.SP = c.SP+88u;return;}


public static void DopEntityHitByDark_bo4(CpuContext c,IMemory m) {PSMemory R=(PSMemory)(object)m;
c.SP = c.SP-24u;R.WriteU32((c.SP+16u),c.S0);c.S0 = c.A0;R.WriteU32((c.SP+20u),c.RA);c.V1=R.ReadU16(c.S0+44u);
if(c.V1==0u){c.V0 = 1u;}else{c.V0 = 1u;if(c.V1!=c.V0){goto L2;}goto L1;}
// Step 0: bit 0 of the global counter at 15772 chooses 112 or 16 for byte +24. The counter is
// incremented after each spawn, so consecutive spawns alternate between the two values.
c.V0 = 671088640u;R.WriteU32((c.S0+52u),c.V0);c.V0 = 121u;R.WriteU16((c.S0+90u),(ushort)c.V0);c.V0 = 14u;R.WriteU16((c.S0+84u),(ushort)c.V0);c.V1 = 2147942400u;c.V1=R.ReadU16(c.V1+25340u);c.V0 = 33183u;R.WriteU16((c.S0+22u),(ushort)c.V0);c.V0 = 2149384192u;c.V0=R.ReadU32(c.V0+15772u);c.V1 = c.V1+2u;c.V0 = c.V0&1u;
if(c.V0==0u){R.WriteU16((c.S0+36u),(ushort)c.V1);}else{R.WriteU16((c.S0+36u),(ushort)c.V1);c.V0 = 112u;goto L0;}
// The first rand() gives a remainder mod 35, using the quotient 35q = ((q<<3)+q)<<2 - q, so Y
// shifts by -15..19. The second gives a remainder mod 20, so X shifts by -10..9. The third sets
// velocity Y to -24576 minus (r & 0x3FFF), a value between -24576 and -40959.
c.V0 = 16u;L0: 
R.WriteU8((c.S0+24u),(byte)c.V0);c.V0 = 64u;R.WriteU16((c.S0+28u),(ushort)c.V0);R.WriteU16((c.S0+26u),(ushort)c.V0);c.V0 = 2149384192u;c.V0=R.ReadU32(c.V0+15772u);c.V1 = 2149056512u;c.V1 = c.V1+6184u;R.WriteU32((c.S0+76u),c.V1);c.V0 = c.V0+1u;c.At = 2149384192u;R.WriteU32((c.At+15772u),c.V0);c.V0 = 255u;R.WriteU8((c.S0+108u),(byte)c.V0);c.V0 = 51u;R.WriteU8((c.S0+25u),(byte)c.V0);c.RA = 2149363464u;SoTN_main.rand(c, m);c.V1 = 3926786048u;c.V1 = c.V1|41195u;long product=(long)(int)c.V0*(long)(int)c.V1;c.LO=(uint)product;c.HI=(uint)(product>>32);c.A1=R.ReadU16(c.S0+6u);c.V1 = (uint)((int)c.V0>>31);c.A1 = c.A1-15u;c.A0 = c.HI;c.A0 = c.A0+c.V0;c.A0 = (uint)((int)c.A0>>5);c.A0 = c.A0-c.V1;c.V1 = c.A0<<3;c.V1 = c.V1+c.A0;c.V1 = c.V1<<2;c.V1 = c.V1-c.A0;c.V0 = c.V0-c.V1;c.A1 = c.A1+c.V0;R.WriteU16((c.S0+6u),(ushort)c.A1);c.RA = 2149363536u;SoTN_main.rand(c, m);c.V1 = 1717960704u;c.V1 = c.V1|26215u;long product2=(long)(int)c.V0*(long)(int)c.V1;c.LO=(uint)product2;c.HI=(uint)(product2>>32);c.A1=R.ReadU16(c.S0+2u);c.V1 = (uint)((int)c.V0>>31);c.A1 = c.A1-10u;c.A0 = c.HI;c.A0 = (uint)((int)c.A0>>3);c.A0 = c.A0-c.V1;c.V1 = c.A0<<2;c.V1 = c.V1+c.A0;c.V1 = c.V1<<2;c.V0 = c.V0-c.V1;c.A1 = c.A1+c.V0;R.WriteU16((c.S0+2u),(ushort)c.A1);c.RA = 2149363600u;SoTN_main.rand(c, m);c.V0 = c.V0&16383u;c.V1 = 4294942720u;c.A0=R.ReadU16(c.S0+44u);c.V1 = c.V1-c.V0;R.WriteU32((c.S0+12u),c.V1);c.A0 = c.A0+1u;R.WriteU16((c.S0+44u),(ushort)c.A0);goto L2;
// Each frame the byte at +108 drops by 8 while it is 17 or more. From 255 that is 31 steps down to
// 7, after which it stays.
L1: 
c.V0=R.ReadU8(c.S0+108u);c.V0 = (uint)(c.V0<17u?1:0);if(c.V0==0u){c.V0=R.ReadU8(c.S0+108u);c.V0 = c.V0+248u;R.WriteU8((c.S0+108u),(byte)c.V0);}
// Rises by velocity Y and grows both size halfwords, +26 and +28, by 8 each frame.
c.V0=R.ReadU32(c.S0+4u);c.A0=R.ReadU32(c.S0+12u);c.V1=R.ReadU16(c.S0+26u);c.V0 = c.V0+c.A0;R.WriteU32((c.S0+4u),c.V0);c.V0=R.ReadU16(c.S0+28u);c.V1 = c.V1+8u;R.WriteU16((c.S0+26u),(ushort)c.V1);c.V1=(uint)(short)R.ReadU16(c.S0+82u);c.V0 = c.V0+8u;
if((int)c.V1>=0){R.WriteU16((c.S0+28u),(ushort)c.V0);}else{R.WriteU16((c.S0+28u),(ushort)c.V0);c.A0 = c.S0;c.RA = 2149363724u;Dispatcher.Call(c, m, 2149293524u);}
L2: 
c.RA=R.ReadU32((c.SP+20u));c.S0=R.ReadU32((c.SP+16u));c.SP = c.SP+24u;return;}


/// <summary>
/// Returns 1 in V0 when some other record among the 64 records from index 80 to 143 (188 bytes
/// apart) has halfwords at +38 and +48 equal to those of A0's record. Otherwise returns 0.
/// </summary>
public static void func_8011BD48_bo4(CpuContext c,IMemory m) {PSMemory R=(PSMemory)(object)m;
// V1 points at the +48 field of each scanned record, so V1-10 is that record's +38, and A3 lets
// the scan skip the caller's own record.
c.A1 = 80u;c.V1 = 2147942400u;c.V1 = c.V1+28360u;c.A3 = c.A0+48u;c.A2=(uint)(short)R.ReadU16(c.A0+38u);c.A0=(uint)(short)R.ReadU16(c.A0+48u);
while(true){Interrupts.Poll(c, m);
// A match on A0's own record does not return; the scan goes on to the next record.
c.V0=R.ReadU16(c.V1-10u);if(c.A2==c.V0){c.V0=R.ReadU16(c.V1+0u);if(c.A0==c.V0){if(c.V1!=c.A3){c.V0 = 1u;return;}c.V0 = 1u;}}
c.A1 = c.A1+1u;c.V0 = (uint)((int)c.A1<144?1:0);if(c.V0==0u){break;}c.V1 = c.V1+188u;}
c.V1 = c.V1+188u;c.V0 = 0u;return;}


}
}
