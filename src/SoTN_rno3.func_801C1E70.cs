/*
 * Four per-call update routines for records held in the memory reached through PSMemory. Each
 * routine keeps the register discipline of CpuContext: a prologue carves a frame from SP and saves
 * RA and the S registers in it, and a closing block reloads them. The first three routines take a
 * record address in A0, and func_801C1E70 dispatches on the halfword at +0x2C through a jump table
 * read from memory. Some of its branches spawn children through RNO3_AllocEntity and
 * RNO3_CreateEntityFromCurrentEntity, copying its +0x14 and +0x30 into them. func_801C2380 and
 * func_801C247C set a record up when +0x2C is zero and otherwise update it until a countdown or
 * flag ends it, and both end by writing the same values to +0x26, +0x28, +0x30 and +0x2C.
 * func_801C2740 either counts down a byte in a record reached through the pointer at 0x8006C3B8
 * or, once that byte is zero, may call 0x801B7F08 with A0 = 6.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Per-call update for the record whose address arrives in A0 and stays in S1 for the whole
        /// call. The halfword at +0x2C is a state index from 0 to 6. Each listed branch updates the
        /// record, and some branches advance or switch the state; every listed label leaves through
        /// the restore block at L_801C2360.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1E70(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 40-byte frame and saves S0–S4 and RA at SP+16..SP+36, so the callees
            // below can reuse those registers; L_801C2360 reloads them from the same slots.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // When bit 0x100 of the word at +0x34 is set, state 6 is written before dispatch. This
            // happens on every call while the bit stays set.
            c.V0 = a.ReadU32(c.S1 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = 0x6;
            }
            else
            {
                c.V0 = 0x6;
                a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            }
            c.V1 = a.ReadU16(c.S1 + 0x2C);
            // Only states below 7 are dispatched; a larger value skips straight to the restore
            // block, and the call changes nothing.
            c.V0 = c.V1 < 0x7 ? 1U : 0U;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The jump table is a word array at 0x801B0120, and state n reads the word at
                // 0x801B0120 + 4n (state 3 reads 0x801B012C). The loaded word is a code address
                // that is matched against the labels below.
                c.At = 0x801B0000;
                c.At = unchecked(c.At + c.V0);
                c.V0 = a.ReadU32(c.At + 0x120);
                switch (c.V0)
                {
                    case 0x801C1ED4:
                        goto L_801C1ED4;
                    case 0x801C1F2C:
                        goto L_801C1F2C;
                    case 0x801C1F58:
                        goto L_801C1F58;
                    case 0x801C1FC0:
                        goto L_801C1FC0;
                    case 0x801C2038:
                        goto L_801C2038;
                    case 0x801C214C:
                        goto L_801C214C;
                    case 0x801C225C:
                        goto L_801C225C;
                    default:
                        // A table entry that matches none of the labels is run through
                        // Dispatcher.Call, and this method then returns.
                        Dispatcher.Call(c, m, c.V0); return;
                }
            // Setup branch: RNO3_InitializeEntity gets A0 = 0x80180974, and a nonzero +0x30 raises
            // +0x16 by one. +0x7C starts at 0x50, and the bytes at +0x80 and +0x84 start at zero.
            L_801C1ED4:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x974);
                c.RA = 0x801C1EE4;
                RNO3_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S1 + 0x16);
                    c.V0 = unchecked(c.V0 + 1);
                    a.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
                }
                c.RA = 0x801C1F0C;
                RNO3_GetSideToPlayer(c, m);
                // +0x14 receives the inverse of bit 0 of RNO3_GetSideToPlayer's result: a result
                // of 0 stores 1, and a result of 1 stores 0. The same three steps refresh +0x14 in
                // both movement branches.
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                a.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                c.V0 = 0x50;
                a.WriteU8(c.S1 + 0x7C, (byte)(c.V0));
                a.WriteU8(c.S1 + 0x80, 0x0);
                a.WriteU8(c.S1 + 0x84, 0x0);
                goto L_801C2360;
            // Wait branch: the routine at 0x801B76D8 gets A0 = 0x80182610. Only a nonzero return
            // moves +0x2C to the next state; otherwise the record runs this branch again on the
            // next call.
            L_801C1F2C:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2610);
                c.RA = 0x801C1F3C;
                Dispatcher.Call(c, m, 0x801B76D8);
                if (c.V0 == 0)
                {
                    goto L_801C2360;
                }
                c.V0 = a.ReadU16(c.S1 + 0x2C);
                c.V0 = unchecked(c.V0 + 1);
                a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                goto L_801C2360;
            // Movement branch paired with L_801C1FC0. While RNO3_AnimateEntity returns 0, +0x14 is
            // refreshed from the side test. +0x80 then copies the low byte of +0x14 and selects
            // the sign of the word at +0x8.
            L_801C1F58:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2548);
                c.A1 = c.S1;
                c.RA = 0x801C1F68;
                RNO3_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.RA = 0x801C1F78;
                    RNO3_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                c.V0 = a.ReadU8(c.S1 + 0x14);
                a.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = a.ReadU8(c.S1 + 0x80);
                // +0x8 becomes 0x8000 when +0x80 is nonzero and 0xFFFF8000 (-0x8000 as a signed
                // word) when it is zero.
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C1FAC;
                RNO3_GetDistanceToPlayerX(c, m);
                // The distance is compared as a signed int. Values up to 0x4B (75) switch +0x2C to
                // 3, while 0x4C or more leave the state unchanged; both paths then run
                // func_801C1DCC.
                c.V0 = (int)c.V0 < 0x4C ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = 0x3;
                    goto L_801C2028;
                }
                c.V0 = 0x3;
                a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
                goto L_801C2028;
            // Counterpart branch: +0x80 is bit 0 of +0x14 inverted, so for the same +0x14 it gives
            // +0x8 the opposite sign from L_801C1F58. It switches to state 2 once the distance is
            // 0x5D (93) or more. Together with the other branch's 0x4C limit, this leaves 76–92 as
            // a band where neither branch switches.
            L_801C1FC0:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2558);
                c.A1 = c.S1;
                c.RA = 0x801C1FD0;
                RNO3_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.RA = 0x801C1FE0;
                    RNO3_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.S1 + 0x14, (ushort)(c.V0));
                }
                c.V0 = a.ReadU8(c.S1 + 0x14);
                c.V0 = c.V0 ^ 1;
                a.WriteU8(c.S1 + 0x80, (byte)(c.V0));
                c.V0 = a.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801C2018;
                RNO3_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 0x5D ? 1U : 0U;
                if (c.V0 != 0)
                {
                    c.V0 = 0x2;
                    goto L_801C2028;
                }
                c.V0 = 0x2;
                a.WriteU16(c.S1 + 0x2C, (ushort)(c.V0));
            // Shared tail of both movement branches: func_801C1DCC runs after any state change
            // made above.
            L_801C2028:
                c.RA = 0x801C2030;
                func_801C1DCC(c, m);
                goto L_801C2360;
            // RNO3_AnimateEntity's result is kept in S0 and V1. A zero low byte calls 0x801B7F08
            // with A0 = 3 and picks a new +0x7C. A nonzero low byte goes on to L_801C20A0, which
            // tests bit 0x80 of the same result.
            L_801C2038:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2568);
                c.A1 = c.S1;
                c.RA = 0x801C2048;
                RNO3_AnimateEntity(c, m);
                c.V1 = c.V0;
                c.S0 = c.V1;
                c.V0 = c.S0 & 0xFF;
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 & 0x80;
                    goto L_801C20A0;
                }
                c.V0 = c.V1 & 0x80;
                c.A0 = 0x3;
                c.RA = 0x801C2064;
                Dispatcher.Call(c, m, 0x801B7F08);
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2608);
                // The byte counter at +0x84 is incremented and wraps at 256. Its low two bits
                // index one of two 4-byte rows at 0x80182608, with the row chosen by bit 0 of
                // +0x30. Example: +0x30 = 1 and +0x84 = 2 give a counter of 3, and the byte at
                // 0x80182608 + 4 + 3 = 0x8018260F goes into +0x7C.
                c.V1 = a.ReadU8(c.S1 + 0x84);
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V1 = unchecked(c.V1 + 1);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 << 2;
                c.V0 = unchecked(c.V0 + c.A0);
                a.WriteU8(c.S1 + 0x84, (byte)(c.V1));
                c.V1 = c.V1 & 3;
                c.V0 = unchecked(c.V0 + c.V1);
                c.V0 = a.ReadU8(c.V0);
                a.WriteU8(c.S1 + 0x7C, (byte)(c.V0));
                goto L_801C2360;
            // A child is spawned only when bit 0x80 of the animation result is set and the signed
            // halfword at +0x56 equals 0xB; otherwise the call ends.
            L_801C20A0:
                if (c.V0 == 0)
                {
                    c.V0 = 0xB;
                    goto L_801C2360;
                }
                c.V0 = 0xB;
                c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x56);
                if (c.V1 != c.V0)
                {
                    goto L_801C2360;
                }
                // RNO3_AllocEntity gets the range 0x8007A958 to 0x8007C0D8, since A1 is A0 +
                // 0x1780. A zero return ends the branch without the sound or the spawn.
                c.A0 = 0x80080000;
                c.A0 = unchecked(c.A0 - 0x56A8);
                c.A1 = unchecked(c.A0 + 0x1780);
                c.RA = 0x801C20C4;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    goto L_801C2360;
                }
                c.A0 = 0x6C8;
                c.RA = 0x801C20D8;
                RNO3_PlaySfxPositional(c, m);
                c.A0 = 0x26;
                c.A1 = c.S0;
                c.RA = 0x801C20E4;
                RNO3_CreateEntityFromCurrentEntity(c, m);
                // The child's +0x2 is offset by 8 when this record's +0x30 is zero and by -16
                // otherwise. The offset is subtracted when +0x14 is nonzero and added when it is
                // zero. Example: +0x30 = 0, +0x14 = 1 and a child +0x2 of 100 give 92, while a
                // nonzero +0x30 with +0x14 = 0 gives 84; the halfword store wraps at 16 bits.
                c.V0 = a.ReadU16(c.S1 + 0x30);
                if (c.V0 == 0)
                {
                    c.V1 = 0x8;
                }
                else
                {
                    c.V1 = 0x8;
                    c.V1 = 0xFFFFFFF0;
                }
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    c.V0 = unchecked(c.V0 - c.V1);
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    c.V0 = unchecked(c.V0 + c.V1);
                }
                a.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                // The child's +0x6 drops by 16, and the child then inherits +0x30 and +0x14 from
                // this record.
                c.V0 = a.ReadU16(c.S0 + 0x6);
                c.V0 = unchecked(c.V0 - 16);
                a.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 0x30);
                a.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 0x14);
                a.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                goto L_801C2360;
            // Sub-state machine on the halfword at +0x2E: 0 launches, 1 waits on 0x801B76D8 and
            // runs RNO3_CheckFieldCollision, and 2 plays out an animation; values above 2 do
            // nothing. Because +0x2E is read unsigned, the less-than-2 path can only hold 0.
            L_801C214C:
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 0x2 ? 1U : 0U;
                    goto L_801C21F8;
                }
                c.V0 = (int)c.V1 < 0x2 ? 1U : 0U;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_801C2360;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0)
                    {
                        goto L_801C2360;
                    }
                    goto L_801C2234;
                }
                // Sub-state 0 waits until RNO3_AnimateEntity returns a value with bit 0 clear,
                // then sets up the launch and moves +0x2E to 1.
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2580);
                c.A1 = c.S1;
                c.RA = 0x801C2198;
                RNO3_AnimateEntity(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0)
                {
                    goto L_801C2360;
                }
                c.S0 = a.ReadU8(c.S1 + 0x80);
                c.RA = 0x801C21B0;
                // The direction starts from the byte at +0x80 and is flipped when the low two bits
                // of Random_rno3's result are zero. The flipped value is used only for this launch
                // and is not written back to +0x80.
                Random_rno3(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0)
                {
                    c.V0 = c.S0 & 0xFF;
                    goto L_801C21C0;
                }
                c.V0 = c.S0 & 0xFF;
                c.S0 = c.S0 ^ 1;
                c.V0 = c.S0 & 0xFF;
            L_801C21C0:
                if (c.V0 != 0)
                {
                    c.V0 = 0x20000;
                }
                else
                {
                    c.V0 = 0x20000;
                    c.V0 = 0xFFFE0000;
                }
                // +0x8 is 0x20000 or 0xFFFE0000 (-0x20000) according to that direction, and +0xC
                // is set to 0xFFFD0000 (-0x30000). The halfwords at +0x50 and +0x52 are cleared.
                a.WriteU32(c.S1 + 0x8, c.V0);
                c.V1 = a.ReadU16(c.S1 + 0x2E);
                c.V0 = 0xFFFD0000;
                a.WriteU32(c.S1 + 0xC, c.V0);
                a.WriteU16(c.S1 + 0x50, 0x0);
                a.WriteU16(c.S1 + 0x52, 0x0);
                c.V1 = unchecked(c.V1 + 1);
                a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
                goto L_801C2360;
            // Sub-state 1: a nonzero return from 0x801B76D8 (A0 = 0x80182610, as in the wait
            // branch) advances +0x2E to 2. RNO3_CheckFieldCollision runs with A0 = 0x80182628 and
            // A1 = 2 on every call either way.
            L_801C21F8:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2610);
                c.RA = 0x801C2204;
                Dispatcher.Call(c, m, 0x801B76D8);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S1 + 0x2E);
                    c.V0 = unchecked(c.V0 + 1);
                    a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
                }
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x2628);
                c.A1 = 0x2;
                c.RA = 0x801C222C;
                RNO3_CheckFieldCollision(c, m);
                goto L_801C2360;
            // Sub-state 2: once RNO3_AnimateEntity returns 0, the routine at 0x801B7F08 is called
            // with A0 = 3, as in the branch above. +0x2E is not changed here.
            L_801C2234:
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x258C);
                c.A1 = c.S1;
                c.RA = 0x801C2244;
                RNO3_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    goto L_801C2360;
                }
                c.A0 = 0x3;
                c.RA = 0x801C2254;
                Dispatcher.Call(c, m, 0x801B7F08);
                goto L_801C2360;
            // After one RNO3_PlaySfxPositional call with A0 = 0x62A, this branch spawns up to six
            // children with S2 = 0..5, fills each from per-index tables, then passes this record
            // to 0x801B72C8. S3 walks a halfword table from 0x801825E8, and S4 is a byte offset
            // into the halfword table at 0x801825F8; both step by 2.
            L_801C225C:
                c.A0 = 0x62A;
                c.RA = 0x801C2264;
                RNO3_PlaySfxPositional(c, m);
                c.S2 = 0x0;
                c.S4 = 0x0;
                c.S3 = 0x80180000;
                c.S3 = unchecked(c.S3 + 0x25E8);
            L_801C2270:
                Interrupts.Poll(c, m);
                // Allocation uses the range 0x8007D858 to 0x8007EFD8. A zero return leaves the
                // loop early, keeping the children made so far, and goes straight to the
                // 0x801B72C8 call.
                c.A0 = 0x80080000;
                c.A0 = unchecked(c.A0 - 0x27A8);
                c.A1 = unchecked(c.A0 + 0x1780);
                c.RA = 0x801C2284;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x25;
                    goto L_801C2354;
                }
                c.A0 = 0x25;
                c.A1 = c.S0;
                c.RA = 0x801C2298;
                RNO3_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 0x14);
                // The child's +0x30 ends with the loop index in the low byte and this record's
                // +0x30 shifted left by 8 above it; the halfword store drops anything past 16
                // bits. Example: index 2 with a parent +0x30 of 1 gives 0x0102.
                a.WriteU16(c.S0 + 0x30, (ushort)(c.S2));
                a.WriteU16(c.S0 + 0x14, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 << 8;
                c.V0 = c.S2 | c.V0;
                a.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
                // Per-index tables: a byte from 0x801825A8 goes to the child's +0x88, and words
                // from 0x801825B0 and 0x801825CC, 4 bytes per index, go to +0x8 and +0xC. Example:
                // index 2 reads 0x801825AA, 0x801825B8 and 0x801825D4.
                c.At = 0x80180000;
                c.At = unchecked(c.At + c.S2);
                c.V0 = a.ReadU8(c.At + 0x25A8);
                a.WriteU8(c.S0 + 0x88, (byte)(c.V0));
                // The halfword at S3 is subtracted from the child's +0x2 when this record's +0x14
                // is nonzero and added otherwise, the same sign choice as the single spawn above.
                c.V0 = a.ReadU16(c.S1 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = unchecked(c.V0 - c.V1);
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = unchecked(c.V0 + c.V1);
                }
                a.WriteU16(c.S0 + 0x2, (ushort)(c.V0));
                // The child's +0x6 adds the halfword at 0x801825F8 + S4; for index 2, S4 is 4, so
                // it reads 0x801825FC.
                c.V0 = a.ReadU16(c.S0 + 0x6);
                c.At = 0x80180000;
                c.At = unchecked(c.At + c.S4);
                c.V1 = a.ReadU16(c.At + 0x25F8);
                c.S4 = unchecked(c.S4 + 2);
                c.V0 = unchecked(c.V0 + c.V1);
                c.V1 = c.S2 << 2;
                a.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                c.At = 0x80180000;
                c.At = unchecked(c.At + c.V1);
                c.V0 = a.ReadU32(c.At + 0x25B0);
                a.WriteU32(c.S0 + 0x8, c.V0);
                c.At = 0x80180000;
                c.At = unchecked(c.At + c.V1);
                c.V0 = a.ReadU32(c.At + 0x25CC);
                c.S2 = unchecked(c.S2 + 1);
                a.WriteU32(c.S0 + 0xC, c.V0);
                // The loop repeats while the incremented index is below 6, so it makes at most six
                // passes.
                c.V0 = (int)c.S2 < 0x6 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    goto L_801C2350;
                }
                c.S3 = unchecked(c.S3 + 2);
                goto L_801C2270;
            L_801C2350:
                c.S3 = unchecked(c.S3 + 2);
            // Reached after all six children or after the first failed allocation; 0x801B72C8 gets
            // this record's address in A0.
            L_801C2354:
                c.A0 = c.S1;
                c.RA = 0x801C235C;
                Dispatcher.Call(c, m, 0x801B72C8);
            }
        // Restore block: reloads RA and S0–S4 from the frame and releases the 40 bytes.
        L_801C2360:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        
        /// <summary>
        /// Per-call update for a record passed in A0 and kept in S0. With +0x2C zero it sets the
        /// record up; otherwise a byte countdown at +0x88 keeps it moving until the count reaches
        /// zero. It then writes 2 to +0x26 and 0x801B955C to +0x28 and clears +0x30 and +0x2C, the
        /// same end values func_801C247C writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2380(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            if (c.V0 != 0)
            {
                // The countdown is decremented as a byte, so a count of 0 wraps to 255 and keeps
                // running; only a result of exactly 0 ends it.
                c.V0 = a.ReadU8(c.S0 + 0x88);
                c.V0 = unchecked(c.V0 - 1);
                a.WriteU8(c.S0 + 0x88, (byte)(c.V0));
                c.V0 = c.V0 & 0xFF;
                if (c.V0 == 0)
                {
                    c.V0 = 0x2;
                }
                else
                {
                    c.V0 = 0x2;
                    // While counting, +0x1E grows by a halfword from the table at 0x80182598,
                    // indexed by the full +0x30 halfword times 2; e.g. +0x30 = 3 reads 0x8018259E.
                    // RNO3_FallEntity and func_801B767C then run.
                    c.V0 = a.ReadU16(c.S0 + 0x30);
                    c.V1 = a.ReadU16(c.S0 + 0x1E);
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = unchecked(c.At + c.V0);
                    c.V0 = a.ReadU16(c.At + 0x2598);
                    c.V1 = unchecked(c.V1 + c.V0);
                    a.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
                    c.RA = 0x801C23E4;
                    RNO3_FallEntity(c, m);
                    c.RA = 0x801C23EC;
                    func_801B767C(c, m);
                    goto L_801C244C;
                }
                // Countdown finished: the end values are written and nothing else runs this call.
                a.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C0000;
                c.V0 = unchecked(c.V0 - 0x6AA4);
                a.WriteU32(c.S0 + 0x28, c.V0);
                a.WriteU16(c.S0 + 0x30, 0x0);
                a.WriteU16(c.S0 + 0x2C, 0x0);
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x980);
                c.RA = 0x801C2420;
                RNO3_InitializeEntity(c, m);
                // +0x56 becomes the byte at +0x30 plus 15, so a byte of 2 gives 17. Independently,
                // bit 0x100 of the +0x30 halfword raises +0x16 by one.
                c.V0 = a.ReadU8(c.S0 + 0x30);
                c.V1 = a.ReadU16(c.S0 + 0x30);
                c.V0 = unchecked(c.V0 + 15);
                c.V1 = c.V1 & 256;
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0 + 0x16);
                    c.V0 = unchecked(c.V0 + 1);
                    a.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                }
                // +0x19 is set to 4 either way, and a nonzero +0x14 negates whatever the word at
                // +0x8 already holds.
                c.V1 = a.ReadU16(c.S0 + 0x14);
                c.V0 = 0x4;
                if (c.V1 == 0)
                {
                    a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                }
                else
                {
                    a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                    c.V0 = a.ReadU32(c.S0 + 0x8);
                    c.V0 = unchecked(0 - c.V0);
                    a.WriteU32(c.S0 + 0x8, c.V0);
                }
            }
        L_801C244C:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        
        /// <summary>
        /// Per-call motion for the record in A0, kept in S0. Each call adds 0x3000 to +0xC, makes
        /// three probes through a function pointer read from 0x8003C7BC with a result buffer at
        /// SP+16, and reflects +0xC or +0x8 on hits. The halfword at +0x8C counts first-probe hits.
        /// When bit 0x100 of +0x34 is set, either by reaching 9 hits with +0x30 nonzero or earlier,
        /// it writes the same end values as func_801C2380.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C247C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // The 64-byte frame also holds the probe result buffer; after probes, the word at
            // SP+16, the word at SP+0x28 and the halfword at SP+48 are read back.
            c.SP = c.SP - 64;
            a.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 60, c.RA);
            c.V0 = a.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = unchecked(c.A0 + 0x98C);
                c.RA = 0x801C24AC;
                RNO3_InitializeEntity(c, m);
                // A nonzero +0x30 raises +0x16 by one; +0x56 is set to 0x15 in both cases.
                c.V0 = a.ReadU16(c.S0 + 0x30);
                if (c.V0 == 0)
                {
                    c.V0 = 0x15;
                    goto L_801C2590;
                }
                c.V0 = 0x15;
                c.V0 = a.ReadU16(c.S0 + 0x16);
                c.V0 = unchecked(c.V0 + 1);
                a.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
                c.V0 = 0x15;
            L_801C2590:
                a.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
                c.V0 = a.ReadU8(c.S0 + 0x19);
                c.V1 = a.ReadU16(c.S0 + 0x30);
                c.V0 = c.V0 | 0x4;
                // +0x19 gets bit 0x4 set. Launch values depend on +0x30: a nonzero value gives A0
                // = 0x10000 for +0x8 and A1 = 0x40000 for +0xC, while zero gives 0x28000 and
                // 0xFFFF0000 (-0x10000).
                if (c.V1 == 0)
                {
                    a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                }
                else
                {
                    a.WriteU8(c.S0 + 0x19, (byte)(c.V0));
                    c.A1 = 0x40000;
                    c.A0 = 0x10000;
                    goto L_801C2614;
                }
                c.A1 = 0xFFFF0000;
                c.A0 = 0x20000;
                c.A0 = c.A0 | 0x8000;
            L_801C2614:
                c.V0 = a.ReadU16(c.S0 + 0x14);
                if (c.V0 == 0)
                {
                    c.V0 = 0 - c.A0;
                    a.WriteU32(c.S0 + 0x8, c.V0);
                    goto L_801C263C;
                }
                c.V0 = 0 - c.A0;
                a.WriteU32(c.S0 + 0x8, c.A0);
            L_801C263C:
                a.WriteU32(c.S0 + 0xC, c.A1);
            }
            c.RA = 0x801C2528;
            func_801B767C(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            // Each call +0xC grows by 0x3000 and +0x1E drops by 64. The first probe is then made
            // at the signed halfwords (+0x2, +0x6 + 5) with A3 = 0.
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2);
            c.V0 = a.ReadU32(c.S0 + 0xC);
            c.V1 = a.ReadU16(c.S0 + 0x1E);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
            c.V0 = unchecked(c.V0 + 0x3000);
            c.V1 = unchecked(c.V1 - 64);
            a.WriteU32(c.S0 + 0xC, c.V0);
            a.WriteU16(c.S0 + 0x1E, (ushort)(c.V1));
            c.V0 = 0x80040000;
            // The probe routine is loaded from 0x8003C7BC at each use, so whatever that word holds
            // at call time is what Dispatcher.Call runs.
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = unchecked(c.A1 + 5);
            c.RA = 0x801C2564;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the first result word marks a hit on this probe.
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A0 = 0x6A5;
                c.RA = 0x801C2580;
                RNO3_PlaySfxPositional(c, m);
                // On a hit, RNO3_PlaySfxPositional gets 0x6A5 and +0x8C is incremented. +0xC is
                // forced to minus its absolute value, e.g. 0x20000 becomes 0xFFFE0000. +0x6 then
                // moves by the word at SP+0x28 (buffer offset 24), truncated to 16 bits.
                c.V0 = a.ReadU16(c.S0 + 0x8C);
                c.V1 = a.ReadU32(c.S0 + 0xC);
                c.V0 = unchecked(c.V0 + 1);
                if ((int)c.V1 >= 0)
                {
                    goto L_801C2734;
                }
                c.V1 = 0 - c.V1;
            L_801C2734:
                c.A1 = 0 - c.V1;
                a.WriteU16(c.S0 + 0x8C, (ushort)(c.V0));
                c.A0 = a.ReadU32(c.SP + 0x28);
                c.V0 = a.ReadU16(c.S0 + 0x6);
                c.V1 = a.ReadU16(c.S0 + 0x30);
                a.WriteU32(c.S0 + 0xC, c.A1);
                c.V0 = unchecked(c.V0 + c.A0);
                // With +0x30 zero, +0xC loses a sixteenth of its size, rounded toward zero by the
                // +15 bias before the arithmetic shift. Example: -0x30000 gives (-0x30000 + 15) >>
                // 4 = -0x3000, so +0xC becomes -0x2D000.
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                    if ((int)c.A1 >= 0)
                    {
                        c.V0 = c.A1;
                    }
                    else
                    {
                        c.V0 = c.A1;
                        c.V0 = unchecked(c.A1 + 15);
                    }
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = unchecked(c.A1 - c.V0);
                    a.WriteU32(c.S0 + 0xC, c.V0);
                    c.A2 = c.SP + 16;
                    goto L_801C2534;
                }
                a.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
                // With +0x30 nonzero, +0xC becomes 0xFFF90000 (-0x70000) divided by the signed hit
                // count, so its size shrinks as hits add up. A count of 1 gives -0x70000, and a
                // count of 2 gives -0x38000.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x8C);
                c.V1 = 0xFFF90000;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0x80000000 && c.V0 == 0xFFFFFFFF)
                    {
                        c.LO = 0x80000000;
                        c.HI = 0x0;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V1 / (int)c.V0);
                        c.HI = (uint)((int)c.V1 % (int)c.V0);
                    }
                }
                // Bios.Break is called on a zero divisor. The other guarded case needs a dividend
                // of 0x80000000, which the fixed 0xFFF90000 never is.
                if (c.V0 == 0)
                {
                    Bios.Break(c, m);
                }
                c.At = 0xFFFFFFFF;
                if (c.V0 != c.At)
                {
                    c.At = 0x80000000;
                    goto L_801C27D4;
                }
                c.At = 0x80000000;
                if (c.V1 != c.At)
                {
                    goto L_801C27D4;
                }
                Bios.Break(c, m);
            L_801C27D4:
                c.V1 = c.LO;
                a.WriteU32(c.S0 + 0xC, c.V1);
                c.A2 = c.SP + 16;
            }
        // Second probe, at (+0x2, +0x6 - 5). On a hit, +0x6 moves by the halfword at SP+48 (buffer
        // offset 32), and +0xC is replaced by its absolute value.
        L_801C2534:
            c.A3 = 0;
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = unchecked(c.A1 - 5);
            c.RA = 0x801C2634;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L_801C2984;
            }
            c.V0 = a.ReadU16(c.S0 + 0x6);
            c.A0 = a.ReadU16(c.SP + 48);
            c.V1 = a.ReadU32(c.S0 + 0xC);
            c.V0 = unchecked(c.V0 + c.A0);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0 - c.V1;
            }
            a.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
            a.WriteU32(c.S0 + 0xC, c.V1);
        // Third probe at +0x2 + 5 when +0x8 is positive and +0x2 - 5 when it is zero or negative,
        // with +0x6 unchanged; a hit negates +0x8.
        L_801C2984:
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2);
            c.V0 = a.ReadU32(c.S0 + 0x8);
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x6);
            if ((int)c.V0 > 0)
            {
                c.A0 = unchecked(c.A0 + 5);
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A0 = unchecked(c.A0 - 5);
                c.A2 = c.SP + 16;
            }
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801C26A4;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU32(c.S0 + 0x8);
                c.V0 = unchecked(0 - c.V0);
                a.WriteU32(c.S0 + 0x8, c.V0);
            }
            // With +0x30 nonzero, nine or more first-probe hits (+0x8C read signed) set bit 0x100
            // of +0x34, the same bit func_801C1E70 tests. The block just below acts on it in this
            // same call.
            c.V0 = a.ReadU16(c.S0 + 0x30);
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x8C);
                c.V0 = (int)c.V0 < 0x9 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    c.V0 = a.ReadU32(c.S0 + 0x34);
                    c.V0 = c.V0 | 256;
                    a.WriteU32(c.S0 + 0x34, c.V0);
                }
            }
            // When bit 0x100 is set, whether by the test above or already present, +0x19 is
            // cleared and the end values are written: 2 at +0x26, 0x801B955C at +0x28, and zero at
            // +0x30 and +0x2C.
            c.V0 = a.ReadU32(c.S0 + 0x34);
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                a.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
                c.V0 = 0x801C0000;
                c.V0 = unchecked(c.V0 - 0x6AA4);
                a.WriteU8(c.S0 + 0x19, 0x0);
                a.WriteU32(c.S0 + 0x28, c.V0);
                a.WriteU16(c.S0 + 0x30, 0x0);
                a.WriteU16(c.S0 + 0x2C, 0x0);
            }
            c.RA = a.ReadU32(c.SP + 60);
            c.S0 = a.ReadU32(c.SP + 56);
            c.SP = c.SP + 64;
        }
        
        /// <summary>
        /// Calls RNO3_UnkCollisionFunc2 with A0 = 0x80182644, then works on the record whose
        /// address is stored at 0x8006C3B8. A nonzero byte at its +0x81 is decremented, and only
        /// when that byte is zero can 0x801B7F08 be called with A0 = 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C2740(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = 0x80180000;
            c.A0 = unchecked(c.A0 + 0x2644);
            a.WriteU32(c.SP + 20, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801C2758;
            RNO3_UnkCollisionFunc2(c, m);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.V0 = a.ReadU8(c.V1 + 0x81);
            if (c.V0 == 0)
            {
                c.RA = 0x801C277C;
                RNO3_GetDistanceToPlayerX(c, m);
                // The call to 0x801B7F08 needs a signed distance below 128, and the halfword at
                // +0x14 of that record must differ from bit 0 of RNO3_GetSideToPlayer's result. S0
                // holds the halfword across that call.
                c.V0 = (int)c.V0 < 128 ? 1U : 0U;
                if (c.V0 == 0)
                {
                    goto L_801C2788;
                }
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32(c.V0 - 0x3C48);
                c.S0 = a.ReadU16(c.V0 + 0x14);
                c.RA = 0x801C27A0;
                RNO3_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                if (c.S0 == c.V0)
                {
                    goto L_801C2788;
                }
                c.A0 = 0x6;
                c.RA = 0x801C27B4;
                Dispatcher.Call(c, m, 0x801B7F08);
            }
            else
            {
                // Countdown path: the byte is decremented and nothing else runs this call. This
                // path is reached only with a nonzero byte, so the count stops at 0 rather than
                // wrapping.
                c.V0 = a.ReadU8(c.V1 + 0x81);
                c.V0 = unchecked(c.V0 - 1);
                a.WriteU8(c.V1 + 0x81, (byte)(c.V0));
            }
        L_801C2788:
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
