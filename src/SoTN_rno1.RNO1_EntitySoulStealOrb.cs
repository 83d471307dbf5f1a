/*
 * Runs three per-call entity routines. Each takes an entity's address in A0, reads and writes that
 * entity through PSMemory, and picks its work from the halfword step at +44: step 0 runs setup,
 * only the first two methods have a step 1 update, and any other step returns at once. The first
 * two get a signed 16-bit slot number from an indirect routine, keep it at +100, and reach 52-byte
 * blocks by multiplying the slot by 52; a slot of -1 destroys the entity instead. Both also use
 * the global halfword at 0x80070000+0x2F76, which only a caller that finds it clear sets, writing
 * 8 beside it. Every method saves its callee-saved registers and RA in a private stack frame and
 * restores them at one exit label.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_rno1 {
        /// <summary>
        /// Keeps the entity address in S1 for the whole call. Step 0 reserves a slot and aims the
        /// entity at the target stored at 0x80070000+0x33D8, with a random offset. Step 1 counts
        /// calls, steers toward that target, moves, animates, and rewrites the corner values of the
        /// slot's 52-byte block from a per-frame table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntitySoulStealOrb(CpuContext c, IMemory m) {
            // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24; the exit label reads
            // them back from the same offsets, so the two must stay in step.
            c.SP += unchecked((uint)-32);
            ((PSMemory)m).WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 24U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 16U, c.S0);
            // Step 1 jumps to the update with V1 already set to 16, the count compared against
            // +130 there; step 0 falls through to setup, and any other step goes straight to the
            // exit.
            c.V1 = ((PSMemory)m).ReadU16(c.S1 + 44U);
            if (c.V1 == 0U) {
                c.V0 = (uint)((int)1);
            } else {
                c.V0 = (uint)((int)1);
                if (c.V1 == c.V0) {
                    c.V1 = (uint)((int)16);
                    goto L_801AC550;
                }
                c.V1 = (uint)((int)16);
                goto L_801AC80C;
            }
            // The indirect routine's address is read from a fixed global word at 0x80040000-0x3848
            // and called with A0=4 and A1=1. Its result is narrowed to a signed 16-bit slot, so
            // 0xFFFF reads as -1 and sends the entity to destruction.
            c.A0 = (uint)((int)4);
            c.V0 = unchecked(unchecked((uint)((int)2147745792)) + unchecked((uint)((int)0xFFFFC7B8)));
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 0U);
            c.A1 = (uint)((int)1);
            c.RA = 2149266528U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)((int)0xFFFFFFFF));
            if (c.S0 == c.V0) { if (true) goto L_801AC5C4; }
            // RNO1_InitializeEntity gets a fixed descriptor address in A0; A0 and A1 are then
            // reloaded for the angle call further down.
            c.A0 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x670));
            c.RA = 2149266564U;
            RNO1_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x33D8));
            // The shifts and adds build slot*52 (2s, 3s, 12s, 13s, 52s). For slot 3 this gives
            // 156, so the halfword 8 lands at offset 28702 from 0x80080000+156.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = (uint)((int)8);
            c.At = unchecked((uint)((int)2148007936));
            c.At = c.At + c.V0;
            ((PSMemory)m).WriteU16(c.At + 28702U, (ushort)c.V1);
            // Sets bit 0x800000 in the word at +52 and keeps its other bits. Also records the slot
            // at +100 so step 1 can find the same block.
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 52U);
            c.V1 = unchecked((uint)((int)0x800000));
            ((PSMemory)m).WriteU32(c.S1 + 100U, c.S0);
            ((PSMemory)m).WriteU16(c.S1 + 84U, (ushort)0);
            c.V0 = c.V0 | c.V1;
            ((PSMemory)m).WriteU32(c.S1 + 52U, c.V0);
            c.RA = 2149266640U;
            // The angle from the entity to the target at 0x80070000+0x33D8 becomes the base
            // heading, kept in S0.
            RNO1_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0;
            // Chooses which way to bend the heading. A2 is 1 when the signed halfword at +6 is
            // below 113. A1 ends equal to A2 when +2 is below the target's halfword at 0x33DA,
            // otherwise its inverse. For example, +2 below the target with +6 at 100 gives A1=1,
            // so the table value is subtracted.
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 6U);
            c.A0 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x33DA));
            c.A0 = (uint)(short)((PSMemory)m).ReadU16(c.A0 + 0U);
            c.A2 = (uint)((int)c.V1 < (int)113 ? 1 : 0);
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 2U);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V1 == 0U) { if (true) goto L_801AC62C; }
            c.A1 = (uint)(c.A2 ^ 1u);
            c.A1 = (uint)((int)c.A2);
            goto L_801AC638;
    L_801AC62C:
            c.A1 = (uint)(c.A2 ^ 1u);
    L_801AC638:
            c.V0 = c.A1 & 65535u;
            // Both branches draw a random index 0..7 and read a halfword from the 8-entry table at
            // 0x80180000+6148. A nonzero A1 subtracts that value from the heading; zero adds it.
            if (c.V0 == 0U) { if (true) goto L_801AC678; }
            c.RA = 2149266704U;
            Random_rno1(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = unchecked((uint)((int)2149056512));
            c.At = c.At + c.V0;
            c.V0 = ((PSMemory)m).ReadU16(c.At + 6148U);
            c.V0 = c.S0 - c.V0;
            goto L_801AC694;
    L_801AC678:
            c.RA = 2149266740U;
            Random_rno1(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = unchecked((uint)((int)2149056512));
            c.At = c.At + c.V0;
            c.V0 = ((PSMemory)m).ReadU16(c.At + 6148U);
            c.V0 = c.V0 + c.S0;
    L_801AC694:
            ((PSMemory)m).WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = (uint)((int)1024);
            ((PSMemory)m).WriteU16(c.S1 + 128U, (ushort)c.V0);
            ((PSMemory)m).WriteU16(c.S1 + 126U, (ushort)0);
            ((PSMemory)m).WriteU16(c.S1 + 60U, (ushort)0);
            goto L_801AC80C;
    // Step 1 counts its calls in +130. The count is sign-extended, and only an exact match with 16
    // writes 1 to +60.
    L_801AC550:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 130U);
            c.V0 = c.V0 + 1u;
            ((PSMemory)m).WriteU16(c.S1 + 130U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) { if (true) goto L_801AC57C; }
            c.V0 = (uint)((int)1);
            ((PSMemory)m).WriteU16(c.S1 + 60U, (ushort)c.V0);
    L_801AC57C:
            c.V0 = ((PSMemory)m).ReadU8(c.S1 + 72U);
            if (c.V0 == 0U) { if (true) goto L_801AC620; }
            c.V1 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x2F76));
            c.V0 = ((PSMemory)m).ReadU16(c.V1 + 0U);
            if (c.V0 != 0U) {
                c.V0 = (uint)((int)1);
            } else {
                c.V0 = (uint)((int)1);
                ((PSMemory)m).WriteU16(c.V1 + 0U, (ushort)c.V0);
                c.V0 = (uint)((int)8);
                c.At = unchecked((uint)((int)2147942400));
                ((PSMemory)m).WriteU16(c.At + 12152U, (ushort)c.V0);
            }
    // Shared destroy path, also reached from setup when no slot was obtained.
    L_801AC5C4:
            c.A0 = c.S1;
            c.RA = 2149266892U;
            DestroyEntity_rno1(c, m);
            goto L_801AC80C;
    // While the signed halfword at +26 is below 256, +28 grows by 16 and +26 takes the same value,
    // so both climb together in steps of 16.
    L_801AC620:
            c.V0 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 26U);
            c.V0 = (uint)((int)c.V0 < (int)256 ? 1 : 0);
            if (c.V0 == 0U) { if (true) goto L_801AC6C8; }
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 28U);
            c.V0 = c.V0 + 16u;
            ((PSMemory)m).WriteU16(c.S1 + 28U, (ushort)c.V0);
            ((PSMemory)m).WriteU16(c.S1 + 26U, (ushort)c.V0);
    // +126 grows by 2 per call until it reaches 512, and +128 by 4 until 2048. From their setup
    // values of 0 and 1024, both reach their caps after 256 calls.
    L_801AC6C8:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.V0 = (uint)((int)c.V0 < 512 ? 1 : 0);
            if (c.V0 == 0U) { if (true) goto L_801AC6E8; }
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.V0 = c.V0 + 2u;
            ((PSMemory)m).WriteU16(c.S1 + 126U, (ushort)c.V0);
    L_801AC6E8:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 128U);
            c.V0 = (uint)((int)c.V0 < 2048 ? 1 : 0);
            if (c.V0 == 0U) { if (true) goto L_801AC708; }
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 128U);
            c.V0 = c.V0 + 4u;
            ((PSMemory)m).WriteU16(c.S1 + 128U, (ushort)c.V0);
    L_801AC708:
            c.A1 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x33D8));
            c.A0 = c.S1;
            c.RA = 2149267028U;
            RNO1_GetAngleBetweenEntities(c, m);
            c.A0 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.A1 = ((PSMemory)m).ReadU16(c.S1 + 124U);
            c.A2 = c.V0 & 65535u;
            c.RA = 2149267044U;
            RNO1_GetNormalizedAngle(c, m);
            c.A1 = ((PSMemory)m).ReadU16(c.S1 + 128U);
            c.A0 = c.V0 & 65535u;
            ((PSMemory)m).WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.RA = 2149267060U;
            RNO1_UnkEntityFunc0(c, m);
            c.A0 = c.S1;
            c.RA = 2149267068U;
            // func_801AC7B8 gets only the entity, and runs after the heading update and before
            // animation.
            func_801AC7B8(c, m);
            // S0 is set to the slot's block, 0x80080000+0x6FEC+slot*52, before RNO1_AnimateEntity
            // runs with the table at 0x80180000+0x1874. The fixed values 24 and 404 are then
            // written into that block.
            c.A0 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x1874));
            c.V1 = ((PSMemory)m).ReadU32(c.S1 + 100U);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = unchecked((uint)((int)2148007936)) + unchecked((uint)((int)0x6FEC));
            c.S0 = c.V0 + c.V1;
            c.RA = 2149267120U;
            RNO1_AnimateEntity(c, m);
            c.V0 = (uint)((int)24);
            ((PSMemory)m).WriteU16(c.S0 + 26U, (ushort)c.V0);
            c.V0 = (uint)((int)404);
            ((PSMemory)m).WriteU16(c.S0 + 14U, (ushort)c.V0);
            // The row address is 0x80180000+0x1814 + ((frame*8-8)&0xFFFF)*2, with the frame taken
            // from +86. Each row is 16 bytes, frame 1 selects the first row, and frame 3 lands 32
            // bytes in.
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 86U);
            c.V1 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x1814));
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8u;
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // The first four entries are offsets. p0 = +2 + entry 0, q0 = +6 + entry 1, p1 = p0 +
            // entry 2 and q1 = q0 + entry 3. The pairs (p0,q0), (p1,q0), (p0,q1) and (p1,q1) fill
            // +8/+10, +20/+22, +32/+34 and +44/+46, at 12-byte spacing.
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 2U);
            c.A0 = ((PSMemory)m).ReadU16(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ((PSMemory)m).WriteU16(c.S0 + 32U, (ushort)c.V1);
            ((PSMemory)m).WriteU16(c.S0 + 8U, (ushort)c.V1);
            c.V1 = (uint)(short)((PSMemory)m).ReadU16(c.S1 + 6U);
            c.A0 = ((PSMemory)m).ReadU16(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ((PSMemory)m).WriteU16(c.S0 + 22U, (ushort)c.V1);
            ((PSMemory)m).WriteU16(c.S0 + 10U, (ushort)c.V1);
            c.V1 = ((PSMemory)m).ReadU16(c.S0 + 8U);
            c.A0 = ((PSMemory)m).ReadU16(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ((PSMemory)m).WriteU16(c.S0 + 44U, (ushort)c.V1);
            ((PSMemory)m).WriteU16(c.S0 + 20U, (ushort)c.V1);
            c.V1 = ((PSMemory)m).ReadU16(c.S0 + 10U);
            c.A0 = ((PSMemory)m).ReadU16(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ((PSMemory)m).WriteU16(c.S0 + 46U, (ushort)c.V1);
            ((PSMemory)m).WriteU16(c.S0 + 34U, (ushort)c.V1);
            // The next four entries are read as single bytes, 2 bytes apart, and placed in the
            // same corner pattern: (e4,e5) at +12/+13, (e6,e5) at +24/+25, (e4,e7) at +36/+37 and
            // (e6,e7) at +48/+49.
            c.V1 = ((PSMemory)m).ReadU8(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            ((PSMemory)m).WriteU8(c.S0 + 36U, (byte)c.V1);
            ((PSMemory)m).WriteU8(c.S0 + 12U, (byte)c.V1);
            c.V1 = ((PSMemory)m).ReadU8(c.V0 + 0U);
            c.V0 = c.V0 + 2u;
            ((PSMemory)m).WriteU8(c.S0 + 25U, (byte)c.V1);
            ((PSMemory)m).WriteU8(c.S0 + 13U, (byte)c.V1);
            c.V1 = ((PSMemory)m).ReadU8(c.V0 + 0U);
            ((PSMemory)m).WriteU8(c.S0 + 48U, (byte)c.V1);
            ((PSMemory)m).WriteU8(c.S0 + 24U, (byte)c.V1);
            c.V0 = ((PSMemory)m).ReadU8(c.V0 + 2U);
            ((PSMemory)m).WriteU8(c.S0 + 49U, (byte)c.V0);
            ((PSMemory)m).WriteU8(c.S0 + 37U, (byte)c.V0);
            // The entity's +36 is copied to +38 of the block, and +50 of the block is cleared.
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 36U);
            ((PSMemory)m).WriteU16(c.S0 + 38U, (ushort)c.V0);
            ((PSMemory)m).WriteU16(c.S0 + 50U, (ushort)0);
    // Common exit for every path: restores RA, S1 and S0 from the frame and releases the 32 bytes.
    L_801AC80C:
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }

        /// <summary>
        /// At step 0, reserves a slot and seeds 12 consecutive 52-byte particle blocks. Each step 1
        /// call then counts down a 48-call life, may move the entity and bump a global counter, and
        /// integrates every particle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityEnemyBlood(CpuContext c, IMemory m) {
            // The 40-byte frame saves S0 to S4 and RA. S1 holds the entity, S2 the loop count, S3
            // the spread value and S4 the copy of +48.
            c.SP += unchecked((uint)-40);
            ((PSMemory)m).WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 36U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 32U, c.S4);
            ((PSMemory)m).WriteU32(c.SP + 28U, c.S3);
            ((PSMemory)m).WriteU32(c.SP + 24U, c.S2);
            ((PSMemory)m).WriteU32(c.SP + 16U, c.S0);
            c.V1 = ((PSMemory)m).ReadU16(c.S1 + 44U);
            if (c.V1 == 0U) {
                c.V0 = (uint)((int)1);
            } else {
                c.V0 = (uint)((int)1);
                if (c.V1 != c.V0) goto L_801AC2D4;
                goto L_801AC298;
            }
            // Calls the routine at a fixed global word with A0=17 and A1=12. A 16-bit result of -1
            // goes straight to destruction.
            c.A0 = (uint)((int)17);
            c.V0 = unchecked(unchecked((uint)((int)2147745792)) + unchecked((uint)((int)0xFFFFC7E0)));
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 0U);
            c.A1 = (uint)((int)12);
            c.RA = 2149267456U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = unchecked((uint)((int)0xFFFFFFFF));
            if (c.S2 == c.V0) { if (true) goto L_801AC31C; }
            c.A0 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x670));
            // S3 starts at 768 and drops by 64 per particle, so the 12 particles use 768 down to
            // 64.
            c.S3 = (uint)((int)768);
            c.RA = 2149267492U;
            RNO1_InitializeEntity(c, m);
            // S0 = 0x80080000+0x701E+slot*52. Each particle's fields are reached by negative
            // offsets from S0, and S0 advances by 52 between particles.
            c.A0 = unchecked((uint)((int)2148007936)) + unchecked((uint)((int)0x701E));
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            ((PSMemory)m).WriteU32(c.S1 + 100U, c.S2);
            c.S2 = (uint)((int)12);
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4 copies +48. Nonzero and zero pick mirrored angle ranges for the particles and
            // opposite signs for the entity's motion below.
            c.S4 = ((PSMemory)m).ReadU16(c.S1 + 48U);
            // Setup writes +60=1, which lets step 1 run the movement section, and +124=48 as the
            // remaining call count. It also writes +71=8, +70=0, +36=192 and +84=0.
            c.V0 = (uint)((int)1);
            ((PSMemory)m).WriteU16(c.S1 + 60U, (ushort)c.V0);
            c.V0 = (uint)((int)48);
            ((PSMemory)m).WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = (uint)((int)8);
            ((PSMemory)m).WriteU8(c.S1 + 71U, (byte)c.V0);
            c.V0 = (uint)((int)192);
            ((PSMemory)m).WriteU16(c.S1 + 36U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 52U);
            c.V1 = unchecked((uint)((int)0x800000));
            ((PSMemory)m).WriteU16(c.S1 + 84U, (ushort)0);
            ((PSMemory)m).WriteU8(c.S1 + 70U, (byte)0);
            c.V0 = c.V0 | c.V1;
            ((PSMemory)m).WriteU32(c.S1 + 52U, c.V0);
    // Each pass first polls for interrupts, then seeds one particle. The halfwords at -42 and -40
    // get +2 and +6 plus a random -5..2, the words at -34 and -30 are zeroed, and the bytes at -38
    // and -37 start at 4.
    L_801AC2E8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 2149267600U;
            Random_rno1(c, m);
            c.V0 = c.V0 & 7u;
            c.V1 = ((PSMemory)m).ReadU16(c.S1 + 2U);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFD6)) + 0U, (ushort)c.V1);
            c.RA = 2149267624U;
            Random_rno1(c, m);
            c.V1 = (uint)((int)4);
            c.V0 = c.V0 & 7u;
            c.A0 = ((PSMemory)m).ReadU16(c.S1 + 6U);
            c.V0 = c.V0 - 5u;
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFDE)) + 0U, (uint)((int)0));
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFE2)) + 0U, (uint)((int)0));
            ((PSMemory)m).WriteU8(c.S0 + unchecked((uint)((int)0xFFFFFFDA)) + 0U, (byte)c.V1);
            ((PSMemory)m).WriteU8(c.S0 + unchecked((uint)((int)0xFFFFFFDB)) + 0U, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // The angle passed to RNO1_UnkEntityFunc0 is 0xCC0+S3 when S4 is nonzero (4032 down to
            // 3328), otherwise 2880-S3 (2112 up to 2816). Its second argument is 0x180 plus a
            // random multiple of 16, which gives 384..624.
            if (c.S4 == 0U) { if (true) goto L_801AC73C; }
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFD8)) + 0U, (ushort)c.A0);
            c.RA = 2149267676U;
            Random_rno1(c, m);
            c.A0 = c.S3 + unchecked((uint)((int)0xCC0));
            goto L_801AC758;
    L_801AC73C:
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFD8)) + 0U, (ushort)c.A0);
            c.RA = 2149267692U;
            Random_rno1(c, m);
            c.A0 = unchecked((uint)((int)2880)) - c.S3;
    L_801AC758:
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + unchecked((uint)((int)0x180));
            c.RA = 2149267716U;
            RNO1_UnkEntityFunc0(c, m);
            // The entity's words at +8 and +12, read after that call, are copied to -26 and -22.
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 8U);
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFE6)) + 0U, c.V0);
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 12U);
            c.A0 = ((PSMemory)m).ReadU32(c.S0 + unchecked((uint)((int)0xFFFFFFE6)) + 0U);
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFEA)) + 0U, c.V0);
            // -10 receives the negated -26 word divided by 64. Adding 63 to a negative value
            // before the arithmetic shift makes the division truncate toward zero: -100 gives
            // -37>>6 = -1, stored as 1.
            if ((int)c.A0 >= 0) { if (true) goto L_801AC790; }
            c.A0 = c.A0 + 63u;
    L_801AC790:
            c.V0 = unchecked((uint)((int)715784192));
            c.V1 = ((PSMemory)m).ReadU32(c.S0 + unchecked((uint)((int)0xFFFFFFEA)) + 0U);
            c.V0 = c.V0 | 43691u;
            long b = (long)((int)c.V1) * (long)((int)c.V0);
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.S3 = c.S3 - unchecked((uint)((int)0x40));
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFF6)) + 0U, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + unchecked((uint)((int)0xC00));
            ((PSMemory)m).WriteU32(c.S0 + unchecked((uint)((int)0xFFFFFFFA)) + 0U, c.V0);
            // A random 7..14 goes to both -16 and -18. -46=128, -44=16, -45=0 and S0+0=2, and -12
            // gets the entity's +36 on both the looping pass and the final pass.
            c.RA = 2149267820U;
            Random_rno1(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 7u;
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFF0)) + 0U, (ushort)c.V0);
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFEE)) + 0U, (ushort)c.V0);
            c.V0 = (uint)((int)128);
            ((PSMemory)m).WriteU8(c.S0 + unchecked((uint)((int)0xFFFFFFD2)) + 0U, (byte)c.V0);
            c.V0 = (uint)((int)16);
            ((PSMemory)m).WriteU8(c.S0 + unchecked((uint)((int)0xFFFFFFD4)) + 0U, (byte)c.V0);
            ((PSMemory)m).WriteU8(c.S0 + unchecked((uint)((int)0xFFFFFFD3)) + 0U, (byte)0);
            c.V1 = ((PSMemory)m).ReadU16(c.S1 + 36U);
            c.V0 = (uint)((int)2);
            ((PSMemory)m).WriteU16(c.S0 + 0U, (ushort)c.V0);
            // After the twelfth particle S2 is 0, so S0 is not advanced and the loop ends.
            if (c.S2 == 0U) { if (true) goto L_801AC328; }
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFF4)) + 0U, (ushort)c.V1);
            c.S0 = c.S0 + 52u;
            goto L_801AC2E8;
    L_801AC328:
            ((PSMemory)m).WriteU16(c.S0 + unchecked((uint)((int)0xFFFFFFF4)) + 0U, (ushort)c.V1);
            // Sets the entity's +8 to 0x14000 and +128 to -512 when S4 is nonzero, otherwise to
            // 0xFFFEC000 (that is, -0x14000) and +512. +12 is zeroed in both cases.
            if (c.S4 == 0U) { if (true) goto L_801AC3A8; }
            c.V0 = unchecked((uint)((int)0x10000));
            c.V0 = c.V0 | 16384u;
            ((PSMemory)m).WriteU32(c.S1 + 8U, c.V0);
            c.V0 = unchecked((uint)((int)0xFFFFFE00));
            goto L_801AC3C0;
    L_801AC3A8:
            c.V0 = unchecked((uint)((int)0xFFFE0000));
            c.V0 = c.V0 | 49152u;
            ((PSMemory)m).WriteU32(c.S1 + 8U, c.V0);
            c.V0 = unchecked((uint)((int)0x200));
    L_801AC3C0:
            ((PSMemory)m).WriteU32(c.S1 + 128U, c.V0);
            ((PSMemory)m).WriteU32(c.S1 + 12U, (uint)((int)0));
            goto L_801AC2D4;
    // Step 1 decrements +124 and destroys the entity when it reaches zero; starting from 48, this
    // happens on the 48th step 1 call.
    L_801AC298:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 124U);
            c.V0 = c.V0 - 1u;
            ((PSMemory)m).WriteU16(c.S1 + 124U, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0U) { if (true) goto L_801AC3E8; }
    L_801AC31C:
            c.A0 = c.S1;
            c.RA = 2149267972U;
            DestroyEntity_rno1(c, m);
            goto L_801AC2D4;
    // With +60 clear, the entity is not moved and only the particles update. Otherwise bit
    // 0x2000000 of the global word at 0x80070000+0x2F2C is tested, and a clear bit clears +60 and
    // skips the movement.
    L_801AC3E8:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 60U);
            c.V1 = unchecked((uint)((int)0x2000000));
            if (c.V0 == 0U) { if (true) goto L_801AC5B0; }
            c.V0 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x2F2C));
            c.V0 = ((PSMemory)m).ReadU32(c.V0 + 0U);
            c.V0 = c.V0 & c.V1;
            c.A0 = c.S1;
            if (c.V0 == 0U) { if (true) goto L_801AC590; }
            // Adds +128 to the word at +8 and calls func_801AC7B8. S0 ends as the absolute 16-bit
            // change in halfword +2; for example, 100 becoming 97 gives 3.
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 8U);
            c.V1 = ((PSMemory)m).ReadU32(c.S1 + 128U);
            c.S0 = ((PSMemory)m).ReadU16(c.S1 + 2U);
            c.V0 = c.V0 + c.V1;
            ((PSMemory)m).WriteU32(c.S1 + 8U, c.V0);
            c.RA = 2149268044U;
            func_801AC7B8(c, m);
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 2U);
            c.V1 = c.S0 - c.V0;
            c.V0 = c.V1 << 16;
            c.S0 = c.V1;
            if ((int)c.V0 >= 0) { if (true) goto L_801AC4AC; }
            c.S0 = 0u - c.V1;
    L_801AC4AC:
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 124U);
            // While +124 is 17 or more, the change accumulates in +126, and the bytes +70 = +126/2
            // and +71 = +126/4 + 8 are updated; +126 = 40 gives 20 and 18. Once +124 drops below
            // 17, +60 is cleared, so this section stops.
            c.V0 = (uint)((int)c.V0 < (int)17 ? 1 : 0);
            if (c.V0 != 0U) { if (true) goto L_801AC514; }
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.V0 = c.S0 + c.V0;
            ((PSMemory)m).WriteU16(c.S1 + 126U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.V1 = ((PSMemory)m).ReadU16(c.S1 + 126U);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 >> 2;
            c.V1 = c.V1 + 8u;
            ((PSMemory)m).WriteU8(c.S1 + 70U, (byte)c.V0);
            ((PSMemory)m).WriteU8(c.S1 + 71U, (byte)c.V1);
            goto L_801AC52C;
    L_801AC514:
            ((PSMemory)m).WriteU16(c.S1 + 60U, (ushort)0);
    L_801AC52C:
            c.V0 = ((PSMemory)m).ReadU8(c.S1 + 72U);
            if (c.V0 == 0U) { if (true) goto L_801AC5B0; }
            c.V1 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x2F76));
            c.V0 = ((PSMemory)m).ReadU16(c.V1 + 0U);
            c.A0 = (uint)((int)60);
            if (c.V0 != 0U) { if (true) goto L_801AC578; }
            c.V0 = (uint)((int)1);
            ((PSMemory)m).WriteU16(c.V1 + 0U, (ushort)c.V0);
            c.V1 = unchecked(unchecked((uint)((int)2147745792)) + unchecked((uint)((int)0xFFFFC864)));
            c.V1 = ((PSMemory)m).ReadU32(c.V1 + 0U);
            c.V0 = (uint)((int)8);
            c.At = unchecked((uint)((int)2147942400));
            ((PSMemory)m).WriteU16(c.At + 12152U, (ushort)c.V0);
            c.A1 = (uint)((int)4);
            c.RA = 2149268220U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            if (c.V0 == 0U) { if (true) goto L_801AC578; }
            c.V0 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x2F78));
            c.V0 = ((PSMemory)m).ReadU16(c.V0 + 0U);
            c.V0 = c.V0 << 1;
            c.At = unchecked((uint)((int)2147942400));
            ((PSMemory)m).WriteU16(c.At + 12152U, (ushort)c.V0);
    L_801AC578:
            c.V1 = unchecked((uint)((int)2147942400)) + unchecked((uint)((int)0x2F30));
            c.V0 = ((PSMemory)m).ReadU32(c.V1 + 0U);
            c.V0 = c.V0 + 1u;
            ((PSMemory)m).WriteU32(c.V1 + 0U, c.V0);
    L_801AC590:
            ((PSMemory)m).WriteU16(c.S1 + 60U, (ushort)0);
    // A2 = 0x80080000+0x700C+slot*52, which is 18 bytes before the setup pointer. So A2+8 and
    // A2+12 reach the values stored at -10 and -6, A2-8 and A2-4 reach -26 and -22, and A2-24 and
    // A2-22 reach the seeded halfwords.
    L_801AC5B0:
            c.A0 = unchecked((uint)((int)2148007936)) + unchecked((uint)((int)0x700C));
            c.V1 = ((PSMemory)m).ReadU32(c.S1 + 100U);
            c.S2 = (uint)((int)12);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
    // For each particle, the words at -8 and -4 gain those at +8 and +12, then the words at -16
    // and -12 gain the updated -8 and -4. The halfwords at -14 and -10, which lie inside those
    // just-written words, are then copied to -24 and -22.
    L_801AC5D8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFE8)) + 0U);
            c.V1 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFEA)) + 0U);
            c.A0 = ((PSMemory)m).ReadU32(c.A2 + 8U);
            c.A1 = ((PSMemory)m).ReadU32(c.A2 + 12U);
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFF2)) + 0U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFF8)) + 0U);
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFF6)) + 0U, (ushort)c.V1);
            c.V1 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFFC)) + 0U);
            c.V0 = c.V0 + c.A0;
            ((PSMemory)m).WriteU32(c.A2 + unchecked((uint)((int)0xFFFFFFF8)) + 0U, c.V0);
            c.V0 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFF0)) + 0U);
            c.A0 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFF8)) + 0U);
            c.V1 = c.V1 + c.A1;
            ((PSMemory)m).WriteU32(c.A2 + unchecked((uint)((int)0xFFFFFFFC)) + 0U, c.V1);
            c.V1 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFF4)) + 0U);
            c.A1 = ((PSMemory)m).ReadU32(c.A2 + unchecked((uint)((int)0xFFFFFFFC)) + 0U);
            c.V0 = c.V0 + c.A0;
            ((PSMemory)m).WriteU32(c.A2 + unchecked((uint)((int)0xFFFFFFF0)) + 0U, c.V0);
            c.A0 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFF2)) + 0U);
            c.V0 = ((PSMemory)m).ReadU16(c.A2 + 0U);
            c.V1 = c.V1 + c.A1;
            ((PSMemory)m).WriteU32(c.A2 + unchecked((uint)((int)0xFFFFFFF4)) + 0U, c.V1);
            c.V1 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFF6)) + 0U);
            // The counter at A2+0 decrements. When it reaches 0 and the byte at -20 is nonzero,
            // bytes -20 and -19 each drop by 1 (adding 255 wraps), the halfwords at -24 and -22
            // gain 1 if the new -20 is even, and the counter reloads from A2+2. Starting from 4,
            // -20 steps 3, 2, 1, 0, with the shift at 2 and 0.
            c.V0 = c.V0 - 1u;
            ((PSMemory)m).WriteU16(c.A2 + 0U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFE8)) + 0U, (ushort)c.A0);
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFEA)) + 0U, (ushort)c.V1);
            if (c.V0 != 0U) { if (true) goto L_801AC700; }
            c.V0 = ((PSMemory)m).ReadU8(c.A2 + unchecked((uint)((int)0xFFFFFFEC)) + 0U);
            if (c.V0 == 0U) { if (true) goto L_801AC700; }
            c.V0 = ((PSMemory)m).ReadU8(c.A2 + unchecked((uint)((int)0xFFFFFFED)) + 0U);
            c.V1 = ((PSMemory)m).ReadU8(c.A2 + unchecked((uint)((int)0xFFFFFFEC)) + 0U);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 255u;
            ((PSMemory)m).WriteU8(c.A2 + unchecked((uint)((int)0xFFFFFFEC)) + 0U, (byte)c.V1);
            c.V1 = c.V1 & 1u;
            ((PSMemory)m).WriteU8(c.A2 + unchecked((uint)((int)0xFFFFFFED)) + 0U, (byte)c.V0);
            if (c.V1 != 0U) { if (true) goto L_801AC6F0; }
            c.V0 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFE8)) + 0U);
            c.V1 = ((PSMemory)m).ReadU16(c.A2 + unchecked((uint)((int)0xFFFFFFEA)) + 0U);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFE8)) + 0U, (ushort)c.V0);
            ((PSMemory)m).WriteU16(c.A2 + unchecked((uint)((int)0xFFFFFFEA)) + 0U, (ushort)c.V1);
    L_801AC6F0:
            c.V0 = ((PSMemory)m).ReadU16(c.A2 + 2U);
            ((PSMemory)m).WriteU16(c.A2 + 0U, (ushort)c.V0);
    L_801AC700:
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0U) { if (true) goto L_801AC728; }
            c.A2 = c.A2 + 52u;
            goto L_801AC5D8;
    L_801AC728:
            c.A2 = c.A2 + 52u;
    // Common exit: restores RA and S0 to S4 and releases the 40 bytes.
    L_801AC2D4:
            c.RA = ((PSMemory)m).ReadU32(c.SP + 36U);
            c.S4 = ((PSMemory)m).ReadU32(c.SP + 32U);
            c.S3 = ((PSMemory)m).ReadU32(c.SP + 28U);
            c.S2 = ((PSMemory)m).ReadU32(c.SP + 24U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16U);
            c.SP = c.SP + 40U;
            return;
        }

        /// <summary>
        /// Seeds the entity at step 0 from a 20-byte table row chosen by its +48 value, and
        /// animates it on every call with the script word from that same row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO1_EntityRoomForeground(CpuContext c, IMemory m) {
            // The 32-byte frame saves S0 at +16, S1 at +20 and RA at +24; the entity stays in S0
            // and the row address in S1.
            c.SP += unchecked((uint)-32);
            ((PSMemory)m).WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            ((PSMemory)m).WriteU32(c.SP + 24U, c.RA);
            ((PSMemory)m).WriteU32(c.SP + 20U, c.S1);
            // S1 = 0x80180000+0x1898 + (+48)*20, built as 4p+p and then *4; for example, +48 = 2
            // selects the row 40 bytes in. The row is computed on every call, not only at setup.
            c.V1 = ((PSMemory)m).ReadU16(c.S0 + 48U);
            c.A0 = ((PSMemory)m).ReadU16(c.S0 + 44U);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x1898));
            c.S1 = c.V0 + c.V1;
            // A nonzero step skips setup and only animates.
            if (c.A0 != 0U) { if (true) goto L_8019D944; }
            c.A0 = unchecked((uint)((int)2149056512)) + unchecked((uint)((int)0x6b8));
            c.RA = 2149268640U;
            RNO1_InitializeEntity(c, m);
            // Copies the row's halfwords at +0, +2, +4 and +6 to the entity's +84, +36, +90 and
            // +22, and its bytes at +8 and +10 to +25 and +24.
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 0U);
            ((PSMemory)m).WriteU16(c.S0 + 84U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 2U);
            ((PSMemory)m).WriteU16(c.S0 + 36U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 4U);
            ((PSMemory)m).WriteU16(c.S0 + 90U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU16(c.S1 + 6U);
            ((PSMemory)m).WriteU16(c.S0 + 22U, (ushort)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.S1 + 8U);
            ((PSMemory)m).WriteU8(c.S0 + 25U, (byte)c.V0);
            c.V0 = ((PSMemory)m).ReadU8(c.S1 + 10U);
            ((PSMemory)m).WriteU8(c.S0 + 24U, (byte)c.V0);
            // A zero word at row+12 leaves +52 as RNO1_InitializeEntity left it.
            c.V0 = ((PSMemory)m).ReadU32(c.S1 + 12U);
            if (c.V0 == 0U) { if (true) goto L_8019D90C; }
            ((PSMemory)m).WriteU32(c.S0 + 52U, c.V0);
    L_8019D90C:
            c.V0 = ((PSMemory)m).ReadU16(c.S0 + 48U);
            c.V0 = (uint)((int)c.V0 < (int)5 ? 1 : 0);
            c.V1 = unchecked((uint)((int)2048));
            if (c.V0 != 0U) { if (true) goto L_8019D944; }
            c.V0 = ((PSMemory)m).ReadU8(c.S0 + 25U);
            ((PSMemory)m).WriteU16(c.S0 + 30U, (ushort)c.V1);
            c.V0 = c.V0 | 4u;
            ((PSMemory)m).WriteU8(c.S0 + 25U, (byte)c.V0);
    // RNO1_AnimateEntity gets the row's word at +16 in A0 and the entity in A1; the exit then
    // restores RA, S1 and S0.
    L_8019D944:
            c.A0 = ((PSMemory)m).ReadU32(c.S1 + 16U);
            c.A1 = c.S0;
            c.RA = 2149268780U;
            RNO1_AnimateEntity(c, m);
            c.RA = ((PSMemory)m).ReadU32(c.SP + 24U);
            c.S1 = ((PSMemory)m).ReadU32(c.SP + 20U);
            c.S0 = ((PSMemory)m).ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
        }
    }
}
