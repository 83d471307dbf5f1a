/*
 * Runs one update of a game entity through a state machine keyed by the step halfword at +0x2C
 * and, inside several steps, the sub-step halfword at +0x2E. The step selects an entry from the
 * jump table at 0x801B5460, and the sub-step selects from the table at 0x801B5480. The matching
 * label then animates the entity, moves it, spawns or destroys entities, or changes step through
 * SetStep_are and SetSubStep_are. Labels up to L_801C4CC4 leave through L_801C4DBC. Labels from
 * L_801C5050 on leave through a shared tail at L_801C56C8, which fills +0x10, +0x12, +0x46 and
 * +0x47 from a three-record table picked by the halfword at +0x56. Linked entities in the slots
 * that follow this one, each 0xBC bytes, signal each other through byte flags at +0x8C and +0x8D.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_are
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBladeSoldier(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;

            // Opens a 0x30-byte frame and saves RA and S0..S5 at offsets 16..40, so that the S
            // registers used below can be restored before returning.
            c.SP -= 0x30;
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity pointer from A0 for the whole call, and every field offset below
            // is relative to it.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // If bit 0x100 of the word at +0x34 is set, SetStep_are is called with 7 first, and
            // the step halfword is only read after that call.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                // Each call first loads RA with the address it returns to, passes arguments in
                // A0..A2, and receives its result in V0.
                c.A0 = 7;
                c.RA = 0x801C4824;
                SetStep_are(c, m);
            }
            // Reads the step index as an unsigned halfword, which is compared below as unsigned
            // against 8.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = (c.V1 < 8) ? 1u : 0u;
            // A step of 8 or more skips the table and falls through to the L_801C4DBC exit, so the
            // update does nothing.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry address is 0x801B5460 + step*4. For example, step 3 reads the
                // word at 0x801B546C.
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x5460);
                switch (c.V0)
                {
                    // When the table word matches none of the listed labels, control passes to
                    // Dispatcher.Call with that address and the method returns at once, skipping
                    // its own register restore.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    case 0x801C4850:  goto L_801C4850;
                    case 0x801C4874:  goto L_801C4874;
                    case 0x801C489C:  goto L_801C489C;
                    case 0x801C48DC:  goto L_801C48DC;
                    case 0x801C4944:  goto L_801C4944;
                    case 0x801C49BC:  goto L_801C49BC;
                    case 0x801C49E8:  goto L_801C49E8;
                    case 0x801C4A18:  goto L_801C4A18;
                    case 0x801C4AB4:  goto L_801C4AB4;
                    case 0x801C4AF4:  goto L_801C4AF4;
                    case 0x801C4B7C:  goto L_801C4B7C;
                    case 0x801C4BB0:  goto L_801C4BB0;
                    case 0x801C4CC4:  goto L_801C4CC4;
                    case 0x801C5050:  goto L_801C5050;
                    case 0x801C50E4:  goto L_801C50E4;
                    case 0x801C519C:  goto L_801C519C;
                    case 0x801C5200:  goto L_801C5200;
                    case 0x801C5324:  goto L_801C5324;
                    case 0x801C5424:  goto L_801C5424;
                    case 0x801C5548:  goto L_801C5548;
                    case 0x801C5614:  goto L_801C5614;
                    case 0x801C5638:  goto L_801C5638;
                    case 0x801C5688:  goto L_801C5688;
                }
    L_801C4850:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xB28;
                c.RA = 0x801C4860;
                InitializeEntity_are(c, m);
                c.A0 = 0x27;
                c.A1 = c.S1 + 0xBC;
                c.RA = 0x801C486C;
                CreateEntityFromCurrentEntity_are(c, m);
                goto L_801C4DBC;
    L_801C4874:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D28;
                c.RA = 0x801C4884;
                Dispatcher.Call(c, m, 0x801BBEFC);
                if (c.V0 == 0)
                {
                    goto L_801C4DBC;
                }
                c.A0 = 2;
                c.RA = 0x801C4894;
                SetStep_are(c, m);
                goto L_801C4DBC;
    L_801C489C:
                c.RA = 0x801C48A4;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D78;
                c.A1 = c.S1;
                c.RA = 0x801C48C0;
                AnimateEntity_are(c, m);
                c.RA = 0x801C48C8;
                GetDistanceToPlayerX_are(c, m);
                // When the signed horizontal distance to the player is under 96, control goes to
                // the shared SetStep_are(4) at L_801C4CB4.
                c.V0 = ((int)c.V0 < 96) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    goto L_801C4CB4;
                }
                goto L_801C4DBC;
    L_801C48DC:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D40;
                c.A1 = c.S1;
                c.RA = 0x801C48EC;
                AnimateEntity_are(c, m);
                if (c.V0 == 0)
                {
                    c.RA = 0x801C48FC;
                    GetSideToPlayer_are(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                // Copies the low byte of the facing halfword into +0x80. The word at +0x8 then
                // becomes 0x8000 when that byte is nonzero and 0xFFFF8000 (-0x8000) when it is
                // zero.
                c.V0 = mem.ReadU8(c.S1 + 0x14);
                mem.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                mem.WriteU32(c.S1 + 0x8, (c.V0));
                c.RA = 0x801C4930;
                GetDistanceToPlayerX_are(c, m);
                // When the distance is under 76, 4 is written straight into the step halfword,
                // without calling SetStep_are. Either way the code goes on to CheckSurroundings.
                c.V0 = ((int)c.V0 < 76) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0x4;
                    goto L_801C49AC;
                }
                c.V0 = 0x4;
                mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                goto L_801C49AC;
    L_801C4944:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D50;
                c.A1 = c.S1;
                c.RA = 0x801C4954;
                AnimateEntity_are(c, m);
                if (c.V0 == 0)
                {
                    c.RA = 0x801C4964;
                    GetSideToPlayer_are(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                c.V0 = mem.ReadU8(c.S1 + 0x14);
                c.V0 = c.V0 ^ 1;
                mem.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = mem.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                mem.WriteU32(c.S1 + 0x8, (c.V0));
                c.RA = 0x801C499C;
                GetDistanceToPlayerX_are(c, m);
                // Here the test is reversed: the step becomes 3 only when the distance is 93 or
                // more, and nearer distances leave the step unchanged.
                c.V0 = ((int)c.V0 < 93) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x3;
                }
                else
                {
                    c.V0 = 0x3;
                    mem.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                }
    L_801C49AC:
                c.RA = 0x801C49B4;
                CheckSurroundings(c, m);
                goto L_801C4DBC;
    L_801C49BC:
                c.V1 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = (c.V1 < 5) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    // A sub-step of 5 or more exits without doing anything.
                    c.V0 = c.V1 << 2;
                    goto L_801C4DBC;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x5480);
                switch (c.V0)
                {
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    case 0x801C49E8:  goto L_801C49E8;
                    case 0x801C4A18:  goto L_801C4A18;
                    case 0x801C4AB4:  goto L_801C4AB4;
                    case 0x801C4AF4:  goto L_801C4AF4;
                    case 0x801C4B7C:  goto L_801C4B7C;
                    case 0x801C5050:  goto L_801C5050;
                    case 0x801C50E4:  goto L_801C50E4;
                    case 0x801C519C:  goto L_801C519C;
                    case 0x801C5200:  goto L_801C5200;
                    case 0x801C5324:  goto L_801C5324;
                    case 0x801C5424:  goto L_801C5424;
                    case 0x801C5548:  goto L_801C5548;
                    case 0x801C5614:  goto L_801C5614;
                    case 0x801C5638:  goto L_801C5638;
                    case 0x801C5688:  goto L_801C5688;
                }
    L_801C49E8:
                c.RA = 0x801C49F0;
                GetSideToPlayer_are(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V0 = 0x20;
                mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
                mem.WriteU32(c.S1 + 0x8, 0);
                mem.WriteU32(c.S1 + 0xC, 0);
                c.V1 = c.V1 + 1;
                mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
    L_801C4A18:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D84;
                c.A1 = c.S1;
                c.RA = 0x801C4A28;
                AnimateEntity_are(c, m);
                if (c.V0 == 0)
                {
                    // The counter decrements only on calls where AnimateEntity_are returns 0. The
                    // test is made on the low 16 bits (shifted left 16), so starting from 0x20 the
                    // sub-step advances on the 32nd such call.
                    c.V0 = mem.ReadU16(c.S1 + 0x8C);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 0x2E);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    }
                }
                // When the signed halfword at +0x56 equals 0xF, the velocity at +0x8 is set to
                // 0x20000 if facing is nonzero, or 0xFFFE0000 (-0x20000) otherwise.
                c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x56));
                c.V0 = 0xF;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x20000;
                    }
                    else
                    {
                        c.V0 = 0x20000;
                        c.V0 = 0xFFFE0000;
                    }
                    mem.WriteU32(c.S1 + 0x8, (c.V0));
                }
                // Plays sound 0x6CD whenever the word at +0x50 equals 0xF.
                c.V1 = mem.ReadU32(c.S1 + 0x50);
                c.V0 = 0xF;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x6CD;
                    c.RA = 0x801C4A9C;
                    PlaySfxPositional_are(c, m);
                }
                // UnkCollisionFunc2_are runs with 0x80181D38 on every call that reaches this
                // sub-step.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D38;
                c.RA = 0x801C4AAC;
                UnkCollisionFunc2_are(c, m);
                goto L_801C4DBC;
    L_801C4AB4:
                c.RA = 0x801C4ABC;
                Random_are(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 + 0x1DB0;
                    mem.WriteU32(c.S1 + 0x90, (c.V0));
                }
                else
                {
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 + 0x1DD0;
                    mem.WriteU32(c.S1 + 0x90, (c.V0));
                }
                c.A0 = 3;
                c.RA = 0x801C4AEC;
                SetSubStep_are(c, m);
                goto L_801C4DBC;
    L_801C4AF4:
                c.A0 = mem.ReadU32(c.S1 + 0x90);
                c.A1 = c.S1;
                c.RA = 0x801C4B00;
                AnimateEntity_are(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D38;
                c.S0 = c.V0;
                c.RA = 0x801C4B10;
                UnkCollisionFunc2_are(c, m);
                // Takes the absolute value of the velocity at +0x8. The routine at 0x801C4720 is
                // called only when that value is above 0x10000.
                c.V1 = mem.ReadU32(c.S1 + 0x8);
                c.V0 = 0x10000;
                if ((int)(c.V1) < 0)
                {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.RA = 0x801C4B38;
                    Dispatcher.Call(c, m, 0x801C4720);
                }
                // Velocity loses one sixteenth per call, rounded toward zero, because 15 is added
                // to negative values before the arithmetic shift. For example, 0x20000 becomes
                // 0x1E000, and -17 becomes -17 - (-1) = -16.
                c.V1 = mem.ReadU32(c.S1 + 0x8);
                if ((int)(c.V1) >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 15;
                }
                c.V0 = (uint)((int)(c.V0) >> 4);
                c.V0 = c.V1 - c.V0;
                // While the animation still reports nonzero, the decayed velocity is only stored.
                if (c.S0 != 0)
                {
                    mem.WriteU32(c.S1 + 0x8, (c.V0));
                    goto L_801C4DBC;
                }
                mem.WriteU32(c.S1 + 0x8, (c.V0));
                // Once the animation returns 0, the sub-step advances if the decayed velocity is
                // below 16384. The compare is signed, so any negative velocity also passes.
                c.V0 = ((int)c.V0 < 16384) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    goto L_801C4DBC;
                }
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                goto L_801C4DBC;
    L_801C4B7C:
                c.V0 = mem.ReadU8(c.S1 + 0x84);
                c.V0 = c.V0 + 1;
                c.S0 = c.V0 & 7;
                mem.WriteU8(c.S1 + 0x84, (byte)(c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.S0;
                c.V0 = mem.ReadU8(c.At + 0x1E58);
                c.A0 = 0x4;
                mem.WriteU8(c.S1 + 0x7C, (byte)(c.V0));
                c.RA = 0x801C4BA8;
                SetStep_are(c, m);
                goto L_801C4DBC;
    L_801C4BB0:
                c.V1 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_801C4DBC;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 != c.V0)
                        {
                            goto L_801C4DBC;
                        }
                        goto L_801C4C9C;
                    }
                    // Sub-step 0 waits while bit 0 of the animation result is set, then prepares
                    // the launch.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x1D60;
                    c.A1 = c.S1;
                    c.RA = 0x801C4BFC;
                    AnimateEntity_are(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        goto L_801C4DBC;
                    }
                    c.S0 = mem.ReadU8(c.S1 + 0x80);
                    c.RA = 0x801C4C14;
                    Random_are(c, m);
                    c.V0 = c.V0 & 3;
                    // Random_are & 3 is 0 one time in four, and in that case the direction byte
                    // taken from +0x80 is flipped before it sets the sign of the ±0x20000
                    // velocity.
                    if (c.V0 == 0)
                    {
                        c.S0 = c.S0 ^ 1;
                    }
                    if (c.S0 != 0)
                    {
                        c.V0 = 0x20000;
                    }
                    else
                    {
                        c.V0 = 0x20000;
                        c.V0 = 0xFFFE0000;
                    }
                    mem.WriteU32(c.S1 + 0x8, (c.V0));
                    c.V1 = mem.ReadU16(c.S1 + 0x2E);
                    // Sets the word at +0xC to 0xFFFB0000 (-0x50000) and clears the halfwords at
                    // +0x50 and +0x52 before advancing to sub-step 1.
                    c.V0 = 0xFFFB0000;
                    mem.WriteU32(c.S1 + 0xC, (c.V0));
                    mem.WriteU16(c.S1 + 0x50, 0);
                    mem.WriteU16(c.S1 + 0x52, 0);
                    c.V1 = c.V1 + 1;
                    mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                    goto L_801C4DBC;
                }
                // Sub-step 1 runs the routine at 0x801BBEFC with 0x80181D28. A nonzero result
                // plays sound 0x648 and advances to sub-step 2.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D28;
                c.RA = 0x801C4C64;
                Dispatcher.Call(c, m, 0x801BBEFC);
                if (c.V0 != 0)
                {
                    c.A0 = 0x648;
                    c.RA = 0x801C4C74;
                    PlaySfxPositional_are(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                }
                // CheckFieldCollision_are with 0x80181E60 and 2 runs on every sub-step-1 call,
                // whether or not the sub-step advanced.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1E60;
                c.A1 = 0x2;
                c.RA = 0x801C4C94;
                CheckFieldCollision_are(c, m);
                goto L_801C4DBC;
    L_801C4C9C:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1D6C;
                c.A1 = c.S1;
                c.RA = 0x801C4CAC;
                AnimateEntity_are(c, m);
                if (c.V0 != 0)
                {
                    goto L_801C4DBC;
                }
    L_801C4CB4:
                c.A0 = 0x4;
                c.RA = 0x801C4CBC;
                SetStep_are(c, m);
                goto L_801C4DBC;
    L_801C4CC4:
                c.S2 = 0;
                c.S5 = 0x80080000;
                c.S5 = c.S5 - 0x27A8;
                c.S4 = 0;
                c.S3 = 0x80180000;
                c.S3 = c.S3 + 0x1E38;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    // Asks AllocEntity_are for a free slot between 0x8007D858 and
                    // 0x8007D858+0x1780.
                    c.A1 = c.S5 + 0x1780;
                    c.RA = 0x801C4CE8;
                    AllocEntity_are(c, m);
                    c.S0 = c.V0;
                    // When no slot is free, the loop stops early, and the remaining children are
                    // not spawned while the destroy steps still run.
                    if (c.S0 == 0)
                    {
                        c.A0 = 0x28;
                        goto L_801C4DA4;
                    }
                    c.A0 = 0x28;
                    c.A1 = c.S0;
                    c.RA = 0x801C4CFC;
                    CreateEntityFromCurrentEntity_are(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    // Each child of type 0x28 gets its index in +0x30, this entity's facing in
                    // +0x14, and a byte from 0x80181DF0[index] in +0x88.
                    mem.WriteU16(c.S0 + 0x30, (ushort)(c.S2));
                    mem.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V0 = mem.ReadU8(c.At + 0x1DF0);
                    mem.WriteU8(c.S0 + 0x88, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    // The halfword offset from S3 is subtracted from the child's +0x2 when facing
                    // is nonzero, and added to it otherwise, so the pattern mirrors with facing.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x2);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 0x2);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    // Adds halfword index from 0x80181E48 to the child's +0x6, with S4 advancing
                    // by 2 each pass.
                    c.At = 0x80180000;
                    c.At = c.At + c.S4;
                    c.V1 = mem.ReadU16(c.At + 0x1E48);
                    c.S4 = c.S4 + 2;
                    c.V0 = c.V0 + c.V1;
                    // The index*4 offset reads per-child words from 0x80181DF8 and 0x80181E18 into
                    // the child's velocity words at +0x8 and +0xC.
                    c.V1 = c.S2 << 2;
                    mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU32(c.At + 0x1DF8);
                    mem.WriteU32(c.S0 + 0x8, (c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = mem.ReadU32(c.At + 0x1E18);
                    c.S2 = c.S2 + 1;
                    mem.WriteU32(c.S0 + 0xC, (c.V0));
                    // Stops after the eighth child, when S2 reaches 8.
                    c.V0 = ((int)c.S2 < 8) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 2;
                }
                c.S3 = c.S3 + 2;
    L_801C4DA4:
                c.A0 = c.S1 + 0xBC;
                c.RA = 0x801C4DAC;
                DestroyEntity_are(c, m);
                c.A0 = 0x62A;
                c.RA = 0x801C4DB4;
                PlaySfxPositional_are(c, m);
                c.A0 = c.S1;
                c.RA = 0x801C4DBC;
                DestroyEntity_are(c, m);
            }
    L_801C4DBC:
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x30;
            return;
    L_801C5050:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB40;
            c.RA = 0x801C5060;
            InitializeEntity_are(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = mem.ReadU8(c.S1 + 0x30);
                mem.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                mem.WriteU16(c.S1 + 0x30, (ushort)(c.V1));
            }
            // Adds the +0x30 value to the halfword at +0x16. The halfword at +0x56 is set to 1, or
            // to 0x1A when +0x30 equals 1.
            c.V1 = mem.ReadU16(c.S1 + 0x16);
            c.A0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = 1;
            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S1 + 0x16, (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1A;
            }
            else
            {
                c.V0 = 0x1A;
                mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            }
            // Loads a word v from 0x80181F44[+0x30]. Then ((v*3)*16 - v)*4 = 188v = 0xBC*v, so
            // +0x88 points v slots past this entity. For example, v = 2 gives S1+0x178.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU32(c.At + 0x1F44);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.S1 + c.V0;
            mem.WriteU32(c.S1 + 0x88, (c.V0));
    L_801C50E4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E88;
            c.RA = 0x801C50F4;
            Dispatcher.Call(c, m, 0x801BBEFC);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_801C56C8;
            }
            // Only an entity whose +0x30 is 0 creates companions, and every entity then moves to
            // step 2.
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                c.S2 = c.S1 + 0xBC;
            }
            else
            {
                c.S2 = c.S1 + 0xBC;
                // The loop fills the slots at S1+0xBC and S1+0x178 with type 0x29 entities and
                // gives them +0x30 values 1 and 2. S0 points at each slot's +0x30, so S0-0x1C is
                // +0x14 and S0-0x2E is +0x2.
                c.S4 = 1;
                c.S0 = c.S1 + 0xEC;
                c.S3 = 0x80180000;
                c.S3 = c.S3 + 0x1F3E;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = 0x29;
                    c.A1 = c.S1;
                    c.A2 = c.S2;
                    c.RA = 0x801C5130;
                    CreateEntityFromEntity_are(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    // Each companion copies facing, and its +0x2 is moved by a halfword from
                    // 0x80181F3E: subtracted when facing is nonzero, added otherwise.
                    mem.WriteU16(c.S0 - 0x1C, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 - 0x2E);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 - 0x2E);
                        c.V1 = mem.ReadU16(c.S3);
                        c.V0 = c.V0 + c.V1;
                    }
                    mem.WriteU16(c.S0 - 0x2E, (ushort)(c.V0));
                    mem.WriteU16(c.S0, (ushort)(c.S4));
                    c.S3 = c.S3 + 2;
                    c.S4 = c.S4 + 1;
                    c.S0 = c.S0 + 0xBC;
                    c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 0xBC;
                }
                c.S2 = c.S2 + 0xBC;
            }
            c.A0 = 2;
            c.RA = 0x801C5194;
            SetStep_are(c, m);
            goto L_801C56C8;
    L_801C519C:
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
            c.RA = 0x801C51B4;
            GetDistanceToPlayerX_are(c, m);
            c.V0 = ((int)c.V0 < 192) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S1 + 0x2E;
                goto L_801C56C8;
            }
            // The loop runs for V1 = 0, 2 and 4, covering this slot and the next two. It writes
            // byte pairs from 0x80181F50 into each slot's step (+0x2C) and sub-step (+0x2E), so
            // all three change state together.
            c.A0 = c.S1 + 0x2E;
            c.V1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x1F50);
                mem.WriteU16(c.A0 - 0x2, (ushort)(c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = mem.ReadU8(c.At + 0x1F51);
                c.V1 = c.V1 + 2;
                mem.WriteU16(c.A0, (ushort)(c.V0));
                c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 0xBC;
            }
            c.A0 = c.A0 + 0xBC;
            goto L_801C56C8;
    L_801C5200:
            c.V1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_801C56C8;
                    }
                }
                else
                {
                    c.V0 = 2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3;
                        goto L_801C5290;
                    }
                    c.V0 = 3;
                    if (c.V1 != c.V0)
                    {
                        goto L_801C56C8;
                    }
                    goto L_801C52FC;
                }
                // Sub-step 0 waits for 0x80181F28 to return 0, then clears +0x8D and sets sub-step
                // 1 through L_801C559C.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x1F28;
                c.A1 = c.S1;
                c.RA = 0x801C5254;
                AnimateEntity_are(c, m);
                if (c.V0 != 0)
                {
                    goto L_801C56C8;
                }
                mem.WriteU8(c.S1 + 0x8D, (byte)0);
                goto L_801C559C;
            }
            // Sub-step 1 plays 0x80181EA0 and moves to sub-step 2 when it returns 0. The spawn
            // check then compares the word at +0x50 against 6.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1EA0;
            c.A1 = c.S1;
            c.RA = 0x801C5274;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 2;
                c.RA = 0x801C5284;
                SetSubStep_are(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 0x50);
            c.V0 = 0x6;
            goto L_801C52C0;
    L_801C5290:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1EB8;
            c.A1 = c.S1;
            c.RA = 0x801C52A0;
            AnimateEntity_are(c, m);
            if (c.V0 != 0)
            {
                c.A0 = 3;
            }
            else
            {
                c.A0 = 3;
                c.S2 = mem.ReadU32(c.S1 + 0x88);
                c.V0 = 1;
                mem.WriteU8(c.S2 + 0x8C, (byte)(c.V0));
                c.RA = 0x801C52B8;
                SetSubStep_are(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 0x50);
            c.V0 = 0x4;
    // Spawning happens only on the call where +0x50 equals the value chosen above: 6 from sub-step
    // 1, or 4 from sub-step 2.
    L_801C52C0:
            if (c.V1 != c.V0)
            {
                goto L_801C56C8;
            }
            // Allocates from 0x8007A958 to 0x8007A958+0x1780, creates a type 0x2A entity from this
            // one, and copies facing to it. When allocation fails, nothing is spawned.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x56A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C52D8;
            AllocEntity_are(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0)
            {
                c.A0 = 0x2A;
                goto L_801C56C8;
            }
            c.A0 = 0x2A;
            c.A1 = c.S1;
            c.A2 = c.S2;
            c.RA = 0x801C52F0;
            CreateEntityFromEntity_are(c, m);
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            mem.WriteU16(c.S2 + 0x14, (ushort)(c.V0));
            goto L_801C56C8;
    L_801C52FC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F14;
            c.A1 = c.S1;
            c.RA = 0x801C530C;
            AnimateEntity_are(c, m);
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
            c.A0 = 0x4;
            c.RA = 0x801C531C;
            SetStep_are(c, m);
            goto L_801C56C8;
    L_801C5324:
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0xFFFF8000;
                }
                else
                {
                    c.V0 = 0xFFFF8000;
                    c.V0 = 0x8000;
                }
                mem.WriteU32(c.S1 + 0x8, (c.V0));
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x308E));
                c.V1 = mem.ReadU16(c.S1 + 0x2E);
                c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 0x2));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.S1 + 0x84, (c.V0));
                mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E98;
            c.RA = 0x801C537C;
            UnkCollisionFunc2_are(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F1C;
            c.A1 = c.S1;
            c.RA = 0x801C538C;
            AnimateEntity_are(c, m);
            // Recomputes the same sum for the current position. The distance travelled is start
            // minus now when facing is nonzero, and now minus start otherwise.
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x308E));
            c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x2));
            c.A0 = mem.ReadU16(c.S1 + 0x14);
            if (c.A0 == 0)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 0x84);
                c.V1 = c.V0 - c.V1;
                goto L_801C53B8;
            }
            c.V0 = mem.ReadU32(c.S1 + 0x84);
            c.V1 = c.V1 - c.V0;
    L_801C53B8:
            c.V0 = ((int)c.V1 < 41) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x308E);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 40;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x308E);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 40;
            }
            mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0));
            // Reaching the clamp always moves to step 5.
            c.A0 = 5;
            c.RA = 0x801C541C;
            SetStep_are(c, m);
            goto L_801C56C8;
    L_801C5424:
            c.V0 = mem.ReadU16(c.S1 + 0x2E);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = 0xE000;
                }
                else
                {
                    c.V0 = 0xE000;
                    c.V0 = 0xFFFF0000;
                    c.V0 = c.V0 | 0x2000;
                }
                mem.WriteU32(c.S1 + 0x8, (c.V0));
                c.V0 = 0x80070000;
                c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x308E));
                c.V1 = mem.ReadU16(c.S1 + 0x2E);
                c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 0x2));
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU32(c.S1 + 0x84, (c.V0));
                mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1E98;
            c.RA = 0x801C5480;
            UnkCollisionFunc2_are(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F1C;
            c.A1 = c.S1;
            c.RA = 0x801C5490;
            AnimateEntity_are(c, m);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 0x308E));
            c.V1 = (uint)(short)(mem.ReadU16(c.S1 + 0x2));
            c.A0 = mem.ReadU16(c.S1 + 0x14);
            if (c.A0 == 0)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S1 + 0x84);
                c.V1 = c.V1 - c.V0;
                goto L_801C54BC;
            }
            c.V0 = mem.ReadU32(c.S1 + 0x84);
            c.V1 = c.V0 - c.V1;
    // Under 21, the move continues. Otherwise +0x2 is clamped to exactly 20 from the start, on the
    // side the entity moved toward.
    L_801C54BC:
            c.V0 = ((int)c.V1 < 21) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
            c.V0 = mem.ReadU16(c.S1 + 0x14);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x308E);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 20;
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x84);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU16(c.V1 + 0x308E);
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 20;
            }
            mem.WriteU16(c.S1 + 0x2, (ushort)(c.V0));
            // The byte flag at +0x8D decides the next step: 3 when it is set, 7 when it is clear.
            c.V0 = mem.ReadU8(c.S1 + 0x8D);
            if (c.V0 != 0)
            {
                c.A0 = 3;
                c.RA = 0x801C5530;
                SetStep_are(c, m);
                goto L_801C56C8;
            }
            c.A0 = 7;
            c.RA = 0x801C5540;
            SetStep_are(c, m);
            goto L_801C56C8;
    L_801C5548:
            c.V1 = mem.ReadU16(c.S1 + 0x2E);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                goto L_801C55AC;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_801C56C8;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0)
                {
                    goto L_801C56C8;
                }
                goto L_801C55EC;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F28;
            c.A1 = c.S1;
            c.RA = 0x801C5594;
            AnimateEntity_are(c, m);
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
    L_801C559C:
            c.A0 = 0x1;
            c.RA = 0x801C55A4;
            SetSubStep_are(c, m);
            goto L_801C56C8;
    L_801C55AC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1ED0;
            c.A1 = c.S1;
            c.RA = 0x801C55BC;
            AnimateEntity_are(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 0x2;
                c.RA = 0x801C55CC;
                SetSubStep_are(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 0x50);
            c.V0 = 0x1C;
            if (c.V1 != c.V0)
            {
                goto L_801C56C8;
            }
            c.A0 = 0x6BB;
            c.RA = 0x801C55E4;
            PlaySfxPositional_are(c, m);
            goto L_801C56C8;
    L_801C55EC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1F14;
            c.A1 = c.S1;
            c.RA = 0x801C55FC;
            AnimateEntity_are(c, m);
            if (c.V0 != 0)
            {
                goto L_801C56C8;
            }
            c.A0 = 0x6;
            c.RA = 0x801C560C;
            SetStep_are(c, m);
            mem.WriteU8(c.S1 + 0x8D, (byte)0);
            goto L_801C56C8;
    L_801C5614:
            c.V0 = mem.ReadU8(c.S1 + 0x8C);
            if (c.V0 == 0)
            {
                c.A0 = 0x6;
                goto L_801C56C8;
            }
            c.A0 = 0x6;
            mem.WriteU8(c.S1 + 0x8C, (byte)0);
            c.RA = 0x801C562C;
            SetStep_are(c, m);
            c.V0 = 0x1;
            mem.WriteU8(c.S1 + 0x8D, (byte)(c.V0));
            goto L_801C56C8;
    L_801C5638:
            c.A0 = 0x680;
            c.RA = 0x801C5640;
            PlaySfxPositional_are(c, m);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801C5650;
            AllocEntity_are(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 0x801C5668;
                CreateEntityFromEntity_are(c, m);
                c.V0 = 0x2;
                mem.WriteU16(c.S2 + 0x30, (ushort)(c.V0));
            }
            c.A0 = 0x9;
            mem.WriteU16(c.S1 + 0x56, (ushort)(0));
            mem.WriteU16(c.S1 + 0x3C, (ushort)(0));
            c.RA = 0x801C5680;
            SetStep_are(c, m);
            goto L_801C56C8;
    L_801C5688:
            c.S2 = mem.ReadU32(c.S1 + 0x88);
            c.V1 = mem.ReadU16(c.S2 + 0x26);
            c.V0 = 0x29;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU32(c.S2 + 0x34);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    goto L_801C56C4;
                }
                c.V0 = 1;
            }
            // In every other case this entity is destroyed, and the tail is skipped because the
            // entity's fields should no longer be written.
            c.A0 = c.S1;
            c.RA = 0x801C56BC;
            DestroyEntity_are(c, m);
            goto L_801C5720;
    L_801C56C4:
            mem.WriteU8(c.S2 + 0x8C, (byte)(c.V0));
    L_801C56C8:
            c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 0x56));
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x1F58;
            c.V0 = ((int)c.A0 < 24) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = ((int)c.A0 < 27) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.A0 < 27) ? 1u : 0u;
                c.V1 = c.V1 + 0x8;
            }
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 0x8;
            }
            // Copies the record's halfwords at offsets 0 and 2 into +0x10 and +0x12, and its bytes
            // at offsets 4 and 6 into +0x46 and +0x47.
            c.V0 = mem.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            mem.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1);
            c.V1 = c.V1 + 2;
            mem.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S1 + 0x46, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.V1 + 2);
            mem.WriteU8(c.S1 + 0x47, (byte)(c.V0));
    L_801C5720:
            c.RA = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x28;
        }
    }
}
