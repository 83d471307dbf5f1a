/*
 * Drives an effect built from chains of 52-byte records linked through their first word. It seeds
 * colors, bytes and positions in several chains. When byte +141 of a shared block is non-zero, it
 * projects eight segments around a rotating Y axis with the GTE library and animates the depth
 * values at block+134 and block+136. Once byte +134 counts down to zero, it sets up a randomly
 * scattered chain. The shared block is the one whose address is stored at 0x80070000 - 15432, and
 * it is reread before most uses. func_801CB0CC does the work and returns 0 in V0, while
 * func_801CB938 only unwinds the same 192-byte frame and returns 1. Both expect RA, FP and S0–S7
 * to have been saved at SP+152..SP+188 before entry.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_are {
        /// <summary>
        /// Takes S3 as the head of a record chain and fills the first three records from fixed
        /// values. It restyles two more chains and runs the per-frame ring pass when block byte
        /// +141 is non-zero. It always leaves V0 = 0 before restoring the caller's registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CB0CC(CpuContext c, IMemory m) {
            // The cast gives access to the typed 8/16/32-bit accessors; an IMemory of another type
            // makes the cast throw InvalidCastException.
            PSMemory a = (PSMemory)m;
            // The first record's bytes +12 = 216 and +24 = 255 serve as the template that the next
            // two records copy.
            c.V0 = 216u;
            a.WriteU8(c.S3 + 12u, (byte)c.V0);
            c.V0 = 255u;
            a.WriteU8(c.S3 + 24u, (byte)c.V0);
            // The halfword at block+2, minus 13, becomes the first record's +8; for example, 150
            // gives 137.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.V0 = c.V0 - 13u;
            a.WriteU16(c.S3 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S3 + 8u);
            // S2 keeps the first record so that its values stay reachable after S3 moves on.
            c.S2 = c.S3;
            // Zeroing bytes 4–6 and reading back the whole word at +4 yields one 32-bit value
            // stored at +16, +28 and +40, so byte 7 is carried into bytes 19, 31 and 43 as well.
            a.WriteU8(c.S3 + 6u, 0);
            a.WriteU8(c.S3 + 5u, 0);
            a.WriteU8(c.S3 + 4u, 0);
            c.V1 = a.ReadU32(c.S3 + 4u);
            c.A0 = a.ReadU32(c.S3 + 4u);
            c.A1 = a.ReadU32(c.S3 + 4u);
            // A3 = 55 is reused as the halfword at +50 of all three leading records.
            c.A3 = 0u + 55u;
            a.WriteU16(c.S3 + 50u, (ushort)c.A3);
            // +20 is the first record's +8 plus 40, which is block+2 plus 27; with 150 that is
            // 177.
            c.V0 = c.V0 + 40u;
            a.WriteU16(c.S3 + 20u, (ushort)c.V0);
            a.WriteU32(c.S3 + 16u, c.V1);
            a.WriteU32(c.S3 + 28u, c.A0);
            a.WriteU32(c.S3 + 40u, c.A1);
            // Follows the link word at offset 0 without a zero test, so the incoming chain must
            // hold at least three records.
            c.S3 = a.ReadU32(c.S3);
            c.V0 = a.ReadU8(c.S2 + 12u);
            a.WriteU8(c.S3 + 12u, (byte)c.V0);
            a.WriteU8(c.S3 + 24u, (byte)c.V0);
            // The second record takes its +8 and +20 from the first record's +8. It gets the byte
            // triple 32 at +4 (copied to +28) and 128 at +16 (copied to +40).
            c.A2 = a.ReadU16(c.S2 + 8u);
            c.A0 = 0u + 32u;
            a.WriteU8(c.S3 + 6u, (byte)c.A0);
            a.WriteU8(c.S3 + 5u, (byte)c.A0);
            a.WriteU8(c.S3 + 4u, (byte)c.A0);
            c.V0 = a.ReadU32(c.S3 + 4u);
            c.V1 = 0u + 128u;
            a.WriteU8(c.S3 + 18u, (byte)c.V1);
            a.WriteU8(c.S3 + 17u, (byte)c.V1);
            a.WriteU8(c.S3 + 16u, (byte)c.V1);
            c.A1 = a.ReadU32(c.S3 + 16u);
            a.WriteU16(c.S3 + 50u, (ushort)c.A3);
            a.WriteU16(c.S3 + 8u, (ushort)c.A2);
            a.WriteU16(c.S3 + 20u, (ushort)c.A2);
            a.WriteU32(c.S3 + 28u, c.V0);
            a.WriteU32(c.S3 + 40u, c.A1);
            // The third record mirrors the second: it uses the first record's +24 byte and +20
            // position, with the 128 and 32 triples swapped.
            c.S3 = a.ReadU32(c.S3);
            c.V0 = a.ReadU8(c.S2 + 24u);
            a.WriteU8(c.S3 + 12u, (byte)c.V0);
            a.WriteU8(c.S3 + 24u, (byte)c.V0);
            c.A1 = a.ReadU16(c.S2 + 20u);
            // S4 counts passes of the loop below, and T1 = 21 and T0 = 352 become +26 and +14 of
            // each record that loop visits.
            c.S4 = 0u + 0u;
            a.WriteU8(c.S3 + 6u, (byte)c.V1);
            a.WriteU8(c.S3 + 5u, (byte)c.V1);
            a.WriteU8(c.S3 + 4u, (byte)c.V1);
            c.V0 = a.ReadU32(c.S3 + 4u);
            c.T1 = 0u + 21u;
            a.WriteU8(c.S3 + 18u, (byte)c.A0);
            a.WriteU8(c.S3 + 17u, (byte)c.A0);
            a.WriteU8(c.S3 + 16u, (byte)c.A0);
            c.V1 = a.ReadU32(c.S3 + 16u);
            c.T0 = 0u + 352u;
            a.WriteU32(c.S3 + 28u, c.V0);
            a.WriteU32(c.S3 + 40u, c.V1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A2 = 0u + 55u;
            a.WriteU16(c.S3 + 50u, (ushort)c.A3);
            a.WriteU16(c.S3 + 8u, (ushort)c.A1);
            a.WriteU16(c.S3 + 20u, (ushort)c.A1);
            // The loop starts from the chain head stored at block+264-140, i.e. block+124, not
            // from the incoming S3.
            c.S3 = a.ReadU32(c.V0 + 124u);
            // Runs exactly three times with no zero-link test. Each pass copies +12/+24 into
            // +36/+48 and +8/+20 into +32/+44. It also writes block+6 minus 16 into +10/+22 and
            // block+6 plus 40 into +34/+46; for example, 100 gives 84 and 140.
            do {
                // Lets the runtime service pending interrupts once per pass, as every loop in this
                // method does.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S3 + 12u);
                c.V1 = a.ReadU8(c.S3 + 24u);
                a.WriteU8(c.S3 + 36u, (byte)c.V0);
                c.V0 = a.ReadU16(c.S3 + 8u);
                a.WriteU8(c.S3 + 13u, 0);
                a.WriteU8(c.S3 + 25u, 0);
                a.WriteU8(c.S3 + 37u, (byte)c.A2);
                a.WriteU8(c.S3 + 49u, (byte)c.A2);
                a.WriteU8(c.S3 + 48u, (byte)c.V1);
                c.V1 = a.ReadU16(c.S3 + 20u);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                a.WriteU16(c.S3 + 26u, (ushort)c.T1);
                a.WriteU16(c.S3 + 14u, (ushort)c.T0);
                a.WriteU16(c.S3 + 32u, (ushort)c.V0);
                a.WriteU16(c.S3 + 44u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.A0 + 6u);
                c.V1 = c.V0 - 16u;
                c.V0 = c.V0 + 40u;
                a.WriteU16(c.S3 + 10u, (ushort)c.V1);
                a.WriteU16(c.S3 + 22u, (ushort)c.V1);
                a.WriteU16(c.S3 + 34u, (ushort)c.V0);
                a.WriteU16(c.S3 + 46u, (ushort)c.V0);
                // +38 becomes block+36 plus 1 for these three records; the chain after them uses
                // plus 2.
                c.V0 = a.ReadU16(c.A0 + 36u);
                c.S4 = c.S4 + 1u;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S3 + 38u, (ushort)c.V0);
                // This is a signed comparison, so the loop stops once S4 reaches 3.
                c.V0 = (uint)((int)c.S4 < 3 ? 1 : 0);
                c.S3 = a.ReadU32(c.S3);
            } while (c.V0 != 0u);
            // S3 is now the fourth record, or 0. It is stored at block+144 as the head of the
            // chain used by the ring pass. A0 still holds the block pointer loaded inside the
            // loop.
            if (c.S3 == 0u) {
                a.WriteU32(c.A0 + 144u, c.S3);
            } else {
                a.WriteU32(c.A0 + 144u, c.S3);
                c.T4 = 0u + 20u;
                c.T3 = 0u + 538u;
                c.T2 = 0u + 226u;
                c.T1 = 0u + 236u;
                c.A3 = 0u + 208u;
                c.T0 = 0u + 64u;
                // Every remaining record up to a zero link gets 226/236 at +12/+24 (mirrored to
                // +36/+48) and 208 at +13/+25/+37/+49. It also gets the triple 64 copied to
                // +16/+28/+40, +26 = 20, +14 = 538, +50 = 55, and +38 = block+36 plus 2.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU8(c.S3 + 12u, (byte)c.T2);
                    c.V0 = a.ReadU8(c.S3 + 12u);
                    a.WriteU8(c.S3 + 24u, (byte)c.T1);
                    c.V1 = a.ReadU8(c.S3 + 24u);
                    a.WriteU8(c.S3 + 6u, (byte)c.T0);
                    a.WriteU8(c.S3 + 5u, (byte)c.T0);
                    a.WriteU8(c.S3 + 4u, (byte)c.T0);
                    c.A0 = a.ReadU32(c.S3 + 4u);
                    c.A1 = a.ReadU32(c.S3 + 4u);
                    c.A2 = a.ReadU32(c.S3 + 4u);
                    a.WriteU8(c.S3 + 13u, (byte)c.A3);
                    a.WriteU8(c.S3 + 25u, (byte)c.A3);
                    a.WriteU8(c.S3 + 37u, (byte)c.A3);
                    a.WriteU8(c.S3 + 49u, (byte)c.A3);
                    a.WriteU8(c.S3 + 36u, (byte)c.V0);
                    a.WriteU8(c.S3 + 48u, (byte)c.V1);
                    a.WriteU32(c.S3 + 16u, c.A0);
                    a.WriteU32(c.S3 + 28u, c.A1);
                    a.WriteU32(c.S3 + 40u, c.A2);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    a.WriteU16(c.S3 + 26u, (ushort)c.T4);
                    a.WriteU16(c.S3 + 14u, (ushort)c.T3);
                    c.V1 = a.ReadU16(c.V0 + 36u);
                    c.V0 = 0u + 55u;
                    a.WriteU16(c.S3 + 50u, (ushort)c.V0);
                    c.V1 = c.V1 + 2u;
                    a.WriteU16(c.S3 + 38u, (ushort)c.V1);
                    c.S3 = a.ReadU32(c.S3);
                } while (c.S3 != 0u);
            }
            // Resets the animation fields: byte +134 = 32, byte +140 = 0, and halfwords +136 and
            // +138 = 0. The halfword stores use V0, which still holds the block pointer.
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 0u + 32u;
            a.WriteU8(c.V1 + 134u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            a.WriteU8(c.V0 + 140u, 0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V0 + 138u, 0);
            a.WriteU16(c.V0 + 136u, 0);
            // Sets bit 3 of block byte +25 and leaves its other bits as they were.
            c.V0 = a.ReadU8(c.V1 + 25u);
            c.V0 = c.V0 | 8u;
            a.WriteU8(c.V1 + 25u, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 0u + 128u;
            a.WriteU8(c.V1 + 108u, (byte)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            // The halfword at block+46 is incremented here, and again when byte +134 reaches 25
            // and when it reaches 0.
            c.V0 = a.ReadU16(c.V1 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.V1 + 46u, (ushort)c.V0);
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            // A zero in byte +141 skips the ring pass and goes straight to the exit.
            c.V0 = a.ReadU8(c.A1 + 141u);
            if (c.V0 == 0u) {
                c.S4 = 0u;
            } else {
                c.S4 = 0u;
                c.S3 = a.ReadU32(c.A1 + 144u);
                // S5 = SP+56 holds the rotation matrix, and FP = SP+128 and S7 = SP+132 receive
                // RotTransPers's extra outputs. S2 trails S3 as the previous record and starts
                // equal to it.
                c.S5 = c.SP + 56u;
                c.FP = c.SP + 128u;
                c.S7 = c.SP + 132u;
                c.S2 = c.S3;
                // Each of the eight passes handles one record, following links from block+144
                // without a zero test, so that chain needs at least eight records.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    // While the signed halfword block+136 is below 92, bytes +37 and +49 both
                    // become +37 plus 1 each frame, wrapping at 256.
                    c.V0 = (uint)(short)a.ReadU16(c.V0 + 136u);
                    c.V0 = (uint)((int)c.V0 < 92 ? 1 : 0);
                    if (c.V0 == 0u) {
                        // 0xAAAAAAAB, assembled from two halves, is the reciprocal for unsigned
                        // division by 3: the high product word shifted right by 1 is counter / 3.
                        c.V0 = 2863267840u;
                    } else {
                        c.V0 = 2863267840u;
                        c.V0 = a.ReadU8(c.S3 + 37u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU8(c.S3 + 37u, (byte)c.V0);
                        a.WriteU8(c.S3 + 49u, (byte)c.V0);
                        c.V0 = 2863267840u;
                    }
                    c.A0 = 2147745792u;
                    c.A0 = a.ReadU32(c.A0 - 13928u);
                    c.V0 = c.V0 | 43691u;
                    ulong mul_tmp1 = (ulong)c.A0 * (ulong)c.V0;
                    c.LO = (uint)mul_tmp1;
                    c.HI = (uint)(mul_tmp1 >> 32);
                    c.V1 = c.HI;
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    // Multiplying the quotient back by 3 tests divisibility. Counter 9 gives
                    // quotient 3 and product 9, which matches, so bytes +12 and +24 swap and are
                    // mirrored to +36/+48. Counter 10 also gives 9, so nothing changes.
                    if (c.A0 == c.V0) {
                        c.V0 = a.ReadU8(c.S3 + 24u);
                        c.V1 = a.ReadU8(c.S3 + 12u);
                        a.WriteU8(c.S3 + 12u, (byte)c.V0);
                        c.V0 = a.ReadU8(c.S3 + 12u);
                        a.WriteU8(c.S3 + 24u, (byte)c.V1);
                        c.V1 = a.ReadU8(c.S3 + 24u);
                        a.WriteU8(c.S3 + 36u, (byte)c.V0);
                        a.WriteU8(c.S3 + 48u, (byte)c.V1);
                    }
                    // Sets the GTE projection distance to 1024 before the matrices for this
                    // segment are built.
                    c.A0 = 1024u;
                    // RA is loaded with the return address the callee would see, before this and
                    // each later call.
                    c.RA = 2149366264u;
                    SoTN_main.SetGeomScreen(c, m);
                    // RotMatrix first fills S5 from the fixed vector at 0x80180000 + 9760, and
                    // RotMatrixY then applies the segment's Y rotation to it.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9760u;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    c.A1 = c.S5;
                    a.WriteU16(c.SP + 32u, 0);
                    c.V1 = a.ReadU16(c.V0 + 138u);
                    // The Y angle at SP+34 is S4·512 plus block+138. In the library's
                    // 4096-per-turn units, the eight segments sit 45° apart; for example, S4 = 3
                    // and +138 = 100 give 1636.
                    c.V0 = c.S4 << 9;
                    a.WriteU16(c.SP + 36u, 0);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.SP + 34u, (ushort)c.V0);
                    c.RA = 2149366312u;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = (uint)(short)a.ReadU16(c.SP + 34u);
                    c.A1 = c.S5;
                    c.RA = 2149366324u;
                    SoTN_main.RotMatrixY(c, m);
                    c.A0 = c.S5;
                    c.RA = 2149366332u;
                    SoTN_main.SetRotMatrix(c, m);
                    c.A0 = c.S5;
                    // The translation (0, 0, 1024) is placed at SP+40..48 and applied through
                    // TransMatrix and SetTransMatrix.
                    c.A1 = c.SP + 40u;
                    c.V0 = 0u + 1024u;
                    a.WriteU32(c.SP + 40u, 0);
                    a.WriteU32(c.SP + 44u, 0);
                    a.WriteU32(c.SP + 48u, c.V0);
                    c.RA = 2149366360u;
                    SoTN_main.TransMatrix(c, m);
                    c.A0 = c.S5;
                    c.RA = 2149366368u;
                    SoTN_main.SetTransMatrix(c, m);
                    // The back color is 32,32,32. SP+120 receives 128,96,96 with the record's byte
                    // +7 as the fourth byte, and this serves as NormalColorCol's input color.
                    c.A0 = 0u + 32u;
                    c.A1 = 0u + 32u;
                    c.A2 = 0u + 32u;
                    c.RA = 2149366384u;
                    SoTN_main.SetBackColor(c, m);
                    c.A0 = c.SP + 32u;
                    c.V0 = 128u;
                    a.WriteU8(c.SP + 120u, (byte)c.V0);
                    c.V0 = 96u;
                    // The angle vector at SP+32 builds a second matrix at SP+88, which becomes the
                    // light matrix. The fixed matrix at 0x80180000 + 9712 becomes the color
                    // matrix.
                    c.S0 = c.SP + 88u;
                    a.WriteU8(c.SP + 121u, (byte)c.V0);
                    a.WriteU8(c.SP + 122u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S3 + 7u);
                    c.A1 = c.S0;
                    a.WriteU8(c.SP + 123u, (byte)c.V0);
                    c.RA = 2149366428u;
                    SoTN_main.RotMatrix(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9712u;
                    c.RA = 2149366444u;
                    SoTN_main.SetColorMatrix(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149366452u;
                    SoTN_main.SetLightMatrix(c, m);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15432u);
                    c.V0 = a.ReadU16(c.V1 + 20u);
                    // S6 is the X offset: block+2 minus 5 if block+20 is non-zero, otherwise plus
                    // 8, so 150 gives 145 or 158. The Y offset is block+6 plus 41 and is kept at
                    // SP+136 for the scatter setup.
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.V1 + 2u);
                        c.S6 = c.V0 - 5u;
                    } else {
                        c.V0 = a.ReadU16(c.V1 + 2u);
                        c.S6 = c.V0 + 8u;
                    }
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    // Both offsets are sign-extended from 16 bits before SetGeomOffset.
                    c.A0 = c.S6 << 16;
                    c.V0 = a.ReadU16(c.V0 + 6u);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V0 = c.V0 + 41u;
                    c.A1 = c.V0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    a.WriteU16(c.SP + 136u, (ushort)c.V0);
                    c.RA = 2149366544u;
                    SoTN_main.SetGeomOffset(c, m);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15432u);
                    // Builds two local vectors: SP+16 = (0, 0, -byte+134) and SP+24 = (0,
                    // -halfword+136, -byte+134). They are projected into +44 and +20 of the
                    // current record.
                    a.WriteU16(c.SP + 16u, 0);
                    a.WriteU16(c.SP + 18u, 0);
                    c.V0 = a.ReadU8(c.V1 + 134u);
                    a.WriteU16(c.SP + 24u, 0);
                    c.V0 = 0u - c.V0;
                    a.WriteU16(c.SP + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.V1 + 136u);
                    c.V0 = 0u - c.V0;
                    a.WriteU16(c.SP + 26u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.V1 + 134u);
                    c.V0 = 0u - c.V0;
                    a.WriteU16(c.SP + 28u, (ushort)c.V0);
                    // The record copies +20/+22, +44/+46 and the triples +16..18 and +40..42 of
                    // the previous record into its +8/+10, +32/+34, +4..6 and +28..30. Each
                    // segment thus shares an edge with the one before; on the first pass the
                    // record copies itself.
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    a.WriteU16(c.S3 + 8u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 22u);
                    a.WriteU16(c.S3 + 10u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 44u);
                    a.WriteU16(c.S3 + 32u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    a.WriteU16(c.S3 + 34u, (ushort)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 16u);
                    a.WriteU8(c.S3 + 4u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 17u);
                    c.S4 = c.S4 + 1u;
                    a.WriteU8(c.S3 + 5u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 18u);
                    c.A0 = c.SP + 16u;
                    a.WriteU8(c.S3 + 6u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 40u);
                    c.A1 = c.S3 + 44u;
                    a.WriteU8(c.S3 + 28u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 41u);
                    c.A2 = c.FP;
                    a.WriteU8(c.S3 + 29u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 42u);
                    c.A3 = c.S7;
                    a.WriteU8(c.S3 + 30u, (byte)c.V0);
                    c.RA = 2149366732u;
                    SoTN_main.RotTransPers(c, m);
                    c.A0 = c.SP + 24u;
                    c.A1 = c.S3 + 20u;
                    c.A2 = c.FP;
                    c.A3 = c.S7;
                    // S0 keeps the first RotTransPers result before the second call replaces V0.
                    c.S0 = c.V0;
                    c.RA = 2149366756u;
                    SoTN_main.RotTransPers(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9744u;
                    c.S2 = c.SP + 120u;
                    c.A1 = c.S2;
                    c.A2 = c.S3 + 40u;
                    // The two results are summed, cut to 16 bits and halved toward zero by adding
                    // the sign bit before the arithmetic shift; -5 gives -2 and 7 gives 3.
                    c.S0 = c.S0 + c.V0;
                    c.S0 = c.S0 << 16;
                    c.S1 = (uint)((int)c.S0 >> 16);
                    c.S0 = c.S0 >> 31;
                    c.S1 = c.S1 + c.S0;
                    c.S1 = (uint)((int)c.S1 >> 1);
                    c.RA = 2149366804u;
                    // NormalColorCol writes colors for the two projected vertices into +40 and
                    // +16, using the vectors at 0x80180000 + 9744 and + 9752.
                    SoTN_main.NormalColorCol(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 9752u;
                    c.A1 = c.S2;
                    c.A2 = c.S3 + 16u;
                    c.RA = 2149366824u;
                    SoTN_main.NormalColorCol(c, m);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15432u);
                    c.S2 = c.S3;
                    c.V0 = a.ReadU16(c.V1 + 36u);
                    // +38 becomes block+36 - (average - 257); with 100 and an average of 300 that
                    // is 57, and the halfword store wraps negative results.
                    c.S1 = c.S1 - 257u;
                    c.V0 = c.V0 - c.S1;
                    a.WriteU16(c.S3 + 38u, (ushort)c.V0);
                    // The loop ends after eight segments, and V1 keeps the block pointer for the
                    // +144 read below.
                    c.V0 = (uint)((int)c.S4 < 8 ? 1 : 0);
                    c.S3 = a.ReadU32(c.S3);
                } while (c.V0 != 0u);
                // Closes the ring: the first record takes the last record's second-edge positions
                // and colors, replacing what it copied from itself on the first pass.
                c.S3 = a.ReadU32(c.V1 + 144u);
                c.V0 = a.ReadU16(c.S2 + 20u);
                a.WriteU16(c.S3 + 8u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 22u);
                a.WriteU16(c.S3 + 10u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                a.WriteU16(c.S3 + 32u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU16(c.S3 + 34u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S2 + 16u);
                a.WriteU8(c.S3 + 4u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 17u);
                a.WriteU8(c.S3 + 5u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 18u);
                a.WriteU8(c.S3 + 6u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 40u);
                a.WriteU8(c.S3 + 28u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 41u);
                a.WriteU8(c.S3 + 29u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 42u);
                a.WriteU8(c.S3 + 30u, (byte)c.V0);
                c.A0 = 2147942400u;
                c.A0 = a.ReadU32(c.A0 - 15432u);
                // block+138 gains 4 every frame, so the whole set of segments turns.
                c.V0 = a.ReadU16(c.A0 + 138u);
                // While signed +136 is below 104 it grows by 2. After that, on frames where the
                // counter's low two bits are 0, byte +134 drops by one (adding 255 wraps by 256),
                // and reaching 25 bumps +46.
                c.V1 = (uint)(short)a.ReadU16(c.A0 + 136u);
                c.V0 = c.V0 + 4u;
                a.WriteU16(c.A0 + 138u, (ushort)c.V0);
                c.V0 = c.V1;
                c.V1 = (uint)((int)c.V1 < 104 ? 1 : 0);
                // The flag only records whether A0 is reread; on every path A0 ends up holding the
                // block pointer.
                bool reloadState = true;
                if (c.V1 == 0u) {
                    c.V0 = c.V0 + 2u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU8(c.A0 + 134u);
                        c.V0 = c.V0 + 255u;
                        a.WriteU8(c.A0 + 134u, (byte)c.V0);
                        c.A0 = 2147942400u;
                        c.A0 = a.ReadU32(c.A0 - 15432u);
                        c.V1 = a.ReadU8(c.A0 + 134u);
                        c.V0 = 25u;
                        if (c.V1 != c.V0) {
                            reloadState = false;
                        } else {
                            c.V0 = a.ReadU16(c.A0 + 46u);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.A0 + 46u, (ushort)c.V0);
                        }
                    }
                } else {
                    c.V0 = c.V0 + 2u;
                    a.WriteU16(c.A0 + 136u, (ushort)c.V0);
                }
                if (reloadState) {
                    c.A0 = 2147942400u;
                    c.A0 = a.ReadU32(c.A0 - 15432u);
                }
                c.V1 = a.ReadU8(c.A0 + 141u);
                c.V0 = 0u + 2u;
                // When byte +141 equals 2, +136 gains a further 8 this frame.
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.A0 + 136u);
                    c.V0 = c.V0 + 8u;
                    a.WriteU16(c.A0 + 136u, (ushort)c.V0);
                }
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = a.ReadU8(c.V1 + 134u);
                // Only when byte +134 has reached 0 does the code below run, followed by the reset
                // of +141 and +140.
                if (c.V0 != 0u) {
                    c.V0 = 0u;
                } else {
                    c.V0 = 0u;
                    // The routine addressed by the word at 0x80040000 - 14412 is called with the
                    // index saved at block+100. The one at 0x80040000 - 14408 is called with 1 and
                    // 20, and its result, sign-extended from 16 bits, is a record index, with -1
                    // skipping the setup.
                    c.A0 = a.ReadU32(c.V1 + 100u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14412u);
                    c.RA = 2149367224u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0u + 1u;
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14408u);
                    c.A1 = 0u + 20u;
                    c.RA = 2149367248u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.A1 == c.V0) {
                        // The shifts compute index·52 as ((3i)·4 + i)·4, added to 0x80080000 +
                        // 28652; index 2 gives base + 104.
                        c.V0 = c.A1 << 1;
                    } else {
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A0 = 2147942400u;
                        c.A0 = a.ReadU32(c.A0 - 15432u);
                        c.S3 = c.V0 + c.V1;
                        // The index goes to block+100 and the record address to block+124, the
                        // head later walked by the three-pass loop.
                        a.WriteU32(c.A0 + 100u, c.A1);
                        if (c.S3 == 0u) {
                            a.WriteU32(c.A0 + 124u, c.S3);
                        } else {
                            a.WriteU32(c.A0 + 124u, c.S3);
                            // Each record up to a zero link gets Random_are-driven values: X = S6
                            // - 2..S6 + 1, Y = (SP+136) - 72..-9, and byte +31 = 1..8. It also
                            // gets bytes +12/+13 = 1, the triple 224,160,136 at +4..6, +50 = 51,
                            // and +38 = block+36 plus 1.
                            c.S0 = 0u + 1u;
                            do {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.RA = 2149367328u;
                                Random_are(c, m);
                                c.V0 = c.V0 & 3u;
                                c.V0 = c.S6 + c.V0;
                                c.V0 = c.V0 - 2u;
                                a.WriteU16(c.S3 + 8u, (ushort)c.V0);
                                c.RA = 2149367348u;
                                Random_are(c, m);
                                c.V0 = c.V0 & 63u;
                                c.T5 = a.ReadU16(c.SP + 136u);
                                c.V0 = c.V0 - 72u;
                                a.WriteU8(c.S3 + 12u, (byte)c.S0);
                                a.WriteU8(c.S3 + 13u, (byte)c.S0);
                                c.V0 = c.T5 + c.V0;
                                a.WriteU16(c.S3 + 10u, (ushort)c.V0);
                                c.V0 = 0u + 224u;
                                a.WriteU8(c.S3 + 4u, (byte)c.V0);
                                c.V0 = 0u + 136u;
                                a.WriteU8(c.S3 + 6u, (byte)c.V0);
                                c.V0 = 0u + 160u;
                                a.WriteU8(c.S3 + 5u, (byte)c.V0);
                                c.RA = 2149367404u;
                                Random_are(c, m);
                                c.V0 = c.V0 & 7u;
                                c.V0 = c.V0 + 1u;
                                a.WriteU8(c.S3 + 31u, (byte)c.V0);
                                c.V0 = 2147942400u;
                                c.V0 = a.ReadU32(c.V0 - 15432u);
                                c.V1 = a.ReadU16(c.V0 + 36u);
                                c.V0 = 0u + 51u;
                                a.WriteU16(c.S3 + 50u, (ushort)c.V0);
                                c.V1 = c.V1 + 1u;
                                a.WriteU16(c.S3 + 38u, (ushort)c.V1);
                                c.S3 = a.ReadU32(c.S3);
                            } while (c.S3 != 0u);
                        }
                    }
                    // Clearing bytes +141 and +140 makes later calls skip the ring pass, and +46
                    // is bumped once more.
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    a.WriteU8(c.V0 + 141u, 0);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    a.WriteU8(c.V0 + 140u, 0);
                    c.V1 = 2147942400u;
                    c.V1 = a.ReadU32(c.V1 - 15432u);
                    c.V0 = a.ReadU16(c.V1 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.V1 + 46u, (ushort)c.V0);
                    c.V0 = 0u + 0u;
                }
            }
            // Common exit: V0 = 0, then RA, FP and S7..S0 are reloaded from SP+188 down to SP+152
            // and the 192-byte frame is popped.
            c.V0 = 0u + 0u;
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
        }

        /// <summary>
        /// Alternate exit for the same frame layout: it returns 1 in V0 and restores the same
        /// registers from the same slots, so SP must point at that 192-byte frame on entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CB938(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 0u + 1u;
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
        }

    }
};
