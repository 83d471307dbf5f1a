/*
 * Two per-call entity update routines, each taking the entity address in A0, keeping it in S1 and
 * branching on the halfword step counter at offset 0x2C. The first sets up a moving object with a
 * random launch angle, mirrored according to the halfword at 0x14. On each later call it checks
 * flag bit 0x100 in the word at 0x34; once that bit is set, it tries to spawn a follow-up entity
 * of kind 2 and destroys itself. The second walks a seven-entry jump table: it grows a halfword
 * pair, waits on an animation flag, launches along an angle taken from 0x30, then steers toward
 * the entity at 0x80072E88 or sticks to that entity's position. Both save the registers they use
 * in a 0x20-byte stack frame and restore them on exit.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te4
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE4_EntityKarasumanFeatherAttack(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Save S0, S1 and RA; S1 holds the entity pointer across the calls below, because A0 is
        // reused for their arguments.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        // Step 0 initialises and then falls through into the step-1 check in the same call. Step 1
        // jumps straight to that check. Any other step returns without doing anything.
        if (c.V1 == 0)
        {
            c.V0 = 0x01;
        }
        else
        {
            c.V0 = 0x01;
            if (c.V1 != c.V0)
            {
                goto block_8;
            }
            goto block_4;
        }
        c.A0 = 0x80180000;
        c.A0 += 0xAC4;
        c.RA = 0x801D6B64;
        TE4_InitializeEntity(c, m);
        c.V0 = mem.ReadU8(c.S1 + 0x19);
        c.V1 = 0x3B;
        mem.WriteU16(c.S1 + 0x56, (ushort)c.V1);
        c.V0 = c.V0 | 0x4;
        mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
        c.RA = 0x801D6B7C;
        // One random bit decides whether the halfword at 0x14 is set to 1; when the bit is 0 the
        // field keeps whatever it already held.
        Random_te4(c, m);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            c.V0 = 0x01;
        }
        else
        {
            c.V0 = 0x01;
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
        }
        c.RA = 0x801D6B94;
        Random_te4(c, m);
        // The angle uses 4096 units per turn and is four times the random value minus 0x200, so a
        // random 0x80 gives 0. When 0x14 is zero the angle is mirrored to 0x800 minus itself (0
        // becomes 0x800, a half turn), but 0x1E always receives the unmirrored value.
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 - 0x200;
        c.V0 = mem.ReadU16(c.S1 + 0x14);
        c.S0 = c.V1;
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S1 + 0x1E, (ushort)c.S0);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x1E, (ushort)c.S0);
            c.V0 = 0x800;
            c.S0 = c.V0 - c.V1;
        }
        // Truncate to a signed 16-bit angle before passing it to rcos and rsin.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801D6BC4;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // The word at 0x8 becomes rcos times 96 (times 3, then shifted left by 5); at angle 0 rcos
        // gives 4096, so the result is 0x60000.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        mem.WriteU32(c.S1 + 0x8, c.V1);
        c.RA = 0x801D6BDC;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        // The word at 0xC becomes the negated sine times 96.
        c.V1 = (uint)(0 - c.V1);
        mem.WriteU32(c.S1 + 0xC, c.V1);
        c.RA = 0x801D6BF8;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // Offset the halfword positions at 0x2 and 0x6 by the cosine and the negated sine divided
        // by 128; at angle 0 the halfword at 0x2 moves by 32.
        c.V0 = c.V0 << 5;
        c.V1 = mem.ReadU16(c.S1 + 0x2);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S1 + 0x2, (ushort)c.V1);
        c.RA = 0x801D6C14;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 5;
        c.V0 = (uint)(0 - c.V0);
        c.V1 = mem.ReadU16(c.S1 + 0x6);
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S1 + 0x6, (ushort)c.V1);
        // Step 1, also reached right after step 0. This code never writes 0x2C, so the path
        // repeats on every call until flag 0x100 at 0x34 is set.
        block_4:
        c.RA = 0x801D6C34;
        func_801C2B70(c, m);
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x2CF8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D6C58;
            // Request a slot between 0x8007D308 (A0) and 0x8007EA88 (A1).
            TE4_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result skips the spawn, but the entity is still destroyed below.
            if (c.S0 == 0)
            {
                c.A0 = 0x02;
            }
            else
            {
                c.A0 = 0x02;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D6C70;
                TE4_CreateEntityFromEntity(c, m);
                // The new entity's halfword at 0x30 is set to 1.
                c.V0 = 0x01;
                mem.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801D6C80;
            TE4_DestroyEntity(c, m);
        }
        // Restore the saved registers and pop the frame.
        block_8:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D6C98(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x1C, c.RA);
        mem.WriteU32(c.SP + 0x18, c.S2);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        // Steps 0 to 6 index a table of code addresses at 0x801BDF28, four bytes per entry. Step 7
        // or higher skips all work.
        c.V0 = c.V1 < 7 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x20D8);
            switch (c.V0)
            {
                case 0x801D6CDC:
                    goto block_1;
                case 0x801D6D04:
                    goto block_2;
                case 0x801D6D3C:
                    goto block_5;
                case 0x801D6D70:
                    goto block_10;
                case 0x801D6DC4:
                    goto block_14;
                case 0x801D6E64:
                    goto block_15;
                case 0x801D6E94:
                    goto block_18;
            }
            // A table entry that matches no case is handed to the dispatcher, and the method
            // returns at once.
            Dispatcher.Call(c, m, c.V0);
            return;
            block_1:
            c.A0 = 0x80180000;
            c.A0 += 0xAD0;
            c.RA = 0x801D6CEC;
            TE4_InitializeEntity(c, m);
            c.V0 = 0x03;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            c.V0 = 0x30;
            mem.WriteU16(c.S1 + 0x1C, (ushort)0);
            mem.WriteU16(c.S1 + 0x1A, (ushort)0);
            mem.WriteU8(c.S1 + 0x18, (byte)c.V0);
            block_2:
            c.V0 = mem.ReadU16(c.S1 + 0x1C);
            c.V0 = c.V0 + 0x6;
            c.V1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0xA1 ? 1 : 0);
            mem.WriteU16(c.S1 + 0x1C, (ushort)c.V1);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1 + 0x1A, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            block_5:
            c.A0 = 0x80180000;
            c.A0 += 0x240C;
            c.A1 = c.S1;
            c.RA = 0x801D6D4C;
            TE4_AnimateEntity(c, m);
            c.V0 = mem.ReadU32(c.S1 + 0x9C);
            c.V0 = mem.ReadU8(c.V0 + 0x85);
            if (c.V0 == 0)
            {
                goto block_31;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 0x1;
            goto block_26;
            block_10:
            c.S0 = mem.ReadU16(c.S1 + 0x30);
            c.S0 = c.S0 << 9;
            c.S0 = c.S0 + 0x100;
            c.S2 = c.S0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D6D94;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801D6DA4;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0xC, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V1 = 0x80;
            mem.WriteU16(c.S1 + 0xA0, (ushort)c.S2);
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V1);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            block_14:
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x2E88;
            c.A0 = c.S1;
            c.RA = 0x801D6DD4;
            TE4_GetAngleBetweenEntities(c, m);
            c.A0 = 0x18;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0xA0);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 0x801D6DE8;
            TE4_GetNormalizedAngle(c, m);
            c.S0 = c.V0;
            c.S2 = c.S0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D6E00;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = 0x801D6E10;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU8(c.S1 + 0x48);
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S1 + 0xC, c.V0);
            c.V1 = c.V1 & 0x80;
            // If bit 0x80 of byte 0x48 is set, switch to step 6 with the timer at 0x10; the
            // decrement below still runs and leaves it at 0xF.
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S1 + 0xA0, (ushort)c.S2);
            }
            else
            {
                mem.WriteU16(c.S1 + 0xA0, (ushort)c.S2);
                c.V0 = 0x10;
                mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.V0 = 0x6;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            // Only the low 16 bits are tested, matching the halfword timer. When the timer reaches
            // zero, step 4 advances to 5.
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
            block_15:
            c.A0 = 0x80180000;
            c.A0 += 0x240C;
            c.A1 = c.S1;
            c.V0 = mem.ReadU32(c.A1 + 0x34);
            c.V1 = 0x80000000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.A1 + 0x34, c.V0);
            c.RA = 0x801D6E84;
            TE4_AnimateEntity(c, m);
            c.RA = 0x801D6E8C;
            func_801C2B70(c, m);
            goto block_31;
            block_18:
            c.A0 = 0x80180000;
            c.A0 += 0x240C;
            c.A1 = c.S1;
            c.RA = 0x801D6EA4;
            TE4_AnimateEntity(c, m);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
            mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x80);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x2E8E);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S1 + 0x6, (ushort)c.V1);
                goto block_31;
            }
            else
            {
                mem.WriteU16(c.S1 + 0x6, (ushort)c.V1);
                c.V0 = 0x5;
            }
            block_26:
            mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        }
        block_31:
        c.RA = mem.ReadU32(c.SP + 0x1C);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
}
