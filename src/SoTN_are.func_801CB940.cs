/*
 * Animates and projects an eight-piece ring for one frame, using a state block reached through a
 * pointer stored at a fixed global address, and does nothing while that block's byte at +141 is
 * zero. Each pass of the main loop walks one node of a linked list (next pointer at offset 0) and
 * sets GTE rotation, translation and lighting for that piece. It projects two points per piece
 * into the node and lights two colours into it. Each node inherits the previous node's second
 * outputs as its own first ones, and after eight passes the first node takes the last node's
 * outputs to close the ring. Afterwards it advances the rotation and height counters, and once the
 * byte at +134 reaches zero it fills a newly allocated list with randomized entries and clears the
 * state flags.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_are {
    /// <summary>
    /// 0x801CB940: func_801CB940
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CB940(CpuContext c, IMemory m) {
    var a = (PSMemory)m;
        c.A1 = 2147942400u;
        // The state block pointer is re-read from this global before nearly every use rather than
        // cached, so every access sees the current block.
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.V0 = a.ReadU8(c.A1 + 141u);
        if (c.V0 == 0) goto L_801CBF88;
        c.S4 = 0;
        // S3 walks the list from the head stored at +144. S2 holds the previous node and starts
        // equal to S3, so the first piece copies its own outputs. S4 counts pieces, and S5, FP and
        // S7 are fixed stack scratch slots.
        c.S3 = a.ReadU32(c.A1 + 144u);
        c.S5 = c.SP + 56u;
        c.FP = c.SP + 128u;
        c.S7 = c.SP + 132u;
        c.S2 = c.S3;
        do {
            Interrupts.Poll(c, m);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 136u);
            // While the signed halfword at +136 is below 92, both per-node bytes +37 and +49 are
            // bumped together each frame.
            c.V0 = (uint)(((int)c.V0 < 92) ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU8(c.S3 + 37u);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S3 + 37u, (byte)(c.V0));
                a.WriteU8(c.S3 + 49u, (byte)(c.V0));
            }
            c.V0 = 2863267840u;
            c.A0 = 2147745792u;
            c.A0 = a.ReadU32(c.A0 - 13928u);
            c.V0 = c.V0 | 43691u;
            {
                // Multiplying by 0xAAAAAAAB and keeping HI>>1 yields the counter divided by 3. For
                // a counter of 9 this gives 3, and 3*3 equals 9, so the swap runs. For 7 it gives
                // 2, and 6 is not 7, so the swap is skipped. The swap therefore runs on every
                // third counter value.
                ulong prod = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)prod;
                c.HI = (uint)(prod >> 32);
            }
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = c.V0 + c.V1;
            if (c.A0 != c.V0) goto L_801CBA08;
            c.V0 = a.ReadU8(c.S3 + 24u);
            c.V1 = a.ReadU8(c.S3 + 12u);
            // Swaps bytes +12 and +24, then mirrors the new values into +36 and +48.
            a.WriteU8(c.S3 + 12u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 12u);
            a.WriteU8(c.S3 + 24u, (byte)(c.V1));
            c.V1 = a.ReadU8(c.S3 + 24u);
            a.WriteU8(c.S3 + 36u, (byte)(c.V0));
            a.WriteU8(c.S3 + 48u, (byte)(c.V1));
        L_801CBA08:
            c.A0 = 1024u;
                    c.RA = 0x801CB9F8u;
        // The RA values stored before each call mirror the return addresses of the emulated calls.
        SoTN_main.SetGeomScreen(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9760u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A1 = c.S5;
            a.WriteU16(c.SP + 32u, (ushort)(0u));
            c.V1 = a.ReadU16(c.V0 + 138u);
            // Yaw for this piece is index*512 plus the shared rotation at +138. Eight pieces times
            // 512 makes 4096, one full GTE turn. For index 3 with rotation 100, the yaw is 1636.
            c.V0 = (uint)(c.S4 << 9);
            a.WriteU16(c.SP + 36u, (ushort)(0u));
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.SP + 34u, (ushort)(c.V0));
                    c.RA = 0x801CBA28u;
        // Builds a base matrix at SP+56 from the global vector, then RotMatrixY applies the
        // piece's yaw to it.
        SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)a.ReadU16(c.SP + 34u);
            c.A1 = c.S5;
                    c.RA = 0x801CBA34u;
        SoTN_main.RotMatrixY(c, m);
            c.A0 = c.S5;
                    c.RA = 0x801CBA3Cu;
        SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S5;
            c.A1 = c.SP + 40u;
            c.V0 = 1024u;
            a.WriteU32(c.SP + 40u, (uint)0);
            a.WriteU32(c.SP + 44u, (uint)0);
            // Translation (0, 0, 1024) places the pieces 1024 units in front of the viewer.
            a.WriteU32(c.SP + 48u, (uint)c.V0);
                    c.RA = 0x801CBA58u;
        SoTN_main.TransMatrix(c, m);
            c.A0 = c.S5;
                    c.RA = 0x801CBA60u;
        SoTN_main.SetTransMatrix(c, m);
            c.A0 = 32u;
            c.A1 = 32u;
            c.A2 = 32u;
                    c.RA = 0x801CBA70u;
        SoTN_main.SetBackColor(c, m);
            c.A0 = c.SP + 32u;
            c.V0 = 128u;
            a.WriteU8(c.SP + 120u, (byte)(c.V0));
            c.V0 = 96u;
            c.S0 = c.SP + 88u;
            a.WriteU8(c.SP + 121u, (byte)(c.V0));
            a.WriteU8(c.SP + 122u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S3 + 7u);
            c.A1 = c.S0;
            // Colour at SP+120 is (128, 96, 96), and its fourth byte is copied from node byte +7.
            a.WriteU8(c.SP + 123u, (byte)(c.V0));
                    c.RA = 0x801CBA9Cu;
        // The light matrix is built from the same rotation vector at SP+32, so lighting turns with
        // each piece.
        SoTN_main.RotMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9712u;
                    c.RA = 0x801CBAACu;
        SoTN_main.SetColorMatrix(c, m);
            c.A0 = c.S0;
                    c.RA = 0x801CBAB4u;
        SoTN_main.SetLightMatrix(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = a.ReadU16(c.V1 + 20u);
            // The screen X centre S6 is state +2 minus 5 when the halfword at +20 is nonzero, and
            // +2 plus 8 otherwise. S6 is reused later as the X base for the spawned entries.
            if (c.V0 == 0) goto L_801CBB20;
            c.V0 = a.ReadU16(c.V1 + 2u);
            c.S6 = c.V0 - 5u;
            goto L_801CBB28;
        L_801CBB20:
            c.V0 = a.ReadU16(c.V1 + 2u);
            c.S6 = c.V0 + 8u;
        L_801CBB28:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A0 = (uint)(c.S6 << 16);
            c.V0 = a.ReadU16(c.V0 + 6u);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = c.V0 + 41u;
            c.A1 = (uint)(c.V0 << 16);
            c.A1 = (uint)((int)c.A1 >> 16);
            // Y centre (+6 plus 41) is saved at SP+136 for the spawn loop below.
            a.WriteU16(c.SP + 136u, (ushort)(c.V0));
                    c.RA = 0x801CBB10u;
        SoTN_main.SetGeomOffset(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.SP + 16u, (ushort)(0u));
            a.WriteU16(c.SP + 18u, (ushort)(0u));
            c.V0 = a.ReadU8(c.V1 + 134u);
            a.WriteU16(c.SP + 24u, (ushort)(0u));
            // The two points projected are (0, 0, -r) and (0, -h, -r), where r is byte +134 and h
            // is halfword +136. Shrinking r pulls the ring inward, and raising h lifts its second
            // point.
            c.V0 = 0u - c.V0;
            a.WriteU16(c.SP + 20u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 136u);
            c.V0 = 0u - c.V0;
            a.WriteU16(c.SP + 26u, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.V1 + 134u);
            c.V0 = 0u - c.V0;
            a.WriteU16(c.SP + 28u, (ushort)(c.V0));
            // Copies the previous node's second vertex, second colour and their neighbours into
            // this node's first slots, which links adjacent pieces edge to edge.
            c.V0 = a.ReadU16(c.S2 + 20u);
            a.WriteU16(c.S3 + 8u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 22u);
            a.WriteU16(c.S3 + 10u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 44u);
            a.WriteU16(c.S3 + 32u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S3 + 34u, (ushort)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 16u);
            a.WriteU8(c.S3 + 4u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 17u);
            c.S4 = c.S4 + 1u;
            a.WriteU8(c.S3 + 5u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 18u);
            c.A0 = c.SP + 16u;
            a.WriteU8(c.S3 + 6u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 40u);
            c.A1 = c.S3 + 44u;
            a.WriteU8(c.S3 + 28u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 41u);
            c.A2 = c.FP;
            a.WriteU8(c.S3 + 29u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S2 + 42u);
            c.A3 = c.S7;
            a.WriteU8(c.S3 + 30u, (byte)(c.V0));
                    c.RA = 0x801CBBCCu;
        // The first point's screen position goes to node +44, and the second projection writes
        // node +20. The value each call returns in V0 is kept for the depth average.
        SoTN_main.RotTransPers(c, m);
            c.A0 = c.SP + 24u;
            c.A1 = c.S3 + 20u;
            c.A2 = c.FP;
            c.A3 = c.S7;
            c.S0 = c.V0;
                    c.RA = 0x801CBBE4u;
        SoTN_main.RotTransPers(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9744u;
            c.S2 = c.SP + 120u;
            c.A1 = c.S2;
            c.A2 = c.S3 + 40u;
            // Averages the two returned depths as 16-bit signed values, adding the sign bit before
            // shifting so the result rounds toward zero. A sum of -3 gives -1.
            c.S0 = c.S0 + c.V0;
            c.S0 = (uint)(c.S0 << 16);
            c.S1 = (uint)((int)c.S0 >> 16);
            c.S0 = c.S0 >> 31;
            c.S1 = c.S1 + c.S0;
            c.S1 = (uint)((int)c.S1 >> 1);
                    c.RA = 0x801CBC14u;
        // Lights the two normals at global +9744 and +9752 with the SP+120 colour, writing the
        // results to node +40 and +16.
        SoTN_main.NormalColorCol(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9752u;
            c.A1 = c.S2;
            c.A2 = c.S3 + 16u;
                    c.RA = 0x801CBC28u;
        SoTN_main.NormalColorCol(c, m);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.S2 = c.S3;
            c.V0 = a.ReadU16(c.V1 + 36u);
            c.S1 = c.S1 - 257u;
            c.V0 = c.V0 - c.S1;
            // Node +38 is state +36 minus the averaged depth, offset by 257.
            a.WriteU16(c.S3 + 38u, (ushort)(c.V0));
            c.V0 = (uint)(((int)c.S4 < 8) ? 1 : 0);
            // Advances to the next node; the loop ends after exactly eight pieces whatever the
            // list length.
            c.S3 = a.ReadU32(c.S3);
        } while (c.V0 != 0);
        // S3 returns to the head and S2 is the eighth node, so this copy joins the last piece back
        // to the first.
        c.S3 = a.ReadU32(c.V1 + 144u);
        c.V0 = a.ReadU16(c.S2 + 20u);
        a.WriteU16(c.S3 + 8u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 22u);
        a.WriteU16(c.S3 + 10u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 44u);
        a.WriteU16(c.S3 + 32u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S2 + 46u);
        a.WriteU16(c.S3 + 34u, (ushort)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 16u);
        a.WriteU8(c.S3 + 4u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 17u);
        a.WriteU8(c.S3 + 5u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 18u);
        a.WriteU8(c.S3 + 6u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 40u);
        a.WriteU8(c.S3 + 28u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 41u);
        a.WriteU8(c.S3 + 29u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.S2 + 42u);
        a.WriteU8(c.S3 + 30u, (byte)(c.V0));
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V0 = a.ReadU16(c.A0 + 138u);
        c.V1 = (uint)(short)a.ReadU16(c.A0 + 136u);
        c.V0 = c.V0 + 4u;
        // Rotation advances by 4 each call.
        a.WriteU16(c.A0 + 138u, (ushort)(c.V0));
        c.V0 = c.V1;
        c.V1 = (uint)(((int)c.V1 < 104) ? 1 : 0);
        // While height +136 is below 104 it rises by 2 per call. Once it is at or above 104,
        // radius +134 drops by 1 on every fourth counter value instead.
        if (c.V1 == 0) goto L_801CBD74;
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.A0 + 136u, (ushort)(c.V0));
        goto L_801CBDD0;
    L_801CBD74:
        c.V0 = c.V0 + 2u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0) goto L_801CBDD0;
        c.V0 = a.ReadU8(c.A0 + 134u);
        // Adding 255 to a byte is a decrement by one modulo 256.
        c.V0 = c.V0 + 255u;
        a.WriteU8(c.A0 + 134u, (byte)(c.V0));
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V1 = a.ReadU8(c.A0 + 134u);
        c.V0 = 25u;
        // When the radius reaches exactly 25, the halfword at +46 is incremented once.
        if (c.V1 != c.V0) goto L_801CBDD0;
        c.V0 = a.ReadU16(c.A0 + 46u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A0 + 46u, (ushort)(c.V0));
    L_801CBDD0:
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.V1 = a.ReadU8(c.A0 + 141u);
        c.V0 = 2u;
        // A value of 2 in byte +141 adds another 8 to the height each call.
        if (c.V1 != c.V0) goto L_801CBDFC;
        c.V0 = a.ReadU16(c.A0 + 136u);
        c.V0 = c.V0 + 8u;
        a.WriteU16(c.A0 + 136u, (ushort)(c.V0));
    L_801CBDFC:
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU8(c.V1 + 134u);
        // Everything below runs only once the radius has reached zero.
        if (c.V0 != 0) goto L_801CBF88;
        c.V0 = 0u;
        c.A0 = a.ReadU32(c.V1 + 100u);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14412u);
                c.RA = 0x801CBDB8u;
                    // Calls through a function pointer held at a global slot, passing the word
                    // stored at +100.
                    Dispatcher.Call(c, m, c.V0);
        c.A0 = 1u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 20u;
                c.RA = 0x801CBDD0u;
                    // A second pointer call takes (1, 20). Its 16-bit signed result is either -1,
                    // which skips the spawn, or an index.
                    Dispatcher.Call(c, m, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A1 == c.V0) goto L_801CBEFC;
        // Shifts and adds compute index*52: ((i*3)*4 + i)*4. Index 2 gives 104. The entry address
        // is the table base plus that offset.
        c.V0 = (uint)(c.A1 << 1);
        c.V0 = (uint)(c.V0 + c.A1);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.A1);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.S3 = c.V0 + c.V1;
        a.WriteU32(c.A0 + 100u, (uint)(c.A1));
        // The index is stored at +100 and the entry address at +124, and a zero address skips the
        // fill loop.
        a.WriteU32(c.A0 + 124u, (uint)(c.S3));
        if (c.S3 == 0) goto L_801CBEF0;
        c.S0 = 1u;
    L_801CBED0:
        Interrupts.Poll(c, m);
                c.RA = 0x801CBE20u;
                    Random_are(c, m);
        c.V0 = c.V0 & 3u;
        // Each entry gets X = S6 + (rand&3) - 2, which lies between S6-2 and S6+1.
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 - 2u;
        a.WriteU16(c.S3 + 8u, (ushort)(c.V0));
                c.RA = 0x801CBE34u;
                    Random_are(c, m);
        c.V0 = c.V0 & ((uint)64 - 1);
        c.T5 = a.ReadU16(c.SP + 136u);
        c.V0 = c.V0 - 72u;
        a.WriteU8(c.S3 + 12u, (byte)(c.S0));
        a.WriteU8(c.S3 + 13u, (byte)(c.S0));
        // Y is the saved centre plus (rand&63) - 72, which spans 72 to 9 units above it.
        c.V0 = c.T5 + c.V0;
        a.WriteU16(c.S3 + 10u, (ushort)(c.V0));
        c.V0 = 224u;
        a.WriteU8(c.S3 + 4u, (byte)(c.V0));
        c.V0 = 136u;
        a.WriteU8(c.S3 + 6u, (byte)(c.V0));
        c.V0 = 160u;
        a.WriteU8(c.S3 + 5u, (byte)(c.V0));
                c.RA = 0x801CBE6Cu;
                    Random_are(c, m);
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 + 1u;
        // Byte +31 gets (rand&7)+1, a value from 1 to 8.
        a.WriteU8(c.S3 + 31u, (byte)(c.V0));
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.V1 = a.ReadU16(c.V0 + 36u);
        c.V0 = 51u;
        a.WriteU16(c.S3 + 50u, (ushort)(c.V0));
        c.V1 = c.V1 + 1u;
        // Entry +38 is one more than state +36.
        a.WriteU16(c.S3 + 38u, (ushort)(c.V1));
        c.S3 = a.ReadU32(c.S3);
        if (c.S3 != 0u) goto L_801CBED0;
    L_801CBEF0:
    L_801CBEFC:
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        // Clears bytes +141 and +140 so later calls return at once, and bumps +46 a final time.
        a.WriteU8(c.V0 + 141u, (byte)(0u));
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        a.WriteU8(c.V0 + 140u, (byte)(0u));
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU16(c.V1 + 46u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.V1 + 46u, (ushort)(c.V0));
    L_801CBF88:
        c.V0 = 0;
        c.RA = a.ReadU32(c.SP + 188u);
        c.FP = a.ReadU32(c.SP + 184u);
        c.S7 = a.ReadU32(c.SP + 180u);
        c.S6 = a.ReadU32(c.SP + 176u);
        c.S5 = a.ReadU32(c.SP + 172u);
        c.S4 = a.ReadU32(c.SP + 168u);
        c.S3 = a.ReadU32(c.SP + 164u);
        c.S2 = a.ReadU32(c.SP + 160u);
        c.S1 = a.ReadU32(c.SP + 156u);
        c.S0 = a.ReadU32(c.SP + 152u);
        c.SP = c.SP + 192u;
        return;
    }
}
