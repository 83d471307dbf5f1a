/*
 * Blends palettes, derives sound pan and volume from an object's position, and steps a small
 * per-object fade state machine, all by working directly on the CPU register context and on
 * PSMemory. Arguments arrive in A0–A3, with a fifth one on the caller's stack. Callee-saved
 * registers are spilled into a fresh stack frame and reloaded before each return. Calls to other
 * routines set RA first and pass everything through the same registers and memory, so any change
 * must keep register and stack-offset use consistent with callers and callees.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno3
{
    /// <summary>
    /// Interpolates between two 16-entry 15-bit palettes in the table at 0x8006CBCC over A3 steps;
    /// A1 and A2 pick the two 32-byte rows. Each step is uploaded with LoadImage to a 16×1
    /// rectangle whose x is the halfword at A0 and whose y is the halfword at A0+2 plus the step
    /// index. The GetClut result for that rectangle is stored in a halfword table at 0x8003C104,
    /// indexed by the stack argument plus the step. Nothing is done when A3 is zero or negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_ClutLerp(CpuContext cpu, IMemory memory)
    {
        PSMemory rdram = (PSMemory)memory;
        cpu.SP = cpu.SP - 96;
        rdram.WriteU32(cpu.SP + 84, cpu.S5);
        // The fifth argument, read 16 bytes above the incoming SP, is the base index into the
        // GetClut result table.
        cpu.S5 = rdram.ReadU16(cpu.SP + 112);
        rdram.WriteU32(cpu.SP + 72, cpu.S2);
        cpu.S2 = cpu.A0;
        rdram.WriteU32(cpu.SP + 64, cpu.S0);
        cpu.S0 = 0x00000000;
        rdram.WriteU32(cpu.SP + 92, cpu.RA);
        rdram.WriteU32(cpu.SP + 88, cpu.S6);
        rdram.WriteU32(cpu.SP + 80, cpu.S4);
        rdram.WriteU32(cpu.SP + 76, cpu.S3);
        rdram.WriteU32(cpu.SP + 68, cpu.S1);
        cpu.V1 = rdram.ReadU16(cpu.S2 + 0);
        cpu.V0 = 0x00000010;
        // SP+48..55 holds the rectangle x, y, width 16 and height 1 for LoadImage; SP+16..47 holds
        // the 16 blended colours.
        rdram.WriteU16(cpu.SP + 52, (ushort)cpu.V0);
        cpu.V0 = 0x00000001;
        cpu.S1 = cpu.A3;
        cpu.A1 &= 0x0000FFFF;
        cpu.A1 <<= 5;
        rdram.WriteU16(cpu.SP + 54, (ushort)cpu.V0);
        cpu.V0 = 0x80070000;
        cpu.V0 -= 0x3434;
        // 0x80070000 - 0x3434 = 0x8006CBCC; each palette row is 16 halfwords, hence the shift by
        // 5.
        cpu.S4 = cpu.A1 + cpu.V0;
        cpu.A2 &= 0x0000FFFF;
        cpu.A2 <<= 5;
        cpu.S3 = cpu.A2 + cpu.V0;
        rdram.WriteU16(cpu.SP + 48, (ushort)cpu.V1);
        if ((int)cpu.S1 <= 0) goto L_801EB0D0;
        cpu.S6 = 0x00001000;
        // The blend weight is S0*4096/S1 in 12-bit fixed point; e.g. with 4 steps, step 1 gives T5
        // = 1024 and T6 = 3072.
        cpu.V0 = cpu.S0 << 12;
    L_801EAEF0:
        Interrupts.Poll(cpu, memory);
        if (cpu.S1 != 0) {
            // Follows the MIPS signed divide, with the quotient in LO and the remainder in HI; the
            // most-negative-by-minus-one case and division by zero are handled apart and followed
            // by the break traps below.
            if (cpu.V0 == 0x80000000 && cpu.S1 == 0xFFFFFFFF) { cpu.LO = 0x80000000; cpu.HI = 0x00000000; }
            else { cpu.LO = (uint)((int)cpu.V0 / (int)cpu.S1); cpu.HI = (uint)((int)cpu.V0 % (int)cpu.S1); }
        }
        if (cpu.S1 == 0) Bios.Break(cpu, memory);
        cpu.At = 0xFFFFFFFF;
        if (cpu.S1 != cpu.At) { cpu.At = 0x80000000; goto L_801EAF10; }
        cpu.At = 0x80000000;
        if (cpu.V0 != cpu.At) goto L_801EAF10;
        Bios.Break(cpu, memory);
    L_801EAF10:
        cpu.T5 = cpu.LO;
        cpu.T4 = 0x00000000;
        cpu.T3 = cpu.S3;
        cpu.T2 = cpu.S4;
        // T6 weights the first palette (S4) and T5 the second (S3), and the two always sum to
        // 4096.
        cpu.T6 = cpu.S6 - cpu.T5;
    L_801EAF28:
        Interrupts.Poll(cpu, memory);
        // Each 5-bit channel is blended as (a*T6 + b*T5) >> 12; e.g. 31 and 0 at weights 3072 and
        // 1024 give 95232 >> 12 = 23.
        cpu.A1 = rdram.ReadU16(cpu.T2 + 0);
        cpu.V0 = cpu.A1 & 0x0000001F;
        { long __p = (long)(int)cpu.V0 * (long)(int)cpu.T6; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.T0 = rdram.ReadU16(cpu.T3 + 0);
        cpu.A3 = cpu.LO;
        cpu.V0 = cpu.T0 & 0x0000001F;
        { long __p = (long)(int)cpu.V0 * (long)(int)cpu.T5; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.A0 = rdram.ReadU16(cpu.T2 + 0);
        cpu.T1 = cpu.LO;
        cpu.V0 = cpu.A0 >> 5;
        cpu.V0 &= 0x0000001F;
        { long __p = (long)(int)cpu.V0 * (long)(int)cpu.T6; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.V1 = rdram.ReadU16(cpu.T3 + 0);
        cpu.A2 = cpu.LO;
        cpu.V0 = cpu.V1 >> 5;
        cpu.V0 &= 0x0000001F;
        { long __p = (long)(int)cpu.V0 * (long)(int)cpu.T5; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.V0 = cpu.LO;
        cpu.A0 >>= 10;
        cpu.A0 &= 0x0000001F;
        { long __p = (long)(int)cpu.A0 * (long)(int)cpu.T6; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.T3 += 2;
        cpu.T2 += 2;
        // Bit 15 of the result is set if either source colour has it set.
        cpu.A1 &= 0x00008000;
        cpu.T0 &= 0x00008000;
        cpu.A1 |= cpu.T0;
        cpu.A0 = cpu.LO;
        cpu.V1 >>= 10;
        cpu.V1 &= 0x0000001F;
        { long __p = (long)(int)cpu.V1 * (long)(int)cpu.T5; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.T0 = cpu.SP + 16;
        cpu.A3 += cpu.T1;
        cpu.A3 >>= 12;
        cpu.A1 |= cpu.A3;
        cpu.A2 += cpu.V0;
        cpu.A2 >>= 12;
        cpu.A2 <<= 5;
        cpu.A1 |= cpu.A2;
        // The output slot address uses T4 before it is incremented, so the store after the loop
        // writes entry 15.
        cpu.V1 = cpu.T4 << 1;
        cpu.T4 += 1;
        cpu.V1 += cpu.T0;
        cpu.V0 = cpu.LO;
        cpu.A0 += cpu.V0;
        cpu.A0 >>= 12;
        cpu.A0 <<= 10;
        cpu.A1 |= cpu.A0;
        cpu.V0 = (int)cpu.T4 < 16 ? 1u : 0u;
        if (cpu.V0 == 0) goto L_801EB03C;
        rdram.WriteU16(cpu.V1 + 0, (ushort)cpu.A1);
        goto L_801EAF28;
    L_801EB03C:
        rdram.WriteU16(cpu.V1 + 0, (ushort)cpu.A1);
        // LoadImage gets the rectangle at SP+48 in A0 and the colour buffer at SP+16 in A1.
        cpu.A0 = cpu.SP + 48;
        cpu.V0 = rdram.ReadU16(cpu.S2 + 2);
        cpu.A1 = cpu.T0;
        cpu.V0 = cpu.V0 + cpu.S0;
        rdram.WriteU16(cpu.SP + 50, (ushort)cpu.V0);
        cpu.RA = 0x801BD32C;
        SoTN_main.LoadImage(cpu, memory);
        // GetClut is given the same x and y, sign-extended, and its V0 result is stored at
        // 0x8003C104 + 2*(base + step).
        cpu.A0 = (uint)(short)rdram.ReadU16(cpu.SP + 48);
        cpu.A1 = (uint)(short)rdram.ReadU16(cpu.SP + 50);
        cpu.RA = 0x801BD33C;
        SoTN_main.GetClut(cpu, memory);
        cpu.V1 = cpu.S5 + cpu.S0;
        cpu.S0 += 1;
        cpu.V1 <<= 1;
        cpu.At = 0x80040000;
        cpu.At += cpu.V1;
        rdram.WriteU16(cpu.At - 0x3EFC, (ushort)cpu.V0);
        cpu.V0 = (int)cpu.S0 < (int)cpu.S1 ? 1u : 0u;
        if (cpu.V0 == 0) goto L_801EB080;
        cpu.V0 = cpu.S0 << 12;
        goto L_801EAEF0;
    L_801EB080:
        cpu.V0 = cpu.S0 << 12;
    // Reached directly when the step count is not positive, so nothing is uploaded and only the
    // saved registers are restored.
    L_801EB0D0:
        cpu.RA = rdram.ReadU32(cpu.SP + 92);
        cpu.S6 = rdram.ReadU32(cpu.SP + 88);
        cpu.S5 = rdram.ReadU32(cpu.SP + 84);
        cpu.S4 = rdram.ReadU32(cpu.SP + 80);
        cpu.S3 = rdram.ReadU32(cpu.SP + 76);
        cpu.S2 = rdram.ReadU32(cpu.SP + 72);
        cpu.S1 = rdram.ReadU32(cpu.SP + 68);
        cpu.S0 = rdram.ReadU32(cpu.SP + 64);
        cpu.SP = cpu.SP + 96;
        return;

    }

    /// <summary>
    /// Reads the halfwords at +2 and +6 of the object pointed to by the word at 0x8006C3B8. The
    /// horizontal distance from 128 becomes a pan of -8..8, and the combined distance becomes a
    /// volume of up to 127. It then calls the routine whose pointer is at 0x8003C858 with the
    /// sign-extended low halfword of A0, the volume and the pan. The call is skipped when the
    /// volume is zero or less.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_PlaySfxPositional(CpuContext cpu, IMemory memory)
    {
        PSMemory rdram = (PSMemory)memory;
        cpu.V0 = 0x80070000;
        cpu.V0 = rdram.ReadU32(cpu.V0 - 0x3C48);
        cpu.SP = cpu.SP - 24;
        rdram.WriteU32(cpu.SP + 16, cpu.RA);
        cpu.V0 = (uint)(short)rdram.ReadU16(cpu.V0 + 2);
        // A1 keeps the signed offset from 128 so that the pan can take its sign back later.
        cpu.A1 = cpu.V0 - 0x00000080;
        cpu.V0 = cpu.A1;
        if ((int)cpu.A1 >= 0) goto L_801EB118;
        cpu.V0 = 0x00000000 - cpu.V0;
    L_801EB118:
        cpu.V0 = cpu.V0 - 0x00000020;
        // Pan magnitude is (|offset| - 32) >> 5, capped at 8 and raised to 0 when negative; e.g. x
        // = 300 gives offset 172 and (172-32)>>5 = 4, so pan 4, while x = 0 gives -3.
        cpu.V0 = (uint)((int)cpu.V0 >> 5);
        cpu.A2 = cpu.V0;
        cpu.V0 <<= 16;
        cpu.V1 = (uint)((int)cpu.V0 >> 16);
        cpu.V0 = (int)cpu.V1 < 9 ? 1u : 0u;
        if (cpu.V0 != 0) goto L_801EB140;
        cpu.A2 = 0x00000008;
        goto L_801EB148;
    L_801EB140:
        if ((int)cpu.V1 < 0) goto L_801EB1A0;
    L_801EB148:
        if ((int)cpu.A1 >= 0) goto L_801EB180;
        cpu.A2 = 0x00000000 - cpu.A2;
        goto L_801EB180;
    L_801EB1A0:
        cpu.A2 = 0x00000000;
        goto L_801EB148;
    L_801EB180:
        cpu.V0 = cpu.A1;
        if ((int)cpu.A1 >= 0) goto L_801EB194;
        cpu.V0 = 0x00000000 - cpu.V0;
    L_801EB194:
        cpu.V1 = 0x80070000;
        cpu.V1 = rdram.ReadU32(cpu.V1 - 0x3C48);
        // The volume distance is |x offset| - 96, plus |y - 128| - 112 only when that vertical
        // part is positive.
        cpu.A1 = cpu.V0 - 0x00000060;
        cpu.V0 = (uint)(short)rdram.ReadU16(cpu.V1 + 6);
        cpu.V0 = cpu.V0 - 0x00000080;
        if ((int)cpu.V0 >= 0) goto L_801EB1E0;
        cpu.V0 = 0x00000000 - cpu.V0;
    L_801EB1E0:
        cpu.V0 = cpu.V0 - 0x00000070;
        cpu.V1 = cpu.A1;
        if ((int)cpu.V0 <= 0) goto L_801EB210;
        cpu.V1 = cpu.A1 + cpu.V0;
    L_801EB210:
        cpu.V0 = cpu.V1 << 16;
        if ((int)cpu.V0 >= 0) goto L_801EB228;
        cpu.V1 = 0x00000000;
        cpu.V0 = cpu.V1 << 16;
    L_801EB228:
        cpu.V0 = (uint)((int)cpu.V0 >> 17);
        cpu.V1 = 0x0000007F;
        // Example: x = 300, y = 128 gives distance 76, halved to 38, so volume = 127 - 38 = 89.
        cpu.A1 = cpu.V1 - cpu.V0;
        cpu.A0 <<= 16;
        if ((int)cpu.A1 <= 0) goto L_801EB2AC;
        cpu.A2 <<= 16;
        cpu.V0 = 0x80040000;
        cpu.V0 = rdram.ReadU32(cpu.V0 - 0x37A8);
        cpu.A0 = (uint)((int)cpu.A0 >> 16);
        cpu.A2 = (uint)((int)cpu.A2 >> 16);
        cpu.RA = 0x801BD474;
        Dispatcher.Call(cpu, memory, cpu.V0);
    L_801EB2AC:
        cpu.RA = rdram.ReadU32(cpu.SP + 16);
        cpu.SP = cpu.SP + 24;
        return;

    }

    /// <summary>
    /// Steps a fade for the object at A0 according to its state byte at +43 (0, 1 or 2); any other
    /// value returns at once. State 0 counts the timer byte at +19 toward zero, and on reaching
    /// zero moves to state 1 or 2 and fills three bytes of two records 24 bytes apart with 0x50.
    /// States 1 and 2 ramp a step from the byte at +31 and add it to or subtract it from the
    /// halfwords at +8 and +20. They then copy +8 into +32 and +44 and call
    /// RNO3_PrimDecreaseBrightness with A1 = 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO3_StageNamePopupDissolver(CpuContext cpu, IMemory memory)
    {
        PSMemory rdram = (PSMemory)memory;
        cpu.SP = cpu.SP - 24;
        rdram.WriteU32(cpu.SP + 16, cpu.RA);
        cpu.V1 = rdram.ReadU8(cpu.A0 + 43);
        cpu.V0 = 0x00000001;
        if (cpu.V1 == cpu.V0) goto L_801EB420;
        cpu.V0 = (int)cpu.V1 < 2 ? 1u : 0u;
        if (cpu.V0 != 0) goto L_801EB2F0;
        cpu.V0 = 0x00000002;
        if (cpu.V1 == cpu.V0) goto L_801EB4B0;
        goto L_801EB7F8;
    L_801EB2F0:
        if (cpu.V1 == 0) goto L_801EB2F8;
        goto L_801EB7F8;
    L_801EB2F8:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 19);
        // Timers of 128 or more count up and wrap to zero, which gives state 2; smaller timers
        // count down, which gives state 1.
        cpu.V0 = (uint)(cpu.V0 < 128 ? 1 : 0);
        if (cpu.V0 == 0) goto L_801EB398;
        cpu.V0 = rdram.ReadU8(cpu.A0 + 19);
        cpu.V0 = cpu.V0 - 0x00000001;
        rdram.WriteU8(cpu.A0 + 19, (byte)cpu.V0);
        cpu.V0 = cpu.V0 & 0x000000FF;
        if (cpu.V0 != 0) goto L_801EB3E8;
        cpu.V0 = 0x00000001;
        rdram.WriteU8(cpu.A0 + 43, (byte)cpu.V0);
        goto L_801EB3E8;
    L_801EB398:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 19);
        cpu.V0 = cpu.V0 + 0x00000001;
        rdram.WriteU8(cpu.A0 + 19, (byte)cpu.V0);
        cpu.V0 = cpu.V0 & 0x000000FF;
        if (cpu.V0 != 0) goto L_801EB3E8;
        cpu.V0 = 0x00000002;
        rdram.WriteU8(cpu.A0 + 43, (byte)cpu.V0);
    L_801EB3E8:
        cpu.V1 = rdram.ReadU8(cpu.A0 + 43);
        // While the timer is still running the state stays 0 and the method returns with V0 = 1.
        if (cpu.V1 == 0) goto L_801EB410;
        cpu.V0 = 0x00000001;
        if (cpu.V1 != cpu.V0) goto L_801EB408;
        goto L_801EB578;
    L_801EB408:
        cpu.A1 = cpu.A0 + 4;
        goto L_801EB588;
    L_801EB410:
        cpu.V0 = 0x00000001;
        goto L_801EB7F8;
    L_801EB420:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        // The byte at +31 counts up to 20 and then holds.
        cpu.V0 = (uint)(cpu.V0 < 20 ? 1 : 0);
        if (cpu.V0 == 0) goto L_801EB450;
        cpu.V1 = 0xCCCC0000;
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        cpu.V0 = cpu.V0 + 0x00000001;
        rdram.WriteU8(cpu.A0 + 31, (byte)cpu.V0);
        goto L_801EB454;
    L_801EB450:
        cpu.V1 = 0xCCCC0000;
    L_801EB454:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        // Multiplying by 0xCCCCCCCD and keeping HI >> 2 divides the counter by 5, so the step is 0
        // for counts 1–4, 1 for 5–9, and so on up to 4 at 20.
        cpu.V1 = cpu.V1 | 0x0000CCCD;
        { ulong __p = (ulong)cpu.V0 * (ulong)cpu.V1; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        cpu.A1 = 0x00000004;
        cpu.V0 = cpu.HI;
        cpu.V1 = cpu.V0 >> 2;
        cpu.V0 = rdram.ReadU16(cpu.A0 + 8);
        cpu.V1 &= 0x000000FF;
        cpu.V0 = cpu.V1 + cpu.V0;
        rdram.WriteU16(cpu.A0 + 8, (ushort)cpu.V0);
        rdram.WriteU16(cpu.A0 + 32, (ushort)cpu.V0);
        cpu.V0 = rdram.ReadU16(cpu.A0 + 20);
        cpu.A2 = rdram.ReadU16(cpu.A0 + 8);
        cpu.V1 = cpu.V1 + cpu.V0;
        rdram.WriteU16(cpu.A0 + 20, (ushort)cpu.V1);
        rdram.WriteU16(cpu.A0 + 44, (ushort)cpu.A2);
        goto L_801EB7E8;
    L_801EB4B0:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        cpu.V0 = (uint)(cpu.V0 < 20 ? 1 : 0);
        if (cpu.V0 == 0) goto L_801EB4E0;
        cpu.V1 = 0xCCCC0000;
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        cpu.V0 = cpu.V0 + 0x00000001;
        rdram.WriteU8(cpu.A0 + 31, (byte)cpu.V0);
        goto L_801EB4E4;
    L_801EB4E0:
        cpu.V1 = 0xCCCC0000;
    L_801EB4E4:
        cpu.V0 = rdram.ReadU8(cpu.A0 + 31);
        cpu.V1 = cpu.V1 | 0x0000CCCD;
        { ulong __p = (ulong)cpu.V0 * (ulong)cpu.V1; cpu.LO = (uint)__p; cpu.HI = (uint)(__p >> 32); }
        // Unlike state 1, A2 here holds the step rather than the new +8 value when
        // RNO3_PrimDecreaseBrightness is called.
        cpu.A1 = 0x00000004;
        cpu.V0 = cpu.HI;
        cpu.V1 = cpu.V0 >> 2;
        cpu.V0 = rdram.ReadU16(cpu.A0 + 8);
        cpu.A2 = cpu.V1 & 0x000000FF;
        cpu.V0 = cpu.V0 - cpu.A2;
        rdram.WriteU16(cpu.A0 + 8, (ushort)cpu.V0);
        rdram.WriteU16(cpu.A0 + 32, (ushort)cpu.V0);
        cpu.V0 = rdram.ReadU16(cpu.A0 + 20);
        cpu.V1 = rdram.ReadU16(cpu.A0 + 8);
        cpu.V0 = cpu.V0 - cpu.A2;
        rdram.WriteU16(cpu.A0 + 20, (ushort)cpu.V0);
        rdram.WriteU16(cpu.A0 + 44, (ushort)cpu.V1);
        goto L_801EB7E8;
    L_801EB578:
        cpu.A1 = cpu.A0 + 4;
        cpu.A1 = cpu.A0 + 16;
    L_801EB588:
        cpu.A3 = 0x00000050;
        cpu.A2 = 0x00000001;
    L_801EB594:
        Interrupts.Poll(cpu, memory);
        cpu.V1 = 0x00000002;
        cpu.V0 = cpu.A1 + 2;
    L_801EB5A0:
        Interrupts.Poll(cpu, memory);
        rdram.WriteU8(cpu.V0 + 0, (byte)cpu.A3);
        cpu.V1 -= 1;
        if ((int)cpu.V1 < 0) goto L_801EB5C0;
        cpu.V0 -= 1;
        goto L_801EB5A0;
    L_801EB5C0:
        cpu.V0 -= 1;
        cpu.A2 -= 1;
        if ((int)cpu.A2 < 0) goto L_801EB5DC;
        cpu.A1 += 24;
        goto L_801EB594;
    L_801EB5DC:
        cpu.A1 += 24;
        // Clearing +31 restarts the ramp counter for the state just entered.
        rdram.WriteU8(cpu.A0 + 31, (byte)0x00000000);
        goto L_801EB7F8;
    L_801EB7E8:
        cpu.RA = 0x801BD644;
        RNO3_PrimDecreaseBrightness(cpu, memory);
    L_801EB7F8:
        cpu.RA = rdram.ReadU32(cpu.SP + 16);
        cpu.SP = cpu.SP + 24;
        return;

    }
}
