/*
 * Runs three small per-call state machines over the object whose address arrives in A0 and is kept
 * in S0; each reads the halfword at offset 44 as its step, sets up fields on step 0 and increments
 * the step so later calls take the step-1 path. func_80161C2C and func_80161EF8 seed speeds and
 * positions from halfwords near 0x800733xx plus rand results, then add the speed words at offsets
 * 8 and 12 to the words at 0 and 4. Both may call RicCreateEntFactoryFromEntity, and both pass the
 * object to DestroyEntity_ric once the signed halfword at offset 82 goes negative.
 * RicEntityApplyMariaPowerAnim gets an index from a dispatched call, fills the 52-byte record at
 * 0x80086FEC plus 52 times that index, and on every later call writes four points around the
 * object's position at a shrinking radius. Each routine saves the callee-saved registers it uses
 * in its own stack frame and restores them before returning.
 */
namespace Recompiled
{
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80161C2C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Builds a 32-byte frame holding S0, S1 and RA so the rand and helper calls below can
        // clobber registers and the caller still gets its S0 and S1 back.
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        // The halfword at offset 48 is used twice: its high byte becomes the mode in S1, and the
        // full value stays in A3 for the bit tests below, which run before any call can change A3.
        c.V0 = a.ReadU16(c.S0 + 48);
        c.A2 = a.ReadU16(c.S0 + 44);
        c.A3 = a.ReadU16(c.S0 + 48);
        c.V0 = c.V0 >> 8;
        c.S1 = c.V0;

        // A2 holds the step from offset 44; step 0 does one-time setup, step 1 runs the motion,
        // and any higher step does nothing.
        if (c.A2 == 0)
        {
            c.V1 = c.V0;
            c.V0 = 0x1;
            // Mode 1 only: sets the halfwords at 26 and 28 to 0xC0 and stores the address
            // 0x80154E04 at offset 76. Mode 1 then skips the next block, because that block tests
            // only for 0 or 2.
            if (c.V1 == c.V0)
            {
                c.V0 = 0xC0;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                a.WriteU16(c.S0 + 28, (ushort)c.V0);
                c.V0 = 0x3;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 0x2;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 0x80150000;
                c.V0 = c.V0 + 0x4E04;
                a.WriteU32(c.S0 + 76, c.V0);
            }
            else
            {
                c.V0 = 0xC0;
            }

            c.V0 = 0x2;
            // Modes 0 and 2 pick one of two setups from the low two bits of the offset-48
            // halfword; modes above 2 get neither setup.
            if (c.V1 == 0 || c.V1 == c.V0)
            {
                c.V0 = c.A3 & 0x3;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80150000;
                    c.V0 = c.V0 + 0x4DC8;
                    a.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = 0x120;
                    a.WriteU16(c.S0 + 26, (ushort)c.V0);
                    a.WriteU16(c.S0 + 28, (ushort)c.V0);
                    c.V0 = 0x3;
                    a.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = 0x2;
                    a.WriteU16(c.S0 + 84, (ushort)c.V0);
                }
                else
                {
                    // This branch stores 0x80154C80 at offset 76; step 1 later compares offset 76
                    // with this same address to choose which frame count sets the byte at offset
                    // 24.
                    c.V0 = 0x5;
                    a.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = 0x80150000;
                    c.V0 = c.V0 + 0x4C80;
                    a.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = 0x8170;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
            }

            c.V0 = 0x08120000;
            a.WriteU32(c.S0 + 52, c.V0);

            // rand returns in V0; three of its four low-bit values give the halfword at 0x800733FC
            // plus 2, and only a zero result gives minus 2.
            c.RA = 0x80161D0C;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 0x3;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x33FC);
                c.V0 = c.V0 + 0x2;
            }
            else
            {
                c.V0 = 0x80070000;
                c.V0 = a.ReadU16(c.V0 + 0x33FC);
                c.V0 = c.V0 - 0x2;
            }

            a.WriteU16(c.S0 + 36, (ushort)c.V0);

            c.V1 = c.S1;
            c.V0 = 0x2;
            if (c.V1 == c.V0)
            {
                c.RA = 0x80161D54;
                SoTN_main.rand(c, m);
                c.V1 = 0x2E8B0000;
                c.V1 = c.V1 | 0xA2E9;
                {
                    long b = ((long)(int)c.V0) * ((long)(int)c.V1);
                    c.LO = (uint)(b);
                    c.HI = (uint)(b >> 32);
                }
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 3);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 - c.A0;
                c.V1 = c.V1 << 2;
                c.A0 = 0x80070000;
                c.A0 = a.ReadU16(c.A0 + 0x33DA);
                // Offset 2 ends up between the base minus 22 and the base plus 21 for non-negative
                // rand values, a spread of 44 around the halfword at 0x800733DA.
                c.V0 = c.V0 - c.V1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 - 0x16;
                a.WriteU16(c.S0 + 2, (ushort)c.A0);
            }
            else
            {
                c.RA = 0x80161DA8;
                SoTN_main.rand(c, m);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 0x33DA);
                // Other modes use a narrower spread: rand & 0xF minus 8 gives the base plus a
                // value from -8 to +7.
                c.V0 = c.V0 & 0xF;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 - 0x8;
                a.WriteU16(c.S0 + 2, (ushort)c.V1);
            }

            c.RA = 0x80161DC8;
            SoTN_main.rand(c, m);
            c.A0 = 0xFFFF8000;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU16(c.V1 + 0x33DE);
            c.A1 = 0x80070000;
            c.A1 = a.ReadU16(c.A1 + 0x33EA);
            c.V0 = c.V0 & 0x1F;
            // Speed word at offset 12 becomes 0xFFFF8000, which is -0x8000 when read as a signed
            // word.
            a.WriteU32(c.S0 + 12, c.A0);
            // Offset 6 is the sum of the halfwords at 0x800733DE and 0x800733EA plus rand & 0x1F
            // minus 16, so -16 to +15 around that sum; e.g. r = 5 gives sum minus 11.
            c.V1 = c.V1 + c.A1;
            c.V1 = c.V1 + c.V0;
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V1 = c.V1 - 0x10;
            a.WriteU16(c.S0 + 6, (ushort)c.V1);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0x33E0);
            c.V0 = c.V0 + 0x1;
            // The other speed word, at offset 8, is the signed word at 0x800733E0 divided by four
            // with an arithmetic shift, so its sign is kept.
            c.V1 = (uint)((int)c.V1 >> 2);
            // Step 0 always ends by moving to step 1, so this setup runs once per object.
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU32(c.S0 + 8, c.V1);
        }
        else
        {
            c.V0 = 0x1;
            if (c.A2 == c.V0)
            {
                c.V0 = a.ReadU16(c.S0 + 26);
                c.V1 = a.ReadU16(c.S0 + 28);
                c.A0 = a.ReadU32(c.S0 + 12);
                c.A1 = a.ReadU32(c.S0 + 8);
                // Each step-1 call shrinks the halfwords at 28 and 26 by 4 and adds the speed
                // words at offsets 8 and 12 to the position words at 0 and 4.
                c.V1 = c.V1 - 0x4;
                a.WriteU16(c.S0 + 28, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = c.V0 - 0x4;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 4);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.S0, c.V1);
                c.V1 = a.ReadU16(c.S0 + 80);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.S0 + 4, c.V0);

                c.V0 = 0x8;
                // At a value of 8 in the offset-80 halfword, objects not set up with 0x80154C80
                // get 0x10 in byte 24.
                if (c.V1 == c.V0)
                {
                    c.V1 = a.ReadU32(c.S0 + 76);
                    c.V0 = 0x80150000;
                    c.V0 = c.V0 + 0x4C80;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x10;
                    }
                    else
                    {
                        c.V0 = 0x10;
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = c.A3 & 0x1;
                        // A spawn happens only when bit 0 of the offset-48 halfword is clear and
                        // the signed halfword at 82 equals A2, which holds 1 in this branch. The
                        // call gets the object in A0, 0x40004 in A1 and 0 in A2.
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
                            c.A0 = c.S0;
                            if (c.V0 == c.A2)
                            {
                                c.A1 = 0x40000;
                                c.A1 = c.A1 | 0x4;
                                c.A2 = 0;
                                c.RA = 0x80161EA0;
                                RicCreateEntFactoryFromEntity(c, m);
                            }
                        }
                    }
                }

                c.V1 = a.ReadU16(c.S0 + 80);
                c.V0 = 0x10;
                // Objects set up with 0x80154C80 instead get byte 24 at the later count of 16, so
                // both kinds set it once, at different times.
                if (c.V1 == c.V0)
                {
                    c.V1 = a.ReadU32(c.S0 + 76);
                    c.V0 = 0x80150000;
                    c.V0 = c.V0 + 0x4C80;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 0x10;
                    }
                    else
                    {
                        c.V0 = 0x10;
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                    }
                }

                // The signed halfword at 82 is read after the spawn check, so an object can spawn
                // and be passed to DestroyEntity_ric in the same call.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
                if ((int)c.V0 < 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x80161EE0;
                    DestroyEntity_ric(c, m);
                }
            }
        }

        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80161EF8(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Builds a 24-byte frame for S0 and RA; S1 is not used here.
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);

        // A0 holds the step from offset 44; it is reused below as the value 1 when offset 82 is
        // compared.
        c.A0 = a.ReadU16(c.S0 + 44);
        c.V0 = 0x1;
        if (c.A0 == 0)
        {
            c.V0 = 0x2;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x80150000;
            c.V0 = c.V0 + 0x4E38;
            a.WriteU32(c.S0 + 76, c.V0);
            // Step 0 writes fixed values to offsets 84, 76, 52 and 36, with 36 being the halfword
            // at 0x800733FC plus 4.
            c.V0 = 0x170000;
            a.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 + 0x4;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);

            c.RA = 0x80161F5C;
            SoTN_main.rand(c, m);
            // Speed word 12 becomes -0x10000 plus rand & 0x3FFF, a range from -0x10000 to -0xC001,
            // so it stays negative whatever rand returns.
            c.V0 = c.V0 & 0x3FFF;
            c.A0 = 0xFFFF0000;
            c.V1 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.S0 + 12, c.V0);
            c.V1 = c.V1 + 0x1;
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
        }
        else if (c.A0 == c.V0)
        {
            c.V0 = 0x6;
            c.V1 = a.ReadU16(c.S0 + 80);
            // A spawn is tried only while the offset-80 halfword is 6 and the signed offset-82
            // halfword equals 1. rand bit 0 then gives it a one-in-two chance, with A1 = 4 and A2
            // = 0.
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
                if (c.V0 == c.A0)
                {
                    c.RA = 0x80161FA4;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0x1;
                    c.A0 = c.S0;
                    if (c.V0 != 0)
                    {
                        c.A1 = 0x4;
                        c.A2 = 0;
                        c.RA = 0x80161FBC;
                        RicCreateEntFactoryFromEntity(c, m);
                    }
                }
            }

            // Every step-1 call, spawn or not, adds speed word 12 to position word 4; this routine
            // never changes word 0.
            c.V0 = a.ReadU32(c.S0 + 4);
            c.V1 = a.ReadU32(c.S0 + 12);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 4, c.V0);
            if ((int)c.A0 < 0)
            {
                c.A0 = c.S0;
                c.RA = 0x80161FDC;
                DestroyEntity_ric(c, m);
            }
        }
        else
        {
            c.V0 = 0x6;
        }

        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityApplyMariaPowerAnim(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // Builds a 40-byte frame for S0 to S4 and RA, since S1 to S4 hold values that must outlive
        // the rcos, rsin and dispatched calls.
        c.SP = c.SP - 40;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 36, c.RA);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        // S4 and S3 copy the halfwords at offsets 2 and 6 at entry and serve as the centre for the
        // four points; only step 0 updates them before drawing, so steps 1 to 3 use the values
        // from before this call's position update.
        c.S4 = a.ReadU16(c.S0 + 2);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 48);
        c.S3 = a.ReadU16(c.S0 + 6);
        // S2 = 0x80154E5C + 20 times the signed offset-48 halfword; e.g. 2 gives 0x80154E84. That
        // 20-byte entry supplies offsets, speeds, texture bytes and the step-2 wait.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80150000;
        c.V1 = c.V1 + 0x4E5C;
        c.S2 = c.V0 + c.V1;
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = 0x1;

        bool destroy = false;
        // Step 1 shrinks the radius in halfword 124 by 8 per call while moving the object by its
        // speed words. Once the radius drops below 25 it loads the countdown at 126 from the table
        // and moves to step 2; from 0x100 that takes 30 calls, ending at 16.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.V0 = a.ReadU16(c.S0 + 124);
            c.V1 = a.ReadU32(c.S0);
            c.A0 = a.ReadU32(c.S0 + 8);
            c.V0 = c.V0 - 0x8;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 4);
            c.A0 = a.ReadU32(c.S0 + 12);
            a.WriteU32(c.S0, c.V1);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)((int)c.V1 < 25 ? 1 : 0);
            a.WriteU32(c.S0 + 4, c.V0);
            if (c.V1 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 44);
                c.V1 = a.ReadU16(c.S2 + 12);
                c.V0 = c.V0 + 0x1;
                a.WriteU16(c.S0 + 126, (ushort)c.V1);
                a.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        else
        {
            // Reaching here with a step below 2 means step 0, because step 1 was handled above;
            // the zero test that follows is therefore always true.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 0x4;
                if (c.V1 == 0)
                {
                    // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 =
                    // 1. Its 16-bit result, sign-extended, becomes the record index at offset 100,
                    // and -1 sends the object to DestroyEntity_ric without any setup.
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 0x3848);
                    c.A1 = 0x1;
                    c.RA = 0x8016208C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 0xFFFFFFFF;
                    a.WriteU32(c.S0 + 100, c.V0);
                    if (c.V0 == c.V1)
                    {
                        destroy = true;
                    }
                    else
                    {
                        c.V0 = 0x80040000;
                        c.V0 = a.ReadU32(c.V0 - 0x3824);
                        // The second dispatched call takes its address from 0x8003C7DC and gets A0
                        // = 0x881; A1 keeps whatever the first call left in it.
                        c.A0 = 0x881;
                        c.RA = 0x801620B4;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V1 = a.ReadU32(c.S0 + 100);
                        c.V0 = 0x100;
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        c.A0 = a.ReadU8(c.S2 + 18);
                        // Record address = 0x80086FEC + 52 times the index, built as 3i, 12i, 13i,
                        // then 52i; e.g. index 3 gives 0x80087088.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S1 = c.V0 + c.V1;
                        // The four byte pairs at 12/13, 24/25, 36/37 and 48/49 take the table
                        // bytes at 18 and 19, plus 0x7F on the first byte and 0x6F on the second
                        // in the pattern (0,0), (0x7F,0), (0,0x6F), (0x7F,0x6F).
                        a.WriteU8(c.S1 + 12, (byte)c.A0);
                        c.V0 = a.ReadU8(c.S2 + 19);
                        a.WriteU8(c.S1 + 13, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 18);
                        c.V0 = c.V0 + 0x7F;
                        a.WriteU8(c.S1 + 24, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 19);
                        a.WriteU8(c.S1 + 25, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 18);
                        a.WriteU8(c.S1 + 36, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 19);
                        c.V0 = c.V0 + 0x6F;
                        a.WriteU8(c.S1 + 37, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 18);
                        c.V0 = c.V0 + 0x7F;
                        a.WriteU8(c.S1 + 48, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S2 + 19);
                        c.V0 = c.V0 + 0x6F;
                        a.WriteU8(c.S1 + 49, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 14);
                        a.WriteU16(c.S1 + 26, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 16);
                        a.WriteU16(c.S1 + 14, (ushort)c.V0);
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU16(c.V0 + 0x33FC);
                        c.V1 = 0x31;
                        a.WriteU16(c.S1 + 50, (ushort)c.V1);
                        c.V0 = c.V0 + 0x8;
                        a.WriteU16(c.S1 + 38, (ushort)c.V0);
                        // Speeds at offsets 8 and 12 come from table words 4 and 8. The position
                        // halfwords at 2 and 6 are moved by table halfwords 0 and 2, and S4 and S3
                        // are refreshed so this first frame draws at the new spot.
                        c.V0 = a.ReadU32(c.S2 + 4);
                        c.V1 = a.ReadU16(c.S0 + 2);
                        a.WriteU32(c.S0 + 8, c.V0);
                        c.V0 = a.ReadU32(c.S2 + 8);
                        a.WriteU32(c.S0 + 12, c.V0);
                        c.V0 = a.ReadU16(c.S2);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU16(c.S0 + 6);
                        a.WriteU16(c.S0 + 2, (ushort)c.V1);
                        c.A0 = a.ReadU16(c.S2 + 2);
                        c.S4 = c.V1;
                        c.V0 = c.V0 + c.A0;
                        c.S3 = c.V0;
                        a.WriteU16(c.S0 + 6, (ushort)c.S3);
                        c.V0 = a.ReadU16(c.S0 + 44);
                        c.V1 = 0x4810000;
                        a.WriteU32(c.S0 + 52, c.V1);
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3;
                    // Step 2 counts the halfword at 126 down by one per call and moves to step 3
                    // when its low 16 bits reach zero; a starting value of 0 wraps to 0xFFFF and
                    // waits 65535 calls.
                    c.V0 = a.ReadU16(c.S0 + 126);
                    c.V0 = c.V0 - 0x1;
                    a.WriteU16(c.S0 + 126, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 0x1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 0x3;
                    if (c.V1 == c.V0)
                    {
                        // Step 3 shrinks the radius by 2 per call until its signed 16-bit value
                        // goes negative; e.g. 16 reaches 0 after 8 calls and -2 on the ninth,
                        // which sets destroy.
                        c.V0 = a.ReadU16(c.S0 + 124);
                        c.V0 = c.V0 - 0x2;
                        a.WriteU16(c.S0 + 124, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0)
                        {
                            destroy = true;
                        }
                    }
                }
            }
        }

        // Once destroy is set, the points are not written; every other path, including steps above
        // 3 that change nothing, writes them again from the index stored at offset 100.
        if (destroy)
        {
            c.A0 = c.S0;
            c.RA = 0x80162270;
            DestroyEntity_ric(c, m);
        }
        else
        {
            c.V1 = a.ReadU32(c.S0 + 100);
            // A0 is loaded before each rcos or rsin call with the angle for that call, so the
            // pairs use angles 0x600, 0x200, 0xA00 and 0xE00 in turn, each with cosine then sine.
            c.A0 = 0x600;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S1 = c.V0 + c.V1;

            c.RA = 0x801622A4;
            SoTN_main.rcos(c, m);
            // Each point coordinate is (trig result >> 4) times the signed radius at 124, shifted
            // right by 8. A result of 4096 with radius 0x100 gives 256 times 256, that is 65536,
            // then 256, so the point sits one radius from the centre.
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long b = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(b);
                c.HI = (uint)(b >> 32);
            }
            c.A0 = 0x600;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            a.WriteU16(c.S1 + 8, (ushort)c.V0);

            c.RA = 0x801622C8;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long e = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(e);
                c.HI = (uint)(e >> 32);
            }
            c.A0 = 0x200;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            // y coordinates subtract the sine term from S3 while x coordinates add the cosine term
            // to S4, so a positive sine moves a point toward smaller y.
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S1 + 10, (ushort)c.V0);

            c.RA = 0x801622EC;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long f = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(f);
                c.HI = (uint)(f >> 32);
            }
            c.A0 = 0x200;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            // The second point goes in halfwords 20 and 22, the third in 32 and 34 and the fourth
            // in 44 and 46, each 12 bytes after the one before and matching the byte pairs set in
            // step 0.
            a.WriteU16(c.S1 + 20, (ushort)c.V0);

            c.RA = 0x80162310;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long g = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(g);
                c.HI = (uint)(g >> 32);
            }
            c.A0 = 0xA00;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S1 + 22, (ushort)c.V0);

            c.RA = 0x80162334;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long h = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(h);
                c.HI = (uint)(h >> 32);
            }
            c.A0 = 0xA00;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            a.WriteU16(c.S1 + 32, (ushort)c.V0);

            c.RA = 0x80162358;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long i = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(i);
                c.HI = (uint)(i >> 32);
            }
            c.A0 = 0xE00;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S1 + 34, (ushort)c.V0);

            c.RA = 0x8016237C;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long k = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(k);
                c.HI = (uint)(k >> 32);
            }
            c.A0 = 0xE00;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);

            c.RA = 0x801623A0;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 124);
            c.V0 = (uint)((int)c.V0 >> 4);
            {
                long l = ((long)(int)c.V0) * ((long)(int)c.V1);
                c.LO = (uint)(l);
                c.HI = (uint)(l >> 32);
            }
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            a.WriteU16(c.S1 + 46, (ushort)c.V0);
        }

        c.RA = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 40;
    }
}
}
