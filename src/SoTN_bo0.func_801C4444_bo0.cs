/*
 * Spawns a group of up to six entities that share one random angle and one random mode, and runs
 * the per-frame update for each of them. func_801C4444 writes a countdown value, the angle and the
 * mode into each spawned slot at offsets 133, 128 and 132. BO0_EntityBigRedFireball reads those
 * three fields on its first run, when the halfword at +44 is zero, to fix its angle and to build
 * the two 32-bit fields at +8 and +12. On later frames it shrinks those two fields, runs
 * func_801BF8A8 and animates, and the entity is destroyed once the animation call returns zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{
    // recomp pc: 801C4444
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C4444_bo0(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 48;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801C4468;
        SoTN_bo0.Random_bo0(c, m);
        // The low two bits give a mode of 0 to 3, and every spawned slot gets the same value, but
        // the update code only acts on modes 1 and 2.
        c.S4 = c.V0 & 3;
        c.RA = 0x801C4470;
        SoTN_bo0.Random_bo0(c, m);
        c.V0 &= 15;
        c.V0 = (uint)((int)c.V0 << 8);
        // (rand & 15) << 8 gives 0 to 3840 in steps of 256, so the shared angle ranges from -2048
        // to 1792.
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        c.S2 = 0x80080000;
        c.S2 = (uint)(int)(c.S2 - 10152);
        c.S5 = 6;
        c.A0 = c.S2;
        while (true)
        {
            Interrupts.Poll(c, m);
            // The slot search is called with A0 = S2 and A1 = S2 + 6016. A0 is reloaded from S2 at
            // the end of each pass because the calls overwrite it.
            c.A1 = c.S2 + 6016;
            c.RA = 0x801C4498;
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            // A zero result means no slot was returned, so that pass writes nothing, but S1 still
            // counts the pass.
            if (c.S0 == 0)
            {
                c.A0 = 0x28;
            }
            else
            {
                c.A0 = 0x28;
                c.A1 = 0x80070000;
                c.A1 = mem.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 0x801C44B4;
                Dispatcher.Call(c, m, 0x801BE7C8);
                // The byte at +133 counts down over the loop as 6 - i, giving 6, 5, 4, 3, 2, 1 for
                // the six passes.
                c.V0 = (uint)((int)c.S5 - (int)c.S1);
                mem.WriteU8(c.S0 + 133, (byte)c.V0);
                mem.WriteU16(c.S0 + 128, (ushort)c.S3);
                mem.WriteU8(c.S0 + 132, (byte)c.S4);
            }

            c.S1 += 1;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.S2;
        }

        c.A0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 48;

        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityBigRedFireball(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        // The entity pointer is kept in S1 because A0 is reused as an argument for every call
        // below.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1548;
            c.RA = 0x801C4530;
            SoTN_bo0.BO0_InitializeEntity(c, m);
            c.V1 = mem.ReadU8(c.S1 + 24);
            c.V0 = 0x0002;
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = 33206;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 112;
            mem.WriteU8(c.S1 + 108, (byte)c.V0);
            c.V0 = 192;
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 25);
            c.V1 = c.V1 | 48;
            mem.WriteU8(c.S1 + 24, (byte)c.V1);
            c.V1 = mem.ReadU8(c.S1 + 132);
            c.V0 = c.V0 | 12;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 0x0001;
            // In mode 1 a countdown of 4 or more is cut by 3 (6→3, 5→2, 4→1), because adding 253
            // wraps the byte. The angle is also turned by -2048.
            if (c.V1 == c.V0)
            {
                c.V0 = 2;
                c.V0 = mem.ReadU8(c.S1 + 133);
                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                c.A0 = 0x2AAA0000;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133);
                    c.V1 = mem.ReadU16(c.S1 + 128);
                    c.V0 = c.V0 + 253;
                    c.V1 = (uint)(int)(c.V1 - 2048);
                    mem.WriteU8(c.S1 + 133, (byte)c.V0);
                    mem.WriteU16(c.S1 + 128, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = 2;
                c.A0 = 0x2AAA0000;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 133);
                    // In mode 2 the angle grows by countdown*192, computed as (v*3)<<6. For
                    // example, v=6 adds 1152.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = mem.ReadU16(c.S1 + 128);
                    c.V1 = (uint)((int)c.V1 << 6);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
            }

            c.V0 = mem.ReadU8(c.S1 + 133);
            c.A0 |= 43691;
            // The countdown is scaled by 320 and then multiplied by 0x2AAAAAAB. The high word
            // shifted right by 2, with the sign bit subtracted, is value*320/24 truncated toward
            // zero. For example, 6 gives 80.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 << 6);
            long product = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = mem.ReadU16(c.S1 + 128);
            // The angle is wrapped to 12 bits and also copied to +30.
            c.V0 &= 4095;
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 128);
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.S0 = c.HI;
            c.S0 = (uint)((int)c.S0 >> 2);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801C461C;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.A0 = (uint)(int)(short)mem.ReadU16(c.S1 + 128);
            c.V0 = c.LO;
            // The multiplier times the result of rsin goes to +8, and the negated multiplier times
            // the result of rcos goes to +12.
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801C4630;
            SoTN_main.rcos(c, m);
            long cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V0 = c.LO;
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 12, c.V0);
        }

        c.V0 = mem.ReadU16(c.S1 + 80);
        c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
        // Once the halfword at +80 reaches 13, both fields are multiplied by 3/4 on every call.
        // Adding 3 to a negative value before the arithmetic shift makes the divide by 4 truncate
        // toward zero. For example, -10 becomes -2*3 = -6.
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S1 + 8);
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3;
            }

            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V1 << 1;
            c.A0 = mem.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S1 + 8, c.V0);
            }
            else
            {
                mem.WriteU32(c.S1 + 8, c.V0);
                c.A0 = c.A0 + 3;
            }

            c.V1 = (uint)((int)c.A0 >> 2);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12, c.V0);
        }

        c.RA = 0x801C469C;
        SoTN_bo0.func_801BF8A8(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 7380;
        c.A1 = c.S1;
        c.RA = 0x801C46AC;
        SoTN_bo0.BO0_AnimateEntity(c, m);
        // A zero from the animation call ends the entity, so DestroyEntity_bo0 runs only after
        // animation has been run.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 0x801C46BC;
            DestroyEntity_bo0(c, m);
        }

        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }
}
