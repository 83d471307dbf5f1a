/*
 * Per-frame update routines for several objects, each working on a record whose address arrives in
 * S2 or A0 and whose fields are reached by fixed offsets, with values passed through the
 * CpuContext registers and the PSMemory view. func_801D8830 and func_801D8C3C compute a sine-based
 * halfword, advance a 16-step counter, pick a value for 0x1A/0x1C from S4 or a table, and may
 * place the record at a fixed distance from the block 0xBC bytes below it. Neither builds a stack
 * frame; both, like func_801D8DCC, restore saved registers from a 0x30-byte frame the caller set
 * up. The three func_us_ routines switch on a state halfword at 0x2C: state 0 initializes fields,
 * and later states add the velocity words at 0x8/0xC to the words at 0x0/0x4. A set 0x100 bit or a
 * reported probe hit hands control to EntityExplosionSpawn_no0; probes go through a function
 * pointer read from global memory and report in the word at SP+0x10.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Stores the low 16 bits of V0 as the state at S2+0x2C, then runs the same steps as
    /// func_801D8C3C. Reading it back leaves V0 zero-extended to 16 bits. Expects S2 to point at
    /// the record and S4 to hold a mode value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D8830(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        psMem.WriteU16(c.S2 + 0x2C, unchecked((ushort)c.V0));
        c.V0 = psMem.ReadU16(c.S2 + 0x2C);
        // States below 7 may update the halfword at 0x3C; states 7 and up jump straight to L0.
        c.V0 = (c.V0 < (uint)(7)) ? 1u : 0u;

        if (c.V0 != 0u) {
            // An S4 of 0 or 11 leaves 0x3C unchanged.
            if (c.S4 == 0u) {
                c.V0 = 11u;
            } else {
                c.V0 = 11u;
                if (c.S4 != c.V0) {
                    c.V0 = 0x80040000u;
                    c.V0 = psMem.ReadU32(c.V0 - 0x373C);
                    // Compares bit 0 of S4 with bit 0 of the global word. Equal parity stores 3 in
                    // 0x3C and different parity stores 0. Example: S4=5 with a global 2 gives
                    // 5^2=7, bit 0 set, so 0 is written; S4=4 gives 6, bit 0 clear, so 3 is
                    // written.
                    c.V0 = c.S4 ^ c.V0;
                    c.V0 &= 1u;

                    if (c.V0 == 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        psMem.WriteU16(c.S2 + 0x3C, unchecked((ushort)(0)));
                        goto L0;
                    }
                    psMem.WriteU16(c.S2 + 0x3C, unchecked((ushort)(c.V0)));
                }
            }
        }
    L0:
        c.A0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x7E));

        c.RA = 0x801D8C94u;
        SoTN_main.rsin(c, m);

        c.V1 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x82));
        {
            // Signed 64-bit product of the rsin result and the signed amplitude at 0x82, split
            // into LO and HI; only LO is used below.
            long result = (long)unchecked((int)c.V0) * (long)unchecked((int)c.V1);
            c.LO = unchecked((uint)result);
            c.HI = unchecked((uint)(result >> 32));
        }
        c.A0 = 0x80040000u;
        c.A0 = psMem.ReadU32(c.A0 - 0x373C);

        // The low three bits of the global word decide whether the counter at 0x80 advances on
        // this call.
        c.A0 &= 7u;
        c.V0 = psMem.ReadU16(c.S2 + 0x88);

        c.V1 = c.LO;

        // The arithmetic shift divides the product by 4096, rounding toward negative infinity, and
        // the base halfword at 0x88 is added before the store to 0x7C. Example: rsin 2048 with
        // amplitude 16 gives 32768 >> 12 = 8, so a base of 100 stores 108.
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 += c.V1;

        // The counter advances when those global bits are 0 or the state is 7 or more; otherwise
        // control reaches L1 with the counter unchanged.
        if (c.A0 == 0u) {
            psMem.WriteU16(c.S2 + 0x7C, unchecked((ushort)(c.V0)));
        } else {
            psMem.WriteU16(c.S2 + 0x7C, unchecked((ushort)(c.V0)));
            c.V0 = psMem.ReadU16(c.S2 + 0x2C);

            c.V0 = (c.V0 < (uint)(7)) ? 1u : 0u;

            if (c.V0 != 0u) {
                goto L1;
            }
        }
        c.V0 = psMem.ReadU16(c.S2 + 0x80);

        c.V0 += 1u;

        // Masking keeps the counter in 0..15, so 15 wraps to 0.
        c.V0 &= 0xFu;

        psMem.WriteU16(c.S2 + 0x80, unchecked((ushort)(c.V0)));
    L1:
        if (c.S4 != 0u) {
            c.S0 = 0u;
        } else {
            c.S0 = 0u;
            c.V0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x80));

            c.V0 <<= 1;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.S0 = psMem.ReadU16(c.At + 0x2324);

        }
        // The chain sets S0 to 0x30, 0x20, 0x10 or 8 for S4 values 1 to 4. V0 is loaded with the
        // next comparison constant on both branches, so each test compares against the right
        // value. Results: S4=2 gives 0x120, S4=4 gives 0x108, and any S4 above 4 gives 0x100.
        c.V0 = 1u;

        if (c.S4 != c.V0) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.S0 = 0x30u;
        }
        if (c.S4 != c.V0) {
            c.V0 = 3u;
        } else {
            c.V0 = 3u;
            c.S0 = 0x20u;
        }
        if (c.S4 != c.V0) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            c.S0 = 0x10u;
        }
        if (c.S4 != c.V0) {
            c.V0 = c.S0 + 0x100u;
        } else {
            c.V0 = c.S0 + 0x100u;
            c.S0 = 8u;
            c.V0 = c.S0 + 0x100u;
        }
        // The same value is written to both 0x1A and 0x1C.
        psMem.WriteU16(c.S2 + 0x1A, unchecked((ushort)(c.V0)));

        if (c.S4 == 0u) {
            psMem.WriteU16(c.S2 + 0x1C, unchecked((ushort)(c.V0)));
        } else {
            psMem.WriteU16(c.S2 + 0x1C, unchecked((ushort)(c.V0)));
            // The record is positioned relative to the lower block only when S4 is nonzero and the
            // state is below 8.
            c.V0 = psMem.ReadU16(c.S2 + 0x2C);

            c.V0 = (c.V0 < (uint)(8)) ? 1u : 0u;

            if (c.V0 == 0u) {
                // S2 moves down 0xBC bytes to read the lower block's words at 0x0 and 0x4 and its
                // angle halfword at 0x7C, then moves back before the writes. On the
                // state-8-or-more branch S2 stays lowered, but the exit reloads S2 from the frame.
                c.S2 -= 0xBC;
            } else {
                c.S2 -= 0xBC;
                c.S1 = psMem.ReadU32(c.S2 + 0x0);
                c.S3 = psMem.ReadU32(c.S2 + 0x4);
                c.S0 = psMem.ReadU16(c.S2 + 0x7C);
                c.V0 = 11u;

                // An S4 of 11 copies the lower block's two words unchanged, giving this record the
                // same values.
                if (c.S4 != c.V0) {
                    c.S2 += 0xBC;
                } else {
                    c.S2 += 0xBC;
                    psMem.WriteU32(c.S2 + 0x0, c.S1);
                    psMem.WriteU32(c.S2 + 0x4, c.S3);
                    goto L2;
                }
                // Shifting left and then arithmetically right by 16 sign-extends the angle
                // halfword.
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;

                c.RA = 0x801D8D9Cu;
                SoTN_main.rcos(c, m);

                c.A0 = c.S0;
                // (V<<7) - (V<<4) multiplies by 112 without a multiply. The scaled cosine is added
                // to the lower block's word at 0x0. Example: rcos 4096 gives 458752, which is
                // 0x70000.
                c.V1 = c.V0 << 4;
                c.V0 <<= 7;

                c.V0 -= c.V1;
                c.V0 = c.S1 + c.V0;
                psMem.WriteU32(c.S2 + 0x0, c.V0);

                c.RA = 0x801D8DB8u;
                SoTN_main.rsin(c, m);

                // rsin is given the same angle, reloaded from S0. Its scaled result is subtracted
                // from the lower block's word at 0x4, so a positive sine makes the stored value
                // smaller.
                c.V1 = c.V0 << 4;
                c.V0 <<= 7;

                c.V0 -= c.V1;
                c.V0 = c.S3 - c.V0;
                psMem.WriteU32(c.S2 + 0x4, c.V0);

            }
        }
    L2:
        c.RA = psMem.ReadU32(c.SP + 0x2C);
        c.S4 = psMem.ReadU32(c.SP + 0x28);
        c.S3 = psMem.ReadU32(c.SP + 0x24);
        c.S2 = psMem.ReadU32(c.SP + 0x20);
        c.S1 = psMem.ReadU32(c.SP + 0x1C);
        c.S0 = psMem.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
    }

    /// <summary>
    /// Works on whatever state is already stored at S2+0x2C, with the same register and frame
    /// preconditions as func_801D8830.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D8C3C(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        c.V0 = psMem.ReadU16(c.S2 + 0x2C);
        c.V0 = (c.V0 < (uint)(7)) ? 1u : 0u;

        if (c.V0 != 0u) {
            if (c.S4 == 0u) {
                c.V0 = 11u;
            } else {
                c.V0 = 11u;
                if (c.S4 != c.V0) {
                    c.V0 = 0x80040000u;
                    c.V0 = psMem.ReadU32(c.V0 - 0x373C);
                    c.V0 = c.S4 ^ c.V0;
                    c.V0 &= 1u;

                    if (c.V0 == 0u) {
                        c.V0 = 3u;
                    } else {
                        c.V0 = 3u;
                        psMem.WriteU16(c.S2 + 0x3C, unchecked((ushort)(0)));
                        goto L0;
                    }
                    psMem.WriteU16(c.S2 + 0x3C, unchecked((ushort)(c.V0)));
                }
            }
        }
    L0:
        c.A0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x7E));

        c.RA = 0x801D8C94u;
        SoTN_main.rsin(c, m);

        c.V1 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x82));
        {
            long result = (long)unchecked((int)c.V0) * (long)unchecked((int)c.V1);
            c.LO = unchecked((uint)result);
            c.HI = unchecked((uint)(result >> 32));
        }
        c.A0 = 0x80040000u;
        c.A0 = psMem.ReadU32(c.A0 - 0x373C);

        // As above, the counter at 0x80 advances only when the global low bits are zero or the
        // state is 7 or more.
        c.A0 &= 7u;
        c.V0 = psMem.ReadU16(c.S2 + 0x88);

        c.V1 = c.LO;

        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 += c.V1;

        if (c.A0 == 0u) {
            psMem.WriteU16(c.S2 + 0x7C, unchecked((ushort)(c.V0)));
        } else {
            psMem.WriteU16(c.S2 + 0x7C, unchecked((ushort)(c.V0)));
            c.V0 = psMem.ReadU16(c.S2 + 0x2C);

            c.V0 = (c.V0 < (uint)(7)) ? 1u : 0u;

            if (c.V0 != 0u) {
                goto L1;
            }
        }
        c.V0 = psMem.ReadU16(c.S2 + 0x80);

        c.V0 += 1u;

        c.V0 &= 0xFu;

        psMem.WriteU16(c.S2 + 0x80, unchecked((ushort)(c.V0)));
    L1:
        if (c.S4 != 0u) {
            c.S0 = 0u;
        } else {
            c.S0 = 0u;
            // The counter holds 0..15 after the masked update, so the table read covers 16 entries
            // of 2 bytes.
            c.V0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S2 + 0x80));

            c.V0 <<= 1;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.S0 = psMem.ReadU16(c.At + 0x2324);

        }
        c.V0 = 1u;

        if (c.S4 != c.V0) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.S0 = 0x30u;
        }
        if (c.S4 != c.V0) {
            c.V0 = 3u;
        } else {
            c.V0 = 3u;
            c.S0 = 0x20u;
        }
        if (c.S4 != c.V0) {
            c.V0 = 4u;
        } else {
            c.V0 = 4u;
            c.S0 = 0x10u;
        }
        if (c.S4 != c.V0) {
            c.V0 = c.S0 + 0x100u;
        } else {
            c.V0 = c.S0 + 0x100u;
            c.S0 = 8u;
            c.V0 = c.S0 + 0x100u;
        }
        psMem.WriteU16(c.S2 + 0x1A, unchecked((ushort)(c.V0)));

        if (c.S4 == 0u) {
            psMem.WriteU16(c.S2 + 0x1C, unchecked((ushort)(c.V0)));
        } else {
            psMem.WriteU16(c.S2 + 0x1C, unchecked((ushort)(c.V0)));
            c.V0 = psMem.ReadU16(c.S2 + 0x2C);

            c.V0 = (c.V0 < (uint)(8)) ? 1u : 0u;

            // From state 8 upward, no relative placement is done.
            if (c.V0 == 0u) {
                c.S2 -= 0xBC;
            } else {
                c.S2 -= 0xBC;
                c.S1 = psMem.ReadU32(c.S2 + 0x0);
                c.S3 = psMem.ReadU32(c.S2 + 0x4);
                c.S0 = psMem.ReadU16(c.S2 + 0x7C);
                c.V0 = 11u;

                if (c.S4 != c.V0) {
                    c.S2 += 0xBC;
                } else {
                    c.S2 += 0xBC;
                    psMem.WriteU32(c.S2 + 0x0, c.S1);
                    psMem.WriteU32(c.S2 + 0x4, c.S3);
                    goto L2;
                }
                c.S0 <<= 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;

                c.RA = 0x801D8D9Cu;
                SoTN_main.rcos(c, m);

                c.A0 = c.S0;
                c.V1 = c.V0 << 4;
                c.V0 <<= 7;

                c.V0 -= c.V1;
                c.V0 = c.S1 + c.V0;
                psMem.WriteU32(c.S2 + 0x0, c.V0);

                c.RA = 0x801D8DB8u;
                SoTN_main.rsin(c, m);

                c.V1 = c.V0 << 4;
                c.V0 <<= 7;

                c.V0 -= c.V1;
                c.V0 = c.S3 - c.V0;
                psMem.WriteU32(c.S2 + 0x4, c.V0);

            }
        }
    L2:
        c.RA = psMem.ReadU32(c.SP + 0x2C);
        c.S4 = psMem.ReadU32(c.SP + 0x28);
        c.S3 = psMem.ReadU32(c.SP + 0x24);
        c.S2 = psMem.ReadU32(c.SP + 0x20);
        c.S1 = psMem.ReadU32(c.SP + 0x1C);
        c.S0 = psMem.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
    }

    /// <summary>
    /// Only restores RA and S0..S4 and removes 0x30 bytes. SP must still point at a frame laid out
    /// like the one the two routines above read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D8DCC(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        c.RA = psMem.ReadU32(c.SP + 0x2C);
        c.S4 = psMem.ReadU32(c.SP + 0x28);
        c.S3 = psMem.ReadU32(c.SP + 0x24);
        c.S2 = psMem.ReadU32(c.SP + 0x20);
        c.S1 = psMem.ReadU32(c.SP + 0x1C);
        c.S0 = psMem.ReadU32(c.SP + 0x18);
        c.SP += 0x30;
    }

    /// <summary>
    /// A 0x40-byte frame holds the saved S0 and RA, plus the SP+0x10 result area the probes fill.
    /// S0 keeps the record pointer from A0 throughout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D8DF0(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        c.SP -= 0x40;
        psMem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        psMem.WriteU32(c.SP + 0x3C, c.RA);
        c.V0 = psMem.ReadU32(c.S0 + 0x34);
        // Bit 0x100 of the word at 0x34 bypasses the state switch. 0x801CC658 is called with 1681,
        // then the spawn step runs with A0 and A1 zero, and the function exits.
        c.V0 &= 0x100u;

        if (c.V0 != 0u) {
            c.A0 = 1681u;

            c.RA = 0x801D8E1Cu;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.A0 = 0u;
        } else {
            // State 0 initializes, state 1 moves and probes, and any other state runs only the L4
            // step.
            c.V1 = psMem.ReadU16(c.S0 + 0x2C);

            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A2 = c.SP + 0x10;
                    goto L1;
                }
                c.A2 = c.SP + 0x10;
                goto L4;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0xB00u;

            c.RA = 0x801D8E54u;
            InitializeEntity_no0(c, m);

            // Halfword 0x14 picks the direction. Nonzero gives horizontal velocity 0xFFFE4000
            // (-0x1C000) and a -40 shift of 0x2; zero gives 0x1C000 and +40.
            c.V1 = psMem.ReadU16(c.S0 + 0x14);

            c.V0 = 0x2Cu;
            if (c.V1 == 0u) {
                psMem.WriteU16(c.S0 + 0x56, unchecked((ushort)(c.V0)));
            } else {
                psMem.WriteU16(c.S0 + 0x56, unchecked((ushort)(c.V0)));
                c.V0 = 0xFFFE0000u;
                c.V0 |= 0x4000u;
                goto L0;
            }
            c.V0 = 0x10000u;
            c.V0 |= 0xC000u;
        L0:
            psMem.WriteU32(c.S0 + 0x8, c.V0);

            c.V0 = psMem.ReadU16(c.S0 + 0x14);

            if (c.V0 != 0u) {
                c.A0 = 0xFFFFFFD8u;
            } else {
                c.A0 = 0xFFFFFFD8u;
                c.A0 = 0x28u;
            }
            c.V0 = psMem.ReadU16(c.S0 + 0x2);

            c.V1 = 2u;
            // 0x86 starts at 2 and drops by one on each pass through L2. When the first probe
            // reports a hit with 0x86 already 0, the spawn step runs instead.
            psMem.WriteU16(c.S0 + 0x86, unchecked((ushort)(c.V1)));

            c.V0 = c.A0 + c.V0;
            psMem.WriteU16(c.S0 + 0x2, unchecked((ushort)(c.V0)));
            goto L4;
        L1:
            c.V0 = psMem.ReadU32(c.S0 + 0x0);
            c.V1 = psMem.ReadU32(c.S0 + 0x8);
            c.A3 = 0u;

            c.V0 += c.V1;
            psMem.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = psMem.ReadU32(c.S0 + 0x4);
            c.V1 = psMem.ReadU32(c.S0 + 0xC);

            c.A0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x2));
            c.V0 += c.V1;
            psMem.WriteU32(c.S0 + 0x4, c.V0);

            // The probe receives the signed halfwords at 0x2 and 0x6, with 4 added to the latter,
            // plus A2 = SP+0x10 and A3 = 0. Its target is the pointer stored in the global word at
            // 0x80040000-0x3844.
            c.A1 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x6));

            c.V0 = 0x80040000u;
            c.V0 = psMem.ReadU32(c.V0 - 0x3844);

            c.A1 += 4u;

            c.RA = 0x801D8EE8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psMem.ReadU32(c.SP + 0x10);

            c.V0 &= 1u;

            if (c.V0 == 0u) {
                goto L3;
            }
            // Bit 0 set means a hit. A nonzero 0x86 takes the L2 path; zero spawns and ends.
            c.V0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x86));

            if (c.V0 != 0u) {
                c.V0 = 0xFFFE0000u;
                goto L2;
            }
            c.V0 = 0xFFFE0000u;
            c.A0 = 0u;
        }
        c.A1 = 0u;

        c.RA = 0x801D8F18u;
        EntityExplosionSpawn_no0(c, m);

        goto L5;
    L2:
        c.V1 = psMem.ReadU16(c.SP + 0x28);

        psMem.WriteU32(c.S0 + 0xC, c.V0);
        c.V0 = psMem.ReadU16(c.S0 + 0x6);

        c.A0 = psMem.ReadU16(c.S0 + 0x86);

        c.V0 += c.V1;
        psMem.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V0)));
        c.V0 = psMem.ReadU32(c.S0 + 0x8);

        c.V1 = psMem.ReadU8(c.S0 + 0x19);

        c.A0 -= 1u;
        psMem.WriteU16(c.S0 + 0x86, unchecked((ushort)(c.A0)));

        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 |= 0x80u;

        psMem.WriteU32(c.S0 + 0x8, c.V0);
        psMem.WriteU8(c.S0 + 0x19, unchecked((byte)(c.V1)));
    L3:
        c.V0 = psMem.ReadU32(c.S0 + 0x8);

        if ((int)c.V0 >= 0) {
            c.A0 = 0x8u;
        } else {
            c.A0 = 0x8u;
            c.A0 = 0xFFFFFFFAu;
        }
        c.A2 = c.SP + 0x10;
        c.A3 = 0u;

        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);

        c.A1 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x6));

        c.V0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x2));
        c.V1 = 0x80040000u;
        c.V1 = psMem.ReadU32(c.V1 - 0x3844);

        c.A0 = c.V0 + c.A0;

        c.RA = 0x801D8F98u;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = psMem.ReadU32(c.SP + 0x10);

        c.V0 &= 1u;

        // A reported hit clears 0xC and negates 0x8, reversing the horizontal direction.
        if (c.V0 != 0u) {
            c.V0 = psMem.ReadU32(c.S0 + 0x8);

            psMem.WriteU32(c.S0 + 0xC, 0u);
            c.V0 = 0u - c.V0;
            psMem.WriteU32(c.S0 + 0x8, c.V0);
        }
    L4:
        c.V0 = psMem.ReadU32(c.S0 + 0xC);
        c.A1 = psMem.ReadU32(c.S0 + 0x8);

        c.V0 += 0x1800u;
        c.A0 = 0u - c.V0;
        psMem.WriteU32(c.S0 + 0xC, c.V0);

        c.RA = 0x801D8FD4u;
        SoTN_main.ratan2(c, m);

        c.V1 = 4u;
        // The ratan2 result plus 0x600, masked to 0..0xFFF, goes to halfword 0x1E. Example: 0x200
        // becomes 0x800, while 0xE00 wraps to 0x400.
        c.V0 += 0x600u;

        c.V0 &= 0xFFFu;
        psMem.WriteU8(c.S0 + 0x19, unchecked((byte)(c.V1)));
        psMem.WriteU16(c.S0 + 0x1E, unchecked((ushort)(c.V0)));
    L5:
        c.RA = psMem.ReadU32(c.SP + 0x3C);
        c.S0 = psMem.ReadU32(c.SP + 0x38);
        c.SP += 0x40;
    }

    /// <summary>
    /// A 0x48-byte frame saves S0, S1 and RA. S0 holds the record pointer and S1 holds the launch
    /// angle during initialization.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D8FFC(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        c.SP -= 0x48;
        psMem.WriteU32(c.SP + 0x38, c.S0);
        c.S0 = c.A0;
        psMem.WriteU32(c.SP + 0x40, c.RA);
        psMem.WriteU32(c.SP + 0x3C, c.S1);
        c.V0 = psMem.ReadU32(c.S0 + 0x34);
        // Same 0x100 bypass as func_us_801D8DF0: 0x801CC658 is called with 1681, then the spawn
        // step runs and the function exits.
        c.V0 &= 0x100u;

        if (c.V0 != 0u) {
            c.A0 = 1681u;

            c.RA = 0x801D902Cu;
            Dispatcher.Call(c, m, 0x801CC658u);
            c.A0 = 0u;
        } else {
            c.V1 = psMem.ReadU16(c.S0 + 0x2C);

            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.A2 = c.SP + 0x10;
                    goto L0;
                }
                c.A2 = c.SP + 0x10;
                goto L2;
            }
            c.A0 = 0x80180000u;
            c.A0 += 0xB0Cu;

            c.RA = 0x801D9064u;
            InitializeEntity_no0(c, m);

            // 0x24 gets the halfword at global 0x800733FC plus 0x10, and 0x4C gets the address
            // 0x80182318.
            c.V0 = 0x80070000u;
            c.V0 = psMem.ReadU16(c.V0 + 0x33FC);

            c.V1 = 0x80180000u;
            c.V1 += 0x2318u;
            psMem.WriteU32(c.S0 + 0x4C, c.V1);

            c.V0 += 0x10u;
            psMem.WriteU16(c.S0 + 0x24, unchecked((ushort)(c.V0)));

            c.RA = 0x801D9084u;
            SoTN_main.rand(c, m);

            // The first rand result, truncated to 16 bits, seeds the phase at 0x86 that later
            // drives rsin.
            psMem.WriteU16(c.S0 + 0x86, unchecked((ushort)(c.V0)));

            c.RA = 0x801D908Cu;
            SoTN_main.rand(c, m);

            // The angle is 0x700 plus rand masked to 0..0x1FF, giving a range of 0x700..0x8FF.
            c.V0 &= 0x1FFu;
            c.S1 = c.V0 + 0x700u;

            c.A0 = c.S1;

            c.RA = 0x801D909Cu;
            SoTN_main.rcos(c, m);

            c.V1 = psMem.ReadU16(c.S0 + 0x14);

            // The cosine times 16 becomes the horizontal velocity at 0x8, negated when 0x14 is
            // zero.
            c.V0 <<= 4;
            if (c.V1 != 0u) {
                psMem.WriteU32(c.S0 + 0x8, c.V0);
            } else {
                psMem.WriteU32(c.S0 + 0x8, c.V0);
                c.V0 = 0u - c.V0;
                psMem.WriteU32(c.S0 + 0x8, c.V0);
            }
            c.A0 = c.S1;

            c.RA = 0x801D90BCu;
            SoTN_main.rsin(c, m);

            // The sine times 16 goes to 0xC unchanged. The flag at 0x14 only picks whether -12 or
            // +12 is added to 0x2.
            c.A0 = 0xFFFFFFF4u;
            c.V1 = psMem.ReadU16(c.S0 + 0x14);

            c.V0 <<= 4;
            if (c.V1 != 0u) {
                psMem.WriteU32(c.S0 + 0xC, c.V0);
            } else {
                psMem.WriteU32(c.S0 + 0xC, c.V0);
                c.A0 = 0xCu;
            }
            c.V0 = psMem.ReadU16(c.S0 + 0x2);

            c.V0 = c.A0 + c.V0;
            psMem.WriteU16(c.S0 + 0x2, unchecked((ushort)(c.V0)));

            c.RA = 0x801D90E8u;
            SoTN_main.rand(c, m);

            c.V1 = psMem.ReadU16(c.S0 + 0x2);

            // Jitters 0x2 and then 0x6 by (rand & 7) - 4, a range of -4..+3.
            c.V0 &= 0x7u;
            c.V1 -= 0x4u;

            c.V1 += c.V0;
            psMem.WriteU16(c.S0 + 0x2, unchecked((ushort)(c.V1)));

            c.RA = 0x801D9100u;
            SoTN_main.rand(c, m);

            c.V1 = psMem.ReadU16(c.S0 + 0x6);

            c.V0 &= 0x7u;
            c.V1 -= 0x4u;

            c.V1 += c.V0;
            psMem.WriteU16(c.S0 + 0x6, unchecked((ushort)(c.V1)));

            // Initialization neither moves nor probes on the same call.
            goto L2;
        L0:
            c.A0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x2));
            c.A1 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x6));

            c.V0 = 0x80040000u;
            c.V0 = psMem.ReadU32(c.V0 - 0x3844);

            c.A3 = 0u;

            c.RA = 0x801D9134u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psMem.ReadU32(c.SP + 0x10);

            c.V0 &= 1u;

            if (c.V0 == 0u) {
                c.A0 = 0u;
                goto L1;
            }
            c.A0 = 0u;
        }
        c.A1 = 0u;

        c.RA = 0x801D9150u;
        EntityExplosionSpawn_no0(c, m);

        goto L2;
    L1:
        c.V0 = 0x80040000u;
        c.V0 = psMem.ReadU32(c.V0 - 0x383C);

        c.A1 = 0u;

        c.RA = 0x801D916Cu;
        Dispatcher.Call(c, m, c.V0);

        // rsin of the phase at 0x86 drives an oscillation. The phase advances by 0x60 per call,
        // 0x0 gains 0x8, and 0x4 gains 0xC plus four times the sine. Example: a sine of 1024 adds
        // 4096 on top of 0xC.
        c.A0 = unchecked((uint)(int)(short)psMem.ReadU16(c.S0 + 0x86));

        c.RA = 0x801D9178u;
        SoTN_main.rsin(c, m);

        c.V1 = psMem.ReadU16(c.S0 + 0x86);
        c.A0 = psMem.ReadU32(c.S0 + 0x0);
        c.A1 = psMem.ReadU32(c.S0 + 0x8);
        c.V1 += 0x60u;
        psMem.WriteU16(c.S0 + 0x86, unchecked((ushort)(c.V1)));
        c.V1 = psMem.ReadU32(c.S0 + 0x4);

        c.A0 += c.A1;
        psMem.WriteU32(c.S0 + 0x0, c.A0);
        c.A0 = psMem.ReadU32(c.S0 + 0xC);

        c.V0 <<= 2;
        c.V1 += c.A0;
        c.V0 += c.V1;
        psMem.WriteU32(c.S0 + 0x4, c.V0);
    L2:
        c.RA = psMem.ReadU32(c.SP + 0x40);
        c.S1 = psMem.ReadU32(c.SP + 0x3C);
        c.S0 = psMem.ReadU32(c.SP + 0x38);
        c.SP += 0x48;
    }

    /// <summary>
    /// A 0x20-byte frame saves S0, S1 and RA. S1 keeps the record pointer and S0 the random angle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D91C4(CpuContext c, IMemory m) { var psMem = (PSMemory)m;
        c.SP -= 0x20;
        psMem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        psMem.WriteU32(c.SP + 0x18, c.RA);
        psMem.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = psMem.ReadU16(c.S1 + 0x2C);

        // State 0 sets 0x30 to 1 and runs EntityExplosion_no0 with A0 still the record. It then
        // sets 0x24 to the global halfword plus 0x20 and launches at a random angle.
        if (c.V0 != 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            psMem.WriteU16(c.S1 + 0x30, unchecked((ushort)(c.V0)));

            c.RA = 0x801D91F0u;
            EntityExplosion_no0(c, m);

            c.V0 = 0x80070000u;
            c.V0 = psMem.ReadU16(c.V0 + 0x33FC);

            c.V0 += 0x20u;
            psMem.WriteU16(c.S1 + 0x24, unchecked((ushort)(c.V0)));

            c.RA = 0x801D9208u;
            SoTN_main.rand(c, m);

            // The angle rand & 0x7FF covers 0..0x7FF. 0x8 gets cos<<6 and 0xC gets -(sin<<6), so a
            // positive sine gives a negative 0xC.
            c.S0 = c.V0 & 0x7FFu;

            c.A0 = c.S0;

            c.RA = 0x801D9214u;
            SoTN_main.rcos(c, m);

            c.A0 = c.S0;
            c.V0 <<= 6;
            psMem.WriteU32(c.S1 + 0x8, c.V0);

            c.RA = 0x801D9224u;
            SoTN_main.rsin(c, m);

            c.V0 <<= 6;
            c.V0 = 0u - c.V0;
            psMem.WriteU32(c.S1 + 0xC, c.V0);

            goto L0;
        }
        // Later states use A0, which still equals the entry pointer because nothing on this path
        // changed it, to add 0x8 to 0x0. The word at 0x4 is not moved here.
        c.V0 = psMem.ReadU32(c.A0 + 0x0);
        c.V1 = psMem.ReadU32(c.A0 + 0x8);

        c.V0 += c.V1;
        psMem.WriteU32(c.A0 + 0x0, c.V0);

        c.RA = 0x801D924Cu;
        EntityExplosion_no0(c, m);

    L0:
        c.RA = psMem.ReadU32(c.SP + 0x18);
        c.S1 = psMem.ReadU32(c.SP + 0x14);
        c.S0 = psMem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

}
