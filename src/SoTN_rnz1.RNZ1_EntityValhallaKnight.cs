/*
 * Runs one frame of a step-driven entity whose record address arrives in A0, plus the per-frame
 * routine for the two companion entities it creates. RNZ1_EntityValhallaKnight saves its
 * callee-saved registers in a 64-byte stack frame and branches on the halfword step at offset 44
 * and its sub-step at 46. Most of its paths end by picking a 4-byte record from the selector at
 * offset 86 and using it to fill offsets 16, 18, 70 and 71. In step 0 it creates two entities of
 * id 63 in the next two 188-byte slots and tags them 0 and 1 at their offset 48.
 * func_801BBB34_rnz1 uses that tag to step back to the parent, copies the parent's side flag and
 * position words, and applies the same record layout chosen from the parent's offset 86. Step 6
 * spawns two bursts of entities and destroys the parent; each companion destroys itself whenever
 * the halfword at the parent's offset 38 is not 0x3E.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rnz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNZ1_EntityValhallaKnight(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; /* Provides U8/U16/U32 read/write on addresses */
            // Reserves 64 bytes. The saved S registers and RA occupy offsets 40 to 60, and offsets
            // 16, 20 and 24 carry the extra arguments for RNZ1_EntityGreyPuffSpawner. The exit at
            // L20 restores everything saved here.
            c.SP = c.SP - 64;
            mem.WriteU32((((uint)((int)(c.SP + 48)))), c.S2);
            // S2 keeps the entity address for the whole call, because A0 is reused as an argument
            // register for every callee.
            c.S2 = c.A0;
            mem.WriteU32((((uint)((int)(c.SP + 60)))), c.RA);
            mem.WriteU32((((uint)((int)(c.SP + 56)))), c.S4);
            mem.WriteU32((((uint)((int)(c.SP + 52)))), c.S3);
            mem.WriteU32((((uint)((int)(c.SP + 44)))), c.S1);
            mem.WriteU32((((uint)((int)(c.SP + 40)))), c.S0);
            // When bit 0x100 of the word at offset 52 is set, func_801B0EF8 runs with 6 before the
            // step is read. Any change that call makes to offset 44 therefore takes effect on this
            // same frame.
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                c.A0 = 6;
                c.RA = 0x801BB384U;
                func_801B0EF8(c, m);
            }
            // Branches on the step. 0 goes to L0, 1 to L1, 2 to L2, 3 to the block after this
            // if/else, 5 to L4, 6 to L17 and 255 to L18. Step 4, and any value not listed, goes
            // straight to L19. The slt results set along the way only steer the comparisons that
            // follow.
            c.V1 = mem.ReadU16(c.S2 + 44);
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                        goto L1;
                    }
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 == 0)
                        goto L2;
                    if (c.V1 != 0)
                        goto L19;
                    goto L0;
                }
                c.V0 = 6;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                    goto L17;
                }
                c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    if (c.V1 != c.V0)
                        goto L19;
                    goto L4;
                }
                c.V0 = 255;
                if (c.V1 != c.V0)
                    goto L19;
                goto L18;
            L0:
                c.A0 = 2149056512;
                c.A0 = (uint)((uint)c.A0 + 3084);
                // S1 is the next entity slot. The companions go to +188 and +376, which is what
                // lets func_801BBB34_rnz1 find this entity by subtracting 188 times their tag.
                c.S1 = (uint)((uint)c.S2 + 188);
                c.RA = 0x801BB404U;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 63;
                c.S0 = 1;
                mem.WriteU16(c.S2 + 86, (ushort)c.S0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 12430);
                c.V1 = mem.ReadU16(c.S2 + 2);
                c.A1 = c.S1;
                c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                mem.WriteU16(c.S2 + 132, (ushort)c.V0);
                c.RA = 0x801BB42CU;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 63;
                c.A1 = (uint)((uint)c.S2 + 376);
                // Offset 236 is the first companion's offset 48 (188 + 48) and receives tag 0.
                // Offset 424 further down is the second companion's offset 48 (376 + 48) and
                // receives tag 1. Offset 96 keeps the first companion's address, and offset 92 is
                // cleared.
                mem.WriteU16(c.S2 + 236, 0);
                mem.WriteU32(c.S2 + 96, c.S1);
                mem.WriteU32(c.S2 + 92, 0);
                c.RA = 0x801BB444U;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                mem.WriteU16(c.S2 + 424, (ushort)c.S0);
            // Step 1, also entered directly from step 0 on the same frame. The routine at
            // 0x801B06C8 runs with the data at 0x80180000 + 8108. Only when bit 0 of its result is
            // set does the entity take the side from RNZ1_GetSideToPlayer and go on to L16.
            L1:
                c.A0 = 2149056512;
                c.A0 = (uint)((uint)c.A0 + 8108);
                c.RA = 0x801BB458U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B06C8U);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                    goto L19;
                c.RA = 0x801BB46CU;
                RNZ1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                // Offset 20 holds a 0/1 side flag. It chooses the sign of every horizontal speed
                // and spawn offset below, and step 3 flips it with XOR.
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                goto L16;
            L2:
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 != 0)
                {
                    c.V1 = 128;
                }
                else
                {
                    c.V1 = 128;
                    c.V0 = mem.ReadU16(c.S2 + 46);
                    mem.WriteU16(c.S2 + 128, (ushort)c.V1);
                    c.V0 = (uint)((uint)c.V0 + 1);
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                c.A0 = 2149056512;
                c.A0 = (uint)((uint)c.A0 + 8144);
                c.A1 = c.S2;
                c.RA = 0x801BB4A8U;
                // Sound 0x719 is played only on frames where RNZ1_AnimateEntity returns zero.
                RNZ1_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = 0x719;
                    c.RA = 0x801BB4B8U;
                    RNZ1_PlaySfxPositional(c, m);
                }
                c.A0 = 2149056512;
                c.A0 = (uint)((uint)c.A0 + 8124);
                c.RA = 0x801BB4C8U;
                // The result of RNZ1_UnkCollisionFunc2 is kept in A0 for the 0x80 test further
                // down.
                RNZ1_UnkCollisionFunc2(c, m);
                c.V1 = mem.ReadU16(c.S2 + 20);
                c.A0 = c.V0;
                // The word at 8 becomes 0x28000 when the side flag is 0 and 0xFFFD8000 otherwise.
                // Read as 16.16 fixed point, these are +2.5 and -2.5.
                if (c.V1 == 0)
                {
                    c.V0 = 0x20000;
                }
                else
                {
                    c.V0 = 0x20000;
                    c.V0 = 0xFFFD0000;
                }
                c.V0 = c.V0 | 0x8000;
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = 0x80;
                // A collision result of exactly 0x80 calls func_801B0EF8 with 5 and moves the
                // sub-step to 2.
                if (c.A0 == c.V0)
                {
                    c.A0 = 5;
                    c.RA = 0x801BB4F8U;
                    func_801B0EF8(c, m);
                    c.V0 = 2;
                    mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                }
                // Travel test shared with step 5. The current coordinate is the signed halfword at
                // 2 plus the signed global at 0x80070000 + 12430. For side 1, L8 computes start
                // minus current; for side 0, L9 computes current minus start.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
                c.V1 = 0x80070000;
                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
                c.A0 = mem.ReadU16(c.S2 + 20);
                if (c.A0 != 0)
                {
                    c.V1 = (uint)((uint)c.V0 + (uint)c.V1);
                    goto L8;
                }
                c.V1 = (uint)((uint)c.V0 + (uint)c.V1);
                goto L9;
            }
            // Step 3. On its first frame (sub-step 0) it plays sound 0x718 and advances the
            // sub-step, so the sound is not repeated.
            c.V0 = mem.ReadU16(c.S2 + 46);
            if (c.V0 == 0)
            {
                c.A0 = 0x718;
                c.RA = 0x801BB53CU;
                RNZ1_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S2 + 46);
                c.V0 = (uint)((uint)c.V0 + 1);
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8124);
            c.RA = 0x801BB55CU;
            RNZ1_UnkCollisionFunc2(c, m);
            // Slows the speed at 8 by a thirty-second each frame. Adding 31 before the arithmetic
            // shift makes the division round toward zero for negative values. For example, 163840
            // loses 5120 and becomes 158720, and -100 loses -3 and becomes -97 (without the 31 it
            // would lose -4).
            c.A0 = mem.ReadU32(c.S2 + 8);
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = (uint)((uint)c.A0 + 31);
            }
            c.V0 = (uint)(int)((int)c.V0 >> 5);
            // Grey puffs are spawned only while the signed halfword at 82 is zero. The side flag
            // mirrors the arguments: side 0 passes 4 in A3 and -4 at SP+24, side 1 passes -4 and
            // 4. The remaining arguments are fixed: A1 = 5, A2 = 3, 40 at SP+16 and 0 at SP+20.
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 82);
            c.V0 = (uint)((uint)c.A0 - (uint)c.V0);
            if (c.V1 != 0)
            {
                mem.WriteU32(c.S2 + 8, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                if (c.V0 == 0)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = 5;
                    c.A2 = 3;
                    c.A3 = 0xFFFFFFFC;
                    c.V0 = 40;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.V0 = 4;
                    goto L3;
                }
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 4;
                c.V0 = 40;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 0xFFFFFFFC;
            L3:
                mem.WriteU32(c.SP + 20, 0);
                mem.WriteU32(c.SP + 24, c.V0);
                c.RA = 0x801BB5D4U;
                RNZ1_EntityGreyPuffSpawner(c, m);
            }
            // Step 3 continues only on a frame where this animation returns zero. The side flag is
            // then flipped and the next move is chosen.
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8156);
            c.A1 = c.S2;
            c.RA = 0x801BB5E4U;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0)
                goto L19;
            c.V0 = mem.ReadU16(c.S2 + 20);
            c.V0 = c.V0 ^ 1;
            mem.WriteU16(c.S2 + 20, (ushort)c.V0);
            // If the word at 0x80070000 + 13284 is zero, or the player is 128 or more away on X,
            // selector 86 becomes 6 and L16 calls func_801B0EF8 with 2. Otherwise selector 86
            // becomes 1 and func_801B0EF8 runs with 5.
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13284);
            if (c.V0 == 0)
            {
                c.V0 = 6;
            }
            else
            {
                c.V0 = 6;
                c.RA = 0x801BB618U;
                RNZ1_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                    c.A0 = 5;
                    c.RA = 0x801BB630U;
                    func_801B0EF8(c, m);
                    goto L19;
                }
                c.V0 = 6;
            }
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            goto L16;
        L4:
            c.V1 = mem.ReadU16(c.S2 + 46);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L19;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = (uint)((uint)c.At + (uint)c.V0);
            c.V0 = mem.ReadU32(c.At + 25208);
            {
                // The address read from the table is matched against the six labels below. An
                // address outside this set is called through the dispatcher, and the method
                // returns right away.
                uint target = c.V0;
                var isMatch = target == 0x801BB670U;
                if (isMatch) goto L5;
                isMatch = target == 0x801BB6A0U;
                if (isMatch) goto L6;
                isMatch = target == 0x801BB754U;
                if (isMatch) goto L11;
                isMatch = target == 0x801BB788U;
                if (isMatch) goto L12;
                isMatch = target == 0x801BB7E4U;
                if (isMatch) goto L13;
                isMatch = target == 0x801BB890U;
                if (isMatch) goto L15;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
        L5:
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFD0000;
            }
            else
            {
                c.V0 = 0xFFFD0000;
                c.V0 = 0x20000;
            }
            c.V0 = c.V0 | 0x8000;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 0x10;
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            c.V0 = (uint)((uint)c.V0 + 1);
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        L6:
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8132);
            c.A1 = c.S2;
            c.RA = 0x801BB6B0U;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 0x719;
                c.RA = 0x801BB6C0U;
                RNZ1_PlaySfxPositional(c, m);
            }
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8124);
            c.RA = 0x801BB6D0U;
            RNZ1_UnkCollisionFunc2(c, m);
            // While the countdown at 128 is nonzero it is decremented. Once it reaches zero, a
            // player X distance under 0x50 sets the sub-step back to 2. The travel test at L7
            // follows in both cases.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 128);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.RA = 0x801BB6E8U;
                RNZ1_GetDistanceToPlayerX(c, m);
                c.V0 = (uint)((int)c.V0 < 0x50 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 2;
                    goto L7;
                }
                c.V0 = 2;
                mem.WriteU16(c.S2 + 46, (ushort)c.V0);
                goto L7;
            }
            c.V0 = (uint)((uint)c.V1 - 1);
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
        L7:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 2);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12430);
            c.A0 = mem.ReadU16(c.S2 + 20);
            if (c.A0 == 0)
            {
                c.V1 = (uint)((uint)c.V0 + (uint)c.V1);
                goto L9;
            }
            c.V1 = (uint)((uint)c.V0 + (uint)c.V1);
        L8:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V1 = (uint)((uint)c.V0 - (uint)c.V1);
            goto L10;
        L9:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V1 = (uint)((uint)c.V1 - (uint)c.V0);
        L10:
            c.V0 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
            if (c.V0 != 0)
                goto L19;
            c.A0 = 3;
            c.RA = 0x801BB74CU;
            func_801B0EF8(c, m);
            goto L19;
        L11:
            c.V1 = mem.ReadU16(c.S2 + 20);
            c.V0 = 0xFFFD0000;
            mem.WriteU32(c.S2 + 12, c.V0);
            if (c.V1 == 0)
            {
                c.V0 = 0x30000;
            }
            else
            {
                c.V0 = 0x30000;
                c.V0 = 0xFFFC0000;
            }
            c.V0 = c.V0 | 0x8000;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46);
            c.V1 = 0xF;
            mem.WriteU16(c.S2 + 86, (ushort)c.V1);
            c.V0 = (uint)((uint)c.V0 + 1);
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
        L12:
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8108);
            c.RA = 0x801BB798U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B06C8U);
            c.V1 = 0xFFFF0000;
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.V1 = c.V1 | 0x4000;
            c.V0 = (uint)((uint)c.V0 - (uint)0x2800);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                mem.WriteU32(c.S2 + 12, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 12, c.V0);
                c.V0 = 0x10;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S2 + 12);
            c.V0 = 0xC000;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = 0x11;
                goto L19;
            }
            c.V1 = 0x11;
            c.V0 = mem.ReadU16(c.S2 + 46);
            mem.WriteU16(c.S2 + 86, (ushort)c.V1);
            c.V0 = (uint)((uint)c.V0 + 1);
            mem.WriteU16(c.S2 + 46, (ushort)c.V0);
            goto L19;
        L13:
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8108);
            c.RA = 0x801BB7F4U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B06C8U);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
                goto L19;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x647;
            c.RA = 0x801BB814U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 == 0)
            {
                c.A0 = c.S2;
            }
            else
            {
                c.A0 = c.S2;
                c.A1 = 5;
                c.A2 = 3;
                c.A3 = 0xFFFFFFFC;
                c.V0 = 40;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = 4;
                goto L14;
            }
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 4;
            c.V0 = 40;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 0xFFFFFFFC;
        L14:
            mem.WriteU32(c.SP + 20, 0);
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801BB864U;
            RNZ1_EntityGreyPuffSpawner(c, m);
            c.V0 = mem.ReadU16(c.S2 + 20);
            if (c.V0 != 0)
            {
                c.V0 = 0xFFFD0000;
            }
            else
            {
                c.V0 = 0xFFFD0000;
                c.V0 = 0x20000;
            }
            c.V0 = c.V0 | 0x8000;
            mem.WriteU32(c.S2 + 8, c.V0);
            c.A0 = 5;
            c.RA = 0x801BB888U;
            func_801B0F18(c, m);
            goto L19;
        L15:
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8124);
            c.RA = 0x801BB8A0U;
            RNZ1_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512;
            c.A0 = (uint)((uint)c.A0 + 8168);
            c.A1 = c.S2;
            c.RA = 0x801BB8B0U;
            RNZ1_AnimateEntity(c, m);
            if (c.V0 != 0)
                goto L19;
        L16:
            c.A0 = 2;
            c.RA = 0x801BB8C0U;
            func_801B0EF8(c, m);
            goto L19;
        L17:
            c.S0 = 0;
            c.S4 = 0x80080000;
            c.S4 = (uint)((uint)c.S4 - 10152);
            c.S3 = 0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = (uint)((uint)c.S4 + 6016);
                c.RA = 0x801BB8E4U;
                RNZ1_AllocEntity(c, m);
                c.S1 = c.V0;
                // A failed allocation (S1 zero) still uses up one of the three iterations, so
                // fewer than three entities may appear.
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 0x801BB8FCU;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.At = 2149056512;
                        c.At = (uint)((uint)c.At + (uint)c.S3);
                        c.V1 = mem.ReadU16(c.At + 8312);
                        c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S1 + 2);
                        c.At = 2149056512;
                        c.At = (uint)((uint)c.At + (uint)c.S3);
                        c.V1 = mem.ReadU16(c.At + 8312);
                        c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
                    }
                    mem.WriteU16(c.S1 + 2, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 6);
                    c.At = 2149056512;
                    c.At = (uint)((uint)c.At + (uint)c.S3);
                    c.A0 = mem.ReadU16(c.At + 8314);
                    c.V1 = 3;
                    mem.WriteU16(c.S1 + 48, (ushort)c.V1);
                    c.V0 = (uint)((uint)c.V0 + (uint)c.A0);
                    mem.WriteU16(c.S1 + 6, (ushort)c.V0);
                }
                c.S0 = (uint)((uint)c.S0 + 1);
                c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.S3 = (uint)((uint)c.S3 + 4);
            }
            c.S3 = (uint)((uint)c.S3 + 4);
            // Second burst: up to thirteen entities of id 64, numbered 0 to 12 at offset 48. Each
            // copies the side flag and the words at 8 and 12 from this entity, and a failed
            // allocation again uses up an index.
            c.S0 = 0;
            c.S3 = 0x80080000;
            c.S3 = (uint)((uint)c.S3 - 10152);
            c.A0 = c.S3;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = (uint)((uint)c.S3 + 6016);
                c.RA = 0x801BB988U;
                RNZ1_AllocEntity(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 64;
                }
                else
                {
                    c.A0 = 64;
                    c.A1 = c.S2;
                    c.A2 = c.S1;
                    c.RA = 0x801BB9A0U;
                    RNZ1_CreateEntityFromEntity(c, m);
                    mem.WriteU16(c.S1 + 48, (ushort)c.S0);
                    c.V0 = mem.ReadU16(c.S2 + 20);
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S2 + 8);
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = mem.ReadU32(c.S2 + 12);
                    mem.WriteU32(c.S1 + 12, c.V0);
                }
                c.S0 = (uint)((uint)c.S0 + 1);
                c.V0 = (uint)((int)c.S0 < 13 ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // After both bursts, the function stored at 0x8003C7DC is called with 0x654 and the
            // entity is destroyed. The jump to L20 skips the record update at L19 for the
            // destroyed entity.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x654;
            c.RA = 0x801BB9ECU;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2;
            c.RA = 0x801BB9F4U;
            DestroyEntity_rnz1(c, m);
            goto L20;
        L18:
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 86);
            c.A0 = 0x801A0000;
            c.A0 = (uint)((uint)c.A0 + 25192);
            c.RA = 0x801BBA10U;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            // Bit 128 raises the selector by one and bit 32 lowers it by one. Offsets 48 and 46
            // latch each bit, so a held bit changes the selector only once, and each latch clears
            // when its bit drops. While bit 128 stays latched, the code jumps to L19 and the
            // bit-32 check is not reached that frame.
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 128;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 48);
                if (c.V0 != 0)
                    goto L19;
                c.V0 = mem.ReadU16(c.S2 + 86);
                c.V1 = mem.ReadU16(c.S2 + 48);
                c.V0 = (uint)((uint)c.V0 + 1);
                c.V1 = c.V1 | 1;
                mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                mem.WriteU16(c.S2 + 48, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S2 + 48, 0);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 32;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 86);
                    c.V1 = mem.ReadU16(c.S2 + 46);
                    c.V0 = (uint)((uint)c.V0 - 1);
                    c.V1 = c.V1 | 1;
                    mem.WriteU16(c.S2 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S2 + 46, (ushort)c.V1);
                }
            }
            else
            {
                mem.WriteU16(c.S2 + 46, 0);
            }
        L19:
            c.A0 = mem.ReadU16(c.S2 + 86);
            c.V1 = 2149056512;
            c.V1 = (uint)((uint)c.V1 + 8184);
            c.V0 = (uint)((uint)c.A0 - 0xB);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((uint)c.A0 - 0xD);
            }
            else
            {
                c.V0 = (uint)((uint)c.A0 - 0xD);
                c.V1 = (uint)((uint)c.V1 + 4);
            }
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = (uint)((uint)c.V1 + 8);
            }
            // The first two bytes are sign-extended into the halfwords at 16 and 18, and the last
            // two are copied unchanged to 70 and 71.
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (uint)((uint)c.V1 + 1);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)(int)((int)c.V0 >> 24);
            mem.WriteU16(c.S2 + 16, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = (uint)((uint)c.V1 + 1);
            c.V0 = c.V0 << 24;
            c.V0 = (uint)(int)((int)c.V0 >> 24);
            mem.WriteU16(c.S2 + 18, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1);
            mem.WriteU8(c.S2 + 70, (byte)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 1);
            mem.WriteU8(c.S2 + 71, (byte)c.V0);
        L20:
            c.RA = mem.ReadU32(c.SP + 60);
            c.S4 = mem.ReadU32(c.SP + 56);
            c.S3 = mem.ReadU32(c.SP + 52);
            c.S2 = mem.ReadU32(c.SP + 48);
            c.S1 = mem.ReadU32(c.SP + 44);
            c.S0 = mem.ReadU32(c.SP + 40);
            c.SP = c.SP + 64;
        }
        
        /// <summary>
        /// Runs each frame for one of the two companions, with the companion's own address in A0.
        /// Everything it needs from its parent is reached through the tag at offset 48.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801BBB34_rnz1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; /* Provides U8/U16/U32 read/write on addresses */
            // Saves S0 and RA in a 24-byte frame. S0 holds the companion's own address throughout.
            c.SP = c.SP - 24;
            mem.WriteU32((((uint)((int)(c.SP + 16)))), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((((uint)((int)(c.SP + 20)))), c.RA);
            // At step 0 the companion is initialized from one of two data blocks, chosen by its
            // tag: 3108 for tag 0 and 3120 for any other tag. Tag 0 also stores the address 188
            // bytes before itself at 92 and 96; that address is the parent, since tag 0 sits in
            // the first slot after it.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 48);
                if (c.V0 != 0)
                {
                    c.A0 = 2149056512;
                    c.A0 = (uint)((uint)c.A0 + 3120);
                    c.RA = 0x801BBB74U;
                    RNZ1_InitializeEntity(c, m);
                }
                else
                {
                    c.A0 = 2149056512;
                    c.A0 = (uint)((uint)c.A0 + 3108);
                    c.RA = 0x801BBB8CU;
                    RNZ1_InitializeEntity(c, m);
                    c.V0 = (uint)((uint)c.S0 - 188);
                    mem.WriteU32(c.S0 + 92, c.V0);
                    mem.WriteU32(c.S0 + 96, c.V0);
                }
            }
            // Builds tag times 188 with shifts: ((t*3)<<4 - t)<<2. For tag 1 this gives 3, 48, 47
            // and then 188. A0 = self - 188t therefore lands one slot after the parent for either
            // companion, so A0 - 188 is the parent.
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = (uint)((uint)c.V0 - (uint)c.V1);
            c.V0 = c.V0 << 2;
            c.A0 = (uint)((uint)c.S0 - (uint)c.V0);
            // If the parent's halfword at 38 (A0 - 150) is not 0x3E, the companion destroys
            // itself. Otherwise it follows the parent.
            c.V1 = mem.ReadU16(c.A0 - 150);
            c.V0 = 0x3E;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801BBBD0U;
                DestroyEntity_rnz1(c, m);
            }
            else
            {
                // Copies the parent's side flag (offset 20) and both position words (offsets 0 and
                // 4), and loads the parent's signed selector at 86 into A1.
                c.V0 = mem.ReadU16(c.A0 - 168);
                c.A1 = (uint)(short)mem.ReadU16(c.A0 - 102);
                c.V1 = mem.ReadU16(c.S0 + 48);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.A0 - 188);
                mem.WriteU32(c.S0, c.V0);
                c.V0 = mem.ReadU32(c.A0 - 184);
                // Tag 0 indexes the byte table at 0x80180000 + 8252 with the selector and uses the
                // records at 8216; other tags use 8292 and 8272. The byte is scaled by 4 to
                // address a record, so a table byte of 3 selects base + 12.
                if (c.V1 == 0)
                {
                    mem.WriteU32(c.S0 + 4, c.V0);
                }
                else
                {
                    mem.WriteU32(c.S0 + 4, c.V0);
                    c.At = 2149056512;
                    c.At = (uint)((uint)c.At + (uint)c.A1);
                    c.V0 = mem.ReadU8(c.At + 8292);
                    c.V1 = 2149056512;
                    c.V1 = (uint)((uint)c.V1 + 8272);
                    c.V0 = c.V0 << 2;
                    goto L0;
                }
                c.At = 2149056512;
                c.At = (uint)((uint)c.At + (uint)c.A1);
                c.V0 = mem.ReadU8(c.At + 8252);
                c.V1 = 2149056512;
                c.V1 = (uint)((uint)c.V1 + 8216);
                c.V0 = c.V0 << 2;
            L0:
                c.V1 = (uint)((uint)c.V0 + (uint)c.V1);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = (uint)((uint)c.V1 + 1);
                c.V0 = c.V0 << 24;
                c.V0 = (uint)(int)((int)c.V0 >> 24);
                mem.WriteU16(c.S0 + 16, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.V1);
                c.V1 = (uint)((uint)c.V1 + 1);
                c.V0 = c.V0 << 24;
                c.V0 = (uint)(int)((int)c.V0 >> 24);
                mem.WriteU16(c.S0 + 18, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.V1);
                mem.WriteU8(c.S0 + 70, (byte)c.V0);
                c.V0 = mem.ReadU8(c.V1 + 1);
                mem.WriteU8(c.S0 + 71, (byte)c.V0);
            }
            // Restores S0 and RA and releases the 24-byte frame.
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
