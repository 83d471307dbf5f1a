/*
 * Helpers that act on a structure whose address is read from the word at 0x80070000-15764 (called
 * P below), with arguments in A0–A3, results in V0, and RA plus callee-saved registers spilled to
 * a frame carved from SP. The angle helpers form coordinate differences against P's halfwords at
 * +2 and +6 and pass them to ratan2 or TE3_Ratan2Shifted. The step helpers move a value toward a
 * target by a bounded amount, with wraparound. The setup helpers fill or reset P's fields, partly
 * from a 40-byte record table. The two collision scans walk offset pairs out from P's position and
 * probe through a function pointer, choosing their x direction by the sign of P's word at +8,
 * which TE3_UnkEntityFunc0 writes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // Load P from the pointer word at 0x80070000-15764.
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            // A 24-byte frame holds RA at SP+16, because the call below overwrites RA.
            c.SP=c.SP-(int)(24);
            a.WriteU32(c.SP+16,c.RA);
            // Halfwords at P+2 and P+6 are read unsigned; the 16-bit shift pairs below supply the
            // sign.
            c.V1=a.ReadU16(c.V0+2);
            c.V0=a.ReadU16(c.V0+6);
            // Differences run from P's fields to the point in A0/A1, and then keep only the low 16
            // bits, sign-extended. So 100 - 120 gives -20, and a raw difference of 0x00010005
            // becomes 5.
            c.A0=c.A0-c.V1;
            c.A1=c.A1-c.V0;
            c.A0=c.A0<<16;
            c.A1=c.A1<<16;
            c.A0=(uint)((int)c.A0>>16);
            c.A1=(uint)((int)c.A1>>16);
            c.RA=0x801BE930;
            // Unlike TE3_GetAnglePointToEntity, the +2 difference goes in A0 and the +6 difference
            // goes in A1 here.
            TE3_Ratan2Shifted(c,m);
            // Only the low byte of the returned angle is kept.
            c.V0=c.V0&255;
            c.RA=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(24);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
            // Takes a step in A0, a current value in A1 and a target in A2. A3 and T0 keep the
            // current value and the target because A1 and A2 are reused.
            c.A3=c.A1;
            c.T0=c.A2;
            c.A2=c.A2-c.A1;
            // Shifting the difference left 24 moves bit 7 into the sign bit, so the difference is
            // judged as a signed byte. The absolute value of that byte becomes the distance.
            c.V0=(uint)(c.A2<<24);
            c.A1=c.A2;
            if((int)c.V0>=0)
                goto L0;
            c.V0=0-c.A2;
            goto L4;
            L0:;
            c.V0=c.A1;
            L4:;
            c.V1=c.V0&255;
            c.V0=c.A0&255;
            // If the step is not below the distance, the result snaps to the target and never
            // overshoots it.
            c.V0=((c.V0<c.V1)?1u:0u);
            if(c.V0==0)
                goto L1;
            // A positive byte difference moves up by the step and a negative one moves down, and
            // the byte mask lets the value wrap. Example: current 250, target 10, step 8 gives a
            // difference byte of 0x10 = 16, which is positive, so the result is (250+8)&255 = 2.
            c.V0=(uint)(c.A1<<24);
            if((int)c.V0<0)
                goto L2;
            c.V0=c.A3+c.A0;
            goto L3;
            L2:;
            c.V0=c.A3+c.A0;
            c.V0=c.A3-c.A0;
            L3:;
            c.V0=c.V0&255;
            return;
            L1:;
            // Within one step of the target, the target's low byte is returned.
            c.V0=c.T0&255;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_UnkEntityFunc0(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // S1 holds the angle (low 16 bits of A0) and S0 the magnitude; both are callee-saved,
            // so they survive the rcos and rsin calls.
            c.SP=c.SP-(int)(32);
            a.WriteU32(c.SP+16,c.S0);
            c.S0=c.A1;
            a.WriteU32(c.SP+20,c.S1);
            c.S1=c.A0&65535;
            a.WriteU32(c.SP+24,c.RA);
            c.A0=c.S1;
            c.RA=0x801BE9BC;
            SoTN_main.rcos(c,m);
            // The magnitude is sign-extended from 16 bits before the signed 64-bit multiply, and
            // only LO is used afterwards.
            c.S0=c.S0<<16;
            c.S0=(uint)((int)c.S0>>16);
            long cosProduct=(long)(int)c.V0*(long)(int)c.S0;
            c.LO=(uint)(cosProduct); c.HI=(uint)(cosProduct>>32);
            c.V1=0x80070000;
            c.V1=a.ReadU32(c.V1-15764);
            c.V0=c.LO;
            c.A0=c.S1;
            // Adding 15 to a negative product before the arithmetic shift makes the divide by 16
            // truncate toward zero: -17 becomes -2>>4 = -1 rather than -2.
            if((int)c.V0>=0)
                goto L0;
            c.V0=c.V0+15;
            L0:;
            c.V0=(uint)((int)c.V0>>4);
            // The scaled cosine term is stored as a word at P+8, and the collision scans below
            // take its sign as their x direction.
            a.WriteU32(c.V1+8,c.V0);
            c.RA=0x801BE9EC;
            SoTN_main.rsin(c,m);
            long sinProduct=(long)(int)c.V0*(long)(int)c.S0;
            c.LO=(uint)(sinProduct); c.HI=(uint)(sinProduct>>32);
            // P is read again after the call instead of being kept in a register.
            c.V1=0x80070000;
            c.V1=a.ReadU32(c.V1-15764);
            c.V0=c.LO;
            if((int)c.V0>=0)
                goto L1;
            c.V0=c.V0+15;
            L1:;
            c.V0=(uint)((int)c.V0>>4);
            // The scaled sine term is stored as a word at P+12.
            a.WriteU32(c.V1+12,c.V0);
            c.RA=a.ReadU32(c.SP+24);
            c.S1=a.ReadU32(c.SP+20);
            c.S0=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(32);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_Ratan2(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.SP=c.SP-(int)(24);
            a.WriteU32(c.SP+16,c.RA);
            // The arguments are swapped as well as cut to signed 16 bits: ratan2 receives the old
            // A1 in A0 and the old A0 in A1. So A0=0x0001FFFF arrives as -1 in A1.
            c.A1=c.A1<<16;
            c.V0=c.A0<<16;
            c.A0=(uint)((int)c.A1>>16);
            c.A1=(uint)((int)c.V0>>16);
            c.RA=0x801BEA44;
            SoTN_main.ratan2(c,m);
            // The result is masked to 16 bits.
            c.V0=c.V0&65535;
            c.RA=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(24);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_GetAngleBetweenEntities(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.SP=c.SP-(int)(24);
            a.WriteU32(c.SP+16,c.RA);
            // Halfwords at +2 and +6 of both structures are read signed through the short cast. A0
            // gets A1-structure +6 minus A0-structure +6, and A1 gets the same for +2. These
            // differences stay at full 32-bit width, with no 16-bit wrap.
            c.A2=(uint)(short)a.ReadU16(c.A1+2);
            c.V1=(uint)(short)a.ReadU16(c.A1+6);
            c.V0=(uint)(short)a.ReadU16(c.A0+6);
            c.A1=(uint)(short)a.ReadU16(c.A0+2);
            c.A0=c.V1-c.V0;
            c.A1=c.A2-c.A1;
            c.RA=0x801BEA7C;
            SoTN_main.ratan2(c,m);
            c.V0=c.V0&65535;
            c.RA=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(24);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_GetAnglePointToEntity(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            c.SP=c.SP-(int)(24);
            a.WriteU32(c.SP+16,c.RA);
            c.V1=a.ReadU16(c.V0+2);
            c.A2=a.ReadU16(c.V0+6);
            // The +6 difference goes to A0 and the +2 difference to A1, the opposite order from
            // TE3_GetAnglePointToEntityShifted. Both are wrapped to signed 16 bits.
            c.V0=c.A0-c.V1;
            c.A0=c.A1-c.A2;
            c.A0=c.A0<<16;
            c.V0=c.V0<<16;
            c.A0=(uint)((int)c.A0>>16);
            c.A1=(uint)((int)c.V0>>16);
            c.RA=0x801BEAC4;
            SoTN_main.ratan2(c,m);
            // The full 16-bit result is kept, where the shifted variant keeps only a byte.
            c.V0=c.V0&65535;
            c.RA=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(24);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_GetNormalizedAngle(CpuContext c, IMemory m) {
            // Uses the same stepping scheme as TE3_AdjustValueWithinThreshold, but on 16-bit
            // values, with bit 11 (2048) of the difference choosing the direction instead of bit
            // 7.
            c.A3=c.A1;
            c.T0=c.A2;
            c.A2=c.A2-c.A1;
            // When bit 11 is set, the distance is (2048 - difference) & 2047. Example: current
            // 100, target 4000 gives a difference of 3900, bit 11 is set, and the distance is
            // (2048-3900)&2047 = 196.
            c.V0=c.A2&2048;
            c.A1=c.A2;
            if(c.V0==0)
                goto L0;
            c.V0=2048;
            c.V0=c.V0-c.A2;
            c.V0=c.V0&2047;
            goto L1;
            L0:;
            c.V0=c.A1;
            L1:;
            c.V1=c.V0&65535;
            c.V0=c.A0&65535;
            c.V0=((c.V0<c.V1)?1u:0u);
            if(c.V0==0)
                goto L2;
            // With bit 11 clear the value steps up, and with it set the value steps down. In the
            // example above, with step 16, the result is 100-16 = 84.
            c.V0=c.A1&2048;
            if(c.V0!=0)
                goto L3;
            c.V0=c.A3+c.A0;
            goto L4;
            L3:;
            c.V0=c.A3+c.A0;
            c.V0=c.A3-c.A0;
            L4:;
            c.V0=c.V0&65535;
            return;
            L2:;
            // When the step is at least the distance, the target is returned.
            c.V0=c.T0&65535;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801BEB38(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            // Only the low byte of A0 is stored, zero-extended, at P+44. P+46, P+80 and P+82 are
            // reset together with it.
            c.A0=c.A0&255;
            a.WriteU16(c.V0+44,(ushort)(c.A0));
            a.WriteU16(c.V0+46,(ushort)(0));
            a.WriteU16(c.V0+80,(ushort)(0));
            a.WriteU16(c.V0+82,(ushort)(0));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801BEB58_te3(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            // Works like func_801BEB38, but the byte goes to P+46 and P+44 is left untouched.
            c.A0=c.A0&255;
            a.WriteU16(c.V0+46,(ushort)(c.A0));
            a.WriteU16(c.V0+80,(ushort)(0));
            a.WriteU16(c.V0+82,(ushort)(0));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_EntityExplosionSpawn(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            c.SP=c.SP-(int)(24);
            // S0 keeps the A0 argument across the optional call, so its old value is saved first.
            a.WriteU32(c.SP+16,c.S0);
            c.S0=c.A0;
            c.A0=c.A1&65535;
            a.WriteU32(c.SP+20,c.RA);
            // A nonzero low halfword in A1 is passed as the only argument to the routine whose
            // address is stored at 0x80040000-14632. Zero skips the call.
            if(c.A0==0)
                goto L0;
            c.V0=0x80040000u;
            c.V0=a.ReadU32(c.V0-14632);
            c.RA=0x801BEBA0;
            Dispatcher.Call(c,m,c.V0);
            L0:;
            c.V1=c.S0&65535;
            c.V0=255;
            // If A0's low halfword equals 255, P goes to TE3_DestroyEntity and none of the field
            // writes happen.
            if(c.V1!=c.V0)
                goto L1;
            c.V0=2;
            c.A0=0x80070000;
            c.A0=a.ReadU32(c.A0-15764);
            c.RA=0x801BEBC0;
            TE3_DestroyEntity(c,m);
            goto L2;
            L1:;
            c.V0=2;
            c.V1=0x80070000;
            c.V1=a.ReadU32(c.V1-15764);
            // Otherwise P is rewritten in place: +38 gets 2, +40 gets the address 0x801C0180, +48
            // gets A0's low halfword, and +25, +86, +44 and +46 are cleared.
            a.WriteU8(c.V1+25,(byte)(0));
            c.A0=0x80070000;
            c.A0=a.ReadU32(c.A0-15764);
            a.WriteU16(c.V1+38,(ushort)(c.V0));
            c.V0=0x801C0000u;
            c.V0=c.V0+384;
            a.WriteU32(c.V1+40,c.V0);
            a.WriteU16(c.V1+48,(ushort)(c.S0));
            a.WriteU16(c.V1+86,(ushort)(0));
            a.WriteU16(c.A0+44,(ushort)(0));
            a.WriteU16(c.A0+46,(ushort)(0));
            L2:;
            c.RA=a.ReadU32(c.SP+20);
            c.S0=a.ReadU32(c.SP+16);
            c.SP=c.SP+(int)(24);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_InitializeEntity(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // A0 points to halfwords that are read in sequence. The first four go to P+84, P+86,
            // P+90 and P+22, and the fifth is an index, kept at P+58.
            c.A1=0x80070000;
            c.A1=a.ReadU32(c.A1-15764);
            c.V0=a.ReadU16(c.A0);
            c.A0=c.A0+2;
            a.WriteU16(c.A1+84,(ushort)(c.V0));
            c.V0=a.ReadU16(c.A0);
            c.A0=c.A0+2;
            a.WriteU16(c.A1+86,(ushort)(c.V0));
            c.V0=a.ReadU16(c.A0);
            c.A0=c.A0+2;
            a.WriteU16(c.A1+90,(ushort)(c.V0));
            c.V0=a.ReadU16(c.A0);
            a.WriteU16(c.A1+22,(ushort)(c.V0));
            c.V1=a.ReadU16(c.A0+2);
            // The index selects a 40-byte record in the table whose base word sits at
            // 0x80040000-14588. Computing index*4+index and shifting left 3 gives index*40, so
            // index 3 gives offset 120.
            c.V0=(uint)(c.V1<<2);
            c.V0=c.V0+c.V1;
            a.WriteU16(c.A1+58,(ushort)(c.V1));
            c.V1=0x80040000u;
            c.V1=a.ReadU32(c.V1-14588);
            c.V0=c.V0<<3;
            c.V0=c.V0+c.V1;
            // From that record, P receives the halfwords at +4, +6, +8 and +12, the bytes at +34
            // and +35, and the word at +36.
            c.V1=a.ReadU16(c.V0+4);
            a.WriteU16(c.A1+62,(ushort)(c.V1));
            c.V1=a.ReadU16(c.V0+6);
            a.WriteU16(c.A1+64,(ushort)(c.V1));
            c.V1=a.ReadU16(c.V0+8);
            a.WriteU16(c.A1+66,(ushort)(c.V1));
            c.V1=a.ReadU16(c.V0+12);
            a.WriteU16(c.A1+60,(ushort)(c.V1));
            c.V1=a.ReadU8(c.V0+34);
            a.WriteU8(c.A1+70,(byte)(c.V1));
            c.A0=0x80070000;
            c.A0=a.ReadU32(c.A0-15764);
            c.V1=a.ReadU8(c.V0+35);
            a.WriteU8(c.A0+71,(byte)(c.V1));
            c.A0=0x80070000;
            c.A0=a.ReadU32(c.A0-15764);
            c.V0=a.ReadU32(c.V0+36);
            a.WriteU32(c.A0+52,c.V0);
            // P+44 is advanced by one on both paths below, after P+16, P+18 and P+46 are cleared.
            c.V0=a.ReadU16(c.A0+44);
            c.V1=a.ReadU16(c.A0+36);
            a.WriteU16(c.A0+16,(ushort)(0));
            a.WriteU16(c.A0+18,(ushort)(0));
            a.WriteU16(c.A0+46,(ushort)(0));
            c.V0=c.V0+1;
            // Only a zero P+36 is seeded, from the halfword at 0x80090000+28344 minus 12. A seed
            // below 12 wraps, for example 5 gives 0xFFF9, and a nonzero P+36 is kept.
            if(c.V1!=0)
                goto L0;
            a.WriteU16(c.A0+44,(ushort)(c.V0));
            c.V0=0x80090000;
            c.V0=a.ReadU16(c.V0+28344);
            c.V0=c.V0-12;
            a.WriteU16(c.A0+36,(ushort)(c.V0));
            return;
            L0:;
            a.WriteU16(c.A0+44,(ushort)(c.V0));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801BED10(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // Works on the structure passed in A0, not on P. Its halfword at +44 goes from 0 to 1,
            // and any nonzero value is left alone.
            c.V0=a.ReadU16(c.A0+44);
            if(c.V0!=0)
                goto L0;
            c.V0=a.ReadU16(c.A0+44);
            c.V0=c.V0+1;
            a.WriteU16(c.A0+44,(ushort)(c.V0));
            L0:;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_UnkCollisionFunc(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // A0 points to (x, y) halfword offset pairs and A1 holds the pair count. The count
            // moves to V0 because A1 is reused for P.
            c.V0=c.A1;
            c.A1=0x80070000;
            c.A1=a.ReadU32(c.A1-15764);
            // The 88-byte frame keeps RA and S0–S5 at SP+56 through SP+80, which leaves SP+16
            // upward as the buffer the probe routine fills.
            c.SP=c.SP-(int)(88);
            a.WriteU32(c.SP+80,c.RA);
            a.WriteU32(c.SP+76,c.S5);
            a.WriteU32(c.SP+72,c.S4);
            a.WriteU32(c.SP+68,c.S3);
            a.WriteU32(c.SP+64,c.S2);
            a.WriteU32(c.SP+60,c.S1);
            a.WriteU32(c.SP+56,c.S0);
            // The sign of the word at P+8 sets the x direction. A zero word ends the scan at once
            // without any probe.
            c.S4=a.ReadU32(c.A1+8);
            c.S0=c.A0;
            if(c.S4==0)
                goto L2;
            c.V0=c.V0<<16;
            c.V0=(uint)((int)c.V0>>16);
            // Probing starts from P's halfwords at +2 and +6, and S2 counts the pairs.
            c.S1=a.ReadU16(c.A1+2);
            c.S3=a.ReadU16(c.A1+6);
            c.S2=0;
            // A count of zero or less returns 0.
            if((int)c.V0<=0)
                goto L1;
            c.S5=c.V0;
            L3:;
            // Interrupts are polled once per pair.
            Interrupts.Poll(c,m);
            // Offsets accumulate. A negative P+8 adds each x offset and any other value subtracts
            // it, while y offsets are always added. Example: P at (100, 50), a positive P+8 and
            // two pairs (4, 8) probe (96, 58) and then (92, 66).
            if((int)c.S4>=0)
                goto L4;
            c.V0=a.ReadU16(c.S0);
            c.S0=c.S0+2;
            c.V0=c.S1+c.V0;
            goto L5;
            L4:;
            c.V0=a.ReadU16(c.S0);
            c.S0=c.S0+2;
            c.V0=c.S1-c.V0;
            L5:;
            c.S1=c.V0;
            c.A0=c.S1<<16;
            c.A0=(uint)((int)c.A0>>16);
            // The routine whose address is stored at 0x80040000-14664 gets the signed 16-bit x and
            // y, the buffer at SP+16, and 0 in A3.
            c.A2=c.SP+16;
            c.A3=0;
            c.A1=a.ReadU16(c.S0);
            c.V0=0x80040000u;
            c.V0=a.ReadU32(c.V0-14664);
            c.A1=c.S3+c.A1;
            c.S3=c.A1;
            c.A1=c.A1<<16;
            c.A1=(uint)((int)c.A1>>16);
            c.RA=0x801BEDE8;
            Dispatcher.Call(c,m,c.V0);
            // If the 2 flag of the first buffer word is clear, the scan moves on to the next pair.
            c.V1=a.ReadU32(c.SP+16);
            c.V0=c.V1&2;
            if(c.V0!=0)
                goto L6;
            c.S0=c.S0+2;
            goto L7;
            L6:;
            c.S0=c.S0+2;
            // A hit that also has the 0x8000 flag is ignored on the first pair only (S2 zero), and
            // the scan continues. Every other hit returns 2.
            c.V0=c.V1&32768;
            if(c.V0!=0)
                goto L8;
            c.V0=c.S2<<16;
            goto L9;
            L8:;
            c.V0=c.S2<<16;
            if(c.V0!=0)
                goto L10;
            c.V0=c.S2+1;
            goto L0;
            L10:;
            c.V0=c.S2+1;
            L9:;
            c.V0=2;
            goto L2;
            L7:;
            c.V0=c.S2+1;
            L0:;
            c.S2=c.V0;
            c.V0=c.V0<<16;
            c.V0=(uint)((int)c.V0>>16);
            // S2 is compared with the count after sign extension, and running out of pairs without
            // a hit returns 0.
            c.V0=(((int)c.V0<(int)c.S5)?1u:0u);
            if(c.V0!=0)
                goto L3;
            L1:;
            c.V0=0;
            L2:;
            c.RA=a.ReadU32(c.SP+80);
            c.S5=a.ReadU32(c.SP+76);
            c.S4=a.ReadU32(c.SP+72);
            c.S3=a.ReadU32(c.SP+68);
            c.S2=a.ReadU32(c.SP+64);
            c.S1=a.ReadU32(c.SP+60);
            c.S0=a.ReadU32(c.SP+56);
            c.SP=c.SP+(int)(88);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE3_CheckFieldCollision(CpuContext c, IMemory m) {
            PSMemory a=(PSMemory)m;
            // Runs the same accumulated probe scan as TE3_UnkCollisionFunc, with S3 holding the
            // direction and S4 the y position. A hit here changes P instead of returning 2.
            c.V0=c.A1;
            c.A1=0x80070000;
            c.A1=a.ReadU32(c.A1-15764);
            c.SP=c.SP-(int)(88);
            a.WriteU32(c.SP+80,c.RA);
            a.WriteU32(c.SP+76,c.S5);
            a.WriteU32(c.SP+72,c.S4);
            a.WriteU32(c.SP+68,c.S3);
            a.WriteU32(c.SP+64,c.S2);
            a.WriteU32(c.SP+60,c.S1);
            a.WriteU32(c.SP+56,c.S0);
            c.S3=a.ReadU32(c.A1+8);
            c.S0=c.A0;
            // A zero word at P+8, or a count of zero or less, ends the scan without any probe.
            if(c.S3==0)
                goto L1;
            c.V0=c.V0<<16;
            c.V0=(uint)((int)c.V0>>16);
            c.S1=a.ReadU16(c.A1+2);
            c.S4=a.ReadU16(c.A1+6);
            c.S2=0;
            if((int)c.V0<=0)
                goto L1;
            c.S5=c.V0;
            L3:;
            Interrupts.Poll(c,m);
            if((int)c.S3>=0)
                goto L4;
            c.V0=a.ReadU16(c.S0);
            c.S0=c.S0+2;
            c.V0=c.S1+c.V0;
            goto L5;
            L4:;
            c.V0=a.ReadU16(c.S0);
            c.S0=c.S0+2;
            c.V0=c.S1-c.V0;
            L5:;
            c.S1=c.V0;
            c.A0=c.S1<<16;
            c.A0=(uint)((int)c.A0>>16);
            c.A2=c.SP+16;
            c.A3=0;
            c.A1=a.ReadU16(c.S0);
            c.V0=0x80040000u;
            c.V0=a.ReadU32(c.V0-14664);
            c.A1=c.S4+c.A1;
            c.S4=c.A1;
            c.A1=c.A1<<16;
            c.A1=(uint)((int)c.A1>>16);
            c.RA=0x801BEF10;
            Dispatcher.Call(c,m,c.V0);
            c.V1=a.ReadU32(c.SP+16);
            c.V0=c.V1&2;
            if(c.V0!=0)
                goto L6;
            c.S0=c.S0+2;
            goto L7;
            L6:;
            c.S0=c.S0+2;
            c.V0=c.V1&32768;
            if(c.V0!=0)
                goto L8;
            c.V0=c.S2<<16;
            goto L9;
            L8:;
            c.V0=c.S2<<16;
            if(c.V0!=0)
                goto L10;
            c.V0=c.S2+1;
            goto L0;
            L10:;
            c.V0=c.S2+1;
            L9:;
            // On a hit, a halfword from the probe buffer is added to P+2 and the scan stops. That
            // halfword is at buffer offset 28 (SP+44) when P+8 is negative, and at offset 20
            // (SP+36) otherwise.
            if((int)c.S3>=0)
                goto L11;
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            c.A0=a.ReadU16(c.SP+44);
            goto L12;
            L11:;
            c.V0=0x80070000;
            c.V0=a.ReadU32(c.V0-15764);
            c.A0=a.ReadU16(c.SP+36);
            L12:;
            c.V1=a.ReadU16(c.V0+2);
            c.V1=c.V1+c.A0;
            // The sum is stored as a halfword, so it wraps at 16 bits.
            a.WriteU16(c.V0+2,(ushort)(c.V1));
            goto L1;
            L7:;
            c.V0=c.S2+1;
            L0:;
            c.S2=c.V0;
            c.V0=c.V0<<16;
            c.V0=(uint)((int)c.V0>>16);
            // If no pair hits, the loop ends after the last pair and P is left unchanged.
            c.V0=(((int)c.V0<(int)c.S5)?1u:0u);
            if(c.V0!=0)
                goto L3;
            L1:;
            c.RA=a.ReadU32(c.SP+80);
            c.S5=a.ReadU32(c.SP+76);
            c.S4=a.ReadU32(c.SP+72);
            c.S3=a.ReadU32(c.SP+68);
            c.S2=a.ReadU32(c.SP+64);
            c.S1=a.ReadU32(c.SP+60);
            c.S0=a.ReadU32(c.SP+56);
            c.SP=c.SP+(int)(88);
        }
    }
}
