/*
 * Runs three passes over tables of 188-byte records, working only through the CpuContext registers
 * and the IMemory view. The first pass walks 48 records and fills two parallel tables at one fixed
 * base: a flag word per record (A2, stride 4) and a 16-byte box of x, x-size, y and y-size (S4,
 * stride 16). The second pass walks 128 records, counts down each one's per-source bytes at +109,
 * and tests its own box against the stored boxes whose flags share bits with it. On an overlap it
 * adjusts a target record's +62 field, may spawn entities, and stamps each record in the target's
 * +96 chain. The third pass advances the linked-list nodes that the second pass started, through
 * seven table-driven steps, and then marks them free again. Callee-saved registers are spilled to
 * a 96-byte frame at entry and restored at exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    /// <summary>
    /// Frame slots used throughout: SP+16 holds the 16-bit y of the record under test, SP+24 is
    /// 16-bit scratch (the truncated overlap sum, and later the hit kind), SP+32 holds x-size minus
    /// one, SP+40 holds the current outer-loop record pointer because A3 is reused inside the
    /// loops, and SP+48 is the result byte. Calls through Dispatcher.Call and the helper methods
    /// receive their arguments in A0 to A2 and return in V0, with RA loaded with a fixed return
    /// address first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_rbo0_Impl(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 96-byte frame keeps the saved registers at SP+56..SP+92, above the scratch slots at
        // SP+16..SP+48.
        c.SP -= 96u;
        // A2 walks the per-record flag words from the fixed base, S4 walks the box entries from
        // base+192, and A3 is the first table's start. With 48 records the 48 flag words fill
        // exactly the 192 bytes before the boxes.
        c.A2 = 528482304u;
        mem.WriteU32(c.SP + 72u, c.S4);
        c.S4 = 528482304u;
        c.S4 |= 192u;
        c.A3 = 2147942400u;
        c.A3 += 13272u;
        c.V0 = 1u;
        mem.WriteU32(c.SP + 92u, c.RA);
        mem.WriteU32(c.SP + 88u, c.FP);
        mem.WriteU32(c.SP + 84u, c.S7);
        mem.WriteU32(c.SP + 80u, c.S6);
        mem.WriteU32(c.SP + 76u, c.S5);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 60u, c.S1);
        mem.WriteU32(c.SP + 56u, c.S0);
        // V0 was set to 1 just above, so this test always goes to block_2 and the first pass runs.
        if (c.V0 == 0u) goto block_4; else goto block_2;
    block_2:
        mem.WriteU32(c.SP + 40u, c.A3);
        // A1 points at record+71, so the negative offsets below reach fields of the same record:
        // A1-11 is +60, A1-69 is +2, A1-51 is +20, A1-55 is +16, A1-65 is +6, A1-53 is +18, and
        // A1-1 is +70.
        c.A1 = c.A3 + 71u;
    block_3:
        Interrupts.Poll(c, m);
        // The +60 flag word is copied into this record's slot either way. A zero copy makes the
        // second pass ignore the record.
        c.V0 = mem.ReadU16(c.A1 - 11u);
        if (c.V0 == 0u) goto block_5; else goto block_6;
    block_5:
        mem.WriteU32(c.A2, c.V0);
        goto block_7;
    block_6:
        mem.WriteU32(c.A2, c.V0);
        // With bit 128 set the slot keeps its flags but no box is written; S4 still moves 16 so
        // entry i stays paired with slot i. The second pass treats this bit as an overlap without
        // a box test.
        c.V0 = c.V0 & 128u;
        if (c.V0 == 0u) goto block_8; else goto block_7;
    block_8:
        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
        mem.WriteU32(c.S4, c.V1);
        c.V0 = mem.ReadU16(c.A1 - 51u);
        if (c.V0 != 0u) goto block_10; else goto block_11;
    block_10:
        c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
        c.V0 = c.V1 - c.V0;
        goto block_12;
    block_11:
        c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
        c.V0 = c.V0 + c.V1;
    block_12:
        mem.WriteU32(c.S4, c.V0);
        // y is the signed sum of +6 and +18. The unsigned test x + 32 < 321 keeps x in -32..288,
        // because a negative x below -32 wraps to a huge value. For example, x = -40 gives -8,
        // which fails as an unsigned number.
        c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
        c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
        c.V0 = mem.ReadU32(c.S4);
        c.V0 = c.V0 + 32u;
        c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
        if (c.V0 == 0u) goto block_13; else goto block_14;
    block_13:
        c.S3 = c.A0 + c.V1;
        goto block_17;
    block_14:
        c.S3 = c.A0 + c.V1;
        c.V0 = c.S3 + 32u;
        // The same trick bounds y to -32..256.
        c.V0 = (uint)(c.V0 < 289u ? 1 : 0);
        if (c.V0 != 0u) goto block_16; else goto block_17;
    block_16:
        c.V1 = mem.ReadU8(c.A1 - 1u);
        if (c.V1 != 0u) goto block_18; else goto block_17;
    block_18:
        c.V0 = mem.ReadU8(c.A1);
        if (c.V0 != 0u) goto block_19; else goto block_17;
    block_19:
        c.S4 += 4u;
        mem.WriteU32(c.S4, c.V1);
        c.S4 += 4u;
        mem.WriteU32(c.S4, c.S3);
        c.V0 = mem.ReadU8(c.A1);
        c.S4 += 4u;
        mem.WriteU32(c.S4, c.V0);
        c.S4 += 4u;
        goto block_15;
    block_17:
        mem.WriteU32(c.A2, 0u);
    block_7:
        c.S4 += 16u;
    block_15:
        c.A2 += 4u;
        // Both the record pointer and its copy at SP+40 advance by 188. The pass stops at
        // start+9024, which is 48 records.
        c.A1 += 188u;
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.V0 = 2147942400u;
        c.V0 += 22296u;
        c.A3 += 188u;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_21; else goto block_20;
    block_20:
        mem.WriteU32(c.SP + 40u, c.A3);
        goto block_22;
    block_21:
        mem.WriteU32(c.SP + 40u, c.A3);
        goto block_3;
    block_4:
        mem.WriteU32(c.SP + 40u, c.A3);
    block_22:
        c.A3 = 2147942400u;
        c.A3 += 25304u;
        c.V0 = 1u;
        if (c.V0 == 0u) goto block_24; else goto block_23;
    block_23:
        mem.WriteU32(c.SP + 40u, c.A3);
        // S7 points at record+62 for the whole pass. S7-2 is +60, S7+8/+9 are the size bytes
        // +70/+71, S7-10 is the +52 flag word, S7+6 is +68, S7+2 is +64, S7+4 is +66, S7+10 is
        // +72, and S7+30 is +92.
        c.S7 = c.A3 + 62u;
    block_25:
        Interrupts.Poll(c, m);
        // S5 keeps the +60 flag word for the later tests. A record with zero flags or either size
        // byte zero is skipped without any countdown.
        c.S5 = mem.ReadU16(c.S7 - 2u);
        if (c.S5 != 0u) goto block_27; else goto block_26;
    block_27:
        c.V0 = mem.ReadU8(c.S7 + 8u);
        if (c.V0 != 0u) goto block_28; else goto block_26;
    block_28:
        c.V0 = mem.ReadU8(c.S7 + 9u);
        if (c.V0 != 0u) goto block_29; else goto block_26;
    block_29:
        c.V0 = mem.ReadU32(c.S7 - 10u);
        // Bit 256 of the +52 word skips the record entirely, including the countdown.
        c.V0 = c.V0 & 256u;
        if (c.V0 != 0u) goto block_30; else goto block_31;
    block_30:
        c.S0 = 0u;
        goto block_26;
    block_31:
        c.S0 = 0u;
    block_33:
        Interrupts.Poll(c, m);
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.V0 = c.S0 & 65535u;
        c.V1 = c.A3 + c.V0;
        c.V0 = mem.ReadU8(c.V1 + 109u);
        if (c.V0 == 0u) goto block_34; else goto block_35;
    block_34:
        c.S0 = c.S0 + 1u;
        goto block_36;
    block_35:
        c.S0 = c.S0 + 1u;
        c.V0 = mem.ReadU8(c.V1 + 109u);
        c.V0 = c.V0 - 1u;
        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
    block_36:
        c.V0 = c.S0 & 65535u;
        c.V0 = (uint)(c.V0 < 11u ? 1 : 0);
        if (c.V0 != 0u) goto block_33; else goto block_32;
    block_32:
        c.V0 = mem.ReadU16(c.S7 - 42u);
        c.S6 = mem.ReadU16(c.S7 - 60u);
        if (c.V0 == 0u) goto block_37; else goto block_38;
    block_38:
        c.V0 = mem.ReadU16(c.S7 - 46u);
        c.V0 = c.S6 - c.V0;
        goto block_39;
    block_37:
        c.V0 = mem.ReadU16(c.S7 - 46u);
        c.V0 = c.S6 + c.V0;
    block_39:
        c.S6 = c.V0;
        c.V0 = c.S6 + 31u;
        c.V0 = c.V0 & 65535u;
        c.A0 = mem.ReadU16(c.S7 - 56u);
        c.V1 = mem.ReadU16(c.S7 - 44u);
        c.V0 = (uint)(c.V0 < 319u ? 1 : 0);
        c.A0 = c.A0 + c.V1;
        if (c.V0 == 0u) goto block_40; else goto block_41;
    block_40:
        mem.WriteU16(c.SP + 16u, (ushort)c.A0);
        goto block_26;
    block_41:
        mem.WriteU16(c.SP + 16u, (ushort)c.A0);
        // The y sum is saved at SP+16 before the range test, so both exits keep it. y must lie in
        // -31..255.
        c.V0 = c.A0 + 31u;
        c.V0 = c.V0 & 65535u;
        c.V0 = (uint)(c.V0 < 287u ? 1 : 0);
        if (c.V0 == 0u) goto block_43; else goto block_44;
    block_43:
        c.S2 = c.S5 & 62u;
        goto block_26;
    block_44:
        c.S2 = c.S5 & 62u;
        // SP+48 starts at zero, meaning no overlap found yet.
        mem.WriteU8(c.SP + 48u, (byte)0);
        c.V0 = mem.ReadU8(c.S7 + 9u);
        c.V1 = mem.ReadU8(c.S7 + 8u);
        // S3 and SP+32 hold the y-size and x-size minus one. Adding the other box's size gives the
        // largest center distance that still counts as an overlap.
        c.S3 = c.V0 - 1u;
        c.V1 = c.V1 - 1u;
        if (c.S2 == 0u) goto block_42; else goto block_45;
    block_42:
        mem.WriteU32(c.SP + 32u, c.V1);
        goto block_46;
    block_45:
        mem.WriteU32(c.SP + 32u, c.V1);
        // The scan starts at index 1 of the first table: slot base+4, box entry base+208, and
        // record start+188 in FP. S1 = FP+72 reaches the hitting record's fields: S1-14 is +58,
        // S1-20 is +52, S1+34 is +106, and S1+112 is +184.
        c.A2 = 528482304u;
        c.A2 |= 4u;
        c.S4 = 528482304u;
        c.FP = 2147942400u;
        c.FP += 13460u;
        c.V0 = 1u;
        if (c.V0 == 0u) goto block_48; else goto block_47;
    block_48:
        c.S4 = c.S4 | 208u;
        goto block_46;
    block_47:
        c.S4 = c.S4 | 208u;
        c.S1 = c.FP + 72u;
    block_49:
        Interrupts.Poll(c, m);
        // Only first-table records whose stored flags share a bit with S2 are tested. Others
        // advance by one slot and one entry at block_55.
        c.V1 = mem.ReadU32(c.A2);
        c.V0 = c.S2 & 65535u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto block_50; else goto block_55;
    block_50:
        c.V0 = mem.ReadU16(c.S1 - 14u);
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.V0 = c.A3 + c.V0;
        c.V0 = mem.ReadU8(c.V0 + 109u);
        if (c.V0 != 0u) goto block_53; else goto block_54;
    block_53:
        c.V0 = c.V1 & 128u;
        goto block_55;
    block_54:
        c.V0 = c.V1 & 128u;
        // A flag word with bit 128 counts as a hit without a box test. The result byte becomes
        // 255, +68 receives the source's +106 value masked to 7 bits, and the scan ends.
        if (c.V0 != 0u) goto block_56; else goto block_57;
    block_56:
        c.A3 = 255u;
    block_52:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.FP + 106u);
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        c.V0 = c.V0 & 127u;
        mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
        goto block_46;
    block_57:
        c.A3 = 255u;
        // The overlap test on x: with V1 = sizeA + sizeB and dx = entry x − S6, the pair overlaps
        // when dx + V1, truncated to 16 bits through SP+24, is at most 2·V1. For example, entry x
        // 100, S6 110 and V1 11 give 1 ≤ 22, an overlap. Entry x 80 gives −19, which wraps to
        // 65517 and fails.
        c.V0 = mem.ReadU16(c.S4);
        c.S4 += 4u;
        c.V1 = mem.ReadU32(c.S4);
        c.A3 = mem.ReadU32(c.SP + 32u);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 24u);
        c.V1 = c.V1 << 1;
        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_59; else goto block_60;
    block_59:
        c.S4 += 4u;
        goto block_61;
    block_60:
        c.S4 += 4u;
        // The same test on y uses the entry's y and y-size against SP+16 and S3.
        c.V0 = mem.ReadU16(c.S4);
        c.S4 += 4u;
        c.V1 = mem.ReadU32(c.S4);
        c.A3 = mem.ReadU16(c.SP + 16u);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 24u);
        c.V1 = c.V1 << 1;
        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_62; else goto block_63;
    block_62:
        c.S4 += 4u;
        goto block_71;
    block_63:
        c.S4 += 4u;
        // This is an overlap. When both the source's +52 word and this record's +52 word have bit
        // 0x100000, only the result byte and +68 are set; no back-pointer or +72 marker is
        // written.
        c.A0 = mem.ReadU16(c.S1 + 34u);
        c.V0 = mem.ReadU32(c.S1 - 20u);
        c.V1 = mem.ReadU32(c.S7 - 10u);
        c.V0 = c.V0 & c.V1;
        c.V1 = 1048576u;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto block_64; else goto block_65;
    block_64:
        c.S0 = c.A0 & 127u;
        goto block_77;
    block_65:
        c.S0 = c.A0 & 127u;
        // The source gets this record's pointer at +184 and a +72 marker: 1 normally, or 3 when
        // this record's flags have bit 8.
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.V0 = c.S5 & 8u;
        if (c.V0 == 0u) goto block_67; else goto block_68;
    block_67:
        mem.WriteU32(c.S1 + 112u, c.A3);
        c.V0 = 1u;
        mem.WriteU8(c.S1, (byte)c.V0);
        goto block_66;
    block_68:
        mem.WriteU32(c.S1 + 112u, c.A3);
        c.A3 = 3u;
        mem.WriteU8(c.S1, (byte)c.A3);
    block_66:
        c.V0 = c.S0 & 65535u;
        c.A3 = 3u;
        if (c.V0 != c.A3) goto block_69; else goto block_70;
    block_69:
        c.V1 = c.S0 & 65535u;
        c.V0 = 4u;
        goto block_74;
    block_70:
        c.V1 = c.S0 & 65535u;
        c.V0 = mem.ReadU32(c.S7 - 10u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 != 0u) goto block_72; else goto block_73;
    block_73:
        c.V0 = 4u;
        goto block_74;
    block_72:
        c.V0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1553u;
        c.RA = 2149165140u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2u;
        mem.WriteU8(c.S1, (byte)c.V0);
        c.V1 = c.S0 & 65535u;
        c.V0 = 4u;
    block_74:
        if (c.V1 != c.V0) goto block_75; else goto block_76;
    block_75:
        c.A3 = 255u;
        goto block_58;
    block_76:
        c.A3 = 255u;
        c.V0 = mem.ReadU32(c.S7 - 10u);
        c.V0 = c.V0 & 16384u;
        if (c.V0 != 0u) goto block_78; else goto block_58;
    block_78:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1553u;
        c.RA = 2149165204u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 2u;
        mem.WriteU8(c.S1, (byte)c.V0);
    block_77:
        c.A3 = 255u;
    block_58:
        mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        goto block_46;
    block_71:
        c.A2 = c.A2 + 4u;
        goto block_80;
    block_61:
        c.A2 = c.A2 + 4u;
        c.S4 += 8u;
        goto block_80;
    block_55:
        c.A2 = c.A2 + 4u;
        c.S4 += 16u;
    block_80:
        c.FP = c.FP + 188u;
        c.V0 = 2147942400u;
        c.V0 += 22296u;
        c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_81; else goto block_79;
    block_81:
        c.S1 = c.S1 + 188u;
        goto block_49;
    block_79:
        c.S1 = c.S1 + 188u;
    block_46:
        c.V0 = c.S5 & 1u;
        if (c.V0 != 0u) goto block_82; else goto block_83;
    block_82:
        c.V0 = mem.ReadU8(c.SP + 48u);
        if (c.V0 != 0u) goto block_84; else goto block_85;
    block_84:
        c.A2 = 528482304u;
        goto block_104;
    block_85:
        c.A2 = 528482304u;
        c.FP = 2147942400u;
        c.FP += 13272u;
        c.V0 = 2147942400u;
        // Record 0's +58 value indexes this record's +109 bytes, the same per-source check as in
        // the scan.
        c.V0 = mem.ReadU16(c.V0 + 13330u);
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.S4 = 528482304u;
        c.V0 = c.A3 + c.V0;
        c.V0 = mem.ReadU8(c.V0 + 109u);
        if (c.V0 != 0u) goto block_87; else goto block_88;
    block_87:
        c.S4 = c.S4 | 192u;
        goto block_83;
    block_88:
        c.S4 = c.S4 | 192u;
        // Record 0's stored flag word needs bit 0. Its box is entry 0 at base+192, and S4 ends on
        // base+208, one entry past it.
        c.V0 = mem.ReadU32(c.A2);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) goto block_89; else goto block_83;
    block_89:
        c.V0 = mem.ReadU16(c.S4);
        c.S4 = 528482304u;
        c.V1 = 528482304u;
        c.V1 = mem.ReadU32(c.V1 + 196u);
        c.A3 = mem.ReadU32(c.SP + 32u);
        c.V1 = c.A3 + c.V1;
        c.V0 = c.V0 - c.S6;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 24u);
        c.V1 = c.V1 << 1;
        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_90; else goto block_91;
    block_90:
        c.S4 = c.S4 | 200u;
        goto block_83;
    block_91:
        c.S4 = c.S4 | 200u;
        c.V0 = mem.ReadU16(c.S4);
        c.S4 = 528482304u;
        c.V1 = 528482304u;
        c.V1 = mem.ReadU32(c.V1 + 204u);
        c.A3 = mem.ReadU16(c.SP + 16u);
        c.V1 = c.S3 + c.V1;
        c.V0 = c.V0 - c.A3;
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.SP + 24u);
        c.V1 = c.V1 << 1;
        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_93; else goto block_94;
    block_93:
        c.S4 = c.S4 | 208u;
        goto block_83;
    block_94:
        c.S4 = c.S4 | 208u;
        // A nonzero signed +64 on this record is compared with record 0's +62. Only when record
        // 0's +62 is smaller are the +184 pointer, the +72 marker (1 or 3 by flag bit 8), and the
        // copies of +66 into +68 and +64 into +62 written.
        c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
        if (c.V1 != 0u) goto block_96; else goto block_95;
    block_96:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto block_98; else goto block_99;
    block_98:
        c.V0 = c.S5 & 8u;
        goto block_95;
    block_99:
        c.V0 = c.S5 & 8u;
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.At = 2147942400u;
        mem.WriteU32(c.At + 13456u, c.A3);
        if (c.V0 == 0u) goto block_101; else goto block_102;
    block_101:
        c.A3 = 3u;
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 13344u, (byte)c.V0);
        goto block_103;
    block_102:
        c.A3 = 3u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 13344u, (byte)c.A3);
    block_103:
        c.V0 = mem.ReadU16(c.S7 + 4u);
        mem.WriteU16(c.FP + 68u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S7 + 2u);
        mem.WriteU16(c.FP + 62u, (ushort)c.V0);
    block_95:
        c.A3 = 255u;
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        c.V1 = mem.ReadU16(c.FP + 106u);
        c.V0 = 128u;
        mem.WriteU8(c.S7 + 10u, (byte)c.V0);
        c.V1 = c.V1 & 127u;
        mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
    block_83:
        c.V0 = mem.ReadU8(c.SP + 48u);
        if (c.V0 == 0u) goto block_26; else goto block_104;
    block_104:
        c.A0 = mem.ReadU32(c.S7 + 30u);
        if (c.A0 == 0u) goto block_105; else goto block_106;
    block_105:
        c.S3 = c.A0;
        c.S3 = mem.ReadU32(c.SP + 40u);
        goto block_107;
    block_106:
        c.S3 = c.A0;
        c.V0 = mem.ReadU16(c.S7 + 6u);
        mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S7 + 10u);
        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
    block_107:
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto block_108; else goto block_26;
    block_108:
        c.V0 = mem.ReadU8(c.SP + 48u);
        if (c.V0 != 0u) goto block_109; else goto block_26;
    // SP+24 now holds the source's kind, +106 masked to 7 bits.
    block_109:
        c.V0 = mem.ReadU16(c.FP + 106u);
        c.V0 = c.V0 & 127u;
        mem.WriteU16(c.SP + 24u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.SP + 24u);
        c.V0 = 2u;
        // A kind of 2, or a kind of 6 on a record whose flags have bit 32, allocates an entity
        // from the fixed slot range. If the allocation succeeds, it is created from this record
        // with type 7.
        if (c.V1 == c.V0) goto block_110; else goto block_111;
    block_110:
        c.V0 = 6u;
        goto block_115;
    block_111:
        c.V0 = 6u;
        if (c.V1 != c.V0) goto block_113; else goto block_114;
    block_113:
        c.V0 = c.S5 & 32u;
        goto block_116;
    block_114:
        c.V0 = c.S5 & 32u;
        if (c.V0 == 0u) goto block_116; else goto block_115;
    block_115:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149165792u;
        AllocEntity_rbo0(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) goto block_112; else goto block_117;
    block_112:
        c.A0 = 7u;
        goto block_116;
    block_117:
        c.A0 = 7u;
        c.A1 = mem.ReadU32(c.SP + 40u);
        c.A2 = c.S1;
        c.RA = 2149165816u;
        CreateEntityFromEntity_rbo0(c, m);
    block_116:
        c.V0 = mem.ReadU16(c.S3 + 58u);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S5 = mem.ReadU16(c.At + 3676u);
        if (c.S5 == 0u) goto block_119; else goto block_120;
    block_119:
        c.V0 = 65535u;
        goto block_121;
    block_120:
        c.V0 = 65535u;
        c.V0 = c.S5 + c.V0;
        c.A1 = c.V0 & 7u;
        c.A0 = 1u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 >> 3;
        c.At = 2147745792u;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU8(c.At - 16516u);
        c.A0 = c.A0 << ((int)c.A1 & 31);
        c.V1 = c.V1 | c.A0;
        c.At = 2147745792u;
        c.At = c.At + c.V0;
        mem.WriteU8(c.At - 16516u, (byte)c.V1);
    block_121:
        c.V0 = 2148073472u;
        // When bit 2 of the flag byte is set and the target's +52 lacks bit 0x1000000, this block
        // runs once per target. A pending word, if any, is passed to a call and then cleared; the
        // text from row +58 is shown, and the bit is set.
        c.V0 = mem.ReadU8(c.V0 + 31091u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) goto block_122; else goto block_123;
    block_122:
        c.S1 = 16777216u;
        goto block_128;
    block_123:
        c.S1 = 16777216u;
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & c.S1;
        if (c.V0 != 0u) goto block_128; else goto block_124;
    block_124:
        c.S0 = 2148073472u;
        c.S0 = c.S0 + 29712u;
        c.V0 = mem.ReadU32(c.S0);
        if (c.V0 == 0u) goto block_127; else goto block_126;
    block_126:
        c.A0 = 2148073472u;
        c.A0 = mem.ReadU32(c.A0 + 29716u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14412u);
        c.RA = 2149166000u;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S0, 0u);
    block_127:
        c.V1 = mem.ReadU16(c.S3 + 58u);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14328u);
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU32(c.V0);
        c.A1 = 0u;
        c.RA = 2149166048u;
        BottomCornerText_rbo0(c, m);
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 | c.S1;
        mem.WriteU32(c.S3 + 52u, c.V0);
    block_128:
        c.V0 = mem.ReadU16(c.S7 - 2u);
        c.V0 = c.V0 & 8u;
        if (c.V0 == 0u) goto block_129; else goto block_130;
    block_129:
        mem.WriteU8(c.SP + 48u, (byte)0);
        goto block_131;
    block_130:
        mem.WriteU8(c.SP + 48u, (byte)0);
        c.V0 = mem.ReadU16(c.FP + 60u);
        c.V0 = c.V0 & 4u;
        if (c.V0 != 0u) goto block_204; else goto block_131;
    block_131:
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
        if (c.V0 != 0u) goto block_132; else goto block_204;
    block_132:
        c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
        if (c.V0 == 0u) goto block_133; else goto block_135;
    block_133:
        c.S5 = 0u;
        goto block_151;
    block_135:
        c.S5 = 0u;
        // Unless source +60 has bit 128, S6 and SP+16 become the midpoints between this box and
        // the source's entry. S4 is moved back 16 to reach that entry. For example, x 110 and 100
        // give 105.
        c.V0 = mem.ReadU16(c.FP + 60u);
        c.V0 = c.V0 & 128u;
        if (c.V0 == 0u) goto block_136; else goto block_137;
    block_136:
        c.S4 = c.S4 - 16u;
        c.V0 = mem.ReadU16(c.S4);
        c.S4 += 8u;
        c.A3 = mem.ReadU16(c.SP + 16u);
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V0 = mem.ReadU16(c.S4);
        c.S6 = c.V1 >> 1;
        c.V0 = c.A3 + c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 >> 1;
        mem.WriteU16(c.SP + 16u, (ushort)c.V1);
    block_137:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 29688u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 != 0u) goto block_140; else goto block_147;
    // The walk looks for the first node whose +50 state is 8. That node is filled in and the walk
    // stops, so at most one node starts per hit.
    block_140:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU16(c.S0 + 50u);
        c.V0 = 8u;
        if (c.V1 != c.V0) goto block_141; else goto block_142;
    block_141:
        c.V0 = 409u;
        goto block_143;
    block_142:
        c.V0 = 409u;
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.RA = 2149166304u;
        Random_rbo0(c, m);
        // The node gets a 32-by-32 square of four corners around a jittered point: x = S6 + (rand
        // & 7) − 13 and y = SP+16 + (rand & 7) − 10. Corners at +8/+10, +20/+22, +32/+34 and
        // +44/+46 take x−3 or x+29 and y−3 or y+29. Its step counter at +19 is reset to 0.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 - 13u;
        c.V0 = c.S6 + c.V0;
        c.V1 = c.V0 - 3u;
        c.V0 = c.V0 + 29u;
        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.RA = 2149166344u;
        Random_rbo0(c, m);
        c.V0 = c.V0 & 7u;
        c.A3 = mem.ReadU16(c.SP + 16u);
        c.V0 = c.V0 - 10u;
        mem.WriteU8(c.S0 + 19u, (byte)0);
        c.V0 = c.A3 + c.V0;
        c.V1 = c.V0 - 3u;
        c.V0 = c.V0 + 29u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        // +38 becomes one more than the larger of the source's +36 and this record's +36.
        c.V1 = mem.ReadU16(c.FP + 36u);
        c.V0 = mem.ReadU16(c.S7 - 26u);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 != 0u) goto block_144; else goto block_145;
    block_144:
        c.V0 = mem.ReadU16(c.FP + 36u);
        c.V0 = c.V0 + 1u;
        goto block_146;
    block_145:
        c.V0 = mem.ReadU16(c.S7 - 26u);
        c.V0 = c.V0 + 1u;
    block_146:
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 2u;
        // State 2 marks the node as running; the third pass advances it.
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        goto block_147;
    block_143:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto block_140; else goto block_147;
    block_147:
        c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
        if (c.V0 == 0u) goto block_148; else goto block_149;
    block_148:
        c.A3 = 32767u;
        goto block_150;
    block_149:
        c.A3 = 32767u;
        // A target +62 of 32767 keeps the amount at zero.
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
        if (c.V0 == c.A3) goto block_152; else goto block_153;
    block_152:
        c.S5 = 0u;
        goto block_151;
    block_153:
        c.S5 = 0u;
        // The amount comes from a call through a stored pointer, with this record in A0 and the
        // source in A1. It is forced to zero when the source's +60 equals 4.
        c.A0 = mem.ReadU32(c.SP + 40u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14296u);
        c.A1 = c.FP;
        c.RA = 2149166524u;
        Dispatcher.Call(c, m, c.V0);
        c.S5 = c.V0;
        c.V1 = mem.ReadU16(c.FP + 60u);
        c.V0 = 4u;
        if (c.V1 == c.V0) goto block_311; else goto block_154;
    block_311:
        c.S5 = 0u;
    block_154:
        c.V0 = 2148073472u;
        // When bit 2 of the flag byte is set, the target's +52 lacks bit 0x4000000, and the amount
        // is nonzero, an entity is taken from the second slot range. DestroyEntity_rbo0 runs on it
        // first. It then gets +38 = 4, a fixed word at +40, the midpoint at +2/+6, and the amount
        // at +48.
        c.V0 = mem.ReadU8(c.V0 + 31087u);
        c.V0 = c.V0 & 2u;
        if (c.V0 == 0u) goto block_155; else goto block_156;
    block_155:
        c.V1 = 67108864u;
        goto block_151;
    block_156:
        c.V1 = 67108864u;
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0u) goto block_158; else goto block_157;
    block_158:
        c.V0 = c.S5 & 65535u;
        goto block_151;
    block_157:
        c.V0 = c.S5 & 65535u;
        if (c.V0 == 0u) goto block_159; else goto block_160;
    block_159:
        c.V1 = c.S5 & 65535u;
        goto block_161;
    block_160:
        c.V1 = c.S5 & 65535u;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149166616u;
        AllocEntity_rbo0(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) goto block_162; else goto block_163;
    block_162:
        c.V1 = c.S5 & 65535u;
        goto block_161;
    block_163:
        c.V1 = c.S5 & 65535u;
        c.A0 = c.S1;
        c.RA = 2149166636u;
        DestroyEntity_rbo0(c, m);
        c.V0 = 4u;
        mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
        c.V0 = 2149187584u;
        c.V0 = c.V0 - 19024u;
        mem.WriteU32(c.S1 + 40u, c.V0);
        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
        c.A3 = mem.ReadU16(c.SP + 16u);
        mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
        goto block_151;
    block_150:
        c.S5 = 0u;
    block_151:
        c.V1 = c.S5 & 65535u;
    block_161:
        c.V0 = 49152u;
        if (c.V1 == c.V0) goto block_164; else goto block_165;
    block_164:
        c.V0 = c.S5 & 32768u;
        goto block_171;
    block_165:
        c.V0 = c.S5 & 32768u;
        if (c.V0 == 0u) goto block_167; else goto block_168;
    block_168:
        c.A3 = 9u;
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        goto block_172;
    block_167:
        c.A3 = 9u;
        // Without bit 15, source +66 bits 6..15 are matched against ten table halfwords. The first
        // match's index picks the result byte from a parallel byte table. Without a match the byte
        // stays 0.
        c.S2 = mem.ReadU16(c.FP + 66u);
        c.V0 = c.S2 & 65472u;
        if (c.V0 == 0u) goto block_170; else goto block_169;
    block_170:
        c.S0 = 0u;
        goto block_172;
    block_169:
        c.S0 = 0u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4496u;
        c.V1 = c.S0 & 65535u;
    block_173:
        Interrupts.Poll(c, m);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = mem.ReadU16(c.V0);
        c.V0 = c.S2 & c.V0;
        if (c.V0 != 0u) goto block_174; else goto block_175;
    block_174:
        c.S0 = c.S0 + 1u;
        goto block_176;
    block_175:
        c.S0 = c.S0 + 1u;
        c.V0 = c.S0 & 65535u;
        c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
        if (c.V0 == 0u) goto block_178; else goto block_177;
    block_177:
        c.V1 = c.S0 & 65535u;
        goto block_173;
    block_178:
        c.V1 = c.S0 & 65535u;
        c.V0 = c.S5 & 65535u;
        goto block_179;
    block_176:
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU8(c.At + 4516u);
        mem.WriteU8(c.SP + 48u, (byte)c.V1);
        goto block_172;
    block_171:
        c.V0 = mem.ReadU8(c.S3 + 72u);
        c.S5 = 0u;
        c.V0 = c.V0 | 32u;
        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
    block_172:
        c.V0 = c.S5 & 65535u;
    block_179:
        if (c.V0 == 0u) goto block_180; else goto block_181;
    block_180:
        c.V0 = c.S5 & 32768u;
        goto block_248;
    block_181:
        c.V0 = c.S5 & 32768u;
        if (c.V0 == 0u) goto block_182; else goto block_183;
    block_183:
        c.V0 = c.S5 & 16383u;
        c.V1 = mem.ReadU16(c.S3 + 62u);
        c.A0 = mem.ReadU16(c.S3 + 58u);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 3;
        mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 14328u);
        c.V1 = c.V1 << 16;
        c.V0 = c.V0 + c.A0;
        c.S2 = mem.ReadU16(c.V0 + 4u);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
        if (c.V1 != 0u) goto block_185; else goto block_300;
    block_185:
        mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
        goto block_300;
    block_182:
        c.V0 = c.S5 & 16383u;
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) goto block_184; else goto block_187;
    block_184:
        c.S5 = c.S5 & 16383u;
        goto block_195;
    block_187:
        c.S5 = c.S5 & 16383u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 13920u);
        if (c.V0 == 0u) goto block_188; else goto block_189;
    block_189:
        c.A0 = 1797u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        goto block_190;
    block_188:
        c.A0 = 1797u;
    block_191:
        c.V0 = mem.ReadU16(c.FP + 106u);
        c.V0 = c.V0 & 128u;
        if (c.V0 == 0u) goto block_192; else goto block_193;
    block_193:
        c.A0 = 1582u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        goto block_190;
    block_192:
        c.A0 = 1582u;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1656u;
    block_190:
        c.RA = 2149167036u;
        Dispatcher.Call(c, m, c.V0);
    block_195:
        c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
        c.V0 = 32766u;
        if (c.V1 == c.V0) goto block_194; else goto block_196;
    block_194:
        c.A0 = c.S5 & 65535u;
        goto block_202;
    block_196:
        c.A0 = c.S5 & 65535u;
        // The +72 marker is chosen from how large +62 is compared with the amount. For example,
        // with amount 30, a value of 50 (< 60) ORs 3 in, 100 (< 120) ORs 2, and 200 ORs 1. The
        // amount is then subtracted.
        c.V0 = c.A0 << 1;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_197; else goto block_198;
    block_197:
        c.V0 = mem.ReadU8(c.S3 + 72u);
        c.V0 = c.V0 | 3u;
        goto block_199;
    block_198:
        c.V0 = c.A0 << 2;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_200; else goto block_201;
    block_200:
        c.V0 = mem.ReadU8(c.S3 + 72u);
        c.V0 = c.V0 | 2u;
        goto block_199;
    block_201:
        c.V0 = mem.ReadU8(c.S3 + 72u);
        c.V0 = c.V0 | 1u;
    block_199:
        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S3 + 62u);
        c.V0 = c.V0 - c.S5;
        mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
    block_202:
        c.V0 = mem.ReadU16(c.FP + 66u);
        c.V0 = c.V0 & 64u;
        if (c.V0 == 0u) goto block_300; else goto block_203;
    block_203:
        c.V0 = mem.ReadU16(c.S3 + 60u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) goto block_300; else goto block_205;
    block_205:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149167196u;
        AllocEntity_rbo0(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) goto block_206; else goto block_207;
    block_206:
        c.A0 = 13u;
        goto block_300;
    block_207:
        c.A0 = 13u;
        c.A1 = mem.ReadU32(c.SP + 40u);
        c.A2 = c.S1;
        c.RA = 2149167220u;
        CreateEntityFromEntity_rbo0(c, m);
        c.V0 = c.S6 << 16;
        c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u) goto block_208; else goto block_209;
    block_208:
        c.V0 = 1u;
        goto block_210;
    block_209:
        c.V0 = 1u;
        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
    block_210:
        mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
        c.A3 = mem.ReadU16(c.SP + 16u);
        c.V0 = 192u;
        mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
    block_300:
        c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
        if ((int)c.V0 <= 0) goto block_301; else goto block_302;
    block_301:
        c.S1 = c.S3;
        goto block_204;
    block_302:
        c.S1 = c.S3;
        // The loop walks the target's +96 chain until it hits zero or returns to the target. The
        // source's +58 value selects which +109 byte each member gets: the source's +73 value, or
        // that value plus one for members at higher addresses than the target.
        c.A1 = mem.ReadU16(c.FP + 58u);
        c.A2 = 4194304u;
        c.V1 = c.S1 + c.A1;
    block_303:
        Interrupts.Poll(c, m);
        c.A0 = mem.ReadU8(c.FP + 73u);
        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
        if (c.V0 == 0u) goto block_304; else goto block_305;
    block_304:
        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
        goto block_306;
    block_305:
        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
        c.V0 = c.A0 + 1u;
        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
    block_306:
        c.V0 = mem.ReadU32(c.S7 - 10u);
        c.V0 = c.V0 & c.A2;
        if (c.V0 == 0u) goto block_310; else goto block_307;
    block_310:
        c.V0 = mem.ReadU16(c.FP + 88u);
        mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
    block_307:
        c.V0 = mem.ReadU16(c.S1 + 106u);
        if (c.V0 == 0u) goto block_312; else goto block_308;
    block_312:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 15u;
        if (c.V0 == 0u) goto block_313; else goto block_308;
    block_313:
        c.V0 = mem.ReadU16(c.S1 + 22u);
        mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
    block_308:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.A3 = mem.ReadU8(c.SP + 48u);
        c.V0 = c.V0 | 15u;
        mem.WriteU8(c.S1 + 73u, (byte)c.A3);
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.S1 = mem.ReadU32(c.S1 + 96u);
        if (c.S1 == 0u) goto block_26; else goto block_314;
    block_314:
        if (c.S1 == c.S3) goto block_309; else goto block_315;
    block_315:
        c.V1 = c.S1 + c.A1;
        goto block_303;
    block_309:
        c.V1 = c.S1 + c.A1;
        c.S7 = c.S7 + 188u;
        goto block_272;
    block_204:
        c.A0 = c.S3;
        c.RA = 2149167460u;
        Dispatcher.Call(c, m, 2149176676u);
        c.V0 = mem.ReadU16(c.S3 + 58u);
        c.A0 = 2147745792u;
        c.A0 = mem.ReadU32(c.A0 - 14328u);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 3;
        c.V0 = mem.ReadU8(c.S3 + 72u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u) goto block_211; else goto block_212;
    block_211:
        c.S6 = c.V1 + c.A0;
        goto block_217;
    block_212:
        c.S6 = c.V1 + c.A0;
        // Unless target +72 has bit 128, the row's +24 and +22 halfwords go to a call. A target
        // with +52 bit 4096 then increments the counter at the fixed address, which stops at
        // 999999. For example, 999998 becomes 999999, and 999999 stays.
        c.A0 = mem.ReadU16(c.S6 + 24u);
        c.A1 = mem.ReadU16(c.S6 + 22u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14264u);
        c.RA = 2149167532u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 4096u;
        if (c.V0 == 0u) goto block_213; else goto block_214;
    block_213:
        c.V0 = 983040u;
        goto block_217;
    block_214:
        c.V0 = 983040u;
        c.A0 = 2148073472u;
        c.A0 = c.A0 + 31732u;
        c.V1 = mem.ReadU32(c.A0);
        c.V0 = c.V0 | 16958u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) goto block_215; else goto block_216;
    block_215:
        c.V0 = c.V1 + 1u;
        goto block_217;
    block_216:
        c.V0 = c.V1 + 1u;
        mem.WriteU32(c.A0, c.V0);
    block_217:
        c.V0 = mem.ReadU16(c.S3 + 52u);
        c.S0 = c.V0 & 3072u;
        if (c.S0 == 0u) goto block_218; else goto block_219;
    block_218:
        c.S1 = c.S3;
        goto block_247;
    block_219:
        c.S1 = c.S3;
        c.RA = 2149167612u;
        SoTN_main.rand(c, m);
        c.V1 = c.S0 >> 10;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.A0 = mem.ReadU8(c.At + 4476u);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14216u);
        c.S0 = c.V0 & 255u;
        c.RA = 2149167648u;
        Dispatcher.Call(c, m, c.V1);
        c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
        if (c.S0 == 0u) goto block_220; else goto block_221;
    block_220:
        c.S1 = c.S3;
        goto block_247;
    block_221:
        c.S1 = c.S3;
        // A failed allocation leaves the chain update at block_247 still to run.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 22184u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149167676u;
        AllocEntity_rbo0(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) goto block_223; else goto block_224;
    block_223:
        c.S5 = 0u;
        goto block_246;
    block_224:
        c.S5 = 0u;
        // For kind 5, r = rand & 4095 walks halfword pairs until a first halfword is at least r.
        // The second halfword of that pair becomes S2.
        c.V1 = mem.ReadU16(c.SP + 24u);
        c.V0 = 5u;
        if (c.V1 == c.V0) goto block_226; else goto block_227;
    block_226:
        c.S0 = 2149056512u;
        c.S0 = c.S0 + 4592u;
        c.RA = 2149167720u;
        SoTN_main.rand(c, m);
        c.V1 = c.V0 & 4095u;
    block_228:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0);
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto block_229; else goto block_230;
    block_229:
        c.S0 = c.S0 + 2u;
        goto block_231;
    block_230:
        c.S0 = c.S0 + 2u;
        c.S0 = c.S0 + 2u;
        goto block_228;
    block_231:
        c.S2 = mem.ReadU16(c.S0);
        c.V0 = c.S2 & 65535u;
        goto block_240;
    block_227:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14212u);
        c.A0 = c.S6;
        c.RA = 2149167772u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = c.V0;
        c.V0 = c.V1 & 64u;
        if (c.V0 == 0u) goto block_232; else goto block_233;
    block_232:
        c.S2 = c.V1;
        goto block_234;
    block_233:
        c.S2 = c.V1;
        c.S2 = mem.ReadU16(c.S6 + 26u);
        c.V0 = 371u;
        c.V1 = c.S2 & 65535u;
        if (c.V1 == c.V0) goto block_235; else goto block_236;
    block_235:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 16928u);
        if (c.V0 == 0u) goto block_237; else goto block_236;
    block_237:
        c.S2 = 362u;
        goto block_239;
    block_236:
        c.V0 = mem.ReadU16(c.S3 + 58u);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S5 = mem.ReadU16(c.At + 3676u);
        c.V0 = c.S2 & 65535u;
        goto block_240;
    block_234:
        c.V0 = c.V1 & 32u;
        if (c.V0 == 0u) goto block_241; else goto block_242;
    block_241:
        c.V0 = c.S2 & 65535u;
        goto block_238;
    block_242:
        c.V0 = c.S2 & 65535u;
        c.S2 = mem.ReadU16(c.S6 + 28u);
        c.V0 = c.S2 & 65535u;
        goto block_240;
    block_238:
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S2 = mem.ReadU16(c.At + 4528u);
    block_239:
        c.V0 = c.S2 & 65535u;
    block_240:
        c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
        if (c.V0 != 0u) goto block_243; else goto block_244;
    block_243:
        c.A0 = 3u;
        goto block_245;
    block_244:
        c.A0 = 3u;
        c.S2 = c.S2 - 128u;
        c.A0 = 10u;
    block_245:
        c.A1 = mem.ReadU32(c.SP + 40u);
        c.A2 = c.S1;
        c.RA = 2149167960u;
        CreateEntityFromEntity_rbo0(c, m);
        c.V1 = 4294705152u;
        c.V1 |= 32768u;
        c.V0 = c.S5 & 65535u;
        mem.WriteU32(c.S1 + 148u, c.V0);
        mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
        mem.WriteU32(c.S1 + 12u, c.V1);
    block_246:
        c.S1 = c.S3;
    block_247:
        c.A1 = 1048576u;
        c.A1 |= 49408u;
        c.A0 = 3758030848u;
        c.A0 |= 65535u;
    block_249:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = mem.ReadU16(c.S1 + 106u);
        c.V0 = c.V0 | c.A1;
        c.V0 = c.V0 & c.A0;
        if (c.V1 != 0u) goto block_250; else goto block_251;
    block_250:
        mem.WriteU32(c.S1 + 52u, c.V0);
        goto block_252;
    block_251:
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 22u);
        mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
    block_252:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.A3 = mem.ReadU8(c.SP + 48u);
        c.V0 = c.V0 | 15u;
        mem.WriteU8(c.S1 + 73u, (byte)c.A3);
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.S1 = mem.ReadU32(c.S1 + 96u);
        if (c.S1 == 0u) goto block_26; else goto block_253;
    block_253:
        if (c.S1 != c.S3) goto block_249; else goto block_254;
    block_254:
        c.S7 = c.S7 + 188u;
        goto block_272;
    block_248:
        c.V1 = mem.ReadU8(c.S3 + 72u);
        c.V0 = c.V1 & 15u;
        if (c.V0 != 0u) goto block_257; else goto block_258;
    block_257:
        c.V0 = c.V1 | 16u;
        goto block_259;
    block_258:
        c.V0 = c.V1 | 16u;
        mem.WriteU8(c.S3 + 72u, (byte)c.V0);
    block_259:
        c.V0 = mem.ReadU32(c.S3 + 52u);
        c.V0 = c.V0 & 16u;
        if (c.V0 == 0u) goto block_260; else goto block_261;
    block_260:
        c.S1 = c.S3;
        goto block_262;
    block_261:
        c.S1 = c.S3;
        c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
        if (c.V0 != 0u) goto block_263; else goto block_262;
    block_263:
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372u);
        c.A0 = 1553u;
        c.RA = 2149168172u;
        Dispatcher.Call(c, m, c.V0);
    block_262:
        c.A1 = mem.ReadU16(c.FP + 58u);
    block_264:
        Interrupts.Poll(c, m);
        // S7 still points at this record's +62. When that is 32767, only chain members whose own
        // +62 is also 32767 get their +109 byte stamped.
        c.V1 = (uint)(short)mem.ReadU16(c.S7);
        c.A3 = 32767u;
        if (c.V1 == c.A3) goto block_265; else goto block_266;
    block_265:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
        if (c.V0 != c.V1) goto block_269; else goto block_266;
    block_266:
        c.V1 = c.S1 + c.A1;
        c.A0 = mem.ReadU8(c.FP + 73u);
        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
        if (c.V0 == 0u) goto block_270; else goto block_268;
    block_268:
        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
        c.V0 = c.A0 + 1u;
        mem.WriteU8(c.V1 + 109u, (byte)c.V0);
        goto block_269;
    block_270:
        mem.WriteU8(c.V1 + 109u, (byte)c.A0);
    block_269:
        c.S1 = mem.ReadU32(c.S1 + 96u);
        if (c.S1 == 0u) goto block_26; else goto block_271;
    block_271:
        if (c.S1 != c.S3) goto block_264; else goto block_26;
    block_26:
        c.S7 = c.S7 + 188u;
    block_272:
        c.A3 = mem.ReadU32(c.SP + 40u);
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 16168u;
        c.A3 = c.A3 + 188u;
        c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
        if (c.V0 != 0u) goto block_273; else goto block_274;
    block_273:
        mem.WriteU32(c.SP + 40u, c.A3);
        goto block_25;
    block_274:
        mem.WriteU32(c.SP + 40u, c.A3);
        goto block_276;
    block_24:
        mem.WriteU32(c.SP + 40u, c.A3);
    block_276:
        c.V0 = 2148073472u;
        c.V0 = mem.ReadU32(c.V0 + 29688u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        if (c.S0 == 0u) goto block_275; else goto block_277;
    block_275:
        c.A1 = 8u;
        goto block_285;
    block_277:
        c.A1 = 8u;
    block_278:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50u);
        if (c.V0 != c.A1) goto block_279; else goto block_284;
    block_279:
        c.A3 = mem.ReadU8(c.S0 + 19u);
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        c.A0 = mem.ReadU8(c.SP + 48u);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4480u);
        c.V1 = c.V0 + 32u;
        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = mem.ReadU8(c.At + 4488u);
        c.A3 = c.A3 + 1u;
        mem.WriteU8(c.SP + 48u, (byte)c.A3);
        c.V1 = c.V0 + 32u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        mem.WriteU8(c.S0 + 13u, (byte)c.V0);
        mem.WriteU8(c.S0 + 49u, (byte)c.V1);
        mem.WriteU8(c.S0 + 37u, (byte)c.V1);
        c.V0 = mem.ReadU8(c.SP + 48u);
        // After the step where the counter becomes 7 the node returns to state 8. It therefore
        // uses table entries 0..6 over seven calls.
        c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
        if (c.V0 == 0u) goto block_281; else goto block_282;
    block_281:
        mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
        goto block_284;
    block_282:
        c.A3 = mem.ReadU8(c.SP + 48u);
        mem.WriteU8(c.S0 + 19u, (byte)c.A3);
    block_284:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto block_278; else goto block_285;
    block_285:
        c.RA = mem.ReadU32(c.SP + 92u);
        c.FP = mem.ReadU32(c.SP + 88u);
        c.S7 = mem.ReadU32(c.SP + 84u);
        c.S6 = mem.ReadU32(c.SP + 80u);
        c.S5 = mem.ReadU32(c.SP + 76u);
        c.S4 = mem.ReadU32(c.SP + 72u);
        c.S3 = mem.ReadU32(c.SP + 68u);
        c.S2 = mem.ReadU32(c.SP + 64u);
        c.S1 = mem.ReadU32(c.SP + 60u);
        c.S0 = mem.ReadU32(c.SP + 56u);
        c.SP += 96u;
    }
}
