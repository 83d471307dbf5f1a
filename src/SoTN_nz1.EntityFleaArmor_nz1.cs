/*
 * Runs one update of an enemy entity whose record address arrives in A0, acting on CpuContext
 * registers and on memory through PSMemory. The halfword at entity+44 selects a handler: it is
 * looked up in a table of handler addresses, and each address maps to a labelled block. The first
 * group of blocks keeps the entity in S1 under a 96-byte stack frame. It covers setup, waiting,
 * leaping toward the player, crawling with periodic explosion spawns, a probed jump, and breaking
 * into six pieces. The second group works on the entity in S0 and leaves through L_exit, which
 * pops a 40-byte frame. It covers setup, approach, a choice among five jump profiles, motion and
 * landing.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_nz1
{
    /// <summary>
    /// Handlers talk to each other only through the entity record. +44 is the step and +46 a
    /// sub-step or latch. +8 and +12 hold horizontal and vertical speed; the sign of +8 picks which
    /// side is probed. +20 is a direction flag, and +86 is a frame or pose value that several
    /// blocks set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityFleaArmor_nz1(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // The saved RA, S0 to S4 are restored, and the 96 bytes released, at L_801BFC3C, where
        // every block of the first group ends.
        c.SP = c.SP - 96;
        ps.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 92, c.RA);
        ps.WriteU32(c.SP + 88, c.S4);
        ps.WriteU32(c.SP + 84, c.S3);
        ps.WriteU32(c.SP + 80, c.S2);
        ps.WriteU32(c.SP + 72, c.S0);
        // A step below 8 is forced to 8 when bit 256 of the word at +52 is set, so that flag
        // overrides any early step.
        c.V0 = ps.ReadU16(c.S1 + 44);
        c.V0 = (uint)((uint)c.V0 < (uint)8 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0)
            {
                c.V0 = 8;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            else
            {
                c.V0 = 8;
            }
        }
        // A step of 17 or more fails the range check and skips the table, so the routine does
        // nothing but restore registers.
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = (uint)((uint)c.V1 < (uint)17 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)(c.V1 << 2);
        }
        else
        {
            c.V0 = (uint)(c.V1 << 2);
            // Each table slot is 4 bytes, so step 3 reads the word 12 bytes past the table base at
            // fixed address plus 23732.
            c.At = 2149187584;
            c.At = (uint)(c.At + c.V0);
            c.V0 = ps.ReadU32(c.At + 23732);
            switch (c.V0)
            {
                case 2149316148: goto L_801BF634;
                case 2149316200: goto L_801BF668;
                case 2149316248: goto L_801BF698;
                case 2149316356: goto L_801BF704;
                case 2149316736: goto L_801BF880;
                case 2149317164: goto L_801BFA2C;
                case 2149317512: goto L_801BFB88;
                case 2149317548: goto L_801BFBAC;
                case 2149317692: goto L_801BFC3C;
                case 2149318456: goto L_801BFF38;
                case 2149318544: goto L_801BFF90;
                case 2149318616: goto L_801BFFD8;
                case 2149318632: goto L_801BFFE8;
                case 2149318976: goto L_801C0140;
                // A table entry with no local label is run through the dispatcher, and the routine
                // returns straight away.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

        // Setup block: it initializes the entity from a fixed descriptor and spawns a companion of
        // type 74, passing the address entity+188. It then sets bits 16 and 32 of the byte at +24.
        L_801BF634:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 3192);
            c.RA = 2149316164;
            InitializeEntity_nz1(c, m);
            c.A0 = 74;
            c.A1 = c.S1;
            c.A2 = (uint)(c.S1 + 188);
            c.RA = 2149316180;
            CreateEntityFromEntity_nz1(c, m);
            c.V0 = ps.ReadU8(c.S1 + 24);
            c.V0 = (uint)(c.V0 | 48);
            ps.WriteU8(c.S1 + 24, (byte)c.V0);
            goto L_801BFC3C;

        // Waiting block: the step advances by one only on a call where bit 0 of the collision
        // result is set.
        L_801BF668:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8720);
            c.RA = 2149316216;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) { goto L_801BFC3C; }
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 + 1);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801BFC3C;

        // The entity is animated, and +20 is set to the inverse of bit 0 of a helper's result.
        // Only when the player is closer than 112 horizontally does it leap and switch to step 3.
        L_801BF698:
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8700);
            c.A1 = c.S1;
            c.RA = 2149316264;
            AnimateEntity_nz1(c, m);
            c.RA = 2149316272;
            Dispatcher.Call(c, m, 2149252748u);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149316288;
            GetDistanceToPlayerX_nz1(c, m);
            c.V0 = ((int)c.V0 < (int)112 ? 1u : 0u);
            if (c.V0 == 0) { goto L_801BFC3C; }
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                // 131072 when the flag is set, its negative when clear; the same choice recurs
                // wherever +8 is set from +20.
                c.V0 = 131072;
            }
            else
            {
                c.V0 = 4294836224;
            }
            ps.WriteU32(c.S1 + 8, c.V0);
            // A fixed negative value for +12. Clearing +124, +80 and +82 resets the crawl latch
            // and the counters for the next block.
            c.V0 = 4294934528;
            ps.WriteU32(c.S1 + 12, c.V0);
            c.V0 = 3;
            ps.WriteU8(c.S1 + 124, (byte)0);
            ps.WriteU16(c.S1 + 80, (ushort)0);
            ps.WriteU16(c.S1 + 82, (ushort)0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801BFC3C;

        // Crawl block. The byte at +124 means the entity is on the ground and crawling. That path
        // runs only while +12 is zero; otherwise the collision check below may land it and set the
        // latch.
        L_801BF704:
            c.V0 = ps.ReadU32(c.S1 + 12);
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU8(c.S1 + 124);
                if (c.V0 != 0)
                {
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 8712);
                    c.A1 = c.S1;
                    c.RA = 2149316404;
                    AnimateEntity_nz1(c, m);
                    c.A0 = 2149056512;
                    c.A0 = (uint)(c.A0 + 8736);
                    c.RA = 2149316420;
                    UnkCollisionFunc2_nz1(c, m);
                    // The byte at +125 counts calls, and an explosion spawns when its low two bits
                    // are zero. With a count starting at 0, it fires on the 4th call and the
                    // counter is reset to 0.
                    c.V1 = ps.ReadU8(c.S1 + 125);
                    c.V1 = (uint)(c.V1 + 1);
                    ps.WriteU8(c.S1 + 125, (byte)c.V1);
                    c.V1 = ps.ReadU8(c.S1 + 125);
                    c.V1 = (uint)(c.V1 & 3);
                    // S0 keeps the second collision routine's result for the bit 128 test further
                    // down.
                    c.S0 = c.V0;
                    if (c.V1 == 0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 20);
                        // The spawn direction is -2 when the flag at +20 is set and 2 when clear,
                        // the opposite sign of the speed rule.
                        uint explosionDir = c.V0 != 0 ? 4294967294u : 2u;
                        c.A0 = c.S1;
                        c.A1 = 1;
                        c.A2 = 1;
                        c.A3 = 0;
                        c.V0 = 16;
                        // The fifth to seventh arguments go on the stack at SP+16, +20 and +24, in
                        // the slots the callee reads.
                        ps.WriteU32(c.SP + 16, c.V0);
                        c.V0 = 3;
                        ps.WriteU32(c.SP + 20, c.V0);
                        c.V0 = explosionDir;
                        ps.WriteU32(c.SP + 24, c.V0);
                        c.RA = 2149316548;
                        EntityExplosionVariantsSpawner_nz1(c, m);
                        ps.WriteU8(c.S1 + 125, (byte)0);
                    }
                    c.RA = 2149316560;
                    Dispatcher.Call(c, m, 2149238496u);
                    c.V0 = (uint)(c.V0 & 31);
                    // When the low five bits of the helper's result are all zero, the crawl latch
                    // is cleared and +12 gets a negative value, which ends crawling on later
                    // calls.
                    if (c.V0 == 0)
                    {
                        c.V0 = 4294836224;
                        ps.WriteU8(c.S1 + 124, (byte)0);
                        ps.WriteU32(c.S1 + 12, c.V0);
                    }
                    else
                    {
                        c.V0 = 4294836224;
                        c.RA = 2149316592;
                        GetDistanceToPlayerX_nz1(c, m);
                        // Within 64 horizontally of the player, the entity moves to step 4 with
                        // its counters and sub-step cleared.
                        c.V0 = ((int)c.V0 < (int)64 ? 1u : 0u);
                        if (c.V0 != 0)
                        {
                            c.V0 = 4;
                            ps.WriteU16(c.S1 + 80, (ushort)0);
                            ps.WriteU16(c.S1 + 82, (ushort)0);
                            ps.WriteU16(c.S1 + 46, (ushort)0);
                            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 4;
                        }
                    }
                    // If bit 128 of the collision result is set, a nonzero low nibble flips the
                    // direction flag. Both cases then go to step 4 through L_setStep, which also
                    // clears +46.
                    c.V0 = (uint)(c.S0 & 128);
                    if (c.V0 == 0)
                    {
                        c.V0 = (uint)(c.S0 & 15);
                        goto L_801BFC3C;
                    }
                    c.V0 = (uint)(c.S0 & 15);
                    if (c.V0 != 0)
                    {
                        c.V0 = ps.ReadU16(c.S1 + 20);
                        c.V0 = (uint)(c.V0 ^ 1);
                        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                    }
                    c.V0 = 4;
                    ps.WriteU16(c.S1 + 80, (ushort)0);
                    ps.WriteU16(c.S1 + 82, (ushort)0);
                    goto L_setStep;
                }
            }
            // Airborne or unlatched path: on contact, it sets horizontal speed from the direction
            // and latches crawling.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8720);
            c.RA = 2149316688;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) { goto L_801BFC3C; }
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 131072;
            }
            else
            {
                c.V0 = 4294836224;
            }
            ps.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 1;
            ps.WriteU8(c.S1 + 124, (byte)c.V0);
            goto L_801BFC3C;

        // Jump block. On the first call, with sub-step 0, it picks one of two launch profiles by
        // bit 0 of the helper result, plays the matching sound and bumps the sub-step so this runs
        // once.
        L_801BF880:
            c.V0 = ps.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 131072;
                }
                else
                {
                    c.V0 = 4294836224;
                }
                ps.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149316780;
                Dispatcher.Call(c, m, 2149238496u);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 != 0)
                {
                    // The high jump sets +12 to -262144 OR 32768, which is -229376. It also
                    // divides +8 by 4 rounding toward zero: -131072 plus 3, shifted, gives -32768.
                    c.V0 = 4294705152;
                    c.V1 = ps.ReadU32(c.S1 + 8);
                    c.V0 = (uint)(c.V0 | 32768);
                    ps.WriteU32(c.S1 + 12, c.V0);
                    if ((int)c.V1 < 0) { c.V1 = (uint)(c.V1 + 3); }
                    c.V0 = (uint)((int)c.V1 >> 2);
                    ps.WriteU32(c.S1 + 8, c.V0);
                    c.A0 = 1610;
                }
                else
                {
                    // The other profile sets +12 to -458752 and keeps full horizontal speed.
                    c.V0 = 4294508544;
                    ps.WriteU32(c.S1 + 12, c.V0);
                    c.A0 = 1609;
                }
                c.RA = 2149316848;
                PlaySfxPositional_nz1(c, m);
                c.V0 = ps.ReadU16(c.S1 + 46);
                // Clearing +132 re-arms the single landing-sound play in L_checkFall.
                ps.WriteU8(c.S1 + 132, (byte)0);
                c.V0 = (uint)(c.V0 + 1);
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.V0 = ps.ReadU32(c.S1 + 8);
            // The probe point is the position at +2 pushed 16 toward the direction of travel. With
            // x = 100 and positive speed it is 116; with zero speed it stays 100.
            c.S2 = (uint)(short)ps.ReadU16(c.S1 + 2);
            if ((int)c.V0 > 0) { c.S2 = (uint)(c.S2 + 16); }
            c.A2 = (uint)(c.SP + 32);
            if ((int)c.V0 < 0) { c.S2 = (uint)(c.S2 - 16); }
            c.A0 = c.S2;
            c.A3 = 0;
            // Calls the routine whose address is stored at a fixed location with (x, y, SP+32, 0).
            // Bit 0 of the word written back at SP+32 means blocked, and then horizontal speed is
            // zeroed.
            c.S3 = 2147745792;
            c.S3 = (uint)(c.S3 - 14404);
            c.S0 = (uint)(short)ps.ReadU16(c.S1 + 6);
            c.V0 = ps.ReadU32(c.S3 + 0);
            c.A1 = c.S0;
            c.RA = 2149316932;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 32);
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 != 0) { ps.WriteU32(c.S1 + 8, 0u); }
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.A0 = c.S2;
            // Only when moving upward is a second probe made 16 above, which zeroes +12 on
            // contact.
            if ((int)c.V0 < 0)
            {
                c.A1 = (uint)(c.S0 - 16);
                c.A2 = (uint)(c.SP + 32);
                c.V0 = ps.ReadU32(c.S3 + 0);
                c.A3 = 0;
                c.RA = 2149316996;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 32);
                c.V0 = (uint)(c.V0 & 1);
                if (c.V0 != 0) { ps.WriteU32(c.S1 + 12, 0u); }
            }
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 8720);
            c.RA = 2149317036;
            UnkCollisionFunc3_nz1(c, m);
            c.V0 = (uint)(c.V0 & 1);
            // If collision bit 0 is set the entity moves to step 2; otherwise the fall pose is
            // chosen.
            if (c.V0 == 0)
            {
                c.V0 = 2;
                goto L_checkFall;
            }
            c.V0 = 2;
        // Shared exit: it resets the sub-step and stores the step from V0.
        L_setStep:
            ps.WriteU16(c.S1 + 46, (ushort)0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801BFC3C;

        // Sets +86 by vertical speed. It is 7 while rising faster than 4095, and 8 from -4095 up,
        // which also plays sound 1736 once per jump. It is 9 above 4096. For +12 = 8192, +86
        // becomes 8 and then 9.
        L_checkFall:
            c.V0 = ps.ReadU32(c.S1 + 12);
            if ((int)c.V0 < 0)
            {
                c.V0 = 7;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S1 + 12);
            }
            c.V0 = ((int)c.V0 < (int)-4095 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = 8;
                c.V1 = ps.ReadU8(c.S1 + 132);
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.A0 = 1736;
                    c.RA = 2149317128;
                    PlaySfxPositional_nz1(c, m);
                    c.V0 = 1;
                    ps.WriteU8(c.S1 + 132, (byte)c.V0);
                }
            }
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.V0 = ((int)c.V0 < (int)4097 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.V0 = 9;
                goto L_801BFC3C;
            }
            c.V0 = 9;
            ps.WriteU16(c.S1 + 86, (ushort)c.V0);
            goto L_801BFC3C;

        // Break-apart block: it plays a sound, then makes six passes that each claim an entity
        // slot from a range and turn it into a piece.
        L_801BFA2C:
            c.A0 = 1738;
            c.RA = 2149317172;
            PlaySfxPositional_nz1(c, m);
            c.S3 = 0;
            c.S4 = 2148007936;
            c.S4 = (uint)(c.S4 - 10152);
            c.S2 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = (uint)(c.S4 + 6016);
                c.RA = 2149317200;
                // The helper searches from S4 to S4+6016; a zero result means no slot, and that
                // pass is skipped.
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149317220;
                    DestroyEntity_nz1(c, m);
                    c.A0 = 73;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149317236;
                    Dispatcher.Call(c, m, 2149271984u);
                    // Each piece gets its two top flag bits set, a pose of 10 plus its index, and
                    // the parent's direction flag.
                    c.V0 = ps.ReadU32(c.S0 + 52);
                    c.V1 = 3221225472;
                    c.V0 = (uint)(c.V0 | c.V1);
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = ps.ReadU16(c.S1 + 20);
                    c.V0 = (uint)(c.S3 + 10);
                    ps.WriteU16(c.S0 + 86, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S1 + 20);
                    // Speeds come from 8-byte pairs in a table, S2 stepping by 8. Horizontal speed
                    // is negated when the direction flag is zero.
                    if (c.V0 != 0)
                    {
                        c.At = 2149056512;
                        c.At = (uint)(c.At + c.S2);
                        c.V0 = ps.ReadU32(c.At + 8744);
                    }
                    else
                    {
                        c.At = 2149056512;
                        c.At = (uint)(c.At + c.S2);
                        c.V0 = ps.ReadU32(c.At + 8744);
                        c.V0 = (uint)(0u - c.V0);
                    }
                    ps.WriteU32(c.S0 + 8, c.V0);
                    c.At = 2149056512;
                    c.At = (uint)(c.At + c.S2);
                    c.V1 = ps.ReadU32(c.At + 8748);
                    c.V0 = 9;
                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    ps.WriteU32(c.S0 + 12, c.V1);
                }
                // The loop stops once S3 reaches 6; the added 8 after it leaves S2 at 48.
                c.S3 = (uint)(c.S3 + 1);
                c.V0 = ((int)c.S3 < (int)6 ? 1u : 0u);
                if (c.V0 == 0) { break; }
                c.S2 = (uint)(c.S2 + 8);
            }
            c.S2 = (uint)(c.S2 + 8);
            // Only the last pass's slot is checked here; if it was filled, bit 4 of its byte at
            // +25 is set.
            if (c.S0 != 0)
            {
                c.V0 = ps.ReadU8(c.S0 + 25);
                c.V0 = (uint)(c.V0 | 4);
                ps.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 - 10152);
            c.A1 = (uint)(c.A0 + 6016);
            c.RA = 2149317408;
            Dispatcher.Call(c, m, 2149254028u);
            c.S0 = c.V0;
            // The parent's +52 flags are set to this value whether or not a second slot is found.
            // A slot that is found becomes a type-2 entity with +48 = 1.
            c.V0 = 134217728;
            if (c.S0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149317428;
                DestroyEntity_nz1(c, m);
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149317444;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = 134217728;
            }
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 16;
            // A halfword write at +124 covers both the crawl latch byte and the +125 counter.
            ps.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = 32767;
            ps.WriteU16(c.S1 + 62, (ushort)c.V0);
            c.V0 = 75;
            ps.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 = (uint)(c.V0 - 352);
            ps.WriteU32(c.S1 + 8, 0u);
            ps.WriteU8(c.S1 + 25, (byte)0);
            // The step returns to 0, with a fixed value stored at +40 next to it.
            ps.WriteU16(c.S1 + 44, (ushort)0);
            ps.WriteU32(c.S1 + 40, c.V0);
            goto L_801BFC3C;

        // Motion block: it moves the entity, then adds 256 to +30 and 16384 to +12 on every call.
        L_801BFB88:
            c.RA = 2149317520;
            MoveEntity_nz1(c, m);
            c.V0 = ps.ReadU16(c.S1 + 30);
            c.V1 = ps.ReadU32(c.S1 + 12);
            c.V0 = (uint)(c.V0 + 256);
            c.V1 = (uint)(c.V1 + 16384);
            ps.WriteU16(c.S1 + 30, (ushort)c.V0);
            ps.WriteU32(c.S1 + 12, c.V1);
            goto L_801BFC3C;

        // Reads input bits from a fixed halfword. Bit 128 adds 1 to +86 and bit 32 subtracts 1,
        // each only on the first call it is seen. Holding bit 128 for three calls changes +86
        // once; +48 and +46 latch until it is released.
        L_801BFBAC:
            c.V0 = 2148073472;
            c.V0 = ps.ReadU16(c.V0 + 29840);
            c.V0 = (uint)(c.V0 & 128);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 48);
                if (c.V0 != 0) { goto L_801BFC3C; }
                c.V0 = ps.ReadU16(c.S1 + 86);
                c.V1 = ps.ReadU16(c.S1 + 48);
                c.V0 = (uint)(c.V0 + 1);
                c.V1 = (uint)(c.V1 | 1);
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                ps.WriteU16(c.S1 + 48, (ushort)c.V1);
            }
            else
            {
                ps.WriteU16(c.S1 + 48, (ushort)0);
            }
            c.V0 = 2148073472;
            c.V0 = ps.ReadU16(c.V0 + 29840);
            c.V0 = (uint)(c.V0 & 32);
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S1 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 86);
                    c.V1 = ps.ReadU16(c.S1 + 46);
                    c.V0 = (uint)(c.V0 - 1);
                    c.V1 = (uint)(c.V1 | 1);
                    ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 46, (ushort)c.V1);
                }
            }
            else
            {
                ps.WriteU16(c.S1 + 46, (ushort)0);
            }
        }
    // Common exit of the first group.
    L_801BFC3C:
        c.RA = ps.ReadU32(c.SP + 92);
        c.S4 = ps.ReadU32(c.SP + 88);
        c.S3 = ps.ReadU32(c.SP + 84);
        c.S2 = ps.ReadU32(c.SP + 80);
        c.S1 = ps.ReadU32(c.SP + 76);
        c.S0 = ps.ReadU32(c.SP + 72);
        c.SP = (uint)(c.SP + 96);
        return;

    // Setup for the S0 entity: +86 = 16. If bit 0 of +48 is set, the entity faces 1 with speeds
    // 320 and 160 at step 2; otherwise step 1. A nonzero +124 then overrides the step to 3.
    L_801BFF38:
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 3216);
        c.RA = 2149318472;
        InitializeEntity_nz1(c, m);
        c.V0 = ps.ReadU16(c.S0 + 48);
        c.V1 = 16;
        c.V0 = (uint)(c.V0 & 1);
        ps.WriteU16(c.S0 + 86, (ushort)c.V1);
        if (c.V0 != 0)
        {
            c.V0 = 1;
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 320;
            ps.WriteU32(c.S0 + 8, c.V0);
            c.V0 = 160;
            ps.WriteU32(c.S0 + 12, c.V0);
            c.V0 = 2;
        }
        else
        {
            c.V0 = 1;
        }
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 124);
        goto L_checkNear;

    // Approach: the entity goes to step 3 only when within 96 horizontally and 64 vertically of
    // the player.
    L_801BFF90:
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 8848);
        c.A1 = c.S0;
        c.RA = 2149318560;
        AnimateEntity_nz1(c, m);
        c.RA = 2149318568;
        Dispatcher.Call(c, m, 2149318252u);
        c.RA = 2149318576;
        GetDistanceToPlayerX_nz1(c, m);
        c.V0 = ((int)c.V0 < (int)96 ? 1u : 0u);
        if (c.V0 == 0) { goto L_exit; }
        c.RA = 2149318596;
        GetDistanceToPlayerY_nz1(c, m);
        c.V0 = ((int)c.V0 < (int)64 ? 1u : 0u);
    L_checkNear:
        if (c.V0 != 0)
        {
            c.V0 = 3;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
        else
        {
            c.V0 = 3;
        }
        goto L_exit;

    // Clears +36 and moves the entity.
    L_801BFFD8:
        ps.WriteU16(c.S0 + 36, (ushort)0);
        c.RA = 2149318624;
        MoveEntity_nz1(c, m);
        goto L_exit;

    // Jump choice. A value 1 to 3 at +68 forces profile 2. A value of 0, or 4 and above, picks a
    // profile from a 0 to 7 value and the player distance.
    L_801BFFE8:
        c.RA = 2149318640;
        Dispatcher.Call(c, m, 2149318252u);
        c.V0 = ps.ReadU16(c.S0 + 68);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((uint)c.V0 < (uint)4 ? 1 : 0);
            goto L_jumpPick;
        }
        c.V0 = (uint)((uint)c.V0 < (uint)4 ? 1 : 0);
        if (c.V0 == 0) { goto L_jumpPick; }
    L_jumpFixed:
        Interrupts.Poll(c, m);
        c.A0 = 2;
        goto L_jumpApply;

    L_jumpPick:
        c.RA = 2149318680;
        Dispatcher.Call(c, m, 2149238496u);
        c.S1 = (uint)(c.V0 & 7);
        c.RA = 2149318688;
        GetDistanceToPlayerX_nz1(c, m);
        c.A1 = c.V0;
        // Closer than 80: values 0 and 1 give profile 3, 2 gives 2, 3 gives 1, and 4 to 7 give 0.
        c.V0 = (uint)((uint)c.A1 < (uint)80 ? 1 : 0);
        c.V1 = (uint)(c.S1 & 255);
        if (c.V0 != 0)
        {
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)3 ? 1u : 0u);
                goto L_jumpFixed;
            }
            c.V0 = ((int)c.V1 < (int)3 ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = 3;
                c.A0 = 1;
                if (c.V1 != c.V0) { c.A0 = 0; }
                goto L_jumpApply;
            }
            c.V0 = 3;
            c.A0 = 0;
            if ((int)c.V1 >= 0) { c.A0 = 3; }
            goto L_jumpApply;
        }
        // From 80 to 127: 0 gives 3, 1 gives 2, and 2 gives 0. Values 3 to 7 give 1 when +20
        // equals a fixed halfword elsewhere, otherwise 0.
        c.V0 = (uint)((uint)c.A1 < (uint)128 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)2 ? 1u : 0u);
                goto L_jumpFixed;
            }
            c.V0 = ((int)c.V1 < (int)2 ? 1u : 0u);
            if (c.V0 != 0)
            {
                c.A0 = 3;
                if (c.V1 == 0) { goto L_jumpApply; }
            }
            else
            {
                c.V0 = 2;
                c.A0 = 0;
                if (c.V1 == c.V0) { goto L_jumpApply; }
            }
            c.V0 = ps.ReadU16(c.S0 + 20);
            c.V1 = 2147942400;
            c.V1 = ps.ReadU16(c.V1 + 13292);
            c.V0 = (uint)(c.V0 ^ c.V1);
            c.V0 = (uint)((uint)c.V0 < (uint)1 ? 1 : 0);
            c.A0 = c.V0;
            goto L_jumpApply;
        }
        // At 128 or beyond, or a distance negative as a signed value, the comparisons are
        // unsigned, so the choice is profile 4.
        c.V0 = 1;
        c.A0 = 4;
    // Profiles 0 to 4 index two 5-word tables, 20 bytes apart. Horizontal speed is negated here
    // when +20 is nonzero, the opposite of the first group.
    L_jumpApply:
        c.V0 = (uint)(c.A0 << 2);
        c.V1 = ps.ReadU16(c.S0 + 20);
        c.At = 2149056512;
        c.At = (uint)(c.At + c.V0);
        c.A1 = ps.ReadU32(c.At + 8808);
        c.V0 = (uint)(0u - c.A1);
        if (c.V1 == 0)
        {
            ps.WriteU32(c.S0 + 8, c.A1);
        }
        else
        {
            ps.WriteU32(c.S0 + 8, c.V0);
        }
        c.V1 = (uint)(c.A0 & 255);
        c.V0 = (uint)(c.V1 << 2);
        c.At = 2149056512;
        c.At = (uint)(c.At + c.V0);
        c.V0 = ps.ReadU32(c.At + 8828);
        ps.WriteU32(c.S0 + 12, c.V0);
        // Profile 1 plays 1728, profiles 0 and 2 play 1729, and 3 and 4 are silent. The step then
        // advances by one.
        c.V0 = 1;
        c.A0 = 1728;
        if (c.V1 != c.V0)
        {
            c.A0 = 1729;
            if (c.V1 != 0)
            {
                c.V0 = 2;
                if (c.V1 != c.V0) { goto L_jumpDone; }
            }
        }
        c.RA = 2149318956;
        PlaySfxPositional_nz1(c, m);
    L_jumpDone:
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V0 = (uint)(c.V0 + 1);
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_exit;

    // Picks the pose by vertical speed. Adding 16383 and comparing unsigned with 32767 tests
    // -16383 to 16383, which gives 19. Larger positive gives 18 and larger negative gives 20; for
    // example 20000 gives 18 and -20000 gives 20.
    L_801C0140:
        c.V1 = ps.ReadU32(c.S0 + 12);
        c.V0 = (uint)(c.V1 + 16383);
        c.V0 = (uint)((uint)c.V0 < (uint)32767 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = 19;
        }
        else if ((int)c.V1 >= 0)
        {
            c.A0 = 18;
        }
        else
        {
            c.A0 = 20;
        }
        ps.WriteU16(c.S0 + 86, (ushort)c.A0);
        // Landing moves the entity to step 3, and two more checks run every call using fixed
        // descriptors with arguments 3 and 2.
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 8860);
        c.RA = 2149319040;
        UnkCollisionFunc3_nz1(c, m);
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0)
        {
            c.V0 = 3;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        }
        else
        {
            c.V0 = 3;
        }
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 8876);
        c.A1 = 3;
        c.RA = 2149319072;
        Dispatcher.Call(c, m, 2149317988u);
        c.A0 = 2149056512;
        c.A0 = (uint)(c.A0 + 8888);
        c.A1 = 2;
        c.RA = 2149319088;
        CheckFieldCollision_nz1(c, m);
    // Exit for the S0 blocks: it restores RA, S1 and S0 from their slots and releases 40 bytes.
    L_exit:
        c.RA = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP = (uint)(c.SP + 40);
    }

}
