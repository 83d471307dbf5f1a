/*
 * Runs one update for an entity whose record is passed in A0, keyed by the 16-bit step at offset
 * 44. Step 0 initialises the entity, places it from a table indexed by its parameter at offset 48,
 * gets a chain of 52-byte records through an indirect call, styles each record and writes two
 * global byte triples. It then falls into the step 1 work. Step 1 builds a rotation and
 * translation with the SoTN_main geometry helpers, projects one point and lays out a 4 by 4 grid
 * of quads around it, shading their corners from a byte table. Any other step returns at once.
 */
namespace Recompiled {
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    public static partial class SoTN_rlib {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1704_rlib(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Reserves a 104-byte frame: offsets 88 to 96 hold the saved S0, S1 and RA, and the
            // rest holds the matrix, vector and projection outputs used below.
            c.SP = c.SP - 104u;
            a.WriteU32(c.SP + 92u, c.S1);
            // S1 keeps the entity record for the whole call, because A0 is reused for every
            // argument.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 96u, c.RA);
            a.WriteU32(c.SP + 88u, c.S0);
            // Step 0 runs initialisation, step 1 jumps straight to the geometry setup, and any
            // other value exits.
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L_Exit;
                }
                goto L_SetupGeometry;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1540u;
            c.RA = 0x801A1748;
            RLIB_InitializeEntity(c, m);
            // Position comes from a table of 4-byte entries indexed by the parameter at offset 48.
            // The first halfword minus a global halfword goes to offset 2, and the second minus
            // another global goes to offset 6. For example, parameter 2 reads the entry bytes 8
            // and 10 past the table start.
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16(c.A0 + 12430u);
            c.V1 = a.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 2508u);
            c.V1 = c.V1 << 2;
            c.V0 = c.V0 - c.A0;
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 2510u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12434u);
            c.A1 = 16u;
            c.V0 = c.V0 - c.V1;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            // Calls through a function pointer loaded from a global word, with A0 = 4 and A1 = 16.
            // The result in V0 is sign-extended from 16 bits, and -1 leads to DestroyEntity_rlib
            // and exit.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A0 = 4u;
            c.RA = 0x801A17A8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                // Multiplies the index by 52 with shifts and adds (2n, 3n, 12n, 13n, 52n) to
                // address a 52-byte record. For example, index 3 gives offset 156.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.T2 = 0u;
                c.V0 = a.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // Stores the index at offset 100 and the record address at offset 124, which the
                // grid loop reads back. It also sets bit 23 of the flags word at offset 52.
                a.WriteU32(c.S1 + 100u, c.A1);
                a.WriteU32(c.S1 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0u) {
                    a.WriteU32(c.S1 + 52u, c.V0);
                    goto L_NoPrimitives;
                }
                a.WriteU32(c.S1 + 52u, c.V0);
                c.T3 = 15u;
                c.T1 = 47u;
                c.A1 = 136u;
                c.V1 = 254u;
                c.A2 = 128u;
                c.T0 = 32u;
                c.A3 = 2u;
                // Follows the chain through the next-record pointer at offset 0 until it is zero.
                // T2 counts records, so even and odd records get the byte values 254 and 136
                // swapped between the offset pairs 12/36 and 24/48.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.T2 & 1u;
                    a.WriteU16(c.A0 + 26u, (ushort)c.T3);
                    if (c.V0 == 0u) {
                        a.WriteU16(c.A0 + 14u, (ushort)c.T1);
                    } else {
                        a.WriteU16(c.A0 + 14u, (ushort)c.T1);
                        a.WriteU8(c.A0 + 36u, (byte)c.A1);
                        a.WriteU8(c.A0 + 12u, (byte)c.A1);
                        a.WriteU8(c.A0 + 48u, (byte)c.V1);
                        a.WriteU8(c.A0 + 24u, (byte)c.V1);
                        goto L_AfterColors;
                    }
                    a.WriteU8(c.A0 + 36u, (byte)c.V1);
                    a.WriteU8(c.A0 + 12u, (byte)c.V1);
                    a.WriteU8(c.A0 + 48u, (byte)c.A1);
                    a.WriteU8(c.A0 + 24u, (byte)c.A1);
                    L_AfterColors: ;
                    // These fields are written the same way in every record of the chain.
                    a.WriteU8(c.A0 + 25u, (byte)c.V1);
                    a.WriteU8(c.A0 + 13u, (byte)c.V1);
                    a.WriteU8(c.A0 + 49u, (byte)c.A2);
                    a.WriteU8(c.A0 + 37u, (byte)c.A2);
                    a.WriteU16(c.A0 + 38u, (ushort)c.T0);
                    a.WriteU16(c.A0 + 50u, (ushort)c.A3);
                    c.A0 = a.ReadU32(c.A0);
                    if (c.A0 == 0u) {
                        break;
                    }
                    c.T2 = c.T2 + 1u;
                }
                c.T2 = c.T2 + 1u;
                c.A0 = 64u;
                goto L_SetPalette;
            }
            // Reached only when the index is -1.
            c.A0 = c.S1;
            c.RA = 0x801A1880;
            DestroyEntity_rlib(c, m);
            goto L_Exit;
            L_NoPrimitives: ;
            // A zero record address skips the loop but still writes the same byte triple.
            c.A0 = 64u;
            L_SetPalette: ;
            // Writes the bytes 64, 56 and 40 to two separate three-byte global slots.
            c.V1 = 56u;
            c.V0 = 40u;
            c.At = 2147745792u;
            a.WriteU8(c.At - 13531u, (byte)c.A0);
            c.At = 2147745792u;
            a.WriteU8(c.At - 13530u, (byte)c.V1);
            c.At = 2147745792u;
            a.WriteU8(c.At - 13529u, (byte)c.V0);
            c.At = 2147811328u;
            a.WriteU8(c.At + 17177u, (byte)c.A0);
            c.At = 2147811328u;
            a.WriteU8(c.At + 17178u, (byte)c.V1);
            c.At = 2147811328u;
            a.WriteU8(c.At + 17179u, (byte)c.V0);
            // Step 1 enters here directly, so this projection and grid layout run again on each
            // call made in that step.
            L_SetupGeometry: ;
            c.A0 = 1024u;
            c.RA = 0x801A18CC;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = 128u;
            c.A1 = 128u;
            c.RA = 0x801A18D8;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2524u;
            // RotMatrix builds the matrix at SP+40 from the vector at table offset 2524, and the
            // following calls receive it by address.
            c.S0 = c.SP + 40u;
            c.A1 = c.S0;
            c.RA = 0x801A18EC;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            // Builds the translation vector at SP+24: x and y are the entity's signed position
            // halfwords minus 128, and z is 1024. For example, position (200, 96) gives (72, -32,
            // 1024).
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.A1 = c.SP + 24u;
            c.V0 = c.V0 - 128u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.V1 = 1024u;
            a.WriteU32(c.SP + 32u, c.V1);
            c.V0 = c.V0 - 128u;
            a.WriteU32(c.SP + 28u, c.V0);
            c.RA = 0x801A1918;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A1920;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801A1928;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2372u;
            // Projects the vector at table offset 2372. The screen x and y land at SP+72 and
            // SP+74, and the other two outputs go to SP+76 and SP+80.
            c.A1 = c.SP + 72u;
            c.A2 = c.SP + 76u;
            c.A3 = c.SP + 80u;
            c.RA = 0x801A1940;
            SoTN_main.RotTransPers(c, m);
            c.T2 = 0u;
            c.T3 = 8u;
            // S0 is the projected x and T1 the signed projected y. T5 points into a byte table
            // chosen by the parameter, and A0 restarts at the first record saved at offset 124.
            c.S0 = a.ReadU16(c.SP + 72u);
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.T1 = (uint)(short)a.ReadU16(c.SP + 74u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.T5 = a.ReadU32(c.At + 2492u);
            // Loops over four rows, each 128 tall from T1-256 to T1-128, with T1 growing by 128
            // per row. The grid therefore covers the initial T1-256 to T1+256. The chain is
            // followed 16 times without a zero check, so it must hold at least 16 records.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A3 = 0u;
                c.V0 = c.T1 - 256u;
                c.T0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // T7 is set when the row's top, sign-extended, is at most 256.
                c.T7 = (uint)((int)c.V0 < 257 ? 1 : 0);
                c.T4 = c.T1 - 128u;
                c.V0 = c.T4 << 16;
                c.T6 = (uint)((int)c.V0 >> 16);
                c.A1 = c.T5;
                c.A2 = c.S0;
                // Loops over four columns, each 120 wide, from A2-240 to A2-120. A2 starts at S0
                // and grows by 120, so the columns span S0-240 to S0+240.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The halfword at offset 50 starts at 1028 and becomes 8 when the quad lies
                    // wholly past one bound: left edge above 256, right edge negative, top above
                    // 256 or bottom negative.
                    c.V0 = 1028u;
                    a.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.V0 = c.A2 - 240u;
                    c.V1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    a.WriteU16(c.A0 + 32u, (ushort)c.V1);
                    if (c.V0 != 0u) {
                        a.WriteU16(c.A0 + 8u, (ushort)c.V1);
                    } else {
                        a.WriteU16(c.A0 + 8u, (ushort)c.V1);
                        a.WriteU16(c.A0 + 50u, (ushort)c.T3);
                    }
                    c.V1 = c.A2 - 120u;
                    c.V0 = c.V1;
                    c.V1 = c.V1 << 16;
                    a.WriteU16(c.A0 + 44u, (ushort)c.V0);
                    if ((int)c.V1 >= 0) {
                        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A0 + 20u, (ushort)c.V0);
                        a.WriteU16(c.A0 + 50u, (ushort)c.T3);
                    }
                    a.WriteU16(c.A0 + 22u, (ushort)c.T0);
                    if (c.T7 != 0u) {
                        a.WriteU16(c.A0 + 10u, (ushort)c.T0);
                    } else {
                        a.WriteU16(c.A0 + 10u, (ushort)c.T0);
                        a.WriteU16(c.A0 + 50u, (ushort)c.T3);
                    }
                    c.V0 = c.T4;
                    a.WriteU16(c.A0 + 46u, (ushort)c.V0);
                    if ((int)c.T6 >= 0) {
                        a.WriteU16(c.A0 + 34u, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.A0 + 34u, (ushort)c.V0);
                        a.WriteU16(c.A0 + 50u, (ushort)c.T3);
                    }
                    // Corner shades come from bytes 0, 1, 5 and 6 past A1, so the table reads as a
                    // 5-wide grid of 25 values shared by neighbouring quads. Each byte fills all
                    // three bytes of its corner colour.
                    c.V0 = a.ReadU8(c.A1);
                    a.WriteU8(c.A0 + 6u, (byte)c.V0);
                    a.WriteU8(c.A0 + 5u, (byte)c.V0);
                    a.WriteU8(c.A0 + 4u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A1 + 1u);
                    c.A2 = c.A2 + 120u;
                    a.WriteU8(c.A0 + 18u, (byte)c.V0);
                    a.WriteU8(c.A0 + 17u, (byte)c.V0);
                    a.WriteU8(c.A0 + 16u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A1 + 5u);
                    c.A3 = c.A3 + 1u;
                    a.WriteU8(c.A0 + 30u, (byte)c.V0);
                    a.WriteU8(c.A0 + 29u, (byte)c.V0);
                    a.WriteU8(c.A0 + 28u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.A1 + 6u);
                    a.WriteU8(c.A0 + 42u, (byte)c.V0);
                    a.WriteU8(c.A0 + 41u, (byte)c.V0);
                    a.WriteU8(c.A0 + 40u, (byte)c.V0);
                    c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
                    c.A0 = a.ReadU32(c.A0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 = c.A1 + 1u;
                }
                c.A1 = c.A1 + 1u;
                // The next row starts 5 bytes further into the shade table, because A1 reloads
                // from T5.
                c.T5 = c.T5 + 5u;
                c.T2 = c.T2 + 1u;
                c.V0 = (uint)((int)c.T2 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.T1 = c.T1 + 128u;
            }
            c.T1 = c.T1 + 128u;
            L_Exit: ;
            // Restores the saved registers and releases the frame on every path.
            c.RA = a.ReadU32(c.SP + 96u);
            c.S1 = a.ReadU32(c.SP + 92u);
            c.S0 = a.ReadU32(c.SP + 88u);
            c.SP = c.SP + 104u;
        }
    }
}
