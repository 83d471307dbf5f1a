/*
 * Both methods act on the entity whose address is stored in the word at 0x80070000 - 0x3D94
 * (0x8006C26C), called "the entity" below. Register state is passed in CpuContext and memory
 * through PSMemory. func_801D3028 is a step machine. Byte +0x84 holds the step and selects a
 * handler through a word table, and byte +0x85 serves as a counter. Each handler updates a chain
 * of nodes whose head is kept at +0x7C; each node's first word links to the next node.
 * TE5_checkHit runs a collider check and, when halfword +0x52 is zero, moves halfword +0x2 by a
 * table amount in the direction set by +0x14.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5 {
    /// <summary>
    /// Runs one call of the entity's step machine. Steps 0 to 5 pick a handler from a table; any
    /// step of 6 or above makes the call do nothing beyond saving and restoring RA and S0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D3028(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is some other IMemory implementation.
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        // Loads the entity address. Later code reloads it from the same word each time rather than
        // keeping it in a register.
        c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 20u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU8(c.V0 + 0x84u);
        // Only steps below 6 have table entries.
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            // Reads the handler word at 0x801C0000 + step*4 - 0x34B4. For example, step 2 reads
            // 0x801C0000 + 8 - 0x34B4 = 0x801BCB54.
            c.V0 = mem.ReadU32(c.At - 0x34B4u);
            bool advanceState = false;
            // Each known handler address runs inline below. Setting advanceState requests the
            // shared step increment after the switch.
            switch (c.V0) {
                case 0x801D3068u:
                    c.A0 = 3u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x394Cu);
                    c.A1 = 30u;
                    c.RA = 0x801D3080u;
                    // Calls the function whose address is in the word at 0x80040000 - 0x394C, with
                    // A0 = 3 and A1 = 30. RA holds the return address the callee expects.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // Sign-extends the low 16 bits of the result. For example, 0x0000FFFF becomes
                    // -1 (0xFFFFFFFF), which the next test matches.
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.A1 == c.V0) {
                        c.V0 = c.A1 << 1;
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                        c.V0 = 6u;
                        mem.WriteU8(c.V1 + 0x84u, (byte)c.V0);
                    } else {
                        // The four lines below compute A1*52 as ((A1*3)*4 + A1)*4. For example, A1
                        // = 2 gives 104, so S0 = 0x80086A9C + 104 = 0x80086B04, the head node.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6A9Cu;
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3D94u);
                        c.S0 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.A0 + 0x34u);
                        c.V1 = 0x800000u;
                        // Stores the index in +0x64, where the 0x801D36F4 handler reads it back,
                        // and stores the chain head in +0x7C for the other handlers.
                        mem.WriteU32(c.A0 + 0x64u, c.A1);
                        mem.WriteU32(c.A0 + 0x7Cu, c.S0);
                        // Sets bit 0x800000 in the entity's +0x34 word. The 0x801D36F4 handler
                        // clears it again.
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.A0 + 0x34u, c.V0);
                        if (c.S0 != 0u) {
                            c.V1 = 8u;
                            // Resets every node in the chain: +0x32 = 8, +0x2B = 0 (so the
                            // per-node func_801D2D98 call is skipped), and +0x26 = entity +0x24
                            // plus 2.
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                                c.V0 = mem.ReadU16(c.V0 + 0x24u);
                                mem.WriteU16(c.S0 + 0x32u, (ushort)c.V1);
                                mem.WriteU8(c.S0 + 0x2Bu, (byte)0);
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
                                // The node's first word is the link to the next node; zero ends
                                // the chain.
                                c.S0 = mem.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                    }
                    advanceState = true;
                    break;
                case 0x801D3124u:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.A2 = 96u;
                    // Configures the first two nodes of the chain, the head and the node it links
                    // to, as mirror images of each other.
                    c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    c.V0 = 256u;
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.A2);
                    mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 0x1Cu);
                    c.T2 = 2u;
                    mem.WriteU8(c.S0 + 0x28u, (byte)c.A2);
                    c.V1 = mem.ReadU8(c.S0 + 0x28u);
                    c.T1 = 288u;
                    mem.WriteU8(c.S0 + 0x2Bu, (byte)c.T2);
                    mem.WriteU8(c.S0 + 0x6u, (byte)0);
                    mem.WriteU8(c.S0 + 0x5u, (byte)0);
                    mem.WriteU8(c.S0 + 0x4u, (byte)0);
                    mem.WriteU8(c.S0 + 0x12u, (byte)0);
                    mem.WriteU8(c.S0 + 0x11u, (byte)0);
                    mem.WriteU8(c.S0 + 0x10u, (byte)0);
                    mem.WriteU8(c.S0 + 0x1Eu, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x1Du, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x2Au, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x29u, (byte)c.A2);
                    c.V0 = c.V0 + 64u;
                    c.V1 = c.V1 + 64u;
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28u, (byte)c.V1);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.T0 = 320u;
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.T1);
                    mem.WriteU16(c.S0 + 0x22u, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.T1);
                    c.V0 = mem.ReadU16(c.V1 + 0x14u);
                    if (c.V0 == 0u) {
                        c.A3 = 8u;
                    } else {
                        c.A3 = 8u;
                        c.A3 = 0xFFFFFFF8u;
                    }
                    c.A1 = 1u;
                    c.V0 = mem.ReadU16(c.V1 + 0x2u);
                    c.V1 = c.A3 - 1u;
                    mem.WriteU8(c.S0 + 0xDu, (byte)c.A1);
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 0x3D94u);
                    // +0x8 = entity +0x2 + A3 - 1, and +0x14 = that + 2. For example, with +0x2 =
                    // 100 this gives 107 and 109 when A3 = 8, or 91 and 93 when A3 = -8.
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                    c.V0 = c.V0 + 2u;
                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    // Reading back truncates both sums to 16 bits before they are copied to +0x20
                    // and +0x2C.
                    c.V0 = mem.ReadU16(c.S0 + 0x8u);
                    c.V1 = mem.ReadU16(c.S0 + 0x14u);
                    mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.A0 + 0x24u);
                    c.V0 = 55u;
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 0x18u, (byte)c.A1);
                    c.V1 = c.V1 + 4u;
                    mem.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
                    // Moves to the second node. It gets the same byte setup but different
                    // halfwords and flags: +0x18 = 0 instead of 1, +0x32 = 23 instead of 55, and
                    // +0x26 = entity +0x24 - 2 instead of +4.
                    c.S0 = mem.ReadU32(c.S0);
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.A2);
                    c.V0 = mem.ReadU8(c.S0 + 0x1Cu);
                    mem.WriteU8(c.S0 + 0x28u, (byte)c.A2);
                    c.V1 = mem.ReadU8(c.S0 + 0x28u);
                    mem.WriteU8(c.S0 + 0x2Bu, (byte)c.T2);
                    mem.WriteU8(c.S0 + 0x6u, (byte)0);
                    mem.WriteU8(c.S0 + 0x5u, (byte)0);
                    mem.WriteU8(c.S0 + 0x4u, (byte)0);
                    mem.WriteU8(c.S0 + 0x12u, (byte)0);
                    mem.WriteU8(c.S0 + 0x11u, (byte)0);
                    mem.WriteU8(c.S0 + 0x10u, (byte)0);
                    mem.WriteU8(c.S0 + 0x1Eu, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x1Du, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x2Au, (byte)c.A2);
                    mem.WriteU8(c.S0 + 0x29u, (byte)c.A2);
                    c.V0 = c.V0 + 64u;
                    c.V1 = c.V1 + 64u;
                    mem.WriteU8(c.S0 + 0x1Cu, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x28u, (byte)c.V1);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.V0 = mem.ReadU16(c.V0 + 0x2u);
                    // +0x8 = entity +0x2 + A3 + 1, and +0x14 = that - 2. With +0x2 = 100 this
                    // gives 109 and 107 when A3 = 8, or 93 and 91 when A3 = -8, the mirror of the
                    // first node.
                    c.V1 = c.A3 + 1u;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 0x8u);
                    c.V0 = c.V0 - 2u;
                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
                    c.A0 = mem.ReadU16(c.S0 + 0x14u);
                    mem.WriteU8(c.S0 + 0xDu, (byte)c.A1);
                    c.A1 = 0x80070000u;
                    c.A1 = mem.ReadU32(c.A1 - 0x3D94u);
                    c.V0 = 352u;
                    mem.WriteU16(c.S0 + 0xAu, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 0x16u, (ushort)c.T1);
                    mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.T0);
                    mem.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.A0);
                    c.V1 = mem.ReadU16(c.A1 + 0x24u);
                    c.V0 = 23u;
                    mem.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 0x18u, (byte)0);
                    c.V1 = c.V1 - 2u;
                    mem.WriteU16(c.S0 + 0x26u, (ushort)c.V1);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = 24u;
                    // Loads the counter with 24 for the following handlers.
                    mem.WriteU8(c.V1 + 0x85u, (byte)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = 3u;
                    // Writes step 3 directly instead of using the shared increment.
                    mem.WriteU8(c.V1 + 0x84u, (byte)c.V0);
                    break;
                case 0x801D32F0u:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            // func_801D2D98 receives the node in A0, and only nodes with a nonzero
                            // +0x2B byte get the call.
                            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
                            if (c.V0 != 0u) {
                                c.A0 = c.S0;
                                c.RA = 0x801D3324u;
                                func_801D2D98(c, m);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                        // S0 is zero after the walk, so the head is reloaded for the second pass.
                        c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    }
                    if (c.S0 != 0u) {
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
                        // Bit 0 of the word at 0x80040000 - 0x37AC is sampled once and applied to
                        // every node in this pass.
                        c.A0 = c.V0 & 1u;
                        do {
                            Interrupts.Poll(c, m);
                            if (c.A0 != 0u) {
                                c.V0 = mem.ReadU8(c.S0 + 0x18u);
                                // When +0x18 is nonzero, +0x8 falls by 1 and +0x14 rises by 1;
                                // otherwise the reverse. Both values are mirrored into +0x20 and
                                // +0x2C.
                                if (c.V0 != 0u) {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                    c.V1 = mem.ReadU16(c.S0 + 0x14u);
                                    c.V0 = c.V0 - 1u;
                                    c.V1 = c.V1 + 1u;
                                } else {
                                    c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                    c.V1 = mem.ReadU16(c.S0 + 0x14u);
                                    c.V0 = c.V0 + 1u;
                                    c.V1 = c.V1 - 1u;
                                }
                                mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                            }
                            // Every node has 8 subtracted from +0xA, +0x16, +0x22 and +0x2E on
                            // each call. The stores keep 16 bits, so for example 4 becomes 0xFFFC.
                            c.V0 = mem.ReadU16(c.S0 + 0xAu);
                            c.V1 = mem.ReadU16(c.S0 + 0x16u);
                            c.V0 = c.V0 - 8u;
                            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 0x22u);
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
                            c.V0 = c.V0 - 8u;
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37ACu);
                    c.V0 = c.V0 & 1u;
                    // The counter only moves on calls where bit 0 of that word is set. Starting
                    // from 24, it takes 24 such calls to reach zero.
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = mem.ReadU8(c.V1 + 0x85u);
                    // The byte store wraps, so a counter of 0 becomes 255 rather than going
                    // negative.
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.V1 + 0x85u, (byte)c.V0);
                    c.V0 = c.V0 & 0xFFu;
                    if (c.V0 != 0u) {
                        break;
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.A0 = 0x80080000u;
                    c.A0 = c.A0 - 0x5BF8u;
                    c.V0 = mem.ReadU8(c.V1 + 0x84u);
                    c.A1 = c.A0 + 0x1780u;
                    c.V0 = c.V0 + 1u;
                    // The step is incremented before the allocation, so it advances even if no
                    // entity is returned.
                    mem.WriteU8(c.V1 + 0x84u, (byte)c.V0);
                    c.RA = 0x801D3450u;
                    // TE5_AllocEntity gets A0 = 0x8007A408 and A1 = A0 + 0x1780 = 0x8007BB88. A
                    // zero result in V0 ends the handler.
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    c.A0 = 43u;
                    if (c.S0 == 0u) {
                        break;
                    }
                    c.A1 = 0x80070000u;
                    c.A1 = mem.ReadU32(c.A1 - 0x3D94u);
                    c.A2 = c.S0;
                    c.RA = 0x801D346Cu;
                    // Builds the new entity in S0 from the current one, with A0 = 43.
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.V1 = mem.ReadU16(c.V0 + 0x14u);
                    mem.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.V0 + 0x14u);
                    // The new entity copies +0x14. Its +0x2 is moved 8 down when that value is
                    // nonzero, otherwise 8 up, and its +0x30 is set to 16.
                    if (c.V0 != 0u) {
                        c.V0 = mem.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 - 8u;
                    } else {
                        c.V0 = mem.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 + 8u;
                    }
                    mem.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
                    c.V0 = 16u;
                    mem.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                    break;
                case 0x801D34BCu:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
                            if (c.V0 != 0u) {
                                c.A0 = c.S0;
                                c.RA = 0x801D34F0u;
                                func_801D2D98(c, m);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                        c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    }
                    // Same per-node work as the 0x801D32F0 handler, but without the +0x8/+0x14
                    // adjustment and without the bit-0 test.
                    if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU16(c.S0 + 0xAu);
                            c.V1 = mem.ReadU16(c.S0 + 0x16u);
                            c.V0 = c.V0 - 8u;
                            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 0x22u);
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
                            c.V0 = c.V0 - 8u;
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = mem.ReadU8(c.V1 + 0x85u);
                    // A zero counter leaves both the counter and the step as they are.
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.V0 = mem.ReadU8(c.V1 + 0x85u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.V1 + 0x85u, (byte)c.V0);
                    c.V0 = c.V0 & 0xFFu;
                    // V0 = 24 has no effect on this path; the counter keeps its decremented value.
                    if (c.V0 != 0u) {
                        c.V0 = 24u;
                        break;
                    }
                    // When the counter reaches zero, it is refilled to 24 and the step byte moves
                    // back by one.
                    c.V0 = 24u;
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    mem.WriteU8(c.V1 + 0x85u, (byte)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = mem.ReadU8(c.V1 + 0x84u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU8(c.V1 + 0x84u, (byte)c.V0);
                    break;
                case 0x801D35C4u:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S0 + 0x2Bu);
                            if (c.V0 != 0u) {
                                c.A0 = c.S0;
                                c.RA = 0x801D35F8u;
                                func_801D2D98(c, m);
                            }
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                        c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
                    }
                    if (c.S0 != 0u) {
                        do {
                            Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S0 + 0x18u);
                            // Opposite direction to the 0x801D32F0 handler. With +0x18 set, +0x8
                            // rises and +0x14 falls. This runs on every call.
                            if (c.V0 != 0u) {
                                c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                c.V1 = mem.ReadU16(c.S0 + 0x14u);
                                c.V0 = c.V0 + 1u;
                                c.V1 = c.V1 - 1u;
                            } else {
                                c.V0 = mem.ReadU16(c.S0 + 0x8u);
                                c.V1 = mem.ReadU16(c.S0 + 0x14u);
                                c.V0 = c.V0 - 1u;
                                c.V1 = c.V1 + 1u;
                            }
                            mem.WriteU16(c.S0 + 0x8u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x20u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
                            mem.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
                            c.V0 = mem.ReadU16(c.S0 + 0xAu);
                            c.V1 = mem.ReadU16(c.S0 + 0x16u);
                            c.V0 = c.V0 - 8u;
                            mem.WriteU16(c.S0 + 0xAu, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.S0 + 0x22u);
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
                            c.V1 = mem.ReadU16(c.S0 + 0x2Eu);
                            c.V0 = c.V0 - 8u;
                            c.V1 = c.V1 - 8u;
                            mem.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
                            c.S0 = mem.ReadU32(c.S0);
                        } while (c.S0 != 0u);
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                    c.V0 = mem.ReadU8(c.V1 + 0x85u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU8(c.V1 + 0x85u, (byte)c.V0);
                    c.V0 = c.V0 & 0xFFu;
                    // The counter counts up, and the step advances once it reaches 25. From 0 that
                    // takes 25 calls; from 24, one call.
                    c.V0 = (uint)(c.V0 < 25u ? 1 : 0);
                    if (c.V0 != 0u) {
                        break;
                    }
                    advanceState = true;
                    break;
                case 0x801D36F4u:
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
                    c.A0 = mem.ReadU32(c.V0 + 0x64u);
                    c.V0 = 0x80040000u;
                    // Calls the function whose address is in the word at 0x80040000 - 0x3950,
                    // passing the +0x64 value stored by the 0x801D3068 handler.
                    c.V0 = mem.ReadU32(c.V0 - 0x3950u);
                    c.RA = 0x801D3718u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A1 = 0xFF7F0000u;
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 0x3D94u);
                    c.A1 = c.A1 | 0xFFFFu;
                    c.V1 = mem.ReadU8(c.A0 + 0x84u);
                    c.V0 = mem.ReadU32(c.A0 + 0x34u);
                    c.V1 = c.V1 + 1u;
                    // A1 = 0xFF7FFFFF, so the AND clears only bit 0x800000 of +0x34.
                    c.V0 = c.V0 & c.A1;
                    mem.WriteU32(c.A0 + 0x34u, c.V0);
                    mem.WriteU8(c.A0 + 0x84u, (byte)c.V1);
                    break;
                default:
                    // An address not handled inline is called through the dispatcher, and the
                    // method returns immediately after that call.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Shared step increment. The byte store wraps 255 to 0.
            if (advanceState) {
                c.V1 = 0x80070000u;
                c.V1 = mem.ReadU32(c.V1 - 0x3D94u);
                c.V0 = mem.ReadU8(c.V1 + 0x84u);
                c.V0 = c.V0 + 1u;
                mem.WriteU8(c.V1 + 0x84u, (byte)c.V0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Returns in V0 1 if the low byte of TE5_CheckColliderOffsets' result is not 2, and 0 if it
    /// is. It calls TE5_CheckColliderOffsets with A0 = 0x80181D0C and A1 = the entity's +0x14
    /// halfword. When the entity's +0x52 halfword is zero, it also moves +0x2 by a table value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE5_checkHit(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3D94u);
        // Only RA needs saving, because the one call below overwrites it.
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.A1 = mem.ReadU16(c.V0 + 0x14u);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1D0Cu;
        c.RA = 0x801D3778u;
        TE5_CheckColliderOffsets(c, m);
        c.V0 = c.V0 & 0xFFu;
        c.V0 = c.V0 ^ 2u;
        c.A0 = 0x80070000u;
        c.A0 = mem.ReadU32(c.A0 - 0x3D94u);
        // The XOR leaves zero only when the low byte is 2. For example, a result of 0x102 gives 0,
        // and a result of 3 gives 1.
        c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        // Sign-extends +0x52. Any nonzero value skips the position change.
        c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x52u);
        if (c.V1 != 0u) {
            c.A1 = c.V0;
        } else {
            c.A1 = c.V0;
            c.V0 = mem.ReadU16(c.A0 + 0x14u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU16(c.A0 + 0x50u);
                c.V1 = mem.ReadU16(c.A0 + 0x2u);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                // Reads the halfword at 0x80181BC4 + (+0x50)*2, then adds it to +0x2 when +0x14 is
                // nonzero or subtracts it otherwise. The result is stored as 16 bits.
                c.V0 = mem.ReadU16(c.At + 0x1BC4u);
                c.V1 = c.V1 + c.V0;
            } else {
                c.V0 = mem.ReadU16(c.A0 + 0x50u);
                c.V1 = mem.ReadU16(c.A0 + 0x2u);
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 0x1BC4u);
                c.V1 = c.V1 - c.V0;
            }
            mem.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
        }
        // A1 carried the flag across the table update, which reuses V0.
        c.V0 = c.A1;
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
