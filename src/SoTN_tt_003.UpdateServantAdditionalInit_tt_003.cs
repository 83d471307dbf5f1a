/*
 * Runs one frame of an entity whose base address arrives in A0 and stays in S2 throughout. It
 * builds a target point that moves with a counter, turns the entity toward that point, and sets
 * its velocity from the distance. It then runs step number entity+44 through a jump table, and on
 * most paths calls ProcessEvent_tt_003 and ServantUpdateAnim_tt_003. Values computed early are
 * parked in a scratch block below 0x80180000 (target X and Y at -0x79C4 and -0x79C0, distance at
 * -0x79AC, angle at -0x79B0) and read back by the step handlers. The two short methods at the end
 * forward to another routine, or to one picked from a table, after saving RA.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_tt_003
    {
        /// <summary>
        /// Works on the register context. The entity pointer is the only input (A0), and no result
        /// is returned. S0, S1, S2 and RA are saved in a 40-byte frame and restored at
        /// label_epilogue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateServantAdditionalInit_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Frame layout: S0 at +24, S1 at +28, S2 at +32, RA at +36. Every exit through
            // label_epilogue reads them back from these slots.
            c.SP -= 40;
            mem.WriteU32(c.SP + 32, c.S2);
            // The entity pointer is moved into S2 because every later call may overwrite A0.
            c.S2 = c.A0;
            c.A1 = 0;
            c.A2 = 0;

            // Indirect call: the target address is the word at 0x80040000-14220. It receives A1=0,
            // A2=0 and A3 pointing at 0x80180000-0x796C, and Dispatcher.Call maps the address to
            // code.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14220));

            c.A3 = 0x80180000;
            c.A3 -= 0x796C;

            mem.WriteU32(c.SP + 36, c.RA);
            mem.WriteU32(c.SP + 28, c.S1);
            mem.WriteU32(c.SP + 24, c.S0);

            // RA is set to the address the call returns to, so that code which reads RA sees the
            // expected value.
            c.RA = 0x80175D54;
            Dispatcher.Call(c, m, c.V0);

            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32((uint)(c.V0 - 0x792C));
            // Only when the word at 0x80180000-0x792C is nonzero does entity+36 get the halfword
            // at 0x800733FC minus 2.
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16((uint)(c.V0 + 0x33FC));
                c.V0 -= 2;
                mem.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);
            }

            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16((uint)(c.V1 + 0x33EC));

            // -24 is stored first at -0x79A8. Only the zero case below overwrites it with 24, so
            // this word holds the horizontal offset used for target X.
            c.V0 = unchecked((uint)-24);

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79A8), (ushort)c.V0);

            // Example: a nonzero halfword at 0x800733EC keeps -24 (stored as 0xFFE8). A zero
            // halfword replaces it with +24.
            if (c.V1 != 0)
            {
                c.V0 = 24;
            }
            else
            {
                c.V0 = 24;

                c.At = 0x80180000;
                mem.WriteU16((uint)(c.At - 0x79A8), (ushort)c.V0);
            }

            // entity+132 is a counter. Its old value is sign-extended into A0 here and also kept
            // at -0x79B4.
            c.A1 = mem.ReadU16((uint)(c.S2 + 132));

            c.V1 = 0x80180000;
            c.V1 = mem.ReadU16((uint)(c.V1 - 0x79A8));
            c.V0 = unchecked(c.A1 << 16);
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = c.V0 >> 31;
            c.A0 += c.V0;
            // Base target X is the halfword at 0x800733DA plus the ±24 offset, stored at -0x79BC.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16((uint)(c.V0 + 0x33DA));

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79B4), (ushort)c.A1);
            c.V0 += c.V1;

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79BC), (ushort)c.V0);
            // Base target Y is the halfword at 0x800733DE minus 32, stored at -0x79B8.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16((uint)(c.V0 + 0x33DE));
            c.V1 = mem.ReadU16((uint)(c.S2 + 132));
            c.V0 -= 32;
            c.V1 += 16;

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79B8), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S2 + 136));
            // The counter advances by 16 and wraps to 0..4095. Example: 4090 + 16 = 4106, which
            // masks to 10.
            c.V1 &= 0xFFF;
            mem.WriteU16((uint)(c.S2 + 132), (ushort)c.V1);

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79AC), (ushort)c.V0);
            c.A0 = unchecked((uint)((int)c.A0 >> 1));
            c.RA = 0x80175E10;
            // rcos takes half the old counter value, so the X swing runs at half the rate of the Y
            // swing below.
            SoTN_main.rcos(c, m);
            c.V1 = 0x80180000;
            c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1 - 0x79AC)));
            {
                long full = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)full;
                c.HI = (uint)(full >> 32);
            }

            c.A0 = 0x80180000;
            c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B4)));
            c.V1 = 0x80180000;
            c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1 - 0x79BC)));
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V1 += c.V0;
            c.At = 0x80180000;
            mem.WriteU32((uint)(c.At - 0x79C4), c.V1);
            c.RA = 0x80175E4C;
            SoTN_main.rsin(c, m);
            c.V1 = 0x80180000;
            c.V1 = mem.ReadU16((uint)(c.V1 - 0x79AC));
            c.V1 = unchecked(c.V1 << 16);
            c.A0 = unchecked((uint)((int)c.V1 >> 16));
            c.V1 = c.V1 >> 31;
            c.A0 += c.V1;
            c.A0 = unchecked((uint)((int)c.A0 >> 1));
            {
                // Y uses the sine term with half the amplitude and is subtracted. Example: sine
                // 4096 with amplitude 16 gives 8 × 4096 >> 12 = 8, so target Y = base Y − 8. The
                // result is stored as a word at -0x79C0.
                long full = (long)(int)c.V0 * (long)(int)c.A0;
                c.LO = (uint)full;
                c.HI = (uint)(full >> 32);
            }
            // S1 and S0 keep the addresses of the target X and Y words, because they are re-read
            // after calls that may overwrite caller registers.
            c.S1 = 0x80180000;
            c.S1 -= 0x79C4;
            c.S0 = 0x80180000;
            c.S0 -= 0x79C0;
            c.A1 = unchecked((uint)(short)mem.ReadU16((uint)c.S1));
            c.V1 = 0x80180000;
            c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1 - 0x79B8)));
            c.V0 = c.LO;
            c.V0 = unchecked((uint)((int)c.V0 >> 12));
            c.V1 -= c.V0;

            c.At = 0x80180000;
            mem.WriteU32((uint)(c.At - 0x79C0), c.V1);
            c.A2 = unchecked((uint)(short)mem.ReadU16((uint)c.S0));
            c.A0 = c.S2;
            c.RA = 0x80175EAC;
            // Receives the entity in A0 and target X and Y as signed halfwords in A1 and A2. The
            // angle it returns in V0 overwrites the counter copy at -0x79B4.
            CalculateAngleToEntity_tt_003(c, m);
            c.A0 = unchecked(c.V0 << 16);
            c.A1 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 134)));
            c.A2 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 138)));

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79B4), (ushort)c.V0);
            c.A0 = unchecked((uint)((int)c.A0 >> 16));
            c.RA = 0x80175EC8;
            StepAngleTowards_tt_003(c, m);
            mem.WriteU16((uint)(c.S2 + 134), (ushort)c.V0);
            // dx = target X − entity+2 and dy = target Y − entity+6, each cut to a signed 16-bit
            // value before squaring.
            c.A2 = mem.ReadU16((uint)c.S1);
            c.V1 = mem.ReadU16((uint)(c.S2 + 2));
            c.A2 -= c.V1;
            c.V1 = unchecked(c.A2 << 16);
            c.V1 = unchecked((uint)((int)c.V1 >> 16));
            {
                long full = (long)(int)c.V1 * (long)(int)c.V1;
                c.LO = (uint)full;
                c.HI = (uint)(full >> 32);
            }
            c.A1 = mem.ReadU16((uint)c.S0);
            c.V1 = mem.ReadU16((uint)(c.S2 + 6));
            c.A1 -= c.V1;
            c.A0 = c.LO;
            c.V1 = unchecked(c.A1 << 16);
            c.V1 = unchecked((uint)((int)c.V1 >> 16));
            {
                long full = (long)(int)c.V1 * (long)(int)c.V1;
                c.LO = (uint)full;
                c.HI = (uint)(full >> 32);
            }

            c.At = 0x80180000;
            // This stores the new angle (-0x79B0), dx (-0x79BC) and dy (-0x79B8) for the handlers
            // and the band selection below.
            mem.WriteU16((uint)(c.At - 0x79B0), (ushort)c.V0);
            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79BC), (ushort)c.A2);
            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79B8), (ushort)c.A1);
            // The sum of squares is shifted left 12 before SquareRoot12 and the root shifted right
            // 12 after. Example: dx 30 and dy 40 give 900 + 1600 = 2500, passed as 2500 << 12.
            c.V0 = c.LO;
            c.A0 += c.V0;
            c.A0 = unchecked(c.A0 << 12);
            c.RA = 0x80175F30;
            SoTN_main.SquareRoot12(c, m);
            c.V0 = unchecked((uint)((int)c.V0 >> 12));

            c.At = 0x80180000;
            mem.WriteU16((uint)(c.At - 0x79AC), (ushort)c.V0);
            c.V0 = unchecked(c.V0 << 16);
            c.V1 = unchecked((uint)((int)c.V0 >> 16));
            // The distance picks the speed band. Below 60, sin and cos are scaled by 8 and the
            // turn step is 64. From 60 to 99 they are scaled by 16 and the step is 96. From 100 up
            // they are scaled by 32 and the step is 128. Example: distance 80 selects ×16 and 96.
            c.V0 = unchecked((uint)((int)c.V1 < 60 ? 1 : 0));
            if (c.V0 != 0)
            {
                c.A0 = 0x80180000;
                c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                c.RA = 0x80175F60;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 3;
                c.A0 = 0x80180000;
                c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                c.V0 = unchecked((uint)(0 - c.V0));
                // Y velocity at +12 is the negated sine and X velocity at +8 is the cosine. Each
                // band's sine value is scaled before rcos overwrites V0.
                mem.WriteU32((uint)(c.S2 + 12), c.V0);
                c.RA = 0x80175F78;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 3;
                mem.WriteU32((uint)(c.S2 + 8), c.V0);
                c.V0 = 64;
            }
            else
            {
                c.V0 = unchecked((uint)((int)c.V1 < 100 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.A0 = 0x80180000;
                    c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                    c.RA = 0x80175FA4;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 4;
                    c.A0 = 0x80180000;
                    c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                    c.V0 = unchecked((uint)(0 - c.V0));
                    mem.WriteU32((uint)(c.S2 + 12), c.V0);
                    c.RA = 0x80175FBC;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 4;
                    mem.WriteU32((uint)(c.S2 + 8), c.V0);
                    c.V0 = 96;
                }
                else
                {
                    c.A0 = 0x80180000;
                    c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                    c.RA = 0x80175FDC;
                    SoTN_main.rsin(c, m);
                    c.V0 = c.V0 << 5;
                    c.A0 = 0x80180000;
                    c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.A0 - 0x79B0)));
                    c.V0 = unchecked((uint)(0 - c.V0));
                    mem.WriteU32((uint)(c.S2 + 12), c.V0);
                    c.RA = 0x80175FF4;
                    SoTN_main.rcos(c, m);
                    c.V0 = c.V0 << 5;
                    mem.WriteU32((uint)(c.S2 + 8), c.V0);
                    c.V0 = 128;
                }
            }

            mem.WriteU16((uint)(c.S2 + 138), (ushort)c.V0);
            // Position moves by velocity as full 32-bit words: +0 += +8 and +4 += +12. The
            // halfwords at +2 and +6 read above lie inside these words.
            c.V0 = mem.ReadU32((uint)c.S2);
            c.V1 = mem.ReadU32((uint)(c.S2 + 8));
            c.V0 += c.V1;
            mem.WriteU32((uint)c.S2, c.V0);
            c.V0 = mem.ReadU32((uint)(c.S2 + 4));
            c.V1 = mem.ReadU32((uint)(c.S2 + 12));
            c.A0 = mem.ReadU16((uint)(c.S2 + 44));
            c.V0 += c.V1;
            mem.WriteU32((uint)(c.S2 + 4), c.V0);
            // Steps 0..5 use the word table at 0x80172A2C, four bytes per entry; for example, step
            // 2 reads 0x80172A34. Step 6 and above skip straight to label_finish.
            c.V0 = unchecked((uint)(c.A0 < 6 ? 1 : 0));
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 2;
            }
            else
            {
                c.V0 = c.A0 << 2;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32((uint)(c.At + 0x2A2C));

                uint caseAddr = c.V0;
                // Table entries that match a known address jump to their block here. Any other
                // address goes to Dispatcher.Call, and the method then returns at once.
                switch (caseAddr)
                {
                    case 0x80176050: goto case_0x80176050;
                    case 0x80176060: goto case_0x80176060;
                    case 0x80176294: goto case_0x80176294;
                    case 0x8017637C: goto case_0x8017637C;
                    case 0x801764B8: goto case_0x801764B8;
                    case 0x801764E0: goto case_0x801764E0;
                    default:
                        Dispatcher.Call(c, m, c.V0); return;
                }
            case_0x80176050:
                c.A0 = c.S2;
                c.RA = 0x80176058;
                ExecuteAbilityInitialize_tt_003(c, m);
                c.A0 = c.S2;
                goto label_processEvent;
            case_0x80176060:
                c.A2 = 0x80070000;
                c.A2 = c.A2 + 0x33EC;
                c.A0 = mem.ReadU16(c.A2);
                c.A1 = mem.ReadU16((uint)(c.S2 + 20));

                if (c.A0 != c.A1)
                {
                    c.A0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
                    c.V1 = 0x80180000;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 0x79C4));
                    // When the two values differ, V0 becomes |target X − entity X|. A zero
                    // distance copies the global at once; otherwise the copy happens only on one
                    // side of the target.
                    c.V0 = c.V1 - c.A0;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = 0 - c.V0;
                    }

                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = mem.ReadU16(c.A2);
                        mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                    }
                    else
                    {
                        // If +20 is nonzero, the global is copied only when entity X < target X.
                        // If +20 is zero, it is copied only when target X < entity X, because the
                        // comparison at 323 replaces the one at 322.
                        if (c.A1 != 0)
                        {
                            c.V0 = unchecked((uint)((int)c.A0 < (int)c.V1 ? 1 : 0));
                        }
                        else
                        {
                            c.V0 = unchecked((uint)((int)c.A0 < (int)c.V1 ? 1 : 0));
                            c.V0 = unchecked((uint)((int)c.V1 < (int)c.A0 ? 1 : 0));

                            if (c.V0 == 0)
                            {
                                goto label_checkVelocity;
                            }
                            c.V0 = mem.ReadU16(c.A2);
                            mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                            goto label_checkVelocity;
                        }
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU16(c.A2);
                            mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                        }
                    }
                }
                else if (c.A0 == 0)
                {
                    // Values equal and zero: +20 becomes 1 once the entity is at least 41 to the
                    // right of the target. Example: entity 150 and target 100 differ by 50, so +20
                    // = 1.
                    c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
                    c.V1 = 0x80180000;
                    c.V1 = mem.ReadU32((uint)(c.V1 - 0x79C4));
                    c.V0 = c.V0 - c.V1;
                    c.V0 = unchecked((uint)((int)c.V0 < 41 ? 1 : 0));

                    if (c.V0 != 0)
                    {
                        c.V0 = 1;
                    }
                    else
                    {
                        c.V0 = 1;
                        mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                    }
                }
                else
                {
                    // Values equal and nonzero: +20 becomes 0, written as (A0 < 1) with A0
                    // nonzero, once the target is at least 41 to the right. Within 40 on the
                    // relevant side nothing changes.
                    c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x79C4));
                    c.V0 = c.V0 - c.V1;
                    c.V0 = unchecked((uint)((int)c.V0 < 41 ? 1 : 0));

                    if (c.V0 != 0)
                    {
                        c.V0 = unchecked((uint)(c.A0 < 1 ? 1 : 0));
                    }
                    else
                    {
                        c.V0 = unchecked((uint)(c.A0 < 1 ? 1 : 0));
                        mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                    }
                }
            label_checkVelocity:
                c.V1 = mem.ReadU32((uint)(c.S2 + 12));
                c.V0 = 0x10000;
                c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                if (c.V0 == 0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = 10;
                    goto label_setAnimation;
                }

                c.V1 = 0x80180000;
                // With the slower velocity, distance below 60 selects animation 0 and above 100
                // selects 11. Distances from 60 to 100 keep the current animation, because that
                // path jumps past SetAnimationFrame_tt_003.
                c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V1 - 0x79AC)));
                c.V0 = unchecked((uint)((int)c.V1 < 60 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.A1 = 0;
                }
                else
                {
                    c.A1 = 0;
                    c.V0 = unchecked((uint)((int)c.V1 < 101 ? 1 : 0));

                    if (c.V0 != 0)
                    {
                        c.A0 = c.S2;
                        goto label_checkMovement;
                    }
                    c.A0 = c.S2;
                    c.A1 = 11;
                }
            label_setAnimation:
                c.RA = 0x80176184;
                SetAnimationFrame_tt_003(c, m);
            label_checkMovement:
                c.A0 = 1;
                c.RA = 0x8017618C;
                IsMovementAllowed_tt_003(c, m);
                if (c.V0 != 0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.RA = 0x8017619C;
                    CheckAllEntitiesValid_tt_003(c, m);
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S2;
                    }
                    else
                    {
                        c.A0 = c.S2;
                        c.V1 = 0x80180000;
                        c.V1 = mem.ReadU32((uint)(c.V1 - 0x7930));

                        c.V0 = 1;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x80040000;
                            c.V0 = mem.ReadU32((uint)(c.V0 - 14588));
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x80090000;
                                c.V0 = mem.ReadU32((uint)(c.V0 + 29692));
                                if (c.V0 == 0)
                                {
                                    goto label_approachTarget;
                                }
                            }
                        }
                    }
                }
                // The reset sets animation 0, +38 = 209 and step 0. It then jumps straight to the
                // epilogue, so ProcessEvent_tt_003 and ServantUpdateAnim_tt_003 do not run this
                // frame.
                c.A1 = 0;
                c.RA = 0x801761E8;
                SetAnimationFrame_tt_003(c, m);
                c.V0 = 209;
                mem.WriteU16((uint)(c.S2 + 38), (ushort)c.V0);
                mem.WriteU16((uint)(c.S2 + 44), (ushort)0);
                goto label_epilogue;
            label_approachTarget:
                c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
                c.V1 = 0x80180000;
                c.V1 = mem.ReadU32((uint)(c.V1 - 0x79C4));

                c.V1 = c.V1 - c.V0;
                long tmpDeltaX = (long)(int)c.V1 * (long)(int)c.V1;
                c.LO = (uint)tmpDeltaX;
                c.HI = (uint)(tmpDeltaX >> 32);
                c.A1 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 6)));

                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x79C0));
                c.A0 = c.LO;
                c.V0 = c.V0 - c.A1;
                long tmpDeltaY = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)tmpDeltaY;
                c.HI = (uint)(tmpDeltaY >> 32);
                c.At = 0x80180000;
                mem.WriteU32((uint)(c.At - 0x79A4), c.V1);
                c.At = 0x80180000;
                mem.WriteU32((uint)(c.At - 0x79A0), c.V0);
                c.V0 = c.LO;
                c.A0 = c.A0 + c.V0;
                c.A0 = unchecked(c.A0 << 12);
                c.RA = 0x8017624C;
                SoTN_main.SquareRoot12(c, m);
                c.V0 = unchecked((uint)((int)c.V0 >> 12));

                c.At = 0x80180000;
                mem.WriteU32((uint)(c.At - 0x799C), c.V0);
                // Within 32 units, +20 becomes 1 if the global at 0x800733EC is zero (0 otherwise)
                // and the step advances. Either way the frame ends through label_finish.
                c.V0 = unchecked((uint)((int)c.V0 < 32 ? 1 : 0));
                if (c.V0 == 0)
                {
                    goto label_finish;
                }
                c.V1 = mem.ReadU16((uint)(c.S2 + 44));
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16((uint)(c.V0 + 0x33EC));
                c.V1 = c.V1 + 1;
                c.V0 = unchecked((uint)(c.V0 < 1 ? 1 : 0));
                mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
                mem.WriteU16((uint)(c.S2 + 44), (ushort)c.V1);
                goto label_finish;
            label_readFirstTable:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Reached only from the first search loop: A3 is that table's base and A1 the
                // matched entry's byte offset. The word at +4 in the entry is the script pointer.
                c.V0 = c.A3 + c.A1;
                c.V0 = mem.ReadU32((uint)(c.V0 + 4));
                goto label_storeScript;
            case_0x80176294:
                c.RA = 0x8017629C;
                // Step 2 draws a roll in 0..255 as rand minus (rand >> 8) << 8. Example: 1000 >> 8
                // = 3, 3 << 8 = 768, and 1000 − 768 = 232. For negative values the +255 bias keeps
                // the quotient rounded toward zero.
                SoTN_main.rand(c, m);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = unchecked((uint)((int)c.V0 >> 8));
                }
                else
                {
                    c.V0 = unchecked((uint)((int)c.V0 >> 8));
                    c.V0 = c.V1 + 255;
                    c.V0 = unchecked((uint)((int)c.V0 >> 8));
                }

                c.V0 = c.V0 << 8;

                c.A1 = c.V1 - c.V0;
                c.V1 = 0x80180000;
                // The word at -0x7964 picks the table. When it equals 1 the search uses
                // 0x8017204C; otherwise it uses 0x80172060. Entries are 8 bytes: a threshold word,
                // then a script pointer word.
                c.V1 = mem.ReadU32((uint)(c.V1 - 0x7964));
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.A2 = c.A1;
                }
                else
                {
                    c.A2 = c.A1;
                    c.A0 = 0;

                    c.V0 = unchecked(c.A1 << 16);
                    c.A2 = unchecked((uint)((int)c.V0 >> 16));

                    c.V1 = 0x80170000;
                    c.V1 = c.V1 + 0x204C;
                    c.A3 = c.V1;
                    // The search walks entries until a threshold is not below the roll, and stops
                    // only on such an entry. Example: thresholds 100, 200, 255 with roll 150 stop
                    // at the second entry (A1 = 8).
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.V1);
                        c.V0 = unchecked((uint)((int)c.V0 < (int)c.A2 ? 1 : 0));
                        if (c.V0 == 0)
                        {
                            c.A1 = c.A0 << 3;
                            goto label_readFirstTable;
                        }
                        c.A1 = c.A0 << 3;
                        c.V1 = c.V1 + 8;
                        c.A0 = c.A0 + 1;
                    }
                }
                c.A0 = 0;
                c.V0 = unchecked(c.A2 << 16);
                c.A2 = unchecked((uint)((int)c.V0 >> 16));
                c.V1 = 0x80170000;
                c.V1 = c.V1 + 0x2060;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = unchecked((uint)((int)c.V0 < (int)c.A2 ? 1 : 0));
                    if (c.V0 == 0)
                    {
                        c.A1 = c.A0 << 3;
                        break;
                    }
                    c.A1 = c.A0 << 3;
                    c.V1 = c.V1 + 8;
                    c.A0 = c.A0 + 1;
                }
                c.At = 0x80170000;
                c.At = c.At + c.A1;
                // The script pointer sits 4 bytes into the matched entry of the 0x80172060 table.
                c.V0 = mem.ReadU32((uint)(c.At + 0x2064));
            label_storeScript:
                c.At = 0x80180000;
                // The chosen script pointer is kept at -0x7998, and its first halfword becomes the
                // timer at -0x7994. The word at 0x80040000-14152 is cleared (step 5 sets it to 1),
                // and the step advances.
                mem.WriteU32((uint)(c.At - 0x7998), c.V0);
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                c.V1 = mem.ReadU16((uint)(c.S2 + 44));
                c.V0 = mem.ReadU16(c.V0);
                c.V1 = c.V1 + 1;
                c.At = 0x80040000;
                mem.WriteU32((uint)(c.At - 14152), 0);
                mem.WriteU16((uint)(c.S2 + 44), (ushort)c.V1);
                c.At = 0x80180000;
                mem.WriteU16((uint)(c.At - 0x7994), (ushort)c.V0);
                c.A0 = c.S2;
                goto label_processEvent;
            case_0x8017637C:
                c.V0 = 0x80070000;
                c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 0x33DA)));
                c.V1 = unchecked((uint)(short)mem.ReadU16((uint)(c.S2 + 2)));
                c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
                if (c.V0 != 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16((uint)(c.S2 + 20), (ushort)0);
                    goto label_readScriptTimer;
                }
                mem.WriteU16((uint)(c.S2 + 20), (ushort)c.V0);
            label_readScriptTimer:
                c.V0 = 0x80180000;
                c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 - 0x7994)));
                // A negative timer ends the script. When the word at 0x801729C0 is at least 5, the
                // animation at script+2 is applied and the step advances; otherwise the frame just
                // finishes.
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.V0 = 0x80170000;
                    c.V0 = mem.ReadU32((uint)(c.V0 + 0x29C0));
                    c.V0 = unchecked((uint)((int)c.V0 < 5 ? 1 : 0));
                    if (c.V0 != 0)
                    {
                        goto label_finish;
                    }
                    c.V0 = 0x80180000;
                    c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                    c.A1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 2)));
                    c.A0 = c.S2;
                    c.RA = 0x801763E8;
                    SetAnimationFrame_tt_003(c, m);
                    goto label_advanceStep;
                }

                // The timer counts down only when the word at 0x801729C0 is 4 or at least 99. Any
                // other value below 99 holds the timer where it is.
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32((uint)(c.V1 + 0x29C0));
                c.V0 = 4;
                if (c.V1 == c.V0)
                {
                    c.V0 = unchecked((uint)((int)c.V1 < 99 ? 1 : 0));
                }
                else
                {
                    c.V0 = unchecked((uint)((int)c.V1 < 99 ? 1 : 0));
                    if (c.V0 != 0)
                    {
                        goto label_checkScriptTimer;
                    }
                }
                c.V0 = c.A0 - 1;
                c.At = 0x80180000;
                mem.WriteU16((uint)(c.At - 0x7994), (ushort)c.V0);
            label_checkScriptTimer:
                c.V0 = 0x80180000;
                c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 - 0x7994)));
                // A timer still at 0 or above waits. Once it goes below zero, the current entry's
                // animation (+2) is applied.
                if ((int)c.V0 >= 0)
                {
                    c.A0 = c.S2;
                    goto label_processEvent;
                }
                c.A0 = c.S2;
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                c.A1 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 2)));
                c.A0 = c.S2;
                c.RA = 0x80176444;
                SetAnimationFrame_tt_003(c, m);
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                c.V0 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 4)));
                // A nonzero value at script+4 creates an event entity of kind 217 with that value,
                // but only if SearchForEntityInRange_tt_003(0, 217) finds none already.
                if (c.V0 != 0)
                {
                    c.A0 = 0;
                    c.A1 = 217;
                    c.RA = 0x8017646C;
                    SearchForEntityInRange_tt_003(c, m);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x80180000;
                        c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                        c.A0 = c.S2;
                        c.A2 = unchecked((uint)(short)mem.ReadU16((uint)(c.V0 + 4)));
                        c.A1 = 217;
                        c.RA = 0x8017648C;
                        CreateEventEntity_tt_003(c, m);
                    }
                }
                // Entries are 6 bytes (timer, animation, value). The pointer moves to the next
                // entry and loads its timer. Example: the timer falls from 0 to −1, the animation
                // is applied, the pointer moves by 6, and the next timer starts.
                c.V0 = 0x80180000;
                c.V0 = mem.ReadU32((uint)(c.V0 - 0x7998));
                c.V1 = c.V0 + 6;
                c.At = 0x80180000;
                mem.WriteU32((uint)(c.At - 0x7998), c.V1);
                c.V0 = mem.ReadU16((uint)(c.V0 + 6));
                c.At = 0x80180000;
                mem.WriteU16((uint)(c.At - 0x7994), (ushort)c.V0);
                c.A0 = c.S2;
                goto label_processEvent;
            case_0x801764B8:
                c.V1 = 0x80170000;
                c.V1 = mem.ReadU32((uint)(c.V1 + 0x29C0));
                c.V0 = 99;
                if (c.V1 != c.V0)
                {
                    goto label_finish;
                }
            label_advanceStep:
                c.V0 = mem.ReadU16((uint)(c.S2 + 44));
                c.V0 = c.V0 + 1;
                mem.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
                goto label_finish;
            case_0x801764E0:
                c.A0 = c.S2;
                c.A1 = 0;
                c.RA = 0x801764EC;
                SetAnimationFrame_tt_003(c, m);
                c.V0 = 1;
                c.At = 0x80040000;
                mem.WriteU32((uint)(c.At - 14152), c.V0);
                c.V0 = 209;
                mem.WriteU16((uint)(c.S2 + 38), (ushort)c.V0);
                mem.WriteU16((uint)(c.S2 + 44), (ushort)0);
            }
        label_finish:
            c.A0 = c.S2;
        label_processEvent:
            c.A1 = 0;
            c.RA = 0x80176510;
            ProcessEvent_tt_003(c, m);
            c.A1 = 0x80170000;
            c.A1 = c.A1 + 0x1FE8;
            c.A2 = 0x80170000;
            c.A2 = c.A2 + 0x2010;
            c.A0 = c.S2;
            c.RA = 0x80176528;
            ServantUpdateAnim_tt_003(c, m);
        label_epilogue:
            c.RA = mem.ReadU32(c.SP + 36);
            c.S2 = mem.ReadU32(c.SP + 32);
            c.S1 = mem.ReadU32(c.SP + 28);
            c.S0 = mem.ReadU32(c.SP + 24);
            c.SP += 40;
            return;
        }

        /// <summary>
        /// Forwards to ProcessSfxState_tt_003 with A0–A3 untouched. RA is saved in a 24-byte frame
        /// around the call so the caller's return address survives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateServantSfxPassthrough_tt_003(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32((uint)(c.SP + 16), c.RA);

            c.RA = 0x80176554;
            ProcessSfxState_tt_003(c, m);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateEventAttack(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32((uint)(c.SP + 16), c.RA);

            // The halfword at A0+0x30 indexes a 4-byte table at 0x80171CC4; for example, index 3
            // reads 0x80171CD0. The address found there is called through the dispatcher with A0
            // still pointing at the entity.
            c.V0 = mem.ReadU16((uint)(c.A0 + 0x30));
            c.V0 = c.V0 << 2;
            c.At = 0x80170000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32((uint)(c.At + 0x1CC4));

            c.RA = 0x80176590;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = mem.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 24;
        }
    }
}
