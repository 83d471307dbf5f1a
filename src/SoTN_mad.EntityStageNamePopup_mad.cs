/*
 * Runs a per-call state machine for the entity at A0 that builds a chain of 52-byte records and
 * then, over later calls, moves, widens, fades and shrinks their coordinates until the entity
 * destroys itself. The halfword at entity+44 selects the step (0, 1, 32 or 18), and for step 1 the
 * halfword at entity+46 selects a substep through a five-entry jump table. Step 0 gets a record
 * index from a function pointer and caches record addresses at entity+124, +136 and +132, which
 * every later step reads instead of walking the chain again. A global byte ties instances
 * together: step 0 destroys the entity when that byte is nonzero, and the end of step 32 sets it
 * to 1. Each call advances the animation by one increment and returns, so the pace follows how
 * often the caller runs it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_mad
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityStageNamePopup_mad(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = (uint)(c.SP - 272u);
            ram.WriteU32((uint)(c.SP + 260u), c.S1);
            c.S1 = c.A0;
            ram.WriteU32((uint)(c.SP + 264u), c.RA);
            ram.WriteU32((uint)(c.SP + 256u), c.S0);
            // Reads the step halfword, which picks the branch: 1 goes to the substep table, 0 to
            // setup, 18 and 32 to their own blocks, and any other value returns with no work done.
            c.V1 = ram.ReadU16((uint)(c.S1 + 44u));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u)
                        goto LA_8013510C;
                }
                else
                {
                    // Step 18 presets V0 to 32 on its way to LA_80135020, and step 32 goes to
                    // LA_80135138. Other step values at 2 or above leave with nothing changed.
                    c.V0 = 18u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 32u;
                        goto LA_80135020;
                    }
                    c.V0 = 32u;
                    if (c.V1 != c.V0)
                        goto LA_8013510C;
                    goto LA_80135138;
                }
                // Step 0 first checks the global byte that step 32 sets to 1. If it is nonzero,
                // the entity is destroyed at once rather than set up a second time.
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU8((uint)(c.V0 - 16866u));
                if (c.V0 != 0u)
                    goto LA_801350F0;
                // InitializeEntity_mad receives a fixed table address in A0. The entity's own
                // fields are written only after this call, so the call cannot overwrite them.
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1312);
                c.RA = 2149153808u;
                InitializeEntity_mad(c, m);
                c.A0 = 4u;
                ram.WriteU8((uint)(c.S1 + 140u), (byte)0);
                c.V0 = 2147745792u;
                // Calls through a function pointer held in a global, with A0=4 and A1=181. Only
                // the low 16 bits of the result are used, sign-extended, so a return of 0xFFFF
                // counts as -1.
                c.V0 = ram.ReadU32((uint)(c.V0 - 14668u));
                c.A1 = 181u;
                c.RA = 2149153836u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 sends the entity to DestroyEntity_mad. Any other value is a
                // record index.
                if (c.A0 != c.V0)
                {
                    // Computes the index times 52 with shifts and adds: a, 3a, 12a, 13a, then 52a.
                    // For example, index 3 gives 156, which is added to the record array base.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = (uint)(c.V1 + 27292u);
                    c.S0 = (uint)(c.V0 + c.V1);
                    c.A2 = 0u;
                    c.T5 = 64u;
                    c.T4 = 157u;
                    c.T3 = 196u;
                    c.T2 = 128u;
                    c.T1 = 39u;
                    c.T0 = 120u;
                    c.A3 = 192u;
                    // Stores the index at entity+100 and the first record's address at entity+124,
                    // and sets bit 23 (0x800000) in the flag word at entity+52 while leaving the
                    // other bits as they were.
                    c.V0 = ram.ReadU32((uint)(c.S1 + 52u));
                    c.V1 = 8388608u;
                    ram.WriteU32((uint)(c.S1 + 100u), c.A0);
                    ram.WriteU32((uint)(c.S1 + 124u), c.S0);
                    c.V0 = c.V0 | c.V1;
                    ram.WriteU32((uint)(c.S1 + 52u), c.V0);
                    // Fills the first two records in the chain, following the link word at offset
                    // 0 of each record. A2 counts 0 and 1 and changes a few fields on the second
                    // pass.
                    c.V0 = 17u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        ram.WriteU16((uint)(c.S0 + 26u), (ushort)c.V0);
                        c.V0 = 415u;
                        if (c.A2 == 0u)
                        {
                            ram.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                        }
                        else
                        {
                            // On the second record, 415 is written and then replaced by 413, so
                            // only 413 stays at +14.
                            ram.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                            c.V0 = 413u;
                            ram.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                        }
                        c.V0 = 168u;
                        // Both records get the same coordinate box: halfword pairs +8/+10 and
                        // +32/+34 hold 64, while +20/+22 and +44/+46 hold 192 and 196 (the y
                        // values +10/+22 are 157 and +34/+46 are 196).
                        ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.T5);
                        ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.T5);
                        ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.T4);
                        ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.T4);
                        ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.A3);
                        ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.A3);
                        ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.T3);
                        ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.T3);
                        ram.WriteU8((uint)(c.S0 + 12u), (byte)0);
                        ram.WriteU8((uint)(c.S0 + 36u), (byte)0);
                        ram.WriteU8((uint)(c.S0 + 25u), (byte)0);
                        ram.WriteU8((uint)(c.S0 + 13u), (byte)0);
                        ram.WriteU8((uint)(c.S0 + 48u), (byte)c.T2);
                        ram.WriteU8((uint)(c.S0 + 24u), (byte)c.T2);
                        ram.WriteU8((uint)(c.S0 + 49u), (byte)c.T1);
                        ram.WriteU8((uint)(c.S0 + 37u), (byte)c.T1);
                        ram.WriteU8((uint)(c.S0 + 4u), (byte)c.T0);
                        ram.WriteU8((uint)(c.S0 + 5u), (byte)c.T0);
                        if (c.A2 == 0u)
                        {
                            ram.WriteU8((uint)(c.S0 + 6u), (byte)c.V0);
                        }
                        else
                        {
                            // For the second record, the three bytes at +4..+6 are all cleared, so
                            // the word copied next from +4 is zero in its low three bytes.
                            ram.WriteU8((uint)(c.S0 + 6u), (byte)c.V0);
                            ram.WriteU8((uint)(c.S0 + 5u), (byte)0);
                            ram.WriteU8((uint)(c.S0 + 6u), (byte)0);
                            ram.WriteU8((uint)(c.S0 + 4u), (byte)0);
                        }
                        // The word at +4 is read once per target and copied to +16, +28 and +40,
                        // so those four words end up equal. The halfword at +38 becomes 192 for
                        // the first record and 191 for the second.
                        c.V1 = ram.ReadU32((uint)(c.S0 + 4u));
                        c.A0 = ram.ReadU32((uint)(c.S0 + 4u));
                        c.A1 = ram.ReadU32((uint)(c.S0 + 4u));
                        c.V0 = c.A3 - c.A2;
                        ram.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                        c.V0 = 4u;
                        ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                        ram.WriteU32((uint)(c.S0 + 16u), c.V1);
                        ram.WriteU32((uint)(c.S0 + 28u), c.A0);
                        if (c.A2 == 0u)
                        {
                            ram.WriteU32((uint)(c.S0 + 40u), c.A1);
                        }
                        else
                        {
                            ram.WriteU32((uint)(c.S0 + 40u), c.A1);
                            c.V0 = 29u;
                            ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                        }
                        // Moving S0 through the link word leaves it on the third record when the
                        // loop ends. That record is saved at entity+136 and passed to
                        // UnkPolyFunc2_mad.
                        c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
                        c.A2 = c.A2 + 1;
                        c.V0 = ((int)c.A2 < (int)2u) ? 1u : 0u;
                        if (c.V0 == 0u)
                            break;
                        c.V0 = 17u;
                    } while (true);
                    c.V0 = 17u;
                    c.A0 = c.S0;
                    ram.WriteU32((uint)(c.S1 + 136u), c.S0);
                    c.RA = 2149154148u;
                    UnkPolyFunc2_mad(c, m);
                    c.A3 = 26u;
                    // The values just written to +12 and +24 are read back into V1 and A0 so the
                    // same numbers can be copied to +36 and +48.
                    ram.WriteU8((uint)(c.S0 + 12u), (byte)0);
                    c.V1 = ram.ReadU8((uint)(c.S0 + 12u));
                    c.T0 = 16u;
                    ram.WriteU8((uint)(c.S0 + 24u), (byte)c.T0);
                    c.A0 = ram.ReadU8((uint)(c.S0 + 24u));
                    c.V0 = 414u;
                    ram.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                    c.V0 = 80u;
                    ram.WriteU8((uint)(c.S0 + 37u), (byte)c.V0);
                    ram.WriteU8((uint)(c.S0 + 49u), (byte)c.V0);
                    // These writes target the record one link after the third record, not the
                    // third record itself: it gets 14 at +28 and +30 and 128 at +42.
                    c.V0 = ram.ReadU32((uint)(c.S0 + 0u));
                    c.A2 = 64u;
                    ram.WriteU16((uint)(c.S0 + 26u), (ushort)c.A3);
                    ram.WriteU8((uint)(c.S0 + 13u), (byte)c.A2);
                    ram.WriteU8((uint)(c.S0 + 25u), (byte)c.A2);
                    ram.WriteU8((uint)(c.S0 + 36u), (byte)c.V1);
                    c.V1 = 14u;
                    ram.WriteU8((uint)(c.S0 + 48u), (byte)c.A0);
                    ram.WriteU16((uint)(c.V0 + 28u), (ushort)c.V1);
                    c.V0 = ram.ReadU32((uint)(c.S0 + 0u));
                    c.A1 = 8u;
                    ram.WriteU16((uint)(c.V0 + 30u), (ushort)c.V1);
                    c.V1 = ram.ReadU32((uint)(c.S0 + 0u));
                    c.V0 = 128u;
                    ram.WriteU8((uint)(c.V1 + 42u), (byte)c.V0);
                    c.V0 = 192u;
                    ram.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                    ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.A1);
                    // Following two more links from the third record gives the record saved at
                    // entity+132. The remaining setup and all later steps use it as the box that
                    // grows and shrinks.
                    c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
                    c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
                    ram.WriteU32((uint)(c.S1 + 132u), c.S0);
                    ram.WriteU8((uint)(c.S0 + 12u), (byte)0);
                    c.V1 = ram.ReadU8((uint)(c.S0 + 12u));
                    ram.WriteU8((uint)(c.S0 + 24u), (byte)c.A2);
                    c.A0 = ram.ReadU8((uint)(c.S0 + 24u));
                    c.V0 = 3u;
                    ram.WriteU8((uint)(c.S0 + 7u), (byte)c.V0);
                    c.V0 = 351u;
                    ram.WriteU16((uint)(c.S0 + 14u), (ushort)c.V0);
                    c.V0 = 192u;
                    ram.WriteU16((uint)(c.S0 + 26u), (ushort)c.A3);
                    ram.WriteU8((uint)(c.S0 + 13u), (byte)c.V0);
                    ram.WriteU8((uint)(c.S0 + 36u), (byte)c.V1);
                    ram.WriteU8((uint)(c.S0 + 48u), (byte)c.A0);
                    ram.WriteU8((uint)(c.S0 + 25u), (byte)c.V0);
                    c.V0 = 255u;
                    ram.WriteU8((uint)(c.S0 + 37u), (byte)c.V0);
                    ram.WriteU8((uint)(c.S0 + 49u), (byte)c.V0);
                    c.V0 = 155u;
                    ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.V0);
                    ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0);
                    c.V0 = 248u;
                    ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                    ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                    c.V0 = 198u;
                    ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.V0);
                    ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.V0);
                    c.V0 = 40u;
                    ram.WriteU8((uint)(c.S0 + 4u), (byte)c.T0);
                    ram.WriteU8((uint)(c.S0 + 5u), (byte)c.V0);
                    ram.WriteU8((uint)(c.S0 + 6u), (byte)0);
                    // Copies the packed bytes at +4 into +16 and the packed bytes at +28 into +40.
                    // The bytes must be written before each word is read back.
                    c.V1 = ram.ReadU32((uint)(c.S0 + 4u));
                    c.V0 = 8u;
                    ram.WriteU8((uint)(c.S0 + 28u), (byte)c.V0);
                    c.V0 = 56u;
                    ram.WriteU8((uint)(c.S0 + 29u), (byte)0);
                    ram.WriteU8((uint)(c.S0 + 30u), (byte)c.V0);
                    c.A0 = ram.ReadU32((uint)(c.S0 + 28u));
                    c.V0 = 176u;
                    ram.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                    c.V0 = 21u;
                    ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
                    c.V0 = 1u;
                    ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.A1);
                    ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.A1);
                    ram.WriteU32((uint)(c.S0 + 16u), c.V1);
                    ram.WriteU32((uint)(c.S0 + 40u), c.A0);
                    // Setting the step to 1 does not return. Control falls through to the substep
                    // dispatch below, so the first substep runs in the same call as setup.
                    ram.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    goto LA_801350F0;
                }
            }
            // Substep values of 5 or more skip all work. Values 0 through 4 index a table of
            // 4-byte addresses, and each known address maps to one of the labels below.
            c.V1 = ram.ReadU16((uint)(c.S1 + 46u));
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto LA_8013510C;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = ram.ReadU32((uint)(c.At - 10068u));
            switch (c.V0)
            {
                case 2149154516u:
                    goto LA_80135DD4;
                case 2149154700u:
                    goto LA_80135E4C;
                case 2149154876u:
                    goto LA_80135F3C;
                case 2149155036u:
                    goto LA_80135F8C;
                case 2149155224u:
                    goto LA_8013603C;
                // A table value that matches none of the known addresses is invoked through
                // Dispatcher, and the method returns straight after that call.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
// Substep 0 turns the first two records into thin strips: each strip's x values are equal (192 for
// the first, 195 for the second), and its y runs from 177 to 179 for the first and from 179 to 181
// for the second.
LA_80135DD4:
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
            c.A2 = 0u;
            c.T2 = 128u;
            c.T1 = 20u;
            c.T0 = 22u;
            c.A3 = 177u;
            c.A1 = 192u;
            do
            {
                Interrupts.Poll(c, m);
                c.A0 = c.A3;
                c.A3 = c.A3 + 2u;
                c.V0 = c.A1;
                ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.A0);
                // V1 re-reads the top y just written so that the bottom y is always the top plus
                // 2.
                c.V1 = ram.ReadU16((uint)(c.S0 + 10u));
                c.A2 = c.A2 + 1u;
                ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0);
                c.V0 = ((int)c.A2 < (int)2u) ? 1u : 0u;
                ram.WriteU8((uint)(c.S0 + 36u), (byte)c.T2);
                ram.WriteU8((uint)(c.S0 + 12u), (byte)c.T2);
                ram.WriteU8((uint)(c.S0 + 25u), (byte)c.T1);
                ram.WriteU8((uint)(c.S0 + 13u), (byte)c.T1);
                ram.WriteU8((uint)(c.S0 + 49u), (byte)c.T0);
                ram.WriteU8((uint)(c.S0 + 37u), (byte)c.T0);
                ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.A0);
                c.V1 = c.V1 + 2u;
                ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.V1);
                c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
                if (c.V0 == 0u)
                    break;
                c.A1 = c.A1 + 3u;
            } while (true);
            c.A1 = c.A1 + 3u;
            // Collapses the entity+132 record to a single point at x 128, y 176. The substep is
            // then incremented and control falls into substep 1 in the same call.
            c.S0 = ram.ReadU32((uint)(c.S1 + 132u));
            c.V0 = 128u;
            ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
            c.V0 = 176u;
            ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.V0);
            c.V0 = ram.ReadU16((uint)(c.S1 + 46u));
            c.V0 = c.V0 + 1u;
            ram.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
// Substep 1 grows the entity+132 box by one increment per call. While the top y is at least 156,
// it moves up 4 and the bottom moves down 4. While the left x is at least 17, it moves left 8 and
// the right moves right 8.
LA_80135E4C:
            c.S0 = ram.ReadU32((uint)(c.S1 + 132u));
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 10u));
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < (int)156) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                // A0 records whether either edge moved. When neither moved, the box is at its full
                // size and the substep advances.
                c.A0 = 1u;
                c.V0 = ram.ReadU16((uint)(c.S0 + 34u));
                c.V1 = c.V1 - 4u;
                ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.V1);
                c.V0 = c.V0 + 4u;
                ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.V0);
            }
            // Example: x starts at 128, and 14 calls bring the left edge to 16 and the right edge
            // to 240. y starts at 176 and stops after 6 calls with the top at 152 and the bottom
            // at 200. The 15th call moves neither and advances.
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 8u));
            c.V1 = c.V0;
            c.V0 = ((int)c.V0 < (int)17) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 & 0xFFu;
            }
            else
            {
                c.V0 = c.A0 & 0xFFu;
                c.A0 = c.A0 | 1u;
                c.V0 = ram.ReadU16((uint)(c.S0 + 20u));
                c.V1 = c.V1 - 8u;
                ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.V1);
                c.V0 = c.V0 + 8u;
                ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                c.V0 = c.A0 & 0xFFu;
            }
            if (c.V0 != 0u)
                goto LA_8013510C;
            // On advancing, the second record (one link after entity+124) gets 21 at +50, and the
            // entity+136 record gets 53 at +50.
            c.V0 = ram.ReadU16((uint)(c.S1 + 46u));
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
            c.V0 = c.V0 + 1u;
            ram.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
            c.V0 = 21u;
            ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
            c.S0 = ram.ReadU32((uint)(c.S1 + 136u));
            c.V0 = 53u;
            ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
            goto LA_8013510C;
// Substep 2 moves the left x of both strips left 8 per call and lowers the byte at +12/+36 by 8.
// A2 starts at 1, so the loop runs exactly twice: 1<2 passes the test and 2<2 ends the loop.
LA_80135F3C:
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
            c.A2 = 0u;
            c.A2 = c.A2 + 1u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU8((uint)(c.S0 + 12u));
                c.V1 = ram.ReadU16((uint)(c.S0 + 8u));
                c.A0 = ram.ReadU16((uint)(c.S0 + 10u));
                // Adding 248 to a byte wraps around to subtracting 8, so 128 becomes 120.
                c.V0 = c.V0 + 248u;
                c.V1 = c.V1 - 8u;
                ram.WriteU8((uint)(c.S0 + 12u), (byte)c.V0);
                ram.WriteU8((uint)(c.S0 + 36u), (byte)c.V0);
                c.V0 = ((int)c.A2 < (int)2u) ? 1u : 0u;
                ram.WriteU16((uint)(c.S0 + 8u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 32u), (ushort)c.V1);
                c.V1 = ram.ReadU16((uint)(c.S0 + 8u));
                c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
                if (c.V0 == 0u)
                    break;
                c.A2 = c.A2 + 1u;
            } while (true);
            c.A2 = c.A2 + 1u;
            // After the loop, V1 and A0 hold the second strip's new left x and its top y. They are
            // copied into the record after entity+136, and that record's +26 is lowered by 128.
            c.S0 = ram.ReadU32((uint)(c.S1 + 136u));
            c.V0 = ram.ReadU32((uint)(c.S0 + 0u));
            ram.WriteU16((uint)(c.V0 + 20u), (ushort)c.V1);
            c.V0 = ram.ReadU32((uint)(c.S0 + 0u));
            ram.WriteU16((uint)(c.V0 + 10u), (ushort)c.A0);
            c.V1 = ram.ReadU32((uint)(c.S0 + 0u));
            c.V0 = ram.ReadU16((uint)(c.V1 + 26u));
            c.A0 = c.S0;
            c.V0 = c.V0 - 128u;
            ram.WriteU16((uint)(c.V1 + 26u), (ushort)c.V0);
            c.RA = 2149155004u;
            UnkPrimHelper_mad(c, m);
            // The substep becomes 3 only when the first strip's +12 byte reaches zero. Starting
            // from 128, that takes 16 calls, which brings its left x from 192 down to 64.
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
            c.V0 = ram.ReadU8((uint)(c.S0 + 12u));
            if (c.V0 != 0u)
            {
                c.V0 = 3u;
                goto LA_8013510C;
            }
            c.V0 = 3u;
            ram.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
            goto LA_8013510C;
// Substep 3 lowers the brightness of the entity+136 record by 4 on every call. The strip changes
// below are skipped on any call where bit 0 of the global word is set.
LA_80135F8C:
            c.A0 = ram.ReadU32((uint)(c.S1 + 136u));
            c.A1 = 4u;
            c.RA = 2149155048u;
            PrimDecreaseBrightness_mad(c, m);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32((uint)(c.V0 - 14252u));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                c.A2 = 4u;
                goto LA_8013510C;
            }
            // A0 and A1 are the target top and bottom for each strip: 157 and 196 for the first,
            // and 159 and 198 for the second. Both targets go up by 2 per strip while A0 stays
            // below 161.
            c.A2 = 4u;
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
            c.A1 = 196u;
            c.A0 = 157u;
LA_80135FF0:
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 10u));
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            // While a strip's top is below its target it moves up 1 and its +13/+25 byte drops by
            // 1. For example, the first strip's top goes from 177 to 157 in 20 calls.
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU8((uint)(c.S0 + 13u));
                c.V1 = ram.ReadU16((uint)(c.S0 + 10u));
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 - 1u;
                ram.WriteU8((uint)(c.S0 + 13u), (byte)c.V0);
                ram.WriteU8((uint)(c.S0 + 25u), (byte)c.V0);
                ram.WriteU16((uint)(c.S0 + 10u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 22u), (ushort)c.V1);
            }
            else
            {
                // The substep becomes 4 once a strip's top is no longer below its target. The
                // bottom edges are still adjusted during the rest of that call.
                ram.WriteU16((uint)(c.S1 + 46u), (ushort)c.A2);
            }
            // While a strip's bottom is above its target it moves down 1 and its +37/+49 byte
            // rises by 1. For example, 179 reaches 196 in 17 calls.
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 34u));
            c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A1 = c.A1 + 2u;
            }
            else
            {
                c.A1 = c.A1 + 2u;
                c.V0 = ram.ReadU8((uint)(c.S0 + 37u));
                c.V1 = ram.ReadU16((uint)(c.S0 + 34u));
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                ram.WriteU8((uint)(c.S0 + 37u), (byte)c.V0);
                ram.WriteU8((uint)(c.S0 + 49u), (byte)c.V0);
                ram.WriteU16((uint)(c.S0 + 34u), (ushort)c.V1);
                ram.WriteU16((uint)(c.S0 + 46u), (ushort)c.V1);
            }
            c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
            c.A0 = c.A0 + 2u;
            c.V0 = ((int)c.A0 < (int)161) ? 1u : 0u;
            if (c.V0 != 0u)
                goto LA_80135FF0;
            goto LA_8013510C;
// Substep 4 switches to step 32 and loads the timer at entity+128 with 32.
LA_8013603C:
            c.V0 = 32u;
            ram.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            goto LA_8013510C;
// Step 18 works only while the substep is 0. Step 32 clears the substep before it selects step 18.
LA_80135020:
            c.V0 = ram.ReadU16((uint)(c.S1 + 46u));
            if (c.V0 != 0u)
            {
                c.A2 = 0u;
                goto LA_8013510C;
            }
            c.A2 = 0u;
            // Moves the right x of the entity+132 box left by 4. A1 keeps the new value,
            // sign-extended, as the limit for the strips.
            c.S0 = ram.ReadU32((uint)(c.S1 + 132u));
            c.V0 = ram.ReadU16((uint)(c.S0 + 20u));
            c.A3 = 8u;
            c.V0 = c.V0 - 4u;
            c.V1 = c.V0 << 16;
            c.A1 = (uint)((int)c.V1 >> 16);
            ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
            ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            c.S0 = ram.ReadU32((uint)(c.S1 + 124u));
// A strip's right x is pulled in by 4 only while it is still to the right of A1, so the strips
// follow the box's right edge. Each time one is pulled in, its +24/+48 byte drops by 4 (adding 252
// wraps around).
LA_801350A4:
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 20u));
            c.V1 = c.V0;
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 - 4u;
            }
            else
            {
                c.V0 = c.V1 - 4u;
                ram.WriteU16((uint)(c.S0 + 20u), (ushort)c.V0);
                c.V1 = (uint)(short)ram.ReadU16((uint)(c.S0 + 20u));
                c.A0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 8u));
                // Once a strip's right x passes its left x, its +50 is also set to 8.
                c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
                if (c.V1 == 0u)
                {
                    ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                }
                else
                {
                    ram.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
                    ram.WriteU16((uint)(c.S0 + 50u), (ushort)c.A3);
                }
                c.V0 = ram.ReadU8((uint)(c.S0 + 24u));
                c.V0 = c.V0 + 252u;
                ram.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
                ram.WriteU8((uint)(c.S0 + 48u), (byte)c.V0);
            }
            c.S0 = ram.ReadU32((uint)(c.S0 + 0u));
            c.A2 = c.A2 + 1u;
            c.V0 = ((int)c.A2 < (int)2u) ? 1u : 0u;
            if (c.V0 != 0u)
                goto LA_801350A4;
            // The entity is destroyed only after the box's right x drops below its left x. For
            // example, with a left of 16 and a right of 240, that happens on the 57th call, when
            // the right reaches 12.
            c.S0 = ram.ReadU32((uint)(c.S1 + 132u));
            c.V1 = (uint)(short)ram.ReadU16((uint)(c.S0 + 8u));
            c.V0 = (uint)(short)ram.ReadU16((uint)(c.S0 + 20u));
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u)
                goto LA_8013510C;
LA_801350F0:
            c.A0 = c.S1;
            c.RA = 2149155436u;
            DestroyEntity_mad(c, m);
            goto LA_8013510C;
// Step 32 decrements the timer on every call and tests only its low 16 bits. Starting from 32, it
// reaches zero on the 32nd call.
LA_80135138:
            c.V0 = ram.ReadU16((uint)(c.S1 + 128u));
            c.V0 = c.V0 - 1u;
            ram.WriteU16((uint)(c.S1 + 128u), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                // When the timer expires, the global byte checked in step 0 is set to 1, the
                // substep is cleared and the step becomes 18.
                c.V0 = 1u;
                c.At = 2147745792u;
                ram.WriteU8((uint)(c.At - 16866u), (byte)c.V0);
                c.V0 = 18u;
                ram.WriteU16((uint)(c.S1 + 46u), (ushort)0);
                ram.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
            }
// Shared exit: restores RA, S1 and S0 from the frame and releases the 272 bytes.
LA_8013510C:
            c.RA = ram.ReadU32((uint)(c.SP + 264u));
            c.S1 = ram.ReadU32((uint)(c.SP + 260u));
            c.S0 = ram.ReadU32((uint)(c.SP + 256u));
            c.SP = (uint)(c.SP + 272u);
        }
    }
}
