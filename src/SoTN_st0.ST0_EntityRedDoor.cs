/*
 * Runs one update of the entity whose record address arrives in A0, working on CpuContext
 * registers and PSMemory the way a MIPS routine would, in a 0x40-byte stack frame. The halfword at
 * entity+0x2C is a state number from 0 to 5, dispatched through a six-word address table. The
 * states set up and then walk a linked list of nodes found through the index at entity+0x64,
 * moving an angle at entity+0x84 and writing the globals at 0x80072EF4 and 0x80072EFC. A shared
 * tail then places each node with rcos and rsin from that angle, and stores four halfwords into a
 * grid whose base is read from 0x80073084. Bit 0x100 of entity+0x30 picks one of two mirrored
 * variants all the way through.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_st0
    {
        /// <summary>
        /// Entry needs the entity address in A0. SP, RA, FP and S0–S7 are back to their entry
        /// values when the method leaves through L_801B4900. V0, V1, A0–A3, T0, T1, At, LO and HI
        /// are left changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ST0_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The direct cast throws InvalidCastException if the IMemory passed in is not a
            // PSMemory.
            PSMemory ramMem = (PSMemory)m;
            // Frame layout: S0 is saved at SP+0x18 and S1–S7, FP and RA at SP+0x1C up to SP+0x3C.
            // SP+0x10 later holds the T1 flag across the rcos and rsin calls.
            c.SP -= 0x40;
            ramMem.WriteU32(c.SP + 0x1C, c.S1);
            // From here on S1 holds the entity address, and every entity offset below is relative
            // to it.
            c.S1 = c.A0;
            ramMem.WriteU32(c.SP + 0x3C, (uint)c.RA);
            ramMem.WriteU32(c.SP + 0x38, (uint)c.FP);
            ramMem.WriteU32(c.SP + 0x34, (uint)c.S7);
            ramMem.WriteU32(c.SP + 0x30, (uint)c.S6);
            ramMem.WriteU32(c.SP + 0x2C, (uint)c.S5);
            ramMem.WriteU32(c.SP + 0x28, (uint)c.S4);
            ramMem.WriteU32(c.SP + 0x24, (uint)c.S3);
            ramMem.WriteU32(c.SP + 0x20, (uint)c.S2);
            ramMem.WriteU32(c.SP + 0x18, (uint)c.S0);
            // A state of 6 or more skips the whole switch and goes straight to the shared tail,
            // with V1 still holding the state.
            c.V1 = ramMem.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Table slot is 0x801A7C6C + state*4. For example, state 3 reads the word at
                // 0x801A7C78.
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = ramMem.ReadU32(c.At + 0x7C6C);
                // Each of the six known addresses becomes a jump to the matching label. State 0
                // maps to L_801B3D2C, and so on in order up to state 5 at L_801B4348.
                switch (c.V0)
                {
                    case 0x801B3D2C:
                        goto L_801B3D2C;
                    case 0x801B4078:
                        goto L_801B4078;
                    case 0x801B4204:
                        goto L_801B4204;
                    case 0x801B42B4:
                        goto L_801B42B4;
                    case 0x801B4300:
                        goto L_801B4300;
                    case 0x801B4348:
                        goto L_801B4348;
                    default:
                        // A table word that matches none of the six labels is handed to
                        // Dispatcher.Call as a raw address.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // State 0. InitializeEntity_st0 runs with the descriptor address 0x801805BC, then
            // fixed values go into entity+0x54 (7) and entity+0x56 (1), and entity+0x14 is
            // cleared.
            L_801B3D2C:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x5BC;
                c.RA = 0x801B3D3C;
                InitializeEntity_st0(c, m);
                c.V0 = 7;
                ramMem.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = 1;
                ramMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
                // entity+0x24 gets the global halfword at 0x800733FC minus 0x20. Each node's +0x26
                // later gets the same value.
                c.V0 = 0x80070000;
                c.V0 = ramMem.ReadU16(c.V0 + 0x33FC);
                c.V1 = ramMem.ReadU16(c.S1 + 0x30);
                ramMem.WriteU16(c.S1 + 0x14, (ushort)0);
                c.V0 = c.V0 - 0x20;
                ramMem.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = ramMem.ReadU16(c.S1 + 0x06);
                // V1 keeps only bit 0x100 of entity+0x30. That same bit is tested again in every
                // state to choose the mirrored variant.
                c.V1 = c.V1 & 0x100;
                // entity+0x06 is raised by 0x1F here. The node column bounds below are derived
                // from the raised value.
                c.V0 = c.V0 + 0x1F;
                if (c.V1 == 0)
                {
                    ramMem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                }
                else
                {
                    ramMem.WriteU16(c.S1 + 0x06, (ushort)c.V0);
                    // When the flag is set the offset is -4, stored as the halfword 0xFFFC.
                    // Otherwise it is +4.
                    c.V0 = 0xFFFFFFFC;
                    goto L_801B3D88;
                }
                c.V0 = 0x4;
            L_801B3D88:
                ramMem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
                c.V0 = ramMem.ReadU16(c.S1 + 0x02);
                c.V1 = ramMem.ReadU16(c.S1 + 0x86);
                c.A0 = 0x4;
                c.V0 = c.V0 + c.V1;
                ramMem.WriteU16(c.S1 + 0x02, (ushort)c.V0);
                // Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 =
                // 3.
                c.V0 = 0x80040000;
                c.V0 = ramMem.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x3;
                c.RA = 0x801B3DB0;
                Dispatcher.Call(c, m, c.V0);
                // Shifting left 16 and then arithmetic-right 16 keeps only the low halfword,
                // sign-extended. A returned 0xFFFF therefore compares equal to -1.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFF;
                // The result is stored in entity+0x64 in both branches. On -1 the entity is passed
                // to DestroyEntity_st0 and the method goes straight to the epilogue, skipping the
                // tail.
                if (c.V0 != c.V1)
                {
                    ramMem.WriteU32(c.S1 + 0x64, c.V0);
                }
                else
                {
                    ramMem.WriteU32(c.S1 + 0x64, c.V0);
                    c.A0 = c.S1;
                    c.RA = 0x801B3DCC;
                    DestroyEntity_st0(c, m);
                    goto L_801B4900;
                }
                // T0 walks a source table at 0x80181978, eight bytes per node.
                c.T0 = 0x80180000;
                c.T0 = c.T0 + 0x1978;
                c.S2 = 0;
                c.V1 = ramMem.ReadU32(c.S1 + 0x64);
                c.A0 = ramMem.ReadU16(c.S1 + 0x06);
                // Node address = 0x80086FEC + index*52, built as 2v, 3v, 12v, 13v, 52v. For
                // example, index 3 gives 156 = 0x9C, so the first node is at 0x80087088.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                // A0 holds the raised entity+0x06, so A3 is 0x1F below it and A2 (set below) is
                // 0x1F above it. For example, 0x100 gives 0xE1 and 0x11F.
                c.A3 = c.A0 - 0x1F;
                c.V0 = ramMem.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                // Sets bit 0x800000 in the word at entity+0x34, on both branches.
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    ramMem.WriteU32(c.S1 + 0x34, c.V0);
                }
                else
                {
                    ramMem.WriteU32(c.S1 + 0x34, c.V0);
                    c.A2 = c.A0 + 0x1F;
                    c.A1 = 0x7F;
                    c.A0 = c.T0 + 0x7;
                    // Walks the list: the word at node offset 0 is the next node, and zero ends
                    // the walk. S2 counts node indexes from 0.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        // A0 runs seven bytes ahead of T0, so T0, A0-6 through A0-1 and A0 are
                        // table bytes 0 to 7. They go to node bytes 0x0C, 0x18, 0x24, 0x30 and
                        // then 0x0D, 0x19, 0x25, 0x31.
                        c.V0 = ramMem.ReadU8(c.T0);
                        ramMem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x6);
                        ramMem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x5);
                        ramMem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x4);
                        ramMem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x3);
                        ramMem.WriteU8(c.S0 + 0x0D, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x2);
                        ramMem.WriteU8(c.S0 + 0x19, (byte)c.V0);
                        c.V0 = ramMem.ReadU8(c.A0 - 0x1);
                        ramMem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V1 = ramMem.ReadU8(c.A0);
                        c.V0 = 0x1F;
                        ramMem.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                        c.V0 = 0x198;
                        ramMem.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                        ramMem.WriteU8(c.S0 + 0x31, (byte)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = ramMem.ReadU16(c.V0 + 0x33FC);
                        // Node halfwords +0x0A and +0x16 get A3, and +0x22 and +0x2E get A2. Node
                        // 0 gets these four stores a second time with the same values.
                        ramMem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                        ramMem.WriteU16(c.S0 + 0x0A, (ushort)c.A3);
                        ramMem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                        ramMem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        c.V0 = c.V0 - 0x20;
                        if (c.S2 != 0)
                        {
                            ramMem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                        }
                        else
                        {
                            ramMem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            ramMem.WriteU16(c.S0 + 0x16, (ushort)c.A3);
                            ramMem.WriteU16(c.S0 + 0x0A, (ushort)c.A3);
                            ramMem.WriteU16(c.S0 + 0x2E, (ushort)c.A2);
                            ramMem.WriteU16(c.S0 + 0x22, (ushort)c.A2);
                        }
                        // Each node's +0x32 starts at 6. Later, bit 0x08 is added on node 2 when
                        // the flag is clear, or on node 1 when it is set.
                        c.V0 = 0x6;
                        ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 0x2;
                        // A1 = 0x7F goes into twelve bytes: 0x04–0x06, 0x10–0x12, 0x1C–0x1E and
                        // 0x28–0x2A.
                        ramMem.WriteU8(c.S0 + 0x05, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x06, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x04, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x11, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x12, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x10, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x1D, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x1E, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x1C, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x29, (byte)c.A1);
                        ramMem.WriteU8(c.S0 + 0x2A, (byte)c.A1);
                        // At node 2 with the flag set, the jump to L_801B3F34 carries V0 = 1. The
                        // node-1 test there then fails, so that node gets no bit 0x08.
                        if (c.S2 != c.V0)
                        {
                            ramMem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                        }
                        else
                        {
                            ramMem.WriteU8(c.S0 + 0x28, (byte)c.A1);
                            c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0)
                            {
                                c.V0 = 0x1;
                                goto L_801B3F34;
                            }
                            c.V0 = 0x1;
                            c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 | 0x8;
                            ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.V0 = 0x1;
                    L_801B3F34:
                        if (c.S2 != c.V0)
                        {
                            c.A0 = c.A0 + 0x8;
                        }
                        else
                        {
                            c.A0 = c.A0 + 0x8;
                            c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0)
                            {
                                c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 | 0x8;
                                ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        c.S2 = c.S2 + 1;
                        c.S0 = ramMem.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.T0 = c.T0 + 0x8;
                    }
                    c.T0 = c.T0 + 0x8;
                }
                // Calls the routine at 0x801B3C58 with the entity. A nonzero result finishes setup
                // into state 4, and zero takes the path after this block.
                c.A0 = c.S1;
                c.RA = 0x801B3F7C;
                Dispatcher.Call(c, m, 0x801B3C58);
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00;
                }
                else
                {
                    // Both flag cases call the function at 0x8003C858 with A0 = 0x642 and A1 =
                    // 0x60. Flag clear calls it with A2 = -6 and sets entity+0x84 to 0x1000. Flag
                    // set calls it with A2 = +6 and sets 0x800. The flag is reread after the first
                    // call, and if it is now set, the +6 call follows as well.
                    c.V0 = 0xC00;
                    c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x642;
                    }
                    else
                    {
                        c.A0 = 0x642;
                        c.A1 = 0x60;
                        c.V0 = 0x80040000;
                        c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                        c.A2 = 0xFFFFFFFA;
                        c.RA = 0x801B3FB0;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                        c.V1 = 0x1000;
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                            goto L_801B3FE8;
                        }
                        ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
                        c.A0 = 0x642;
                    }
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0x6;
                    c.RA = 0x801B3FE0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x800;
                    ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                // State becomes 4 and entity+0x56 is cleared. The globals at 0x800733E4 and
                // 0x80072EF4 are zeroed, and 0x80072EFC gets 0x18.
                L_801B3FE8:
                    c.V0 = 0x4;
                    ramMem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                    c.V0 = 0x18;
                    ramMem.WriteU16(c.S1 + 0x56, (ushort)0);
                    c.At = 0x80070000;
                    ramMem.WriteU32(c.At + 0x33E4, 0);
                    c.At = 0x80070000;
                    ramMem.WriteU32(c.At + 0x2EF4, 0);
                    c.At = 0x80070000;
                    ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                    goto L_801B448C;
                }
                // On a zero result entity+0x84 is 0xC00, bit 0x08 is set on nodes 0, 1 and 2, and
                // this path writes no new state.
                c.V1 = ramMem.ReadU32(c.S1 + 0x64);
                ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0)
                {
                    c.S2 = 0;
                    goto L_801B448C;
                }
                c.S2 = 0;
                c.V1 = 0x3;
                // S2 is raised before the test, so the write for node 2 (S2 == 3) is the last. A
                // shorter list ends the walk earlier.
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                    c.S2 = c.S2 + 1;
                    c.V0 = c.V0 | 0x8;
                    if (c.S2 == c.V1)
                    {
                        ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        goto L_801B448C;
                    }
                    ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = ramMem.ReadU32(c.S0);
                } while (c.S0 != 0);
                goto L_801B448C;
            // State 1. Nothing happens while GetSideToPlayer_st0 returns the same value as the
            // global halfword at 0x800733EC.
            L_801B4078:
                c.S0 = 0x80070000;
                c.S0 = ramMem.ReadU16(c.S0 + 0x33EC);
                c.RA = 0x801B4088;
                GetSideToPlayer_st0(c, m);
                if (c.S0 == c.V0)
                {
                    c.V0 = 0x19;
                    goto L_801B448C;
                }
                c.V0 = 0x19;
                c.V1 = 0x80070000;
                c.V1 = ramMem.ReadU16(c.V1 + 0x3404);
                // Past the side test it goes on only when the halfword at 0x80073404 is 1, or is
                // 0x19 with a nonzero word at 0x8003C9A0. Any other value leaves state 1
                // unchanged.
                if (c.V1 != c.V0)
                {
                    c.V0 = 0x1;
                }
                else
                {
                    c.V0 = 0x1;
                    c.V0 = 0x80040000;
                    c.V0 = ramMem.ReadU32(c.V0 - 0x3660);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1;
                        goto L_801B40C0;
                    }
                    c.V0 = 0x1;
                }
                if (c.V1 != c.V0)
                {
                    goto L_801B448C;
                }
            // A zero result from 0x801B3C58 keeps the entity in state 1 for the next call.
            L_801B40C0:
                c.A0 = c.S1;
                c.RA = 0x801B40C8;
                Dispatcher.Call(c, m, 0x801B3C58);
                if (c.V0 == 0)
                {
                    goto L_801B448C;
                }
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0)
                {
                    c.A0 = 0x642;
                }
                else
                {
                    // Same call pattern as in setup, now with A0 = 0x642, but entity+0x84 is not
                    // written here.
                    c.A0 = 0x642;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801B40FC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x642;
                        goto L_801B4128;
                    }
                    c.A0 = 0x642;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801B4128;
                Dispatcher.Call(c, m, c.V0);
            // Clears bit 0x08 with the mask 0xFFF7 on node 0 always, plus node 1 when the flag is
            // clear or node 2 when it is set. These are the nodes setup left unmarked in its
            // success path.
            L_801B4128:
                c.V0 = ramMem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 == 0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.A0 = 0x1;
                    c.V1 = 0x2;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.S2 == c.A0)
                        {
                            c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 == 0)
                            {
                                c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == c.V1)
                        {
                            c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 != 0)
                            {
                                c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                                c.V0 = c.V0 & 0xFFF7;
                                ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            }
                        }
                        if (c.S2 == 0)
                        {
                            c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                            c.V0 = c.V0 & 0xFFF7;
                            ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        }
                        c.S0 = ramMem.ReadU32(c.S0);
                        if (c.S0 == 0)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1;
                    }
                    c.S2 = c.S2 + 1;
                }
                // entity+0x56 is cleared, 0x80072EF4 gets 0 and 0x80072EFC gets 2, and the state
                // is raised by one.
                c.V0 = 0x2;
                ramMem.WriteU16(c.S1 + 0x56, (ushort)0);
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = ramMem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_801B4484;
            // State 2 writes 0 and 0x18 to the globals and moves entity+0x84 by 0x20 each call: up
            // to 0x1000 when the flag is clear, down to 0x800 when it is set. For example, from
            // 0xC00 it takes 32 calls.
            L_801B4204:
                c.V0 = 0x18;
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0)
                {
                    c.V0 = ramMem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The compare is signed on the sign-extended halfword. A value that reaches or
                    // passes 0x1000 is clamped back to exactly 0x1000, and only that exact value
                    // moves the state on.
                    c.V0 = (uint)((int)c.V0 < 0x1000 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x1000;
                    }
                    else
                    {
                        c.V0 = 0x1000;
                        ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    }
                    c.V1 = (uint)(short)ramMem.ReadU16(c.S1 + 0x84);
                    c.V0 = 0x1000;
                    if (c.V1 != c.V0)
                    {
                        goto L_801B448C;
                    }
                    c.V0 = ramMem.ReadU16(c.S1 + 0x2C);
                    c.V0 = c.V0 + 0x1;
                    goto L_801B4484;
                }
                // The mirrored path subtracts 0x20 and clamps anything at or below 0x800 to 0x800.
                // It advances the state only once the value is exactly 0x800.
                c.V0 = ramMem.ReadU16(c.S1 + 0x84);
                c.V0 = c.V0 - 0x20;
                ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 0x801 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.V0 = 0x800;
                }
                else
                {
                    c.V0 = 0x800;
                    ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                }
                c.V1 = (uint)(short)ramMem.ReadU16(c.S1 + 0x84);
                c.V0 = 0x800;
                if (c.V1 != c.V0)
                {
                    goto L_801B448C;
                }
                c.V0 = ramMem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_801B4484;
            // State 3 does not change entity+0x2C itself. While the word at 0x80072EFC is 4 or
            // more (signed), it jumps straight to the epilogue and skips the tail.
            L_801B42B4:
                c.V0 = 0x80070000;
                c.V0 = ramMem.ReadU32(c.V0 + 0x2EFC);
                c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    goto L_801B4900;
                }
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                // Otherwise 0x80072EF4 gets 0x2000 with the flag set or 0x8000 with it clear, and
                // 0x80072EFC gets 3.
                if (c.V0 != 0)
                {
                    c.V0 = 0x2000;
                }
                else
                {
                    c.V0 = 0x2000;
                    c.V0 = 0x8000;
                }
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x3;
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                goto L_801B448C;
            // State 4 writes the opposite pair to state 3: 0x8000 with the flag set, 0x2000 with
            // it clear, and 4 into 0x80072EFC. It advances only when 0x801B3C58 returns zero.
            L_801B4300:
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 != 0)
                {
                    c.V0 = 0x8000;
                }
                else
                {
                    c.V0 = 0x8000;
                    c.V0 = 0x2000;
                }
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EF4, c.V0);
                c.V0 = 0x4;
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B4334;
                Dispatcher.Call(c, m, 0x801B3C58);
                if (c.V0 != 0)
                {
                    goto L_801B448C;
                }
                c.V0 = ramMem.ReadU16(c.S1 + 0x2C);
                c.V0 = c.V0 + 0x1;
                goto L_801B4484;
            // State 5 writes 0 and 4 to the globals and moves entity+0x84 toward 0xC00 by 0x20 per
            // call: down from above when the flag is clear, up from below when it is set.
            L_801B4348:
                c.V0 = 0x4;
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EF4, 0);
                c.At = 0x80070000;
                ramMem.WriteU32(c.At + 0x2EFC, c.V0);
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                if (c.V0 == 0)
                {
                    c.V0 = ramMem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 - 0x20;
                    ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Clear-flag case: a result still at or above 0xC01 is kept. Anything lower is
                    // clamped to 0xC00. For example, from 0x1000 the value lands on 0xC00 after 32
                    // calls.
                    c.V0 = (uint)((int)c.V0 < 0xC01 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xC00;
                        goto L_801B43C8;
                    }
                    c.V0 = 0xC00;
                }
                else
                {
                    c.V0 = ramMem.ReadU16(c.S1 + 0x84);
                    c.V0 = c.V0 + 0x20;
                    ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Set-flag case: a result below 0xC00 is kept, and reaching or passing it
                    // stores exactly 0xC00.
                    c.V0 = (uint)((int)c.V0 < 0xC00 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0xC00;
                        goto L_801B43C8;
                    }
                    c.V0 = 0xC00;
                }
                ramMem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            L_801B43C8:
                c.V1 = (uint)(short)ramMem.ReadU16(c.S1 + 0x84);
                c.V0 = 0xC00;
                if (c.V1 != c.V0)
                {
                    goto L_801B448C;
                }
                // Once the angle is exactly 0xC00, bit 0x08 is set on every node in the list, with
                // no count limit here.
                c.V0 = ramMem.ReadU32(c.S1 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000;
                c.V0 = c.V0 + 0x6FEC;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0)
                {
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                        c.V0 = c.V0 | 0x8;
                        ramMem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.S0 = ramMem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                c.V0 = c.V0 & 0x100;
                // The same ±6 call pattern as in states 0 and 1, with A0 = 0x64F. Afterwards
                // entity+0x56 becomes 1 and the state returns to 1.
                if (c.V0 != 0)
                {
                    c.A0 = 0x64F;
                }
                else
                {
                    c.A0 = 0x64F;
                    c.A1 = 0x60;
                    c.V0 = 0x80040000;
                    c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                    c.A2 = 0xFFFFFFFA;
                    c.RA = 0x801B4450;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x64F;
                        goto L_801B447C;
                    }
                    c.A0 = 0x64F;
                }
                c.A1 = 0x60;
                c.V0 = 0x80040000;
                c.V0 = ramMem.ReadU32(c.V0 - 0x37A8);
                c.A2 = 0x6;
                c.RA = 0x801B447C;
                Dispatcher.Call(c, m, c.V0);
            L_801B447C:
                c.V0 = 0x1;
                ramMem.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            // The shared state write: each path that reaches here has the new state in V0.
            // L_801B448C reloads the state into V1 for the tail.
            L_801B4484:
                ramMem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            L_801B448C:
                c.V1 = ramMem.ReadU16(c.S1 + 0x2C);
            }
            c.V0 = 0x1;
            // For every state except 1, the functions stored at 0x8003C820 and 0x8003C824 are
            // called with (1, 0x20) and (1, 1).
            if (c.V1 == c.V0)
            {
                c.A0 = 0x1;
            }
            else
            {
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = ramMem.ReadU32(c.V0 - 0x37E0);
                c.A1 = 0x20;
                c.RA = 0x801B44AC;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x1;
                c.V0 = 0x80040000;
                c.V0 = ramMem.ReadU32(c.V0 - 0x37DC);
                c.A1 = 0x1;
                c.RA = 0x801B44C4;
                Dispatcher.Call(c, m, c.V0);
            }
            // S4 = entity+0x02 minus the ±4 offset from entity+0x86, then plus 1 with the flag
            // clear or minus 1 with it set. For example, 0x84 with offset 4 and the flag clear
            // gives 0x81.
            c.A0 = ramMem.ReadU16(c.S1 + 0x02);
            c.V1 = ramMem.ReadU16(c.S1 + 0x86);
            c.V0 = ramMem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.A0 = c.A0 - c.V1;
            }
            else
            {
                c.A0 = c.A0 - c.V1;
                c.S4 = c.A0 - 0x1;
                goto L_801B44E8;
            }
            c.S4 = c.A0 + 0x1;
        L_801B44E8:
            c.V0 = ramMem.ReadU32(c.S1 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000;
            c.V0 = c.V0 + 0x6FEC;
            c.S0 = c.V1 + c.V0;
            c.V1 = ramMem.ReadU16(c.S1 + 0x84);
            if (c.S0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.V0 = c.V1 << 16;
                // S3 is the angle at entity+0x84, sign-extended. The flag S3 <= 0xE00 goes to
                // SP+0x10 and is reloaded after the rcos and rsin calls.
                c.S3 = (uint)((int)c.V0 >> 16);
                c.T1 = (uint)((int)c.S3 < 0xE01 ? 1 : 0);
                ramMem.WriteU32(c.SP + 0x10, c.T1);
                // FP = (angle & 0x3FF) >> 4, always 0 to 63. S6 = FP and S5 = FP + 0x3F. For
                // example, 0xE40 gives 0x240 >> 4 = 36, so S5 = 99.
                c.V0 = c.V1 & 0x3FF;
                c.FP = c.V0 >> 4;
                c.S6 = c.FP;
                c.S5 = c.FP + 0x3F;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only nodes with bit 0x08 of +0x32 clear are updated. The other nodes are
                    // skipped untouched.
                    c.V0 = ramMem.ReadU16(c.S0 + 0x32);
                    c.V0 = c.V0 & 0x8;
                    if (c.V0 == 0)
                    {
                        c.V0 = ramMem.ReadU16(c.S1 + 0x30);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0)
                        {
                            if (c.S2 != 0)
                            {
                                c.V0 = 0x1000;
                            }
                            else
                            {
                                // Node 0 with the flag clear: S7 = S4 + 2*(rcos(S3) >> 8) goes to
                                // +0x08 and +0x20. For example, an rcos result of 0x800 adds 16.
                                c.V0 = 0x1000;
                                c.A0 = c.S3;
                                c.RA = 0x801B4578;
                                SoTN_main.rcos(c, m);
                                c.V0 = (uint)((int)c.V0 >> 8);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.S4 + c.V0;
                                c.S7 = c.V0;
                                c.A0 = c.S3;
                                ramMem.WriteU16(c.S0 + 0x20, (ushort)c.S7);
                                ramMem.WriteU16(c.S0 + 0x08, (ushort)c.S7);
                                c.RA = 0x801B4598;
                                SoTN_main.rsin(c, m);
                                // The drop is ((rsin >> 4) * 3) >> 7, subtracted from +0x08 into
                                // +0x14 and +0x2C. For example, an rsin result of 0x1000 gives
                                // 0x300 >> 7 = 6.
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = c.V0 << 1;
                                c.V1 = c.V1 + c.V0;
                                c.V0 = ramMem.ReadU16(c.S0 + 0x08);
                                c.V1 = (uint)((int)c.V1 >> 7);
                                c.V0 = c.V0 - c.V1;
                                ramMem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                ramMem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                // At angles of 0xF81 or more, +0x14 and +0x2C are overwritten with
                                // +0x08 + 1 instead.
                                c.V0 = (uint)((int)c.S3 < 0xF81 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = ramMem.ReadU16(c.S0 + 0x08);
                                    c.V0 = c.V0 + 0x1;
                                    ramMem.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                    ramMem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                                }
                                // With the saved flag set (angle <= 0xE00) bytes +0x0C and +0x24
                                // get 0xB1 and bytes +0x18 and +0x30 get 0xB7. Otherwise they get
                                // 0xB2 and 0xB6.
                                c.T1 = ramMem.ReadU32(c.SP + 0x10);
                                if (c.T1 != 0)
                                {
                                    c.V0 = 0xB2;
                                }
                                else
                                {
                                    c.V0 = 0xB2;
                                    ramMem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                    ramMem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                                    c.V0 = 0xB6;
                                    goto L_801B45FC;
                                }
                                c.V0 = 0xB1;
                                ramMem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                                ramMem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                                c.V0 = 0xB7;
                            L_801B45FC:
                                ramMem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                                ramMem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                                // Bytes 0x10–0x12 and 0x28–0x2A get 0x3F at exactly 0x1000,
                                // otherwise 0x7F - FP. For example, FP 36 gives 0x5B.
                                c.V0 = 0x1000;
                                if (c.S3 != c.V0)
                                {
                                    c.V0 = 0x7F;
                                    goto L_801B4778;
                                }
                                c.V0 = 0x7F;
                                c.V0 = 0x3F;
                                goto L_801B477C;
                            }
                            // Later nodes with the flag clear: +0x08 and +0x20 get S4, and +0x14
                            // and +0x2C get S7 from this call's node-0 pass. V0 still holds 0x1000
                            // from the node-0 branch test.
                            ramMem.WriteU16(c.S0 + 0x20, (ushort)c.S4);
                            ramMem.WriteU16(c.S0 + 0x08, (ushort)c.S4);
                            ramMem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                            if (c.S3 != c.V0)
                            {
                                ramMem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                            }
                            else
                            {
                                ramMem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                                c.V0 = 0x3F;
                                goto L_801B4710;
                            }
                            // Bytes 0x04–0x06 and 0x1C–0x1E get FP, or 0x3F when the angle is
                            // exactly 0x1000.
                            ramMem.WriteU8(c.S0 + 0x05, (byte)c.S6);
                            ramMem.WriteU8(c.S0 + 0x06, (byte)c.S6);
                            ramMem.WriteU8(c.S0 + 0x04, (byte)c.S6);
                            ramMem.WriteU8(c.S0 + 0x1D, (byte)c.S6);
                            ramMem.WriteU8(c.S0 + 0x1E, (byte)c.S6);
                            ramMem.WriteU8(c.S0 + 0x1C, (byte)c.S6);
                            goto L_801B4794;
                        }
                        if (c.S2 != 0)
                        {
                            c.V0 = c.S7 - 0x1;
                            goto L_801B4750;
                        }
                        // Node 0 with the flag set mirrors the clear case: S7 goes to +0x14 and
                        // +0x2C, and +0x08 and +0x20 get +0x14 plus the rsin term instead of minus
                        // it.
                        c.V0 = c.S7 - 0x1;
                        c.A0 = c.S3;
                        c.RA = 0x801B466C;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        ramMem.WriteU16(c.S0 + 0x2C, (ushort)c.S7);
                        ramMem.WriteU16(c.S0 + 0x14, (ushort)c.S7);
                        c.RA = 0x801B468C;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = ramMem.ReadU16(c.S0 + 0x14);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        ramMem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        ramMem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        // Below 0x880 the node's +0x08 and +0x20 are replaced by +0x14 - 1.
                        c.V0 = (uint)((int)c.S3 < 0x880 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        }
                        else
                        {
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                            c.V0 = ramMem.ReadU16(c.S0 + 0x14);
                            c.V0 = c.V0 - 0x1;
                            ramMem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            ramMem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S3 < 0xA00 ? 1 : 0);
                        }
                        // Below 0xA00 the bytes get 0xB2/0xB6, and above 0xA00 they get 0xB1/0xB7.
                        // At exactly 0xA00 neither pair is written and the previous bytes stay.
                        if (c.V0 == 0)
                        {
                            c.V0 = 0xB2;
                        }
                        else
                        {
                            c.V0 = 0xB2;
                            ramMem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            ramMem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                            c.V0 = 0xB6;
                            ramMem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            ramMem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                        }
                        c.V0 = (uint)((int)c.S3 < 0xA01 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x800;
                        }
                        else
                        {
                            c.V0 = 0x800;
                            c.V0 = 0xB1;
                            ramMem.WriteU8(c.S0 + 0x24, (byte)c.V0);
                            ramMem.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                            c.V0 = 0xB7;
                            ramMem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                            ramMem.WriteU8(c.S0 + 0x18, (byte)c.V0);
                            c.V0 = 0x800;
                        }
                        // At exactly 0x800 the bytes 0x04–0x06 and 0x1C–0x1E get 0x7F through
                        // L_801B4710. Any other angle stores S5 (FP + 0x3F) through L_801B4730.
                        if (c.S3 != c.V0)
                        {
                            c.V0 = 0x7F;
                            goto L_801B4730;
                        }
                        c.V0 = 0x7F;
                    L_801B4710:
                        ramMem.WriteU8(c.S0 + 0x05, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x06, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x04, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x1D, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x1E, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x1C, (byte)c.V0);
                        goto L_801B4794;
                    L_801B4730:
                        ramMem.WriteU8(c.S0 + 0x05, (byte)c.S5);
                        ramMem.WriteU8(c.S0 + 0x06, (byte)c.S5);
                        ramMem.WriteU8(c.S0 + 0x04, (byte)c.S5);
                        ramMem.WriteU8(c.S0 + 0x1D, (byte)c.S5);
                        ramMem.WriteU8(c.S0 + 0x1E, (byte)c.S5);
                        ramMem.WriteU8(c.S0 + 0x1C, (byte)c.S5);
                        goto L_801B4794;
                    // Later nodes with the flag set: +0x08 and +0x20 get S7 - 1, and +0x14 and
                    // +0x2C get S4. Bytes 0x10–0x12 and 0x28–0x2A get 0x3F at exactly 0x800,
                    // otherwise 0x3F - FP.
                    L_801B4750:
                        ramMem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                        ramMem.WriteU16(c.S0 + 0x08, (ushort)c.V0);
                        c.V0 = 0x800;
                        ramMem.WriteU16(c.S0 + 0x2C, (ushort)c.S4);
                        if (c.S3 != c.V0)
                        {
                            ramMem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                        }
                        else
                        {
                            ramMem.WriteU16(c.S0 + 0x14, (ushort)c.S4);
                            c.V0 = 0x3F;
                            goto L_801B477C;
                        }
                        c.V0 = 0x3F;
                    L_801B4778:
                        c.V0 = c.V0 - c.FP;
                    L_801B477C:
                        ramMem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x2A, (byte)c.V0);
                        ramMem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    }
                L_801B4794:
                    c.S0 = ramMem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 = c.S2 + 1;
                }
                c.S2 = c.S2 + 1;
            }
            // A nonzero entity+0x56 writes halfwords 0–3 of the selected 16-byte row. Zero writes
            // halfwords 4–7 through the +0x08 read in the second loop.
            c.V0 = (uint)(short)ramMem.ReadU16(c.S1 + 0x56);
            c.A0 = ramMem.ReadU8(c.S1 + 0x30);
            if (c.V0 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A3 = 0x80070000;
                c.A3 = c.A3 + 0x308E;
                c.V1 = 0x80180000;
                c.V1 = c.V1 + 0x64C;
                // The row address is 0x8018064C + (low byte of entity+0x30)*16. For example, low
                // byte 2 gives 0x8018066C.
                c.V0 = c.A0 << 4;
                c.A2 = c.V0 + c.V1;
                c.A1 = 0xFFFFFFE8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Four cells are written, one per pass. A1 steps -0x18, -8, 8, 0x18,
                    // offsetting entity+0x06 before it is added to the halfword at 0x80073092.
                    c.V0 = ramMem.ReadU16(c.S1 + 0x06);
                    c.V1 = ramMem.ReadU16(c.A3 + 0x04);
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = ramMem.ReadU32(c.A3 + 0x16);
                    // The shift left 16 then arithmetic right 20 sign-extends the low halfword and
                    // floors it by 16. For example, 0x100 - 0x18 + 0 gives 0xE8, which becomes 14.
                    c.V0 = (uint)((int)c.V0 >> 20);
                    long mul_79 = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)mul_79;
                    c.HI = (uint)(mul_79 >> 32);
                    c.A0 = ramMem.ReadU16(c.A2);
                    c.A2 = c.A2 + 0x2;
                    c.S2 = c.S2 + 1;
                    c.S4 = ramMem.ReadU16(c.S1 + 0x02);
                    c.V1 = ramMem.ReadU16(c.A3);
                    c.V1 = c.S4 + c.V1;
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 20);
                    // Cell address = (word at 0x80073084) + 2*(column + 16*LO). The column comes
                    // from entity+0x02 plus the halfword at 0x8007308E, reduced the same way. LO
                    // is the row times the word at 0x800730A4.
                    c.V0 = c.LO;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V1 + c.V0;
                    c.V1 = 0x80070000;
                    c.V1 = ramMem.ReadU32(c.V1 + 0x3084);
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    ramMem.WriteU16(c.V0, (ushort)c.A0);
                    c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A1 = c.A1 + 0x10;
                }
                c.A1 = c.A1 + 0x10;
                goto L_801B4900;
            }
            c.A3 = 0x80070000;
            c.A3 = c.A3 + 0x308E;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x64C;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            c.A1 = 0xFFFFFFE8;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ramMem.ReadU16(c.S1 + 0x06);
                c.V1 = ramMem.ReadU16(c.A3 + 0x04);
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 16;
                c.V1 = ramMem.ReadU32(c.A3 + 0x16);
                c.V0 = (uint)((int)c.V0 >> 20);
                long mul_80 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul_80;
                c.HI = (uint)(mul_80 >> 32);
                // The second loop matches the first except that it reads 8 bytes further into the
                // row, taking halfwords 4–7.
                c.A0 = ramMem.ReadU16(c.A2 + 0x08);
                c.A2 = c.A2 + 0x2;
                c.S2 = c.S2 + 1;
                c.S4 = ramMem.ReadU16(c.S1 + 0x02);
                c.V1 = ramMem.ReadU16(c.A3);
                c.V1 = c.S4 + c.V1;
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 20);
                c.V0 = c.LO;
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                c.V1 = 0x80070000;
                c.V1 = ramMem.ReadU32(c.V1 + 0x3084);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                ramMem.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = (uint)((int)c.S2 < 0x4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 = c.A1 + 0x10;
            }
            c.A1 = c.A1 + 0x10;
        // Every exit except an unmatched table entry restores the saved registers here and
        // releases the 0x40-byte frame.
        L_801B4900:
            c.RA = ramMem.ReadU32(c.SP + 0x3C);
            c.FP = ramMem.ReadU32(c.SP + 0x38);
            c.S7 = ramMem.ReadU32(c.SP + 0x34);
            c.S6 = ramMem.ReadU32(c.SP + 0x30);
            c.S5 = ramMem.ReadU32(c.SP + 0x2C);
            c.S4 = ramMem.ReadU32(c.SP + 0x28);
            c.S3 = ramMem.ReadU32(c.SP + 0x24);
            c.S2 = ramMem.ReadU32(c.SP + 0x20);
            c.S1 = ramMem.ReadU32(c.SP + 0x1C);
            c.S0 = ramMem.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x40;
        }
    }
}
