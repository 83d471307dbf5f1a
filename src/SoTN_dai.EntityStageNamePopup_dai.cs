/*
 * Runs one frame of an entity whose pointer arrives in A0: a step halfword at offset 44 and a
 * substep halfword at offset 46 pick which block runs, and most blocks advance them when a
 * countdown or a level reaches its limit. Step 0 obtains a chain of 52-byte records linked through
 * their first word, lays them out as rectangles, and stores pointers into that chain at offsets
 * 124, 132, 136 and 140; steps 1 and 3 walk those pointers, so step 0 must run first. Steps 1 to 3
 * grow, fade, hold and dissolve the records using the countdown at 128 and the levels at 144 and
 * 146. Most exits print the step and substep through FntPrint. The step 1 table dispatch also
 * recognises addresses leading to blocks that treat offsets 132 and 133 as bytes and hand off to
 * other routines.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_dai(CpuContext c, IMemory m) {
        var M = (PSMemory)m;
        // Reserves a 168-byte frame and saves S0 to S4 and RA at offsets 144 to 164; the L16
        // epilogue restores them from the same slots.
        c.SP = c.SP - 168u;
        M.WriteU32(c.SP + 152u, c.S2);
        // S2 is stored to its slot before it takes the entity pointer; swapping these two steps
        // would lose the caller's S2.
        c.S2 = c.A0;
        M.WriteU32(c.SP + 164u, c.RA);
        M.WriteU32(c.SP + 160u, c.S4);
        M.WriteU32(c.SP + 156u, c.S3);
        M.WriteU32(c.SP + 148u, c.S1);
        M.WriteU32(c.SP + 144u, c.S0);
        // The step value stays in A0, and A1=2 and A2=1 are left in place: the step 3 block later
        // compares the substep against A2, A1 and A0 (then 1, 2 and 3) without reloading them.
        c.A0 = M.ReadU16(c.S2 + 44u);
        c.A2 = 1u;
        // Step 1 skips the rest of this switch and lands on the substep table dispatch that
        // follows it.
        if (c.A0 == c.A2) {
            c.V0 = c.A0 < 2u ? 1u : 0u; 
        } else {
            c.V0 = c.A0 < 2u ? 1u : 0u; 
            if (c.V0 == 0u) {
                c.A1 = 2u;
            } else {
                c.A1 = 2u;
                // A step of 0 runs the one-time setup at L0.
                if (c.A0 == 0u) {
                    goto L0;
                } else {
                    goto L15;
                }
            }
            // Step 2 is the hold countdown at L7 and step 3 the dissolve sequence at L8; any step
            // of 4 or more only prints the debug lines at L15.
            if (c.A0 == c.A1) {
                c.V0 = 3u;
                goto L7;
            }
            c.V0 = 3u;
            if (c.A0 == c.V0) {
                goto L8;
            }
            goto L15;
            L0:;
            // Setup ends at L14 without taking records when this global word or the byte checked
            // next is nonzero; that byte is the one L6 sets to 1, so after one run has reached L6,
            // any later setup ends at L14 at once.
            c.V0 = 2148073472u;
            c.V0 = M.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0u) {
                goto L14;
            }
            c.V0 = 2147745792u;
            c.V0 = M.ReadU8(c.V0 - 16819u);
            if (c.V0 != 0u) {
                goto L14;
            }
            // Initializes the entity from the fixed data address in A0 before the chain is
            // requested.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2408u;
            c.RA = 2149382084u;
            InitializeEntity_dai(c, m);
            // Calls through a function pointer read from a global slot with A0=4 and A1=87; the
            // low 16 bits of the result are sign-extended, and -1 (0xFFFF) means no chain was
            // obtained, which sends control to L14.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = M.ReadU32(c.V0 - 14408u);
            c.A1 = 87u;
            c.RA = 2149382108u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L14;
            }
            // Multiplies the index by 52 with shifts and adds: a<<1 plus a is 3a, <<2 gives 12a,
            // plus a gives 13a, <<2 gives 52a. Index 3 yields 156, so S0 points at the fourth
            // 52-byte record of the base array.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = M.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // Stores the index at offset 100 and the head record at 124, and ORs bit 0x800000 into
            // the flags word at 52.
            M.WriteU32(c.S2 + 100u, c.A0);
            M.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // Walks the whole chain once, writing 8 into each record's halfword at 50 and
            // following the next pointer in the first word until it is 0.
            if (c.S0 == 0u) {
                M.WriteU32(c.S2 + 52u, c.V0);
            } else {
                M.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    Interrupts.Poll(c, m);
                    M.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = M.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            // Lays out records 1 to 4 in two passes of two records each; S0 moves along the chain
            // as each one is filled, so this depends on the chain holding enough records.
            c.S0 = M.ReadU32(c.S2 + 124u);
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
            while (true) {
                Interrupts.Poll(c, m);
                // V0 is reset to 192 each pass, so the halfword at 38 becomes 192 minus the pass
                // index: 192 for records 1 and 2, 191 for records 3 and 4.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                // The first record of each pair gets corners at x 12 and 128 (offsets 8/32 and
                // 20/44) and y 157 and 197 (offsets 10/22 and 34/46), bytes 4, 120, 0 and 40 at
                // 12/36, 24/48, 13/25 and 37/49, and 17 at 26 and 415 at 14.
                M.WriteU16(c.S0 + 26u, (ushort)c.S3);
                M.WriteU16(c.S0 + 14u, (ushort)c.T7);
                M.WriteU8(c.S0 + 36u, (byte)c.T2);
                M.WriteU8(c.S0 + 12u, (byte)c.T2);
                M.WriteU8(c.S0 + 48u, (byte)c.T1);
                M.WriteU8(c.S0 + 24u, (byte)c.T1);
                M.WriteU8(c.S0 + 25u, 0);
                M.WriteU8(c.S0 + 13u, 0);
                M.WriteU8(c.S0 + 49u, (byte)c.T0);
                M.WriteU8(c.S0 + 37u, (byte)c.T0);
                M.WriteU16(c.S0 + 8u, (ushort)c.A3);
                M.WriteU16(c.S0 + 32u, (ushort)c.A3);
                M.WriteU16(c.S0 + 10u, (ushort)c.A2);
                M.WriteU16(c.S0 + 22u, (ushort)c.A2);
                M.WriteU16(c.S0 + 20u, (ushort)c.A1);
                M.WriteU16(c.S0 + 44u, (ushort)c.A1);
                M.WriteU16(c.S0 + 34u, (ushort)c.A0);
                M.WriteU16(c.S0 + 46u, (ushort)c.A0);
                M.WriteU16(c.S0 + 38u, (ushort)c.V0);
                M.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = M.ReadU32(c.S0);
                // The second record of the pair sits to the right, x 128 to 244 over the same y
                // range, with bytes 8, 124, 64 and 104 in place of 4, 120, 0 and 40.
                c.T5 = 244u;
                M.WriteU16(c.S0 + 26u, (ushort)c.S3);
                M.WriteU16(c.S0 + 14u, (ushort)c.T7);
                M.WriteU8(c.S0 + 36u, (byte)c.V1);
                M.WriteU8(c.S0 + 12u, (byte)c.V1);
                M.WriteU8(c.S0 + 48u, (byte)c.T4);
                M.WriteU8(c.S0 + 24u, (byte)c.T4);
                M.WriteU8(c.S0 + 25u, (byte)c.T6);
                M.WriteU8(c.S0 + 13u, (byte)c.T6);
                M.WriteU8(c.S0 + 49u, (byte)c.T3);
                M.WriteU8(c.S0 + 37u, (byte)c.T3);
                M.WriteU16(c.S0 + 8u, (ushort)c.A1);
                M.WriteU16(c.S0 + 32u, (ushort)c.A1);
                M.WriteU16(c.S0 + 10u, (ushort)c.A2);
                M.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // S1 has already been incremented, so this test passes only after the first pass
                // and the loop runs exactly twice.
                c.V0 = c.S1 < 2u ? 1u : 0u; 
                M.WriteU16(c.S0 + 22u, (ushort)c.A2);
                M.WriteU16(c.S0 + 20u, (ushort)c.T5);
                M.WriteU16(c.S0 + 44u, (ushort)c.T5);
                M.WriteU16(c.S0 + 34u, (ushort)c.A0);
                M.WriteU16(c.S0 + 46u, (ushort)c.A0);
                M.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = M.ReadU32(c.S0);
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
            // Record 5 is remembered at offset 136 for the fade blocks; records 5 and 6 repeat the
            // left and right layout with 413 at offset 14 and 191 at offset 38.
            M.WriteU32(c.S2 + 136u, c.S0);
            M.WriteU8(c.S0 + 36u, (byte)c.V0);
            M.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            M.WriteU8(c.S0 + 48u, (byte)c.V0);
            M.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            M.WriteU16(c.S0 + 26u, (ushort)c.T2);
            M.WriteU16(c.S0 + 14u, (ushort)c.A2);
            M.WriteU8(c.S0 + 25u, 0);
            M.WriteU8(c.S0 + 13u, 0);
            M.WriteU8(c.S0 + 49u, (byte)c.T1);
            M.WriteU8(c.S0 + 37u, (byte)c.T1);
            M.WriteU16(c.S0 + 8u, (ushort)c.A1);
            M.WriteU16(c.S0 + 32u, (ushort)c.A1);
            M.WriteU16(c.S0 + 10u, (ushort)c.A0);
            M.WriteU16(c.S0 + 22u, (ushort)c.A0);
            M.WriteU16(c.S0 + 20u, (ushort)c.V0);
            M.WriteU16(c.S0 + 44u, (ushort)c.V0);
            M.WriteU16(c.S0 + 34u, (ushort)c.V1);
            M.WriteU16(c.S0 + 46u, (ushort)c.V1);
            M.WriteU16(c.S0 + 38u, (ushort)c.T0);
            M.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = M.ReadU32(c.S0);
            c.T7 = 12u;
            M.WriteU16(c.S0 + 14u, (ushort)c.A2);
            c.A2 = 8u;
            M.WriteU16(c.S0 + 26u, (ushort)c.T2);
            M.WriteU8(c.S0 + 36u, (byte)c.A2);
            M.WriteU8(c.S0 + 12u, (byte)c.A2);
            M.WriteU8(c.S0 + 48u, (byte)c.T4);
            M.WriteU8(c.S0 + 24u, (byte)c.T4);
            M.WriteU8(c.S0 + 25u, (byte)c.T6);
            M.WriteU8(c.S0 + 13u, (byte)c.T6);
            M.WriteU8(c.S0 + 49u, (byte)c.T3);
            M.WriteU8(c.S0 + 37u, (byte)c.T3);
            M.WriteU16(c.S0 + 8u, (ushort)c.V0);
            M.WriteU16(c.S0 + 32u, (ushort)c.V0);
            M.WriteU16(c.S0 + 10u, (ushort)c.A0);
            M.WriteU16(c.S0 + 22u, (ushort)c.A0);
            M.WriteU16(c.S0 + 20u, (ushort)c.T5);
            M.WriteU16(c.S0 + 44u, (ushort)c.T5);
            M.WriteU16(c.S0 + 34u, (ushort)c.V1);
            M.WriteU16(c.S0 + 46u, (ushort)c.V1);
            M.WriteU16(c.S0 + 38u, (ushort)c.T0);
            M.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = M.ReadU32(c.S0);
            c.S3 = 128u;
            // Record 7 is remembered at 132; it is the rectangle that L1, L2 and L13 resize, and
            // it starts here at x 12 to 244, y 155 to 199.
            M.WriteU32(c.S2 + 132u, c.S0);
            M.WriteU8(c.S0 + 12u, 0);
            // Bytes 12 and 24 are written and read straight back so the same values can be copied
            // to 36 and 48.
            c.V1 = M.ReadU8(c.S0 + 12u);
            c.A3 = 4u;
            M.WriteU8(c.S0 + 24u, (byte)c.T6);
            c.A0 = M.ReadU8(c.S0 + 24u);
            c.V0 = 3u;
            M.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            M.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 351u;
            M.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            M.WriteU8(c.S0 + 13u, (byte)c.V0);
            M.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            M.WriteU8(c.S0 + 37u, (byte)c.V0);
            M.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = 155u;
            M.WriteU16(c.S0 + 10u, (ushort)c.V0);
            M.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 199u;
            M.WriteU16(c.S0 + 34u, (ushort)c.V0);
            M.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 16u;
            M.WriteU16(c.S0 + 8u, (ushort)c.A1);
            M.WriteU16(c.S0 + 32u, (ushort)c.A1);
            M.WriteU16(c.S0 + 20u, (ushort)c.T5);
            M.WriteU16(c.S0 + 44u, (ushort)c.T5);
            M.WriteU8(c.S0 + 4u, (byte)c.V0);
            M.WriteU8(c.S0 + 5u, (byte)c.T1);
            M.WriteU8(c.S0 + 36u, (byte)c.V1);
            M.WriteU8(c.S0 + 48u, (byte)c.A0);
            M.WriteU8(c.S0 + 6u, 0);
            // Reading the word at offset 4 after setting bytes 4 to 7 (16, 40, 0 and the 3 written
            // earlier) packs them into one value, which is copied whole to offset 16; the word at
            // 28 is built the same way and copied to 40.
            c.V1 = M.ReadU32(c.S0 + 4u);
            c.V0 = 56u;
            M.WriteU8(c.S0 + 28u, (byte)c.A2);
            M.WriteU8(c.S0 + 29u, 0);
            M.WriteU8(c.S0 + 30u, (byte)c.V0);
            c.A0 = M.ReadU32(c.S0 + 28u);
            c.V0 = 176u;
            M.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 29u;
            M.WriteU16(c.S0 + 50u, (ushort)c.V0);
            M.WriteU32(c.S0 + 16u, c.V1);
            M.WriteU32(c.S0 + 40u, c.A0);
            c.S0 = M.ReadU32(c.S0);
            c.A2 = 120u;
            // Record 8 onward are the row records remembered at 140; the two loops that follow
            // fill 40 records each, 80 in all, which step 3 later walks from this pointer.
            M.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            while (true) {
                Interrupts.Poll(c, m);
                // Each pass k writes one row: y from 157+k to 158+k, x from 12 to 128, and bytes k
                // at 13/25 and k+1 at 37/49. For k=5 that is y 162 to 163 and bytes 5 and 6.
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                M.WriteU8(c.S0 + 49u, (byte)c.V0);
                M.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 168u;
                M.WriteU16(c.S0 + 10u, (ushort)c.V1);
                M.WriteU16(c.S0 + 22u, (ushort)c.V1);
                M.WriteU8(c.S0 + 4u, (byte)c.A2);
                M.WriteU8(c.S0 + 5u, (byte)c.A2);
                M.WriteU8(c.S0 + 6u, (byte)c.V0);
                // Bytes 4 to 6 get 120, 120 and 168, and the word at 4 is read back three times so
                // the same value goes to offsets 16, 28 and 40.
                c.V1 = M.ReadU32(c.S0 + 4u);
                M.WriteU16(c.S0 + 34u, (ushort)c.A0);
                M.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = M.ReadU32(c.S0 + 4u);
                M.WriteU8(c.S0 + 25u, (byte)c.A1);
                M.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = M.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                M.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // S1 already holds k+1, so the loop stops after the record for k=39.
                c.V0 = c.S1 < 40u ? 1u : 0u; 
                M.WriteU16(c.S0 + 26u, (ushort)c.T8);
                M.WriteU16(c.S0 + 14u, (ushort)c.S4);
                M.WriteU16(c.S0 + 8u, (ushort)c.T7);
                M.WriteU16(c.S0 + 32u, (ushort)c.T7);
                M.WriteU16(c.S0 + 20u, (ushort)c.S3);
                M.WriteU16(c.S0 + 44u, (ushort)c.S3);
                M.WriteU8(c.S0 + 12u, (byte)c.A3);
                M.WriteU8(c.S0 + 36u, (byte)c.A3);
                M.WriteU8(c.S0 + 48u, (byte)c.A2);
                M.WriteU8(c.S0 + 24u, (byte)c.A2);
                M.WriteU16(c.S0 + 50u, (ushort)c.T7);
                M.WriteU32(c.S0 + 16u, c.V1);
                M.WriteU32(c.S0 + 28u, c.A0);
                M.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = M.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            c.S1 = 0u;
            c.T4 = 17u;
            c.T3 = 128u;
            c.T2 = 244u;
            c.T1 = 8u;
            c.T0 = 124u;
            c.A3 = 120u;
            // The second 40-row loop mirrors the first for the right half: x 128 to 244, bytes
            // 64+k and 65+k, with 415 at offset 14 and 12 at offset 50.
            c.V1 = c.S1 + 157u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1 + 64u;
                c.V0 = 415u;
                M.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 168u;
                M.WriteU16(c.S0 + 10u, (ushort)c.V1);
                M.WriteU16(c.S0 + 22u, (ushort)c.V1);
                M.WriteU8(c.S0 + 4u, (byte)c.A3);
                M.WriteU8(c.S0 + 5u, (byte)c.A3);
                M.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = M.ReadU32(c.S0 + 4u);
                c.A2 = c.S1 + 65u;
                M.WriteU16(c.S0 + 34u, (ushort)c.A0);
                M.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = M.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                M.WriteU8(c.S0 + 25u, (byte)c.A1);
                M.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = M.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                M.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 12u;
                M.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = c.S1 < 40u ? 1u : 0u; 
                M.WriteU16(c.S0 + 26u, (ushort)c.T4);
                M.WriteU16(c.S0 + 8u, (ushort)c.T3);
                M.WriteU16(c.S0 + 32u, (ushort)c.T3);
                M.WriteU16(c.S0 + 20u, (ushort)c.T2);
                M.WriteU16(c.S0 + 44u, (ushort)c.T2);
                M.WriteU8(c.S0 + 12u, (byte)c.T1);
                M.WriteU8(c.S0 + 36u, (byte)c.T1);
                M.WriteU8(c.S0 + 48u, (byte)c.T0);
                M.WriteU8(c.S0 + 24u, (byte)c.T0);
                M.WriteU8(c.S0 + 49u, (byte)c.A2);
                M.WriteU8(c.S0 + 37u, (byte)c.A2);
                M.WriteU32(c.S0 + 16u, c.V1);
                M.WriteU32(c.S0 + 28u, c.A0);
                M.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = M.ReadU32(c.S0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            c.V0 = 32u;
            // Sets the countdown at 128 to 32; L1 is the block that reads it.
            M.WriteU32(c.S2 + 128u, c.V0);
        }
        // Step 1 work: substep values 0 to 4 index a table of code addresses at 4 bytes per entry,
        // and larger values only print.
        c.V1 = M.ReadU16(c.S2 + 46u);
        c.V0 = c.V1 < 5u ? 1u : 0u; 
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L15;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        c.V0 = M.ReadU32(c.At + 236u);
        uint tgt = c.V0;
        // Each address known here maps to a block below; any other table value is called through
        // Dispatcher.Call, and this routine returns directly after it.
        if (tgt <= 0x801CFF80u) {
            if (tgt <= 0x801CFCE0u) {
                if (tgt == 0x801CFC90u) { goto L1; }
                if (tgt == 0x801CFCE0u) { goto L2; }
            } else {
                if (tgt == 0x801CFD78u) { goto L3; }
                if (tgt == 0x801CFE08u) { goto L4; }
                if (tgt == 0x801CFF80u) { goto L6; }
            }
        } else if (tgt <= 0x801D12A8u) {
            if (tgt == 0x801D1284u) { goto L17; }
            if (tgt == 0x801D12A8u) { goto L18; }
        } else {
            if (tgt == 0x801D12E8u) { goto L19; }
            if (tgt == 0x801D1328u) { goto L20; }
            if (tgt == 0x801D1368u) { goto L21; }
        }
        Dispatcher.Call(c, m, c.V0); return;
        L1:;
        // L1 counts offset 128 down once per frame, storing the decremented value and printing
        // while it is nonzero. At 0 the value is not stored, record 7 collapses to the single
        // point (128, 177), its halfword 50 becomes 21, and the substep advances. With 32 from
        // setup this happens on the 33rd frame.
        c.V0 = M.ReadU32(c.S2 + 128u);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            M.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        c.S0 = M.ReadU32(c.S2 + 132u);
        c.V0 = 128u;
        M.WriteU16(c.S0 + 32u, (ushort)c.V0);
        M.WriteU16(c.S0 + 8u, (ushort)c.V0);
        M.WriteU16(c.S0 + 44u, (ushort)c.V0);
        M.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = 177u;
        M.WriteU16(c.S0 + 22u, (ushort)c.V0);
        M.WriteU16(c.S0 + 10u, (ushort)c.V0);
        M.WriteU16(c.S0 + 46u, (ushort)c.V0);
        M.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V0 = 21u;
        M.WriteU16(c.S0 + 50u, (ushort)c.V0);
        goto L11;
        L2:;
        c.S0 = M.ReadU32(c.S2 + 132u);
        // L2 grows record 7 outward: top y falls by 4 and bottom rises by 4 while top is at least
        // 156, and left x falls by 8 and right rises by 8 while left is at least 13. From the
        // point (128, 177) the top stops after six moves and the left after fifteen, ending at x 8
        // to 248, y 153 to 201.
        c.V0 = (uint)(short)M.ReadU16(c.S0 + 10u);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 156 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.A0 = 0u;
        } else {
            c.A0 = 0u;
            c.A0 = 1u;
            c.V0 = M.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 4u;
            M.WriteU16(c.S0 + 10u, (ushort)c.V1);
            M.WriteU16(c.S0 + 22u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            M.WriteU16(c.S0 + 34u, (ushort)c.V0);
            M.WriteU16(c.S0 + 46u, (ushort)c.V0);
        }
        c.V0 = (uint)(short)M.ReadU16(c.S0 + 8u);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 13 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = c.A0 & 0xffu;
        } else {
            c.V0 = c.A0 & 0xffu;
            c.A0 = c.A0 | 1u;
            c.V0 = M.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 8u;
            M.WriteU16(c.S0 + 8u, (ushort)c.V1);
            M.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = c.V0 + 8u;
            M.WriteU16(c.S0 + 20u, (ushort)c.V0);
            M.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = c.A0 & 0xffu;
        }
        // A0 records whether either edge moved; if so, the block waits for the next frame. The
        // first frame with no movement clears the countdown and both levels and advances the
        // substep.
        if (c.V0 != 0u) {
            goto L15;
        }
        c.V0 = M.ReadU16(c.S2 + 46u);
        M.WriteU32(c.S2 + 128u, 0u);
        M.WriteU16(c.S2 + 144u, 0);
        M.WriteU16(c.S2 + 146u, 0);
        goto L12;
        L3:;
        // L3 raises the level at 144 by 3 per frame; reaching 128 or more advances the substep,
        // while the records still receive that frame's value. From 0 this takes 43 frames and ends
        // at 129.
        c.V0 = M.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 3u;
        M.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 128 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = M.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Records 5 and 6 get halfword 50 = 117 and the low byte of the level in all twelve bytes
        // at 4 to 6, 16 to 18, 28 to 30 and 40 to 42; a level of 129 is stored as byte 129.
        c.S0 = M.ReadU32(c.S2 + 136u);
        c.V1 = 117u;
        M.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = M.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            M.WriteU8(c.S0 + 42u, (byte)c.V0);
            M.WriteU8(c.S0 + 41u, (byte)c.V0);
            M.WriteU8(c.S0 + 40u, (byte)c.V0);
            M.WriteU8(c.S0 + 30u, (byte)c.V0);
            M.WriteU8(c.S0 + 29u, (byte)c.V0);
            M.WriteU8(c.S0 + 28u, (byte)c.V0);
            M.WriteU8(c.S0 + 18u, (byte)c.V0);
            M.WriteU8(c.S0 + 17u, (byte)c.V0);
            M.WriteU8(c.S0 + 16u, (byte)c.V0);
            M.WriteU8(c.S0 + 6u, (byte)c.V0);
            M.WriteU8(c.S0 + 5u, (byte)c.V0);
            M.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u; 
            c.S0 = M.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto L15;
            }
            M.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
        L4:;
        // L4 lowers the level at 144 by 2; after the 16-bit shift a set sign bit means it went
        // below 0, and it is clamped to 0. From 129 it runs 127, 125, ..., 1, then 0.
        c.V0 = M.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 - 2u;
        M.WriteU16(c.S2 + 144u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            M.WriteU16(c.S2 + 144u, 0);
        }
        // Records 5 and 6 get halfword 50 = 53 and the lowered level in their twelve bytes.
        c.S0 = M.ReadU32(c.S2 + 136u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            M.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = M.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            M.WriteU8(c.S0 + 42u, (byte)c.V0);
            M.WriteU8(c.S0 + 41u, (byte)c.V0);
            M.WriteU8(c.S0 + 40u, (byte)c.V0);
            M.WriteU8(c.S0 + 30u, (byte)c.V0);
            M.WriteU8(c.S0 + 29u, (byte)c.V0);
            M.WriteU8(c.S0 + 28u, (byte)c.V0);
            M.WriteU8(c.S0 + 18u, (byte)c.V0);
            M.WriteU8(c.S0 + 17u, (byte)c.V0);
            M.WriteU8(c.S0 + 16u, (byte)c.V0);
            M.WriteU8(c.S0 + 6u, (byte)c.V0);
            M.WriteU8(c.S0 + 5u, (byte)c.V0);
            M.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u; 
            c.S0 = M.ReadU32(c.S0);
        } while (c.V0 != 0u);
        // While the level at 144 is nonzero, the level at 146 is set to 128 minus it, so the two
        // sum to 128; once 144 is 0, level 146 instead climbs by 4 per frame. For example, 144=1
        // gives 146=127, and on the next frame 144=0 gives 146=131.
        c.V0 = (uint)(short)M.ReadU16(c.S2 + 144u);
        if (c.V0 == 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = 128u;
            c.V0 = c.V0 - c.V1;
            goto L5;
        }
        c.V0 = M.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 + 4u;
        L5:;
        M.WriteU16(c.S2 + 146u, (ushort)c.V0);
        c.V0 = (uint)(short)M.ReadU16(c.S2 + 146u);
        // A level at 146 of 128 or more is clamped to 128 and the substep advances, so 131 in the
        // example becomes 128.
        c.V0 = (int)c.V0 < 128 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.S1 = 0u;
        } else {
            c.S1 = 0u;
            c.V0 = M.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            M.WriteU16(c.S2 + 146u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            M.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }
        // Records 1 and 2 get halfword 50 = 53 and level 146; the loop leaves S0 on record 3, so
        // the next loop gives records 3 and 4 halfword 50 = 21 and the same level.
        c.S0 = M.ReadU32(c.S2 + 124u);
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            M.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = M.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            M.WriteU8(c.S0 + 42u, (byte)c.V0);
            M.WriteU8(c.S0 + 41u, (byte)c.V0);
            M.WriteU8(c.S0 + 40u, (byte)c.V0);
            M.WriteU8(c.S0 + 30u, (byte)c.V0);
            M.WriteU8(c.S0 + 29u, (byte)c.V0);
            M.WriteU8(c.S0 + 28u, (byte)c.V0);
            M.WriteU8(c.S0 + 18u, (byte)c.V0);
            M.WriteU8(c.S0 + 17u, (byte)c.V0);
            M.WriteU8(c.S0 + 16u, (byte)c.V0);
            M.WriteU8(c.S0 + 6u, (byte)c.V0);
            M.WriteU8(c.S0 + 5u, (byte)c.V0);
            M.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u; 
            c.S0 = M.ReadU32(c.S0);
        } while (c.V0 != 0u);
        c.S1 = 0u;
        c.V1 = 21u;
        M.WriteU16(c.S0 + 50u, (ushort)c.V1);
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = M.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            M.WriteU8(c.S0 + 42u, (byte)c.V0);
            M.WriteU8(c.S0 + 41u, (byte)c.V0);
            M.WriteU8(c.S0 + 40u, (byte)c.V0);
            M.WriteU8(c.S0 + 30u, (byte)c.V0);
            M.WriteU8(c.S0 + 29u, (byte)c.V0);
            M.WriteU8(c.S0 + 28u, (byte)c.V0);
            M.WriteU8(c.S0 + 18u, (byte)c.V0);
            M.WriteU8(c.S0 + 17u, (byte)c.V0);
            M.WriteU8(c.S0 + 16u, (byte)c.V0);
            M.WriteU8(c.S0 + 6u, (byte)c.V0);
            M.WriteU8(c.S0 + 5u, (byte)c.V0);
            M.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = c.S1 < 2u ? 1u : 0u; 
            c.S0 = M.ReadU32(c.S0);
            if (c.V0 == 0u) {
                goto L15;
            }
            M.WriteU16(c.S0 + 50u, (ushort)c.V1);
        }
        L6:;
        // L6 ends step 1: record 5 gets halfword 50 = 8, the countdown is set to 64, the step
        // becomes 2 with substep 0, and the global byte tested during setup is set to 1.
        c.S0 = M.ReadU32(c.S2 + 136u);
        c.V0 = 8u;
        M.WriteU16(c.S0 + 50u, (ushort)c.V0);
        c.V0 = 64u;
        M.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 2u;
        M.WriteU16(c.S2 + 44u, (ushort)c.V0);
        c.V0 = 1u;
        M.WriteU16(c.S2 + 46u, 0);
        c.At = 2147745792u;
        M.WriteU8(c.At - 16819u, (byte)c.V0);
        goto L15;
        L7:;
        // L7 decrements the countdown each frame, and the frame it reaches 0 starts step 3 at
        // substep 0; from 64 that takes 64 frames.
        c.V0 = M.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            M.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        M.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 3u;
        M.WriteU16(c.S2 + 46u, 0);
        M.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto L15;
        L8:;
        c.V1 = M.ReadU16(c.S2 + 46u);
        // Substep dispatch for step 3, using A2=1, A1=2 and A0=3 from the step switch: 0 fades
        // out, 1 prepares the rows, 2 dissolves on a timer, 3 dissolves and closes, and any other
        // value only prints.
        if (c.V1 == c.A2) {
            c.V0 = c.V1 < 2u ? 1u : 0u; 
        } else {
            c.V0 = c.V1 < 2u ? 1u : 0u; 
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.S1 = 0u;
                    goto L9;
                } else {
                    c.S1 = 0u;
                    goto L15;
                }
            }
            if (c.V1 == c.A1) {
                goto L10;
            }
            if (c.V1 == c.A0) {
                goto L13;
            }
            goto L15;
            L9:;
            // L9 skips the first two records from the head to reach records 3 and 4, then sets
            // their halfword 50 to 21 and their twelve bytes to level 146.
            c.S0 = M.ReadU32(c.S2 + 124u);
            c.S0 = M.ReadU32(c.S0);
            c.V1 = 21u;
            c.S0 = M.ReadU32(c.S0);
            do {
                Interrupts.Poll(c, m);
                M.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = M.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                M.WriteU8(c.S0 + 42u, (byte)c.V0);
                M.WriteU8(c.S0 + 41u, (byte)c.V0);
                M.WriteU8(c.S0 + 40u, (byte)c.V0);
                M.WriteU8(c.S0 + 30u, (byte)c.V0);
                M.WriteU8(c.S0 + 29u, (byte)c.V0);
                M.WriteU8(c.S0 + 28u, (byte)c.V0);
                M.WriteU8(c.S0 + 18u, (byte)c.V0);
                M.WriteU8(c.S0 + 17u, (byte)c.V0);
                M.WriteU8(c.S0 + 16u, (byte)c.V0);
                M.WriteU8(c.S0 + 6u, (byte)c.V0);
                M.WriteU8(c.S0 + 5u, (byte)c.V0);
                M.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = c.S1 < 2u ? 1u : 0u; 
                c.S0 = M.ReadU32(c.S0);
            } while (c.V0 != 0u);
            c.V0 = M.ReadU16(c.S2 + 146u);
            // The level at 146 drops by 4 per frame; the first time it goes negative it is clamped
            // to 0 and the substep advances. From 128 this takes 33 frames.
            c.V0 = c.V0 - 4u;
            M.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                goto L15;
            }
            c.V0 = M.ReadU16(c.S2 + 46u);
            M.WriteU16(c.S2 + 146u, 0);
            goto L12;
        }
        // Substep 1 runs in a single frame. S1 starts at 1 and is tested before it is incremented,
        // so the first loop writes halfword 50 = 8 to exactly four records, 1 to 4.
        c.S0 = M.ReadU32(c.S2 + 124u);
        c.S1 = 0u;
        c.V1 = 8u;
        c.S1 = c.S1 + 1u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S1 < 4u ? 1u : 0u;
            M.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.S0 = M.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.S1 = c.S1 + 1u;
        }
        c.S1 = c.S1 + 1u;
        // Four loops of 20 walk the 80 row records from offset 140. Each sets bytes 4 to 6 to 128,
        // copies that word to 16, 28 and 40, then overwrites bytes 19, 31 and 43 with per-row
        // values and sets halfword 50 to 53.
        c.S0 = M.ReadU32(c.S2 + 140u);
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        while (true) {
            Interrupts.Poll(c, m);
            M.WriteU8(c.S0 + 4u, (byte)c.S3);
            M.WriteU8(c.S0 + 5u, (byte)c.S3);
            M.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = M.ReadU32(c.S0 + 4u);
            c.V1 = M.ReadU32(c.S0 + 4u);
            c.A0 = M.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            M.WriteU32(c.S0 + 16u, c.V0);
            M.WriteU32(c.S0 + 28u, c.V1);
            M.WriteU32(c.S0 + 40u, c.A0);
            // In the ascending loops byte 19 is 4 times the row index within the group: 0, 4, ...,
            // 76.
            M.WriteU8(c.S0 + 19u, (byte)c.A1);
            c.RA = 2149384460u;
            // The low two bits of Random_dai, 0 to 3, go into byte 31 of each row.
            Random_dai(c, m);
            c.V0 = c.V0 & 3u;
            M.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            M.WriteU8(c.S0 + 43u, 0);
            M.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = M.ReadU32(c.S0);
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
            // In the descending loops V0 becomes -(20 - k) * 4: k=0 gives -80, stored as byte 176,
            // and k=19 gives -4, stored as 252.
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            M.WriteU8(c.S0 + 4u, (byte)c.S3);
            M.WriteU8(c.S0 + 5u, (byte)c.S3);
            M.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = M.ReadU32(c.S0 + 4u);
            c.A0 = M.ReadU32(c.S0 + 4u);
            c.A1 = M.ReadU32(c.S0 + 4u);
            c.V0 = 0u - c.V0;
            M.WriteU32(c.S0 + 16u, c.V1);
            M.WriteU32(c.S0 + 28u, c.A0);
            M.WriteU32(c.S0 + 40u, c.A1);
            M.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 2149384564u;
            Random_dai(c, m);
            c.V0 = c.V0 & 3u;
            M.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            M.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            M.WriteU8(c.S0 + 43u, 0);
            c.S0 = M.ReadU32(c.S0);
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
        while (true) {
            Interrupts.Poll(c, m);
            M.WriteU8(c.S0 + 4u, (byte)c.S3);
            M.WriteU8(c.S0 + 5u, (byte)c.S3);
            M.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V0 = M.ReadU32(c.S0 + 4u);
            c.V1 = M.ReadU32(c.S0 + 4u);
            c.A0 = M.ReadU32(c.S0 + 4u);
            c.S1 = c.S1 + 1u;
            M.WriteU32(c.S0 + 16u, c.V0);
            M.WriteU32(c.S0 + 28u, c.V1);
            M.WriteU32(c.S0 + 40u, c.A0);
            M.WriteU8(c.S0 + 19u, (byte)c.A1);
            c.RA = 2149384664u;
            Random_dai(c, m);
            c.V0 = c.V0 & 3u;
            M.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            M.WriteU8(c.S0 + 43u, 0);
            M.WriteU16(c.S0 + 50u, (ushort)c.S4);
            c.S0 = M.ReadU32(c.S0);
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
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            M.WriteU8(c.S0 + 4u, (byte)c.S3);
            M.WriteU8(c.S0 + 5u, (byte)c.S3);
            M.WriteU8(c.S0 + 6u, (byte)c.S3);
            c.V1 = M.ReadU32(c.S0 + 4u);
            c.A0 = M.ReadU32(c.S0 + 4u);
            c.A1 = M.ReadU32(c.S0 + 4u);
            c.V0 = 0u - c.V0;
            M.WriteU32(c.S0 + 16u, c.V1);
            M.WriteU32(c.S0 + 28u, c.A0);
            M.WriteU32(c.S0 + 40u, c.A1);
            M.WriteU8(c.S0 + 19u, (byte)c.V0);
            c.RA = 2149384768u;
            Random_dai(c, m);
            c.V0 = c.V0 & 3u;
            M.WriteU8(c.S0 + 31u, (byte)c.V0);
            c.V0 = 53u;
            M.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = c.S1 < 20u ? 1u : 0u;
            M.WriteU8(c.S0 + 43u, 0);
            c.S0 = M.ReadU32(c.S0);
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = 20u;
        }
        c.V0 = 20u;
        // After the 80 rows the countdown is set to 112 and the substep advances through L12.
        c.V0 = M.ReadU16(c.S2 + 46u);
        c.V1 = 112u;
        M.WriteU32(c.S2 + 128u, c.V1);
        goto L12;
        L10:;
        // L10 passes every record from offset 140 to the end of the chain to
        // StageNamePopupDissolver_dai in A0, then decrements the countdown; the substep advances
        // when it reaches 0, which takes 112 frames from 112.
        c.S0 = M.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149384844u;
                StageNamePopupDissolver_dai(c, m);
                c.S0 = M.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.V0 = M.ReadU32(c.S2 + 128u);
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u) {
            M.WriteU32(c.S2 + 128u, c.V0);
            goto L15;
        }
        M.WriteU32(c.S2 + 128u, c.V0);
        L11:;
        // L11 reloads the substep, while L12 expects it already in V0; both store substep + 1 and
        // then print.
        c.V0 = M.ReadU16(c.S2 + 46u);
        L12:;
        c.V0 = c.V0 + 1u;
        M.WriteU16(c.S2 + 46u, (ushort)c.V0);
        goto L15;
        L13:;
        // L13 keeps dissolving the rows and closes record 7 vertically by 2 per edge per frame,
        // while moving x halfwords 8 and 32 down by 2 and 20 and 44 up by 2.
        c.S0 = M.ReadU32(c.S2 + 140u);
        if (c.S0 != 0u) {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149384924u;
                StageNamePopupDissolver_dai(c, m);
                c.S0 = M.ReadU32(c.S0);
            } while (c.S0 != 0u);
        }
        c.S0 = M.ReadU32(c.S2 + 132u);
        c.V0 = M.ReadU16(c.S0 + 10u);
        c.V1 = M.ReadU16(c.S0 + 8u);
        c.V0 = c.V0 + 2u;
        M.WriteU16(c.S0 + 10u, (ushort)c.V0);
        M.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S0 + 34u);
        c.V1 = c.V1 - 2u;
        M.WriteU16(c.S0 + 8u, (ushort)c.V1);
        c.V1 = M.ReadU16(c.S0 + 32u);
        c.A0 = (uint)(short)M.ReadU16(c.S0 + 10u);
        c.V0 = c.V0 - 2u;
        M.WriteU16(c.S0 + 34u, (ushort)c.V0);
        M.WriteU16(c.S0 + 46u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S0 + 20u);
        c.V1 = c.V1 - 2u;
        M.WriteU16(c.S0 + 32u, (ushort)c.V1);
        c.V1 = (uint)(short)M.ReadU16(c.S0 + 34u);
        c.V0 = c.V0 + 2u;
        M.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = M.ReadU16(c.S0 + 44u);
        // Ends when the bottom at 34 drops below the top at 10, compared as signed values. From y
        // 153 to 201 the gap of 48 shrinks by 4 per frame: after 12 frames both are 177, and the
        // 13th frame gives top 179 over bottom 175, which leaves through L14.
        c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
        c.V0 = c.V0 + 2u;
        if (c.V1 == 0u) {
            M.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L15;
        }
        M.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L14:;
        // L14 calls a fixed address with the entity pointer in A0 and skips the debug prints; it
        // is reached when setup gives up and at the end of step 3.
        c.A0 = c.S2;
        c.RA = 2149385052u;
        Dispatcher.Call(c, m, 2149356448u);
        goto L16;
        L15:;
        // L15 prints the step and then the substep, each with its own format string taken from the
        // table area at offsets 204 and 220.
        c.A1 = M.ReadU16(c.S2 + 44u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 204u;
        c.RA = 2149385080u;
        SoTN_main.FntPrint(c, m);
        c.A1 = M.ReadU16(c.S2 + 46u);
        c.A0 = 2149318656u;
        c.A0 = c.A0 + 220u;
        c.RA = 2149385100u;
        SoTN_main.FntPrint(c, m);
        L16:;
        // Restores the registers saved in the prologue and releases the 168-byte frame.
        c.RA = M.ReadU32(c.SP + 164u);
        c.S4 = M.ReadU32(c.SP + 160u);
        c.S3 = M.ReadU32(c.SP + 156u);
        c.S2 = M.ReadU32(c.SP + 152u);
        c.S1 = M.ReadU32(c.SP + 148u);
        c.S0 = M.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;
        return;
        L17:;
        // The blocks from L17 on are table targets that treat offsets 132 and 133 as bytes. L17
        // initializes from another fixed address, sets halfword 86 to 1, requests a new entity
        // with A0=40 and A1 at entity offset 188, and then falls into L18.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2528u;
        c.RA = 2149388948u;
        InitializeEntity_dai(c, m);
        c.V0 = 1u;
        M.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.A0 = 40u;
        c.A1 = c.S2 + 188u;
        c.RA = 2149388968u;
        CreateEntityFromCurrentEntity_dai(c, m);
        L18:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7052u;
        c.RA = 2149388984u;
        // A clear low bit from UnkCollisionFunc3_dai hands off to func_801D1BB4 with V0=7. A set
        // bit first stores one random bit into both bytes 132 and 133 and calls SetStep_dai with
        // 2.
        UnkCollisionFunc3_dai(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V0 = 7u;
            func_801D1BB4(c, m);
            return;
        }
        c.V0 = 7u;
        c.RA = 2149389004u;
        Random_dai(c, m);
        c.A0 = 2u;
        c.V0 = c.V0 & 1u;
        M.WriteU8(c.S2 + 132u, (byte)c.V0);
        M.WriteU8(c.S2 + 133u, (byte)c.V0);
        c.RA = 2149389024u;
        SetStep_dai(c, m);
        c.V0 = 7u;
        func_801D1BB4(c, m);
        return;
        L19:;
        // L19 sets halfword 86 to 1 and calls a fixed address; a signed result of 96 or more goes
        // to func_801D1BB4.
        c.V0 = 1u;
        M.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.RA = 2149389044u;
        Dispatcher.Call(c, m, 2149357216u);
        c.V0 = (int)c.V0 < 96 ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 7u;
            func_801D1BB4(c, m);
            return;
        }
        c.V0 = 7u;
        c.RA = 2149389064u;
        // Otherwise the low bit of GetSideToPlayer_dai is compared with byte 132: a mismatch goes
        // to func_801D17D0, a match of 0 to func_801D14E8, and a match of 1 to func_801D1804.
        GetSideToPlayer_dai(c, m);
        c.V1 = M.ReadU8(c.S2 + 132u);
        c.A0 = c.V0 & 1u;
        if (c.A0 != c.V1) {
            func_801D17D0(c, m);
            return;
        }
        if (c.A0 == 0u) {
            func_801D14E8(c, m);
            return;
        }
        func_801D1804(c, m);
        return;
        L20:;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 7148u;
        c.A1 = c.S2;
        c.RA = 2149389112u;
        // L20 animates with the data address in A0 and the entity in A1, and a nonzero result
        // passes control to func_801D1BB4. On 0, the side bit is stored in bytes 132 and 133 and
        // selects func_801D1804 for 1 or func_801D14E8 for 0.
        AnimateEntity_dai(c, m);
        if (c.V0 != 0u) {
            c.V0 = 7u;
            func_801D1BB4(c, m);
            return;
        }
        c.V0 = 7u;
        c.RA = 2149389128u;
        GetSideToPlayer_dai(c, m);
        c.V0 = c.V0 & 1u;
        M.WriteU8(c.S2 + 132u, (byte)c.V0);
        c.V1 = M.ReadU8(c.S2 + 132u);
        if (c.V1 != 0u) {
            M.WriteU8(c.S2 + 133u, (byte)c.V0);
            func_801D1804(c, m);
            return;
        }
        M.WriteU8(c.S2 + 133u, (byte)c.V0);
        func_801D14E8(c, m);
        return;
        L21:;
        // L21 with a nonzero substep goes to func_801D13C4 with V0=32768. At substep 0 the word at
        // offset 8 becomes 32768 when bytes 132 and 133 match, and 0xFFFF4000 otherwise, which is
        // -49152 as a signed word.
        c.V0 = M.ReadU16(c.S2 + 46u);
        if (c.V0 != 0u) {
            c.V0 = 32768u;
            func_801D13C4(c, m);
            return;
        }
        c.V0 = 32768u;
        c.A0 = M.ReadU8(c.S2 + 132u);
        c.V1 = M.ReadU8(c.S2 + 133u);
        if (c.A0 == c.V1) {
            M.WriteU32(c.S2 + 8u, c.V0);
        } else {
            M.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 4294901760u;
            c.V0 = c.V0 | 16384u;
            M.WriteU32(c.S2 + 8u, c.V0);
        }
        c.RA = 2149389216u;
        // The low two bits of Random_dai, doubled, give 0, 2, 4 or 6 in V0, the substep is loaded
        // into V1, and control continues at a fixed address through Dispatcher.Call with At set to
        // a base.
        Random_dai(c, m);
        c.V0 = c.V0 & 3u;
        c.V0 = c.V0 << 1;
        c.V1 = M.ReadU16(c.S2 + 46u);
        c.At = 2149056512u;
        Dispatcher.Call(c, m, 2149389232u);
    }
}
