/*
 * Runs one update of a state machine for the entity whose address arrives in A0; the entity stays
 * in S2 throughout. The top-level state at +44 and the sub-state at +46 pick the work for each
 * call. In state 0 the code checks two globals, initializes the entity and gets a linked chain of
 * records from a function-pointer call. It then fills 87 of those records and keeps pointers into
 * the chain at +124, +132, +136 and +140. Later sub-states grow the seventh record, ramp levels in
 * +144 and +146 into the records' byte groups, and count down through +128. In state 3 the code
 * calls a routine on each record, then closes the seventh record until it inverts, and destroys
 * the entity. Calls that do not destroy the entity print both state values; labels L17 to L23 act
 * on the address held in S1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        /// <summary>
        /// The code moves SP down by 168 and saves RA and S0 to S4 at SP+144 through SP+164. It
        /// restores them at L16. S2 takes the entity address, so every +offset on S2 below is a
        /// field of that entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityStageNamePopup_no1(CpuContext c, IMemory m) { var d = (PSMemory)m; c.SP -= 168; d.WriteU32(c.SP + 152, c.S2);
    c.S2 = c.A0;
    d.WriteU32(c.SP + 164, c.RA);
    d.WriteU32(c.SP + 160, c.S4);
    d.WriteU32(c.SP + 156, c.S3);
    d.WriteU32(c.SP + 148, c.S1);
    d.WriteU32(c.SP + 144, c.S0);
    // Branch on the top-level state at +44. State 0 goes to L0, state 1 falls through to the
    // sub-state dispatch at the end of this block, 2 goes to L7 and 3 goes to L8. Any other value
    // only prints. A2 = 1, A1 = 2 and A0 = the state are left in registers and are compared again
    // at L8.
    c.A0 = d.ReadU16(c.S2 + 44);
    c.A2 = 1;
    if (c.A0 == c.A2) {
        c.V0 = c.A0 < 2 ? 1u : 0;
    } else {
    c.V0 = c.A0 < 2 ? 1u : 0;
    if (c.V0 == 0) {
        c.A1 = 2;
    } else {
        c.A1 = 2;
        if (c.A0 != 0) goto L15; else goto L0;
    }
    if (c.A0 == c.A1) {
        c.V0 = 3;
        goto L7;
    }
    c.V0 = 3;
    if (c.A0 != c.V0) goto L15; else goto L8;
    L0:
    c.V0 = 2148073472;
    c.V0 = d.ReadU32(c.V0 + 30996);
    if (c.V0 != 0) goto L14;
    c.V0 = 2147745792;
    c.V0 = d.ReadU8(c.V0 - 16895);
    if (c.V0 != 0) goto L14;
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2408;
    c.RA = 2149367180;
    InitializeEntity_no1(c, m);
    // The call goes through a function pointer read from a global word, with A0 = 4 and A1 = 87.
    // The 87 equals the number of records the rest of this state fills: 4 + 2 + 1 + 40 + 40.
    c.A0 = 4;
    c.V0 = 2147745792;
    c.V0 = d.ReadU32(c.V0 - 14408);
    c.A1 = 87;
    c.RA = 2149367204;
    Dispatcher.Call(c,m,c.V0);
    // The result is sign-extended from its low 16 bits, so 0xFFFF becomes -1. In that case the
    // entity is destroyed.
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
        goto L14;
    }
    // The index is multiplied by 52 using shifts and adds. For index 3: 3<<1 = 6, +3 = 9, <<2 =
    // 36, +3 = 39, <<2 = 156 = 52*3. The product is added to a fixed base address.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936;
    c.V1 = c.V1 + 28652;
    c.S0 = c.V0 + c.V1;
    // The index is stored at +100 and the chain head at +124, and bit 0x800000 (8388608) is set in
    // the flag word at +52.
    c.V0 = d.ReadU32(c.S2 + 52);
    c.V1 = 8388608;
    d.WriteU32(c.S2 + 100, c.A0);
    d.WriteU32(c.S2 + 124, c.S0);
    c.V0 = c.V0 | c.V1;
    // Each record's first word is the next pointer. Starting from the head, the halfword at +50 of
    // every record is set to 8 until a null link is reached. A null head skips this.
    if (c.S0 == 0) {
        d.WriteU32(c.S2 + 52, c.V0);
    } else {
        d.WriteU32(c.S2 + 52, c.V0);
        c.V0 = 8;
        do {
            Interrupts.Poll(c,m);
            d.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.S0 = d.ReadU32(c.S0);
        } while (c.S0 != 0);
    }
    // Constants are loaded into registers once, so the two-record pass below only stores values.
    // S1 counts the passes.
    c.S0 = d.ReadU32(c.S2 + 124);
    c.S1 = 0;
    c.S3 = 17;
    c.T7 = 415;
    c.T2 = 4;
    c.T1 = 120;
    c.T0 = 40;
    c.A3 = 12;
    c.A2 = 157;
    c.A1 = 128;
    c.A0 = 197;
    c.V1 = 8;
    c.V0 = 192;
    // The loop runs two passes and writes two records per pass, four records in all. On pass 0, V0
    // = 192 - 0 = 192; on pass 1, V0 = 192 - 1 = 191; that value goes to +38. The first record of
    // a pass gets 12 at +8/+32 and 128 at +20/+44. The second gets 128 and 244, so the pair splits
    // the 12 to 244 range at 128. Both get 157 at +10/+22 and 197 at +34/+46.
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.T4 = 124;
        c.T6 = 64;
        c.T3 = 104;
        d.WriteU16(c.S0 + 26, (ushort)c.S3);
        d.WriteU16(c.S0 + 14, (ushort)c.T7);
        d.WriteU8(c.S0 + 36, (byte)c.T2);
        d.WriteU8(c.S0 + 12, (byte)c.T2);
        d.WriteU8(c.S0 + 48, (byte)c.T1);
        d.WriteU8(c.S0 + 24, (byte)c.T1);
        d.WriteU8(c.S0 + 25, (byte)0);
        d.WriteU8(c.S0 + 13, (byte)0);
        d.WriteU8(c.S0 + 49, (byte)c.T0);
        d.WriteU8(c.S0 + 37, (byte)c.T0);
        d.WriteU16(c.S0 + 8, (ushort)c.A3);
        d.WriteU16(c.S0 + 32, (ushort)c.A3);
        d.WriteU16(c.S0 + 10, (ushort)c.A2);
        d.WriteU16(c.S0 + 22, (ushort)c.A2);
        d.WriteU16(c.S0 + 20, (ushort)c.A1);
        d.WriteU16(c.S0 + 44, (ushort)c.A1);
        d.WriteU16(c.S0 + 34, (ushort)c.A0);
        d.WriteU16(c.S0 + 46, (ushort)c.A0);
        d.WriteU16(c.S0 + 38, (ushort)c.V0);
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.S0 = d.ReadU32(c.S0);
        c.T5 = 244;
        d.WriteU16(c.S0 + 26, (ushort)c.S3);
        d.WriteU16(c.S0 + 14, (ushort)c.T7);
        d.WriteU8(c.S0 + 36, (byte)c.V1);
        d.WriteU8(c.S0 + 12, (byte)c.V1);
        d.WriteU8(c.S0 + 48, (byte)c.T4);
        d.WriteU8(c.S0 + 24, (byte)c.T4);
        d.WriteU8(c.S0 + 25, (byte)c.T6);
        d.WriteU8(c.S0 + 13, (byte)c.T6);
        d.WriteU8(c.S0 + 49, (byte)c.T3);
        d.WriteU8(c.S0 + 37, (byte)c.T3);
        d.WriteU16(c.S0 + 8, (ushort)c.A1);
        d.WriteU16(c.S0 + 32, (ushort)c.A1);
        d.WriteU16(c.S0 + 10, (ushort)c.A2);
        d.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        d.WriteU16(c.S0 + 22, (ushort)c.A2);
        d.WriteU16(c.S0 + 20, (ushort)c.T5);
        d.WriteU16(c.S0 + 44, (ushort)c.T5);
        d.WriteU16(c.S0 + 34, (ushort)c.A0);
        d.WriteU16(c.S0 + 46, (ushort)c.A0);
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.V0 = 192;
    }
    c.V0 = 192;
    c.S1 = 0;
    c.T8 = 17;
    c.S4 = 415;
    c.T2 = 17;
    c.A2 = 413;
    c.V0 = 4;
    // The fifth record is saved at +136. Records five and six repeat the first pair's coordinates,
    // but with 413 at +14 and 191 at +38. Sub-states 2 and 3 of state 1 later fade this pair
    // through +144.
    d.WriteU32(c.S2 + 136, c.S0);
    d.WriteU8(c.S0 + 36, (byte)c.V0);
    d.WriteU8(c.S0 + 12, (byte)c.V0);
    c.V0 = 120;
    c.T1 = 40;
    c.A1 = 12;
    c.A0 = 157;
    d.WriteU8(c.S0 + 48, (byte)c.V0);
    d.WriteU8(c.S0 + 24, (byte)c.V0);
    c.V0 = 128;
    c.V1 = 197;
    c.T0 = 191;
    c.A3 = 8;
    d.WriteU16(c.S0 + 26, (ushort)c.T2);
    d.WriteU16(c.S0 + 14, (ushort)c.A2);
    d.WriteU8(c.S0 + 25, (byte)0);
    d.WriteU8(c.S0 + 13, (byte)0);
    d.WriteU8(c.S0 + 49, (byte)c.T1);
    d.WriteU8(c.S0 + 37, (byte)c.T1);
    d.WriteU16(c.S0 + 8, (ushort)c.A1);
    d.WriteU16(c.S0 + 32, (ushort)c.A1);
    d.WriteU16(c.S0 + 10, (ushort)c.A0);
    d.WriteU16(c.S0 + 22, (ushort)c.A0);
    d.WriteU16(c.S0 + 20, (ushort)c.V0);
    d.WriteU16(c.S0 + 44, (ushort)c.V0);
    d.WriteU16(c.S0 + 34, (ushort)c.V1);
    d.WriteU16(c.S0 + 46, (ushort)c.V1);
    d.WriteU16(c.S0 + 38, (ushort)c.T0);
    d.WriteU16(c.S0 + 50, (ushort)c.A3);
    c.S0 = d.ReadU32(c.S0);
    c.T7 = 12;
    d.WriteU16(c.S0 + 14, (ushort)c.A2);
    c.A2 = 8;
    d.WriteU16(c.S0 + 26, (ushort)c.T2);
    d.WriteU8(c.S0 + 36, (byte)c.A2);
    d.WriteU8(c.S0 + 12, (byte)c.A2);
    d.WriteU8(c.S0 + 48, (byte)c.T4);
    d.WriteU8(c.S0 + 24, (byte)c.T4);
    d.WriteU8(c.S0 + 25, (byte)c.T6);
    d.WriteU8(c.S0 + 13, (byte)c.T6);
    d.WriteU8(c.S0 + 49, (byte)c.T3);
    d.WriteU8(c.S0 + 37, (byte)c.T3);
    d.WriteU16(c.S0 + 8, (ushort)c.V0);
    d.WriteU16(c.S0 + 32, (ushort)c.V0);
    d.WriteU16(c.S0 + 10, (ushort)c.A0);
    d.WriteU16(c.S0 + 22, (ushort)c.A0);
    d.WriteU16(c.S0 + 20, (ushort)c.T5);
    d.WriteU16(c.S0 + 44, (ushort)c.T5);
    d.WriteU16(c.S0 + 34, (ushort)c.V1);
    d.WriteU16(c.S0 + 46, (ushort)c.V1);
    d.WriteU16(c.S0 + 38, (ushort)c.T0);
    d.WriteU16(c.S0 + 50, (ushort)c.A3);
    // The seventh record is saved at +132. It spans 12 to 244 and 155 to 199, with 176 at +38 and
    // 29 at +50. Its byte groups at +4 and +28 are built byte by byte. They are then read back as
    // words and copied to +16 and +40.
    c.S0 = d.ReadU32(c.S0);
    c.S3 = 128;
    d.WriteU32(c.S2 + 132, c.S0);
    d.WriteU8(c.S0 + 12, (byte)0);
    c.V1 = d.ReadU8(c.S0 + 12);
    c.A3 = 4;
    d.WriteU8(c.S0 + 24, (byte)c.T6);
    c.A0 = d.ReadU8(c.S0 + 24);
    c.V0 = 3;
    d.WriteU8(c.S0 + 7, (byte)c.V0);
    c.V0 = 26;
    d.WriteU16(c.S0 + 26, (ushort)c.V0);
    c.V0 = 351;
    d.WriteU16(c.S0 + 14, (ushort)c.V0);
    c.V0 = 192;
    d.WriteU8(c.S0 + 13, (byte)c.V0);
    d.WriteU8(c.S0 + 25, (byte)c.V0);
    c.V0 = 255;
    d.WriteU8(c.S0 + 37, (byte)c.V0);
    d.WriteU8(c.S0 + 49, (byte)c.V0);
    c.V0 = 155;
    d.WriteU16(c.S0 + 10, (ushort)c.V0);
    d.WriteU16(c.S0 + 22, (ushort)c.V0);
    c.V0 = 199;
    d.WriteU16(c.S0 + 34, (ushort)c.V0);
    d.WriteU16(c.S0 + 46, (ushort)c.V0);
    c.V0 = 16;
    d.WriteU16(c.S0 + 8, (ushort)c.A1);
    d.WriteU16(c.S0 + 32, (ushort)c.A1);
    d.WriteU16(c.S0 + 20, (ushort)c.T5);
    d.WriteU16(c.S0 + 44, (ushort)c.T5);
    d.WriteU8(c.S0 + 4, (byte)c.V0);
    d.WriteU8(c.S0 + 5, (byte)c.T1);
    d.WriteU8(c.S0 + 36, (byte)c.V1);
    d.WriteU8(c.S0 + 48, (byte)c.A0);
    d.WriteU8(c.S0 + 6, (byte)0);
    c.V1 = d.ReadU32(c.S0 + 4);
    c.V0 = 56;
    d.WriteU8(c.S0 + 28, (byte)c.A2);
    d.WriteU8(c.S0 + 29, (byte)0);
    d.WriteU8(c.S0 + 30, (byte)c.V0);
    c.A0 = d.ReadU32(c.S0 + 28);
    c.V0 = 176;
    d.WriteU16(c.S0 + 38, (ushort)c.V0);
    c.V0 = 29;
    d.WriteU16(c.S0 + 50, (ushort)c.V0);
    d.WriteU32(c.S0 + 16, c.V1);
    d.WriteU32(c.S0 + 40, c.A0);
    c.S0 = d.ReadU32(c.S0);
    c.A2 = 120;
    // The eighth record is saved at +140. The loop fills 40 records, one unit tall each. Record i
    // gets 157+i at +10/+22, 158+i at +34/+46, i at +13/+25 and i+1 at +37/+49, with 12 to 128
    // across. For i = 5 that is 162/163 and 5/6. The +4 word, with bytes 120, 120, 168, is copied
    // to +16, +28 and +40.
    d.WriteU32(c.S2 + 140, c.S0);
    c.V1 = c.S1 + 157;
    while (true) {
        Interrupts.Poll(c,m);
        c.A0 = c.S1 + 158;
        c.A1 = c.S1;
        c.V0 = c.S1 + 1;
        c.S1 = c.V0;
        c.V0 = c.S1;
        d.WriteU8(c.S0 + 49, (byte)c.V0);
        d.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = 168;
        d.WriteU16(c.S0 + 10, (ushort)c.V1);
        d.WriteU16(c.S0 + 22, (ushort)c.V1);
        d.WriteU8(c.S0 + 4, (byte)c.A2);
        d.WriteU8(c.S0 + 5, (byte)c.A2);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V1 = d.ReadU32(c.S0 + 4);
        d.WriteU16(c.S0 + 34, (ushort)c.A0);
        d.WriteU16(c.S0 + 46, (ushort)c.A0);
        c.A0 = d.ReadU32(c.S0 + 4);
        d.WriteU8(c.S0 + 25, (byte)c.A1);
        d.WriteU8(c.S0 + 13, (byte)c.A1);
        c.A1 = d.ReadU32(c.S0 + 4);
        c.V0 = 192;
        d.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = c.S1 < 40 ? 1u : 0;
        d.WriteU16(c.S0 + 26, (ushort)c.T8);
        d.WriteU16(c.S0 + 14, (ushort)c.S4);
        d.WriteU16(c.S0 + 8, (ushort)c.T7);
        d.WriteU16(c.S0 + 32, (ushort)c.T7);
        d.WriteU16(c.S0 + 20, (ushort)c.S3);
        d.WriteU16(c.S0 + 44, (ushort)c.S3);
        d.WriteU8(c.S0 + 12, (byte)c.A3);
        d.WriteU8(c.S0 + 36, (byte)c.A3);
        d.WriteU8(c.S0 + 48, (byte)c.A2);
        d.WriteU8(c.S0 + 24, (byte)c.A2);
        d.WriteU16(c.S0 + 50, (ushort)c.T7);
        d.WriteU32(c.S0 + 16, c.V1);
        d.WriteU32(c.S0 + 28, c.A0);
        d.WriteU32(c.S0 + 40, c.A1);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        // V1 is rebuilt from the new S1 because the loop body overwrote it with record words.
        c.V1 = c.S1 + 157;
    }
    c.V1 = c.S1 + 157;
    // A second run of 40 records covers the same rows from 128 to 244. They get 8 at +12/+36, 124
    // at +24/+48, i+64 at +13/+25 and i+65 at +37/+49; for i = 5 that is 69/70.
    c.S1 = 0;
    c.T4 = 17;
    c.T3 = 128;
    c.T2 = 244;
    c.T1 = 8;
    c.T0 = 124;
    c.A3 = 120;
    c.V1 = c.S1 + 157;
    while (true) {
        Interrupts.Poll(c,m);
        c.A0 = c.S1 + 158;
        c.A1 = c.S1 + 64;
        c.V0 = 415;
        d.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 168;
        d.WriteU16(c.S0 + 10, (ushort)c.V1);
        d.WriteU16(c.S0 + 22, (ushort)c.V1);
        d.WriteU8(c.S0 + 4, (byte)c.A3);
        d.WriteU8(c.S0 + 5, (byte)c.A3);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V1 = d.ReadU32(c.S0 + 4);
        c.A2 = c.S1 + 65;
        d.WriteU16(c.S0 + 34, (ushort)c.A0);
        d.WriteU16(c.S0 + 46, (ushort)c.A0);
        c.A0 = d.ReadU32(c.S0 + 4);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 25, (byte)c.A1);
        d.WriteU8(c.S0 + 13, (byte)c.A1);
        c.A1 = d.ReadU32(c.S0 + 4);
        c.V0 = 192;
        d.WriteU16(c.S0 + 38, (ushort)c.V0);
        c.V0 = 12;
        d.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = c.S1 < 40 ? 1u : 0;
        d.WriteU16(c.S0 + 26, (ushort)c.T4);
        d.WriteU16(c.S0 + 8, (ushort)c.T3);
        d.WriteU16(c.S0 + 32, (ushort)c.T3);
        d.WriteU16(c.S0 + 20, (ushort)c.T2);
        d.WriteU16(c.S0 + 44, (ushort)c.T2);
        d.WriteU8(c.S0 + 12, (byte)c.T1);
        d.WriteU8(c.S0 + 36, (byte)c.T1);
        d.WriteU8(c.S0 + 48, (byte)c.T0);
        d.WriteU8(c.S0 + 24, (byte)c.T0);
        d.WriteU8(c.S0 + 49, (byte)c.A2);
        d.WriteU8(c.S0 + 37, (byte)c.A2);
        d.WriteU32(c.S0 + 16, c.V1);
        d.WriteU32(c.S0 + 28, c.A0);
        d.WriteU32(c.S0 + 40, c.A1);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.V1 = c.S1 + 157;
    }
    c.V1 = c.S1 + 157;
    // This sets the countdown at +128 to 32. Execution then drops into the sub-state dispatch
    // below during this same call.
    c.V0 = 32;
    d.WriteU32(c.S2 + 128, c.V0);
    }
    // The sub-state at +46 selects a word from a table with 4 bytes per entry, so sub-state 3
    // reads offset 12. Values of 5 or more only print. Known target addresses map to labels; any
    // other address is called through Dispatcher, and the method returns.
    c.V1 = d.ReadU16(c.S2 + 46);
    c.V0 = c.V1 < 5 ? 1u : 0;
    if (c.V0 == 0) {
        c.V0 = c.V1 << 2;
        goto L15;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149253120;
    c.At = c.At + c.V0;
    c.V0 = d.ReadU32(c.At + 18976);
    switch (c.V0) {
        case 2149368408: goto L1;
        case 2149368488: goto L2;
        case 2149368640: goto L3;
        case 2149368784: goto L4;
        case 2149369160: goto L6;
        case 2149373648: goto L17;
        case 2149373684: goto L18;
        case 2149373728: goto L19;
        case 2149373820: goto L20;
        case 2149373928: goto L22;
        case 2149374216: goto L23;
    }
    Dispatcher.Call(c,m,c.V0);
    return;
    L1:
    c.V0 = d.ReadU32(c.S2 + 128);
    if (c.V0 == 0) {
        c.V0 = c.V0 - 1;
    } else {
        c.V0 = c.V0 - 1;
        d.WriteU32(c.S2 + 128, c.V0);
        goto L15;
    }
    c.S0 = d.ReadU32(c.S2 + 132);
    c.V0 = 128;
    d.WriteU16(c.S0 + 32, (ushort)c.V0);
    d.WriteU16(c.S0 + 8, (ushort)c.V0);
    d.WriteU16(c.S0 + 44, (ushort)c.V0);
    d.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.V0 = 177;
    d.WriteU16(c.S0 + 22, (ushort)c.V0);
    d.WriteU16(c.S0 + 10, (ushort)c.V0);
    d.WriteU16(c.S0 + 46, (ushort)c.V0);
    d.WriteU16(c.S0 + 34, (ushort)c.V0);
    c.V0 = 21;
    d.WriteU16(c.S0 + 50, (ushort)c.V0);
    goto L11;
    L2:
    c.S0 = d.ReadU32(c.S2 + 132);
    c.V0 = (uint)(short)d.ReadU16(c.S0 + 10);
    c.V1 = c.V0;
    c.V0 = (int)c.V0 < 156 ? 1u : 0;
    if (c.V0 != 0) {
        c.A0 = 0;
    } else {
        c.A0 = 0;
        c.A0 = 1;
        c.V0 = d.ReadU16(c.S0 + 34);
        c.V1 = c.V1 - 4;
        d.WriteU16(c.S0 + 10, (ushort)c.V1);
        d.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V0 = c.V0 + 4;
        d.WriteU16(c.S0 + 34, (ushort)c.V0);
        d.WriteU16(c.S0 + 46, (ushort)c.V0);
    }
    c.V0 = (uint)(short)d.ReadU16(c.S0 + 8);
    c.V1 = c.V0;
    c.V0 = (int)c.V0 < 13 ? 1u : 0;
    if (c.V0 != 0) {
        c.V0 = c.A0 & 255;
    } else {
        c.V0 = c.A0 & 255;
        c.A0 = c.A0 | 1;
        c.V0 = d.ReadU16(c.S0 + 20);
        c.V1 = c.V1 - 8;
        d.WriteU16(c.S0 + 8, (ushort)c.V1);
        d.WriteU16(c.S0 + 32, (ushort)c.V1);
        c.V0 = c.V0 + 8;
        d.WriteU16(c.S0 + 20, (ushort)c.V0);
        d.WriteU16(c.S0 + 44, (ushort)c.V0);
        c.V0 = c.A0 & 255;
    }
    if (c.V0 != 0) {
        goto L15;
    }
    c.V0 = d.ReadU16(c.S2 + 46);
    d.WriteU32(c.S2 + 128, 0);
    d.WriteU16(c.S2 + 144, (ushort)0);
    d.WriteU16(c.S2 + 146, (ushort)0);
    goto L12;
    L3:
    c.V0 = d.ReadU16(c.S2 + 144);
    c.V0 = c.V0 + 3;
    d.WriteU16(c.S2 + 144, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V0 = (int)c.V0 < 128 ? 1u : 0;
    if (c.V0 != 0) {
        c.S1 = 0;
    } else {
        c.S1 = 0;
        c.V0 = d.ReadU16(c.S2 + 46);
        c.V0 = c.V0 + 1;
        d.WriteU16(c.S2 + 46, (ushort)c.V0);
    }
    c.S0 = d.ReadU32(c.S2 + 136);
    c.V1 = 117;
    d.WriteU16(c.S0 + 50, (ushort)c.V1);
    // The low byte of +144 goes into all twelve bytes of the four groups at +4, +16, +28 and +40.
    // The +50 halfword of both records five and six is set to 117. The +50 store happens before
    // the loop for the first record and after advancing for the second.
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = d.ReadU8(c.S2 + 144);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 42, (byte)c.V0);
        d.WriteU8(c.S0 + 41, (byte)c.V0);
        d.WriteU8(c.S0 + 40, (byte)c.V0);
        d.WriteU8(c.S0 + 30, (byte)c.V0);
        d.WriteU8(c.S0 + 29, (byte)c.V0);
        d.WriteU8(c.S0 + 28, (byte)c.V0);
        d.WriteU8(c.S0 + 18, (byte)c.V0);
        d.WriteU8(c.S0 + 17, (byte)c.V0);
        d.WriteU8(c.S0 + 16, (byte)c.V0);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        d.WriteU8(c.S0 + 5, (byte)c.V0);
        d.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            goto L15;
        }
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
    }
    L4:
    c.V0 = d.ReadU16(c.S2 + 144);
    c.V0 = c.V0 - 2;
    d.WriteU16(c.S2 + 144, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) {
        c.S1 = 0;
    } else {
        c.S1 = 0;
        d.WriteU16(c.S2 + 144, (ushort)0);
    }
    c.S0 = d.ReadU32(c.S2 + 136);
    c.V1 = 53;
    do {
        Interrupts.Poll(c,m);
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = d.ReadU8(c.S2 + 144);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 42, (byte)c.V0);
        d.WriteU8(c.S0 + 41, (byte)c.V0);
        d.WriteU8(c.S0 + 40, (byte)c.V0);
        d.WriteU8(c.S0 + 30, (byte)c.V0);
        d.WriteU8(c.S0 + 29, (byte)c.V0);
        d.WriteU8(c.S0 + 28, (byte)c.V0);
        d.WriteU8(c.S0 + 18, (byte)c.V0);
        d.WriteU8(c.S0 + 17, (byte)c.V0);
        d.WriteU8(c.S0 + 16, (byte)c.V0);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        d.WriteU8(c.S0 + 5, (byte)c.V0);
        d.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        c.S0 = d.ReadU32(c.S0);
    } while (c.V0 != 0);
    // While +144 is nonzero, +146 becomes 128 minus +144, so +144 = 27 gives 101. Once +144 is
    // zero, +146 grows by 4 instead. Starting from 129: at +144 = 1, +146 = 127; on the next call
    // 127 + 4 = 131, which is clamped to 128, and the sub-state advances.
    c.V0 = (uint)(short)d.ReadU16(c.S2 + 144);
    if (c.V0 == 0) {
        c.V1 = c.V0;
    } else {
        c.V1 = c.V0;
        c.V0 = 128;
        c.V0 = c.V0 - c.V1;
        goto L5;
    }
    c.V0 = d.ReadU16(c.S2 + 146);
    c.V0 = c.V0 + 4;
    L5:
    d.WriteU16(c.S2 + 146, (ushort)c.V0);
    c.V0 = (uint)(short)d.ReadU16(c.S2 + 146);
    c.V0 = (int)c.V0 < 128 ? 1u : 0;
    if (c.V0 != 0) {
        c.S1 = 0;
    } else {
        c.S1 = 0;
        c.V0 = d.ReadU16(c.S2 + 46);
        c.V1 = 128;
        d.WriteU16(c.S2 + 146, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        d.WriteU16(c.S2 + 46, (ushort)c.V0);
    }
    // +146 is written into records one and two with 53 at +50, then into records three and four
    // with 21 at +50.
    c.S0 = d.ReadU32(c.S2 + 124);
    c.V1 = 53;
    do {
        Interrupts.Poll(c,m);
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = d.ReadU8(c.S2 + 146);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 42, (byte)c.V0);
        d.WriteU8(c.S0 + 41, (byte)c.V0);
        d.WriteU8(c.S0 + 40, (byte)c.V0);
        d.WriteU8(c.S0 + 30, (byte)c.V0);
        d.WriteU8(c.S0 + 29, (byte)c.V0);
        d.WriteU8(c.S0 + 28, (byte)c.V0);
        d.WriteU8(c.S0 + 18, (byte)c.V0);
        d.WriteU8(c.S0 + 17, (byte)c.V0);
        d.WriteU8(c.S0 + 16, (byte)c.V0);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        d.WriteU8(c.S0 + 5, (byte)c.V0);
        d.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        c.S0 = d.ReadU32(c.S0);
    } while (c.V0 != 0);
    c.S1 = 0;
    c.V1 = 21;
    d.WriteU16(c.S0 + 50, (ushort)c.V1);
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = d.ReadU8(c.S2 + 146);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 42, (byte)c.V0);
        d.WriteU8(c.S0 + 41, (byte)c.V0);
        d.WriteU8(c.S0 + 40, (byte)c.V0);
        d.WriteU8(c.S0 + 30, (byte)c.V0);
        d.WriteU8(c.S0 + 29, (byte)c.V0);
        d.WriteU8(c.S0 + 28, (byte)c.V0);
        d.WriteU8(c.S0 + 18, (byte)c.V0);
        d.WriteU8(c.S0 + 17, (byte)c.V0);
        d.WriteU8(c.S0 + 16, (byte)c.V0);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        d.WriteU8(c.S0 + 5, (byte)c.V0);
        d.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            goto L15;
        }
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
    }
    L6:
    c.S0 = d.ReadU32(c.S2 + 136);
    c.V0 = 8;
    d.WriteU16(c.S0 + 50, (ushort)c.V0);
    c.V0 = 64;
    d.WriteU32(c.S2 + 128, c.V0);
    c.V0 = 2;
    d.WriteU16(c.S2 + 44, (ushort)c.V0);
    c.V0 = 1;
    d.WriteU16(c.S2 + 46, (ushort)0);
    c.At = 2147745792;
    d.WriteU8(c.At - 16895, (byte)c.V0);
    goto L15;
    L7:
    c.V0 = d.ReadU32(c.S2 + 128);
    c.V0 = c.V0 - 1;
    if (c.V0 != 0) {
        d.WriteU32(c.S2 + 128, c.V0);
        goto L15;
    }
    d.WriteU32(c.S2 + 128, c.V0);
    c.V0 = 3;
    d.WriteU16(c.S2 + 46, (ushort)0);
    d.WriteU16(c.S2 + 44, (ushort)c.V0);
    goto L15;
    L8:
    c.V1 = d.ReadU16(c.S2 + 46);
    if (c.V1 == c.A2) {
        c.V0 = c.V1 < 2 ? 1u : 0;
    } else {
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0) {
        if (c.V1 == 0) {
            c.S1 = 0;
            goto L9;
        }
        c.S1 = 0;
        goto L15;
    }
    if (c.V1 == c.A1) {
        goto L10;
    }
    if (c.V1 != c.A0) {
        goto L15;
    }
    goto L13;
    L9:
    c.S0 = d.ReadU32(c.S2 + 124);
    c.S0 = d.ReadU32(c.S0);
    c.V1 = 21;
    c.S0 = d.ReadU32(c.S0);
    do {
        Interrupts.Poll(c,m);
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = d.ReadU8(c.S2 + 146);
        c.S1 = c.S1 + 1;
        d.WriteU8(c.S0 + 42, (byte)c.V0);
        d.WriteU8(c.S0 + 41, (byte)c.V0);
        d.WriteU8(c.S0 + 40, (byte)c.V0);
        d.WriteU8(c.S0 + 30, (byte)c.V0);
        d.WriteU8(c.S0 + 29, (byte)c.V0);
        d.WriteU8(c.S0 + 28, (byte)c.V0);
        d.WriteU8(c.S0 + 18, (byte)c.V0);
        d.WriteU8(c.S0 + 17, (byte)c.V0);
        d.WriteU8(c.S0 + 16, (byte)c.V0);
        d.WriteU8(c.S0 + 6, (byte)c.V0);
        d.WriteU8(c.S0 + 5, (byte)c.V0);
        d.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = c.S1 < 2 ? 1u : 0;
        c.S0 = d.ReadU32(c.S0);
    } while (c.V0 != 0);
    c.V0 = d.ReadU16(c.S2 + 146);
    c.V0 = c.V0 - 4;
    d.WriteU16(c.S2 + 146, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if ((int)c.V0 >= 0) {
        goto L15;
    }
    c.V0 = d.ReadU16(c.S2 + 46);
    d.WriteU16(c.S2 + 146, (ushort)0);
    goto L12;
    }
    // Sub-state 1 starts with S1 = 1 and tests S1 < 4 before each store. The store still runs on
    // the failing test, so exactly four records, one to four, get 8 at +50.
    c.S0 = d.ReadU32(c.S2 + 124);
    c.S1 = 0;
    c.V1 = 8;
    c.S1 = c.S1 + 1;
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = c.S1 < 4 ? 1u : 0;
        d.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.S1 = c.S1 + 1;
    }
    c.S1 = c.S1 + 1;
    // Starting from the eighth record, four passes of 20 each cover the 80 row records. Each
    // record's +4 to +6 is set to 128 and that word is copied to +16, +28 and +40. +31 takes the
    // low two bits of the fixed-address call's result, +43 becomes 0 and +50 becomes 53. Passes
    // one and three set +19 to 4*i: 0, 4, up to 76.
    c.S0 = d.ReadU32(c.S2 + 140);
    c.S1 = 0;
    c.S3 = 128;
    c.S4 = 53;
    c.A1 = c.S1 << 2;
    while (true) {
        Interrupts.Poll(c,m);
        d.WriteU8(c.S0 + 4, (byte)c.S3);
        d.WriteU8(c.S0 + 5, (byte)c.S3);
        d.WriteU8(c.S0 + 6, (byte)c.S3);
        c.V0 = d.ReadU32(c.S0 + 4);
        c.V1 = d.ReadU32(c.S0 + 4);
        c.A0 = d.ReadU32(c.S0 + 4);
        c.S1 = c.S1 + 1;
        d.WriteU32(c.S0 + 16, c.V0);
        d.WriteU32(c.S0 + 28, c.V1);
        d.WriteU32(c.S0 + 40, c.A0);
        d.WriteU8(c.S0 + 19, (byte)c.A1);
        c.RA = 2149369556;
        Dispatcher.Call(c,m,2149325296);
        c.V0 = c.V0 & 3;
        d.WriteU8(c.S0 + 31, (byte)c.V0);
        c.V0 = (int)c.S1 < 20 ? 1u : 0;
        d.WriteU8(c.S0 + 43, (byte)0);
        d.WriteU16(c.S0 + 50, (ushort)c.S4);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.A1 = c.S1 << 2;
    }
    c.A1 = c.S1 << 2;
    c.S1 = 0;
    c.S3 = 128;
    c.V0 = 20;
    // Passes two and four set +19 to minus 4*(20-i) as a byte. At i = 0 that is -80, stored as
    // 176. At i = 19 it is -4, stored as 252.
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 << 2;
        d.WriteU8(c.S0 + 4, (byte)c.S3);
        d.WriteU8(c.S0 + 5, (byte)c.S3);
        d.WriteU8(c.S0 + 6, (byte)c.S3);
        c.V1 = d.ReadU32(c.S0 + 4);
        c.A0 = d.ReadU32(c.S0 + 4);
        c.A1 = d.ReadU32(c.S0 + 4);
        c.V0 = 0 - c.V0;
        d.WriteU32(c.S0 + 16, c.V1);
        d.WriteU32(c.S0 + 28, c.A0);
        d.WriteU32(c.S0 + 40, c.A1);
        d.WriteU8(c.S0 + 19, (byte)c.V0);
        c.RA = 2149369660;
        Dispatcher.Call(c,m,2149325296);
        c.V0 = c.V0 & 3;
        d.WriteU8(c.S0 + 31, (byte)c.V0);
        c.V0 = 53;
        d.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = (int)c.S1 < 20 ? 1u : 0;
        d.WriteU8(c.S0 + 43, (byte)0);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        // V0 is reset to 20 because the loop body reuses V0 for the call result and the exit test.
        c.V0 = 20;
    }
    c.V0 = 20;
    c.S1 = 0;
    c.S3 = 128;
    c.S4 = 53;
    c.A1 = c.S1 << 2;
    while (true) {
        Interrupts.Poll(c,m);
        d.WriteU8(c.S0 + 4, (byte)c.S3);
        d.WriteU8(c.S0 + 5, (byte)c.S3);
        d.WriteU8(c.S0 + 6, (byte)c.S3);
        c.V0 = d.ReadU32(c.S0 + 4);
        c.V1 = d.ReadU32(c.S0 + 4);
        c.A0 = d.ReadU32(c.S0 + 4);
        c.S1 = c.S1 + 1;
        d.WriteU32(c.S0 + 16, c.V0);
        d.WriteU32(c.S0 + 28, c.V1);
        d.WriteU32(c.S0 + 40, c.A0);
        d.WriteU8(c.S0 + 19, (byte)c.A1);
        c.RA = 2149369760;
        Dispatcher.Call(c,m,2149325296);
        c.V0 = c.V0 & 3;
        d.WriteU8(c.S0 + 31, (byte)c.V0);
        c.V0 = (int)c.S1 < 20 ? 1u : 0;
        d.WriteU8(c.S0 + 43, (byte)0);
        d.WriteU16(c.S0 + 50, (ushort)c.S4);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.A1 = c.S1 << 2;
    }
    c.A1 = c.S1 << 2;
    c.S1 = 0;
    c.S3 = 128;
    c.V0 = 20;
    while (true) {
        Interrupts.Poll(c,m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 << 2;
        d.WriteU8(c.S0 + 4, (byte)c.S3);
        d.WriteU8(c.S0 + 5, (byte)c.S3);
        d.WriteU8(c.S0 + 6, (byte)c.S3);
        c.V1 = d.ReadU32(c.S0 + 4);
        c.A0 = d.ReadU32(c.S0 + 4);
        c.A1 = d.ReadU32(c.S0 + 4);
        c.V0 = 0 - c.V0;
        d.WriteU32(c.S0 + 16, c.V1);
        d.WriteU32(c.S0 + 28, c.A0);
        d.WriteU32(c.S0 + 40, c.A1);
        d.WriteU8(c.S0 + 19, (byte)c.V0);
        c.RA = 2149369864;
        Dispatcher.Call(c,m,2149325296);
        c.V0 = c.V0 & 3;
        d.WriteU8(c.S0 + 31, (byte)c.V0);
        c.V0 = 53;
        d.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V0 = (int)c.S1 < 20 ? 1u : 0;
        d.WriteU8(c.S0 + 43, (byte)0);
        c.S0 = d.ReadU32(c.S0);
        if (c.V0 == 0) {
            break;
        }
        c.V0 = 20;
    }
    c.V0 = 20;
    // The countdown at +128 is set to 112, and L12 adds one to the sub-state already loaded in V0.
    c.V0 = d.ReadU16(c.S2 + 46);
    c.V1 = 112;
    d.WriteU32(c.S2 + 128, c.V1);
    goto L12;
    L10:
    c.S0 = d.ReadU32(c.S2 + 140);
    if (c.S0 != 0) {
        do {
            Interrupts.Poll(c,m);
            c.A0 = c.S0;
            c.RA = 2149369940;
            Dispatcher.Call(c,m,2149366564);
            c.S0 = d.ReadU32(c.S0);
        } while (c.S0 != 0);
    }
    c.V0 = d.ReadU32(c.S2 + 128);
    c.V0 = c.V0 - 1;
    if (c.V0 != 0) {
        d.WriteU32(c.S2 + 128, c.V0);
        goto L15;
    }
    d.WriteU32(c.S2 + 128, c.V0);
    L11:
    c.V0 = d.ReadU16(c.S2 + 46);
    L12:
    c.V0 = c.V0 + 1;
    d.WriteU16(c.S2 + 46, (ushort)c.V0);
    goto L15;
    L13:
    c.S0 = d.ReadU32(c.S2 + 140);
    if (c.S0 != 0) {
        do {
            Interrupts.Poll(c,m);
            c.A0 = c.S0;
            c.RA = 2149370020;
            Dispatcher.Call(c,m,2149366564);
            c.S0 = d.ReadU32(c.S0);
        } while (c.S0 != 0);
    }
    c.S0 = d.ReadU32(c.S2 + 132);
    c.V0 = d.ReadU16(c.S0 + 10);
    c.V1 = d.ReadU16(c.S0 + 8);
    c.V0 = c.V0 + 2;
    d.WriteU16(c.S0 + 10, (ushort)c.V0);
    d.WriteU16(c.S0 + 22, (ushort)c.V0);
    c.V0 = d.ReadU16(c.S0 + 34);
    c.V1 = c.V1 - 2;
    d.WriteU16(c.S0 + 8, (ushort)c.V1);
    c.V1 = d.ReadU16(c.S0 + 32);
    c.A0 = (uint)(short)d.ReadU16(c.S0 + 10);
    c.V0 = c.V0 - 2;
    d.WriteU16(c.S0 + 34, (ushort)c.V0);
    d.WriteU16(c.S0 + 46, (ushort)c.V0);
    c.V0 = d.ReadU16(c.S0 + 20);
    c.V1 = c.V1 - 2;
    d.WriteU16(c.S0 + 32, (ushort)c.V1);
    c.V1 = (uint)(short)d.ReadU16(c.S0 + 34);
    c.V0 = c.V0 + 2;
    d.WriteU16(c.S0 + 20, (ushort)c.V0);
    c.V0 = d.ReadU16(c.S0 + 44);
    // The entity is destroyed once +34, read as signed, is less than +10. Starting from 153/201,
    // the two meet at 177 after 12 calls and still print. On the 13th call they reach 179/175 and
    // the entity is destroyed.
    c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0;
    c.V0 = c.V0 + 2;
    if (c.V1 == 0) {
        d.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L15;
    }
    d.WriteU16(c.S0 + 44, (ushort)c.V0);
    L14:
    c.A0 = c.S2;
    c.RA = 2149370148;
    DestroyEntity_no1(c, m);
    goto L16;
    L15:
    c.A1 = d.ReadU16(c.S2 + 44);
    c.A0 = 2149253120;
    c.A0 = c.A0 + 18944;
    c.RA = 2149370176;
    SoTN_main.FntPrint(c, m);
    c.A1 = d.ReadU16(c.S2 + 46);
    c.A0 = 2149253120;
    c.A0 = c.A0 + 18960;
    c.RA = 2149370196;
    SoTN_main.FntPrint(c, m);
    L16:
    c.RA = d.ReadU32(c.SP + 164);
    c.S4 = d.ReadU32(c.SP + 160);
    c.S3 = d.ReadU32(c.SP + 156);
    c.S2 = d.ReadU32(c.SP + 152);
    c.S1 = d.ReadU32(c.SP + 148);
    c.S0 = d.ReadU32(c.SP + 144);
    c.SP = c.SP + 168;
    return;
    L17:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 2648;
    c.RA = 2149373664;
    InitializeEntity_no1(c, m);
    c.V0 = 80;
    d.WriteU8(c.S1 + 124, (byte)c.V0);
    d.WriteU8(c.S1 + 128, (byte)0);
    d.WriteU8(c.S1 + 132, (byte)0);
    Dispatcher.Call(c,m,2149374752);
    return;
    L18:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 10232;
    c.RA = 2149373700;
    UnkCollisionFunc3_no1(c, m);
    if (c.V0 == 0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    c.V0 = d.ReadU16(c.S1 + 44);
    c.V0 = c.V0 + 1;
    d.WriteU16(c.S1 + 44, (ushort)c.V0);
    Dispatcher.Call(c,m,2149374752);
    return;
    L19:
    c.RA = 2149373736;
    Dispatcher.Call(c,m,2149336264);
    c.A0 = 2149056512;
    c.A0 = c.A0 + 10028;
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    d.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.V0 = d.ReadU8(c.S1 + 20);
    c.A1 = c.S1;
    d.WriteU8(c.S1 + 128, (byte)c.V0);
    c.RA = 2149373772;
    AnimateEntity_no1(c, m);
    c.V0 = d.ReadU8(c.S1 + 128);
    if (c.V0 != 0) {
        c.V0 = 32768;
    } else {
        c.V0 = 32768;
        c.V0 = 4294934528;
    }
    d.WriteU32(c.S1 + 8, c.V0);
    c.RA = 2149373800;
    Dispatcher.Call(c,m,2149336152);
    c.V0 = (int)c.V0 < 76 ? 1u : 0;
    if (c.V0 == 0) {
        c.V0 = 3;
        goto L21;
    }
    c.V0 = 3;
    d.WriteU16(c.S1 + 44, (ushort)c.V0);
    goto L21;
    L20:
    c.RA = 2149373828;
    Dispatcher.Call(c,m,2149336264);
    c.A0 = 2149056512;
    c.A0 = c.A0 + 10044;
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    d.WriteU16(c.S1 + 20, (ushort)c.V0);
    c.V0 = d.ReadU8(c.S1 + 20);
    c.A1 = c.S1;
    c.V0 = c.V0 ^ 1;
    d.WriteU8(c.S1 + 128, (byte)c.V0);
    c.RA = 2149373868;
    AnimateEntity_no1(c, m);
    c.V0 = d.ReadU8(c.S1 + 128);
    if (c.V0 != 0) {
        c.V0 = 32768;
    } else {
        c.V0 = 32768;
        c.V0 = 4294934528;
    }
    d.WriteU32(c.S1 + 8, c.V0);
    c.RA = 2149373896;
    Dispatcher.Call(c,m,2149336152);
    c.V0 = (int)c.V0 < 93 ? 1u : 0;
    if (c.V0 != 0) {
        c.V0 = 2;
    } else {
        c.V0 = 2;
        d.WriteU16(c.S1 + 44, (ushort)c.V0);
    }
    L21:
    c.A0 = c.S1;
    c.RA = 2149373920;
    Dispatcher.Call(c,m,2149373400);
    Dispatcher.Call(c,m,2149374752);
    return;
    L22:
    c.A0 = 2149056512;
    c.A0 = c.A0 + 10060;
    c.A1 = c.S1;
    c.RA = 2149373944;
    AnimateEntity_no1(c, m);
    c.V1 = c.V0;
    c.V0 = c.V1 & 255;
    if (c.V0 != 0) {
        c.V0 = c.V1 & 128;
    } else {
        c.V0 = c.V1 & 128;
        c.A0 = 3;
        c.RA = 2149373968;
        SetStep_no1(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 10192;
        c.V1 = d.ReadU8(c.S1 + 132);
        c.V0 = d.ReadU16(c.S1 + 48);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        d.WriteU8(c.S1 + 132, (byte)c.V1);
        c.V1 = c.V1 & 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = d.ReadU8(c.V0);
        d.WriteU8(c.S1 + 124, (byte)c.V0);
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    // Spawning requires bit 0x80 of the result, a signed +86 equal to 10, (+2 + 16) mod 65536
    // below 289, and +6 below 241. For the +2 test, 65530 wraps to 10 and passes, while 273 gives
    // 289 and fails.
    if (c.V0 == 0) {
        c.V0 = 10;
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    c.V0 = 10;
    c.V1 = (uint)(short)d.ReadU16(c.S1 + 86);
    if (c.V1 != c.V0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    c.V0 = d.ReadU16(c.S1 + 2);
    c.V0 = c.V0 + 16;
    c.V0 = c.V0 & 65535;
    c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
    if (c.V0 == 0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    c.V0 = d.ReadU16(c.S1 + 6);
    c.V0 = c.V0 < 241 ? 1u : 0;
    if (c.V0 == 0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    // AllocEntity_no1 gets a start address and an end 6016 bytes later. A null result ends the
    // path.
    c.A0 = 2148007936;
    c.A0 = c.A0 - 22184;
    c.A1 = c.A0 + 6016;
    c.RA = 2149374112;
    AllocEntity_no1(c, m);
    c.S0 = c.V0;
    if (c.S0 == 0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    // After the call with A0 = 1736, CreateEntityFromCurrentEntity_no1 gets 63 and the new entity.
    // The new entity's +2 moves by -8 when +20 of S1 is nonzero, otherwise by +8. Its +6 drops by
    // 16, and it copies +20 from S1.
    c.A0 = 1736;
    c.RA = 2149374132;
    Dispatcher.Call(c,m,2149360156);
    c.A0 = 63;
    c.A1 = c.S0;
    c.RA = 2149374144;
    CreateEntityFromCurrentEntity_no1(c, m);
    c.V0 = d.ReadU16(c.S1 + 20);
    if (c.V0 != 0) {
        c.V0 = d.ReadU16(c.S0 + 2);
        c.V0 = c.V0 - 8;
    } else {
        c.V0 = d.ReadU16(c.S0 + 2);
        c.V0 = c.V0 + 8;
    }
    d.WriteU16(c.S0 + 2, (ushort)c.V0);
    c.V0 = d.ReadU16(c.S0 + 6);
    c.V0 = c.V0 - 16;
    d.WriteU16(c.S0 + 6, (ushort)c.V0);
    c.V0 = d.ReadU16(c.S1 + 20);
    d.WriteU16(c.S0 + 20, (ushort)c.V0);
    Dispatcher.Call(c,m,2149374752);
    return;
    L23:
    c.V1 = d.ReadU16(c.S1 + 46);
    c.V0 = 1;
    if (c.V1 == c.V0) {
        c.V0 = c.V1 < 2 ? 1u : 0;
        Dispatcher.Call(c,m,2149374384);
        return;
    }
    c.V0 = c.V1 < 2 ? 1u : 0;
    if (c.V0 != 0) {
        if (c.V1 != 0) {
            Dispatcher.Call(c,m,2149374752);
            return;
        }
    } else {
        c.V0 = 2;
        if (c.V1 == c.V0) {
            func_801CD9F0(c, m);
            return;
        }
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    c.A0 = 2149056512;
    c.A0 = c.A0 + 10076;
    c.A1 = c.S1;
    c.RA = 2149374292;
    AnimateEntity_no1(c, m);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        Dispatcher.Call(c,m,2149374752);
        return;
    }
    // If bit 0 of the animation result is clear, byte +128 is kept in S0 and the low two bits of
    // the call's result are tested. Nonzero bits go to func_801CD980; zero bits continue at
    // another fixed address.
    c.S0 = d.ReadU8(c.S1 + 128);
    c.RA = 2149374316;
    Dispatcher.Call(c,m,2149325296);
    c.V0 = c.V0 & 3;
    if (c.V0 != 0) {
        c.V0 = c.S0 & 255;
        func_801CD980(c, m);
        return; 
    }
    c.V0 = c.S0 & 255;
    Dispatcher.Call(c,m,2149374328);
return; 
}
    }
}
