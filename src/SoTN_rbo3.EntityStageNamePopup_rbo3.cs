/*
 * Each call advances a popup entity whose pointer arrives in A0 and stays in S2, using a two-level
 * state machine kept in the entity: a step at +44 and a substep at +46. Step 0 fills a run of
 * 52-byte nodes linked through their first word, step 1 dispatches the current substep through a
 * table of target values, step 2 counts a timer down, and step 3 runs the disappearing substeps
 * until the entity is destroyed. The local functions share the CpuContext registers with the body,
 * so loop counters, the current node in S0 and values set earlier in the body (A0, A1, A2) carry
 * meaning between them. Entity fields from +124 to +146 hold node pointers, a countdown and two
 * 16-bit shade levels that later substeps read back. When the entity survives the call, its step
 * and substep are passed to FntPrint.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo3
{
    /// <summary>
    /// Saves RA and S0–S4, selects work by the step at +44, then either destroys the entity or
    /// prints its step and substep, and finally restores the saved registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_rbo3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 168-byte stack frame holds RA at +164 and S0–S4 at +144..+160; the restore at the
        // end reads the same slots, so these offsets must stay paired with it.
        c.SP = c.SP - 168u;
        mem.WriteU32(c.SP + 152u, c.S2);
        // S2 keeps the entity pointer for the whole call, and every local function reaches entity
        // fields through it.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 164u, c.RA);
        mem.WriteU32(c.SP + 160u, c.S4);
        mem.WriteU32(c.SP + 156u, c.S3);
        mem.WriteU32(c.SP + 148u, c.S1);
        mem.WriteU32(c.SP + 144u, c.S0);
        c.A0 = mem.ReadU16(c.S2 + 44u);
        // A2 = 1 is still relied on later: RunDisappearing compares the substep against A2 to pick
        // ScatterName.
        c.A2 = 1u;

        // A step above 3 leaves both flags false, so only the printing runs.
        bool destroy = false;
        bool appearing = false;
        if (c.A0 == c.A2)
        {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            appearing = true;
        }
        else
        {
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0u)
            {
                // A1 = 2 stays live into RunDisappearing, which compares the substep against it to
                // pick Dissolve.
                c.A1 = 2u;
                if (c.A0 == c.A1)
                {
                    c.V0 = 3u;
                    CountDownDisplay();
                }
                else
                {
                    c.V0 = 3u;
                    // When this matches, A0 still holds the step value 3, which RunDisappearing
                    // uses as the substep value that selects CloseWindow.
                    if (c.A0 == c.V0)
                    {
                        destroy = RunDisappearing();
                    }
                }
            }
            else
            {
                c.A1 = 2u;
                // Step 0 fills the nodes and, if that succeeds, falls through to the appearing
                // dispatch in the same call instead of waiting for the next one.
                if (c.A0 == 0u)
                {
                    destroy = SpawnPopup();
                    appearing = !destroy;
                }
            }
        }

        if (appearing)
        {
            // Substeps 5 and up run nothing here; values 0 to 4 index a table of four-byte
            // entries, e.g. substep 3 reads the word at base + 4168 + 12.
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 4168u);
                // Known target values run the matching local function in place; any other value is
                // handed to Dispatcher.Call with the loaded address.
                switch (c.V0)
                {
                    case 2149174932u:
                        WaitBeforeOpening();
                        break;
                    case 2149175012u:
                        OpenWindow();
                        break;
                    case 2149175164u:
                        BrightenGlow();
                        break;
                    case 2149175308u:
                        CrossfadeToName();
                        break;
                    case 2149175684u:
                        FinishAppearing();
                        break;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
        }

        if (destroy)
        {
            // DestroyEntity_rbo3 receives the entity pointer in A0, and the print branch is
            // skipped for it.
            c.A0 = c.S2;
            c.RA = 2149176672u;
            DestroyEntity_rbo3(c, m);
        }
        else
        {
            // FntPrint is called twice with a fixed address in A0 and a value in A1: first the
            // step from +44, then the substep from +46.
            c.A1 = mem.ReadU16(c.S2 + 44u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 4136u;
            c.RA = 2149176700u;
            SoTN_main.FntPrint(c, m);
            c.A1 = mem.ReadU16(c.S2 + 46u);
            c.A0 = 2149122048u;
            c.A0 = c.A0 + 4152u;
            c.RA = 2149176720u;
            SoTN_main.FntPrint(c, m);
        }
        // Restores RA and S0–S4 from the slots written at entry and releases the 168 bytes, so the
        // caller gets its S registers back unchanged.
        c.RA = mem.ReadU32(c.SP + 164u);
        c.S4 = mem.ReadU32(c.SP + 160u);
        c.S3 = mem.ReadU32(c.SP + 156u);
        c.S2 = mem.ReadU32(c.SP + 152u);
        c.S1 = mem.ReadU32(c.SP + 148u);
        c.S0 = mem.ReadU32(c.SP + 144u);
        c.SP = c.SP + 168u;

        // Writes one byte value into the first three bytes of each of the four 12-byte groups at
        // +4, +16, +28 and +40 of the node in S0, so all twelve bytes end up equal; only the low
        // byte of shade is kept.
        void ShadeQuad(uint shade)
        {
            mem.WriteU8(c.S0 + 42u, (byte)shade);
            mem.WriteU8(c.S0 + 41u, (byte)shade);
            mem.WriteU8(c.S0 + 40u, (byte)shade);
            mem.WriteU8(c.S0 + 30u, (byte)shade);
            mem.WriteU8(c.S0 + 29u, (byte)shade);
            mem.WriteU8(c.S0 + 28u, (byte)shade);
            mem.WriteU8(c.S0 + 18u, (byte)shade);
            mem.WriteU8(c.S0 + 17u, (byte)shade);
            mem.WriteU8(c.S0 + 16u, (byte)shade);
            mem.WriteU8(c.S0 + 6u, (byte)shade);
            mem.WriteU8(c.S0 + 5u, (byte)shade);
            mem.WriteU8(c.S0 + 4u, (byte)shade);
        }

        // Returns true when the entity should be destroyed instead of shown: a nonzero word at one
        // fixed address, a nonzero byte at another (the byte FinishAppearing sets to 1), or a
        // failed node request. Otherwise it fills 87 nodes in chain order, 4 from the +124 head, 2
        // kept at +136, 1 at +132 and 80 from +140, sets +128 to 32 and returns false.
        bool SpawnPopup()
        {
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 30996u);
            if (c.V0 != 0u)
            {
                return true;
            }
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU8(c.V0 - 16914u);
            if (c.V0 != 0u)
            {
                return true;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1092u;
            c.RA = 2149173704u;
            InitializeEntity_rbo3(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 87u;
            c.RA = 2149173728u;
            // The callee address is read from a word at a fixed address, with A0 = 4 and A1 = 87,
            // the same count of nodes filled below; the result is sign-extended from 16 bits, and
            // -1 makes SpawnPopup return true.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                return true;
            }
            // Multiplies the index by 52 with shifts and adds: a*2 + a = 3a, shifted by 2 gives
            // 12a, plus a gives 13a, shifted by 2 gives 52a; index 3 gives 156, added to the array
            // base to reach the first node.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S2 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100 and the first node to +124; bit 0x800000 is set in the word
            // at +52 whether or not the node pointer is zero.
            mem.WriteU32(c.S2 + 100u, c.A0);
            mem.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S2 + 52u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = 8u;
                // Follows the next pointer at offset 0 of each node until a zero pointer, setting
                // the 16-bit field at +50 of every node to 8.
                do
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
            c.S0 = mem.ReadU32(c.S2 + 124u);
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
            // Two passes (S1 = 0 and 1), each filling two consecutive nodes, so four nodes from
            // the +124 head; the first of each pair gets 12 and 128 in the slots at +8/+32 and
            // +20/+44, the second 128 and 244, both with 157 and 197 at +10/+22 and +34/+46.
            while (true)
            {
                Interrupts.Poll(c, m);
                // V0 becomes 192 minus the pass number, so +38 gets 192 in the first pair and 191
                // in the second; V0 is reset to 192 at the loop bottom for this subtraction.
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.T4 = 124u;
                c.T6 = 64u;
                c.T3 = 104u;
                mem.WriteU16(c.S0 + 26u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 14u, (ushort)c.T7);
                mem.WriteU8(c.S0 + 36u, (byte)c.T2);
                mem.WriteU8(c.S0 + 12u, (byte)c.T2);
                mem.WriteU8(c.S0 + 48u, (byte)c.T1);
                mem.WriteU8(c.S0 + 24u, (byte)c.T1);
                mem.WriteU8(c.S0 + 25u, (byte)0);
                mem.WriteU8(c.S0 + 13u, (byte)0);
                mem.WriteU8(c.S0 + 49u, (byte)c.T0);
                mem.WriteU8(c.S0 + 37u, (byte)c.T0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.A3);
                mem.WriteU16(c.S0 + 32u, (ushort)c.A3);
                mem.WriteU16(c.S0 + 10u, (ushort)c.A2);
                mem.WriteU16(c.S0 + 22u, (ushort)c.A2);
                mem.WriteU16(c.S0 + 20u, (ushort)c.A1);
                mem.WriteU16(c.S0 + 44u, (ushort)c.A1);
                mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                c.T5 = 244u;
                mem.WriteU16(c.S0 + 26u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 14u, (ushort)c.T7);
                mem.WriteU8(c.S0 + 36u, (byte)c.V1);
                mem.WriteU8(c.S0 + 12u, (byte)c.V1);
                mem.WriteU8(c.S0 + 48u, (byte)c.T4);
                mem.WriteU8(c.S0 + 24u, (byte)c.T4);
                mem.WriteU8(c.S0 + 25u, (byte)c.T6);
                mem.WriteU8(c.S0 + 13u, (byte)c.T6);
                mem.WriteU8(c.S0 + 49u, (byte)c.T3);
                mem.WriteU8(c.S0 + 37u, (byte)c.T3);
                mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
                mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
                mem.WriteU16(c.S0 + 10u, (ushort)c.A2);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // The test uses S1 after its increment, so the loop stops after the pass with S1 =
                // 1.
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                mem.WriteU16(c.S0 + 22u, (ushort)c.A2);
                mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
                mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
                mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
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
            // The fifth node is kept at +136 and filled like the pairs above but with 413 at +14
            // and 191 at +38; the T3, T4, T5 and T6 values used for it are still those set inside
            // the loop.
            mem.WriteU32(c.S2 + 136u, c.S0);
            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 120u;
            c.T1 = 40u;
            c.A1 = 12u;
            c.A0 = 157u;
            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 128u;
            c.V1 = 197u;
            c.T0 = 191u;
            c.A3 = 8u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
            mem.WriteU16(c.S0 + 14u, (ushort)c.A2);
            mem.WriteU8(c.S0 + 25u, (byte)0);
            mem.WriteU8(c.S0 + 13u, (byte)0);
            mem.WriteU8(c.S0 + 49u, (byte)c.T1);
            mem.WriteU8(c.S0 + 37u, (byte)c.T1);
            mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = mem.ReadU32(c.S0);
            c.T7 = 12u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.A2);
            c.A2 = 8u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.T2);
            mem.WriteU8(c.S0 + 36u, (byte)c.A2);
            mem.WriteU8(c.S0 + 12u, (byte)c.A2);
            mem.WriteU8(c.S0 + 48u, (byte)c.T4);
            mem.WriteU8(c.S0 + 24u, (byte)c.T4);
            mem.WriteU8(c.S0 + 25u, (byte)c.T6);
            mem.WriteU8(c.S0 + 13u, (byte)c.T6);
            mem.WriteU8(c.S0 + 49u, (byte)c.T3);
            mem.WriteU8(c.S0 + 37u, (byte)c.T3);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 38u, (ushort)c.T0);
            mem.WriteU16(c.S0 + 50u, (ushort)c.A3);
            c.S0 = mem.ReadU32(c.S0);
            c.S3 = 128u;
            // The seventh node is kept at +132; V1 and A0 read back the bytes just written at +12
            // and +24, so +36 gets 0 and +48 gets 64.
            mem.WriteU32(c.S2 + 132u, c.S0);
            mem.WriteU8(c.S0 + 12u, (byte)0);
            c.V1 = mem.ReadU8(c.S0 + 12u);
            c.A3 = 4u;
            mem.WriteU8(c.S0 + 24u, (byte)c.T6);
            c.A0 = mem.ReadU8(c.S0 + 24u);
            c.V0 = 3u;
            mem.WriteU8(c.S0 + 7u, (byte)c.V0);
            c.V0 = 26u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 351u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = 155u;
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 199u;
            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU16(c.S0 + 8u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 32u, (ushort)c.A1);
            mem.WriteU16(c.S0 + 20u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 44u, (ushort)c.T5);
            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
            mem.WriteU8(c.S0 + 5u, (byte)c.T1);
            mem.WriteU8(c.S0 + 36u, (byte)c.V1);
            mem.WriteU8(c.S0 + 48u, (byte)c.A0);
            mem.WriteU8(c.S0 + 6u, (byte)0);
            // The word at +4, including the 3 written at +7, is copied to +16, and the word at +28
            // (8, 0, 56) is copied to +40.
            c.V1 = mem.ReadU32(c.S0 + 4u);
            c.V0 = 56u;
            mem.WriteU8(c.S0 + 28u, (byte)c.A2);
            mem.WriteU8(c.S0 + 29u, (byte)0);
            mem.WriteU8(c.S0 + 30u, (byte)c.V0);
            c.A0 = mem.ReadU32(c.S0 + 28u);
            c.V0 = 176u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 29u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            mem.WriteU32(c.S0 + 16u, c.V1);
            mem.WriteU32(c.S0 + 40u, c.A0);
            c.S0 = mem.ReadU32(c.S0);
            c.A2 = 120u;
            // The eighth node onward is the run kept at +140: the two loops below fill 40 nodes
            // each, 80 in all.
            mem.WriteU32(c.S2 + 140u, c.S0);
            c.V1 = c.S1 + 157u;
            // Node i (S1 = i before the increment) gets 157+i at +10/+22 and 158+i at +34/+46, i
            // at +13/+25 and i+1 at +37/+49, and 12 and 128 in the +8/+32 and +20/+44 slots; the
            // bytes 120, 120, 168 written at +4..+6 are read back as a word and copied to +16, +28
            // and +40.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.S1;
                mem.WriteU8(c.S0 + 49u, (byte)c.V0);
                mem.WriteU8(c.S0 + 37u, (byte)c.V0);
                c.V0 = 168u;
                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                mem.WriteU8(c.S0 + 4u, (byte)c.A2);
                mem.WriteU8(c.S0 + 5u, (byte)c.A2);
                mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU8(c.S0 + 25u, (byte)c.A1);
                mem.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                // The increment is already done, so the last pass is S1 = 39, giving 40 nodes.
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                mem.WriteU16(c.S0 + 26u, (ushort)c.T8);
                mem.WriteU16(c.S0 + 14u, (ushort)c.S4);
                mem.WriteU16(c.S0 + 8u, (ushort)c.T7);
                mem.WriteU16(c.S0 + 32u, (ushort)c.T7);
                mem.WriteU16(c.S0 + 20u, (ushort)c.S3);
                mem.WriteU16(c.S0 + 44u, (ushort)c.S3);
                mem.WriteU8(c.S0 + 12u, (byte)c.A3);
                mem.WriteU8(c.S0 + 36u, (byte)c.A3);
                mem.WriteU8(c.S0 + 48u, (byte)c.A2);
                mem.WriteU8(c.S0 + 24u, (byte)c.A2);
                mem.WriteU16(c.S0 + 50u, (ushort)c.T7);
                mem.WriteU32(c.S0 + 16u, c.V1);
                mem.WriteU32(c.S0 + 28u, c.A0);
                mem.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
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
            c.V1 = c.S1 + 157u;
            // The second run of 40 uses the same +10/+22 and +34/+46 values but 128 and 244
            // across, with 64+i and 65+i in the byte pairs at +13/+25 and +37/+49 and 12 at +50.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S1 + 158u;
                c.A1 = c.S1 + 64u;
                c.V0 = 415u;
                mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 168u;
                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                mem.WriteU8(c.S0 + 4u, (byte)c.A3);
                mem.WriteU8(c.S0 + 5u, (byte)c.A3);
                mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A2 = c.S1 + 65u;
                mem.WriteU16(c.S0 + 34u, (ushort)c.A0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.A0);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                mem.WriteU8(c.S0 + 25u, (byte)c.A1);
                mem.WriteU8(c.S0 + 13u, (byte)c.A1);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                c.V0 = 192u;
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.V0 = 12u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 40 ? 1 : 0);
                mem.WriteU16(c.S0 + 26u, (ushort)c.T4);
                mem.WriteU16(c.S0 + 8u, (ushort)c.T3);
                mem.WriteU16(c.S0 + 32u, (ushort)c.T3);
                mem.WriteU16(c.S0 + 20u, (ushort)c.T2);
                mem.WriteU16(c.S0 + 44u, (ushort)c.T2);
                mem.WriteU8(c.S0 + 12u, (byte)c.T1);
                mem.WriteU8(c.S0 + 36u, (byte)c.T1);
                mem.WriteU8(c.S0 + 48u, (byte)c.T0);
                mem.WriteU8(c.S0 + 24u, (byte)c.T0);
                mem.WriteU8(c.S0 + 49u, (byte)c.A2);
                mem.WriteU8(c.S0 + 37u, (byte)c.A2);
                mem.WriteU32(c.S0 + 16u, c.V1);
                mem.WriteU32(c.S0 + 28u, c.A0);
                mem.WriteU32(c.S0 + 40u, c.A1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V1 = c.S1 + 157u;
            }
            c.V1 = c.S1 + 157u;
            c.V0 = 32u;
            // WaitBeforeOpening counts this 32 down before doing its work.
            mem.WriteU32(c.S2 + 128u, c.V0);
            return false;
        }

        // While +128 is nonzero it is decremented and nothing else happens; the call that finds
        // zero sets the +132 node's +8, +20, +32, +44 to 128 and +10, +22, +34, +46 to 177, +50 to
        // 21, and advances the substep, so with 32 from SpawnPopup that is the 33rd call.
        void WaitBeforeOpening()
        {
            c.V0 = mem.ReadU32(c.S2 + 128u);
            if (c.V0 != 0u)
            {
                c.V0 = c.V0 - 1u;
                mem.WriteU32(c.S2 + 128u, c.V0);
                return;
            }
            c.V0 = c.V0 - 1u;
            c.S0 = mem.ReadU32(c.S2 + 132u);
            c.V0 = 128u;
            mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 177u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = 21u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // Each call moves the +132 node outward one step per axis: +10/+22 down by 4 and +34/+46
        // up by 4 while +10 is at least 156, and +8/+32 down by 8 and +20/+44 up by 8 while +8 is
        // at least 13. A0 records whether either moved, and only a call that moves neither clears
        // +128, +144, +146 and advances. From 177 the first pair stops after 6 moves at 153/201;
        // from 128 the second stops after 15 at 8/248, so the 16th call advances.
        void OpenWindow()
        {
            c.S0 = mem.ReadU32(c.S2 + 132u);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
            c.A0 = 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
                c.V0 = mem.ReadU16(c.S0 + 34u);
                c.V1 = c.V1 - 4u;
                mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8u);
            c.V1 = c.V0;
            c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 & 255u;
            }
            else
            {
                c.V0 = c.A0 & 255u;
                c.A0 = c.A0 | 1u;
                c.V0 = mem.ReadU16(c.S0 + 20u);
                c.V1 = c.V1 - 8u;
                mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
                c.V0 = c.V0 + 8u;
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = c.A0 & 255u;
            }
            if (c.V0 != 0u)
            {
                return;
            }
            c.V0 = mem.ReadU16(c.S2 + 46u);
            mem.WriteU32(c.S2 + 128u, 0u);
            mem.WriteU16(c.S2 + 144u, (ushort)0);
            mem.WriteU16(c.S2 + 146u, (ushort)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // Raises +144 by 3 per call and applies its low byte to the two nodes from +136, writing
        // 117 at +50 of each. The substep advances on the call where the level reaches 128 or
        // more, and that call still shades: from 0 the level runs 3, 6, ..., 126, 129, so the 43rd
        // call advances with 129.
        void BrightenGlow()
        {
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 + 3u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            c.S1 = 0u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.S0 = mem.ReadU32(c.S2 + 136u);
            c.V1 = 117u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S2 + 144u);
                c.S1 = c.S1 + 1u;
                ShadeQuad(c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            }
        }

        // Lowers +144 by 2, clamped at 0, and shades the +136 pair with it using 53 at +50; then
        // +146 becomes 128 minus +144 while +144 is above zero, or +146 plus 4 once +144 is zero.
        // When +146 reaches 128 or more it is clamped to 128 and the substep advances. From 129
        // the first call gives 127 and 1; +144 = 29 gives +146 = 99.
        void CrossfadeToName()
        {
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 2u;
            mem.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = 0u;
            if ((int)c.V0 < 0)
            {
                mem.WriteU16(c.S2 + 144u, (ushort)0);
            }
            c.S0 = mem.ReadU32(c.S2 + 136u);
            c.V1 = 53u;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 144u);
                c.S1 = c.S1 + 1u;
                ShadeQuad(c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0u);
            // The level is read back signed after the clamp, so the zero test sees 0 rather than a
            // negative value.
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144u);
            c.V1 = c.V0;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 146u);
                c.V0 = c.V0 + 4u;
            }
            else
            {
                c.V0 = 128u;
                c.V0 = c.V0 - c.V1;
            }
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146u);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            c.S1 = 0u;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 46u);
                c.V1 = 128u;
                mem.WriteU16(c.S2 + 146u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // The first two nodes of the +124 chain take 53 at +50 and the next two take 21, all
            // shaded with the low byte of +146; the second loop continues from the node where the
            // first stopped because both use S0.
            c.S0 = mem.ReadU32(c.S2 + 124u);
            c.V1 = 53u;
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                ShadeQuad(c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0u);
            c.S1 = 0u;
            c.V1 = 21u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                ShadeQuad(c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
            }
        }

        // Sets +50 of the first +136 node to 8, starts the +128 countdown at 64, moves to step 2
        // with substep 0, and writes 1 to the byte SpawnPopup checks, so later calls in step 0
        // return true at once.
        void FinishAppearing()
        {
            c.S0 = mem.ReadU32(c.S2 + 136u);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = 64u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)0);
            c.At = 2147745792u;
            mem.WriteU8(c.At - 16914u, (byte)c.V0);
        }

        // Decrements +128 each call and, when it reaches zero, moves to step 3 with substep 0;
        // from 64 that is the 64th call.
        void CountDownDisplay()
        {
            c.V0 = mem.ReadU32(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            if (c.V0 != 0u)
            {
                return;
            }
            c.V0 = 3u;
            mem.WriteU16(c.S2 + 46u, (ushort)0);
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }

        // Picks the disappearing substep using values the body left in registers: A2 = 1, A1 = 2
        // and A0 = the step, 3. Substep 0 runs DimName, 1 ScatterName, 2 Dissolve, 3 CloseWindow,
        // any other value nothing; only CloseWindow's result can destroy the entity.
        bool RunDisappearing()
        {
            c.V1 = mem.ReadU16(c.S2 + 46u);
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V1 == c.A2)
            {
                ScatterName();
                return false;
            }
            if (c.V0 != 0u)
            {
                // DimName's loop counts S1 from this zero, which limits it to two nodes.
                c.S1 = 0u;
                if (c.V1 == 0u)
                {
                    DimName();
                }
                return false;
            }
            if (c.V1 == c.A1)
            {
                Dissolve();
                return false;
            }
            if (c.V1 != c.A0)
            {
                return false;
            }
            return CloseWindow();
        }

        // Skips the first two nodes of the +124 chain and shades the next two with +146, writing
        // 21 at +50, then lowers +146 by 4. The shade uses the value before the decrement; once
        // the result goes negative +146 is set to 0 and the substep advances, so from 128 that
        // happens on the 33rd call.
        void DimName()
        {
            c.S0 = mem.ReadU32(c.S2 + 124u);
            c.S0 = mem.ReadU32(c.S0);
            c.V1 = 21u;
            c.S0 = mem.ReadU32(c.S0);
            do
            {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S2 + 146u);
                c.S1 = c.S1 + 1u;
                ShadeQuad(c.V0);
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.V0 != 0u);
            c.V0 = mem.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 4u;
            mem.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0)
            {
                return;
            }
            c.V0 = mem.ReadU16(c.S2 + 46u);
            mem.WriteU16(c.S2 + 146u, (ushort)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // Writes 8 at +50 of the first four +124 nodes (S1 runs 1 to 4), then fills the 80 nodes
        // from +140 in four runs of 20, ascending and descending in turn, each run resuming at the
        // node where the last stopped. Finally +128 gets 112 for Dissolve's countdown and the
        // substep advances.
        void ScatterName()
        {
            c.S0 = mem.ReadU32(c.S2 + 124u);
            c.S1 = 0u;
            c.V1 = 8u;
            c.S1 = c.S1 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S0 = mem.ReadU32(c.S2 + 140u);
            c.S1 = 0u;
            c.S3 = 128u;
            c.S4 = 53u;
            c.A1 = c.S1 << 2;
            ScatterSparksAscending(2149176080u);
            c.A1 = c.S1 << 2;
            c.S1 = 0u;
            c.S3 = 128u;
            c.V0 = 20u;
            ScatterSparksDescending(2149176184u);
            c.V0 = 20u;
            c.S1 = 0u;
            c.S3 = 128u;
            c.S4 = 53u;
            c.A1 = c.S1 << 2;
            ScatterSparksAscending(2149176284u);
            c.A1 = c.S1 << 2;
            c.S1 = 0u;
            c.S3 = 128u;
            c.V0 = 20u;
            ScatterSparksDescending(2149176388u);
            c.V0 = 20u;
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V1 = 112u;
            mem.WriteU32(c.S2 + 128u, c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // For each node the bytes at +4..+6 get S3 and the word at +4 is copied to +16, +28 and
        // +40; byte +19, the top byte of the first copy, is then set to 4 times the node's index
        // in the run (0, 4, ..., 76), byte +31 to the Random_rbo3 result masked to 0..3, byte +43
        // to 0 and +50 to S4. A1 is recomputed after the call, and the loop state stays in S0, S1,
        // S3 and S4.
        void ScatterSparksAscending(uint returnAddress)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU8(c.S0 + 4u, (byte)c.S3);
                mem.WriteU8(c.S0 + 5u, (byte)c.S3);
                mem.WriteU8(c.S0 + 6u, (byte)c.S3);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                c.S1 = c.S1 + 1u;
                mem.WriteU32(c.S0 + 16u, c.V0);
                mem.WriteU32(c.S0 + 28u, c.V1);
                mem.WriteU32(c.S0 + 40u, c.A0);
                mem.WriteU8(c.S0 + 19u, (byte)c.A1);
                c.RA = returnAddress;
                Random_rbo3(c, m);
                c.V0 = c.V0 & 3u;
                mem.WriteU8(c.S0 + 31u, (byte)c.V0);
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                mem.WriteU8(c.S0 + 43u, (byte)0);
                mem.WriteU16(c.S0 + 50u, (ushort)c.S4);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.S1 << 2;
            }
        }

        // Same fill as the ascending run, but byte +19 gets the low byte of -(20 - i) * 4, which
        // runs -80, -76, ..., -4 (stored as 176..252), and +50 is always 53. V0 must hold 20 on
        // entry and is reset to 20 before each next pass, because the Random_rbo3 result replaces
        // it.
        void ScatterSparksDescending(uint returnAddress)
        {
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 - c.S1;
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 << 2;
                mem.WriteU8(c.S0 + 4u, (byte)c.S3);
                mem.WriteU8(c.S0 + 5u, (byte)c.S3);
                mem.WriteU8(c.S0 + 6u, (byte)c.S3);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                c.A1 = mem.ReadU32(c.S0 + 4u);
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S0 + 16u, c.V1);
                mem.WriteU32(c.S0 + 28u, c.A0);
                mem.WriteU32(c.S0 + 40u, c.A1);
                mem.WriteU8(c.S0 + 19u, (byte)c.V0);
                c.RA = returnAddress;
                Random_rbo3(c, m);
                c.V0 = c.V0 & 3u;
                mem.WriteU8(c.S0 + 31u, (byte)c.V0);
                c.V0 = 53u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
                mem.WriteU8(c.S0 + 43u, (byte)0);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = 20u;
            }
        }

        // Follows the chain from the +140 node until a zero next pointer, calling
        // StageNamePopupDissolver_rbo3 on each node with its address in A0; nothing runs when +140
        // is zero.
        void DissolveSparks(uint returnAddress)
        {
            c.S0 = mem.ReadU32(c.S2 + 140u);
            if (c.S0 != 0u)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = returnAddress;
                    StageNamePopupDissolver_rbo3(c, m);
                    c.S0 = mem.ReadU32(c.S0);
                } while (c.S0 != 0u);
            }
        }

        // Runs the dissolver over the chain every call and counts +128 down; with 112 from
        // ScatterName the substep advances on the 112th call.
        void Dissolve()
        {
            DissolveSparks(2149176464u);
            c.V0 = mem.ReadU32(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            if (c.V0 != 0u)
            {
                return;
            }
            c.V0 = mem.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
        }

        // Runs the dissolver, then moves the +132 node by 2 per call: +10/+22 up and +34/+46 down,
        // while +8/+32 go down and +20/+44 go up. It returns true, destroying the entity, once the
        // signed value at +34 is below the one at +10; from 153 and 201 they meet at 177 after 12
        // calls and cross on the 13th.
        bool CloseWindow()
        {
            DissolveSparks(2149176544u);
            c.S0 = mem.ReadU32(c.S2 + 132u);
            c.V0 = mem.ReadU16(c.S0 + 10u);
            c.V1 = mem.ReadU16(c.S0 + 8u);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 2u;
            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 32u);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - 2u;
            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 20u);
            c.V1 = c.V1 - 2u;
            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34u);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            c.V0 = c.V0 + 2u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            return c.V1 != 0u;
        }
    }
}
