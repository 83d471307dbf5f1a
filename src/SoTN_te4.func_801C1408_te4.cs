/*
 * Stores a halfword into the object addressed by S1, caps it at 4096, and uses it to set the
 * values and colour bytes of each node in a linked chain of 52-byte records chosen by the object's
 * index field. It then copies four halfwords from a table into a grid in memory. func_801C1408_te4
 * drives this work. WriteColorSetA, WriteColorSetB and WriteTiles are its helpers, and WriteTiles
 * takes inputs and leaves results in the shared CpuContext registers. func_801C1AD8 looks up a
 * 20-byte record for each entity, copies its fields into the entity on the first pass, and on
 * every call hands the record's pointer to TE4_AnimateEntity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te4 {
    /// <summary>
    /// Expects S1 to hold the object base and SP to point at a 64-byte frame. On exit it restores
    /// S0 through S7, FP and RA from that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1408_te4(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // The value is stored first and compared as a signed number afterwards. Anything at or
        // above 4096 is overwritten with exactly 4096, while smaller and negative values stay. For
        // example, 0x1234 (4660) is replaced by 4096, but 0xF000 reads as -4096 and is kept.
        c.V0 = ((int)c.V0 < 4096) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = 4096;
        } else {
            c.V0 = 4096;
            mem.WriteU16(c.S1 + 132, (ushort)c.V0);
        }
        // Because the stored halfword is reloaded, the counter at +44 advances on every call made
        // while the value sits at 4096, not only on the call that first reaches it.
        c.V1 = (uint)((short)mem.ReadU16(c.S1 + 132));
        c.V0 = 4096;
        if (c.V1 == c.V0) {
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        }
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.V0 = 1;
        // A0 is set to 1 before the test so the first dispatched call receives it. The two calls
        // read their targets from consecutive table words and get A1 = 32 and A1 = 1. They run
        // whenever the +44 counter is anything other than 1.
        c.A0 = 1;
        if (c.V1 != c.V0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x38E4);
            c.A1 = 32;
            c.RA = 0x801C167C;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x38E0);
            c.A1 = 1;
            c.RA = 0x801C1694;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is the halfword at +2 minus the halfword at +134. Flag 0x100 of +48 then adjusts it:
        // minus one when the flag is set, plus one when it is clear.
        c.A0 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 134);
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 & 0x100;
        c.A0 = c.A0 - c.V1;
        if (c.V0 != 0) {
            c.S4 = c.A0 - 1;
        } else {
            c.S4 = c.A0 + 1;
        }
        // The shifts and adds multiply the index at +100 by 52 (3x, then 12x, then 13x, then 52x).
        // For index 2, S0 becomes 0x80086B04.
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6A9C;
        c.S0 = c.V1 + c.V0;
        c.V1 = mem.ReadU16(c.S1 + 132);
        c.S2 = 0;
        if (c.S0 != 0) {
            // S3 is the capped value, sign-extended. Whether it is below 3585 is stored at SP+16
            // and reloaded after the rcos and rsin calls. FP takes bits 4 to 9 of the raw
            // halfword, giving 0 to 63. For example, 3000 (0xBB8) gives FP = 59, S6 = 59 and S5 =
            // 122.
            c.V0 = c.V1 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.T1 = ((int)c.S3 < 3585) ? 1u : 0u;
            mem.WriteU32(c.SP + 16, c.T1);
            c.V0 = c.V1 & 0x3FF;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 63;
            // Follows the word at offset 0 of each node until it is zero. S2 counts the nodes
            // visited, so only node 0 computes S7 from rcos and rsin, and later nodes reuse it. A
            // node whose halfword +50 has bit 8 set is left unchanged but still counted.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) {
                    c.V0 = mem.ReadU16(c.S1 + 48);
                    c.V0 = c.V0 & 0x100;
                    if (c.V0 == 0) {
                        c.V0 = 4096;
                        // With flag 0x100 clear, later nodes get S4 in +32/+8 and S7 in +44/+20.
                        // Colour set A takes FP, or 63 when the value is exactly 4096.
                        if (c.S2 != 0) {
                            mem.WriteU16(c.S0 + 32, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S4);
                            mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                            if (c.S3 != c.V0) {
                                WriteColorSetA(mem, c.S0, c.S6);
                            } else {
                                c.V0 = 63;
                                WriteColorSetA(mem, c.S0, c.V0);
                            }
                        } else {
                            c.A0 = c.S3;
                            c.RA = 0x801C1748;
                            SoTN_main.rcos(c, m);
                            // The rcos result is shifted right 8 and then left 1, so a result of
                            // 4096 adds 32 to S4.
                            c.V0 = (uint)((int)c.V0 >> 8);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            mem.WriteU16(c.S0 + 32, (ushort)c.S7);
                            mem.WriteU16(c.S0 + 8, (ushort)c.S7);
                            c.RA = 0x801C1768;
                            SoTN_main.rsin(c, m);
                            // An rsin result r becomes ((r >> 4) * 3) >> 7. For r = 4096, that is
                            // 768 >> 7 = 6, which leaves +44/+20 six below +8.
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V0 = mem.ReadU16(c.S0 + 8);
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V0 = c.V0 - c.V1;
                            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            // From 3969 upward, the rsin offset is dropped and +44/+20 become one
                            // above +8.
                            c.V0 = ((int)c.S3 < 3969) ? 1u : 0u;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 8);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                            }
                            c.T1 = mem.ReadU32(c.SP + 16);
                            // The bytes at +36/+12 and +48/+24 get 177 and 183 when the value was
                            // below 3585, otherwise 178 and 182.
                            if (c.T1 != 0) {
                                c.V0 = 177;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 183;
                            } else {
                                c.V0 = 178;
                                mem.WriteU8(c.S0 + 36, (byte)c.V0);
                                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                                c.V0 = 182;
                            }
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = 4096;
                            // Colour set B gets 127 minus FP (68 for FP = 59), or 63 when the
                            // value is exactly 4096.
                            if (c.S3 != c.V0) {
                                c.V0 = 127;
                                c.V0 = c.V0 - c.FP;
                            } else {
                                c.V0 = 63;
                            }
                            WriteColorSetB(mem, c.S0, c.V0);
                        }
                    } else if (c.S2 != 0) {
                        // With flag 0x100 set, the roles swap: +32/+8 get S7 - 1 and +44/+20 get
                        // S4. Colour set B gets 63 minus FP, or 63 when the value is exactly
                        // 0x800.
                        c.V0 = c.S7 - 1;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        c.V0 = 0x800;
                        mem.WriteU16(c.S0 + 44, (ushort)c.S4);
                        mem.WriteU16(c.S0 + 20, (ushort)c.S4);
                        if (c.S3 != c.V0) {
                            c.V0 = 63;
                            c.V0 = c.V0 - c.FP;
                        } else {
                            c.V0 = 63;
                        }
                        WriteColorSetB(mem, c.S0, c.V0);
                    } else {
                        c.V0 = c.S7 - 1;
                        c.A0 = c.S3;
                        c.RA = 0x801C183C;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.S4 + c.V0;
                        c.S7 = c.V0;
                        c.A0 = c.S3;
                        // This mirrors the unflagged first node: S7 goes to +44/+20, and +32/+8
                        // get +20 plus the rsin offset.
                        mem.WriteU16(c.S0 + 44, (ushort)c.S7);
                        mem.WriteU16(c.S0 + 20, (ushort)c.S7);
                        c.RA = 0x801C185C;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V1 = (uint)((int)c.V1 >> 7);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        // Below 2176, +32/+8 are instead set one below +20.
                        c.V0 = ((int)c.S3 < 2176) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = mem.ReadU16(c.S0 + 20);
                            c.V0 = c.V0 - 1;
                            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
                            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        }
                        // A value of exactly 2560 passes neither test, so those four bytes keep
                        // their earlier contents. Below 2560 they get 178 and 182; above it they
                        // get 177 and 183.
                        c.V0 = ((int)c.S3 < 2560) ? 1u : 0u;
                        if (c.V0 != 0) {
                            c.V0 = 178;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 182;
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        }
                        c.V0 = ((int)c.S3 < 2561) ? 1u : 0u;
                        if (c.V0 == 0) {
                            c.V0 = 177;
                            mem.WriteU8(c.S0 + 36, (byte)c.V0);
                            mem.WriteU8(c.S0 + 12, (byte)c.V0);
                            c.V0 = 183;
                            mem.WriteU8(c.S0 + 48, (byte)c.V0);
                            mem.WriteU8(c.S0 + 24, (byte)c.V0);
                        }
                        c.V0 = 0x800;
                        // Colour set A gets FP + 63 (63 to 126), or 127 when the value is exactly
                        // 0x800.
                        if (c.S3 != c.V0) {
                            c.V0 = 127;
                            WriteColorSetA(mem, c.S0, c.S5);
                        } else {
                            c.V0 = 127;
                            WriteColorSetA(mem, c.S0, c.V0);
                        }
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 1;
            }
            c.S2 = c.S2 + 1;
        }
        // A nonzero halfword at +86 selects offset 0 in the table row, and zero selects offset 8.
        // The row index reaches WriteTiles in A0, taken from byte +48.
        c.V0 = (uint)((short)mem.ReadU16(c.S1 + 86));
        c.A0 = mem.ReadU8(c.S1 + 48);
        if (c.V0 != 0) {
            WriteTiles(c, m, mem, 0);
        } else {
            WriteTiles(c, m, mem, 8);
        }
        // This restore also undoes the scratch use of S2 and S4 by the loop and by WriteTiles.
        c.RA = mem.ReadU32(c.SP + 60);
        c.FP = mem.ReadU32(c.SP + 56);
        c.S7 = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
    }

    /// <summary>
    /// Writes one value into bytes 4–6 and 28–30 of the node at prim.
    /// </summary>
    private static void WriteColorSetA(PSMemory mem, uint prim, uint value) {
        mem.WriteU8(prim + 5, (byte)value);
        mem.WriteU8(prim + 6, (byte)value);
        mem.WriteU8(prim + 4, (byte)value);
        mem.WriteU8(prim + 29, (byte)value);
        mem.WriteU8(prim + 30, (byte)value);
        mem.WriteU8(prim + 28, (byte)value);
    }

    /// <summary>
    /// Writes one value into bytes 16–18 and 40–42 of the node at prim.
    /// </summary>
    private static void WriteColorSetB(PSMemory mem, uint prim, uint value) {
        mem.WriteU8(prim + 17, (byte)value);
        mem.WriteU8(prim + 18, (byte)value);
        mem.WriteU8(prim + 16, (byte)value);
        mem.WriteU8(prim + 41, (byte)value);
        mem.WriteU8(prim + 42, (byte)value);
        mem.WriteU8(prim + 40, (byte)value);
    }

    /// <summary>
    /// Copies four halfwords from row A0 of a table at 0x80180B24 with 16-byte rows, starting
    /// tileOffset bytes in. They go into a grid whose base is the word at 0x80072B34. The column
    /// stays fixed, while the vertical input steps by 16 through A1 = -24, -8, 8 and 24. It leaves
    /// S2, S4, A1, A2 and A3 changed.
    /// </summary>
    private static void WriteTiles(CpuContext c, IMemory m, PSMemory mem, uint tileOffset) {
        c.S2 = 0;
        c.A3 = 0x80070000;
        c.A3 = c.A3 + 0x2B3E;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0xB24;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8;
        while (true) {
            Interrupts.Poll(c, m);
            // Row: the halfword at object +6, plus A1, plus the halfword at A3+4 is cut to 16
            // bits, sign-extended and shifted right 4. It is then multiplied as a signed value by
            // the word at A3+22, and only the low 32 bits are used.
            c.V0 = mem.ReadU16(c.S1 + 6);
            c.V1 = mem.ReadU16(c.A3 + 4);
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V1 = mem.ReadU32(c.A3 + 22);
            c.V0 = (uint)((int)c.V0 >> 20);
            { var r = (ulong)((long)(int)c.V0 * (long)(int)c.V1); c.LO = (uint)r; c.HI = (uint)(r >> 32); }
            c.A0 = mem.ReadU16(c.A2 + tileOffset);
            c.A2 = c.A2 + 2;
            c.S2 = c.S2 + 1;
            // Column: the halfword at object +2 plus the halfword at A3, cut, sign-extended and
            // shifted right 4. For example, +6 = 100 with A1 = -24 gives row 4, a word of 8 gives
            // 32, and column 3 gives a byte offset of 2 * (3 + 512) = 1030.
            c.S4 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU16(c.A3);
            c.V1 = c.S4 + c.V1;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V1 + c.V0;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 + 0x2B34);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = ((int)c.S2 < 4) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A1 = c.A1 + 16;
        }
        c.A1 = c.A1 + 16;
    }

    /// <summary>
    /// Expects the entity in A0 and keeps it in S1 because A0 is reused as a call argument. S0, S1
    /// and RA are saved in a 32-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C1AD8(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        // The halfword at +48 selects a 20-byte record at 0x80181088 (5x, then 20x). Index 3 gives
        // 0x801810C4.
        c.V1 = mem.ReadU16(c.S1 + 48);
        c.A0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x1088;
        c.S0 = c.V0 + c.V1;
        // A zero halfword at +44 starts the one-time setup. TE4_InitializeEntity runs first, then
        // the record fields are copied into the entity. The word at record +12 replaces entity +52
        // only when it is nonzero.
        if (c.A0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x920;
            c.RA = 0x801C1B20;
            TE4_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S0);
            mem.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 2);
            mem.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 4);
            mem.WriteU16(c.S1 + 90, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 8);
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 10);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 12);
            if (c.V0 != 0) {
                mem.WriteU32(c.S1 + 52, c.V0);
            }
        }
        // Runs on every call, whether or not setup happened.
        c.A0 = mem.ReadU32(c.S0 + 16);
        c.A1 = c.S1;
        c.RA = 0x801C1B88;
        TE4_AnimateEntity(c, m);
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
}
