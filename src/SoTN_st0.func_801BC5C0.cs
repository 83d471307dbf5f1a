/*
 * Runs one frame of a stepped entity whose record address arrives in A0 and stays in S5, choosing
 * work by the step halfword at +0x2C. Step 0 sets up, step 1 only animates, step 2 draws a
 * projected shape and then animates, and step 3 also moves the entity and destroys it once it
 * leaves a horizontal window. Setup claims a chain of 0x34-byte records linked through their first
 * word. The render pass fills the first 20 records as three-vertex primitives, and the animate
 * pass hands out the rest as quads. Countdowns at +0x9C and +0x9E call SetStep_st0, so steps 1, 2
 * and 3 follow each other without outside help. Geometry goes through SoTN_main helpers and the
 * Gte emulation, with the area at 0x1F800000 shared as scratch between those calls.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_st0
{
    /// <summary>
    /// The entity address comes in A0. The callee-saved registers go to slots SP+0x70..0x94 of a
    /// 0x98-byte frame and are restored at the end. SP+0x10..0x68 hold locals that must survive the
    /// helper calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BC5C0(CpuContext c, IMemory m)
    {
        // The IMemory passed in must be a PSMemory; the cast throws InvalidCastException
        // otherwise.
        var psm = (PSMemory)m;
        c.SP -= 0x98u;
        psm.WriteU32(c.SP + 0x84u, c.S5);
        // S5 keeps the entity for the whole body, because A0 is reused for call arguments right
        // after.
        c.S5 = c.A0;
        psm.WriteU32(c.SP + 0x94u, c.RA);
        psm.WriteU32(c.SP + 0x90u, c.FP);
        psm.WriteU32(c.SP + 0x8Cu, c.S7);
        psm.WriteU32(c.SP + 0x88u, c.S6);
        psm.WriteU32(c.SP + 0x80u, c.S4);
        psm.WriteU32(c.SP + 0x7Cu, c.S3);
        psm.WriteU32(c.SP + 0x78u, c.S2);
        psm.WriteU32(c.SP + 0x74u, c.S1);
        psm.WriteU32(c.SP + 0x70u, c.S0);
        // FntPrint gets the format at 0x80197D30 and the current step as its argument, on every
        // call and before any step logic.
        c.A1 = psm.ReadU16(c.S5 + 0x2Cu);
        c.A0 = 0x801A0000u;
        c.A0 = c.A0 + 0x7D30u;
        c.RA = 0x801BC604u;
        SoTN_main.FntPrint(c, m);
        // The step is read again because the call may have changed V1.
        c.V1 = psm.ReadU16(c.S5 + 0x2Cu);
        c.V0 = 0x00000001u;
        // These flags replace jumps. Step 1 sets animate, step 2 sets render (which then sets
        // animate), step 3 sets render or destroy, and a failed setup sets destroy. Destroy never
        // runs together with the other two.
        bool destroy = false;
        bool render = false;
        bool animate = false;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            animate = true;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                // The step is read as an unsigned halfword, so this branch means step 0. Steps
                // above 3 fall through and do nothing beyond the print.
                if (c.V1 == 0u) {
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 0x5D4u;
                    c.RA = 0x801BC658u;
                    // InitializeEntity_st0 gets the table at 0x801805D4, with the entity still in
                    // S5.
                    InitializeEntity_st0(c, m);
                    c.A0 = 0x00000004u;
                    c.V0 = 0x000000C0u;
                    psm.WriteU16(c.S5 + 0x24u, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    // Calls through the function pointer stored at 0x8003C7B8, with arguments 4
                    // and 0x34. The low 16 bits of the result, sign-extended, become a record
                    // index. A result of -1 skips all setup and sends the entity to
                    // DestroyEntity_st0.
                    c.V0 = psm.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x00000034u;
                    c.RA = 0x801BC678u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFFu;
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        destroy = true;
                    } else {
                        // The shifts and adds give (((i*3)*4)+i)*4 = i*0x34, so S1 = 0x80086FEC +
                        // index*0x34. For index 2 that is 0x80086FEC + 0x68 = 0x80087054.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u;
                        c.V1 = c.V1 + 0x6FECu;
                        c.S1 = c.V0 + c.V1;
                        c.FP = 0x00000000u;
                        c.T5 = 0x00000005u;
                        c.T4 = 0x0000001Au;
                        c.T3 = 0x00000194u;
                        c.T2 = 0x00000030u;
                        c.A1 = 0x00000040u;
                        c.T1 = 0x00000048u;
                        c.T0 = 0x0000003Cu;
                        c.A3 = 0x00000058u;
                        c.A2 = 0x000000C0u;
                        c.V0 = psm.ReadU32(c.S5 + 0x34u);
                        c.V1 = 0x00800000u;
                        // +0x64 keeps the index and +0x7C the first record of the chain, and bit
                        // 0x800000 is set in the word at +0x34.
                        psm.WriteU32(c.S5 + 0x64u, c.A0);
                        psm.WriteU32(c.S5 + 0x7Cu, c.S1);
                        c.V0 = c.V0 | c.V1;
                        psm.WriteU32(c.S5 + 0x34u, c.V0);
                        // FP starts at 1 and the test after each record stops once FP reaches 20,
                        // so exactly 20 records are filled. Each gets fixed bytes and halfwords,
                        // has +0x2C, +0x2E and flag +0x30 cleared, and links to the next through
                        // its first word.
                        c.FP = c.FP + 1;
                        while (true) {
                            // Interrupts.Poll runs at the top of every loop iteration in this
                            // method, so long walks still service interrupts.
                            Interrupts.Poll(c, m);
                            c.V0 = 0x00000008u;
                            psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                            c.V0 = (int)c.FP < 0x14 ? 1u : 0u;
                            psm.WriteU8(c.S1 + 0x7u, (byte)c.T5);
                            psm.WriteU16(c.S1 + 0x1Au, (ushort)c.T4);
                            psm.WriteU16(c.S1 + 0xEu, (ushort)c.T3);
                            psm.WriteU8(c.S1 + 0xCu, (byte)c.T2);
                            psm.WriteU8(c.S1 + 0xDu, (byte)c.A1);
                            psm.WriteU8(c.S1 + 0x18u, (byte)c.T1);
                            psm.WriteU8(c.S1 + 0x19u, (byte)c.A1);
                            psm.WriteU8(c.S1 + 0x24u, (byte)c.T0);
                            psm.WriteU8(c.S1 + 0x25u, (byte)c.A3);
                            psm.WriteU16(c.S1 + 0x2Cu, 0x0000);
                            psm.WriteU16(c.S1 + 0x2Eu, 0x0000);
                            psm.WriteU8(c.S1 + 0x30u, 0x00);
                            psm.WriteU16(c.S1 + 0x26u, (ushort)c.A2);
                            c.S1 = psm.ReadU32(c.S1);
                            if (c.V0 == 0u) { break; }
                            c.FP = c.FP + 1;
                        }
                        c.FP = c.FP + 1;
                        c.FP = c.FP - 1;
                        // +0x80 receives the record after the 20th. That tail is what the animate
                        // pass draws from, and every record in it starts with +0x26 = 0xC0 and
                        // +0x32 = 8.
                        psm.WriteU32(c.S5 + 0x80u, c.S1);
                        if (c.S1 != 0u) {
                            c.V1 = 0x000000C0u;
                            c.V0 = 0x00000008u;
                            do {
                                Interrupts.Poll(c, m);
                                psm.WriteU16(c.S1 + 0x26u, (ushort)c.V1);
                                psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                                c.S1 = psm.ReadU32(c.S1);
                            } while (c.S1 != 0u);
                        }
                        // Copies the halfword at offset 6 of each of the four 8-byte entries at
                        // 0x801824E8 into +0x84..+0x8A. The animate pass adds 0x38 to each of
                        // these per frame and skips a chain while its value is negative.
                        c.T1 = c.S5 + 0x84u;
                        c.T8 = 0x80180000u;
                        c.T8 = c.T8 + 0x24E8u;
                        psm.WriteU32(c.SP + 0x30u, c.T8);
                        c.FP = 0x00000000u;
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.T9 = psm.ReadU32(c.SP + 0x30u);
                            c.FP = c.FP + 1;
                            c.V0 = psm.ReadU16(c.T9 + 0x6u);
                            c.T9 = c.T9 + 8u;
                            psm.WriteU32(c.SP + 0x30u, c.T9);
                            psm.WriteU16(c.T1 + 0x0u, (ushort)c.V0);
                            c.V0 = (int)c.FP < 0x4 ? 1u : 0u;
                            if (c.V0 == 0u) { break; }
                            c.T1 = c.T1 + 2u;
                        }
                        c.T1 = c.T1 + 2u;
                        // +0x1A starts at 0x400 and the render pass shrinks it, and +0x9C = 0x40
                        // is the frame count before step 2. The words at +0x08, +0x0C and +0xA0
                        // start at zero, and step 1 begins on the next frame; nothing is drawn
                        // this frame.
                        c.V0 = 0x00000400u;
                        psm.WriteU16(c.S5 + 0x1Au, (ushort)c.V0);
                        c.V0 = 0x00000040u;
                        psm.WriteU16(c.S5 + 0x9Cu, (ushort)c.V0);
                        c.V0 = 0x00000001u;
                        psm.WriteU32(c.S5 + 0x08u, 0x00000000u);
                        psm.WriteU32(c.S5 + 0x0Cu, 0x00000000u);
                        psm.WriteU32(c.S5 + 0xA0u, 0x00000000u);
                        psm.WriteU16(c.S5 + 0x2Cu, (ushort)c.V0);
                    }
                }
            } else {
                // Step 2 goes straight to rendering. S0 is the base on which the colour word at
                // 0x1F8000C4 is built.
                c.V0 = 0x00000002u;
                if (c.V1 == c.V0) {
                    c.V0 = 0x00000003u;
                    c.S0 = 0x1F800000u;
                    render = true;
                } else {
                    c.V0 = 0x00000003u;
                    if (c.V1 == c.V0) {
                        // Step 3 integrates motion. The word at +0x00 gains +0x08 as it stood
                        // before this frame, then +0x08 gains +0xA0, then +0xA0 moves by 0x60
                        // (down when +0x14 is zero, up otherwise). Example with +0x14 zero and all
                        // three at 0: after one frame 0, 0, -0x60; after two 0, -0x60, -0xC0;
                        // after three -0x60, -0x120, -0x120.
                        c.V0 = psm.ReadU32(c.S5 + 0x00u);
                        c.V1 = psm.ReadU32(c.S5 + 0x08u);
                        c.V0 = c.V0 + c.V1;
                        psm.WriteU32(c.S5 + 0x00u, c.V0);
                        c.V0 = psm.ReadU32(c.S5 + 0x08u);
                        c.V1 = psm.ReadU32(c.S5 + 0xA0u);
                        c.A0 = psm.ReadU16(c.S5 + 0x14u);
                        c.V0 = c.V0 + c.V1;
                        if (c.A0 == 0u) {
                            psm.WriteU32(c.S5 + 0x08u, c.V0);
                            c.V0 = psm.ReadU32(c.S5 + 0xA0u);
                            c.V0 = c.V0 - 0x60u;
                        } else {
                            psm.WriteU32(c.S5 + 0x08u, c.V0);
                            c.V0 = psm.ReadU32(c.S5 + 0xA0u);
                            c.V0 = c.V0 + 0x60u;
                        }
                        psm.WriteU32(c.S5 + 0xA0u, c.V0);
                        // The upper halfword of the word at +0x00, plus 0x80 and masked to 16
                        // bits, must not exceed 0x200, so the entity is kept only while it lies in
                        // -0x80..0x180. 0x180 gives 0x200 and renders, 0x181 gives 0x201 and
                        // destroys, and 0xFF80 wraps to 0 and renders.
                        c.V0 = psm.ReadU16(c.S5 + 0x02u);
                        c.V0 = c.V0 + 0x80u;
                        c.V0 = c.V0 & 0xFFFFu;
                        c.V0 = c.V0 < 0x00000201u ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.S0 = 0x1F800000u;
                            render = true;
                        } else {
                            c.S0 = 0x1F800000u;
                            destroy = true;
                        }
                    }
                }
            }
            // After destruction nothing else runs this frame, neither render nor animate.
            if (destroy) {
                c.A0 = c.S5;
                c.RA = 0x801BC830u;
                DestroyEntity_st0(c, m);
            }
            if (render) {
                // S0 becomes 0x1F8000C4. The bytes written there (0x80, 0x80, 0x80, then 5 at
                // 0xC7) form the word loaded into GTE data register 6 before each Dpcs.
                c.S0 = c.S0 | 0x000000C4u;
                // Three halfwords advance each frame with 16-bit wrap: +0x1E by 8, +0xA6 by 0x50
                // and +0xA4 by 0x18. Below they become the rotation vector at 0x1F800040.
                c.V0 = psm.ReadU16(c.S5 + 0x1Eu);
                c.V1 = psm.ReadU16(c.S5 + 0xA6u);
                c.V0 = c.V0 + 8u;
                psm.WriteU16(c.S5 + 0x1Eu, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S5 + 0xA4u);
                c.V1 = c.V1 + 0x50u;
                psm.WriteU16(c.S5 + 0xA6u, (ushort)c.V1);
                c.V0 = c.V0 + 0x18u;
                psm.WriteU16(c.S5 + 0xA4u, (ushort)c.V0);
                c.V0 = 0x00000080u;
                c.At = 0x1F800000u;
                psm.WriteU8(c.At + 0xC6u, (byte)c.V0);
                c.At = 0x1F800000u;
                psm.WriteU8(c.At + 0xC5u, (byte)c.V0);
                psm.WriteU8(c.S0 + 0x0u, (byte)c.V0);
                c.V0 = 0x00000005u;
                c.At = 0x1F800000u;
                psm.WriteU8(c.At + 0xC7u, (byte)c.V0);
                c.A0 = 0x00000100u;
                c.RA = 0x801BC890u;
                // Projection setup: screen distance 0x100, offset from the entity's signed
                // halfwords at +0x02 and +0x06, far colour (0x60, 0, 0), and fog near with 0x180
                // and 0x100.
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(short)psm.ReadU16(c.S5 + 0x2u);
                c.A1 = (uint)(short)psm.ReadU16(c.S5 + 0x6u);
                c.T7 = 0x1F800000u;
                // SP+0x28 soon becomes 0x1F8000A0. Each record's depth value is written there and
                // read straight back.
                psm.WriteU32(c.SP + 0x28u, c.T7);
                c.RA = 0x801BC8A4u;
                SoTN_main.SetGeomOffset(c, m);
                c.A0 = 0x00000060u;
                c.A1 = 0x00000000u;
                c.A2 = 0x00000000u;
                c.RA = 0x801BC8B4u;
                SoTN_main.SetFarColor(c, m);
                c.A0 = 0x00000180u;
                c.A1 = 0x00000100u;
                c.RA = 0x801BC8C0u;
                SoTN_main.SetFogNear(c, m);
                // Writes the vector (+0xA4, +0xA6, +0x1E) to 0x1F800040, builds a matrix at
                // 0x1F800000 with RotMatrix and makes it the current rotation.
                c.V0 = psm.ReadU16(c.S5 + 0xA4u);
                c.A0 = 0x1F800000u;
                c.At = 0x1F800000u;
                psm.WriteU16(c.At + 0x40u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S5 + 0xA6u);
                c.A0 = c.A0 | 0x00000040u;
                c.At = 0x1F800000u;
                psm.WriteU16(c.At + 0x42u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S5 + 0x1Eu);
                c.At = 0x1F800000u;
                psm.WriteU16(c.At + 0x44u, (ushort)c.V0);
                c.A1 = 0x1F800000u;
                c.RA = 0x801BC8F4u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 0x1F800000u;
                c.RA = 0x801BC8FCu;
                SoTN_main.SetRotMatrix(c, m);
                c.T9 = 0x00000000u;
                c.T8 = psm.ReadU32(c.SP + 0x28u);
                c.T7 = 0x00000000u;
                psm.WriteU32(c.SP + 0x10u, 0x00000000u);
                psm.WriteU32(c.SP + 0x14u, 0x00000000u);
                // The translation depth is the signed +0x1A plus 0x100, kept at SP+0x18. A3 keeps
                // it shifted right by 2 for the ordering value. With +0x1A = 0x400 that gives
                // 0x500, and A3 = 0x140.
                c.V0 = (uint)(short)psm.ReadU16(c.S5 + 0x1Au);
                c.T8 = c.T8 | 0x000000A0u;
                c.V0 = c.V0 + 0x100u;
                c.A3 = (uint)((int)c.V0 >> 2);
                psm.WriteU32(c.SP + 0x28u, c.T8);
                psm.WriteU32(c.SP + 0x18u, c.V0);
                Gte.WriteControl(5, c.T9, 0x801BC928u);
                Gte.WriteControl(6, c.T7, 0x801BC92Cu);
                Gte.WriteControl(7, c.V0, 0x801BC930u);
                // A2 walks a table at 0x80182568 of 12-byte entries, each holding three vertex
                // pointers. A1 trails it by 8, so A1-4 and A1 give the second and third pointers.
                c.A2 = 0x80180000u;
                c.A2 = c.A2 + 0x2568u;
                c.FP = 0x00000000u;
                c.A1 = c.A2 + 0x8u;
                // Walks the same 20 records from +0x7C that setup filled, one table entry per
                // record.
                c.S1 = psm.ReadU32(c.S5 + 0x7Cu);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = psm.ReadU8(c.S1 + 0x30u);
                    // A record with flag +0x30 clear sits at (0, 0, depth). A flagged record gains
                    // 6 at +0x2C and 0xC at +0x2E every frame and is shifted by X = +0x2C and Z =
                    // +0x2E, so flagged records drift away from the rest.
                    if (c.V0 == 0u) {
                        c.T9 = 0x00000000u;
                        c.T7 = 0x00000000u;
                        c.T8 = 0x00000000u;
                        c.T9 = psm.ReadU32(c.SP + 0x18u);
                        Gte.WriteControl(5, c.T7, 0x801BC9A4u);
                        Gte.WriteControl(6, c.T8, 0x801BC9A8u);
                        Gte.WriteControl(7, c.T9, 0x801BC9ACu);
                    } else {
                        c.T9 = 0x00000000u;
                        c.V0 = psm.ReadU16(c.S1 + 0x2Eu);
                        c.V1 = psm.ReadU16(c.S1 + 0x2Cu);
                        c.V0 = c.V0 + 0xCu;
                        psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                        c.V0 = (uint)(short)psm.ReadU16(c.S1 + 0x2Eu);
                        c.V1 = c.V1 + 0x6u;
                        psm.WriteU16(c.S1 + 0x2Cu, (ushort)c.V1);
                        c.V1 = psm.ReadU32(c.SP + 0x18u);
                        c.T8 = psm.ReadU16(c.S1 + 0x2Cu);
                        c.V0 = c.V0 + c.V1;
                        Gte.WriteControl(5, c.T8, 0x801BC984u);
                        Gte.WriteControl(6, c.T9, 0x801BC988u);
                        Gte.WriteControl(7, c.V0, 0x801BC98Cu);
                    }
                    c.T7 = psm.ReadU32(c.A2 + 0x0u);
                    c.T8 = psm.ReadU32(c.A1 - 0x4u);
                    c.T9 = psm.ReadU32(c.A1 + 0x0u);
                    // RTPT projects the three vertices through the current rotation and
                    // translation, and the three screen XY words go to +0x08, +0x14 and +0x20.
                    Gte.Write(0, psm.ReadU32(c.T7 + 0x0u));
                    Gte.Write(1, psm.ReadU32(c.T7 + 0x4u));
                    Gte.Write(2, psm.ReadU32(c.T8 + 0x0u));
                    Gte.Write(3, psm.ReadU32(c.T8 + 0x4u));
                    Gte.Write(4, psm.ReadU32(c.T9 + 0x0u));
                    Gte.Write(5, psm.ReadU32(c.T9 + 0x4u));
                    Gte.Rtpt(12, false);
                    psm.WriteU32(c.S1 + 0x8u, Gte.Read(12));
                    psm.WriteU32(c.S1 + 0x14u, Gte.Read(13));
                    psm.WriteU32(c.S1 + 0x20u, Gte.Read(14));
                    // Dpcs depth-cues the colour word from 0x1F8000C4 toward the far colour. The
                    // result lands at +0x04 and is copied to +0x10 and +0x1C, and +0x32 becomes 6.
                    Gte.Write(6, psm.ReadU32(c.S0 + 0x0u));
                    Gte.Dpcs(12, false);
                    c.V0 = c.S1 + 0x4u;
                    psm.WriteU32(c.V0, Gte.Read(22));
                    c.V1 = psm.ReadU32(c.S1 + 0x4u);
                    c.A0 = psm.ReadU32(c.S1 + 0x4u);
                    c.V0 = 0x00000006u;
                    psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                    psm.WriteU32(c.S1 + 0x10u, c.V1);
                    psm.WriteU32(c.S1 + 0x1Cu, c.A0);
                    // AVSZ3 averages the three depths, and the average shifted right by 2 is
                    // stored at 0x1F8000A0 for the ordering value below.
                    Gte.Avsz3();
                    c.T7 = psm.ReadU32(c.SP + 0x28u);
                    c.T4 = Gte.Read(19);
                    c.T4 = (uint)((int)c.T4 >> 2);
                    psm.WriteU32(c.T7 + 0x0u, c.T4);
                    // Only in step 3 or later can a record become flagged, and only when its first
                    // projected X is more than 0x10 right of the entity's X at +0x02. Nothing in
                    // this pass clears the flag, so once set the record keeps drifting.
                    c.V0 = psm.ReadU16(c.S5 + 0x2Cu);
                    c.V0 = c.V0 < 0x00000003u ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.V0 = 0x00000005u;
                    } else {
                        c.V0 = 0x00000005u;
                        c.V0 = (uint)(short)psm.ReadU16(c.S5 + 0x2u);
                        c.V1 = (uint)(short)psm.ReadU16(c.S1 + 0x8u);
                        c.V0 = c.V0 + 0x10u;
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = 0x00000001u;
                        } else {
                            c.V0 = 0x00000001u;
                            psm.WriteU8(c.S1 + 0x30u, (byte)c.V0);
                        }
                        c.V0 = 0x00000005u;
                    }
                    psm.WriteU8(c.S1 + 0x7u, (byte)c.V0);
                    // +0x26 = 0xC0 - ((stored - A3) >> 2), capped at 0x1F8 as an unsigned
                    // halfword. For example, stored 0x150 with A3 0x140 gives 0xBC. Stored 0x500
                    // gives 0xC0 - 0xF0 = 0xFFD0, which is capped to 0x1F8.
                    c.T8 = psm.ReadU32(c.SP + 0x28u);
                    c.V1 = psm.ReadU32(c.T8 + 0x0u);
                    c.V0 = 0x000000C0u;
                    c.V1 = c.V1 - c.A3;
                    c.V1 = (uint)((int)c.V1 >> 2);
                    c.V0 = c.V0 - c.V1;
                    psm.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.S1 + 0x26u);
                    c.V0 = c.V0 < 0x000001F9u ? 1u : 0u;
                    if (c.V0 != 0u) {
                        c.A1 = c.A1 + 12u;
                    } else {
                        c.A1 = c.A1 + 12u;
                        c.V0 = 0x000001F8u;
                        psm.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                    }
                    c.S1 = psm.ReadU32(c.S1 + 0x0u);
                    c.FP = c.FP + 1;
                    c.V0 = (int)c.FP < 0x14 ? 1u : 0u;
                    if (c.V0 == 0u) { break; }
                    c.A2 = c.A2 + 12u;
                }
                c.A2 = c.A2 + 12u;
                // +0x1A drops by 8 per rendered frame. From 0x400 it falls below 0x80 on the 113th
                // frame (0x400 - 113*8 = 0x78) and is pinned at 0x80. Only while pinned does +0x9E
                // count down; SetStep_st0(3) runs on the frame it reaches zero, and a zero +0x9E
                // stays zero.
                c.V0 = psm.ReadU16(c.S5 + 0x1Au);
                c.V0 = c.V0 - 8u;
                psm.WriteU16(c.S5 + 0x1Au, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = 0x00000080u;
                } else {
                    c.V0 = 0x00000080u;
                    c.V1 = (uint)(short)psm.ReadU16(c.S5 + 0x9Eu);
                    psm.WriteU16(c.S5 + 0x1Au, (ushort)c.V0);
                    if (c.V1 == 0u) {
                        c.V0 = c.V1;
                    } else {
                        c.V0 = c.V1;
                        c.V0 = c.V0 - 1u;
                        psm.WriteU16(c.S5 + 0x9Eu, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0u) {
                            c.A0 = 0x00000003u;
                            c.RA = 0x801BCB14u;
                            SetStep_st0(c, m);
                        }
                    }
                }
                // Rendering always falls through to the animate pass.
                animate = true;
            }
        }
        if (animate) {
            // Each of the four values at +0x84..+0x8A grows by 0x38 per frame with 16-bit wrap. A
            // negative one eventually wraps up to zero or above, and only then does its chain
            // draw.
            c.T1 = c.S5 + 0x84u;
            c.FP = 0x00000000u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.T1 + 0x0u);
                c.FP = c.FP + 1;
                c.V0 = c.V0 + 0x38u;
                psm.WriteU16(c.T1 + 0x0u, (ushort)c.V0);
                c.V0 = (int)c.FP < 0x4 ? 1u : 0u;
                if (c.V0 == 0u) { break; }
                c.T1 = c.T1 + 2u;
            }
            c.T1 = c.T1 + 2u;
            // Stack slots hold pointers. SP+0x30 walks the 8-byte entries at 0x801824E8, SP+0x40
            // is the rotation vector at 0x1F800040, SP+0x38 the two vertices at 0x1F800048,
            // SP+0x20 the colour bytes at 0x1F8000C8, and SP+0x28 the depth slots at 0x1F8000A0.
            // S1 starts at the tail stored in +0x80.
            c.T1 = c.S5 + 0x84u;
            c.T9 = 0x80180000u;
            c.T9 = c.T9 + 0x24E8u;
            c.T7 = 0x1F800000u;
            c.T7 = c.T7 | 0x00000040u;
            c.T8 = 0x1F800000u;
            c.T8 = c.T8 | 0x00000048u;
            psm.WriteU32(c.SP + 0x30u, c.T9);
            c.T9 = 0x1F800000u;
            c.T9 = c.T9 | 0x000000C8u;
            psm.WriteU32(c.SP + 0x40u, c.T7);
            c.T7 = 0x1F800000u;
            psm.WriteU32(c.SP + 0x38u, c.T8);
            psm.WriteU32(c.SP + 0x20u, c.T9);
            psm.WriteU32(c.SP + 0x28u, c.T7);
            c.S1 = psm.ReadU32(c.S5 + 0x80u);
            c.A0 = 0x00000100u;
            psm.WriteU32(c.SP + 0x64u, c.T1);
            c.RA = 0x801BCB84u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)psm.ReadU16(c.S5 + 0x2u);
            c.T8 = psm.ReadU32(c.SP + 0x28u);
            c.A1 = (uint)(short)psm.ReadU16(c.S5 + 0x6u);
            c.T8 = c.T8 | 0x000000A0u;
            psm.WriteU32(c.SP + 0x28u, c.T8);
            c.RA = 0x801BCB9Cu;
            SoTN_main.SetGeomOffset(c, m);
            // The translation is (0, 0, 0x100) for this whole pass.
            c.S7 = 0x1F800000u;
            c.T9 = 0x00000000u;
            c.T7 = 0x00000000u;
            c.T8 = 0x00000100u;
            Gte.WriteControl(5, c.T9, 0x801BCBACu);
            Gte.WriteControl(6, c.T7, 0x801BCBB0u);
            Gte.WriteControl(7, c.T8, 0x801BCBB4u);
            c.FP = 0x00000000u;
            // Two vertices are set up at 0x1F800048 and 0x1F800050 with X 0 and Y -12 and 12.
            // Their Z halfwords are rewritten for every point.
            c.T9 = psm.ReadU32(c.SP + 0x38u);
            c.V0 = 0xFFFFFFF4u;
            psm.WriteU16(c.T9 + 0x0u, (ushort)0x00000000u);
            c.At = 0x1F800000u;
            psm.WriteU16(c.At + 0x4Au, (ushort)c.V0);
            c.V0 = 0x0000000Cu;
            c.At = 0x1F800000u;
            psm.WriteU16(c.At + 0x50u, (ushort)0x00000000u);
            c.At = 0x1F800000u;
            psm.WriteU16(c.At + 0x52u, (ushort)c.V0);
            c.T1 = psm.ReadU32(c.SP + 0x64u);
            while (true) {
                Interrupts.Poll(c, m);
                // A negative start value skips this chain without consuming any records. Otherwise
                // the entry's three halfwords become the rotation vector, and RotMatrix builds a
                // matrix at 0x1F800020.
                c.V0 = (uint)(short)psm.ReadU16(c.T1 + 0x0u);
                if ((int)c.V0 < 0) {
                    c.A2 = c.V0;
                } else {
                    c.A2 = c.V0;
                    c.T7 = psm.ReadU32(c.SP + 0x30u);
                    c.T8 = psm.ReadU32(c.SP + 0x40u);
                    c.V0 = psm.ReadU16(c.T7 + 0x0u);
                    psm.WriteU16(c.T8 + 0x0u, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.T7 + 0x2u);
                    c.A0 = psm.ReadU32(c.SP + 0x40u);
                    c.S0 = c.S7 + 0x20u;
                    psm.WriteU16(c.T8 + 0x2u, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.T7 + 0x4u);
                    c.A1 = c.S0;
                    psm.WriteU16(c.T8 + 0x4u, (ushort)c.V0);
                    psm.WriteU32(c.SP + 0x60u, c.A2);
                    psm.WriteU32(c.SP + 0x64u, c.T1);
                    c.RA = 0x801BCC38u;
                    SoTN_main.RotMatrix(c, m);
                    c.T4 = psm.ReadU32(c.S0 + 0x0u);
                    c.T5 = psm.ReadU32(c.S0 + 0x4u);
                    // That matrix goes into GTE control registers 16–20. The MvmvaOp calls below
                    // use matrix select 2, so each column of the per-point Y rotation is
                    // multiplied by it, chaining the two rotations.
                    Gte.WriteControl(16, c.T4);
                    Gte.WriteControl(17, c.T5);
                    c.T4 = psm.ReadU32(c.S0 + 0x8u);
                    c.T5 = psm.ReadU32(c.S0 + 0xCu);
                    c.T6 = psm.ReadU32(c.S0 + 0x10u);
                    Gte.WriteControl(18, c.T4);
                    Gte.WriteControl(19, c.T5);
                    Gte.WriteControl(20, c.T6);
                    // S2 counts consecutive negative angles, S4 counts points and S3 walks the
                    // colour bytes. The inner loop runs nine times and yields nine points.
                    c.S2 = 0x00000000u;
                    c.T2 = 0x1F800000u;
                    c.T2 = c.T2 | 0x00000058u;
                    c.S4 = 0x00000000u;
                    c.S3 = psm.ReadU32(c.SP + 0x20u);
                    c.T1 = psm.ReadU32(c.SP + 0x64u);
                    c.A2 = psm.ReadU32(c.SP + 0x60u);
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Multiplying by 0x2AAAAAAB, shifting the high word right by 10 and
                        // subtracting the sign bit is a signed division by 6144 that truncates
                        // toward zero. So S6 = 0x70 - (94*angle)/6144. For angle 0x800,
                        // 192512/6144 = 31 and S6 = 81; for 0x1800, S6 = 18.
                        c.V1 = 0x2AAA0000u;
                        c.V1 = c.V1 | 0x0000AAABu;
                        c.V0 = c.A2 << 16;
                        c.S0 = (uint)((int)c.V0 >> 16);
                        c.V0 = c.S0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.S0;
                        c.V0 = c.V0 << 1;
                        { long mul = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)mul; c.HI = (uint)(mul >> 32); }
                        c.V0 = (uint)((int)c.V0 >> 31);
                        c.V1 = c.HI;
                        c.V1 = (uint)((int)c.V1 >> 10);
                        c.V1 = c.V1 - c.V0;
                        c.V0 = 0x00000070u;
                        c.V0 = c.V0 - c.V1;
                        c.S6 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        // S6 has a floor of 18. It is written negated as both vertices' Z, and it
                        // is also passed to ratan2.
                        c.V0 = (int)c.V0 < 0x12 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            c.S6 = 0x00000012u;
                        }
                        c.A1 = c.S7;
                        c.T9 = psm.ReadU32(c.SP + 0x38u);
                        c.V0 = 0x00000000u - c.S6;
                        psm.WriteU16(c.T9 + 0x4u, (ushort)c.V0);
                        psm.WriteU16(c.T9 + 0xCu, (ushort)c.V0);
                        // Builds an identity matrix (0x1000 on the diagonal) at 0x1F800000, which
                        // RotMatrixY then turns into a Y rotation by the current angle in A0.
                        c.V0 = 0x00001000u;
                        psm.WriteU32(c.S7 + 0x0u, 0x00000000u);
                        psm.WriteU32(c.S7 + 0x4u, 0x00000000u);
                        psm.WriteU32(c.S7 + 0x8u, 0x00000000u);
                        psm.WriteU32(c.S7 + 0xCu, 0x00000000u);
                        psm.WriteU32(c.S7 + 0x10u, 0x00000000u);
                        psm.WriteU16(c.S7 + 0x0u, (ushort)c.V0);
                        psm.WriteU16(c.S7 + 0x8u, (ushort)c.V0);
                        psm.WriteU16(c.S7 + 0x10u, (ushort)c.V0);
                        // A2, T1 and T2 are spilled to the stack around each helper call and
                        // reloaded afterward.
                        psm.WriteU32(c.SP + 0x60u, c.A2);
                        psm.WriteU32(c.SP + 0x64u, c.T1);
                        psm.WriteU32(c.SP + 0x68u, c.T2);
                        c.RA = 0x801BCD20u;
                        SoTN_main.RotMatrixY(c, m);
                        // The three passes each read one column of the 3x3 halfword matrix (row
                        // stride 6 bytes), transform it and write it back. The finished matrix is
                        // then loaded as the rotation in control registers 0–4.
                        c.T4 = psm.ReadU16(c.S7 + 0x0u);
                        c.T5 = psm.ReadU16(c.S7 + 0x6u);
                        c.T6 = psm.ReadU16(c.S7 + 0xCu);
                        Gte.Write(9, c.T4);
                        Gte.Write(10, c.T5);
                        Gte.Write(11, c.T6);
                        Gte.MvmvaOp(12, false, 2, 3, 3);
                        c.T4 = Gte.Read(9);
                        c.T5 = Gte.Read(10);
                        c.T6 = Gte.Read(11);
                        psm.WriteU16(c.S7 + 0x0u, (ushort)c.T4);
                        psm.WriteU16(c.S7 + 0x6u, (ushort)c.T5);
                        psm.WriteU16(c.S7 + 0xCu, (ushort)c.T6);
                        c.V0 = c.S7 + 0x2u;
                        c.T4 = psm.ReadU16(c.V0 + 0x0u);
                        c.T5 = psm.ReadU16(c.V0 + 0x6u);
                        c.T6 = psm.ReadU16(c.V0 + 0xCu);
                        Gte.Write(9, c.T4);
                        Gte.Write(10, c.T5);
                        Gte.Write(11, c.T6);
                        Gte.MvmvaOp(12, false, 2, 3, 3);
                        c.T4 = Gte.Read(9);
                        c.T5 = Gte.Read(10);
                        c.T6 = Gte.Read(11);
                        psm.WriteU16(c.V0 + 0x0u, (ushort)c.T4);
                        psm.WriteU16(c.V0 + 0x6u, (ushort)c.T5);
                        psm.WriteU16(c.V0 + 0xCu, (ushort)c.T6);
                        c.V0 = c.S7 + 0x4u;
                        c.T4 = psm.ReadU16(c.V0 + 0x0u);
                        c.T5 = psm.ReadU16(c.V0 + 0x6u);
                        c.T6 = psm.ReadU16(c.V0 + 0xCu);
                        Gte.Write(9, c.T4);
                        Gte.Write(10, c.T5);
                        Gte.Write(11, c.T6);
                        Gte.MvmvaOp(12, false, 2, 3, 3);
                        c.T4 = Gte.Read(9);
                        c.T5 = Gte.Read(10);
                        c.T6 = Gte.Read(11);
                        psm.WriteU16(c.V0 + 0x0u, (ushort)c.T4);
                        psm.WriteU16(c.V0 + 0x6u, (ushort)c.T5);
                        psm.WriteU16(c.V0 + 0xCu, (ushort)c.T6);
                        c.T4 = psm.ReadU32(c.S7 + 0x0u);
                        c.T5 = psm.ReadU32(c.S7 + 0x4u);
                        Gte.WriteControl(0, c.T4, 0x801BCDE4u);
                        Gte.WriteControl(1, c.T5, 0x801BCDE8u);
                        c.T4 = psm.ReadU32(c.S7 + 0x8u);
                        c.T5 = psm.ReadU32(c.S7 + 0xCu);
                        c.T6 = psm.ReadU32(c.S7 + 0x10u);
                        Gte.WriteControl(2, c.T4, 0x801BCDF8u);
                        Gte.WriteControl(3, c.T5, 0x801BCDFCu);
                        Gte.WriteControl(4, c.T6, 0x801BCE00u);
                        c.T7 = psm.ReadU32(c.SP + 0x38u);
                        Gte.Write(0, psm.ReadU32(c.T7 + 0x0u));
                        Gte.Write(1, psm.ReadU32(c.T7 + 0x4u));
                        Gte.Write(2, psm.ReadU32(c.T7 + 0x8u));
                        Gte.Write(3, psm.ReadU32(c.T7 + 0xCu));
                        // RTPT projects both vertices. Their screen XY words go to 0x1F800058 +
                        // 8*point, and the depth shifted right by 2 goes to 0x1F8000A0 + 4*point.
                        Gte.Rtpt(12, false);
                        c.T2 = psm.ReadU32(c.SP + 0x68u);
                        c.V0 = c.S4 << 3;
                        c.V0 = c.T2 + c.V0;
                        psm.WriteU32(c.V0 + 0x0u, Gte.Read(12));
                        psm.WriteU32(c.V0 + 0x4u, Gte.Read(13));
                        c.T8 = psm.ReadU32(c.SP + 0x28u);
                        c.V0 = c.S4 << 2;
                        c.V0 = c.T8 + c.V0;
                        c.T4 = Gte.Read(19);
                        c.T4 = (uint)((int)c.T4 >> 2);
                        psm.WriteU32(c.V0 + 0x0u, c.T4);
                        c.A2 = psm.ReadU32(c.SP + 0x60u);
                        c.T1 = psm.ReadU32(c.SP + 0x64u);
                        // The colour byte is 0x80 for a non-negative angle, which also resets the
                        // run. For a negative angle it is 0x80 minus 32 for each consecutive
                        // negative point, capped at four: 0x60, 0x40, 0x20, then 0x00.
                        if ((int)c.S0 >= 0) {
                            c.V0 = 0x00000080u;
                            c.S2 = 0x00000000u;
                        } else {
                            c.V0 = 0x00000080u;
                            c.S2 = c.S2 + 1u;
                            c.V0 = c.S2 & 0xFFu;
                            c.V0 = c.V0 < 0x00000005u ? 1u : 0u;
                            if (c.V0 != 0u) {
                                c.V1 = c.S2 & 0xFFu;
                            } else {
                                c.V1 = c.S2 & 0xFFu;
                                c.S2 = 0x00000004u;
                                c.V1 = c.S2 & 0xFFu;
                            }
                            c.V1 = c.V1 << 5;
                            c.V0 = 0xFFFFFF80u;
                            c.V0 = c.V0 - c.V1;
                        }
                        psm.WriteU8(c.S3 + 0x0u, (byte)c.V0);
                        c.A0 = 0x00000010u;
                        c.A1 = c.S6 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        psm.WriteU32(c.SP + 0x60u, c.A2);
                        psm.WriteU32(c.SP + 0x64u, c.T1);
                        psm.WriteU32(c.SP + 0x68u, c.T2);
                        c.RA = 0x801BCEB8u;
                        // The next angle is this one minus ratan2(0x10, S6). When that reaches
                        // 0x1801 or more, the byte just written is forced to 0x60.
                        SoTN_main.ratan2(c, m);
                        c.A2 = psm.ReadU32(c.SP + 0x60u);
                        c.T1 = psm.ReadU32(c.SP + 0x64u);
                        c.T2 = psm.ReadU32(c.SP + 0x68u);
                        c.V0 = c.A2 - c.V0;
                        c.A2 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 0x1801 ? 1u : 0u;
                        if (c.V0 != 0u) {
                            c.S4 = c.S4 + 1u;
                        } else {
                            c.S4 = c.S4 + 1u;
                            c.V0 = 0x00000060u;
                            psm.WriteU8(c.S3 + 0x0u, (byte)c.V0);
                        }
                        c.V0 = (int)c.S4 < 0x9 ? 1u : 0u;
                        if (c.V0 == 0u) { break; }
                        c.S3 = c.S3 + 1u;
                    }
                    c.S3 = c.S3 + 1u;
                    // The second inner loop writes eight records, one for each gap between
                    // consecutive points.
                    c.T2 = 0x1F800000u;
                    c.T2 = c.T2 | 0x00000058u;
                    c.S4 = 0x00000000u;
                    c.A3 = 0x0000008Eu;
                    c.A2 = 0x0000007Fu;
                    c.A0 = 0x1F800000u;
                    c.A0 = c.A0 | 0x00000064u;
                    c.A1 = psm.ReadU32(c.SP + 0x20u);
                    c.T0 = psm.ReadU32(c.SP + 0x28u);
                    while (true) {
                        Interrupts.Poll(c, m);
                        // Each record gets fixed halfwords and bytes. +0x24/+0x0C rise from 0x7F
                        // and +0x30/+0x18 from 0x8E, each by 16 per record.
                        c.V0 = 0x0000001Au;
                        psm.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
                        c.V0 = 0x0000019Fu;
                        psm.WriteU16(c.S1 + 0xEu, (ushort)c.V0);
                        c.V0 = c.A2;
                        psm.WriteU8(c.S1 + 0x24u, (byte)c.V0);
                        psm.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                        c.V0 = c.A3;
                        c.T9 = 0x000000E7u;
                        c.T7 = 0x000000E7u;
                        c.T8 = 0x000000FFu;
                        psm.WriteU8(c.S1 + 0x19u, (byte)c.T9);
                        c.T9 = 0x000000FFu;
                        psm.WriteU8(c.S1 + 0x30u, (byte)c.V0);
                        psm.WriteU8(c.S1 + 0x18u, (byte)c.V0);
                        psm.WriteU8(c.S1 + 0xDu, (byte)c.T7);
                        psm.WriteU8(c.S1 + 0x31u, (byte)c.T8);
                        psm.WriteU8(c.S1 + 0x25u, (byte)c.T9);
                        // The corners are: +0x08 = first XY of point k, +0x14 = first XY of point
                        // k+1, +0x20 = second XY of point k, +0x2C = second XY of point k+1.
                        c.V0 = psm.ReadU32(c.T2 + 0x0u);
                        psm.WriteU32(c.S1 + 0x8u, c.V0);
                        c.V0 = psm.ReadU32(c.A0 - 0x4u);
                        psm.WriteU32(c.S1 + 0x14u, c.V0);
                        c.V0 = psm.ReadU32(c.A0 - 0x8u);
                        psm.WriteU32(c.S1 + 0x20u, c.V0);
                        c.V0 = psm.ReadU32(c.A0 + 0x0u);
                        psm.WriteU32(c.S1 + 0x2Cu, c.V0);
                        // +0x26 is the low halfword of point k's stored depth plus 0x80, and +0x32
                        // is set to 2.
                        c.V1 = psm.ReadU16(c.T0 + 0x0u);
                        c.V0 = 0x00000002u;
                        psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                        c.V1 = c.V1 + 0x80u;
                        psm.WriteU16(c.S1 + 0x26u, (ushort)c.V1);
                        // Per-corner colours are set only when point k+1's colour byte is not
                        // 0x80. Bytes +4..6 come from point k and +0x10..0x12 from point k+1; they
                        // are copied to +0x1C and +0x28, and 0x35 is ORed into +0x32.
                        c.V1 = psm.ReadU8(c.A1 + 0x1u);
                        c.V0 = 0x00000080u;
                        if (c.V1 == c.V0) {
                            c.A0 = c.A0 + 8u;
                        } else {
                            c.A0 = c.A0 + 8u;
                            c.V0 = psm.ReadU8(c.A1 + 0x0u);
                            psm.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                            psm.WriteU8(c.S1 + 0x5u, (byte)c.V0);
                            psm.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                            c.V0 = psm.ReadU32(c.S1 + 0x4u);
                            psm.WriteU32(c.S1 + 0x1Cu, c.V0);
                            c.V0 = psm.ReadU8(c.A1 + 0x1u);
                            psm.WriteU8(c.S1 + 0x12u, (byte)c.V0);
                            psm.WriteU8(c.S1 + 0x11u, (byte)c.V0);
                            psm.WriteU8(c.S1 + 0x10u, (byte)c.V0);
                            c.V0 = psm.ReadU16(c.S1 + 0x32u);
                            c.V1 = psm.ReadU32(c.S1 + 0x10u);
                            c.V0 = c.V0 | 0x00000035u;
                            psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                            psm.WriteU32(c.S1 + 0x28u, c.V1);
                        }
                        // S1 is not reset between chains, so four drawn chains consume 32 records
                        // from the tail in total.
                        c.S1 = psm.ReadU32(c.S1 + 0x0u);
                        c.T2 = c.T2 + 8u;
                        c.A1 = c.A1 + 1u;
                        c.T0 = c.T0 + 4u;
                        c.A3 = c.A3 + 16u;
                        c.S4 = c.S4 + 1u;
                        c.V0 = (int)c.S4 < 0x8 ? 1u : 0u;
                        if (c.V0 == 0u) { break; }
                        c.A2 = c.A2 + 16u;
                    }
                    c.A2 = c.A2 + 16u;
                }
                c.FP = c.FP + 1;
                c.T1 = c.T1 + 2u;
                c.T7 = psm.ReadU32(c.SP + 0x30u);
                c.V0 = (int)c.FP < 0x4 ? 1u : 0u;
                c.T7 = c.T7 + 8u;
                if (c.V0 == 0u) { break; }
                psm.WriteU32(c.SP + 0x30u, c.T7);
            }
            // Every tail record after the last one consumed this frame gets +0x32 = 8.
            psm.WriteU32(c.SP + 0x30u, c.T7);
            if (c.S1 == 0u) {
                c.V0 = 0x00000008u;
            } else {
                c.V0 = 0x00000008u;
                do {
                    Interrupts.Poll(c, m);
                    psm.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                    c.S1 = psm.ReadU32(c.S1 + 0x0u);
                } while (c.S1 != 0u);
            }
            // +0x9C counts down once per animated frame from the 0x40 set during setup. On
            // reaching zero the step becomes 2 and +0x9E is loaded with 0x40 for the render pass's
            // countdown. A zero +0x9C stays zero.
            c.V0 = (uint)(short)psm.ReadU16(c.S5 + 0x9Cu);
            if (c.V0 == 0u) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                psm.WriteU16(c.S5 + 0x9Cu, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u) {
                    c.A0 = 0x00000002u;
                    c.RA = 0x801BD084u;
                    SetStep_st0(c, m);
                    c.V0 = 0x00000040u;
                    psm.WriteU16(c.S5 + 0x9Eu, (ushort)c.V0);
                }
            }
        }
        // Restores the saved registers and pops the 0x98-byte frame in reverse of the prologue.
        c.RA = psm.ReadU32(c.SP + 0x94u);
        c.FP = psm.ReadU32(c.SP + 0x90u);
        c.S7 = psm.ReadU32(c.SP + 0x8Cu);
        c.S6 = psm.ReadU32(c.SP + 0x88u);
        c.S5 = psm.ReadU32(c.SP + 0x84u);
        c.S4 = psm.ReadU32(c.SP + 0x80u);
        c.S3 = psm.ReadU32(c.SP + 0x7Cu);
        c.S2 = psm.ReadU32(c.SP + 0x78u);
        c.S1 = psm.ReadU32(c.SP + 0x74u);
        c.S0 = psm.ReadU32(c.SP + 0x70u);
        c.SP = c.SP + 0x98u;
    }
}
