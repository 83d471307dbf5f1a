/*
 * Runs one update of a popup entity whose record address arrives in A0, working on the CPU
 * registers in c and the memory in m. The u16 at +44 selects the phase and the u16 at +46 the step
 * within it; most calls do one step's work and return. The first call links 87 nodes of 52 bytes
 * each and fills them with boxes. It keeps entry points into that chain at +124, +132, +136 and
 * +140, a countdown at +128 and two fade levels at +144 and +146. Later phases widen, fade,
 * dissolve and shrink those nodes, then destroy the entity. Any call that does not destroy the
 * entity ends by printing +44 and +46 through FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_bo6 {
    /// <summary>
    /// The entity record's address comes in A0 and is kept in S2 for the whole call, so every
    /// +offset on S2 below is a field of that record.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_bo6(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // m must really be a PSMemory, because the cast throws for any other IMemory.
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        // Opens a 168-byte frame and saves RA and S0 to S4 at offsets 144 to 164. The same slots
        // are read back at the end, so that layout must stay in step with the restore block.
        c.SP = c.SP - 168u;
        a.WriteU32(c.SP + 152u, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 164u, c.RA);
        a.WriteU32(c.SP + 160u, c.S4);
        a.WriteU32(c.SP + 156u, c.S3);
        a.WriteU32(c.SP + 148u, c.S1);
        a.WriteU32(c.SP + 144u, c.S0);
        // The phase at +44 is decoded as follows: 0 runs setup, 1 uses the step table, 2 is a
        // countdown, 3 is the closing sequence, and any other value only prints.
        c.A0 = a.ReadU16(c.S2 + 44u);
        c.A2 = 1u;
        // Phase 1 skips setup and goes straight to the step-table lookup. Phase 0 reaches the same
        // lookup after setup finishes.
        if (c.A0 == c.A2) {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0u) {
                // A1 = 2 is set on both paths because the phase 3 handler later compares the step
                // against A1. It also relies on A2 = 1 from above and on A0 still holding 3.
                c.A1 = 2u;
            } else {
                c.A1 = 2u;
                if (c.A0 != 0u) {
                    goto L15;
                }
                goto L0;
            }
            if (c.A0 == c.A1) {
                c.V0 = 3u;
                goto L7;
            }
            c.V0 = 3u;
            if (c.A0 != c.V0) {
                goto L15;
            }
            goto L8;
            L0: ;
            // If this global word is nonzero, setup destroys the entity instead of building it.
            c.V0 = 2148073472u;
            c.V0 = a.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0u) {
                goto L14;
            }
            // The handler at L6 sets this global byte to 1, so once that step has run, any later
            // setup destroys the new entity straight away.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU8(c.V0 - 16914u);
            if (c.V0 != 0u) {
                goto L14;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 964u;
            c.RA = 2149266308u;
            InitializeEntity_bo6(c, m);
            // Calls the function whose address sits in a global word, with A0 = 4 and A1 = 87. The
            // 87 matches the nodes filled below: 4 + 2 + 1 + 40 + 40.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 87u;
            c.RA = 2149266332u;
            Dispatcher.Call(c, m, c.V0);
            // Sign-extends the low 16 bits of the result, and a result of -1 makes the entity
            // destroy itself.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Multiplies the index by 52 with shifts and adds. For index 3 the steps are 6, 9, 36,
            // 39 and 156, and 156 is 3 × 52.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            // S0 becomes the first node, at the base table plus index × 52. The index is kept at
            // +100 and the node pointer at +124.
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 124u, c.S0);
            // Sets bit 0x800000 in the entity word at +52 before the chain is walked.
            c.V0 = c.V0 | c.V1;
            // Each node links to the next through its first word, and a zero link ends the chain.
            // This walk stores 8 into the u16 at +50 of every linked node.
            if (c.S0 == 0u) {
                a.WriteU32(c.S2 + 52u, c.V0);
            } else {
                a.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = a.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Fills start again from the head that was saved at +124.
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.S1 = 0u;
            // The constants are held in registers across the loop: 17 goes to +26, 415 to +14, and
            // the remaining values are coordinates.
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
            // Two passes, each filling two nodes. The left node spans x 12..128 with u 4..120 and
            // v 0..40, and the right spans x 128..244 with u 8..124 and v 64..104. Both span y
            // 157..197.
            while (true) {
                Interrupts.Poll(c, m);
                // +38 gets 192 − pass, so the first pair gets 192 and the second pair 191.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                a.WriteU16(c.S0 + 26u, (ushort)c.S3);
                a.WriteU16(c.S0 + 14u, (ushort)c.T7);
                a.WriteU8(c.S0 + 36u, (byte)c.T2);
                a.WriteU8(c.S0 + 12u, (byte)c.T2);
                a.WriteU8(c.S0 + 48u, (byte)c.T1);
                a.WriteU8(c.S0 + 24u, (byte)c.T1);
                a.WriteU8(c.S0 + 25u, (byte)0);
                a.WriteU8(c.S0 + 13u, (byte)0);
                a.WriteU8(c.S0 + 49u, (byte)c.T0);
                a.WriteU8(c.S0 + 37u, (byte)c.T0);
                a.WriteU16(c.S0 + 8u, (ushort)c.A3);
                a.WriteU16(c.S0 + 32u, (ushort)c.A3);
                a.WriteU16(c.S0 + 10u, (ushort)c.A2);
                a.WriteU16(c.S0 + 22u, (ushort)c.A2);
                a.WriteU16(c.S0 + 20u, (ushort)c.A1);
                a.WriteU16(c.S0 + 44u, (ushort)c.A1);
                a.WriteU16(c.S0 + 34u, (ushort)c.A0);
                a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
                // 244 is the right edge of the right-hand node.
                c.T5 = 244u;
                a.WriteU16(c.S0 + 26u, (ushort)c.S3);
                a.WriteU16(c.S0 + 14u, (ushort)c.T7);
                a.WriteU8(c.S0 + 36u, (byte)c.V1);
                a.WriteU8(c.S0 + 12u, (byte)c.V1);
                a.WriteU8(c.S0 + 48u, (byte)c.T4);
                a.WriteU8(c.S0 + 24u, (byte)c.T4);
                a.WriteU8(c.S0 + 25u, (byte)c.T6);
                a.WriteU8(c.S0 + 13u, (byte)c.T6);
                a.WriteU8(c.S0 + 49u, (byte)c.T3);
                a.WriteU8(c.S0 + 37u, (byte)c.T3);
                a.WriteU16(c.S0 + 8u, (ushort)c.A1);
                a.WriteU16(c.S0 + 32u, (ushort)c.A1);
                a.WriteU16(c.S0 + 10u, (ushort)c.A2);
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // S1 reaches 2 after the second pass, so exactly four nodes are written here.
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                a.WriteU16(c.S0 + 22u, (ushort)c.A2);
                a.WriteU16(c.S0 + 20u, (ushort)c.T5);
                a.WriteU16(c.S0 + 44u, (ushort)c.T5);
                a.WriteU16(c.S0 + 34u, (ushort)c.A0);
                a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = a.ReadU32(c.S0);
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
            // The fifth node is saved at +136. It and the sixth repeat the two halves with +14 =
            // 413 and +38 = 191, and L3 and L4 later fade this pair through +144.
            a.WriteU32(c.S2 + 136u, c.S0);
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            a.WriteU8(c.S0 + 48u, (byte)c.V0);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            a.WriteU16(c.S0 + 26u, (ushort)c.T2);
            a.WriteU16(c.S0 + 14u, (ushort)c.A2);
            a.WriteU8(c.S0 + 25u, (byte)0);
            a.WriteU8(c.S0 + 13u, (byte)0);
            a.WriteU8(c.S0 + 49u, (byte)c.T1);
            a.WriteU8(c.S0 + 37u, (byte)c.T1);
            a.WriteU16(c.S0 + 8u, (ushort)c.A1);
            a.WriteU16(c.S0 + 32u, (ushort)c.A1);
            a.WriteU16(c.S0 + 10u, (ushort)c.A0);
            a.WriteU16(c.S0 + 22u, (ushort)c.A0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 34u, (ushort)c.V1);
            a.WriteU16(c.S0 + 46u, (ushort)c.V1);
            a.WriteU16(c.S0 + 38u, (ushort)c.T0);
            a.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            // The sixth node reuses registers still holding the right-half values from the loop:
            // T4 = 124, T6 = 64, T3 = 104 and T5 = 244.
            c.T7 = 12u;
            a.WriteU16(c.S0 + 14u, (ushort)c.A2);
            c.A2 = 8u;
            a.WriteU16(c.S0 + 26u, (ushort)c.T2);
            a.WriteU8(c.S0 + 36u, (byte)c.A2);
            a.WriteU8(c.S0 + 12u, (byte)c.A2);
            a.WriteU8(c.S0 + 48u, (byte)c.T4);
            a.WriteU8(c.S0 + 24u, (byte)c.T4);
            a.WriteU8(c.S0 + 25u, (byte)c.T6);
            a.WriteU8(c.S0 + 13u, (byte)c.T6);
            a.WriteU8(c.S0 + 49u, (byte)c.T3);
            a.WriteU8(c.S0 + 37u, (byte)c.T3);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.A0);
            a.WriteU16(c.S0 + 22u, (ushort)c.A0);
            a.WriteU16(c.S0 + 20u, (ushort)c.T5);
            a.WriteU16(c.S0 + 44u, (ushort)c.T5);
            a.WriteU16(c.S0 + 34u, (ushort)c.V1);
            a.WriteU16(c.S0 + 46u, (ushort)c.V1);
            a.WriteU16(c.S0 + 38u, (ushort)c.T0);
            a.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = a.ReadU32(c.S0);
            // The seventh node is saved at +132 and filled as a box spanning x 12..244 and y
            // 155..199, with +7 = 3, +26 = 26, +14 = 351 and +50 = 29.
            c.S3 = 128u;
            a.WriteU32(c.S2 + 132u, c.S0);
            // Bytes +12 and +24 are written and then read back, so the values 0 and 64 are the
            // ones copied into +36 and +48.
            a.WriteU8(c.S0 + 12u, (byte)0);
            c.V1 = a.ReadU8(c.S0 + 12u);
            c.A3 = 4u;
            a.WriteU8(c.S0 + 24u, (byte)c.T6);
            c.A0 = a.ReadU8(c.S0 + 24u);
            c.V0 = 3u;
            a.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 351u;
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = 155u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 199u;
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU16(c.S0 + 8u, (ushort)c.A1);
            a.WriteU16(c.S0 + 32u, (ushort)c.A1);
            a.WriteU16(c.S0 + 20u, (ushort)c.T5);
            a.WriteU16(c.S0 + 44u, (ushort)c.T5);
            // Bytes +4..+7 become 16, 40, 0, 3 and are read as one word into +16, while bytes
            // +28..+30 become 8, 0, 56 and are read into +40. This gives the first two corners one
            // colour and the last two another.
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.T1);
            a.WriteU8(c.S0 + 36u, (byte)c.V1);
            a.WriteU8(c.S0 + 48u, (byte)c.A0);
            a.WriteU8(c.S0 + 6u, (byte)0);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.V0 = 56u;
            a.WriteU8(c.S0 + 28u, (byte)c.A2);
            a.WriteU8(c.S0 + 29u, (byte)0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            c.A0 = a.ReadU32(c.S0 + 28u);
            c.V0 = 176u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 29u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU32(c.S0 + 16u, c.V1);
            a.WriteU32(c.S0 + 40u, c.A0);
            c.S0 = a.ReadU32(c.S0);
            c.A2 = 120u;
            // The eighth node onward is saved at +140 as the start of the 80 strip nodes.
            a.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            // There are 40 passes, one node each. Pass i covers x 12..128 and y 157+i..158+i with
            // u 4..120 and v i..i+1. The bytes 120, 120, 168 are copied into all four colour
            // words, with +38 = 192 and +50 = 12.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                a.WriteU8(c.S0 + 49u, (byte)c.V0);
                a.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 168u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                a.WriteU8(c.S0 + 4u, (byte)c.A2);
                a.WriteU8(c.S0 + 5u, (byte)c.A2);
                a.WriteU8(c.S0 + 6u, (byte)c.V0);
                // The word at +4 is read three times into separate registers so that it can be
                // stored at +16, +28 and +40.
                c.V1 = a.ReadU32(c.S0 + 4u);
                a.WriteU16(c.S0 + 34u, (ushort)c.A0);
                a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4u);
                a.WriteU8(c.S0 + 25u, (byte)c.A1);
                a.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // The loop stops when S1 reaches 40, leaving S0 on the first node of the next
                // group.
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                a.WriteU16(c.S0 + 26u, (ushort)c.T8);
                a.WriteU16(c.S0 + 14u, (ushort)c.S4);
                a.WriteU16(c.S0 + 8u, (ushort)c.T7);
                a.WriteU16(c.S0 + 32u, (ushort)c.T7);
                a.WriteU16(c.S0 + 20u, (ushort)c.S3);
                a.WriteU16(c.S0 + 44u, (ushort)c.S3);
                a.WriteU8(c.S0 + 12u, (byte)c.A3);
                a.WriteU8(c.S0 + 36u, (byte)c.A3);
                a.WriteU8(c.S0 + 48u, (byte)c.A2);
                a.WriteU8(c.S0 + 24u, (byte)c.A2);
                a.WriteU16(c.S0 + 50u, (ushort)c.T7);
                a.WriteU32(c.S0 + 16u, c.V1);
                a.WriteU32(c.S0 + 28u, c.A0);
                a.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            // The second 40 strips cover the right half: x 128..244, u 8..124 and v 64+i..65+i, on
            // the same rows 157+i..158+i.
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
                a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 168u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                a.WriteU8(c.S0 + 4u, (byte)c.A3);
                a.WriteU8(c.S0 + 5u, (byte)c.A3);
                a.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = a.ReadU32(c.S0 + 4u);
                c.A2 = c.S1 + 65u;
                a.WriteU16(c.S0 + 34u, (ushort)c.A0);
                a.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = a.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                a.WriteU8(c.S0 + 25u, (byte)c.A1);
                a.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = a.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                a.WriteU16(c.S0 + 26u, (ushort)c.T4);
                a.WriteU16(c.S0 + 8u, (ushort)c.T3);
                a.WriteU16(c.S0 + 32u, (ushort)c.T3);
                a.WriteU16(c.S0 + 20u, (ushort)c.T2);
                a.WriteU16(c.S0 + 44u, (ushort)c.T2);
                a.WriteU8(c.S0 + 12u, (byte)c.T1);
                a.WriteU8(c.S0 + 36u, (byte)c.T1);
                a.WriteU8(c.S0 + 48u, (byte)c.T0);
                a.WriteU8(c.S0 + 24u, (byte)c.T0);
                a.WriteU8(c.S0 + 49u, (byte)c.A2);
                a.WriteU8(c.S0 + 37u, (byte)c.A2);
                a.WriteU32(c.S0 + 16u, c.V1);
                a.WriteU32(c.S0 + 28u, c.A0);
                a.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = a.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            // 32 is the starting countdown for the L1 step.
            c.V0 = 32u;
            a.WriteU32(c.S2 + 128u, c.V0);
        }
        // Steps of 5 or more only print. Otherwise the table word for step +46 is matched against
        // five handler addresses, and an unmatched word is passed to Dispatcher.Call, after which
        // the method returns.
        c.V1 = a.ReadU16(c.S2 + 46u);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L15;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149187584u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 25820u);
        uint b = c.V0;
        if (b <= 2149267616u) {
            if (b == 2149267536u) {
                goto L1;
            }
            if (b == 2149267616u) {
                goto L2;
            }
        } else {
            if (b == 2149267768u) {
                goto L3;
            }
            if (b == 2149267912u) {
                goto L4;
            }
            if (b == 2149268288u) {
                goto L6;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        L1: ;
        // Counts +128 down once per call. Starting from 32, calls 1 to 32 store 31 down to 0, and
        // the 33rd call sees 0 and goes on.
        c.V0 = a.ReadU32(c.S2 + 128u);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            a.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        // Collapses the seventh node to the single point (128, 177) with +50 = 21, then advances
        // the step at L11.
        c.S0 = a.ReadU32(c.S2 + 132u);
        c.V0 = 128u;
        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 177u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 21u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        goto L11;
        L2: ;
        // Grows the seventh node by 4 on each side vertically while its top is at least 156.
        // Starting from 177, six calls bring the top to 153 and the bottom to 201.
        c.S0 = a.ReadU32(c.S2 + 132u);
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.A0 = 1u;
            c.V0 = a.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 4u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V1);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        // Also grows it by 8 on each side horizontally while its left edge is at least 13.
        // Starting from 128, fifteen calls bring the edges to 8 and 248.
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = c.A0 & 255u;
        } else {
            c.V0 = c.A0 & 255u;
            c.A0 = c.A0 | 1u;
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 8u;
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 + 8u;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = c.A0 & 255u;
        }
        // Once neither edge moved (the 16th call from the collapsed point), this clears +128, +144
        // and +146 and advances the step.
        if (c.V0 != 0u) {
            goto L15;
        }
        c.V0 = a.ReadU16(c.S2 + 46u);
        a.WriteU32(c.S2 + 128u, 0u);
        a.WriteU16(c.S2 + 144u, (ushort)0);
        a.WriteU16(c.S2 + 146u, (ushort)0);
        goto L12;
        L3: ;
        // Raises +144 by 3 on each call. The values run 0, 3, …, 129, so the 43rd call reaches 129
        // ≥ 128 and advances, with no clamp.
        c.V0 = a.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 3u;
        a.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Sets +50 = 117 on the fifth and sixth nodes and writes the low byte of +144 into all
        // twelve colour bytes of each.
        c.S0 = a.ReadU32(c.S2 + 136u);
        c.V1 = 117u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            a.WriteU8(c.S0 + 42u, (byte)c.V0);
            a.WriteU8(c.S0 + 41u, (byte)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            a.WriteU8(c.S0 + 29u, (byte)c.V0);
            a.WriteU8(c.S0 + 28u, (byte)c.V0);
            a.WriteU8(c.S0 + 18u, (byte)c.V0);
            a.WriteU8(c.S0 + 17u, (byte)c.V0);
            a.WriteU8(c.S0 + 16u, (byte)c.V0);
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            // After the second node the loop leaves, so +50 is only written to a node the loop is
            // about to fill.
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto L15;
            }
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
        L4: ;
        // Lowers +144 by 2 and clamps it to 0 when bit 15 shows it went negative. From 129 it
        // passes through 127 down to 1, and the 65th call clamps it to 0.
        c.V0 = a.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 - 2u;
        a.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            a.WriteU16(c.S2 + 144u, (ushort)0);
        }
        // The same fade is applied to the fifth and sixth nodes, now with +50 = 53.
        c.S0 = a.ReadU32(c.S2 + 136u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = a.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            a.WriteU8(c.S0 + 42u, (byte)c.V0);
            a.WriteU8(c.S0 + 41u, (byte)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            a.WriteU8(c.S0 + 29u, (byte)c.V0);
            a.WriteU8(c.S0 + 28u, (byte)c.V0);
            a.WriteU8(c.S0 + 18u, (byte)c.V0);
            a.WriteU8(c.S0 + 17u, (byte)c.V0);
            a.WriteU8(c.S0 + 16u, (byte)c.V0);
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // While +144 is nonzero, +146 = 128 − +144, so it runs 1, 3, …, 127. Once +144 is 0, +146
        // grows by 4 instead, which gives 131 on the 65th call.
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 144u);
        if (c.V0 == 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 128u;
            c.V0 = c.V0 - c.V1;
            goto L5;
        }
        c.V0 = a.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 + 4u;
        L5: ;
        a.WriteU16(c.S2 + 146u, (ushort)c.V0);
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 146u);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        // When +146 reaches 128 or more, it is clamped to 128 and the step advances.
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            a.WriteU16(c.S2 + 146u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Nodes 1 and 2 get +50 = 53 and nodes 3 and 4 get +50 = 21. All four take their colour
        // bytes from +146.
        c.S0 = a.ReadU32(c.S2 + 124u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = a.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            a.WriteU8(c.S0 + 42u, (byte)c.V0);
            a.WriteU8(c.S0 + 41u, (byte)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            a.WriteU8(c.S0 + 29u, (byte)c.V0);
            a.WriteU8(c.S0 + 28u, (byte)c.V0);
            a.WriteU8(c.S0 + 18u, (byte)c.V0);
            a.WriteU8(c.S0 + 17u, (byte)c.V0);
            a.WriteU8(c.S0 + 16u, (byte)c.V0);
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // S0 carries on from the previous loop, so this loop writes nodes 3 and 4.
        c.S1 = 0u;
        c.V1 = 21u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            a.WriteU8(c.S0 + 42u, (byte)c.V0);
            a.WriteU8(c.S0 + 41u, (byte)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            a.WriteU8(c.S0 + 29u, (byte)c.V0);
            a.WriteU8(c.S0 + 28u, (byte)c.V0);
            a.WriteU8(c.S0 + 18u, (byte)c.V0);
            a.WriteU8(c.S0 + 17u, (byte)c.V0);
            a.WriteU8(c.S0 + 16u, (byte)c.V0);
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto L15;
            }
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
        L6: ;
        // Hands off to phase 2. It sets +50 = 8 on the fifth node, starts +128 at 64, sets +44 = 2
        // and +46 = 0, and sets the global byte that blocks later setups.
        c.S0 = a.ReadU32(c.S2 + 136u);
        c.V0 = 8u;
        a.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 64u;
        a.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 2u;
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU16(c.S2 + 46u, (ushort)0);
        c.At = 2147745792u;
        a.WriteU8(c.At - 16914u, (byte)c.V0);
        goto L15;
        L7: ;
        // The phase 2 countdown runs for 64 calls: call 1 stores 63 and call 64 stores 0. It then
        // switches to phase 3, step 0.
        c.V0 = a.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            a.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        a.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 3u;
        a.WriteU16(c.S2 + 46u, (ushort)0);
        a.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L15;
        L8: ;
        // Step 0 fades nodes 3 and 4 out, step 1 prepares the strips, step 2 dissolves and waits,
        // and step 3 shrinks and ends. Any other step only prints.
        c.V1 = a.ReadU16(c.S2 + 46u);
        if (c.V1 == c.A2) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.S1 = 0u;
                    goto L9;
                }
                c.S1 = 0u;
                goto L15;
            }
            if (c.V1 == c.A1) {
                goto L10;
            }
            if (c.V1 != c.A0) {
                goto L15;
            }
            goto L13;
            L9: ;
            // Follows two links from +124 to reach the third node.
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.S0 = a.ReadU32(c.S0);
            c.V1 = 21u;
            c.S0 = a.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = a.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                a.WriteU8(c.S0 + 42u, (byte)c.V0);
                a.WriteU8(c.S0 + 41u, (byte)c.V0);
                a.WriteU8(c.S0 + 40u, (byte)c.V0);
                a.WriteU8(c.S0 + 30u, (byte)c.V0);
                a.WriteU8(c.S0 + 29u, (byte)c.V0);
                a.WriteU8(c.S0 + 28u, (byte)c.V0);
                a.WriteU8(c.S0 + 18u, (byte)c.V0);
                a.WriteU8(c.S0 + 17u, (byte)c.V0);
                a.WriteU8(c.S0 + 16u, (byte)c.V0);
                a.WriteU8(c.S0 + 6u, (byte)c.V0);
                a.WriteU8(c.S0 + 5u, (byte)c.V0);
                a.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = a.ReadU32(c.S0);
            } while (c.V0 != 0u);
            // Lowers +146 by 4 after the colours are written. From 128, the 33rd call goes
            // negative, clamps to 0 and advances.
            c.V0 = a.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L15;
            }
            c.V0 = a.ReadU16(c.S2 + 46u);
            a.WriteU16(c.S2 + 146u, (ushort)0);
            goto L12;
        }
        // Sets +50 = 8 on nodes 1 to 4. S1 starts at 1, so the loop runs exactly four times.
        c.S0 = a.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        c.V1 = 8u;
        c.S1 = c.S1 + 1u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 1u;
        }
        c.S1 = c.S1 + 1u;
        // The strips are set up in four groups of 20, which covers all 80 nodes from +140.
        c.S0 = a.ReadU32(c.S2 + 140u);
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            // Each strip gets grey 128 in all four colour words, with +19 = 4 × i (0, 4, …, 76).
            // The low two bits of the call's return value go to +31, and +43 = 0 and +50 = 53 are
            // set as well.
            a.WriteU8(c.S0 + 4u, (byte)c.S3);
            a.WriteU8(c.S0 + 5u, (byte)c.S3);
            a.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            a.WriteU32(c.S0 + 16u, c.V0);
            a.WriteU32(c.S0 + 28u, c.V1);
            a.WriteU32(c.S0 + 40u, c.A0);
            a.WriteU8(c.S0 + 19u, (byte)c.A1);
            // RA is set before each call so that code reading it sees the matching return address.
            c.RA = 2149268684u;
            Dispatcher.Call(c, m, 2149227348u);
            c.V0 = c.V0 & 3u;
            a.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43u, (byte)0);
            a.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        while (true) {
            Interrupts.Poll(c, m);
            // This group uses +19 = −(20 − i) × 4 as a byte. At i = 0 that is −80, stored as 176,
            // and at i = 19 it is −4, stored as 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            a.WriteU8(c.S0 + 4u, (byte)c.S3);
            a.WriteU8(c.S0 + 5u, (byte)c.S3);
            a.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            c.A1 = a.ReadU32(c.S0 + 4u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.S0 + 16u, c.V1);
            a.WriteU32(c.S0 + 28u, c.A0);
            a.WriteU32(c.S0 + 40u, c.A1);
            a.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 2149268788u;
            Dispatcher.Call(c, m, 2149227348u);
            c.V0 = c.V0 & 3u;
            a.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43u, (byte)0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        // The third group repeats the rising pattern 0, 4, …, 76.
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            a.WriteU8(c.S0 + 4u, (byte)c.S3);
            a.WriteU8(c.S0 + 5u, (byte)c.S3);
            a.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            a.WriteU32(c.S0 + 16u, c.V0);
            a.WriteU32(c.S0 + 28u, c.V1);
            a.WriteU32(c.S0 + 40u, c.A0);
            a.WriteU8(c.S0 + 19u, (byte)c.A1);
            c.RA = 2149268888u;
            Dispatcher.Call(c, m, 2149227348u);
            c.V0 = c.V0 & 3u;
            a.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43u, (byte)0);
            a.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.A1 = c.S1 << 2;
        }
        c.A1 = c.S1 << 2;
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        while (true) {
            Interrupts.Poll(c, m);
            // The fourth group repeats the falling pattern from 176 to 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            a.WriteU8(c.S0 + 4u, (byte)c.S3);
            a.WriteU8(c.S0 + 5u, (byte)c.S3);
            a.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            c.A1 = a.ReadU32(c.S0 + 4u);
            c.V0 = 0u - c.V0;
            a.WriteU32(c.S0 + 16u, c.V1);
            a.WriteU32(c.S0 + 28u, c.A0);
            a.WriteU32(c.S0 + 40u, c.A1);
            a.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 2149268992u;
            Dispatcher.Call(c, m, 2149227348u);
            c.V0 = c.V0 & 3u;
            a.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
            a.WriteU8(c.S0 + 43u, (byte)0);
            c.S0 = a.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
        // Starts +128 at 112 for the next step and advances the step.
        c.V0 = a.ReadU16(c.S2 + 46u);
        c.V1 = 112u;
        a.WriteU32(c.S2 + 128u, c.V1);
        goto L12;
        L10: ;
        // On every call, runs StageNamePopupDissolver_bo6 on each node from +140 until a zero
        // link. After that, +128 counts down from 112, so the step lasts 112 calls.
        c.S0 = a.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149269068u;
                StageNamePopupDissolver_bo6(c, m);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.V0 = a.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            a.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        a.WriteU32(c.S2 + 128u, c.V0);
        // L12 adds one to whatever is in V0, so every path that jumps to L12 must load +46 into V0
        // first.
        L11: ;
        c.V0 = a.ReadU16(c.S2 + 46u);
        L12: ;
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L15;
        L13: ;
        // Keeps dissolving the strips while closing the seventh node. Its top and bottom move 2
        // toward each other and its sides move 2 outward.
        c.S0 = a.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149269148u;
                StageNamePopupDissolver_bo6(c, m);
                c.S0 = a.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.S0 = a.ReadU32(c.S2 + 132u);
        c.V0 = a.ReadU16(c.S0 + 10u);
        c.V1 = a.ReadU16(c.S0 + 8u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 34u);
        c.V1 = c.V1 - 2u;
        a.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = a.ReadU16(c.S0 + 32u);
        c.A0 = (uint)(short)a.ReadU16(c.S0 + 10u);
        c.V0 = c.V0 - 2u;
        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
        a.WriteU16(c.S0 + 46u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 20u);
        c.V1 = c.V1 - 2u;
        a.WriteU16(c.S0 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 34u);
        c.V0 = c.V0 + 2u;
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 44u);
        // Compares the new bottom with the new top as signed values. From 153..201 the gap of 48
        // shrinks by 4 per call, so the 13th call gives 179 > 175 and the entity is destroyed.
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        c.V0 = c.V0 + 2u;
        if (c.V1 == 0u) {
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L15;
        }
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L14: ;
        // Destroying the entity jumps past the debug print.
        c.A0 = c.S2;
        c.RA = 2149269276u;
        DestroyEntity_bo6(c, m);
        goto L16;
        L15: ;
        // Prints the phase and step through FntPrint, using two format strings held in global
        // memory.
        c.A1 = a.ReadU16(c.S2 + 44u);
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 25788u;
        c.RA = 2149269304u;
        SoTN_main.FntPrint(c, m);
        c.A1 = a.ReadU16(c.S2 + 46u);
        c.A0 = 2149187584u;
        c.A0 = c.A0 + 25804u;
        c.RA = 2149269324u;
        SoTN_main.FntPrint(c, m);
        L16: ;
        // Restores the saved registers and the stack pointer in the reverse of the entry layout.
        c.RA = a.ReadU32(c.SP + 164u);
        c.S4 = a.ReadU32(c.SP + 160u);
        c.S3 = a.ReadU32(c.SP + 156u);
        c.S2 = a.ReadU32(c.SP + 152u);
        c.S1 = a.ReadU32(c.SP + 148u);
        c.S0 = a.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;
    }
}
