namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

public static partial class SoTN_rdai
{
#if false // Left out of the build (see README): needs RDAI_UnkPrimHelper, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C6040(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory mem = (PSMemory)m;
        // The 72-byte frame holds S0, S1 and RA at +56, +60 and +64, and SP+16 serves as the
        // probe's output slot.
        c.SP = c.SP - (uint)(int)72;
        mem.WriteU32(c.SP + 56, c.S0);
        // S0 holds the entity pointer for the whole routine; every +N offset below is relative to
        // it.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 64, c.RA);
        mem.WriteU32(c.SP + 60, c.S1);
        // This runs only when bit 8 (256) of +52 is set and the step at +44 is below 16. It then
        // zeroes +60 and passes 16 to 0x801B8684. Steps 16 and up are left alone.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 16 ? 1U : 0;
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 60, (ushort)(int)0);
                c.A0 = 16;
                c.RA = 0x801C6088;
                Dispatcher.Call(c, m, 0x801B8684);
            }
        }

        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 33 ? 1U : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The jump table starts at 0x801B12F4 (0x801B0000 + 4852) with one 4-byte address per
            // step, so step 5 reads 0x801B1308. Steps 33 and above skip the table and go straight
            // to the pose tail.
            c.At = (uint)(0x801B0000);
            c.At = c.At + (uint)(int)c.V0;
            c.V0 = mem.ReadU32(c.At + 4852);
            switch (c.V0)
            {
                case 0x801C60B4:
                    goto L_0C00709C;
                case 0x801C60DC:
                    goto L_0C0071EC;
                case 0x801C60F4:
                    goto L_0C0072A4;
                case 0x801C6130:
                    goto L_0C0078B0;
                case 0x801C620C:
                    goto L_0C007BA8;
                case 0x801C6328:
                    goto L_0C007C54;
                case 0x801C6398:
                    goto L_0C007D84;
                case 0x801C643C:
                    goto L_0C007F00;
                case 0x801C6464:
                    goto L_0C007F34;
                case 0x801C651C:
                    goto L_0C0084F0;
                case 0x801C6544:
                    goto L_0C008120;
                case 0x801C6640:
                    goto L_0C008134;
                case 0x801C66E4:
                    goto L_0C007FCC;
            }

            // A table entry that matches no case is dispatched as an address. The routine then
            // returns at once and never runs the shared pose tail.
            Dispatcher.Call(c, m, c.V0);
            return;
            L_0C00709C:
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)2336;
            c.RA = 0x801C60C4;
            RDAI_InitializeEntity(c, m);
            c.V0 = (uint)(int)2;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 >> 0));
            c.V0 = unchecked((uint)(int)-4);
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)1;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
            // This is reached both by fall-through from setup and by its own table entry. It
            // advances the step at +44 only when bit 0 of the collision result is set.
            L_0C0071EC:
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6860;
            c.RA = 0x801C60EC;
            RDAI_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            goto L_0C007294;
            L_0C0072A4:
            c.V0 = (uint)(int)1;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
            c.RA = 0x801C6100;
            Dispatcher.Call(c, m, 0x801B7DB4);
            // Facing at +20 becomes the inverse of bit 0 returned by 0x801B7DB4.
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0 >> 0));
            c.RA = 0x801C6110;
            RDAI_GetDistanceToPlayerX(c, m);
            // This is a signed compare, so a distance under 112, including any negative value,
            // advances the step.
            c.V0 = (int)c.V0 < 112 ? 1U : 0;
            L_0C007294:
            if (c.V0 == 0)
            {
                goto L_0C007FCC;
            }

            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + (uint)(int)1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0 >> 0));
            goto L_0C007FCC;
            L_0C0078B0:
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6876;
            c.RA = 0x801C6140;
            RDAI_UnkCollisionFunc2(c, m);
            // The velocity at +8 is 16.16 fixed point. 0x20000 | 0x8000 = 0x28000 (+2.5) when +20
            // is set, and 0xFFFD8000 (-2.5) when it is clear.
            c.V0 = mem.ReadU16(c.S0 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 131072;
            }
            else
            {
                c.V0 = 131072;
                c.V0 = (uint)(0xFFFD0000);
            }

            c.V0 = c.V0 | 32768;
            mem.WriteU32(c.S0 + 8, c.V0);
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6884;
            c.A1 = c.S0;
            c.RA = 0x801C616C;
            RDAI_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = (uint)(int)1609;
                c.RA = 0x801C617C;
                RDAI_PlaySfxPositional(c, m);
                c.A1 = mem.ReadU16(c.S0 + 20);
                c.A0 = (uint)(0x80180000);
                c.A0 = c.A0 + (uint)(int)6848;
                c.A1 = c.A1 ^ 1;
                c.RA = 0x801C6190;
                RDAI_CheckColliderOffsets(c, m);
                // This runs only when the animation call returns 0. It plays sound 1609 and probes
                // with the facing flipped; any result other than 1 passes 4.
                c.V1 = (uint)(int)1;
                if (c.V0 != c.V1)
                {
                    c.A0 = (uint)(int)4;
                    c.RA = 0x801C61A4;
                    Dispatcher.Call(c, m, 0x801B8684);
                }
            }

            c.RA = 0x801C61AC;
            Dispatcher.Call(c, m, 0x801B7DB4);
            c.V1 = (uint)(0x80070000);
            c.V1 = mem.ReadU16(c.V1 + (uint)(short)13292);
            c.V0 = c.V0 & 1;
            // Bit 0 of the 0x801B7DB4 result is compared with the halfword at 0x800733EC. Only
            // when they differ, the distance is under 80, and the word at 0x80072F2C has any of
            // bits 10–12 (0x1C00) set, is 7 passed.
            if (c.V1 != c.V0)
            {
                c.RA = 0x801C61C8;
                RDAI_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 80 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(0x80070000);
                    c.V0 = mem.ReadU32(c.V0 + (uint)(short)12076);
                    c.V0 = c.V0 & 7168;
                    if (c.V0 != 0)
                    {
                        c.A0 = (uint)(int)7;
                        c.RA = 0x801C61F4;
                        Dispatcher.Call(c, m, 0x801B8684);
                    }
                }
            }

            // The probe point is 24 units from X: +24 when the facing flag at +20 is set, -24 when
            // it is clear.
            c.V0 = mem.ReadU16(c.S0 + 20);
            c.A0 = mem.ReadU16(c.S0 + 2);
            if (c.V0 != 0)
            {
                goto L_0C007B48;
            }

            c.A0 = c.A0 - (uint)(int)24;
            goto L_0C007B50;
            L_0C007BA8:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = (uint)(int)1;
            // Substep at +46: 0 sets the jump velocity, 1 animates and probes until contact
            // advances it, 2 re-faces and passes 3, and values above 2 do nothing.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_0C007FCC;
                    }
                }
                else
                {
                    c.V0 = (uint)(int)2;
                    if (c.V1 != c.V0)
                    {
                        goto L_0C007FCC;
                    }

                    goto L_0C007C4C;
                }

                c.V0 = mem.ReadU16(c.S0 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = (uint)(0xFFFE0000);
                }

                mem.WriteU32(c.S0 + 8, c.V0);
                // 0xFFFC0000 | 0x8000 = 0xFFFC8000, which is -3.5; X velocity is ±2.0.
                c.V1 = (uint)(0xFFFC0000);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V1 = c.V1 | 32768;
                mem.WriteU32(c.S0 + 12, c.V1);
                goto L_0C007C48;
            }

            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6904;
            c.A1 = c.S0;
            c.RA = 0x801C6284;
            RDAI_AnimateEntity(c, m);
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6860;
            c.RA = 0x801C6294;
            RDAI_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + (uint)(int)1;
                mem.WriteU16(c.S0 + 46, (ushort)(c.V0 >> 0));
            }

            c.V0 = mem.ReadU16(c.S0 + 20);
            c.A0 = mem.ReadU16(c.S0 + 2);
            if (c.V0 == 0)
            {
                goto L_0C007B94;
            }

            L_0C007B48:
            c.A0 = c.A0 + (uint)(int)24;
            goto L_0C007B50;
            L_0C007B94:
            c.A0 = c.A0 - (uint)(int)24;
            L_0C007B50:
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            // SP+16 is a stack slot the called routine fills. The target address is read at run
            // time from 0x8003C7BC (0x80040000 - 14404). A nonzero word left in the slot passes 6
            // to 0x801B8684.
            c.A2 = c.SP + (uint)(int)16;
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)(0x80040000);
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.A3 = (uint)(int)0;
            c.RA = 0x801C62F0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            if (c.V0 == 0)
            {
                goto L_0C007FCC;
            }

            c.A0 = (uint)(int)6;
            c.RA = 0x801C6308;
            Dispatcher.Call(c, m, 0x801B8684);
            goto L_0C007FCC;
            L_0C007C4C:
            c.RA = 0x801C6318;
            Dispatcher.Call(c, m, 0x801B7DB4);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0 >> 0));
            goto L_0C007D94;
            L_0C007C54:
            c.V1 = mem.ReadU16(c.S0 + 46);
            if (c.V1 == 0)
            {
                c.V0 = (uint)(int)1;
            }
            else
            {
                c.V0 = (uint)(int)1;
                if (c.V1 != c.V0)
                {
                    goto L_0C007FCC;
                }

                goto L_0C007D10;
            }

            // Substep 0 sets pose 9, X velocity 0 and Y -4.0. Substep 1 waits for contact,
            // re-faces and passes 3.
            c.V0 = (uint)(int)9;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V1 = (uint)(0xFFFC0000);
            mem.WriteU32(c.S0 + 8, 0);
            mem.WriteU32(c.S0 + 12, c.V1);
            goto L_0C007C48;
            L_0C007D10:
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6860;
            c.RA = 0x801C6374;
            RDAI_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_0C007FCC;
            }

            c.RA = 0x801C6388;
            Dispatcher.Call(c, m, 0x801B7DB4);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S0 + 20, (ushort)(c.V0 >> 0));
            goto L_0C007D94;
            L_0C007D84:
            c.V0 = mem.ReadU16(c.S0 + 46);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(int)11;
            }
            else
            {
                c.V0 = (uint)(int)11;
                c.V1 = mem.ReadU16(c.S0 + 20);
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
                // The flag test is reversed here: +20 clear gives +2.5 and set gives -2.5, the
                // opposite of the walk step. Y velocity starts at -3.0 (0xFFFD0000).
                if (c.V1 == 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 131072;
                    c.V0 = (uint)(0xFFFD0000);
                }

                c.V0 = c.V0 | 32768;
                mem.WriteU32(c.S0 + 8, c.V0);
                c.V1 = mem.ReadU16(c.S0 + 46);
                c.V0 = (uint)(0xFFFD0000);
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = mem.ReadU8(c.S0 + 25);
                mem.WriteU16(c.S0 + 30, (ushort)(int)0);
                c.V1 = c.V1 + (uint)(int)1;
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S0 + 25, (byte)(c.V0 >> 0));
                mem.WriteU16(c.S0 + 46, (ushort)(c.V1 >> 0));
            }

            c.V0 = mem.ReadU16(c.S0 + 30);
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6860;
            // +30 grows by 256 every frame of this step and wraps at 16 bits.
            c.V0 = c.V0 + (uint)(int)256;
            mem.WriteU16(c.S0 + 30, (ushort)(c.V0 >> 0));
            c.RA = 0x801C6400;
            RDAI_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.A0 = (uint)(int)3;
            }
            else
            {
                c.A0 = (uint)(int)3;
                // On contact, bit 4 of byte +25, which substep 0 set, is cleared (251 = ~4) before
                // 3 is passed.
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V0 = c.V0 & 251;
                mem.WriteU8(c.S0 + 25, (byte)(c.V0 >> 0));
                c.RA = 0x801C6420;
                Dispatcher.Call(c, m, 0x801B8684);
                goto L_0C007FCC;
            }

            // Until bit 0 of the collision result is set, the Y velocity at +12 drops by 0x1000
            // (1/16) each frame. From -3.0 it reaches -3.0625 after one frame.
            c.V0 = mem.ReadU32(c.S0 + 12);
            c.V0 = c.V0 - (uint)(int)4096;
            mem.WriteU32(c.S0 + 12, c.V0);
            goto L_0C007FCC;
            L_0C007F00:
            c.RA = 0x801C6444;
            func_801C4C4C(c, m);
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = (uint)(int)4;
            if (c.V1 != c.V0)
            {
                goto L_0C007FCC;
            }

            // 8 is passed only once +46 reads 4 after the call.
            c.A0 = (uint)(int)8;
            c.RA = 0x801C645C;
            Dispatcher.Call(c, m, 0x801B8684);
            goto L_0C007FCC;
            L_0C007F34:
            c.V0 = mem.ReadU16(c.S0 + 46);
            if (c.V0 == 0)
            {
                // Substep 0 sets X velocity ±4.0 and the countdown at +132 to 48, so 9 is passed
                // on the 48th following frame.
                c.V0 = mem.ReadU16(c.S0 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 262144;
                }
                else
                {
                    c.V0 = 262144;
                    c.V0 = (uint)(0xFFFC0000);
                }

                mem.WriteU32(c.S0 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V1 = (uint)(int)48;
                mem.WriteU16(c.S0 + 132, (ushort)(c.V1 >> 0));
                goto L_0C007C48;
            }

            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6876;
            c.RA = 0x801C64AC;
            RDAI_UnkCollisionFunc2(c, m);
            c.V0 = mem.ReadU16(c.S0 + 20);
            // The word at +156 points to a pointer. The halfwords at +20 and +10 of the inner
            // target receive X∓18 and Y+2. The X offset has the opposite sign to the 24-unit
            // probe, so a set facing gives X-18.
            c.A0 = mem.ReadU32(c.S0 + 156);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = mem.ReadU32(c.A0 + 0);
                c.V0 = c.V0 - (uint)(int)18;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = mem.ReadU32(c.A0 + 0);
                c.V0 = c.V0 + (uint)(int)18;
            }

            mem.WriteU16(c.V1 + 20, (ushort)(c.V0 >> 0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = mem.ReadU32(c.A0 + 0);
            c.V0 = c.V0 + (uint)(int)2;
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0 >> 0));
            c.RA = 0x801C64F0;
            RDAI_UnkPrimHelper(c, m);
            c.V0 = mem.ReadU16(c.S0 + 132);
            c.V0 = c.V0 - (uint)(int)1;
            mem.WriteU16(c.S0 + 132, (ushort)(c.V0 >> 0));
            // Shifting left 16 tests only the low halfword, which is what was stored. From 0 the
            // decrement gives 0xFFFFFFFF, whose low half is nonzero, so the countdown does not
            // stop there.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L_0C007FCC;
            }

            c.A0 = (uint)(int)9;
            c.RA = 0x801C6514;
            Dispatcher.Call(c, m, 0x801B8684);
            goto L_0C007FCC;
            L_0C0084F0:
            c.RA = 0x801C6524;
            func_801C5AA0(c, m);
            // 3 is passed only once +46 reads 7 after the call.
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = (uint)(int)7;
            if (c.V1 != c.V0)
            {
                goto L_0C007FCC;
            }

            L_0C007D94:
            c.A0 = (uint)(int)3;
            c.RA = 0x801C653C;
            Dispatcher.Call(c, m, 0x801B8684);
            goto L_0C007FCC;
            L_0C008120:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = (uint)(int)1;
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
                // Substep 0 leaps at (±2.0, -3.5) and sets bit 4 of +25. Substep 1 lowers +30 by
                // 128 each frame until contact. Substep 2 spawns a child and removes this entity.
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = (uint)(int)11;
                        goto L_0C008138;
                    }

                    c.V0 = (uint)(int)11;
                    goto L_0C007FCC;
                }
                else
                {
                    c.V0 = (uint)(int)2;
                    if (c.V1 != c.V0)
                    {
                        goto L_0C007FCC;
                    }

                    goto L_0C0081EC;
                }

                L_0C008138:
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V1 = mem.ReadU16(c.S0 + 20);
                mem.WriteU16(c.S0 + 30, (ushort)(int)0);
                c.V0 = c.V0 | 4;
                if (c.V1 == 0)
                {
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0 >> 0));
                }
                else
                {
                    mem.WriteU8(c.S0 + 25, (byte)(c.V0 >> 0));
                    c.V0 = 131072;
                    goto L_0C0081A4;
                }

                c.V0 = (uint)(0xFFFE0000);
                L_0C0081A4:
                mem.WriteU32(c.S0 + 8, c.V0);
                c.V1 = (uint)(0xFFFC0000);
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V1 = c.V1 | 32768;
                mem.WriteU32(c.S0 + 12, c.V1);
                goto L_0C007C48;
            }

            c.V0 = mem.ReadU16(c.S0 + 30);
            c.A0 = (uint)(0x80180000);
            c.A0 = c.A0 + (uint)(int)6860;
            c.V0 = c.V0 - (uint)(int)128;
            mem.WriteU16(c.S0 + 30, (ushort)(c.V0 >> 0));
            c.RA = 0x801C65D8;
            RDAI_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_0C007FCC;
            }

            c.V0 = mem.ReadU16(c.S0 + 46);
            // This is the shared increment of the substep at +46. Every jumper loads V0 from +46
            // first, so the value written is the current substep plus one.
            L_0C007C48:
            c.V0 = c.V0 + (uint)(int)1;
            mem.WriteU16(c.S0 + 46, (ushort)(c.V0 >> 0));
            goto L_0C007FCC;
            L_0C0081EC:
            c.A0 = (uint)(0x80080000);
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + (uint)(int)6016;
            c.RA = 0x801C6608;
            RDAI_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = (uint)(int)2;
            }
            else
            {
                c.A0 = (uint)(int)2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801C6620;
                RDAI_CreateEntityFromEntity(c, m);
                c.V0 = (uint)(int)2;
                mem.WriteU16(c.S1 + 48, (ushort)(c.V0 >> 0));
            }

            c.A0 = (uint)(int)1630;
            c.RA = 0x801C6630;
            RDAI_PlaySfxPositional(c, m);
            c.A0 = c.S0;
            c.RA = 0x801C6638;
            DestroyEntity_rdai(c, m);
            // The entity was just destroyed, so this jumps straight to the epilogue. It skips the
            // shared tail, which would otherwise write pose fields into the released entity.
            goto L_0C008514;
            L_0C008134:
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 86);
            c.A0 = (uint)(0x801B0000);
            c.A0 = c.A0 + (uint)(int)4836;
            c.RA = 0x801C6654;
            SoTN_main.FntPrint(c, m);
            c.V0 = (uint)(0x80090000);
            c.V0 = mem.ReadU16(c.V0 + (uint)(short)29848);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    goto L_0C007FCC;
                }

                c.V0 = mem.ReadU16(c.S0 + 86);
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + (uint)(int)1;
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
                mem.WriteU16(c.S0 + 48, (ushort)(c.V1 >> 0));
            }
            else
            {
                mem.WriteU16(c.S0 + 48, (ushort)(int)0);
            }

            c.V0 = (uint)(0x80090000);
            c.V0 = mem.ReadU16(c.V0 + (uint)(short)29848);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 86);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 - (uint)(int)1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S0 + 86, (ushort)(c.V0 >> 0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V1 >> 0));
                }
            }
            else
            {
                mem.WriteU16(c.S0 + 46, (ushort)(int)0);
            }
        }

        // This tail runs every frame except after destroy. It sets the four values at +16, +18,
        // +70 and +71 from the signed pose index at +86. The tests run 1, 2, >=3, then >=6, and
        // the last overwrites the >=3 set, so pose 7 ends with -2, -4, 11, 11. Pose 0 or a
        // negative pose writes nothing and keeps the previous frame's values.
        L_0C007FCC:
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
        c.V0 = (uint)(int)1;
        if (c.V1 != c.V0)
        {
            c.V0 = (uint)(int)2;
        }
        else
        {
            c.V0 = (uint)(int)2;
            c.V0 = (uint)(int)9;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)2;
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)17;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 >> 0));
            c.V0 = (uint)(int)4;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 >> 0));
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
            c.V0 = (uint)(int)2;
        }

        if (c.V1 != c.V0)
        {
            c.V0 = (uint)(int)5;
        }
        else
        {
            c.V0 = (uint)(int)5;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 >> 0));
            c.V0 = unchecked((uint)(int)-5);
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)16;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 >> 0));
            c.V0 = (uint)(int)10;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 >> 0));
        }

        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 86);
        c.V0 = (int)c.V0 < 3 ? 1U : 0;
        if (c.V0 != 0)
        {
            c.V0 = (uint)(int)4;
        }
        else
        {
            c.V0 = (uint)(int)4;
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 >> 0));
            c.V0 = unchecked((uint)(int)-12);
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)23;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 >> 0));
            c.V0 = (uint)(int)6;
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 >> 0));
        }

        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 86);
        c.V0 = (int)c.V0 < 6 ? 1U : 0;
        if (c.V0 != 0)
        {
            c.V0 = unchecked((uint)(int)-2);
        }
        else
        {
            c.V0 = unchecked((uint)(int)-2);
            mem.WriteU16(c.S0 + 16, (ushort)(c.V0 >> 0));
            c.V0 = unchecked((uint)(int)-4);
            mem.WriteU16(c.S0 + 18, (ushort)(c.V0 >> 0));
            c.V0 = (uint)(int)11;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0 >> 0));
            mem.WriteU8(c.S0 + 71, (byte)(c.V0 >> 0));
        }

        L_0C008514:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + (uint)(int)72;
        return;
    }
#endif
}
