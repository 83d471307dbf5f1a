/*
 * Runs one update of an entity whose address arrives in A0 and is kept in S1. It branches on the
 * halfword state at +0x2C through a table of code addresses, then on the sub-state at +0x2E. When
 * bit 0x100 of the word at +0x34 is set, it instead destroys any child at +0x88, may spawn another
 * entity, plays a sound and destroys itself. States hand over to one another through SetStep_no4,
 * SetSubStep_no4, AnimateEntity_no4 and Random_no4, and through small data tables near 0x80180000.
 * The blocks after the first epilogue use S0 as the entity and close a 0x28-byte frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no4
{
    /// <summary>
    /// Paths that reach L_801D7F8C restore RA and S0 to S3 from a 0x60-byte frame in emulated
    /// memory, so the registers saved here must be written before any helper call changes them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityToad(CpuContext c, IMemory m)
    {
        // The cast requires m to be a PSMemory; any other IMemory implementation throws
        // InvalidCastException here.
        PSMemory ps = (PSMemory)m;
        // Offsets 0x48 to 0x58 hold saved registers, and SP+0x10 is scratch whose address is
        // passed to the collision routine in the L_801D7BC4 block.
        c.SP = c.SP - 0x60;
        ps.WriteU32(c.SP + 0x4C, c.S1);
        // S1 keeps the entity address for the whole call because A0 is reused for every helper
        // argument.
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x58, c.RA);
        ps.WriteU32(c.SP + 0x54, c.S3);
        ps.WriteU32(c.SP + 0x50, c.S2);
        ps.WriteU32(c.SP + 0x48, c.S0);
        // Only bit 0x100 of +0x34 is tested, so a flags word of 0x104 takes the teardown path and
        // a flags word of 0x004 runs the state machine.
        c.V0 = ps.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0)
        {
            // A nonzero word at +0x88 is the child address stored by the L_801D7DF8 block, and it
            // is destroyed before this entity.
            c.A0 = ps.ReadU32(c.S1 + 0x88);
            if (c.A0 != 0)
            {
                c.RA = 0x801D79D4;
                DestroyEntity_no4(c, m);
            }
            // A0 = 0x80080000 - 0x27A8 = 0x8007D858 and A1 = 0x8007EFD8, two addresses 0x1780
            // apart. The nonzero V0 returned by the routine at 0x801CE278 is then used as an
            // entity address.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801D79E4;
            Dispatcher.Call(c, m, 0x801CE278);
            c.S0 = c.V0;
            // A result of zero skips the spawn; A0 is overwritten before the sound call either
            // way.
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                // CreateEntityFromEntity_no4 gets 2, this entity as source and the returned
                // address as target. The new entity's +0x30 is then set to 1, which is the
                // halfword the L_801D7A48 block tests.
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D79FC;
                CreateEntityFromEntity_no4(c, m);
                c.V0 = 1;
                ps.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            }
            // The sound 0x71B is requested before DestroyEntity_no4 is called on this entity.
            c.A0 = 0x71B;
            c.RA = 0x801D7A0C;
            PlaySfxPositional_no4(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D7A14;
            DestroyEntity_no4(c, m);
        }
        else
        {
            // The compare is unsigned, so only states 0 to 6 index the table; any larger halfword
            // falls through to the epilogue with no effect this frame.
            c.V1 = ps.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is a 4-byte code address at 0x801C0C24 + state*4; for example,
                // state 3 reads 0x801C0C30.
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At + 0xC24);
                /* jr begin */
                switch (c.V0)
                {
                    case 0x801D7A48:
                        goto L_801D7A48;
                    case 0x801D7A94:
                        goto L_801D7A94;
                    case 0x801D7AE4:
                        goto L_801D7AE4;
                    case 0x801D7BC4:
                        goto L_801D7BC4;
                    case 0x801D7DF8:
                        goto L_801D7DF8;
                    case 0x801D7F54:
                        goto L_801D7F54;
                    case 0x801D7F8C:
                        goto L_801D7F8C;
                    case 0x801D824C:
                        goto L_801D824C;
                    case 0x801D828C:
                        goto L_801D828C;
                    case 0x801D82CC:
                        goto L_801D82CC;
                    case 0x801D836C:
                        goto L_801D836C;
                    case 0x801D8438:
                        goto L_801D8438;
                    // An address not listed runs through Dispatcher.Call and the method returns at
                    // once, without the register restore at L_801D7F8C.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                /* jr end */

                L_801D7A48:
                c.A0 = 0x80180000;
                // InitializeEntity_no4 receives 0x80180C04.
                c.A0 = c.A0 + 0xC04;
                c.RA = 0x801D7A58;
                InitializeEntity_no4(c, m);
                // A nonzero +0x30, as written on entities spawned by the teardown path, writes
                // fixed fields and jumps to state 6. Otherwise only V0 is loaded and the epilogue
                // follows.
                c.V0 = ps.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0)
                {
                    c.V0 = 3;
                    ps.WriteU8(c.S1 + 0x47, (byte)c.V0);
                    // 0xFFFFFFFF truncates to the halfword 0xFFFF, which reads back as -1 when
                    // signed.
                    c.V0 = 0xFFFFFFFF;
                    ps.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                    c.V0 = 0x7FFF;
                    ps.WriteU16(c.S1 + 0x3E, (ushort)c.V0);
                    c.V0 = 1;
                    ps.WriteU16(c.S1 + 0x3C, (ushort)c.V0);
                    c.V0 = 6;
                    // Writing 6 makes the next update take table entry 6.
                    ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 0x56, 0);
                }
                else
                {
                    c.V0 = 3;
                }
                goto L_801D7F8C;

                L_801D7A94:
                c.A0 = 0x80180000;
                // UnkCollisionFunc3_no4 receives 0x8018261C, and only bit 0 of its result counts;
                // while that bit is clear the state is left unchanged.
                c.A0 = c.A0 + 0x261C;
                c.RA = 0x801D7AA4;
                UnkCollisionFunc3_no4(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L_801D7F8C;
                }
                // Bit 0 of GetSideToPlayer_no4 is inverted into +0x14, so a result bit of 1 stores
                // 0 and a result bit of 0 stores 1.
                c.RA = 0x801D7AB8;
                GetSideToPlayer_no4(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                // These lines load the two countdowns used by the L_801D7AE4 block: +0x82 = 0x20
                // and +0x80 = 0x40.
                c.V0 = 0x20;
                ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x2C);
                c.V1 = 0x40;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V1);
                // +0x2C advances by one table entry.
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                goto L_801D7F8C;

                L_801D7AE4:
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L_801D7F8C;
                    }
                    goto L_idle_turn;
                }
                c.V0 = 1;
                ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.RA = 0x801D7B10;
                // When Random_no4 returns 0, +0x50 and +0x52 are cleared and +0x2E moves to 1, but
                // the countdowns below still run this frame.
                Random_no4(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    ps.WriteU16(c.S1 + 0x52, 0);
                    ps.WriteU16(c.S1 + 0x50, 0);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                }
                // The signed +0x82 is tested first. At 0, SetStep_no4(3) is called; otherwise it
                // drops by one.
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x82);
                if (c.V0 == 0)
                {
                    c.A0 = 3;
                    c.RA = 0x801D7B44;
                    SetStep_no4(c, m);
                    goto L_801D7F8C;
                }
                else
                {
                    c.A0 = c.V0;
                }
                // Next the signed +0x80 is tested, and at 0 SetStep_no4(4) is called. When both
                // counters are nonzero, both drop by one and sound 0x71A is requested. Starting
                // from 0x20 and 0x40, frame 33 finds +0x82 at 0 and calls SetStep_no4(3), leaving
                // +0x80 at 0x20.
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 0x80);
                c.V0 = c.A0 - 1;
                ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                if (c.V1 == 0)
                {
                    c.A0 = 4;
                    c.RA = 0x801D7B68;
                    SetStep_no4(c, m);
                    goto L_801D7F8C;
                }
                else
                {
                    c.V0 = c.V1;
                }
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                c.A0 = 0x71A;
                c.RA = 0x801D7B80;
                PlaySfxPositional_no4(c, m);
                goto L_801D7F8C;

                L_idle_turn:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x25CC;
                c.A1 = c.S1;
                c.RA = 0x801D7B98;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_801D7F8C;
                }
                c.RA = 0x801D7BA8;
                GetSideToPlayer_no4(c, m);
                c.V0 = c.V0 & 1;
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V1 = c.V1 - 1;
                ps.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
                goto L_801D7F8C;

                L_801D7BC4:
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_801D7F8C;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.A1 = c.S1;
                            goto L_jump_land;
                        }
                        c.A1 = c.S1;
                        goto L_801D7F8C;
                    }
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x25D8;
                    c.A1 = c.S1;
                    c.RA = 0x801D7C10;
                    // The launch waits until AnimateEntity_no4 with 0x801825D8 returns 0.
                    AnimateEntity_no4(c, m);
                    if (c.V0 != 0)
                    {
                        goto L_801D7F8C;
                    }
                    c.RA = 0x801D7C20;
                    // Random_no4 & 3 picks one of four 8-byte records at 0x80182668; for example,
                    // 2 reads the words at 0x80182678 and 0x8018267C.
                    Random_no4(c, m);
                    c.V0 = c.V0 & 3;
                    c.V1 = c.V0 << 3;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.A0 = ps.ReadU32(c.At + 0x2668);
                    // The first word is stored to +0x8 as is when +0x14 is nonzero and negated
                    // when +0x14 is zero, so +0x14 sets its sign.
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0)
                    {
                        ps.WriteU32(c.S1 + 8, c.A0);
                    }
                    else
                    {
                        ps.WriteU32(c.S1 + 8, c.A0);
                        c.V0 = 0 - c.A0;
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    c.A0 = 0x6BE;
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    // The second word from the same record goes to +0xC. The fields are then set
                    // to +0x10 = 1, +0x12 = 0xFFF9 (-7), +0x46 = 7 and +0x47 = 0xC, sound 0x6BE is
                    // requested, and +0x2E becomes 1.
                    c.V1 = ps.ReadU32(c.At + 0x266C);
                    c.V0 = 1;
                    ps.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                    c.V0 = 0xFFFFFFF9;
                    ps.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                    c.V0 = 7;
                    ps.WriteU8(c.S1 + 0x46, (byte)c.V0);
                    c.V0 = 0xC;
                    ps.WriteU8(c.S1 + 0x47, (byte)c.V0);
                    ps.WriteU32(c.S1 + 0xC, c.V1);
                    c.RA = 0x801D7C84;
                    PlaySfxPositional_no4(c, m);
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    goto L_801D7F8C;
                }
                // S2 starts from the signed +0x2 and moves 0x10 in the direction of the sign of
                // +0x8. For +0x2 = 100 this gives 116 when +0x8 is positive, 84 when it is
                // negative, and 100 when it is zero.
                c.V0 = ps.ReadU32(c.S1 + 0x8);
                c.S2 = (uint)(short)ps.ReadU16(c.S1 + 0x2);
                if ((int) c.V0 > (int) 0)
                {
                    c.S2 = c.S2 + 0x10;
                }
                if ((int) c.V0 >= (int) 0)
                {
                    c.A2 = c.SP + 0x10;
                }
                else
                {
                    c.A2 = c.SP + 0x10;
                    c.S2 = c.S2 - 0x10;
                }
                c.A0 = c.S2;
                c.A3 = 0;
                // S3 = 0x80040000 - 0x3844 = 0x8003C7BC, a word holding a code address. It is
                // called with (S2, signed +0x6, SP+0x10, 0), and the word at SP+0x10 is read back
                // afterwards.
                c.S3 = 0x80040000;
                c.S3 = c.S3 - 0x3844;
                c.S0 = (uint)(short)ps.ReadU16(c.S1 + 0x6);
                c.V0 = ps.ReadU32(c.S3);
                c.A1 = c.S0;
                c.RA = 0x801D7CDC;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 0x10);
                // When bit 0 of that word is set, +0x8 is cleared.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    ps.WriteU32(c.S1 + 0x8, 0);
                }
                // A second probe runs only when +0xC is negative, and it uses +0x6 minus 0x10; bit
                // 0 of its result clears +0xC.
                c.V0 = ps.ReadU32(c.S1 + 0xC);
                if ((int) c.V0 < (int) 0)
                {
                    c.A0 = c.S2;
                    c.A1 = c.S0 - 0x10;
                    c.A2 = c.SP + 0x10;
                    c.V0 = ps.ReadU32(c.S3);
                    c.A3 = 0;
                    c.RA = 0x801D7D1C;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU32(c.SP + 0x10);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        ps.WriteU32(c.S1 + 0xC, 0);
                    }
                }
                else
                {
                    c.A0 = c.S2;
                }
                // Separately, bit 0 of UnkCollisionFunc3_no4 with 0x8018261C calls SetSubStep_no4
                // with 2.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x261C;
                c.RA = 0x801D7D44;
                UnkCollisionFunc3_no4(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    c.A0 = 2;
                    c.RA = 0x801D7D58;
                    SetSubStep_no4(c, m);
                }
                // The sign of +0xC chooses the writes. A negative value sets only +0x56 = 4. Zero
                // or a positive value sets +0x56 = 5, +0x10 and +0x12 to 0xFFFC (-4), +0x46 = 8
                // and +0x47 = 0xA.
                c.V0 = ps.ReadU32(c.S1 + 0xC);
                if ((int) c.V0 >= (int) 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    c.V0 = 4;
                    ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                    goto L_801D7F8C;
                }
                ps.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                c.V0 = 0xFFFFFFFC;
                ps.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                ps.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                c.V0 = 8;
                ps.WriteU8(c.S1 + 0x46, (byte)c.V0);
                c.V0 = 0xA;
                ps.WriteU8(c.S1 + 0x47, (byte)c.V0);
                goto L_801D7F8C;

                L_jump_land:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x25E8;
                c.V0 = 2;
                ps.WriteU16(c.S1 + 0x12, (ushort)c.V0);
                c.V0 = 9;
                ps.WriteU8(c.S1 + 0x46, (byte)c.V0);
                c.V0 = 0xA;
                ps.WriteU16(c.S1 + 0x10, 0);
                ps.WriteU8(c.S1 + 0x47, (byte)c.V0);
                c.RA = 0x801D7DC0;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_801D7F8C;
                }
                c.RA = 0x801D7DD0;
                Random_no4(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2648);
                c.A0 = 2;
                ps.WriteU16(c.S1 + 0x82, (ushort)c.V0);
                c.RA = 0x801D7DF0;
                SetStep_no4(c, m);
                goto L_801D7F8C;

                L_801D7DF8:
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        if (c.V1 != 0)
                        {
                            goto L_801D7F8C;
                        }
                    }
                    else
                    {
                        c.V0 = 2;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3;
                            goto L_tongue_end;
                        }
                        c.V0 = 3;
                        if (c.V1 != c.V0)
                        {
                            goto L_801D7F8C;
                        }
                        goto L_tongue_recover;
                    }
                    // A0 = 0x8007A958 and A1 = 0x8007C0D8. +0x2E becomes 1 before the call, so
                    // sub-state 0 runs once whether or not an entity comes back.
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x56A8;
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    c.A1 = c.A0 + 0x1780;
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                    c.RA = 0x801D7E58;
                    Dispatcher.Call(c, m, 0x801CE278);
                    c.S0 = c.V0;
                    // The child receives 0x3C through CreateEntityFromEntity_no4, +0x30 = 1, a
                    // copy of +0x14, and +0x24 one higher than this entity's. Its address is kept
                    // at +0x88 for the later sub-states and the teardown path.
                    if (c.S0 != 0)
                    {
                        c.A0 = 0x3C;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801D7E70;
                        CreateEntityFromEntity_no4(c, m);
                        c.V1 = ps.ReadU16(c.S1 + 0x14);
                        c.V0 = 1;
                        ps.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 0x14, (ushort)c.V1);
                        c.V0 = ps.ReadU16(c.S1 + 0x24);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S0 + 0x24, (ushort)c.V0);
                        ps.WriteU32(c.S1 + 0x88, c.S0);
                        goto L_801D7F8C;
                    }
                    // With no entity returned, the 0x3C load is replaced by 2 for SetStep_no4 and
                    // +0x88 is cleared.
                    c.A0 = 0x3C;
                    c.A0 = 2;
                    c.RA = 0x801D7EA0;
                    SetStep_no4(c, m);
                    ps.WriteU32(c.S1 + 0x88, 0);
                    goto L_801D7F8C;
                }
                // AnimateEntity_no4 receives 0x801825EC; on 0, sound 0x674 is requested and
                // SetSubStep_no4 gets 2.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x25EC;
                c.A1 = c.S1;
                c.RA = 0x801D7EB8;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_801D7F8C;
                }
                c.A0 = 0x674;
                c.RA = 0x801D7EC8;
                PlaySfxPositional_no4(c, m);
                c.A0 = 2;
                c.RA = 0x801D7ED0;
                SetSubStep_no4(c, m);
                goto L_801D7F8C;

                L_tongue_end:
                c.S0 = ps.ReadU32(c.S1 + 0x88);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x2600;
                c.A1 = c.S0;
                c.RA = 0x801D7EEC;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_801D7F8C;
                }
                c.A0 = c.S0;
                c.RA = 0x801D7EFC;
                DestroyEntity_no4(c, m);
                ps.WriteU32(c.S1 + 0x88, 0);
                c.A0 = 3;
                c.RA = 0x801D7F08;
                SetSubStep_no4(c, m);
                goto L_801D7F8C;

                L_tongue_recover:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x25F8;
                c.A1 = c.S1;
                c.RA = 0x801D7F20;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0)
                {
                    goto L_801D7F8C;
                }
                c.A0 = 2;
                c.RA = 0x801D7F30;
                SetStep_no4(c, m);
                c.RA = 0x801D7F38;
                Random_no4(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2658);
                ps.WriteU16(c.S1 + 0x80, (ushort)c.V0);
                goto L_801D7F8C;

                L_801D7F54:
                c.V0 = (uint)(short)ps.ReadU16(c.S1 + 0x56);
                c.V0 = c.V0 - 9;
                c.V1 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = ps.ReadU16(c.At + 0x262C);
                ps.WriteU16(c.S1 + 0x10, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = ps.ReadU8(c.At + 0x262E);
                ps.WriteU8(c.S1 + 0x46, (byte)c.V0);
            }
        }
        // Restores the registers saved in the prologue and pops the 0x60 frame, for every branch
        // that ends here.
        L_801D7F8C:
        c.RA = ps.ReadU32(c.SP + 0x58);
        c.S3 = ps.ReadU32(c.SP + 0x54);
        c.S2 = ps.ReadU32(c.SP + 0x50);
        c.S1 = ps.ReadU32(c.SP + 0x4C);
        c.S0 = ps.ReadU32(c.SP + 0x48);
        c.SP = c.SP + 0x60;
        return;

        // The blocks from here use S0 as the entity and end at L_frog_return. That label restores
        // RA, S1 and S0 from SP+0x20, 0x1C and 0x18 and pops 0x28 bytes, not the 0x60 frame set up
        // above.
        L_801D824C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xC10;
        c.RA = 0x801D825C;
        InitializeEntity_no4(c, m);
        c.V0 = 0x10;
        ps.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = 1;
        ps.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 7;
        ps.WriteU8(c.S0 + 0x47, (byte)c.V0);
        c.V0 = 0x80;
        ps.WriteU16(c.S0 + 0x80, (ushort)c.V0);
        goto L_frog_return;

        L_801D828C:
        c.RA = 0x801D8294;
        GetSideToPlayer_no4(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x26C8;
        ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.RA = 0x801D82AC;
        UnkCollisionFunc3_no4(c, m);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            goto L_frog_return;
        }
        c.V0 = ps.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto L_frog_return;

        L_801D82CC:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2688;
        c.A1 = c.S0;
        c.RA = 0x801D82DC;
        AnimateEntity_no4(c, m);
        if (c.V0 == 0)
        {
            c.RA = 0x801D82EC;
            GetSideToPlayer_no4(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
            c.A0 = 0x71B;
            c.RA = 0x801D8300;
            PlaySfxPositional_no4(c, m);
        }
        // While the signed +0x80 is nonzero it is decremented and the distance test is skipped.
        // From 0x80 after init, 128 updates pass before the test runs.
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x80);
        if (c.V0 == 0)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            goto L_random_hop;
        }
        // At 0, a GetDistanceToPlayerX_no4 result below 64 (signed) combined with a side bit that
        // differs from +0x14 calls SetStep_no4(4).
        c.RA = 0x801D8324;
        GetDistanceToPlayerX_no4(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.RA = 0x801D8338;
            GetSideToPlayer_no4(c, m);
            c.V1 = ps.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 & 1;
            if (c.V0 != c.V1)
            {
                c.A0 = 4;
                c.RA = 0x801D8350;
                SetStep_no4(c, m);
            }
        }
        // Only when the low seven bits of Random_no4 are all zero does this reach L_set_step with
        // 3; otherwise it returns and the 3 in A0 is unused.
        L_random_hop:
        c.RA = 0x801D8358;
        Random_no4(c, m);
        c.V0 = c.V0 & 0x7F;
        if (c.V0 != 0)
        {
            c.A0 = 3;
            goto L_frog_return;
        }
        c.A0 = 3;
        goto L_set_step;

        L_801D836C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x2694;
        c.A1 = c.S0;
        c.RA = 0x801D837C;
        AnimateEntity_no4(c, m);
        if (c.V0 != 0)
        {
            c.V0 = 0x80;
        }
        else
        {
            c.V0 = 0x80;
            ps.WriteU16(c.S0 + 0x80, (ushort)c.V0);
            c.A0 = 2;
            c.RA = 0x801D8390;
            SetStep_no4(c, m);
        }
        // When the word at +0x50 equals 9, sound 0x674 is requested.
        c.V1 = ps.ReadU32(c.S0 + 0x50);
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
            c.A0 = 0x674;
            c.RA = 0x801D83A8;
            PlaySfxPositional_no4(c, m);
        }
        // The signed +0x56 selects the writes. 0x17 gives +0x10 = 0xFFF1 and +0x46 = 0x14; 0x18
        // gives 0xFFEB and 0x1B; 0x19 gives 0xFFE0 and 0x20. Each of these also clears +0x12 and
        // sets +0x47 = 4.
        c.V1 = (uint)(short)ps.ReadU16(c.S0 + 0x56);
        c.V0 = 0x18;
        if (c.V1 == c.V0)
        {
            c.V0 = 0xFFFFFFEB;
        }
        else
        {
            c.V0 = 0xFFFFFFEB;
            c.V0 = (uint)((int)c.V1 < 25 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x17;
            }
            else
            {
                c.V0 = 0x17;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xFFFFFFF1;
                    goto L_hitbox_mid;
                }
                c.V0 = 0xFFFFFFF1;
                c.V0 = 1;
                goto L_hitbox_default;
            }
            c.V0 = 0x19;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFFFFFE0;
                goto L_hitbox_far;
            }
            c.V0 = 0xFFFFFFE0;
            c.V0 = 1;
            goto L_hitbox_default;

            L_hitbox_mid:
            ps.WriteU16(c.S0 + 0x10, (ushort)c.V0);
            c.V0 = 0x14;
            goto L_hitbox_width;
        }
        ps.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0x1B;
        goto L_hitbox_width;

        L_hitbox_far:
        ps.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0x20;
        L_hitbox_width:
        ps.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 4;
        ps.WriteU16(c.S0 + 0x12, 0);
        ps.WriteU8(c.S0 + 0x47, (byte)c.V0);
        goto L_frog_return;

        // Any other +0x56 writes 1 to +0x10 and +0x12, 8 to +0x46 and 7 to +0x47.
        L_hitbox_default:
        ps.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        ps.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 7;
        ps.WriteU8(c.S0 + 0x47, (byte)c.V0);
        goto L_frog_return;

        L_801D8438:
        c.V1 = ps.ReadU16(c.S0 + 0x2E);
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_frog_return;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At + 0xC58);
        /* jr begin */
        switch (c.V0)
        {
            case 0x801D8464:
                goto L_801D8464;
            case 0x801D84A0:
                goto L_801D84A0;
            case 0x801D84CC:
                goto L_801D84CC;
            case 0x801D84FC:
                goto L_801D84FC;
            case 0x801D8538:
                goto L_801D8538;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        /* jr end */

        L_801D8464:
        c.RA = 0x801D846C;
        // Random_no4 & 3 picks a 2-byte record at 0x801826F8: the first byte becomes +0x2E, the
        // second becomes +0x85, and +0x84 is cleared. For example, 1 reads 0x801826FA and
        // 0x801826FB.
        Random_no4(c, m);
        c.A0 = c.V0 & 3;
        c.V0 = c.A0 << 1;
        ps.WriteU8(c.S0 + 0x84, 0);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V1 = ps.ReadU8(c.At + 0x26F8);
        ps.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU8(c.At + 0x26F9);
        ps.WriteU8(c.S0 + 0x85, (byte)c.V0);
        goto L_frog_return;

        L_801D84A0:
        c.A0 = 0;
        c.RA = 0x801D84A8;
        FrogJump(c, m);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU8(c.S0 + 0x85);
            ps.WriteU8(c.S0 + 0x84, 0);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 0x85, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        c.V0 = (uint)(c.V0 < 9 ? 1 : 0);
        goto L_check_count;

        L_801D84CC:
        c.A0 = ps.ReadU8(c.S0 + 0x85);
        c.RA = 0x801D84D8;
        FrogJump(c, m);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU8(c.S0 + 0x85);
            ps.WriteU8(c.S0 + 0x84, 0);
            c.V0 = c.V0 + 1;
            ps.WriteU8(c.S0 + 0x85, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
        goto L_check_count;

        L_801D84FC:
        c.A0 = ps.ReadU8(c.S0 + 0x85);
        c.RA = 0x801D8508;
        FrogJump(c, m);
        if (c.V0 != 0)
        {
            c.V0 = ps.ReadU8(c.S0 + 0x85);
            ps.WriteU8(c.S0 + 0x84, 0);
            c.V0 = c.V0 - 1;
            ps.WriteU8(c.S0 + 0x85, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        if (c.V0 != 0)
        {
            c.A0 = 2;
            goto L_frog_return;
        }
        else
        {
            c.A0 = 2;
        }
        goto L_set_step;

        L_801D8538:
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = 3;
        }
        else
        {
            c.A0 = 3;
            c.A0 = 1;
        }
        c.RA = 0x801D8558;
        FrogJump(c, m);
        if (c.V0 == 0)
        {
            goto L_frog_return;
        }
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        c.V0 = c.V0 + 1;
        ps.WriteU8(c.S0 + 0x85, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 0x85);
        ps.WriteU8(c.S0 + 0x84, 0);
        c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
        // The counting blocks meet here: a nonzero V0 returns to keep counting, and zero calls
        // SetStep_no4 with 2.
        L_check_count:
        if (c.V0 != 0)
        {
            c.A0 = 2;
            goto L_frog_return;
        }
        else
        {
            c.A0 = 2;
        }
        // A0 arrives as 2 from the counting blocks or 3 from L_random_hop.
        L_set_step:
        c.RA = 0x801D858C;
        SetStep_no4(c, m);
        L_frog_return:
        c.RA = ps.ReadU32(c.SP + 0x20);
        c.S1 = ps.ReadU32(c.SP + 0x1C);
        c.S0 = ps.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x28;
    }
}
