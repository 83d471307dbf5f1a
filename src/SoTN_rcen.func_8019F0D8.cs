/*
 * Runs one step of a state machine for the object whose address arrives in A0. func_8019F148 reads
 * a step index from the halfword at offset 44 of that object and picks a handler through a table
 * in memory. Several handlers bump that index so a later call runs the next step. The steps pass
 * state to each other through words at fixed offsets from base 2147942400 (mainly 12020 and
 * 12028), a flag word at 2149253120 - 11380 and halfwords in a second record at base+13272.
 * func_8019F0D8 is a helper that two steps use to copy eight halfwords from a 16-byte table entry
 * into a halfword array found through a pointer.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Copies eight halfwords from the 16-byte entry selected by A0 into two rows of four
        /// slots. The destination is a halfword array whose base pointer is read from the word at
        /// base+12420. Only the low 16 bits of A0 are used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F0D8(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;

            // T2 holds the address of the word that stores the destination array pointer. That
            // word is re-read on every write, so the pointer is never cached.
            c.T2 = 2147942400u;
            c.T2 = c.T2 + 12420u;
            // T0 is the destination slot index; starting at 790, the first row fills slots 790 to
            // 793.
            c.T0 = 790u;
            // Entries are 16 bytes apart, so A0 = 1 gives a source address of 2149056512 + 2556 +
            // 16.
            c.A0 = c.A0 & 65535u;
            c.A0 = c.A0 << 4;
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 2556u;
            c.A3 = c.A0 + c.V0;
            c.T1 = 0u;

            // The outer loop runs twice (T1 = 0, then 1), one row per pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = 0u;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Source halfwords are read in order with A3 advancing by 2, so the eight
                    // reads cover exactly one 16-byte entry.
                    c.A0 = (uint)pm.ReadU16(c.A3);
                    c.A3 = c.A3 + 2u;
                    c.V0 = c.T0 & 65535u;
                    c.A2 = c.T0 + 1u;
                    c.A1 = c.A1 + 1u;
                    c.V1 = pm.ReadU32(c.T2);
                    // The byte address is the slot index times 2 plus the array base, with the
                    // index masked to 16 bits first; for example, slot 790 lands at base + 1580.
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    pm.WriteU16(c.V0, (ushort)c.A0);
                    // This signed test stops the inner loop after its fourth copy; by then A2
                    // already holds the next slot.
                    c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
                    if (c.V0 == 0u)
                        break;
                    c.T0 = c.A2;
                }

                c.T0 = c.A2;
                c.T1 = c.T1 + 1u;
                c.V0 = ((int)c.T1 < 2) ? 1u : 0u;
                if (c.V0 == 0u)
                    break;
                // Skipping 44 slots past the row end moves to the next row: 794 + 44 = 838, so the
                // second row fills slots 838 to 841, a stride of 48 slots.
                c.T0 = c.A2 + 44u;
            }

            // On return the context holds T0 = 886, A2 = 842, A1 = 4 and T1 = 2.
            c.T0 = c.A2 + 44u;
        }

        /// <summary>
        /// Runs the current step of the object whose address is in A0. That address is kept in S0
        /// across all the calls below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019F148(CpuContext c, IMemory m)
        {
            var pm = (PSMemory)m;

            // Saves S0, S1, S2 and RA in a 32-byte stack frame; they are restored before the
            // normal return at the end.
            c.SP = c.SP - 32u;
            pm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // Passes the object in A0 and the constants 32, 17 and 2 in A1 to A3 to
            // RCEN_GetPlayerCollisionWith. Its result in V0 is overwritten before anything reads
            // it.
            c.A1 = 32u;
            c.A2 = 17u;
            c.A3 = 2u;
            pm.WriteU32(c.SP + 28u, c.RA);
            pm.WriteU32(c.SP + 24u, c.S2);
            pm.WriteU32(c.SP + 20u, c.S1);

            c.RA = 0x8019F170u;
            RCEN_GetPlayerCollisionWith(c, m);

            // S2 points at the record at base+13272; the steps below use its halfwords at offsets
            // 2, 6 and 20.
            c.S2 = 2147942400u;
            c.S2 = c.S2 + 13272u;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 12430u);
            c.A0 = 2147942400u;
            c.A0 = pm.ReadU16(c.A0 + 12434u);
            // S1 is the halfword at base+13274 (that is, S2+2) plus the halfword at base+12430.
            // Later tests read only its low 16 bits, as a signed value.
            c.V1 = c.V1 + c.V0;
            c.S1 = c.V1;
            c.V0 = pm.ReadU16(c.S0 + 6u);
            c.V1 = pm.ReadU16(c.S0 + 44u);
            // A0 is the object's halfword at offset 6 plus the halfword at base+12434. Only one
            // step reads it, as a signed 16-bit value.
            c.V0 = c.V0 + c.A0;
            c.A0 = c.V0;
            // The step index must be below 9 to select a handler; any larger value goes straight
            // to the epilogue and changes nothing.
            c.V0 = (c.V1 < 9u) ? 1u : 0u;

            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                // Loads the handler address from a table of words indexed by step times 4; each
                // address listed below is handled inline.
                c.V0 = pm.ReadU32(c.At - 24280u);
                uint jumpTarget = c.V0;
                switch (jumpTarget)
                {
                    // Calls the routine at 0x801A4594 with A0 = 2149056512 + 1320, then copies
                    // table entry 0 with func_8019F0D8. It then sets several object fields and
                    // calls through the pointer stored at 2147745792 - 14272 with A0 = 27 and A1 =
                    // 2. It writes nothing to offset 44 itself.
                    case 0x8019F1CCu:
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1320u;
                        c.RA = 0x8019F1DCu;
                        Dispatcher.Call(c, m, 0x801A4594u);

                        c.A0 = 0u;
                        c.RA = 0x8019F1E4u;
                        func_8019F0D8(c, m);

                        c.A0 = 27u;
                        // Only the low 16 bits are stored, so offset 84 receives 0x8001.
                        c.V0 = 0xFFFF8001u;
                        pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
                        c.V0 = 9u;
                        pm.WriteU16(c.S0 + 86u, (ushort)c.V0);
                        c.V0 = 128u;
                        pm.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        c.V0 = 4u;
                        pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                        c.V0 = 2048u;
                        pm.WriteU16(c.S0 + 30u, (ushort)c.V0);
                        c.V0 = 2147745792u;
                        c.V0 = pm.ReadU32(c.V0 - 14272u);
                        c.A1 = 2u;
                        c.RA = 0x8019F224u;
                        Dispatcher.Call(c, m, c.V0);
                        break;

                    // Acts only when RCEN_GetDistanceToPlayerX returns a signed value below 32 and
                    // the S2 record's offset-6 halfword exceeds the object's by less than 112,
                    // both compared signed. Otherwise nothing changes on this call.
                    case 0x8019F22Cu:
                        c.RA = 0x8019F234u;
                        RCEN_GetDistanceToPlayerX(c, m);

                        c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                        if (c.V0 == 0u)
                            break;

                        c.V0 = (uint)(short)pm.ReadU16(c.S2 + 6u);
                        c.V1 = (uint)(short)pm.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ((int)c.V0 < 112) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                            break;
                        }

                        c.V0 = 1u;
                        // The last step sets these two words back the other way, writing 0 here
                        // and 1 at the second.
                        c.At = 2148073472u;
                        pm.WriteU32(c.At + 29696u, c.V0);
                        c.V0 = c.S1 << 16;
                        c.V1 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V1 < 385) ? 1u : 0u;
                        c.At = 2147745792u;
                        pm.WriteU32(c.At - 14152u, 0u);

                        // Makes a three-way choice on S1's low 16 bits: 385 or more stores 32768,
                        // below 384 stores 8192, and exactly 384 stores 0. For example, S1 = 400
                        // gives 32768 and S1 = 300 gives 8192.
                        if (c.V0 == 0u)
                        {
                            c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                            c.V0 = 32768u;
                            c.At = 2147942400u;
                            pm.WriteU32(c.At + 12020u, c.V0);
                        }
                        else
                        {
                            c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 8192u;
                                c.At = 2147942400u;
                                pm.WriteU32(c.At + 12020u, c.V0);
                            }
                            else
                            {
                                c.V0 = 8192u;
                                c.At = 2147942400u;
                                pm.WriteU32(c.At + 12020u, 0u);
                            }
                        }

                        // Bits of the word at base+12076 then override that choice in order of
                        // precedence: bit 0 gives 8, else bit 1 gives 4, else bit 2 gives 2. With
                        // none of them set, the earlier value stays.
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 + 12076u);
                        c.V0 = c.V1 & 1u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 8u;
                            c.At = 2147942400u;
                            pm.WriteU32(c.At + 12020u, c.V0);
                        }
                        else
                        {
                            c.V0 = 8u;
                            c.V0 = c.V1 & 2u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = 4u;
                                c.At = 2147942400u;
                                pm.WriteU32(c.At + 12020u, c.V0);
                            }
                            else
                            {
                                c.V0 = 4u;
                                c.V0 = c.V1 & 4u;
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 2u;
                                }
                                else
                                {
                                    c.V0 = 2u;
                                    c.At = 2147942400u;
                                    pm.WriteU32(c.At + 12020u, c.V0);
                                }
                            }
                        }

                        // Sets the word at base+12028 to 1, clears the byte at base+13584, stores
                        // 512 at base+12492 and advances the step.
                        c.V0 = 1u;
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = 512u;
                        c.At = 2147942400u;
                        pm.WriteU8(c.At + 13584u, 0);
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12492u, c.V0);
                        c.V0 = pm.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    // When none of the low three bits of base+12076 are set, stores the same
                    // three-way S1 value and advances. Otherwise it clears base+12020 and, only if
                    // bit 0 of the word at 2147745792 - 13928 is set, applies the 8/4/2 bit
                    // precedence without advancing.
                    case 0x8019F318u:
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 + 12076u);
                        c.A0 = 2147942400u;
                        c.A0 = c.A0 + 12020u;
                        c.V0 = c.V1 & 7u;

                        if (c.V0 == 0u)
                        {
                            pm.WriteU32(c.A0, 0u);
                            c.V0 = c.S1 << 16;
                            c.V1 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V1 < 385) ? 1u : 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                                c.V0 = 32768u;
                                pm.WriteU32(c.A0, c.V0);
                            }
                            else
                            {
                                c.V0 = ((int)c.V1 < 384) ? 1u : 0u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 8192u;
                                    pm.WriteU32(c.A0, c.V0);
                                }
                                else
                                {
                                    // At exactly 384 the word keeps the 0 written at the start of
                                    // this branch.
                                    c.V0 = 8192u;
                                }
                            }

                            c.V0 = pm.ReadU16(c.S0 + 44u);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                        else
                        {
                            pm.WriteU32(c.A0, 0u);
                            c.V0 = 2147745792u;
                            c.V0 = pm.ReadU32(c.V0 - 13928u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 & 1u;
                            }
                            else
                            {
                                c.V0 = c.V1 & 1u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 8u;
                                    pm.WriteU32(c.A0, c.V0);
                                }
                                else
                                {
                                    c.V0 = 8u;
                                    c.V0 = c.V1 & 2u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 4u;
                                        pm.WriteU32(c.A0, c.V0);
                                    }
                                    else
                                    {
                                        c.V0 = 4u;
                                        c.V0 = c.V1 & 4u;
                                        if (c.V0 == 0u)
                                        {
                                            c.V0 = 2u;
                                        }
                                        else
                                        {
                                            c.V0 = 2u;
                                            pm.WriteU32(c.A0, c.V0);
                                        }
                                    }
                                }
                            }
                        }

                        // The word at base+12028 is set to 1 in every outcome of this step.
                        c.V0 = 1u;
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        break;

                    // Waits for S1 to leave the range that matches the stored value: 32768 is
                    // cleared once S1 drops below 385, and 8192 once S1 reaches 384 or more. Any
                    // other nonzero value is left as it is.
                    case 0x8019F3C0u:
                        c.A0 = 2147942400u;
                        c.A0 = c.A0 + 12020u;
                        c.V1 = pm.ReadU32(c.A0);
                        c.V0 = 32768u;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 8192u;
                            if (c.V1 != c.V0)
                            {
                                c.V0 = c.S1 << 16;
                            }
                            else
                            {
                                c.V0 = c.S1 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = ((int)c.V0 < 384) ? 1u : 0u;
                                if (c.V0 == 0u)
                                    pm.WriteU32(c.A0, 0u);
                            }
                        }
                        else
                        {
                            c.V0 = 8192u;
                            c.V0 = c.S1 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = ((int)c.V0 < 385) ? 1u : 0u;
                            if (c.V0 != 0u)
                                pm.WriteU32(c.A0, 0u);
                        }

                        c.V0 = 2147942400u;
                        c.V0 = pm.ReadU32(c.V0 + 12020u);
                        // Once the word is 0, writes 384 minus the base+12430 halfword to S2+2, so
                        // the next call computes S1 = 384 exactly. It then stores 256 and 512 in
                        // two more words and advances.
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            c.V1 = 2147942400u;
                            c.V1 = pm.ReadU16(c.V1 + 12430u);
                            c.V0 = 384u;
                            c.V0 = c.V0 - c.V1;
                            pm.WriteU16(c.S2 + 2u, (ushort)c.V0);
                            c.V0 = pm.ReadU16(c.S0 + 44u);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            c.V0 = 256u;
                            c.At = 2147942400u;
                            pm.WriteU32(c.At + 12480u, c.V0);
                            c.V0 = 512u;
                            c.At = 2147942400u;
                            pm.WriteU32(c.At + 12488u, c.V0);
                            c.V0 = 1u;
                        }

                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        break;

                    // Clears base+12020, sets base+12028 and writes 384 minus the base+12430
                    // halfword to S2+2. The rest runs only when bit 0 of the word at base+12064 is
                    // set, so this step repeats until that bit is set.
                    case 0x8019F474u:
                        c.A1 = 2147942400u;
                        c.A1 = c.A1 + 12020u;
                        c.V0 = 1u;
                        pm.WriteU32(c.A1, 0u);
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = 384u;
                        c.A0 = 2147942400u;
                        c.A0 = pm.ReadU16(c.A0 + 12430u);
                        c.V1 = 2147942400u;
                        c.V1 = pm.ReadU32(c.V1 + 12064u);
                        c.V0 = c.V0 - c.A0;
                        c.V1 = c.V1 & 1u;
                        if (c.V1 == 0u)
                        {
                            pm.WriteU16(c.S2 + 2u, (ushort)c.V0);
                            break;
                        }

                        pm.WriteU16(c.S2 + 2u, (ushort)c.V0);
                        c.V0 = pm.ReadU16(c.S2 + 20u);
                        // A nonzero halfword at S2+20 stores 8192 in base+12020; a zero leaves it
                        // cleared.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 8192u;
                        }
                        else
                        {
                            c.V0 = 8192u;
                            pm.WriteU32(c.A1, c.V0);
                        }

                        // Copies table entry 1 and stores 256 at base+12484. It then sets bit 0 of
                        // the flag word at 2149253120 - 11380, keeping its other bits, and
                        // advances.
                        c.A0 = 1u;
                        c.RA = 0x8019F4CCu;
                        func_8019F0D8(c, m);

                        c.V0 = 256u;
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12484u, c.V0);
                        c.V1 = pm.ReadU16(c.S0 + 44u);
                        c.V0 = 2149253120u;
                        c.V0 = pm.ReadU32(c.V0 - 11380u);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 | 1u;
                        c.At = 2149253120u;
                        pm.WriteU32(c.At - 11380u, c.V0);
                        pm.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        break;

                    // A0 still holds the sum computed before the switch. For example, offset 6 =
                    // 200 and base+12434 = 60 give 260, which is below 264, so offset 6 becomes
                    // 201 and the step repeats on the next call.
                    case 0x8019F4FCu:
                        c.V0 = c.A0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = ((int)c.V0 < 264) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = pm.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                        }
                        else
                        {
                            // At 264 or more, calls through the pointer at 2147745792 - 14372 with
                            // A0 = 1549 and advances.
                            c.V0 = 2147745792u;
                            c.V0 = pm.ReadU32(c.V0 - 14372u);
                            c.A0 = 1549u;
                            c.RA = 0x8019F538u;
                            Dispatcher.Call(c, m, c.V0);

                            c.V0 = pm.ReadU16(c.S0 + 44u);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }

                        c.V0 = 1u;
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12020u, 0u);
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        break;

                    // Waits for bit 1 of the flag word at 2149253120 - 11380 before advancing.
                    // Base+12020 is cleared and base+12028 set on every pass, whether or not the
                    // step advances.
                    case 0x8019F540u:
                        c.V0 = 2149253120u;
                        c.V0 = pm.ReadU32(c.V0 - 11380u);
                        c.V0 = c.V0 & 2u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            c.V0 = pm.ReadU16(c.S0 + 44u);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            c.V0 = 1u;
                        }

                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12020u, 0u);
                        c.At = 2147942400u;
                        pm.WriteU32(c.At + 12028u, c.V0);
                        break;

                    // Waits for bit 2 of the same flag word; this step writes neither base+12020
                    // nor base+12028.
                    case 0x8019F584u:
                        c.V0 = 2149253120u;
                        c.V0 = pm.ReadU32(c.V0 - 11380u);
                        c.V0 = c.V0 & 4u;
                        if (c.V0 == 0u)
                            break;

                        c.V0 = pm.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    // Reverses values the distance-check step wrote: the word at 2148073472 +
                    // 29696 goes back to 0, and the byte at base+13584 and the word at 2147745792
                    // - 14152 go to 1. Then it advances.
                    case 0x8019F5A8u:
                        c.V0 = 1u;
                        c.At = 2148073472u;
                        pm.WriteU32(c.At + 29696u, 0u);
                        c.At = 2147942400u;
                        pm.WriteU8(c.At + 13584u, (byte)c.V0);
                        c.V0 = pm.ReadU16(c.S0 + 44u);
                        c.V1 = 1u;
                        c.At = 2147745792u;
                        pm.WriteU32(c.At - 14152u, c.V1);
                        c.V0 = c.V0 + 1u;
                        pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    // A table entry matching none of the listed addresses is passed to
                    // Dispatcher.Call, and the method returns from there without running the
                    // restore below.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            // Reloads the saved registers from the same frame slots the prologue used and releases
            // the 32-byte frame.
            c.RA = pm.ReadU32(c.SP + 28u);
            c.S2 = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
