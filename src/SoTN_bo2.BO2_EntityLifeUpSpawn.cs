/*
 * Runs one frame of a step machine for the entity whose pointer arrives in A0, with the step
 * number held in halfword +44. A table read from memory picks the code for the step: setup, a
 * timer, ring drawing, two sizing paths, a falling path and a final path. The setup step gets a
 * record index through a global function pointer and lays out a chain of 52-byte records linked
 * through word 0. In that chain each drawable record is followed by a parameter record, and the
 * drawing step later walks the chain with the rotate, translate and project geometry calls. The
 * other steps size a square record around the entity's x (+2) and y (+6), and the last step sets
 * fields +38, +40, +48 and +109 from a halfword table and puts the step back to 0. S0–S7, FP and
 * RA are saved in a 232-byte stack frame on entry and restored at the shared exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using static Recompiled.SoTN_bo2;

namespace Recompiled;

public static partial class SoTN_bo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityLifeUpSpawn(CpuContext c, IMemory m) {
        // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
        // InvalidCastException here.
        PSMemory a = (PSMemory)m;
        // Frame layout: offsets 192–228 hold the saved registers, 16–36 hold the fifth and later
        // arguments for RotTransPers4, and 40–168 are scratch vectors, matrices and counters for
        // the geometry calls.
        c.SP = c.SP - 232u;
        a.WriteU32(c.SP + 200u, c.S2);
        // S2 keeps the entity pointer. The setup loops later reuse S2 as an offset counter, and no
        // entity field is read after those loops before the saved S2 is restored.
        c.S2 = c.A0;
        a.WriteU32(c.SP + 228u, c.RA);
        a.WriteU32(c.SP + 224u, c.FP);
        a.WriteU32(c.SP + 220u, c.S7);
        a.WriteU32(c.SP + 216u, c.S6);
        a.WriteU32(c.SP + 212u, c.S5);
        a.WriteU32(c.SP + 208u, c.S4);
        a.WriteU32(c.SP + 204u, c.S3);
        a.WriteU32(c.SP + 196u, c.S1);
        a.WriteU32(c.SP + 192u, c.S0);
        c.V1 = a.ReadU16(c.S2 + 44u);
        // Only steps 0–6 have table entries; a step of 7 or more goes straight to the register
        // restore.
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // Entry address is table base + step × 4; for example, step 3 reads the word 12 bytes
            // past step 0's. The switch maps each known entry value to its label.
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 8576u);
            switch (c.V0) {
                case 2149265272u: goto L0;
                case 2149265888u: goto L1;
                case 2149265964u: goto L2;
                case 2149266756u: goto L4;
                case 2149266892u: goto L5;
                case 2149267036u: goto L8;
                case 2149267084u: goto L9;
            }
            // An entry that matches none of the known targets is run through Dispatcher.Call
            // instead.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup step. It initialises the entity from a fixed block, then calls the function
            // pointer stored at a fixed global address with A0 = 4 and A1 = 385.
            L0: ;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1256u;
            c.RA = 2149265288u;
            BO2_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2u;
            a.WriteU16(c.S2 + 84u, (ushort)c.V0);
            a.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14368u);
            c.A1 = 385u;
            c.RA = 2149265324u;
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from its low 16 bits. A result of -1 sets the step to 6
            // and ends the frame without touching any record.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.V0 = 6u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                goto L12;
            }
            // This multiplies the index by 52 using shifts and adds: 3i, 12i, 13i, then 52i. Index
            // 2 gives 104, so S1 is that slot in an array of 52-byte records at a fixed base.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100, where the L8 path reads it back for its call. The first
            // record is kept at +128 for the sizing code, and bit 23 of flags word +52 is set.
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 128u, c.S1);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            // This first record is the square drawn around the entity. Its byte and halfword
            // fields are set once here; the sizing code at L7 rewrites only its corner
            // coordinates.
            c.V0 = 26u;
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 415u;
            a.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            a.WriteU8(c.S1 + 48u, (byte)c.V0);
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 192u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            a.WriteU8(c.S1 + 13u, (byte)c.V0);
            c.V0 = 255u;
            a.WriteU8(c.S1 + 36u, (byte)0);
            a.WriteU8(c.S1 + 12u, (byte)0);
            a.WriteU8(c.S1 + 49u, (byte)c.V0);
            a.WriteU8(c.S1 + 37u, (byte)c.V0);
            // Corners live as coordinate pairs at +8/+10, +20/+22, +32/+34 and +44/+46. Their
            // first halves start at the entity's x.
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.S0 = 0u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            a.WriteU16(c.S1 + 32u, (ushort)c.V0);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            a.WriteU16(c.S1 + 8u, (ushort)c.V0);
            // The second halves are also taken from +2. The sizing code replaces all eight values
            // with x ± h and y ± h the first time it runs.
            c.V1 = a.ReadU16(c.S2 + 2u);
            c.V0 = 192u;
            a.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 51u;
            a.WriteU16(c.S1 + 50u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            a.WriteU16(c.S1 + 34u, (ushort)c.V1);
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            // Word 0 links each record to the next. The entity keeps the second record at +124 as
            // the head of the chain that the drawing step walks.
            c.S1 = a.ReadU32(c.S1);
            // S3 = 32 is the byte written to the four +4/+16/+28/+40 slots of every drawable
            // record below.
            c.S3 = 32u;
            a.WriteU32(c.S2 + 124u, c.S1);
            // There are three nested loops: 8 outer × 3 middle × 8 inner = 192 inner passes. S2
            // restarts at 0 on each outer pass and gains 1344 per middle pass, so S4 is 0, 1344 or
            // 2688.
            c.S6 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.S2 = 0u;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.S5 = 0u;
                    c.S4 = c.S2;
                    do {
                        Interrupts.Poll(c, m);
                        c.A0 = c.S1;
                        c.RA = 2149265564u;
                        // BO2_UnkPolyFunc2 runs on the drawable record first, and the fields
                        // written next override whatever it set.
                        BO2_UnkPolyFunc2(c, m);
                        // V1 is the parameter record linked from the drawable record. Each inner
                        // pass configures that pair.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 26u;
                        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        a.WriteU16(c.S1 + 14u, (ushort)c.V0);
                        c.V0 = 16u;
                        a.WriteU8(c.S1 + 48u, (byte)c.V0);
                        a.WriteU8(c.S1 + 24u, (byte)c.V0);
                        c.V0 = 80u;
                        a.WriteU8(c.S1 + 25u, (byte)c.V0);
                        a.WriteU8(c.S1 + 13u, (byte)c.V0);
                        c.V0 = 96u;
                        a.WriteU8(c.S1 + 49u, (byte)c.V0);
                        a.WriteU8(c.S1 + 37u, (byte)c.V0);
                        // Parameter record fields: +32 and +34 are scale set to 4096, +26 is pass
                        // × 512 (pass 3 gives 1536), +46 is the S4 offset and +20 = 128 is a
                        // starting distance.
                        c.V0 = 4096u;
                        a.WriteU8(c.S1 + 36u, (byte)0);
                        a.WriteU8(c.S1 + 12u, (byte)0);
                        a.WriteU8(c.S1 + 40u, (byte)c.S3);
                        a.WriteU8(c.S1 + 28u, (byte)c.S3);
                        a.WriteU8(c.S1 + 16u, (byte)c.S3);
                        a.WriteU8(c.S1 + 4u, (byte)c.S3);
                        a.WriteU8(c.S1 + 41u, (byte)0);
                        a.WriteU8(c.S1 + 29u, (byte)0);
                        a.WriteU8(c.S1 + 17u, (byte)0);
                        a.WriteU8(c.S1 + 5u, (byte)0);
                        a.WriteU8(c.S1 + 42u, (byte)0);
                        a.WriteU8(c.S1 + 30u, (byte)0);
                        a.WriteU8(c.S1 + 18u, (byte)0);
                        a.WriteU8(c.S1 + 6u, (byte)0);
                        a.WriteU16(c.V1 + 34u, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = c.S5 << 9;
                        a.WriteU16(c.V1 + 26u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 44u, (ushort)0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 46u, (ushort)c.S4);
                        c.V1 = a.ReadU32(c.S1);
                        // As a signed 32-bit value this is -327680, which is -5.0 in the 16.16
                        // form that the drawing step uses for +20/+22. Each ring's distance
                        // therefore starts at 128.0 and shrinks.
                        c.V0 = 4294639616u;
                        a.WriteU32(c.V1 + 12u, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU32(c.V0 + 16u, 0u);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = 128u;
                        a.WriteU16(c.V1 + 20u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        a.WriteU16(c.V0 + 10u, (ushort)0);
                        c.V0 = 192u;
                        a.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = 115u;
                        a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        // The pass steps two links. Bit 1 of the parameter record's +50 is cleared
                        // (mask 65533), then S1 moves past it to the next drawable record.
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.S1 + 50u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 & 65533u;
                        a.WriteU16(c.S1 + 50u, (ushort)c.V0);
                        c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    // The break skips the in-loop add of 1344, but the add after the middle loop
                    // supplies it. Each middle pass therefore advances S2 exactly once.
                    c.S6 = c.S6 + 1u;
                    c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S2 = c.S2 + 1344u;
                }
                c.S2 = c.S2 + 1344u;
                c.S0 = c.S0 + 1u;
                c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S6 = 0u;
            }
            // After all 192 passes, a second global function pointer is called with A0 = 2002, and
            // the frame ends.
            c.S6 = 0u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 2002u;
            c.RA = 2149265880u;
            Dispatcher.Call(c, m, c.V0);
            goto L12;
            // Timer step. +134 counts down, and when it is found at 0 it is reset to 2 and the
            // ring count +136 rises. Starting at 0/0, the frames give +134 = 1, 0, 1, 0 while +136
            // becomes 1, 1, 2, 2.
            L1: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 134u);
            if (c.V0 != 0u) {
                c.V1 = 2u;
            } else {
                c.V1 = 2u;
                c.V0 = a.ReadU16(c.S2 + 136u);
                a.WriteU16(c.S2 + 134u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 134u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.V0 = c.V0 - 1u;
            c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
            // Once +136 reaches 8 it is clamped to 7 and the step advances. This keeps the ring
            // loop below at no more than 8 rings (+136 + 1).
            if (c.V1 != 0u) {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 7u;
                a.WriteU16(c.S2 + 136u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // Drawing step, also reached by falling through from the timer step. A screen distance
            // of 512 and an offset at the entity's x and y make projections land around the
            // entity; later lines subtract x and y back out.
            L2: ;
            c.A0 = 512u;
            c.RA = 2149265972u;
            SoTN_main.SetGeomScreen(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.S6 = 0u;
            // SP+160 counts the rings whose distance is below 8 this frame.
            a.WriteU32(c.SP + 160u, 0u);
            c.RA = 2149265992u;
            SoTN_main.SetGeomOffset(c, m);
            // The ring count is +136 + 1. A value of 0 or less skips the drawing, but the square
            // sizing after it still runs.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
            c.S1 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            if ((int)c.V0 <= 0) {
                c.T0 = c.SP + 96u;
            } else {
                // S3 is the matrix buffer at SP+112. SP+168 keeps the address of the vector at
                // SP+96, which is passed to both TransMatrix and ScaleMatrix.
                c.T0 = c.SP + 96u;
                c.S3 = c.SP + 112u;
                a.WriteU32(c.SP + 168u, c.T0);
                do {
                    Interrupts.Poll(c, m);
                    // Distance is a 16.16 value: high half +20, low half +22 (sign-extended before
                    // the add), plus velocity +12. For example, 128.0 + (-5.0) gives 123.0, stored
                    // as 123 in +20 and 0 in +22.
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V1 + 20u);
                    c.A0 = (uint)(short)a.ReadU16(c.V1 + 22u);
                    c.A1 = a.ReadU32(c.V1 + 12u);
                    c.V0 = c.V0 << 16;
                    c.S4 = c.A0 + c.V0;
                    c.S4 = c.S4 + c.A1;
                    a.WriteU16(c.V1 + 22u, (ushort)c.S4);
                    c.V0 = a.ReadU32(c.S1);
                    c.V1 = (uint)((int)c.S4 >> 16);
                    a.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    c.A1 = a.ReadU32(c.S1);
                    c.A0 = a.ReadU32(c.A1 + 12u);
                    // While the velocity is below -16384 it gains 14336. Starting at -327680 it
                    // takes 22 frames to reach -12288, after which it stays there and the distance
                    // keeps falling by that amount.
                    c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.S4 = c.V1;
                    } else {
                        c.S4 = c.V1;
                        c.V0 = c.A0 + 14336u;
                        a.WriteU32(c.A1 + 12u, c.V0);
                    }
                    c.V0 = a.ReadU32(c.S1);
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 20u);
                    c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                    // A ring below distance 8 is retired, and this repeats every frame it stays
                    // there. The count rises, square size +132 grows by 4, and 48 records get +50
                    // = 8.
                    if (c.V0 == 0u) {
                        c.V1 = 8u;
                    } else {
                        c.V1 = 8u;
                        c.T0 = a.ReadU32(c.SP + 160u);
                        c.T0 = c.T0 + 1u;
                        a.WriteU32(c.SP + 160u, c.T0);
                        c.V0 = a.ReadU16(c.S2 + 132u);
                        c.S0 = 47u;
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                        // This walks a fixed 52-byte stride rather than the links. S1 ends 48 × 52
                        // = 2496 bytes further on, so the ring's 48 records must sit contiguously
                        // for the next ring to be found.
                        while (true) {
                            Interrupts.Poll(c, m);
                            a.WriteU16(c.S1 + 50u, (ushort)c.V1);
                            c.S0 = c.S0 - 1u;
                            if ((int)c.S0 < 0) {
                                break;
                            }
                            c.S1 = c.S1 + 52u;
                        }
                        c.S1 = c.S1 + 52u;
                        goto L3;
                    }
                    // Each live ring draws 24 segments. FP and S7 point to the interpolation and
                    // flag outputs at SP+152 and SP+156, which both projection calls share.
                    c.S5 = 0u;
                    c.FP = c.SP + 152u;
                    c.S7 = c.SP + 156u;
                    do {
                        Interrupts.Poll(c, m);
                        // The rotation vector comes from the parameter record, with x = +44, y =
                        // +46 and z = +26. It is built at SP+88 and turned into a matrix at S3.
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 44u);
                        a.WriteU16(c.SP + 88u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V0 + 46u);
                        a.WriteU16(c.SP + 90u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A0 = c.SP + 88u;
                        c.V0 = a.ReadU16(c.V0 + 26u);
                        c.A1 = c.S3;
                        a.WriteU16(c.SP + 92u, (ushort)c.V0);
                        c.RA = 2149266264u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = c.S3;
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V0 = 512u;
                        // Translation (0, 0, 512) places the segment at the screen distance set
                        // above.
                        a.WriteU32(c.SP + 96u, 0u);
                        a.WriteU32(c.SP + 100u, 0u);
                        a.WriteU32(c.SP + 104u, c.V0);
                        c.RA = 2149266292u;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149266300u;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149266308u;
                        SoTN_main.SetTransMatrix(c, m);
                        c.A0 = c.SP + 144u;
                        c.A1 = c.SP + 80u;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        // This projects the point (distance, 0, 0). The screen result lands at
                        // SP+80/82, and the return value in V0 is kept in S0 for the next
                        // transform's depth.
                        a.WriteU16(c.SP + 144u, (ushort)c.S4);
                        a.WriteU16(c.SP + 146u, (ushort)0);
                        a.WriteU16(c.SP + 148u, (ushort)0);
                        c.RA = 2149266340u;
                        SoTN_main.RotTransPers(c, m);
                        // The second transform starts from a fixed rotation vector at a global
                        // address.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 6216u;
                        c.A1 = c.S3;
                        c.S0 = c.V0;
                        c.RA = 2149266360u;
                        SoTN_main.RotMatrix(c, m);
                        // The translation is the projected point relative to the entity, with
                        // depth equal to the first projection's low 16 bits × 4. For example,
                        // screen (170, 90), entity (160, 100) and a result of 100 give (10, -10,
                        // 400).
                        c.A0 = c.S3;
                        c.S0 = c.S0 << 16;
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 80u);
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 2u);
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 96u, c.V0);
                        c.V0 = (uint)(short)a.ReadU16(c.SP + 82u);
                        c.V1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                        c.S0 = (uint)((int)c.S0 >> 14);
                        a.WriteU32(c.SP + 104u, c.S0);
                        c.V0 = c.V0 - c.V1;
                        a.WriteU32(c.SP + 100u, c.V0);
                        c.RA = 2149266416u;
                        SoTN_main.TransMatrix(c, m);
                        // ScaleMatrix uses (+32, +34, 4096) from the parameter record, where 4096
                        // is 1.0 in the fixed-point scale.
                        c.V0 = a.ReadU32(c.S1);
                        c.V0 = (uint)(short)a.ReadU16(c.V0 + 32u);
                        c.A0 = c.S3;
                        a.WriteU32(c.SP + 96u, c.V0);
                        c.V0 = a.ReadU32(c.S1);
                        c.A1 = a.ReadU32(c.SP + 168u);
                        c.V1 = (uint)(short)a.ReadU16(c.V0 + 34u);
                        c.V0 = 4096u;
                        a.WriteU32(c.SP + 104u, c.V0);
                        a.WriteU32(c.SP + 100u, c.V1);
                        c.RA = 2149266464u;
                        SoTN_main.ScaleMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149266472u;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S3;
                        c.RA = 2149266480u;
                        SoTN_main.SetTransMatrix(c, m);
                        // RotTransPers4 projects four fixed vertices into the drawable record's
                        // corner slots at +8, +20, +32 and +44. The stack slots at SP+16–36 carry
                        // those four destinations plus the two shared outputs, in call order.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 6140u;
                        c.A1 = 2149056512u;
                        c.A1 = c.A1 + 6148u;
                        c.A2 = 2149056512u;
                        c.A2 = c.A2 + 6156u;
                        c.A3 = 2149056512u;
                        c.A3 = c.A3 + 6164u;
                        c.V0 = c.S1 + 8u;
                        a.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = c.S1 + 20u;
                        a.WriteU32(c.SP + 20u, c.V0);
                        c.V0 = c.S1 + 32u;
                        a.WriteU32(c.SP + 24u, c.V0);
                        c.V0 = c.S1 + 44u;
                        a.WriteU32(c.SP + 28u, c.V0);
                        a.WriteU32(c.SP + 32u, c.FP);
                        a.WriteU32(c.SP + 36u, c.S7);
                        c.RA = 2149266556u;
                        SoTN_main.RotTransPers4(c, m);
                        // This animates the parameter record: both scales become +34 − 16, the z
                        // angle gains 8, the x angle gains 16 and the y angle gains 32 per frame.
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 34u);
                        c.V0 = c.V0 - 16u;
                        a.WriteU16(c.V1 + 34u, (ushort)c.V0);
                        a.WriteU16(c.V1 + 32u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 26u);
                        c.V0 = c.V0 + 8u;
                        a.WriteU16(c.V1 + 26u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 44u);
                        c.V0 = c.V0 + 16u;
                        a.WriteU16(c.V1 + 44u, (ushort)c.V0);
                        c.V1 = a.ReadU32(c.S1);
                        c.V0 = a.ReadU16(c.V1 + 46u);
                        c.S5 = c.S5 + 1u;
                        c.V0 = c.V0 + 32u;
                        a.WriteU16(c.V1 + 46u, (ushort)c.V0);
                        // Two hops again: past the parameter record to the next segment's drawable
                        // record.
                        c.S1 = a.ReadU32(c.S1);
                        c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    } while (c.V0 != 0u);
                    L3: ;
                    // The ring limit is re-read from +136 on every ring.
                    c.V0 = (uint)(short)a.ReadU16(c.S2 + 136u);
                    c.S6 = c.S6 + 1u;
                    c.V0 = c.V0 + 1u;
                    c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // The step advances only when exactly 8 rings were retired this frame.
            c.T0 = a.ReadU32(c.SP + 160u);
            c.V0 = 8u;
            if (c.T0 == c.V0) {
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
            // The square half-size comes from +132. On this path, values of 257 and above are
            // replaced by 224.
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            goto L7;
            // Falling step. func_801AAE3C runs, then velocity +12 grows by 8192.
            L4: ;
            c.RA = 2149266764u;
            func_801AAE3C(c, m);
            // A global function pointer is called with A0 = x, A1 = (y + 4) sign-extended from 16
            // bits, A2 = a result buffer at SP+40 and A3 = 0.
            c.A2 = c.SP + 40u;
            c.A3 = 0u;
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = a.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + 8192u;
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149266820u;
            Dispatcher.Call(c, m, c.V0);
            // When bit 0 of the first result word is set, the velocity is zeroed, y gains the
            // halfword at SP+64 and +132 drops by 1. If +132's low 16 bits reach 0, the step
            // becomes 5 and the frame ends; otherwise control falls into L5.
            c.V0 = a.ReadU32(c.SP + 40u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 6u);
                a.WriteU32(c.S2 + 12u, 0u);
                c.A0 = a.ReadU16(c.SP + 64u);
                c.V1 = a.ReadU16(c.S2 + 132u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                if (c.V1 != 0u) {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    c.V0 = 5u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    goto L12;
                }
            }
            // This shrinks the half-size by 32 while it is positive. At 0 or below it is set to 16
            // and the step is set to 5; for example, 100 → 68 → 36 → 4 → -28, then 16.
            L5: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            if ((int)c.V0 <= 0) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 32u;
                a.WriteU16(c.S2 + 132u, (ushort)c.V0);
                goto L6;
            }
            c.V0 = 16u;
            a.WriteU16(c.S2 + 132u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            // The half-size is saved to SP+152. On this path, values of 225 and above are replaced
            // by 224.
            L6: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 132u);
            c.S1 = a.ReadU32(c.S2 + 128u);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 2u);
            a.WriteU32(c.SP + 152u, c.V0);
            c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
            // Both sizing paths meet here with V0 holding their range test.
            L7: ;
            if (c.V0 != 0u) {
                c.V0 = 224u;
            } else {
                c.V0 = 224u;
                a.WriteU32(c.SP + 152u, c.V0);
            }
            // The corners become x ± h and y ± h: +8/+10 is (x-h, y-h), +20/+22 is (x+h, y-h),
            // +32/+34 is (x-h, y+h) and +44/+46 is (x+h, y+h). With x = 128, y = 100 and h = 16,
            // this spans 112–144 by 84–116.
            c.V0 = a.ReadU16(c.SP + 152u);
            c.V1 = c.S4 - c.V0;
            c.A0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 32u, (ushort)c.V1);
            a.WriteU16(c.S1 + 8u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.A0);
            a.WriteU16(c.S1 + 20u, (ushort)c.A0);
            c.S4 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = c.S4 - c.V0;
            c.V0 = c.V0 + c.S4;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            a.WriteU16(c.S1 + 10u, (ushort)c.V1);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            a.WriteU16(c.S1 + 34u, (ushort)c.V0);
            goto L12;
            // The index saved at +100 is passed to a function pointer at another fixed global
            // address. Then the step advances, 4 is subtracted from y, and control falls into L9.
            L8: ;
            c.A0 = a.ReadU32(c.S2 + 100u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 2149267060u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)c.V1);
            L9: ;
            // A value of +48 below 17 indexes a halfword table at a fixed base + 6172, with the
            // entry offset equal to 2 × value.
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.V1 << 1;
            } else {
                // For +48 of 17 or more, a global word decides. If it is nonzero, +48 becomes 23,
                // +38 becomes 3 and +40 one fixed address, and the code joins L11; the final +48
                // is 23 | 32768 = 32791.
                c.V0 = c.V1 << 1;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13920u);
                if (c.V0 == 0u) {
                    c.V1 = 23u;
                } else {
                    c.V1 = 23u;
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    a.WriteU16(c.S2 + 48u, (ushort)c.V1);
                    c.V1 = a.ReadU16(c.S2 + 48u);
                    c.V0 = 3u;
                    a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                    c.V0 = 2149253120u;
                    c.V0 = c.V0 - 15192u;
                    a.WriteU32(c.S2 + 40u, c.V0);
                    c.V0 = 16u;
                    a.WriteU16(c.S2 + 82u, (ushort)0);
                    a.WriteU16(c.S2 + 80u, (ushort)0);
                    goto L11;
                }
                // If that global is zero, +38 = 11 and +40 takes another address. +48 is replaced
                // by the table entry at its current value, without bit 15, and the step goes back
                // to 0.
                c.V0 = 11u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 10412u;
                a.WriteU32(c.S2 + 40u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.V1 = 16u;
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                a.WriteU8(c.S2 + 109u, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 6172u);
                a.WriteU16(c.S2 + 44u, (ushort)0);
                a.WriteU16(c.S2 + 48u, (ushort)c.V0);
                goto L12;
            }
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 6172u);
            // The table value is split on its low 12 bits. Below 128 it keeps +38 = 3; 128 and up
            // subtracts 128 and uses +38 = 10 with a third address. For example, 130 gives 2 with
            // +38 = 10, and 5 gives +38 = 3.
            c.V1 = c.V0 & 4095u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V0);
            c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                a.WriteU16(c.S2 + 38u, (ushort)c.V0);
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 15192u;
                a.WriteU32(c.S2 + 40u, c.V0);
                a.WriteU16(c.S2 + 82u, (ushort)0);
                a.WriteU16(c.S2 + 80u, (ushort)0);
                goto L10;
            }
            c.V1 = c.V1 - 128u;
            c.V0 = 10u;
            a.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 2149253120u;
            c.V0 = c.V0 - 12612u;
            a.WriteU32(c.S2 + 40u, c.V0);
            L10: ;
            // The masked index is stored and then read back. It is ORed with 32768 below, so 2
            // ends as 32770.
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 16u;
            L11: ;
            // Every path into L11 sets byte +109 to 16 and puts the step back to 0.
            a.WriteU8(c.S2 + 109u, (byte)c.V0);
            a.WriteU16(c.S2 + 44u, (ushort)0);
            c.V1 = c.V1 | 32768u;
            a.WriteU16(c.S2 + 48u, (ushort)c.V1);
        }
        // Shared exit, reached by every goto L12 and by steps of 7 or more. It restores the saved
        // registers from the frame and releases its 232 bytes.
        L12: ;
        c.RA = a.ReadU32(c.SP + 228u);
        c.FP = a.ReadU32(c.SP + 224u);
        c.S7 = a.ReadU32(c.SP + 220u);
        c.S6 = a.ReadU32(c.SP + 216u);
        c.S5 = a.ReadU32(c.SP + 212u);
        c.S4 = a.ReadU32(c.SP + 208u);
        c.S3 = a.ReadU32(c.SP + 204u);
        c.S2 = a.ReadU32(c.SP + 200u);
        c.S1 = a.ReadU32(c.SP + 196u);
        c.S0 = a.ReadU32(c.SP + 192u);
        c.SP = c.SP + 232u;
    }
}
