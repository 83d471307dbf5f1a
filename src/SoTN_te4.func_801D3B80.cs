/*
 * Projects points for two nodes of a linked chain with matrix and perspective routines. A0 is an
 * object whose angles, offsets and flag byte at 44 drive the transforms. A1 is the first node, and
 * each node's word 0 links to the next. A2 points to a list of vertex pointers, three of which are
 * used per pass. A base matrix is built once from an 8-byte static vector and angles read through
 * the pointer stored at 0x8006C26C. Each of the two passes builds a pass matrix, projects three
 * vertices with RotTransPers, and writes the results into the node. The first pass feeds its first
 * point and average result into the second pass, and V0 returns the link taken from the second
 * node.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        [MethodImpl(MethodImplOptions.NoInlining)] public static void func_801D3B80(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            c.SP -= 296;
            mem.WriteU32((uint)(c.SP + 272), c.S4);
            c.S4 = c.A0;
            mem.WriteU32((uint)(c.SP + 264), c.S2);
            c.S2 = c.A1;
            mem.WriteU32((uint)(c.SP + 268), c.S3);
            c.S3 = c.A2;
            mem.WriteU32((uint)(c.SP + 292), c.RA);
            mem.WriteU32((uint)(c.SP + 288), c.FP);
            mem.WriteU32((uint)(c.SP + 284), c.S7);
            mem.WriteU32((uint)(c.SP + 280), c.S6);
            mem.WriteU32((uint)(c.SP + 276), c.S5);
            mem.WriteU32((uint)(c.SP + 260), c.S1);
            mem.WriteU32((uint)(c.SP + 256), c.S0);
            // Copies 8 bytes from 0x801BDEC8 to SP+136 through paired left/right word loads and
            // stores, which work at any alignment. SP+136 is the vector given to RotMatrix.
            c.A2 = 0x801c0000;
            c.A2 = c.A2 - 8504;
            c.V0 = (uint)mem.ReadWordLeft(c.V0, c.A2 + 3);
            c.V0 = (uint)mem.ReadWordRight(c.V0, c.A2 + 0);
            c.A0 = (uint)mem.ReadWordLeft(c.A0, c.A2 + 7);
            c.A0 = (uint)mem.ReadWordRight(c.A0, c.A2 + 4);
            mem.WriteWordLeft((uint)(c.SP + 139), c.V0);
            mem.WriteWordRight((uint)(c.SP + 136), c.V0);
            mem.WriteWordLeft((uint)(c.SP + 143), c.A0);
            mem.WriteWordRight((uint)(c.SP + 140), c.A0);
            // V1 is the pointer stored at 0x8006C26C. Its halfwords at 132, 134 and 136 become the
            // X, Y and Z angles at SP+16, SP+18 and SP+20.
            c.V1 = 0x8007;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)mem.ReadU32(c.V1 - 15764);
            c.S1 = c.SP + 136;
            c.V0 = (uint)mem.ReadU16(c.V1 + 132);
            c.A0 = c.S1;
            mem.WriteU16(c.SP + 16, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.V1 + 134);
            c.S0 = c.SP + 72;
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.V0 = (uint)mem.ReadU16(c.V1 + 136);
            c.A1 = c.S0;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.RA = (uint)0x801d3c14;
            // The base matrix at SP+72 is made by RotMatrix and then Y, X and Z rotations in that
            // order. The pass matrix below applies Y, Z, then X.
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 18);
            c.A1 = c.S0;
            c.RA = (uint)0x801d3c20;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 16);
            c.A1 = c.S0;
            c.RA = (uint)0x801d3c2c;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 20);
            c.A1 = c.S0;
            c.RA = (uint)0x801d3c38;
            SoTN_main.RotMatrixZ(c, m);
            c.V0 = 0x8007;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)mem.ReadU32(c.V0 - 15764);
            c.V0 = (uint)mem.ReadU16(c.V0 - 168);
            // A nonzero halfword 168 bytes before the pointed-to address adds one more RotMatrixY,
            // by 0x800, to the base matrix.
            if (c.V0 == 0) {
                c.A0 = 0x800;
            } else {
                c.A0 = 0x800;
                c.A1 = c.S0;
                c.RA = (uint)0x801d3c5c;
                SoTN_main.RotMatrixY(c, m);
            }
            // These locals persist across passes: SP+176/184 hold the offset pair (object
            // halfwords 48 and 50), and SP+200/208 the X and Y angles (object halfwords 12 and
            // 14). SP+192 holds the Z term (global halfword 138), and S5 the Z angle (object word
            // 16 / 256, rounded toward zero).
            c.T0 = (uint)mem.ReadU16(c.S4 + 48);
            c.V0 = 0x8007;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)mem.ReadU32(c.V0 - 15764);
            mem.WriteU16(c.SP + 176, (ushort)c.T0);
            c.T0 = (uint)mem.ReadU16(c.S4 + 50);
            mem.WriteU16(c.SP + 184, (ushort)c.T0);
            c.T0 = (uint)mem.ReadU16(c.S4 + 12);
            mem.WriteU16(c.SP + 200, (ushort)c.T0);
            c.T0 = (uint)mem.ReadU16(c.S4 + 14);
            mem.WriteU16(c.SP + 208, (ushort)c.T0);
            c.V0 = (uint)mem.ReadU16(c.V0 + 138);
            c.V1 = (uint)mem.ReadU32(c.S4 + 16);
            if (((int)c.V1 >= 0)) {
                mem.WriteU16(c.SP + 192, (ushort)c.V0);
            } else {
                mem.WriteU16(c.SP + 192, (ushort)c.V0);
                c.V1 = c.V1 + 255;
            }
            c.S5 = c.V1 >> 8;
            c.A0 = 0x180;
            c.RA = (uint)0x801d3cb4;
            SoTN_main.SetGeomScreen(c, m);
            // S6 counts passes. FP and SP+248 hold the extra RotTransPers output addresses SP+160
            // and SP+156. SP+216 and SP+224 keep the vector and base matrix addresses while S1 is
            // reused for the pass matrix at SP+40.
            c.S6 = unchecked((uint)0);
            mem.WriteU32((uint)(c.SP + 216), c.S1);
            c.S1 = c.SP + 40;
            c.T0 = c.SP + 156;
            c.FP = c.SP + 160;
            mem.WriteU32((uint)(c.SP + 224), c.S0);
            mem.WriteU32((uint)(c.SP + 248), c.T0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                {
                    c.T0 = (uint)mem.ReadU16(c.SP + 200);
                    mem.WriteU16(c.SP + 16, (ushort)c.T0);
                    c.T0 = (uint)mem.ReadU16(c.SP + 208);
                    mem.WriteU16(c.SP + 18, (ushort)c.T0);
                    c.V0 = (uint)mem.ReadU8(c.S4 + 44);
                    // A nonzero byte at object offset 44 negates the Y and Z angles; X keeps its
                    // sign.
                    if (c.V0 == 0) {
                        c.V0 = (uint)0 - c.T0;
                    } else {
                        c.V0 = (uint)0 - c.T0;
                        mem.WriteU16(c.SP + 18, (ushort)c.V0);
                    }
                    mem.WriteU16(c.SP + 20, (ushort)c.S5);
                    c.V0 = (uint)mem.ReadU8(c.S4 + 44);
                    if (c.V0 == 0) {
                        c.V0 = (uint)0 - c.S5;
                    } else {
                        c.V0 = (uint)0 - c.S5;
                        mem.WriteU16(c.SP + 20, (ushort)c.V0);
                    }
                    c.A0 = (uint)mem.ReadU32(c.SP + 216);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3d20;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 18);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3d2c;
                    SoTN_main.RotMatrixY(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 20);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3d38;
                    SoTN_main.RotMatrixZ(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 16);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3d44;
                    SoTN_main.RotMatrixX(c, m);
                    c.A0 = (uint)mem.ReadU32(c.SP + 224);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3d50;
                    // SetMulMatrix is given the base matrix and the pass matrix. TransMatrix then
                    // receives the pass matrix with the vector (0, 0, sign-extended SP+192) at
                    // SP+24, and SetTransMatrix loads it.
                    SoTN_main.SetMulMatrix(c, m);
                    c.A0 = c.S1;
                    c.T0 = (uint)mem.ReadU16(c.SP + 192);
                    c.A1 = c.SP + 24;
                    mem.WriteU32(c.SP + 24, unchecked((uint)0));
                    mem.WriteU32(c.SP + 28, unchecked((uint)0));
                    c.V0 = c.T0 << 16;
                    c.V0 = (uint)((((int)c.V0 >> 16)));
                    mem.WriteU32(c.SP + 32, c.V0);
                    c.RA = (uint)0x801d3d74;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S1;
                    c.RA = (uint)0x801d3d7c;
                    SoTN_main.SetTransMatrix(c, m);
                    c.T0 = (uint)mem.ReadU16(c.SP + 176);
                    c.A0 = c.T0 << 16;
                    c.T0 = (uint)mem.ReadU16(c.SP + 184);
                    c.A0 = (uint)((((int)c.A0 >> 16)));
                    c.A1 = c.T0 << 16;
                    c.A1 = (uint)((((int)c.A1 >> 16)));
                    c.RA = (uint)0x801d3d9c;
                    SoTN_main.SetGeomOffset(c, m);
                    c.A1 = c.SP + 152;
                    c.A3 = c.FP;
                    c.A2 = (uint)mem.ReadU32(c.SP + 248);
                    // Each RotTransPers call takes the next vertex pointer from the list at S3,
                    // advancing it by 4, and writes its result to SP+152, SP+164 or SP+168. The
                    // first two return values are summed.
                    c.A0 = (uint)mem.ReadU32(c.S3);
                    c.S3 = c.S3 + 4;
                    c.RA = (uint)0x801d3db4;
                    SoTN_main.RotTransPers(c, m);
                    c.S0 = c.V0;
                    c.A1 = c.SP + 164;
                    c.A3 = c.FP;
                    c.A2 = (uint)mem.ReadU32(c.SP + 248);
                    c.A0 = (uint)mem.ReadU32(c.S3);
                    c.S3 = c.S3 + 4;
                    c.RA = (uint)0x801d3dd0;
                    SoTN_main.RotTransPers(c, m);
                    c.S0 = c.S0 + c.V0;
                    // Adding the sign bit before the arithmetic shift halves toward zero: returns
                    // of 5 and 8 give 13 and then 6, and a sum of -13 gives -6.
                    c.V0 = c.S0 >> 31;
                    c.T0 = (uint)mem.ReadU16(c.SP + 200);
                    c.V0 = c.S0 + c.V0;
                    // The third vertex uses a matrix rebuilt with Y at zero, the current X angle
                    // and Z angle S5 (negated under the flag byte). The translation and offset are
                    // not set again before it.
                    mem.WriteU16(c.SP + 18, unchecked((ushort)0));
                    mem.WriteU16(c.SP + 20, (ushort)c.S5);
                    mem.WriteU16(c.SP + 16, (ushort)c.T0);
                    c.V1 = (uint)mem.ReadU8(c.S4 + 44);
                    if (c.V1 == 0) {
                        c.S0 = (uint)(((int)c.V0 >> 1));
                    } else {
                        c.S0 = (uint)(((int)c.V0 >> 1));
                        c.V0 = (uint)0 - c.S5;
                        mem.WriteU16(c.SP + 20, (ushort)c.V0);
                    }
                    c.A0 = (uint)mem.ReadU32(c.SP + 216);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3e10;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 18);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3e1c;
                    SoTN_main.RotMatrixY(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 20);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3e28;
                    SoTN_main.RotMatrixZ(c, m);
                    c.A0 = (uint)(short)(short)mem.ReadU16(c.SP + 16);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3e34;
                    SoTN_main.RotMatrixX(c, m);
                    c.A0 = (uint)mem.ReadU32(c.SP + 224);
                    c.A1 = c.S1;
                    c.RA = (uint)0x801d3e40;
                    SoTN_main.SetMulMatrix(c, m);
                    c.A1 = c.SP + 168;
                    c.A3 = c.FP;
                    c.A2 = (uint)mem.ReadU32(c.SP + 248);
                    c.A0 = (uint)mem.ReadU32(c.S3);
                    c.S3 = c.S3 + 4;
                    c.RA = (uint)0x801d3e58;
                    SoTN_main.RotTransPers(c, m);
                    // On the second pass the node gets its own first point at 20, second at 44 and
                    // third at 32. Offsets 8 and 10 copy the previous node's halfwords at 20 and
                    // 22, and the previous node's word 44 is overwritten with this pass's third
                    // point.
                    if (c.S6 != 0) {
                        c.T0 = c.S0 << 2;
                        c.V0 = (uint)mem.ReadU32(c.SP + 152);
                        mem.WriteU32(c.S2 + 20, c.V0);
                        c.V0 = (uint)mem.ReadU16(c.S7 + 20);
                        mem.WriteU16(c.S2 + 8, (ushort)c.V0);
                        c.V0 = (uint)mem.ReadU32(c.SP + 164);
                        c.V1 = (uint)mem.ReadU16(c.S7 + 22);
                        mem.WriteU32(c.S2 + 44, c.V0);
                        c.V0 = (uint)mem.ReadU32(c.SP + 168);
                        mem.WriteU16(c.S2 + 10, (ushort)c.V1);
                        mem.WriteU32(c.S2 + 32, c.V0);
                        mem.WriteU32(c.S7 + 44, c.V0);
                    } else {
                        // On the first pass the points go to node offsets 20 (as two halfwords), 8
                        // and 32. Setup for the next pass follows: SP+192 becomes four times the
                        // averaged value, SP+176/184 the first point's two halfwords, the angles
                        // come from object halfwords 32 and 36, and S5 becomes object word 40 /
                        // 256.
                        c.T0 = c.S0 << 2;
                        c.V1 = (uint)mem.ReadU16(c.SP + 152);
                        c.A0 = (uint)mem.ReadU16(c.SP + 154);
                        c.V0 = (uint)mem.ReadU32(c.SP + 164);
                        mem.WriteU16(c.SP + 192, (ushort)c.T0);
                        mem.WriteU16(c.SP + 176, (ushort)c.V1);
                        mem.WriteU32(c.S2 + 8, c.V0);
                        c.V0 = (uint)mem.ReadU32(c.SP + 168);
                        mem.WriteU16(c.SP + 184, (ushort)c.A0);
                        mem.WriteU16(c.S2 + 20, (ushort)c.V1);
                        mem.WriteU16(c.S2 + 22, (ushort)c.A0);
                        mem.WriteU32(c.S2 + 32, c.V0);
                        c.T0 = (uint)mem.ReadU16(c.S4 + 32);
                        mem.WriteU16(c.SP + 200, (ushort)c.T0);
                        c.T0 = (uint)mem.ReadU16(c.S4 + 36);
                        c.V0 = (uint)mem.ReadU32(c.S4 + 40);
                        if (((int)c.V0 >= 0)) {
                            mem.WriteU16(c.SP + 208, (ushort)c.T0);
                        } else {
                            mem.WriteU16(c.SP + 208, (ushort)c.T0);
                            c.V0 = c.V0 + 255;
                        }
                        c.S5 = c.V0 >> 8;
                    }
                    c.V0 = 0x8007;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)mem.ReadU32(c.V0 - 15764);
                    // Global halfword 138 is divided by 4 toward zero (+3 bias on negatives), so
                    // -6 gives -1. Node offset 38 gets global halfword 36, plus this quarter,
                    // minus the averaged value.
                    c.V1 = (uint)(short)(short)mem.ReadU16(c.V0 + 138);
                    if (((int)c.V1 >= 0)) {
                        c.S6 = c.S6 + 1;
                    } else {
                        c.S6 = c.S6 + 1;
                        c.V1 = c.V1 + 3;
                    }
                    c.V1 = (uint)(((int)c.V1 >> 2));
                    c.V0 = (uint)mem.ReadU16(c.V0 + 36);
                    c.S7 = c.S2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 - c.S0;
                    mem.WriteU16(c.S2 + 38, (ushort)c.V0);
                    // S7 keeps the node just written for the second pass, and S2 follows the link
                    // at offset 0. The loop stops after two passes, leaving the second node's link
                    // in V0.
                    c.V0 = (uint)((((int)c.S6 < 2) ? 1 : 0));
                    c.S2 = (uint)mem.ReadU32(c.S2 + 0);
                    if (c.V0 == 0) {
                        break;
                    }
                    c.V0 = c.S2;
                
                }
            }
            c.V0 = c.S2;
            c.RA = (uint)mem.ReadU32((uint)(c.SP + 292));
            c.FP = (uint)mem.ReadU32((uint)(c.SP + 288));
            c.S7 = (uint)mem.ReadU32((uint)(c.SP + 284));
            c.S6 = (uint)mem.ReadU32((uint)(c.SP + 280));
            c.S5 = (uint)mem.ReadU32((uint)(c.SP + 276));
            c.S4 = (uint)mem.ReadU32((uint)(c.SP + 272));
            c.S3 = (uint)mem.ReadU32((uint)(c.SP + 268));
            c.S2 = (uint)mem.ReadU32((uint)(c.SP + 264));
            c.S1 = (uint)mem.ReadU32((uint)(c.SP + 260));
            c.S0 = (uint)mem.ReadU32((uint)(c.SP + 256));
            c.SP += 296;
        }
    }
}
