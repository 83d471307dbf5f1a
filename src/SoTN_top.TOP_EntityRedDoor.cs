/*
 * Runs one update of the entity whose address arrives in A0, which S1 holds for the whole call,
 * working on a saved register context and emulated memory. The 16-bit step at +44 picks a word
 * from a six-entry table, and the matching case does one of four things: set up the entity and a
 * linked list of records, wait for a trigger, move the halfword at +132 by 32 per call toward
 * 4096, 2048 or 3072, or write the global words at +12020 and +12028. Unless a case sets skipDraw,
 * the code then places each visible record using rcos and rsin of +132. Last, it writes four
 * halfwords into a global grid.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        /// <summary>
        /// Expects A0 to hold the entity address. It works only through the context's registers and
        /// memory, and it restores SP and every saved register before any path that reaches the end
        /// of the method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TOP_EntityRedDoor(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless the IMemory passed in is a PSMemory.
            PSMemory mem = (PSMemory)m;
            // This opens a 64-byte frame. S0 to S7, FP and RA are saved at +24 to +60, and +16
            // stays free as a local slot for the drawing loop.
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 28u, c.S1);
            // From here on, S1 is the entity base. Every +N offset in the comments below is
            // relative to it unless it is tied to S0 (a record) or to a global base.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.FP);
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 36u, c.S3);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 24u, c.S0);
            // The step field at +44 is read as an unsigned halfword, so a negative value written
            // there is seen as a large step.
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            bool skipDraw = false;
            // A step of 6 or more skips the table and every case, and it goes straight to the
            // drawing part with V1 still holding the step.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table is indexed by step times 4. For example, step 2 reads the word at
                // 2149253120 + 8 - 30108.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 30108u);
                bool advance = false;
                // The switch compares the loaded table word with six fixed addresses. Each case
                // below handles one of them, and any other word goes to the default.
                switch (c.V0)
                {
                    case 2149252716u:
                    {
                        // InitializeEntity_top gets the entity in S1 and an address built from a
                        // fixed base plus 2536 in A0.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2536u;
                        c.RA = 2149252732u;
                        SoTN_top.InitializeEntity_top(c, m);
                        // This sets +84 to 7 and +86 to 1. The value in +86 later picks which half
                        // of a tile row the grid writes use.
                        c.V0 = 7u;
                        mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
                        c.V0 = 1u;
                        mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                        c.V0 = 2147942400u;
                        // The global halfword at 2147942400 + 13308, less 32, becomes +36 here.
                        // The same global, less 32, is also written into every record below.
                        c.V0 = mem.ReadU16(c.V0 + 13308u);
                        c.V1 = mem.ReadU16(c.S1 + 48u);
                        mem.WriteU16(c.S1 + 20u, (ushort)(0u));
                        c.V0 = c.V0 - 32u;
                        mem.WriteU16(c.S1 + 36u, (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S1 + 6u);
                        // Bit 0x100 of the flags at +48 is the side bit that every case and the
                        // drawing code test to choose between mirrored behaviours.
                        c.V1 = c.V1 & 256u;
                        c.V0 = c.V0 + 31u;
                        mem.WriteU16(c.S1 + 6u, (ushort)(c.V0));
                        // This picks a side offset of +4 when bit 0x100 is clear and -4 when it is
                        // set. 4294967292 is -4, and it is stored as 0xFFFC.
                        if (c.V1 == 0u)
                        {
                            c.V0 = 4u;
                        }
                        else
                        {
                            c.V0 = 4294967292u;
                        }
                        mem.WriteU16(c.S1 + 134u, (ushort)(c.V0));
                        // The side offset is added to the position halfword at +2. The drawing
                        // code subtracts +134 again to get back the unshifted value.
                        c.V0 = mem.ReadU16(c.S1 + 2u);
                        c.V1 = mem.ReadU16(c.S1 + 134u);
                        c.A0 = 4u;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S1 + 2u, (ushort)(c.V0));
                        c.V0 = 2147745792u;
                        // This calls through a pointer read from a global table slot, with A0 = 4
                        // and A1 = 3. The result becomes the record index.
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 3u;
                        c.RA = 2149252848u;
                        Dispatcher.Call(c, m, c.V0);
                        // The shifts sign-extend the low 16 bits, so a result of 0xFFFF becomes
                        // 0xFFFFFFFF. That value matches uint.MaxValue in V1.
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = uint.MaxValue;
                        mem.WriteU32(c.S1 + 100u, c.V0);
                        // A result of -1 destroys the entity, and skipDraw makes the call end
                        // without drawing or grid writes.
                        if (c.V0 == c.V1)
                        {
                            c.A0 = c.S1;
                            c.RA = 2149252876u;
                            SoTN_top.DestroyEntity_top(c, m);
                            skipDraw = true;
                            break;
                        }
                        // T0 points at a source byte table that is read 8 bytes per record. Each
                        // record in the list consumes the next 8 bytes.
                        c.T0 = 2149056512u;
                        c.T0 = c.T0 + 4660u;
                        c.S2 = 0u;
                        // The shifts and adds multiply the index by 52 (×3, ×4, +1, ×4). For
                        // example, index 3 gives 156, added to the array base 2148007936 + 28652.
                        c.V1 = mem.ReadU32(c.S1 + 100u);
                        c.A0 = mem.ReadU16(c.S1 + 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.S0 = c.V0 + c.V1;
                        // The position at +6 already had 31 added. A3 = +6 - 31 gives back the
                        // value before the add, and A2 = +6 + 31 (set below) is that value plus
                        // 62.
                        c.A3 = c.A0 - 31u;
                        // 8388608 is bit 23, which is set in the 32-bit word at +52 before the
                        // records are filled in.
                        c.V0 = mem.ReadU32(c.S1 + 52u);
                        c.V1 = 8388608u;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S1 + 52u, c.V0);
                        // The walk runs only if the computed address is non-zero. After that, each
                        // record's first word links to the next one, and a zero link ends the
                        // loop.
                        if (c.S0 != 0u)
                        {
                            c.A2 = c.A0 + 31u;
                            c.A1 = 127u;
                            // A0 runs 7 bytes ahead of T0, so A0-6 through A0 address source bytes
                            // 1 to 7 of the current 8-byte group.
                            c.A0 = c.T0 + 7u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // The eight source bytes are spread over the record. Bytes 0 to 3
                                // go to +12, +24, +36 and +48, and bytes 4 to 7 go to +13, +25,
                                // +37 and +49, one pair per 12-byte group.
                                c.V0 = mem.ReadU8(c.T0);
                                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 6u);
                                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 5u);
                                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 4u);
                                mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 3u);
                                mem.WriteU8(c.S0 + 13u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 2u);
                                mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
                                c.V0 = mem.ReadU8(c.A0 - 1u);
                                mem.WriteU8(c.S0 + 37u, (byte)(c.V0));
                                c.V1 = mem.ReadU8(c.A0);
                                c.V0 = 31u;
                                // This writes the fixed halfwords 31 at +26 and 408 at +14. The
                                // source byte for +49 was read into V1 before, so it is stored
                                // after these writes.
                                mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                                c.V0 = 408u;
                                mem.WriteU16(c.S0 + 14u, (ushort)(c.V0));
                                mem.WriteU8(c.S0 + 49u, (byte)(c.V1));
                                c.V0 = 2147942400u;
                                c.V0 = mem.ReadU16(c.V0 + 13308u);
                                // The halfwords at +10 and +22 take the lower edge A3, and those
                                // at +34 and +46 take the upper edge A2. +38 takes the global
                                // halfword less 32.
                                mem.WriteU16(c.S0 + 22u, (ushort)(c.A3));
                                mem.WriteU16(c.S0 + 10u, (ushort)(c.A3));
                                mem.WriteU16(c.S0 + 46u, (ushort)(c.A2));
                                mem.WriteU16(c.S0 + 34u, (ushort)(c.A2));
                                c.V0 = c.V0 - 32u;
                                if (c.S2 != 0u)
                                {
                                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 22u, (ushort)(c.A3));
                                    mem.WriteU16(c.S0 + 10u, (ushort)(c.A3));
                                    mem.WriteU16(c.S0 + 46u, (ushort)(c.A2));
                                    mem.WriteU16(c.S0 + 34u, (ushort)(c.A2));
                                }
                                // Writing 6 to +50 clears bit 8. The index checks below then set
                                // bit 8 again on at most one record.
                                c.V0 = 6u;
                                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                c.V0 = 2u;
                                // A1 = 127 goes into all twelve shade bytes: +4 to +6, +16 to +18,
                                // +28 to +30 and +40 to +42.
                                mem.WriteU8(c.S0 + 5u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 6u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 4u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 17u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 18u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 16u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 29u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 30u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 28u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 41u, (byte)(c.A1));
                                mem.WriteU8(c.S0 + 42u, (byte)(c.A1));
                                // Record index 2 gets bit 8 of +50 only when the side bit is
                                // clear.
                                if (c.S2 != c.V0)
                                {
                                    mem.WriteU8(c.S0 + 40u, (byte)(c.A1));
                                }
                                else
                                {
                                    mem.WriteU8(c.S0 + 40u, (byte)(c.A1));
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 50u);
                                        c.V0 = c.V0 | 8u;
                                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                    }
                                }
                                c.V0 = 1u;
                                // Record index 1 gets bit 8 only when the side bit is set. So
                                // exactly one of records 1 and 2 starts hidden, whichever the side
                                // picks.
                                if (c.S2 != c.V0)
                                {
                                    c.A0 = c.A0 + 8u;
                                }
                                else
                                {
                                    c.A0 = c.A0 + 8u;
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 50u);
                                        c.V0 = c.V0 | 8u;
                                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                    }
                                }
                                // S2 counts records. The next record comes from the link word at
                                // offset 0 of the current one.
                                c.S2 = c.S2 + 1u;
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.S0 == 0u)
                                {
                                    break;
                                }
                                c.T0 = c.T0 + 8u;
                            }
                            c.T0 = c.T0 + 8u;
                        }
                        // The routine at 2149252504 is called with the entity in A0. Its zero or
                        // non-zero result in V0 chooses the branch, and cases 2 and 5 branch on
                        // the same call.
                        c.A0 = c.S1;
                        c.RA = 2149253308u;
                        Dispatcher.Call(c, m, 2149252504u);
                        // On a zero result, +132 starts at 3072 and the first records get bit 8.
                        // This branch writes no step value.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 3072u;
                            c.V1 = mem.ReadU32(c.S1 + 100u);
                            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.S0 = c.V0 + c.V1;
                            c.S2 = 0u;
                            // The loop stops after three records or at the end of the list. With
                            // five records, indices 0 to 2 are marked and 3 and 4 are left as they
                            // are.
                            if (c.S0 != 0u)
                            {
                                c.V1 = 3u;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.S2 = c.S2 + 1u;
                                    c.V0 = c.V0 | 8u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                    if (c.S2 == c.V1)
                                    {
                                        break;
                                    }
                                    c.S0 = mem.ReadU32(c.S0);
                                } while (c.S0 != 0u);
                            }
                        }
                        else
                        {
                            // On a non-zero result, the code calls the table pointer at 2147745792
                            // - 14248 with A0 = 1602, A1 = 96, and A2 = -6 or 6 depending on the
                            // side bit.
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 256u;
                            bool playRight = true;
                            if (c.V0 != 0u)
                            {
                                c.A0 = 1602u;
                            }
                            else
                            {
                                // When the side bit is clear, the call gets A2 = -6 (4294967290)
                                // and +132 becomes 4096. The bit is read again after the call, so
                                // that if the call set it, the A2 = 6 call and 2048 follow as
                                // well.
                                c.A0 = 1602u;
                                c.A1 = 96u;
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14248u);
                                c.A2 = 4294967290u;
                                c.RA = 2149253360u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V1 = 4096u;
                                c.V0 = c.V0 & 256u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V1));
                                if (c.V0 == 0u)
                                {
                                    playRight = false;
                                }
                                else
                                {
                                    c.A0 = 1602u;
                                }
                            }
                            // When the side bit is set, only this call runs, with A2 = 6, and +132
                            // becomes 2048.
                            if (playRight)
                            {
                                c.A1 = 96u;
                                c.V0 = 2147745792u;
                                c.V0 = mem.ReadU32(c.V0 - 14248u);
                                c.A2 = 6u;
                                c.RA = 2149253408u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 2048u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            }
                            // This sets the step to 4 and clears +86, so the grid writes use the
                            // second half of the tile row. It also zeroes the global words at
                            // +13284 and +12020 and stores 24 at +12028.
                            c.V0 = 4u;
                            mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                            c.V0 = 24u;
                            mem.WriteU16(c.S1 + 86u, (ushort)(0u));
                            c.At = 2147942400u;
                            mem.WriteU32(c.At + 13284u, 0u);
                            c.At = 2147942400u;
                            mem.WriteU32(c.At + 12020u, 0u);
                            c.At = 2147942400u;
                            mem.WriteU32(c.At + 12028u, c.V0);
                        }
                        break;
                    }
                    // This case waits for a trigger. It compares the global halfword at +13292
                    // with the side that GetSideToPlayer_top returns in V0, and it does nothing
                    // more this call when the two match.
                    case 2149253560u:
                    {
                        c.S0 = 2147942400u;
                        c.S0 = mem.ReadU16(c.S0 + 13292u);
                        c.RA = 2149253576u;
                        SoTN_top.GetSideToPlayer_top(c, m);
                        if (c.S0 == c.V0)
                        {
                            c.V0 = 25u;
                            break;
                        }
                        c.V0 = 25u;
                        c.V1 = 2147942400u;
                        // If the global halfword at +13316 is 25, the trigger is a non-zero word
                        // at 2147745792 - 13920. Otherwise the trigger is that halfword being
                        // exactly 1.
                        c.V1 = mem.ReadU16(c.V1 + 13316u);
                        bool triggered;
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 1u;
                            triggered = c.V1 == c.V0;
                        }
                        else
                        {
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 13920u);
                            triggered = c.V0 != 0u;
                            c.V0 = 1u;
                        }
                        if (!triggered)
                        {
                            break;
                        }
                        // Even when triggered, the case goes on only if the routine at 2149252504
                        // returns non-zero.
                        c.A0 = c.S1;
                        c.RA = 2149253640u;
                        Dispatcher.Call(c, m, 2149252504u);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // This has the same side-dependent call pattern as the set-up case, with
                        // A0 = 1602 and A2 = -6 or 6, but it writes nothing to +132.
                        bool playRight = true;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 1602u;
                        }
                        else
                        {
                            c.A0 = 1602u;
                            c.A1 = 96u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14248u);
                            c.A2 = 4294967290u;
                            c.RA = 2149253692u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 256u;
                            c.A0 = 1602u;
                            playRight = c.V0 != 0u;
                        }
                        if (playRight)
                        {
                            c.A1 = 96u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14248u);
                            c.A2 = 6u;
                            c.RA = 2149253736u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        // This walk clears bit 8 of +50 (65527 is 0xFFF7): on record 0 always, on
                        // record 1 only when the side bit is clear, and on record 2 only when it
                        // is set.
                        c.V0 = mem.ReadU32(c.S1 + 100u);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936u;
                        c.V0 = c.V0 + 28652u;
                        c.S0 = c.V1 + c.V0;
                        c.S2 = 0u;
                        if (c.S0 != 0u)
                        {
                            c.A0 = 1u;
                            c.V1 = 2u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                if (c.S2 == c.A0)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 50u);
                                        c.V0 = c.V0 & 65527u;
                                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                    }
                                }
                                if (c.S2 == c.V1)
                                {
                                    c.V0 = mem.ReadU16(c.S1 + 48u);
                                    c.V0 = c.V0 & 256u;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 50u);
                                        c.V0 = c.V0 & 65527u;
                                        mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                    }
                                }
                                if (c.S2 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 50u);
                                    c.V0 = c.V0 & 65527u;
                                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                }
                                c.S0 = mem.ReadU32(c.S0);
                                if (c.S0 == 0u)
                                {
                                    break;
                                }
                                c.S2 = c.S2 + 1u;
                            }
                            c.S2 = c.S2 + 1u;
                        }
                        // This clears +86, zeroes the global word at +12020, stores 2 at +12028,
                        // and loads step + 1 for the write after the switch.
                        c.V0 = 2u;
                        mem.WriteU16(c.S1 + 86u, (ushort)(0u));
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, 0u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        advance = true;
                        break;
                    }
                    // This case stores 0 at +12020 and 24 at +12028, then moves +132 by 32 toward
                    // 4096 or 2048 depending on the side.
                    case 2149253956u:
                    {
                        c.V0 = 24u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, 0u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // With the side bit clear, 32 is added and anything at or above 4096 snaps
                        // to 4096. Starting from 3072, that takes 32 calls, since 1024 / 32 = 32.
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 132u);
                            c.V0 = c.V0 + 32u;
                            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 4096 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 4096u;
                            }
                            else
                            {
                                c.V0 = 4096u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            }
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                            c.V0 = 4096u;
                        }
                        else
                        {
                            // With the side bit set, 32 is subtracted and anything below 2049
                            // snaps to 2048.
                            c.V0 = mem.ReadU16(c.S1 + 132u);
                            c.V0 = c.V0 - 32u;
                            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = 2048u;
                            }
                            else
                            {
                                c.V0 = 2048u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            }
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                            c.V0 = 2048u;
                        }
                        // The step advances only once +132, read back sign-extended, equals the
                        // target in V0.
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        advance = true;
                        break;
                    }
                    case 2149254132u:
                    {
                        // A signed value of 4 or more in the global word at +12028, such as 24 or
                        // 4, sets skipDraw, so this call draws nothing. Values like 2 or 3 go on.
                        c.V0 = 2147942400u;
                        c.V0 = mem.ReadU32(c.V0 + 12028u);
                        c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            skipDraw = true;
                            break;
                        }
                        // This stores 8192 at +12020 when the side bit is set and 32768 when it is
                        // clear, then stores 3 at +12028.
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 8192u;
                        }
                        else
                        {
                            c.V0 = 32768u;
                        }
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, c.V0);
                        c.V0 = 3u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        break;
                    }
                    case 2149254208u:
                    {
                        // The values are the mirror of the previous case: 32768 at +12020 when the
                        // side bit is set and 8192 when it is clear, with 4 at +12028.
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 32768u;
                        }
                        else
                        {
                            c.V0 = 8192u;
                        }
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, c.V0);
                        c.V0 = 4u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        c.A0 = c.S1;
                        c.RA = 2149254260u;
                        Dispatcher.Call(c, m, 2149252504u);
                        // The step advances only when the routine at 2149252504 returns zero here,
                        // which is the opposite of the set-up case's test.
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        advance = true;
                        break;
                    }
                    // This case stores 0 at +12020 and 4 at +12028, then moves +132 by 32 toward
                    // 3072 from either side.
                    case 2149254280u:
                    {
                        c.V0 = 4u;
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12020u, 0u);
                        c.At = 2147942400u;
                        mem.WriteU32(c.At + 12028u, c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        // With the side bit clear, the value drops by 32 and anything below 3073
                        // snaps to 3072. A value that was already below 3072 jumps straight to
                        // 3072.
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 132u);
                            c.V0 = c.V0 - 32u;
                            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3073 ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 3072u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            }
                            else
                            {
                                c.V0 = 3072u;
                            }
                        }
                        else
                        {
                            // With the side bit set, the value rises by 32 and anything at or
                            // above 3072 snaps to 3072. Starting from 2048, that takes 32 calls.
                            c.V0 = mem.ReadU16(c.S1 + 132u);
                            c.V0 = c.V0 + 32u;
                            mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 3072 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.V0 = 3072u;
                                mem.WriteU16(c.S1 + 132u, (ushort)(c.V0));
                            }
                            else
                            {
                                c.V0 = 3072u;
                            }
                        }
                        c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                        c.V0 = 3072u;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU32(c.S1 + 100u);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936u;
                        c.V0 = c.V0 + 28652u;
                        c.S0 = c.V1 + c.V0;
                        // Once +132 reaches 3072, every record in the list gets bit 8, so the
                        // drawing loop skips all of them.
                        if (c.S0 != 0u)
                        {
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.S0 + 50u);
                                c.V0 = c.V0 | 8u;
                                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                                c.S0 = mem.ReadU32(c.S0);
                            } while (c.S0 != 0u);
                        }
                        // This is the same side-dependent call pattern as before, but with A0 =
                        // 1615.
                        c.V0 = mem.ReadU16(c.S1 + 48u);
                        c.V0 = c.V0 & 256u;
                        bool playRight = true;
                        if (c.V0 != 0u)
                        {
                            c.A0 = 1615u;
                        }
                        else
                        {
                            c.A0 = 1615u;
                            c.A1 = 96u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14248u);
                            c.A2 = 4294967290u;
                            c.RA = 2149254544u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 256u;
                            c.A0 = 1615u;
                            playRight = c.V0 != 0u;
                        }
                        if (playRight)
                        {
                            c.A1 = 96u;
                            c.V0 = 2147745792u;
                            c.V0 = mem.ReadU32(c.V0 - 14248u);
                            c.A2 = 6u;
                            c.RA = 2149254588u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                        // V0 = 1 goes to +86, and because advance stores V0, the step is also set
                        // to 1 rather than incremented.
                        c.V0 = 1u;
                        mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
                        advance = true;
                        break;
                    }
                    // Any other table word is passed to Dispatcher.Call, and the method returns
                    // straight after it.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // advance stores the low 16 bits of V0 as the new step. V1 then takes the step for
                // the drawing test.
                if (!skipDraw)
                {
                    if (advance)
                    {
                        mem.WriteU16(c.S1 + 44u, (ushort)(c.V0));
                    }
                    c.V1 = mem.ReadU16(c.S1 + 44u);
                }
            }
            if (!skipDraw)
            {
                c.V0 = 1u;
                // For every step except 1, two table pointers are called first: 2147745792 - 14304
                // with A0 = 1 and A1 = 32, then 2147745792 - 14300 with A0 = 1 and A1 = 1.
                if (c.V1 == c.V0)
                {
                    c.A0 = 1u;
                }
                else
                {
                    c.A0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14304u);
                    c.A1 = 32u;
                    c.RA = 2149254636u;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14300u);
                    c.A1 = 1u;
                    c.RA = 2149254660u;
                    Dispatcher.Call(c, m, c.V0);
                }
                // Subtracting +134 removes the ±4 side offset from +2. S4 is then one pixel
                // further toward the side: +1 when the bit is clear and -1 when it is set. For
                // example, 100 - 4 = 96 gives S4 = 97.
                c.A0 = mem.ReadU16(c.S1 + 2u);
                c.V1 = mem.ReadU16(c.S1 + 134u);
                c.V0 = mem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 & 256u;
                c.A0 = c.A0 - c.V1;
                if (c.V0 == 0u)
                {
                    c.S4 = c.A0 + 1u;
                }
                else
                {
                    c.S4 = c.A0 - 1u;
                }
                c.V0 = mem.ReadU32(c.S1 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S0 = c.V1 + c.V0;
                // S3 is +132 sign-extended. T1 records whether S3 < 3585, and it is stored at
                // SP+16 so the value can be read back after the rcos and rsin calls.
                c.V1 = mem.ReadU16(c.S1 + 132u);
                c.S2 = 0u;
                if (c.S0 != 0u)
                {
                    c.V0 = c.V1 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.T1 = (uint)((int)c.S3 < 3585 ? 1 : 0);
                    mem.WriteU32(c.SP + 16u, c.T1);
                    // FP = (+132 & 1023) >> 4 ranges from 0 to 63. For example, 3584 gives 512 >>
                    // 4 = 32, so S6 = 32 and S5 = 95. The values 2048, 3072 and 4096 all give 0.
                    c.V0 = c.V1 & 1023u;
                    c.FP = c.V0 >> 4;
                    c.S6 = c.FP;
                    c.S5 = c.FP + 63u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Records with bit 8 of +50 set are passed over without any writes.
                        c.V0 = mem.ReadU16(c.S0 + 50u);
                        c.V0 = c.V0 & 8u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 & 256u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = 4096u;
                                // With the side bit clear, record 0 is placed from rcos and rsin
                                // of S3, and every later record is laid flat using the values
                                // computed here.
                                if (c.S2 == 0u)
                                {
                                    c.A0 = c.S3;
                                    c.RA = 2149254840u;
                                    // S7 = S4 + (rcos >> 8) × 2, and it goes to +8 and +32. A
                                    // result of 2048 gives 8 × 2 = 16, so S7 = S4 + 16.
                                    SoTN_main.rcos(c, m);
                                    c.V0 = (uint)((int)c.V0 >> 8);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.S4 + c.V0;
                                    c.S7 = c.V0;
                                    c.A0 = c.S3;
                                    mem.WriteU16(c.S0 + 32u, (ushort)(c.S7));
                                    mem.WriteU16(c.S0 + 8u, (ushort)(c.S7));
                                    c.RA = 2149254872u;
                                    SoTN_main.rsin(c, m);
                                    // rsin is scaled by 3/128 after >> 4. For example, 4096 gives
                                    // 256 × 3 = 768 and 768 >> 7 = 6, and +20 and +44 get +8 - 6.
                                    c.V0 = (uint)((int)c.V0 >> 4);
                                    c.V1 = c.V0 << 1;
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = mem.ReadU16(c.S0 + 8u);
                                    c.V1 = (uint)((int)c.V1 >> 7);
                                    c.V0 = c.V0 - c.V1;
                                    mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                                    // When S3 is 3969 or more, +20 and +44 are instead set to one
                                    // more than +8.
                                    c.V0 = (uint)((int)c.S3 < 3969 ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 8u);
                                        c.V0 = c.V0 + 1u;
                                        mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                                        mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                                    }
                                    // T1 is reread from the frame slot. S3 below 3585 picks bytes
                                    // 177 and 183, and otherwise 178 and 182, for +12/+36 and
                                    // +24/+48.
                                    c.T1 = mem.ReadU32(c.SP + 16u);
                                    if (c.T1 != 0u)
                                    {
                                        c.V0 = 177u;
                                        mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                        c.V0 = 183u;
                                    }
                                    else
                                    {
                                        c.V0 = 178u;
                                        mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                        c.V0 = 182u;
                                    }
                                    mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                                    // The shade at +16 to +18 and +40 to +42 is 127 - FP, but
                                    // exactly 63 at 4096. For example, S3 = 3584 gives 95.
                                    c.V0 = 4096u;
                                    if (c.S3 != c.V0)
                                    {
                                        c.V0 = 127u;
                                        c.V0 = c.V0 - c.FP;
                                    }
                                    else
                                    {
                                        c.V0 = 63u;
                                    }
                                    mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                                }
                                else
                                {
                                    // A later record spans S4 to S7 and reuses the S7 that record
                                    // 0 set in this call. Its shade bytes at +4 to +6 and +28 to
                                    // +30 get FP, or 63 when S3 is 4096.
                                    mem.WriteU16(c.S0 + 32u, (ushort)(c.S4));
                                    mem.WriteU16(c.S0 + 8u, (ushort)(c.S4));
                                    mem.WriteU16(c.S0 + 44u, (ushort)(c.S7));
                                    mem.WriteU16(c.S0 + 20u, (ushort)(c.S7));
                                    uint closedShade = c.S6;
                                    if (c.S3 == c.V0)
                                    {
                                        c.V0 = 63u;
                                        closedShade = c.V0;
                                    }
                                    mem.WriteU8(c.S0 + 5u, (byte)(closedShade));
                                    mem.WriteU8(c.S0 + 6u, (byte)(closedShade));
                                    mem.WriteU8(c.S0 + 4u, (byte)(closedShade));
                                    mem.WriteU8(c.S0 + 29u, (byte)(closedShade));
                                    mem.WriteU8(c.S0 + 30u, (byte)(closedShade));
                                    mem.WriteU8(c.S0 + 28u, (byte)(closedShade));
                                }
                            }
                            else
                            {
                                // V0 = S7 - 1 is kept for the later records in the set-side
                                // branch, which use it as their +8 and +32 value.
                                c.V0 = c.S7 - 1u;
                                if (c.S2 == 0u)
                                {
                                    // With the side bit set, the roles swap: S7 goes to +20 and
                                    // +44, and +8 and +32 get +20 plus the scaled rsin term.
                                    c.A0 = c.S3;
                                    c.RA = 2149255084u;
                                    SoTN_main.rcos(c, m);
                                    c.V0 = (uint)((int)c.V0 >> 8);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.S4 + c.V0;
                                    c.S7 = c.V0;
                                    c.A0 = c.S3;
                                    mem.WriteU16(c.S0 + 44u, (ushort)(c.S7));
                                    mem.WriteU16(c.S0 + 20u, (ushort)(c.S7));
                                    c.RA = 2149255116u;
                                    SoTN_main.rsin(c, m);
                                    c.V0 = (uint)((int)c.V0 >> 4);
                                    c.V1 = c.V0 << 1;
                                    c.V1 = c.V1 + c.V0;
                                    c.V0 = mem.ReadU16(c.S0 + 20u);
                                    c.V1 = (uint)((int)c.V1 >> 7);
                                    c.V0 = c.V0 + c.V1;
                                    mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                                    // When S3 is below 2176, +8 and +32 are instead set to one
                                    // less than +20.
                                    c.V0 = (uint)((int)c.S3 < 2176 ? 1 : 0);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                                    }
                                    else
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 20u);
                                        c.V0 = c.V0 - 1u;
                                        mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                                        mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                                        c.V0 = (uint)((int)c.S3 < 2560 ? 1 : 0);
                                    }
                                    // Below 2560 the bytes 178 and 182 are written, and from 2561
                                    // up the bytes 177 and 183 are written. At exactly 2560
                                    // neither pair is written, and the record keeps its bytes.
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = 178u;
                                    }
                                    else
                                    {
                                        c.V0 = 178u;
                                        mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                        c.V0 = 182u;
                                        mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                                    }
                                    c.V0 = (uint)((int)c.S3 < 2561 ? 1 : 0);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = 2048u;
                                    }
                                    else
                                    {
                                        c.V0 = 177u;
                                        mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                                        c.V0 = 183u;
                                        mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                                        mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                                        c.V0 = 2048u;
                                    }
                                    // The shade at +4 to +6 and +28 to +30 is FP + 63, ranging
                                    // from 63 to 126, but 127 when S3 is exactly 2048.
                                    uint openShade = c.S5;
                                    if (c.S3 == c.V0)
                                    {
                                        openShade = 127u;
                                    }
                                    c.V0 = 127u;
                                    mem.WriteU8(c.S0 + 5u, (byte)(openShade));
                                    mem.WriteU8(c.S0 + 6u, (byte)(openShade));
                                    mem.WriteU8(c.S0 + 4u, (byte)(openShade));
                                    mem.WriteU8(c.S0 + 29u, (byte)(openShade));
                                    mem.WriteU8(c.S0 + 30u, (byte)(openShade));
                                    mem.WriteU8(c.S0 + 28u, (byte)(openShade));
                                }
                                else
                                {
                                    // A later record spans S7 - 1 to S4. Its shade at +16 to +18
                                    // and +40 to +42 is 63 - FP, or 63 when S3 is 2048.
                                    mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                                    mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                                    c.V0 = 2048u;
                                    mem.WriteU16(c.S0 + 44u, (ushort)(c.S4));
                                    mem.WriteU16(c.S0 + 20u, (ushort)(c.S4));
                                    if (c.S3 != c.V0)
                                    {
                                        c.V0 = 63u;
                                        c.V0 = c.V0 - c.FP;
                                    }
                                    else
                                    {
                                        c.V0 = 63u;
                                    }
                                    mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                                    mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                                }
                            }
                        }
                        // The walk follows each link until it reaches a zero link. S2 grows only
                        // after a non-zero link, so it keeps the record's index in the list.
                        c.S0 = mem.ReadU32(c.S0);
                        if (c.S0 == 0u)
                        {
                            break;
                        }
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                }
                // The low byte of +48 picks a 16-byte row of the table at 2149056512 + 2664. A
                // non-zero +86 uses that row's first four halfwords, and zero uses the last four.
                // For example, byte 2 selects row offset 32.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                c.A0 = mem.ReadU8(c.S1 + 48u);
                if (c.V0 != 0u)
                {
                    c.S2 = 0u;
                    c.A3 = 2147942400u;
                    c.A3 = c.A3 + 12430u;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 2664u;
                    c.V0 = c.A0 << 4;
                    c.A2 = c.V0 + c.V1;
                    // A1 starts at -24 and rises by 16 each pass, giving -24, -8, 8 and 24 for the
                    // four writes.
                    c.A1 = 4294967272u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // row = sign-extended 16-bit (+6 + A1 + global halfword at +12434) >> 4.
                        // For example, 100 - 24 + 0 = 76 gives row 4.
                        c.V0 = mem.ReadU16(c.S1 + 6u);
                        c.V1 = mem.ReadU16(c.A3 + 4u);
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 16;
                        c.V1 = mem.ReadU32(c.A3 + 22u);
                        c.V0 = (uint)((int)c.V0 >> 20);
                        // The signed product of the row and the global word at +12452 is split
                        // into LO and HI. Only LO is used afterwards.
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.A0 = mem.ReadU16(c.A2);
                        c.A2 = c.A2 + 2u;
                        c.S2 = c.S2 + 1u;
                        // col = sign-extended (+2 + global halfword at +12430) >> 4. For example,
                        // 200 gives 12.
                        c.S4 = mem.ReadU16(c.S1 + 2u);
                        c.V1 = mem.ReadU16(c.A3);
                        c.V1 = c.S4 + c.V1;
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        // The target halfword index is col + 16 × LO. With row 4, a multiplier of
                        // 2 and col 12, that is 12 + 128 = 140, so byte offset 280 from the grid
                        // base word at +12420.
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V1 + c.V0;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 + 12420u);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.V0, (ushort)(c.A0));
                        // Exactly four halfwords are written, one per A1 step, and the loop ends
                        // when S2 reaches 4.
                        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A1 = c.A1 + 16u;
                    }
                    c.A1 = c.A1 + 16u;
                }
                else
                {
                    c.S2 = 0u;
                    c.A3 = 2147942400u;
                    c.A3 = c.A3 + 12430u;
                    c.V1 = 2149056512u;
                    c.V1 = c.V1 + 2664u;
                    c.V0 = c.A0 << 4;
                    c.A2 = c.V0 + c.V1;
                    c.A1 = 4294967272u;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.S1 + 6u);
                        c.V1 = mem.ReadU16(c.A3 + 4u);
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 16;
                        c.V1 = mem.ReadU32(c.A3 + 22u);
                        c.V0 = (uint)((int)c.V0 >> 20);
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        // This loop is the same as the one above, except the halfword comes from
                        // A2 + 8, the second half of the same 16-byte row.
                        c.A0 = mem.ReadU16(c.A2 + 8u);
                        c.A2 = c.A2 + 2u;
                        c.S2 = c.S2 + 1u;
                        c.S4 = mem.ReadU16(c.S1 + 2u);
                        c.V1 = mem.ReadU16(c.A3);
                        c.V1 = c.S4 + c.V1;
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        c.V0 = c.LO;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V1 + c.V0;
                        c.V1 = 2147942400u;
                        c.V1 = mem.ReadU32(c.V1 + 12420u);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.V0, (ushort)(c.A0));
                        c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A1 = c.A1 + 16u;
                    }
                    c.A1 = c.A1 + 16u;
                }
            }
            // The saved registers are reloaded from the frame, and releasing the 64 bytes returns
            // SP to its value on entry.
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
        }
    }
}
