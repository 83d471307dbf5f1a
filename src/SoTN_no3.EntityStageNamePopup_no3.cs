/*
 * Runs one update of the entity whose address arrives in A0 and stays in S2. The halfword at +44
 * is a step and +46 a sub-step, while +128 counts calls down and +144/+146 hold two ramping byte
 * levels. Step 0 gets a chain of 87 linked 52-byte records, fills them with fixed spans and 80
 * one-unit strips, and keeps pointers into the chain at +124, +132, +136 and +140. Later calls
 * grow the +132 record and cross-fade the +136 pair against the first four records. They then wait
 * out a countdown and pass every strip to StageNamePopupDissolver_no3 while the +132 record
 * closes, until DestroyEntity_no3 removes the entity. Most exits print the step and sub-step with
 * FntPrint and restore the saved registers, but a few jump-table targets run other entity code and
 * return directly.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

public static partial class SoTN_no3 {
    /// <summary>
    /// Saves RA and S0–S4 in a 168-byte stack area and restores them only on paths that reach l16.
    /// The jump-table default and the l17, l19 and l20 targets return without restoring them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void EntityStageNamePopup_no3(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ram = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Saved registers sit at SP+144..SP+164. The space below them is not touched in this
        // method.
        c.SP -= 168u;
        ram.WriteU32(c.SP + 152u, c.S2);
        // S2 holds the entity for the whole call. Every +N offset on S2 below is a field of that
        // entity.
        c.S2 = c.A0;
        ram.WriteU32(c.SP + 164u, c.RA);
        ram.WriteU32(c.SP + 160u, c.S4);
        ram.WriteU32(c.SP + 156u, c.S3);
        ram.WriteU32(c.SP + 148u, c.S1);
        ram.WriteU32(c.SP + 144u, c.S0);
        // Step dispatch. Step 1 goes straight to the sub-step table and step 0 runs the setup
        // below and then falls into the same table. Step 2 goes to l7 and step 3 to l8. Any other
        // value only prints and returns.
        c.A0 = ram.ReadU16(c.S2 + 44u);
        c.A2 = 1u;
        if (c.A0 == c.A2) {
            c.V0 = c.A0 < 2u ? 1u : 0u;
        } else {
            c.V0 = c.A0 < 2u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.A1 = 2u;
            } else {
                c.A1 = 2u;
                if (c.A0 != 0u) {
                    goto l15;
                }
                goto l0;
            }
            if (c.A0 == c.A1) {
                c.V0 = 3u;
                goto l7;
            }
            c.V0 = 3u;
            if (c.A0 != c.V0) {
                goto l15;
            }
            goto l8;
            l0:
            c.V0 = 0x80090000u;
            c.V0 = ram.ReadU32(c.V0 + 0x7914u);
            if (c.V0 != 0u) {
                goto l14;
            }
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU8(c.V0 - 0x41deu);
            if (c.V0 != 0u) {
                goto l14;
            }
            // InitializeEntity_no3 receives the table address 0x80180adc.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xadcu;
            c.RA = 0x801cb088u;
            InitializeEntity_no3(c, m);
            // Calls the function whose address is stored at 0x80040000 - 0x3848, passing 4 and 87.
            // The 87 matches the records filled below: 4 in the first loop, 2 at +136, 1 at +132
            // and 80 strips. The result is treated as a signed 16-bit index, and -1 destroys the
            // entity.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = ram.ReadU32(c.V0 - 0x3848u);
            c.A1 = 87u;
            c.RA = 0x801cb0a0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = 4294967295u;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto l14;
            }
            // Multiplies the index by 52 in steps: 2a+a = 3a, then 12a, then 13a, then 52a. For
            // example, index 3 puts the first record 156 bytes past 0x80086fec. Later records are
            // reached only through the link word at offset 0 of each record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fecu;
            c.S0 = c.V0 + c.V1;
            // Stores the index at +100 and the first record at +124, and sets bit 0x800000 in the
            // word at +52.
            c.V0 = ram.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            ram.WriteU32(c.S2 + 100u, c.A0);
            ram.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // Walks the chain until a record whose link word is zero, writing 8 into +50 of each
            // record. If the head pointer is zero, only the flag word is stored.
            if (c.S0 != 0u) {
                ram.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = ram.ReadU32(c.S0);
                } while (c.S0 != 0u);
            } else {
                ram.WriteU32(c.S2 + 52u, c.V0);
            }
            // Restarts from the head. T4, T6, T3 and T5 are set inside the loop below and are
            // still read by the code after it.
            c.S0 = ram.ReadU32(c.S2 + 124u);
            c.S1 = 0u;
            c.S3 = 17u;
            c.T7 = 415u;
            c.T2 = 4u;
            c.T1 = 120u;
            c.T0 = 40u;
            c.A3 = 12u;
            c.A2 = 157u;
            c.A1 = 128u;
            c.A0 = 197u;
            c.V1 = 8u;
            c.V0 = 192u;
            // Runs two passes, and each pass fills two consecutive records. The first record gets
            // 12 in +8/+32 and 128 in +20/+44, and the second gets 128 and 244, so the two meet at
            // 128. Both records get 157 in +10/+22 and 197 in +34/+46. Their byte fields differ:
            // 4/120/0/40 for the first and 8/124/64/104 for the second.
            while (true) {
                Interrupts.Poll(c, m);
                // +38 gets 192 minus the pass index, which is 192 on the first pass and 191 on the
                // second.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                ram.WriteU16(c.S0 + 26u, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14u, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36u, (byte)c.T2);
                ram.WriteU8(c.S0 + 12u, (byte)c.T2);
                ram.WriteU8(c.S0 + 48u, (byte)c.T1);
                ram.WriteU8(c.S0 + 24u, (byte)c.T1);
                ram.WriteU8(c.S0 + 25u, (byte)(0u));
                ram.WriteU8(c.S0 + 13u, (byte)(0u));
                ram.WriteU8(c.S0 + 49u, (byte)c.T0);
                ram.WriteU8(c.S0 + 37u, (byte)c.T0);
                ram.WriteU16(c.S0 + 8u, (ushort)c.A3);
                ram.WriteU16(c.S0 + 32u, (ushort)c.A3);
                ram.WriteU16(c.S0 + 10u, (ushort)c.A2);
                ram.WriteU16(c.S0 + 22u, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20u, (ushort)c.A1);
                ram.WriteU16(c.S0 + 44u, (ushort)c.A1);
                ram.WriteU16(c.S0 + 34u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                c.T5 = 244u;
                ram.WriteU16(c.S0 + 26u, (ushort)c.S3);
                ram.WriteU16(c.S0 + 14u, (ushort)c.T7);
                ram.WriteU8(c.S0 + 36u, (byte)c.V1);
                ram.WriteU8(c.S0 + 12u, (byte)c.V1);
                ram.WriteU8(c.S0 + 48u, (byte)c.T4);
                ram.WriteU8(c.S0 + 24u, (byte)c.T4);
                ram.WriteU8(c.S0 + 25u, (byte)c.T6);
                ram.WriteU8(c.S0 + 13u, (byte)c.T6);
                ram.WriteU8(c.S0 + 49u, (byte)c.T3);
                ram.WriteU8(c.S0 + 37u, (byte)c.T3);
                ram.WriteU16(c.S0 + 8u, (ushort)c.A1);
                ram.WriteU16(c.S0 + 32u, (ushort)c.A1);
                ram.WriteU16(c.S0 + 10u, (ushort)c.A2);
                // +38 is written before V0 is reused as the loop flag, so the second record of the
                // pass gets the same value as the first.
                ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // The loop ends once S1 reaches 2, after four records.
                c.V0 = c.S1 < 2u ? 1u : 0u;
                ram.WriteU16(c.S0 + 22u, (ushort)c.A2);
                ram.WriteU16(c.S0 + 20u, (ushort)c.T5);
                ram.WriteU16(c.S0 + 44u, (ushort)c.T5);
                ram.WriteU16(c.S0 + 34u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V0 = 192u;
            }
            c.V0 = 192u;
            c.S1 = 0u;
            c.T8 = 17u;
            c.S4 = 415u;
            c.T2 = 17u;
            c.A2 = 413u;
            c.V0 = 4u;
            // The fifth record is saved at +136. It and the sixth repeat the two halves with +14 =
            // 413 and +38 = 191. The sixth reuses 124/64/104/244 left in T4, T6, T3 and T5 by the
            // loop.
            ram.WriteU32(c.S2 + 136u, c.S0);
            ram.WriteU8(c.S0 + 36u, (byte)c.V0);
            ram.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            ram.WriteU8(c.S0 + 48u, (byte)c.V0);
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.T2);
            ram.WriteU16(c.S0 + 14u, (ushort)c.A2);
            ram.WriteU8(c.S0 + 25u, (byte)(0u));
            ram.WriteU8(c.S0 + 13u, (byte)(0u));
            ram.WriteU8(c.S0 + 49u, (byte)c.T1);
            ram.WriteU8(c.S0 + 37u, (byte)c.T1);
            ram.WriteU16(c.S0 + 8u, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32u, (ushort)c.A1);
            ram.WriteU16(c.S0 + 10u, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22u, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 34u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38u, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = ram.ReadU32(c.S0);
            c.T7 = 12u;
            ram.WriteU16(c.S0 + 14u, (ushort)c.A2);
            c.A2 = 8u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.T2);
            ram.WriteU8(c.S0 + 36u, (byte)c.A2);
            ram.WriteU8(c.S0 + 12u, (byte)c.A2);
            ram.WriteU8(c.S0 + 48u, (byte)c.T4);
            ram.WriteU8(c.S0 + 24u, (byte)c.T4);
            ram.WriteU8(c.S0 + 25u, (byte)c.T6);
            ram.WriteU8(c.S0 + 13u, (byte)c.T6);
            ram.WriteU8(c.S0 + 49u, (byte)c.T3);
            ram.WriteU8(c.S0 + 37u, (byte)c.T3);
            ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 10u, (ushort)c.A0);
            ram.WriteU16(c.S0 + 22u, (ushort)c.A0);
            ram.WriteU16(c.S0 + 20u, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44u, (ushort)c.T5);
            ram.WriteU16(c.S0 + 34u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 38u, (ushort)c.T0);
            ram.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = ram.ReadU32(c.S0);
            // The seventh record is saved at +132. It spans 12..244 in +8/+32 and +20/+44, and
            // 155..199 in +10/+22 and +34/+46.
            c.S3 = 128u;
            ram.WriteU32(c.S2 + 132u, c.S0);
            ram.WriteU8(c.S0 + 12u, (byte)(0u));
            // The byte just written is read back so that +36 ends up equal to +12 (0) and +48
            // equal to +24 (64).
            c.V1 = ram.ReadU8(c.S0 + 12u);
            c.A3 = 4u;
            ram.WriteU8(c.S0 + 24u, (byte)c.T6);
            c.A0 = ram.ReadU8(c.S0 + 24u);
            c.V0 = 3u;
            ram.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 351u;
            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            ram.WriteU8(c.S0 + 13u, (byte)c.V0);
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            ram.WriteU8(c.S0 + 37u, (byte)c.V0);
            ram.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = 155u;
            ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 199u;
            ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 16u;
            ram.WriteU16(c.S0 + 8u, (ushort)c.A1);
            ram.WriteU16(c.S0 + 32u, (ushort)c.A1);
            ram.WriteU16(c.S0 + 20u, (ushort)c.T5);
            ram.WriteU16(c.S0 + 44u, (ushort)c.T5);
            ram.WriteU8(c.S0 + 4u, (byte)c.V0);
            ram.WriteU8(c.S0 + 5u, (byte)c.T1);
            ram.WriteU8(c.S0 + 36u, (byte)c.V1);
            ram.WriteU8(c.S0 + 48u, (byte)c.A0);
            ram.WriteU8(c.S0 + 6u, (byte)(0u));
            // The word at +4 is read after its bytes are set to 16, 40, 0 and 3 (the 3 was written
            // to +7 earlier). It is copied to +16. In the same way the word at +28 (8, 0, 56 plus
            // the existing +31) is copied to +40.
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.V0 = 56u;
            ram.WriteU8(c.S0 + 28u, (byte)c.A2);
            ram.WriteU8(c.S0 + 29u, (byte)(0u));
            ram.WriteU8(c.S0 + 30u, (byte)c.V0);
            c.A0 = ram.ReadU32(c.S0 + 28u);
            c.V0 = 176u;
            ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 29u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
            ram.WriteU32(c.S0 + 16u, c.V1);
            ram.WriteU32(c.S0 + 40u, c.A0);
            c.S0 = ram.ReadU32(c.S0);
            c.A2 = 120u;
            // From the eighth record on, the chain is saved at +140. Forty strips cover the left
            // half, and strip i gets 157+i..158+i in +10/+22 and +34/+46. It also gets i..i+1 in
            // +13/+25 and +37/+49, with +8/+32 = 12 and +20/+44 = 128. For example, strip 5 gets
            // 162..163 and 5..6.
            ram.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                ram.WriteU8(c.S0 + 49u, (byte)c.V0);
                ram.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 168u;
                ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4u, (byte)c.A2);
                ram.WriteU8(c.S0 + 5u, (byte)c.A2);
                ram.WriteU8(c.S0 + 6u, (byte)c.V0);
                // The word at +4 (120, 120, 168 and the existing +7) is read three times and
                // copied into +16, +28 and +40.
                c.V1 = ram.ReadU32(c.S0 + 4u);
                ram.WriteU16(c.S0 + 34u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4u);
                ram.WriteU8(c.S0 + 25u, (byte)c.A1);
                ram.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // S1 was already incremented, so the loop stops after strip 39, at 40 strips.
                c.V0 = c.S1 < 40u ? 1u : 0u;
                ram.WriteU16(c.S0 + 26u, (ushort)c.T8);
                ram.WriteU16(c.S0 + 14u, (ushort)c.S4);
                ram.WriteU16(c.S0 + 8u, (ushort)c.T7);
                ram.WriteU16(c.S0 + 32u, (ushort)c.T7);
                ram.WriteU16(c.S0 + 20u, (ushort)c.S3);
                ram.WriteU16(c.S0 + 44u, (ushort)c.S3);
                ram.WriteU8(c.S0 + 12u, (byte)c.A3);
                ram.WriteU8(c.S0 + 36u, (byte)c.A3);
                ram.WriteU8(c.S0 + 48u, (byte)c.A2);
                ram.WriteU8(c.S0 + 24u, (byte)c.A2);
                ram.WriteU16(c.S0 + 50u, (ushort)c.T7);
                ram.WriteU32(c.S0 + 16u, c.V1);
                ram.WriteU32(c.S0 + 28u, c.A0);
                ram.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            // Forty more strips cover the right half with the same vertical values. They get
            // +8/+32 = 128, +20/+44 = 244, +13/+25 = 64+i and +37/+49 = 65+i. The remaining fields
            // are 8/124 in +12/+36 and +24/+48, and 12 in +50.
            c.S1 = 0u;
            c.T4 = 17u;
            c.T3 = 128u;
            c.T2 = 244u;
            c.T1 = 8u;
            c.T0 = 124u;
            c.A3 = 120u;
            c.V1 = c.S1 + 157u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1 + 64u;
                c.V0 = 415u;
                ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 168u;
                ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
                ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
                ram.WriteU8(c.S0 + 4u, (byte)c.A3);
                ram.WriteU8(c.S0 + 5u, (byte)c.A3);
                ram.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = ram.ReadU32(c.S0 + 4u);
                c.A2 = c.S1 + 65u;
                ram.WriteU16(c.S0 + 34u, (ushort)c.A0);
                ram.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = ram.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                ram.WriteU8(c.S0 + 25u, (byte)c.A1);
                ram.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = ram.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 12u;
                ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = c.S1 < 40u ? 1u : 0u;
                ram.WriteU16(c.S0 + 26u, (ushort)c.T4);
                ram.WriteU16(c.S0 + 8u, (ushort)c.T3);
                ram.WriteU16(c.S0 + 32u, (ushort)c.T3);
                ram.WriteU16(c.S0 + 20u, (ushort)c.T2);
                ram.WriteU16(c.S0 + 44u, (ushort)c.T2);
                ram.WriteU8(c.S0 + 12u, (byte)c.T1);
                ram.WriteU8(c.S0 + 36u, (byte)c.T1);
                ram.WriteU8(c.S0 + 48u, (byte)c.T0);
                ram.WriteU8(c.S0 + 24u, (byte)c.T0);
                ram.WriteU8(c.S0 + 49u, (byte)c.A2);
                ram.WriteU8(c.S0 + 37u, (byte)c.A2);
                ram.WriteU32(c.S0 + 16u, c.V1);
                ram.WriteU32(c.S0 + 28u, c.A0);
                ram.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = ram.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            c.V0 = 32u;
            // Sets +128 to 32 for the first countdown. Control then falls into the sub-step
            // dispatch in this same call.
            ram.WriteU32(c.S2 + 128u, c.V0);
        }
        // Sub-steps 0–4 index a table of code addresses at 0x801b7684 (for example, sub-step 2
        // reads 0x801b768c), and values of 5 or more only print. Each label below is one possible
        // target. An address that matches no label is run through Dispatcher.Call, and the method
        // returns right after it.
        c.V1 = ram.ReadU16(c.S2 + 46u);
        c.V0 = c.V1 < 5u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto l15;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801b0000u;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 0x7684u);
        switch (c.V0) {
            case 0x801cb554u: {
                goto l1;
            }
            case 0x801cb5a4u: {
                goto l2;
            }
            case 0x801cb63cu: {
                goto l3;
            }
            case 0x801cb6ccu: {
                goto l4;
            }
            case 0x801cb844u: {
                goto l6;
            }
            case 0x801ccb58u: {
                goto l17;
            }
            case 0x801ccc10u: {
                goto l19;
            }
            case 0x801ccc3cu: {
                goto l20;
            }
            default: { Dispatcher.Call(c, m, c.V0); return; }
        }
        l1:
        c.V0 = ram.ReadU32(c.S2 + 128u);
        if (c.V0 != 0u) {
            c.V0 = c.V0 - 1u;
            ram.WriteU32(c.S2 + 128u, c.V0);
            goto l15;
        } else {
            c.V0 = c.V0 - 1u;
        }
        // Sets every span field of the +132 record to 128 or 177, so both of its ranges have zero
        // width. It also writes 21 into +50 and advances the sub-step.
        c.S0 = ram.ReadU32(c.S2 + 132u);
        c.V0 = 128u;
        ram.WriteU16(c.S0 + 32u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 8u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 177u;
        ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 21u;
        ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
        goto l11;
        l2:
        c.S0 = ram.ReadU32(c.S2 + 132u);
        c.V0 = (uint)((short)ram.ReadU16(c.S0 + 10u));
        c.V1 = c.V0;
        c.V0 = ((int)(c.V0)) < 156 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.A0 = 1u;
            // From 177, +10 moves six times to 153 and +34 reaches 201. From 128, +8 moves fifteen
            // times to 8 and +20 reaches 248. On the 16th call nothing moves.
            c.V0 = ram.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 4u;
            ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        c.V0 = (uint)((short)ram.ReadU16(c.S0 + 8u));
        c.V1 = c.V0;
        c.V0 = ((int)(c.V0)) < 13 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 & 255u;
        } else {
            c.V0 = c.A0 & 255u;
            c.A0 = c.A0 | 1u;
            c.V0 = ram.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 8u;
            ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 + 8u;
            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = c.A0 & 255u;
        }
        // Any movement ends the call here, so the sub-step advances only on a call where neither
        // range changed.
        if (c.V0 != 0u) {
            goto l15;
        }
        // Clears +128, +144 and +146, then continues at l12 with V0 already holding the sub-step.
        c.V0 = ram.ReadU16(c.S2 + 46u);
        ram.WriteU32(c.S2 + 128u, 0u);
        ram.WriteU16(c.S2 + 144u, (ushort)0u);
        ram.WriteU16(c.S2 + 146u, (ushort)0u);
        goto l12;
        l3:
        c.V0 = ram.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 3u;
        ram.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)(((int)(c.V0)) >> 16));
        c.V0 = ((int)(c.V0)) < 128 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = ram.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Gives the two records at +136 the value 117 in +50 and the low byte of +144 in their
        // twelve byte fields. The +50 write at the bottom of the loop runs only when continuing,
        // so a third record is not touched.
        c.S0 = ram.ReadU32(c.S2 + 136u);
        c.V1 = 117u;
        ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
        do {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            ram.WriteU8(c.S0 + 42u, (byte)c.V0);
            ram.WriteU8(c.S0 + 41u, (byte)c.V0);
            ram.WriteU8(c.S0 + 40u, (byte)c.V0);
            ram.WriteU8(c.S0 + 30u, (byte)c.V0);
            ram.WriteU8(c.S0 + 29u, (byte)c.V0);
            ram.WriteU8(c.S0 + 28u, (byte)c.V0);
            ram.WriteU8(c.S0 + 18u, (byte)c.V0);
            ram.WriteU8(c.S0 + 17u, (byte)c.V0);
            ram.WriteU8(c.S0 + 16u, (byte)c.V0);
            ram.WriteU8(c.S0 + 6u, (byte)c.V0);
            ram.WriteU8(c.S0 + 5u, (byte)c.V0);
            ram.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u;
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 != 0u) {
                ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
            } else  {
                goto l15;
            }
        } while (true);
        l4:
        c.V0 = ram.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 - 2u;
        ram.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)(c.V0) < 0) {
            c.S1 = 0u;
            ram.WriteU16(c.S2 + 144u, (ushort)0u);
        } else {
            c.S1 = 0u;
        }
        // Writes 53 into +50 of the two +136 records and gives them the falling level.
        c.S0 = ram.ReadU32(c.S2 + 136u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = ram.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            ram.WriteU8(c.S0 + 42u, (byte)c.V0);
            ram.WriteU8(c.S0 + 41u, (byte)c.V0);
            ram.WriteU8(c.S0 + 40u, (byte)c.V0);
            ram.WriteU8(c.S0 + 30u, (byte)c.V0);
            ram.WriteU8(c.S0 + 29u, (byte)c.V0);
            ram.WriteU8(c.S0 + 28u, (byte)c.V0);
            ram.WriteU8(c.S0 + 18u, (byte)c.V0);
            ram.WriteU8(c.S0 + 17u, (byte)c.V0);
            ram.WriteU8(c.S0 + 16u, (byte)c.V0);
            ram.WriteU8(c.S0 + 6u, (byte)c.V0);
            ram.WriteU8(c.S0 + 5u, (byte)c.V0);
            ram.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u;
            c.S0 = ram.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // While +144 is nonzero, +146 is 128 minus it, so the two levels add up to 128. Once +144
        // is 0, +146 climbs by 4. For example, with +144 at 1, +146 is 127. On the next call +144
        // becomes 0 and +146 becomes 131.
        c.V0 = (uint)((short)ram.ReadU16(c.S2 + 144u));
        if (c.V0 != 0u) {
            c.V1 = c.V0;
            c.V0 = 128u;
            c.V0 = c.V0 - c.V1;
        } else {
            c.V1 = c.V0;
            c.V0 = ram.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 + 4u;
        }
        ram.WriteU16(c.S2 + 146u, (ushort)c.V0);
        c.V0 = (uint)((short)ram.ReadU16(c.S2 + 146u));
        c.V0 = ((int)(c.V0)) < 128 ? 1u : 0u;
        // Any +146 of 128 or more is set to exactly 128, and the sub-step advances.
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = ram.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            ram.WriteU16(c.S2 + 146u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // The first two records at +124 get 53 in +50 and the +146 level. Records 3 and 4 get 21
        // in +50 and the same level.
        c.S0 = ram.ReadU32(c.S2 + 124u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = ram.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            ram.WriteU8(c.S0 + 42u, (byte)c.V0);
            ram.WriteU8(c.S0 + 41u, (byte)c.V0);
            ram.WriteU8(c.S0 + 40u, (byte)c.V0);
            ram.WriteU8(c.S0 + 30u, (byte)c.V0);
            ram.WriteU8(c.S0 + 29u, (byte)c.V0);
            ram.WriteU8(c.S0 + 28u, (byte)c.V0);
            ram.WriteU8(c.S0 + 18u, (byte)c.V0);
            ram.WriteU8(c.S0 + 17u, (byte)c.V0);
            ram.WriteU8(c.S0 + 16u, (byte)c.V0);
            ram.WriteU8(c.S0 + 6u, (byte)c.V0);
            ram.WriteU8(c.S0 + 5u, (byte)c.V0);
            ram.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u;
            c.S0 = ram.ReadU32(c.S0);
        } while (c.V0 != 0u);
        c.S1 = 0u;
        c.V1 = 21u;
        ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
        do {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            ram.WriteU8(c.S0 + 42u, (byte)c.V0);
            ram.WriteU8(c.S0 + 41u, (byte)c.V0);
            ram.WriteU8(c.S0 + 40u, (byte)c.V0);
            ram.WriteU8(c.S0 + 30u, (byte)c.V0);
            ram.WriteU8(c.S0 + 29u, (byte)c.V0);
            ram.WriteU8(c.S0 + 28u, (byte)c.V0);
            ram.WriteU8(c.S0 + 18u, (byte)c.V0);
            ram.WriteU8(c.S0 + 17u, (byte)c.V0);
            ram.WriteU8(c.S0 + 16u, (byte)c.V0);
            ram.WriteU8(c.S0 + 6u, (byte)c.V0);
            ram.WriteU8(c.S0 + 5u, (byte)c.V0);
            ram.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u;
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 != 0u) {
                ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
            } else  {
                goto l15;
            }
        } while (true);
        l6:
        c.S0 = ram.ReadU32(c.S2 + 136u);
        c.V0 = 8u;
        ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 64u;
        ram.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 2u;
        ram.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 1u;
        ram.WriteU16(c.S2 + 46u, (ushort)(0u));
        c.At = 0x80040000u;
        ram.WriteU8(c.At - 0x41deu, (byte)c.V0);
        goto l15;
        l7:
        c.V0 = ram.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            ram.WriteU32(c.S2 + 128u, c.V0);
            goto l15;
        }
        ram.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 3u;
        ram.WriteU16(c.S2 + 46u, (ushort)(0u));
        ram.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto l15;
        l8:
        c.V1 = ram.ReadU16(c.S2 + 46u);
        if (c.V1 == c.A2) {
            c.V0 = c.V1 < 2u ? 1u : 0u;
        } else {
            c.V0 = c.V1 < 2u ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.S1 = 0u;
                    goto l9;
                }
                c.S1 = 0u;
                goto l15;
            }
            if (c.V1 == c.A1) {
                goto l10;
            }
            if (c.V1 != c.A0) {
                goto l15;
            }
            goto l13;
            l9:
            c.S0 = ram.ReadU32(c.S2 + 124u);
            c.S0 = ram.ReadU32(c.S0);
            c.V1 = 21u;
            c.S0 = ram.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = ram.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                ram.WriteU8(c.S0 + 42u, (byte)c.V0);
                ram.WriteU8(c.S0 + 41u, (byte)c.V0);
                ram.WriteU8(c.S0 + 40u, (byte)c.V0);
                ram.WriteU8(c.S0 + 30u, (byte)c.V0);
                ram.WriteU8(c.S0 + 29u, (byte)c.V0);
                ram.WriteU8(c.S0 + 28u, (byte)c.V0);
                ram.WriteU8(c.S0 + 18u, (byte)c.V0);
                ram.WriteU8(c.S0 + 17u, (byte)c.V0);
                ram.WriteU8(c.S0 + 16u, (byte)c.V0);
                ram.WriteU8(c.S0 + 6u, (byte)c.V0);
                ram.WriteU8(c.S0 + 5u, (byte)c.V0);
                ram.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = c.S1 < 2u ? 1u : 0u;
                c.S0 = ram.ReadU32(c.S0);
            } while (c.V0 != 0u);
            // Lowers +146 by 4 after writing it, and advances the sub-step once it goes negative.
            // Starting at 128, the 33rd call writes 0, computes -4, stores 0 and advances.
            c.V0 = ram.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 4u;
            ram.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)(c.V0) >= 0) {
                goto l15;
            }
            c.V0 = ram.ReadU16(c.S2 + 46u);
            ram.WriteU16(c.S2 + 146u, (ushort)0u);
            goto l12;
        }
        // Sub-step 1 starts here. S1 begins at 1 and the loop ends at 4, so four records from the
        // +124 head get 8 in +50.
        c.S0 = ram.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        c.V1 = 8u;
        c.S1 = c.S1 + 1u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S1 < 4u ? 1u : 0u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 1u;
        }
        c.S1 = c.S1 + 1u;
        // Four passes of 20 cover the 80 strips, and each sets bytes +4..+6 to 128 and copies the
        // word to +16, +28 and +40. +19, +31 and +43 are the last bytes of those copied words.
        // They are written after the copies, because writing the words later would overwrite them.
        c.S0 = ram.ReadU32(c.S2 + 140u);
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        do {
            Interrupts.Poll(c, m);
            ram.WriteU8(c.S0 + 4u, (byte)c.S3);
            ram.WriteU8(c.S0 + 5u, (byte)c.S3);
            ram.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = ram.ReadU32(c.S0 + 4u);
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.A0 = ram.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            ram.WriteU32(c.S0 + 16u, c.V0);
            ram.WriteU32(c.S0 + 28u, c.V1);
            ram.WriteU32(c.S0 + 40u, c.A0);
            // In the ascending passes, +19 gets 4 times the strip index: 0, 4, ... 76.
            ram.WriteU8(c.S0 + 19u, (byte)c.A1);
            c.RA = 0x801cb9d0u;
            // Random_no3 returns its value in V0, and the mask keeps 0..3 for +31.
            Random_no3(c, m);
            c.V0 = c.V0 & 3u;
            ram.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            ram.WriteU8(c.S0 + 43u, (byte)(0u));
            ram.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        } while (true);
        c.A1 = c.S1 << 2;
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        while (true) {
            Interrupts.Poll(c, m);
            // In the descending passes, +19 gets minus 4×(20−i) as a byte. For i = 0 this is -80,
            // stored as 176, and for i = 19 it is -4, stored as 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            ram.WriteU8(c.S0 + 4u, (byte)c.S3);
            ram.WriteU8(c.S0 + 5u, (byte)c.S3);
            ram.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.A0 = ram.ReadU32(c.S0 + 4u);
            c.A1 = ram.ReadU32(c.S0 + 4u);
            c.V0 = (uint)(-(int)(c.V0));
            ram.WriteU32(c.S0 + 16u, c.V1);
            ram.WriteU32(c.S0 + 28u, c.A0);
            ram.WriteU32(c.S0 + 40u, c.A1);
            ram.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 0x801cba38u;
            Random_no3(c, m);
            c.V0 = c.V0 & 3u;
            ram.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            ram.WriteU8(c.S0 + 43u, (byte)(0u));
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        do {
            Interrupts.Poll(c, m);
            ram.WriteU8(c.S0 + 4u, (byte)c.S3);
            ram.WriteU8(c.S0 + 5u, (byte)c.S3);
            ram.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = ram.ReadU32(c.S0 + 4u);
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.A0 = ram.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            ram.WriteU32(c.S0 + 16u, c.V0);
            ram.WriteU32(c.S0 + 28u, c.V1);
            ram.WriteU32(c.S0 + 40u, c.A0);
            ram.WriteU8(c.S0 + 19u, (byte)c.A1);
            c.RA = 0x801cba9cu;
            Random_no3(c, m);
            c.V0 = c.V0 & 3u;
            ram.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            ram.WriteU8(c.S0 + 43u, (byte)(0u));
            ram.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        } while (true);
        c.A1 = c.S1 << 2;
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            ram.WriteU8(c.S0 + 4u, (byte)c.S3);
            ram.WriteU8(c.S0 + 5u, (byte)c.S3);
            ram.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = ram.ReadU32(c.S0 + 4u);
            c.A0 = ram.ReadU32(c.S0 + 4u);
            c.A1 = ram.ReadU32(c.S0 + 4u);
            c.V0 = (uint)(-(int)(c.V0));
            ram.WriteU32(c.S0 + 16u, c.V1);
            ram.WriteU32(c.S0 + 28u, c.A0);
            ram.WriteU32(c.S0 + 40u, c.A1);
            ram.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 0x801cbb04u;
            Random_no3(c, m);
            c.V0 = c.V0 & 3u;
            ram.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            ram.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            ram.WriteU8(c.S0 + 43u, (byte)(0u));
            c.S0 = ram.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
        // Loads 112 into the countdown and advances the sub-step through l12.
        c.V0 = ram.ReadU16(c.S2 + 46u);
        c.V1 = 112u;
        ram.WriteU32(c.S2 + 128u, c.V1);
        goto l12;
        l10:
        c.S0 = ram.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801cbb50u;
                StageNamePopupDissolver_no3(c, m);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.V0 = ram.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            ram.WriteU32(c.S2 + 128u, c.V0);
            goto l15;
        }
        ram.WriteU32(c.S2 + 128u, c.V0);
        // Shared exits: l11 reloads the sub-step, l12 expects it already in V0, and both store it
        // plus one.
        l11:
        c.V0 = ram.ReadU16(c.S2 + 46u);
        l12:
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto l15;
        l13:
        c.S0 = ram.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801cbba0u;
                StageNamePopupDissolver_no3(c, m);
                c.S0 = ram.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.S0 = ram.ReadU32(c.S2 + 132u);
        c.V0 = ram.ReadU16(c.S0 + 10u);
        c.V1 = ram.ReadU16(c.S0 + 8u);
        c.V0 = c.V0 + 2u;
        ram.WriteU16(c.S0 + 10u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 34u);
        c.V1 = c.V1 - 2u;
        ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = ram.ReadU16(c.S0 + 32u);
        c.A0 = (uint)((short)ram.ReadU16(c.S0 + 10u));
        c.V0 = c.V0 - 2u;
        ram.WriteU16(c.S0 + 34u, (ushort)c.V0);
        ram.WriteU16(c.S0 + 46u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 20u);
        c.V1 = c.V1 - 2u;
        ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
        c.V1 = (uint)((short)ram.ReadU16(c.S0 + 34u));
        c.V0 = c.V0 + 2u;
        ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 44u);
        // The entity is destroyed once +34 is less than +10 as signed values. From 153 and 201 the
        // gap shrinks by 4 per call, so this happens on the 13th call, at 179 against 175.
        c.V1 = (uint)(((int)(c.V1)) < ((int)(c.A0)) ? 1u : 0u);
        c.V0 = c.V0 + 2u;
        if (c.V1 == 0u) {
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto l15;
        }
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        l14:
        c.A0 = c.S2;
        c.RA = 0x801cbc20u;
        DestroyEntity_no3(c, m);
        goto l16;
        l15:
        c.A1 = ram.ReadU16(c.S2 + 44u);
        c.A0 = 0x801b0000u;
        c.A0 = c.A0 + 0x7664u;
        c.RA = 0x801cbc3cu;
        SoTN_main.FntPrint(c, m);
        c.A1 = ram.ReadU16(c.S2 + 46u);
        c.A0 = 0x801b0000u;
        c.A0 = c.A0 + 0x7674u;
        c.RA = 0x801cbc50u;
        SoTN_main.FntPrint(c, m);
        l16:
        c.RA = ram.ReadU32(c.SP + 164u);
        c.S4 = ram.ReadU32(c.SP + 160u);
        c.S3 = ram.ReadU32(c.SP + 156u);
        c.S2 = ram.ReadU32(c.SP + 152u);
        c.S1 = ram.ReadU32(c.SP + 148u);
        c.S0 = ram.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;
        return;
        l17:
        c.S4 = c.S2 + 188u;
        c.A0 = 48u;
        c.A1 = c.S4;
        ram.WriteU32(c.S2 + 96u, c.S4);
        c.RA = 0x801ccb6cu;
        CreateEntityFromCurrentEntity_no3(c, m);
        c.V0 = ram.ReadU16(c.S2 + 48u);
        // A nonzero +48 also initialises with 0x80180b30, sets +86 to 50 and creates entity 49 in
        // the second slot. In that case S4 moves to the second slot and both of its link fields
        // point back here.
        if (c.V0 != 0u) {
            ram.WriteU32(c.S2 + 280u, c.S2);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb30u;
            c.S3 = c.S2 + 376u;
            c.RA = 0x801ccb8cu;
            InitializeEntity_no3(c, m);
            c.S4 = c.S3;
            c.A0 = 49u;
            c.A1 = c.S4;
            c.V0 = 50u;
            ram.WriteU16(c.S2 + 86u, (ushort)c.V0);
            ram.WriteU32(c.S2 + 284u, c.S4);
            c.RA = 0x801ccba8u;
            CreateEntityFromCurrentEntity_no3(c, m);
            ram.WriteU32(c.S2 + 468u, c.S2);
            ram.WriteU32(c.S2 + 472u, c.S2);
        } else {
            ram.WriteU32(c.S2 + 280u, c.S2);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xb24u;
            c.RA = 0x801ccbc4u;
            InitializeEntity_no3(c, m);
        }
        // S4 is the first slot when +48 is zero and the second slot otherwise, and that slot's +96
        // is pointed back at this entity.
        ram.WriteU32(c.S4 + 96u, c.S2);
        c.RA = 0x801ccbccu;
        // Bit 0 of the result from 0x801c4fd4 is inverted into +20, and +20 then picks the
        // direction of a 32 shift on +2. For example, a result of 1 stores 0 in +20 and adds 32.
        Dispatcher.Call(c, m, 0x801c4fd4u);
        c.V0 = c.V0 ^ 1u;
        c.V0 = c.V0 & 1u;
        ram.WriteU16(c.S2 + 20u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S2 + 20u);
        if (c.V0 != 0u) {
            c.V0 = ram.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 - 32u;
        } else {
            c.V0 = ram.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 + 32u;
        }
        ram.WriteU16(c.S2 + 2u, (ushort)c.V0);
        c.V0 = 128u;
        ram.WriteU16(c.S2 + 134u, (ushort)c.V0);
        // Ends through func_801CDCB4 and returns without the debug print or the register restore.
        func_801CDCB4(c, m);
        return;
        l19:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x29dcu;
        c.RA = 0x801ccc20u;
        Dispatcher.Call(c, m, 0x801c5074u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            c.A0 = 2u;
            c.RA = 0x801ccc34u;
            SetStep_no3(c, m);
            func_801CDCB4(c, m);
        } else {
            func_801CDCB4(c, m);
        }
        return;
        l20:
        c.V0 = ram.ReadU16(c.S2 + 48u);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x281cu;
        if (c.V0 != 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2824u;
        }
        c.A1 = c.S2;
        c.RA = 0x801ccc60u;
        Dispatcher.Call(c, m, 0x801c4d94u);
        c.RA = 0x801ccc68u;
        Dispatcher.Call(c, m, 0x801c4f64u);
        c.V0 = ((int)(c.V0)) < 128 ? 1u : 0u;
        if (c.V0 != 0u) {
            func_801CCC84(c, m);
        } else {
            SoTN_no0.EntityClockRoomController_no0(c, m);
        }
    }
}
