using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar
{
#if false // Left out of the build (see README): needs CollectSubweapon_mar, which nothing defines
    /// <summary>
    /// Per-frame update for one prize or equipment drop. The entity pointer arrives in A0 and stays
    /// in S0 across every call below. The low 15 bits of offset 48 hold the kind, the halfword at
    /// 44 holds the step, and the step chooses one handler per frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_mar(CpuContext c, IMemory m)
    {
        // Exit routes. ExitShortFrame returns at once. ExitDestroy destroys the entity and then
        // runs the blink countdown. ExitBlink runs only the blink countdown. ExitLongFrame skips
        // both.
        const int ExitShortFrame = 0;
        const int ExitDestroy = 1;
        const int ExitBlink = 2;
        const int ExitLongFrame = 3;

        PSMemory mem = (PSMemory)m;
        int exitPath = ExitShortFrame;
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80, c.RA);
        mem.WriteU32(c.SP + 76, c.S1);
        // Bit 15 of offset 48 is a separate flag, tested later with 32768. Masking it off leaves
        // the kind in S1.
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 32767;
        }
        else
        {
            // For a nonzero step, a routine picked from a 4-byte-per-kind table is called with the
            // entity in A1 before the step logic runs. Step 0 skips it.
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 3884);
            c.A1 = c.S0;
            c.RA = 2149129704;
            Dispatcher.Call(c, m, 2149123256);
        }
        // This applies to steps 2 to 4 only. Subtracting 2 makes steps 0 and 1 wrap to huge
        // unsigned values, so a single compare covers the range. For those steps, a nonzero byte
        // at 72 forces the step to 5.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 2;
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
            }
        }
        // Offset 22 is cleared every frame. It gets 33119 only when byte 109 is 24 or more, bit 1
        // of the global word is clear, and the full halfword at 48 (flag bit included) is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V0 = (uint)(c.V0 < 24 ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S0 + 22, (ushort)(0 & 0xFFFF));
        }
        else
        {
            mem.WriteU16(c.S0 + 22, (ushort)(0 & 0xFFFF));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119;
                }
                else
                {
                    c.V0 = 33119;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0 & 0xFFFF));
                }
            }
        }
        // Steps 8 and up have no table entry and leave through the short exit untouched.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 21736);
            // Each branch below matches one handler address read from the step table.
            uint target = c.V0;
            if (target == 2149129856)
            {
                // Setup: initializes the entity, clears byte 24 and sets offset 36 to a global
                // halfword minus 20.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 924;
                c.RA = 2149129872;
                InitializeEntity_mar(c, m);
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 29704);
                mem.WriteU8(c.S0 + 24, (byte)(0 & 0xFF));
                c.V0 = c.V0 - 20;
                mem.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                // Kinds 24 and above are reset to 0 in both the field and S1, so a kind of 30 is
                // stored as 0.
                c.V0 = (uint)(c.S1 < 24 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.S1 - 14;
                }
                else
                {
                    c.V0 = c.S1 - 14;
                    mem.WriteU16(c.S0 + 48, (ushort)(0 & 0xFFFF));
                    c.S1 = 0;
                    c.V0 = c.S1 - 14;
                }
                // Kinds 14 to 22 pass the unsigned test kind-14 < 9. Such a kind is compared with
                // a table entry indexed by a global word; on a match the kind becomes 1, both in
                // S1 and in the field.
                c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A0 = c.S1 & 0xFFFF;
                }
                else
                {
                    c.A0 = c.S1 & 0xFFFF;
                    c.V0 = 2148073472;
                    c.V0 = mem.ReadU32(c.V0 + 31740);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 3784);
                    if (c.S1 != c.V0)
                    {
                        c.S1 = 1;
                    }
                    else
                    {
                        c.S1 = 1;
                        mem.WriteU16(c.S0 + 48, (ushort)(c.S1 & 0xFFFF));
                        c.A0 = c.S1 & 0xFFFF;
                    }
                }
                // Kinds 0 and 2 get 4 in byte 70. A kind that was just replaced by 1 does not.
                c.V0 = 2;
                if (c.A0 == 0 || c.A0 == c.V0)
                {
                    c.V0 = 4;
                    mem.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
                }
            }
            else if (target == 2149130004)
            {
                // Probes at the current x (offset 2) and y (offset 6), writing the result into the
                // stack buffer at SP+16. If any of the low three result bits are set, the drop is
                // destroyed at once.
                c.A2 = c.SP + 16;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149130036;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 7;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149130064;
                    DestroyEntity_mar(c, m);
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148);
                    c.V0 = c.V0 + 1;
                    c.A2 = c.V1;
                    // A nonzero 1-based id at offset 148 sets bit (id-1) of a global byte array.
                    // Id 20 gives index 19, which is byte 19>>3 = 2, bit 19&7 = 3. An id of 0 sets
                    // nothing.
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                        c.A0 = c.A2 - 1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7;
                        c.V0 = 1;
                        c.At = 2147745792;
                        c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 16484);
                        c.V0 = c.V0 << (int)(c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792;
                        c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 16484, (byte)(c.V1 & 0xFF));
                    }
                }
                // Only kind 0 gets 0xFFFF0000 at 132 and 2048 at 136.
                if (c.S1 != 0)
                {
                    c.V0 = 4294901760;
                }
                else
                {
                    c.V0 = 4294901760;
                    mem.WriteU32(c.S0 + 132, c.V0);
                    c.V0 = 2048;
                    mem.WriteU16(c.S0 + 136, (ushort)(c.V0 & 0xFFFF));
                }
            }
            else if (target == 2149130172)
            {
                // While the vertical speed at 12 is negative, a probe 7 units above zeroes that
                // speed on a hit under mask 5, so an upward hit stops the rise.
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 16;
                }
                else
                {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 - 7;
                    c.RA = 2149130220;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S0 + 12, (uint)(0 & 0xFFFFFFFF));
                    }
                }
                c.RA = 2149130252;
                MoveEntity_mar(c, m);
                // A probe 7 units below, taken after moving, decides landing. SP+40 is the
                // halfword 24 bytes into the probe result, and it is added to y on landing.
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 + 7;
                c.RA = 2149130288;
                Dispatcher.Call(c, m, c.V0);
                // Nonzero kinds land only while moving down, that is, with offset 12 above 0.
                // Landing zeroes the speeds at 8 and 12, sets the timer at 128 to 240 and advances
                // the step. Otherwise FallEntity keeps the drop falling.
                if (c.S1 != 0)
                {
                    bool landed = false;
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240;
                        }
                        else
                        {
                            c.V0 = 240;
                            mem.WriteU32(c.S0 + 8, (uint)(0 & 0xFFFFFFFF));
                            mem.WriteU32(c.S0 + 12, (uint)(0 & 0xFFFFFFFF));
                            c.A0 = mem.ReadU16(c.SP + 40);
                            c.V1 = mem.ReadU16(c.S0 + 44);
                            mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
                            landed = true;
                        }
                    }
                    if (!landed)
                    {
                        c.RA = 2149130384;
                        FallEntity_mar(c, m);
                    }
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3980;
                    c.A1 = 2;
                    c.RA = 2149130400;
                    CheckFieldCollision_mar(c, m);
                }
                else
                {
                    // Kind 0 lands on any hit, whatever its speed, and sets the timer to 96.
                    // Without a hit, PrizeDropFall moves it instead.
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 == 0)
                    {
                        c.V0 = 96;
                        c.RA = 2149130472;
                        PrizeDropFall_mar(c, m);
                    }
                    else
                    {
                        c.V0 = 96;
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
                    }
                }
            }
            else if (target == 2149130480)
            {
                // Bit 15 of offset 48 pauses this countdown. When the timer reaches 0, it reloads
                // with 80 for nonzero kinds or 64 for kind 0, and the step advances.
                c.S1 = c.S1 & 65535;
                c.A0 = c.S1;
                c.RA = 2149130492;
                PrizeDropFall2_mar(c, m);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 32768;
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        if (c.S1 != 0)
                        {
                            c.V0 = 80;
                        }
                        else
                        {
                            c.V0 = 80;
                            c.V0 = 64;
                        }
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                    }
                }
            }
            else if (target == 2149130576)
            {
                // Final countdown. Adding 255 to the byte is a decrement modulo 256, and at 0 the
                // drop is destroyed. Otherwise offset 86 is cleared on counts with bit 1 set,
                // which is two frames out of every four.
                c.A0 = c.S1;
                c.RA = 2149130584;
                PrizeDropFall2_mar(c, m);
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.V1 = c.V0 + 255;
                c.V0 = c.V1;
                mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                c.V0 = c.V0 & 255;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 & 2;
                    c.A0 = c.S0;
                    c.RA = 2149130792;
                    DestroyEntity_mar(c, m);
                }
                else
                {
                    c.V0 = c.V1 & 2;
                    if (c.V0 != 0)
                    {
                        mem.WriteU16(c.S0 + 86, (ushort)(0 & 0xFFFF));
                    }
                }
            }
            else if (target == 2149130632)
            {
                // Pickup by kind: 0–1 CollectHeart, 2–11 CollectGold, 12 CollectHeartVessel, 13
                // CollectDummy, 14–22 CollectSubweapon and 23 CollectLifeVessel. Any other kind is
                // destroyed with no effect.
                c.A0 = c.S1 & 65535;
                c.V0 = (uint)(c.A0 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                    c.RA = 2149130656;
                    CollectHeart_mar(c, m);
                }
                else
                {
                    c.V0 = (uint)(c.A0 < 12 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 12;
                        c.RA = 2149130680;
                        CollectGold_mar(c, m);
                    }
                    else
                    {
                        c.V0 = 12;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                            c.RA = 2149130704;
                            CollectHeartVessel_mar(c, m);
                        }
                        else
                        {
                            c.V0 = (uint)(c.A0 < 14 ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                                c.RA = 2149130728;
                                CollectDummy_mar(c, m);
                            }
                            else
                            {
                                c.V0 = (uint)(c.A0 < 23 ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = 23;
                                    c.RA = 2149130752;
                                    CollectSubweapon_mar(c, m);
                                }
                                else
                                {
                                    c.V0 = 23;
                                    if (c.A0 == c.V0)
                                    {
                                        c.RA = 2149130776;
                                        CollectLifeVessel_mar(c, m);
                                    }
                                    else
                                    {
                                        c.A0 = c.S0;
                                        c.RA = 2149130792;
                                        DestroyEntity_mar(c, m);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (target == 2149130800)
            {
                // The sub-step at offset 46 works as follows: 0 requests a record, 1 falls and
                // keeps the record on the drop, and 2 grows and fades it.
                c.V1 = mem.ReadU16(c.S0 + 46);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    c.RA = 2149131168;
                    MoveEntity_mar(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + 7;
                    c.RA = 2149131204;
                    Dispatcher.Call(c, m, c.V0);
                    bool landed = false;
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        if ((int)c.V0 > 0)
                        {
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V1 = mem.ReadU16(c.S0 + 46);
                            mem.WriteU32(c.S0 + 8, (uint)(0 & 0xFFFFFFFF));
                            mem.WriteU32(c.S0 + 12, (uint)(0 & 0xFFFFFFFF));
                            c.A0 = mem.ReadU16(c.SP + 40);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.S0 + 46, (ushort)(c.V1 & 0xFFFF));
                            landed = true;
                        }
                    }
                    if (!landed)
                    {
                        c.RA = 2149131288;
                        FallEntity_mar(c, m);
                    }
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 3980;
                    c.A1 = 2;
                    c.RA = 2149131304;
                    CheckFieldCollision_mar(c, m);
                    // After landing, a nonzero counter at 138 is only counted down. At 0, the
                    // record is centred on the drop as a 2-by-2 square: left x-1 at +8/+32, right
                    // x+1 at +20/+44, top y-1 at +10/+22 and bottom y+1 at +34/+46.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
                    mem.WriteU16(c.S0 + 86, (ushort)(0 & 0xFFFF));
                    if (c.V0 != 0)
                    {
                        c.V1 = c.V0;
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        c.V1 = c.V0;
                        c.V1 = mem.ReadU32(c.S0 + 100);
                        c.A0 = 2148007936;
                        c.A0 = c.A0 + 28652;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = mem.ReadU16(c.S0 + 2);
                        c.A1 = c.V0 + c.A0;
                        c.V1 = c.V1 - 1;
                        mem.WriteU16(c.A1 + 32, (ushort)(c.V1 & 0xFFFF));
                        mem.WriteU16(c.A1 + 8, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = mem.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 44, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.A1 + 20, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 1;
                        mem.WriteU16(c.A1 + 22, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.A1 + 10, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = 55;
                        mem.WriteU16(c.A1 + 50, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.A1 + 46, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.A1 + 34, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        // This repeats the setup's kind 14–22 substitution before the record is
                        // requested.
                        c.V0 = c.S1 - 14;
                        if (c.V1 == 0)
                        {
                            c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                mem.WriteU16(c.S0 + 86, (ushort)(0 & 0xFFFF));
                                c.A0 = 4;
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 86, (ushort)(0 & 0xFFFF));
                                c.V0 = 2148073472;
                                c.V0 = mem.ReadU32(c.V0 + 31740);
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512;
                                c.At = c.At + c.V0;
                                c.V0 = mem.ReadU16(c.At + 3784);
                                if (c.S1 != c.V0)
                                {
                                    c.A0 = 4;
                                }
                                else
                                {
                                    c.A0 = 4;
                                    c.S1 = 1;
                                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1 & 0xFFFF));
                                    c.A0 = 4;
                                }
                            }
                            // The global routine is asked for one record with arguments 4 and 1. A
                            // 16-bit result of -1 means nothing was free; the sub-step then stays
                            // 0 and the request is repeated next frame.
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU32(c.V0 - 14408);
                            c.A1 = 1;
                            c.RA = 2149130944;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.A0 = (uint)((int)c.V0 >> 16);
                            c.V0 = 4294967295;
                            if (c.A0 == c.V0)
                            {
                                c.V0 = c.A0 << 1;
                            }
                            else
                            {
                                // The record address is the slot times 52 added to the base:
                                // ((s×3)×4 + s)×4 = 52s, so slot 2 starts 104 bytes in.
                                c.V0 = c.A0 << 1;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.A0;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2148007936;
                                c.V1 = c.V1 + 28652;
                                c.A1 = c.V0 + c.V1;
                                // The slot is stored at offset 100, and bit 0x800000 of the flags
                                // at 52 stays set while the record is held.
                                c.V0 = mem.ReadU32(c.S0 + 52);
                                c.V1 = 8388608;
                                mem.WriteU32(c.S0 + 100, c.A0);
                                c.V0 = c.V0 | c.V1;
                                mem.WriteU32(c.S0 + 52, c.V0);
                                c.V0 = 26;
                                mem.WriteU16(c.A1 + 26, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = 368;
                                mem.WriteU16(c.A1 + 14, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = 32;
                                mem.WriteU8(c.A1 + 49, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 37, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 48, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 24, (byte)(c.V0 & 0xFF));
                                // The bytes at +4..+6 of each 12-byte corner group start at 128.
                                c.V0 = 128;
                                mem.WriteU8(c.A1 + 42, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 30, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 18, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 6, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 41, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 29, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 17, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 5, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 40, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 28, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 16, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 4, (byte)(c.V0 & 0xFF));
                                c.V0 = 8;
                                mem.WriteU8(c.A1 + 25, (byte)(0 & 0xFF));
                                mem.WriteU8(c.A1 + 13, (byte)(0 & 0xFF));
                                mem.WriteU8(c.A1 + 36, (byte)(0 & 0xFF));
                                mem.WriteU8(c.A1 + 12, (byte)(0 & 0xFF));
                                mem.WriteU16(c.A1 + 50, (ushort)(c.V0 & 0xFFFF));
                                // Field +38 takes the value of offset 36 plus 1.
                                c.V0 = mem.ReadU16(c.S0 + 36);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.A1 + 38, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = mem.ReadU16(c.S0 + 46);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 46, (ushort)(c.V0 & 0xFFFF));
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.A0 = c.S1;
                            c.RA = 2149131460;
                            PrizeDropFall2_mar(c, m);
                            c.V1 = mem.ReadU32(c.S0 + 100);
                            c.A0 = mem.ReadU16(c.S0 + 138);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936;
                            c.V1 = c.V1 + 28652;
                            c.A1 = c.V0 + c.V1;
                            // The counter at 138 goes up by 1 each frame. Up to 16 it is the
                            // half-size of the square; from 17 on the half-size is 32 minus the
                            // counter. So a count of 10 gives a 20-wide square, 16 gives the
                            // largest, 24 gives a half-size of 8 and 32 gives zero.
                            c.A0 = c.A0 + 1;
                            c.V1 = c.A0;
                            c.V0 = c.A0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                mem.WriteU16(c.S0 + 138, (ushort)(c.V1 & 0xFFFF));
                                c.V1 = 32;
                                c.A2 = c.V1 - c.A0;
                                // In the shrinking half, the three corner bytes drop by 8 each
                                // frame. The 16 frames from count 17 to count 32 take them from
                                // 128 to exactly 0, on the frame the record is released.
                                c.V0 = mem.ReadU8(c.A1 + 40);
                                c.V1 = mem.ReadU8(c.A1 + 41);
                                c.A0 = mem.ReadU8(c.A1 + 42);
                                c.V0 = c.V0 - 8;
                                c.V1 = c.V1 - 8;
                                c.A0 = c.A0 - 8;
                                mem.WriteU8(c.A1 + 40, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 28, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 16, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 4, (byte)(c.V0 & 0xFF));
                                mem.WriteU8(c.A1 + 41, (byte)(c.V1 & 0xFF));
                                mem.WriteU8(c.A1 + 29, (byte)(c.V1 & 0xFF));
                                mem.WriteU8(c.A1 + 17, (byte)(c.V1 & 0xFF));
                                mem.WriteU8(c.A1 + 5, (byte)(c.V1 & 0xFF));
                                mem.WriteU8(c.A1 + 42, (byte)(c.A0 & 0xFF));
                                mem.WriteU8(c.A1 + 30, (byte)(c.A0 & 0xFF));
                                mem.WriteU8(c.A1 + 18, (byte)(c.A0 & 0xFF));
                                mem.WriteU8(c.A1 + 6, (byte)(c.A0 & 0xFF));
                            }
                            else
                            {
                                mem.WriteU16(c.S0 + 138, (ushort)(c.V1 & 0xFFFF));
                                c.A2 = c.V1;
                                mem.WriteU16(c.S0 + 86, (ushort)(0 & 0xFFFF));
                            }
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 - c.A2;
                            mem.WriteU16(c.A1 + 32, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.A1 + 8, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.A2 + c.V0;
                            mem.WriteU16(c.A1 + 44, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.A1 + 20, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V0 = c.V0 - c.A2;
                            mem.WriteU16(c.A1 + 22, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.A1 + 10, (ushort)(c.V0 & 0xFFFF));
                            c.V0 = mem.ReadU16(c.S0 + 6);
                            c.V0 = c.A2 + c.V0;
                            mem.WriteU16(c.A1 + 46, (ushort)(c.V0 & 0xFFFF));
                            mem.WriteU16(c.A1 + 34, (ushort)(c.V0 & 0xFFFF));
                            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
                            c.V0 = 32;
                            // At count 32 the record is released, 208 goes into the timer at 128,
                            // the step is set to 3 and the sub-step to 0. The mask
                            // 4286513152|65535 equals 0xFF7FFFFF, so only bit 0x800000 of the
                            // flags is cleared.
                            if (c.V1 == c.V0)
                            {
                                c.A0 = mem.ReadU32(c.S0 + 100);
                                c.V0 = 2147745792;
                                c.V0 = mem.ReadU32(c.V0 - 14412);
                                c.RA = 2149131740;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = 4286513152;
                                c.A0 = c.A0 | 65535;
                                c.V1 = mem.ReadU32(c.S0 + 52);
                                c.V0 = 208;
                                mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                                c.V0 = 3;
                                mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                                mem.WriteU16(c.S0 + 46, (ushort)(0 & 0xFFFF));
                                c.V1 = c.V1 & c.A0;
                                mem.WriteU32(c.S0 + 52, c.V1);
                            }
                        }
                    }
                }
            }
            else if (target == 2149132348)
            {
                // When the global word at -13920 is zero, the entity is initialized as an ordinary
                // drop with a blink count of 0. Otherwise 38 is set to 3, 48 is cleared,
                // SetStep(0) runs and a fixed routine is called on the entity, skipping the blink
                // step.
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 13920);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 924;
                    c.RA = 2149132428;
                    InitializeEntity_mar(c, m);
                    mem.WriteU16(c.S0 + 124, (ushort)(0 & 0xFFFF));
                    exitPath = ExitBlink;
                }
                else
                {
                    c.A0 = 0;
                    c.V0 = 2149122048;
                    c.V0 = c.V0 + 7592;
                    mem.WriteU32(c.S0 + 40, c.V0);
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 48, (ushort)(0 & 0xFFFF));
                    mem.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
                    c.RA = 2149132396;
                    SetStep_mar(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149132404;
                    Dispatcher.Call(c, m, 2149129640);
                    exitPath = ExitLongFrame;
                }
            }
            else if (target == 2149132436)
            {
                c.A2 = c.SP + 16;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149132468;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 7;
                if (c.V0 != 0)
                {
                    c.S1 = 0;
                    exitPath = ExitDestroy;
                }
                else
                {
                    c.S1 = 0;
                    // Finds the first zero entry in a 32-entry halfword table. If every entry is
                    // taken, S1 ends at 32 and the drop is destroyed. Interrupts are polled on
                    // each pass of the scan.
                    c.S5 = 2149187584;
                    c.S5 = c.S5 - 20688;
                    c.V0 = c.S1 << 16;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = mem.ReadU16(c.V0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 + 1;
                            break;
                        }
                        c.V0 = c.S1 + 1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 << 16;
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                    bool allocated = false;
                    if (c.V0 != 0)
                    {
                        // The bit for the id at 148 is set before the record request, so it stays
                        // set even if the drop is destroyed afterwards.
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
                        if (c.V0 == 0)
                        {
                            c.A0 = c.V0;
                        }
                        else
                        {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            c.V1 = mem.ReadU8(c.At - 16484);
                            c.V0 = c.V0 << (int)(c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 2147745792;
                            c.At = c.At + c.A1;
                            mem.WriteU8(c.At - 16484, (byte)(c.V1 & 0xFF));
                        }
                        c.A0 = 4;
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 2149132660;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295;
                        c.V1 = 8388608;
                        // The drop is destroyed when no table entry was free or the record request
                        // returned -1.
                        allocated = c.S3 != c.V0;
                    }
                    if (!allocated)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149132688;
                        DestroyEntity_mar(c, m);
                        exitPath = ExitLongFrame;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        mem.WriteU32(c.S0 + 100, c.S3);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        // The chosen table entry is marked with 480 while in use, and offset 140
                        // keeps its index so the entry can be rewritten later.
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 480;
                        mem.WriteU16(c.V0, (ushort)(c.V1 & 0xFFFF));
                        // When S2 is below 169, two halfwords are read at +44/+46 from the 52-byte
                        // record S2. From 169 up, they come from +24/+26 of the 32-byte record
                        // S2-169, so 170 uses record 1. The routine called next gets both values,
                        // with the table index in A2.
                        c.V1 = c.S2 & 65535;
                        c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            mem.WriteU16(c.S0 + 140, (ushort)(c.S1 & 0xFFFF));
                            c.S2 = c.S2 - 169;
                            c.V0 = c.S2 & 65535;
                            c.V1 = 2147745792;
                            c.V1 = mem.ReadU32(c.V1 - 14284);
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = mem.ReadU16(c.V0 + 24);
                            c.A1 = mem.ReadU16(c.V0 + 26);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 140, (ushort)(c.S1 & 0xFFFF));
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V1 = 2147745792;
                            c.V1 = mem.ReadU32(c.V1 - 14288);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = mem.ReadU16(c.V0 + 44);
                            c.A1 = mem.ReadU16(c.V0 + 46);
                        }
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14292);
                        c.A2 = c.S4;
                        c.RA = 2149132844;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.S3 << 1;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.A3 = c.V0 + c.V1;
                        c.V1 = c.S1;
                        // Each of the 32 table indices gets its own cell in an 8-by-4 grid. For
                        // index 10 the column is (10&7)<<4 = 32, giving bytes 33 and 47. The row
                        // is (10&24)<<1 = 16, giving 145 and 159.
                        c.A0 = c.V1 & 7;
                        c.A0 = c.A0 << 4;
                        c.A1 = c.A0 | 1;
                        c.A0 = c.A0 | 15;
                        c.V1 = c.V1 & 24;
                        c.V1 = c.V1 << 1;
                        c.A2 = c.V1 | 129;
                        c.V1 = c.V1 | 143;
                        c.V0 = 26;
                        mem.WriteU16(c.A3 + 26, (ushort)(c.V0 & 0xFFFF));
                        // Field +14 is 464 plus the table index, so each index gets its own value.
                        c.V0 = c.S1 + 464;
                        mem.WriteU8(c.A3 + 49, (byte)(c.V1 & 0xFF));
                        mem.WriteU8(c.A3 + 37, (byte)(c.V1 & 0xFF));
                        c.V1 = 128;
                        mem.WriteU16(c.A3 + 14, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = 6;
                        mem.WriteU8(c.A3 + 36, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.A3 + 12, (byte)(c.A1 & 0xFF));
                        mem.WriteU8(c.A3 + 48, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.A3 + 24, (byte)(c.A0 & 0xFF));
                        mem.WriteU8(c.A3 + 25, (byte)(c.A2 & 0xFF));
                        mem.WriteU8(c.A3 + 13, (byte)(c.A2 & 0xFF));
                        mem.WriteU16(c.A3 + 38, (ushort)(c.V1 & 0xFFFF));
                        mem.WriteU16(c.A3 + 50, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        // The 128 stored at offset 124 is the blink countdown used at the exit.
                        mem.WriteU16(c.S0 + 124, (ushort)(c.V1 & 0xFFFF));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                        exitPath = ExitBlink;
                    }
                }
            }
            else if (target == 2149132988)
            {
                // This uses the same rise, landing and fall logic as the prize landing handler,
                // with a timer of 240, and then runs the blink step.
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 16;
                }
                else
                {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 - 7;
                    c.RA = 2149133036;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S0 + 12, (uint)(0 & 0xFFFFFFFF));
                    }
                }
                c.RA = 2149133068;
                MoveEntity_mar(c, m);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 + 7;
                c.RA = 2149133104;
                Dispatcher.Call(c, m, c.V0);
                bool landed = false;
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240;
                    }
                    else
                    {
                        c.V0 = 240;
                        mem.WriteU32(c.S0 + 8, (uint)(0 & 0xFFFFFFFF));
                        mem.WriteU32(c.S0 + 12, (uint)(0 & 0xFFFFFFFF));
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
                        landed = true;
                    }
                }
                if (!landed)
                {
                    c.RA = 2149133192;
                    FallEntity_mar(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3980;
                c.A1 = 2;
                c.RA = 2149133208;
                CheckFieldCollision_mar(c, m);
                exitPath = ExitBlink;
            }
            else if (target == 2149133216)
            {
                c.A0 = 1;
                c.RA = 2149133224;
                PrizeDropFall2_mar(c, m);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 32768;
                // While bit 15 of offset 48 is set, the table entry at offset 140 is set to 16 and
                // the timer holds. Otherwise, when the timer reaches 0 it reloads with 80 and the
                // step advances.
                if (c.V0 != 0)
                {
                    c.V1 = 16;
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
                    c.V0 = c.V0 << 1;
                    c.At = 2149187584;
                    c.At = c.At + c.V0;
                    mem.WriteU16(c.At - 20688, (ushort)(c.V1 & 0xFFFF));
                }
                else
                {
                    c.V1 = 16;
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                    c.V0 = c.V0 & 255;
                    if (c.V0 != 0)
                    {
                        c.V1 = 80;
                    }
                    else
                    {
                        c.V1 = 80;
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V1 & 0xFF));
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                exitPath = ExitBlink;
            }
            else if (target == 2149133324)
            {
                c.A0 = 1;
                c.RA = 2149133332;
                PrizeDropFall2_mar(c, m);
                c.V0 = mem.ReadU8(c.S0 + 128);
                // Decrement modulo 256; at 0 the drop is destroyed. Otherwise field +50 of the
                // record switches between 8 and 2 every two frames, following bit 1 of the new
                // count.
                c.A0 = c.V0 + 255;
                c.V0 = c.A0;
                mem.WriteU8(c.S0 + 128, (byte)(c.V0 & 0xFF));
                c.V0 = c.V0 & 255;
                if (c.V0 == 0)
                {
                    exitPath = ExitDestroy;
                }
                else
                {
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2;
                    if (c.V0 == 0)
                    {
                        c.V0 = 8;
                        c.V0 = 2;
                        mem.WriteU16(c.A3 + 50, (ushort)(c.V0 & 0xFFFF));
                    }
                    else
                    {
                        c.V0 = 8;
                        mem.WriteU16(c.A3 + 50, (ushort)(c.V0 & 0xFFFF));
                    }
                    exitPath = ExitBlink;
                }
            }
            else if (target == 2149133436)
            {
                // If the global word is nonzero, the record whose number sits in the next global
                // word is released first, and the word is then cleared.
                c.S1 = 2148073472;
                c.S1 = c.S1 + 29712;
                c.V0 = mem.ReadU32(c.S1);
                if (c.V0 != 0)
                {
                    c.A0 = 2148073472;
                    c.A0 = mem.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14412);
                    c.RA = 2149133488;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU32(c.S1, (uint)(0 & 0xFFFFFFFF));
                }
                c.V0 = 2147745792;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1660;
                c.RA = 2149133512;
                Dispatcher.Call(c, m, c.V0);
                // When S2 is below 169, the word at +0 of the 52-byte record S2 is used with A1 =
                // 0. From 169 up, the 32-byte record S2-169 is used with A1 = 2. That word goes to
                // BottomCornerText before the drop is destroyed.
                c.A0 = c.S2 & 65535;
                c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 1;
                    c.S2 = c.S2 - 169;
                    c.A0 = c.S2 & 65535;
                    c.A1 = 2;
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU32(c.V1 - 14284);
                    c.V0 = c.A0 << 5;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                }
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792;
                c.V1 = mem.ReadU32(c.V1 - 14260);
                c.S1 = mem.ReadU32(c.V0);
                c.RA = 2149133608;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1;
                c.RA = 2149133620;
                BottomCornerText_mar(c, m);
                exitPath = ExitDestroy;
            }
            else
            {
                Dispatcher.Call(c, m, c.V0);
                return;
            }
        }

        // The short exit restores only the three registers the prologue saved.
        if (exitPath == ExitShortFrame)
        {
            c.RA = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
            return;
        }
        if (exitPath == ExitDestroy)
        {
            c.A0 = c.S0;
            c.RA = 2149133628;
            DestroyEntity_mar(c, m);
        }
        // ExitLongFrame skips the blink step.
        if (exitPath != ExitLongFrame)
        {
            // From step 2 on, the count at 124 drops by one per frame until it reaches 0, never
            // going below, and is passed to BlinkItem.
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 124, (ushort)(c.V0 & 0xFFFF));
                }
                c.A1 = mem.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 2149133692;
                BlinkItem_mar(c, m);
            }
        }
        c.RA = mem.ReadU32(c.SP + 88);
        c.S5 = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
#endif
}
