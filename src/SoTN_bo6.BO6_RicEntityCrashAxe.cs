/*
 * Runs one frame of an entity whose memory block comes in A0 and stays in S7, then updates the
 * linked list of nodes the entity owns. The step halfword at +0x2C picks a jump-table target. Step
 * 0 sets the entity up and claims a list. Steps 1 and 2 move it along a turning heading, first at
 * growing and then at fixed speed. Step 3 keeps turning, arms trail nodes and may switch to step
 * 4, where it falls with gravity. A failed claim in step 0, or +0x6 reaching 257 in step 4,
 * destroys the entity; other handled cases rebuild node 0 as a rotated quad and age the trail
 * nodes, and func_801C5A48 repeats only the destroy-and-return tail.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6 {
        /// <summary>
        /// Saves RA, FP and S0–S7 in a 0x50-byte frame. The word at SP+0x10 is the node counter in
        /// both list loops, and SP+0x18 is scratch. Every path except an unmatched jump-table
        /// target restores the registers at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityCrashAxe(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP = unchecked(c.SP - 0x50u);
            mem.WriteU32(c.SP + 0x44u, c.S7);
            // From here on S7 is the entity pointer for the whole call; its previous value was
            // saved at SP+0x44 just before.
            c.S7 = c.A0;
            mem.WriteU32(c.SP + 0x4Cu, c.RA);
            mem.WriteU32(c.SP + 0x48u, c.FP);
            mem.WriteU32(c.SP + 0x40u, c.S6);
            mem.WriteU32(c.SP + 0x3Cu, c.S5);
            mem.WriteU32(c.SP + 0x38u, c.S4);
            mem.WriteU32(c.SP + 0x34u, c.S3);
            mem.WriteU32(c.SP + 0x30u, c.S2);
            mem.WriteU32(c.SP + 0x2Cu, c.S1);
            mem.WriteU32(c.SP + 0x28u, c.S0);
            c.V1 = mem.ReadU16(c.S7 + 0x2Cu);
            // Steps 5 and above skip the state logic and fall through to the list pass with
            // destroy still false.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            bool destroy = false;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // Each table entry is four bytes, so step 3 reads the word at 0x801A0000 + 0x6F28
                // + 12.
                c.At = 0x801A0000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 0x6F28u);
                uint target = c.V0;
                if (target == 0x801C5668u) {
                    // +0xB0 is set to 2 before InitializeEntity_bo6 runs. A0 holds the fixed
                    // address 0x80180000 + 1168, not the entity.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 1168u;
                    c.V0 = 2u;
                    mem.WriteU16(c.S7 + 0xB0u, (ushort)c.V0);
                    c.RA = 0x801C567Cu;
                    InitializeEntity_bo6(c, m);
                    c.A0 = 4u;
                    // Calls through the function pointer stored at 0x80040000 - 14408 with A0 = 4
                    // and A1 = 5. Only the low 16 bits of the returned V0 are kept, sign-extended,
                    // so 0xFFFF becomes -1 and means no list index was obtained.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 14408u);
                    c.A1 = 5u;
                    c.RA = 0x801C5694u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    if (c.V0 == c.V1) {
                        // -1 is still stored at +0x64 before the entity is destroyed.
                        mem.WriteU32(c.S7 + 0x64u, c.V0);
                        destroy = true;
                    } else {
                        mem.WriteU32(c.S7 + 0x64u, c.V0);
                        c.V0 = 0x18800000u;
                        mem.WriteU32(c.SP + 0x10u, 0u);
                        c.V1 = mem.ReadU32(c.S7 + 0x64u);
                        c.A0 = 0x80080000u;
                        c.A0 = c.A0 + 28652u;
                        mem.WriteU32(c.S7 + 0x34u, c.V0);
                        mem.WriteU16(c.S7 + 0x14u, (ushort)0);
                        // The shifts and adds form 3v, 12v, 13v and then 52v, so S6 = index * 52 +
                        // (0x80080000 + 28652); index 2 gives an offset of 104.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.S6 = c.V0 + c.A0;
                        c.V1 = mem.ReadU8(c.S7 + 0x30u);
                        c.V0 = mem.ReadU16(c.S7 + 0x6u);
                        // +0x7C starts at (byte +0x30 << 9) + 3072, so +0x30 = 1 gives 3584, and
                        // the halfword at +0x6 is lowered by 12.
                        c.V1 = c.V1 << 9;
                        c.V1 = c.V1 + 3072u;
                        c.V0 = c.V0 - 12u;
                        mem.WriteU16(c.S7 + 0x7Cu, (ushort)c.V1);
                        // The list walk runs only when the computed head address is nonzero; +0x6
                        // is written either way.
                        if (c.S6 == 0u) {
                            mem.WriteU16(c.S7 + 0x6u, (ushort)c.V0);
                        } else {
                            mem.WriteU16(c.S7 + 0x6u, (ushort)c.V0);
                            // Constants for the walk: T0 = 28, A0 = 24, V1 = 40, A2 = 317 and A1 =
                            // 264.
                            c.T0 = 40u - 12u;
                            c.A0 = 32u - 8u;
                            c.V1 = 32u + 8u;
                            c.A3 = 0x80070000u;
                            c.A3 = c.A3 + 25340u;
                            c.A2 = 256u + 61u;
                            c.A1 = 768u - 504u;
                            // Walks the list through the next pointer at node+0 and resets each
                            // node's fields. The counter at SP+0x10 is 0 for the head and n for
                            // the n-th node after it.
                            while (true) {
                                // Interrupts are polled once per node, in this loop and in the
                                // list pass below.
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU16(c.S6 + 0x1Au, (ushort)c.T0);
                                mem.WriteU8(c.S6 + 0x24u, (byte)0);
                                mem.WriteU8(c.S6 + 0x19u, (byte)0);
                                mem.WriteU8(c.S6 + 0xDu, (byte)0);
                                mem.WriteU8(c.S6 + 0xCu, (byte)0);
                                mem.WriteU8(c.S6 + 0x30u, (byte)c.A0);
                                mem.WriteU8(c.S6 + 0x18u, (byte)c.A0);
                                mem.WriteU8(c.S6 + 0x31u, (byte)c.V1);
                                mem.WriteU8(c.S6 + 0x25u, (byte)c.V1);
                                c.V0 = mem.ReadU16(c.A3);
                                c.V0 = c.V0 + 4u;
                                mem.WriteU16(c.S6 + 0x26u, (ushort)c.V0);
                                c.T1 = mem.ReadU32(c.SP + 0x10u);
                                // Node 0 gets +0x32 = 264 and has no trail slot. Node n ≥ 1 gets
                                // 317, and its age, active and copy bytes at entity + n + 0x8B,
                                // +0x8F and +0x93 are cleared.
                                if (c.T1 == 0u) {
                                    c.V0 = c.S7 + c.T1;
                                    mem.WriteU16(c.S6 + 0x32u, (ushort)c.A1);
                                } else {
                                    c.V0 = c.S7 + c.T1;
                                    mem.WriteU16(c.S6 + 0x32u, (ushort)c.A2);
                                    mem.WriteU8(c.V0 + 0x8Bu, (byte)0);
                                    mem.WriteU8(c.V0 + 0x8Fu, (byte)0);
                                    mem.WriteU8(c.V0 + 0x93u, (byte)0);
                                }
                                c.T1 = mem.ReadU32(c.SP + 0x10u);
                                // The next pointer is read before the incremented counter is
                                // stored. On exit the final count is written after the loop
                                // instead.
                                c.S6 = mem.ReadU32(c.S6);
                                c.T1 = c.T1 + 1u;
                                if (c.S6 == 0u) {
                                    break;
                                }
                                mem.WriteU32(c.SP + 0x10u, c.T1);
                            }
                            mem.WriteU32(c.SP + 0x10u, c.T1);
                        }
                        // +0x9C is the speed multiplier for steps 1–3 and starts at 16. +0xA0 is
                        // the heading and starts at (byte +0x30) << 9. The step becomes 1, so the
                        // next frame moves.
                        c.V0 = 12u;
                        mem.WriteU8(c.S7 + 0x46u, (byte)c.V0);
                        mem.WriteU8(c.S7 + 0x47u, (byte)c.V0);
                        c.V0 = 16u;
                        mem.WriteU32(c.S7 + 0x9Cu, c.V0);
                        c.V0 = mem.ReadU8(c.S7 + 0x30u);
                        c.V1 = 1u;
                        mem.WriteU16(c.S7 + 0x2Cu, (ushort)c.V1);
                        c.V0 = c.V0 << 9;
                        mem.WriteU16(c.S7 + 0xA0u, (ushort)c.V0);
                    }
                } else if (target == 0x801C57B4u || target == 0x801C57ECu) {
                    if (target == 0x801C57B4u) {
                        // S1 keeps the speed from before the increment, so the first step-1 frame
                        // moves at 16 while +0x9C becomes 17. The value reaches 41 after 25
                        // frames; then +0xA2 is loaded with 16 and the step advances to 2.
                        c.S1 = mem.ReadU32(c.S7 + 0x9Cu);
                        c.V0 = c.S1 + 1u;
                        mem.WriteU32(c.S7 + 0x9Cu, c.V0);
                        c.V0 = (int)c.V0 < 41 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.V1 = 16u;
                        } else {
                            c.V1 = 16u;
                            c.V0 = mem.ReadU16(c.S7 + 0x2Cu);
                            mem.WriteU16(c.S7 + 0xA2u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S7 + 0x2Cu, (ushort)c.V0);
                        }
                        c.V1 = mem.ReadU16(c.S7 + 0xA0u);
                    } else {
                        // The countdown at +0xA2 is tested on its low 16 bits only. Starting from
                        // 16 it hits 0 on the 16th frame, is reloaded with 8, and the step becomes
                        // 3; the speed stays fixed throughout.
                        c.V0 = mem.ReadU16(c.S7 + 0xA2u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S7 + 0xA2u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 != 0u) {
                            c.V1 = 8u;
                        } else {
                            c.V1 = 8u;
                            c.V0 = mem.ReadU16(c.S7 + 0x2Cu);
                            mem.WriteU16(c.S7 + 0xA2u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S7 + 0x2Cu, (ushort)c.V0);
                        }
                        c.V1 = mem.ReadU16(c.S7 + 0xA0u);
                        c.S1 = mem.ReadU32(c.S7 + 0x9Cu);
                    }
                    // The heading used this frame is the value before it advances by 192. +0x7C
                    // advances by 128 on its own.
                    c.V0 = mem.ReadU16(c.S7 + 0x7Cu);
                    c.S0 = c.V1 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V1 = c.V1 + 8u * 24;
                    c.V0 = c.V0 + 128u;
                    mem.WriteU16(c.S7 + 0xA0u, (ushort)c.V1);
                    mem.WriteU16(c.S7 + 0x7Cu, (ushort)c.V0);
                    c.RA = 0x801C5844u;
                    SoTN_main.rcos(c, m);
                    // Velocity X at +0x8 is rcos(heading) * speed and velocity Y at +0xC is
                    // -rsin(heading) * speed. Only LO of each 64-bit product is kept.
                    long tmp_0 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp_0;
                    c.HI = (uint)(tmp_0 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    mem.WriteU32(c.S7 + 0x8u, c.V0);
                    c.RA = 0x801C5858u;
                    SoTN_main.rsin(c, m);
                    c.V0 = 0u - c.V0;
                    long tmp_1 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp_1;
                    c.HI = (uint)(tmp_1 >> 32);
                    c.A0 = mem.ReadU32(c.S7 + 0x8u);
                    c.V1 = mem.ReadU32(c.S7 + 0x4u);
                    c.V0 = c.LO;
                    mem.WriteU32(c.S7 + 0xCu, c.V0);
                    // The position words at +0x0 and +0x4 each gain their velocity. The halfwords
                    // at +0x2 and +0x6 lie inside these words and are read later as the centre.
                    c.V0 = mem.ReadU32(c.S7);
                    c.A1 = mem.ReadU32(c.S7 + 0xCu);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU32(c.S7, c.V0);
                    mem.WriteU32(c.S7 + 0x4u, c.V1);
                } else if (target == 0x801C588Cu) {
                    // +0xA2 arrives as 8 from step 2. When it runs out, the halfword at 0x801D0000
                    // + 5734 is set to 1 and bit 0x10000000 of +0x34 is cleared through the mask
                    // 0xEFFFFFFF; the step does not change here.
                    c.V0 = mem.ReadU16(c.S7 + 0xA2u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S7 + 0xA2u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0u) {
                        c.V1 = 0xEFFF0000u;
                    } else {
                        c.V1 = 0xEFFF0000u;
                        c.V0 = 1u;
                        c.At = 0x801D0000u;
                        mem.WriteU16(c.At + 5734u, (ushort)c.V0);
                        c.V0 = mem.ReadU32(c.S7 + 0x34u);
                        c.V1 = c.V1 | 65535u;
                        c.V0 = c.V0 & c.V1;
                        mem.WriteU32(c.S7 + 0x34u, c.V0);
                    }
                    // As in steps 1 and 2, the pre-increment speed is used. Here the speed grows
                    // by 2 per frame and the heading turns by 40 instead of 192.
                    c.V1 = mem.ReadU16(c.S7 + 0xA0u);
                    c.S1 = mem.ReadU32(c.S7 + 0x9Cu);
                    c.S0 = c.V1 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.A0 = c.S0;
                    c.V0 = c.S1 + 2u;
                    mem.WriteU32(c.S7 + 0x9Cu, c.V0);
                    c.V0 = mem.ReadU16(c.S7 + 0x7Cu);
                    c.V1 = c.V1 + 40u;
                    mem.WriteU16(c.S7 + 0xA0u, (ushort)c.V1);
                    c.V0 = c.V0 + 128u;
                    mem.WriteU16(c.S7 + 0x7Cu, (ushort)c.V0);
                    c.RA = 0x801C58F8u;
                    SoTN_main.rcos(c, m);
                    long tmp_2 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp_2;
                    c.HI = (uint)(tmp_2 >> 32);
                    c.A0 = c.S0;
                    c.V0 = c.LO;
                    mem.WriteU32(c.S7 + 0x8u, c.V0);
                    c.RA = 0x801C590Cu;
                    SoTN_main.rsin(c, m);
                    c.V0 = 0u - c.V0;
                    long tmp_3 = (long)(int)c.V0 * (long)(int)c.S1;
                    c.LO = (uint)tmp_3;
                    c.HI = (uint)(tmp_3 >> 32);
                    c.V0 = mem.ReadU32(c.S7);
                    c.V1 = mem.ReadU32(c.S7 + 0x8u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S7, c.V0);
                    c.V0 = c.LO;
                    mem.WriteU32(c.S7 + 0xCu, c.V0);
                    c.V0 = mem.ReadU32(c.S7 + 0x4u);
                    c.V1 = mem.ReadU32(c.S7 + 0xCu);
                    // +0x52 counts frames between trail spawns: 2, then 1, then 0, then the slot
                    // in +0x50 is armed and 2 is reloaded. A slot is therefore armed every third
                    // frame.
                    c.A0 = (uint)(short)mem.ReadU16(c.S7 + 0x52u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S7 + 0x4u, c.V0);
                    if (c.A0 != 0u) {
                        c.V0 = c.A0;
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S7 + 0x52u, (ushort)c.V0);
                    } else {
                        c.V0 = c.A0;
                        c.T1 = mem.ReadU16(c.S7 + 0x50u);
                        c.V0 = 1u;
                        // Slot k writes entity + k + 0x8C, 0x90 and 0x94, which the list pass
                        // reads as node k+1's age, active and copy bytes at +0x8B, +0x8F and
                        // +0x93. For example, slot 3 arms node 4. The next slot wraps with & 3, so
                        // 3 goes to 0.
                        c.V1 = c.S7 + c.T1;
                        c.T1 = c.T1 + 1u;
                        c.T1 = c.T1 & 3u;
                        // The wrapped slot passes through SP+0x18 and is read back as a halfword
                        // before being stored at +0x50.
                        mem.WriteU32(c.SP + 0x18u, c.T1);
                        mem.WriteU8(c.V1 + 0x8Cu, (byte)0);
                        mem.WriteU8(c.V1 + 0x90u, (byte)c.V0);
                        mem.WriteU8(c.V1 + 0x94u, (byte)c.V0);
                        c.T1 = mem.ReadU16(c.SP + 0x18u);
                        c.V0 = 2u;
                        mem.WriteU16(c.S7 + 0x52u, (ushort)c.V0);
                        mem.WriteU16(c.S7 + 0x50u, (ushort)c.T1);
                    }
                    // A bounce happens when byte +0x48 equals 2 or when bit 0x100 of +0x34 is set.
                    c.V1 = mem.ReadU8(c.S7 + 0x48u);
                    c.V0 = 2u;
                    bool bounce;
                    if (c.V1 == c.V0) {
                        c.V0 = 0xFFFD0000u;
                        bounce = true;
                    } else {
                        c.V0 = 0xFFFD0000u;
                        c.V0 = mem.ReadU32(c.S7 + 0x34u);
                        c.V0 = c.V0 & 256u;
                        bounce = c.V0 != 0u;
                        c.V0 = 0xFFFD0000u;
                    }
                    // This runs after this frame's move. Velocity Y becomes -0x30000, +0x3C is
                    // cleared and the step becomes 4. Velocity X is halved toward zero and
                    // reversed: adding the sign bit before the arithmetic shift turns -5 into -2,
                    // then 2.
                    if (bounce) {
                        mem.WriteU32(c.S7 + 0xCu, c.V0);
                        c.V0 = mem.ReadU32(c.S7 + 0x8u);
                        c.V1 = 4u;
                        mem.WriteU16(c.S7 + 0x3Cu, (ushort)0);
                        mem.WriteU16(c.S7 + 0x2Cu, (ushort)c.V1);
                        c.V1 = c.V0 >> 31;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V0 = 0u - c.V0;
                        mem.WriteU32(c.S7 + 0x8u, c.V0);
                    }
                } else if (target == 0x801C59DCu) {
                    // +0x14 picks the spin direction: 0 adds -192 per frame to +0x7C, and nonzero
                    // adds +192.
                    c.V0 = mem.ReadU16(c.S7 + 0x14u);
                    if (c.V0 == 0u) {
                        c.A1 = 0xFFFFFF40u;
                    } else {
                        c.A1 = 0xFFFFFF40u;
                        c.A1 = 192u;
                    }
                    c.V0 = mem.ReadU16(c.S7 + 0x7Cu);
                    c.V1 = mem.ReadU32(c.S7 + 0xCu);
                    c.V0 = c.A1 + c.V0;
                    // Gravity adds 9216 to velocity Y, capped at 0x80000. For example, 0x7F000
                    // becomes 0x81400 and is clamped to 0x80000; the signed compare leaves
                    // negative values unclamped.
                    c.V1 = c.V1 + 9216u;
                    mem.WriteU16(c.S7 + 0x7Cu, (ushort)c.V0);
                    c.V0 = 0x80000u;
                    mem.WriteU32(c.S7 + 0xCu, c.V1);
                    c.V1 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    if (c.V1 != 0u) {
                        mem.WriteU32(c.S7 + 0xCu, c.V0);
                    }
                    c.V0 = mem.ReadU32(c.S7 + 0x4u);
                    c.V1 = mem.ReadU32(c.S7 + 0xCu);
                    c.A0 = mem.ReadU32(c.S7 + 0x8u);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S7 + 0x4u, c.V0);
                    c.V0 = mem.ReadU32(c.S7);
                    // +0x6 is read as signed after the Y word has been updated. At 257 or more,
                    // the X move is still written and the entity is then destroyed.
                    c.V1 = (uint)(short)mem.ReadU16(c.S7 + 0x6u);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = (int)c.V1 < 257 ? 1u : 0u;
                    if (c.V1 != 0u) {
                        mem.WriteU32(c.S7, c.V0);
                    } else {
                        mem.WriteU32(c.S7, c.V0);
                        destroy = true;
                    }
                } else {
                    // Reached for steps 0–4 whose table target matches none of the five above. It
                    // returns without the epilogue below, so SP stays 0x50 lower and no saved
                    // register is reloaded here.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
                }
            }
            if (destroy) {
                // The entity is passed in A0; the epilogue still runs after DestroyEntity_bo6
                // returns.
                c.A0 = c.S7;
                c.RA = 0x801C5A50u;
                DestroyEntity_bo6(c, m);
            } else {
                // The list head is recomputed from +0x64 with the same 52-byte stride as in step
                // 0. FP keeps node 0 so trail nodes can copy from it.
                c.V1 = mem.ReadU32(c.S7 + 0x64u);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 + 28652u;
                mem.WriteU32(c.SP + 0x10u, 0u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.S6 = c.V0 + c.A0;
                // Every node's +0xE gets 427 or 428, chosen by bit 1 of the word at 0x80040000 -
                // 14140. A word of 6 gives (6 >> 1) & 1 = 1, so 428.
                c.V1 = 0x80040000u;
                c.V1 = mem.ReadU32(c.V1 - 14140u);
                c.FP = c.S6;
                c.V1 = c.V1 >> 1;
                c.V1 = c.V1 & 1u;
                c.V1 = c.V1 + 256u + 171u;
                if (c.S6 == 0u) {
                    mem.WriteU32(c.SP + 0x18u, c.V1);
                } else {
                    mem.WriteU32(c.SP + 0x18u, c.V1);
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.T1 = mem.ReadU16(c.SP + 0x18u);
                        mem.WriteU16(c.S6 + 0xEu, (ushort)c.T1);
                        c.T1 = mem.ReadU32(c.SP + 0x10u);
                        // A trail node (counter ≥ 1) changes only while its active byte at entity
                        // + n + 0x8F is set; other trail nodes get only +0xE.
                        if (c.T1 != 0u) {
                            c.A0 = c.S7 + c.T1;
                            c.V0 = mem.ReadU8(c.A0 + 0x8Fu);
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU8(c.A0 + 0x93u);
                                // The copy byte fires once: it is cleared, and node 0's eight
                                // corner halfwords from +0x8 to +0x2E are copied, so the node
                                // takes the head's shape from that frame.
                                if (c.V0 != 0u) {
                                    mem.WriteU8(c.A0 + 0x93u, (byte)0);
                                    c.V0 = mem.ReadU16(c.FP + 0x8u);
                                    mem.WriteU16(c.S6 + 0x8u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0xAu);
                                    mem.WriteU16(c.S6 + 0xAu, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x14u);
                                    mem.WriteU16(c.S6 + 0x14u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x16u);
                                    mem.WriteU16(c.S6 + 0x16u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x20u);
                                    mem.WriteU16(c.S6 + 0x20u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x22u);
                                    mem.WriteU16(c.S6 + 0x22u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x2Cu);
                                    mem.WriteU16(c.S6 + 0x2Cu, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.FP + 0x2Eu);
                                    mem.WriteU16(c.S6 + 0x2Eu, (ushort)c.V0);
                                }
                                // The age byte is post-incremented, and the old value picks a
                                // table row. Ages 0–9 give ten shown frames; the visit that reads
                                // 10 clears the active byte and sets bit 8 of +0x32.
                                c.V0 = mem.ReadU8(c.A0 + 0x8Bu);
                                c.V1 = c.V0 + 1u;
                                mem.WriteU8(c.A0 + 0x8Bu, (byte)c.V1);
                                c.V1 = c.V0 & 255u;
                                c.V0 = (int)c.V1 < 10 ? 1u : 0u;
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 << 2;
                                    mem.WriteU8(c.A0 + 0x8Fu, (byte)0);
                                    c.V0 = mem.ReadU16(c.S6 + 0x32u);
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S6 + 0x32u, (ushort)c.V0);
                                } else {
                                    // The row address is 0x80180000 + 10652 + age * 4, so age 3
                                    // reads offset 12. Bytes 0, 1 and 2 of the row go to each
                                    // three-byte group at +0x4, +0x10, +0x1C and +0x28, and mask
                                    // 65527 clears bit 8 of +0x32.
                                    c.V0 = c.V1 << 2;
                                    c.T1 = 0x80180000u;
                                    c.T1 = c.T1 + 10652u;
                                    c.V1 = c.V0 + c.T1;
                                    c.A0 = c.T1 + c.V0;
                                    c.T1 = 0x80180000u;
                                    c.T1 = c.T1 + 10654u;
                                    c.V0 = c.V0 + c.T1;
                                    c.V1 = mem.ReadU8(c.V1);
                                    c.A0 = mem.ReadU8(c.A0 + 1u);
                                    c.A1 = mem.ReadU16(c.S6 + 0x32u);
                                    c.V0 = mem.ReadU8(c.V0);
                                    c.A1 = c.A1 & 65527u;
                                    mem.WriteU8(c.S6 + 0x4u, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x5u, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x6u, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x10u, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x11u, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x12u, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x1Cu, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x1Du, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x1Eu, (byte)c.V0);
                                    mem.WriteU8(c.S6 + 0x28u, (byte)c.V1);
                                    mem.WriteU8(c.S6 + 0x29u, (byte)c.A0);
                                    mem.WriteU8(c.S6 + 0x2Au, (byte)c.V0);
                                    mem.WriteU16(c.S6 + 0x32u, (ushort)c.A1);
                                }
                            }
                        } else {
                            c.A0 = c.S7 + c.T1;
                            // Node 0 is rebuilt every frame as four corners around the halfwords
                            // at +0x2 and +0x6. With +0x14 = 0, corners at +0x8, +0x14, +0x20 and
                            // +0x2C use angles 672, 1376, 3424 and 2720. A nonzero value uses
                            // 1376, 672, 2720 and 3424.
                            c.V0 = mem.ReadU16(c.S7 + 0x14u);
                            if (c.V0 == 0u) {
                                c.S0 = 1376u;
                                c.S1 = 1376u;
                                c.S0 = 672u;
                                c.S3 = 2720u;
                                c.S2 = 3424u;
                            } else {
                                c.S0 = 1376u;
                                c.S1 = 672u;
                                c.S2 = 2720u;
                                c.S3 = 3424u;
                            }
                            // The spin at +0x7C is added to all four angles. Each angle is
                            // sign-extended from 16 bits only when it is passed in A0.
                            c.A1 = mem.ReadU16(c.S7 + 0x7Cu);
                            c.S4 = mem.ReadU16(c.S7 + 0x2u);
                            c.S5 = mem.ReadU16(c.S7 + 0x6u);
                            c.S0 = c.S0 + c.A1;
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.S1 = c.S1 + c.A1;
                            c.S2 = c.S2 + c.A1;
                            c.S3 = c.S3 + c.A1;
                            c.RA = 0x801C5B18u;
                            SoTN_main.rcos(c, m);
                            // Each offset is (r << 4) * 21 >> 16, which is r * 336 / 65536. A
                            // result of 4096 gives 21, and 2048 gives 10 because the arithmetic
                            // shift drops the half. X offsets are added to +0x2 and Y offsets are
                            // subtracted from +0x6.
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_4 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_4;
                            c.HI = (uint)(tmp_4 >> 32);
                            c.A0 = c.S0;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 8u, (ushort)c.V0);
                            c.RA = 0x801C5B3Cu;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_5 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_5;
                            c.HI = (uint)(tmp_5 >> 32);
                            c.S1 = c.S1 << 16;
                            c.S1 = (uint)((int)c.S1 >> 16);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0xAu, (ushort)c.V0);
                            c.RA = 0x801C5B68u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_6 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_6;
                            c.HI = (uint)(tmp_6 >> 32);
                            c.A0 = c.S1;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x14u, (ushort)c.V0);
                            c.RA = 0x801C5B8Cu;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_7 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_7;
                            c.HI = (uint)(tmp_7 >> 32);
                            c.S2 = c.S2 << 16;
                            c.S2 = (uint)((int)c.S2 >> 16);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x16u, (ushort)c.V0);
                            c.RA = 0x801C5BB8u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_8 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_8;
                            c.HI = (uint)(tmp_8 >> 32);
                            c.A0 = c.S2;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x20u, (ushort)c.V0);
                            c.RA = 0x801C5BDCu;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_9 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_9;
                            c.HI = (uint)(tmp_9 >> 32);
                            c.S3 = c.S3 << 16;
                            c.S3 = (uint)((int)c.S3 >> 16);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x22u, (ushort)c.V0);
                            c.RA = 0x801C5C08u;
                            SoTN_main.rcos(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_10 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_10;
                            c.HI = (uint)(tmp_10 >> 32);
                            c.A0 = c.S3;
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            // The last corner uses up S4 and S5, which held the centre copies; no
                            // later corner reads them.
                            c.S4 = c.S4 + c.V0;
                            mem.WriteU16(c.S6 + 0x2Cu, (ushort)c.S4);
                            c.RA = 0x801C5C2Cu;
                            SoTN_main.rsin(c, m);
                            c.V0 = c.V0 << 4;
                            c.T1 = 21u;
                            long tmp_11 = (long)(int)c.V0 * (long)(int)c.T1;
                            c.LO = (uint)tmp_11;
                            c.HI = (uint)(tmp_11 >> 32);
                            // Node 0 always has bit 8 of +0x32 cleared.
                            c.V0 = mem.ReadU16(c.S6 + 0x32u);
                            c.V0 = c.V0 & 65527u;
                            mem.WriteU16(c.S6 + 0x32u, (ushort)c.V0);
                            c.V0 = c.LO;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.S5 = c.S5 - c.V0;
                            mem.WriteU16(c.S6 + 0x2Eu, (ushort)c.S5);
                        }
                        // As in step 0, the next pointer is read first and the count is written
                        // after the loop on exit.
                        c.T1 = mem.ReadU32(c.SP + 0x10u);
                        c.S6 = mem.ReadU32(c.S6);
                        c.T1 = c.T1 + 1u;
                        if (c.S6 == 0u) {
                            break;
                        }
                        mem.WriteU32(c.SP + 0x10u, c.T1);
                    }
                    mem.WriteU32(c.SP + 0x10u, c.T1);
                }
            }
            // Reloads RA, FP and S0–S7 from the frame built on entry and pops its 0x50 bytes.
            c.RA = mem.ReadU32(c.SP + 0x4Cu);
            c.FP = mem.ReadU32(c.SP + 0x48u);
            c.S7 = mem.ReadU32(c.SP + 0x44u);
            c.S6 = mem.ReadU32(c.SP + 0x40u);
            c.S5 = mem.ReadU32(c.SP + 0x3Cu);
            c.S4 = mem.ReadU32(c.SP + 0x38u);
            c.S3 = mem.ReadU32(c.SP + 0x34u);
            c.S2 = mem.ReadU32(c.SP + 0x30u);
            c.S1 = mem.ReadU32(c.SP + 0x2Cu);
            c.S0 = mem.ReadU32(c.SP + 0x28u);
            c.SP = c.SP + 0x50u;
        }

        /// <summary>
        /// Destroys the entity in S7 and pops the same 0x50-byte frame that BO6_RicEntityCrashAxe
        /// builds. On entry, SP must point at such a frame, with RA, FP and S0–S7 at the same
        /// offsets. RA is set to 0x801C5A50 before the call, as on the destroy path there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5A48(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.A0 = c.S7;
            c.RA = 0x801C5A50u;
            DestroyEntity_bo6(c, m);
            c.RA = mem.ReadU32(c.SP + 0x4Cu);
            c.FP = mem.ReadU32(c.SP + 0x48u);
            c.S7 = mem.ReadU32(c.SP + 0x44u);
            c.S6 = mem.ReadU32(c.SP + 0x40u);
            c.S5 = mem.ReadU32(c.SP + 0x3Cu);
            c.S4 = mem.ReadU32(c.SP + 0x38u);
            c.S3 = mem.ReadU32(c.SP + 0x34u);
            c.S2 = mem.ReadU32(c.SP + 0x30u);
            c.S1 = mem.ReadU32(c.SP + 0x2Cu);
            c.S0 = mem.ReadU32(c.SP + 0x28u);
            c.SP = c.SP + 0x50u;
        }
}
