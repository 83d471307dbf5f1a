/*
 * Five st0 entity routines that take arguments in the A registers of CpuContext, return results in
 * V0 and keep saved S registers and RA in a frame carved from SP in PSMemory.
 * UnkCollisionFunc4_st0 moves the entity in A0. It then probes twice, through the routine whose
 * address is stored at 0x8003C7BC, around the object pointed to at 0x8006C3B8, nudges that
 * object's halfwords at +2 or +6, moves a value between its words at +8 and +12, and returns a
 * packed code. EntityIntenseExplosion_st0 and InitializeUnkEntity_st0 set an entity up when its
 * +0x2C halfword is zero and otherwise advance or animate it until it is destroyed.
 * MakeExplosions_st0 allocates up to six entities and fills each through
 * CreateEntityFromEntity_st0, while MakeEntityFromId_st0 rebuilds a target entity from an id and a
 * source.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;


namespace Recompiled
{
public static partial class SoTN_st0
{
    /// <summary>
    /// The low two bits of A0 pick one of four probe directions: 0 and 1 nudge the halfword at +6
    /// of the object pointed to at 0x8006C3B8, and 2 and 3 nudge its halfword at +2. V0 returns the
    /// low byte of the direction code, plus a contact class (0x40 for a hit with the tested bit,
    /// 0x80 for no hit), plus surface bits taken from the probe's first halfword.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc4_st0(CpuContext c, IMemory memIface)
    {
        PSMemory M = (PSMemory)memIface;
        // The 0x58-byte frame holds the probe result buffer at SP+0x10, passed in A2, and the
        // saved S0–S5 and RA at SP+0x38..0x50.
        c.SP -= 0x0058;
        M.WriteU32(c.SP + 0x0038, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x0050, c.RA);
        M.WriteU32(c.SP + 0x004C, c.S5);
        M.WriteU32(c.SP + 0x0048, c.S4);
        M.WriteU32(c.SP + 0x0044, c.S3);
        M.WriteU32(c.SP + 0x0040, c.S2);
        M.WriteU32(c.SP + 0x003C, c.S1);
        // MoveEntity_st0 receives the caller's A0 unchanged, because A0 is not touched before this
        // call.
        c.RA = 0x801B845C;
        MoveEntity_st0(c, memIface);
        // S1 holds the first probe's result halfword and stays 0 on every miss path, so the flag
        // tests at the end then leave S4 and S5 at 0. S2 holds the contact class.
        c.S2 = 0;
        c.S4 = 0;
        c.S5 = 0;
        // After masking, V1 is 0–3, so one of the four direction blocks below always runs.
        c.S0 &= 3;
        c.V1 = c.S0 & 0xFF;
        c.V0 = 1;
        c.S1 = 0;
        if (c.V1 == c.V0) goto dir1;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A2 = c.SP + 0x0010;
            if (c.V1 == 0) goto dir0;
            c.V0 = c.S1 & 0x8000;
            goto flags;
        }
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = 3;
            goto dir2;
        }
        c.V0 = 3;
        c.A2 = c.SP + 0x0010;
        if (c.V1 == c.V0) goto dir3;
        c.V0 = c.S1 & 0x8000;
        goto flags;

// Direction 0 adds 3 to the object's halfword at +6 and stores it back. It then calls the routine
// stored at 0x8003C7BC with A0 = sign-extended +2, A1 = sign-extended new +6, A2 = SP+0x10 and A3
// = 0.
dir0:
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S3 = 0x8003C7BC;
        c.A1 = M.ReadU16(c.V0 + 0x0006);
        c.A0 = (uint)(short)M.ReadU16(c.V0 + 0x0002);
        c.A1 = c.A1 + 3;
        M.WriteU16(c.V0 + 0x0006, (ushort)c.A1);
        // Shifting left 16 and then arithmetically right 16 sign-extends the 16-bit sum, e.g.
        // 0x7FFE + 3 = 0x8001 becomes -32767.
        c.A1 = c.A1 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B84EC;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        // A zero first word in the buffer means no contact and leads to the miss path. Otherwise
        // the halfword at SP+0x28 is added to +6, and a second probe runs 4 units back from the
        // new value.
        c.V0 = M.ReadU32(c.SP + 0x0010);
        c.A2 = c.SP + 0x0010;
        if (c.V0 == 0) goto dir0Miss;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        // S1 takes the first probe's result halfword before the second call reuses the buffer.
        c.S1 = M.ReadU16(c.SP + 0x0010);
        c.V1 = M.ReadU16(c.SP + 0x0028);
        c.A1 = M.ReadU16(c.V0 + 0x0006);
        c.A0 = (uint)(short)M.ReadU16(c.V0 + 0x0002);
        c.A1 = c.A1 + c.V1;
        M.WriteU16(c.V0 + 0x0006, (ushort)c.A1);
        c.A1 = c.A1 - 4;
        c.A1 = c.A1 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B8538;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        // Only bit 1 of the second probe's first word decides whether +8 is moved into +12. When
        // it is clear, S0 keeps the direction and S2 stays 0.
        c.V0 = M.ReadU32(c.SP + 0x0010);
        // andi      $v0, $v0, 2
        c.V0 = c.V0 & 0x0002;
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x8000;
            goto flags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 8);
        c.S2 = 0x0040;
        // Both outcomes clear +8 and set +12 = -|old +8|. A positive value goes straight to the
        // negation, while a non-positive one is first made positive in +8 and reloaded. E.g. old
        // +8 = -0x2000 gives S0 = 3 and +12 = -0x2000, and 0x2000 gives S0 = 2 and +12 = -0x2000.
        if ((int)c.V0 > 0)
        {
            c.S0 = 2;
            goto negateVelXToY;
        }
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 8, c.V0);
        goto reloadVelX;

// On a miss in direction 0, the word at +0 is reduced by the word at +8 and S2 = 0x80. +12 ends as
// |old +8| with +8 cleared, and S0 is 3 for a positive value, 2 otherwise.
dir0Miss:
        c.A0 = M.ReadU32(0x8006C3B8);
        c.S2 = 0x0080;
        c.V0 = M.ReadU32(c.A0);
        c.V1 = M.ReadU32(c.A0 + 8);
        c.A1 = M.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        M.WriteU32(c.A0, c.V0);
        if ((int)c.A1 > 0)
        {
            c.S0 = 3;
            goto moveVelXToY;
        }
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        M.WriteU32(c.A0 + 8, c.V0);
        goto moveVelXToY;

// Direction 1 mirrors direction 0 with opposite signs. +6 is lowered by 3, and the second probe
// adds the halfword at SP+0x30 and looks 4 units further. A hit with bit 1 leaves +12 = |old +8|,
// while a miss leaves +12 = -|old +8|.
dir1:
        c.A2 = c.SP + 0x0010;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S3 = 0x8003C7BC;
        c.A1 = M.ReadU16(c.V0 + 0x0006);
        c.A0 = (uint)(short)M.ReadU16(c.V0 + 0x0002);
        c.A1 = c.A1 - 3;
        M.WriteU16(c.V0 + 0x0006, (ushort)c.A1);
        c.A1 = c.A1 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B85F8;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        c.A2 = c.SP + 0x0010;
        if (c.V0 == 0) goto dir1Miss;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S1 = M.ReadU16(c.SP + 0x0010);
        c.V1 = M.ReadU16(c.SP + 0x0030);
        c.A1 = M.ReadU16(c.V0 + 0x0006);
        c.A0 = (uint)(short)M.ReadU16(c.V0 + 0x0002);
        c.A1 = c.A1 + c.V1;
        M.WriteU16(c.V0 + 0x0006, (ushort)c.A1);
        c.A1 = c.A1 + 4;
        c.A1 = c.A1 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801B8644;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        // andi      $v0, $v0, 2
        c.V0 = c.V0 & 0x0002;
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x8000;
            goto flags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 8);
        c.S2 = 0x0040;
        if ((int)c.V0 > 0)
        {
            c.S0 = 2;
            goto moveVelXToY;
        }
        c.S0 = 3;
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 8, c.V0);

// This shared tail copies +8 into +12 unchanged and clears +8. Callers arrive with +8 either
// already negated or untouched.
moveVelXToY:
        c.V0 = M.ReadU32(0x8006C3B8);
        c.V1 = M.ReadU32(c.V0 + 8);
        M.WriteU32(c.V0 + 8, 0);
        M.WriteU32(c.V0 + 12, c.V1);
        goto done;

// On a miss in direction 1, +0 is reduced by +8 as in direction 0. Here, though, S0 is 3 for a
// positive value and the value ends negated, so +12 = -|old +8|.
dir1Miss:
        c.A0 = M.ReadU32(0x8006C3B8);
        c.S2 = 0x0080;
        c.V0 = M.ReadU32(c.A0);
        c.V1 = M.ReadU32(c.A0 + 8);
        c.A1 = M.ReadU32(c.A0 + 8);
        c.V0 = c.V0 - c.V1;
        M.WriteU32(c.A0, c.V0);
        if ((int)c.A1 > 0)
        {
            c.S0 = 3;
            goto reloadVelX;
        }
        c.S0 = 2;
        c.V0 = 0u - c.A1;
        M.WriteU32(c.A0 + 8, c.V0);

// This shared tail reloads +8, which may just have been negated above, clears it and stores its
// negation into +12.
reloadVelX:
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 8);

negateVelXToY:
        M.WriteU32(c.V1 + 8, 0);
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 12, c.V0);
        goto done;

// Direction 2 works on the other halfword: +2 is raised by 3 and passed as A0, with +6 as A1. The
// second probe adds SP+0x24 and looks 4 back, and bit 0 of its result gates moving +12 into +8. A
// hit leaves +8 = -|old +12|, while a miss reduces +4 by +12 and leaves +8 = |old +12|; S0 becomes
// 0 or 1.
dir2:
        c.A2 = c.SP + 0x0010;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S3 = 0x8003C7BC;
        c.A0 = M.ReadU16(c.V0 + 0x0002);
        c.A1 = (uint)(short)M.ReadU16(c.V0 + 0x0006);
        c.A0 = c.A0 + 3;
        M.WriteU16(c.V0 + 0x0002, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B8738;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        c.A2 = c.SP + 0x0010;
        if (c.V0 == 0) goto dir2Miss;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S1 = M.ReadU16(c.SP + 0x0010);
        c.V1 = M.ReadU16(c.SP + 0x0024);
        c.A0 = M.ReadU16(c.V0 + 0x0002);
        c.A1 = (uint)(short)M.ReadU16(c.V0 + 0x0006);
        c.A0 = c.A0 + c.V1;
        M.WriteU16(c.V0 + 0x0002, (ushort)c.A0);
        c.A0 = c.A0 - 4;
        c.A0 = c.A0 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B8784;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        // andi      $v0, $v0, 1
        c.V0 = c.V0 & 0x0001;
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x8000;
            goto flags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 12);
        c.S2 = 0x0040;
        if ((int)c.V0 > 0)
        {
            c.S0 = 0;
            goto negateVelYToX;
        }
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 12, c.V0);
        goto reloadVelY;

dir2Miss:
        c.A0 = M.ReadU32(0x8006C3B8);
        c.S2 = 0x0080;
        c.V0 = M.ReadU32(c.A0 + 4);
        c.V1 = M.ReadU32(c.A0 + 12);
        c.A1 = M.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        M.WriteU32(c.A0 + 4, c.V0);
        if ((int)c.A1 > 0)
        {
            c.S0 = 1;
            goto moveVelYToX;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        M.WriteU32(c.A0 + 12, c.V0);
        goto moveVelYToX;

// Direction 3 mirrors direction 2: +2 is lowered by 3 and the second probe adds SP+0x2C and looks
// 4 further. A hit leaves +8 = |old +12|, while a miss reduces +4 by +12 and leaves +8 = -|old
// +12|.
dir3:
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S3 = 0x8003C7BC;
        c.A0 = M.ReadU16(c.V0 + 0x0002);
        c.A1 = (uint)(short)M.ReadU16(c.V0 + 0x0006);
        c.A0 = c.A0 - 3;
        M.WriteU16(c.V0 + 0x0002, (ushort)c.A0);
        c.A0 = c.A0 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B8840;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        c.A2 = c.SP + 0x0010;
        if (c.V0 == 0) goto dir3Miss;
        c.A3 = 0;
        c.V0 = M.ReadU32(0x8006C3B8);
        c.S1 = M.ReadU16(c.SP + 0x0010);
        c.V1 = M.ReadU16(c.SP + 0x002C);
        c.A0 = M.ReadU16(c.V0 + 0x0002);
        c.A1 = (uint)(short)M.ReadU16(c.V0 + 0x0006);
        c.A0 = c.A0 + c.V1;
        M.WriteU16(c.V0 + 0x0002, (ushort)c.A0);
        c.A0 = c.A0 + 4;
        c.A0 = c.A0 << 16;
        c.V0 = M.ReadU32(c.S3);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x801B888C;
        // Dispatch to C# implementation or CallThroughDynarec
        Dispatcher.Call(c, memIface, c.V0);
        c.V0 = M.ReadU32(c.SP + 0x0010);
        // andi      $v0, $v0, 1
        c.V0 = c.V0 & 0x0001;
        if (c.V0 == 0)
        {
            c.V0 = c.S1 & 0x8000;
            goto flags;
        }
        c.V0 = c.S1 & 0x8000;
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 12);
        c.S2 = 0x0040;
        if ((int)c.V0 > 0)
        {
            c.S0 = 0;
            goto moveVelYToX;
        }
        c.S0 = 1;
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 12, c.V0);

// This shared tail moves +12 into +8 unchanged and clears +12.
moveVelYToX:
        c.V0 = M.ReadU32(0x8006C3B8);
        c.V1 = M.ReadU32(c.V0 + 12);
        M.WriteU32(c.V0 + 12, 0);
        M.WriteU32(c.V0 + 8, c.V1);
        goto done;

dir3Miss:
        c.A0 = M.ReadU32(0x8006C3B8);
        c.S2 = 0x0080;
        c.V0 = M.ReadU32(c.A0 + 4);
        c.V1 = M.ReadU32(c.A0 + 12);
        c.A1 = M.ReadU32(c.A0 + 12);
        c.V0 = c.V0 - c.V1;
        M.WriteU32(c.A0 + 4, c.V0);
        if ((int)c.A1 > 0)
        {
            c.S0 = 1;
            goto reloadVelY;
        }
        c.S0 = 0;
        c.V0 = 0u - c.A1;
        M.WriteU32(c.A0 + 12, c.V0);

// This shared tail reloads +12, clears it and stores its negation into +8.
reloadVelY:
        c.V1 = M.ReadU32(0x8006C3B8);
        c.V0 = M.ReadU32(c.V1 + 12);

negateVelYToX:
        M.WriteU32(c.V1 + 12, 0);
        c.V0 = 0u - c.V0;
        M.WriteU32(c.V1 + 8, c.V0);

// The transfer paths rejoin here. S1 is still 0 after a miss, so the flag tests below then add
// nothing.
done:
        c.V0 = c.S1 & 0x8000;

// Later tests override earlier ones. S4 ends as 0xC if bit 0x2000 is set, else 8 for 0x1000, else
// 4 for 0x8000. S5 ends as 0x10 for 0x4000, else 0x20 for 0x800.
flags:
        if (c.V0 != 0) c.S4 = 4;
        c.V0 = c.S1 & 0x1000;
        if (c.V0 != 0) c.S4 = 8;
        c.V0 = c.S1 & 0x2000;
        if (c.V0 != 0) c.S4 = 0xC;
        c.V0 = c.S1 & 0x0800;
        if (c.V0 != 0) c.S5 = 0x20;
        c.V0 = c.S1 & 0x4000;
        if (c.V0 != 0) c.S5 = 0x10;
        // The result is the low byte of S0 + S2 + S4 + S5. E.g. a direction 0 hit with positive
        // old +8 and S1 = 0x8800 gives 2 + 0x40 + 4 + 0x20 = 0x66.
        c.V0 = c.S0 + c.S2;
        c.V0 = c.S4 + c.V0;
        c.S0 = c.S5 + c.V0;
        c.V0 = c.S0 & 0xFF;
        // Saved registers and RA come back from the same frame slots used in the prologue before
        // the 0x58 bytes are released.
        c.RA = M.ReadU32(c.SP + 0x0050);
        c.S5 = M.ReadU32(c.SP + 0x004C);
        c.S4 = M.ReadU32(c.SP + 0x0048);
        c.S3 = M.ReadU32(c.SP + 0x0044);
        c.S2 = M.ReadU32(c.SP + 0x0040);
        c.S1 = M.ReadU32(c.SP + 0x003C);
        c.S0 = M.ReadU32(c.SP + 0x0038);
        c.SP += 0x0058;
        return;
    }

    /// <summary>
    /// The halfword at +0x2C of the entity in A0 selects the branch. Zero runs setup, while any
    /// other value increments +0x52, lowers the word at +4 by 0x4000 and destroys the entity once
    /// the counter reaches 0x25.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityIntenseExplosion_st0(CpuContext c, IMemory memIface)
    {
        PSMemory M = (PSMemory)memIface;
        c.SP -= 0x0018;
        M.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x0014, c.RA);
        c.V0 = M.ReadU16(c.S0 + 0x002C);
        if (c.V0 == 0)
        {
            // InitializeEntity_st0 gets the fixed address 0x8018058C in A0, while S0 keeps the
            // entity pointer across the call.
            c.A0 = 0x80180000 + 0x058C;
            c.RA = 0x801B89E4;
            InitializeEntity_st0(c, memIface);
            // The defaults are +0x16 = 0x8170, +0x54 = 5, +0x56 = 1 and byte +0x18 = 0x30. Any of
            // bits 0xF0 in +0x30 switches +0x16 to 0x8195 and +0x18 to 0x10.
            c.V0 = 0x8170;
            M.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
            c.V0 = 5;
            M.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
            c.V0 = 1;
            M.WriteU16(c.S0 + 0x0056, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S0 + 0x0030);
            c.V1 = 0x30;
            // andi      $v0, $v0, 0xF0
            c.V0 = c.V0 & 0x00F0;
            M.WriteU8(c.S0 + 0x0018, (byte)c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 0x8195;
                M.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
                c.V0 = 0x10;
                M.WriteU8(c.S0 + 0x0018, (byte)c.V0);
            }
            // A nonzero high byte of +0x30 replaces +0x24, and +0x24 is then raised by 8 in either
            // case. E.g. +0x30 = 0x0310 gives the 0x8195 variant and +0x24 = 3 + 8 = 11.
            c.V0 = M.ReadU16(c.S0 + 0x0030);
            // andi      $v0, $v0, 0xFF00
            c.V0 = c.V0 & 0xFF00;
            c.V0 = c.V0 >> 8;
            if (c.V0 != 0)
            {
                M.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
            }
            c.V0 = M.ReadU16(c.S0 + 0x0024);
            c.V0 = c.V0 + 8;
            M.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
        }
        else
        {
            // The counter is incremented before it is tested, so +0x56 rises on each call that
            // leaves +0x52 even, that is every second call.
            c.V0 = M.ReadU16(c.S0 + 0x0052);
            c.V0 = c.V0 + 1;
            M.WriteU16(c.S0 + 0x0052, (ushort)c.V0);
            c.V0 = M.ReadU32(c.S0 + 0x0004);
            c.V1 = M.ReadU16(c.S0 + 0x0052);
            c.V0 = c.V0 - 0x4000;
            // andi      $v1, $v1, 1
            c.V1 = c.V1 & 0x0001;
            M.WriteU32(c.S0 + 0x0004, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = M.ReadU16(c.S0 + 0x0056);
                c.V0 = c.V0 + 1;
                M.WriteU16(c.S0 + 0x0056, (ushort)c.V0);
            }
            // Once the sign-extended counter is 0x25 or more, DestroyEntity_st0 runs on the
            // entity.
            c.V0 = (uint)(short)M.ReadU16(c.S0 + 0x0052);
            c.V0 = ((int)c.V0 < 0x25) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B8AA0;
                DestroyEntity_st0(c, memIface);
            }
        }
        c.RA = M.ReadU32(c.SP + 0x0014);
        c.S0 = M.ReadU32(c.SP + 0x0010);
        c.SP += 0x0018;
        return;
    }

    /// <summary>
    /// This is a two-phase update of the entity in A0. When +0x2C is zero, it runs setup and raises
    /// +0x2C so later calls take the other branch. That branch moves and animates the entity and
    /// destroys it when the animation call returns zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void InitializeUnkEntity_st0(CpuContext c, IMemory memIface)
    {
        PSMemory M = (PSMemory)memIface;
        c.SP -= 0x0018;
        M.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x0014, c.RA);
        c.V0 = M.ReadU16(c.S0 + 0x002C);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000 + 0x058C;
            c.RA = 0x801B8AE4;
            InitializeEntity_st0(c, memIface);
            // The setup values are byte +0x6C = 0xF0, +0x1A and +0x1C both 0x1A0, +0x54 = 8, +0x56
            // = 1, and +0x24 raised by 0x10.
            c.V0 = 0xF0;
            M.WriteU8(c.S0 + 0x006C, (byte)c.V0);
            c.V0 = 0x1A0;
            M.WriteU16(c.S0 + 0x001A, (ushort)c.V0);
            M.WriteU16(c.S0 + 0x001C, (ushort)c.V0);
            c.V0 = 8;
            M.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
            c.V0 = 1;
            M.WriteU16(c.S0 + 0x0056, (ushort)c.V0);
            c.V0 = M.ReadU16(c.S0 + 0x0024);
            c.V1 = M.ReadU16(c.S0 + 0x0030);
            c.V0 = c.V0 + 0x10;
            M.WriteU16(c.S0 + 0x0024, (ushort)c.V0);
            // +0x16 comes from +0x30 when that is nonzero, otherwise 0x8160.
            if (c.V1 != 0)
            {
                c.V0 = M.ReadU16(c.S0 + 0x0030);
                M.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
            }
            else
            {
                c.V0 = 0x8160;
                M.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
            }
            // Incrementing +0x2C is what sends the next call to the update branch.
            c.V0 = M.ReadU16(c.S0 + 0x002C);
            c.V0 = c.V0 + 1;
            M.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
        }
        else
        {
            // MoveEntity_st0 receives the entity through A0, which still holds it from entry.
            c.RA = 0x801B8B4C;
            MoveEntity_st0(c, memIface);
            // AnimateEntity_st0 takes the fixed address 0x80181F04 in A0 and the entity in A1. A
            // zero V0 result triggers DestroyEntity_st0.
            c.A0 = 0x80180000 + 0x1F04;
            c.A1 = c.S0;
            c.RA = 0x801B8B5C;
            AnimateEntity_st0(c, memIface);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x801B8B6C;
                DestroyEntity_st0(c, memIface);
            }
        }
        c.RA = M.ReadU32(c.SP + 0x0014);
        c.S0 = M.ReadU32(c.SP + 0x0010);
        c.SP += 0x0018;
        return;
    }

    /// <summary>
    /// Rebuilds the entity in A2 from an id in A0 and a source entity in A1. The target goes
    /// through DestroyEntity_st0 before any of its fields are written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeEntityFromId_st0(CpuContext c, IMemory memIface)
    {
        PSMemory M = (PSMemory)memIface;
        c.SP -= 0x0020;
        M.WriteU32(c.SP + 0x0018, c.S2);
        c.S2 = c.A1;
        M.WriteU32(c.SP + 0x0014, c.S1);
        c.S1 = c.A2;
        M.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        M.WriteU32(c.SP + 0x001C, c.RA);
        c.A0 = c.S1;
        c.RA = 0x801B8BA8;
        DestroyEntity_st0(c, memIface);
        // The id is stored as a halfword at +0x26. Masked to 16 bits and scaled by 4, it also
        // indexes a word table at 0x801804B8, e.g. id 3 reads 0x801804C4 into +0x28.
        M.WriteU16(c.S1 + 0x0026, (ushort)c.S0);
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = M.ReadU32(c.At + 0x4B8);
        M.WriteU32(c.S1 + 0x0028, c.V0);
        // Halfwords +2, +6, +0x5A, +0x24 and +0x54 are copied from source to target, and the
        // target word at +0x34 is set to 0xCD002000.
        c.V0 = M.ReadU16(c.S2 + 0x0002);
        M.WriteU16(c.S1 + 0x0002, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S2 + 0x0006);
        M.WriteU16(c.S1 + 0x0006, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S2 + 0x005A);
        M.WriteU16(c.S1 + 0x005A, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S2 + 0x0024);
        c.V1 = 0xCD000000;
        M.WriteU16(c.S1 + 0x0024, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S2 + 0x0054);
        c.V1 = c.V1 | 0x2000;
        M.WriteU32(c.S1 + 0x0034, c.V1);
        M.WriteU16(c.S1 + 0x0054, (ushort)c.V0);
        // When bit 0x8000 of the source's +0x16 is set, the target's +0x16 comes from the source's
        // +0x6A instead of its +0x16.
        c.V1 = M.ReadU16(c.S2 + 0x0016);
        c.V0 = c.V1 & 0x8000;
        if (c.V0 != 0)
        {
            c.V0 = M.ReadU16(c.S2 + 0x006A);
            M.WriteU16(c.S1 + 0x0016, (ushort)c.V0);
        }
        else
        {
            M.WriteU16(c.S1 + 0x0016, (ushort)c.V1);
        }
        c.RA = M.ReadU32(c.SP + 0x001C);
        c.S2 = M.ReadU32(c.SP + 0x0018);
        c.S1 = M.ReadU32(c.SP + 0x0014);
        c.S0 = M.ReadU32(c.SP + 0x0010);
        c.SP += 0x0020;
        return;
    }

    /// <summary>
    /// Spawns up to six entities derived from the object pointed to at 0x8006C3B8. All of them get
    /// the same two random values plus their own countdown byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MakeExplosions_st0(CpuContext c, IMemory memIface)
    {
        PSMemory M = (PSMemory)memIface;
        c.SP -= 0x0030;
        M.WriteU32(c.SP + 0x0028, c.RA);
        M.WriteU32(c.SP + 0x0024, c.S5);
        M.WriteU32(c.SP + 0x0020, c.S4);
        M.WriteU32(c.SP + 0x001C, c.S3);
        M.WriteU32(c.SP + 0x0018, c.S2);
        M.WriteU32(c.SP + 0x0014, c.S1);
        M.WriteU32(c.SP + 0x0010, c.S0);
        c.RA = 0x801B8C6C;
        // S4 is a random value 0–3. S3 = (random & 15) * 0x100 - 0x800, one of -0x800..0x700 in
        // steps of 0x100, e.g. 9 gives 0x100.
        Random_st0(c, memIface);
        c.S4 = c.V0 & 3;
        c.RA = 0x801B8C74;
        Random_st0(c, memIface);
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 << 8;
        c.S3 = c.V0 - 0x800;
        c.S1 = 0;
        // S2 = 0x8007D858 is the start passed to AllocEntity_st0, with S2 + 0x1780 = 0x8007EFD8 as
        // A1. A0 is reset to S2 before each call.
        c.S2 = 0x80080000 - 0x27A8;
        c.S5 = 6;
        c.A0 = c.S2;
        while (true)
        {
            // Interrupts are polled once per iteration of the six-pass loop.
            Interrupts.Poll(c, memIface);
            c.A1 = c.S2 + 0x1780;
            c.RA = 0x801B8C9C;
            AllocEntity_st0(c, memIface);
            c.S0 = c.V0;
            c.A0 = 2;
            // A zero from AllocEntity_st0 skips this pass but still counts toward the six.
            // Otherwise CreateEntityFromEntity_st0 gets A0 = 2, the pointer at 0x8006C3B8 and the
            // new entity.
            if (c.S0 != 0)
            {
                c.A1 = M.ReadU32(0x8006C3B8);
                c.A2 = c.S0;
                c.RA = 0x801B8CB8;
                CreateEntityFromEntity_st0(c, memIface);
                // Byte +0x85 counts down 6, 5, … 1 over the passes, while +0x80 gets S3 and byte
                // +0x84 gets S4.
                c.V0 = c.S5 - c.S1;
                M.WriteU8(c.S0 + 0x0085, (byte)c.V0);
                M.WriteU16(c.S0 + 0x0080, (ushort)c.S3);
                M.WriteU8(c.S0 + 0x0084, (byte)c.S4);
            }
            c.S1 = c.S1 + 1;
            c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
            if (c.V0 == 0) break;
            c.A0 = c.S2;
        }
        c.A0 = c.S2;
        c.RA = M.ReadU32(c.SP + 0x0028);
        c.S5 = M.ReadU32(c.SP + 0x0024);
        c.S4 = M.ReadU32(c.SP + 0x0020);
        c.S3 = M.ReadU32(c.SP + 0x001C);
        c.S2 = M.ReadU32(c.SP + 0x0018);
        c.S1 = M.ReadU32(c.SP + 0x0014);
        c.S0 = M.ReadU32(c.SP + 0x0010);
        c.SP += 0x0030;
        return;
    }
}
}
