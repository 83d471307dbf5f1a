/*
 * Runs one frame of an entity whose step halfword at offset 44 selects setup (0), moving (1) or
 * fading (2). Setup gets a part-list index from a dispatched routine, resets every part in that
 * list, picks a launch angle with some randomness and probes the ground once. The moving step
 * makes six one-unit probes along the angle, vertically and horizontally, and hands each reported
 * kind code to the two bounce helpers. It then either advances the position four units or switches
 * to fading when x or y leaves -64..320 or offset 128 holds 15. Every path except destruction ends
 * by walking the part list and dimming each part's bytes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_main;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Takes the entity address in A0 and keeps it in S1 for the whole call. All lasting state
        /// lives in the entity's fields and in the linked list of 52-byte records reached through
        /// the index stored at offset 100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnReboundStone(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // The 120-byte frame saves S0–S7, FP and RA at offsets 80..116 for the epilogue.
            // Offset 56 keeps the starting x, and offset 16 is the result word the probe routine
            // fills.
            c.SP = c.SP - 120u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 116u, c.RA);
            mem.WriteU32(c.SP + 112u, c.FP);
            mem.WriteU32(c.SP + 108u, c.S7);
            mem.WriteU32(c.SP + 104u, c.S6);
            mem.WriteU32(c.SP + 100u, c.S5);
            mem.WriteU32(c.SP + 96u, c.S4);
            mem.WriteU32(c.SP + 92u, c.S3);
            mem.WriteU32(c.SP + 88u, c.S2);
            mem.WriteU32(c.SP + 80u, c.S0);
            // S7 and the saved x at SP+56 are the entity's integer y and x, the upper halves of
            // the 16.16 positions at offsets 0 and 4, as they stood when the frame began; the part
            // loops copy them into the parts.
            c.S7 = mem.ReadU16(c.S1 + 6u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.T1 = mem.ReadU16(c.S1 + 2u);
            c.V0 = 1u;
            // Offset 130 is cleared at the start of every frame and read again only after the
            // collision probes. A nonzero value there selects the hit path and the per-part reset.
            mem.WriteU16(c.S1 + 130u, 0);
            mem.WriteU16(c.SP + 56u, (ushort)c.T1);
            // Step 1 (moving) skips this block; step 0, step 2 and any larger value are sorted out
            // inside it.
            if (c.V1 != c.V0)
            {
                c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    // Any step of 2 or more clears the part counter; exactly 2 runs the fade
                    // countdown, and larger values go straight to the part update.
                    c.V0 = 2u;
                    c.S2 = 0u;
                    if (c.V1 == c.V0) goto L_StepFade;
                    goto L_FadeParts;
                }
                c.A0 = 2u;
                if (c.V1 != 0u)
                {
                    c.S2 = 0u;
                    goto L_FadeParts;
                }

                // Setup calls the routine read from the pointer table with A0 = 2 and A1 = 0x10.
                // Its result, sign-extended from 16 bits, becomes the part-list index at offset
                // 100, and -1 destroys the entity at once.
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x10u;
                // RA is set to the return address each call expects, and the dispatcher calls the
                // routine whose address was just read from the table below 0x80040000.
                c.RA = 0x801C6700u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V1 = 0xFFFFFFFFu;
                mem.WriteU32(c.S1 + 100u, c.V0);
                if (c.V0 == c.V1) goto L_Destroy;
                c.S2 = 0u;
                // Lifts the entity 16 units: y at offset 6 is decreased, and the new value is kept
                // in S7 for the parts.
                c.A0 = mem.ReadU16(c.S1 + 6u);
                c.V1 = mem.ReadU32(c.S1 + 100u);
                c.A0 = c.A0 - 0x10u;
                c.S7 = c.A0;
                // Multiplies the index by 52 with shifts and adds (v*3, *12, *13, *52); for index
                // 2 this gives 104 bytes past 0x80086FEC. The fade step and the part update repeat
                // the same computation.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6FECu;
                c.V1 = c.V0 + c.V1;
                mem.WriteU16(c.S1 + 6u, (ushort)c.A0);
                // Walks the list from that record, following the next pointer in each node's first
                // word until it is zero. S2 counts nodes from 0.
                if (c.V1 != 0u)
                {
                    c.A0 = 0xFFu;
                    c.T0 = 0x80070000u;
                    c.T0 = c.T0 + 0x62FCu;
                    c.A3 = 0x33u;
                    c.A2 = 0x3Bu;
                    c.A1 = 0x14u;
                    while (true)
                    {
                        // Each list walk polls interrupts once per node.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Sets the bytes at 4–6 and 16–18 to 0xFF; the part update later lowers
                        // byte 18 and copies it to the other five.
                        mem.WriteU8(c.V1 + 18u, (byte)c.A0);
                        mem.WriteU8(c.V1 + 17u, (byte)c.A0);
                        mem.WriteU8(c.V1 + 16u, (byte)c.A0);
                        mem.WriteU8(c.V1 + 6u, (byte)c.A0);
                        mem.WriteU8(c.V1 + 5u, (byte)c.A0);
                        mem.WriteU8(c.V1 + 4u, (byte)c.A0);
                        c.V0 = mem.ReadU16(c.T0);
                        // Offset 50 gets 0x33 on the first node and 0x3B on all others. The two
                        // differ only in bit 0x8, which the part update treats as "leave
                        // unchanged", so at first only the first node can fade.
                        mem.WriteU16(c.V1 + 50u, (ushort)c.A3);
                        c.V0 = c.V0 + 2u;
                        mem.WriteU16(c.V1 + 38u, (ushort)c.V0);
                        if (c.S2 != 0u)
                        {
                            mem.WriteU16(c.V1 + 50u, (ushort)c.A2);
                        }
                        c.T1 = mem.ReadU16(c.SP + 56u);
                        // Every node starts at the entity's x and lifted y in both coordinate
                        // pairs (8/10 and 20/22). Offset 48 gets a countdown of 0x14 frames that
                        // runs before the node's fade begins.
                        mem.WriteU16(c.V1 + 22u, (ushort)c.S7);
                        mem.WriteU16(c.V1 + 10u, (ushort)c.S7);
                        mem.WriteU16(c.V1 + 48u, (ushort)c.A1);
                        mem.WriteU16(c.V1 + 20u, (ushort)c.T1);
                        mem.WriteU16(c.V1 + 8u, (ushort)c.T1);
                        c.V1 = mem.ReadU32(c.V1);
                        c.S2 = c.S2 + 1u;
                        if (c.V1 == 0u) break;
                    }
                }
                // Sets the word at offset 52 and copies the halfword at 0x800762FC, plus 2, to
                // offset 36, the same value each node got at offset 38.
                c.V0 = 0x18800000u;
                mem.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x62FCu);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 0x80070000u;
                // The base angle at offset 124 is 0x980 when the halfword at 0x800762EC is
                // nonzero, else 0xE80.
                c.V0 = mem.ReadU16(c.V0 + 0x62ECu);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x980u;
                }
                else
                {
                    c.V0 = 0xE80u;
                }
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.RA = 0x801C67FCu;
                rand(c, m);
                c.A2 = c.SP + 16u;
                c.V1 = 0x40u;
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
                c.A3 = 4u;
                mem.WriteU16(c.S1 + 126u, (ushort)c.V1);
                // Shifts the angle by (rand() & 0x7F) - 0x40, that is -64..+63. For example, base
                // 0x980 with a masked rand of 0x10 gives 0x950. Offset 126 starts at 0x40, the
                // length of the fade step.
                c.V1 = mem.ReadU16(c.S1 + 124u);
                c.V0 = c.V0 & 0x7fu;
                mem.WriteU8(c.S1 + 70u, (byte)c.A3);
                mem.WriteU8(c.S1 + 71u, (byte)c.A3);
                c.V1 = c.V1 - 0x40u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S1 + 124u, (ushort)c.V1);
                c.V0 = 0x80040000u;
                // Probes the entity's own position; the routine fills the word at SP+16. If bit 0
                // is set, offset 132 becomes 4, so the next four moving frames skip the probe
                // loop.
                c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                c.A3 = 0u;
                c.RA = 0x801C6844u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                c.S2 = 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 4u;
                    mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                }
                // Advances the step to 1 and calls another table routine with 0x60C; the hit path
                // later passes 0x6A4 to the same pointer. The part update then runs with a fade
                // amount of 2.
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                c.A0 = 0x60Cu;
                c.RA = 0x801C6884u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.S0 = 2u;
                goto L_UpdateParts;
            }

            // Moving step: S4 and S3 are the cosine and negated sine of the angle, shifted left 4.
            // This turns rcos/rsin's 4096 = 1.0 into 0x10000, one whole unit in the 16.16
            // positions copied into S6 and S5.
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
            c.RA = 0x801C6898u;
            rcos(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
            c.S4 = c.V0 << 4;
            c.RA = 0x801C68A4u;
            rsin(c, m);
            c.V0 = 0u - c.V0;
            c.S3 = c.V0 << 4;
            c.S6 = mem.ReadU32(c.S1 + 0u);
            // While offset 132 is nonzero, it is decremented and all collision probing is skipped
            // this frame.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 132u);
            c.S5 = mem.ReadU32(c.S1 + 4u);
            c.V1 = c.V0;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 1u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
            }
            else
            {
                c.S2 = 0u;
                // FP holds 0x800 for the equality tests below.
                c.FP = 0x800u;
                // Runs up to six probe steps, each moving the local copies S6/S5 one unit along
                // the direction. The entity's stored position is not changed here.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Vertical probe: the current x and the y one step ahead, both as integers.
                    c.A0 = (uint)((int)c.S6 >> 16);
                    c.A1 = c.S5 + c.S3;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                    c.A3 = 0u;
                    c.RA = 0x801C68ECu;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.V1 & 1u;
                    if (c.V0 != 0u)
                    {
                        // S0 keeps bits 0xF800 of the probe result as a kind code that picks which
                        // bounce helper runs and with what A0. The value put in V0 or T1 before
                        // each call is loaded again after it, so the tests do not depend on it
                        // surviving the call.
                        c.S0 = c.V1 & 0xf800u;
                        // With a positive vertical step, bounce 1 (A0 0x800) runs for kind 0 or
                        // any kind with bit 0x800. Kinds 0x8000, 0x9000, 0xA000, 0xC000, 0xD000
                        // and 0xE000 each pass their own constant to bounce 2. A zero S3 runs
                        // neither branch.
                        if ((int)(c.S3) > 0)
                        {
                            c.V0 = c.V1 & 0x800u;
                            if (c.S0 == 0u || c.V0 != 0u)
                            {
                                c.A0 = 0x800u;
                                c.RA = 0x801C6920u;
                                BO6_ReboundStoneBounce1(c, m);
                            }
                            c.T1 = 0x8000u;
                            if (c.S0 == c.T1)
                            {
                                c.V0 = 0x9000u;
                                c.A0 = 0x200u;
                                c.RA = 0x801C6934u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x9000u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0xA000u;
                                c.A0 = 0x12Eu;
                                c.RA = 0x801C6948u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xA000u;
                            if (c.S0 == c.V0)
                            {
                                c.T1 = 0xC000u;
                                c.A0 = 0xA0u;
                                c.RA = 0x801C695Cu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.T1 = 0xC000u;
                            if (c.S0 == c.T1)
                            {
                                c.V0 = 0xD000u;
                                c.A0 = 0x600u;
                                c.RA = 0x801C6970u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xD000u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0xE000u;
                                c.A0 = 0x6D2u;
                                c.RA = 0x801C6984u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xE000u;
                            if (c.S0 == c.V0)
                            {
                                c.A0 = 0x760u;
                                c.RA = 0x801C6998u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                        }
                        // With a negative vertical step, bounce 1 runs for kind 0 or any kind with
                        // bit 0x8000. Kinds 0x800, 0x1800, 0x2800, 0x4800, 0x5800 and 0x6800 go to
                        // bounce 2. For example, kind 0x8800 gets bounce 1 and no bounce 2.
                        if ((int)(c.S3) < 0)
                        {
                            c.V0 = c.S0 & 0x8000u;
                            if (c.S0 == 0u || c.V0 != 0u)
                            {
                                c.A0 = 0x800u;
                                c.RA = 0x801C69B8u;
                                BO6_ReboundStoneBounce1(c, m);
                            }
                            if (c.S0 == c.FP)
                            {
                                c.V0 = 0x1800u;
                                c.A0 = 0xE00u;
                                c.RA = 0x801C69C8u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x1800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x2800u;
                                c.A0 = 0xED2u;
                                c.RA = 0x801C69DCu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x2800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x4800u;
                                c.A0 = 0xF60u;
                                c.RA = 0x801C69F0u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x4800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x5800u;
                                c.A0 = 0xA00u;
                                c.RA = 0x801C6A04u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x5800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x6800u;
                                c.A0 = 0x92Eu;
                                c.RA = 0x801C6A18u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x6800u;
                            if (c.S0 == c.V0)
                            {
                                c.A0 = 0x8A0u;
                                c.RA = 0x801C6A2Cu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                        }
                    }
                    // Horizontal probe: the x one step ahead and the current y.
                    c.A0 = c.S6 + c.S4;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.A1 = (uint)((int)c.S5 >> 16);
                    c.A2 = c.SP + 16u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3844u);
                    c.A3 = 0u;
                    c.RA = 0x801C6A50u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = mem.ReadU32(c.SP + 16u);
                    c.V0 = c.A0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.S0 = c.A0 & 0xf800u;
                        // Moving in +x, bounce 1 (A0 0x400) runs for kind 0, for kinds with both
                        // 0x4800 bits set, or for kinds with both 0xC000 bits set. All kinds then
                        // go on to the per-kind checks for 0x800, 0x1800, 0x2800, 0x8000, 0x9000
                        // and 0xA000.
                        if ((int)(c.S4) > 0)
                        {
                            c.V1 = c.A0 & 0x4800u;
                            if (c.S0 != 0u)
                            {
                                c.V0 = 0x4800u;
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = c.A0 & 0xc000u;
                                }
                                else
                                {
                                    c.V0 = c.A0 & 0xc000u;
                                    c.T1 = 0xc000u;
                                    if (c.V0 != c.T1) goto L_RightSlopes;
                                }
                            }
                            c.A0 = 0x400u;
                            c.RA = 0x801C6A94u;
                            BO6_ReboundStoneBounce1(c, m);
                        L_RightSlopes:
                            if (c.S0 == c.FP)
                            {
                                c.V0 = 0x1800u;
                                c.A0 = 0xE00u;
                                c.RA = 0x801C6AA4u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x1800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x2800u;
                                c.A0 = 0xED2u;
                                c.RA = 0x801C6AB8u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x2800u;
                            if (c.S0 == c.V0)
                            {
                                c.T1 = 0x8000u;
                                c.A0 = 0xF60u;
                                c.RA = 0x801C6ACCu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.T1 = 0x8000u;
                            if (c.S0 == c.T1)
                            {
                                c.V0 = 0x9000u;
                                c.A0 = 0x200u;
                                c.RA = 0x801C6AE0u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x9000u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0xA000u;
                                c.A0 = 0x12Eu;
                                c.RA = 0x801C6AF4u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xA000u;
                            if (c.S0 == c.V0)
                            {
                                c.A0 = 0xA0u;
                                c.RA = 0x801C6B08u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                        }
                        // Moving in -x, bounce 1 runs for kind 0, when bits 0x4800 equal exactly
                        // 0x800, or when bits 0xC000 equal exactly 0x8000. V0 is set to 0x4800 on
                        // both paths, so the first test at L_LeftSlopes checks that kind.
                        if ((int)(c.S4) < 0)
                        {
                            c.V0 = c.S0 & 0x4800u;
                            if (c.S0 != 0u)
                            {
                                if (c.V0 == c.FP)
                                {
                                    c.V0 = c.S0 & 0xc000u;
                                }
                                else
                                {
                                    c.V0 = c.S0 & 0xc000u;
                                    c.T1 = 0x8000u;
                                    if (c.V0 != c.T1)
                                    {
                                        c.V0 = 0x4800u;
                                        goto L_LeftSlopes;
                                    }
                                }
                            }
                            c.A0 = 0x400u;
                            c.RA = 0x801C6B34u;
                            BO6_ReboundStoneBounce1(c, m);
                            c.V0 = 0x4800u;
                        L_LeftSlopes:
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x5800u;
                                c.A0 = 0xA00u;
                                c.RA = 0x801C6B48u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x5800u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0x6800u;
                                c.A0 = 0x92Eu;
                                c.RA = 0x801C6B5Cu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0x6800u;
                            if (c.S0 == c.V0)
                            {
                                c.T1 = 0xC000u;
                                c.A0 = 0x8A0u;
                                c.RA = 0x801C6B70u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.T1 = 0xC000u;
                            if (c.S0 == c.T1)
                            {
                                c.V0 = 0xD000u;
                                c.A0 = 0x600u;
                                c.RA = 0x801C6B84u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xD000u;
                            if (c.S0 == c.V0)
                            {
                                c.V0 = 0xE000u;
                                c.A0 = 0x6D2u;
                                c.RA = 0x801C6B98u;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                            c.V0 = 0xE000u;
                            if (c.S0 == c.V0)
                            {
                                c.A0 = 0x760u;
                                c.RA = 0x801C6BACu;
                                BO6_ReboundStoneBounce2(c, m);
                            }
                        }
                    }
                    // A nonzero offset 130 leaves the loop at once for the hit path; otherwise the
                    // loop ends after the sixth step. Within a step, x is advanced before this
                    // test and y only after it.
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130u);
                    c.S6 = c.S6 + c.S4;
                    if (c.V0 != 0u) goto L_Hit;
                    c.S2 = c.S2 + 1u;
                    c.V0 = ((int)(c.S2) < 6) ? 1u : 0u;
                    c.S5 = c.S5 + c.S3;
                    if (c.V0 == 0u) break;
                }
            }
            // This point is also reached when the countdown skipped probing; offset 130 decides
            // between the hit path and the bounds test.
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130u);
            if (c.V0 == 0u) goto L_CheckBounds;
        L_Hit:
            c.A0 = c.S1;
            c.A1 = 0x20000u;
            c.A1 = c.A1 | 0x2Au;
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
            c.A2 = 0u;
            c.RA = 0x801C6C0Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x6A4u;
            c.RA = 0x801C6C20u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_CheckBounds:
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 0x40u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = (c.V0 < 0x181u) ? 1u : 0u;
            c.S2 = 0u;
            if (c.V0 != 0u)
            {
                c.V0 = mem.ReadU16(c.S1 + 6u);
                c.V0 = c.V0 + 0x40u;
                c.V0 = c.V0 & 0xFFFFu;
                c.V0 = (c.V0 < 0x181u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 15u;
                    // Offset 128 equal to 15 also ends the moving step, even inside the window.
                    c.V1 = (uint)(short)mem.ReadU16(c.S1 + 128u);
                    if (c.V1 != c.V0) goto L_Advance;
                }
            }
            // Leaving the window switches to step 2 in this same frame, so the part update below
            // already uses a fade amount of 4.
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_FadeParts;
        L_Advance:
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
            c.S2 = 0u;
            c.RA = 0x801C6C80u;
            rcos(c, m);
            c.V0 = c.V0 << 4;
            c.T1 = 0x400u;
            {
                long _mult = (long)(int)c.V0 * (long)(int)c.T1;
                c.LO = (uint)_mult;
                c.HI = (uint)(_mult >> 32);
            }
            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 124u);
            c.V0 = mem.ReadU32(c.S1 + 0u);
            c.V1 = c.LO;
            c.S4 = (uint)((int)c.V1 >> 8);
            c.V0 = c.S4 + c.V0;
            mem.WriteU32(c.S1 + 0u, c.V0);
            c.RA = 0x801C6CA8u;
            rsin(c, m);
            c.V0 = c.V0 << 4;
            c.T1 = 0x400u;
            {
                long _mult = (long)(int)c.V0 * (long)(int)c.T1;
                c.LO = (uint)_mult;
                c.HI = (uint)(_mult >> 32);
            }
            c.V1 = mem.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            // The sine term is negated, matching the sign used for the probe direction in S3.
            c.V0 = 0u - c.V0;
            c.S3 = (uint)((int)c.V0 >> 8);
            c.V1 = c.S3 + c.V1;
            mem.WriteU32(c.S1 + 4u, c.V1);
            goto L_FadeParts;

        L_StepFade:
            c.V0 = mem.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 126u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            c.V0 = 0x20u;
            if (c.V1 != 0u) goto L_FadeTick;
        L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x801C6CF8u;
            DestroyEntity_bo6(c, m);
            goto L_Epilogue;
        L_FadeTick:
            if (c.V1 == c.V0)
            {
                mem.WriteU16(c.S1 + 60u, 0);
            }
            // Zeroes every node's countdown at offset 48, so all parts that are allowed to fade
            // start dimming at once.
            c.V0 = mem.ReadU32(c.S1 + 100u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.V1 = c.V1 + c.V0;
            c.S2 = 0u;
            while (c.V1 != 0u)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.V1 + 48u, 0);
                c.V1 = mem.ReadU32(c.V1);
                c.S2 = 0u;
            }

        L_FadeParts:
            c.S0 = 2u;
        L_UpdateParts:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.V1 = c.V0 + c.V1;
            // When the step is 2, the fade amount becomes 4.
            if (c.A0 == c.S0)
            {
                c.S0 = 4u;
            }
            // Walks all nodes with S2 as the node index, which is compared with offset 128 to
            // single out one node.
            while (c.V1 != 0u)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 130u);
                // After a hit, every node except the one at index offset 128 goes straight to
                // fading. That node is reset to the frame-start x and y in fields 8/10 and loses
                // bit 0x8 at offset 50, so it can fade from now on.
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
                    if (c.S2 != c.V0) goto L_PartFade;
                    c.V0 = mem.ReadU16(c.V1 + 50u);
                    c.T1 = mem.ReadU16(c.SP + 56u);
                    mem.WriteU16(c.V1 + 10u, (ushort)c.S7);
                    c.V0 = c.V0 & 0xfff7u;
                    mem.WriteU16(c.V1 + 8u, (ushort)c.T1);
                    mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
                }
                // The node at index offset 128 follows the entity: its fields 20/22 receive the
                // current x and y.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
                if (c.S2 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S1 + 2u);
                    mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 6u);
                    mem.WriteU16(c.V1 + 22u, (ushort)c.V0);
                }
            L_PartFade:
                c.V0 = mem.ReadU16(c.V1 + 50u);
                c.V0 = c.V0 & 8u;
                // Nodes with bit 0x8 set at offset 50 are left unchanged. Others first count down
                // offset 48, then lower byte 18 by S0 while it stays above S0 and copy it to the
                // other five bytes. Starting from 0xFF with S0 = 2, it goes 253, 251, … 3, 1 and
                // then stays at 1.
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.V1 + 48u);
                    c.A0 = c.V0;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.A0 - 1u;
                        mem.WriteU16(c.V1 + 48u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = mem.ReadU8(c.V1 + 18u);
                        c.V0 = ((int)(c.S0) < (int)(c.V0)) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.V1 + 18u);
                            c.V0 = c.V0 - c.S0;
                            mem.WriteU8(c.V1 + 18u, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU8(c.V1 + 18u);
                        mem.WriteU8(c.V1 + 17u, (byte)c.V0);
                        mem.WriteU8(c.V1 + 16u, (byte)c.V0);
                        mem.WriteU8(c.V1 + 6u, (byte)c.V0);
                        mem.WriteU8(c.V1 + 5u, (byte)c.V0);
                        mem.WriteU8(c.V1 + 4u, (byte)c.V0);
                    }
                }
                c.V1 = mem.ReadU32(c.V1);
                c.S2 = c.S2 + 1u;
            }

        L_Epilogue:
            c.RA = mem.ReadU32(c.SP + 116u);
            c.FP = mem.ReadU32(c.SP + 112u);
            c.S7 = mem.ReadU32(c.SP + 108u);
            c.S6 = mem.ReadU32(c.SP + 104u);
            c.S5 = mem.ReadU32(c.SP + 100u);
            c.S4 = mem.ReadU32(c.SP + 96u);
            c.S3 = mem.ReadU32(c.SP + 92u);
            c.S2 = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 120u;
        }
    }
}
