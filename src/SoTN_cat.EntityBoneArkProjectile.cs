using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
namespace Recompiled;

public static partial class SoTN_cat
{
#if false // Left out of the build (see README): needs UnkPrimHelper_cat, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneArkProjectile(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Reserves a 56-byte frame. RA and S0–S3 saved here are restored at Return.
        c.SP = c.SP- 56u;
        mem.WriteU32(c.SP+ 36u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP+ 48u, c.RA);
        mem.WriteU32(c.SP+ 44u, c.S3);
        mem.WriteU32(c.SP+ 40u, c.S2);
        mem.WriteU32(c.SP+ 32u, c.S0);
        c.V1 = mem.ReadU16(c.S1+ 44u);
        // States 17 and above skip the table and run only the shared prim update.
        c.V0 = c.V1 < 17u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L_801C6F40;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At+ 26964u);
        switch (c.V0)
        {
            case 0x801C63A8u: goto L_801C63A8;
            case 0x801C65F8u: goto L_801C65F8;
            case 0x801C66F8u: goto L_801C66F8;
            case 0x801C69D4u: goto L_801C69D4;
            case 0x801C6DC4u: goto L_801C6DC4;
            case 0x801C6F40u: goto L_801C6F40;
        }
        // A table entry not listed above is called through the dispatcher, and this routine
        // returns right after.
        Call(c, m, c.V0);
        return;
    L_801C63A8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4536u;
        c.RA = 2149344184u;
        InitializeEntity_cat(c, m);
        c.A0 = mem.ReadU8(c.S1+ 25u);
        c.V1 = mem.ReadU16(c.S1+ 48u);
        c.V0 = c.A0 | 4u;
        mem.WriteU8(c.S1+ 25u, (byte)c.V0);
        // A nonzero +48 marks the partner spawned at the end of the flight. It starts directly in
        // state 16, takes its +36 from the parent's minus 2, and waits 8 frames via +140 before
        // opening.
        if (c.V1 == 0u) goto InitNoParent;
        c.S0 = mem.ReadU32(c.S1+ 156u);
        c.V0 = c.A0 | 7u;
        mem.WriteU8(c.S1+ 25u, (byte)c.V0);
        c.V0 = 26u;
        mem.WriteU16(c.S1+ 86u, (ushort)c.V0);
        c.V0 = 33122u;
        mem.WriteU16(c.S1+ 28u, (ushort)(0u));
        mem.WriteU16(c.S1+ 26u, (ushort)(0u));
        mem.WriteU16(c.S1+ 22u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0+ 36u);
        c.V0 = 8u;
        mem.WriteU16(c.S1+ 140u, (ushort)c.V0);
        c.V0 = 16u;
        mem.WriteU16(c.S1+ 44u, (ushort)c.V0);
        c.V1 = c.V1- 2u;
        mem.WriteU16(c.S1+ 36u, (ushort)c.V1);
        goto AllocPrims;
    InitNoParent:
        c.V0 = 33120u;
        mem.WriteU16(c.S1+ 22u, (ushort)c.V0);
        c.V0 = 524288u;
        mem.WriteU32(c.S1+ 152u, c.V0);
    AllocPrims:
        c.V0 = mem.ReadU16(c.S1+ 48u);
        c.A0 = 4u;
        // The first argument is 4 in both cases. The second is 2 for the partner and 8 for the
        // parent.
        if (c.V0 == 0u) goto AllocEightPrims;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 2u;
        goto CallAllocPrims;
    AllocEightPrims:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 8u;
    CallAllocPrims:
        c.RA = 2149344340u;
        Call(c, m, c.V0);
        // The result is sign-extended from 16 bits, and -1 means allocation failed.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) goto AllocFailed;
        // Index times 52, built from shifts and adds as ((i*3)<<2 + i)<<2. For index 3 that is 156
        // bytes into the table.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1+ 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S1+ 100u, c.A0);
        mem.WriteU32(c.S1+ 132u, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1+ 52u, c.V0);
        // With no head prim, the per-prim setup is skipped and only the shared update runs.
        if (c.S0 == 0u) goto L_801C6F40;
        c.S2 = 192u;
        c.S3 = 64u;
    InitPrimLoop:
        Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149344432u;
        UnkPolyFunc2_cat(c, m);
        mem.WriteU8(c.S0+ 12u, (byte)(0u));
        // Each byte written is read back and copied, so +12 and +36 both hold 0, and +24 and +48
        // both hold 63.
        c.V1 = mem.ReadU8(c.S0+ 12u);
        c.V0 = 26u;
        mem.WriteU16(c.S0+ 26u, (ushort)c.V0);
        c.V0 = 63u;
        mem.WriteU8(c.S0+ 24u, (byte)c.V0);
        c.A0 = mem.ReadU8(c.S0+ 24u);
        mem.WriteU8(c.S0+ 36u, (byte)c.V1);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 255u;
        mem.WriteU8(c.S0+ 13u, (byte)c.S2);
        mem.WriteU8(c.S0+ 25u, (byte)c.S2);
        mem.WriteU8(c.S0+ 37u, (byte)c.V0);
        mem.WriteU8(c.S0+ 49u, (byte)c.V0);
        mem.WriteU8(c.S0+ 48u, (byte)c.A0);
        c.V0 = mem.ReadU16(c.S1+ 2u);
        mem.WriteU16(c.V1+ 20u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S1+ 6u);
        mem.WriteU16(c.V1+ 10u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 48u);
        if (c.V0 == 0u) goto InitPrimNoParent;
        c.V0 = 415u;
        mem.WriteU16(c.S0+ 14u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1+ 36u);
        c.V0 = 23u;
        mem.WriteU16(c.S0+ 50u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = c.V1- 1u;
        mem.WriteU16(c.S0+ 38u, (ushort)c.V1);
        mem.WriteU8(c.V0+ 42u, (byte)c.S2);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 28u, (ushort)c.S3);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 30u, (ushort)c.S3);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 32u, (ushort)(0u));
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 34u, (ushort)(0u));
        c.V0 = mem.ReadU8(c.S0+ 43u);
        c.V0 = c.V0 | 16u;
        mem.WriteU8(c.S0+ 43u, (byte)c.V0);
        goto NextInitPrim;
    InitPrimNoParent:
        c.V0 = 351u;
        mem.WriteU16(c.S0+ 14u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1+ 36u);
        c.V0 = 55u;
        mem.WriteU16(c.S0+ 50u, (ushort)c.V0);
        c.V1 = c.V1- 3u;
        mem.WriteU16(c.S0+ 38u, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 128u;
        mem.WriteU8(c.V1+ 42u, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 28u, (ushort)(0u));
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 30u, (ushort)(0u));
    NextInitPrim:
        c.S0 = mem.ReadU32(c.S0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto InitPrimLoop;
        goto L_801C6F40;
    AllocFailed:
        c.V0 = mem.ReadU16(c.S1+ 48u);
        if (c.V0 == 0u) goto Destroy;
        c.S0 = mem.ReadU32(c.S1+ 156u);
        mem.WriteU32(c.S0+ 156u, (uint)(0u));
        goto Destroy;
    L_801C65F8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8836u;
        c.A1 = c.S1;
        c.RA = 2149344776u;
        AnimateEntity_cat(c, m);
        c.RA = 2149344784u;
        MoveEntity_cat(c, m);
        c.S0 = mem.ReadU32(c.S1+ 152u);
        c.A0 = (uint)((short)mem.ReadU16(c.S1+ 148u));
        // +152 drops by 16384 each frame. From 524288 it reaches exactly zero on the 32nd frame,
        // the only frame that gets past the zero check below. Speed is the new value shifted right
        // by 12, so the first frame gives 507904 >> 12 = 124.
        c.S0 = c.S0- 16384u;
        mem.WriteU32(c.S1+ 152u, c.S0);
        c.S0 = (uint)((int)c.S0 >> 12);
        c.RA = 2149344808u;
        SoTN_main.rcos(c, m);
        // Speed is truncated to signed 16 bits before the multiply, and only the low 32 bits of
        // each product are stored as velocity.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.HI = (uint)(((long)(int)c.V0*(long)(int)c.S0)>>32);c.LO = (uint)(((int)c.V0*(int)c.S0)&0xFFFFFFFF);
        c.A0 = (uint)((short)mem.ReadU16(c.S1+ 148u));
        c.V0 = c.LO;
        mem.WriteU32(c.S1+ 8u, c.V0);
        c.RA = 2149344836u;
        SoTN_main.rsin(c, m);
        // The sine is negated, so Y velocity has the opposite sign to the sine.
        c.V0 = 0u - c.V0;
        c.HI = (uint)(((long)(int)c.V0*(long)(int)c.S0)>>32);c.LO = (uint)(((int)c.V0*(int)c.S0)&0xFFFFFFFF);
        c.V1 = mem.ReadU32(c.S1+ 152u);
        c.V0 = c.LO;
        mem.WriteU32(c.S1+ 12u, c.V0);
        if (c.V1 != 0u) goto L_801C6F40;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1627u;
        c.RA = 2149344880u;
        Call(c, m, c.V0);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.V1 = mem.ReadU16(c.S1+ 44u);
        c.V0 = 512u;
        mem.WriteU16(c.S1+ 22u, (ushort)c.V0);
        // +146 = 16 delays the opening sub-steps. +26 and +28 restart at zero, so the opening
        // growth lands exactly on its targets.
        c.V0 = 16u;
        mem.WriteU8(c.S1+ 146u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1+ 25u);
        c.A1 = c.A0+ 6016u;
        mem.WriteU16(c.S1+ 28u, (ushort)(0u));
        mem.WriteU16(c.S1+ 26u, (ushort)(0u));
        mem.WriteU16(c.S1+ 80u, (ushort)(0u));
        mem.WriteU16(c.S1+ 82u, (ushort)(0u));
        mem.WriteU16(c.S1+ 46u, (ushort)(0u));
        mem.WriteU8(c.S1+ 144u, (byte)(0u));
        mem.WriteU16(c.S1+ 140u, (ushort)(0u));
        c.V1 = c.V1+ 1u;
        c.V0 = c.V0 | 3u;
        mem.WriteU8(c.S1+ 25u, (byte)c.V0);
        mem.WriteU16(c.S1+ 44u, (ushort)c.V1);
        c.RA = 2149344964u;
        AllocEntity_cat(c, m);
        // With a new entity, it is marked as partner (+48 = 1) and the two point at each other
        // through +156. Without one, +156 is cleared so later phases leave the partner alone.
        c.S0 = c.V0;
        c.A0 = 60u;
        if (c.S0 == 0u) goto NoChildSpawned;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149344988u;
        Call(c, m, 2149309840u);
        c.V0 = 1u;
        mem.WriteU16(c.S0+ 48u, (ushort)c.V0);
        mem.WriteU32(c.S0+ 156u, c.S1);
        mem.WriteU32(c.S1+ 156u, c.S0);
        goto L_801C6F40;
    NoChildSpawned:
        mem.WriteU32(c.S1+ 156u, (uint)(0u));
        goto L_801C6F40;
    L_801C66F8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8856u;
        c.V0 = mem.ReadU16(c.S1+ 30u);
        c.A1 = c.S1;
        // +30 advances by 1536 each frame and wraps in 16 bits.
        c.V0 = c.V0+ 1536u;
        mem.WriteU16(c.S1+ 30u, (ushort)c.V0);
        c.RA = 2149345044u;
        AnimateEntity_cat(c, m);
        c.V1 = mem.ReadU16(c.S1+ 46u);
        c.V0 = 1u;
        // Sub-step +46 works as follows. At 0, +26 and +28 grow by 16 up to 192. At 1 they grow by
        // 4 up to 256. At 2 they wobble. Targets are tested for equality, which holds because 192
        // is a multiple of 16 and 64 a multiple of 4.
        if (c.V1 == c.V0) goto OpenSlow;
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0u) goto OpenOther;
        if (c.V1 != 0u) goto UpdateSubStep;
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0+ 16u;
        mem.WriteU16(c.S1+ 26u, (ushort)c.V0);
        c.V1 = (uint)((short)mem.ReadU16(c.S1+ 26u));
        mem.WriteU16(c.S1+ 28u, (ushort)c.V0);
        c.V0 = 192u;
        goto CheckOpenDone;
    OpenOther:
        c.V0 = 2u;
        if (c.V1 != c.V0) goto UpdateSubStep;
        goto Wobble;
    OpenSlow:
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0+ 4u;
        mem.WriteU16(c.S1+ 26u, (ushort)c.V0);
        c.V1 = (uint)((short)mem.ReadU16(c.S1+ 26u));
        mem.WriteU16(c.S1+ 28u, (ushort)c.V0);
        c.V0 = 256u;
    CheckOpenDone:
        if (c.V1 != c.V0) goto UpdateSubStep;
        c.V0 = mem.ReadU16(c.S1+ 46u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.S1+ 46u, (ushort)c.V0);
        goto UpdateSubStep;
    Wobble:
        c.V0 = mem.ReadU16(c.S1+ 140u);
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V0 = c.V0 & 1u;
        // Direction follows the parity of +140, so +26 swings by 32 and returns to its value every
        // two frames.
        if (c.V0 == 0u) goto WobbleRight;
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0- 32u;
        goto StoreWobble;
    WobbleRight:
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0+ 32u;
    StoreWobble:
        mem.WriteU16(c.S1+ 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 140u);
        c.V1 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.S1+ 140u, (ushort)c.V0);
        c.V0 = c.V0 & 15u;
        mem.WriteU16(c.S1+ 28u, (ushort)c.V1);
        // Runs only when the incremented +140 has its low four bits clear, that is every 16th
        // wobble frame.
        if (c.V0 != 0u) goto CheckWobbleEnd;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1637u;
        c.RA = 2149345288u;
        Call(c, m, c.V0);
    CheckWobbleEnd:
        c.V0 = (uint)((short)mem.ReadU16(c.S1+ 140u));
        // The wobble ends once +140 passes 64, on the 65th wobble frame, since +140 was zeroed
        // when the partner was spawned.
        c.V0 = (int)c.V0 < 65 ? 1u : 0u;
        if (c.V0 != 0u) goto UpdateSubStep;
        c.V0 = 192u;
        mem.WriteU8(c.S1+ 108u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1+ 24u);
        c.V1 = mem.ReadU8(c.S1+ 25u);
        mem.WriteU16(c.S1+ 46u, (ushort)(0u));
        c.V0 = c.V0 | 48u;
        c.V1 = c.V1 | 8u;
        mem.WriteU8(c.S1+ 24u, (byte)c.V0);
        mem.WriteU8(c.S1+ 25u, (byte)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = 64u;
        mem.WriteU16(c.V0+ 28u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 30u, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S1+ 144u);
        mem.WriteU16(c.S1+ 60u, (ushort)(0u));
        c.V0 = c.V0 + 1u;
        mem.WriteU8(c.S1+ 144u, (byte)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1668u;
        c.RA = 2149345400u;
        Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S1+ 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1+ 44u, (ushort)c.V0);
    UpdateSubStep:
        c.V0 = mem.ReadU8(c.S1+ 146u);
        // While the delay at +146 is nonzero, only the countdown runs and the +144 sub-steps wait.
        if (c.V0 != 0u) goto DecrementTimer;
        c.V0 = 1u;
        c.V1 = mem.ReadU8(c.S1+ 144u);
        // +144 works as follows. At 0 it copies position into the linked prim and sets its size to
        // 48. At 1 it grows the size by one per frame until above 64 (17 frames), then sets +60.
        // At 2 it flickers the size between 32 and 64 on the low bit of the global word.
        if (c.V1 == c.V0) goto PrimGrow;
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0u) goto SubStepOther;
        if (c.V1 != 0u) goto L_801C6F40;
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V0 = mem.ReadU16(c.S1+ 2u);
        c.V1 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V1+ 20u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S1+ 6u);
        mem.WriteU16(c.V1+ 10u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = 48u;
        mem.WriteU16(c.V0+ 28u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 30u, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S1+ 144u);
        c.V0 = c.V0+ 1u;
        goto StoreSubCounter;
    SubStepOther:
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_801C6F40;
        goto Flicker;
    PrimGrow:
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 28u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.V1+ 28u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 30u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.V1+ 30u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = (uint)((short)mem.ReadU16(c.V0+ 28u));
        c.V0 = (int)c.V0 < 65 ? 1u : 0u;
        c.V1 = 1u;
        if (c.V0 != 0u) goto L_801C6F40;
        c.V0 = mem.ReadU8(c.S1+ 144u);
        mem.WriteU16(c.S1+ 60u, (ushort)c.V1);
        c.V0 = c.V0+ 1u;
    StoreSubCounter:
        mem.WriteU8(c.S1+ 144u, (byte)c.V0);
        goto L_801C6F40;
    Flicker:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        c.V1 = 32u;
        if (c.V0 != 0u) goto FlickerSmall;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = 64u;
        goto StorePrimSize;
    FlickerSmall:
        c.V0 = mem.ReadU32(c.S0);
    StorePrimSize:
        mem.WriteU16(c.V0+ 28u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 30u, (ushort)c.V1);
        goto L_801C6F40;
    DecrementTimer:
        c.V0 = mem.ReadU8(c.S1+ 146u);
        c.V0 = c.V0- 1u;
        mem.WriteU8(c.S1+ 146u, (byte)c.V0);
        goto L_801C6F40;
    L_801C69D4:
        c.V0 = (uint)((short)mem.ReadU16(c.S1+ 86u));
        if (c.V0 == 0u) goto FadeTimer;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8856u;
        c.A1 = c.S1;
        c.RA = 2149345780u;
        AnimateEntity_cat(c, m);
    FadeTimer:
        c.V0 = mem.ReadU8(c.S1+ 108u);
        c.V1 = mem.ReadU16(c.S1+ 26u);
        // Adding 252 to a byte subtracts 4. From the 192 set after the wobble it reaches zero in
        // 48 frames, which clears +86 and stops the animation.
        c.V0 = c.V0+ 252u;
        mem.WriteU8(c.S1+ 108u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 28u);
        c.V1 = c.V1 + 32u;
        mem.WriteU16(c.S1+ 26u, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.S1+ 108u);
        c.V0 = c.V0- 8u;
        mem.WriteU16(c.S1+ 28u, (ushort)c.V0);
        if (c.V1 != 0u) goto SelectRetract;
        mem.WriteU16(c.S1+ 86u, (ushort)(0u));
    SelectRetract:
        c.V1 = mem.ReadU16(c.S1+ 46u);
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V0 = 1u;
        if (c.V1 == 0u) goto SpreadPrims;
        if (c.V1 != c.V0) goto UpdatePrims;
        goto Retract;
    SpreadPrims:
        c.V0 = 2863267840u;
        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 13928u);
        c.V0 = c.V0 | 43691u;
        // Multiplying by 0xAAAAAAAB and keeping HI shifted right by one gives the word divided by
        // 3. Rebuilding three times that and comparing lets growth run only when the word is a
        // multiple of 3: 9 passes, 10 does not.
        c.HI = (uint)(((ulong)c.A0*(ulong)c.V0)>>32);c.LO = (uint)((ulong)c.A0*(ulong)c.V0);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        if (c.A0 != c.V0) goto L_801C6F40;
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 28u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.V1+ 28u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 30u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.V1+ 30u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = (uint)((short)mem.ReadU16(c.V1+ 28u));
        // From 67 upward, the head pair's +42 is set to 64 and its priority follows +36.
        c.V0 = (int)c.V0 < 67 ? 1u : 0u;
        if (c.V0 != 0u) goto CheckSpreadDone;
        c.V0 = 64u;
        mem.WriteU8(c.V1+ 42u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 36u);
        mem.WriteU16(c.S0+ 38u, (ushort)c.V0);
    CheckSpreadDone:
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = (uint)((short)mem.ReadU16(c.V0+ 28u));
        // At exactly 72 the fan-out starts. +140 gets 512 frames for the retract, and both this
        // entity's and the partner's +46 advance.
        c.V0 = 72u;
        if (c.V1 != c.V0)
        {
            c.V0 = 512u;
            goto L_801C6F40;
        }
        c.V0 = 512u;
        mem.WriteU16(c.S1+ 140u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 46u);
        c.V1 = mem.ReadU32(c.S1+ 156u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.S1+ 46u, (ushort)c.V0);
        if (c.V1 == 0u) goto SetupSparkles;
        c.V0 = mem.ReadU16(c.V1+ 46u);
        c.V0 = c.V0+ 1u;
        mem.WriteU16(c.V1+ 46u, (ushort)c.V0);
    SetupSparkles:
        c.S0 = mem.ReadU32(c.S0);
        c.S0 = mem.ReadU32(c.S0);
        c.A1 = 0u;
        if (c.S0 == 0u) goto L_801C6F40;
        c.T1 = 192u;
        c.T0 = 255u;
        c.A3 = 64u;
        c.A2 = 0u;
    SparkleLoop:
        Poll(c, m);
        c.V0 = 127u;
        mem.WriteU8(c.S0+ 12u, (byte)c.A3);
        mem.WriteU8(c.S0+ 24u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0+ 12u);
        c.V1 = mem.ReadU8(c.S0+ 24u);
        c.A0 = mem.ReadU32(c.S0);
        mem.WriteU8(c.S0+ 13u, (byte)c.T1);
        mem.WriteU8(c.S0+ 25u, (byte)c.T1);
        mem.WriteU8(c.S0+ 37u, (byte)c.T0);
        mem.WriteU8(c.S0+ 49u, (byte)c.T0);
        mem.WriteU8(c.S0+ 36u, (byte)c.V0);
        mem.WriteU8(c.S0+ 48u, (byte)c.V1);
        mem.WriteU16(c.A0+ 28u, (ushort)c.A3);
        // Sparkle i gets +32/+34 = 5120 - 512*i (i = 2 gives 4096), +46 = 384*i, +40 = i, and
        // start delay +48 = 8*i.
        c.A0 = c.A1 << 9;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = 5120u;
        mem.WriteU16(c.V0+ 30u, (ushort)c.A3);
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = c.V1- c.A0;
        mem.WriteU16(c.V0+ 32u, (ushort)c.V1);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU16(c.V0+ 34u, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = 128u;
        mem.WriteU8(c.V1+ 42u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S1+ 2u);
        mem.WriteU16(c.V1+ 20u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.S1+ 6u);
        mem.WriteU16(c.V1+ 10u, (ushort)c.V0);
        c.V0 = 63u;
        mem.WriteU16(c.S0+ 50u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S0+ 43u);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V0 | 48u;
        mem.WriteU8(c.S0+ 43u, (byte)c.V0);
        mem.WriteU16(c.V1+ 46u, (ushort)c.A2);
        c.V0 = mem.ReadU32(c.S0);
        mem.WriteU8(c.V0+ 40u, (byte)c.A1);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.A1 << 3;
        mem.WriteU16(c.V1+ 48u, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        c.A2 = c.A2+ 384u;
        c.S0 = mem.ReadU32(c.S0);
        c.A1 = c.A1+ 1u;
        if (c.S0 != 0u) goto SparkleLoop;
        goto L_801C6F40;
    Retract:
        c.A0 = mem.ReadU32(c.S0);
        c.V0 = (uint)((short)mem.ReadU16(c.A0+ 28u));
        c.V1 = c.V0;
        if (c.V0 == 0u) goto RetractNext;
        c.V0 = c.V1- 2u;
        mem.WriteU16(c.A0+ 28u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 30u);
        c.V0 = c.V0- 2u;
        mem.WriteU16(c.V1+ 30u, (ushort)c.V0);
    RetractNext:
        c.S0 = mem.ReadU32(c.S0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 == 0u) goto RetractDone;
        c.A0 = 65535u;
    RetractPrimLoop:
        Poll(c, m);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 48u);
        // +48 is a per-sparkle countdown, and adding 65535 subtracts one in 16 bits.
        if (c.V0 != 0u) goto CountDownPrim;
        c.V0 = 55u;
        mem.WriteU16(c.S0+ 50u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1+ 32u);
        c.V0 = c.V0+ 256u;
        mem.WriteU16(c.V1+ 32u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 34u);
        c.V0 = c.V0+ 256u;
        mem.WriteU16(c.V1+ 34u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V1+ 42u);
        c.V0 = c.V0+ 252u;
        mem.WriteU8(c.V1+ 42u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V1+ 40u);
        c.V0 = c.V0 & 1u;
        // Odd +40 spins one way and even the other, so neighbouring sparkles turn opposite ways.
        if (c.V0 == 0u) goto SpinLeft;
        c.V0 = mem.ReadU16(c.V1+ 44u);
        c.V0 = c.V0+ 64u;
        mem.WriteU16(c.V1+ 44u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 46u);
        c.V0 = c.V0+ 128u;
        mem.WriteU16(c.V1+ 46u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 26u);
        c.V0 = c.V0+ 32u;
        goto StoreSpin;
    SpinLeft:
        c.V0 = mem.ReadU16(c.V1+ 44u);
        c.V0 = c.V0- 64u;
        mem.WriteU16(c.V1+ 44u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 46u);
        c.V0 = c.V0- 128u;
        mem.WriteU16(c.V1+ 46u, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 26u);
        c.V0 = c.V0- 32u;
    StoreSpin:
        mem.WriteU16(c.V1+ 26u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V0+ 42u);
        // When +42 reaches zero (128 in steps of 4, so 32 frames), +50 becomes 8 and the countdown
        // wraps from 0 to 65535. The sparkle is then not moved again before the entity is
        // destroyed.
        if (c.V0 != 0u) goto NextRetractPrim;
        c.V0 = 8u;
        c.V1 = mem.ReadU32(c.S0);
        mem.WriteU16(c.S0+ 50u, (ushort)c.V0);
    CountDownPrim:
        c.V0 = mem.ReadU16(c.V1+ 48u);
        c.V0 = c.V0+ c.A0;
        mem.WriteU16(c.V1+ 48u, (ushort)c.V0);
    NextRetractPrim:
        c.S0 = mem.ReadU32(c.S0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto RetractPrimLoop;
    RetractDone:
        c.V0 = mem.ReadU16(c.S1+ 140u);
        c.V0 = c.V0- 1u;
        mem.WriteU16(c.S1+ 140u, (ushort)c.V0);
        // Only the low 16 bits are tested. The 512 frames end in Destroy.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto L_801C6F40;
        goto Destroy;
    L_801C6DC4:
        c.V0 = mem.ReadU16(c.S1+ 30u);
        c.V1 = mem.ReadU16(c.S1+ 46u);
        c.V0 = c.V0+ 2u;
        mem.WriteU16(c.S1+ 30u, (ushort)c.V0);
        c.V0 = 1u;
        // Closing sub-steps on +46 work as follows. At 0 it counts +140 down, then grows +26 and
        // +28 by 16 to 256. At 1 it waits for the parent to advance +46. At 2 it shrinks them by
        // 16 to zero and clears +86, +24 and +25. At 3 it fades the linked prim.
        if (c.V1 == c.V0) goto UpdatePrimPos;
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0u) goto CloseOther;
        if (c.V1 != 0u) goto UpdatePrimPos;
        c.V0 = (uint)((short)mem.ReadU16(c.S1+ 140u));
        c.V1 = c.V0;
        if (c.V0 != 0u) goto CountDown;
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0+ 16u;
        mem.WriteU16(c.S1+ 26u, (ushort)c.V0);
        c.V1 = (uint)((short)mem.ReadU16(c.S1+ 26u));
        mem.WriteU16(c.S1+ 28u, (ushort)c.V0);
        c.V0 = 256u;
        if (c.V1 != c.V0) goto UpdatePrimPos;
        c.V0 = mem.ReadU16(c.S1+ 46u);
        c.V0 = c.V0+ 1u;
        goto StoreStep;
    CountDown:
        c.V0 = c.V1- 1u;
        mem.WriteU16(c.S1+ 140u, (ushort)c.V0);
        goto UpdatePrimPos;
    CloseOther:
        c.V0 = 2u;
        if (c.V1 == c.V0) goto Shrink;
        c.V0 = 3u;
        if (c.V1 != c.V0) goto UpdatePrimPos;
        goto FadeOut;
    Shrink:
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.V0 = c.V0- 16u;
        mem.WriteU16(c.S1+ 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 28u);
        c.V1 = (uint)((short)mem.ReadU16(c.S1+ 26u));
        c.V0 = c.V0- 16u;
        mem.WriteU16(c.S1+ 28u, (ushort)c.V0);
        if (c.V1 != 0u) goto UpdatePrimPos;
        c.V0 = mem.ReadU16(c.S1+ 46u);
        mem.WriteU16(c.S1+ 86u, (ushort)(0u));
        mem.WriteU8(c.S1+ 25u, (byte)(0u));
        mem.WriteU8(c.S1+ 24u, (byte)(0u));
        c.V0 = c.V0+ 1u;
    StoreStep:
        mem.WriteU16(c.S1+ 46u, (ushort)c.V0);
        goto UpdatePrimPos;
    FadeOut:
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V1+ 42u);
        // Adding 254 subtracts 2 from the byte. The entity is destroyed once it reaches zero.
        c.V0 = c.V0+ 254u;
        mem.WriteU8(c.V1+ 42u, (byte)c.V0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V1+ 26u);
        c.V0 = c.V0+ 296u;
        mem.WriteU16(c.V1+ 26u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU8(c.V0+ 42u);
        if (c.V0 != 0u) goto UpdatePrimPos;
    Destroy:
        c.A0 = c.S1;
        c.RA = 2149347064u;
        DestroyEntity_cat(c, m);
        goto Return;
    UpdatePrimPos:
        c.V0 = mem.ReadU16(c.S1+ 46u);
        // Only below sub-step 3 is the linked prim set to +32/+34 = (size + 96) * 16, so 256 gives
        // 5632.
        c.V0 = c.V0 < 3u ? 1u : 0u;
        if (c.V0 == 0u) goto L_801C6F40;
        c.V0 = mem.ReadU16(c.S1+ 26u);
        c.S0 = mem.ReadU32(c.S1+ 132u);
        c.V0 = c.V0+ 96u;
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V0 << 4;
        mem.WriteU16(c.V1+ 32u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1+ 28u);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V0+ 96u;
        c.V0 = c.V0 << 4;
        mem.WriteU16(c.V1+ 34u, (ushort)c.V0);
    L_801C6F40:
        c.S0 = mem.ReadU32(c.S1+ 132u);
    UpdatePrims:
        if (c.S0 == 0u) goto Return;
    UpdatePrimLoop:
        Poll(c, m);
        c.V0 = mem.ReadU8(c.S0+ 43u);
        c.V0 = c.V0 & 8u;
        if (c.V0 == 0u) goto NextPrim;
        c.A0 = c.S0;
        c.RA = 2149347180u;
        UnkPrimHelper_cat(c, m);
    NextPrim:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto UpdatePrimLoop;
    Return:
        c.RA = mem.ReadU32(c.SP+ 48u);
        c.S3 = mem.ReadU32(c.SP+ 44u);
        c.S2 = mem.ReadU32(c.SP+ 40u);
        c.S1 = mem.ReadU32(c.SP+ 36u);
        c.S0 = mem.ReadU32(c.SP+ 32u);
        c.SP = c.SP+ 56u;
    }
#endif
}
