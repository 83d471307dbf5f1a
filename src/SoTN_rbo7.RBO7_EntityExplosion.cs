/*
 * Updates two kinds of entity, each a memory block whose address arrives in A0: an explosion that
 * sets itself up from a parameter halfword and then moves and animates, and an item drop run as a
 * step machine. All fields are read and written through PSMemory at byte offsets from the entity
 * address; +44 is the step and +48 the parameters in both. The item drop claims a slot in a
 * 32-entry halfword table and an index into an array of 52-byte records, then fills that record.
 * While its countdown runs, each later call passes the record to RBO7_BlinkItem, which places a
 * 14-unit square around the entity and sets twelve bytes to 128 or 255. Other routines are reached
 * through Dispatcher.Call, with either a fixed address or a function pointer read from a global.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static unsafe partial class SoTN_rbo7 {
    /// <summary>
    /// Runs one update of an explosion entity; the halfword at +44 is its step, and zero means not
    /// yet set up. S0 and RA are saved in a 24-byte stack frame and restored on the single exit, so
    /// the caller's S0 survives the nested calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityExplosion(CpuContext c, IMemory m) { unchecked {
        PSMemory iw = (PSMemory)m;
        c.SP -= 24;
        iw.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        iw.WriteU32(c.SP + 20u, c.RA);
        c.V0 = iw.ReadU16(c.S0 + 44u);
        if (c.V0 != 0) goto L_80199AD0;
        // Setup passes a fixed address to RBO7_InitializeEntity, then writes 2 to +84 and clears
        // +80 and +82.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 972u;
        c.RA = 2149168560u;
        RBO7_InitializeEntity(c, m);
        c.V0 = 2u;
        iw.WriteU16(c.S0 + 84u, (ushort)(c.V0));
        c.V0 = iw.ReadU16(c.S0 + 48u);
        c.V1 = 48u;
        iw.WriteU16(c.S0 + 80u, (ushort)(0u));
        iw.WriteU16(c.S0 + 82u, (ushort)(0u));
        // Bits 4-7 of the parameter halfword at +48 choose the byte at +24. With none set it ends
        // as 48; with any set it ends as 16 and +22 receives 33173. Both branches store 48 first,
        // and only the later store in the second branch changes it.
        c.V0 = c.V0 & 240u;
        if (c.V0 != 0) goto L_80199A74;
        iw.WriteU8(c.S0 + 24u, (byte)(c.V1));
        goto L_80199A88;
        L_80199A74:
        iw.WriteU8(c.S0 + 24u, (byte)(c.V1));
        c.V0 = 33173u;
        iw.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        c.V0 = 16u;
        iw.WriteU8(c.S0 + 24u, (byte)(c.V0));
        L_80199A88:
        c.V0 = iw.ReadU16(c.S0 + 48u);
        // A nonzero high byte of +48 is shifted down and stored at +36; a zero high byte leaves
        // +36 untouched. Example: 0x0123 gives +36 = 1.
        c.V0 = c.V0 & 65280u;
        if (c.V0 != 0) goto L_80199A9C;
        c.V0 = (uint)((int)c.V0 >> 8);
        goto L_80199AA8;
        L_80199A9C:
        c.V0 = (uint)((int)c.V0 >> 8);
        iw.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        L_80199AA8:
        c.V0 = iw.ReadU16(c.S0 + 48u);
        // The parameter is then cut to its low nibble, which indexes a table of words; the chosen
        // word goes to +12. Example: 0x0123 keeps 3, so +12 gets the word at table offset 12.
        c.V0 = c.V0 & 15u;
        iw.WriteU16(c.S0 + 48u, (ushort)(c.V0));
        c.V0 = iw.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = iw.ReadU32(c.At + 4060u);
        iw.WriteU32(c.S0 + 12u, c.V0);
        goto L_80199B04;
        L_80199AD0:
        c.V0 = iw.ReadU32(c.S0 + 4u);
        c.A0 = iw.ReadU32(c.S0 + 12u);
        c.V1 = iw.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 2;
        iw.WriteU32(c.S0 + 4u, c.V0);
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        // The same nibble indexes a second word table; that word goes in A0 to RBO7_AnimateEntity,
        // with the entity in A1.
        c.A0 = iw.ReadU32(c.At + 4232u);
        c.A1 = c.S0;
        c.RA = 2149168728u;
        RBO7_AnimateEntity(c, m);
        // A zero result from RBO7_AnimateEntity sends the entity to the fixed routine reached
        // through the dispatcher; a nonzero result skips that call.
        if (c.V0 != 0) goto L_80199B04;
        c.A0 = c.S0;
        c.RA = 2149168744u;
        Dispatcher.Call(c, m, 2149159660u);
        L_80199B04:
        c.RA = iw.ReadU32(c.SP + 20u);
        c.S0 = iw.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24;
        return;
    }}
    
    /// <summary>
    /// Fills corner positions and twelve bytes of a 52-byte record, chosen by the word at +100 of
    /// the entity in A0. It uses no stack frame and touches only scratch registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_BlinkItem(CpuContext c, IMemory m) { unchecked {
        PSMemory iw = (PSMemory)m;
        c.A2 = iw.ReadU16(c.A0 + 2u);
        c.V1 = iw.ReadU32(c.A0 + 100u);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        // The shifts and adds compute index × 52, as ((3i)·4 + i)·4. Example: +100 = 2 gives
        // offset 104 from the array base.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        // The halfword at +2 gives x−7 for +8 and +32 and x+7 for +20 and +44, a span of 14
        // centred on the entity. Example: x = 100 gives 93 and 107. Stores keep only 16 bits, so
        // an x below 7 wraps.
        iw.WriteU16(c.T0 + 32u, (ushort)(c.A3));
        iw.WriteU16(c.T0 + 8u, (ushort)(c.A3));
        iw.WriteU16(c.T0 + 44u, (ushort)(c.A2));
        iw.WriteU16(c.T0 + 20u, (ushort)(c.A2));
        // The halfword at +6 works the same way: y−7 goes to +10 and +22, and y+7 to +34 and +46.
        // The pairs (+8,+10), (+20,+22), (+32,+34) and (+44,+46) form the four corners.
        c.V0 = iw.ReadU16(c.A0 + 6u);
        // Only bit 1 of A1 matters: clear gives 128 and set gives 255. As A1 counts, the value
        // flips every two counts; for example, 4 and 5 give 128, while 6 and 7 give 255.
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        iw.WriteU16(c.T0 + 22u, (ushort)(c.V1));
        iw.WriteU16(c.T0 + 10u, (ushort)(c.V1));
        iw.WriteU16(c.T0 + 46u, (ushort)(c.V0));
        if (c.A1 != 0) goto L_801A3A4C;
        iw.WriteU16(c.T0 + 34u, (ushort)(c.V0));
        c.V0 = 128u;
        goto L_801A3A54;
        L_801A3A4C:
        iw.WriteU16(c.T0 + 34u, (ushort)(c.V0));
        c.V0 = 255u;
        L_801A3A54:
        iw.WriteU8(c.T0 + 42u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 30u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 18u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 6u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 41u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 29u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 17u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 5u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 40u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 28u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 16u, (byte)(c.V0));
        iw.WriteU8(c.T0 + 4u, (byte)(c.V0));
        return;
    }}
    
    /// <summary>
    /// Drives an item-drop entity through the step machine at +44, with the entity in S0 and bits
    /// 0-14 of +48 kept in S2 as the item number. A 96-byte frame saves S0-S5 and RA, and its space
    /// at SP+16 receives results from the probe routine.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO7_EntityEquipItemDrop(CpuContext c, IMemory m) { unchecked {
        PSMemory iw = (PSMemory)m;
        c.SP = c.SP - 96;
        iw.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        iw.WriteU32(c.SP + 88u, c.RA);
        iw.WriteU32(c.SP + 84u, c.S5);
        iw.WriteU32(c.SP + 80u, c.S4);
        iw.WriteU32(c.SP + 76u, c.S3);
        iw.WriteU32(c.SP + 72u, c.S2);
        iw.WriteU32(c.SP + 68u, c.S1);
        c.V1 = iw.ReadU16(c.S0 + 48u);
        c.V0 = iw.ReadU16(c.S0 + 44u);
        // Subtracting 2 and comparing unsigned below 3 matches steps 2, 3 and 4 only, because
        // steps 0 and 1 wrap to huge values. In those steps a nonzero byte at +72 forces step 5.
        c.V0 = c.V0 - 2u;
        c.V0 = c.V0 < 3 ? 1u : 0;
        if (c.V0 != 0) goto L_80199F50;
        c.S2 = c.V1 & 32767u;
        goto L_80199F78;
        L_80199F50:
        c.S2 = c.V1 & 32767u;
        c.V0 = iw.ReadU8(c.S0 + 72u);
        if (c.V0 != 0) goto L_80199F70;
        c.V0 = 5u;
        goto L_80199F78;
        L_80199F70:
        c.V0 = 5u;
        iw.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        L_80199F78:
        c.V1 = iw.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 6 ? 1u : 0;
        if (c.V0 != 0) goto L_80199F88;
        c.V0 = c.V1 << 2;
        goto L_8019A200;
        L_80199F88:
        c.V0 = c.V1 << 2;
        // The step indexes a table of handler addresses, and each entry is matched against the six
        // handlers below. Any other address runs through the dispatcher, and the method returns at
        // once.
        c.At = 2149122048u;
        c.At = c.At + c.V0;
        c.V0 = iw.ReadU32(c.At + 13664u);
        uint _SW = c.V0;
        if (_SW == 2149169056) goto L_80199F90;
        if (_SW == 2149169144) goto L_80199FE0;
        if (_SW == 2149169696) goto L_8019A054;
        if (_SW == 2149169924) goto L_8019A1A4;
        if (_SW == 2149170032) goto L_8019A1CC;
        if (_SW == 2149170144) goto L_8019A1D0;
        Dispatcher.Call(c, m, c.V0);
        return;
        L_80199F90:
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 13920u);
        if (c.V0 != 0) goto L_80199FA0;
        c.A0 = 0u;
        goto L_80199FC4;
        L_80199FA0:
        c.A0 = 0u;
        c.V0 = 2149187584u;
        c.V0 = c.V0 - 21236u;
        iw.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 3u;
        iw.WriteU16(c.S0 + 48u, (ushort)(0u));
        iw.WriteU16(c.S0 + 38u, (ushort)(c.V0));
        c.RA = 2149169104u;
        func_80199F2C(c, m);
        c.A0 = c.S0;
        c.RA = 2149169112u;
        RBO7_EntityPrizeDrop(c, m);
        goto L_8019A214;
        L_80199FC4:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 960u;
        c.RA = 2149169136u;
        RBO7_InitializeEntity(c, m);
        iw.WriteU16(c.S0 + 124u, (ushort)(0u));
        goto L_8019A200;
        L_80199FE0:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)iw.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)iw.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14404u);
        c.A3 = 0u;
        c.RA = 2149169176u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = iw.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0) goto L_80199FF8;
        c.S1 = 0u;
        goto L_8019A2A0;
        L_80199FF8:
        c.S1 = 0u;
        c.S5 = 2149187584u;
        c.S5 = c.S5 + 11436u;
        c.V0 = c.S1 << 16;
        L_8019A000:
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 = c.V0 + c.S5;
        c.V0 = iw.ReadU16(c.V0);
        if (c.V0 != 0) goto L_8019A01C;
        c.V0 = c.S1 + 1u;
        goto L_8019A040;
        L_8019A01C:
        c.V0 = c.S1 + 1u;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 32 ? 1u : 0;
        if (c.V0 == 0) goto L_8019A03C;
        c.V0 = c.S1 << 16;
        goto L_8019A000;
        L_8019A03C:
        c.V0 = c.S1 << 16;
        L_8019A040:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        // With no free slot (S4 = 32), the entity goes to the dispatcher call and the method
        // returns without the blink tail.
        c.V0 = (int)c.S4 < 32 ? 1u : 0;
        if (c.V0 == 0) goto L_8019A0BC;
        // A nonzero halfword n at +148 sets bit (n−1)&7 of byte (n−1)>>3 in a global byte array.
        // Example: 10 sets bit 1 of byte 1, so that byte is ORed with 2.
        c.V0 = (uint)(short)iw.ReadU16(c.S0 + 148u);
        if (c.V0 != 0) goto L_8019A05C;
        c.A0 = c.V0;
        goto L_8019A094;
        L_8019A05C:
        c.A0 = c.V0;
        c.A0 = c.A0 - 1u;
        c.A1 = c.A0 << 16;
        c.A1 = (uint)((int)c.A1 >> 19);
        c.A0 = c.A0 & 7u;
        c.V0 = 1u;
        c.At = 2147745792u;
        c.At = c.At + c.A1;
        c.V1 = iw.ReadU8(c.At - 16484u);
        c.V0 = c.V0 << ((int)c.A0 & 31);
        c.V1 = c.V1 | c.V0;
        c.At = 2147745792u;
        c.At = c.At + c.A1;
        iw.WriteU8(c.At - 16484u, (byte)(c.V1));
        L_8019A094:
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149169368u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S3 == c.V0) goto L_8019A0B8;
        c.V1 = 8388608u;
        goto L_8019A0D0;
        L_8019A0B8:
        c.V1 = 8388608u;
        L_8019A0BC:
        c.A0 = c.S0;
        c.RA = 2149169396u;
        Dispatcher.Call(c, m, 2149159660u);
        goto L_8019A214;
        L_8019A0D0:
        c.V0 = iw.ReadU32(c.S0 + 52u);
        iw.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        iw.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480u;
        iw.WriteU16(c.V0, (ushort)(c.V1));
        // Item numbers below 169 index 52-byte records and load their halfwords at +44 and +46.
        // Numbers of 169 and above are rebased by 169 into 32-byte records read at +24 and +26;
        // item 170 picks the second one. Both bases come from pointers in fixed globals, and the
        // slot goes to +140 either way.
        c.V1 = c.S2 & 65535u;
        c.V0 = c.V1 < 169u ? 1u : 0;
        if (c.V0 != 0) goto L_8019A108;
        iw.WriteU16(c.S0 + 140u, (ushort)(c.S1));
        goto L_8019A144;
        L_8019A108:
        iw.WriteU16(c.S0 + 140u, (ushort)(c.S1));
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = iw.ReadU32(c.V1 - 14288u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.A0 = iw.ReadU16(c.V0 + 44u);
        c.A1 = iw.ReadU16(c.V0 + 46u);
        goto L_8019A58C;
        L_8019A144:
        c.S2 = c.S2 - 169u;
        c.V0 = c.S2 & 65535u;
        c.V1 = 2147745792u;
        c.V1 = iw.ReadU32(c.V1 - 14284u);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = iw.ReadU16(c.V0 + 24u);
        c.A1 = iw.ReadU16(c.V0 + 26u);
        L_8019A58C:
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14292u);
        c.A2 = c.S4;
        c.RA = 2149169552u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        // The slot picks a 16-by-16 cell in 8 columns and 4 rows. Column (slot&7)·16 gives bytes
        // col+1 and col+15, and row (slot&24)·2 gives row+129 and row+143. Example: slot 10 gives
        // 33, 47, 145 and 159.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1u;
        c.A0 = c.A0 | 15u;
        c.V1 = c.V1 & 24u;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129u;
        c.V1 = c.V1 | 143u;
        // The record also gets 26 at +26, slot+464 at +14, 128 at +38 and 6 at +50. The countdown
        // at +124 starts at 128, and the step advances by one.
        c.V0 = 26u;
        iw.WriteU16(c.A3 + 26u, (ushort)(c.V0));
        c.V0 = c.S1 + 464u;
        iw.WriteU8(c.A3 + 49u, (byte)(c.V1));
        iw.WriteU8(c.A3 + 37u, (byte)(c.V1));
        c.V1 = 128u;
        iw.WriteU16(c.A3 + 14u, (ushort)(c.V0));
        c.V0 = 6u;
        iw.WriteU8(c.A3 + 36u, (byte)(c.A1));
        iw.WriteU8(c.A3 + 12u, (byte)(c.A1));
        iw.WriteU8(c.A3 + 48u, (byte)(c.A0));
        iw.WriteU8(c.A3 + 24u, (byte)(c.A0));
        iw.WriteU8(c.A3 + 25u, (byte)(c.A2));
        iw.WriteU8(c.A3 + 13u, (byte)(c.A2));
        iw.WriteU16(c.A3 + 38u, (ushort)(c.V1));
        iw.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        c.V0 = iw.ReadU16(c.S0 + 44u);
        iw.WriteU16(c.S0 + 124u, (ushort)(c.V1));
        goto L_8019A1C4;
        L_8019A054:
        c.V0 = iw.ReadU32(c.S0 + 12u);
        if ((int)c.V0 < 0) goto L_8019A068;
        c.A2 = c.SP + 16u;
        goto L_8019A080;
        L_8019A068:
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)iw.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)iw.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 - 7u;
        c.RA = 2149169744u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = iw.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0) goto L_8019A080;
        iw.WriteU32(c.S0 + 12u, 0u);
        L_8019A080:
        c.RA = 2149169776u;
        func_801996A0(c, m);
        // After func_801996A0, a probe 7 units below decides the path. No hit, or a hit while +12
        // is not positive, calls RBO7_FallEntity.
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)iw.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)iw.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14404u);
        c.A1 = c.A1 + 7u;
        c.RA = 2149169812u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = iw.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0) goto L_8019A104;
        c.V0 = iw.ReadU32(c.S0 + 12u);
        if ((int)c.V0 > 0) goto L_8019A0F0;
        c.V0 = 240u;
        goto L_8019A104;
        L_8019A0F0:
        c.V0 = 240u;
        iw.WriteU32(c.S0 + 8u, 0u);
        iw.WriteU32(c.S0 + 12u, 0u);
        c.A0 = iw.ReadU16(c.SP + 40u);
        c.V1 = iw.ReadU16(c.S0 + 44u);
        iw.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 = iw.ReadU16(c.S0 + 6u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 + c.A0;
        iw.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        iw.WriteU16(c.S0 + 44u, (ushort)(c.V1));
        goto L_8019A3C4;
        L_8019A104:
        c.RA = 2149169900u;
        RBO7_FallEntity(c, m);
        L_8019A3C4:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4048u;
        c.A1 = 2u;
        c.RA = 2149169916u;
        RBO7_CheckFieldCollision(c, m);
        goto L_8019A200;
        L_8019A1A4:
        c.A0 = 1u;
        c.RA = 2149169932u;
        RBO7_PrizeDropFall2(c, m);
        c.V0 = iw.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 32768u;
        if (c.V0 == 0) goto L_8019A1B8;
        c.V1 = 16u;
        goto L_8019A1E4;
        L_8019A1B8:
        c.V1 = 16u;
        c.V0 = iw.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1u;
        iw.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0) goto L_8019A1BC;
        c.V1 = 80u;
        goto L_8019A200;
        L_8019A1BC:
        c.V1 = 80u;
        c.V0 = iw.ReadU16(c.S0 + 44u);
        iw.WriteU8(c.S0 + 128u, (byte)(c.V1));
        L_8019A1C4:
        c.V0 = c.V0 + 1u;
        iw.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L_8019A200;
        L_8019A1E4:
        c.V0 = (uint)(short)iw.ReadU16(c.S0 + 140u);
        c.V0 = c.V0 << 1;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        iw.WriteU16(c.At + 11436u, (ushort)(c.V1));
        goto L_8019A200;
        L_8019A1CC:
        c.A0 = 1u;
        c.RA = 2149170040u;
        RBO7_PrizeDropFall2(c, m);
        c.V0 = iw.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 255u;
        c.V0 = c.A0;
        iw.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 = c.V0 & 255u;
        if (c.V0 == 0) goto L_8019A2A0;
        c.V1 = iw.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 != 0) goto L_8019A8D4;
        c.V0 = 8u;
        goto L_8019A8F0;
        L_8019A8D4:
        c.V0 = 8u;
        iw.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        goto L_8019A200;
        L_8019A8F0:
        c.V0 = 2u;
        iw.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        goto L_8019A200;
        L_8019A1D0:
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712u;
        c.V0 = iw.ReadU32(c.S1);
        if (c.V0 == 0) goto L_8019A4E4;
        c.A0 = 2148073472u;
        c.A0 = iw.ReadU32(c.A0 + 29716u);
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14412u);
        c.RA = 2149170196u;
        Dispatcher.Call(c, m, c.V0);
        iw.WriteU32(c.S1, 0u);
        L_8019A4E4:
        c.V0 = 2147745792u;
        c.V0 = iw.ReadU32(c.V0 - 14372u);
        c.A0 = 1660u;
        c.RA = 2149170220u;
        Dispatcher.Call(c, m, c.V0);
        // The split at 169 repeats, with A1 = 0 for the 52-byte table or 2 for the 32-byte table.
        // A pointed-to routine gets the rebased number and A1, the record's first word goes to
        // RBO7_BottomCornerText with 1, and the entity ends through the dispatcher.
        c.A0 = c.S2 & 65535u;
        c.V0 = c.A0 < 169u ? 1u : 0;
        if (c.V0 != 0) goto L_8019A4FC;
        c.V0 = c.A0 << 1;
        goto L_8019A504;
        L_8019A4FC:
        c.V0 = c.A0 << 1;
        c.A1 = 0u;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V1 = 2147745792u;
        c.V1 = iw.ReadU32(c.V1 - 14288u);
        c.V0 = c.V0 << 2;
        goto L_8019A520;
        L_8019A504:
        c.S2 = c.S2 - 169u;
        c.A0 = c.S2 & 65535u;
        c.A1 = 2u;
        c.V1 = 2147745792u;
        c.V1 = iw.ReadU32(c.V1 - 14284u);
        c.V0 = c.A0 << 5;
        L_8019A520:
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = iw.ReadU32(c.V1 - 14260u);
        c.S1 = iw.ReadU32(c.V0);
        c.RA = 2149170316u;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 2149170328u;
        RBO7_BottomCornerText(c, m);
        L_8019A2A0:
        c.A0 = c.S0;
        c.RA = 2149170336u;
        Dispatcher.Call(c, m, 2149159660u);
        L_8019A200:
        c.V0 = iw.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 < 2 ? 1u : 0;
        if (c.V0 != 0) goto L_8019A214;
        c.V0 = iw.ReadU16(c.S0 + 124u);
        if (c.V0 == 0) goto L_8019A244;
        c.V0 = iw.ReadU16(c.S0 + 124u);
        c.V0 = c.V0 - 1u;
        iw.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        L_8019A244:
        c.A1 = iw.ReadU16(c.S0 + 124u);
        c.A0 = c.S0;
        c.RA = 2149170400u;
        RBO7_BlinkItem(c, m);
        L_8019A214:
        c.RA = iw.ReadU32(c.SP + 88u);
        c.S5 = iw.ReadU32(c.SP + 84u);
        c.S4 = iw.ReadU32(c.SP + 80u);
        c.S3 = iw.ReadU32(c.SP + 76u);
        c.S2 = iw.ReadU32(c.SP + 72u);
        c.S1 = iw.ReadU32(c.SP + 68u);
        c.S0 = iw.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96;
        return;
    }}
}
