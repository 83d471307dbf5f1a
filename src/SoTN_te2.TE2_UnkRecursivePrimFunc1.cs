/*
 * Splits one quad into a 3×3 grid of positions and texture coordinates, cuts the grid into four
 * sub-quads, and then either writes each sub-quad into a linked chain of output primitives or
 * recurses on it with one less depth. Positions come in as four 8-byte corner vertices, each with
 * three signed 16-bit components. The UVs come from a 0x34-byte source primitive. Both grids are
 * filled by averaging neighbouring slots inside a scratch area that the caller supplies. For each
 * sub-quad, RotTransPers4 is called on its grid vertices, and the working primitive is copied into
 * the next free output node; that node's first word is kept as the link to the node after it. The
 * return value is the next unused node, or 0 once the chain runs out or if it was empty on entry,
 * and recursive calls hand that value back so nodes are used in order.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static unsafe partial class SoTN_te2
    {
        /// <summary>
        /// A0–A3 point to the four corner vertices. Once the 128-byte frame is reserved, the
        /// caller's argument slots at SP+0x90, 0x94, 0x98 and 0x9C hold the source primitive, the
        /// depth, the first output node and the scratch area. Each level uses 0x90 bytes of
        /// scratch: the working primitive at +0, the position grid at +0x34 and the UV grid at
        /// +0x7C. Everything from +0x90 onward is passed to the next depth, so depth d needs 0x90·d
        /// bytes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TE2_UnkRecursivePrimFunc1(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The frame holds outgoing call arguments at 0x10–0x24, the two extra result words at
            // 0x28/0x2C, the pass counter at 0x30, spilled pointers at 0x38–0x50, and saved
            // registers at 0x58–0x7C.
            c.SP = c.SP - 128u;
            c.T0 = c.A0;
            c.T3 = ps.ReadU32(c.SP + 152u);
            c.T4 = ps.ReadU32(c.SP + 156u);
            c.T5 = ps.ReadU32(c.SP + 144u);
            c.T1 = c.A1;
            ps.WriteU32(c.SP + 124u, c.RA);
            ps.WriteU32(c.SP + 120u, c.FP);
            ps.WriteU32(c.SP + 116u, c.S7);
            ps.WriteU32(c.SP + 112u, c.S6);
            ps.WriteU32(c.SP + 108u, c.S5);
            ps.WriteU32(c.SP + 104u, c.S4);
            ps.WriteU32(c.SP + 100u, c.S3);
            ps.WriteU32(c.SP + 96u, c.S2);
            ps.WriteU32(c.SP + 92u, c.S1);
            // With a null output chain nothing can be emitted, so the function returns 0 at once
            // without touching the scratch area.
            if (c.T3 == 0) {
                ps.WriteU32(c.SP + 88u, c.S0);
                goto L1;
            }
            ps.WriteU32(c.SP + 88u, c.S0);
            c.T2 = c.T4;
            c.T4 = c.T4 + 0x34u;
            c.S5 = c.T4;
            c.T4 = c.T4 + 0x48u;
            // Copies the four corner vertices, eight bytes each, into slots 0, 2, 6 and 8 (offsets
            // 0x0, 0x10, 0x30, 0x40) of a 3×3 grid with an 8-byte stride. The copy goes word by
            // word through left/right pairs, so the inputs need not be aligned.
            c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 0x3u);
            c.V0 = ps.ReadWordRight(c.V0, c.T0);
            c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 0x7u);
            c.V1 = ps.ReadWordRight(c.V1, c.T0 + 0x4u);
            ps.WriteWordLeft(c.S5 + 0x3u, c.V0);
            ps.WriteWordRight(c.S5, c.V0);
            ps.WriteWordLeft(c.S5 + 0x7u, c.V1);
            ps.WriteWordRight(c.S5 + 0x4u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 0x3u);
            c.V0 = ps.ReadWordRight(c.V0, c.T1);
            c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 0x7u);
            c.V1 = ps.ReadWordRight(c.V1, c.T1 + 0x4u);
            ps.WriteWordLeft(c.S5 + 0x13u, c.V0);
            ps.WriteWordRight(c.S5 + 0x10u, c.V0);
            ps.WriteWordLeft(c.S5 + 0x17u, c.V1);
            ps.WriteWordRight(c.S5 + 0x14u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 0x3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A2);
            c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 0x7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A2 + 0x4u);
            ps.WriteWordLeft(c.S5 + 0x33u, c.V0);
            ps.WriteWordRight(c.S5 + 0x30u, c.V0);
            ps.WriteWordLeft(c.S5 + 0x37u, c.V1);
            ps.WriteWordRight(c.S5 + 0x34u, c.V1);
            c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 0x3u);
            c.V0 = ps.ReadWordRight(c.V0, c.A3);
            c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 0x7u);
            c.V1 = ps.ReadWordRight(c.V1, c.A3 + 0x4u);
            ps.WriteWordLeft(c.S5 + 0x43u, c.V0);
            ps.WriteWordRight(c.S5 + 0x40u, c.V0);
            ps.WriteWordLeft(c.S5 + 0x47u, c.V1);
            ps.WriteWordRight(c.S5 + 0x44u, c.V1);
            // S6 is the UV grid, and T4 is the scratch that goes to the next depth. A2/A3/T0 are
            // set up for the later copy of the source primitive (T0 = source + 0x30 is where that
            // loop stops).
            c.S6 = c.T4;
            c.T4 = c.T4 + 0x14u;
            c.A3 = c.T2;
            c.A2 = c.T5;
            c.T0 = c.A2 + 0x30u;
            // Fills the edge slots with rounded midpoints (a+b+1)>>1 of each signed 16-bit
            // component: slot 1 from 0 and 2, slot 7 from 6 and 8, slot 3 from 0 and 6. For
            // example, x values -3 and 4 give (1+1)>>1 = 1, and 5 and 6 give 12>>1 = 6.
            c.V0 = (uint)(short)ps.ReadU16(c.S5);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x10u);
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x12u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x8u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x14u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0xAu, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x30u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x40u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0xCu, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x32u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x42u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x38u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x34u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x44u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x3Au, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x30u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x3Cu, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x32u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x18u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x4u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x34u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x1Au, (ushort)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x1Cu, (ushort)c.V0);
            // Slot 5 (0x28) is averaged from slots 2 and 8. The centre slot 4 (0x20) then averages
            // slots 3 and 5, so it must come after both.
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x10u);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x40u);
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x42u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x12u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x28u, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x14u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x44u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x2Au, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x18u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x28u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x2Cu, (ushort)c.V0);
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x2Au);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = (uint)(short)ps.ReadU16(c.S5 + 0x1Au);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU16(c.S5 + 0x20u, (ushort)c.V1);
            c.V1 = (uint)(short)ps.ReadU16(c.S5 + 0x2Cu);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 0x1u;
            c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0x1Cu);
            c.A0 = (uint)((int)c.A0 >> 1);
            ps.WriteU16(c.S5 + 0x22u, (ushort)c.A0);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU16(c.S5 + 0x24u, (ushort)c.V0);
            // Copies the corner u,v byte pairs from source offsets 0xC, 0x18, 0x24 and 0x30 into
            // UV-grid slots 0, 2, 6 and 8, which have a 2-byte stride. The sign extension is
            // dropped again by the byte stores.
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0xCu);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0xDu);
            ps.WriteU8(c.S6, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x1u, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x18u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x19u);
            ps.WriteU8(c.S6 + 0x4u, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x5u, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x24u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x25u);
            ps.WriteU8(c.S6 + 0xCu, (byte)c.V0);
            ps.WriteU8(c.S6 + 0xDu, (byte)c.V1);
            c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x30u);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 0x31u);
            ps.WriteU8(c.S6 + 0x10u, (byte)c.V0);
            ps.WriteU8(c.S6 + 0x11u, (byte)c.V1);
            // UV midpoints use the same slot pairing and (a+b+1)>>1 rounding as the positions, but
            // on unsigned bytes: u values 10 and 13 give 24>>1 = 12. The centre pair at S6+8
            // averages slots 3 and 5, so it is computed last.
            c.V0 = ps.ReadU8(c.S6);
            c.V1 = ps.ReadU8(c.S6 + 0x4u);
            c.A0 = ps.ReadU8(c.S6 + 0x5u);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = ps.ReadU8(c.S6 + 0x1u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x2u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0xCu);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0x10u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x3u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xEu, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0xDu);
            c.V1 = ps.ReadU8(c.S6 + 0x11u);
            c.A0 = ps.ReadU8(c.S6 + 0xCu);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 0x1u;
            c.V1 = ps.ReadU8(c.S6);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xFu, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0x1u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0xDu);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x6u, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S6 + 0x4u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0x10u);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x7u, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0x5u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0x11u);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0xAu, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S6 + 0x6u);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0xAu);
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0xBu, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S6 + 0x7u);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + 0x1u;
            c.A0 = ps.ReadU8(c.S6 + 0xBu);
            c.V1 = (uint)((int)c.V1 >> 1);
            ps.WriteU8(c.S6 + 0x8u, (byte)c.V1);
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + 0x1u;
            c.V0 = (uint)((int)c.V0 >> 1);
            ps.WriteU8(c.S6 + 0x9u, (byte)c.V0);
            // Copies the 0x34-byte source primitive into the working primitive at the scratch base
            // in three 16-byte steps plus one final word. Any field not rewritten later therefore
            // carries over into every sub-quad.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 0x4u);
                c.A0 = ps.ReadU32(c.A2 + 0x8u);
                c.A1 = ps.ReadU32(c.A2 + 0xCu);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 0x4u, c.V1);
                ps.WriteU32(c.A3 + 0x8u, c.A0);
                ps.WriteU32(c.A3 + 0xCu, c.A1);
                c.A2 = c.A2 + 0x10u;
                if (c.A2 == c.T0) {
                    break;
                }
                c.A3 = c.A3 + 0x10u;
            }
            c.A3 = c.A3 + 0x10u;
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
            // S4 walks a table that holds four signed 16-bit grid-slot indices per sub-quad. It
            // advances 8 bytes per pass and is never reset, so the four passes read four
            // consecutive entries. SP+0x30 counts the passes, and SP+0x38 stores the end address
            // used by the output copy loop.
            c.S4 = 2149056512u;
            c.S4 = c.S4 + 0x17A4u;
            ps.WriteU32(c.SP + 0x30u, 0u);
            c.T6 = c.T2 + 0x30u;
            ps.WriteU32(c.SP + 0x38u, c.T6);
            L0:
            Interrupts.Poll(c, m);
            c.S0 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2u;
            c.S1 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2u;
            c.S2 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2u;
            c.S3 = (uint)(short)ps.ReadU16(c.S4);
            c.S4 = c.S4 + 0x2u;
            // These are the outgoing stack arguments for RotTransPers4: four result addresses at
            // working-primitive offsets 0x8, 0x14, 0x20 and 0x2C, then the addresses of the words
            // at SP+0x28 and SP+0x2C. T2, T3 and T4 are parked in the frame because they are not
            // expected to survive the call.
            c.V0 = c.T2 + 0x8u;
            ps.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = c.T2 + 0x14u;
            ps.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = c.T2 + 0x20u;
            ps.WriteU32(c.SP + 0x18u, c.V0);
            c.V0 = c.T2 + 0x2Cu;
            ps.WriteU32(c.SP + 0x1Cu, c.V0);
            c.V0 = c.SP + 0x28u;
            ps.WriteU32(c.SP + 0x20u, c.V0);
            c.V0 = c.SP + 0x2Cu;
            ps.WriteU32(c.SP + 0x24u, c.V0);
            ps.WriteU32(c.SP + 0x48u, c.T2);
            ps.WriteU32(c.SP + 0x4Cu, c.T3);
            ps.WriteU32(c.SP + 0x50u, c.T4);
            // Each vertex pointer is the grid base plus index×8; for example, index 4 gives
            // S5+0x20, the centre slot. The first two pointers are also saved at SP+0x40/0x44, and
            // FP and S7 keep the other two, so a recursive call can reuse all four.
            c.V0 = c.S0 << 3;
            c.T1 = c.S5 + c.V0;
            c.A0 = c.T1;
            c.V0 = c.S1 << 3;
            c.T0 = c.S5 + c.V0;
            c.A1 = c.T0;
            c.V0 = c.S2 << 3;
            c.FP = c.S5 + c.V0;
            c.A2 = c.FP;
            c.V0 = c.S3 << 3;
            c.S7 = c.S5 + c.V0;
            c.A3 = c.S7;
            ps.WriteU32(c.SP + 0x40u, c.T0);
            ps.WriteU32(c.SP + 0x44u, c.T1);
            c.RA = 2149363780u;
            SoTN_main.RotTransPers4(c, m);
            // Each index becomes a UV-grid address (index×2 + S6). The selected u,v pairs
            // overwrite the working primitive's four UV slots, so each sub-quad gets the matching
            // quarter of the source UV range.
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + c.S6;
            c.S1 = c.S1 << 1;
            c.S1 = c.S1 + c.S6;
            c.S2 = c.S2 << 1;
            c.S2 = c.S2 + c.S6;
            c.S3 = c.S3 << 1;
            c.T2 = ps.ReadU32(c.SP + 0x48u);
            c.S3 = c.S3 + c.S6;
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S0);
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S0 + 0x1u);
            ps.WriteU8(c.T2 + 0xCu, (byte)c.V1);
            ps.WriteU8(c.T2 + 0xDu, (byte)c.A0);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S1);
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S1 + 0x1u);
            ps.WriteU8(c.T2 + 0x18u, (byte)c.V1);
            ps.WriteU8(c.T2 + 0x19u, (byte)c.A0);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S2);
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S2 + 0x1u);
            ps.WriteU8(c.T2 + 0x24u, (byte)c.V1);
            ps.WriteU8(c.T2 + 0x25u, (byte)c.A0);
            c.V1 = (uint)(sbyte)ps.ReadU8(c.S3);
            c.A0 = (uint)(sbyte)ps.ReadU8(c.S3 + 0x1u);
            ps.WriteU8(c.T2 + 0x30u, (byte)c.V1);
            ps.WriteU8(c.T2 + 0x31u, (byte)c.A0);
            // V1 keeps RotTransPers4's return value. The depth word from the caller's slot at
            // SP+0x94 chooses the branch: any value other than 1 recurses, and 1 emits the
            // sub-quad here.
            c.V1 = c.V0;
            c.V0 = 0x1u;
            c.T0 = ps.ReadU32(c.SP + 0x40u);
            c.T1 = ps.ReadU32(c.SP + 0x44u);
            c.T3 = ps.ReadU32(c.SP + 0x4Cu);
            c.T6 = ps.ReadU32(c.SP + 0x94u);
            c.T4 = ps.ReadU32(c.SP + 0x50u);
            if (c.T6 != c.V0) {
                c.A0 = c.T1;
                goto L2;
            }
            c.A0 = c.T1;
            // At depth 1, a return value of zero or below drops this sub-quad without using up a
            // node.
            if ((int)c.V1 <= 0) {
                c.A3 = c.T3;
                goto L3;
            }
            c.A3 = c.T3;
            // The node's first word is read before the 0x34-byte copy overwrites it, then written
            // back, so the chain link survives and T3 moves on to the next node. With nodes A→B→0,
            // the first emit fills A and continues with B; the second fills B and leaves T3 at 0.
            c.T0 = ps.ReadU32(c.T3);
            c.A2 = c.T2;
            do {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU32(c.A2);
                c.V1 = ps.ReadU32(c.A2 + 0x4u);
                c.A0 = ps.ReadU32(c.A2 + 0x8u);
                c.A1 = ps.ReadU32(c.A2 + 0xCu);
                ps.WriteU32(c.A3, c.V0);
                ps.WriteU32(c.A3 + 0x4u, c.V1);
                ps.WriteU32(c.A3 + 0x8u, c.A0);
                ps.WriteU32(c.A3 + 0xCu, c.A1);
                c.A2 = c.A2 + 0x10u;
                c.T6 = ps.ReadU32(c.SP + 0x38u);
                if (c.A2 == c.T6) {
                    break;
                }
                c.A3 = c.A3 + 0x10u;
            } while (true);
            c.A3 = c.A3 + 0x10u;
            c.V0 = ps.ReadU32(c.A2);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.T3, c.T0);
            c.T3 = c.T0;
            // A zero link means the chain is used up, so the remaining passes are abandoned and 0
            // is returned.
            if (c.T3 != 0) {
                goto L3;
            }
            L1:
            c.V0 = 0u;
            goto L4;
            L2:
            c.A1 = c.T0;
            c.A2 = c.FP;
            c.T6 = ps.ReadU32(c.SP + 0x94u);
            c.A3 = c.S7;
            ps.WriteU32(c.SP + 0x10u, c.T2);
            ps.WriteU32(c.SP + 0x18u, c.T3);
            ps.WriteU32(c.SP + 0x1Cu, c.T4);
            ps.WriteU32(c.SP + 0x48u, c.T2);
            ps.WriteU32(c.SP + 0x50u, c.T4);
            c.V0 = c.T6 - 0x1u;
            ps.WriteU32(c.SP + 0x14u, c.V0);
            c.RA = 2149364068u;
            TE2_UnkRecursivePrimFunc1(c, m);
            // The callee's result becomes the new chain position. If it is 0, later passes still
            // recurse, but each callee returns 0 immediately at its null-chain check.
            c.T3 = c.V0;
            c.T4 = ps.ReadU32(c.SP + 0x50u);
            c.T2 = ps.ReadU32(c.SP + 0x48u);
            L3:
            c.T6 = ps.ReadU32(c.SP + 0x30u);
            c.T6 = c.T6 + 0x1u;
            c.V0 = (uint)((int)c.T6 < 4 ? 1 : 0);
            if (c.V0 != 0) {
                ps.WriteU32(c.SP + 0x30u, c.T6);
                goto L0;
            }
            ps.WriteU32(c.SP + 0x30u, c.T6);
            // The chain position after the last pass is the result: the next unused node, which
            // may be 0.
            c.V0 = c.T3;
            L4:
            c.RA = ps.ReadU32(c.SP + 0x7Cu);
            c.FP = ps.ReadU32(c.SP + 0x78u);
            c.S7 = ps.ReadU32(c.SP + 0x74u);
            c.S6 = ps.ReadU32(c.SP + 0x70u);
            c.S5 = ps.ReadU32(c.SP + 0x6Cu);
            c.S4 = ps.ReadU32(c.SP + 0x68u);
            c.S3 = ps.ReadU32(c.SP + 0x64u);
            c.S2 = ps.ReadU32(c.SP + 0x60u);
            c.S1 = ps.ReadU32(c.SP + 0x5Cu);
            c.S0 = ps.ReadU32(c.SP + 0x58u);
            c.SP = c.SP + 0x80u;
        }
    }
}
