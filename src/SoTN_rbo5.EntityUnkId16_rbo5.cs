using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime;

namespace Recompiled
{
    /// <summary>
    /// Routines for rbo5 that work on CpuContext registers and PSMemory, each restoring its saved
    /// registers before returning.
    /// </summary>
    public static partial class SoTN_rbo5
    {
#if false // Left out of the build (see README): needs EntityDoppleganger40, itself left out
        /// <summary>
        /// Setup or update for this entity, chosen by the halfword at offset 44 of A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityUnkId16_rbo5(CpuContext c, IMemory memory) {
    var m = (PSMemory)memory;
    c.V0 = 0x80070000u * 1;
    // The halfword at 0x80076316 is copied to 0x801D43AA on every call, before either path.
    c.V0 = m.ReadU16((uint)(c.V0 + (short)0x6316));
    // The 0x20-byte frame holds RA, S1 and S0, and both paths rejoin to restore them.
    c.SP = c.SP - 0x20;

    m.WriteU32(c.SP + 24, c.RA);
    m.WriteU32(c.SP + 20, c.S1);
    m.WriteU32(c.SP + 16, c.S0);
    c.At = 0x801D0000u * 1;
    m.WriteU16((uint)(c.At + (short)0x43AA), (ushort)(c.V0));
    // A zero halfword at offset 44 of the entity in A0 selects setup; any other value runs the
    // three update calls.
    c.V0 = m.ReadU16(c.A0 + 44);
    if (c.V0 == 0u /* c.V0 == c.Zero */) {
        c.A0 = 0x80180000u * 1;
        c.A0 = c.A0 + 0x424u;
        c.RA = 0x801C2DD0u * 1;
        InitializeEntity_rbo5(c, memory);
        c.V0 = 0x80070000u * 1;
        // A signed halfword at 0x800733DA of at most 0x80 stores 0xF0 at 0x800762DA; larger values
        // store 0x10. The A0 passed to func_us_801C1DB0 follows the same test, giving 0x14 or
        // 0x12.
        c.V0 = (uint)((short)m.ReadU16((uint)(c.V0 + (short)0x33DA)));
        c.V0 = (uint)(((int)(c.V0)) < ((int)(0x81u))? 1 : 0);
        if (c.V0 != 0u /* c.V0 != c.Zero */) {
            c.V0 = 0xF0u * 1;
            goto L_16E2F0;
        }
        c.V0 = 0xF0u * 1;
        c.V0 = 0x10u * 1;
    L_16E2F0:
        c.At = 0x80070000u * 1;
        m.WriteU16((uint)(c.At + (short)0x62DA), (ushort)(c.V0));
        // Destroys slots 0x44 through 0x8F, which is 76 entries of 0xBC bytes from 0x800765C8.
        c.S0 = 0x44u * 1;
        c.RA = 0x801C2DFCu * 1;
        func_us_801C096C(c, memory);
        c.S1 = 0x80070000u * 1;
        c.S1 = c.S1 + 0x65C8u;
        while (true) { Interrupts.Poll(c, memory);
            c.A0 = c.S1;
            c.RA = 0x801C2E0Cu * 1;
            DestroyEntity_rbo5(c, memory);
            c.S0 = c.S0 + 1u;
            c.V0 = (uint)(((int)(c.S0)) < ((int)(0x90u))? 1 : 0);
            if (c.V0 == 0u /* c.V0 == c.Zero */) {
                break;
            }
            c.S1 = c.S1 + 0xBC;
        }
        c.S1 = c.S1 + 0xBC;
        c.V0 = 0x80070000u * 1;
        c.V0 = m.ReadU16((uint)(c.V0 + (short)0x6316));
        c.V1 = 0x80070000u * 1;
        c.V1 = (uint)((short)m.ReadU16((uint)(c.V1 + (short)0x33DA)));
        c.A0 = 0x80070000u * 1;
        c.A0 = m.ReadU16((uint)(c.A0 + (short)0x6314));
        c.V1 = (uint)(((int)(c.V1)) < ((int)(0x81u))? 1 : 0);
        c.At = 0x801D0000u * 1;
        // 0x801D43AA, 0x801D43AC and 0x801D43AE all get 0x80076316's halfword, and 0x801D43B0 gets
        // 0x80076314's.
        m.WriteU16((uint)(c.At + (short)0x43AC), (ushort)(c.V0));
        c.At = 0x801D0000u * 1;
        m.WriteU16((uint)(c.At + (short)0x43AA), (ushort)(c.V0));
        c.At = 0x801D0000u * 1;
        m.WriteU16((uint)(c.At + (short)0x43AE), (ushort)(c.V0));
        c.At = 0x801D0000u * 1;
        m.WriteU16((uint)(c.At + (short)0x43B0), (ushort)(c.A0));
        if (c.V1 != 0u /* c.V1 != c.Zero */) {
            c.A0 = 0x14u * 1;
            goto L_16E354;
        }
        c.A0 = 0x14u * 1;
        c.A0 = 0x12u * 1;
    L_16E354:
        c.RA = 0x801C2E6Cu * 1;
        func_us_801C1DB0(c, memory);
        c.A0 = 0x1u * 1;
        c.A1 = 0x30u * 1;
        c.RA = 0x801C2E78u * 1;
        func_us_801C4954(c, memory);
    } else {
        c.RA = 0x801C2E88u * 1;
        func_us_801C1DC8(c, memory);
        c.RA = 0x801C2E90u * 1;
        EntityDoppleganger40(c, memory);
        c.RA = 0x801C2E98u * 1;
        func_us_801C9624(c, memory);
    }
    // On both paths 0x801D43AC ends equal to 0x801D43AA.
    c.V0 = 0x801D0000u * 1;
    c.V0 = m.ReadU16((uint)(c.V0 + (short)0x43AA));
    c.At = 0x801D0000u * 1;
    m.WriteU16((uint)(c.At + (short)0x43AC), (ushort)(c.V0));
    c.RA = m.ReadU32(c.SP + 24);
    c.S1 = m.ReadU32(c.SP + 20);
    c.S0 = m.ReadU32(c.SP + 16);
    c.SP = c.SP + 0x20;
}
#endif

        /// <summary>
        /// Probes up to four sensors, then pair 0, then sensors 2 and 3 sideways. The first
        /// conclusive case adjusts the halfword at 0x800762DE, ORs flags into 0x801D4340 and
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
public static void RBO5_CheckFloor(CpuContext c, IMemory memory) {
    var m = (PSMemory)memory;
    c.V0 = 0x80070000u * 1;
    c.V0 = m.ReadU32((uint)(c.V0 + (short)0x62E4));
    // The 0x78-byte frame holds the result buffer at SP+16, the T0 spill at SP+72 and the saved
    // registers at SP+80 to SP+116. Every return passes through L_Exit.
    c.SP = c.SP - 0x78;

    m.WriteU32(c.SP + 100, c.S5);
    c.S5 = 0u * 1;
    m.WriteU32(c.SP + 84, c.S1);
    c.S1 = 0u * 1;
    m.WriteU32(c.SP + 104, c.S6);
    c.S6 = 0x80070000u * 1;
    c.S6 = c.S6 + 0x62DEu;
    m.WriteU32(c.SP + 112, c.FP);
    c.FP = 0x801D0000u * 1;
    c.FP = c.FP + 0x4340u;
    m.WriteU32(c.SP + 116, c.RA);
    m.WriteU32(c.SP + 108, c.S7);
    m.WriteU32(c.SP + 96, c.S4);
    m.WriteU32(c.SP + 92, c.S3);
    m.WriteU32(c.SP + 88, c.S2);
    // Sensor 0 is checked only when 0x800762E4 is zero, bit 0 of 0x801D4344 is set, and no bit of
    // 0x40083 is set in 0x801D434C. In that case S5 also starts at 4. Every other case starts at
    // sensor 1 with S5 = 0.
    if (c.V0 != 0u /* c.V0 != c.Zero */) {
        m.WriteU32(c.SP + 80, c.S0);
        goto L_StartAtOne;
    }
    m.WriteU32(c.SP + 80, c.S0);
    c.V0 = 0x801D0000u * 1;
    c.V0 = m.ReadU32((uint)(c.V0 + (short)0x4344));
    c.V0 = c.V0 & 0x1u;
    if (c.V0 == 0u /* c.V0 == c.Zero */) {
        c.V1 = 0x40000u * 1;
        goto L_StartAtOne;
    }
    c.V1 = 0x40000u * 1;
    c.V0 = 0x801D0000u * 1;
    c.V0 = m.ReadU32((uint)(c.V0 + (short)0x434C));
    c.V1 = c.V1 | 0x83u;
    c.V0 = c.V0 & c.V1;
    if (c.V0 != 0u /* c.V0 != c.Zero */) {
        goto L_StartAtOne;
    }
    c.S5 = 0x4u * 1;
    goto L_SensorLoop;
L_Edge:
    Interrupts.Poll(c, memory);
    // Result bits 0x7000 and 0x8001 never overlap, so the add acts as an OR. A result of 0xA001
    // sets 0xA001 in 0x801D4340.
    c.V0 = c.A0 & 0x7000u;
    c.V1 = m.ReadU32(c.FP + 0);
    c.V0 = c.V0 + c.A1;
    c.V0 = c.V0 | c.V1;
    m.WriteU32(c.FP + 0, c.V0);
    c.V0 = c.S1 << 3;
    c.V0 = c.V0 + c.S1;
    c.V0 = c.V0 << 2;
    c.At = 0x801D0000u * 1;
    c.At = c.At + c.V0;
    c.V1 = m.ReadU16((uint)(c.At + (short)0x3FF8));
    c.V0 = m.ReadU16(c.SP + 40);
    // S5 - 1 is +3 for sensor 0 when S5 started at 4, otherwise -1.
    c.A0 = c.S5 - 1u;
    c.V1 = c.V1 + c.V0;
    c.V0 = m.ReadU16(c.S6 + 0);
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 + c.V1;
    m.WriteU16(c.S6 + 0, (ushort)(c.V0));
    goto L_Exit;
L_Offset:
    Interrupts.Poll(c, memory);
    // On entry V1 is S1 * 8; adding S1 and shifting gives S1 * 36, the record offset.
    c.V1 = c.V1 + c.S1;
    c.V1 = c.V1 << 2;
    c.At = 0x801D0000u * 1;
    c.At = c.At + c.V1;
    c.V0 = m.ReadU32((uint)(c.At + (short)0x3FF0));
    c.A0 = m.ReadU32(c.FP + 0);
    c.V0 = c.V0 & 0xF001u;
    c.V0 = c.V0 | c.A0;
    m.WriteU32(c.FP + 0, c.V0);
    c.At = 0x801D0000u * 1;
    c.At = c.At + c.V1;
    c.V0 = m.ReadU16((uint)(c.At + (short)0x4008));
    c.V1 = m.ReadU16(c.S6 + 0);
    c.V0 = c.S5 + c.V0;
    c.V1 = c.V1 + c.V0;
    m.WriteU16(c.S6 + 0, (ushort)(c.V1));
    goto L_Exit;
L_Wall:
    Interrupts.Poll(c, memory);
    c.A0 = m.ReadU16(c.SP + 40);
    c.At = 0x801D0000u * 1;
    c.At = c.At + c.S2;
    c.V0 = m.ReadU16((uint)(c.At + (short)0x4000));
    c.V1 = m.ReadU32(c.FP + 0);
    c.A0 = c.A0 + c.V0;
    c.V0 = m.ReadU16(c.S6 + 0);
    c.V1 = c.S7 | c.V1;
    c.V0 = c.V0 + c.A0;
    goto L_Store;
L_StartAtOne:
    c.S1 = 0x1u * 1;
L_SensorLoop:
    c.V0 = (uint)(((int)(c.S1)) < ((int)(0x4u))? 1 : 0);
    if (c.V0 == 0u /* c.V0 == c.Zero */) {
        c.V0 = c.S1 << 3;
    } else {
        c.V0 = c.S1 << 3;
        c.T0 = 0x80070000u * 1;
        c.T0 = c.T0 + 0x62E4u;
        c.S7 = 0x801D0000u * 1;
        c.S7 = c.S7 + 0x434Cu;
        // Sensor records are 0x24 bytes each, starting at 0x801D3FF0. S2 points at the flag word
        // of record S1, S3 is that record's byte offset, and S4 indexes the 4-byte halfword pairs
        // at 0x80181328. For S1 = 2 this gives S2 = 0x801D4038, S3 = 0x48 and S4 = 8.
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 2;
        c.V1 = c.S7 - 0x35C;
        c.S2 = c.V0 + c.V1;
        c.S3 = c.V0 * 1;
        c.S4 = c.S1 << 2;
        while (true) { Interrupts.Poll(c, memory);
            c.V1 = m.ReadU32(c.S2 + 0);
            // Bit 0x80 in a record's flag word skips that sensor.
            c.V0 = c.V1 & 0x80u;
            if (c.V0 != 0u /* c.V0 != c.Zero */) {
                c.V0 = c.V1 & 0x2u;
            } else {
                // A record without bit 2 is also skipped when 0x800762E4 is negative, bits 0-1 of
                // 0x801D434C are clear, and |0x800762E0| is at most 0x1FFFF.
                c.V0 = c.V1 & 0x2u;
                if (c.V0 != 0u /* c.V0 != c.Zero */) {
                    c.V0 = 0x1u * 1;
                } else {
                    c.V0 = 0x1u * 1;
                    c.V0 = m.ReadU32(c.T0 + 0);
                    if (((int)(c.V0)) >= ((int)(0u))) {
                        c.V0 = 0x1u * 1;
                    } else {
                        c.V0 = 0x1u * 1;
                        c.V0 = 0x801D0000u * 1;
                        c.V0 = m.ReadU32((uint)(c.V0 + (short)0x434C));
                        c.V0 = c.V0 & 0x3u;
                        if (c.V0 != 0u /* c.V0 != c.Zero */) {
                            c.V0 = 0x1u * 1;
                        } else {
                            c.V0 = 0x1u * 1;
                            c.V1 = 0x10000u * 1;
                            c.V0 = m.ReadU32(c.T0 - 0x4);
                            c.V1 = c.V1 | 0xFFFFu;
                            if (((int)(c.V0)) < ((int)(0))) {
                                c.V0 = 0u - c.V0;
                            }
                            c.V1 = (uint)(((int)(c.V1)) < ((int)(c.V0))? 1 : 0);
                            if (c.V1 == 0u /* c.V1 == c.Zero */) {
                                c.V0 = 0x1u * 1;
                                goto L_NextSensor;
                            }
                            c.V0 = 0x1u * 1;
                            // V1 was overwritten by the 0x1FFFF bound, so the flag word is
                            // reloaded before the 0x8801 mask below uses it.
                            c.V1 = m.ReadU32(c.S2 + 0);
                        }
                    }
                }
                // Only records whose flags masked by 0x8801 equal 1, or that have 0x800 set, are
                // probed. The rest go straight to L_SensorCheck.
                c.S0 = c.V1 & 0x8801u;
                if (c.S0 == c.V0) {
                    c.V0 = c.V1 & 0x800u;
                } else {
                    c.V0 = c.V1 & 0x800u;
                    if (c.V0 == 0u /* c.V0 == c.Zero */) {
                        c.V0 = 0x8001u * 1;
                        goto L_SensorCheck;
                    }
                    c.V0 = 0x8001u * 1;
                }
                c.V0 = m.ReadU32(c.S7 + 0);
                c.V0 = c.V0 & 0x3u;
                // With bits 0-1 of 0x801D434C set, a record also needs its own bit 0 to be probed.
                if (c.V0 == 0u /* c.V0 == c.Zero */) {
                    c.A2 = c.SP + 16;
                } else {
                    c.A2 = c.SP + 16;
                    c.V0 = c.V1 & 0x1u;
                    if (c.V0 == 0u /* c.V0 == c.Zero */) {
                        goto L_NextSensor;
                    }
                }
                c.A3 = 0u * 1;
                c.A0 = 0x80070000u * 1;
                // The probe point is 0x800762DA plus the first halfword of pair S1, and 0x800762DE
                // plus the second halfword, minus 1, plus the record halfword at offset 0x18.
                c.A0 = m.ReadU16((uint)(c.A0 + (short)0x62DA));
                c.At = 0x80180000u * 1;
                c.At = c.At + c.S4;
                c.V0 = m.ReadU16((uint)(c.At + (short)0x1328));
                c.A1 = m.ReadU16(c.S6 + 0);
                c.A0 = c.A0 + c.V0;
                // Shifting left 16 and arithmetically back keeps the low 16 bits sign-extended, so
                // 0x8000 becomes -32768.
                c.A0 = c.A0 << 16;
                c.At = 0x80180000u * 1;
                c.At = c.At + c.S4;
                c.V0 = m.ReadU16((uint)(c.At + (short)0x132A));
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = c.A1 + c.V0;
                c.At = 0x801D0000u * 1;
                c.At = c.At + c.S3;
                c.V0 = m.ReadU16((uint)(c.At + (short)0x4008));
                c.A1 = c.A1 - 1u;
                // T0 is not kept across the dispatched call, so it is spilled to SP+72 and
                // reloaded right after.
                m.WriteU32(c.SP + 72, c.T0);
                c.A1 = c.A1 + c.V0;
                c.A1 = c.A1 << 16;
                c.V0 = 0x80040000u * 1;
                c.V0 = m.ReadU32(c.V0 - 0x3844u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801C3144u * 1;
                // Indirect call through the word at 0x8003C7BC. A0 and A1 are sign-extended 16-bit
                // coordinates, A2 points at the result buffer at SP+16, and A3 is 0. Bit 0 of the
                // first result word counts as a hit, and the halfword at SP+40 (buffer offset 24)
                // is later added to 0x800762DE.
                Dispatcher.Call(c, memory, c.V0);
                c.V0 = m.ReadU32(c.S7 + 0);
                c.T0 = m.ReadU32(c.SP + 72);
                c.V0 = c.V0 & 0x2u;
                // When bit 1 of 0x801D434C is set, a result with bit 0x10 loses its low two bits,
                // so the bit 0 test below sees no hit.
                if (c.V0 != 0u /* c.V0 != c.Zero */) {
                    c.V1 = m.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 0x10u;
                    if (c.V0 == 0u /* c.V0 == c.Zero */) {
                        c.V0 = 0xFFFFFFFCu * 1;
                    } else {
                        c.V0 = 0xFFFFFFFCu * 1;
                        c.V0 = c.V1 & c.V0;
                        m.WriteU32(c.SP + 16, c.V0);
                    }
                }
                // With result bit 0 clear, the coordinate at 0x800762DE moves by S5 plus the
                // record halfword at offset 8 (flag 0x800 set) or at offset 0x18, bit 0 is set in
                // 0x801D4340, and the routine returns. The exception is a record flag word of
                // exactly 1 while 0x800762E4 is negative.
                c.A0 = m.ReadU32(c.SP + 16);
                c.V0 = c.A0 & 0x1u;
                if (c.V0 != 0u /* c.V0 != c.Zero */) {
                    c.V0 = 0x8001u * 1;
                } else {
                    c.V0 = 0x8001u * 1;
                    c.V1 = m.ReadU32(c.S2 + 0);
                    c.V0 = 0x1u * 1;
                    if (c.V1 != c.V0) {
                        c.V0 = c.S0 & 0x800u;
                    } else {
                        c.V0 = c.S0 & 0x800u;
                        c.V0 = 0x80070000u * 1;
                        c.V0 = m.ReadU32((uint)(c.V0 + (short)0x62E4));
                        if (((int)(c.V0)) < ((int)(0))) {
                            c.V0 = c.S0 & 0x800u;
                            goto L_NextSensor;
                        }
                        c.V0 = c.S0 & 0x800u;
                    }
                    if (c.V0 != 0u /* c.V0 != c.Zero */) {
                        c.At = 0x801D0000u * 1;
                        c.At = c.At + c.S3;
                        c.V0 = m.ReadU16((uint)(c.At + (short)0x3FF8));
                    } else {
                        c.At = 0x801D0000u * 1;
                        c.At = c.At + c.S3;
                        c.V0 = m.ReadU16((uint)(c.At + (short)0x4008));
                    }
                    c.V1 = m.ReadU16(c.S6 + 0);
                    c.V0 = c.S5 + c.V0;
                    c.V1 = c.V1 + c.V0;
                    m.WriteU16(c.S6 + 0, (ushort)(c.V1));
                    c.V0 = m.ReadU32(c.FP + 0);
                    c.V0 = c.V0 | 1u;
                    m.WriteU32(c.FP + 0, c.V0);
                    goto L_Exit;
                }
                // A hit whose result bits 0x8003 equal 0x8001 goes to L_Edge for sensors 0 and 1.
                // Sensors 2 and 3 only cache the result and continue to L_SensorCheck.
                c.A1 = c.A0 & 0x8003u;
                if (c.A1 != c.V0) {
                    c.V0 = 0x8001u * 1;
                } else {
                    c.V0 = 0x8001u * 1;
                    c.V0 = (uint)(((int)(c.S1)) < ((int)(0x2u))? 1 : 0);
                    if (c.V0 != 0u /* c.V0 != c.Zero */) {
                        c.V0 = 0x2u * 1;
                        goto L_Edge;
                    }
                    c.V0 = 0x2u * 1;
                    if (c.S1 != c.V0) {
                        c.V0 = 0x3u * 1;
                    } else {
                        c.V0 = 0x3u * 1;
                        c.V0 = c.A0 & 0xC001u;
                        if (c.V0 != c.A1) {
                            c.V0 = 0x3u * 1;
                        } else {
                            c.V0 = 0x3u * 1;
                            // Sensor 2 only, and only when bit 0x4000 of the result is clear. The
                            // result replaces record 2's flag word (0x3FF0 + 2 * 0x24 = 0x4038),
                            // and the word at record offset 8 is copied to offset 0x10.
                            c.V0 = 0x801D0000u * 1;
                            c.V0 = m.ReadU32((uint)(c.V0 + (short)0x4040));
                            c.At = 0x801D0000u * 1;
                            m.WriteU32((uint)(c.At + (short)0x4038), c.A0);
                            c.At = 0x801D0000u * 1;
                            m.WriteU32((uint)(c.At + (short)0x4048), c.V0);
                            c.V0 = 0x3u * 1;
                        }
                    }
                    if (c.S1 != c.V0) {
                        c.V0 = 0x8001u * 1;
                    } else {
                        c.V0 = 0x8001u * 1;
                        c.V1 = c.A0 & 0xC001u;
                        c.V0 = 0xC001u * 1;
                        if (c.V1 != c.V0) {
                            c.V0 = 0x8001u * 1;
                        } else {
                            c.V0 = 0x8001u * 1;
                            // Sensor 3 does the same with bit 0x4000 set, writing to record 3 at
                            // 0x801D405C.
                            c.V0 = 0x801D0000u * 1;
                            c.V0 = m.ReadU32((uint)(c.V0 + (short)0x4064));
                            c.At = 0x801D0000u * 1;
                            m.WriteU32((uint)(c.At + (short)0x405C), c.A0);
                            c.At = 0x801D0000u * 1;
                            m.WriteU32((uint)(c.At + (short)0x406C), c.V0);
                            c.V0 = 0x8001u * 1;
                        }
                    }
                }
            L_SensorCheck:
                if (c.S0 != c.V0) {
                    c.V0 = (uint)(((int)(c.S1)) < ((int)(0x2u))? 1 : 0);
                } else {
                    c.V0 = (uint)(((int)(c.S1)) < ((int)(0x2u))? 1 : 0);
                    if (c.V0 != 0u /* c.V0 != c.Zero */) {
                        c.V1 = c.S1 << 3;
                        goto L_Offset;
                    }
                    c.V1 = c.S1 << 3;
                }
            }
        L_NextSensor:
            c.S2 = c.S2 + 0x24;
            c.S3 = c.S3 + 0x24;
            c.S4 = c.S4 + 0x4;
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)(((int)(c.S1)) < ((int)(0x4u))? 1 : 0);
            if (c.V0 == 0u /* c.V0 == c.Zero */) {
                break;
            }
            // S5 is cleared after the first sensor, so the extra 4 applies to that sensor only.
            c.S5 = 0u * 1;
        }
        c.S5 = 0u * 1;
    }
    // All sensors ran without returning. A negative 0x800762E4 ends the routine here. Otherwise
    // one more probe runs at pair 0 with 10 added to the second coordinate, and any of result bits
    // 0x8001 ends the routine.
    c.V0 = 0x80070000u * 1;
    c.V0 = m.ReadU32((uint)(c.V0 + (short)0x62E4));
    if (((int)(c.V0)) < ((int)(0))) {
        c.A2 = c.SP + 16;
        goto L_Exit;
    }
    c.A2 = c.SP + 16;
    c.S0 = 0x80180000u * 1;
    c.S0 = c.S0 + 0x1328u;
    c.A3 = 0u * 1;
    c.A0 = 0x80070000u * 1;
    c.A0 = m.ReadU16((uint)(c.A0 + (short)0x62DA));
    c.V0 = m.ReadU16(c.S0 + 0);
    c.A1 = m.ReadU16(c.S6 + 0);
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A0 << 16;
    c.V0 = 0x80180000u * 1;
    c.V0 = m.ReadU16((uint)(c.V0 + (short)0x132A));
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = c.A1 + c.V0;
    c.A1 = c.A1 + 0xAu;
    c.A1 = c.A1 << 16;
    c.V0 = 0x80040000u * 1;
    c.V0 = m.ReadU32(c.V0 - 0x3844u);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C3304u * 1;
    Dispatcher.Call(c, memory, c.V0);
    c.V0 = m.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 0x8001u;
    if (c.V0 != 0u /* c.V0 != c.Zero */) {
        c.S1 = 0x2u * 1;
        goto L_Exit;
    }
    // Side pass over sensors 2 and 3. S5 stays on record 3's flag word, S2 starts at record 2
    // (0x48), and S3/S4 start at pair 2's halfwords (0x80181330, 0x80181332).
    c.S1 = 0x2u * 1;
    c.S5 = 0x801D0000u * 1;
    c.S5 = c.S5 + 0x405Cu;
    c.S2 = 0x48u * 1;
    c.S4 = c.S0 + 0xA;
    c.S3 = c.S0 + 0x8;
L_SideLoop:
    Interrupts.Poll(c, memory);
    // If records 2 and 3 both carry 0x8000, the side pass ends at once.
    c.V0 = m.ReadU32(c.S5 + 0);
    c.V0 = c.V0 & 0x8000u;
    if (c.V0 != 0u /* c.V0 != c.Zero */) {
        c.V0 = m.ReadU32(c.S5 - 0x24);
        c.V0 = c.V0 & 0x8000u;
        if (c.V0 != 0u /* c.V0 != c.Zero */) {
            goto L_Exit;
        }
    }
    c.At = 0x801D0000u * 1;
    c.At = c.At + c.S2;
    c.S0 = m.ReadU32((uint)(c.At + (short)0x3FF0));
    c.V0 = c.S0 & 0x7000u;
    // On a side hit, S7 is ORed into 0x801D4340: the record's 0x7000 bits plus 0x8001.
    c.S7 = c.V0 | 0x8001u;
    c.V0 = c.S0 & 0x8000u;
    if (c.V0 == 0u /* c.V0 == c.Zero */) {
        c.V0 = 0x2u * 1;
        goto L_SideNext;
    }
    // Sensor 2 probes first only with bit 0x4000 set, and sets V1 to record 2's offset 4 halfword
    // plus 8. Sensor 3 needs 0x4000 clear, and sets V1 to 8 minus record 3's offset 0xC halfword.
    // That halfword also shifts the first coordinate.
    c.V0 = 0x2u * 1;
    if (c.S1 != c.V0) {
        c.A0 = 0u * 1;
    } else {
        c.A0 = 0u * 1;
        c.A0 = 0x4000u * 1;
        c.V0 = (uint)((short)m.ReadU16(c.S5 - 0x20));
        c.A1 = m.ReadU16(c.S5 - 0x20);
        c.V1 = c.V0 + 0x8u;
        goto L_SideProbe;
    }
    c.V0 = 0x8u * 1;
    c.V1 = (uint)((short)m.ReadU16(c.S5 + 0xC));
    c.A1 = m.ReadU16(c.S5 + 0xC);
    c.V1 = c.V0 - c.V1;
L_SideProbe:
    c.V0 = c.S0 & 0x4000u;
    if (c.V0 != c.A0) {
        c.A2 = c.SP + 16;
        goto L_SideSecond;
    }
    c.A2 = c.SP + 16;
    c.A0 = 0x80070000u * 1;
    c.A0 = m.ReadU16((uint)(c.A0 + (short)0x62DA));
    c.V0 = m.ReadU16(c.S3 + 0);
    c.A3 = 0u * 1;
    c.A0 = c.A0 + c.V0;
    c.A0 = c.A1 + c.A0;
    c.A0 = c.A0 << 16;
    c.A1 = m.ReadU16(c.S6 + 0);
    c.V0 = m.ReadU16(c.S4 + 0);
    c.A0 = (uint)((int)c.A0 >> 16);
    c.A1 = c.A1 + c.V0;
    c.A1 = c.A1 << 16;
    c.V0 = 0x80040000u * 1;
    c.V0 = m.ReadU32(c.V0 - 0x3844u);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 0x801C33F4u * 1;
    Dispatcher.Call(c, memory, c.V0);
    c.V0 = m.ReadU32(c.SP + 16);
    c.V0 = c.V0 & 0x1u;
    // Each branch advances S2 by exactly one record; jumping past L_SideNext avoids a second step.
    if (c.V0 == 0u /* c.V0 == c.Zero */) {
        c.S2 = c.S2 + 0x24;
        goto L_SideAdvance;
    }
    c.S2 = c.S2 + 0x24;
    c.V0 = m.ReadU16(c.S6 + 0);
    c.A0 = m.ReadU16(c.SP + 40);
    c.V1 = m.ReadU32(c.FP + 0);
    c.V0 = c.V0 + c.A0;
    c.V1 = c.S7 | c.V1;
L_Store:
    m.WriteU16(c.S6 + 0, (ushort)(c.V0));
    m.WriteU32(c.FP + 0, c.V1);
    goto L_Exit;
L_SideSecond:
    if (((int)(c.V1)) <= ((int)(0))) {
        c.V0 = c.S0 & 0x1u;
    } else {
        c.V0 = c.S0 & 0x1u;
        if (c.V0 == 0u /* c.V0 == c.Zero */) {
            c.A2 = c.SP + 16;
        } else {
            c.A2 = c.SP + 16;
            c.A3 = 0u * 1;
            c.A0 = 0x80070000u * 1;
            c.A0 = m.ReadU16((uint)(c.A0 + (short)0x62DA));
            c.V0 = m.ReadU16(c.S3 + 0);
            c.At = 0x801D0000u * 1;
            c.At = c.At + c.S2;
            c.V1 = m.ReadU16((uint)(c.At + (short)0x4000));
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A1 + c.A0;
            c.A0 = c.A0 << 16;
            c.A1 = m.ReadU16(c.S6 + 0);
            c.V0 = m.ReadU16(c.S4 + 0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000u * 1;
            c.V0 = m.ReadU32(c.V0 - 0x3844u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C348Cu * 1;
            Dispatcher.Call(c, memory, c.V0);
            c.V0 = m.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u /* c.V0 != c.Zero */) {
                goto L_Wall;
            }
        }
    }
L_SideNext:
    c.S2 = c.S2 + 0x24;
L_SideAdvance:
    c.S4 = c.S4 + 0x4;
    c.S1 = c.S1 + 1u;
    c.V0 = (uint)(((int)(c.S1)) < ((int)(0x4u))? 1 : 0);
    if (c.V0 != 0u /* c.V0 != c.Zero */) {
        c.S3 = c.S3 + 0x4;
        goto L_SideLoop;
    }
    c.S3 = c.S3 + 0x4;
L_Exit:
    c.RA = m.ReadU32(c.SP + 116);
    c.FP = m.ReadU32(c.SP + 112);
    c.S7 = m.ReadU32(c.SP + 108);
    c.S6 = m.ReadU32(c.SP + 104);
    c.S5 = m.ReadU32(c.SP + 100);
    c.S4 = m.ReadU32(c.SP + 96);
    c.S3 = m.ReadU32(c.SP + 92);
    c.S2 = m.ReadU32(c.SP + 88);
    c.S1 = m.ReadU32(c.SP + 84);
    c.S0 = m.ReadU32(c.SP + 80);
    c.SP = c.SP + 0x78;
}
    }
}
