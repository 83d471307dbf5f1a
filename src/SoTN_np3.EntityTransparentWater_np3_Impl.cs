/*
 * Four per-frame entity handlers work only through CpuContext registers and the PSMemory image. A0
 * carries the entity's base address, and S0 or S2 keeps it across calls. Each handler branches on
 * a step field stored in the entity record, and each saves and restores callee registers in a
 * small stack frame. The water handler alternates two halfword table copies every four frames,
 * then lays out a linked chain of nodes from a global halfword. The cascade handler launches and
 * drops a position under 16.16 gravity. The lever and platform share record offsets: the platform
 * writes a contact byte at +132, and the lever reads it at +320 (+188 plus 132) and positions the
 * record at +188.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_np3 {
        /// <summary>
        /// Step at +44 selects the work. Step 0 initialises the entity and builds a node chain.
        /// Step 1 and step 2 run table copies and a shared countdown. Every path except the failed
        /// allocation then animates and lays out the nodes. Each loop calls Interrupts.Poll once
        /// per pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTransparentWater_np3_Impl(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The 24-byte frame holds S0 at +16 and RA at +20. Both exits restore them and add 24
            // back: the early return after DestroyEntity_np3 and the end of the method.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            uint fade = 0u;
            if (c.V1 == c.V0) {
                // The step is read as an unsigned halfword, so only 0 and 1 pass this signed "less
                // than 2" test.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                fade = 1u;
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        // Init step: it calls InitializeEntity_np3 with a descriptor at +2668 past
                        // the shared entity-data base, then loads 4 into the countdown at +128.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2668u;
                        c.RA = 2149268008u;
                        InitializeEntity_np3(c, m);
                        c.A0 = 4u;
                        c.V0 = 4u;
                        a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                        c.V0 = 2147745792u;
                        // Calls the function pointer stored in a global slot, with A0=4 and A1=16.
                        // The result is sign-extended from 16 bits. A result of -1 destroys the
                        // entity and returns at once, with no animation that frame.
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 16u;
                        c.RA = 2149268040u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 4294967295u;
                        if (c.A0 != c.V0) {
                            c.V0 = c.A0 << 1;
                        } else {
                            c.V0 = c.A0 << 1;
                            c.A0 = c.S0;
                            c.RA = 2149268068u;
                            DestroyEntity_np3(c, m);
                            c.RA = a.ReadU32(c.SP + 20u);
                            c.S0 = a.ReadU32(c.SP + 16u);
                            c.SP = c.SP + 24u;
                            return;
                        }
                        // This shift-add sequence multiplies the index by 52: 2i+i=3i, then
                        // ×4=12i, +i=13i, ×4=52i. For example, index 3 lands 156 bytes past the
                        // table base.
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A2 = c.V0 + c.V1;
                        c.V0 = a.ReadU32(c.S0 + 52u);
                        c.V1 = 8388608u;
                        // The index is kept at +100 and the node address at +124. The layout pass
                        // later starts its walk from +124.
                        a.WriteU32(c.S0 + 100u, c.A0);
                        a.WriteU32(c.S0 + 124u, c.A2);
                        // Bit 23 (8388608) is set in the word at +52 on both branches.
                        c.V0 = c.V0 | c.V1;
                        if (c.A2 == 0u) {
                            a.WriteU32(c.S0 + 52u, c.V0);
                        } else {
                            a.WriteU32(c.S0 + 52u, c.V0);
                            c.A1 = 15u;
                            c.A0 = 24u;
                            c.V1 = 176u;
                            c.V0 = 8u;
                            // The first word of each node links to the next node, and the walk
                            // stops at a zero link. Every node in the chain gets 15, 24, 176 and 8
                            // in the same four halfword slots.
                            do {
                                a.WriteU16(c.A2 + 26u, (ushort)c.A1);
                                Interrupts.Poll(c, m);
                                a.WriteU16(c.A2 + 14u, (ushort)c.A0);
                                a.WriteU16(c.A2 + 38u, (ushort)c.V1);
                                a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                                c.A2 = a.ReadU32(c.A2);
                            } while (c.A2 != 0u);
                        }
                    }
                } else {
                    // For step 2, V0 stays 255 here. The fade==2 block compares the first table
                    // byte against that value.
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 255u;
                        fade = 2u;
                    } else {
                        c.V0 = 255u;
                    }
                }
            }
            // The table at +4288 holds 4-byte records and ends at a first byte of 255. For each
            // record, the halfword at index byte2 of a second bank, 1024 bytes past the first, is
            // copied to index byte0 of the first bank. Step 2 uses byte3 instead, so the two steps
            // install different sources.
            if (fade == 1u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4288u;
                c.V1 = a.ReadU8(c.A0);
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    c.A1 = 2147745792u;
                    c.A1 = c.A1 - 16124u;
                    c.A3 = c.A1 + 1024u;
                    c.A2 = 255u;
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A0);
                        c.V0 = a.ReadU8(c.A0 + 2u);
                        c.A0 = c.A0 + 4u;
                        c.V1 = c.V1 << 1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.A3;
                        c.V0 = a.ReadU16(c.V0);
                        c.V1 = c.V1 + c.A1;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = a.ReadU8(c.A0);
                    } while (c.V0 != c.A2);
                }
                // The countdown is tested on its low 16 bits only. When it reaches zero, it
                // reloads to 4 and the step rises by one here, while the step-2 copy lowers it. As
                // a result, steps 1 and 2 alternate every four frames.
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V1 = 4u;
                } else {
                    c.V1 = 4u;
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    a.WriteU16(c.S0 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            } else if (fade == 2u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 4288u;
                c.V1 = a.ReadU8(c.A0);
                // V0 still holds 255, set in the step-2 branch above.
                if (c.V1 != c.V0) {
                    c.A1 = 2147745792u;
                    c.A1 = c.A1 - 16124u;
                    c.A3 = c.A1 + 1024u;
                    c.A2 = 255u;
                    do {
                        Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A0);
                        c.V0 = a.ReadU8(c.A0 + 3u);
                        c.A0 = c.A0 + 4u;
                        c.V1 = c.V1 << 1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.A3;
                        c.V0 = a.ReadU16(c.V0);
                        c.V1 = c.V1 + c.A1;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = a.ReadU8(c.A0);
                    } while (c.V0 != c.A2);
                }
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.V1 = 4u;
                } else {
                    c.V1 = 4u;
                    c.V0 = a.ReadU16(c.S0 + 44u);
                    a.WriteU16(c.S0 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 4332u;
            c.A1 = c.S0;
            c.RA = 2149268476u;
            // AnimateEntity_np3 uses the table at +4332 and runs for every step that reaches this
            // point.
            AnimateEntity_np3(c, m);
            // This divides by 38 using a magic number: 0x6BCA1AF3 is about 2^36/38. Taking HI>>4
            // and subtracting the dividend's sign bit gives the truncated quotient q. Then 38q is
            // built as ((4q+q)×4−q)×2 and subtracted, leaving a signed remainder. Example: a
            // global of 100 is negated to -100, which gives q=-2 and a remainder of -24.
            c.V0 = 1808400384u;
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 12430u);
            c.V0 = c.V0 | 6899u;
            c.A0 = 0u - c.A0;
            long b = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.A3 = c.V0 - c.V1;
            c.V0 = c.A3 << 2;
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 << 1;
            c.A3 = c.A0 - c.V0;
            // The start position is 304 plus the remainder, giving a range of 267..341, when the
            // halfword at +48 is zero. Otherwise it is a fixed 96 that overwrites the sum. A
            // remainder of -24 gives 280.
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 == 0u) {
                c.A3 = c.A3 + 304u;
            } else {
                c.A3 = c.A3 + 304u;
                c.A3 = 96u;
            }
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 4320u;
            // The signed halfword at +86 selects a 4-byte entry at +4320. Its first two bytes, b0
            // and b1, are the source origin for every laid-out node.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 86u);
            c.A2 = a.ReadU32(c.S0 + 124u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = a.ReadU8(c.V1);
            c.V1 = a.ReadU8(c.V1 + 1u);
            // Each node spans 38 units, from the current position down to position−38. It also
            // gets b0..b0+38, b1..b1+62 and the +6 halfword through that value plus 62, each
            // written to a paired slot, and 51 at +50. The loop continues while the position stays
            // above zero, so a start of 280 fills eight nodes (280−8×38 = −24).
            if ((int)c.A3 > 0) {
                c.T3 = c.V0;
                c.T2 = c.V0 + 38u;
                c.A1 = c.V1;
                c.T1 = c.V1 + 62u;
                c.T0 = c.A0;
                c.V1 = c.A0 + 62u;
                c.V0 = c.A3;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A3 = c.A3 - 38u;
                    a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 20u, (ushort)c.V0);
                    c.V0 = c.A3;
                    a.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    a.WriteU16(c.A2 + 8u, (ushort)c.V0);
                    c.V0 = 51u;
                    a.WriteU8(c.A2 + 36u, (byte)c.T3);
                    a.WriteU8(c.A2 + 12u, (byte)c.T3);
                    a.WriteU8(c.A2 + 48u, (byte)c.T2);
                    a.WriteU8(c.A2 + 24u, (byte)c.T2);
                    a.WriteU8(c.A2 + 25u, (byte)c.A1);
                    a.WriteU8(c.A2 + 13u, (byte)c.A1);
                    a.WriteU8(c.A2 + 49u, (byte)c.T1);
                    a.WriteU8(c.A2 + 37u, (byte)c.T1);
                    a.WriteU16(c.A2 + 22u, (ushort)c.T0);
                    a.WriteU16(c.A2 + 10u, (ushort)c.T0);
                    a.WriteU16(c.A2 + 46u, (ushort)c.V1);
                    a.WriteU16(c.A2 + 34u, (ushort)c.V1);
                    a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                    if ((int)c.A3 <= 0) {
                        break;
                    }
                    c.V0 = c.A3;
                }
                c.V0 = c.A3;
            }
            // Nodes left after the layout get 8 at +50, which is the value the init step wrote
            // there.
            if (c.A2 == 0u) {
                c.V0 = 8u;
            } else {
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    c.A2 = a.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// The step byte at +43 selects the work. Step 1 picks launch values from three or four
        /// calls to a fixed routine. Step 2 integrates motion. Step 3 writes 8 to +50 and returns
        /// to step 0. Any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoorCascadePhysics_np3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU8(c.S0 + 43u);
            c.V0 = 2u;
            bool moving = false;
            bool reset = false;
            // The step is a byte, so the signed "less than 3" test splits it into 0..2 and 3..255.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                moving = true;
            } else {
                c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = 1u;
                    c.V0 = 3u;
                    if (c.V1 == c.V0) {
                        c.V0 = 8u;
                        reset = true;
                    } else {
                        c.V0 = 8u;
                    }
                } else {
                    c.V0 = 1u;
                    if (c.V1 == c.V0) {
                        c.RA = 2149268856u;
                        // The low four bits of the first result, minus 8, give an offset from −8
                        // to 7. That offset is added to the halfword at +2 behind a global pointer
                        // to form the integer at +8. The integer at +10 is set to 156, and the
                        // fraction halves at +20 and +22 are cleared.
                        Dispatcher.Call(c, m, 2149290172u);
                        c.V0 = c.V0 & 15u;
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 - 15432u);
                        c.A1 = c.V0 - 8u;
                        c.V1 = a.ReadU16(c.V1 + 2u);
                        c.V0 = 156u;
                        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 20u, (ushort)0);
                        a.WriteU16(c.S0 + 22u, (ushort)0);
                        c.V1 = c.V1 + c.A1;
                        // The next result shifted left by 6 becomes the 16.16 velocity at +44. It
                        // is negated when the offset is zero or below, so it points the same way
                        // as the offset.
                        if ((int)c.A1 <= 0) {
                            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                            c.RA = 2149268928u;
                            Dispatcher.Call(c, m, 2149290172u);
                            c.V0 = 0u - c.V0;
                            c.V0 = c.V0 << 6;
                        } else {
                            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                            c.RA = 2149268912u;
                            Dispatcher.Call(c, m, 2149290172u);
                            c.V0 = c.V0 << 6;
                        }
                        a.WriteU32(c.S0 + 44u, c.V0);
                        c.RA = 2149268944u;
                        Dispatcher.Call(c, m, 2149290172u);
                        // The last result ×256, minus 262144 (4.0 in 16.16), becomes the velocity
                        // at +32. A result of 0 gives −4.0.
                        c.V0 = c.V0 << 8;
                        c.V1 = 4294705152u;
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 32u, c.V0);
                        c.V0 = a.ReadU8(c.S0 + 43u);
                        c.V1 = 2u;
                        // The step becomes 2, and the moving block runs in this same call.
                        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU8(c.S0 + 43u, (byte)c.V0);
                        moving = true;
                    }
                }
            }
            if (moving) {
                // Two 16.16 values are built, +8 with +20 and +10 with +22. Each is advanced by
                // its velocity (+44 and +32) and split back into an integer half and a fraction
                // half.
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.A0 = a.ReadU32(c.S0 + 32u);
                c.V0 = c.V0 << 16;
                c.A1 = c.V0 + c.V1;
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 10u);
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 + c.A0;
                c.V0 = a.ReadU32(c.S0 + 44u);
                c.A0 = a.ReadU32(c.S0 + 32u);
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.A1 = c.A1 + c.V0;
                c.V0 = (uint)((int)c.A1 >> 16);
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = (uint)((int)c.V1 >> 16);
                // Gravity of 16384 (0.25) is added to the +32 velocity after that velocity has
                // moved the position. When the velocity exceeds 393216 (6.0), the step advances to
                // 3. Starting from −4.0, this happens on the 41st update: −4+41×0.25 = 6.25.
                c.A0 = c.A0 + 16384u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = 393216u;
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                a.WriteU16(c.S0 + 20u, (ushort)c.A1);
                if (c.V0 == 0u) {
                    a.WriteU32(c.S0 + 32u, c.A0);
                } else {
                    a.WriteU32(c.S0 + 32u, c.A0);
                    c.V0 = a.ReadU8(c.S0 + 43u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S0 + 43u, (byte)c.V0);
                }
            } else if (reset) {
                // V0 is 8 here, set in the step-3 branch.
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                a.WriteU8(c.S0 + 43u, (byte)0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// The step halfword at +44 selects the work. Step 0 initialises the lever with the same
        /// +2728 descriptor the platform uses, and spawns the record at +188. Step 0 and step 1
        /// then turn the angle at +30. Every step ends by placing the +188 record on a circle
        /// around this entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernDoorLever_np3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            bool active;
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2728u;
                c.RA = 2149269196u;
                InitializeEntity_np3(c, m);
                c.A0 = 30u;
                c.V0 = 18u;
                // The angle at +30 starts at 0xFE00, which is −512 as a signed halfword. Bit 2 is
                // also set in the byte at +25.
                c.V1 = 4294966784u;
                c.A1 = c.S2;
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S2 + 25u);
                // CreateEntityFromEntity_np3 gets A0=30, this entity as the source in A1, and its
                // own +188 slot as the target in A2.
                c.A2 = c.S2 + 188u;
                a.WriteU16(c.S2 + 30u, (ushort)c.V1);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S2 + 25u, (byte)c.V0);
                c.RA = 2149269240u;
                CreateEntityFromEntity_np3(c, m);
                c.V0 = 2147745792u;
                // If the global byte is already set, the angle starts at 0, the value where
                // turning stops.
                c.V0 = a.ReadU8(c.V0 - 16868u);
                if (c.V0 != 0u) {
                    a.WriteU16(c.S2 + 30u, (ushort)0);
                }
                active = true;
            } else {
                c.V0 = 1u;
                active = c.V1 == c.V0;
            }
            if (active) {
                // The byte at +320 is offset 132 of the +188 record, the slot where
                // EntityCavernDoorPlatform_np3 stores its contact result. While that byte is
                // nonzero, the angle rises by 4 per frame, reaching 0 from −512 after 128 frames.
                c.V0 = (uint)(sbyte)a.ReadU8(c.S2 + 320u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S2 + 30u);
                    c.V0 = c.V0 + 4u;
                    a.WriteU16(c.S2 + 30u, (ushort)c.V0);
                    // Shifting left by 16 and testing the sign checks the halfword as signed. The
                    // first positive value is clamped to 0, and the global byte is set to 1. The
                    // function pointer is called with 1653 only when that byte changes from 0 to
                    // 1.
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 > 0) {
                        c.S0 = 2147745792u;
                        c.S0 = c.S0 - 16868u;
                        a.WriteU16(c.S2 + 30u, (ushort)0);
                        c.V0 = a.ReadU8(c.S0);
                        if (c.V0 != 0u) {
                            c.V0 = 1u;
                        } else {
                            c.V0 = 1u;
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14372u);
                            c.A0 = 1653u;
                            c.RA = 2149269356u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = 1u;
                        }
                        a.WriteU8(c.S0, (byte)c.V0);
                    } else {
                        // While the angle is still turning, the same call with 1653 runs when the
                        // low four bits of a global counter are zero.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 13928u);
                        c.V0 = c.V0 & 15u;
                        if (c.V0 == 0u) {
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14372u);
                            c.A0 = 1653u;
                            c.RA = 2149269412u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                }
            }
            // The words at +188 and +192 are set to this entity's +0 and +4 words plus 640×rcos
            // and 640×rsin of the angle, because (v×4+v)×128 = 640v. A returned 4096 adds
            // 2,621,440, which is 40 in the upper halfword.
            c.S1 = a.ReadU32(c.S2);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 30u);
            c.S0 = a.ReadU32(c.S2 + 4u);
            c.RA = 2149269432u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 7;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 30u);
            c.S1 = c.S1 + c.V1;
            c.RA = 2149269456u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 7;
            c.S0 = c.S0 + c.V1;
            a.WriteU32(c.S2 + 188u, c.S1);
            a.WriteU32(c.S2 + 192u, c.S0);
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Steps 0 and 1 query contact and track movement. Step 0 first initialises the platform
        /// with the +2728 descriptor and 17 at +86. Any other step does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernDoorPlatform_np3(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            bool active = true;
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2728u;
                c.RA = 2149269572u;
                InitializeEntity_np3(c, m);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = a.ReadU32(c.S0);
                c.V1 = 17u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V1);
                // The word at +136 is seeded from +0, written twice with the same value, so the
                // first delta is zero.
                a.WriteU32(c.S0 + 136u, c.V0);
                a.WriteU32(c.S0 + 136u, c.A0);
                c.A0 = c.S0;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    active = false;
                }
            }
            if (active) {
                c.A1 = 6u;
                c.A2 = 5u;
                c.A3 = 4u;
                c.RA = 2149269616u;
                // The fixed routine is called with the entity in A0 and 6, 5 and 4 in A1..A3. Its
                // V0 is stored as the byte at +132 on every active frame, zero included.
                Dispatcher.Call(c, m, 2149307784u);
                if (c.V0 == 0u) {
                    a.WriteU8(c.S0 + 132u, (byte)c.V0);
                } else {
                    a.WriteU8(c.S0 + 132u, (byte)c.V0);
                    c.A1 = 2148073472u;
                    c.A1 = c.A1 + 29834u;
                    // On contact, the delta is the signed halfword at +2 minus the one at +138,
                    // which is last frame's +2. The delta is added to two global halfwords, and
                    // two neighbouring global counters are each incremented. For example, a move
                    // from 100 to 103 adds 3.
                    c.A0 = (uint)(short)a.ReadU16(c.S0 + 2u);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 138u);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU16(c.V1 + 13278u);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU16(c.V0 + 13274u);
                    c.V1 = c.V1 + 1u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13278u, (ushort)c.V1);
                    c.V1 = 2148073472u;
                    c.V1 = a.ReadU16(c.V1 + 29838u);
                    c.V0 = c.V0 + c.A0;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 13274u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.A1);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.A1, (ushort)c.V0);
                    c.At = 2148073472u;
                    a.WriteU16(c.At + 29838u, (ushort)c.V1);
                }
                // Copying +0 and +4 to +136 and +140 on each active frame makes the next delta
                // measure one frame of movement.
                c.V0 = a.ReadU32(c.S0);
                c.V1 = a.ReadU32(c.S0 + 4u);
                a.WriteU32(c.S0 + 136u, c.V0);
                a.WriteU32(c.S0 + 140u, c.V1);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
