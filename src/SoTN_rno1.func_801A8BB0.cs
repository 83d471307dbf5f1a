/*
 * Runs one per-frame update for an entity whose address arrives in A0, driven by a step number
 * held in the halfword at entity+44. Steps below 6 are looked up in a six-entry table of code
 * addresses. Six known addresses run inline cases that set up the entity, walk a linked list of
 * 52-byte records and adjust shared global words. Any other table entry is handed to
 * Dispatcher.Call. Unless a case returns early, the records are then reshaped from the halfword at
 * entity+132 using rcos and rsin, and four halfwords are written into a grid reached through
 * global words. Bit 0x100 of entity+48 mirrors most signs and record choices, and func_801A8B38
 * gates several step changes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno1
    {
        /// <summary>
        /// Saves S0–S7, FP and RA into a 64-byte frame and keeps the entity in S1 for the whole
        /// call. A step of 6 or more skips the table and goes straight to the trailing calls and
        /// the drawing pass. In the set-up case, bit 0x10 of entity+48 is copied into +136 and
        /// cleared from +48 before RNO1_InitializeEntity runs. The later +136 tests therefore see
        /// the bit as it was on entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A8BB0(CpuContext c, IMemory m)
{var a_m_pt = (PSMemory)m;c.SP -= 64;a_m_pt.WriteU32(c.SP + 28, c.S1);c.S1 = c.A0;a_m_pt.WriteU32(c.SP + 60, c.RA);a_m_pt.WriteU32(c.SP + 56, c.FP);a_m_pt.WriteU32(c.SP + 52, c.S7);a_m_pt.WriteU32(c.SP + 48, c.S6);a_m_pt.WriteU32(c.SP + 44, c.S5);a_m_pt.WriteU32(c.SP + 40, c.S4);a_m_pt.WriteU32(c.SP + 36, c.S3);a_m_pt.WriteU32(c.SP + 32, c.S2);a_m_pt.WriteU32(c.SP + 24, c.S0);c.V1 = a_m_pt.ReadU16(c.S1 + 44);c.V0 = (uint)(c.V1 < 6 ? 1 : 0);if (c.V0 == 0)
    {c.V0 = c.V1 << 2;}else
    {c.V0 = c.V1 << 2;c.At = 2149187584;c.At = c.At + c.V0;c.V0 = a_m_pt.ReadU32(c.At + 23640);uint tmp_1 = c.V0;if (tmp_1 <= 2149224776)
    {if (tmp_1 == 2149223436)
        {goto tmp_2;}else if (tmp_1 == 2149224384)
        {goto tmp_3;}else if (tmp_1 == 2149224776)
        {goto tmp_4;}}else
    {if (tmp_1 == 2149225016)
        {goto tmp_5;}else if (tmp_1 == 2149225208)
        {goto tmp_6;}else if (tmp_1 == 2149225320)
        {goto tmp_7;}}Dispatcher.Call(c, m, c.V0);return;tmp_2:c.A0 = 2149056512;c.A0 = c.A0 + 1720;c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V1 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 16;c.V1 = c.V1 & 65519;a_m_pt.WriteU16(c.S1 + 136, (ushort) c.V0);a_m_pt.WriteU16(c.S1 + 48, (ushort) c.V1);c.RA = 2149223472;RNO1_InitializeEntity(c, m);c.V1 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);c.V0 = 7;a_m_pt.WriteU16(c.S1 + 84, (ushort) c.V0);c.V0 = 1;if (c.V1 == 0)
    {
        // +84 becomes 7 and +86 becomes 1 on both paths. A zero +136 takes +36 from a global
        // halfword minus 32; a nonzero one uses 88.
        a_m_pt.WriteU16(c.S1 + 86, (ushort) c.V0);}else
    {
        a_m_pt.WriteU16(c.S1 + 86, (ushort) c.V0);c.V0 = 88;goto tmp_8;}c.V0 = 2147942400;c.V0 = a_m_pt.ReadU16(c.V0 + 13308);c.V0 = c.V0 - 32;tmp_8:a_m_pt.WriteU16(c.S1 + 36, (ushort) c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 6);c.V1 = a_m_pt.ReadU16(c.S1 + 48);a_m_pt.WriteU16(c.S1 + 20, 0);c.V0 = c.V0 + 31;c.V1 = c.V1 & 256;if (c.V1 == 0)
    {
        // +6 rises by 31 and +20 is cleared. +134 becomes 4 when bit 0x100 of +48 is clear, or -4
        // (stored as 0xFFFC) when it is set. It is then added to +2, so +2 moves 4 one way or the
        // other.
        a_m_pt.WriteU16(c.S1 + 6, (ushort) c.V0);}else
    {
        a_m_pt.WriteU16(c.S1 + 6, (ushort) c.V0);c.V0 = 4294967292;goto tmp_9;}c.V0 = 4;tmp_9:a_m_pt.WriteU16(c.S1 + 134, (ushort) c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 2);c.V1 = a_m_pt.ReadU16(c.S1 + 134);c.A0 = 4;c.V0 = c.V0 + c.V1;a_m_pt.WriteU16(c.S1 + 2, (ushort) c.V0);c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14408);c.A1 = 3;c.RA = 2149223608;Dispatcher.Call(c, m, c.V0);c.V0 = c.V0 << 16;c.V0 = (uint)((int)c.V0 >> 16);c.V1 = uint.MaxValue;if (c.V0 != c.V1)
    {
        // The routine read from the function-pointer table is called with 4 and 3. Its result is
        // sign-extended from 16 bits and kept at +100 as a record index.
        a_m_pt.WriteU32(c.S1 + 100, c.V0);}else
    {
        // A result of -1 destroys the entity and leaves through the epilogue, skipping every later
        // step and the drawing pass.
        a_m_pt.WriteU32(c.S1 + 100, c.V0);c.A0 = c.S1;c.RA = 2149223636;DestroyEntity_rno1(c, m);goto tmp_10;}c.T0 = 2149056512;c.T0 = c.T0 + 3372;c.S2 = 0;c.V1 = a_m_pt.ReadU32(c.S1 + 100);c.A0 = a_m_pt.ReadU16(c.S1 + 6);c.V0 = (uint)c.V1 << 1;c.V0 = c.V0 + c.V1;c.V0 = (uint)c.V0 << 2;c.V0 = c.V0 + c.V1;c.V0 = (uint)c.V0 << 2;c.V1 = 2148007936;c.V1 = c.V1 + 28652;c.S0 = c.V0 + c.V1;c.A3 = c.A0 - 31;c.V0 = a_m_pt.ReadU32(c.S1 + 52);c.V1 = 8388608;c.V0 = c.V0 | c.V1;if (c.S0 == 0)
    {
        // The index is scaled by 52 through shifts and adds (v*3, *4, +v, *4), so index 5 gives
        // byte offset 260 into the record table. A3 keeps +6 minus 31, the value before the
        // earlier +31, and bit 0x800000 of +52 is set before the list is walked.
        a_m_pt.WriteU32(c.S1 + 52, c.V0);}else
    {
        // The first word of each record is the address of the next one, and zero ends the list. T0
        // walks a source table of 8 bytes per record with A0 at its last byte, while A2 holds +6
        // plus 31 and A1 holds 127.
        a_m_pt.WriteU32(c.S1 + 52, c.V0);c.A2 = c.A0 + 31;c.A1 = 127;c.A0 = c.T0 + 7;while (true)
        {
            // The eight source bytes land at record offsets 12, 24, 36, 48, 13, 25, 37 and 49, in
            // that order. +38 repeats the 88-or-global-minus-32 choice made for entity+36, and +50
            // starts at 6.
            Interrupts.Poll(c, m);c.V0 = (byte) a_m_pt.ReadU8(c.T0);a_m_pt.WriteU8(c.S0 + 12, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 6);a_m_pt.WriteU8(c.S0 + 24, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 5);a_m_pt.WriteU8(c.S0 + 36, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 4);a_m_pt.WriteU8(c.S0 + 48, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 3);a_m_pt.WriteU8(c.S0 + 13, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 2);a_m_pt.WriteU8(c.S0 + 25, (byte) c.V0);c.V0 = (byte) a_m_pt.ReadU8(c.A0 - 1);a_m_pt.WriteU8(c.S0 + 37, (byte) c.V0);c.V1 = (byte) a_m_pt.ReadU8(c.A0);c.V0 = 31;a_m_pt.WriteU16(c.S0 + 26, (ushort) c.V0);c.V0 = 408;a_m_pt.WriteU16(c.S0 + 14, (ushort) c.V0);a_m_pt.WriteU8(c.S0 + 49, (byte) c.V1);c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);if (c.V0 != 0)
            {c.V0 = 88;}else
            {c.V0 = 88;c.V0 = 2147942400;c.V0 = a_m_pt.ReadU16(c.V0 + 13308);c.V0 = c.V0 - 32;}a_m_pt.WriteU16(c.S0 + 38, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 22, (ushort) c.A3);a_m_pt.WriteU16(c.S0 + 10, (ushort) c.A3);a_m_pt.WriteU16(c.S0 + 46, (ushort) c.A2);if (c.S2 != 0)
            {
                a_m_pt.WriteU16(c.S0 + 34, (ushort) c.A2);}else
            {
                a_m_pt.WriteU16(c.S0 + 34, (ushort) c.A2);a_m_pt.WriteU16(c.S0 + 22, (ushort) c.A3);a_m_pt.WriteU16(c.S0 + 10, (ushort) c.A3);a_m_pt.WriteU16(c.S0 + 46, (ushort) c.A2);a_m_pt.WriteU16(c.S0 + 34, (ushort) c.A2);}c.V0 = 6;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);c.V0 = 2;a_m_pt.WriteU8(c.S0 + 5, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 6, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 4, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 17, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 18, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 16, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 29, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 30, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 28, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 41, (byte) c.A1);a_m_pt.WriteU8(c.S0 + 42, (byte) c.A1);if (c.S2 != c.V0)
            {
                // The byte triples at 4–6, 16–18, 28–30 and 40–42 are all set to 127. Bit 8 of +50
                // is then set on the third record when bit 0x100 is clear.
                a_m_pt.WriteU8(c.S0 + 40, (byte) c.A1);}else
            {
                a_m_pt.WriteU8(c.S0 + 40, (byte) c.A1);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
                {
                    c.V0 = 1;goto tmp_12;}c.V0 = 1;c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 | 8;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);}c.V0 = 1;tmp_12:if (c.S2 != c.V0)
            {
                c.A0 = c.A0 + 8;}else
            {
                // The mirrored mark: with bit 0x100 set, the second record gets bit 8 of +50
                // instead of the third.
                c.A0 = c.A0 + 8;c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
                {c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 | 8;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);}}c.S2 = c.S2 + 1;c.S0 = a_m_pt.ReadU32(c.S0);if (c.S0 == 0)
            {
                // S2 advances with the list, so it numbers records from 0 in list order. T0 and A0
                // step 8 bytes to the next source entry.
                break;}c.T0 = c.T0 + 8;}c.T0 = c.T0 + 8;}c.A0 = c.S1;c.RA = 2149224088;func_801A8B38(c, m);if (c.V0 == 0)
    {
        // A zero from func_801A8B38 leaves the step unchanged, sets +132 to 3072 and marks the
        // first three records with bit 8 of +50, so the drawing pass leaves them alone.
        c.V0 = 3072;
    }else
    {
        // A nonzero result calls a table routine with 1602, 96 and -6 when bit 0x100 is clear,
        // then sets +132 to 4096. When the bit is set, it calls with 1602, 96 and 6 and sets +132
        // to 2048.
        c.V0 = 3072;c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
    {
        c.A0 = 1602;}else
    {
        c.A0 = 1602;c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 4294967290;c.RA = 2149224140;Dispatcher.Call(c, m, c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V1 = 4096;c.V0 = c.V0 & 256;if (c.V0 == 0)
        {
            a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V1);goto tmp_13;}a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V1);c.A0 = 1602;}c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 6;c.RA = 2149224188;Dispatcher.Call(c, m, c.V0);c.V0 = 2048;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);tmp_13:c.V0 = 4;a_m_pt.WriteU16(c.S1 + 44, (ushort) c.V0);c.V0 = 24;a_m_pt.WriteU16(c.S1 + 86, (ushort) 0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 13284, (uint)0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V0);c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);if (c.V0 == 0)
    {
        // The step then becomes 4, +86 is cleared and three global words are reset, the last to
        // 24. A zero +136 goes to the common tail; otherwise the step is compared with 3.
        c.V0 = 3;goto tmp_14;}c.V0 = 3;c.V1 = a_m_pt.ReadU16(c.S1 + 44);if (c.V1 != c.V0)
    {
        c.V0 = 1;goto tmp_15;}c.V0 = 1;c.V0 = 92;c.At = 2147942400;a_m_pt.WriteU16(c.At + 13308, (ushort) c.V0);goto tmp_14;}c.V1 = a_m_pt.ReadU32(c.S1 + 100);a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);c.V0 = (uint)c.V1 << 1;c.V0 = c.V0 + c.V1;c.V0 = (uint)c.V0 << 2;c.V0 = c.V0 + c.V1;c.V0 = (uint)c.V0 << 2;c.V1 = 2148007936;c.V1 = c.V1 + 28652;c.S0 = c.V0 + c.V1;if (c.S0 == 0)
    {
        // A null record address skips the marking. Otherwise the loop sets bit 8 on records 0, 1
        // and 2, stopping after the third or at the end of a shorter list.
        c.S2 = 0;goto tmp_14;}c.S2 = 0;c.V1 = 3;do
    {Interrupts.Poll(c, m);c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.S2 = c.S2 + 1;c.V0 = c.V0 | 8;if (c.S2 == c.V1)
        {
            a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);goto tmp_14;}a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);c.S0 = a_m_pt.ReadU32(c.S0);}while (c.S0 != 0);goto tmp_14;tmp_3:c.V1 = 2147942400;c.V1 = a_m_pt.ReadU16(c.V1 + 13316);c.V0 = 25;if (c.V1 != c.V0)
    {
        // This case proceeds only when a global halfword equals 1, or equals 25 while a global
        // word is nonzero. Any other value goes straight to the common tail.
        c.V0 = 1;}else
    {
        c.V0 = 1;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 13920);if (c.V0 != 0)
        {
            c.V0 = 1;goto tmp_16;}c.V0 = 1;}if (c.V1 != c.V0)
    {
        goto tmp_14;}tmp_16:c.S0 = 2147942400;c.S0 = a_m_pt.ReadU16(c.S0 + 13292);c.RA = 2149224448;ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149238644);if (c.S0 == c.V0)
    {
        // It also stops when the routine at the fixed address returns the value of the global
        // halfword kept in S0, or when func_801A8B38 returns zero.
        goto tmp_14;}c.A0 = c.S1;c.RA = 2149224464;func_801A8B38(c, m);if (c.V0 == 0)
    {
        goto tmp_14;}c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
    {
        // The table routine is called with 1602, 96 and an offset of 6 when bit 0x100 is set, or
        // -6 when it is clear, as in the set-up case.
        c.A0 = 1602;}else
    {
        c.A0 = 1602;c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 4294967290;c.RA = 2149224516;Dispatcher.Call(c, m, c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
        {
            c.A0 = 1602;goto tmp_17;}c.A0 = 1602;}c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 6;c.RA = 2149224560;Dispatcher.Call(c, m, c.V0);tmp_17:c.V0 = a_m_pt.ReadU32(c.S1 + 100);c.V1 = (uint)c.V0 << 1;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V0 = 2148007936;c.V0 = c.V0 + 28652;c.S0 = c.V1 + c.V0;if (c.S0 == 0)
    {
        c.S2 = 0;}else
    {
        // The walk clears bit 8 (mask 0xFFF7) of +50 on record 0 always. It also clears it on
        // record 1 when bit 0x100 is clear, and on record 2 when the bit is set.
        c.S2 = 0;c.A0 = 1;c.V1 = 2;while (true)
        {
            Interrupts.Poll(c, m);if (c.S2 == c.A0)
            {
                c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
                {
                    c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 & 65527;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);}}if (c.S2 == c.V1)
            {
                c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
                {
                    c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 & 65527;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);}}if (c.S2 == 0)
            {
                c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 & 65527;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);}c.S0 = a_m_pt.ReadU32(c.S0);if (c.S0 == 0)
            {
                // After the walk, +86 is cleared, two global words become 0 and 2, and the step
                // advances by one. The next case sets the same words to 0 and 24.
                break;}c.S2 = c.S2 + 1;}c.S2 = c.S2 + 1;}c.V0 = 2;a_m_pt.WriteU16(c.S1 + 86, (ushort) 0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V0);goto tmp_18;tmp_4:c.V0 = 24;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
    {
        // With bit 0x100 clear, +132 rises by 32 per call and is clamped at 4096; from 3072 it
        // reaches 4096 after 32 calls. The step advances on the call that lands on the target.
        c.V0 = a_m_pt.ReadU16(c.S1 + 132);c.V0 = c.V0 + 32;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);c.V0 = (uint)(short) c.V0;c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);if (c.V0 != 0)
        {
            c.V0 = 4096;
    }else
    {
        c.V0 = 4096;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);}c.V1 = (uint)(short) a_m_pt.ReadU16(c.S1 + 132);c.V0 = 4096;}else
    {
        // With bit 0x100 set, +132 falls by 32 and is clamped at 2048, mirroring the clear case.
        c.V0 = a_m_pt.ReadU16(c.S1 + 132);c.V0 = c.V0 - 32;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);c.V0 = (uint)(short) c.V0;c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);if (c.V0 == 0)
        {
            c.V0 = 2048;
    }else
    {
        c.V0 = 2048;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);}c.V1 = (uint)(short) a_m_pt.ReadU16(c.S1 + 132);c.V0 = 2048;}if (c.V1 == c.V0)
    {
        // A global word is set to 1 on every path out of this case. When +136 is nonzero and the
        // step is now 3, two other globals first receive 632 and 92.
        c.V0 = a_m_pt.ReadU16(c.S1 + 44);c.V0 = c.V0 + 1;a_m_pt.WriteU16(c.S1 + 44, (ushort) c.V0);}c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);if (c.V0 == 0)
    {
        c.V0 = 3;goto tmp_19;}c.V0 = 3;c.V1 = a_m_pt.ReadU16(c.S1 + 44);if (c.V1 != c.V0)
    {
        c.V0 = 1;goto tmp_20;}c.V0 = 1;c.V0 = 632;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12488, (uint)c.V0);c.V0 = 92;c.At = 2147942400;a_m_pt.WriteU16(c.At + 13308, (ushort) c.V0);tmp_19:c.V0 = 1;tmp_20:c.At = 2148073472;a_m_pt.WriteU32(c.At + 29720, (uint)c.V0);goto tmp_14;tmp_5:c.V0 = 2147942400;c.V0 = a_m_pt.ReadU32(c.V0 + 12028);c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);if (c.V0 == 0)
    {
        // This case returns at once, with no drawing, while the shared global word is 4 or more,
        // compared as signed.
        goto tmp_10;}c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
    {
        // Otherwise that word becomes 3, and its neighbour gets 8192 when bit 0x100 is set or
        // 32768 when it is clear.
        c.V0 = 8192;}else
    {
        c.V0 = 8192;c.V0 = 32768;}c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)c.V0);c.V0 = 2147942400;c.V0 = (uint)(short) a_m_pt.ReadU16(c.V0 + 13274);c.V1 = 3;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V1);c.V0 = (uint)((int)c.V0 < 157 ? 1 : 0);if (c.V0 == 0)
    {
        // When the signed global halfword is at least 157 and +136 is nonzero, two globals get 512
        // and 0, one global word is decremented and another gains 256.
        c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);if (c.V0 == 0)
        {
            c.V0 = 512;
    }else
    {
        c.V0 = 512;c.A0 = 2147942400;c.A0 = c.A0 + 12472;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12488, (uint)c.V0);c.At = 2148073472;a_m_pt.WriteU32(c.At + 29720, (uint)0);c.V0 = a_m_pt.ReadU32(c.A0);c.V1 = 2148073472;c.V1 = a_m_pt.ReadU32(c.V1 + 29680);c.V0 = c.V0 - 1;c.V1 = c.V1 + 256;a_m_pt.WriteU32(c.A0, c.V0);c.At = 2148073472;a_m_pt.WriteU32(c.At + 29680, c.V1);}}c.V0 = 2147942400;c.V0 = a_m_pt.ReadU16(c.V0 + 13274);c.V0 = (uint)(c.V0 < 257 ? 1 : 0);if (c.V0 != 0)
    {
        // Below 257, the unsigned halfword sends control to the common tail. At 257 or more, the
        // word that the ramp case sets to 1 is cleared first.
        goto tmp_14;}goto tmp_21;tmp_6:c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
    {
        // The neighbour word gets 32768 when bit 0x100 is set or 8192 when it is clear, and the
        // shared word becomes 4. The step advances only when func_801A8B38 returns zero.
        c.V0 = 32768;}else
    {
        c.V0 = 32768;c.V0 = 8192;}c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)c.V0);c.V0 = 4;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V0);c.A0 = c.S1;c.RA = 2149225260;func_801A8B38(c, m);if (c.V0 != 0)
    {
        goto tmp_14;}c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 136);if (c.V0 != 0)
    {
        // Before advancing, a nonzero +136 copies a global halfword into the one the set-up case
        // reads for +36.
        c.V0 = 2148073472;c.V0 = a_m_pt.ReadU16(c.V0 + 29704);c.At = 2147942400;a_m_pt.WriteU16(c.At + 13308, (ushort) c.V0);}tmp_18:c.V0 = a_m_pt.ReadU16(c.S1 + 44);c.V0 = c.V0 + 1;a_m_pt.WriteU16(c.S1 + 44, (ushort) c.V0);goto tmp_14;tmp_7:c.V0 = 4;c.At = 2147942400;a_m_pt.WriteU32(c.At + 12020, (uint)0);c.At = 2147942400;a_m_pt.WriteU32(c.At + 12028, (uint)c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
    {
        // +132 moves by 32 toward 3072, down when bit 0x100 is clear and up when it is set. The
        // clamp makes it land exactly on 3072.
        c.V0 = a_m_pt.ReadU16(c.S1 + 132);c.V0 = c.V0 - 32;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);c.V0 = (uint)(short) c.V0;c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);if (c.V0 == 0)
        {
            c.V0 = 3072;goto tmp_22;}c.V0 = 3072;}else
    {
        c.V0 = a_m_pt.ReadU16(c.S1 + 132);c.V0 = c.V0 + 32;a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);c.V0 = (uint)(short) c.V0;c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);if (c.V0 != 0)
        {
            c.V0 = 3072;goto tmp_22;}c.V0 = 3072;}a_m_pt.WriteU16(c.S1 + 132, (ushort) c.V0);tmp_22:c.V1 = (uint)(short) a_m_pt.ReadU16(c.S1 + 132);c.V0 = 3072;if (c.V1 != c.V0)
    {
        // Until +132 equals 3072 the case ends here. On arrival, every record gets bit 8 of +50,
        // the table routine is called with 1615, 96 and ±6, and +86 and the step both become 1.
        goto tmp_14;}c.V0 = a_m_pt.ReadU32(c.S1 + 100);c.V1 = (uint)c.V0 << 1;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V0 = 2148007936;c.V0 = c.V0 + 28652;c.S0 = c.V1 + c.V0;if (c.S0 != 0)
    {
        do
        {Interrupts.Poll(c, m);c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 | 8;a_m_pt.WriteU16(c.S0 + 50, (ushort) c.V0);c.S0 = a_m_pt.ReadU32(c.S0);}while (c.S0 != 0);}c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 != 0)
    {
        c.A0 = 1615;}else
    {
        c.A0 = 1615;c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 4294967290;c.RA = 2149225584;Dispatcher.Call(c, m, c.V0);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
        {
            c.A0 = 1615;goto tmp_23;}c.A0 = 1615;}c.A1 = 96;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14248);c.A2 = 6;c.RA = 2149225628;Dispatcher.Call(c, m, c.V0);tmp_23:c.V0 = 1;a_m_pt.WriteU16(c.S1 + 86, (ushort) c.V0);a_m_pt.WriteU16(c.S1 + 44, (ushort) c.V0);tmp_21:c.At = 2148073472;a_m_pt.WriteU32(c.At + 29720, (uint)0);tmp_14:c.V1 = a_m_pt.ReadU16(c.S1 + 44);}c.V0 = 1;tmp_15:if (c.V1 == c.V0)
    {
        // Outside step 1, two more table routines run, with arguments (1, 32) and (1, 1); step 1
        // skips both.
        c.A0 = 1;}else
    {
        c.A0 = 1;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14304);c.A1 = 32;c.RA = 2149225684;Dispatcher.Call(c, m, c.V0);c.A0 = 1;c.V0 = 2147745792;c.V0 = a_m_pt.ReadU32(c.V0 - 14300);c.A1 = 1;c.RA = 2149225708;Dispatcher.Call(c, m, c.V0);}c.A0 = a_m_pt.ReadU16(c.S1 + 2);c.V1 = a_m_pt.ReadU16(c.S1 + 134);c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
    {
        // The origin S4 is +2 minus +134, plus 1 when bit 0x100 is clear or minus 1 when it is
        // set. For example, +2 = 104 and +134 = 4 give 101 with the bit clear.
        c.A0 = c.A0 - c.V1;}else
    {
        c.A0 = c.A0 - c.V1;c.S4 = c.A0 - 1;goto tmp_24;}c.S4 = c.A0 + 1;tmp_24:c.V0 = a_m_pt.ReadU32(c.S1 + 100);c.V1 = (uint)c.V0 << 1;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V1 = c.V1 + c.V0;c.V1 = (uint)c.V1 << 2;c.V0 = 2148007936;c.V0 = c.V0 + 28652;c.S0 = c.V1 + c.V0;c.V1 = a_m_pt.ReadU16(c.S1 + 132);if (c.S0 == 0)
    {
        c.S2 = 0;}else
    {
        // S3 is +132 sign-extended. Whether S3 is below 3585 is stored at SP+16 and reloaded
        // before use. FP is the low 10 bits of +132 shifted right 4, so 0 to 63; for 2560 this
        // gives FP = S6 = 32 and S5 = 95.
        c.S2 = 0;c.V0 = c.V1 << 16;c.S3 = (uint)((int)c.V0 >> 16);c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);a_m_pt.WriteU32(c.SP + 16, (uint) c.T1);c.V0 = c.V1 & 1023;c.FP = (uint)c.V0 >> 4;c.S6 = c.FP;c.S5 = c.FP + 63;while (true)
    {
        // Records with bit 8 of +50 set are skipped. S2 still counts every record, skipped or not.
        Interrupts.Poll(c, m);c.V0 = a_m_pt.ReadU16(c.S0 + 50);c.V0 = c.V0 & 8;if (c.V0 == 0)
        {
            c.V0 = a_m_pt.ReadU16(c.S1 + 48);c.V0 = c.V0 & 256;if (c.V0 == 0)
            {
                if (c.S2 != 0)
                {
                    c.V0 = 4096;
    }else
    {
        // Bit clear, first record: S7 = S4 + 2*(rcos(S3) >> 8) is written to +8 and +32. +20 and
        // +44 become +8 minus (3*(rsin(S3) >> 4)) >> 7, or +8 plus 1 once S3 reaches 3969.
        c.V0 = 4096;c.A0 = c.S3;c.RA = 2149225888;Recompiled.SoTN_main.rcos(c, m);c.V0 = (uint)((int)c.V0 >> 8);c.V0 = c.V0 << 1;c.V0 = c.S4 + c.V0;c.S7 = c.V0;c.A0 = c.S3;a_m_pt.WriteU16(c.S0 + 32, (ushort) c.S7);a_m_pt.WriteU16(c.S0 + 8, (ushort) c.S7);c.RA = 2149225920;Recompiled.SoTN_main.rsin(c, m);c.V0 = (uint)((int)c.V0 >> 4);c.V1 = c.V0 << 1;c.V1 = c.V1 + c.V0;c.V0 = a_m_pt.ReadU16(c.S0 + 8);c.V1 = (uint)((int)c.V1 >> 7);c.V0 = c.V0 - c.V1;a_m_pt.WriteU16(c.S0 + 44, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 20, (ushort) c.V0);c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);if (c.V0 == 0)
        {
            c.V0 = a_m_pt.ReadU16(c.S0 + 8);c.V0 = c.V0 + 1;a_m_pt.WriteU16(c.S0 + 44, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 20, (ushort) c.V0);}c.T1 = a_m_pt.ReadU32(c.SP + 16);if (c.T1 != 0)
        {
            c.V0 = 178;
    }else
    {
        // The pairs at 12/36 and 24/48 take 177 and 183 while S3 is below 3585, and 178 and 182
        // otherwise.
        c.V0 = 178;a_m_pt.WriteU8(c.S0 + 36, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 12, (byte) c.V0);c.V0 = 182;goto tmp_25;}c.V0 = 177;a_m_pt.WriteU8(c.S0 + 36, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 12, (byte) c.V0);c.V0 = 183;tmp_25:a_m_pt.WriteU8(c.S0 + 48, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 24, (byte) c.V0);c.V0 = 4096;if (c.S3 != c.V0)
        {
            // The triples at 16–18 and 40–42 get 127 minus FP, or 63 when S3 is exactly 4096.
            c.V0 = 127;goto tmp_26;}c.V0 = 127;c.V0 = 63;goto tmp_27;}a_m_pt.WriteU16(c.S0 + 32, (ushort) c.S4);a_m_pt.WriteU16(c.S0 + 8, (ushort) c.S4);a_m_pt.WriteU16(c.S0 + 44, (ushort) c.S7);if (c.S3 != c.V0)
            {
                // Later records with the bit clear reuse S7 from the first record: +8/+32 get S4
                // and +20/+44 get S7. The triples at 4–6 and 28–30 take FP, or 63 when S3 is 4096.
                a_m_pt.WriteU16(c.S0 + 20, (ushort) c.S7);}else
            {
                a_m_pt.WriteU16(c.S0 + 20, (ushort) c.S7);c.V0 = 63;goto tmp_28;}a_m_pt.WriteU8(c.S0 + 5, (byte) c.S6);a_m_pt.WriteU8(c.S0 + 6, (byte) c.S6);a_m_pt.WriteU8(c.S0 + 4, (byte) c.S6);a_m_pt.WriteU8(c.S0 + 29, (byte) c.S6);a_m_pt.WriteU8(c.S0 + 30, (byte) c.S6);a_m_pt.WriteU8(c.S0 + 28, (byte) c.S6);goto tmp_29;}if (c.S2 != 0)
        {
            // Later records with bit 0x100 set get +8/+32 = S7 - 1 and +20/+44 = S4. The triples
            // at 16–18 and 40–42 take 63 minus FP, or 63 when S3 is exactly 2048.
            c.V0 = c.S7 - 1;goto tmp_30;}c.V0 = c.S7 - 1;c.A0 = c.S3;c.RA = 2149226132;Recompiled.SoTN_main.rcos(c, m);c.V0 = (uint)((int)c.V0 >> 8);c.V0 = c.V0 << 1;c.V0 = c.S4 + c.V0;c.S7 = c.V0;c.A0 = c.S3;a_m_pt.WriteU16(c.S0 + 44, (ushort) c.S7);a_m_pt.WriteU16(c.S0 + 20, (ushort) c.S7);c.RA = 2149226164;Recompiled.SoTN_main.rsin(c, m);c.V0 = (uint)((int)c.V0 >> 4);c.V1 = c.V0 << 1;c.V1 = c.V1 + c.V0;c.V0 = a_m_pt.ReadU16(c.S0 + 20);c.V1 = (uint)((int)c.V1 >> 7);c.V0 = c.V0 + c.V1;a_m_pt.WriteU16(c.S0 + 32, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 8, (ushort) c.V0);c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);if (c.V0 == 0)
        {
            // Bit set, first record: S7 from the same rcos formula goes to +20/+44. +8/+32 become
            // +20 plus (3*(rsin(S3) >> 4)) >> 7, or +20 minus 1 while S3 is below 2176.
            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);}else
        {
            c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);c.V0 = a_m_pt.ReadU16(c.S0 + 20);c.V0 = c.V0 - 1;a_m_pt.WriteU16(c.S0 + 32, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 8, (ushort) c.V0);c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);}if (c.V0 == 0)
        {
            c.V0 = 178;
    }else
    {
        // Pairs at 12/36 and 24/48 get 178 and 182 below 2560, and 177 and 183 above it.
        c.V0 = 178;a_m_pt.WriteU8(c.S0 + 36, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 12, (byte) c.V0);c.V0 = 182;a_m_pt.WriteU8(c.S0 + 48, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 24, (byte) c.V0);}c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);if (c.V0 != 0)
        {
            c.V0 = 2048;
    }else
    {
        c.V0 = 2048;c.V0 = 177;a_m_pt.WriteU8(c.S0 + 36, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 12, (byte) c.V0);c.V0 = 183;a_m_pt.WriteU8(c.S0 + 48, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 24, (byte) c.V0);c.V0 = 2048;}if (c.S3 != c.V0)
        {
            // The triples at 4–6 and 28–30 take FP plus 63, or 127 when S3 is exactly 2048.
            c.V0 = 127;goto tmp_31;}c.V0 = 127;tmp_28:a_m_pt.WriteU8(c.S0 + 5, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 6, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 4, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 29, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 30, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 28, (byte) c.V0);goto tmp_29;tmp_31:a_m_pt.WriteU8(c.S0 + 5, (byte) c.S5);a_m_pt.WriteU8(c.S0 + 6, (byte) c.S5);a_m_pt.WriteU8(c.S0 + 4, (byte) c.S5);a_m_pt.WriteU8(c.S0 + 29, (byte) c.S5);a_m_pt.WriteU8(c.S0 + 30, (byte) c.S5);a_m_pt.WriteU8(c.S0 + 28, (byte) c.S5);goto tmp_29;tmp_30:a_m_pt.WriteU16(c.S0 + 32, (ushort) c.V0);a_m_pt.WriteU16(c.S0 + 8, (ushort) c.V0);c.V0 = 2048;a_m_pt.WriteU16(c.S0 + 44, (ushort) c.S4);if (c.S3 != c.V0)
        {
            a_m_pt.WriteU16(c.S0 + 20, (ushort) c.S4);}else
        {
            a_m_pt.WriteU16(c.S0 + 20, (ushort) c.S4);c.V0 = 63;goto tmp_27;}c.V0 = 63;tmp_26:c.V0 = c.V0 - c.FP;tmp_27:a_m_pt.WriteU8(c.S0 + 17, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 18, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 16, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 41, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 42, (byte) c.V0);a_m_pt.WriteU8(c.S0 + 40, (byte) c.V0);}tmp_29:c.S0 = a_m_pt.ReadU32(c.S0);if (c.S0 == 0)
        {
            // The low byte of +48 picks a 16-byte entry in a halfword table. A nonzero +86 writes
            // its first four halfwords; a zero +86 writes the four at offset 8.
            break;}c.S2 = c.S2 + 1;}c.S2 = c.S2 + 1;}c.V0 = (uint)(short) a_m_pt.ReadU16(c.S1 + 86);c.A0 = (byte) a_m_pt.ReadU8(c.S1 + 48);if (c.V0 == 0)
    {
        c.S2 = 0;}else
    {
        c.S2 = 0;c.A3 = 2147942400;c.A3 = c.A3 + 12430;c.V1 = 2149056512;c.V1 = c.V1 + 2292;c.V0 = c.A0 << 4;c.A2 = c.V0 + c.V1;c.A1 = 4294967272;while (true)
        {
            // Row is (+6 + A1 + a global halfword), taken as signed 16 bits and shifted right 4,
            // with A1 stepping -24, -8, 8, 24. Column is (+2 + another global halfword), treated
            // the same way. The halfword index is column + row*width*16, where width is the signed
            // word at A3+22. For example, a sum of 100 gives rows 4, 5, 6 and 7.
            Interrupts.Poll(c, m);c.V0 = a_m_pt.ReadU16(c.S1 + 6);c.V1 = a_m_pt.ReadU16(c.A3 + 4);c.V0 = c.V0 + c.A1;c.V0 = c.V0 + c.V1;c.V0 = c.V0 << 16;c.V1 = a_m_pt.ReadU32(c.A3 + 22);c.V0 = (uint)((int)c.V0 >> 20);long tmp_2 = (long)(int) c.V0 * (long)(int) c.V1;c.LO = (uint)tmp_2;c.HI = (uint)(tmp_2 >> 32);c.A0 = a_m_pt.ReadU16(c.A2);c.A2 = c.A2 + 2;c.S2 = c.S2 + 1;c.S4 = a_m_pt.ReadU16(c.S1 + 2);c.V1 = a_m_pt.ReadU16(c.A3);c.V1 = c.S4 + c.V1;c.V1 = c.V1 << 16;c.V1 = (uint)((int)c.V1 >> 20);c.V0 = (uint)c.LO;c.V0 = (uint)c.V0 << 4;c.V0 = c.V1 + c.V0;c.V1 = 2147942400;c.V1 = a_m_pt.ReadU32(c.V1 + 12420);c.V0 = c.V0 << 1;c.V0 = c.V0 + c.V1;a_m_pt.WriteU16(c.V0, (ushort) c.A0);c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);if (c.V0 == 0)
        {
            break;}c.A1 = c.A1 + 16;}c.A1 = c.A1 + 16;goto tmp_10;}c.A3 = 2147942400;c.A3 = c.A3 + 12430;c.V1 = 2149056512;c.V1 = c.V1 + 2292;c.V0 = c.A0 << 4;c.A2 = c.V0 + c.V1;c.A1 = 4294967272;while (true)
    {
        // The same four grid writes, reading the second half of the table entry.
        Interrupts.Poll(c, m);c.V0 = a_m_pt.ReadU16(c.S1 + 6);c.V1 = a_m_pt.ReadU16(c.A3 + 4);c.V0 = c.V0 + c.A1;c.V0 = c.V0 + c.V1;c.V0 = c.V0 << 16;c.V1 = a_m_pt.ReadU32(c.A3 + 22);c.V0 = (uint)((int)c.V0 >> 20);long tmp_3 = (long)(int) c.V0 * (long)(int) c.V1;c.LO = (uint)tmp_3;c.HI = (uint)(tmp_3 >> 32);c.A0 = a_m_pt.ReadU16(c.A2 + 8);c.A2 = c.A2 + 2;c.S2 = c.S2 + 1;c.S4 = a_m_pt.ReadU16(c.S1 + 2);c.V1 = a_m_pt.ReadU16(c.A3);c.V1 = c.S4 + c.V1;c.V1 = c.V1 << 16;c.V1 = (uint)((int)c.V1 >> 20);c.V0 = (uint)c.LO;c.V0 = (uint)c.V0 << 4;c.V0 = c.V1 + c.V0;c.V1 = 2147942400;c.V1 = a_m_pt.ReadU32(c.V1 + 12420);c.V0 = c.V0 << 1;c.V0 = c.V0 + c.V1;a_m_pt.WriteU16(c.V0, (ushort) c.A0);c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);if (c.V0 == 0)
    {
        // The saved registers are restored and the 64-byte frame is released. The destroy path and
        // the early return on the shared word also end here.
        break;}c.A1 = c.A1 + 16;}c.A1 = c.A1 + 16;tmp_10:c.RA = a_m_pt.ReadU32(c.SP + 60);c.FP = a_m_pt.ReadU32(c.SP + 56);c.S7 = a_m_pt.ReadU32(c.SP + 52);c.S6 = a_m_pt.ReadU32(c.SP + 48);c.S5 = a_m_pt.ReadU32(c.SP + 44);c.S4 = a_m_pt.ReadU32(c.SP + 40);c.S3 = a_m_pt.ReadU32(c.SP + 36);c.S2 = a_m_pt.ReadU32(c.SP + 32);c.S1 = a_m_pt.ReadU32(c.SP + 28);c.S0 = a_m_pt.ReadU32(c.SP + 24);c.SP = c.SP + 64;}
    }
}
