namespace Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te4
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D1D88(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        long product;
        // Saves S0-S2 and RA. Every path must leave through L_801D1E8C so they are restored.
        c.SP -= 32;
        memory.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 20, c.S1);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V1 = memory.ReadU16(c.S2 + 44);
        // Only steps 0 and 1 do work here. Step 0 initialises, then runs the step-1 body in the
        // same call.
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_801D1E8C;
            goto L_801D1DE0;
        }
        c.A0 = 0x80130000;
        c.A0 += 0xA4C;
        c.RA = 0x801D1DD0;
        TE4_InitializeEntity(c, m);
        c.V0 = 4;
        memory.WriteU8(c.S2 + 25, (byte)c.V0);
        L_801D1DE0:
        c.A0 = 0x80130000;
        c.A0 += 0x2014;
        c.A1 = c.S2;
        c.RA = 0x801D1DE8;
        TE4_AnimateEntity(c, m);
        // Negative offsets read the record 188 bytes below this one: its words +8 and +12 and its
        // halfwords +2 and +6.
        c.S0 = memory.ReadU32(c.S2 - 180);
        c.S1 = memory.ReadU32(c.S2 - 176);
        c.V0 = memory.ReadU16(c.S2 - 186);
        c.V1 = memory.ReadU16(c.S2 - 182);
        c.A0 = c.S0;
        // ratan2 gets the +8 word and the negated +12 word.
        c.A1 = (uint)(0 - c.S1);
        memory.WriteU16(c.S2 + 2, (ushort)c.V0);
        memory.WriteU16(c.S2 + 6, (ushort)c.V1);
        c.RA = 0x801D1E0C;
        SoTN_main.ratan2(c, m);
        c.S0 = (uint)((int)c.S0 >> 16);
        product = (long)(int)c.S0 * (int)c.S0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A1 = c.LO;
        c.S1 = (uint)((int)c.S1 >> 16);
        product = (long)(int)c.S1 * (int)c.S1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = memory.ReadU16(c.S2 + 30);
        // V0 still holds the ratan2 angle. The difference from +30 is sign-extended from 16 bits
        // below, so wrap is handled: angle 0x0010 against rotation 0xFFF0 gives +32.
        c.S0 = c.V0 - c.V1;
        c.A0 = c.LO;
        c.A0 = c.A1 + c.A0;
        c.RA = 0x801D1E3C;
        SoTN_main.SquareRoot0(c, m);
        c.S0 <<= 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        product = (long)(int)c.S0 * (int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = c.S2 + 30;
        c.A1 = 0;
        // After the turn, +30 is pulled back towards 0 by at most 32 per frame.
        c.A2 = 32;
        c.V1 = memory.ReadU16(c.S2 + 30);
        c.V0 = c.LO;
        // The turn scales with speed. A difference of 0x100 at speed 4 adds 0x400 >> 4 = 0x40 to
        // +30.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 += c.V1;
        memory.WriteU16(c.S2 + 30, (ushort)c.V0);
        c.RA = 0x801D1E6C;
        TE4_StepTowards(c, m);
        // The entity stays alive only while the halfword 38 bytes into the record below is 58.
        c.V1 = memory.ReadU16(c.S2 - 150);
        c.V0 = 58;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S2;
            c.RA = 0x801D1E84;
            TE4_DestroyEntity(c, m);
        }
        L_801D1E8C:
        c.RA = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D1EA0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 0x80130000;
            c.A0 += 0xA40;
            c.RA = 0x801D1ED0;
            TE4_InitializeEntity(c, m);
            c.A0 = 0x200000;
            c.V0 = 1;
            memory.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 0x30;
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 0x100;
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V1 = 0x80;
            memory.WriteU8(c.S0 + 108, (byte)c.V1);
            c.V1 = memory.ReadU8(c.S0 + 25);
            c.A0 |= 0x2000;
            memory.WriteU16(c.S0 + 60, (ushort)0);
            c.V0 |= c.A0;
            memory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = memory.ReadU16(c.S0 + 22);
            c.V1 |= 0xB;
            memory.WriteU8(c.S0 + 25, (byte)c.V1);
            c.V0++;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
        }
        // Follows the record whose address is at +128. Its words +0 and +4 are copied whole, so
        // the halfwords +2 and +6 and the halves below them both follow.
        c.V1 = memory.ReadU32(c.S0 + 128);
        c.V0 = memory.ReadU32(c.V1);
        memory.WriteU32(c.S0, c.V0);
        c.V0 = memory.ReadU16(c.S0 + 28);
        c.A0 = memory.ReadU32(c.V1 + 4);
        // +28 grows by 6 per frame, or 12 while that record's byte +134 is nonzero, and is
        // mirrored into +26.
        c.V0 += 6;
        memory.WriteU16(c.S0 + 28, (ushort)c.V0);
        memory.WriteU16(c.S0 + 26, (ushort)c.V0);
        memory.WriteU32(c.S0 + 4, c.A0);
        c.V0 = memory.ReadU8(c.V1 + 134);
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU16(c.S0 + 28);
            c.V0 += 6;
            memory.WriteU16(c.S0 + 28, (ushort)c.V0);
            memory.WriteU16(c.S0 + 26, (ushort)c.V0);
        }
        c.V0 = memory.ReadU8(c.S0 + 108);
        // Adding 0xFC to the byte subtracts 4. Starting at 0x80, it drops below 32 on the 25th
        // call, counting the init call, and the entity is destroyed. At the base rate +28 is then
        // 0x100 + 150.
        c.V0 += 0xFC;
        memory.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 108);
        c.V0 = (uint)(c.V0 < 32 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801D1FA0;
            TE4_DestroyEntity(c, m);
        }
        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 24;
    }

#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D1FB4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        long product;
        c.SP -= 40;
        memory.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 32, c.RA);
        memory.WriteU32(c.SP + 28, c.S3);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        c.V0 = memory.ReadU16(c.S1 + 48);
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU32(c.S1 - 324);
            c.V0 &= 0x100;
            if (c.V0 != 0)
            {
                // S0 points at the record 376 bytes below. The words read through S1-324 and
                // S1-338 are that record's +52 and +38.
                c.S0 = c.S1 - 376;
            }
            else
            {
                c.S0 = c.S1 - 376;
                c.V1 = memory.ReadU16(c.S1 - 338);
                c.V0 = 58;
                // With flag 0x100 clear and that record's +38 at 58, the current step runs as is.
                // Otherwise +60 is cleared and func_801C3650 gets 4, unless the step already is 4.
                if (c.V1 == c.V0) goto L_801D2020;
            }
            c.V1 = memory.ReadU16(c.S1 + 44);
            c.V0 = 4;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
                goto L_801D2028;
            }
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            memory.WriteU16(c.S1 + 60, (ushort)0);
            c.A0 = 4;
            c.RA = 0x801D2020;
            func_801C3650(c, m);
        }
        L_801D2020:
        c.V1 = memory.ReadU16(c.S1 + 44);
        // Steps 9 and above run nothing. Lower steps jump through a word table at 0x801BDE34 +
        // step*4.
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        L_801D2028:
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At += c.V0;
            c.V0 = memory.ReadU32(c.At - 8652);
            switch (c.V0)
            {
                case 0x801D204C: goto L_801D204C;
                case 0x801D209C: goto L_801D209C;
                case 0x801D20CC: goto L_801D20CC;
                case 0x801D2174: goto L_801D2174;
                case 0x801D2188: goto L_801D2188;
                case 0x801D21B8: goto L_801D21B8;
                case 0x801D2228: goto L_801D2228;
                // A table word that is not listed is called as a function address through the
                // dispatcher.
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            L_801D204C:
            c.A0 = 0x80130000;
            c.A0 += 0xA58;
            c.RA = 0x801D205C;
            TE4_InitializeEntity(c, m);
            c.V1 = memory.ReadU16(c.S1 + 48);
            c.V0 = 7;
            memory.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 4;
            if (c.V1 != 0)
            {
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
            }
            else
            {
                memory.WriteU8(c.S1 + 25, (byte)c.V0);
                c.A0 = 60;
                // Spawns with 60 into the record 188 bytes above and sets its +48 to 1. In this
                // routine a nonzero +48 skips the checks on the record below, and at init it goes
                // straight to step 8 with +86 cleared.
                c.A1 = c.S1 + 188;
                c.RA = 0x801D2080;
                TE4_CreateEntityFromCurrentEntity(c, m);
                c.V0 = 1;
                memory.WriteU16(c.S1 + 236, (ushort)c.V0);
                goto L_801D2228;
            }
            c.V0 = 8;
            memory.WriteU16(c.S1 + 86, (ushort)0);
            memory.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801D2228;
            L_801D209C:
            c.V0 = memory.ReadU16(c.S0 + 44);
            // Advances once the record 376 bytes below has reached step 3 or beyond.
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 44);
                c.V0++;
                memory.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            c.V1 = memory.ReadU16(c.S1 - 338);
            c.V0 = 58;
            goto L_801D2218;
            L_801D20CC:
            c.RA = 0x801D20D4;
            func_801C2B70(c, m);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 138);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2);
            c.S3 = c.V1 - c.V0;
            product = (long)(int)c.S3 * (int)c.S3;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 142);
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 6);
            c.A1 = c.LO;
            c.S0 = c.V1 - c.V0;
            product = (long)(int)c.S0 * (int)c.S0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 0x801D210C;
            SoTN_main.SquareRoot0(c, m);
            c.S2 = c.V0;
            // The distance to the point at +138/+142 is clamped to 56. Below 4, func_801C3650 is
            // called with 3.
            c.V0 = (uint)((int)c.S2 < 0x39 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                c.S2 = 0x38;
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
            }
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
            }
            else
            {
                c.A0 = c.S0;
                c.A0 = 3;
                c.RA = 0x801D2134;
                func_801C3650(c, m);
                c.A0 = c.S0;
            }
            c.A1 = c.S3;
            c.RA = 0x801D2140;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D2150;
            SoTN_main.rcos(c, m);
            // With rcos's 1.0 = 4096, distance 56 at angle 0 writes 56*4096 = 0x38000 to +8.
            product = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            memory.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801D2164;
            SoTN_main.rsin(c, m);
            product = (long)(int)c.S2 * (int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            memory.WriteU32(c.S1 + 12, c.V0);
            goto L_801D2228;
            L_801D2174:
            c.V0 = memory.ReadU16(c.S1 + 138);
            c.V1 = memory.ReadU16(c.S1 + 142);
            memory.WriteU16(c.S1 + 2, (ushort)c.V0);
            memory.WriteU16(c.S1 + 6, (ushort)c.V1);
            goto L_801D2228;
            L_801D2188:
            c.V0 = memory.ReadU32(c.S1 + 52);
            // Each frame this step sets the top two bits of +52, adds 0x2000 to +12 and 0x80 to
            // +30, and never leaves the step here.
            c.V1 = 0xC0000000;
            c.V0 |= c.V1;
            memory.WriteU32(c.S1 + 52, c.V0);
            c.RA = 0x801D219C;
            func_801C2B70(c, m);
            c.V0 = memory.ReadU32(c.S1 + 12);
            c.V1 = memory.ReadU16(c.S1 + 30);
            c.V0 += 0x2000;
            c.V1 += 0x80;
            memory.WriteU32(c.S1 + 12, c.V0);
            memory.WriteU16(c.S1 + 30, (ushort)c.V1);
            goto L_801D2228;
            L_801D21B8:
            c.S0 = memory.ReadU16(c.S1 - 158);
            c.V0 = memory.ReadU16(c.S1 - 128);
            c.V1 = memory.ReadU16(c.S1 - 186);
            c.A1 = memory.ReadU16(c.S1 - 182);
            // The angle is the +30 of the record 188 bytes below plus 0x400, a quarter of rcos's
            // 4096-unit circle, sign-extended from 16 bits.
            c.S0 += 0x400;
            c.S0 <<= 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            memory.WriteU16(c.S1 + 60, (ushort)c.V0);
            memory.WriteU16(c.S1 + 2, (ushort)c.V1);
            memory.WriteU16(c.S1 + 6, (ushort)c.A1);
            c.RA = 0x801D21E8;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            // Scales by 3/512, so 4096 gives 24. The shift is logical, but only the low 16 bits
            // are stored, so -4096 still gives -24.
            c.V1 >>= 9;
            memory.WriteU16(c.S1 + 16, (ushort)c.V1);
            c.RA = 0x801D2200;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 >>= 9;
            memory.WriteU16(c.S1 + 18, (ushort)c.V1);
            // The entity is destroyed unless that record's +38 is 60, the value passed when
            // spawning.
            c.V1 = memory.ReadU16(c.S1 - 150);
            c.V0 = 60;
            L_801D2218:
            if (c.V1 != c.V0)
            {
                c.A0 = c.S1;
                c.RA = 0x801D2228;
                TE4_DestroyEntity(c, m);
            }
        }
        L_801D2228:
        c.RA = memory.ReadU32(c.SP + 32);
        c.S3 = memory.ReadU32(c.SP + 28);
        c.S2 = memory.ReadU32(c.SP + 24);
        c.S1 = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 40;
    }
#endif

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D2248(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 16;
        // Moves the signed 16-bit value at A0 towards target A1 by step A2. It snaps to the target
        // and returns 1 only when the distance is strictly less than the step; otherwise it
        // returns 0. For example, 100 towards 0 by 32 gives 68, 36, 4, then 0 with 1.
        c.A3 = (uint)(short)memory.ReadU16(c.A0);
        c.T1 = c.A1;
        c.A1 <<= 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.A3 - c.A1;
        if ((int)c.V1 < 0)
        {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0)
        {
            c.T0 = c.A3;
        }
        else
        {
            c.T0 = c.A3;
            memory.WriteU16(c.A0, (ushort)c.T1);
            c.V0 = 1;
            goto L_801D22D0;
        }
        // Here the distance is at least the step, so at most one adjustment applies and the value
        // never overshoots. A distance equal to the step lands on the target but returns 0 until
        // the next call. A step of 0 never moves and never returns 1.
        c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.T0 - c.A2;
        }
        else
        {
            c.V0 = c.T0 - c.A2;
            memory.WriteU16(c.A0, (ushort)c.V0);
        }
        c.V0 = (uint)(short)memory.ReadU16(c.A0);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A2 + c.V1;
        }
        else
        {
            c.V0 = c.A2 + c.V1;
            memory.WriteU16(c.A0, (ushort)c.V0);
        }
        c.V0 = 0;
        L_801D22D0:
        c.SP += 16;
    }
}
