/*
 * Each method runs guest code against a shared CpuContext and memory. Arguments arrive in A0–A2
 * and results leave in V0, and each method saves and restores the S registers and RA it uses in a
 * stack frame carved from SP. BO7_UnkCollisionFunc4 probes around the record pointed to by the
 * word at 0x80070000 - 15432, using a routine fetched from the word at 0x80040000 - 14404; it then
 * adjusts the record's position and velocity words and returns a packed byte of direction and flag
 * bits. BO7_EntityIntenseExplosion and BO7_InitializeUnkEntity set an entity up while its halfword
 * +44 is zero and otherwise step it until they destroy it. BO7_MakeExplosions allocates up to six
 * entities and builds each from that same global record through BO7_CreateEntityFromEntity, while
 * BO7_MakeEntityFromId resets a target entity and copies selected fields from a source into it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo7
{
    /// <summary>
    /// Returns in V0 a byte built from four parts: the direction left in S0 (0–3), 0x80 or 0x40 in
    /// S2 from whichever correction ran, and 4/8/12 in S4 and 16/32 in S5 taken from flag bits of
    /// the buffer halfword kept after the first probe. The low two bits of the A0 argument choose
    /// the case: cases 0 and 1 shift the halfword at +6 and work on the words at +0/+8, while cases
    /// 2 and 3 shift the halfword at +2 and work on +4/+12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_UnkCollisionFunc4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // 88-byte frame: S0–S5 and RA are saved at SP+56..80 and reloaded at the end, and SP+0x10
        // onward is the buffer handed to every probe call.
        c.SP = c.SP - 88;
        a.WriteU32(c.SP + 56, c.S0);
        // The argument is kept in S0 because the call below may change A0; S0 is later reused as
        // the direction code that the result starts from.
        c.S0 = c.A0;
        a.WriteU32(c.SP + 80, c.RA);
        a.WriteU32(c.SP + 76, c.S5);
        a.WriteU32(c.SP + 72, c.S4);
        a.WriteU32(c.SP + 68, c.S3);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        c.RA = 0x8019E1C4;
        func_80199E14(c, m);
        // S1, S2, S4 and S5 start at zero, so paths that stop after the first probe add nothing
        // from flags; S1 is only set when a second probe runs.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // S0 is masked to 0–3, and V1 takes the same value to pick one of four cases: 1 is handled
        // first, then 0, 2 and 3 below.
        c.S0 = c.S0 & 0x3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 1;
        c.S1 = 0;
        if (c.V1 == c.V0)
        {
            // First probe for case 1: the halfword at +6 is lowered by 3 and written back, then
            // passed sign-extended in A1 with the halfword at +2 in A0, A2 pointing at the stack
            // buffer and A3 zero.
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.V0 = unchecked((uint)(int)(0x80070000));
            c.V0 = a.ReadU32(c.V0 - 15432);
            // S3 keeps the address of the word holding the probe routine, so the second probe in
            // this branch reloads the routine from it without recomputing.
            c.S3 = unchecked((uint)(int)(0x80040000));
            c.S3 = c.S3 - 14404;
            c.A1 = a.ReadU16(c.V0 + 6);
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
            c.A1 = c.A1 - 3;
            a.WriteU16(c.V0 + 6, (ushort)c.A1);
            // Shifting left 16 then arithmetic right 16 sign-extends the 16-bit value: a halfword
            // of 2 lowered by 3 becomes 0xFFFF and is passed as -1, not 65535.
            c.A1 = c.A1 << 16;
            c.V0 = a.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x8019E360;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 0x10);
            // A zero first word in the buffer sends the record back along X and turns its X
            // velocity into Y velocity.
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 0x10;
                BackOffX();
                // BackOffX has already made the X velocity non-negative, so this leaves Y at minus
                // its old magnitude: an X velocity of -5 or 5 both end as Y = -5 and X = 0.
                TransferNegatedVelocityXToY();
            }
            else
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.V0 = unchecked((uint)(int)(0x80070000));
                c.V0 = a.ReadU32(c.V0 - 15432);
                // The first halfword of the buffer is kept in S1 as the flag source for the bits
                // added at the end.
                c.S1 = a.ReadU16(c.SP + 0x10);
                c.V1 = a.ReadU16(c.SP + 0x30);
                c.A1 = a.ReadU16(c.V0 + 6);
                c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                // The buffer halfword at SP+0x30 is added to the +6 halfword, and the second probe
                // is made 4 beyond the updated value.
                c.A1 = c.A1 + c.V1;
                a.WriteU16(c.V0 + 6, (ushort)c.A1);
                c.A1 = c.A1 + 4;
                c.A1 = c.A1 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8019E3AC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10);
                // Bit 0x2 of the second probe's first word decides whether velocity is redirected;
                // without it S0 stays 1 and S2 stays 0.
                c.V0 = c.V0 & 0x2;
                if (c.V0 != 0)
                {
                    c.V1 = unchecked((uint)(int)(0x80070000));
                    c.V1 = a.ReadU32(c.V1 - 15432);
                    c.V0 = a.ReadU32(c.V1 + 8);
                    c.S2 = 0x40;
                    // A non-positive X velocity is negated and the direction becomes 3, while a
                    // positive one is left as is with direction 2, so the transfer below moves its
                    // magnitude into Y.
                    if ((int)c.V0 <= 0)
                    {
                        c.S0 = 3;
                        c.V0 = 0u - c.V0;
                        a.WriteU32(c.V1 + 8, c.V0);
                    }
                    else
                    {
                        c.S0 = 2;
                    }
                    TransferVelocityXToY();
                }
            }
        }
        else
        {
            // V1 is 0, 2 or 3 here since 1 was taken above; this test separates 0 from 2 and 3.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A2 = c.SP + 0x10;
                if (c.V1 == 0)
                {
                    c.A3 = 0;
                    c.V0 = unchecked((uint)(int)(0x80070000));
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.S3 = unchecked((uint)(int)(0x80040000));
                    c.S3 = c.S3 - 14404;
                    c.A1 = a.ReadU16(c.V0 + 6);
                    c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                    // Case 0 mirrors case 1 in the other direction: +6 is raised by 3 before the
                    // first probe, and the second probe uses the halfword at SP+0x28 and subtracts
                    // 4 instead of adding it.
                    c.A1 = c.A1 + 3;
                    a.WriteU16(c.V0 + 6, (ushort)c.A1);
                    c.A1 = c.A1 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.RA = 0x8019E254;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x10);
                    if (c.V0 == 0)
                    {
                        c.A2 = c.SP + 0x10;
                        BackOffX();
                        // After BackOffX the X velocity is non-negative, so Y receives its
                        // magnitude with the opposite sign to case 1.
                        TransferVelocityXToY();
                    }
                    else
                    {
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.V0 = unchecked((uint)(int)(0x80070000));
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.S1 = a.ReadU16(c.SP + 0x10);
                        c.V1 = a.ReadU16(c.SP + 0x28);
                        c.A1 = a.ReadU16(c.V0 + 6);
                        c.A0 = (uint)(short)a.ReadU16(c.V0 + 2);
                        c.A1 = c.A1 + c.V1;
                        a.WriteU16(c.V0 + 6, (ushort)c.A1);
                        c.A1 = c.A1 - 4;
                        c.A1 = c.A1 << 16;
                        c.V0 = a.ReadU32(c.S3);
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.RA = 0x8019E2A0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 0x10);
                        c.V0 = c.V0 & 0x2;
                        if (c.V0 != 0)
                        {
                            c.V1 = unchecked((uint)(int)(0x80070000));
                            c.V1 = a.ReadU32(c.V1 - 15432);
                            c.V0 = a.ReadU32(c.V1 + 8);
                            c.S2 = 0x40;
                            if ((int)c.V0 <= 0)
                            {
                                c.S0 = 3;
                                c.V0 = 0u - c.V0;
                                a.WriteU32(c.V1 + 8, c.V0);
                            }
                            else
                            {
                                c.S0 = 2;
                            }
                            // The negated transfer makes Y the negative of the now non-negative X
                            // value, the reverse of case 1's second-probe path.
                            TransferNegatedVelocityXToY();
                        }
                    }
                }
            }
            else if (c.V1 == 2)
            {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.V0 = unchecked((uint)(int)(0x80070000));
                c.V0 = a.ReadU32(c.V0 - 15432);
                c.S3 = unchecked((uint)(int)(0x80040000));
                c.S3 = c.S3 - 14404;
                // Case 2 works on the other axis: the halfword at +2 is raised by 3 and passed in
                // A0, while +6 is passed sign-extended in A1.
                c.A0 = a.ReadU16(c.V0 + 2);
                c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                c.A0 = c.A0 + 3;
                a.WriteU16(c.V0 + 2, (ushort)c.A0);
                c.A0 = c.A0 << 16;
                c.V0 = a.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019E4A0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 0x10);
                if (c.V0 == 0)
                {
                    c.A2 = c.SP + 0x10;
                    BackOffY();
                    TransferVelocityYToX();
                }
                else
                {
                    c.A2 = c.SP + 0x10;
                    c.A3 = 0;
                    c.V0 = unchecked((uint)(int)(0x80070000));
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.S1 = a.ReadU16(c.SP + 0x10);
                    // Case 2 adds the halfword at SP+0x24 to +2, and its second probe is made 4
                    // below the result.
                    c.V1 = a.ReadU16(c.SP + 0x24);
                    c.A0 = a.ReadU16(c.V0 + 2);
                    c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                    c.A0 = c.A0 + c.V1;
                    a.WriteU16(c.V0 + 2, (ushort)c.A0);
                    c.A0 = c.A0 - 4;
                    c.A0 = c.A0 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019E4EC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x10);
                    // On this axis bit 0x1, not 0x2, of the probe result decides the redirect; the
                    // word at +12 is the velocity tested and negated, giving directions 1 and 0.
                    c.V0 = c.V0 & 0x1;
                    if (c.V0 != 0)
                    {
                        c.V1 = unchecked((uint)(int)(0x80070000));
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.V0 = a.ReadU32(c.V1 + 12);
                        c.S2 = 0x40;
                        if ((int)c.V0 <= 0)
                        {
                            c.S0 = 1;
                            c.V0 = 0u - c.V0;
                            a.WriteU32(c.V1 + 12, c.V0);
                        }
                        else
                        {
                            c.S0 = 0;
                        }
                        TransferNegatedVelocityYToX();
                    }
                }
            }
            else
            {
                c.A2 = c.SP + 0x10;
                if (c.V1 == 3)
                {
                    c.A3 = 0;
                    c.V0 = unchecked((uint)(int)(0x80070000));
                    c.V0 = a.ReadU32(c.V0 - 15432);
                    c.S3 = unchecked((uint)(int)(0x80040000));
                    c.S3 = c.S3 - 14404;
                    c.A0 = a.ReadU16(c.V0 + 2);
                    c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                    // Case 3 lowers +2 by 3, takes the halfword at SP+0x2C and probes 4 beyond the
                    // result, mirroring case 2.
                    c.A0 = c.A0 - 3;
                    a.WriteU16(c.V0 + 2, (ushort)c.A0);
                    c.A0 = c.A0 << 16;
                    c.V0 = a.ReadU32(c.S3);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x8019E5A8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 0x10);
                    if (c.V0 == 0)
                    {
                        c.A2 = c.SP + 0x10;
                        BackOffY();
                        TransferNegatedVelocityYToX();
                    }
                    else
                    {
                        c.A2 = c.SP + 0x10;
                        c.A3 = 0;
                        c.V0 = unchecked((uint)(int)(0x80070000));
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.S1 = a.ReadU16(c.SP + 0x10);
                        c.V1 = a.ReadU16(c.SP + 0x2C);
                        c.A0 = a.ReadU16(c.V0 + 2);
                        c.A1 = (uint)(short)a.ReadU16(c.V0 + 6);
                        c.A0 = c.A0 + c.V1;
                        a.WriteU16(c.V0 + 2, (ushort)c.A0);
                        c.A0 = c.A0 + 4;
                        c.A0 = c.A0 << 16;
                        c.V0 = a.ReadU32(c.S3);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.RA = 0x8019E5F4;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 0x10);
                        c.V0 = c.V0 & 0x1;
                        if (c.V0 != 0)
                        {
                            c.V1 = unchecked((uint)(int)(0x80070000));
                            c.V1 = a.ReadU32(c.V1 - 15432);
                            c.V0 = a.ReadU32(c.V1 + 12);
                            c.S2 = 0x40;
                            if ((int)c.V0 <= 0)
                            {
                                c.S0 = 1;
                                c.V0 = 0u - c.V0;
                                a.WriteU32(c.V1 + 12, c.V0);
                            }
                            else
                            {
                                c.S0 = 0;
                            }
                            TransferVelocityYToX();
                        }
                    }
                }
            }
        }
        // Later tests overwrite earlier ones: with S1 = 0x9000, S4 is first 4 then 8; likewise
        // 0x4000 wins over 0x800 for S5.
        c.V0 = c.S1 & 0x8000;
        if (c.V0 != 0)
            c.S4 = 4;
        c.V0 = c.S1 & 0x1000;
        if (c.V0 != 0)
            c.S4 = 8;
        c.V0 = c.S1 & 0x2000;
        if (c.V0 != 0)
            c.S4 = 12;
        c.V0 = c.S1 & 0x800;
        if (c.V0 != 0)
            c.S5 = 32;
        c.V0 = c.S1 & 0x4000;
        if (c.V0 != 0)
            c.S5 = 16;
        // The parts occupy separate bits, so the sum acts as an OR: direction 2, S2 = 0x40 and S4
        // = 8 give 74 (0x4A), returned in V0 masked to a byte.
        c.V0 = c.S0 + c.S2;
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // V0 is not among the restored registers, so the result survives the frame teardown.
        c.RA = a.ReadU32(c.SP + 0x50);
        c.S5 = a.ReadU32(c.SP + 0x4C);
        c.S4 = a.ReadU32(c.SP + 0x48);
        c.S3 = a.ReadU32(c.SP + 0x44);
        c.S2 = a.ReadU32(c.SP + 0x40);
        c.S1 = a.ReadU32(c.SP + 0x3C);
        c.S0 = a.ReadU32(c.SP + 0x38);
        c.SP = c.SP + 88;

        // Subtracts the X velocity word at +8 from the position word at +0 and sets S2 to 0x80. A
        // non-positive velocity is negated and gives direction 2; a positive one gives direction
        // 3. Example: position 0x100000 with velocity -0x8000 becomes 0x108000, and the velocity
        // becomes 0x8000.
        void BackOffX()
        {
            c.A0 = unchecked((uint)(int)(0x80070000));
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = a.ReadU32(c.A0);
            c.V1 = a.ReadU32(c.A0 + 8);
            c.A1 = a.ReadU32(c.A0 + 8);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.A0, c.V0);
            if ((int)c.A1 <= 0)
            {
                c.S0 = 2;
                c.V0 = 0u - c.A1;
                a.WriteU32(c.A0 + 8, c.V0);
            }
            else
            {
                c.S0 = 3;
            }
        }

        // Same as BackOffX on the Y words at +4 and +12: a non-positive velocity is negated and
        // gives direction 0, otherwise the direction is 1.
        void BackOffY()
        {
            c.A0 = unchecked((uint)(int)(0x80070000));
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.S2 = 0x80;
            c.V0 = a.ReadU32(c.A0 + 4);
            c.V1 = a.ReadU32(c.A0 + 12);
            c.A1 = a.ReadU32(c.A0 + 12);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.A0 + 4, c.V0);
            if ((int)c.A1 <= 0)
            {
                c.S0 = 0;
                c.V0 = 0u - c.A1;
                a.WriteU32(c.A0 + 12, c.V0);
            }
            else
            {
                c.S0 = 1;
            }
        }

        // Reads +8 into V1 before zeroing it so the value can still be stored into +12.
        void TransferVelocityXToY()
        {
            c.V0 = unchecked((uint)(int)(0x80070000));
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.V1 = a.ReadU32(c.V0 + 8);
            a.WriteU32(c.V0 + 8, 0);
            a.WriteU32(c.V0 + 12, c.V1);
        }

        // Like TransferVelocityXToY but stores the two's-complement negation, so +12 ends as -(+8)
        // and +8 as zero.
        void TransferNegatedVelocityXToY()
        {
            c.V1 = unchecked((uint)(int)(0x80070000));
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 8);
            a.WriteU32(c.V1 + 8, 0);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 12, c.V0);
        }

        // Moves the Y velocity word at +12 into +8 and clears +12.
        void TransferVelocityYToX()
        {
            c.V0 = unchecked((uint)(int)(0x80070000));
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.V1 = a.ReadU32(c.V0 + 12);
            a.WriteU32(c.V0 + 12, 0);
            a.WriteU32(c.V0 + 8, c.V1);
        }

        // Stores the negated +12 into +8 and clears +12.
        void TransferNegatedVelocityYToX()
        {
            c.V1 = unchecked((uint)(int)(0x80070000));
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = a.ReadU32(c.V1 + 12);
            a.WriteU32(c.V1 + 12, 0);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.V1 + 8, c.V0);
        }
    }

    /// <summary>
    /// The entity pointer arrives in A0 and is kept in S0. While halfword +44 is zero the method
    /// sets the entity up; otherwise each call raises the counter at +82, lowers the word at +4 by
    /// 0x4000 and bumps +86 on even counts, destroying the entity once the counter reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_EntityIntenseExplosion(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            // BO7_InitializeEntity receives the address 0x80180000 + 1024 in A0; the entity
            // pointer stays in S0 for the writes that follow.
            c.A0 = unchecked((uint)(int)(0x80180000));
            c.A0 = c.A0 + 1024;
            c.RA = 0x8019E74C;
            BO7_InitializeEntity(c, m);
            c.V0 = 33136;
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            // Bits 0xF0 of halfword +48 select the second set of values: +22 becomes 33173 and
            // byte +24 becomes 16, instead of 33136 and 48.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V1 = 48;
            c.V0 = c.V0 & 0xF0;
            a.WriteU8(c.S0 + 24, (byte)c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 33173;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S0 + 24, (byte)c.V0);
            }
            // Bits 8–15 of +48, when non-zero, replace +36, and 8 is added either way: +48 =
            // 0x0310 sets +36 to 3 and then 11.
            c.V0 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0xFF00;
            c.V0 = c.V0 >> 8;
            if (c.V0 != 0)
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 8;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
        }
        else
        {
            c.V0 = a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 82, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 4);
            // The counter is re-read after the increment, so the parity test sees the new value:
            // +86 grows on counts 2, 4, 6 and so on.
            c.V1 = a.ReadU16(c.S0 + 82);
            c.V0 = c.V0 - 0x4000;
            c.V1 = c.V1 & 1;
            a.WriteU32(c.S0 + 4, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = a.ReadU16(c.S0 + 86);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
            // Signed compare of the counter with 37: counts up to 36 keep the entity, and the call
            // that makes it 37 passes the entity in A0 to DestroyEntity_bo7.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
            c.V0 = ((int)c.V0 < 37) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019E808;
                DestroyEntity_bo7(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// The entity arrives in A0 and is kept in S0. The call that sees a zero halfword at +44 sets
    /// fields and increments +44 so later calls skip setup. Those later calls run func_80199E14 and
    /// BO7_AnimateEntity, and destroy the entity when the latter returns zero in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_InitializeUnkEntity(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = unchecked((uint)(int)(0x80180000));
            c.A0 = c.A0 + 1024;
            c.RA = 0x8019E84C;
            BO7_InitializeEntity(c, m);
            c.V0 = 240;
            a.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            a.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36);
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + 16;
            a.WriteU16(c.S0 + 36, (ushort)c.V0);
            // A non-zero halfword at +48 is copied into +22 as is; zero falls back to 33120.
            if (c.V1 != 0)
            {
                c.V0 = a.ReadU16(c.S0 + 48);
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            else
            {
                c.V0 = 33120;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
        else
        {
            // A0 still holds the entity pointer from entry, since nothing has changed it, so
            // func_80199E14 receives it.
            c.RA = 0x8019E8B4;
            func_80199E14(c, m);
            // BO7_AnimateEntity takes the address 0x80180000 + 4772 in A0 and the entity in A1.
            c.A0 = unchecked((uint)(int)(0x80180000));
            c.A0 = c.A0 + 4772;
            c.A1 = c.S0;
            c.RA = 0x8019E8C4;
            BO7_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019E8D4;
                DestroyEntity_bo7(c, m);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Takes an id in A0, a source entity in A1 and a target in A2. The target is passed to
    /// DestroyEntity_bo7 first, so whatever that call does to it happens before the fields below
    /// are written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_MakeEntityFromId(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A2;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 28, c.RA);
        c.A0 = c.S1;
        c.RA = 0x8019E910;
        DestroyEntity_bo7(c, m);
        // The id's low 16 bits are stored at +38 and, times four, index the word table at
        // 0x80180000 + 864: id 5 reads the word at 0x80180000 + 884 and stores it at +40.
        a.WriteU16(c.S1 + 38, (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = unchecked((uint)(int)(0x80180000));
        c.At = c.At + c.S0;
        c.V0 = a.ReadU32(c.At + 864);
        a.WriteU32(c.S1 + 40, c.V0);
        // Copies halfwords +2, +6, +90, +36 and +84 from source to target and writes the fixed
        // word 0xCD002000 (0xCD000000 with 0x2000 set) at +52.
        c.V0 = a.ReadU16(c.S2 + 2);
        a.WriteU16(c.S1 + 2, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 6);
        a.WriteU16(c.S1 + 6, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 90);
        a.WriteU16(c.S1 + 90, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 36);
        c.V1 = 0xCD000000;
        a.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S2 + 84);
        c.V1 = c.V1 | 0x2000;
        a.WriteU32(c.S1 + 52, c.V1);
        a.WriteU16(c.S1 + 84, (ushort)c.V0);
        c.V1 = a.ReadU16(c.S2 + 22);
        // When bit 0x8000 of the source's +22 is set, the target's +22 is taken from the source's
        // +106 instead.
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S2 + 106);
            a.WriteU16(c.S1 + 22, (ushort)c.V0);
        }
        else
        {
            a.WriteU16(c.S1 + 22, (ushort)c.V1);
        }
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Draws two random values once, so all spawned entities share them. S4 is 0–3, and S3 is 256
    /// times a 0–15 value less 2048, so it falls between -2048 and 1792 (a low nibble of 9 gives
    /// 256). The loop runs six times, and a failed allocation only skips filling that slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO7_MakeExplosions(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 48;
        a.WriteU32(c.SP + 40, c.RA);
        a.WriteU32(c.SP + 36, c.S5);
        a.WriteU32(c.SP + 32, c.S4);
        a.WriteU32(c.SP + 28, c.S3);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 20, c.S1);
        a.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x8019E9D4;
        Random_bo7(c, m);
        c.S4 = c.V0 & 3;
        c.RA = 0x8019E9DC;
        Random_bo7(c, m);
        c.V0 = c.V0 & 0xF;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 2048;
        c.S1 = 0;
        c.S2 = unchecked((uint)(int)(0x80080000));
        c.S2 = c.S2 - 10152;
        c.S5 = 6;
        c.A0 = c.S2;
        while (true)
        {
            // Interrupts are polled once per iteration before allocating.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // BO7_AllocEntity gets S2 (0x80080000 - 10152) in A0 and S2 + 6016 in A1, and returns
            // an entity or zero in V0.
            c.A1 = c.S2 + 6016;
            c.RA = 0x8019EA04;
            BO7_AllocEntity(c, m);
            c.S0 = c.V0;
            // A0 is set to 2 before the test so it is ready as the first argument to
            // BO7_CreateEntityFromEntity, whose second argument is the record read from 0x80070000
            // - 15432 and whose third is the new entity.
            c.A0 = 2;
            if (c.S0 != 0)
            {
                c.A1 = unchecked((uint)(int)(0x80070000));
                c.A1 = a.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 0x8019EA20;
                BO7_CreateEntityFromEntity(c, m);
                // Byte +133 counts down from 6 for the first entity to 1 for the sixth, because S5
                // is 6 and S1 is the loop index 0–5.
                c.V0 = c.S5 - c.S1;
                a.WriteU8(c.S0 + 133, (byte)c.V0);
                a.WriteU16(c.S0 + 128, (ushort)c.S3);
                a.WriteU8(c.S0 + 132, (byte)c.S4);
            }
            c.S1 = c.S1 + 1;
            c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
            if (c.V0 == 0)
                break;
            // A0 is reloaded each pass since the calls above overwrite it.
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = a.ReadU32(c.SP + 40);
        c.S5 = a.ReadU32(c.SP + 36);
        c.S4 = a.ReadU32(c.SP + 32);
        c.S3 = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
}
