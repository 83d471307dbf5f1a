/*
 * Runs one step of the entity whose record arrives in A0 and stays in S2, with the halfword at +44
 * choosing setup, per-frame work or nothing. Setup gets an index, turns it into a 52-byte table
 * entry that heads a chain of records linked through each record's first word, and fills those
 * records with fixed settings, positions around the entity's +2 halfword and random byte values.
 * It stores chain pointers at +124, +128 and +132 and a counter at +136. The per-frame part walks
 * the chain through ent20Helper1 and ent20Helper2 and spawns a child entity at some counts. It
 * hands the entity to a fixed routine once the counter passes 192.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityFireDemonPopoutEffect(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // Reserves a 144-byte frame; S0 to S4 and RA are saved at +120..+140 and reloaded at L3,
        // which every path reaches.
        c.SP = c.SP - 144u;
        ps.WriteU32(c.SP + 128u, c.S2);
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 140u, c.RA);
        ps.WriteU32(c.SP + 136u, c.S4);
        ps.WriteU32(c.SP + 132u, c.S3);
        ps.WriteU32(c.SP + 124u, c.S1);
        ps.WriteU32(c.SP + 120u, c.S0);
        // Copies eight bytes from a fixed address into the frame at +112 with unaligned left/right
        // word accesses, so neither address needs 4-byte alignment; they later become the first
        // eight bytes of the structure given to SetDrawEnv.
        c.A1 = 2149253120u;
        c.A1 = c.A1 - 21116u;
        c.V0 = ps.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = ps.ReadWordRight(c.V0, c.A1);
        c.V1 = ps.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = ps.ReadWordRight(c.V1, c.A1 + 4u);
        ps.WriteWordLeft(c.SP + 115u, c.V0);
        ps.WriteWordRight(c.SP + 112u, c.V0);
        ps.WriteWordLeft(c.SP + 119u, c.V1);
        ps.WriteWordRight(c.SP + 116u, c.V1);
        // Halfword +44 picks the path: 0 runs setup and then falls through into the per-frame part
        // at L1, 1 jumps straight to L1, and any other value returns at L3 with nothing changed.
        c.V1 = ps.ReadU16(c.S2 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L3;
            }
            goto L1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2484u;
        c.RA = 2149298296u;
        InitializeEntity_rnz0(c, m);
        // Calls the function pointer stored at a fixed address with 17 and 66; the low 16 bits of
        // its result are sign-extended into S3, and -1 abandons setup through L2.
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14368u);
        c.A1 = 66u;
        c.RA = 2149298320u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.S3 == c.V0) {
            c.V0 = c.S3 << 1;
            goto L2;
        }
        // Computes S3 * 52 by shifts and adds (2, 3, 12, 13, then 52 times S3); for S3 = 2 that is
        // 104 bytes past the base in V1.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        // Stores the index at +100 and sets bit 0x800000 in the word at +52 before asking for the
        // first record.
        c.V0 = ps.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        ps.WriteU32(c.S2 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S2 + 52u, c.V0);
        c.V0 = 2147745792u;
        // The pointer loaded here is called again below with the following record; a zero result
        // from either call ends setup through L2.
        c.V0 = ps.ReadU32(c.V0 - 14340u);
        c.A0 = c.S0;
        c.RA = 2149298408u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.T0 = c.V0;
        if (c.T0 == 0u) {
            c.A3 = c.SP + 16u;
            goto L2;
        }
        // Copies 92 bytes from a structure at a fixed pointer plus 4 into the frame at +16: five
        // 16-byte passes until A2 reaches start+84, then 12 more bytes, ending at frame +107.
        c.A3 = c.SP + 16u;
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15492u);
        c.A2 = c.V0 + 4u;
        c.T1 = c.V0 + 84u;
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.A2);
            c.V1 = ps.ReadU32(c.A2 + 4u);
            c.A0 = ps.ReadU32(c.A2 + 8u);
            c.A1 = ps.ReadU32(c.A2 + 12u);
            ps.WriteU32(c.A3, c.V0);
            ps.WriteU32(c.A3 + 4u, c.V1);
            ps.WriteU32(c.A3 + 8u, c.A0);
            ps.WriteU32(c.A3 + 12u, c.A1);
            c.A2 = c.A2 + 16u;
            if (c.A2 == c.T1) {
                break;
            }
            c.A3 = c.A3 + 16u;
        }
        c.A3 = c.A3 + 16u;
        c.V0 = ps.ReadU32(c.A2);
        c.V1 = ps.ReadU32(c.A2 + 4u);
        c.A0 = ps.ReadU32(c.A2 + 8u);
        ps.WriteU32(c.A3, c.V0);
        ps.WriteU32(c.A3 + 4u, c.V1);
        ps.WriteU32(c.A3 + 8u, c.A0);
        // Patches the copy before SetDrawEnv: byte +24 becomes 1, bytes +0..+7 are replaced by the
        // eight bytes saved at +112, and halfwords +8 and +10 become 0 and 256.
        c.V0 = 1u;
        ps.WriteU8(c.SP + 40u, (byte)c.V0);
        c.V0 = ps.ReadWordLeft(c.V0, c.SP + 115u);
        c.V0 = ps.ReadWordRight(c.V0, c.SP + 112u);
        c.V1 = ps.ReadWordLeft(c.V1, c.SP + 119u);
        c.V1 = ps.ReadWordRight(c.V1, c.SP + 116u);
        ps.WriteWordLeft(c.SP + 19u, c.V0);
        ps.WriteWordRight(c.SP + 16u, c.V0);
        ps.WriteWordLeft(c.SP + 23u, c.V1);
        ps.WriteWordRight(c.SP + 20u, c.V1);
        // T0 is the non-zero result of the pointer call above and goes in as the first argument,
        // with the patched copy as the second.
        c.A0 = c.T0;
        c.A1 = c.SP + 16u;
        c.V0 = 256u;
        ps.WriteU16(c.SP + 24u, (ushort)0);
        ps.WriteU16(c.SP + 26u, (ushort)c.V0);
        c.RA = 2149298572u;
        SoTN_main.SetDrawEnv(c, m);
        // Sets byte +7 and halfwords +38 and +50 on the head record, then moves to the record
        // linked from its first word.
        c.V0 = 7u;
        ps.WriteU8(c.S0 + 7u, (byte)c.V0);
        c.V0 = 113u;
        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 50u, (ushort)0);
        c.S0 = ps.ReadU32(c.S0);
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14340u);
        c.A0 = c.S0;
        c.RA = 2149298616u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0u) {
            c.T1 = 4u;
            goto L2;
        }
        // The second record gets +7 = 7, +38 = 115 and +50 = 2048; the loop then starts from the
        // third.
        c.T1 = 4u;
        c.S1 = 0u;
        c.T0 = 272u;
        c.V1 = 127u;
        c.A1 = 128u;
        c.A0 = 255u;
        c.A3 = 118u;
        c.A2 = 2u;
        c.V0 = 7u;
        ps.WriteU8(c.S0 + 7u, (byte)c.V0);
        c.V0 = 115u;
        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 2048u;
        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.S0 = ps.ReadU32(c.S0);
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            ps.WriteU8(c.S0 + 7u, (byte)c.T1);
            // Only the first of the three records gets 127 in bytes +36 and +12 and 0 in +48 and
            // +24; the other two get these swapped, while +25/+13 get 128 and +49/+37 get 255 on
            // every pass.
            if (c.S1 != 0u) {
                ps.WriteU16(c.S0 + 26u, (ushort)c.T0);
            } else {
                ps.WriteU16(c.S0 + 26u, (ushort)c.T0);
                ps.WriteU8(c.S0 + 36u, (byte)c.V1);
                ps.WriteU8(c.S0 + 12u, (byte)c.V1);
                ps.WriteU8(c.S0 + 48u, (byte)0);
                ps.WriteU8(c.S0 + 24u, (byte)0);
                goto L0;
            }
            ps.WriteU8(c.S0 + 36u, (byte)0);
            ps.WriteU8(c.S0 + 12u, (byte)0);
            ps.WriteU8(c.S0 + 48u, (byte)c.V1);
            ps.WriteU8(c.S0 + 24u, (byte)c.V1);
L0:
            ps.WriteU8(c.S0 + 25u, (byte)c.A1);
            ps.WriteU8(c.S0 + 13u, (byte)c.A1);
            ps.WriteU8(c.S0 + 49u, (byte)c.A0);
            ps.WriteU8(c.S0 + 37u, (byte)c.A0);
            // Halfwords +46 and +34 of each record copy the entity's halfword +6.
            c.V0 = ps.ReadU16(c.S2 + 6u);
            c.S1 = c.S1 + 1u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.A3);
            ps.WriteU16(c.S0 + 50u, (ushort)c.A2);
            ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
            // The signed compare ends the loop after three passes (S1 = 1, 2, 3), leaving S0 on
            // the record after the third.
            c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
            c.S0 = ps.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.S3 << 1;
        }
        // Recomputes S3 * 52 against a base 104 bytes higher than before, so S0 is the table entry
        // two 52-byte steps past the first one.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28756u;
        // Uses the entity's halfword +2 as a centre: with +2 = 128 this record gets +32/+8 = 64
        // and +44/+20 = 192, and +10/+22 become its own +34 minus 192.
        c.A0 = ps.ReadU16(c.S2 + 2u);
        c.S0 = c.V0 + c.V1;
        c.V0 = c.A0 - 64u;
        ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
        c.V0 = c.A0 + 64u;
        c.A1 = ps.ReadU16(c.S0 + 32u);
        // The next two records are placed around A0 = centre - 8; with centre 128 the second gets
        // +8 = 24, +32 = 56, +44/+20 = 184, and the third +8/+32 = 64, +20 = 224, +44 = 192, both
        // with +10/+22 at their +34 minus 160.
        c.A0 = c.A0 - 8u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 34u);
        c.V1 = ps.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 192u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 8u, (ushort)c.A1);
        ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.S0 = ps.ReadU32(c.S0);
        c.V0 = c.A0 - 64u;
        c.V1 = ps.ReadU16(c.S0 + 34u);
        c.A1 = c.A0 + 64u;
        ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
        c.V0 = c.A0 - 96u;
        ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = c.A0 + 72u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.A1);
        ps.WriteU16(c.S0 + 20u, (ushort)c.A1);
        c.V1 = c.V1 - 160u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
        ps.WriteU16(c.S0 + 10u, (ushort)c.V1);
        c.S0 = ps.ReadU32(c.S0);
        c.V1 = c.A0 - 56u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 34u);
        c.A0 = c.A0 + 104u;
        ps.WriteU16(c.S0 + 32u, (ushort)c.V1);
        ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
        ps.WriteU16(c.S0 + 20u, (ushort)c.A0);
        c.V0 = c.V0 - 160u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 10u, (ushort)c.V0);
        // The record after these three begins the randomized section; its address is kept at
        // entity+124 for the per-frame walk.
        c.S0 = ps.ReadU32(c.S0);
        c.S1 = 0u;
        ps.WriteU32(c.S2 + 124u, c.S0);
        // Six passes, each treating S0 and the record linked from it as a pair, then stepping two
        // links ahead.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149298988u;
            UnkPolyFunc2_rnz0(c, m);
            c.V0 = 4u;
            ps.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 10u;
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 155u;
            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.RA = 2149299016u;
            // Byte +12 gets (Random & 3) << 4, one of 0, 16, 32 or 48; byte +24 adds 8 plus Random
            // & 7, so +12 = 16 with a low value of 5 gives 29; +36 and +48 copy +12 and +24.
            Random_rnz0(c, m);
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 << 4;
            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.RA = 2149299032u;
            Random_rnz0(c, m);
            c.V1 = ps.ReadU8(c.S0 + 12u);
            c.V0 = c.V0 & 7u;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU8(c.S0 + 12u);
            c.V1 = c.V1 + 8u;
            ps.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V1 = ps.ReadU8(c.S0 + 24u);
            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
            ps.WriteU8(c.S0 + 48u, (byte)c.V1);
            c.RA = 2149299072u;
            // Byte +13 gets ((Random & 2) << 4) + 32, so 32 or 64, and +37/+49 add 8 plus Random &
            // 7 to it.
            Random_rnz0(c, m);
            c.V0 = c.V0 & 2u;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + 32u;
            ps.WriteU8(c.S0 + 13u, (byte)c.V0);
            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.RA = 2149299096u;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 7u;
            c.V1 = ps.ReadU8(c.S0 + 13u);
            c.A0 = ps.ReadU8(c.S0 + 12u);
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU8(c.S0 + 24u);
            c.V1 = c.V1 + 8u;
            ps.WriteU8(c.S0 + 37u, (byte)c.V1);
            ps.WriteU8(c.S0 + 49u, (byte)c.V1);
            // The linked record gets inclusive spans: +28 = byte +24 - byte +12 + 1 (14 for 16 and
            // 29), and +30 likewise from +37 and +13.
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V1 = ps.ReadU8(c.S0 + 37u);
            c.V0 = ps.ReadU8(c.S0 + 13u);
            c.V1 = c.V1 - c.V0;
            c.V0 = ps.ReadU32(c.S0);
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = 64u;
            ps.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = 256u;
            ps.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = 114u;
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // Halfword +44 of the linked record gets four times the pass number, 0 to 20.
            c.V0 = c.S1 << 2;
            ps.WriteU8(c.V1 + 36u, (byte)0);
            c.V1 = ps.ReadU32(c.S0);
            c.S1 = c.S1 + 1u;
            ps.WriteU16(c.V1 + 44u, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            c.S0 = ps.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // Whatever remains of the chain is stored at +128 and filled with fixed values; byte +40
        // gets S1 / 2, so records counted from 0 get 0, 0, 1, 1, 2 and so on.
        c.S1 = 0u;
        if (c.S0 == 0u) {
            ps.WriteU32(c.S2 + 128u, c.S0);
        } else {
            ps.WriteU32(c.S2 + 128u, c.S0);
            c.A0 = 1u;
            c.V1 = 64u;
            c.T1 = 256u;
            c.T0 = 144u;
            c.A3 = 112u;
            c.A2 = 114u;
            c.A1 = 8u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = c.S1 >> 31;
                c.V0 = c.S1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                // S4 ends as the last record before the null link and is stored at +132 for the
                // per-frame part to clear.
                c.S4 = c.S0;
                ps.WriteU8(c.S0 + 12u, (byte)c.A0);
                ps.WriteU8(c.S0 + 13u, (byte)c.A0);
                ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
                ps.WriteU16(c.S0 + 10u, (ushort)c.T1);
                ps.WriteU8(c.S0 + 4u, (byte)c.V1);
                ps.WriteU8(c.S0 + 5u, (byte)c.T0);
                ps.WriteU8(c.S0 + 6u, (byte)c.A3);
                ps.WriteU16(c.S0 + 38u, (ushort)c.A2);
                ps.WriteU16(c.S0 + 50u, (ushort)c.A1);
                ps.WriteU8(c.S0 + 41u, (byte)0);
                ps.WriteU8(c.S0 + 40u, (byte)c.V0);
                c.S0 = ps.ReadU32(c.S0);
                if (c.S0 == 0u) {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
        }
        // The counter at +136 starts at 0 here and drives spawning and the end of the effect
        // below.
        ps.WriteU32(c.S2 + 132u, c.S4);
        ps.WriteU16(c.S2 + 136u, (ushort)0);
// The six pairs from entity+124 go through ent20Helper1, two links apart; then each remaining
// record up to a null link goes through ent20Helper2.
L1:
        c.S0 = ps.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 2149299396u;
            ent20Helper1(c, m);
            c.S1 = c.S1 + 1u;
            c.S0 = ps.ReadU32(c.S0);
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            c.S0 = ps.ReadU32(c.S0);
        } while (c.V0 != 0u);
        if (c.S0 != 0u) {
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149299436u;
                ent20Helper2(c, m);
                c.S0 = ps.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        // Clears halfwords +8, +10 and +50 of the record saved at +132.
        c.S0 = ps.ReadU32(c.S2 + 132u);
        ps.WriteU16(c.S0 + 8u, (ushort)0);
        ps.WriteU16(c.S0 + 10u, (ushort)0);
        ps.WriteU16(c.S0 + 50u, (ushort)0);
        // Spawns only when the counter is a multiple of 8 and, read signed, below 32: at counts 0,
        // 8, 16 and 24.
        c.V0 = ps.ReadU16(c.S2 + 136u);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u) {
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 136u);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 != 0u) {
                // Calls a fixed routine with two addresses 6016 bytes apart; a zero result skips
                // the spawn.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149299528u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 34u;
                } else {
                    c.A0 = 34u;
                    c.A1 = c.S0;
                    c.RA = 2149299548u;
                    // CreateEntityFromCurrentEntity_rnz0 gets 34 and the new entity; its +48 then
                    // goes from 19 to 19 + 29184 = 29203, with +36 = 114, +2 = 64 and +6 = 256.
                    CreateEntityFromCurrentEntity_rnz0(c, m);
                    c.V0 = 19u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                    c.V0 = 114u;
                    ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                    c.V0 = 64u;
                    ps.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 48u);
                    c.V1 = 256u;
                    ps.WriteU16(c.S0 + 6u, (ushort)c.V1);
                    c.V0 = c.V0 + 29184u;
                    ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
            }
        }
        // Increments the counter and compares it sign-extended: below 193 the call returns at L3,
        // and the pass that raises it from 192 to 193 falls into L2.
        c.V0 = ps.ReadU16(c.S2 + 136u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S2 + 136u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 193 ? 1 : 0);
        if (c.V0 != 0u) {
            goto L3;
        }
// Reached both at the end of the counter and from each setup failure, handing the entity to a
// fixed routine.
L2:
        c.A0 = c.S2;
        c.RA = 2149299636u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
// Restores every saved register and frees the 144-byte frame.
L3:
        c.RA = ps.ReadU32(c.SP + 140u);
        c.S4 = ps.ReadU32(c.SP + 136u);
        c.S3 = ps.ReadU32(c.SP + 132u);
        c.S2 = ps.ReadU32(c.SP + 128u);
        c.S1 = ps.ReadU32(c.SP + 124u);
        c.S0 = ps.ReadU32(c.SP + 120u);
        c.SP = c.SP + 144u;
    }
}
