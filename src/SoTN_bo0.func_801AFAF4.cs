/*
 * Two per-frame update routines for entities, each a block of memory reached through S0 whose
 * fields sit at fixed byte offsets, using MIPS-style conventions: arguments in A0–A2, results in
 * V0, and callee-saved registers spilled to a stack frame. func_801AFAF4 runs a step machine keyed
 * by the 16-bit value at +44 for an entity linked to another through the pointer at +164. It
 * swings the entity around a point 32 units above that linked entity, then steers it toward the
 * linked entity, and removes it once it strays past 512 in either coordinate. If bit 0x100 of the
 * flags at +52 is set on it or on the linked entity, it instead hands off to the routines at
 * 2149317988 and 2149312456, destroys itself and calls func_801C55AC. func_801AFF78 initializes
 * its entity and then counts the byte at +108 down by 2 per call, destroying the entity at zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0 {

    /// <summary>
    /// Steps 1 and 2 read the linked entity's position fresh each frame, so moving that entity
    /// moves the orbit centre and the homing target; steps other than 0–3 do nothing beyond the
    /// flag check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AFAF4(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        // Builds a 56-byte frame and saves S0–S6 and RA, because the calls below may overwrite
        // them; the same slots are restored at the single exit.
        c.SP -= 56;
        memory.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 52, c.RA);
        memory.WriteU32(c.SP + 48, c.S6);
        memory.WriteU32(c.SP + 44, c.S5);
        memory.WriteU32(c.SP + 40, c.S4);
        memory.WriteU32(c.SP + 36, c.S3);
        memory.WriteU32(c.SP + 32, c.S2);
        memory.WriteU32(c.SP + 28, c.S1);
        // S1 holds the linked entity from +164; every branch below reads its fields.
        c.S1 = memory.ReadU32(c.S0 + 164);
        c.V0 = memory.ReadU32(c.S1 + 52);
        c.V0 &= 256;
        // Copies the linked entity's 0x100 flag onto this entity, so the check below also fires
        // when only the linked entity carries it.
        if (c.V0 != 0)
        {
            c.V0 = memory.ReadU32(c.S0 + 52);
            c.V0 |= 256;
            memory.WriteU32(c.S0 + 52, c.V0);
        }
        c.V0 = memory.ReadU32(c.S0 + 52);
        c.V0 &= 256;
        if (c.V0 != 0)
        {
            c.V0 = 1;
            // A0 and A1 are two addresses 6016 bytes apart, passed as arguments to the call at
            // 2149317988.
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149251948;
            Dispatcher.Call(c, m, 2149317988);
            c.S1 = c.V0;
            // A zero result skips the hand-off call, but the entity is still destroyed below.
            if (c.S1 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149251972;
                Dispatcher.Call(c, m, 2149312456);
                c.V0 = 2;
                // Stores 2 into the +48 field of the entity returned by the call, after passing it
                // with this entity to the call at 2149312456.
                memory.WriteU16(c.S1 + 48, (ushort)c.V0);
            }
            c.A0 = c.S0;
            c.RA = 2149251988;
            // Destruction always precedes func_801C55AC(1614) on this path, whichever way the null
            // check went.
            DestroyEntity_bo0(c, m);
            c.A0 = 1614;
            c.RA = 2149251996;
            func_801C55AC(c, m);
        }
        else
        {
            c.V0 = 1;
            c.V1 = memory.ReadU16(c.S0 + 44);
            // Step 1: orbit around a pivot 32 units above the linked entity while the radius
            // shrinks.
            if (c.V1 == c.V0)
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
                c.A0 = 2149056512;
                c.A0 += 3384;
                c.A1 = c.S0;
                c.RA = 2149252212;
                BO0_AnimateEntity(c, m);
                c.S1 = memory.ReadU32(c.S0 + 164);
                // S6 and V1 are this entity's X and Y as signed 16-bit values; S4 and S5 are the
                // linked entity's X and Y.
                c.S6 = (uint)(short)memory.ReadU16(c.S0 + 2);
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 6);
                c.S5 = memory.ReadU16(c.S1 + 6);
                c.S4 = memory.ReadU16(c.S1 + 2);
                // S5 becomes the pivot Y; S3 = own Y − pivot Y and S2 = own X − linked X give the
                // offset from the pivot.
                c.V0 = c.S5 - 32;
                c.S5 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S3 = c.V1 - c.V0;
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 2);
                // Y is negated before ratan2, so the angle grows as the entity rises above the
                // pivot.
                c.A0 = 0 - c.S3;
                c.S2 = c.S6 - c.V0;
                c.A1 = c.S2;
                c.RA = 2149252272;
                SoTN_main.ratan2(c, m);
                c.V1 = memory.ReadU16(c.S1 + 20);
                // The linked entity's +20 field chooses the turn direction: nonzero adds 16 to the
                // angle, zero subtracts 16.
                if (c.V1 != 0)
                {
                    c.S1 = c.V0 + 16;
                }
                else
                {
                    c.S1 = c.V0 - 16;
                }

                // Squares both offsets for the distance; only the low 32 bits of each product go
                // on to SquareRoot0.
                var product64_0 = (long)(int)c.S2 * (long)(int)c.S2;
                c.LO = (uint)product64_0;
                c.HI = (uint)(product64_0 >> 32);
                c.V0 = c.LO;
                var product64_1 = (long)(int)c.S3 * (long)(int)c.S3;
                c.LO = (uint)product64_1;
                c.HI = (uint)(product64_1 >> 32);
                c.A0 = c.LO;
                c.A0 = c.V0 + c.A0;
                c.RA = 2149252332;
                SoTN_main.SquareRoot0(c, m);
                c.V1 = c.S1 << 16;
                c.S2 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S2;
                // The new radius is the current distance minus 2, so a distance of 40 yields 38
                // and the entity spirals inward by 2 per frame.
                c.S1 = c.V0 - 2;
                c.RA = 2149252352;
                SoTN_main.rcos(c, m);
                var product64_2 = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product64_2;
                c.HI = (uint)(product64_2 >> 32);
                c.V0 = c.LO;
                // Adding 4095 to a negative product before the shift makes the divide by 4096
                // round toward zero: −100 becomes 0 instead of −1.
                if ((int)c.V0 < 0)
                {
                    c.V0 += 4095;
                }

                c.V0 = (uint)((int)c.V0 >> 12);
                // New X = linked X + radius·cos(angle)/4096, written as a 16-bit value.
                c.V0 = c.S4 + c.V0;
                memory.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.A0 = c.S2;
                c.RA = 2149252392;
                SoTN_main.rsin(c, m);
                var product64_3 = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product64_3;
                c.HI = (uint)(product64_3 >> 32);
                c.V1 = c.LO;
                if ((int)c.V1 < 0)
                {
                    c.V1 += 4095;
                }

                c.V0 = memory.ReadU16(c.S0 + 48);
                var product64_4 = (long)(int)c.S1 * (long)(int)c.V0;
                c.LO = (uint)product64_4;
                c.HI = (uint)(product64_4 >> 32);
                c.V0 = (uint)((int)c.V1 >> 12);
                // New Y = pivot Y − radius·sin(angle)/4096, the minus matching the negated dy
                // given to ratan2.
                c.V0 = c.S5 - c.V0;
                memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.V0 = c.LO;
                // +26 = radius × the +48 field + 256; for radius 38 and +48 of 3 that is 370.
                c.V0 += 256;
                memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The compare uses the sign-extended 16-bit value, so only values from 769 to
                // 32767 are replaced by 768; negative values pass unchanged.
                c.V0 = (int)c.V0 < 769 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.V0 = 768;
                }
                else
                {
                    c.V0 = 768;
                    memory.WriteU16(c.S0 + 26, (ushort)c.V0);
                }

                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2);
                c.V1 = memory.ReadU16(c.S0 + 26);
                // Facing flag +20 is set to 1 when X did not increase this frame and to 0 when it
                // did; +28 receives the same value as +26.
                c.S6 = c.V0 - c.S6;
                if ((int)c.S6 <= 0)
                {
                    memory.WriteU16(c.S0 + 28, (ushort)c.V1);
                    c.V0 = 1;
                    memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 28, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 20, (ushort)0);
                }

                // Once the radius drops below 8, the entity takes a random byte into +168, sets
                // +22 to 521, +60 to 3 and +25 to 0, and moves to step 2.
                c.V0 = (int)c.S1 < 8 ? 1U : 0;
                if (c.V0 != 0)
                {
                    c.RA = 2149252528;
                    Random_bo0(c, m);
                    c.V1 = memory.ReadU16(c.S0 + 44);
                    memory.WriteU8(c.S0 + 168, (byte)c.V0);
                    c.V0 = 521;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 3;
                    memory.WriteU16(c.S0 + 60, (ushort)c.V0);
                    memory.WriteU8(c.S0 + 25, (byte)0);
                    c.V1 += 1;
                    memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                }
            }
            else
            {
                c.V0 = c.V1 < 2 ? 1U : 0;
                if (c.V0 != 0)
                {
                    // Step 0: one-time setup, after which +44 is not advanced here.
                    if (c.V1 == 0)
                    {
                        c.A0 = 2149056512;
                        c.A0 += 1752;
                        c.RA = 2149252088;
                        BO0_InitializeEntity(c, m);
                        c.S1 = memory.ReadU32(c.S0 + 164);
                        c.V0 = 1;
                        memory.WriteU16(c.S0 + 60, (ushort)0);
                        memory.WriteU16(c.S0 + 16, (ushort)c.V0);
                        memory.WriteU16(c.S0 + 18, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 36);
                        c.V1 = 537;
                        memory.WriteU16(c.S0 + 22, (ushort)c.V1);
                        // +36 is set 2 above the linked entity's +36.
                        c.V0 += 2;
                        memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.RA = 2149252132;
                        Random_bo0(c, m);
                        c.V0 &= 3;
                        c.V1 = memory.ReadU16(c.S0 + 48);
                        // +128 = 14 × (+48 + 1), computed as ((v<<3) − v)<<1; +48 = 2 gives 42.
                        // This uses +48 before it is replaced by a random value from 0 to 3 below.
                        c.V0 <<= 1;
                        memory.WriteU16(c.S0 + 80, (ushort)c.V0);
                        c.V1 += 1;
                        c.V0 = c.V1 << 3;
                        c.V0 -= c.V1;
                        c.V1 = memory.ReadU8(c.S0 + 25);
                        c.V0 <<= 1;
                        memory.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V1 |= 3;
                        memory.WriteU8(c.S0 + 25, (byte)c.V1);
                        c.RA = 2149252184;
                        Random_bo0(c, m);
                        c.V0 &= 3;
                        memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                    }
                }
                else
                {
                    c.V0 = 2;
                    // Step 2: steer toward the linked entity at speed 16 until a countdown
                    // expires.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        c.A0 = 2149056512;
                        c.A0 += 3384;
                        // S1 is read before the calls so it stays valid as the target for the rest
                        // of this step.
                        c.S1 = memory.ReadU32(c.S0 + 164);
                        c.A1 = c.S0;
                        c.RA = 2149252588;
                        BO0_AnimateEntity(c, m);
                        c.RA = 2149252596;
                        func_801BF8A8(c, m);
                        c.V0 = memory.ReadU32(c.S0 + 8);
                        // A non-positive signed word at +8 clears +20 and places +36 2 below the
                        // linked entity's; otherwise +20 is 1 and +36 is 2 above.
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 1;
                            memory.WriteU16(c.S0 + 20, (ushort)0);
                            c.V0 = memory.ReadU16(c.S1 + 36);
                            c.V0 -= 2;
                        }
                        else
                        {
                            c.V0 = 1;
                            memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                            c.V0 = memory.ReadU16(c.S1 + 36);
                            c.V0 += 2;
                        }

                        memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.S4 = memory.ReadU16(c.S1 + 2);
                        c.A0 = memory.ReadU16(c.S0 + 2);
                        c.S5 = memory.ReadU16(c.S1 + 6);
                        c.A1 = memory.ReadU16(c.S0 + 6);
                        // dx and dy point from this entity to the linked one and are sign-extended
                        // so wrapped 16-bit differences stay signed.
                        c.A0 = c.S4 - c.A0;
                        c.A0 <<= 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 - c.A1;
                        c.A1 <<= 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 2149252692;
                        BO0_Ratan2Shifted(c, m);
                        c.A0 = 2;
                        c.A1 = memory.ReadU8(c.S0 + 168);
                        c.A2 = c.V0 & 255;
                        c.RA = 2149252708;
                        // The heading in +168 turns toward the target angle by a step of at most 2
                        // per frame, as the argument of 2 suggests.
                        BO0_AdjustValueWithinThreshold(c, m);
                        memory.WriteU8(c.S0 + 168, (byte)c.V0);
                        c.A0 = memory.ReadU8(c.S0 + 168);
                        c.A1 = 16;
                        c.RA = 2149252724;
                        BO0_SetEntityVelocityFromAngle(c, m);
                        c.V0 = memory.ReadU8(c.S1 + 132);
                        // The countdown at +128 only runs while the linked entity's byte at +132
                        // is nonzero.
                        if (c.V0 != 0)
                        {
                            c.V0 = memory.ReadU16(c.S0 + 128);
                            c.V0 -= 1;
                            memory.WriteU16(c.S0 + 128, (ushort)c.V0);
                            // Only the low 16 bits are tested, matching the 16-bit store just
                            // above.
                            c.V0 <<= 16;
                            if (c.V0 == 0)
                            {
                                // When the countdown hits zero, the heading comes from the angle
                                // toward the entity at this fixed address, at speed 32, and the
                                // step advances to 3.
                                c.A1 = 2147942400;
                                c.A1 += 13272;
                                c.A0 = c.S0;
                                c.RA = 2149252784;
                                BO0_GetAngleBetweenEntitiesShifted(c, m);
                                c.A0 = c.V0 & 255;
                                c.A1 = 32;
                                c.RA = 2149252796;
                                BO0_SetEntityVelocityFromAngle(c, m);
                                c.V0 = memory.ReadU16(c.S0 + 44);
                                c.V0 += 1;
                                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                            }
                        }
                    }
                    else
                    {
                        c.V0 = 3;
                        // Step 3: keep moving, update facing, and destroy once out of range.
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 2149056512;
                            c.A0 += 3384;
                            c.A1 = c.S0;
                            c.RA = 2149252832;
                            BO0_AnimateEntity(c, m);
                            c.RA = 2149252840;
                            func_801BF8A8(c, m);
                            c.V0 = memory.ReadU32(c.S0 + 8);
                            // The facing mapping is the reverse of step 2: a non-positive +8 sets
                            // +20 to 1 here.
                            if ((int)c.V0 <= 0)
                            {
                                c.V0 = 1;
                                memory.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            else
                            {
                                c.V0 = 1;
                                memory.WriteU16(c.S0 + 20, (ushort)0);
                            }

                            c.V0 = (uint)(short)memory.ReadU16(c.S0 + 2);
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = 0 - c.V0;
                            }

                            // Stays alive only while |X| ≤ 512 and |Y| ≤ 512; a failing X test
                            // leaves V0 at 0, so Y is not checked.
                            c.V0 = (int)c.V0 < 513 ? 1U : 0;
                            if (c.V0 != 0)
                            {
                                c.V0 = (uint)(short)memory.ReadU16(c.S0 + 6);
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = 0 - c.V0;
                                }

                                c.V0 = (int)c.V0 < 513 ? 1U : 0;
                            }

                            if (c.V0 == 0)
                            {
                                c.A0 = c.S0;
                                c.RA = 2149252940;
                                DestroyEntity_bo0(c, m);
                            }
                        }
                    }
                }
            }
        }

        // Restores the registers saved in the prologue and releases the frame; every path,
        // including destruction, ends here.
        c.RA = memory.ReadU32(c.SP + 52);
        c.S6 = memory.ReadU32(c.SP + 48);
        c.S5 = memory.ReadU32(c.SP + 44);
        c.S4 = memory.ReadU32(c.SP + 40);
        c.S3 = memory.ReadU32(c.SP + 36);
        c.S2 = memory.ReadU32(c.SP + 32);
        c.S1 = memory.ReadU32(c.SP + 28);
        c.S0 = memory.ReadU32(c.SP + 24);
        c.SP += 56;

    }

    /// <summary>
    /// On step 0 it initializes and sets +22 to 535, +25 to 8, +108 to 128, +60 to 0, +24 to 48,
    /// copies +48 into +86 and lowers +36 by 2. The +108 countdown then runs on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AFF78(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.SP -= 24;
        memory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20, c.RA);
        c.V0 = memory.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 2149056512;
            c.A0 += 1740;
            c.RA = 2149253032;
            BO0_InitializeEntity(c, m);
            // Both fields are read before the writes, so +86 gets the old +48 and +36 ends 2 below
            // its prior value.
            c.A0 = memory.ReadU16(c.S0 + 48);
            c.V1 = memory.ReadU16(c.S0 + 36);
            c.V0 = 535;
            memory.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 8;
            memory.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 128;
            memory.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 48;
            memory.WriteU16(c.S0 + 60, (ushort)0);
            memory.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V1 -= 2;
            memory.WriteU16(c.S0 + 86, (ushort)c.A0);
            memory.WriteU16(c.S0 + 36, (ushort)c.V1);
        }

        c.V0 = memory.ReadU8(c.S0 + 108);
        // Adding 254 to a byte is the same as subtracting 2 modulo 256. Starting from 128, the
        // value is 126 after the first call and reaches 0 on the 64th.
        c.V0 += 254;
        memory.WriteU8(c.S0 + 108, (byte)c.V0);
        c.V0 = memory.ReadU8(c.S0 + 108);
        // The zero test reads the stored byte back, so wraparound from the addition is already
        // applied.
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 2149253128;
            DestroyEntity_bo0(c, m);
        }

        c.RA = memory.ReadU32(c.SP + 20);
        c.S0 = memory.ReadU32(c.SP + 16);
        c.SP += 24;

    }

}
