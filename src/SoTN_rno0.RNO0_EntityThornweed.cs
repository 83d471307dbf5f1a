/*
 * Runs one update of an entity whose record address arrives in A0 and is kept in S1 for the whole
 * call, while S0 holds any entity spawned from it. A flag-and-step check may first pass 6 to
 * func_801BB37C, or spawn a child and destroy this entity. Otherwise the halfword at +0x2C picks a
 * step through a jump table, and steps 0 to 6 call the entity helpers, with +0x2E, +0x80 and +0x6C
 * as counters. Steps that don't destroy the entity end by loading offsets and two bytes from a
 * table indexed by +0x56. The stack frame set up at entry is torn down at L_801C6D4C, so paths
 * that leave normally must reach it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Static dispatch entrypoints for the recompilation of PS1 Castlevania Symphony of the Night.
/// </summary>
public unsafe static partial class SoTN_rno0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO0_EntityThornweed(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 0x20-byte frame and saves S1, RA and S0 so they can be restored at L_801C6D4C.
        c.SP -= 0x20;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x18, c.RA);
        mem.WriteU32(c.SP + 0x10, c.S0);
        // The early path runs only when bit 0x100 of the word at +0x34 is set and the step at
        // +0x2C is below 6.
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V0 &= 0x100;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 0x2C);
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 0x86);
                    if (c.V0 != 0)
                    {
                        c.A0 = 6;
                        c.RA = 0x801C6A60;
                        // With both +0x30 and the byte at +0x86 nonzero, this call replaces the
                        // spawn and destroy below, and the step dispatch still runs.
                        func_801BB37C(c, m);
                        goto L_801C6AA8;
                    }
                }
                c.A0 = 0x80080000;
                // A0 becomes 0x8007D858 and A1 becomes 0x8007EFD8; RNO0_AllocEntity takes this
                // pair and returns the new entity in V0, or zero.
                c.A0 -= 0x27A8;
                c.A1 = (uint)((int)c.A0 + 0x1780);
                c.RA = 0x801C6A78;
                RNO0_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x2;
                    // When allocation fails, nothing is spawned, but the parent still goes through
                    // the call and destroy at L_801C6CD4.
                    goto L_801C6CD4;
                }
                else
                {
                    c.A0 = 0x2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C6A90;
                    RNO0_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 0x6);
                    mem.WriteU16(c.S0 + 0x30, (ushort)(0));
                    // V0 is the new entity's +0x6 value after the copy, minus 4, and it is written
                    // back at L_801C6CD0.
                    c.V0 -= 0x4;
                    goto L_801C6CD0;
                }
            }
        }
    L_801C6AA8:
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        // Steps of 7 or more skip the table and go straight to the table load at L_801C6CF4.
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At += c.V0;
            // Each table entry is four bytes, so step 3 reads the word at 0x801B5D34, which holds
            // the address of the step 3 code.
            c.V0 = mem.ReadU32((uint)((int)c.At + 0x5D28));
        switch ((uint)c.V0)
        {
            case 0x801C6ACC:
                goto L_801C6ACC;

            case 0x801C6B00:
                goto L_801C6B00;

            case 0x801C6B2C:
                goto L_801C6B2C;

            case 0x801C6B50:
                goto L_801C6B50;

            case 0x801C6B8C:
                goto L_801C6B8C;

            case 0x801C6C3C:
                goto L_801C6C3C;

            case 0x801C6CF4:
                goto L_801C6CF4;

            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }

        }
        goto L_801C6CF4;
    L_801C6ACC:
        c.A0 = 0x80180000;
        c.A0 += 0xAF8;
        c.RA = 0x801C6ADC;
        RNO0_InitializeEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        if (c.V0 == 0)
        {
            c.V0 = 0x9;
        } else
        {
            c.V0 = 0x9;
            // When +0x30 is nonzero, +0x56 becomes 9; otherwise it becomes 1.
            mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
            goto L_801C6CF4;
        }
        c.V0 = 0x1;
        mem.WriteU16(c.S1 + 0x56, (ushort)(c.V0));
        goto L_801C6CF4;
    L_801C6B00:
        c.A0 = 0x80180000;
        c.A0 += 0x1DD4;
        c.RA = 0x801C6B10;
        RNO0_UnkCollisionFunc3(c, m);
        // Only bit 0 of the value returned by RNO0_UnkCollisionFunc3 is tested.
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0)
        {
            goto L_801C6CF4;
        }
        c.A0 = 0x2;
        c.RA = 0x801C6B24;
        func_801BB37C(c, m);
        goto L_801C6CF4;
    L_801C6B2C:
        c.RA = 0x801C6B34;
        RNO0_GetDistanceToPlayerX(c, m);
        // The distance is compared as a signed value, so any result under 80 moves on.
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0)
        {
            goto L_801C6CF4;
        }
        c.A0 = 0x3;
        c.RA = 0x801C6B48;
        func_801BB37C(c, m);
        goto L_801C6CF4;
    L_801C6B50:
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At += c.V0;
        // The halfword at +0x30 picks a word from the table at 0x80181E30, which goes in A0 with
        // the entity in A1.
        c.A0 = mem.ReadU32((uint)((int)c.At + 0x1E30));
        c.A1 = c.S1;
        c.RA = 0x801C6B70;
        Dispatcher.Call(c, m, 0x801BA86C);
        // A nonzero result leaves the entity in this step. A zero result loads the countdown at
        // +0x80 with 0x40 and passes 4 to func_801BB37C.
        if (c.V0 != 0)
        {
            c.V0 = 0x40;
            goto L_801C6CF4;
        }
        c.V0 = 0x40;
        mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
        c.A0 = 0x4;
        c.RA = 0x801C6B84;
        func_801BB37C(c, m);
        goto L_801C6CF4;
    L_801C6B8C:
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        // All work here waits for sub-step +0x2E to be 0; after it advances, only the call at the
        // end runs.
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
                // Only the low 16 bits are tested: 0x40 reaches zero after 64 passes, while a
                // counter already at 0 becomes 0xFFFF and does not fire.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A0 = 0x28;
                }
                else
                {
                    c.A0 = 0x28;
                    c.A1 = c.S1;
                    c.V0 = mem.ReadU16(c.S1 + 0x2E);
                    // The spawn passes 0x28 and writes into the area at +0xBC inside this entity,
                    // not into a newly allocated one.
                    c.A2 = c.S1 + 0xBC;
                    c.V0 += 1;
                    mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                    c.RA = 0x801C6BE0;
                    RNO0_CreateEntityFromEntity(c, m);
                    c.RA = 0x801C6BE8;
                    RNO0_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 0x1;
                    // Only bit 0 of RNO0_GetSideToPlayer is kept in +0xD0. Setting +0x86 to 1 lets
                    // the early path pass 6 to func_801BB37C.
                    mem.WriteU16(c.S1 + 0xD0, (ushort)(c.V0));
                    c.V0 = 0x9E;
                    mem.WriteU16(c.S1 + 0x3A, (ushort)(c.V0));
                    c.V0 = 0x1;
                    mem.WriteU8(c.S1 + 0x86, (byte)(c.V0));
                }
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x2E);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
            }
        }
        c.V0 = mem.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000;
        c.At += c.V0;
        // This step uses the table at 0x80181E38, which is 8 bytes past the table read at
        // 0x80181E30, with the same +0x30 index.
        c.A0 = mem.ReadU32((uint)((int)c.At + 0x1E38));
        c.A1 = c.S1;
        c.RA = 0x801C6C34;
        Dispatcher.Call(c, m, 0x801BA86C);
        goto L_801C6CF4;
    L_801C6C3C:
        c.V0 = mem.ReadU16(c.S1 + 0x2E);
        // On the first pass (sub-step 0), the byte timer +0x6C is set to 0x80, bit 0x100 is set at
        // +0xF0, bit 8 is set at +0x19, +0x3C is cleared and the sub-step becomes 1.
        if (c.V0 != 0)
        {
            c.V0 = 0x80;
        } else
        {
            c.V0 = 0x80;
            c.A0 = mem.ReadU16(c.S1 + 0x2E);
            mem.WriteU8(c.S1 + 0x6C, (byte)(c.V0));
            c.V0 = mem.ReadU32(c.S1 + 0xF0);
            c.V1 = mem.ReadU8(c.S1 + 0x19);
            mem.WriteU16(c.S1 + 0x3C, (ushort)(0));
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | 0x100;
            c.V1 = c.V1 | 0x8;
            mem.WriteU32(c.S1 + 0xF0, (uint)(c.V0));
            mem.WriteU8(c.S1 + 0x19, (byte)(c.V1));
            mem.WriteU16(c.S1 + 0x2E, (ushort)(c.A0));
        }
        c.V0 = mem.ReadU8(c.S1 + 0x6C);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S1 + 0x6C, (byte)(c.V0));
        // The first pass counts down too, so the spawn comes on the 128th pass, when the byte
        // reaches 0.
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0)
        {
            goto L_801C6CF4;
        }
        c.A0 = 0x80080000;
        c.A0 -= 0x27A8;
        c.A1 = (uint)((int)c.A0 + 0x1780);
        c.RA = 0x801C6CA4;
        RNO0_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 0x2;
            goto L_801C6CD4;
        } else
        {
            c.A0 = 0x2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C6CBC;
            RNO0_CreateEntityFromEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 0x6);
            c.V1 = 0x2;
            mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
            // The child gets 2 at +0x30 and its +0x6 value after the copy, minus 12.
            c.V0 -= 0xC;
        }
    L_801C6CD0:
        mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
    L_801C6CD4:
        c.V0 = 0x80040000;
        // The target is a function address read from memory at 0x8003C7DC and called with A0 =
        // 0x691. After that the parent is destroyed and the table load is skipped.
        c.V0 = mem.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x691;
        c.RA = 0x801C6CE4;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801C6CEC;
        DestroyEntity_rno0(c, m);
        goto L_801C6D4C;
    L_801C6CF4:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0x56);
        c.At = 0x80180000;
        c.At += c.V0;
        c.V0 = mem.ReadU8((uint)((int)c.At + 0x1E6C));
        c.V1 = 0x80180000;
        c.V1 += 0x1E40;
        c.V0 = c.V0 << 2;
        c.V1 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 0x1;
        c.V0 = c.V0 << 24;
        // The first two record bytes are sign-extended, so 0xFE stores 0xFFFE (-2) at +0x10. The
        // next two bytes go unchanged to +0x46 and +0x47.
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1);
        c.V1 += 0x1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.V1);
        mem.WriteU8(c.S1 + 0x46, (byte)(c.V0));
        c.V0 = mem.ReadU8((uint)((int)c.V1 + 0x1));
        mem.WriteU8(c.S1 + 0x47, (byte)(c.V0));
    L_801C6D4C:
        c.RA = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }
}
