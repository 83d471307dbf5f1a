/*
 * Runs one update of the object whose address arrives in A0. The halfword at offset 44 picks one
 * of five states through a table of code addresses, and in state 4 the halfword at offset 46 picks
 * a sub-step through a second table. The states read countdowns, counters and flags kept at fixed
 * offsets of the object and call the TE1_ helpers and Random_te1. They move on either by writing
 * offset 44 or 46 directly or by putting a number in A0 and calling Dispatcher.Call with
 * 0x801C4578. Each TE1_AllocEntity call is followed, when it returns nonzero, by
 * TE1_CreateEntityFromEntity, and the new object's fields are then filled in. A second group of
 * labeled blocks works on the object held in S1 and leaves through the restore at L_801CBD60 or by
 * calling func_801CCB28 or func_801CC62C.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_te1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CB1CC(CpuContext c, IMemory m)
    {
        // ps is m cast to PSMemory. SP drops by 40, and RA, S1 and S0 are stored at SP+32, SP+28
        // and SP+24, which are the slots L_801CB59C reads back before returning.
        var ps = (PSMemory)m;
        c.SP -= 40;
        ps.WriteU32(c.SP + 24, c.S0);
        // S0 keeps the incoming A0 through states 0 to 4, so every offset read or written through
        // S0 there belongs to that one object.
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 32, c.RA);
        ps.WriteU32(c.SP + 28, c.S1);
        // Bit 256 of the word at offset 52 starts a hand-off: TE1_PlaySfxPositional with 1939, a
        // new object from TE1_AllocEntity, and TE1_DestroyEntity on S0. The code does not return
        // afterwards; it falls through to the state dispatch on the same S0.
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V0 &= 256;
        if (c.V0 != 0)
        {
                c.A0 = 1939;
                c.RA = 0x801CB1FC;
                TE1_PlaySfxPositional(c, m);

                // A0 becomes 0x80080000 - 11512 and A1 is 6016 above it. Every TE1_AllocEntity
                // call here passes this pair, except the one in L_801CBB0C, which starts at
                // 0x80080000 - 23544.
                c.A0 = 0x80080000;
                c.A0 -= 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801CB20C;
                TE1_AllocEntity(c, m);

                // A zero result skips TE1_CreateEntityFromEntity and the clear of offset 48, but
                // TE1_DestroyEntity on S0 still runs.
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                        c.A0 = 2;
                }
                else
                {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 0x801CB224;
                        // TE1_CreateEntityFromEntity gets 2 in A0, the current object in A1 and
                        // the new one in A2. Afterwards the new object's halfword at offset 48 is
                        // cleared.
                        TE1_CreateEntityFromEntity(c, m);

                        ps.WriteU16(c.S1 + 48, 0);
                }
                c.A0 = c.S0;
                c.RA = 0x801CB230;
                TE1_DestroyEntity(c, m);

        }
        // The halfword at offset 44 is the state index. The unsigned compare sends any value of 5
        // or more straight to the restore block without running a state.
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0;
        if (c.V0 == 0)
        {
                c.V0 = c.V1 << 2;
                goto L_801CB59C;
        }
        // Each table entry is a 4-byte code address at 0x801C0000 - 5548 + 4 × state; for state 3
        // that is 0x801C0000 - 5536. The loaded address is matched against the five known labels.
        // Any other value is run through Dispatcher.Call, and the method returns at once.
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At += c.V0;
        c.V0 = ps.ReadU32(c.At - 5548);
        switch (c.V0)
        {
            case 0x801CB25C: goto L_801CB25C;
            case 0x801CB29C: goto L_801CB29C;
            case 0x801CB2DC: goto L_801CB2DC;
            case 0x801CB37C: goto L_801CB37C;
            case 0x801CB448: goto L_801CB448;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
// State 0: TE1_InitializeEntity with 0x80180000 + 2588, then fixed values: 16 at offset 86, 1 at
// offsets 16 and 18, bytes 8 and 7 at offsets 70 and 71, and 128 at offset 128, the countdown that
// state 2 consumes. This block does not write offset 44 itself.
L_801CB25C:
        c.A0 = 0x80180000;
        c.A0 += 2588;
        c.RA = 0x801CB26C;
        TE1_InitializeEntity(c, m);

        c.V0 = 16;
        ps.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = 1;
        ps.WriteU16(c.S0 + 16, (ushort)c.V0);
        ps.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 7;
        ps.WriteU8(c.S0 + 71, (byte)c.V0);
        c.V0 = 128;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        goto L_801CB59C;
// State 1: offset 20 gets bit 0 of TE1_GetSideToPlayer inverted, so a result of 0 stores 1 and a
// result of 1 stores 0. When bit 0 of TE1_UnkCollisionFunc3 (given 0x80180000 + 7044) is set,
// offset 44 is bumped by one, to state 2.
L_801CB29C:
        c.RA = 0x801CB2A4;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        c.A0 = 0x80180000;
        c.A0 += 7044;
        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.RA = 0x801CB2BC;
        TE1_UnkCollisionFunc3(c, m);

        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto L_801CB59C;
        c.V0 = ps.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L_801CB59C;
// State 2: TE1_AnimateEntity with 0x80180000 + 6980 and the object. A zero result refreshes offset
// 20 as in state 1 and calls TE1_PlaySfxPositional with 1939.
L_801CB2DC:
        c.A0 = 0x80180000;
        c.A0 += 6980;
        c.A1 = c.S0;
        c.RA = 0x801CB2EC;
        TE1_AnimateEntity(c, m);

        if (c.V0 == 0)
        {
                c.RA = 0x801CB2FC;
                TE1_GetSideToPlayer(c, m);

                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.A0 = 1939;
                c.RA = 0x801CB310;
                TE1_PlaySfxPositional(c, m);

        }
        // Offset 128 is read as a signed halfword. While it is nonzero it is decremented and the
        // distance check is skipped. Starting from the 128 set in state 0, the check first runs on
        // the 129th pass.
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 128);
        if (c.V0 == 0)
        {
                c.V1 = c.V0;
        }
        else
        {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ps.WriteU16(c.S0 + 128, (ushort)c.V0);
                goto L_801CB360;
        }
        // Once the countdown is zero, the value Dispatcher.Call with 0x801C39E4 leaves in V0 is
        // compared as a signed number against 64.
        c.RA = 0x801CB334;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 64) ? 1u : 0;
        if (c.V0 != 0)
        {
                // Bit 0 of the fresh TE1_GetSideToPlayer result is compared with offset 20 without
                // the inversion used when offset 20 was written, so the two differ while offset 20
                // still holds the inverted side. Example: side 0 against stored 1 differ, so
                // 0x801C4578 is called with A0 = 4.
                c.RA = 0x801CB348;
                TE1_GetSideToPlayer(c, m);

                c.V1 = ps.ReadU16(c.S0 + 20);
                c.V0 = c.V0 & 1;
                if (c.V0 != c.V1)
                {
                        c.A0 = 4;
                        c.RA = 0x801CB360;
                        Dispatcher.Call(c, m, 0x801C4578);

                }
        }
L_801CB360:
        c.RA = 0x801CB368;
        // Random_te1 makes a rare exit. Only when the low seven bits of its result are all zero
        // (for example 0 or 384) is 0x801C4578 called with A0 = 3; otherwise the block ends with
        // no call.
        Random_te1(c, m);

        c.V0 = c.V0 & 127;
        if (c.V0 != 0)
        {
                c.A0 = 3;
                goto L_801CB59C;
        }
        c.A0 = 3;
        goto L_801CB590;
L_801CB37C:
        c.A0 = 0x80180000;
        c.A0 += 6992;
        c.A1 = c.S0;
        c.RA = 0x801CB38C;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0)
        {
                c.V0 = 128;
        }
        else
        {
                c.V0 = 128;
                ps.WriteU16(c.S0 + 128, (ushort)c.V0);
                c.A0 = 2;
                c.RA = 0x801CB3A0;
                Dispatcher.Call(c, m, 0x801C4578);

        }
        // When the word at offset 80 equals 9, TE1_PlaySfxPositional is called with 1647.
        c.V1 = ps.ReadU32(c.S0 + 80);
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
                c.A0 = 1647;
                c.RA = 0x801CB3B8;
                TE1_PlaySfxPositional(c, m);

        }
        // Offset 86, read as signed, picks the values for offsets 16 and 70. A value of 23 gives
        // -15 and 20, 24 gives -21 and 27, and 25 gives -32 and 32; each of these also sets offset
        // 18 = 0 and byte 71 = 4 through L_801CB408. Any other value gets the state 0 defaults 1,
        // 1, 8 and 7 through L_801CB424.
        c.V1 = (uint)(short)ps.ReadU16(c.S0 + 86);
        c.V0 = 24;
        if (c.V1 == c.V0)
        {
                c.V0 = 4294967275;
                ps.WriteU16(c.S0 + 16, (ushort)c.V0);
                c.V0 = 27;
                goto L_801CB408;
        }
        c.V0 = 4294967275;
        c.V0 = ((int)c.V1 < 25) ? 1u : 0;
        if (c.V0 != 0)
        {
                c.V0 = 23;
                if (c.V1 == c.V0)
                {
                        c.V0 = 4294967281;
                        goto L_801CB3F4;
                }
                c.V0 = 4294967281;
                c.V0 = 1;
                goto L_801CB424;
        }
        c.V0 = 23;
        c.V0 = 25;
        if (c.V1 == c.V0)
        {
                c.V0 = 4294967264;
                goto L_801CB400;
        }
        c.V0 = 4294967264;
        c.V0 = 1;
        goto L_801CB424;
L_801CB3F4:
        ps.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = 20;
        goto L_801CB408;
L_801CB400:
        ps.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = 32;
// Shared tail for 23, 24 and 25; V0 holds the byte for offset 70 chosen on the branch that jumped
// here.
L_801CB408:
        ps.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 4;
        ps.WriteU16(c.S0 + 18, 0);
        ps.WriteU8(c.S0 + 71, (byte)c.V0);
        goto L_801CB59C;
L_801CB424:
        ps.WriteU16(c.S0 + 16, (ushort)c.V0);
        ps.WriteU16(c.S0 + 18, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 7;
        ps.WriteU8(c.S0 + 71, (byte)c.V0);
        goto L_801CB59C;
L_801CB448:
        c.V1 = ps.ReadU16(c.S0 + 46);
        c.V0 = (c.V1 < 5) ? 1u : 0;
        if (c.V0 == 0)
        {
                c.V0 = c.V1 << 2;
                goto L_801CB59C;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At += c.V0;
        c.V0 = ps.ReadU32(c.At - 5524);
        switch (c.V0)
        {
            case 0x801CB474: goto L_801CB474;
            case 0x801CB4B0: goto L_801CB4B0;
            case 0x801CB4DC: goto L_801CB4DC;
            case 0x801CB50C: goto L_801CB50C;
            case 0x801CB548: goto L_801CB548;
            case 0x801CB62C: goto L_801CB62C;
            case 0x801CB690: goto L_801CB690;
            case 0x801CB6B4: goto L_801CB6B4;
            case 0x801CB6E0: goto L_801CB6E0;
            case 0x801CB75C: goto L_801CB75C;
            case 0x801CB784: goto L_801CB784;
            case 0x801CB7A4: goto L_801CB7A4;
            case 0x801CB950: goto L_801CB950;
            case 0x801CB9C0: goto L_801CB9C0;
            case 0x801CBBB4: goto L_801CBBB4;
            case 0x801CBCA0: goto L_801CBCA0;
            case 0x801CC144: goto L_801CC144;
            case 0x801CC168: goto L_801CC168;
            case 0x801CC194: goto L_801CC194;
            case 0x801CC1D4: goto L_801CC1D4;
            case 0x801CC22C: goto L_801CC22C;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
L_801CB474:
        c.RA = 0x801CB47C;
        Random_te1(c, m);

        c.A0 = c.V0 & 3;
        c.V0 = c.A0 << 1;
        ps.WriteU8(c.S0 + 132, 0);
        c.At = 0x80180000;
        c.At += c.V0;
        c.V1 = ps.ReadU8(c.At + 7092);
        ps.WriteU16(c.S0 + 46, (ushort)c.V1);
        c.At = 0x80180000;
        c.At += c.V0;
        c.V0 = ps.ReadU8(c.At + 7093);
        ps.WriteU8(c.S0 + 133, (byte)c.V0);
        goto L_801CB59C;
L_801CB4B0:
        c.A0 = 0;
        c.RA = 0x801CB4B8;
        TE1_FrogJump(c, m);

        if (c.V0 != 0)
        {
                c.V0 = ps.ReadU8(c.S0 + 133);
                ps.WriteU8(c.S0 + 132, 0);
                c.V0 = c.V0 + 1;
                ps.WriteU8(c.S0 + 133, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 133);
        c.V0 = (c.V0 < 9) ? 1u : 0;
        goto L_801CB588;
L_801CB4DC:
        c.A0 = ps.ReadU8(c.S0 + 133);
        c.RA = 0x801CB4E8;
        TE1_FrogJump(c, m);

        if (c.V0 != 0)
        {
                c.V0 = ps.ReadU8(c.S0 + 133);
                ps.WriteU8(c.S0 + 132, 0);
                c.V0 = c.V0 + 1;
                ps.WriteU8(c.S0 + 133, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 133);
        c.V0 = (c.V0 < 4) ? 1u : 0;
        goto L_801CB588;
L_801CB50C:
        c.A0 = ps.ReadU8(c.S0 + 133);
        c.RA = 0x801CB518;
        TE1_FrogJump(c, m);

        if (c.V0 != 0)
        {
                c.V0 = ps.ReadU8(c.S0 + 133);
                ps.WriteU8(c.S0 + 132, 0);
                c.V0 = c.V0 - 1;
                ps.WriteU8(c.S0 + 133, (byte)c.V0);
        }
        c.V0 = ps.ReadU8(c.S0 + 133);
        if (c.V0 != 0)
        {
                c.A0 = 2;
                goto L_801CB59C;
        }
        c.A0 = 2;
        goto L_801CB590;
L_801CB548:
        c.V0 = ps.ReadU8(c.S0 + 133);
        c.V0 = (c.V0 < 2) ? 1u : 0;
        if (c.V0 == 0)
        {
                c.A0 = 3;
        }
        else
        {
                c.A0 = 3;
                c.A0 = 1;
        }
        c.RA = 0x801CB568;
        TE1_FrogJump(c, m);

        if (c.V0 == 0) goto L_801CB59C;
        c.V0 = ps.ReadU8(c.S0 + 133);
        c.V0 = c.V0 + 1;
        ps.WriteU8(c.S0 + 133, (byte)c.V0);
        c.V0 = ps.ReadU8(c.S0 + 133);
        ps.WriteU8(c.S0 + 132, 0);
        c.V0 = (c.V0 < 3) ? 1u : 0;
// Shared tail for sub-steps 1, 2 and 4: V0 is 1 while the counter is still under its limit, and
// the block ends; a 0 falls through to the call with A0 = 2.
L_801CB588:
        if (c.V0 != 0)
        {
                c.A0 = 2;
                goto L_801CB59C;
        }
        c.A0 = 2;
// Also entered from state 2 and sub-step 3, with A0 already set to 3 or 2.
L_801CB590:
        c.RA = 0x801CB59C;
        Dispatcher.Call(c, m, 0x801C4578);

// Restores RA, S1 and S0 from the entry slots and releases the 40 bytes. States 0 to 3 and
// sub-steps 0 to 4 all end here.
L_801CB59C:
        c.RA = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 40;
        return;
// L_801CB62C works on the object in S1. After TE1_InitializeEntity with 0x80180000 + 2600, a
// nonzero offset 48 sets state 12 at offset 44, clears offset 60, stores offset 48 + 24 at offset
// 86 and ORs 0xC0202000 into the word at offset 52. Example: 3 gives 27. A zero offset 48 only
// refreshes offset 20.
L_801CB62C:
        c.A0 = 0x80180000;
        c.A0 += 2600;
        c.RA = 0x801CB63C;
        TE1_InitializeEntity(c, m);

        // Offset 48 is the field other blocks here fill in objects they create: 0, 2, or 1 to 8
        // from the loop in L_801CBBB4.
        c.V0 = ps.ReadU16(c.S1 + 48);
        if (c.V0 == 0)
        {
                c.A0 = 3223322624;
        }
        else
        {
                c.A0 = 3223322624;
                c.V0 = 12;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 48);
                c.V1 = ps.ReadU32(c.S1 + 52);
                c.A0 = c.A0 | 8192;
                ps.WriteU16(c.S1 + 60, 0);
                c.V0 = c.V0 + 24;
                c.V1 = c.V1 | c.A0;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                ps.WriteU32(c.S1 + 52, c.V1);
                goto L_801CBD04;
        }
        c.RA = 0x801CB680;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        goto L_801CBD04;
L_801CB690:
        c.A0 = 0x80180000;
        c.A0 += 7100;
        c.RA = 0x801CB6A0;
        TE1_UnkCollisionFunc3(c, m);

        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
                c.V0 = 2;
                goto L_801CBD04;
        }
        c.V0 = 2;
        ps.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto L_801CBD04;
L_801CB6B4:
        c.RA = 0x801CB6BC;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.RA = 0x801CB6CC;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 128) ? 1u : 0;
        if (c.V0 != 0) goto L_801CBAFC;
        goto L_801CBD04;
L_801CB6E0:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 != 0)
        {
                c.V0 = 1;
        }
        else
        {
                c.V0 = 1;
                c.V0 = ps.ReadU16(c.S1 + 46);
                c.V1 = 64;
                ps.WriteU16(c.S1 + 132, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.V0 = 1;
        }
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.RA = 0x801CB710;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.RA = 0x801CB720;
        // A 0x801C39E4 result below 96 calls 0x801C4578 with A0 = 13; the countdown still runs
        // afterwards.
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 96) ? 1u : 0;
        if (c.V0 != 0)
        {
                c.A0 = 13;
                c.RA = 0x801CB734;
                Dispatcher.Call(c, m, 0x801C4578);

        }
        // Only the low 16 bits of the decremented countdown are tested, so 64 expires on the 64th
        // pass and 0 wraps to 0xFFFF instead of expiring. On expiry A0 = 7 + the byte at offset
        // 140, which L_801CB920 then advances.
        c.V0 = ps.ReadU16(c.S1 + 132);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L_801CBD04;
        c.S0 = ps.ReadU8(c.S1 + 140);
        c.A0 = c.S0 + 7;
        goto L_801CB920;
L_801CB75C:
        c.A0 = 0x80180000;
        c.A0 += 7144;
        c.A1 = c.S1;
        c.RA = 0x801CB76C;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0) goto L_801CBD04;
        c.A0 = 5;
        c.RA = 0x801CB77C;
        Dispatcher.Call(c, m, 0x801C4578);

        goto L_801CBD04;
L_801CB784:
        c.A0 = 0x80180000;
        c.A0 += 7152;
        c.A1 = c.S1;
        c.RA = 0x801CB794;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0) goto L_801CBD04;
        goto L_801CBAFC;
L_801CB7A4:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 != 0)
        {
                c.V1 = 64;
        }
        else
        {
                c.V1 = 64;
                c.V0 = ps.ReadU16(c.S1 + 46);
                ps.WriteU16(c.S1 + 134, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 += 7132;
        c.A1 = c.S1;
        c.RA = 0x801CB7D4;
        TE1_AnimateEntity(c, m);

        if (c.V0 == 0)
        {
                c.RA = 0x801CB7E4;
                TE1_GetSideToPlayer(c, m);

                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 += 7116;
        // S0 is cleared so it can carry an override for the expiry call below. S5 keeps the
        // TE1_UnkCollisionFunc2 result, whose bit 128 is tested later.
        c.S0 = 0;
        c.RA = 0x801CB800;
        TE1_UnkCollisionFunc2(c, m);

        // The word at offset 8 becomes 49152 when offset 20 is nonzero and 0xFFFF4000 (-49152)
        // when it is zero. In state 5 its sign is then flipped.
        c.V1 = ps.ReadU16(c.S1 + 20);
        if (c.V1 == 0)
        {
                c.S5 = c.V0;
        }
        else
        {
                c.S5 = c.V0;
                c.V0 = 49152;
                goto L_801CB81C;
        }
        c.V0 = 4294901760;
        c.V0 = c.V0 | 16384;
L_801CB81C:
        ps.WriteU32(c.S1 + 8, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 44);
        c.A0 = 5;
        if (c.V0 == c.A0)
        {
                c.V0 = ps.ReadU32(c.S1 + 8);
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.S1 + 8, c.V0);
        }
        // In state 4, a 0x801C39E4 result below 64 calls 0x801C4578 with A0 = 5. If bit 128 of S5
        // and bit 2 of TE1_UnkCollisionFunc (given 0x80180000 + 7124 and A1 = 2) are both set, it
        // also calls with A0 = 6. States other than 4 and 5 go straight to the countdown.
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
                if (c.V1 != c.A0) goto L_801CB8E8;
        }
        else
        {
                c.RA = 0x801CB86C;
                Dispatcher.Call(c, m, 0x801C39E4);

                c.V0 = ((int)c.V0 < 64) ? 1u : 0;
                if (c.V0 == 0)
                {
                        c.V0 = c.S5 & 128;
                }
                else
                {
                        c.V0 = c.S5 & 128;
                        c.A0 = 5;
                        c.RA = 0x801CB880;
                        Dispatcher.Call(c, m, 0x801C4578);

                        c.V0 = c.S5 & 128;
                }
                if (c.V0 == 0) goto L_801CB8E8;
                c.A0 = 0x80180000;
                c.A0 += 7124;
                c.A1 = 2;
                c.RA = 0x801CB89C;
                TE1_UnkCollisionFunc(c, m);

                c.V0 = c.V0 & 2;
                if (c.V0 == 0) goto L_801CB8E8;
                c.A0 = 6;
                c.RA = 0x801CB8B0;
                Dispatcher.Call(c, m, 0x801C4578);

                goto L_801CB8E8;
        }
        // In state 5, a result of 129 or more calls 0x801C4578 with A0 = 4. When bit 128 of S5 is
        // set, S0 = 10 and offsets 86 and 134 become 1, so the countdown hits 0 on this same pass
        // and the call uses A0 = 10.
        c.RA = 0x801CB8C0;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 129) ? 1u : 0;
        if (c.V0 != 0)
        {
                c.V0 = c.S5 & 128;
        }
        else
        {
                c.V0 = c.S5 & 128;
                c.A0 = 4;
                c.RA = 0x801CB8D4;
                Dispatcher.Call(c, m, 0x801C4578);

                c.V0 = c.S5 & 128;
        }
        if (c.V0 == 0)
        {
                c.V0 = 1;
        }
        else
        {
                c.V0 = 1;
                c.S0 = 10;
                ps.WriteU16(c.S1 + 86, (ushort)c.V0);
                ps.WriteU16(c.S1 + 134, (ushort)c.V0);
        }
L_801CB8E8:
        c.V0 = ps.ReadU16(c.S1 + 134);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 134, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L_801CBD04;
        if (c.S0 != 0)
        {
                c.A0 = c.S0;
        }
        else
        {
                c.A0 = c.S0;
                c.S0 = ps.ReadU8(c.S1 + 140);
                c.S0 = c.S0 + 7;
                c.A0 = c.S0;
        }
L_801CB920:
        c.RA = 0x801CB928;
        Dispatcher.Call(c, m, 0x801C4578);

        c.V0 = ps.ReadU8(c.S1 + 140);
        c.V0 = c.V0 + 1;
        ps.WriteU8(c.S1 + 140, (byte)c.V0);
        c.V0 = c.V0 & 255;
        c.V0 = (c.V0 < 3) ? 1u : 0;
        if (c.V0 != 0) goto L_801CBD04;
        ps.WriteU8(c.S1 + 140, 0);
        goto L_801CBD04;
L_801CB950:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0)
        {
                c.V0 = ps.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                        c.V0 = 65536;
                }
                else
                {
                        c.V0 = 65536;
                        c.V0 = 4294901760;
                }
                ps.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294705152;
                ps.WriteU32(c.S1 + 12, c.V0);
                c.V0 = ps.ReadU16(c.S1 + 46);
                c.V1 = 14;
                ps.WriteU16(c.S1 + 86, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 += 7100;
        c.RA = 0x801CB9A4;
        TE1_UnkCollisionFunc3(c, m);

        c.V0 = c.V0 & 1;
        if (c.V0 == 0) goto L_801CBD04;
        c.A0 = 4;
        c.RA = 0x801CB9B8;
        Dispatcher.Call(c, m, 0x801C4578);

        goto L_801CBD04;
L_801CB9C0:
        c.V1 = ps.ReadU16(c.S1 + 46);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0;
                c.A0 = 0x80180000;
                c.A0 += 7152;
                goto L_801CBA68;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0)
        {
                if (c.V1 == 0)
                {
                        c.V0 = 9;
                        goto L_801CBA10;
                }
                c.V0 = 9;
                goto L_801CBD04;
        }
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
                c.V0 = 3;
                goto L_801CBA60;
        }
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_801CBD04;
        goto L_801CBA8C;
L_801CBA10:
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 != c.V0)
        {
                c.V0 = 22;
        }
        else
        {
                c.V0 = 22;
                c.V1 = ps.ReadU8(c.S1 + 71);
                c.V0 = 14;
                if (c.V1 != c.V0)
                {
                        c.V0 = 3;
                        goto L_801CBA54;
                }
                c.V0 = 3;
                c.V0 = 2;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_801CBD04;
        }
        c.V1 = ps.ReadU8(c.S1 + 71);
        if (c.V1 != c.V0)
        {
                c.V0 = 3;
        }
        else
        {
                c.V0 = 3;
                c.V0 = 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_801CBD04;
        }
L_801CBA54:
        ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto L_801CBD04;
L_801CBA60:
        c.A0 = 0x80180000;
        c.A0 += 7144;
L_801CBA68:
        c.A1 = c.S1;
        c.RA = 0x801CBA74;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0) goto L_801CBD04;
        c.A0 = 3;
        c.RA = 0x801CBA84;
        func_801C4598(c, m);

        goto L_801CBD04;
L_801CBA8C:
        c.V0 = ps.ReadU16(c.S1 + 44);
        c.V1 = 0x80180000;
        c.V1 += 7352;
        c.S5 = c.V0 - 7;
        c.V0 = c.S5 << 1;
        c.V0 = c.V0 + c.S5;
        c.V0 = c.V0 << 2;
        c.S2 = c.V0 + c.V1;
        c.A0 = ps.ReadU32(c.S2);
        c.A1 = c.S1;
        c.RA = 0x801CBAB8;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0) goto L_801CBB0C;
        // When that call returns zero, offset 20 is refreshed and offset 132 is set to 64. State 9
        // then calls 0x801C4578 with A0 = 14; other states fall into L_801CBAFC with A0 = 3.
        c.RA = 0x801CBAC8;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 64;
        ps.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = 9;
        if (c.V1 == c.V0)
        {
                c.A0 = 14;
                c.RA = 0x801CBAF4;
                Dispatcher.Call(c, m, 0x801C4578);

                goto L_801CBD04;
        }
L_801CBAFC:
        c.A0 = 3;
        c.RA = 0x801CBB04;
        Dispatcher.Call(c, m, 0x801C4578);

        goto L_801CBD04;
L_801CBB0C:
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 82);
        if (c.V0 != 0) goto L_801CBD04;
        c.V1 = (uint)(short)ps.ReadU16(c.S1 + 86);
        c.V0 = ps.ReadU8(c.S2 + 4);
        if (c.V1 == c.V0)
        {
                c.S5 = 0;
        }
        else
        {
                c.S5 = 0;
                c.V0 = ps.ReadU8(c.S2 + 5);
                if (c.V1 != c.V0)
                {
                        c.S5 = 1;
                        goto L_801CBD04;
                }
                c.S5 = 1;
        }
        c.A0 = 0x80080000;
        c.A0 -= 23544;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CBB50;
        TE1_AllocEntity(c, m);

        c.S0 = c.V0;
        if (c.S0 == 0) goto L_801CBD04;
        // The new object gets TE1_PlaySfxPositional with 1577, TE1_CreateEntityFromEntity with 28,
        // and the parent's offset 20.
        c.A0 = 1577;
        c.RA = 0x801CBB64;
        TE1_PlaySfxPositional(c, m);

        c.A0 = 28;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801CBB74;
        TE1_CreateEntityFromEntity(c, m);

        c.V0 = ps.ReadU16(c.S1 + 20);
        if (c.S5 == 0)
        {
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        else
        {
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.S2 = 0x80180000;
                c.S2 += 7352;
        }
        // The halfwords at +6 and +8 of S2 are added to the child's offsets 2 and 6. On a match
        // with byte +5, S2 was reset to the first record at 0x80180000 + 7352, so the offsets come
        // from that record rather than the current one.
        c.V0 = ps.ReadU16(c.S0 + 2);
        c.V1 = ps.ReadU16(c.S2 + 6);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 6);
        c.V1 = ps.ReadU16(c.S2 + 8);
        c.V0 = c.V0 + c.V1;
        ps.WriteU16(c.S0 + 6, (ushort)c.V0);
        goto L_801CBD04;
L_801CBBB4:
        c.S3 = 1;
        c.RA = 0x801CBBBC;
        TE1_GetSideToPlayer(c, m);

        c.S5 = c.V0 & 1;
        c.S6 = 0x80080000;
        c.S6 -= 11512;
        c.S2 = 0x80180000;
        c.S2 += 7432;
        c.S7 = c.S2;
        c.S4 = 0x80180000;
        c.S4 += 7400;
        while (true)
        {
                Interrupts.Poll(c, m);
                c.A0 = c.S6;
                c.A1 = c.S6 + 6016;
                c.RA = 0x801CBBE8;
                TE1_AllocEntity(c, m);

                c.S0 = c.V0;
                // A failed allocation leaves the loop early and continues to the final creation
                // with fewer objects made.
                if (c.S0 == 0)
                {
                        c.A0 = 27;
                        goto L_801CBC5C;
                }
                c.A0 = 27;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801CBC00;
                TE1_CreateEntityFromEntity(c, m);

                // Each new object gets its index S3 (1 to 8) at offset 48, the parent's offset 20,
                // the S4 word at offset 8 (negated when S5 is 0), the S2 word at offset 12, and
                // the byte at 0x80180000 + 7463 + S3 at offset 136.
                c.V0 = ps.ReadU16(c.S1 + 20);
                ps.WriteU16(c.S0 + 48, (ushort)c.S3);
                if (c.S5 == 0)
                {
                        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                }
                else
                {
                        ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = ps.ReadU32(c.S4);
                        ps.WriteU32(c.S0 + 8, c.V0);
                        goto L_801CBC30;
                }
                c.V0 = ps.ReadU32(c.S4);
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.S0 + 8, c.V0);
L_801CBC30:
                c.V0 = ps.ReadU32(c.S2);
                c.S2 = c.S2 + 4;
                c.S4 = c.S4 + 4;
                ps.WriteU32(c.S0 + 12, c.V0);
                c.At = 0x80180000;
                c.At += c.S3;
                c.V0 = ps.ReadU8(c.At + 7463);
                ps.WriteU16(c.S0 + 136, (ushort)c.V0);
                // The loop ends once S2 reaches S7 + 32, that is after 8 words; the S4 table ends
                // exactly where the S2 table starts (7400 + 32 = 7432).
                c.V0 = c.S7 + 32;
                c.V0 = ((int)c.S2 < (int)c.V0) ? 1u : 0;
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 1;
        }
        c.S3 = c.S3 + 1;
L_801CBC5C:
        c.A0 = 0x80080000;
        c.A0 -= 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CBC70;
        TE1_AllocEntity(c, m);

        c.S0 = c.V0;
        if (c.S0 == 0) goto L_801CBCF4;
        c.A0 = 1580;
        c.RA = 0x801CBC84;
        TE1_PlaySfxPositional(c, m);

        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801CBC94;
        TE1_CreateEntityFromEntity(c, m);

        c.V0 = 2;
        ps.WriteU16(c.S0 + 48, (ushort)c.V0);
        goto L_801CBCF4;
L_801CBCA0:
        c.RA = 0x801CBCA8;
        // L_801CBCA0: after func_801C3A98, 16384 is added to the word at offset 12 on every pass.
        // Offset 136, the slot the loop in L_801CBBB4 fills, counts down with the low-16-bit test.
        // Example: 3 allows two passes and expires on the third.
        func_801C3A98(c, m);

        c.V0 = ps.ReadU32(c.S1 + 12);
        c.V1 = ps.ReadU16(c.S1 + 136);
        c.V0 = c.V0 + 16384;
        c.V1 = c.V1 - 1;
        ps.WriteU16(c.S1 + 136, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0)
        {
                ps.WriteU32(c.S1 + 12, c.V0);
                goto L_801CBD04;
        }
        ps.WriteU32(c.S1 + 12, c.V0);
        // On expiry an object is made with TE1_CreateEntityFromEntity and 2 and its offset 48 is
        // cleared. This object is then destroyed, and the restore at L_801CBD60 follows without
        // running L_801CBD04.
        c.A0 = 0x80080000;
        c.A0 -= 11512;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801CBCD8;
        TE1_AllocEntity(c, m);

        c.S0 = c.V0;
        if (c.S0 == 0)
        {
                c.A0 = 2;
        }
        else
        {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801CBCF0;
                TE1_CreateEntityFromEntity(c, m);

                ps.WriteU16(c.S0 + 48, 0);
        }
L_801CBCF4:
        c.A0 = c.S1;
        c.RA = 0x801CBCFC;
        TE1_DestroyEntity(c, m);

        goto L_801CBD60;
L_801CBD04:
        c.S5 = (uint)(short)ps.ReadU16(c.S1 + 86);
        c.V0 = c.S5 - 11;
        c.V0 = (c.V0 < 4) ? 1u : 0;
        if (c.V0 != 0)
        {
                c.V0 = 4;
        }
        else
        {
                c.V0 = 4;
                c.V0 = ((int)c.S5 < 33) ? 1u : 0;
                if (c.V0 != 0)
                {
                        c.V0 = 4;
                        goto L_801CBD48;
                }
                c.V0 = 4;
        }
        ps.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = 4294967289;
        ps.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 22;
        goto L_801CBD5C;
L_801CBD48:
        c.V0 = 1;
        ps.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = 17;
        ps.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 14;
        ps.WriteU16(c.S1 + 16, 0);
L_801CBD5C:
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
L_801CBD60:
        c.RA = ps.ReadU32(c.SP + 48);
        c.S7 = ps.ReadU32(c.SP + 44);
        c.S6 = ps.ReadU32(c.SP + 40);
        c.S5 = ps.ReadU32(c.SP + 36);
        c.S4 = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 56;
        return;
L_801CC144:
        c.A0 = 0x80180000;
        c.A0 += 2624;
        c.RA = 0x801CC154;
        TE1_InitializeEntity(c, m);

        c.V0 = 11;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.A0 = 30;
        c.A1 = c.S1 + 188;
        c.RA = 0x801CC168;
        TE1_CreateEntityFromCurrentEntity(c, m);

L_801CC168:
        c.A0 = 0x80180000;
        c.A0 += 7472;
        c.RA = 0x801CC178;
        TE1_UnkCollisionFunc3(c, m);

        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
                func_801CCB28(c, m);
                return;
        }
        c.A0 = 2;
        c.RA = 0x801CC18C;
        Dispatcher.Call(c, m, 0x801C4578);

        func_801CCB28(c, m);
        return;
L_801CC194:
        c.V0 = 11;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.RA = 0x801CC1A0;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 8;
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 8;
        ps.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.RA = 0x801CC1C0;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 96) ? 1u : 0;
        if (c.V0 != 0) goto L_801CC534;
        func_801CCB28(c, m);
        return;
L_801CC1D4:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0)
        {
                c.RA = 0x801CC1EC;
                Dispatcher.Call(c, m, 0x801CC008);

                c.V0 = ps.ReadU16(c.S1 + 46);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 += 7552;
        c.A1 = c.S1;
        c.RA = 0x801CC20C;
        TE1_AnimateEntity(c, m);

        if (c.V0 != 0)
        {
                c.A0 = 4;
                func_801CCB28(c, m);
                return;
        }
        c.A0 = 4;
        c.V0 = 20;
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
        ps.WriteU16(c.S1 + 18, 0);
        c.RA = 0x801CC224;
        Dispatcher.Call(c, m, 0x801C4578);

        func_801CCB28(c, m);
        return;
L_801CC22C:
        c.V0 = ps.ReadU16(c.S1 + 46);
        if (c.V0 == 0)
        {
                c.RA = 0x801CC244;
                TE1_GetSideToPlayer(c, m);

                c.V0 = c.V0 & 1;
                c.V1 = ps.ReadU16(c.S1 + 46);
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V1 = c.V1 + 1;
                ps.WriteU16(c.S1 + 46, (ushort)c.V1);
        }
        c.A0 = 0x80180000;
        c.A0 += 7488;
        c.RA = 0x801CC26C;
        TE1_UnkCollisionFunc2(c, m);

        c.A0 = 0x80180000;
        c.A0 += 7504;
        c.A1 = c.S1;
        c.RA = 0x801CC27C;
        TE1_AnimateEntity(c, m);

        if (c.V0 == 0)
        {
                c.RA = 0x801CC28C;
                TE1_GetSideToPlayer(c, m);

                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 1;
                ps.WriteU16(c.S1 + 130, (ushort)c.V0);
        }
        c.V0 = ps.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
                c.V0 = 49152;
        }
        else
        {
                c.V0 = 49152;
                c.V0 = 4294901760;
                c.V0 = c.V0 | 16384;
        }
        ps.WriteU32(c.S1 + 8, c.V0);
        c.V0 = ps.ReadU16(c.S1 + 44);
        c.A0 = 5;
        if (c.V0 == c.A0)
        {
                c.V0 = ps.ReadU32(c.S1 + 8);
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.S1 + 8, c.V0);
        }
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
                if (c.V1 != c.A0) goto L_801CC368;
        }
        else
        {
                c.RA = 0x801CC304;
                Dispatcher.Call(c, m, 0x801C39E4);

                c.V0 = ((int)c.V0 < 64) ? 1u : 0;
                if (c.V0 == 0)
                {
                        c.V0 = c.S0 & 128;
                }
                else
                {
                        c.V0 = c.S0 & 128;
                        c.A0 = 5;
                        c.RA = 0x801CC318;
                        Dispatcher.Call(c, m, 0x801C4578);

                        c.V0 = c.S0 & 128;
                }
                if (c.V0 == 0) goto L_801CC368;
                c.A0 = 0x80180000;
                c.A0 += 7496;
                c.A1 = 2;
                c.RA = 0x801CC334;
                TE1_UnkCollisionFunc(c, m);

                c.V0 = c.V0 & 2;
                if (c.V0 == 0)
                {
                        c.A0 = 7;
                        goto L_801CC368;
                }
                c.A0 = 7;
                goto L_801CC35C;
        }
        c.RA = 0x801CC350;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.V0 = ((int)c.V0 < 129) ? 1u : 0;
        if (c.V0 != 0)
        {
                c.A0 = 4;
                goto L_801CC368;
        }
        c.A0 = 4;
L_801CC35C:
        c.RA = 0x801CC364;
        Dispatcher.Call(c, m, 0x801C4578);

L_801CC368:
        c.S0 = ps.ReadU16(c.S1 + 20);
        c.RA = 0x801CC370;
        TE1_GetSideToPlayer(c, m);

        c.V0 = c.V0 & 1;
        if (c.S0 == c.V0)
        {
                func_801CCB28(c, m);
                return;
        }
        c.RA = 0x801CC384;
        Dispatcher.Call(c, m, 0x801C39E4);

        c.S0 = 0x80070000;
        c.S0 += 11912;
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 11958);
        c.V1 = c.V1 & 64;
        // If bit 64 of that object's offset 46 is set and A1 is below 48, an offset 44 of 2 stores
        // 2 at offset 130 and calls 0x801C4578 with A0 = 7; any other value calls it with A0 = 13.
        if (c.V1 == 0)
        {
                c.A1 = c.V0;
        }
        else
        {
                c.A1 = c.V0;
                c.V0 = ((int)c.A1 < 48) ? 1u : 0;
                if (c.V0 == 0)
                {
                        c.V0 = 2;
                }
                else
                {
                        c.V0 = 2;
                        c.V1 = 0x80070000;
                        c.V1 = ps.ReadU16(c.V1 + 11956);
                        if (c.V1 != c.V0)
                        {
                                c.V0 = 2;
                        }
                        else
                        {
                                c.V0 = 2;
                                ps.WriteU16(c.S1 + 130, (ushort)c.V0);
                                c.A0 = 7;
                                c.RA = 0x801CC3D0;
                                Dispatcher.Call(c, m, 0x801C4578);

                                func_801CCB28(c, m);
                                return;
                        }
                        c.A0 = 13;
                        c.RA = 0x801CC3E0;
                        Dispatcher.Call(c, m, 0x801C4578);

                        func_801CCB28(c, m);
                        return;
                }
        }
        // An offset 130 of zero ends the pass. Otherwise it is cleared, and A0 becomes 1 when the
        // word at that object's offset 8 is 0 or less (offset 20 nonzero) or 0 or more (offset 20
        // zero).
        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 130);
        if (c.V0 == 0)
        {
                c.A0 = 0;
                func_801CCB28(c, m);
                return;
        }
        c.A0 = 0;
        c.V0 = ps.ReadU16(c.S1 + 20);
        if (c.V0 == 0)
        {
                ps.WriteU16(c.S1 + 130, 0);
        }
        else
        {
                ps.WriteU16(c.S1 + 130, 0);
                c.V0 = ps.ReadU32(c.S0 + 8);
                c.A0 = (int)c.V0 < 1 ? 1u : 0;
                goto L_801CC43C;
        }
        c.V0 = ps.ReadU32(c.S0 + 8);
        if ((int)c.V0 >= 0)
        {
                c.A0 = 1;
        }
L_801CC43C:
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 11956);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
                c.V0 = ((int)c.A1 < 64) ? 1u : 0;
        }
        else
        {
                c.V0 = ((int)c.A1 < 64) ? 1u : 0;
                c.V0 = ((int)c.A1 < 65) ? 1u : 0;
                if (c.V0 != 0)
                {
                        c.V0 = ((int)c.A1 < 64) ? 1u : 0;
                }
                else
                {
                        c.V0 = ((int)c.A1 < 64) ? 1u : 0;
                        c.V0 = c.A0 & 1;
                        if (c.V0 == 0)
                        {
                                c.V0 = 1;
                        }
                        else
                        {
                                c.V0 = 1;
                                ps.WriteU16(c.S1 + 130, 0);
                                goto L_801CC498;
                        }
                        ps.WriteU16(c.S1 + 130, (ushort)c.V0);
                        goto L_801CC498;
                }
        }
        // The remaining cases split by A1. Below 64, A0 = 0 goes to func_801CC62C and A0 = 1 calls
        // with 8. At 256 or more nothing happens. From 64 to 255, A0 = 1 calls with 9 and A0 = 0
        // calls with 10; for example, A1 = 100 with A0 = 0 calls with 10.
        if (c.V0 != 0)
        {
                if (c.A0 == 0)
                {
                        func_801CC62C(c, m);
                        return;
                }
                c.A0 = 8;
                c.RA = 0x801CC47C;
                Dispatcher.Call(c, m, 0x801C4578);

                func_801CCB28(c, m);
                return;
        }
        c.V0 = ((int)c.A1 < 256) ? 1u : 0;
        if (c.V0 == 0)
        {
                func_801CCB28(c, m);
                return;
        }
        if (c.A0 != 0) goto L_801CC4A8;
L_801CC498:
        c.A0 = 10;
        c.RA = 0x801CC4A0;
        Dispatcher.Call(c, m, 0x801C4578);

        func_801CCB28(c, m);
        return;
L_801CC4A8:
        c.A0 = 9;
        c.RA = 0x801CC4B0;
        Dispatcher.Call(c, m, 0x801C4578);

        func_801CCB28(c, m);
        return;
L_801CC534:
        c.A0 = 3;
        c.RA = 0x801CC53C;
        Dispatcher.Call(c, m, 0x801C4578);

        func_801CCB28(c, m);
    }
}
