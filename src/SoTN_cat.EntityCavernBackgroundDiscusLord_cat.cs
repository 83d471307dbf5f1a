/*
 * Runs one frame of a three-step entity routine whose step counter is the halfword at entity+44.
 * Step 0 initializes the entity and stores a Y offset at entity+6, then continues into the step 1
 * work. That work requests a chain of 21 linked 52-byte records, stamps fixed values into them,
 * marks the entity and advances the step. Steps 0, 1 and 2 then project eight columns of four
 * points with the GTE library into the buffer at 528482304 and copy neighboring columns' points
 * into the chain, three records per column pair. The entity pointer arrives in A0 and stays in S7
 * for the whole call, and every callee-saved register used is restored from a 120-byte frame
 * before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_cat {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCavernBackgroundDiscusLord_cat(CpuContext c, IMemory m) {
            var p = (PSMemory)m;
            // The top 40 bytes of the frame hold S0-S7, FP and RA. The lower part holds the
            // translation vector at SP+24, the matrix at SP+40 and the two per-point RotTransPers
            // outputs at SP+72 and SP+76.
            c.SP -= 120;
            p.WriteU32(c.SP + 108, c.S7);
            // S7 keeps the entity pointer because A0 is overwritten as the argument to each call.
            c.S7 = c.A0;
            p.WriteU32(c.SP + 116, c.RA);
            p.WriteU32(c.SP + 112, c.FP);
            p.WriteU32(c.SP + 104, c.S6);
            p.WriteU32(c.SP + 100, c.S5);
            p.WriteU32(c.SP + 96, c.S4);
            p.WriteU32(c.SP + 92, c.S3);
            p.WriteU32(c.SP + 88, c.S2);
            p.WriteU32(c.SP + 84, c.S1);
            p.WriteU32(c.SP + 80, c.S0);
            // The step at entity+44 picks the path. Step 0 runs both setup blocks and then draws,
            // step 1 skips only the first setup block, step 2 only draws, and any other value
            // clears run so the function just restores registers.
            c.V1 = p.ReadU16(c.S7 + 44);
            c.V0 = 1;
            bool run = true;
            bool setup = true;
            // Step 1 keeps both run and setup set, so it goes straight to the allocation block
            // below.
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            }
            else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        run = false;
                    }
                }
                else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        run = false;
                    }
                    // Step 2 keeps run but clears setup, so both setup blocks are skipped and only
                    // drawing happens.
                    setup = false;
                }
                if (run && setup) {
                    // This setup runs for step 0 only. InitializeEntity_cat gets the address
                    // 2149056512 + 4428, then the function whose address is stored at 2147745792 -
                    // 14380 is called with A0 = 49154.
                    c.A0 = 2149056512u;
                    c.A0 += 4428u;
                    c.RA = 2149342832u; //0x80114a30
                    InitializeEntity_cat(c, m);
                    c.V0 = 2147745792u;
                    c.V0 = p.ReadU32(c.V0 - 14380u);
                    c.A0 = 49154u;
                    c.RA = 2149342852u; //0x80114a44
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = p.ReadU16(c.V1 + 12434);
                    // Entity+6 becomes 384 minus the halfword at 2147942400 + 12434, so a stored
                    // 160 gives 224. Drawing passes this value, sign-extended, as the second
                    // argument of SetGeomOffset.
                    c.V0 = 384u;
                    c.V0 = c.V0 - c.V1;
                    p.WriteU16(c.S7 + 6, (ushort)c.V0);
                }
            }
            if (run && setup) {
                // Requests the record chain by calling the function pointer read from 2147745792 -
                // 14368 with A0 = 4 and A1 = 21. The low 16 bits of the result come back as a
                // signed index, and -1 takes the branch that stores nothing.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14368u);
                c.A1 = 21u;
                c.RA = 2149342896u; //0x80114a70
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                // On -1, entity+100, +124 and +52 are left untouched, yet control still reaches
                // the flag write at entity+46 and the step increment.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    // The shifts and adds form index*52 (2i+i=3i, times 4 is 12i, plus i is 13i,
                    // times 4 is 52i). Index 3, for example, lands 156 bytes past the table at
                    // 2148007936 + 28652.
                    c.V0 = c.A0 << 1;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 += c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 += 28652u;
                    c.A3 = c.V0 + c.V1;
                    // The index goes to entity+100 and the first record's address to entity+124,
                    // and bit 8388608 is ORed into the word at entity+52. Every later walk of the
                    // chain starts from entity+124.
                    c.V0 = p.ReadU32(c.S7 + 52);
                    c.V1 = 8388608u;
                    p.WriteU32(c.S7 + 100, (uint)c.A0);
                    p.WriteU32(c.S7 + 124, (uint)c.A3);
                    c.V0 = c.V0 | c.V1;
                    if (c.A3 == 0) {
                        p.WriteU32(c.S7 + 52, (uint)c.V0);
                    }
                    else {
                        p.WriteU32(c.S7 + 52, (uint)c.V0);
                        // Each record, followed through the link word at offset 0 until it reads
                        // 0, gets fixed values at 12, 14, 24, 26, 38 and 50. Bytes 36 and 48 are
                        // filled by reading back bytes 12 and 24, so they always match them.
                        // Halfword 14 starts at 532, and the end of each drawn frame switches it
                        // between 532 and 533.
                        c.T2 = 15u;
                        c.T1 = 532u;
                        c.T0 = 133u;
                        c.A2 = 195u;
                        c.A1 = 31u;
                        c.A0 = 1030u;
                        do {
                            Interrupts.Poll(c, m);
                            p.WriteU8(c.A3 + 12, (byte)c.T0);
                            c.V0 = p.ReadU8(c.A3 + 12);
                            p.WriteU8(c.A3 + 24, (byte)c.A2);
                            c.V1 = p.ReadU8(c.A3 + 24);
                            p.WriteU16(c.A3 + 26, (ushort)c.T2);
                            p.WriteU16(c.A3 + 14, (ushort)c.T1);
                            p.WriteU16(c.A3 + 38, (ushort)c.A1);
                            p.WriteU16(c.A3 + 50, (ushort)c.A0);
                            p.WriteU8(c.A3 + 36, (byte)c.V0);
                            p.WriteU8(c.A3 + 48, (byte)c.V1);
                            c.A3 = p.ReadU32(c.A3 + 0);
                        } while (c.A3 != 0);
                    }
                    // This walk restarts at the head and advances by count rather than by a zero
                    // link: three records per pass for seven passes, 21 in all, the same count
                    // passed to the allocator.
                    c.A3 = p.ReadU32(c.S7 + 124);
                    c.S3 = 0u;
                    c.T0 = 192u;
                    c.A2 = 255u;
                    c.T2 = 112u;
                    c.A1 = 32u;
                    c.T4 = 129u;
                    c.T3 = 191u;
                    c.A0 = 16u;
                    c.T1 = 144u;
                    do {
                        Interrupts.Poll(c, m);
                        // In each record, bytes 4-6 and 28-30 are filled with one value per triple
                        // and then copied as whole words to 16 and 40. Bytes 13/25 and 37/49 each
                        // get a shared value.
                        p.WriteU8(c.A3 + 6, (byte)c.T2);
                        p.WriteU8(c.A3 + 5, (byte)c.T2);
                        p.WriteU8(c.A3 + 4, (byte)c.T2);
                        c.V0 = p.ReadU32(c.A3 + 4);
                        p.WriteU8(c.A3 + 30, (byte)c.A1);
                        p.WriteU8(c.A3 + 29, (byte)c.A1);
                        p.WriteU8(c.A3 + 28, (byte)c.A1);
                        c.V1 = p.ReadU32(c.A3 + 28);
                        p.WriteU8(c.A3 + 13, (byte)c.T0);
                        p.WriteU8(c.A3 + 25, (byte)c.T0);
                        p.WriteU8(c.A3 + 37, (byte)c.A2);
                        p.WriteU8(c.A3 + 49, (byte)c.A2);
                        p.WriteU32(c.A3 + 16, (uint)c.V0);
                        p.WriteU32(c.A3 + 40, (uint)c.V1);
                        c.A3 = p.ReadU32(c.A3 + 0);
                        // The second record of each pass uses 32 and 16 for its triples and
                        // 129/191 for its paired bytes. The first used 112/32 with 192/255, and
                        // the third uses 16/144 with 192/255 again.
                        p.WriteU8(c.A3 + 6, (byte)c.A1);
                        p.WriteU8(c.A3 + 5, (byte)c.A1);
                        p.WriteU8(c.A3 + 4, (byte)c.A1);
                        c.V0 = p.ReadU32(c.A3 + 4);
                        p.WriteU8(c.A3 + 30, (byte)c.A0);
                        p.WriteU8(c.A3 + 29, (byte)c.A0);
                        p.WriteU8(c.A3 + 28, (byte)c.A0);
                        c.V1 = p.ReadU32(c.A3 + 28);
                        p.WriteU8(c.A3 + 13, (byte)c.T4);
                        p.WriteU8(c.A3 + 25, (byte)c.T4);
                        p.WriteU8(c.A3 + 37, (byte)c.T3);
                        p.WriteU8(c.A3 + 49, (byte)c.T3);
                        p.WriteU32(c.A3 + 16, (uint)c.V0);
                        p.WriteU32(c.A3 + 40, (uint)c.V1);
                        c.A3 = p.ReadU32(c.A3 + 0);
                        p.WriteU8(c.A3 + 13, (byte)c.T0);
                        p.WriteU8(c.A3 + 25, (byte)c.T0);
                        p.WriteU8(c.A3 + 37, (byte)c.A2);
                        p.WriteU8(c.A3 + 49, (byte)c.A2);
                        p.WriteU8(c.A3 + 6, (byte)c.A0);
                        p.WriteU8(c.A3 + 5, (byte)c.A0);
                        p.WriteU8(c.A3 + 4, (byte)c.A0);
                        c.V0 = p.ReadU32(c.A3 + 4);
                        p.WriteU8(c.A3 + 30, (byte)c.T1);
                        p.WriteU8(c.A3 + 29, (byte)c.T1);
                        p.WriteU8(c.A3 + 28, (byte)c.T1);
                        c.V1 = p.ReadU32(c.A3 + 28);
                        c.S3 += 1;
                        p.WriteU32(c.A3 + 16, (uint)c.V0);
                        c.V0 = ((int)c.S3 < 7) ? 1u : 0u;
                        p.WriteU32(c.A3 + 40, (uint)c.V1);
                        c.A3 = p.ReadU32(c.A3 + 0);
                    } while (c.V0 != 0);
                }
                // Entity+46 is set to 1 and the step advances by one. Step 0 therefore leaves 1,
                // so the next call runs the allocation block again before the counter reaches 2.
                c.V0 = p.ReadU16(c.S7 + 44);
                c.V1 = 1u;
                p.WriteU16(c.S7 + 46, (ushort)c.V1);
                c.V0 += 1;
                p.WriteU16(c.S7 + 44, (ushort)c.V0);
            }
            if (run) {
                // Drawing starts by setting the projection distance to 192 and the screen offset
                // to 128 and the signed halfword at entity+6.
                c.A0 = 192u;
                c.RA = 2149343324u; //0x80114c5c
                SoTN_main.SetGeomScreen(c, m);
                c.A1 = (uint)(short)(ushort)p.ReadU16(c.S7 + 6);
                c.A0 = 128u;
                c.RA = 2149343336u; //0x80114c68
                SoTN_main.SetGeomOffset(c, m);
                // The byte at entity+2 minus 256 is always negative, since a byte is at most 255.
                // The loop adds 64 until the low 16 bits read as non-negative, which leaves the
                // byte modulo 64. For example, 100 gives -156, -92, -28 and then 36.
                c.V0 = p.ReadU8(c.S7 + 2);
                c.V0 -= 256;
                if ((int)c.V0 >= 0) {
                    c.S6 = c.V0;
                }
                else {
                    c.S6 = c.V0;
                    c.V0 = c.S6 + 64u;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.S6 = c.V0;
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 >= 0) {
                            break;
                        }
                        c.V0 = c.S6 + 64u;
                    }
                    c.V0 = c.S6 + 64u;
                }
                // S6 becomes that value minus 128, so it lies between -128 and -65 and sets where
                // the first column sits on X.
                c.S6 = c.S6 - 128u;
                c.S3 = 0u;
                // S2 points to the matrix, FP to the translation vector, and S5/S4 to the two
                // extra words RotTransPers fills for each point.
                c.S2 = c.SP + 40u;
                c.FP = c.SP + 24u;
                c.S5 = c.SP + 72u;
                c.S4 = c.SP + 76u;
                // Each of eight passes handles one column. It builds two matrices from the
                // rotation angles at 2149056512 + 8748, projects two points with each, and stores
                // four screen coordinates in a 16-byte slot from 528482304.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 2149056512u;
                    c.A0 += 8748u;
                    c.A1 = c.S2;
                    c.RA = 2149343416u; //0x80114cb8
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = 682u;
                    c.A1 = c.S2;
                    c.RA = 2149343428u; //0x80114cc4
                    SoTN_main.RotMatrixX(c, m);
                    c.A0 = c.S2;
                    c.A1 = c.FP;
                    // The column's X is S3*64 + S6 - 128, with Y = -128 and Z = 200. With S6 = -92
                    // (byte 100), column 2 gets 128 - 92 - 128 = -92.
                    c.S0 = c.S3 << 6;
                    c.V0 = c.S6 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.S0 += c.V0;
                    c.S0 -= 128u;
                    c.V0 = 4294967168u;
                    c.T5 = 200u;
                    p.WriteU32(c.SP + 24, (uint)c.S0);
                    p.WriteU32(c.SP + 28, (uint)c.V0);
                    p.WriteU32(c.SP + 32, (uint)c.T5);
                    c.RA = 2149343480u; //0x80114cf8
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149343488u; //0x80114d00
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149343496u; //0x80114d08
                    SoTN_main.SetTransMatrix(c, m);
                    c.A0 = 2149056512u;
                    c.A0 += 8716u;
                    // S1 = S3*16 picks this column's slot. The first matrix, rotated about X by
                    // 682, projects the points at 8716 and 8724 past 2149056512 into slot+0 and
                    // slot+4.
                    c.S1 = c.S3 << 4;
                    c.A1 = 528482304u;
                    c.A1 = c.S1 + c.A1;
                    c.A2 = c.S5;
                    c.A3 = c.S4;
                    c.RA = 2149343528u; //0x80114d28
                    SoTN_main.RotTransPers(c, m);
                    c.A1 = 528482304u;
                    c.A1 = c.A1 | 4u;
                    c.A0 = 2149056512u;
                    c.A0 += 8724u;
                    c.A1 = c.S1 + c.A1;
                    c.A2 = c.S5;
                    c.A3 = c.S4;
                    c.RA = 2149343560u; //0x80114d48
                    SoTN_main.RotTransPers(c, m);
                    c.A0 = 2149056512u;
                    c.A0 += 8748u;
                    c.A1 = c.S2;
                    c.RA = 2149343576u; //0x80114d58
                    SoTN_main.RotMatrix(c, m);
                    // The second matrix uses X angle -64 and Y 56 with the same X, and projects
                    // the points at 8732 and 8740 into slot+8 and slot+12.
                    c.A0 = 4294967232u;
                    c.A1 = c.S2;
                    c.RA = 2149343588u; //0x80114d64
                    SoTN_main.RotMatrixX(c, m);
                    c.A0 = c.S2;
                    c.A1 = c.FP;
                    c.V0 = 56u;
                    c.T5 = 200u;
                    p.WriteU32(c.SP + 24, (uint)c.S0);
                    p.WriteU32(c.SP + 28, (uint)c.V0);
                    p.WriteU32(c.SP + 32, (uint)c.T5);
                    c.RA = 2149343620u; //0x80114d84
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149343628u; //0x80114d8c
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S2;
                    c.RA = 2149343636u; //0x80114d94
                    SoTN_main.SetTransMatrix(c, m);
                    c.A1 = 528482304u;
                    c.A1 = c.A1 | 8u;
                    c.A0 = 2149056512u;
                    c.A0 += 8732u;
                    c.A1 = c.S1 + c.A1;
                    c.A2 = c.S5;
                    c.A3 = c.S4;
                    c.RA = 2149343668u; //0x80114db4
                    SoTN_main.RotTransPers(c, m);
                    c.A1 = 528482304u;
                    c.A1 = c.A1 | 12u;
                    c.A0 = 2149056512u;
                    c.A0 += 8740u;
                    c.A1 = c.S1 + c.A1;
                    c.A2 = c.S5;
                    c.A3 = c.S4;
                    c.RA = 2149343700u; //0x80114dd4
                    SoTN_main.RotTransPers(c, m);
                    // Columns 0 to 7 are projected, so the slots fill 128 bytes from 528482304.
                    c.S3 += 1;
                    c.V0 = ((int)c.S3 < 8) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T1 = 528482304u;
                }
                // This loop joins neighboring columns. Pass i walks three records and writes
                // offsets 8, 20, 32 and 44 from slot i and slot i+1: record one takes words 0 and
                // 4 of each slot, record two words 4 and 8, and record three words 8 and 12. T0
                // tracks word 0 of slot i and T1 word 0 of slot i+1, both stepping 16 bytes.
                c.T1 = 528482304u;
                c.A3 = p.ReadU32(c.S7 + 124);
                c.S3 = 0u;
                c.T1 = c.T1 | 16u;
                c.T0 = 528482304u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A0 = 528482304u;
                    c.A0 = c.A0 | 4u;
                    c.V1 = 528482304u;
                    c.A2 = c.S3 << 4;
                    c.A0 = c.A2 + c.A0;
                    c.V0 = p.ReadU32(c.T0 + 0);
                    c.V1 = c.V1 | 20u;
                    p.WriteU32(c.A3 + 8, (uint)c.V0);
                    c.V0 = p.ReadU32(c.T1 + 0);
                    c.V1 = c.A2 + c.V1;
                    p.WriteU32(c.A3 + 20, (uint)c.V0);
                    c.V0 = p.ReadU32(c.A0 + 0);
                    c.A1 = 528482304u;
                    p.WriteU32(c.A3 + 32, (uint)c.V0);
                    c.V0 = p.ReadU32(c.V1 + 0);
                    c.A1 = c.A1 | 8u;
                    p.WriteU32(c.A3 + 44, (uint)c.V0);
                    c.A3 = p.ReadU32(c.A3 + 0);
                    c.V0 = p.ReadU32(c.A0 + 0);
                    c.A1 = c.A2 + c.A1;
                    p.WriteU32(c.A3 + 8, (uint)c.V0);
                    c.V0 = p.ReadU32(c.V1 + 0);
                    c.V1 = 528482304u;
                    c.V1 = c.V1 | 24u;
                    p.WriteU32(c.A3 + 20, (uint)c.V0);
                    c.V0 = p.ReadU32(c.A1 + 0);
                    c.V1 = c.A2 + c.V1;
                    p.WriteU32(c.A3 + 32, (uint)c.V0);
                    c.V0 = p.ReadU32(c.V1 + 0);
                    p.WriteU32(c.A3 + 44, (uint)c.V0);
                    c.A3 = p.ReadU32(c.A3 + 0);
                    c.V0 = p.ReadU32(c.A1 + 0);
                    p.WriteU32(c.A3 + 8, (uint)c.V0);
                    c.V0 = p.ReadU32(c.V1 + 0);
                    c.T0 = c.T0 + 16u;
                    p.WriteU32(c.A3 + 20, (uint)c.V0);
                    c.At = 528482304u;
                    c.At = c.A2 + c.At;
                    c.V0 = p.ReadU32(c.At + 12);
                    c.S3 += 1;
                    p.WriteU32(c.A3 + 32, (uint)c.V0);
                    c.At = 528482304u;
                    c.At = c.A2 + c.At;
                    c.V0 = p.ReadU32(c.At + 28);
                    p.WriteU32(c.A3 + 44, (uint)c.V0);
                    // Seven passes cover column pairs 0-1 through 6-7, so slot 7 is the last one
                    // read, and they walk the same 21 records set up above.
                    c.V0 = ((int)c.S3 < 7) ? 1u : 0u;
                    c.A3 = p.ReadU32(c.A3 + 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T1 += 16;
                }
                c.T1 += 16;
                // The flag at entity+46 flips between 1 and 0 only when the low two bits of the
                // word at 2147745792 - 13928 are both 0.
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 3u;
                if (c.V0 == 0) {
                    c.V0 = p.ReadU16(c.S7 + 46);
                    c.V0 = c.V0 ^ 1u;
                    p.WriteU16(c.S7 + 46, (ushort)c.V0);
                }
                // Each record in the chain gets halfword 14 set to 532 while the flag is nonzero
                // and 533 while it is 0. A head of 0 skips the walk.
                c.A3 = p.ReadU32(c.S7 + 124);
                if (c.A3 == 0) {
                    c.A0 = 532u;
                }
                else {
                    c.A0 = 532u;
                    c.V1 = 533u;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = p.ReadU16(c.S7 + 46);
                        if (c.V0 != 0) {
                            p.WriteU16(c.A3 + 14, (ushort)c.A0);
                        }
                        else {
                            p.WriteU16(c.A3 + 14, (ushort)c.V1);
                        }
                        c.A3 = p.ReadU32(c.A3 + 0);
                    } while (c.A3 != 0);
                }
            }
            // Restores every saved register, including the caller's S7, and releases the 120-byte
            // frame.
            c.RA = p.ReadU32(c.SP + 116);
            c.FP = p.ReadU32(c.SP + 112);
            c.S7 = p.ReadU32(c.SP + 108);
            c.S6 = p.ReadU32(c.SP + 104);
            c.S5 = p.ReadU32(c.SP + 100);
            c.S4 = p.ReadU32(c.SP + 96);
            c.S3 = p.ReadU32(c.SP + 92);
            c.S2 = p.ReadU32(c.SP + 88);
            c.S1 = p.ReadU32(c.SP + 84);
            c.S0 = p.ReadU32(c.SP + 80);
            c.SP = c.SP + 120;
        }
    }
}
