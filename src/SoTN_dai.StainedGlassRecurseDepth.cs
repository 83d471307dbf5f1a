/*
 * Splits a four-corner quad into two halves and walks each half in turn, recursing to a given
 * depth. At depth 1, each half's projected record is copied into the next node of a linked list.
 * Arguments come in A0–A3 (pointers to four 8-byte vertices) and in four stack words: a 52-byte
 * template record, the depth, the current list node and a scratch buffer. Each level carves 144
 * bytes from its scratch buffer and passes the rest to the next level. GTE state and the scratch
 * areas are overwritten between the RTPS/RTPT calls and their reads, so that order must be kept.
 * The return value is the list node to fill next, or 0 once a node's link word is 0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dai
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void StainedGlassRecurseDepth(CpuContext c, IMemory memory)
    {
        PSMemory m = (PSMemory)memory;
        // The 72-byte frame means the caller's outgoing stack words at SP+16..28 are read here at
        // SP+88..100. A recursive call writes its own SP+16..28, which the callee sees 72 bytes
        // higher.
        c.SP = c.SP - 72u;
        // T2 is the list node, S4 the scratch base, T3 the template record and S7 the remaining
        // depth. The saved S registers are restored at label_12 on every exit.
        c.T2 = m.ReadU32(c.SP + 96u);
        m.WriteU32(c.SP + 48u, c.S4);
        c.S4 = m.ReadU32(c.SP + 100u);
        c.T3 = m.ReadU32(c.SP + 88u);
        c.T0 = c.A0;
        m.WriteU32(c.SP + 60u, c.S7);
        c.S7 = m.ReadU32(c.SP + 92u);
        c.T1 = c.A1;
        m.WriteU32(c.SP + 64u, c.RA);
        m.WriteU32(c.SP + 56u, c.S6);
        m.WriteU32(c.SP + 52u, c.S5);
        m.WriteU32(c.SP + 44u, c.S3);
        m.WriteU32(c.SP + 40u, c.S2);
        m.WriteU32(c.SP + 36u, c.S1);
        // A null list node returns 0 at once. The S0 store is duplicated so it happens on both
        // paths.
        if (c.T2 == 0) { m.WriteU32(c.SP + 32u, c.S0); goto label_0; }
        m.WriteU32(c.SP + 32u, c.S0);
        // Scratch layout: S3 holds the 52-byte output record at +0. S1 is a 3x3 grid of 8-byte
        // vertices at +52. S2 is a 3x3 grid of 2-byte UVs at +124. S4 (+144) becomes the scratch
        // base for the recursive call.
        c.S3 = c.S4;
        c.S4 = c.S4 + 52u;
        c.S1 = c.S4;
        c.S4 = c.S4 + 72u;
        c.S2 = c.S4;
        c.S4 = c.S4 + 20u;
        // Left/right word pairs copy each 8-byte input vertex without an alignment requirement.
        // The four corners land in grid slots 0, 2, 6 and 8 (byte offsets 0, 16, 48, 64).
        c.V0 = m.ReadWordLeft(c.V0, c.T0 + 3u);
        c.V0 = m.ReadWordRight(c.V0, c.T0);
        c.V1 = m.ReadWordLeft(c.V1, c.T0 + 7u);
        c.V1 = m.ReadWordRight(c.V1, c.T0 + 4u);
        m.WriteWordLeft(c.S1 + 3u, c.V0);
        m.WriteWordRight(c.S1, c.V0);
        m.WriteWordLeft(c.S1 + 7u, c.V1);
        m.WriteWordRight(c.S1 + 4u, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.T1 + 3u);
        c.V0 = m.ReadWordRight(c.V0, c.T1);
        c.V1 = m.ReadWordLeft(c.V1, c.T1 + 7u);
        c.V1 = m.ReadWordRight(c.V1, c.T1 + 4u);
        m.WriteWordLeft(c.S1 + 19u, c.V0);
        m.WriteWordRight(c.S1 + 16u, c.V0);
        m.WriteWordLeft(c.S1 + 23u, c.V1);
        m.WriteWordRight(c.S1 + 20u, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.A2 + 3u);
        c.V0 = m.ReadWordRight(c.V0, c.A2);
        c.V1 = m.ReadWordLeft(c.V1, c.A2 + 7u);
        c.V1 = m.ReadWordRight(c.V1, c.A2 + 4u);
        m.WriteWordLeft(c.S1 + 51u, c.V0);
        m.WriteWordRight(c.S1 + 48u, c.V0);
        m.WriteWordLeft(c.S1 + 55u, c.V1);
        m.WriteWordRight(c.S1 + 52u, c.V1);
        c.V0 = m.ReadWordLeft(c.V0, c.A3 + 3u);
        c.V0 = m.ReadWordRight(c.V0, c.A3);
        c.V1 = m.ReadWordLeft(c.V1, c.A3 + 7u);
        c.V1 = m.ReadWordRight(c.V1, c.A3 + 4u);
        m.WriteWordLeft(c.S1 + 67u, c.V0);
        m.WriteWordRight(c.S1 + 64u, c.V0);
        m.WriteWordLeft(c.S1 + 71u, c.V1);
        m.WriteWordRight(c.S1 + 68u, c.V1);
        c.A3 = c.S3;
        c.A2 = c.T3;
        // Slot 3 (offset 24) becomes the midpoint of slots 0 and 6, and slot 5 (offset 40) the
        // midpoint of slots 2 and 8. Each of the three signed 16-bit components is rounded as
        // (a+b+1)>>1; for example, x values 10 and 15 give 13.
        c.V0 = (uint)(short)m.ReadU16(c.S1);
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 48u);
        c.A0 = (uint)(short)m.ReadU16(c.S1 + 50u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 2u);
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 24u, (ushort)c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 4u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)m.ReadU16(c.S1 + 52u);
        c.V1 = (uint)((int)c.V1 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 26u, (ushort)c.V1);
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 16u);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.A0 = (uint)(short)m.ReadU16(c.S1 + 64u);
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 28u, (ushort)c.V0);
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 66u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = (uint)(short)m.ReadU16(c.S1 + 18u);
        c.V1 = (uint)((int)c.V1 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 40u, (ushort)c.V1);
        c.V1 = (uint)(short)m.ReadU16(c.S1 + 68u);
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 + 1u;
        c.V0 = (uint)(short)m.ReadU16(c.S1 + 20u);
        c.A0 = (uint)((int)c.A0 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 42u, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU16(c.S1 + 44u, (ushort)c.V0);
        // The UV byte pairs at template offsets 12, 24, 36 and 48 go to UV slots 0, 2, 6 and 8.
        // These are the same offsets the depth-1 path and the recursion read back from S3.
        c.V0 = (uint)(sbyte)m.ReadU8(c.T3 + 12u);
        c.V1 = (uint)(sbyte)m.ReadU8(c.T3 + 13u);
        m.WriteU8(c.S2, (byte)c.V0);
        m.WriteU8(c.S2 + 1u, (byte)c.V1);
        c.V0 = (uint)(sbyte)m.ReadU8(c.T3 + 24u);
        c.V1 = (uint)(sbyte)m.ReadU8(c.T3 + 25u);
        m.WriteU8(c.S2 + 4u, (byte)c.V0);
        m.WriteU8(c.S2 + 5u, (byte)c.V1);
        c.V0 = (uint)(sbyte)m.ReadU8(c.T3 + 36u);
        c.V1 = (uint)(sbyte)m.ReadU8(c.T3 + 37u);
        m.WriteU8(c.S2 + 12u, (byte)c.V0);
        m.WriteU8(c.S2 + 13u, (byte)c.V1);
        c.V0 = (uint)(sbyte)m.ReadU8(c.T3 + 48u);
        c.V1 = (uint)(sbyte)m.ReadU8(c.T3 + 49u);
        m.WriteU8(c.S2 + 16u, (byte)c.V0);
        m.WriteU8(c.S2 + 17u, (byte)c.V1);
        // UV slots 3 and 5 get rounded midpoints of the same edges. The bytes are read unsigned,
        // so 200 and 255 give 228 rather than a negative sum.
        c.V0 = m.ReadU8(c.S2);
        c.V1 = m.ReadU8(c.S2 + 12u);
        c.T0 = c.A2 + 48u;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU8(c.S2 + 6u, (byte)c.V0);
        c.V0 = m.ReadU8(c.S2 + 1u);
        c.V1 = m.ReadU8(c.S2 + 13u);
        c.A0 = m.ReadU8(c.S2 + 16u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.V1 = m.ReadU8(c.S2 + 4u);
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU8(c.S2 + 7u, (byte)c.V0);
        c.V0 = m.ReadU8(c.S2 + 5u);
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 + 1u;
        c.A0 = m.ReadU8(c.S2 + 17u);
        c.V1 = (uint)((int)c.V1 >> (int)(1 & 31));
        m.WriteU8(c.S2 + 10u, (byte)c.V1);
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 + 1u;
        c.V0 = (uint)((int)c.V0 >> (int)(1 & 31));
        m.WriteU8(c.S2 + 11u, (byte)c.V0);

        // Copies the 52-byte template into the output record: three 16-byte blocks until A2
        // reaches template+48, then one final word.
        label_3:

        Interrupts.Poll(c, m);
        c.V0 = m.ReadU32(c.A2);
        c.V1 = m.ReadU32(c.A2 + 4u);
        c.A0 = m.ReadU32(c.A2 + 8u);
        c.A1 = m.ReadU32(c.A2 + 12u);
        m.WriteU32(c.A3, c.V0);
        m.WriteU32(c.A3 + 4u, c.V1);
        m.WriteU32(c.A3 + 8u, c.A0);
        m.WriteU32(c.A3 + 12u, c.A1);
        c.A2 = c.A2 + 16u;
        if (c.A2 == c.T0) { goto label_1; }
        c.A3 = c.A3 + 16u;
        goto label_3;

        label_1:

        c.A3 = c.A3 + 16u;
        c.V0 = m.ReadU32(c.A2);
        m.WriteU32(c.A3, c.V0);
        // S0 walks a table of 8-byte entries, each holding four signed 16-bit grid indices. S5
        // counts the two halves; S6 marks the end of the output record's 48-byte block copy.
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 9572u;
        c.S5 = 0;
        c.S6 = c.S3 + 48u;

        label_8:

        Interrupts.Poll(c, m);
        c.V1 = (uint)(short)m.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        c.A0 = (uint)(short)m.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        c.A1 = (uint)(short)m.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        c.A2 = (uint)(short)m.ReadU16(c.S0);
        c.S0 = c.S0 + 2u;
        // Each index is scaled by 8 to address its grid vertex. The fourth vertex is projected
        // alone with RTPS first, and its SXY2 result goes to record+44 before RTPT reuses the
        // registers.
        c.V0 = c.A2 << (int)(3 & 31);
        c.T6 = c.S1 + c.V0;
        var gte_ld_word_temp_3422 = m.ReadU32(c.T6);
        Gte.Write(0, gte_ld_word_temp_3422);
        var gte_ld_word_temp_3524 = m.ReadU32(c.T6 + 4u);
        Gte.Write(1, gte_ld_word_temp_3524);
        Gte.Rtps(12, false);
        c.V0 = c.S3 + 44u;
        var gte_mfc_data_temp_3593 = Gte.Read(14);
        m.WriteU32(c.V0, gte_mfc_data_temp_3593);
        c.V0 = c.V1 << (int)(3 & 31);
        c.T5 = c.S1 + c.V0;
        c.V0 = c.A0 << (int)(3 & 31);
        c.T4 = c.S1 + c.V0;
        c.V0 = c.A1 << (int)(3 & 31);
        c.T3 = c.S1 + c.V0;
        var gte_ld_word_temp_3735 = m.ReadU32(c.T5);
        Gte.Write(0, gte_ld_word_temp_3735);
        var gte_ld_word_temp_3837 = m.ReadU32(c.T5 + 4u);
        Gte.Write(1, gte_ld_word_temp_3837);
        var gte_ld_word_temp_3939 = m.ReadU32(c.T4);
        Gte.Write(2, gte_ld_word_temp_3939);
        var gte_ld_word_temp_4041 = m.ReadU32(c.T4 + 4u);
        Gte.Write(3, gte_ld_word_temp_4041);
        var gte_ld_word_temp_4143 = m.ReadU32(c.T3);
        Gte.Write(4, gte_ld_word_temp_4143);
        var gte_ld_word_temp_4245 = m.ReadU32(c.T3 + 4u);
        Gte.Write(5, gte_ld_word_temp_4245);
        // RTPT projects the other three vertices. SXY0–SXY2 go to record offsets 8, 20 and 32,
        // alongside the fourth vertex's result at 44.
        Gte.Rtpt(12, false);
        var gte_mfc_data_temp_4403 = Gte.Read(12);
        m.WriteU32(c.S3 + 8u, gte_mfc_data_temp_4403);
        var gte_mfc_data_temp_4472 = Gte.Read(13);
        m.WriteU32(c.S3 + 20u, gte_mfc_data_temp_4472);
        var gte_mfc_data_temp_4542 = Gte.Read(14);
        m.WriteU32(c.S3 + 32u, gte_mfc_data_temp_4542);
        // UV addresses are index*2 into the UV grid. The four pairs go to record offsets 12, 24,
        // 36 and 48, in the same vertex order as the coordinates.
        c.V1 = c.V1 << (int)(1 & 31);
        c.V1 = c.V1 + c.S2;
        c.V0 = (uint)(sbyte)m.ReadU8(c.V1);
        c.A3 = (uint)(sbyte)m.ReadU8(c.V1 + 1u);
        m.WriteU8(c.S3 + 12u, (byte)c.V0);
        m.WriteU8(c.S3 + 13u, (byte)c.A3);
        c.A0 = c.A0 << (int)(1 & 31);
        c.A0 = c.A0 + c.S2;
        c.V0 = (uint)(sbyte)m.ReadU8(c.A0);
        c.V1 = (uint)(sbyte)m.ReadU8(c.A0 + 1u);
        m.WriteU8(c.S3 + 24u, (byte)c.V0);
        m.WriteU8(c.S3 + 25u, (byte)c.V1);
        c.A1 = c.A1 << (int)(1 & 31);
        c.A1 = c.A1 + c.S2;
        c.V0 = (uint)(sbyte)m.ReadU8(c.A1);
        c.V1 = (uint)(sbyte)m.ReadU8(c.A1 + 1u);
        m.WriteU8(c.S3 + 36u, (byte)c.V0);
        m.WriteU8(c.S3 + 37u, (byte)c.V1);
        c.A2 = c.A2 << (int)(1 & 31);
        c.A2 = c.A2 + c.S2;
        c.V0 = (uint)(sbyte)m.ReadU8(c.A2);
        c.V1 = (uint)(sbyte)m.ReadU8(c.A2 + 1u);
        m.WriteU8(c.S3 + 48u, (byte)c.V0);
        m.WriteU8(c.S3 + 49u, (byte)c.V1);
        // A half is skipped without output or recursion when the low halfword at record+20 is
        // negative or the one at record+8 is above 256. Both branch paths set V0 to 1, which the
        // depth test below compares against.
        c.V0 = (uint)(short)m.ReadU16(c.S3 + 20u);
        if ((int)c.V0 < 0) { goto label_4; }
        c.V0 = (uint)(short)m.ReadU16(c.S3 + 8u);
        c.V0 = ((int)c.V0 < 257 ? 1u : 0u);
        if (c.V0 == 0) { c.V0 = 1u; goto label_4; }
        c.V0 = 1u;
        // Depth 1 emits; any other depth recurses with depth−1.
        if (c.S7 != c.V0) { goto label_6; }
        c.V0 = c.S7 - 1u;
        // Saves the node's first word, its link to the next node, before the 52-byte copy
        // overwrites it.
        c.T0 = m.ReadU32(c.T2);
        c.A3 = c.T2;
        c.A2 = c.S3;

        label_10:

        Interrupts.Poll(c, m);
        c.V0 = m.ReadU32(c.A2);
        c.V1 = m.ReadU32(c.A2 + 4u);
        c.A0 = m.ReadU32(c.A2 + 8u);
        c.A1 = m.ReadU32(c.A2 + 12u);
        m.WriteU32(c.A3, c.V0);
        m.WriteU32(c.A3 + 4u, c.V1);
        m.WriteU32(c.A3 + 8u, c.A0);
        m.WriteU32(c.A3 + 12u, c.A1);
        c.A2 = c.A2 + 16u;
        if (c.A2 == c.S6) { goto label_7; }
        c.A3 = c.A3 + 16u;
        goto label_10;

        label_7:

        c.A3 = c.A3 + 16u;
        c.V0 = m.ReadU32(c.A2);
        m.WriteU32(c.A3, c.V0);
        // Restores the link word so the list chain survives, then advances to the linked node. A
        // zero link ends the whole call with 0, even if a half is left.
        m.WriteU32(c.T2, c.T0);
        c.T2 = c.T0;
        if (c.T2 != 0) { goto label_9; }
        c.S5 = c.S5 + 1u;
        goto label_0;

        label_9:

        c.S5 = c.S5 + 1u;
        goto label_11;

        label_6:

        c.V0 = c.S7 - 1u;
        c.A0 = c.T5;
        c.A1 = c.T4;
        c.A2 = c.T3;
        c.A3 = c.T6;
        m.WriteU32(c.SP + 16u, c.S3);
        m.WriteU32(c.SP + 20u, c.V0);
        m.WriteU32(c.SP + 24u, c.T2);
        m.WriteU32(c.SP + 28u, c.S4);
        c.RA = 2149422988u;
        StainedGlassRecurseDepth(c, m);
        // The callee returns the next node to fill, which becomes this level's current node.
        c.T2 = c.V0;

        label_4:
        c.S5 = c.S5 + 1u;

        label_11:

        c.V0 = ((int)c.S5 < 2 ? 1u : 0u);
        if (c.V0 != 0) { c.V0 = c.T2; goto label_8; }
        c.V0 = c.T2;
        goto label_12;

        // Reached when the node is null on entry or a link word reads 0.
        label_0:

        c.V0 = 0;

        label_12:

        c.RA = m.ReadU32(c.SP + 64u);
        c.S7 = m.ReadU32(c.SP + 60u);
        c.S6 = m.ReadU32(c.SP + 56u);
        c.S5 = m.ReadU32(c.SP + 52u);
        c.S4 = m.ReadU32(c.SP + 48u);
        c.S3 = m.ReadU32(c.SP + 44u);
        c.S2 = m.ReadU32(c.SP + 40u);
        c.S1 = m.ReadU32(c.SP + 36u);
        c.S0 = m.ReadU32(c.SP + 32u);
        c.SP = c.SP + 72u;
    }
}
