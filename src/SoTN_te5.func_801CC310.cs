using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
#if false // Left out of the build (see README): needs func_801CE1B4, which nothing defines
        /// <summary>
        /// State machine for the entity whose address arrives in A0 and is kept in S1 throughout.
        /// The state halfword is at +44 and dispatches through a word table. On the PS1-style stack
        /// it uses a 40-byte frame that saves RA and S0 to S4, and the L23 exit must restore
        /// exactly these slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC310(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m; 
            c.SP = c.SP - 40;
            mem.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 36, c.RA);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // When bit 0x100 of the word at +52 is set, the state is forced. States 7 and 11 or
            // higher are handled specially, and every other state below 11 becomes 11.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.V1 = mem.ReadU16(c.S1 + 44);
                c.V0 = (uint)((c.V1 < 11) ? 1 : 0);
                // States 11 and above keep their value and skip the write. V1 already holds the
                // state, so the jump lands after the reload.
                if (c.V0 == 0)
                {
                    c.V0 = 7;
                    goto L0;
                }
                c.V0 = 7;
                // State 7 is forced to 12 and the other low states are forced to 11.
                if (c.V1 != c.V0)
                {
                    c.V0 = 11;
                }
                else
                {
                    c.V0 = 11;
                    c.V0 = 12;
                }
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
            }
            c.V1 = mem.ReadU16(c.S1 + 44);
        L0:
            c.V0 = (uint)((c.V1 < 33) ? 1 : 0);
            // States of 33 or more have no table entry and go straight to the field update at L22.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149318656;
                c.At = c.At + c.V0;
                // Each table word is a code address. The switch maps the known ones to labels
                // below, and any other address is run through the dispatcher, after which this
                // method returns without the L22 update.
                c.V0 = mem.ReadU32(c.At - 14180);
                switch (c.V0)
                {
                    case 2149368724:
                        goto L1;
                    case 2149368764:
                        goto L2;
                    case 2149368812:
                        goto L3;
                    case 2149368872:
                        goto L4;
                    case 2149369276:
                        goto L6;
                    case 2149369644:
                        goto L8;
                    case 2149369720:
                        goto L10;
                    case 2149369812:
                        goto L13;
                    case 2149370008:
                        goto L14;
                    case 2149370072:
                        goto L15;
                    case 2149370356:
                        goto L16;
                    case 2149370476:
                        goto L17;
                    case 2149370716:
                        goto L18;
                    case 2149370964:
                        goto L20;
                    case 2149371120:
                        goto L21;
                    case 2149371264:
                        goto L22;
                    case 2149372380:
                        goto L24;
                    case 2149372524:
                        goto L25;
                    case 2149372640:
                        goto L26;
                    case 2149372768:
                        goto L27;
                    case 2149372792:
                        goto L28;
                    case 2149372884:
                        goto L31;
                    case 2149374120:
                        goto L33;
                    case 2149374680:
                        goto L34;
                    case 2149375100:
                        goto L35;
                    case 2149375428:
                        goto L36;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            // Initialises the entity and then creates entity type 36 from it into the slot at
            // S1+188. Falls through to the field update at L22.
            L1:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2132;
                c.RA = 2149368740;
                TE5_InitializeEntity(c, m);
                c.A0 = 36;
                c.A1 = c.S1;
                c.A2 = c.S1 + 188;
                c.RA = 2149368756;
                TE5_CreateEntityFromEntity(c, m);
                goto L22;
            L2:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6184;
                c.RA = 2149368780;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                {
                    goto L22;
                }
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
                goto L22;
            L3:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6120;
                c.A1 = c.S1;
                c.RA = 2149368828;
                TE5_AnimateEntity(c, m);
                c.RA = 2149368836;
                // +20 becomes the inverse of bit 0 of TE5_GetSideToPlayer. This same pattern sets
                // +20 in the other states.
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.RA = 2149368852;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296);
                // Signed compare. A result below 112 rerolls the counters and enters state 3 by
                // way of L11, and anything else leaves the state as it is.
                c.V0 = (uint)(((int)c.V0 < 112) ? 1 : 0);
                if (c.V0 != 0)
                {
                    goto L11;
                }
                goto L22;
            L4:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6176;
                c.RA = 2149368888;
                TE5_UnkCollisionFunc2(c, m);
                // A zero byte at +125 only gets set to 1 on this tick. Later ticks step X by the
                // halfword table entry indexed by +86, with the direction chosen by +20, and only
                // while +82 is zero.
                c.V0 = mem.ReadU8(c.S1 + 125);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82);
                    if (c.V0 != 0)
                    {
                        goto L5;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 6232);
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S1 + 2, (ushort)(c.V1));
                        goto L5;
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                    c.V1 = mem.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 6232);
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.S1 + 2, (ushort)(c.V1));
                    goto L5;
                }
                mem.WriteU8(c.S1 + 125, (byte)(c.V0));
            L5:
                c.A1 = mem.ReadU16(c.S1 + 20);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6200;
                c.RA = 2149369040;
                TE5_CheckColliderOffsets(c, m);
                // A zero result from the collider check sets bit 0 of +126, which ends this state
                // further down.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 126);
                    c.V0 = c.V0 | 1;
                    mem.WriteU8(c.S1 + 126, (byte)(c.V0));
                }
                // +128 is 0 or 1 and selects one of two animation pointers from the word table.
                c.V0 = mem.ReadU8(c.S1 + 128);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 6020);
                c.A1 = c.S1;
                c.RA = 2149369096;
                TE5_AnimateEntity(c, m);
                // When the animation returns 0, X moves in the opposite direction to the pre-step
                // above. Each of these ticks also counts down +127, and reaching zero sets +126.
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 6232);
                        c.V1 = c.V1 - c.V0;
                    }
                    else
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 6232);
                        c.V1 = c.V1 + c.V0;
                    }
                    mem.WriteU16(c.S1 + 2, (ushort)(c.V1));
                    c.V0 = mem.ReadU8(c.S1 + 127);
                    // Byte decrement. A counter already at 0 wraps to 255 rather than reaching
                    // zero here.
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S1 + 127, (byte)(c.V0));
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8(c.S1 + 126);
                        c.V0 = c.V0 | 1;
                        mem.WriteU8(c.S1 + 126, (byte)(c.V0));
                    }
                }
                // Once +126 is nonzero, +128 is rerolled, +127 becomes 1 or 2 at L12, and state 4
                // is entered.
                c.V0 = mem.ReadU8(c.S1 + 126);
                if (c.V0 == 0)
                {
                    goto L22;
                }
                c.RA = 2149369256;
                Random_te5(c, m);
                c.V0 = c.V0 & 1;
                mem.WriteU8(c.S1 + 128, (byte)(c.V0));
                c.RA = 2149369268;
                Random_te5(c, m);
                c.A0 = 4;
                goto L12;
            L6:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6176;
                c.RA = 2149369292;
                TE5_UnkCollisionFunc2(c, m);
                // X is stepped from the second halfword table, but only while +82 is zero.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 6248);
                        c.V1 = c.V1 - c.V0;
                    }
                    else
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 2);
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU16(c.At + 6248);
                        c.V1 = c.V1 + c.V0;
                    }
                    mem.WriteU16(c.S1 + 2, (ushort)(c.V1));
                }
                c.A1 = mem.ReadU16(c.S1 + 20);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6200;
                // The collider check uses the opposite side from +20.
                c.A1 = c.A1 ^ 1;
                c.RA = 2149369412;
                TE5_CheckColliderOffsets(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 126);
                    c.V0 = c.V0 | 1;
                    mem.WriteU8(c.S1 + 126, (byte)(c.V0));
                }
                c.V0 = mem.ReadU8(c.S1 + 128);
                c.V0 = c.V0 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU32(c.At + 6028);
                c.A1 = c.S1;
                c.RA = 2149369468;
                TE5_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU8(c.S1 + 127);
                    c.V0 = c.V0 - 1;
                    mem.WriteU8(c.S1 + 127, (byte)(c.V0));
                    c.V0 = c.V0 & 255;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU8(c.S1 + 126);
                        c.V0 = c.V0 | 1;
                        mem.WriteU8(c.S1 + 126, (byte)(c.V0));
                    }
                }
                c.V0 = mem.ReadU8(c.S1 + 126);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                    goto L22;
                }
                // On leaving, +86 is set to 1 and X moves by the table's second entry in the
                // direction given by +20.
                c.V0 = 1;
                c.V1 = mem.ReadU16(c.S1 + 20);
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                }
                else
                {
                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V1 = 2149056512;
                    c.V1 = mem.ReadU16(c.V1 + 6250);
                    c.V0 = c.V0 + c.V1;
                    goto L7;
                }
                c.V0 = mem.ReadU16(c.S1 + 2);
                c.V1 = 2149056512;
                c.V1 = mem.ReadU16(c.V1 + 6250);
                c.V0 = c.V0 - c.V1;
            L7:
                mem.WriteU16(c.S1 + 2, (ushort)(c.V0));
                // +46 toggles on every pass through here, so the next state alternates between 8
                // and 9.
                c.V0 = mem.ReadU16(c.S1 + 46);
                if (c.V0 == 0)
                {
                    c.A0 = 8;
                }
                else
                {
                    c.A0 = 8;
                    c.A0 = 9;
                }
                c.RA = 2149369624;
                func_801CC2C8(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 46, (ushort)(c.V0));
                goto L22;
            L8:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6052;
                c.A1 = c.S1;
                c.RA = 2149369660;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    goto L22;
                }
                // When the animation ends, the word at +8 gets 0x14000 (81920) when +20 is
                // nonzero, or 0xFFFEC000 (-81920) otherwise, and state 7 follows.
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 == 0)
                {
                    c.V0 = 65536;
                }
                else
                {
                    c.V0 = 65536;
                    c.V0 = c.V0 | 16384;
                    goto L9;
                }
                c.V0 = 4294836224;
                c.V0 = c.V0 | 49152;
            L9:
                mem.WriteU32(c.S1 + 8, c.V0);
                c.A0 = 7;
                c.RA = 2149369712;
                func_801CC2C8(c, m);
                goto L22;
            L10:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6064;
                c.A1 = c.S1;
                c.RA = 2149369736;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0)
                {
                    goto L22;
                }
                // When the animation ends, the entity turns to match TE5_GetSideToPlayer and then
                // shares the reroll into state 3.
                c.RA = 2149369752;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
            // Shared reroll. +128 gets a random bit, and the second random value is kept in V0 for
            // L12.
            L11:
                c.RA = 2149369772;
                Random_te5(c, m);
                c.V0 = c.V0 & 1;
                mem.WriteU8(c.S1 + 128, (byte)(c.V0));
                c.RA = 2149369784;
                Random_te5(c, m);
                c.A0 = 3;
            // +127 always ends up as 1 or 2. A0 already holds the next state, which is 3 from L11
            // or 4 from L4.
            L12:
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S1 + 127, (byte)(c.V0));
                c.RA = 2149369804;
                func_801CC2C8(c, m);
                goto L22;
            L13:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6176;
                c.RA = 2149369828;
                TE5_UnkCollisionFunc2(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6036;
                c.A1 = c.S1;
                c.RA = 2149369844;
                TE5_AnimateEntity(c, m);
                // On the frame where +86 is 7, +8 moves by 10240 one way, and on the frame where
                // it is 12, it moves by 10240 back. Across both frames the net change is zero.
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                c.V0 = 7;
                if (c.V1 != c.V0)
                {
                    c.V0 = 12;
                }
                else
                {
                    c.V0 = 12;
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S1 + 8);
                        c.V0 = c.V0 + 10240;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S1 + 8);
                        c.V0 = c.V0 - 10240;
                    }
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86);
                    c.V0 = 12;
                }
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S1 + 8);
                        c.V0 = c.V0 - 10240;
                    }
                    else
                    {
                        c.V0 = mem.ReadU32(c.S1 + 8);
                        c.V0 = c.V0 + 10240;
                    }
                    mem.WriteU32(c.S1 + 8, c.V0);
                }
                // The old byte value is compared before the increment. The state keeps running
                // until the counter has been 97, and then +8 is cleared and state 6 is entered.
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V1 = c.V0 + 1;
                c.V0 = (uint)((c.V0 < 97) ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU8(c.S1 + 124, (byte)(c.V1));
                    goto L22;
                }
                mem.WriteU8(c.S1 + 124, (byte)(c.V1));
                mem.WriteU32(c.S1 + 8, 0);
                c.A0 = 6;
                c.RA = 2149370000;
                func_801CC2C8(c, m);
                goto L22;
            L14:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6076;
                c.A1 = c.S1;
                c.RA = 2149370024;
                TE5_AnimateEntity(c, m);
                // State 10 is requested when the animation ends, but this tick still continues to
                // the sound check.
                if (c.V0 == 0)
                {
                    c.A0 = 10;
                    c.RA = 2149370040;
                    func_801CC2C8(c, m);
                }
                // Sound 1647 plays only while the word at +80 equals 9.
                c.V1 = mem.ReadU32(c.S1 + 80);
                c.V0 = 9;
                if (c.V1 != c.V0)
                {
                    goto L22;
                }
                c.A0 = 1647;
                c.RA = 2149370064;
                TE5_PlaySfxPositional(c, m);
                goto L22;
            L15:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6120;
                c.A1 = c.S1;
                c.RA = 2149370088;
                TE5_AnimateEntity(c, m);
                c.V0 = 613548032;
                c.A0 = mem.ReadU8(c.S1 + 124);
                c.V0 = c.V0 | 18725;
                // Multiply-high by 0x24924925 plus the subtract, shift, add and shift below
                // computes the counter at +124 divided by 7. The next lines take the remainder, so
                // a child spawns only when the counter is a multiple of 7. For example, 20 gives a
                // quotient of 2 and a remainder of 6, so nothing spawns.
                ulong te5product = (ulong)(c.A0) * (ulong)(c.V0);
                c.LO = (uint)te5product;
                c.HI = (uint)(te5product >> 32);
                c.V0 = c.HI;
                c.V1 = c.A0 - c.V0;
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 >> 2;
                c.V1 = c.V0 << 3;
                c.V1 = c.V1 - c.V0;
                c.A0 = c.A0 - c.V1;
                c.A0 = c.A0 & 255;
                if (c.A0 == 0)
                {
                    c.A0 = 2148007936;
                    c.A0 = c.A0 - 23544;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149370164;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // AllocEntity may return 0. When it does, this tick spawns nothing but the
                    // counter below still advances.
                    if (c.S0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149370184;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                        c.A0 = 37;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149370200;
                        TE5_CreateEntityFromEntity(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 20);
                        if (c.V0 != 0)
                        {
                            c.RA = 2149370224;
                            Random_te5(c, m);
                            // Child X velocity is (random & 7) * 10240 added to 65536, giving a
                            // range of 65536 to 137216. The direction comes from +20, and the else
                            // branch mirrors this to the range -65536 to -137216.
                            c.V0 = c.V0 & 7;
                            c.V1 = c.V0 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 11;
                            c.V0 = 65536;
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU32(c.S0 + 8, c.V1);
                        }
                        else
                        {
                            c.RA = 2149370264;
                            Random_te5(c, m);
                            c.V0 = c.V0 & 7;
                            c.V1 = c.V0 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 11;
                            c.V0 = 4294901760;
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU32(c.S0 + 8, c.V0);
                        }
                        // Child Y velocity is 0xFFFA4000 (-376832), and the child starts 8 units
                        // higher.
                        c.V1 = 4294574080;
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 | 16384;
                        mem.WriteU32(c.S0 + 12, c.V1);
                        c.V0 = c.V0 - 8;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    }
                }
                // This counter works the same way as in state 12. Once the old value reaches 97,
                // state 10 follows.
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V1 = c.V0 + 1;
                c.V0 = (uint)((c.V0 < 97) ? 1 : 0);
                if (c.V0 != 0)
                {
                    mem.WriteU8(c.S1 + 124, (byte)(c.V1));
                    goto L22;
                }
                mem.WriteU8(c.S1 + 124, (byte)(c.V1));
                c.A0 = 10;
                c.RA = 2149370348;
                func_801CC2C8(c, m);
                goto L22;
            L16:
                c.RA = 2149370364;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                mem.WriteU16(c.S1 + 20, (ushort)(c.V0));
                c.RA = 2149370380;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296);
                // Signed compare. At 113 or more, a random bit picks state 5. Otherwise +127 gets
                // 1 or 2, +128 gets a random bit, and state 3 follows.
                c.V0 = (uint)(((int)c.V0 < 113) ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.RA = 2149370400;
                    Random_te5(c, m);
                    c.V0 = c.V0 & 1;
                    if (c.V0 != 0)
                    {
                        c.A0 = 5;
                        c.RA = 2149370420;
                        func_801CC2C8(c, m);
                        goto L22;
                    }
                }
                c.RA = 2149370436;
                Random_te5(c, m);
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S1 + 127, (byte)(c.V0));
                c.RA = 2149370452;
                Random_te5(c, m);
                c.A0 = 3;
                c.V0 = c.V0 & 1;
                mem.WriteU8(c.S1 + 128, (byte)(c.V0));
                c.RA = 2149370468;
                func_801CC2C8(c, m);
                goto L22;
            L17:
                c.S3 = 0;
                c.S4 = 2148007936;
                c.S4 = c.S4 - 11512;
                c.S2 = 0;
            _L17_c0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149370504;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 35;
                }
                else
                {
                    c.A0 = 35;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149370528;
                    TE5_MakeEntityFromId(c, m);
                    c.V0 = 33120;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 60, (ushort)(0));
                    c.V1 = mem.ReadU16(c.S1 + 20);
                    c.V0 = 3355443200;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S3 + 40;
                    mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    // X from the table is negated when +20 is nonzero.
                    if (c.V0 != 0)
                    {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = mem.ReadU32(c.At + 6264);
                        c.V0 = 0 - c.V0;
                    }
                    else
                    {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = mem.ReadU32(c.At + 6264);
                    }
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.S2;
                    c.V1 = mem.ReadU32(c.At + 6268);
                    c.V0 = 13;
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    mem.WriteU32(c.S0 + 12, c.V1);
                    // Only the first child, whose +86 is 40, gets bit 4 of +25 set and 0xFFFE0000
                    // added to its Y.
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 86);
                    c.V0 = 40;
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 4294836224;
                    }
                    else
                    {
                        c.V1 = 4294836224;
                        c.V0 = mem.ReadU8(c.S0 + 25);
                        c.V0 = c.V0 | 4;
                        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
                        c.V0 = mem.ReadU32(c.S0 + 12);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 12, c.V0);
                    }
                }
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((((int)c.S3) < 5) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S2 = c.S2 + 8;
                    goto _L17_c0;
                }
                c.S2 = c.S2 + 8;
                goto L19;
            L18:
                c.S3 = 0;
                c.S4 = 2148007936;
                c.S4 = c.S4 - 11512;
                c.S2 = 0;
            _L18_c0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 2149370744;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 35;
                }
                else
                {
                    c.A0 = 35;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149370768;
                    TE5_MakeEntityFromId(c, m);
                    c.V0 = 550;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 60, (ushort)(0));
                    c.V1 = mem.ReadU16(c.S1 + 20);
                    c.V0 = 3355443200;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S3 + 45;
                    mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 20, (ushort)(c.V1));
                    c.V0 = mem.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = mem.ReadU32(c.At + 6264);
                        c.V0 = 0 - c.V0;
                    }
                    else
                    {
                        c.At = 2149056512;
                        c.At = c.At + c.S2;
                        c.V0 = mem.ReadU32(c.At + 6264);
                    }
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.S2;
                    c.V1 = mem.ReadU32(c.At + 6268);
                    c.V0 = 13;
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    mem.WriteU32(c.S0 + 12, c.V1);
                }
                c.S3 = c.S3 + 1;
                c.V0 = (uint)((((int)c.S3) < 4) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.S2 = c.S2 + 8;
                    goto _L18_c0;
                }
                c.S2 = c.S2 + 8;
            // Both spawn loops end here. A type-2 entity with +48 = 2 is created, and then the
            // parent is passed to the dispatcher.
            L19:
                c.A0 = 2148007936;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149370916;
                TE5_AllocEntity(c, m);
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
                    c.RA = 2149370940;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = 2;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
                }
                c.A0 = c.S1;
                c.RA = 2149370956;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528);
                goto L22;
            L20:
                c.RA = 2149370972;
                func_801C1AA4(c, m);
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.V0 = c.V0 + 16384;
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 30);
                c.V1 = mem.ReadU8(c.S1 + 124);
                c.V0 = c.V0 + 128;
                mem.WriteU16(c.S1 + 30, (ushort)(c.V0));
                // After six ticks, measured as an old counter of 5 or more, one type-2 child is
                // spawned. Its X and Y are jittered by -16 to +15, and the counter at +124
                // restarts at 0.
                c.V0 = c.V1 + 1;
                c.V1 = (uint)((c.V1 < 5) ? 1 : 0);
                if (c.V1 != 0)
                {
                    mem.WriteU8(c.S1 + 124, (byte)(c.V0));
                    goto L22;
                }
                mem.WriteU8(c.S1 + 124, (byte)(c.V0));
                c.A0 = 2148007936;
                c.A0 = c.A0 - 11512;
                c.A1 = c.A0 + 6016;
                c.RA = 2149371036;
                TE5_AllocEntity(c, m);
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
                    c.RA = 2149371060;
                    TE5_CreateEntityFromEntity(c, m);
                    mem.WriteU16(c.S0 + 48, (ushort)(0));
                    c.RA = 2149371068;
                    Random_te5(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 2, (ushort)(c.V1));
                    c.RA = 2149371092;
                    Random_te5(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 & 31;
                    c.V1 = c.V1 - 16;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
                }
                mem.WriteU8(c.S1 + 124, (byte)(0));
                goto L22;
            L21:
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 28480);
                c.V0 = c.V0 & 128;
                if (c.V0 != 0)
                {
                    // A set latch skips the whole remaining check, including the bit 0x20 test.
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    if (c.V0 != 0)
                    {
                        goto L22;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 86);
                    c.V1 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                    mem.WriteU16(c.S1 + 48, (ushort)(c.V1));
                }
                else
                {
                    mem.WriteU16(c.S1 + 48, (ushort)(0));
                }
                c.V0 = 2148073472;
                c.V0 = mem.ReadU16(c.V0 + 28480);
                c.V0 = c.V0 & 32;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 86);
                        c.V1 = mem.ReadU16(c.S1 + 46);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 | 1;
                        mem.WriteU16(c.S1 + 86, (ushort)(c.V0));
                        mem.WriteU16(c.S1 + 46, (ushort)(c.V1));
                    }
                }
                else
                {
                    mem.WriteU16(c.S1 + 46, (ushort)(0));
                }
            }
        // When +86 is from 7 to 13, +70 and +71 get 22 and 13 and the offsets get -15 and 13.
        // Otherwise they get 12 and 22 and the offsets get 0 and 0. This runs on every path that
        // reaches L22.
        L22:
            c.V0 = mem.ReadU16(c.S1 + 86);
            // Subtracting 7 and comparing unsigned tests 7 <= value <= 13 in one compare. Values
            // below 7 wrap to a large number and take the other branch.
            c.V0 = c.V0 - 7;
            c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 22;
            }
            else
            {
                c.V0 = 22;
                mem.WriteU8(c.S1 + 70, (byte)(c.V0));
                c.V0 = 13;
                mem.WriteU8(c.S1 + 71, (byte)(c.V0));
                // 4294967281 truncated to 16 bits is -15.
                c.V0 = 4294967281;
                mem.WriteU16(c.S1 + 16, (ushort)(c.V0));
                c.V0 = 13;
                mem.WriteU16(c.S1 + 18, (ushort)(c.V0));
                goto L23;
            }
            c.V0 = 12;
            mem.WriteU8(c.S1 + 70, (byte)(c.V0));
            c.V0 = 22;
            mem.WriteU8(c.S1 + 71, (byte)(c.V0));
            mem.WriteU16(c.S1 + 16, (ushort)(0));
            mem.WriteU16(c.S1 + 18, (ushort)(0));
        L23:
            c.RA = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
            return;
        // These cases address their entity through S0, and the cases from L33 on use S5, instead
        // of S1.
        L24:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2156;
            c.RA = 2149372396;
            TE5_InitializeEntity(c, m);
            // When the halfword 150 bytes below the entity equals 42, +36 is copied from the
            // halfword 152 bytes below, minus 1.
            c.V1 = mem.ReadU16(c.S0 - 150);
            c.V0 = 42;
            if (c.V1 != c.V0)
            {
                c.A0 = 65536;
            }
            else
            {
                c.A0 = 65536;
                c.V0 = mem.ReadU16(c.S0 - 152);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
            }
            // A0 becomes 0x1C000 (114688) and goes to +12, while +8 gets 0xD0000 (851968).
            c.A0 = c.A0 | 49152;
            c.V1 = mem.ReadU8(c.S0 + 25);
            c.V0 = 1024;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
            c.V0 = 851968;
            mem.WriteU16(c.S0 + 86, (ushort)(0));
            mem.WriteU16(c.S0 + 60, (ushort)(0));
            mem.WriteU32(c.S0 + 8, c.V0);
            mem.WriteU32(c.S0 + 12, c.A0);
            mem.WriteU8(c.S0 + 148, (byte)(0));
            c.V1 = c.V1 | 3;
            mem.WriteU8(c.S0 + 25, (byte)(c.V1));
            c.RA = 2149372484;
            Random_te5(c, m);
            // The start Y is offset by one of eight halfwords, chosen with random & 7.
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 << 1;
            c.V1 = mem.ReadU16(c.S0 + 6);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6340);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.S0 + 6, (ushort)(c.V1));
            goto L32;
        L25:
            c.RA = 2149372532;
            TE5_GetSideToPlayer(c, m);
            // Nothing changes unless TE5_GetSideToPlayer returns 0 and the dispatcher result is 33
            // or more.
            if (c.V0 != 0)
            {
                goto L32;
            }
            c.RA = 2149372548;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296);
            c.V0 = (uint)(((int)c.V0 < 33) ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L32;
            }
            c.RA = 2149372568;
            func_801C1A2C(c, m);
            c.V1 = 715784192;
            c.V1 = c.V1 | 43691;
            c.V0 = c.V0 << 16;
            // Multiply-high by 0x2AAAAAAB, then an arithmetic shift by 3 and subtracting the sign,
            // divides the shifted value by 48, rounding toward zero. For example, a result of 3
            // becomes 196608 / 48 = 4096, and -3 becomes -4096.
            long te5product2 = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)te5product2;
            c.HI = (uint)(te5product2 >> 32);
            c.V0 = (uint)(((int)c.V0) >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)(((int)c.V1) >> 3);
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S0 + 12, c.V1);
            c.RA = 2149372608;
            TE5_GetSideToPlayer(c, m);
            // The Y velocity is negated when the side value shifted right by 1 is nonzero. The
            // state then advances.
            c.V0 = (uint)(((int)c.V0) >> 1);
            if (c.V0 == 0)
            {
                goto L29;
            }
            c.V0 = mem.ReadU32(c.S0 + 12);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S0 + 12, c.V0);
            goto L29;
        L26:
            c.V0 = mem.ReadU8(c.S0 + 148);
            c.V1 = c.V0 + 1;
            // The state advances once the old counter at +148 reaches 49, which takes 50 ticks.
            c.V0 = (uint)((c.V0 < 49) ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU8(c.S0 + 148, (byte)(c.V1));
            }
            else
            {
                mem.WriteU8(c.S0 + 148, (byte)(c.V1));
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            }
            // 0xFFFE8000 is -98304. X velocity drops by 26624 per tick and is clamped at that
            // floor by a signed compare.
            c.A0 = 4294836224;
            c.A0 = c.A0 | 32768;
            // +26 and +28 each shrink by 16 per tick, so from the 1024 set at spawn they reach 0
            // after 64 ticks.
            c.V0 = mem.ReadU16(c.S0 + 26);
            c.V1 = mem.ReadU32(c.S0 + 8);
            c.V0 = c.V0 - 16;
            mem.WriteU16(c.S0 + 26, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 28);
            c.V1 = c.V1 - 26624;
            mem.WriteU32(c.S0 + 8, c.V1);
            c.V1 = (uint)(((int)c.V1 < ((int)c.A0)) ? 1 : 0);
            c.V0 = c.V0 - 16;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.S0 + 28, (ushort)(c.V0));
                mem.WriteU32(c.S0 + 8, c.A0);
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6356;
            c.A1 = c.S0;
            c.RA = 2149372752;
            TE5_AnimateEntity(c, m);
            c.RA = 2149372760;
            func_801C1AA4(c, m);
            goto L32;
        L27:
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = 3;
            mem.WriteU16(c.S0 + 60, (ushort)(c.V1));
            goto L30;
        L28:
            c.V0 = 2149056512;
            // The global byte toggles between 0 and 1. The other global byte counter restarts at
            // 15, and the toggle chooses which function supplies the byte stored below.
            c.V0 = mem.ReadU8(c.V0 + 6336);
            c.V1 = 15;
            c.At = 2149449728;
            mem.WriteU8(c.At - 8856, (byte)(c.V1));
            c.V0 = c.V0 ^ 1;
            c.At = 2149056512;
            mem.WriteU8(c.At + 6336, (byte)(c.V0));
            if (c.V0 != 0)
            {
                c.RA = 2149372840;
                func_801CD020(c, m);
            }
            else
            {
                c.RA = 2149372856;
                func_801CD050(c, m);
            }
            c.At = 2149449728;
            mem.WriteU8(c.At - 8964, (byte)(c.V0));
        L29:
            c.V0 = mem.ReadU16(c.S0 + 44);
        L30:
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L32;
        L31:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6356;
            c.A1 = c.S0;
            c.RA = 2149372900;
            TE5_AnimateEntity(c, m);
            c.V0 = 2149056512;
            c.V0 = mem.ReadU8(c.V0 + 6336);
            // Both branches count the global counter down. Only the branch where the toggle is 0
            // also refreshes the stored byte.
            if (c.V0 != 0)
            {
                c.V1 = 2149449728;
                c.V1 = mem.ReadU8(c.V1 - 8856);
                // Adding 255 and storing one byte is a decrement. When the counter was already 0,
                // it wraps to 255 and the state at +44 steps back by one.
                c.V0 = c.V1 + 255;
                c.At = 2149449728;
                mem.WriteU8(c.At - 8856, (byte)(c.V0));
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
            }
            else
            {
                c.V1 = 2149449728;
                c.V1 = mem.ReadU8(c.V1 - 8856);
                c.V0 = c.V1 + 255;
                c.At = 2149449728;
                mem.WriteU8(c.At - 8856, (byte)(c.V0));
                if (c.V1 == 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                }
                c.RA = 2149373028;
                func_801CD050(c, m);
                c.At = 2149449728;
                mem.WriteU8(c.At - 8964, (byte)(c.V0));
            }
            c.RA = 2149373044;
            func_801CD084(c, m);
        L32:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        L33:
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2180;
            // S6 is 1536 and becomes -1536 when +20 is nonzero. S7 is that value sign-extended to
            // 16 bits and is used as the angle for rsin and rcos.
            c.S6 = 1536;
            c.RA = 2149374136;
            TE5_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S5 + 20);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S5 + 86, (ushort)(0));
            }
            else
            {
                mem.WriteU16(c.S5 + 86, (ushort)(0));
                c.S6 = 4294965760;
            }
            c.V0 = c.S6 << 16;
            c.S7 = (uint)(((int)c.V0) >> 16);
            c.A0 = c.S7;
            c.RA = 2149374172;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // Velocity is -64 times each of sin and cos.
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S5 + 8, c.V0);
            c.RA = 2149374192;
            SoTN_main.rcos(c, m);
            c.A0 = 4;
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.S5 + 12, c.V0);
            mem.WriteU16(c.S5 + 148, (ushort)(c.S6));
            // Calls through a function pointer read from a global word, with A0 = 4 and A1 = 6.
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = 6;
            c.RA = 2149374232;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(((int)c.V0) >> 16);
            // A result of -1 tail-calls func_801CE1B4 and returns. Nothing below runs on that
            // path.
            c.V0 = 4294967295;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                func_801CE1B4(c, m);
                return;
            }
            // The index is multiplied by 52 as ((a1*3)*4 + a1)*4, so index 2 gives an offset of
            // 104. The resulting record address is stored at +124, and the index is stored at
            // +100.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 27292;
            c.S4 = c.V0 + c.V1;
            c.A0 = c.S4;
            c.V0 = mem.ReadU32(c.S5 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S5 + 100, c.A1);
            mem.WriteU32(c.S5 + 124, c.S4);
            // Sets bit 0x800000 in the word at +52.
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S5 + 52, c.V0);
            c.RA = 2149374312;
            TE5_UnkPolyFunc2(c, m);
            c.S2 = 26;
            c.S1 = 368;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = 0 - c.S6;
            mem.WriteU16(c.S4 + 26, (ushort)(c.S2));
            mem.WriteU16(c.S4 + 14, (ushort)(c.S1));
            mem.WriteU16(c.V1 + 26, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S4);
            c.S3 = 24;
            mem.WriteU16(c.V0 + 28, (ushort)(c.S3));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = 64;
            mem.WriteU16(c.V1 + 30, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.S5 + 2);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.S5 + 6);
            c.A0 = c.S7;
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0));
            c.RA = 2149374400;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // Computes v - 8v and then shifts left by 3, which is -56 times sin. The cos line
            // below does the same.
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 << 3;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = 2149374428;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V0 = c.V0 - c.V1;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 << 3;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.V0 = mem.ReadU16(c.S5 + 36);
            c.S0 = 51;
            mem.WriteU16(c.S4 + 50, (ushort)(c.S0));
            mem.WriteU16(c.S4 + 38, (ushort)(c.V0));
            // The first word of each record is a link. Reading it twice skips over one record to
            // reach the next.
            c.S4 = mem.ReadU32(c.S4);
            c.S4 = mem.ReadU32(c.S4);
            c.A0 = c.S4;
            c.RA = 2149374484;
            TE5_UnkPolyFunc2(c, m);
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 26, (ushort)(c.S6));
            c.V0 = 2048;
            c.V1 = mem.ReadU32(c.S4);
            // The second primitive's +26 gets 2048 - S6, which is 512 or 3584.
            c.V0 = c.V0 - c.S6;
            mem.WriteU16(c.S4 + 26, (ushort)(c.S2));
            mem.WriteU16(c.S4 + 14, (ushort)(c.S1));
            mem.WriteU16(c.V1 + 26, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = 16;
            mem.WriteU16(c.V1 + 28, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 30, (ushort)(c.S3));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.S5 + 2);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.S5 + 6);
            c.A0 = c.S7;
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0));
            c.RA = 2149374580;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            c.V0 = 0 - c.V0;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.RA = 2149374604;
            SoTN_main.rcos(c, m);
            c.V0 = 0 - c.V0;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 << 6;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.V0 = mem.ReadU16(c.S5 + 36);
            mem.WriteU16(c.S4 + 50, (ushort)(c.S0));
            mem.WriteU16(c.S4 + 38, (ushort)(c.V0));
            c.S4 = mem.ReadU32(c.S4);
            c.S4 = mem.ReadU32(c.S4);
            // Every remaining record in the chain gets 8 at +50. The walk stops on a zero link,
            // and an empty remainder writes nothing.
            if (c.S4 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
            _L33_c0:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.S4 + 50, (ushort)(c.V0));
                c.S4 = mem.ReadU32(c.S4);
                if (c.S4 != 0) goto _L33_c0;
            }
            mem.WriteU32(c.S5 + 164, 0);
        L34:
            c.RA = 2149374688;
            func_801C1AA4(c, m);
            c.V0 = mem.ReadU16(c.S5 + 136);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S5 + 136, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S5 + 136);
            c.S4 = mem.ReadU32(c.S5 + 124);
            c.V0 = c.V0 & 1;
            // On even ticks, bit 8 of the first primitive's +30 flips, so it alternates on every
            // other tick.
            if (c.V0 == 0)
            {
                c.V1 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU16(c.V1 + 30);
                c.V0 = c.V0 ^ 8;
                mem.WriteU16(c.V1 + 30, (ushort)(c.V0));
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6488;
            c.A1 = c.S4;
            c.RA = 2149374764;
            TE5_UpdateAnimation(c, m);
            c.A0 = c.S4;
            c.RA = 2149374772;
            TE5_UnkPrimHelper(c, m);
            c.V1 = 1431633920;
            c.V0 = mem.ReadU16(c.S5 + 136);
            c.V1 = c.V1 | 21846;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0) >> 16);
            // Multiply-high by 0x55555556, minus the sign, gives the tick counter at +136 divided
            // by 3. Subtracting three times that quotient leaves the remainder, so the second
            // primitive's +30 steps only on every third tick. For example, 9 gives remainder 0 and
            // 7 gives remainder 1.
            long te5product3 = (long)((int)c.A0) * (long)((int)c.V1);
            c.LO = (uint)te5product3;
            c.HI = (uint)(te5product3 >> 32);
            c.S4 = mem.ReadU32(c.S4);
            c.V0 = (uint)(((int)c.V0) >> 31);
            c.S4 = mem.ReadU32(c.S4);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
            if (c.A0 == 0)
            {
                c.V1 = mem.ReadU32(c.S4);
                c.V0 = mem.ReadU16(c.V1 + 30);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.V1 + 30, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S5 + 136);
            c.V0 = c.V0 & 3;
            // Every fourth tick the second primitive's +28 is decremented. It is never taken below
            // 8, because values of 8 or less are left as they are.
            if (c.V0 == 0)
            {
                c.A0 = mem.ReadU32(c.S4);
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 28);
                c.V1 = c.V0;
                c.V0 = (uint)(((int)c.V0 < 9) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 - 1;
                }
                else
                {
                    c.V0 = c.V1 - 1;
                    mem.WriteU16(c.A0 + 28, (ushort)(c.V0));
                }
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6512;
            c.A1 = c.S4;
            c.RA = 2149374936;
            TE5_UpdateAnimation(c, m);
            c.A0 = c.S4;
            c.RA = 2149374944;
            TE5_UnkPrimHelper(c, m);
            // Calls through a global pointer with X and Y sign-extended and an out buffer at
            // SP+16. When bit 0 of the first word in the buffer is clear, this tail-calls
            // func_801CE1C4 and returns.
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S5 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S5 + 6);
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A3 = 0;
            c.RA = 2149374976;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                func_801CE1C4(c, m);
                return;
            }
            c.A0 = 2148007936;
            c.A0 = c.A0 - 11512;
            c.A1 = c.A0 + 6016;
            c.RA = 2149375012;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S5;
                c.A2 = c.S0;
                c.RA = 2149375036;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 19;
                mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
            }
            // Y is moved by the halfword 24 bytes into that buffer. The state advances, and sound
            // 1602 is sent through another global pointer before the tail call.
            c.V0 = mem.ReadU16(c.S5 + 6);
            c.V1 = mem.ReadU16(c.S5 + 44);
            c.A0 = mem.ReadU16(c.SP + 40);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 + c.A0;
            mem.WriteU16(c.S5 + 6, (ushort)(c.V0));
            mem.WriteU16(c.S5 + 44, (ushort)(c.V1));
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14632);
            c.A0 = 1602;
            c.RA = 2149375092;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            func_801CE1C4(c, m);
            return;
        L35:
            c.S4 = mem.ReadU32(c.S5 + 124);
            c.V1 = mem.ReadU32(c.S4);
            mem.WriteU8(c.S4 + 31, (byte)(0));
            mem.WriteU8(c.S4 + 19, (byte)(0));
            c.V0 = mem.ReadU16(c.S5 + 2);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S5 + 6);
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            // 196608 for the first primitive and 4294770688 (-196608) for the second give them
            // mirrored values at +12.
            c.V0 = 196608;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU32(c.V0 + 16, 0);
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 26, (ushort)(0));
            c.V0 = mem.ReadU32(c.S4);
            c.A2 = 32;
            mem.WriteU16(c.V0 + 28, (ushort)(c.A2));
            c.V0 = mem.ReadU32(c.S4);
            c.A1 = 16;
            mem.WriteU16(c.V0 + 30, (ushort)(c.A1));
            c.A0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.A0 + 30);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(((int)c.V0) >> 16);
            // Adding the sign bit before the arithmetic shift halves toward zero. For example, 16
            // gives 8 and -3 gives -1.
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(((int)c.V1) >> 1);
            mem.WriteU16(c.A0 + 44, (ushort)(c.V1));
            c.S4 = mem.ReadU32(c.S4);
            c.S4 = mem.ReadU32(c.S4);
            c.V1 = mem.ReadU32(c.S4);
            mem.WriteU8(c.S4 + 31, (byte)(0));
            mem.WriteU8(c.S4 + 19, (byte)(0));
            c.V0 = mem.ReadU16(c.S5 + 2);
            mem.WriteU16(c.V1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S5 + 6);
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.V1 + 10, (ushort)(c.V0));
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = 4294770688;
            mem.WriteU32(c.V1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU32(c.V0 + 16, 0);
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 26, (ushort)(0));
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 28, (ushort)(c.A2));
            c.V0 = mem.ReadU32(c.S4);
            mem.WriteU16(c.V0 + 30, (ushort)(c.A1));
            c.A0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.A0 + 30);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(((int)c.V0) >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(((int)c.V1) >> 1);
            mem.WriteU16(c.A0 + 44, (ushort)(c.V1));
            c.S4 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.S5 + 44);
            c.S4 = mem.ReadU32(c.S4);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S5 + 44, (ushort)(c.V0));
            // The record after the two primitives is saved at +164.
            mem.WriteU32(c.S5 + 164, c.S4);
        L36:
            c.S4 = mem.ReadU32(c.S5 + 124);
            c.A0 = c.S4;
            c.RA = 2149375440;
            TE5_UnkPrimHelper(c, m);
            c.S0 = 2149056512;
            c.S0 = c.S0 + 6540;
            c.A0 = c.S0;
            c.A1 = c.S4;
            c.RA = 2149375460;
            TE5_UpdateAnimation(c, m);
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU32(c.V1 + 12);
            // Tail-calls into SoTN_no2 with the primitive data just updated. This case does not
            // restore a frame itself.
            SoTN_no2.EntitySpectralSword_no2(c, m);
        }
#endif
    }
}
