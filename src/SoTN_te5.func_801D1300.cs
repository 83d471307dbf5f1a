/*
 * Runs one per-frame update for the entity whose address arrives in A0, driven by a 16-bit step at
 * +0x2C and a sub-step at +0x2E. A flag bit at +0x34 can first force the step back to 5. For steps
 * below 9, a table word picks a switch case: the case moves the entity, animates it, spawns child
 * entities through TE5_AllocEntity and TE5_CreateEntityFromEntity, or removes it through the
 * dispatcher. Most cases fall through to a shared tail that pins early steps to a neighbouring
 * record and applies a timed vertical wobble. The cases that work on S0 return early through
 * RestoreLinkedFrame.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
public static partial class SoTN_te5
{
    /// <summary>
    /// Expects c.A0 to hold the entity address and c.SP to point at usable stack memory. Registers
    /// S0, S1 and RA are saved on that stack and put back before the common return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1300(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory, so
        // every caller must supply that implementation.
        var a = (PSMemory)m;
        // Opens a 0x20-byte frame and spills S1, RA and S0 at +0x14, +0x18 and +0x10. The common
        // epilogue reads them back from the same offsets.
        c.SP -= 0x20u;
        a.WriteU32(c.SP + 0x00000014u, c.S1);
        // The entity address moves into S1 because A0 and the other argument registers are
        // overwritten by every call below.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x00000018u, c.RA);
        a.WriteU32(c.SP + 0x00000010u, c.S0);
        // Bit 0x100 of the 32-bit flag word at +0x34 is checked before the step dispatch, so it
        // overrides whatever step is stored.
        c.V0 = a.ReadU32(c.S1 + 0x00000034u);
        c.V0 &= 0x100u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 0x0000002Cu);
            // Steps 0 to 5 are left alone. A step of 6 or more is reset to 5 with sub-step, +0x3C,
            // the +0x7E wobble index and the +0x80 wobble flag all zeroed. For example, step 7
            // becomes 5.
            c.V0 = c.V0 < 6u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 0x78Du;
            }
            else
            {
                c.A0 = 0x78Du;
                c.V0 = 5u;
                a.WriteU16(c.S1 + 0x0000002Cu, (ushort)(c.V0 & 0xFFFFu));
                a.WriteU16(c.S1 + 0x0000002Eu, (ushort)(0));
                a.WriteU16(c.S1 + 0x0000003Cu, (ushort)(0));
                a.WriteU16(c.S1 + 0x0000007Eu, (ushort)(0));
                a.WriteU8(c.S1 + 0x00000080u, (byte)(0));
                // Before each call, RA is set to the address just after the call site, matching
                // the link-register convention the context models.
                c.RA = 0x801D1358u;
                // Receives A0 = 0x78D together with the entity still in S1.
                TE5_PlaySfxPositional(c, m);
            }
        }

        c.V1 = a.ReadU16(c.S1 + 0x0000002Cu);
        c.V0 = c.V1 < 9u ? 1u : 0u;
        // A step of 9 or higher skips the switch entirely and goes straight to the shared tail.
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table sits at 0x801C0000 - 0x34F8 = 0x801BCB08 and holds one 4-byte entry per
            // step. For example, step 3 reads the word at 0x801BCB14.
            c.At = 0x801C0000u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 0x000034F8u);
            // Each case label is one of the addresses that can be stored in the table. A value not
            // listed here goes to the default case.
            switch (c.V0)
            {
                // Initialises the entity from the data at 0x8018089C. It then stores -4 at +0x10
                // and -14 at +0x12 (0xFFF2 as a signed halfword) and clears the wobble flag.
                case 0x801D1384u:
                    c.A0 = 0x80180000u;
                    c.A0 += 0x89Cu;
                    c.RA = 0x801D1394u;
                    TE5_InitializeEntity(c, m);
                    c.V0 = 0xFFFFFFFCu;
                    a.WriteU16(c.S1 + 0x00000010u, (ushort)c.V0);
                    c.V0 = 0xFFFFFFF2u;
                    a.WriteU16(c.S1 + 0x00000012u, (ushort)c.V0);
                    a.WriteU8(c.S1 + 0x00000080u, (byte)(0));
                    break;

                // Copies the halfword at +0x14 of the record 0xA8 bytes below this entity into
                // this entity's +0x14 on every frame.
                case 0x801D13ACu:
                    c.V0 = a.ReadU32(c.S1 + 0x00000034u);
                    c.V1 = a.ReadU16(c.S1 - 0x000000A8u);
                    c.V0 &= 0x100u;
                    a.WriteU16(c.S1 + 0x00000014u, (ushort)c.V1);
                    // Reacts only while flag bit 0x100 is set. It writes 4 into +0x3E here and at
                    // 0x90 bytes below, and zeroes the listed fields on both records. It then
                    // clears the bit with mask 0xFFFFFEFF and moves to the next step, using the
                    // step read into A0 before the writes.
                    if (c.V0 != 0u)
                    {
                        c.A0 = a.ReadU16(c.S1 + 0x0000002Cu);
                        c.V0 = 4u;
                        a.WriteU16(c.S1 + 0x0000003Eu, (ushort)c.V0);
                        a.WriteU16(c.S1 - 0x00000090u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1 + 0x00000034u);
                        c.V1 = 0xFFFFFEFFu;
                        a.WriteU16(c.S1 + 0x0000003Cu, (ushort)(0));
                        a.WriteU16(c.S1 - 0x0000008Eu, (ushort)(0));
                        a.WriteU16(c.S1 - 0x0000006Cu, (ushort)(0));
                        a.WriteU16(c.S1 - 0x0000006Au, (ushort)(0));
                        c.A0 += 1u;
                        c.V0 &= c.V1;
                        a.WriteU32(c.S1 + 0x00000034u, c.V0);
                        a.WriteU16(c.S1 + 0x0000002Cu, (ushort)c.A0);
                    }
                    break;

                // Sets +0x3C to 3 on every frame of this case.
                case 0x801D13FCu:
                    c.V1 = a.ReadU16(c.S1 + 0x0000002Eu);
                    c.V0 = 3u;
                    a.WriteU16(c.S1 + 0x0000003Cu, (ushort)c.V0);
                    // On the first frame (sub-step 0), +0x0C is seeded with 0xFFFF3000, which is
                    // -0xD000 as a signed word, and the sub-step becomes 1 so the seed is not
                    // repeated.
                    if (c.V1 == 0u)
                    {
                        c.V1 = 0xFFFF0000u;
                        c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                        c.V1 |= 0x3000u;
                        a.WriteU32(c.S1 + 0x0000000Cu, c.V1);
                        c.V0 += 1u;
                        a.WriteU16(c.S1 + 0x0000002Eu, (ushort)c.V0);
                    }
                    c.RA = 0x801D142Cu;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1B58u;
                    // Adds 0x800 to +0x0C each frame after func_801C1AA4 runs. Starting from
                    // -0xD000, the value reaches 0 after 26 frames.
                    c.V0 = a.ReadU32(c.S1 + 0x0000000Cu);
                    c.A1 = c.S1;
                    c.V0 += 0x800u;
                    a.WriteU32(c.S1 + 0x0000000Cu, c.V0);
                    c.RA = 0x801D1448u;
                    TE5_AnimateEntity(c, m);
                    // TE5_AnimateEntity is run with the data at 0x80181B58. A zero result ends
                    // this phase: the sub-step is cleared and StoreStep writes step 6. V0 is
                    // loaded with 6 in both branches so StoreStep has it ready.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        a.WriteU16(c.S1 + 0x0000002Eu, (ushort)(0));
                        StoreStep();
                    }
                    break;

                case 0x801D1458u:
                    c.V1 = a.ReadU16(c.S1 + 0x0000002Eu);
                    c.V0 = 1u;
                    // Sub-step 0 aims the entity once, and sub-step 1 handles every later frame.
                    // Any other sub-step leaves this case without doing anything.
                    if (c.V1 == 0u)
                    {
                        c.V1 = a.ReadU32(c.S1);
                        c.A0 = 0x80070000u;
                        c.A0 = a.ReadU32(c.A0 + 0x00002E88u);
                        c.V0 = a.ReadU32(c.S1 + 0x00000004u);
                        c.A1 = 0x80070000u;
                        c.A1 = a.ReadU32(c.A1 + 0x00002E8Cu);
                        // ratan2 receives A0 = entity word +0x00 minus the global word at
                        // 0x80072E88, and A1 = the global word at 0x80072E8C minus entity word
                        // +0x04.
                        c.A0 = c.V1 - c.A0;
                        c.A1 -= c.V0;
                        c.RA = 0x801D149Cu;
                        SoTN_main.ratan2(c, m);
                        // Keeps only the low 16 bits of the angle, sign-extended, because rsin and
                        // rcos are called with that value. The raw result is also stored at +0x1E
                        // for spawned children.
                        c.S0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        a.WriteU16(c.S1 + 0x0000001Eu, (ushort)c.V0);
                        c.RA = 0x801D14B0u;
                        SoTN_main.rsin(c, m);
                        c.A0 = c.S0;
                        // Multiplies the sine by 40 using (v*4 + v) << 3 and stores the product in
                        // +0x08. For example, a sine of 100 gives 4000.
                        c.V1 = c.V0 << 2;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        a.WriteU32(c.S1 + 0x00000008u, c.V1);
                        c.RA = 0x801D14C8u;
                        SoTN_main.rcos(c, m);
                        // The cosine is also scaled by 40, but negated before it is stored in
                        // +0x0C.
                        c.V1 = c.V0 << 2;
                        c.V1 += c.V0;
                        c.V1 <<= 3;
                        c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                        c.V1 = 0u - c.V1;
                        a.WriteU32(c.S1 + 0x0000000Cu, c.V1);
                        c.V1 = 2u;
                        // Sets the spawn countdown at +0x7C to 2, so the first trail spawn happens
                        // on the second sub-step-1 frame.
                        a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V1);
                        AdvanceSubStep();
                    }
                    else if (c.V1 == c.V0)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1AF0u;
                        c.RA = 0x801D14FCu;
                        // Only bit 0 of the TE5_UnkCollisionFunc3 result (called with 0x80181AF0)
                        // matters here.
                        TE5_UnkCollisionFunc3(c, m);
                        c.V0 &= 1u;
                        if (c.V0 != 0u)
                        {
                            // Searches for a free slot between 0x8007A408 and 0x8007BB88
                            // (0x80080000 - 0x5BF8, plus 0x1780). A zero return means no slot was
                            // found, and the child setup is skipped.
                            c.A0 = 0x80080000u;
                            c.A0 -= 0x5BF8u;
                            c.A1 = c.A0 + 0x1780u;
                            c.RA = 0x801D1518u;
                            TE5_AllocEntity(c, m);
                            c.S0 = c.V0;
                            c.A0 = 2u;
                            if (c.S0 != 0u)
                            {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801D1530u;
                                // Builds the child from this entity with A0 = 2, then sets the
                                // child's +0x30 to 3. This separates it from the countdown spawns,
                                // which use 1.
                                TE5_CreateEntityFromEntity(c, m);
                                c.V0 = 3u;
                                a.WriteU16(c.S0 + 0x00000030u, (ushort)c.V0);
                            }
                            c.A0 = c.S1;
                            c.RA = 0x801D1540u;
                            // Removes this entity by calling 0x801C16F0 with A0 = S1, whether or
                            // not a child could be allocated.
                            Dispatcher.Call(c, m, 0x801C16F0u);
                        }
                        else
                        {
                            // Counts +0x7C down in 16 bits. At zero, it spawns a child with +0x30
                            // = 1, byte +0x19 = 4 and this entity's angle from +0x1E, then reloads
                            // the count with 6. After the first spawn, this repeats every sixth
                            // frame.
                            c.V0 = a.ReadU16(c.S1 + 0x0000007Cu);
                            c.V0 -= 1u;
                            a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0);
                            c.V0 &= 0xFFFFu;
                            if (c.V0 == 0u)
                            {
                                c.A0 = 0x80080000u;
                                c.A0 -= 0x5BF8u;
                                c.A1 = c.A0 + 0x1780u;
                                c.RA = 0x801D1574u;
                                TE5_AllocEntity(c, m);
                                c.S0 = c.V0;
                                c.A0 = 2u;
                                if (c.S0 != 0u)
                                {
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801D158Cu;
                                    TE5_CreateEntityFromEntity(c, m);
                                    c.V0 = 1u;
                                    a.WriteU16(c.S0 + 0x00000030u, (ushort)c.V0);
                                    c.V0 = 4u;
                                    a.WriteU8(c.S0 + 0x00000019u, (byte)c.V0);
                                    c.V0 = a.ReadU16(c.S1 + 0x0000001Eu);
                                    a.WriteU16(c.S0 + 0x0000001Eu, (ushort)c.V0);
                                }
                                c.V0 = 6u;
                                a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0);
                            }
                        }
                    }
                    break;

                case 0x801D15B4u:
                    c.RA = 0x801D15BCu;
                    func_801C1AA4(c, m);
                    // Adds 0x800 to +0x0C every frame. The signed compare moves on only when the
                    // new value is strictly above 0x8000. For example, 0x7800 becomes 0x8000 and
                    // stays, and the next frame gives 0x8800, which clears +0x0C and stores step
                    // 7.
                    c.V1 = a.ReadU32(c.S1 + 0x0000000Cu);
                    c.V0 = 0x8000u;
                    c.V1 += 0x800u;
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    a.WriteU32(c.S1 + 0x0000000Cu, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 7u;
                        a.WriteU32(c.S1 + 0x0000000Cu, 0u);
                        StoreStep();
                    }
                    break;

                case 0x801D15E0u:
                    c.RA = 0x801D15E8u;
                    // Sets the wobble flag at +0x80 only when the low seven bits of the Random_te5
                    // result are zero. Once set, the flag stays until the tail clears it.
                    Random_te5(c, m);
                    c.V0 &= 0x7Fu;
                    if (c.V0 == 0u)
                    {
                        a.WriteU8(c.S1 + 0x00000080u, (byte)(1));
                    }
                    c.V0 = 1u;
                    c.RA = 0x801D1600u;
                    Random_te5(c, m);
                    c.V0 &= 0x1Fu;
                    // A second random value with its low five bits at zero triggers a spawn from
                    // the slot range 0x8007D308 to 0x8007EA88, built with A0 = 0x2D.
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x80080000u;
                        c.A0 -= 0x2CF8u;
                        c.A1 = c.A0 + 0x1780u;
                        c.RA = 0x801D161Cu;
                        TE5_AllocEntity(c, m);
                        c.S0 = c.V0;
                        c.A0 = 0x2Du;
                        if (c.S0 != 0u)
                        {
                            c.A1 = c.S1;
                            c.A2 = c.S0;
                            c.RA = 0x801D1634u;
                            TE5_CreateEntityFromEntity(c, m);
                            c.RA = 0x801D163Cu;
                            Random_te5(c, m);
                            // The child gets 0x801D091C stored at +0x28. Its +0x02 is shifted by
                            // -4 plus (random & 8), so it ends up 4 to the left or right. Its
                            // +0x06 is moved down by 13.
                            c.V1 = 0x801D0000u;
                            c.V1 += 0x91Cu;
                            c.A0 = a.ReadU16(c.S0 + 0x00000002u);
                            c.V0 &= 8u;
                            a.WriteU32(c.S0 + 0x00000028u, c.V1);
                            c.V1 = a.ReadU16(c.S0 + 0x00000006u);
                            c.A0 -= 4u;
                            c.A0 += c.V0;
                            c.V1 += 13u;
                            a.WriteU16(c.S0 + 0x00000002u, (ushort)c.A0);
                            a.WriteU16(c.S0 + 0x00000006u, (ushort)c.V1);
                        }
                    }
                    c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                    // Sub-step 0 sets the facing at +0x14 to the inverted bit 0 of
                    // TE5_GetSideToPlayer. It sets +0x08 to +0x8000 when the facing is nonzero and
                    // -0x8000 otherwise, and starts a countdown of 0x60 (96 frames).
                    if (c.V0 == 0u)
                    {
                        c.RA = 0x801D1680u;
                        TE5_GetSideToPlayer(c, m);
                        c.V0 &= 1u;
                        c.V0 ^= 1u;
                        a.WriteU16(c.S1 + 0x00000014u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x00000014u);
                        c.V0 = c.V0 != 0u ? 0x8000u : 0xFFFF8000u;
                        a.WriteU32(c.S1 + 0x00000008u, c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                        c.V1 = 0x60u;
                        a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V1);
                        AdvanceSubStep();
                    }
                    else
                    {
                        // Later frames move and animate the entity with the data at 0x80181B1C.
                        // When the 16-bit countdown reaches zero, +0x50, +0x52 and the sub-step
                        // are cleared and the step advances by one.
                        c.RA = 0x801D16BCu;
                        func_801C1AA4(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1B1Cu;
                        c.A1 = c.S1;
                        c.RA = 0x801D16CCu;
                        TE5_AnimateEntity(c, m);
                        c.V0 = a.ReadU16(c.S1 + 0x0000007Cu);
                        c.V0 -= 1u;
                        a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0);
                        c.V0 &= 0xFFFFu;
                        if (c.V0 == 0u)
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x0000002Cu);
                            a.WriteU16(c.S1 + 0x00000050u, (ushort)(0));
                            a.WriteU16(c.S1 + 0x00000052u, (ushort)(0));
                            a.WriteU16(c.S1 + 0x0000002Eu, (ushort)(0));
                            c.V0 += 1u;
                            StoreStep();
                        }
                    }
                    break;

                case 0x801D1700u:
                    c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                    c.S0 = 0x80070000u;
                    c.S0 += 0x2E88u;
                    c.A0 = c.S1;
                    // A0 is set to the entity before the branch because only the sub-step-0 path
                    // passes it on, as the first angle argument.
                    if (c.V0 == 0u)
                    {
                        c.A1 = c.S0;
                        c.V0 = 0x40u;
                        a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0);
                        c.RA = 0x801D1724u;
                        // Gets the angle from this entity toward the record at 0x80072E88 and
                        // sign-extends its low 16 bits. It then passes that angle with A1 = 6 to
                        // TE5_SetEntityVelocityFromAngle, and starts a 0x40-frame countdown.
                        TE5_GetAngleBetweenEntitiesShifted(c, m);
                        c.V0 <<= 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.A1 = 6u;
                        c.RA = 0x801D1734u;
                        TE5_SetEntityVelocityFromAngle(c, m);
                        c.V0 = a.ReadU16(c.S1 + 0x0000002Eu);
                        AdvanceSubStep();
                    }
                    else
                    {
                        // Later frames repeat the same random wobble flag and trail spawn as the
                        // earlier case, then move and animate the entity with 0x80181B1C.
                        c.RA = 0x801D1750u;
                        Random_te5(c, m);
                        c.V0 &= 0x7Fu;
                        if (c.V0 == 0u)
                        {
                            a.WriteU8(c.S1 + 0x00000080u, (byte)(1));
                        }
                        c.V0 = 1u;
                        c.RA = 0x801D1768u;
                        Random_te5(c, m);
                        c.V0 &= 0x1Fu;
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0x80080000u;
                            c.A0 -= 0x2CF8u;
                            c.A1 = c.A0 + 0x1780u;
                            c.RA = 0x801D1784u;
                            TE5_AllocEntity(c, m);
                            c.S0 = c.V0;
                            c.A0 = 0x2Du;
                            if (c.S0 != 0u)
                            {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801D179Cu;
                                TE5_CreateEntityFromEntity(c, m);
                                c.RA = 0x801D17A4u;
                                Random_te5(c, m);
                                c.V1 = 0x801D0000u;
                                c.V1 += 0x91Cu;
                                c.A0 = a.ReadU16(c.S0 + 0x00000002u);
                                c.V0 &= 8u;
                                a.WriteU32(c.S0 + 0x00000028u, c.V1);
                                c.V1 = a.ReadU16(c.S0 + 0x00000006u);
                                c.A0 -= 4u;
                                c.A0 += c.V0;
                                c.V1 += 13u;
                                a.WriteU16(c.S0 + 0x00000002u, (ushort)c.A0);
                                a.WriteU16(c.S0 + 0x00000006u, (ushort)c.V1);
                            }
                        }
                        c.RA = 0x801D17D8u;
                        func_801C1AA4(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1B1Cu;
                        c.A1 = c.S1;
                        c.RA = 0x801D17E8u;
                        TE5_AnimateEntity(c, m);
                        c.V0 = a.ReadU16(c.S1 + 0x0000007Cu);
                        // Adding 0xFFFF and keeping the low 16 bits decrements the counter. For
                        // example, 5 + 0xFFFF = 0x10004, which masks to 4.
                        c.V1 = 0xFFFFu;
                        c.V0 += c.V1;
                        a.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0);
                        c.V0 &= 0xFFFFu;
                        if (c.V0 == 0u)
                        {
                            c.V0 = a.ReadU16(c.S1 + 0x0000002Cu);
                            a.WriteU32(c.S1 + 0x0000000Cu, 0u);
                            a.WriteU16(c.S1 + 0x00000050u, (ushort)(0));
                            a.WriteU16(c.S1 + 0x00000052u, (ushort)(0));
                            a.WriteU16(c.S1 + 0x0000002Eu, (ushort)(0));
                            // When the countdown ends, the step is also moved by 0xFFFF, and
                            // StoreStep keeps only 16 bits, so the step goes back by one. For
                            // example, step 4 becomes 0x10003, stored as 3.
                            c.V0 += c.V1;
                            StoreStep();
                        }
                    }
                    break;

                case 0x801D1820u:
                    // This case changes nothing and goes straight to the shared tail.
                    break;

                // This and the following cases use S0 as the entity address, not S1. They return
                // through RestoreLinkedFrame and skip the shared tail.
                case 0x801D1CFCu:
                    // Initialises from 0x801808C0, writes 0x30 to byte +0x18 and 0x180 to both
                    // +0x1A and +0x1C, then sets bit 31 of +0x34 and bits 0 and 1 of byte +0x19.
                    c.A0 = 0x80180000u;
                    c.A0 += 0x8C0u;
                    c.RA = 0x801D1D0Cu;
                    TE5_InitializeEntity(c, m);
                    c.V0 = 0x30u;
                    a.WriteU8(c.S0 + 0x00000018u, (byte)c.V0);
                    c.V0 = 0x180u;
                    c.A0 = 0x80000000u;
                    a.WriteU16(c.S0 + 0x0000001Au, (ushort)c.V0);
                    a.WriteU16(c.S0 + 0x0000001Cu, (ushort)c.V0);
                    c.V0 = a.ReadU32(c.S0 + 0x00000034u);
                    c.V1 = a.ReadU8(c.S0 + 0x00000019u);
                    c.V0 |= c.A0;
                    c.V1 |= 3u;
                    a.WriteU32(c.S0 + 0x00000034u, c.V0);
                    a.WriteU8(c.S0 + 0x00000019u, (byte)c.V1);
                    RestoreLinkedFrame();
                    return;

                case 0x801D1D40u:
                    c.V0 = a.ReadU16(c.S0 + 0x00000014u);
                    // Gives a horizontal speed at +0x08 of +0x40000 when facing +0x14 is nonzero
                    // and -0x40000 otherwise, sets +0x0C to 0x40000, then advances the step.
                    c.V0 = c.V0 != 0u ? 0x40000u : 0xFFFC0000u;
                    a.WriteU32(c.S0 + 0x00000008u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
                    c.V1 = 0x40000u;
                    a.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                    AdvanceLinkedStep();
                    RestoreLinkedFrame();
                    return;

                case 0x801D1D68u:
                    c.RA = 0x801D1D70u;
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1C9Cu;
                    c.A1 = c.S0;
                    c.RA = 0x801D1D80u;
                    TE5_AnimateEntity(c, m);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1BBCu;
                    c.A1 = 0u;
                    c.RA = 0x801D1D90u;
                    // TE5_CheckColliderOffsets is called with 0x80181BBC and A1 = 0 after moving
                    // and animating with 0x80181C9C. A nonzero result sets +0x1A to 0x140 and
                    // +0x1C to 0x200, clears +0x50 and +0x52, writes 8 to bytes +0x46 and +0x47,
                    // and advances the step.
                    TE5_CheckColliderOffsets(c, m);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x140u;
                    }
                    else
                    {
                        c.V0 = 0x140u;
                        a.WriteU16(c.S0 + 0x0000001Au, (ushort)c.V0);
                        c.V0 = 0x200u;
                        a.WriteU16(c.S0 + 0x0000001Cu, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
                        c.V1 = 8u;
                        a.WriteU16(c.S0 + 0x00000050u, (ushort)(0));
                        a.WriteU16(c.S0 + 0x00000052u, (ushort)(0));
                        a.WriteU8(c.S0 + 0x00000046u, (byte)c.V1);
                        a.WriteU8(c.S0 + 0x00000047u, (byte)c.V1);
                        AdvanceLinkedStep();
                    }
                    RestoreLinkedFrame();
                    return;

                case 0x801D1DC0u:
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1CA8u;
                    c.A1 = c.S0;
                    c.RA = 0x801D1DD0u;
                    TE5_AnimateEntity(c, m);
                    // Waits until animating with 0x80181CA8 returns zero, then calls the function
                    // whose address is stored at 0x8003C6B4, with A0 = 4 and A1 = 1.
                    if (c.V0 != 0u)
                    {
                        c.A0 = 4u;
                    }
                    else
                    {
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        c.V0 = a.ReadU32(c.V0 - 0x0000394Cu);
                        c.A1 = 1u;
                        c.RA = 0x801D1DECu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 <<= 16;
                        // The result is sign-extended from 16 bits, so a returned 0xFFFF compares
                        // equal to uint.MaxValue, and in that case the entity is removed.
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            DestroyLinked();
                        }
                        else
                        {
                            // Multiplies the index by 52 in shift-and-add form: ((a*2 + a)*4 +
                            // a)*4. For example, index 3 gives 156 (0x9C), so the record sits at
                            // 0x80086A9C + 0x9C = 0x80086B38.
                            c.V0 = c.A0 << 1;
                            c.V0 += c.A0;
                            c.V0 <<= 2;
                            c.V0 += c.A0;
                            c.V0 <<= 2;
                            c.V1 = 0x80080000u;
                            c.V1 += 0x6A9Cu;
                            c.A1 = c.V0 + c.V1;
                            c.V0 = a.ReadU32(c.S0 + 0x00000034u);
                            c.V1 = 0x800000u;
                            // Stores the index at +0x64 and the record address at +0x7C, and sets
                            // bit 0x800000 of +0x34. The following cases read the record back
                            // through +0x7C.
                            a.WriteU32(c.S0 + 0x00000064u, c.A0);
                            c.A0 = 0x68u;
                            a.WriteU32(c.S0 + 0x0000007Cu, c.A1);
                            c.V0 |= c.V1;
                            a.WriteU32(c.S0 + 0x00000034u, c.V0);
                            c.V0 = 0x13u;
                            a.WriteU16(c.A1 + 0x0000001Au, (ushort)c.V0);
                            c.V0 = 0x228u;
                            a.WriteU16(c.A1 + 0x0000000Eu, (ushort)c.V0);
                            c.V0 = 0xC8u;
                            c.V1 = 0x7Fu;
                            a.WriteU8(c.A1 + 0x0000000Du, (byte)c.V0);
                            a.WriteU8(c.A1 + 0x00000019u, (byte)c.V0);
                            c.V0 = 0xFFu;
                            a.WriteU8(c.A1 + 0x0000000Cu, (byte)c.A0);
                            a.WriteU8(c.A1 + 0x00000018u, (byte)c.V1);
                            a.WriteU8(c.A1 + 0x00000024u, (byte)c.A0);
                            a.WriteU8(c.A1 + 0x00000025u, (byte)c.V0);
                            a.WriteU8(c.A1 + 0x00000030u, (byte)c.V1);
                            a.WriteU8(c.A1 + 0x00000031u, (byte)c.V0);
                            // Four coordinate pairs at record +0x08, +0x14, +0x20 and +0x2C span x
                            // from -0x10 to +0x1C and y from -0x30 to +0x0C around the entity's
                            // +0x02 and +0x06. That makes them 44 units wide and 60 tall.
                            c.V0 = a.ReadU16(c.S0 + 0x00000002u);
                            c.V1 = c.V0 - 0x10u;
                            c.V0 += 0x1Cu;
                            a.WriteU16(c.A1 + 0x00000008u, (ushort)c.V1);
                            a.WriteU16(c.A1 + 0x00000014u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.A1 + 0x00000008u);
                            c.V1 = a.ReadU16(c.A1 + 0x00000014u);
                            a.WriteU16(c.A1 + 0x00000020u, (ushort)c.V0);
                            a.WriteU16(c.A1 + 0x0000002Cu, (ushort)c.V1);
                            c.V0 = a.ReadU16(c.S0 + 0x00000006u);
                            c.V0 -= 0x30u;
                            a.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V0);
                            a.WriteU16(c.A1 + 0x00000016u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 0x00000006u);
                            c.V0 += 0x0Cu;
                            a.WriteU16(c.A1 + 0x00000022u, (ushort)c.V0);
                            a.WriteU16(c.A1 + 0x0000002Eu, (ushort)c.V0);
                            // Record +0x26 takes the entity's +0x24 plus 2. The entity's +0x80
                            // counter is zeroed for the next case.
                            c.V0 = a.ReadU16(c.S0 + 0x00000024u);
                            c.V1 = 0x33u;
                            a.WriteU16(c.A1 + 0x00000032u, (ushort)c.V1);
                            c.V0 += 2u;
                            a.WriteU16(c.A1 + 0x00000026u, (ushort)c.V0);
                            c.V0 = 0x25u;
                            a.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 0x00000052u, (ushort)(0));
                            a.WriteU16(c.S0 + 0x00000050u, (ushort)(0));
                            a.WriteU16(c.S0 + 0x00000080u, (ushort)(0));
                            c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
                            AdvanceLinkedStep();
                        }
                    }
                    RestoreLinkedFrame();
                    return;

                case 0x801D1F00u:
                    c.V0 = a.ReadU16(c.S0 + 0x00000080u);
                    c.A1 = a.ReadU32(c.S0 + 0x0000007Cu);
                    c.A0 = c.V0 + 1u;
                    // The counter at +0x80 is incremented, and the old value is compared with
                    // 0x11. While the old value is 16 or less, the top y of the record (+0x0A,
                    // mirrored at +0x16) moves by the new count minus 16. For example, the first
                    // frame moves it by -15 and the frame with count 16 moves it by 0.
                    c.V0 = c.V0 < 0x11u ? 1u : 0u;
                    a.WriteU16(c.S0 + 0x00000080u, (ushort)c.A0);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0xFFF0u;
                        c.V1 = a.ReadU16(c.A1 + 0x0000000Au);
                        c.V0 = c.A0 + c.V0;
                        c.V1 += c.V0;
                        a.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V1);
                        a.WriteU16(c.A1 + 0x00000016u, (ushort)c.V1);
                    }
                    else
                    {
                        // After that, the counter is set to 0x1D (29), +0x47 to 0x40 and +0x12
                        // lowered by 0x20, and the step advances.
                        c.V0 = 0x1Du;
                        a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                        c.V0 = 0x40u;
                        a.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
                        c.V1 = a.ReadU16(c.S0 + 0x00000012u);
                        c.V0 += 1u;
                        c.V1 -= 0x20u;
                        a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
                        a.WriteU16(c.S0 + 0x00000012u, (ushort)c.V1);
                    }
                    RestoreLinkedFrame();
                    return;

                case 0x801D1F60u:
                    c.V0 = a.ReadU16(c.S0 + 0x00000080u);
                    c.A1 = a.ReadU32(c.S0 + 0x0000007Cu);
                    // Counts +0x80 down from 29, giving 28 frames in which the top edge moves down
                    // 4. During those frames the record bytes +0x25 and +0x31 drop by 2 per frame
                    // (0xFE added mod 256), from 0xFF to 0xC7. On the 29th frame the step advances
                    // and record +0x32 becomes 8.
                    c.V0 -= 1u;
                    a.WriteU16(c.S0 + 0x00000080u, (ushort)c.V0);
                    c.V0 &= 0xFFFFu;
                    if (c.V0 == 0u)
                    {
                        c.V0 = a.ReadU16(c.S0 + 0x0000002Cu);
                        a.WriteU16(c.S0 + 0x00000050u, (ushort)(0));
                        a.WriteU16(c.S0 + 0x00000052u, (ushort)(0));
                        a.WriteU16(c.S0 + 0x0000003Cu, (ushort)(0));
                        c.V0 += 1u;
                        a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU16(c.A1 + 0x00000032u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.A1 + 0x0000000Au);
                        c.V1 = a.ReadU8(c.A1 + 0x00000025u);
                        c.V0 += 4u;
                        c.V1 += 0xFEu;
                        a.WriteU16(c.A1 + 0x0000000Au, (ushort)c.V0);
                        a.WriteU16(c.A1 + 0x00000016u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU8(c.A1 + 0x00000025u, (byte)c.V1);
                        a.WriteU8(c.A1 + 0x00000031u, (byte)c.V1);
                        a.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
                        c.V0 = 0xFFFFFFFCu;
                        a.WriteU16(c.S0 + 0x00000012u, (ushort)c.V0);
                    }
                    RestoreLinkedFrame();
                    return;

                case 0x801D1FD4u:
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1CB8u;
                    c.V0 = a.ReadU16(c.S0 + 0x0000001Cu);
                    c.A1 = c.S0;
                    // Lowers +0x1C by 0x20 every frame while animating with 0x80181CB8. When the
                    // animation returns zero, byte +0x6C is set to 0x80, bit 3 of byte +0x19 is
                    // set, and the step advances.
                    c.V0 -= 0x20u;
                    a.WriteU16(c.S0 + 0x0000001Cu, (ushort)c.V0);
                    c.RA = 0x801D1FF0u;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x80u;
                    }
                    else
                    {
                        c.V0 = 0x80u;
                        c.V1 = a.ReadU16(c.S0 + 0x0000002Cu);
                        a.WriteU8(c.S0 + 0x0000006Cu, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S0 + 0x00000019u);
                        c.V1 += 1u;
                        c.V0 |= 8u;
                        a.WriteU8(c.S0 + 0x00000019u, (byte)c.V0);
                        a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V1);
                    }
                    RestoreLinkedFrame();
                    return;

                case 0x801D2018u:
                    c.V0 = a.ReadU8(c.S0 + 0x0000006Cu);
                    // Adding 0xF0 to the byte subtracts 16 mod 256, and +0x1C drops by 0x10. The
                    // updated byte is read back, so starting from 0x80 the entity is removed on
                    // the eighth frame.
                    c.V0 += 0xF0u;
                    a.WriteU8(c.S0 + 0x0000006Cu, (byte)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 0x0000001Cu);
                    c.V1 = a.ReadU8(c.S0 + 0x0000006Cu);
                    c.V0 -= 0x10u;
                    a.WriteU16(c.S0 + 0x0000001Cu, (ushort)c.V0);
                    if (c.V1 == 0u)
                    {
                        DestroyLinked();
                    }
                    RestoreLinkedFrame();
                    return;

                default:
                    // Any other table value is treated as a routine address and called with the
                    // current registers. The routine's own return ends this update, so the shared
                    // tail does not run.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        c.V0 = a.ReadU16(c.S1 + 0x0000002Cu);
        // During steps 0 and 1, the position at +0x02 and +0x06 is copied from the halfwords 0xBA
        // and 0xB6 bytes below this entity.
        c.V0 = c.V0 < 2u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 - 0x000000BAu);
            c.V1 = a.ReadU16(c.S1 - 0x000000B6u);
            a.WriteU16(c.S1 + 0x00000002u, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x00000006u, (ushort)c.V1);
        }
        // The wobble runs only while byte +0x80 is nonzero.
        c.V0 = a.ReadU8(c.S1 + 0x00000080u);
        if (c.V0 == 0u)
        {
            c.V0 = 0xAAAA0000u;
        }
        else
        {
            c.V0 = 0xAAAA0000u;
            c.A0 = 0x80040000u;
            c.A0 = a.ReadU32(c.A0 - 0x000037ACu);
            c.V0 |= 0xAAABu;
            // Taking the high word of value * 0xAAAAAAAB and shifting it right by 1 gives
            // floor(value / 3). Multiplying back by 3 and comparing tests divisibility. For
            // example, 12 gives 4 and 4 * 3 = 12, so it matches, while 10 gives 3 and 9, so it
            // does not.
            ulong e = (ulong)c.A0 * c.V0;
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            c.V1 = c.HI;
            c.V1 >>= 1;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            if (c.A0 == c.V0)
            {
                // The +0x7E index is doubled to pick a halfword from the table at 0x80181B74, and
                // that entry is added to y at +0x06. The index is then incremented.
                c.V0 = a.ReadU16(c.S1 + 0x0000007Eu);
                c.V1 = a.ReadU16(c.S1 + 0x0000007Eu);
                c.V0 <<= 1;
                c.At = 0x80180000u;
                c.At += c.V0;
                c.A0 = a.ReadU16(c.At + 0x00001B74u);
                c.V0 = a.ReadU16(c.S1 + 0x00000006u);
                c.V1 += 1u;
                a.WriteU16(c.S1 + 0x0000007Eu, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S1 + 0x0000007Eu);
                c.V0 += c.A0;
                // Once 24 entries have been applied, the index returns to 0 and the flag is
                // cleared. A new wobble needs the flag set again.
                c.V1 = c.V1 < 24u ? 1u : 0u;
                a.WriteU16(c.S1 + 0x00000006u, (ushort)c.V0);
                if (c.V1 == 0u)
                {
                    a.WriteU16(c.S1 + 0x0000007Eu, (ushort)(0));
                    a.WriteU8(c.S1 + 0x00000080u, (byte)(0));
                }
            }
        }
        // Reloads the three spilled registers and drops the 0x20-byte frame opened on entry.
        c.RA = a.ReadU32(c.SP + 0x00000018u);
        c.S1 = a.ReadU32(c.SP + 0x00000014u);
        c.S0 = a.ReadU32(c.SP + 0x00000010u);
        c.SP += 0x20u;
        return;

        // The caller must load the current sub-step into V0 first, since this writes V0 + 1 to
        // +0x2E.
        void AdvanceSubStep()
        {
            c.V0 += 1u;
            a.WriteU16(c.S1 + 0x0000002Eu, (ushort)c.V0);
        }

        // Writes whatever is in V0 as the new step of the S1 entity, so V0 must already hold the
        // target step.
        void StoreStep()
        {
            a.WriteU16(c.S1 + 0x0000002Cu, (ushort)c.V0);
        }

        // Like AdvanceSubStep, but it writes V0 + 1 as the step of the S0 entity, so V0 must hold
        // that entity's current step.
        void AdvanceLinkedStep()
        {
            c.V0 += 1u;
            a.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0);
        }

        // Calls the same 0x801C16F0 routine used above for S1, but passes the S0 entity in A0.
        void DestroyLinked()
        {
            c.A0 = c.S0;
            c.RA = 0x801D2044u;
            Dispatcher.Call(c, m, 0x801C16F0u);
        }

        // Reloads RA from SP + 0x14 and S0 from SP + 0x10, then pops 0x18 bytes. Each S0 case
        // calls this just before returning.
        void RestoreLinkedFrame()
        {
            c.RA = a.ReadU32(c.SP + 0x00000014u);
            c.S0 = a.ReadU32(c.SP + 0x00000010u);
            c.SP += 0x18u;
        }
    }
}
