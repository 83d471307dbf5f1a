/*
 * Drives the entity passed in A0 through steps kept in its +0x2C halfword. Step 0 asks the routine
 * at 0x8003C7B8 for a record chain and keeps the index at +0x64; a result of -1 destroys the
 * entity. Otherwise it fills each 52-byte record reached from 0x80086FEC with random positions and
 * velocities. Step 1 moves the records, and step 2 destroys the entity. Apart from the -1 case,
 * every exit writes 0x10 to the halfword at 0x80072F06.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityCrashHydroStorm(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP = c.SP - 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);

        mem.WriteU32(c.SP + 0x10, c.S0);
        c.V1 = mem.ReadU16(c.S1 + 0x30);
        // The count for the chain request comes from the +0x30 halfword. Below 0x28 it is 0x20;
        // otherwise it is 0x21 minus twice the excess over 0x20, so 0x28 gives 0x11 and 0x30 gives
        // 1.
        c.V0 = c.V1 < 0x28 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 - 0x20;
        }
        else
        {
            c.V0 = c.V1 - 0x20;
            c.V1 = 0x20;
            goto L0;
        }
        c.V0 = c.V0 << 1;
        c.V1 = 0x21;
        c.V1 = c.V1 - c.V0;
        L0:
        c.A0 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = 1;
        // Step 1 skips this whole block and reaches the update loop after it. Step 0 goes to setup
        // at L1, step 2 to L2, and any value above 2 only stores 0x10 at L4.
        if (c.A0 == c.V0)
        {
            c.V0 = (int)c.A0 < 2 ? 1u : 0;
        }
        else
        {
            c.V0 = (int)c.A0 < 2 ? 1u : 0;
            if (c.V0 != 0)
            {
                if (c.A0 == 0)
                {
                    c.A0 = 0x2;
                    goto L1;
                }
                c.A0 = 0x2;
                c.V0 = 0x10;
                goto L4;
            }
            c.V0 = 0x2;
            if (c.A0 == c.V0)
            {
                c.V0 = 0x10;
                goto L2;
            }
            c.V0 = 0x10;
            goto L4;

            L1:
            c.A1 = c.V1 << 16;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x80167F54;
            // The call gets A0 = 2 and the sign-extended count in A1; its signed 16-bit result is
            // kept at +0x64 even when it is -1.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            // On -1 the entity is destroyed and control jumps to L5, the one exit that skips the
            // write to 0x80072F06.
            if (c.V0 != c.V1)
            {
                mem.WriteU32(c.S1 + 0x64, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 0x64, c.V0);
                c.A0 = c.S1;
                c.RA = 0x80167F70;
                DestroyEntity_ric(c, m);
                goto L5;
            }
            c.A0 = c.S1;
            c.V0 = 0x10;
            mem.WriteU16(c.S1 + 0xB0, (ushort)(c.V0));
            c.RA = 0x80167F88;
            RicSetSubweaponParams(c, m);
            c.V1 = mem.ReadU32(c.S1 + 0x64);
            c.V0 = 0xC820000;
            mem.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            // Record address = 0x80086FEC + index * 52, built as ((3i)*4 + i)*4. Index 2 gives
            // 0x80086FEC + 0x68 = 0x80087054.
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0)
            {
                mem.WriteU16(c.S1 + 0x14, (ushort)(0));
            }
            else
            {
                mem.WriteU16(c.S1 + 0x14, (ushort)(0));
                c.V0 = 0x1F;
                // Follows the word at offset 0 of each record until it reads zero. V0 must hold
                // 0x1F on each pass, because bytes +4 and +5 take it.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU8(c.S0 + 0x4, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 0x5, (byte)(c.V0));
                    c.V0 = 0x30;
                    mem.WriteU8(c.S0 + 0x6, (byte)(c.V0));
                    c.V0 = 0x3F;
                    mem.WriteU8(c.S0 + 0x10, (byte)(c.V0));
                    c.V0 = 0x50;
                    mem.WriteU8(c.S0 + 0x11, (byte)(c.V0));
                    c.V0 = 0x7F;
                    mem.WriteU8(c.S0 + 0x12, (byte)(c.V0));
                    c.RA = 0x80167FEC;
                    SoTN_main.rand(c, m);

                    // One random value in 0..0x1FF goes to both +8 and +0x14. It is also copied to
                    // +0x2A, the high half of the 32-bit position at +0x28.
                    c.V0 = c.V0 & 0x1FF;
                    mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.RA = 0x80167FFC;
                    SoTN_main.rand(c, m);

                    c.V0 = c.V0 & 0xF;
                    c.V1 = mem.ReadU16(c.S0 + 0x14);
                    // The second coordinate starts between 0 and -15 (rand & 0xF, negated). It is
                    // written to +0x16, +0xA and +0x2E, the high half of the 32-bit position at
                    // +0x2C.
                    c.V0 = 0u - c.V0;
                    mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    c.A1 = mem.ReadU16(c.S0 + 0x16);
                    c.A0 = 0xB80;
                    mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 0x2A, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 0x2E, (ushort)(c.A1));
                    c.RA = 0x80168024;
                    SoTN_main.rcos(c, m);

                    c.A0 = 0xB80;
                    c.V1 = c.V0 << 4;
                    c.V0 = c.V0 << 5;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    // The velocity at +0x18 is the rcos(0xB80) result r times 192, computed as
                    // (16r + 32r) * 4.
                    mem.WriteU32(c.S0 + 0x18, c.V0);
                    c.RA = 0x80168040;
                    SoTN_main.rsin(c, m);

                    c.V0 = c.V0 << 4;
                    c.V0 = 0u - c.V0;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    // The velocity at +0x1C is the rsin(0xB80) result times -192, computed as -16r
                    // * 3 * 4. The phase halfword at +0x30 starts at 0.
                    mem.WriteU32(c.S0 + 0x1C, c.V1);
                    mem.WriteU16(c.S0 + 0x30, (ushort)(0));
                    c.RA = 0x80168060;
                    SoTN_main.rand(c, m);

                    c.V0 = c.V0 & 0xF;
                    c.V0 = c.V0 + 12;
                    // The limit at +0x24 falls in 12..27 and is later compared with the record's
                    // +0x16 coordinate.
                    mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
                    c.RA = 0x80168070;
                    SoTN_main.rand(c, m);

                    c.V0 = c.V0 & 1;
                    // +0x26 becomes the halfword at 0x800733FC plus or minus 2, picked by a random
                    // bit.
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        c.V0 = c.V0 + 2;
                    }
                    else
                    {
                        c.V0 = 0x80070000;
                        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
                        c.V0 = c.V0 - 2;
                    }
                    mem.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                    c.V0 = 0x31;
                    mem.WriteU16(c.S0 + 0x32, (ushort)(c.V0));
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.V0 = 0x1F;
                }
                c.V0 = 0x1F;
            }
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = 0x1;
            // Once every record is set, the routine at 0x8003C7EC is called with 3, but only when
            // the entity's +0x30 is exactly 1.
            if (c.V1 == c.V0)
            {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3814);
                c.A0 = 0x3;
                c.RA = 0x801680DC;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V1 = 0x160;
            c.V0 = c.V0 < 0x20 ? 1u : 0;
            // +0x7C is reset to 0x160. The routine at 0x8003C7DC gets 0x708 only when +0x30 is
            // below 0x20 and a multiple of 4.
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 3;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x708;
                    c.RA = 0x80168118;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V0 + 1;
            // Moving +0x2C to 1 makes the next call run the update loop instead of setup.
            mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            goto L3;
        }

        // Rebuilds the same 52-byte record address from the index saved at +0x64.
        c.V0 = mem.ReadU32(c.S1 + 0x64);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S0 = c.V1 + c.V0;
        if (c.S0 != 0)
        {
            do
            {
                Interrupts.Poll(c, m);
                // Both phases first copy +0x14 and +0x16 into the high halves of the 32-bit
                // positions, so integration restarts from whatever those halfwords hold. They then
                // add the +0x18 and +0x1C velocities.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x30);
                if (c.V0 == 0)
                {
                    c.V1 = mem.ReadU16(c.S0 + 0x16);
                    c.V0 = mem.ReadU16(c.S0 + 0x14);
                    c.A0 = mem.ReadU32(c.S0 + 0x18);
                    c.A1 = mem.ReadU32(c.S0 + 0x1C);
                    mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
                    c.V1 = mem.ReadU32(c.S0 + 0x2C);
                    mem.WriteU16(c.S0 + 0x2A, (ushort)(c.V0));
                    c.V0 = mem.ReadU32(c.S0 + 0x28);
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU32(c.S0 + 0x2C, c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 0x2E);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32(c.S0 + 0x28, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x2A);
                    mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
                    c.V1 = c.V1 << 16;
                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x24);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    // Once the new +0x16 is greater than the signed limit at +0x24, the record
                    // moves to phase 1. It saves +0xC = +8 - +0x14 and +0xE = +0xA - +0x16; for
                    // example, +8 0x100 and +0x14 0xF0 give +0xC 0x10.
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x30);
                        c.A0 = mem.ReadU16(c.S0 + 0x14);
                        c.V1 = mem.ReadU16(c.S0 + 0xA);
                        c.A1 = mem.ReadU16(c.S0 + 0x16);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 0x8);
                        c.V1 = c.V1 - c.A1;
                        mem.WriteU16(c.S0 + 0xE, (ushort)(c.V1));
                        c.V0 = c.V0 - c.A0;
                        mem.WriteU16(c.S0 + 0xC, (ushort)(c.V0));
                    }
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x14);
                    c.V1 = mem.ReadU16(c.S0 + 0x16);
                    c.A0 = mem.ReadU32(c.S0 + 0x18);
                    c.A1 = mem.ReadU32(c.S0 + 0x1C);
                    mem.WriteU16(c.S0 + 0x2A, (ushort)(c.V0));
                    c.V0 = mem.ReadU32(c.S0 + 0x28);
                    mem.WriteU16(c.S0 + 0x2E, (ushort)(c.V1));
                    c.V1 = mem.ReadU32(c.S0 + 0x2C);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU32(c.S0 + 0x28, c.V0);
                    mem.WriteU32(c.S0 + 0x2C, c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 0x2E);
                    c.V1 = mem.ReadU16(c.S0 + 0x2A);
                    c.A0 = mem.ReadU16(c.S0 + 0xE);
                    mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                    // In phase 1, +0xA and +8 follow the new coordinates plus the offsets saved at
                    // the phase change.
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V1));
                    mem.WriteU16(c.S0 + 0xA, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 0x14);
                    c.A0 = mem.ReadU16(c.S0 + 0xC);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0xA);
                    c.V0 = c.V0 + c.A0;
                    // A signed +0xA of 0xD8 or more sets the entity's step to 2, so the next call
                    // destroys it. +8 is written on both branches.
                    c.V1 = (int)c.V1 < 0xD8 ? 1u : 0;
                    if (c.V1 != 0)
                    {
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 0x8, (ushort)(c.V0));
                        c.V0 = 0x2;
                        mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            }
            while (c.S0 != 0);
        }
        // +0x7C counts update calls, starting from the 0x160 set during setup.
        c.V0 = mem.ReadU16(c.S1 + 0x7C);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 0x7C, (ushort)(c.V0));
        goto L3;

        L2:
        c.A0 = c.S1;
        c.RA = 0x80168290;
        DestroyEntity_ric(c, m);

        L3:
        c.V0 = 0x10;

        L4:
        c.At = 0x80070000;
        mem.WriteU16(c.At + 0x2F06, (ushort)(c.V0));

        L5:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x20;
        return;
    }
}
