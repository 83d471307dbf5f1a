/*
 * Runs one frame of a staged entity whose record arrives in A0 and stays in S2, using the halfword
 * at offset 44 as its step and the halfword at offset 128 as a frame counter. Step 0 sets the
 * entity up, gets a node index from an indirect call, and binds six linked nodes to a table of six
 * x/y halfword pairs at 0x801D10D0. Step 1 waits for the counter to reach 60 and then makes two
 * indirect calls. Step 2 grows a signed horizontal extent at offset 126 until it leaves a screen
 * band, and step 3 destroys the entity once the counter reaches 120. Every frame that is not
 * destroyed then rewrites the nodes' coordinates and sine-pulsed bytes and updates offsets 16, 70
 * and 71.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Arguments and results travel in c's registers: A0 carries the entity pointer on entry
        /// and nothing is returned, so callers read any effect from memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityCrashBibleBeam(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)(object)m;
            bool destroy = false;
            // Sets up a 56-byte frame and spills RA and S0–S7 into it. Every path, including
            // destroy, reaches the matching reload block at the end.
            c.SP = c.SP - 56u;
            ps.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 48u, c.RA);
            ps.WriteU32(c.SP + 44u, c.S7);
            ps.WriteU32(c.SP + 40u, c.S6);
            ps.WriteU32(c.SP + 36u, c.S5);
            ps.WriteU32(c.SP + 32u, c.S4);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 20u, c.S1);
            ps.WriteU32(c.SP + 16u, c.S0);
            // Step dispatch. Step 1 is tested first. Because the step is an unsigned halfword, the
            // later "below 2" test only catches 0. Steps 2 and 3 come after that, and any larger
            // step runs only the per-frame refresh.
            c.V1 = ps.ReadU16(c.S2 + 44u);
            c.V0 = 1u;

            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.V0 = ps.ReadU16(c.S2 + 128u);
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                // The incremented counter is sign-extended to 16 bits so it compares as a signed
                // short. The block runs once the counter reaches 60.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 60) ? 1u : 0u;
                c.S7 = 0u;
                if (c.V0 == 0u) {
                    // S0 = 0x8003C7DC holds a function pointer. S0 survives the first call, so the
                    // pointer is fetched again from the same slot for the second call, which
                    // passes 1589 instead of 1583.
                    c.S0 = 0x80040000u;
                    c.S0 = c.S0 - 14372u;
                    c.V0 = ps.ReadU32(c.S0 + 0u);
                    c.A0 = 1583u;
                    c.RA = 0x801C9284u;
                    Dispatcher.Call(c, m, c.V0);

                    c.V0 = ps.ReadU32(c.S0 + 0u);
                    c.A0 = 1589u;
                    c.RA = 0x801C9294u;
                    Dispatcher.Call(c, m, c.V0);

                    // Puts the halfword that step 0 parked at 0x801D10E8 back into offset 60, and
                    // moves the step on to 2.
                    c.V0 = ps.ReadU16(c.S2 + 44u);
                    c.V1 = 0x801D0000u;
                    c.V1 = ps.ReadU16(c.V1 + 4328u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S2 + 60u, (ushort)(c.V1));
                    ps.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                    c.S7 = 0u;
                }
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.S7 = 0u;
                    // InitializeEntity receives 0x801804CC in A0. The entity pointer stays in the
                    // callee-saved S2 across the call.
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 1228u;
                    c.RA = 0x801C9108u;
                    InitializeEntity_bo6(c, m);
                    c.A0 = 3u;
                    // Offset 60's current value is saved at 0x801D10E8 and the field is cleared.
                    // Step 1 restores it, so both steps must keep using the same global.
                    c.V1 = ps.ReadU16(c.S2 + 60u);
                    c.V0 = 17u;
                    ps.WriteU16(c.S2 + 176u, (ushort)(c.V0));
                    ps.WriteU16(c.S2 + 60u, (ushort)(0u));
                    c.V0 = 0x80040000u;
                    // Calls the function stored at 0x8003C7B8 with A0 = 3 and A1 = 6. Its 16-bit
                    // sign-extended result goes to offset 100 as the node index. A result of -1
                    // destroys the entity at once and skips the rest of setup.
                    c.V0 = ps.ReadU32(c.V0 - 14408u);
                    c.At = 0x801D0000u;
                    ps.WriteU16(c.At + 4328u, (ushort)(c.V1));
                    c.A1 = 6u;
                    c.RA = 0x801C9134u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    ps.WriteU32(c.S2 + 100u, c.V0);
                    if (c.V0 == c.V1) {
                        destroy = true;
                    } else {
                        // ORs bits 0x10800000 into the word at offset 52 and leaves the other bits
                        // as they are.
                        c.V0 = 0x10800000u;
                        c.V1 = ps.ReadU32(c.S2 + 52u);
                        c.A0 = ps.ReadU16(c.S2 + 20u);
                        c.V1 = c.V1 | c.V0;
                        ps.WriteU32(c.S2 + 52u, c.V1);
                        // Facing at offset 20 picks the sign. A value of 0 gives delta +16 at
                        // offset 124 and extent +2 at offset 126. Any other value gives -16 and
                        // -2, because the halfword store truncates 0xFFFFFFF0 to -16.
                        if (c.A0 == 0u) {
                            c.V0 = 16u;
                            ps.WriteU16(c.S2 + 124u, (ushort)(c.V0));
                            c.V0 = 2u;
                        } else {
                            c.V0 = 0xFFFFFFF0u;
                            ps.WriteU16(c.S2 + 124u, (ushort)(c.V0));
                            c.V0 = 0xFFFFFFFEu;
                        }
                        ps.WriteU16(c.S2 + 126u, (ushort)(c.V0));
                        c.S4 = 0u;
                        c.A2 = 194u;
                        c.A1 = 1077u;
                        // Node records are 52 bytes apart: ((v*3)<<2 + v)<<2 = 52v. Index 2, for
                        // example, gives 0x80086FEC + 104 = 0x80087054. The loop then follows each
                        // record's first word to the next node, six times.
                        c.V0 = ps.ReadU32(c.S2 + 100u);
                        c.A0 = 0u;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 0x80080000u;
                        c.V0 = c.V0 + 28652u;
                        c.S1 = c.V1 + c.V0;
                        while (true) {
                            Interrupts.Poll(c, m);
                            // Partner index is (i+2) mod 6, so i = 4 gives 2 and i = 5 gives 1.
                            // Each node joins table entry i to its partner.
                            c.S3 = c.S4 + 2u;
                            c.V0 = ((int)c.S3 < 6) ? 1u : 0u;
                            if (c.V0 == 0u) {
                                c.S3 = c.S4 - 4u;
                            }
                            // A0 moves 4 bytes per node, reading x at 0x801D10D0 + 4i and y two
                            // bytes later.
                            c.At = 0x801D0000u;
                            c.At = c.At + c.A0;
                            c.V0 = ps.ReadU16(c.At + 4304u);
                            ps.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                            ps.WriteU16(c.S1 + 8u, (ushort)(c.V0));
                            c.At = 0x801D0000u;
                            c.At = c.At + c.A0;
                            c.V0 = ps.ReadU16(c.At + 4306u);
                            c.V1 = c.S3 << 2;
                            ps.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                            ps.WriteU16(c.S1 + 10u, (ushort)(c.V0));
                            c.At = 0x801D0000u;
                            c.At = c.At + c.V1;
                            c.V0 = ps.ReadU16(c.At + 4304u);
                            c.S4 = c.S4 + 1u;
                            ps.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                            ps.WriteU16(c.S1 + 32u, (ushort)(c.V0));
                            c.At = 0x801D0000u;
                            c.At = c.At + c.V1;
                            c.V0 = ps.ReadU16(c.At + 4306u);
                            // The constants 194 and 1077 go to offsets 38 and 50. The per-frame
                            // refresh never rewrites those two fields.
                            ps.WriteU16(c.S1 + 38u, (ushort)(c.A2));
                            ps.WriteU16(c.S1 + 50u, (ushort)(c.A1));
                            ps.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                            ps.WriteU16(c.S1 + 34u, (ushort)(c.V0));
                            c.V0 = ((int)c.S4 < 6) ? 1u : 0u;
                            c.S1 = ps.ReadU32(c.S1 + 0u);
                            if (c.V0 == 0u) {
                                break;
                            }
                            c.A0 = c.A0 + 4u;
                        }
                        // Sets the step to 1, and control falls through to the refresh in this
                        // same frame.
                        c.A0 = c.A0 + 4u;
                        c.V0 = 1u;
                        ps.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                        c.S7 = 0u;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        // Each frame adds the delta at 124 to the extent at 126 and bumps the
                        // counter.
                        c.V1 = ps.ReadU16(c.S2 + 128u);
                        c.V0 = ps.ReadU16(c.S2 + 126u);
                        c.A0 = ps.ReadU16(c.S2 + 124u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        ps.WriteU16(c.S2 + 126u, (ushort)(c.V0));
                        c.V0 = c.V0 << 16;
                        ps.WriteU16(c.S2 + 128u, (ushort)(c.V1));
                        c.V1 = 0x801D0000u;
                        // The leading x is entry 1's x (0x801D10D4) plus the extent. The unsigned
                        // test x+80 < 417 accepts -80..336. For example, 100 + 240 = 340 gives
                        // 420, which advances to step 3. An x of -81 wraps to a huge value and
                        // advances too.
                        c.V1 = (uint)(short)ps.ReadU16(c.V1 + 4308u);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.S3 = c.V1 + c.V0;
                        c.V0 = c.S3 + 80u;
                        c.V0 = (c.V0 < 417u) ? 1u : 0u;
                        c.S7 = 0u;
                        if (c.V0 == 0u) {
                            c.V0 = ps.ReadU16(c.S2 + 44u);
                            c.V0 = c.V0 + 1u;
                            ps.WriteU16(c.S2 + 44u, (ushort)(c.V0));
                        }
                    } else {
                        c.V0 = 3u;
                        c.S7 = 0u;
                        if (c.V1 == c.V0) {
                            // The counter is not reset after step 2, so step 3 keeps counting from
                            // where step 2 stopped, and the entity is destroyed at 120.
                            c.V0 = ps.ReadU16(c.S2 + 128u);
                            c.V0 = c.V0 + 1u;
                            ps.WriteU16(c.S2 + 128u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 120) ? 1u : 0u;
                            if (c.V0 == 0u) {
                                destroy = true;
                            }
                        }
                    }
                }
            }

            // Destroying skips the refresh entirely, so the nodes keep their last values.
            if (destroy) {
                c.A0 = c.S2;
                c.RA = 0x801C9330u;
                DestroyEntity_bo6(c, m);
            } else {
                // S5 walks the y column from 0x801D10D2 and S6 the x column two bytes below it.
                // Both move 4 bytes per node.
                c.S4 = 0u;
                c.S5 = 0x801D0000u;
                c.S5 = c.S5 + 4306u;
                c.V0 = ps.ReadU32(c.S2 + 100u);
                c.S6 = c.S5 - 2u;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 28652u;
                c.S1 = c.V1 + c.V0;

                while (true) {
                    Interrupts.Poll(c, m);
                    c.S3 = c.S4 + 2u;
                    c.V0 = ((int)c.S3 < 6) ? 1u : 0u;
                    c.S0 = c.S4 << 8;
                    if (c.V0 == 0u) {
                        c.S3 = c.S4 - 4u;
                    }

                    // The angle is counter*20 + phase. The other calls use rates 15 and 10, and
                    // the partner bytes use 15, 10 and 20.
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.A0 = c.V0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C93A0u;
                    SoTN_main.rsin(c, m);

                    // Scales the rsin result by 96, shifts it right 12 bits arithmetically, and
                    // takes the absolute value. A result of 2048 gives 48, and -4096 gives 96.
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    // The same byte is written at two offsets 12 apart, so both vertex slots tied
                    // to entry i get it.
                    ps.WriteU8(c.S1 + 16u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 4u, (byte)(c.V1));
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.A0 = c.V0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C93DCu;
                    SoTN_main.rsin(c, m);

                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    ps.WriteU8(c.S1 + 17u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 5u, (byte)(c.V1));
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.A0 = c.V0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 1;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C941Cu;
                    SoTN_main.rsin(c, m);

                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    ps.WriteU8(c.S1 + 18u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 6u, (byte)(c.V1));
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.S0 = c.S3 << 8;
                    c.A0 = c.V0 << 4;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C9458u;
                    SoTN_main.rsin(c, m);

                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    ps.WriteU8(c.S1 + 40u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 28u, (byte)(c.V1));
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.A0 = c.V0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 1;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C9498u;
                    SoTN_main.rsin(c, m);

                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    ps.WriteU8(c.S1 + 41u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 29u, (byte)(c.V1));
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 128u);
                    c.A0 = c.V0 << 2;
                    c.A0 = c.A0 + c.V0;
                    c.A0 = c.A0 << 2;
                    c.A0 = c.A0 + c.S0;
                    c.RA = 0x801C94D8u;
                    SoTN_main.rsin(c, m);

                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 5;
                    c.V1 = (uint)((int)c.V1 >> 12);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }
                    ps.WriteU8(c.S1 + 42u, (byte)(c.V1));
                    ps.WriteU8(c.S1 + 30u, (byte)(c.V1));
                    // Offsets 20/22 and 10 take entry i, and offsets 44/46 and 34 take the
                    // partner. Only offsets 8 and 32 add the extent to x, so that edge stretches
                    // horizontally while the other stays on the table points.
                    c.V0 = ps.ReadU16(c.S6 + 0u);
                    ps.WriteU16(c.S1 + 20u, (ushort)(c.V0));
                    c.V0 = ps.ReadU16(c.S5 + 0u);
                    c.A0 = c.S3 << 2;
                    ps.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 10u, (ushort)(c.V0));
                    c.At = 0x801D0000u;
                    c.At = c.At + c.A0;
                    c.V0 = ps.ReadU16(c.At + 4304u);
                    ps.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                    c.At = 0x801D0000u;
                    c.At = c.At + c.A0;
                    c.V0 = ps.ReadU16(c.At + 4306u);
                    ps.WriteU16(c.S1 + 46u, (ushort)(c.V0));
                    ps.WriteU16(c.S1 + 34u, (ushort)(c.V0));
                    c.V0 = ps.ReadU16(c.S6 + 0u);
                    c.V1 = ps.ReadU16(c.S2 + 126u);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S1 + 8u, (ushort)(c.V0));
                    c.At = 0x801D0000u;
                    c.At = c.At + c.A0;
                    c.V0 = ps.ReadU16(c.At + 4304u);
                    c.V1 = ps.ReadU16(c.S2 + 126u);
                    c.V0 = c.V0 + c.V1;
                    ps.WriteU16(c.S1 + 32u, (ushort)(c.V0));
                    // S7 tracks the largest |y| among the six entries, compared as signed shorts.
                    // Each step branch sets it to 0 before this loop.
                    c.V0 = c.S7 << 16;
                    c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u - c.V1;
                    }

                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    c.S5 = c.S5 + 4u;
                    if (c.V0 != 0u) {
                        c.S7 = c.V1;
                    }

                    c.S1 = ps.ReadU32(c.S1 + 0u);
                    c.S4 = c.S4 + 1u;
                    c.V0 = ((int)c.S4 < 6) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S6 = c.S6 + 4u;
                }

                // Halves the signed extent, rounding toward zero by adding the sign bit first. So
                // -3 gives (-3+1)>>1 = -1, and 5 gives 2.
                c.S6 = c.S6 + 4u;
                c.V0 = ps.ReadU16(c.S2 + 126u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                // A nonzero facing negates the half-extent.
                c.V0 = ps.ReadU16(c.S2 + 20u);
                if (c.V0 == 0u) {
                    c.A0 = c.V1;
                } else {
                    c.A0 = 0u - c.V1;
                }

                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = ps.ReadU8(c.S2 + 6u);
                if ((int)c.V0 < 0) {
                    c.V0 = 0u - c.V0;
                }

                // Offset 16 gets the signed half-extent and offset 70 its magnitude as a byte.
                // Offset 71 gets the largest |y| minus the byte at offset 6, truncated to 8 bits.
                ps.WriteU16(c.S2 + 16u, (ushort)(c.A0));
                ps.WriteU8(c.S2 + 70u, (byte)(c.V0));
                c.V1 = c.S7 - c.V1;
                ps.WriteU8(c.S2 + 71u, (byte)(c.V1));
            }

            // Reloads the saved registers in the order they were spilled and releases the 56-byte
            // frame.
            c.RA = ps.ReadU32(c.SP + 48u);
            c.S7 = ps.ReadU32(c.SP + 44u);
            c.S6 = ps.ReadU32(c.SP + 40u);
            c.S5 = ps.ReadU32(c.SP + 36u);
            c.S4 = ps.ReadU32(c.SP + 32u);
            c.S3 = ps.ReadU32(c.SP + 28u);
            c.S2 = ps.ReadU32(c.SP + 24u);
            c.S1 = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 56u;
            return;
        }
    }
}
