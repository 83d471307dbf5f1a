/*
 * Runs one update of an entity whose address comes in c.A0 and is kept in c.S2, driven by a 16-bit
 * step at +44 and a 16-bit substep at +46. Step 0 gets a node index from a table call and links
 * nodes from base + index*52, then records list heads at +124, +132, +136 and +140 and fills their
 * fields. Step 1 picks a substep handler through a jump table; these handlers resize the +132 node
 * and copy the counters at +144 and +146 into bytes of other nodes. Step 2 waits on the timer at
 * +128. Step 3 rewrites, walks and shrinks nodes until the entity calls DestroyEntity_rcat. Other
 * paths end by passing step and substep to SoTN_main.FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;

public static partial class SoTN_rcat {

    /// <summary>
    /// Returns nothing and does one state-machine step per call, so progress needs repeated calls:
    /// every timer and counter moves one notch per call. The entity address must be in c.A0 on
    /// entry.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rcat(CpuContext c, IMemory m)
    {
        // The cast throws if the IMemory passed in is not a PSMemory, as C# casts do.
        PSMemory ps = (PSMemory)m;
        // Reserves a 168-byte frame; the six saved words sit at offsets 144 to 164 and the
        // epilogue undoes this exactly.
        c.SP = c.SP - 168u;
        ps.WriteU32(c.SP + 152u, c.S2);
        // From here on every step, substep, timer, counter and list-head access is relative to S2.
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 164u, c.RA);
        ps.WriteU32(c.SP + 160u, c.S4);
        ps.WriteU32(c.SP + 156u, c.S3);
        ps.WriteU32(c.SP + 148u, c.S1);
        ps.WriteU32(c.SP + 144u, c.S0);
        // A0 keeps the step value. Later the step-3 substep tests compare against it along with A2
        // = 1 here and A1 = 2 below, so these assignments must stay ahead of the branches.
        c.A0 = ps.ReadU16(c.S2 + 44u);
        c.A2 = 1u;
        // Step 1 skips the whole else block and reaches the substep jump table after it.
        if ((ps.ReadU16(c.S2 + 44u)) == (uint)(c.A2))
        {
            c.V0 = (((int)(c.A0) < 2 ? 1u : 0u));
        }
        else
        {
            // A value read as u16 that is below 2 and not 1 can only be 0, which goes to the setup
            // at label 0.
            c.V0 = (((int)(c.A0) < 2 ? 1u : 0u));
            if (c.V0 == 0u)
            {
                c.A1 = 2u;
            }
            else
            {
                c.A1 = 2u;
                if (c.A0 != 0u)
                {
                    goto BKEntityStageNamePopup_rcat_15;
                }
                goto BKEntityStageNamePopup_rcat_0;
            }
            // Step 2 goes to the timer countdown at label 7 and step 3 to the substep block at
            // label 8. Any larger step only prints.
            if ((ps.ReadU16(c.S2 + 44u)) == (uint)(c.A1))
            {
                c.V0 = (3u);
                goto BKEntityStageNamePopup_rcat_7;
            }
            c.V0 = (3u);
            if ((ps.ReadU16(c.S2 + 44u)) != (uint)(c.V0))
            {
                goto BKEntityStageNamePopup_rcat_15;
            }
            goto BKEntityStageNamePopup_rcat_8;
            // Setup first destroys the entity if a global word or a global byte is nonzero. The
            // handler at label 6 writes 1 to that same byte, so a later setup that finds it still
            // set builds nothing.
            BKEntityStageNamePopup_rcat_0:
            c.V0 = (2148073472u) + 30996u;
            c.V0 = (ps.ReadU32(c.V0));
            if (c.V0 != 0u)
            {
                goto BKEntityStageNamePopup_rcat_14;
            }
            c.V0 = (2147745792u) - 16914u;
            c.V0 = (ps.ReadU8(c.V0));
            if (c.V0 != 0u)
            {
                goto BKEntityStageNamePopup_rcat_14;
            }
            // InitializeEntity_rcat is called with a fixed address in A0.
            c.A0 = (2149056512u) + 4060u;
            c.RA = 2149308300u;
            InitializeEntity_rcat(c, m);
            // A function pointer read from a global word is called with A0 = 4 and A1 = 87. The
            // value left in V0 is sign-extended from 16 bits and used as a node index.
            c.A0 = 4u;
            c.V0 = (2147745792u) - 14408u;
            c.V0 = (ps.ReadU32(c.V0));
            c.A1 = 87u;
            c.RA = 2149308324u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = ((uint)((int)c.V0 >> (int)16));
            c.V0 = unchecked((0u) - 1u);
            // An index of -1 (0xFFFF before sign extension) destroys the entity.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto BKEntityStageNamePopup_rcat_14;
            }
            // This is a shift-and-add multiply: 2a, 3a, 12a, 13a, then 52a. For example, index 5
            // gives 260, which is added to the pool base to give the head node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = (2148007936u) + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = (ps.ReadU32(c.S2 + 52u));
            c.V1 = 8388608u;
            // The index is kept at +100 and the head at +124. The handlers later walk the +124
            // list again from this head.
            ps.WriteU32(c.S2 + 100u, c.A0);
            ps.WriteU32(c.S2 + 124u, c.S0);
            // Sets bit 23 (8388608) in the entity's word at +52 and leaves the other bits alone.
            c.V0 = c.V0 | c.V1;
            // Both branches store the flags. With a nonzero head, the list is followed through the
            // link word at +0 until a zero link, and each node's +50 is set to 8.
            if (c.S0 == 0u)
            {
                ps.WriteU32(c.S2 + 52u, c.V0);
            }
            else
            {
                ps.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    // Each pass through a loop here calls Interrupts.Poll first.
                    Interrupts.Poll(c, m);
                    ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    c.S0 = (ps.ReadU32(c.S0));
                } while (c.S0 != 0u);
            }
            // Goes back to the +124 head. This loop runs twice (S1 0 and 1) and fills two linked
            // nodes per pass, so four in all.
            c.S0 = (ps.ReadU32(c.S2 + 124u));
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
            // +38 gets 192 minus the pass number, so 192 and then 191, in both nodes of the pass.
            // That is why V0 is reset to 192 at the end of each pass.
            do {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                // In the first node of a pair, equal values go to offsets 8/32, 20/44, 10/22 and
                // 34/46 (12, 128, 157, 197). Byte pairs 12/36, 24/48, 13/25 and 37/49 get 4, 120,
                // 0 and 40.
                ps.WriteU16(c.S0 + 26u, (ushort)(c.S3));
                ps.WriteU16(c.S0 + 14u, (ushort)(c.T7));
                ps.WriteU8(c.S0 + 36u, (byte)(c.T2));
                ps.WriteU8(c.S0 + 12u, (byte)(c.T2));
                ps.WriteU8(c.S0 + 48u, (byte)(c.T1));
                ps.WriteU8(c.S0 + 24u, (byte)(c.T1));
                ps.WriteU8(c.S0 + 25u, (byte)(0u));
                ps.WriteU8(c.S0 + 13u, (byte)(0u));
                ps.WriteU8(c.S0 + 49u, (byte)(c.T0));
                ps.WriteU8(c.S0 + 37u, (byte)(c.T0));
                ps.WriteU16(c.S0 + 8u, (ushort)(c.A3));
                ps.WriteU16(c.S0 + 32u, (ushort)(c.A3));
                ps.WriteU16(c.S0 + 10u, (ushort)(c.A2));
                ps.WriteU16(c.S0 + 22u, (ushort)(c.A2));
                ps.WriteU16(c.S0 + 20u, (ushort)(c.A1));
                ps.WriteU16(c.S0 + 44u, (ushort)(c.A1));
                ps.WriteU16(c.S0 + 34u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 46u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                // In the second node, the 8/32 value is 128, which is the first node's 20/44
                // value, and 20/44 becomes 244. The T4, T6, T3 and T5 values set inside this loop
                // are reused after it.
                c.S0 = (ps.ReadU32(c.S0));
                c.T5 = 244u;
                ps.WriteU16(c.S0 + 26u, (ushort)(c.S3));
                ps.WriteU16(c.S0 + 14u, (ushort)(c.T7));
                ps.WriteU8(c.S0 + 36u, (byte)(c.V1));
                ps.WriteU8(c.S0 + 12u, (byte)(c.V1));
                ps.WriteU8(c.S0 + 48u, (byte)(c.T4));
                ps.WriteU8(c.S0 + 24u, (byte)(c.T4));
                ps.WriteU8(c.S0 + 25u, (byte)(c.T6));
                ps.WriteU8(c.S0 + 13u, (byte)(c.T6));
                ps.WriteU8(c.S0 + 49u, (byte)(c.T3));
                ps.WriteU8(c.S0 + 37u, (byte)(c.T3));
                ps.WriteU16(c.S0 + 8u, (ushort)(c.A1));
                ps.WriteU16(c.S0 + 32u, (ushort)(c.A1));
                ps.WriteU16(c.S0 + 10u, (ushort)(c.A2));
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                // The test uses S1 after its increment, so S1 = 2 ends the loop after the second
                // pass.
                c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
                ps.WriteU16(c.S0 + 22u, (ushort)(c.A2));
                ps.WriteU16(c.S0 + 20u, (ushort)(c.T5));
                ps.WriteU16(c.S0 + 44u, (ushort)(c.T5));
                ps.WriteU16(c.S0 + 34u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 46u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                c.S0 = (ps.ReadU32(c.S0));
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = 192u;
            } while (true);
            // Two more nodes follow with +14 = 413 and +38 = 191. The first of them is stored at
            // +136 and is the head the counter loops at labels 3, 4 and 6 work on.
            c.V0 = 192u;
            c.S1 = 0u;
            c.T8 = 17u;
            c.S4 = 415u;
            c.T2 = 17u;
            c.A2 = 413u;
            c.V0 = 4u;
            ps.WriteU32(c.S2 + 136u, c.S0);
            ps.WriteU8(c.S0 + 36u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 12u, (byte)(c.V0));
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            ps.WriteU8(c.S0 + 48u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            ps.WriteU16(c.S0 + 26u, (ushort)(c.T2));
            ps.WriteU16(c.S0 + 14u, (ushort)(c.A2));
            ps.WriteU8(c.S0 + 25u, (byte)(0u));
            ps.WriteU8(c.S0 + 13u, (byte)(0u));
            ps.WriteU8(c.S0 + 49u, (byte)(c.T1));
            ps.WriteU8(c.S0 + 37u, (byte)(c.T1));
            ps.WriteU16(c.S0 + 8u, (ushort)(c.A1));
            ps.WriteU16(c.S0 + 32u, (ushort)(c.A1));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.A0));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.A0));
            ps.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 34u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 46u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 38u, (ushort)(c.T0));
            ps.WriteU16(c.S0 + 50u, (ushort)(c.A3));
            // This second node takes T4, T6, T3 and T5 as left by the loop above, so that loop
            // must run first.
            c.S0 = (ps.ReadU32(c.S0));
            c.T7 = 12u;
            ps.WriteU16(c.S0 + 14u, (ushort)(c.A2));
            c.A2 = 8u;
            ps.WriteU16(c.S0 + 26u, (ushort)(c.T2));
            ps.WriteU8(c.S0 + 36u, (byte)(c.A2));
            ps.WriteU8(c.S0 + 12u, (byte)(c.A2));
            ps.WriteU8(c.S0 + 48u, (byte)(c.T4));
            ps.WriteU8(c.S0 + 24u, (byte)(c.T4));
            ps.WriteU8(c.S0 + 25u, (byte)(c.T6));
            ps.WriteU8(c.S0 + 13u, (byte)(c.T6));
            ps.WriteU8(c.S0 + 49u, (byte)(c.T3));
            ps.WriteU8(c.S0 + 37u, (byte)(c.T3));
            ps.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 32u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 10u, (ushort)(c.A0));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.A0));
            ps.WriteU16(c.S0 + 20u, (ushort)(c.T5));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.T5));
            ps.WriteU16(c.S0 + 34u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 46u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 38u, (ushort)(c.T0));
            ps.WriteU16(c.S0 + 50u, (ushort)(c.A3));
            // The next node is stored at +132. It is the single node whose 8/32, 20/44, 10/22 and
            // 34/46 values the substep handlers move.
            c.S0 = (ps.ReadU32(c.S0));
            c.S3 = 128u;
            ps.WriteU32(c.S2 + 132u, c.S0);
            // Bytes 12 and 24 are written and then read back, so the same values also reach bytes
            // 36 and 48.
            ps.WriteU8(c.S0 + 12u, (byte)(0u));
            c.V1 = (ps.ReadU8(c.S0 + 12u));
            c.A3 = 4u;
            ps.WriteU8(c.S0 + 24u, (byte)(c.T6));
            c.A0 = (ps.ReadU8(c.S0 + 24u));
            c.V0 = 3u;
            // Byte 7 is part of the word at +4, so the 3 written here goes into +16 together with
            // bytes 4 to 6 when that word is copied below.
            ps.WriteU8(c.S0 + 7u, (byte)(c.V0));
            c.V0 = 26u;
            ps.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = 351u;
            ps.WriteU16(c.S0 + 14u, (ushort)(c.V0));
            c.V0 = 192u;
            ps.WriteU8(c.S0 + 13u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 25u, (byte)(c.V0));
            c.V0 = 255u;
            ps.WriteU8(c.S0 + 37u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 49u, (byte)(c.V0));
            c.V0 = 155u;
            ps.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V0 = 199u;
            ps.WriteU16(c.S0 + 34u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 46u, (ushort)(c.V0));
            c.V0 = 16u;
            ps.WriteU16(c.S0 + 8u, (ushort)(c.A1));
            ps.WriteU16(c.S0 + 32u, (ushort)(c.A1));
            ps.WriteU16(c.S0 + 20u, (ushort)(c.T5));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.T5));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 5u, (byte)(c.T1));
            ps.WriteU8(c.S0 + 36u, (byte)(c.V1));
            ps.WriteU8(c.S0 + 48u, (byte)(c.A0));
            ps.WriteU8(c.S0 + 6u, (byte)(0u));
            // Bytes 4 to 7 (16, 40, 0, 3) are read as one word and stored at +16. Bytes 28 to 30
            // (8, 0, 56) and the byte after them are read as one word and stored at +40.
            c.V1 = (ps.ReadU32(c.S0 + 4u));
            c.V0 = 56u;
            ps.WriteU8(c.S0 + 28u, (byte)(c.A2));
            ps.WriteU8(c.S0 + 29u, (byte)(0u));
            ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
            c.A0 = (ps.ReadU32(c.S0 + 28u));
            c.V0 = 176u;
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = 29u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            ps.WriteU32(c.S0 + 16u, c.V1);
            ps.WriteU32(c.S0 + 40u, c.A0);
            // The next node becomes the +140 head. The two 40-pass loops below fill 80 nodes from
            // it.
            c.S0 = (ps.ReadU32(c.S0));
            c.A2 = 120u;
            ps.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            // Pass k (S1 before the increment) writes 157+k to 10/22, 158+k to 34/46, k to bytes
            // 13/25 and k+1 to 37/49, so neighbouring nodes differ by one. For example, k = 0
            // gives 157/158 and bytes 0/1.
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                ps.WriteU8(c.S0 + 49u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 37u, (byte)(c.V0));
                c.V0 = 168u;
                ps.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                ps.WriteU16(c.S0 + 22u, (ushort)(c.V1));
                // Bytes 4, 5 and 6 become 120, 120 and 168, and the word at +4 is copied to +16,
                // +28 and +40.
                ps.WriteU8(c.S0 + 4u, (byte)(c.A2));
                ps.WriteU8(c.S0 + 5u, (byte)(c.A2));
                ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
                c.V1 = (ps.ReadU32(c.S0 + 4u));
                ps.WriteU16(c.S0 + 34u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 46u, (ushort)(c.A0));
                c.A0 = (ps.ReadU32(c.S0 + 4u));
                ps.WriteU8(c.S0 + 25u, (byte)(c.A1));
                ps.WriteU8(c.S0 + 13u, (byte)(c.A1));
                c.A1 = (ps.ReadU32(c.S0 + 4u));
                c.V0 = 192u;
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                // The test uses S1 after its increment, so the loop ends when S1 reaches 40, after
                // 40 nodes.
                c.V0 = (((int)(c.S1) < 40 ? 1u : 0u));
                ps.WriteU16(c.S0 + 26u, (ushort)(c.T8));
                ps.WriteU16(c.S0 + 14u, (ushort)(c.S4));
                ps.WriteU16(c.S0 + 8u, (ushort)(c.T7));
                ps.WriteU16(c.S0 + 32u, (ushort)(c.T7));
                ps.WriteU16(c.S0 + 20u, (ushort)(c.S3));
                ps.WriteU16(c.S0 + 44u, (ushort)(c.S3));
                ps.WriteU8(c.S0 + 12u, (byte)(c.A3));
                ps.WriteU8(c.S0 + 36u, (byte)(c.A3));
                ps.WriteU8(c.S0 + 48u, (byte)(c.A2));
                ps.WriteU8(c.S0 + 24u, (byte)(c.A2));
                ps.WriteU16(c.S0 + 50u, (ushort)(c.T7));
                ps.WriteU32(c.S0 + 16u, c.V1);
                ps.WriteU32(c.S0 + 28u, c.A0);
                ps.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = (ps.ReadU32(c.S0));
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = c.S1 + 157u;
            } while (true);
            c.V1 = c.S1 + 157u;
            // The second run of 40 continues down the same list with the same 157+k and 158+k
            // values. Bytes 13/25 get 64+k and 37/49 get 65+k, and 8/32 and 20/44 are 128 and 244
            // instead of 12 and 128.
            c.S1 = 0u;
            c.T4 = 17u;
            c.T3 = 128u;
            c.T2 = 244u;
            c.T1 = 8u;
            c.T0 = 124u;
            c.A3 = 120u;
            c.V1 = c.S1 + 157u;
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1 + 64u;
                c.V0 = 415u;
                ps.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                c.V0 = 168u;
                ps.WriteU16(c.S0 + 10u, (ushort)(c.V1));
                ps.WriteU16(c.S0 + 22u, (ushort)(c.V1));
                ps.WriteU8(c.S0 + 4u, (byte)(c.A3));
                ps.WriteU8(c.S0 + 5u, (byte)(c.A3));
                ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
                c.V1 = (ps.ReadU32(c.S0 + 4u));
                c.A2 = c.S1 + 65u;
                ps.WriteU16(c.S0 + 34u, (ushort)(c.A0));
                ps.WriteU16(c.S0 + 46u, (ushort)(c.A0));
                c.A0 = (ps.ReadU32(c.S0 + 4u));
                c.S1 = c.S1 + 1u;
                ps.WriteU8(c.S0 + 25u, (byte)(c.A1));
                ps.WriteU8(c.S0 + 13u, (byte)(c.A1));
                c.A1 = (ps.ReadU32(c.S0 + 4u));
                c.V0 = 192u;
                ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 12u;
                ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.V0 = (((int)(c.S1) < 40 ? 1u : 0u));
                ps.WriteU16(c.S0 + 26u, (ushort)(c.T4));
                ps.WriteU16(c.S0 + 8u, (ushort)(c.T3));
                ps.WriteU16(c.S0 + 32u, (ushort)(c.T3));
                ps.WriteU16(c.S0 + 20u, (ushort)(c.T2));
                ps.WriteU16(c.S0 + 44u, (ushort)(c.T2));
                ps.WriteU8(c.S0 + 12u, (byte)(c.T1));
                ps.WriteU8(c.S0 + 36u, (byte)(c.T1));
                ps.WriteU8(c.S0 + 48u, (byte)(c.T0));
                ps.WriteU8(c.S0 + 24u, (byte)(c.T0));
                ps.WriteU8(c.S0 + 49u, (byte)(c.A2));
                ps.WriteU8(c.S0 + 37u, (byte)(c.A2));
                ps.WriteU32(c.S0 + 16u, c.V1);
                ps.WriteU32(c.S0 + 28u, c.A0);
                ps.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = (ps.ReadU32(c.S0));
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = c.S1 + 157u;
            } while (true);
            c.V1 = c.S1 + 157u;
            // The timer at +128 starts at 32 and is counted down by the handler at label 1.
            c.V0 = 32u;
            ps.WriteU32(c.S2 + 128u, c.V0);
        }
        // Substeps 0 to 4 each select a 4-byte table entry; 5 or more (unsigned) only prints.
        c.V1 = ps.ReadU16(c.S2 + 46u);
        c.V0 = (((c.V1) < 5u ? 1u : 0u));
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto BKEntityStageNamePopup_rcat_15;
        }
        c.V0 = c.V1 << 2;
        // For example, substep 3 gives offset 12, so the entry read is the word at the table base
        // + 12 - 2116. Its value picks one of five labels; any other value goes to Dispatcher.Call
        // and the method returns at once.
        c.At = (2149253120u);
        c.At += c.V0;
        c.V0 = ps.ReadU32(c.At - 2116u);
        switch (c.V0)
        {
            case 2149309528u: goto BKEntityStageNamePopup_rcat_1;
            case 2149309608u: goto BKEntityStageNamePopup_rcat_2;
            case 2149309760u: goto BKEntityStageNamePopup_rcat_3;
            case 2149309904u: goto BKEntityStageNamePopup_rcat_4;
            case 2149310280u: goto BKEntityStageNamePopup_rcat_6;
            default: Dispatcher.Call(c, m, c.V0); return;
        }
        // While the timer at +128 is nonzero it is decremented and the call ends. At zero, the
        // +132 node gets 128 in 8, 20, 32 and 44 and 177 in 10, 22, 34 and 46, so each pair holds
        // equal values; +50 becomes 21 and the substep advances.
        BKEntityStageNamePopup_rcat_1:
        c.V0 = (ps.ReadU32(c.S2 + 128u));
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 - 1u;
        }
        else
        {
            c.V0 = c.V0 - 1u;
            ps.WriteU32(c.S2 + 128u, c.V0);
            goto BKEntityStageNamePopup_rcat_15;
        }
        c.S0 = (ps.ReadU32(c.S2 + 132u));
        c.V0 = 128u;
        ps.WriteU16(c.S0 + 32u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 8u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = 177u;
        ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 46u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 34u, (ushort)(c.V0));
        c.V0 = 21u;
        ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        goto BKEntityStageNamePopup_rcat_11;
        // The +132 node grows each call. If its signed 10 value is at least 156, it drops by 4 (22
        // too) and 34/46 rise by 4; if the 8 value is at least 13, it drops by 8 (32 too) and
        // 20/44 rise by 8. A0 records whether either one moved.
        BKEntityStageNamePopup_rcat_2:
        c.S0 = (ps.ReadU32(c.S2 + 132u));
        c.V0 = ((uint)(short)ps.ReadU16(c.S0 + 10u));
        c.V1 = c.V0;
        c.V0 = (((int)(c.V0) < 156 ? 1u : 0u));
        if (c.V0 != 0u)
        {
            c.A0 = 0u;
        }
        else
        {
            c.A0 = 0u;
            c.A0 = 1u;
            c.V0 = ps.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 4u;
            ps.WriteU16(c.S0 + 10u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V0 = c.V0 + 4u;
            ps.WriteU16(c.S0 + 34u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 46u, (ushort)(c.V0));
        }
        // Starting from label 1's values, 10 goes 177, 173, ..., 157, 153 and stops after 6 calls,
        // while 8 drops from 128 by 8 to 8 after 15 calls, so this handler lasts 15 calls.
        c.V0 = ((uint)(short)ps.ReadU16(c.S0 + 8u));
        c.V1 = c.V0;
        c.V0 = (((int)(c.V0) < 13 ? 1u : 0u));
        if (c.V0 != 0u)
        {
            c.V0 = c.A0 & 255u;
        }
        else
        {
            c.V0 = c.A0 & 255u;
            c.A0 = c.A0 | 1u;
            c.V0 = ps.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 8u;
            ps.WriteU16(c.S0 + 8u, (ushort)(c.V1));
            ps.WriteU16(c.S0 + 32u, (ushort)(c.V1));
            c.V0 = c.V0 + 8u;
            ps.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            c.V0 = c.A0 & 255u;
        }
        // Only a call where nothing moved zeroes the timer and both counters at +144 and +146 and
        // then advances the substep.
        if (c.V0 != 0u)
        {
            goto BKEntityStageNamePopup_rcat_15;
        }
        c.V0 = ps.ReadU16(c.S2 + 46u);
        ps.WriteU32(c.S2 + 128u, 0u);
        ps.WriteU16(c.S2 + 144u, (ushort)(0u));
        ps.WriteU16(c.S2 + 146u, (ushort)(0u));
        goto BKEntityStageNamePopup_rcat_12;
        // +144 rises by 3 each call. Once it is 128 or more as a signed 16-bit value the substep
        // advances, but this call still writes it out. From 0 it reaches 129 on the 43rd call.
        BKEntityStageNamePopup_rcat_3:
        c.V0 = ps.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 + 3u;
        ps.WriteU16(c.S2 + 144u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        c.V0 = ((uint)((int)c.V0 >> (int)16));
        c.V0 = (((int)(c.V0) < 128 ? 1u : 0u));
        if (c.V0 != 0u)
        {
            c.S1 = 0u;
        }
        else
        {
            c.S1 = 0u;
            c.V0 = ps.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        // Two nodes from the +136 head get +50 = 117 and the low byte of +144 in twelve bytes: 4
        // to 6, 16 to 18, 28 to 30 and 40 to 42. The second node's +50 is written inside the loop
        // after the link is followed.
        c.S0 = (ps.ReadU32(c.S2 + 136u));
        c.V1 = 117u;
        ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
        do {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            ps.WriteU8(c.S0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                goto BKEntityStageNamePopup_rcat_15;
            }
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
        } while (true);
        // +144 falls by 2 each call and is set to 0 once its 16-bit value goes negative. The same
        // two +136 nodes get +50 = 53 and its low byte.
        BKEntityStageNamePopup_rcat_4:
        c.V0 = ps.ReadU16(c.S2 + 144u);
        c.V0 = c.V0 - 2u;
        ps.WriteU16(c.S2 + 144u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0)
        {
            c.S1 = 0u;
        }
        else
        {
            c.S1 = 0u;
            ps.WriteU16(c.S2 + 144u, (ushort)(0u));
        }
        c.S0 = (ps.ReadU32(c.S2 + 136u));
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
            c.V0 = ps.ReadU8(c.S2 + 144u);
            c.S1 = c.S1 + 1u;
            ps.WriteU8(c.S0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
            c.S0 = (ps.ReadU32(c.S0));
        } while (c.V0 != 0u);
        // While +144 is nonzero, +146 is set to 128 minus it; after that it rises by 4 each call.
        // From 129, +144 goes 127, 125, ..., 1 while +146 goes 1, 3, ..., 127. On the next call
        // +144 is clamped to 0 and +146 becomes 131.
        c.V0 = ((uint)(short)ps.ReadU16(c.S2 + 144u));
        if (c.V0 == 0u)
        {
            c.V1 = c.V0;
        }
        else
        {
            c.V1 = c.V0;
            c.V0 = 128u;
            c.V0 = c.V0 - c.V1;
            goto BKEntityStageNamePopup_rcat_5;
        }
        c.V0 = ps.ReadU16(c.S2 + 146u);
        c.V0 = c.V0 + 4u;
        BKEntityStageNamePopup_rcat_5:
        ps.WriteU16(c.S2 + 146u, (ushort)(c.V0));
        c.V0 = ((uint)(short)ps.ReadU16(c.S2 + 146u));
        // At 128 or more, +146 is set to 128 and the substep advances; in the example above, this
        // is the call that produced 131.
        c.V0 = (((int)(c.V0) < 128 ? 1u : 0u));
        if (c.V0 != 0u)
        {
            c.S1 = 0u;
        }
        else
        {
            c.S1 = 0u;
            c.V0 = ps.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            ps.WriteU16(c.S2 + 146u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        }
        // Nodes 1 and 2 of the +124 list get +50 = 53 and the low byte of +146. S0 then runs on to
        // nodes 3 and 4, which get +50 = 21 and the same byte.
        c.S0 = (ps.ReadU32(c.S2 + 124u));
        c.V1 = 53u;
        do {
            Interrupts.Poll(c, m);
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
            c.V0 = ps.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            ps.WriteU8(c.S0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
            c.S0 = (ps.ReadU32(c.S0));
        } while (c.V0 != 0u);
        c.S1 = 0u;
        c.V1 = 21u;
        ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
        do {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU8(c.S2 + 146u);
            c.S1 = c.S1 + 1u;
            ps.WriteU8(c.S0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                goto BKEntityStageNamePopup_rcat_15;
            }
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
        } while (true);
        // Sets the +136 head's +50 to 8, the timer to 64, the step to 2 and the substep to 0, and
        // writes 1 to the global byte that setup checks.
        BKEntityStageNamePopup_rcat_6:
        c.S0 = (ps.ReadU32(c.S2 + 136u));
        c.V0 = 8u;
        ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
        c.V0 = 64u;
        ps.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 2u;
        ps.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        c.V0 = 1u;
        ps.WriteU16(c.S2 + 46u, (ushort)(0u));
        c.At = (2147745792u);
        ps.WriteU8(c.At - 16914u, (byte)(c.V0));
        goto BKEntityStageNamePopup_rcat_15;
        // The step-2 countdown: from label 6's 64 it reaches zero on the 64th call. The step then
        // becomes 3 and the substep 0.
        BKEntityStageNamePopup_rcat_7:
        c.V0 = (ps.ReadU32(c.S2 + 128u));
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u)
        {
            ps.WriteU32(c.S2 + 128u, c.V0);
            goto BKEntityStageNamePopup_rcat_15;
        }
        ps.WriteU32(c.S2 + 128u, c.V0);
        c.V0 = 3u;
        ps.WriteU16(c.S2 + 46u, (ushort)(0u));
        ps.WriteU16(c.S2 + 44u, (ushort)(c.V0));
        goto BKEntityStageNamePopup_rcat_15;
        // The tests use A2 = 1, A1 = 2 and A0 = 3 from the top. Substep 1 falls through past this
        // block, 0 goes to label 9, 2 to label 10 and 3 to label 13; anything else only prints.
        BKEntityStageNamePopup_rcat_8:
        c.V1 = ps.ReadU16(c.S2 + 46u);
        if ((ps.ReadU16(c.S2 + 46u)) == (uint)(c.A2))
        {
            c.V0 = (((int)(c.V1) < 2 ? 1u : 0u));
        }
        else
        {
            c.V0 = (((int)(c.V1) < 2 ? 1u : 0u));
            if (c.V0 != 0u)
            {
                if ((ps.ReadU16(c.S2 + 46u)) == (uint)(0u))
                {
                    c.S1 = 0u;
                    goto BKEntityStageNamePopup_rcat_9;
                }
                c.S1 = 0u;
                goto BKEntityStageNamePopup_rcat_15;
            }
            if ((ps.ReadU16(c.S2 + 46u)) == (uint)(c.A1))
            {
                goto BKEntityStageNamePopup_rcat_10;
            }
            if ((ps.ReadU16(c.S2 + 46u)) != (uint)(c.A0))
            {
                goto BKEntityStageNamePopup_rcat_15;
            }
            goto BKEntityStageNamePopup_rcat_13;
            // Skips the first two nodes of the +124 list and gives the next two +50 = 21 and the
            // low byte of +146, then lowers +146 by 4. Once it goes negative it is zeroed and the
            // substep advances. From 128 this takes 33 calls, and the last one writes 0.
            BKEntityStageNamePopup_rcat_9:
            c.S0 = (ps.ReadU32(c.S2 + 124u));
            c.S0 = (ps.ReadU32(c.S0));
            c.V1 = 21u;
            c.S0 = (ps.ReadU32(c.S0));
            do {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                c.V0 = ps.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                ps.WriteU8(c.S0 + 42u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 41u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 40u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 30u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 29u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 28u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 18u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 17u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 16u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 6u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 5u, (byte)(c.V0));
                ps.WriteU8(c.S0 + 4u, (byte)(c.V0));
                c.V0 = (((int)(c.S1) < 2 ? 1u : 0u));
                c.S0 = (ps.ReadU32(c.S0));
            } while (c.V0 != 0u);
            c.V0 = ps.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 4u;
            ps.WriteU16(c.S2 + 146u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                goto BKEntityStageNamePopup_rcat_15;
            }
            c.V0 = ps.ReadU16(c.S2 + 46u);
            ps.WriteU16(c.S2 + 146u, (ushort)(0u));
            goto BKEntityStageNamePopup_rcat_12;
        }
        // The first four nodes of the +124 list get +50 = 8. S1 starts at 1, so the S1 < 4 test
        // fails on the fourth node, after that node is written.
        c.S0 = (ps.ReadU32(c.S2 + 124u));
        c.S1 = 0u;
        c.V1 = 8u;
        c.S1 = c.S1 + 1u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = (((int)(c.S1) < 4 ? 1u : 0u));
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V1));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                break;
            }
            c.S1 = c.S1 + 1u;
        } while (true);
        c.S1 = c.S1 + 1u;
        // Next, 80 nodes from the +140 head are rewritten in four runs of 20, the same number
        // built during setup. Each node gets 128 in bytes 4 to 6, copied as the +4 word to 16, 28
        // and 40, then a byte at +19, 0 at +43 and +50 = 53.
        c.S0 = (ps.ReadU32(c.S2 + 140u));
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        // This run and the third write k*4 to +19 for k = 0 to 19, that is 0, 4, ..., 76.
        c.A1 = c.S1 << 2;
        do {
            Interrupts.Poll(c, m);
            ps.WriteU8(c.S0 + 4u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 5u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 6u, (byte)(c.S3));
            c.V0 = (ps.ReadU32(c.S0 + 4u));
            c.V1 = (ps.ReadU32(c.S0 + 4u));
            c.A0 = (ps.ReadU32(c.S0 + 4u));
            c.S1 = c.S1 + 1u;
            ps.WriteU32(c.S0 + 16u, c.V0);
            ps.WriteU32(c.S0 + 28u, c.V1);
            ps.WriteU32(c.S0 + 40u, c.A0);
            ps.WriteU8(c.S0 + 19u, (byte)(c.A1));
            c.RA = 2149310676u;
            Random_rcat(c, m);
            // Only the low two bits of the value Random_rcat leaves in V0 are kept, giving 0 to 3
            // at +31.
            c.V0 = c.V0 & 3u;
            ps.WriteU8(c.S0 + 31u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 20 ? 1u : 0u));
            ps.WriteU8(c.S0 + 43u, (byte)(0u));
            ps.WriteU16(c.S0 + 50u, (ushort)(c.S4));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        } while (true);
        c.A1 = c.S1 << 2;
        // This run and the fourth write -(20-k)*4 as a byte: k = 0 gives -80, stored as 176, and k
        // = 19 gives -4, stored as 252. V0 is reset to 20 after each pass because the same
        // register holds the result.
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            ps.WriteU8(c.S0 + 4u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 5u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 6u, (byte)(c.S3));
            c.V1 = (ps.ReadU32(c.S0 + 4u));
            c.A0 = (ps.ReadU32(c.S0 + 4u));
            c.A1 = (ps.ReadU32(c.S0 + 4u));
            c.V0 = (0u) - c.V0;
            ps.WriteU32(c.S0 + 16u, c.V1);
            ps.WriteU32(c.S0 + 28u, c.A0);
            ps.WriteU32(c.S0 + 40u, c.A1);
            ps.WriteU8(c.S0 + 19u, (byte)(c.V0));
            c.RA = 2149310780u;
            Random_rcat(c, m);
            c.V0 = c.V0 & 3u;
            ps.WriteU8(c.S0 + 31u, (byte)(c.V0));
            c.V0 = 53u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            c.V0 = (((int)(c.S1) < 20 ? 1u : 0u));
            ps.WriteU8(c.S0 + 43u, (byte)(0u));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = 20u;
        } while (true);
        c.V0 = 20u;
        c.S1 = 0u;
        c.S3 = 128u;
        c.S4 = 53u;
        c.A1 = c.S1 << 2;
        do {
            Interrupts.Poll(c, m);
            ps.WriteU8(c.S0 + 4u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 5u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 6u, (byte)(c.S3));
            c.V0 = (ps.ReadU32(c.S0 + 4u));
            c.V1 = (ps.ReadU32(c.S0 + 4u));
            c.A0 = (ps.ReadU32(c.S0 + 4u));
            c.S1 = c.S1 + 1u;
            ps.WriteU32(c.S0 + 16u, c.V0);
            ps.WriteU32(c.S0 + 28u, c.V1);
            ps.WriteU32(c.S0 + 40u, c.A0);
            ps.WriteU8(c.S0 + 19u, (byte)(c.A1));
            c.RA = 2149310880u;
            Random_rcat(c, m);
            c.V0 = c.V0 & 3u;
            ps.WriteU8(c.S0 + 31u, (byte)(c.V0));
            c.V0 = (((int)(c.S1) < 20 ? 1u : 0u));
            ps.WriteU8(c.S0 + 43u, (byte)(0u));
            ps.WriteU16(c.S0 + 50u, (ushort)(c.S4));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.S1 << 2;
        } while (true);
        c.A1 = c.S1 << 2;
        c.S1 = 0u;
        c.S3 = 128u;
        c.V0 = 20u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = c.V0 - c.S1;
            c.S1 = c.S1 + 1u;
            c.V0 = c.V0 << 2;
            ps.WriteU8(c.S0 + 4u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 5u, (byte)(c.S3));
            ps.WriteU8(c.S0 + 6u, (byte)(c.S3));
            c.V1 = (ps.ReadU32(c.S0 + 4u));
            c.A0 = (ps.ReadU32(c.S0 + 4u));
            c.A1 = (ps.ReadU32(c.S0 + 4u));
            c.V0 = (0u) - c.V0;
            ps.WriteU32(c.S0 + 16u, c.V1);
            ps.WriteU32(c.S0 + 28u, c.A0);
            ps.WriteU32(c.S0 + 40u, c.A1);
            ps.WriteU8(c.S0 + 19u, (byte)(c.V0));
            c.RA = 2149310984u;
            Random_rcat(c, m);
            c.V0 = c.V0 & 3u;
            ps.WriteU8(c.S0 + 31u, (byte)(c.V0));
            c.V0 = 53u;
            ps.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            c.V0 = (((int)(c.S1) < 20 ? 1u : 0u));
            ps.WriteU8(c.S0 + 43u, (byte)(0u));
            c.S0 = (ps.ReadU32(c.S0));
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = 20u;
        } while (true);
        // The timer at +128 is set to 112 for the next substep's countdown, and the substep
        // advances.
        c.V0 = 20u;
        c.V0 = ps.ReadU16(c.S2 + 46u);
        c.V1 = 112u;
        ps.WriteU32(c.S2 + 128u, c.V1);
        goto BKEntityStageNamePopup_rcat_12;
        // Passes each node of the +140 list, up to a zero link, in A0 to a fixed-address routine
        // through Dispatcher.Call. The timer then counts down; at zero the substep advances
        // through label 11, so 112 gives 112 calls.
        BKEntityStageNamePopup_rcat_10:
        c.S0 = (ps.ReadU32(c.S2 + 140u));
        if (c.S0 != 0u)
        {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149311060u;
                Dispatcher.Call(c, m, 2149307684u);
                c.S0 = (ps.ReadU32(c.S0));
            } while (c.S0 != 0u);
        }
        c.V0 = (ps.ReadU32(c.S2 + 128u));
        c.V0 = c.V0 - 1u;
        if (c.V0 != 0u)
        {
            ps.WriteU32(c.S2 + 128u, c.V0);
            goto BKEntityStageNamePopup_rcat_15;
        }
        ps.WriteU32(c.S2 + 128u, c.V0);
        // Labels 11 and 12 share the increment. Code that jumps straight to label 12 must load the
        // substep into V0 first.
        BKEntityStageNamePopup_rcat_11:
        c.V0 = ps.ReadU16(c.S2 + 46u);
        BKEntityStageNamePopup_rcat_12:
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S2 + 46u, (ushort)(c.V0));
        goto BKEntityStageNamePopup_rcat_15;
        // Makes the same per-node calls over +140. Then the +132 node shrinks by 2 per side each
        // call: 10/22 and 20/44 rise, while 8, 32 and 34/46 fall.
        BKEntityStageNamePopup_rcat_13:
        c.S0 = (ps.ReadU32(c.S2 + 140u));
        if (c.S0 != 0u)
        {
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149311140u;
                Dispatcher.Call(c, m, 2149307684u);
                c.S0 = (ps.ReadU32(c.S0));
            } while (c.S0 != 0u);
        }
        c.S0 = (ps.ReadU32(c.S2 + 132u));
        c.V0 = ps.ReadU16(c.S0 + 10u);
        c.V1 = ps.ReadU16(c.S0 + 8u);
        c.V0 = c.V0 + 2u;
        ps.WriteU16(c.S0 + 10u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S0 + 34u);
        c.V1 = c.V1 - 2u;
        ps.WriteU16(c.S0 + 8u, (ushort)(c.V1));
        c.V1 = ps.ReadU16(c.S0 + 32u);
        c.A0 = ((uint)(short)ps.ReadU16(c.S0 + 10u));
        c.V0 = c.V0 - 2u;
        ps.WriteU16(c.S0 + 34u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 46u, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S0 + 20u);
        c.V1 = c.V1 - 2u;
        ps.WriteU16(c.S0 + 32u, (ushort)(c.V1));
        c.V1 = ((uint)(short)ps.ReadU16(c.S0 + 34u));
        c.V0 = c.V0 + 2u;
        ps.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = ps.ReadU16(c.S0 + 44u);
        // When the signed 34 value drops below the 10 value, the entity is destroyed. If label 2
        // left 153 and 201, the gap of 48 closes by 4 a call, and the 13th call (179 against 175)
        // ends it.
        c.V1 = (((int)(c.V1) < (int)(c.A0) ? 1u : 0u));
        c.V0 = c.V0 + 2u;
        if (c.V1 == 0u)
        {
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto BKEntityStageNamePopup_rcat_15;
        }
        ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        // Destroying the entity skips the printing and goes straight to the register restore.
        BKEntityStageNamePopup_rcat_14:
        c.A0 = c.S2;
        c.RA = 2149311268u;
        DestroyEntity_rcat(c, m);
        goto BKEntityStageNamePopup_rcat_16;
        // Step and then substep are passed in A1 to SoTN_main.FntPrint, each with its own fixed
        // address in A0.
        BKEntityStageNamePopup_rcat_15:
        c.A1 = ps.ReadU16(c.S2 + 44u);
        c.A0 = (2149253120u) - 2148u;
        c.RA = 2149311296u;
        SoTN_main.FntPrint(c, m);
        c.A1 = ps.ReadU16(c.S2 + 46u);
        c.A0 = (2149253120u) - 2132u;
        c.RA = 2149311316u;
        SoTN_main.FntPrint(c, m);
        // Restores the saved words stored in the prologue and releases the 168-byte frame.
        BKEntityStageNamePopup_rcat_16:
        c.RA = ps.ReadU32(c.SP + 164u);
        c.S4 = ps.ReadU32(c.SP + 160u);
        c.S3 = ps.ReadU32(c.SP + 156u);
        c.S2 = ps.ReadU32(c.SP + 152u);
        c.S1 = ps.ReadU32(c.SP + 148u);
        c.S0 = ps.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;
    }
}
