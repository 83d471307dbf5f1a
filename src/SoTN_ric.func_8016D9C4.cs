/*
 * Updates a spawned effect entity using a step counter at entity offset 0x2C. It drives four
 * moving head nodes and sixteen trailing nodes taken from a table of 52-byte nodes at 0x80086FEC,
 * chained through each node's first word. In func_8016D9C4, step 0 gets a node-block index through
 * a function pointer and sets up all twenty nodes, step 1 clears flag 0x8 on one group of four
 * nodes per call, step 2 waits for the live-head count at 0x90 to reach zero, and step 3 counts
 * five more calls before DestroyEntity_ric. Once the flag at 0x8E is nonzero, each call turns
 * every live head's heading toward the angle from ratan2, moves that head, spawns a factory entity
 * at it and shifts the trailing nodes one call behind. func_8016DCB8 repeats the tail of step 1
 * and the motion pass, and it is entered with S0, S2 and the caller's stack frame already in
 * place.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_ric {
/// <summary>
/// Function at 0x8016D9C4
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8016D9C4(CpuContext c, IMemory m0) {
    var m = (PSMemory)m0;
    // advanceStep and destroy gather the outcome of the step branches so the shared tail runs
    // once: destroy skips everything else, and advanceStep bumps the step at 0x2C before the
    // motion pass.
    bool advanceStep = false;
    bool destroy = false;
    // Reserves a 0x20-byte frame and saves S0, S1, S2 and RA at 0x10–0x1C. S2 keeps the entity
    // pointer from A0 for the whole call, and func_8016DCB8 restores from this same layout.
    c.SP = c.SP - 0x20u;
    m.WriteU32(c.SP + 0x18u, c.S2);
    c.S2 = c.A0;
    m.WriteU32(c.SP + 0x1Cu, c.RA);
    m.WriteU32(c.SP + 0x14u, c.S1);
    m.WriteU32(c.SP + 0x10u, c.S0);
    // Step counter of the entity. Values 0–3 have their own branches, and any other value only
    // runs the shared tail.
    c.V1 = m.ReadU16(c.S2 + 0x2Cu);
    c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        // The group counter at 0x8C is sign-extended but compared unsigned, so only values 0–4
        // take the jump table.
        c.V1 = (uint)(short)m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = 1u;
        // Setting 0x8E to 1 turns on the motion pass at the end of this same call.
        m.WriteU16(c.S2 + 0x8Eu, (ushort)c.V0);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The counter times 4 selects a word from the table at 0x80156B38, and each known
            // value picks the first node of a group of four.
            c.At = 0x80150000u;
            c.At = c.At + c.V0;
            c.V0 = m.ReadU32(c.At + 0x6B38u);
            switch (c.V0) {
                case 0x8016DC64u:
                    // Base node = 0x80086FEC + 52 × the index at 0x64. The shifts and adds build
                    // 52 × n as ((3n × 4) + n) × 4; for n = 2 that is (24 + 2) × 4 = 104.
                    c.V0 = m.ReadU32(c.S2 + 0x64u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6FECu;
                    c.S0 = c.V1 + c.V0;
                    break;
                case 0x8016DC90u:
                    // Heads of the later groups, stored by step 0 at 0x7C, 0x80, 0x84 and 0x88.
                    c.S0 = m.ReadU32(c.S2 + 0x7Cu);
                    break;
                case 0x8016DC9Cu:
                    c.S0 = m.ReadU32(c.S2 + 0x80u);
                    break;
                case 0x8016DCA8u:
                    c.S0 = m.ReadU32(c.S2 + 0x84u);
                    break;
                case 0x8016DCB4u:
                    c.S0 = m.ReadU32(c.S2 + 0x88u);
                    break;
                default:
                    // Any other table value is handed to the dispatcher and this method returns at
                    // once without its epilogue. func_8016DCB8 fits that case: it uses S0 and S2
                    // as already set and ends by popping this frame.
                    Call(c, m, c.V0);
                    return;
            }
        }
        // Walks four nodes along the next pointer in each node's first word and clears bit 0x8 of
        // the halfword at 0x32, which step 0 set to 8.
        c.S1 = 0u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = m.ReadU16(c.S0 + 0x32u);
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 & 0xFFF7u;
            m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            c.S0 = m.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // Bumps 0x8C and reads it back sign-extended. After the fifth group the value reaches 5
        // and the step advances to 2.
        c.V0 = m.ReadU16(c.S2 + 0x8Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
        advanceStep = c.V0 == 0u;
    } else {
        // Steps 0 and 1 are below 2; step 0 is handled here.
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            // Calls the function pointer stored at 0x8003C7B8 with A0 = 2 and A1 = 20. Its 16-bit
            // result, sign-extended, becomes the node-block index at 0x64.
            c.A0 = 2u;
            if (c.V1 == 0u) {
                c.V0 = 0x80040000u;
                c.V0 = m.ReadU32(c.V0 - 0x3848u);
                c.A1 = 20u;
                c.RA = 2148981300u;
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                m.WriteU32(c.S2 + 0x64u, c.V0);
                // A result of -1 means no block was obtained, and the entity is destroyed at once.
                if (c.V0 == c.V1) {
                    destroy = true;
                } else {
                    // Setup constants: A1 points at source halfwords at 0x800333D8, A0 walks a
                    // per-head word table at 0x80155EE0, T2 adds -40 to the integer half of the Y
                    // word, and A3 and A2 are the byte values 128 and 112.
                    c.S1 = 0u;
                    c.A1 = 0x80030000u;
                    c.A1 = c.A1 + 0x33D8u;
                    c.T2 = 0xFFD80000u;
                    c.T1 = 194u;
                    c.T0 = 8u;
                    c.A3 = 128u;
                    c.A2 = 112u;
                    c.A0 = 0x80150000u;
                    c.A0 = c.A0 + 0x5EE0u;
                    c.V1 = m.ReadU32(c.S2 + 0x64u);
                    c.V0 = 0x4800000u;
                    m.WriteU32(c.S2 + 0x34u, c.V0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S0 = c.V0 + c.V1;
                    // The first four nodes are the heads. Each gets 16.16 position words at 0x28
                    // and 0x2C, with halfwords at 0x8/0xA and 0x14/0x16 that have 0x1C taken off
                    // Y. Each also gets 194 at 0x26, 8 at 0x32, bytes 128 and 112, live flag 1 at
                    // 0x24 and its own heading at 0x20. A1 never advances, so all heads start at
                    // one point.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = m.ReadU32(c.A1);
                        m.WriteU32(c.S0 + 0x28u, c.V0);
                        c.V0 = m.ReadU32(c.A1 + 0x4u);
                        m.WriteU16(c.S0 + 0x26u, (ushort)c.T1);
                        m.WriteU16(c.S0 + 0x32u, (ushort)c.T0);
                        c.V0 = c.V0 + c.T2;
                        m.WriteU32(c.S0 + 0x2Cu, c.V0);
                        c.V0 = m.ReadU16(c.A1 + 0x2u);
                        m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.A1 + 0x6u);
                        c.S1 = c.S1 + 1u;
                        m.WriteU8(c.S0 + 0x6u, (byte)c.A3);
                        m.WriteU8(c.S0 + 0x5u, (byte)c.A3);
                        m.WriteU8(c.S0 + 0x4u, (byte)c.A3);
                        m.WriteU8(c.S0 + 0x12u, (byte)c.A2);
                        m.WriteU8(c.S0 + 0x11u, (byte)c.A2);
                        m.WriteU8(c.S0 + 0x10u, (byte)c.A2);
                        c.V0 = c.V0 - 0x1Cu;
                        m.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                        m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                        c.V1 = m.ReadU32(c.A0);
                        c.V0 = 1u;
                        m.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                        m.WriteU32(c.S0 + 0x20u, c.V1);
                        c.S0 = m.ReadU32(c.S0);
                        c.A0 = c.A0 + 0x4u;
                    } while (c.V0 != 0u);
                    // The sixteen trailing nodes, S1 = 4 through 19, share that halfword position
                    // but get no live flag or position words.
                    c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                    c.A1 = 128u;
                    if (c.V0 != 0u) {
                        c.A3 = 2u;
                        c.A2 = 0x80030000u;
                        c.A2 = c.A2 + 0x33DAu;
                        do {
                            // At each multiple of four the byte value drops by 16 and the group's
                            // first node is saved. S1 = 4, 8, 12 and 16 store to 0x7C, 0x80, 0x84
                            // and 0x88, with values 112, 96, 80 and 64.
                            c.V0 = c.S1 & 3u;
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            if (c.V0 == 0u) {
                                c.A1 = c.A1 - 16u;
                                c.V1 = (uint)((int)c.S1 / 4);
                                if (c.V1 == 1u) {
                                    m.WriteU32(c.S2 + 0x7Cu, c.S0);
                                } else if (c.V1 == c.A3) {
                                    m.WriteU32(c.S2 + 0x80u, c.S0);
                                } else if (c.V1 == 3u) {
                                    m.WriteU32(c.S2 + 0x84u, c.S0);
                                } else if (c.V1 == 4u) {
                                    m.WriteU32(c.S2 + 0x88u, c.S0);
                                }
                            }
                            // Bytes 0x4–0x6 get A1 and bytes 0x10–0x12 get A1 - 16, so S1 = 8
                            // writes 96 and 80.
                            c.A0 = c.A1 - 16u;
                            c.V0 = 194u;
                            m.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                            c.V0 = 8u;
                            m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                            c.V0 = m.ReadU16(c.A2);
                            c.S1 = c.S1 + 1u;
                            m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                            m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                            c.V1 = m.ReadU16(c.A2 + 0x4u);
                            c.V0 = c.A1;
                            m.WriteU8(c.S0 + 0x6u, (byte)c.V0);
                            m.WriteU8(c.S0 + 0x5u, (byte)c.V0);
                            m.WriteU8(c.S0 + 0x4u, (byte)c.V0);
                            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                            m.WriteU8(c.S0 + 0x12u, (byte)c.A0);
                            m.WriteU8(c.S0 + 0x11u, (byte)c.A0);
                            m.WriteU8(c.S0 + 0x10u, (byte)c.A0);
                            c.V1 = c.V1 - 0x1Cu;
                            m.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                            m.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
                            c.S0 = m.ReadU32(c.S0);
                        } while (c.V0 != 0u);
                        c.V0 = c.S1 & 3u;
                    }
                    // Marks four heads live at 0x90 and resets the step-1 counter and the motion
                    // flag. It then calls the function pointer at 0x8003C7DC with A0 = 1571 before
                    // moving to step 1.
                    c.V0 = 4u;
                    m.WriteU16(c.S2 + 0x90u, (ushort)c.V0);
                    m.WriteU16(c.S2 + 0x8Eu, (ushort)0);
                    m.WriteU16(c.S2 + 0x8Cu, (ushort)0);
                    c.V0 = 0x80040000u;
                    c.V0 = m.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 1571u;
                    c.RA = 2148981804u;
                    Call(c, m, c.V0);
                    advanceStep = true;
                }
            }
        } else {
            // Step 2 waits until every head has left the live count at 0x90.
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x90u);
                advanceStep = c.V0 == 0u;
            } else {
                c.V0 = 3u;
                // Step 3 reuses 0x90 as a counter from 0, and the call that brings it to 5
                // destroys the entity.
                if (c.V1 == c.V0) {
                    c.V0 = m.ReadU16(c.S2 + 0x90u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S2 + 0x90u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    destroy = c.V0 == 0u;
                }
            }
        }
    }
    // Destroy skips the step bump and the motion pass, but the frame is still restored below.
    if (destroy) {
        c.A0 = c.S2;
        c.RA = 2148982104u;
        DestroyEntity_ric(c, m);
    } else {
        if (advanceStep) {
            c.V0 = m.ReadU16(c.S2 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            m.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
        }
        // Motion pass, run only while 0x8E is nonzero: set in step 1, cleared in step 0.
        c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x8Eu);
        c.S1 = 0u;
        if (c.V0 != 0u) {
            c.V0 = m.ReadU32(c.S2 + 0x64u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.S0 = c.V1 + c.V0;
            // Visits the four heads from the base node, and only those with a nonzero live flag at
            // 0x24 move.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x24u);
                c.V1 = 0x800000u;
                if (c.V0 != 0u) {
                    // The old integer position at 0x8/0xA moves into 0x14/0x16, and the integer
                    // halves at 0x2A/0x2E become the new one. ratan2 gets A0 = the Y word and A1 =
                    // 0x800000 minus the X word.
                    c.A0 = m.ReadU32(c.S0 + 0x2Cu);
                    c.A2 = m.ReadU16(c.S0 + 0x8u);
                    c.A3 = m.ReadU16(c.S0 + 0xAu);
                    c.T0 = m.ReadU16(c.S0 + 0x2Au);
                    c.A1 = m.ReadU32(c.S0 + 0x28u);
                    c.V0 = m.ReadU16(c.S0 + 0x2Eu);
                    c.A1 = c.V1 - c.A1;
                    m.WriteU16(c.S0 + 0x14u, (ushort)c.A2);
                    m.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                    m.WriteU16(c.S0 + 0x8u, (ushort)c.T0);
                    m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                    c.RA = 2148982232u;
                    SoTN_main.ratan2(c, m);
                    c.V1 = m.ReadU32(c.S0 + 0x20u);
                    // Turn = heading minus the 12-bit angle, wrapped into ±2048 of a 4096-unit
                    // circle and clamped to ±128. For heading 100 and angle 4000: -3900 wraps to
                    // 196, clamps to 128, and the new heading is (100 - 128) & 0xFFF = 4068.
                    c.V0 = c.V0 & 0xFFFu;
                    c.V1 = c.V1 - c.V0;
                    c.V0 = c.V1;
                    if ((int)c.V1 < 0) {
                        c.V0 = 0u - c.V0;
                    }
                    c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                    if (c.V0 == 0u) {
                        if ((int)c.V1 < 0) {
                            c.V1 = c.V1 + 0x1000u;
                        } else {
                            c.V1 = c.V1 - 0x1000u;
                        }
                    }
                    c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
                    if ((int)c.V1 < 0) {
                        c.V0 = (uint)((int)c.V1 < -128 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V1 = 0xFFFFFF80u;
                        }
                    } else if (c.V0 == 0u) {
                        c.V1 = 128u;
                    }
                    c.A0 = m.ReadU32(c.S0 + 0x20u);
                    c.A0 = c.A0 - c.V1;
                    c.A0 = c.A0 & 0xFFFu;
                    m.WriteU32(c.S0 + 0x20u, c.A0);
                    c.RA = 2148982352u;
                    // rcos and rsin of the new heading, shifted left 8, give the X step at 0x18
                    // and the negated Y step at 0x1C. Both are then added to the position words.
                    SoTN_main.rcos(c, m);
                    c.A0 = m.ReadU32(c.S0 + 0x20u);
                    c.V0 = c.V0 << 8;
                    m.WriteU32(c.S0 + 0x18u, c.V0);
                    c.RA = 2148982368u;
                    SoTN_main.rsin(c, m);
                    c.A0 = c.S2;
                    c.V0 = c.V0 << 8;
                    c.V0 = 0u - c.V0;
                    c.V1 = m.ReadU32(c.S0 + 0x28u);
                    c.A1 = m.ReadU32(c.S0 + 0x18u);
                    c.A2 = 0u;
                    m.WriteU32(c.S0 + 0x1Cu, c.V0);
                    c.V0 = m.ReadU32(c.S0 + 0x2Cu);
                    c.V1 = c.V1 + c.A1;
                    m.WriteU32(c.S0 + 0x28u, c.V1);
                    c.V1 = m.ReadU32(c.S0 + 0x1Cu);
                    c.A1 = m.ReadU16(c.S0 + 0x2Au);
                    c.V0 = c.V0 + c.V1;
                    m.WriteU32(c.S0 + 0x2Cu, c.V0);
                    // The entity's halfwords at 0x2 and 0x6 take the head's new integer position.
                    // RicCreateEntFactoryFromEntity, given the entity with A1 = 69 and A2 = 0,
                    // reads them there.
                    m.WriteU16(c.S2 + 0x2u, (ushort)c.A1);
                    c.V0 = m.ReadU16(c.S0 + 0x2Eu);
                    c.A1 = 69u;
                    m.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
                    c.RA = 2148982444u;
                    RicCreateEntFactoryFromEntity(c, m);
                    // A negative Y word ends the head: its live flag is cleared, bit 0x8 is set
                    // again and 0x90 drops by one, which lets step 2 advance once all four are
                    // gone.
                    c.V0 = m.ReadU32(c.S0 + 0x2Cu);
                    if ((int)c.V0 < 0) {
                        c.V0 = m.ReadU16(c.S0 + 0x32u);
                        m.WriteU16(c.S0 + 0x24u, (ushort)0);
                        c.V0 = c.V0 | 8u;
                        m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                        c.V0 = m.ReadU16(c.S2 + 0x90u);
                        c.V0 = c.V0 - 1u;
                        m.WriteU16(c.S2 + 0x90u, (ushort)c.V0);
                    }
                }
                c.S0 = m.ReadU32(c.S0);
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            } while (c.V0 != 0u);
            // Trailing pass over sixteen nodes from the head at 0x7C, with A0 walking in lockstep
            // from the base node, four links earlier. Each node saves its position in 0x14/0x16,
            // then takes A0's 0x14/0x16, that node's position before this call. A0 reaches nodes
            // already updated here, so each group trails the one ahead by one call.
            c.S1 = 0u;
            c.V0 = m.ReadU32(c.S2 + 0x64u);
            c.S0 = m.ReadU32(c.S2 + 0x7Cu);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A0 = c.V1 + c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = m.ReadU16(c.S0 + 0x8u);
                c.V1 = m.ReadU16(c.S0 + 0xAu);
                m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                m.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                c.V0 = m.ReadU16(c.A0 + 0x14u);
                m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.A0 + 0x16u);
                c.S1 = c.S1 + 1u;
                m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                c.S0 = m.ReadU32(c.S0);
                c.A0 = m.ReadU32(c.A0);
            } while (c.V0 != 0u);
        }
    }
    c.RA = m.ReadU32(c.SP + 0x1Cu);
    c.S2 = m.ReadU32(c.SP + 0x18u);
    c.S1 = m.ReadU32(c.SP + 0x14u);
    c.S0 = m.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x20u;
}

/// <summary>
/// Function at 0x8016DCB8
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_8016DCB8(CpuContext c, IMemory m0) {
    // Entered with S0 at a group's first node, S2 at the entity and func_8016D9C4's 0x20-byte
    // frame still on the stack. It finishes step 1 and runs the motion pass.
    var m = (PSMemory)m0;
    c.S1 = 0u;
    // Clears bit 0x8 at 0x32 in the four linked nodes of the group.
    do {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = m.ReadU16(c.S0 + 0x32u);
        c.S1 = c.S1 + 1u;
        c.V0 = c.V0 & 0xFFF7u;
        m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        c.S0 = m.ReadU32(c.S0);
    } while (c.V0 != 0u);
    // Bumps the group counter and advances the step once it reaches 5. Unlike func_8016D9C4, this
    // method does not set 0x8E.
    c.V0 = m.ReadU16(c.S2 + 0x8Cu);
    c.V0 = c.V0 + 1u;
    m.WriteU16(c.S2 + 0x8Cu, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = m.ReadU16(c.S2 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        m.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
    }
    // The motion pass runs only if an earlier step-1 call has already set 0x8E.
    c.V0 = (uint)(short)m.ReadU16(c.S2 + 0x8Eu);
    c.S1 = 0u;
    if (c.V0 != 0u) {
        c.V0 = m.ReadU32(c.S2 + 0x64u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.S0 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)(short)m.ReadU16(c.S0 + 0x24u);
            c.V1 = 0x800000u;
            if (c.V0 != 0u) {
                c.A0 = m.ReadU32(c.S0 + 0x2Cu);
                c.A2 = m.ReadU16(c.S0 + 0x8u);
                c.A3 = m.ReadU16(c.S0 + 0xAu);
                c.T0 = m.ReadU16(c.S0 + 0x2Au);
                c.A1 = m.ReadU32(c.S0 + 0x28u);
                c.V0 = m.ReadU16(c.S0 + 0x2Eu);
                c.A1 = c.V1 - c.A1;
                m.WriteU16(c.S0 + 0x14u, (ushort)c.A2);
                m.WriteU16(c.S0 + 0x16u, (ushort)c.A3);
                m.WriteU16(c.S0 + 0x8u, (ushort)c.T0);
                m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                c.RA = 2148982232u;
                SoTN_main.ratan2(c, m);
                // The heading difference is wrapped into ±2048 and clamped to ±128, so a head
                // turns at most 128 units per call.
                c.V1 = m.ReadU32(c.S0 + 0x20u);
                c.V0 = c.V0 & 0xFFFu;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1;
                if ((int)c.V1 < 0) {
                    c.V0 = 0u - c.V0;
                }
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if (c.V0 == 0u) {
                    if ((int)c.V1 < 0) {
                        c.V1 = c.V1 + 0x1000u;
                    } else {
                        c.V1 = c.V1 - 0x1000u;
                    }
                }
                c.V0 = (uint)((int)c.V1 < 129 ? 1 : 0);
                if ((int)c.V1 < 0) {
                    c.V0 = (uint)((int)c.V1 < -128 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V1 = 0xFFFFFF80u;
                    }
                } else if (c.V0 == 0u) {
                    c.V1 = 128u;
                }
                c.A0 = m.ReadU32(c.S0 + 0x20u);
                c.A0 = c.A0 - c.V1;
                c.A0 = c.A0 & 0xFFFu;
                m.WriteU32(c.S0 + 0x20u, c.A0);
                c.RA = 2148982352u;
                SoTN_main.rcos(c, m);
                c.A0 = m.ReadU32(c.S0 + 0x20u);
                c.V0 = c.V0 << 8;
                m.WriteU32(c.S0 + 0x18u, c.V0);
                c.RA = 2148982368u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S2;
                c.V0 = c.V0 << 8;
                c.V0 = 0u - c.V0;
                c.V1 = m.ReadU32(c.S0 + 0x28u);
                c.A1 = m.ReadU32(c.S0 + 0x18u);
                c.A2 = 0u;
                m.WriteU32(c.S0 + 0x1Cu, c.V0);
                c.V0 = m.ReadU32(c.S0 + 0x2Cu);
                c.V1 = c.V1 + c.A1;
                m.WriteU32(c.S0 + 0x28u, c.V1);
                c.V1 = m.ReadU32(c.S0 + 0x1Cu);
                c.A1 = m.ReadU16(c.S0 + 0x2Au);
                c.V0 = c.V0 + c.V1;
                m.WriteU32(c.S0 + 0x2Cu, c.V0);
                m.WriteU16(c.S2 + 0x2u, (ushort)c.A1);
                c.V0 = m.ReadU16(c.S0 + 0x2Eu);
                c.A1 = 69u;
                m.WriteU16(c.S2 + 0x6u, (ushort)c.V0);
                c.RA = 2148982444u;
                RicCreateEntFactoryFromEntity(c, m);
                // A negative Y word retires the head and lowers the live count at 0x90.
                c.V0 = m.ReadU32(c.S0 + 0x2Cu);
                if ((int)c.V0 < 0) {
                    c.V0 = m.ReadU16(c.S0 + 0x32u);
                    m.WriteU16(c.S0 + 0x24u, (ushort)0);
                    c.V0 = c.V0 | 8u;
                    m.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S2 + 0x90u);
                    c.V0 = c.V0 - 1u;
                    m.WriteU16(c.S2 + 0x90u, (ushort)c.V0);
                }
            }
            c.S0 = m.ReadU32(c.S0);
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        } while (c.V0 != 0u);
        // Trailing nodes take the pre-call positions of the nodes four links ahead, as in
        // func_8016D9C4.
        c.S1 = 0u;
        c.V0 = m.ReadU32(c.S2 + 0x64u);
        c.S0 = m.ReadU32(c.S2 + 0x7Cu);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 + 0x6FECu;
        c.A0 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = m.ReadU16(c.S0 + 0x8u);
            c.V1 = m.ReadU16(c.S0 + 0xAu);
            m.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
            m.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
            c.V0 = m.ReadU16(c.A0 + 0x14u);
            m.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
            c.V0 = m.ReadU16(c.A0 + 0x16u);
            c.S1 = c.S1 + 1u;
            m.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
            c.S0 = m.ReadU32(c.S0);
            c.A0 = m.ReadU32(c.A0);
        } while (c.V0 != 0u);
    }
    // Restores the registers saved by func_8016D9C4's prologue and releases its frame, since this
    // method has no prologue of its own.
    c.RA = m.ReadU32(c.SP + 0x1Cu);
    c.S2 = m.ReadU32(c.SP + 0x18u);
    c.S1 = m.ReadU32(c.SP + 0x14u);
    c.S0 = m.ReadU32(c.SP + 0x10u);
    c.SP = c.SP + 0x20u;
}
}
