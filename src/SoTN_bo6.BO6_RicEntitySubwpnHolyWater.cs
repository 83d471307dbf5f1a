/*
 * Advances one entity by one frame as a state machine keyed by the 16-bit step at entity+44,
 * choosing a block through a table of code addresses read from memory. One group of blocks
 * launches a moving object at a random angle and moves it with 32-bit X/Y position and velocity
 * fields. Helper call results and a flag bit make it slow down, bounce or change state, and a
 * 16-bit timer at +124 decides when it is destroyed. Another group loads images and grows a
 * rectangle over several steps, writing it into a shared record array indexed by the value at
 * +100. Paths end by destroying the entity or by writing shared globals, then restore the saved
 * registers.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Buffers.Binary;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// Works on CpuContext registers and memory. A0 on entry is the entity's base address, copied
    /// to S0 and used as the base for every field access. Results are left in memory only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicEntitySubwpnHolyWater(CpuContext c, IMemory m)
    {
        var pm = (PSMemory)m;
        // Opens a 32-byte stack frame and saves S0, S1 and RA at +16, +20 and +24 so the epilogue
        // can restore them after the helper calls overwrite them.
        c.SP = c.SP - 32u;
        pm.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 24u, c.RA);
        pm.WriteU32(c.SP + 20u, c.S1);
        // For step 3 and above, the 16-bit Y at +6 is shifted down by 5 for this call. The common
        // tail takes the 5 back off for those steps, unless the entity is destroyed first.
        c.V0 = pm.ReadU16(c.S0 + 44u);
        c.V0 = (c.V0 < 3u ? 1u : 0u);
        if(c.V0 != 0u) goto l_800DBA04;
        c.V0 = pm.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 + 5u;
        pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
l_800DBA04:
        c.V1 = pm.ReadU16(c.S0 + 44u);
        c.V0 = (c.V1 < 6u ? 1u : 0u);
        if(c.V0 == 0u) goto l_800DBC68;
        // Table entry address is 0x801A0000 + 28376 + step*4. For step 2 that is 0x801A6EE0. The
        // switch then jumps to the block whose address matches the loaded word.
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = pm.ReadU32(c.At + 28376u);
        switch(c.V0)
        {
            case 0x801C3328u: goto l_801C3328;
            case 0x801C3428u: goto l_801C3428;
            case 0x801C3510u: goto l_801C3510;
            case 0x801C3558u: goto l_801C3558;
            case 0x801C3600u: goto l_801C3600;
            case 0x801C36E4u: goto l_801C36E4;
            case 0x801C3E08u: goto l_801C3E08;
            case 0x801C3EA8u: goto l_801C3EA8;
            case 0x801C3EF8u: goto l_801C3EF8;
            case 0x801C3F48u: goto l_801C3F48;
            case 0x801C3FD8u: goto l_801C3FD8;
            // A table word not listed above is run through the dispatcher as a code address, and
            // this method returns straight after.
            default: 
            Dispatcher.Call(c, m, c.V0);
            return;
        }
l_801C3328:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1120u;
        c.V0 = 3u;
        pm.WriteU16(c.S0 + 176u, (ushort)c.V0);
        c.RA = 0x801C333Cu;
        InitializeEntity_bo6(c, m);
        c.V0 = 0x8000000u;
        pm.WriteU32(c.S0 + 52u, c.V0);
        // Only the low 16 bits are stored, so +84 receives 0x8003.
        c.V0 = 0xFFFF8003u;
        pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 0x23u;
        pm.WriteU16(c.S0 + 86u, (ushort)c.V0);
        // The 16-bit global at 0x80070000+25340 plus 2 becomes the value at +36. For example, a
        // global of 10 stores 12.
        c.V1 = 0x80070000u;
        c.V1 = pm.ReadU16(c.V1 + 25340u);
        c.A0 = pm.ReadU16(c.S0 + 2u);
        c.V0 = 0x24u;
        pm.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 0x822Fu;
        pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 6u);
        c.V1 = c.V1 + 2u;
        c.V0 = c.V0 - 16u;
        pm.WriteU16(c.S0 + 36u, (ushort)c.V1);
        // +2 is written back with the value just read from it. +6 is moved 16 units up.
        pm.WriteU16(c.S0 + 2u, (ushort)c.A0);
        pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.RA = 0x801C338Cu;
        // Launch angle at +126 is 0xDC0 plus the low 7 random bits, giving 0xDC0 to 0xE3F.
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x7Fu;
        c.V0 = c.V0 + 0xDC0u;
        pm.WriteU16(c.S0 + 126u, (ushort)c.V0);
        c.V1 = 0x80070000u;
        // When the global at 0x80070000+25324 equals 1, the angle is rerolled into 0x9C0 to 0xA3F
        // instead.
        c.V1 = pm.ReadU16(c.V1 + 25324u);
        c.V0 = 0x1u;
        if(c.V1 != c.V0) goto l_801C3328_1;
        c.RA = 0x801C33B4u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x7Fu;
        c.V0 = c.V0 + 0x9C0u;
        pm.WriteU16(c.S0 + 126u, (ushort)c.V0);
l_801C3328_1:
        c.A0 = (uint)(short)pm.ReadU16(c.S0 + 126u);
        c.RA = 0x801C33CCu;
        SoTN_main.rcos(c, m);
        // (v<<4)+(v<<5) is 48v. Shifting left 9 then arithmetic right 8 doubles it, so X velocity
        // at +8 becomes 96 times the rcos result. For a result of 100 that is 9600.
        c.V1 = c.V0 << 4;
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 9;
        c.A0 = (uint)(short)pm.ReadU16(c.S0 + 126u);
        c.V0 = (uint)((int)c.V0 >> 8);
        pm.WriteU32(c.S0 + 8u, c.V0);
        c.RA = 0x801C33ECu;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 4;
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 9;
        // Y velocity at +12 is the negated 96-times rsin result, so a positive sine moves the
        // entity toward smaller Y.
        c.V0 = 0u - c.V0;
        c.V0 = (uint)((int)c.V0 >> 8);
        pm.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = 0x4u;
        pm.WriteU8(c.S0 + 70u, (byte)c.V0);
        pm.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 0x200u;
        pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = 0x1u;
        // Step becomes 1. Because 1 is below 3, the tail only writes the globals and clears the
        // per-frame flags.
        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto l_801C36E4;
l_801C3428:
        c.A0 = 0u;
        // Step 1 moves Y first and tests the helper result from that move. It then adds X velocity
        // to X whether or not bit 0 was set.
        c.V0 = pm.ReadU32(c.S0 + 4u);
        c.V1 = pm.ReadU32(c.S0 + 12u);
        c.A1 = 0u;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.S0 + 4u, c.V0);
        c.RA = 0x801C3444u;
        Dispatcher.Call(c, m, 0x801C310Cu);
        c.V1 = pm.ReadU32(c.S0);
        c.A0 = pm.ReadU32(c.S0 + 8u);
        // Bit 0 of the helper's return, the nonzero byte at +72, and flag bit 0x100 at +52 each
        // end the flight. They are tested in that order.
        c.V0 = c.V0 & 0x1u;
        c.V1 = c.V1 + c.A0;
        if(c.V0 != 0u) goto l_801C3428_2;
        pm.WriteU32(c.S0, c.V1);
        c.V0 = pm.ReadU8(c.S0 + 72u);
        if(c.V0 == 0u) goto l_801C3428_1;
        goto l_801C3428_3;
l_801C3428_2:
        pm.WriteU32(c.S0, c.V1);
l_801C3428_3:
        c.A0 = c.S0;
        c.A1 = 0x28u;
        c.A2 = 0u;
        c.RA = 0x801C347Cu;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 0x68Au;
        c.RA = 0x801C3490u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x50u;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = pm.ReadU32(c.S0 + 8u);
        c.V1 = 0x3u;
        pm.WriteU16(c.S0 + 84u, (ushort)0u);
        pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
        c.V0 = (uint)((int)c.V0 >> 2);
        pm.WriteU32(c.S0 + 8u, c.V0);
        goto l_801C36E4;
l_801C3428_1:
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if(c.V0 != 0u) goto l_801C3428_4;
        c.A0 = c.S0;
        goto l_801C36E4;
l_801C3428_4:
        c.A0 = c.S0;
        c.A1 = 0x28u;
        c.A2 = 0u;
        c.RA = 0x801C34D4u;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 0x68Au;
        c.RA = 0x801C34E8u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x50u;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = pm.ReadU32(c.S0 + 8u);
        c.V1 = 0x3u;
        pm.WriteU16(c.S0 + 84u, (ushort)0u);
        pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
        c.V0 = (uint)((int)c.V0 >> 2);
        // The flag-0x100 landing also reverses X velocity after quartering it. For example, 2400
        // becomes -600.
        c.V0 = 0u - c.V0;
        pm.WriteU32(c.S0 + 8u, c.V0);
        goto l_801C36E4;
l_801C3510:
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if(c.V0 != 0u) goto l_801C36E4_1;
        c.V0 = pm.ReadU16(c.S0 + 124u);
        // Shifting left 16 tests only the low 16 bits, so the count ends when the stored value
        // reaches 0.
        c.V0 = c.V0 - 1u;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if(c.V0 == 0u) goto l_801C3510_1;
        c.V0 = 0x50u;
        goto l_801C36E4;
l_801C3510_1:
        c.V0 = 0x50u;
        c.V1 = pm.ReadU16(c.S0 + 44u);
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = pm.ReadU32(c.S0 + 8u);
        c.V1 = c.V1 + 1u;
        c.V0 = (uint)((int)c.V0 >> 2);
        goto l_801C3600_1;
l_801C3558:
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if(c.V0 == 0u) goto l_801C3558_1;
        pm.WriteU32(c.S0 + 8u, 0u);
l_801C3558_1:
        c.V0 = pm.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 & 0x3u;
        if(c.V0 == 0u) goto l_801C3558_2;
        c.A0 = 0x6u;
        goto l_801C3558_5;
l_801C3558_2:
        c.A0 = 0x6u;
        // A1 packs the sign-extended 16-bit counter at +130 into the high half and 7 into the low
        // half. The counter is then incremented.
        c.A0 = c.S0;
        c.A1 = (uint)(short)pm.ReadU16(c.S0 + 130u);
        c.A2 = 0u;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 | 0x7u;
        c.RA = 0x801C359Cu;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.V1 = pm.ReadU32(c.S0 + 8u);
        c.V0 = pm.ReadU16(c.S0 + 130u);
        c.A0 = c.V1;
        c.V0 = c.V0 + 1u;
        // X velocity loses a thirty-second of itself, rounded toward zero. Adding 31 first makes
        // negatives round up, so -100 gives -100 - (-3) = -97 and 100 gives 97.
        if((int)c.V1 < 0) goto l_801C3558_3;
        pm.WriteU16(c.S0 + 130u, (ushort)c.V0);
        goto l_801C3558_4;
l_801C3558_3:
        pm.WriteU16(c.S0 + 130u, (ushort)c.V0);
        c.A0 = c.V1 + 0x1Fu;
l_801C3558_4:
        c.V0 = (uint)((int)c.A0 >> 5);
        c.V0 = c.V1 - c.V0;
        pm.WriteU32(c.S0 + 8u, c.V0);
        c.A0 = 0x6u;
l_801C3558_5:
        c.V0 = pm.ReadU32(c.S0);
        c.V1 = pm.ReadU32(c.S0 + 8u);
        c.A1 = 0u;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.S0, c.V0);
        c.RA = 0x801C35E0u;
        Dispatcher.Call(c, m, 0x801C310Cu);
        c.V0 = c.V0 & 0x1u;
        if(c.V0 != 0u) goto l_801C36E4;
        c.V1 = pm.ReadU16(c.S0 + 44u);
        c.V0 = pm.ReadU32(c.S0 + 8u);
        c.V1 = c.V1 + 1u;
        c.V0 = (uint)((int)c.V0 >> 1);
        goto l_801C3600_1;
l_801C3600:
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if(c.V0 == 0u) goto l_801C3600_2;
        pm.WriteU32(c.S0 + 8u, 0u);
l_801C3600_2:
        c.V0 = pm.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 & 0x3u;
        if(c.V0 == 0u) goto l_801C3600_3;
        c.A0 = c.S0;
        goto l_801C3600_4;
l_801C3600_3:
        c.A0 = c.S0;
        c.A1 = (uint)(short)pm.ReadU16(c.S0 + 130u);
        c.A2 = 0u;
        c.A1 = c.A1 << 16;
        c.A1 = c.A1 | 0x7u;
        c.RA = 0x801C3640u;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.V0 = pm.ReadU16(c.S0 + 130u);
        c.V0 = c.V0 + 1u;
        pm.WriteU16(c.S0 + 130u, (ushort)c.V0);
l_801C3600_4:
        c.V0 = pm.ReadU32(c.S0 + 12u);
        c.V1 = 0x40000u;
        c.V0 = c.V0 + 0x1800u;
        pm.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = ((int)c.V1 < (int)c.V0 ? 1u : 0u);
        if(c.V0 == 0u) goto l_801C3600_5;
        c.A0 = 0u;
        pm.WriteU32(c.S0 + 12u, c.V1);
        goto l_801C3600_6;
l_801C3600_5:
        c.A0 = 0u;
l_801C3600_6:
        c.V0 = pm.ReadU32(c.S0 + 4u);
        c.V1 = pm.ReadU32(c.S0 + 12u);
        c.A1 = 0u;
        c.V0 = c.V0 + c.V1;
        pm.WriteU32(c.S0 + 4u, c.V0);
        c.RA = 0x801C3688u;
        Dispatcher.Call(c, m, 0x801C310Cu);
        // S1 keeps the vertical helper's result so it can be merged with the second check below.
        c.S1 = c.V0;
        c.A1 = 0x4u;
        c.V0 = pm.ReadU32(c.S0);
        c.V1 = pm.ReadU32(c.S0 + 8u);
        c.A0 = pm.ReadU32(c.S0 + 8u);
        c.V0 = c.V0 + c.V1;
        // A1 is 4 when X velocity is zero or positive, else -4. It is sign-extended from 16 bits
        // before the call with A0 = -7.
        if((int)c.A0 >= 0) goto l_801C3600_7;
        pm.WriteU32(c.S0, c.V0);
        c.A1 = 0xFFFFFFFCu;
        goto l_801C3600_8;
l_801C3600_7:
        pm.WriteU32(c.S0, c.V0);
l_801C3600_8:
        c.A0 = 0xFFFFFFF9u;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C36BCu;
        func_8016840C_bo6(c, m);
        // If either check sets bit 0, the step drops back to 3 and X velocity doubles.
        c.S1 = c.S1 | c.V0;
        c.V0 = c.S1 & 0x1u;
        if(c.V0 == 0u) goto l_801C36E4;
        c.V1 = pm.ReadU16(c.S0 + 44u);
        c.V0 = pm.ReadU32(c.S0 + 8u);
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 << 1;
l_801C3600_1:
        pm.WriteU32(c.S0 + 8u, c.V0);
        pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
l_801C36E4:
        c.V0 = pm.ReadU16(c.S0 + 44u);
        c.V0 = (c.V0 < 3u ? 1u : 0u);
        if(c.V0 == 0u) goto l_801C36E4_5;
        c.V0 = 0x2u;
        goto l_801C36E4_3;
l_801C36E4_5:
        c.V0 = 0x2u;
        // From step 3 on, +124 counts down each frame as a signed 16-bit value. Going below zero
        // destroys the entity, and reaching exactly 2 switches to step 5. For example, 3 becomes 2
        // and the step becomes 5, while 0 becomes -1 and the entity is destroyed.
        c.V0 = pm.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        if((int)c.V1 < 0) goto l_801C36E4_6;
        c.V0 = 0x2u;
        goto l_801C36E4_2;
l_801C36E4_6:
        c.V0 = 0x2u;
l_801C36E4_1:
        c.A0 = c.S0;
        c.RA = 0x801C3720u;
        DestroyEntity_bo6(c, m);
        goto l_801C36E4_4;
l_801C36E4_2:
        if(c.V1 == c.V0) goto l_801C36E4_7;
        c.V0 = 0x5u;
        goto l_801C36E4_8;
l_801C36E4_7:
        c.V0 = 0x5u;
        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
l_801C36E4_8:
        c.V0 = pm.ReadU16(c.S0 + 6u);
        pm.WriteU16(c.S0 + 86u, (ushort)0u);
        c.V0 = c.V0 - 5u;
        pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
        c.V0 = 0x2u;
l_801C36E4_3:
        c.A0 = 0x801A0000u;
        c.A0 = c.A0 + 28364u;
        c.At = 0x801D0000u;
        pm.WriteU16(c.At + 5630u, (ushort)c.V0);
        c.A1 = pm.ReadU16(c.S0 + 60u);
        c.V0 = pm.ReadU32(c.S0 + 52u);
        c.V1 = 0xFFFFFEFFu;
        pm.WriteU8(c.S0 + 72u, (byte)0);
        c.V0 = c.V0 & c.V1;
        pm.WriteU32(c.S0 + 52u, c.V0);
        c.RA = 0x801C3774u;
        SoTN_main.FntPrint(c, m);
l_801C36E4_4:
        c.RA = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
l_801C3E08:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1180u;
        c.V0 = 0xCu;
        pm.WriteU16(c.S0 + 176u, (ushort)c.V0);
        c.RA = 0x801C3E1Cu;
        InitializeEntity_bo6(c, m);
        c.A0 = 0x4u;
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14408u);
        c.A1 = 0x1u;
        c.RA = 0x801C3E34u;
        // The function pointer at 0x80040000-14408 is called with (4, 1). Its sign-extended 16-bit
        // result is stored at +100 as the record index, and -1 destroys the entity at once.
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFFu;
        if(c.V0 != c.V1) goto l_801C3E08_1;
        pm.WriteU32(c.S0 + 100u, c.V0);
        goto l_801C3FD8_1;
l_801C3E08_1:
        pm.WriteU32(c.S0 + 100u, c.V0);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 10600u;
        c.A1 = 0x80180000u;
        c.A1 = c.A1 + 10504u;
        c.V0 = 0x10800000u;
        // Sets flags, byte +128 = 1 and +36 = 0xC2. LoadImage then runs with A0 = 0x80182968 and
        // A1 = 0x80182908.
        pm.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = 0x1u;
        pm.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = 0xC2u;
        pm.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.RA = 0x801C3E74u;
        SoTN_main.LoadImage(c, m);
        // Calls the same pointer used for 0x68A, once with 0x6DF and once with 0x636. Sets step 1
        // and draws.
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 0x6DFu;
        c.RA = 0x801C3E88u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 0x636u;
        c.RA = 0x801C3E9Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x1u;
        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto l_801C3FD8_2;
l_801C3EA8:
        c.V0 = pm.ReadU16(c.S0 + 126u);
        c.A0 = c.A1 << 1;
        c.V0 = c.A1 + c.V0;
        pm.WriteU16(c.S0 + 126u, (ushort)c.V0);
        c.V0 = pm.ReadU8(c.S0 + 130u);
        c.V1 = pm.ReadU8(c.S0 + 126u);
        c.V0 = c.V0 + c.A0;
        c.V1 = (c.V1 < 0x70u ? 1u : 0u);
        // Once the low byte of +126 reaches 0x70, calls 801BBDC0 with 0xE and then 0x22 and
        // advances the step.
        if(c.V1 == 0u) goto l_801C3EA8_1;
        pm.WriteU8(c.S0 + 130u, (byte)c.V0);
        goto l_801C3FD8_2;
l_801C3EA8_1:
        pm.WriteU8(c.S0 + 130u, (byte)c.V0);
        c.A0 = c.S0;
        c.A1 = 0xEu;
        c.A2 = 0u;
        c.RA = 0x801C3EE0u;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        c.A0 = c.S0;
        c.A1 = 0x22u;
        c.A2 = 0u;
        c.RA = 0x801C3EF0u;
        Dispatcher.Call(c, m, 0x801BBDC0u);
        goto l_801C3F48_1;
l_801C3EF8:
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 0x1u;
        if(c.V0 != 0u) goto l_801C3EF8_1;
        c.V1 = c.A0 << 1;
        goto l_801C3FD8_2;
l_801C3EF8_1:
        c.V1 = c.A0 << 1;
        // Byte +128 grows by twice A0 and +124 by A0. When +128 reaches 0x2C, the +132 countdown
        // starts at 0x80 and the step advances.
        c.V0 = pm.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 + c.V1;
        pm.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 124u);
        c.V1 = pm.ReadU8(c.S0 + 128u);
        c.V0 = c.A0 + c.V0;
        c.V1 = (c.V1 < 0x2Cu ? 1u : 0u);
        if(c.V1 == 0u) goto l_801C3EF8_2;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        goto l_801C3FD8_2;
l_801C3EF8_2:
        pm.WriteU16(c.S0 + 124u, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 44u);
        c.V1 = 0x80u;
        pm.WriteU32(c.S0 + 132u, c.V1);
        goto l_801C3F48_2;
l_801C3F48:
        c.V0 = pm.ReadU32(c.S0 + 132u);
        c.V0 = c.V0 - 1u;
        if(c.V0 == 0u) goto l_801C3F48_3;
        pm.WriteU32(c.S0 + 132u, c.V0);
        goto l_801C3FD8_2;
l_801C3F48_3:
        pm.WriteU32(c.S0 + 132u, c.V0);
        // Calls the pointer at 0x80040000-14356 with 0.
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14356u);
        c.A0 = 0u;
        c.RA = 0x801C3F70u;
        Dispatcher.Call(c, m, c.V0);
        // S2 is X minus +124, held at 0 when the 16-bit result is negative. S1 is X plus +124,
        // capped at 0xFF. For example, X 0x60 and +124 0x30 give 0x30 and 0x90.
        c.A0 = pm.ReadU16(c.S0 + 2u);
        c.V1 = pm.ReadU16(c.S0 + 124u);
        c.V0 = c.A0 - c.V1;
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        if((int)c.V0 < 0) goto l_801C3F48_4;
        c.V0 = c.A0 + c.V1;
        goto l_801C3F48_5;
l_801C3F48_4:
        c.V0 = c.A0 + c.V1;
        c.S2 = 0u;
l_801C3F48_5:
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 0x100 ? 1u : 0u);
        if(c.V0 != 0u) goto l_801C3F48_6;
        c.S1 = 0xFFu;
l_801C3F48_6:
        c.V0 = 0x80040000u;
        c.V0 = pm.ReadU32(c.V0 - 14372u);
        c.A0 = 0x62Fu;
        c.RA = 0x801C3FC4u;
        Dispatcher.Call(c, m, c.V0);
l_801C3F48_1:
        c.V0 = pm.ReadU16(c.S0 + 44u);
l_801C3F48_2:
        c.V0 = c.V0 + 1u;
        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto l_801C3FD8_2;
l_801C3FD8:
        c.V1 = c.A0 << 1;
        c.V0 = (uint)(short)pm.ReadU16(c.S0 + 2u);
        c.V1 = c.V1 | c.A0;
        c.V0 = c.V0 - 0x80u;
        if((int)c.V0 >= 0) goto l_801C3FD8_5;
        c.V0 = 0u - c.V0;
l_801C3FD8_5:
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 + 0x80u;
        {
            long e = (long)(int)(c.V1) * (long)(int)(c.V0);
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
        }
        c.V1 = c.LO;
        // The product is divided by a constant using signed reciprocal multiplication. The high
        // word of the product is added to the dividend, shifted right 6, and the dividend's sign
        // bit is subtracted so negative values round toward zero.
        c.V0 = 0x92490000u;
        c.V0 = c.V0 | 0x2493u;
        {
            long e = (long)(int)(c.V1) * (long)(int)(c.V0);
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
        }
        c.V0 = c.HI;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 6);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.V0 - c.V1;
        // The quotient is added to +124. The span edges are then rebuilt with the same clamps as
        // above.
        c.V1 = pm.ReadU16(c.S0 + 124u);
        c.A0 = pm.ReadU16(c.S0 + 2u);
        c.V1 = c.V0 + c.V1;
        c.V0 = c.A0 - c.V1;
        c.S2 = c.V0;
        c.V0 = c.V0 << 16;
        if((int)c.V0 < 0) goto l_801C3FD8_6;
        pm.WriteU16(c.S0 + 124u, (ushort)c.V1);
        goto l_801C3FD8_7;
l_801C3FD8_6:
        pm.WriteU16(c.S0 + 124u, (ushort)c.V1);
        c.S2 = 0u;
l_801C3FD8_7:
        c.V0 = c.A0 + c.V1;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 0x100 ? 1u : 0u);
        if(c.V0 == 0u) goto l_801C3FD8_8;
        c.V1 = c.S2 << 16;
        goto l_801C3FD8_9;
l_801C3FD8_8:
        c.V1 = c.S2 << 16;
        c.S1 = 0xFFu;
// When the clamped width S1-S2 is at least 0xF9, writes 1 to 0x801D0000+5734 and destroys the
// entity.
l_801C3FD8_9:
        c.V0 = c.S1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V0 - c.V1;
        c.V0 = ((int)c.V0 < 0xF9 ? 1u : 0u);
        if(c.V0 == 0u) goto l_801C3FD8_10;
        c.V0 = 0x1u;
        goto l_801C3FD8_2;
l_801C3FD8_10:
        c.V0 = 0x1u;
        c.At = 0x801D0000u;
        pm.WriteU16(c.At + 5734u, (ushort)c.V0);
l_801C3FD8_1:
        c.A0 = c.S0;
        c.RA = 0x801C4098u;
        DestroyEntity_bo6(c, m);
        goto l_801C3FD8_4;
l_801C3FD8_2:
        c.V0 = pm.ReadU8(c.S0 + 126u);
        c.V1 = pm.ReadU16(c.S0 + 44u);
        pm.WriteU16(c.S0 + 18u, (ushort)0u);
        pm.WriteU8(c.S0 + 71u, (byte)c.V0);
        c.V0 = 0x4u;
        if(c.V1 == c.V0) goto l_801C3FD8_11;
        c.A0 = c.S1 << 16;
        c.V0 = pm.ReadU8(c.S0 + 124u);
        pm.WriteU16(c.S0 + 16u, (ushort)0u);
        pm.WriteU8(c.S0 + 70u, (byte)c.V0);
        goto l_801C3FD8_3;
l_801C3FD8_11:
        c.A0 = c.S1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V1 = c.S2 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.A0 - c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.A0;
        pm.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 2u);
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V1 = c.V1 - c.V0;
        pm.WriteU16(c.S0 + 16u, (ushort)c.V1);
l_801C3FD8_3:
        c.A1 = 0x80080000u;
        c.A1 = c.A1 + 28652u;
        c.V1 = pm.ReadU32(c.S0 + 100u);
        c.A0 = pm.ReadU16(c.S0 + 124u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        // Left x (X - +124) goes to +8 and +32, top y (Y - +126) to +10 and +22. Right x adds byte
        // +128 and goes to +20 and +44, bottom y adds byte +130 and goes to +34 and +46.
        c.V1 = pm.ReadU16(c.S0 + 2u);
        c.A1 = c.V0 + c.A1;
        c.V1 = c.V1 - c.A0;
        pm.WriteU16(c.A1 + 32u, (ushort)c.V1);
        pm.WriteU16(c.A1 + 8u, (ushort)c.V1);
        c.V0 = pm.ReadU16(c.S0 + 6u);
        c.V1 = pm.ReadU16(c.S0 + 126u);
        c.V0 = c.V0 - c.V1;
        pm.WriteU16(c.A1 + 10u, (ushort)c.V0);
        pm.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.A1 + 8u);
        c.V1 = pm.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 + c.V1;
        pm.WriteU16(c.A1 + 44u, (ushort)c.V0);
        pm.WriteU16(c.A1 + 20u, (ushort)c.V0);
        c.A0 = pm.ReadU8(c.S0 + 130u);
        // Fixed bytes and halfwords are filled in the same 12-byte pattern as the coordinates. +38
        // copies the entity's +36.
        c.V0 = 0x1u;
        pm.WriteU8(c.A1 + 36u, (byte)c.V0);
        pm.WriteU8(c.A1 + 12u, (byte)c.V0);
        c.V0 = 0x30u;
        pm.WriteU8(c.A1 + 48u, (byte)c.V0);
        pm.WriteU8(c.A1 + 24u, (byte)c.V0);
        c.V0 = 0xF8u;
        pm.WriteU8(c.A1 + 49u, (byte)c.V0);
        pm.WriteU8(c.A1 + 37u, (byte)c.V0);
        pm.WriteU8(c.A1 + 25u, (byte)c.V0);
        pm.WriteU8(c.A1 + 13u, (byte)c.V0);
        c.V0 = pm.ReadU16(c.A1 + 10u);
        c.V1 = 0x11Cu;
        pm.WriteU16(c.A1 + 26u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        pm.WriteU16(c.A1 + 46u, (ushort)c.V0);
        pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
        // In step 4 the left and right x are replaced by the clamped span edges S2 and S1.
        c.V1 = pm.ReadU16(c.S0 + 44u);
        c.V0 = 0x4u;
        if(c.V1 == c.V0) goto l_801C3FD8_12;
        c.V0 = 0x31u;
        goto l_801C3FD8_13;
l_801C3FD8_12:
        c.V0 = 0x31u;
        pm.WriteU16(c.A1 + 32u, (ushort)c.S2);
        pm.WriteU16(c.A1 + 8u, (ushort)c.S2);
        pm.WriteU16(c.A1 + 44u, (ushort)c.S1);
        pm.WriteU16(c.A1 + 20u, (ushort)c.S1);
l_801C3FD8_13:
        pm.WriteU16(c.A1 + 50u, (ushort)c.V0);
        c.V0 = pm.ReadU16(c.S0 + 36u);
        pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = 0x2u;
        c.At = 0x801D0000u;
        // Like the first group's tail, writes 2 to the halfword at 0x801D0000+5630.
        pm.WriteU16(c.At + 5630u, (ushort)c.V0);
l_801C3FD8_4:
        c.RA = pm.ReadU32(c.SP + 28u);
        c.S2 = pm.ReadU32(c.SP + 24u);
        c.S1 = pm.ReadU32(c.SP + 20u);
        c.S0 = pm.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
l_800DBC68:
        c.V0 = c.V1 << 2;
        goto l_801C36E4;
    }
}
