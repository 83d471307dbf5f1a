namespace Recompiled
{
    using System.Runtime.CompilerServices;
    using Generic = System.Collections.Generic;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Takes the entity address in A0 and works only through CpuContext registers and memory.
        /// The 0x50-byte stack frame holds the saved registers at +0x30..+0x48, a RECT at +0x20, a
        /// u16 at +0x28 that is passed by address to BO5_BlitChar, and outgoing stack arguments at
        /// +0x10..+0x18.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void BO5_EntityRelicOrb_Impl(CpuContext c, IMemory m)
        {
            // Every read and write below goes through p, while each callee still receives the
            // original m.
            var p = (PSMemory)m;
            // Reserves the frame and saves the registers this method overwrites. S1 keeps the
            // entity pointer on the object path for the rest of the call.
            c.SP -= 0x50u;
            p.WriteU32(c.SP + 0x34u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 0x48u, c.RA);
            p.WriteU32(c.SP + 0x44u, c.S5);
            p.WriteU32(c.SP + 0x40u, c.S4);
            p.WriteU32(c.SP + 0x3Cu, c.S3);
            p.WriteU32(c.SP + 0x38u, c.S2);
            p.WriteU32(c.SP + 0x30u, c.S0);
            // V0 is the u16 at +0x30, whose low 15 bits (kept in S4) index per-item tables and a
            // flag byte array. V1 is the current step.
            c.V0 = p.ReadU16(c.S1 + 0x30u);
            c.V1 = p.ReadU16(c.S1 + 0x2Cu);
            // Step 0 and steps 5 and up keep their value. Steps 1–4 are checked against the byte
            // at +0x48 below. S4 gets the same masked value on both paths.
            if (c.V1 == 0)
            {
                c.S4 = c.V0 & 0x7FFFu;
            }
            else
            {
                c.S4 = c.V0 & 0x7FFFu;
                c.V0 = c.V1 < 5u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 < 10u ? 1u : 0u;
                    goto l_checkState;
                }
                c.V0 = c.V1 < 10u ? 1u : 0u;
                // Reached only for steps 1–4. A nonzero byte at +0x48 rewrites the step to 5 and
                // reloads V1, so the table lookup uses entry 5.
                c.V0 = p.ReadU8(c.S1 + 0x48u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
                    c.V1 = p.ReadU16(c.S1 + 0x2Cu);
                }
            }
            // Steps 10 and above skip the table and go to l_common with no step handler. Steps 0–9
            // index the table.
            c.V0 = c.V1 < 10u ? 1u : 0u;
            l_checkState:
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto l_common;
            }
            c.V0 = c.V1 << 2;
            // The table base is 0x801A0000 - 0x5E8 = 0x8019FA18, with 4-byte entries, so step 3
            // reads the address stored at 0x8019FA24.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            // 0x8019FA18
            c.V0 = p.ReadU32(c.At - 0x5E8u);
            // The loaded word is a code address, not an index. A comparison tree turns each known
            // handler address into a goto, so a table entry must equal one of these constants for
            // control to stay inside this method.
            uint jumpTarget = c.V0;
            if (jumpTarget <= 0x801AD284u)
            {
                if (jumpTarget <= 0x801ACF4Cu)
                {
                    if (jumpTarget == 0x801ACD1Cu)
                    {
                        goto l_initialize;
                    }

                    if (jumpTarget == 0x801ACEECu)
                    {
                        goto l_float;
                    }

                    if (jumpTarget == 0x801ACF4Cu)
                    {
                        goto l_collect;
                    }
                }
                else
                {
                    if (jumpTarget == 0x801AD10Cu)
                    {
                        goto l_renderName;
                    }

                    if (jumpTarget == 0x801AD1D4u)
                    {
                        goto l_openBox;
                    }

                    if (jumpTarget == 0x801AD284u)
                    {
                        goto l_stretchBox;
                    }
                }
            }
            else if (jumpTarget <= 0x801AD8CCu)
            {
                if (jumpTarget == 0x801AD3FCu)
                {
                    goto l_showName;
                }

                if (jumpTarget == 0x801AD55Cu)
                {
                    goto l_common;
                }

                if (jumpTarget == 0x801AD8CCu)
                {
                    goto l_textInit;
                }
            }
            else if (jumpTarget <= 0x801ADB8Cu)
            {
                if (jumpTarget == 0x801AD9B0u)
                {
                    goto l_textBox;
                }

                if (jumpTarget == 0x801ADB8Cu)
                {
                    goto l_textRender;
                }
            }
            else
            {
                if (jumpTarget == 0x801ADC64u)
                {
                    goto l_textReveal;
                }

                if (jumpTarget == 0x801ADD68u)
                {
                    goto l_textHold;
                }
            }
            // Any other address is run as a call through the dispatcher, and the method returns
            // straight away, without passing through l_return.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Setup step. If bit 0 of the flag byte at 0x80097964 + item index is set, the entity
            // is destroyed instead of being set up. For example, params 0x8003 give index 3 and
            // test the byte at 0x80097967.
            l_initialize:
            c.V0 = c.S4 & 0xFFFFu;
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            // 0x80097964
            c.V0 = p.ReadU8(c.At + 0x7964u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                goto l_destroy;
            }
            // BO5_InitializeEntity receives 0x80180460 in A0. S0 is cleared first so that the
            // search below starts at index 0.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x460u;
            c.S0 = 0u;
            c.RA = 0x801ACD4Cu;
            BO5_InitializeEntity(c, m);
            // Searches the u16 array at 0x801B55F0 for its first zero entry. The byte offset is
            // the index shifted left 16 and then arithmetic-shifted right 15, which sign-extends
            // the 16-bit index and doubles it in one step.
            c.S5 = 0x801B0000u;
            c.S5 = c.S5 + 0x55F0u;
            c.V0 = c.S0 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = p.ReadU16(c.V0 + 0x0);
                // A zero entry counts as free, and its index is left in S0.
                if (c.V0 == 0)
                {
                    c.V0 = c.S0 + 1u;
                    goto l_slotSearchDone;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The search stops after index 30, leaving S0 = 31 (0x1F), which the test after
                // l_slotSearchDone reads as no free entry.
                c.V0 = (int)c.V0 < 0x1F ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            l_slotSearchDone:
            c.V0 = c.S0 << 16;
            // S3 is the entry index as a signed value. A value of 31 or more means every entry was
            // taken.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S3 < 0x1F ? 1u : 0u;
            // Both failures, a full array or a -1 from the routine called below, fall through to
            // write step 0 and return. The next call therefore dispatches through table entry 0
            // again.
            if (c.V0 == 0u)
            {
                c.A0 = 4u;
            }
            else
            {
                c.A0 = 4u;
                // Calls the routine whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 7.
                // Its result, cut to 16 bits and sign-extended into S2, is the element index later
                // kept at +0x64, and -1 means failure.
                c.V0 = 0x80040000u;
                c.V0 = p.ReadU32(c.V0 - 0x3848u);
                c.A1 = 7u;
                c.RA = 0x801ACDB0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0)
                {
                    c.V1 = 0x00800000u;
                    goto l_primsAllocated;
                }
                c.V1 = 0x00800000u;
            }
            p.WriteU16(c.S1 + 0x2Cu, 0);
            goto l_return;
            l_primsAllocated:
            c.V0 = p.ReadU32(c.S1 + 0x34u);
            p.WriteU32(c.S1 + 0x64u, c.S2);
            p.WriteU16(c.S1 + 0x8Cu, (ushort)(c.S0));
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 0x10u;
            p.WriteU16(c.V0 + 0x0, (ushort)(c.V1));
            // Finds this item's 16-byte record at (pointer stored at 0x8003C850) + index * 16. Its
            // u16 fields at +8 and +0xA go in A0/A1, and the entry index goes in A2, to the
            // routine stored at 0x8003C82C.
            c.V1 = 0x80040000u;
            c.V1 = p.ReadU32(c.V1 - 0x37B0u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 0x8u);
            c.A1 = p.ReadU16(c.V0 + 0xAu);
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S3;
            c.RA = 0x801ACE1Cu;
            Dispatcher.Call(c, m, c.V0);
            // The element address is 0x80086FEC + index * 0x34. The shifts and adds compute ((i *
            // 3) * 4 + i) * 4 = 52 * i, so index 2 gives 0x80086FEC + 0x68 = 0x80087054. The same
            // sequence recurs in every step that touches the element list.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u)
            {
                c.A3 = 0u;
            }
            else
            {
                c.A3 = 0u;
                // The entry index chooses the byte pairs written to element 0. Its low three bits
                // pick a 16-wide column and bits 3–4 pick a 16-high row, each written as start|1
                // and start|0xF. Entry 10 (binary 01010) gives 0x21/0x2F and 0x91/0x9F, and the
                // u16 at +0xE becomes 10 + 0x1D0.
                c.T3 = 8u;
                c.T2 = 0x1Au;
                c.T1 = c.S0 + 0x1D0u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 0xFu;
                c.V1 = c.V1 & 0x18u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 0x81u;
                c.V1 = c.V1 | 0x8Fu;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Only element 0 (A3 == 0) gets the entry-based fields and 6 at +0x32. Every
                    // later element only gets 8 at +0x32. All elements get 0x7E at +0x26. The walk
                    // follows the next pointer at +0 until it reads zero.
                    if (c.A3 == 0u)
                    {
                        c.V0 = 6u;
                    }
                    else
                    {
                        c.V0 = 6u;
                        p.WriteU16(c.A2 + 0x32u, (ushort)(c.T3));
                        goto l_setClut;
                    }
                    p.WriteU16(c.A2 + 0x1Au, (ushort)(c.T2));
                    p.WriteU16(c.A2 + 0xEu, (ushort)(c.T1));
                    p.WriteU8(c.A2 + 0x24u, (byte)(c.T0));
                    p.WriteU8(c.A2 + 0xCu, (byte)(c.T0));
                    p.WriteU8(c.A2 + 0x30u, (byte)(c.A1));
                    p.WriteU8(c.A2 + 0x18u, (byte)(c.A1));
                    p.WriteU8(c.A2 + 0x19u, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0xDu, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x31u, (byte)(c.V1));
                    p.WriteU8(c.A2 + 0x25u, (byte)(c.V1));
                    p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
                    l_setClut:
                    c.V0 = 0x7Eu;
                    p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
                    c.A2 = p.ReadU32(c.A2 + 0x0);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Starting values used by l_float: a 64-frame counter at +0x90 and a signed step of
            // -0x200 at +0x94, applied to the u32 at +0xC, which starts at 0x4000.
            c.V0 = 0xFFFF8000u;
            p.WriteU16(c.S1 + 0x4u, (ushort)(c.V0));
            c.V0 = 0x00004000u;
            p.WriteU32(c.S1 + 0xCu, c.V0);
            c.V0 = 0x40u;
            p.WriteU16(c.S1 + 0x90u, (ushort)(c.V0));
            c.V0 = 0xFFFFFE00u;
            p.WriteU32(c.S1 + 0x94u, c.V0);
            goto l_common;
            // Adds the step at +0x94 to +0xC and counts +0x90 down each frame. When the counter
            // reaches 0 it is reloaded with 64 and the step is negated. Starting from 0x4000, the
            // value therefore falls by 64 * 0x200 = 0x8000 to -0x4000, then climbs back, one full
            // cycle every 128 frames.
            l_float:
            c.V0 = p.ReadU32(c.S1 + 0xCu);
            c.V1 = p.ReadU16(c.S1 + 0x90u);
            c.A0 = p.ReadU32(c.S1 + 0x94u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            p.WriteU16(c.S1 + 0x90u, (ushort)(c.V1));
            c.V1 = c.V1 & 0xFFFFu;
            if (c.V1 != 0u)
            {
                p.WriteU32(c.S1 + 0xCu, c.V0);
            }
            else
            {
                p.WriteU32(c.S1 + 0xCu, c.V0);
                c.V0 = p.ReadU32(c.S1 + 0x94u);
                c.V1 = 0x40u;
                p.WriteU16(c.S1 + 0x90u, (ushort)(c.V1));
                c.V0 = 0u - c.V0;
                p.WriteU32(c.S1 + 0x94u, c.V0);
            }
            c.RA = 0x801ACF2Cu;
            func_801AA380(c, m);
            // Writes 0x10 again, each frame, into this entity's array entry, using the
            // sign-extended index saved at +0x8C.
            c.V0 = (uint)(short)p.ReadU16(c.S1 + 0x8Cu);
            c.V1 = 0x10u;
            c.V0 = c.V0 << 1;
            c.At = 0x801B0000u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 0x55F0u, (ushort)(c.V1));
            goto l_common;
            // Calls the routine stored at 0x8003C848 with the item index in A0 and 0x2000 in A1,
            // then goes on to clear the image area.
            l_collect:
            c.S0 = c.S4 & 0xFFFFu;
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x37B8u);
            c.A1 = 0x2000u;
            c.RA = 0x801ACF68u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0 < 0x16u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.SP + 0x20u;
            }
            else
            {
                c.A0 = c.SP + 0x20u;
                c.V0 = c.S0 < 0x14u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    goto l_clearImage;
                }
                c.A1 = 0u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                // 0x80097964
                c.V0 = p.ReadU8(c.At + 0x7964u);
                c.V0 = c.V0 ^ 2u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                // 0x80097964
                p.WriteU8(c.At + 0x7964u, (byte)(c.V0));
            }
            c.A1 = 0u;
            // Sets bit 16 of the flag word at +0x34. It then builds the RECT {x 0, y 0x100, w
            // 0x40, h 0x10} at SP+0x20 and passes it to ClearImage with all three colour arguments
            // zero.
            l_clearImage:
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = p.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x00010000u;
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 0x100u;
            p.WriteU16(c.SP + 0x22u, (ushort)(c.V0));
            c.V0 = 0x40u;
            p.WriteU16(c.SP + 0x24u, (ushort)(c.V0));
            c.V0 = 0x10u;
            p.WriteU16(c.SP + 0x20u, 0);
            p.WriteU16(c.SP + 0x26u, (ushort)(c.V0));
            c.RA = 0x801ACFDCu;
            SoTN_main.ClearImage(c, m);
            // Sets up exactly three elements, starting at element 0 itself (the element address,
            // not its next pointer), on passes A3 = 0, 1, 2.
            c.A3 = 0u;
            c.T0 = 0x10u;
            c.A0 = 0x80u;
            c.V1 = p.ReadU32(c.S1 + 0x64u);
            c.A1 = 0xA7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            do
            {
                Interrupts.Poll(c, m);
                // Element 0 gets byte 6 at +0x7, 0x10 at +0x8, +0x19 and +0x1A, 0xA0 at +0xA, and
                // 8 at +0x32 by way of l_setDrawMode. Elements 1 and 2 take the other branch and
                // end with 0x11 at +0x32.
                if (c.A3 != 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    p.WriteU8(c.A2 + 0x7u, (byte)(c.V0));
                    c.V0 = 0xA0u;
                    p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
                    c.V0 = 0xF0u;
                    p.WriteU8(c.A2 + 0x18u, (byte)(c.V0));
                    c.V0 = 0x1A1u;
                    p.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
                    c.V0 = 0x1FEu;
                    p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
                    c.V0 = 8u;
                    p.WriteU16(c.A2 + 0x1Au, (ushort)(c.T0));
                    p.WriteU16(c.A2 + 0x8u, (ushort)(c.T0));
                    p.WriteU8(c.A2 + 0xCu, (byte)(0));
                    p.WriteU8(c.A2 + 0xDu, (byte)(0));
                    p.WriteU8(c.A2 + 0x19u, (byte)(c.T0));
                    goto l_setDrawMode;
                }
                // Elements 1 and 2 put all four u16 pairs (+0x8, +0x14, +0x20, +0x2C and the words
                // after them) at 0x80 and 0xA7 and zero every colour byte. Element 1 then gets
                // 0x80 in the byte group +0x6/+0x12/+0x1E/+0x2A and element 2 in
                // +0x5/+0x11/+0x1D/+0x29. l_openBox and l_stretchBox grow both elements from these
                // values.
                p.WriteU8(c.A2 + 0x7u, (byte)(c.V0));
                c.V0 = 1u;
                p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0x20u, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0x14u, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0x8u, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.A1));
                p.WriteU16(c.A2 + 0x22u, (ushort)(c.A1));
                p.WriteU16(c.A2 + 0x16u, (ushort)(c.A1));
                p.WriteU16(c.A2 + 0xAu, (ushort)(c.A1));
                p.WriteU8(c.A2 + 0x28u, (byte)(0));
                p.WriteU8(c.A2 + 0x1Cu, (byte)(0));
                p.WriteU8(c.A2 + 0x10u, (byte)(0));
                p.WriteU8(c.A2 + 0x4u, (byte)(0));
                p.WriteU8(c.A2 + 0x29u, (byte)(0));
                p.WriteU8(c.A2 + 0x1Du, (byte)(0));
                p.WriteU8(c.A2 + 0x11u, (byte)(0));
                p.WriteU8(c.A2 + 0x5u, (byte)(0));
                p.WriteU8(c.A2 + 0x2Au, (byte)(0));
                p.WriteU8(c.A2 + 0x1Eu, (byte)(0));
                p.WriteU8(c.A2 + 0x12u, (byte)(0));
                if (c.A3 != c.V0)
                {
                    p.WriteU8(c.A2 + 0x6u, 0);
                }
                else
                {
                    p.WriteU8(c.A2 + 0x6u, 0);
                    p.WriteU8(c.A2 + 0x2Au, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x1Eu, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x12u, (byte)(c.A0));
                    p.WriteU8(c.A2 + 0x6u, (byte)(c.A0));
                    goto l_setBlend;
                }
                p.WriteU8(c.A2 + 0x29u, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x1Du, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x11u, (byte)(c.A0));
                p.WriteU8(c.A2 + 0x5u, (byte)(c.A0));
                l_setBlend:
                c.V0 = 0x1FDu;
                p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
                c.V0 = 0x11u;
                l_setDrawMode:
                p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            }
            while (c.V0 != 0u);
            c.V0 = p.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto l_storeState;
            l_renderName:
            c.S0 = 0u;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 0x101Cu;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            // A0 first points at the string whose address is stored at 0x80181654. The u16 at
            // SP+0x28 starts at 0 and is passed by address to every BO5_BlitChar call.
            c.A0 = p.ReadU32(c.A0 + 0x1654u);
            c.A3 = 0xBFFu;
            p.WriteU16(c.SP + 0x28u, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                p.WriteU8(c.V0 + 0x0, (byte)(0));
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0)
                {
                    break;
                }
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.SP + 0x28u, 0);
            c.S2 = c.S4 << 4;
            // Blits characters until a zero byte. At the first zero S0 is still 0, so S0 becomes 1
            // and A0 is reloaded from the first word of this item's 16-byte record. The second
            // zero ends the loop. The row width passed in A3 is 0xC0 bytes.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0 + 0x0);
                if (c.V0 != 0u)
                {
                    c.A1 = c.SP + 0x28u;
                }
                else
                {
                    c.A1 = c.SP + 0x28u;
                    if (c.S0 != 0u)
                    {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 0x80040000u;
                    c.V0 = p.ReadU32(c.V0 - 0x37B0u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = p.ReadU32(c.V0 + 0x0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 0xC0u;
                c.RA = 0x801AD184u;
                BO5_BlitChar(c, m);
                // The value BO5_BlitChar leaves in V0 becomes the next read pointer.
                c.A0 = c.V0;
            }
            // Passes the buffer to LoadTPage with A1–A3 zero and 0x100, 0x180 and 0x10 in the
            // stack slots. At 4 bits per texel, 0x180 * 0x10 is 3072 bytes, the size cleared
            // above, and 0x180 / 2 = 0xC0 is the row width given to BO5_BlitChar.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 0x100u;
            p.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = 0x180u;
            p.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = 0x10u;
            p.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801AD1B8u;
            SoTN_main.LoadTPage(c, m);
            // Zeroes +0x7C, the frame counter for the next steps, and keeps the final u16 from
            // SP+0x28 in +0x7E, which l_showName subtracts from 0x80.
            c.V0 = p.ReadU16(c.S1 + 0x2Cu);
            p.WriteU16(c.S1 + 0x7Cu, 0);
            c.V1 = p.ReadU16(c.SP + 0x28u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 0x7Eu, (ushort)(c.V1));
            p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
            goto l_common;
            // Works on elements 1 and 2, starting from element 0's next pointer. Each frame,
            // element 1 lowers +0x16 by 4 and raises +0x2E by 2 and spreads +0x20/+0x2C by 3 each
            // way; element 2 uses 2 and 4 and spreads +0x8/+0x14. Over the eight frames counted by
            // l_advanceTimer, element 1 goes from 0xA7 to 0x87–0xB7, element 2 to 0x97–0xC7, and
            // each spread pair goes from 0x80 to 0x68/0x98.
            l_openBox:
            c.V1 = p.ReadU32(c.S1 + 0x64u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 0x6FECu);
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 == 0u)
                {
                    c.A0 = p.ReadU16(c.A2 + 0x16u);
                    c.A1 = p.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = p.ReadU16(c.A2 + 0x20u);
                    c.V1 = p.ReadU16(c.A2 + 0x2Cu);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V1));
                }
                else
                {
                    c.A0 = p.ReadU16(c.A2 + 0x16u);
                    c.A1 = p.ReadU16(c.A2 + 0x2Eu);
                    c.V0 = p.ReadU16(c.A2 + 0x8u);
                    c.V1 = p.ReadU16(c.A2 + 0x14u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 0x14u, (ushort)(c.V1));
                }
                p.WriteU16(c.A2 + 0x16u, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0xAu, (ushort)(c.A0));
                p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.A1));
                p.WriteU16(c.A2 + 0x22u, (ushort)(c.A1));
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 2 ? 1u : 0u;
            }
            while (c.V0 != 0u);
            goto l_advanceTimer;
            // With t = +0x7C (0–7), A0 becomes 120 * t / 7: the product with 0x92492493 has A0
            // added to its high word, is shifted right 2, and has the sign bit subtracted. T1/T0 =
            // 0x80 ∓ 12 * (t + 1). For t = 3: A0 = 360 / 7 = 51, T1 = 0x50 and T0 = 0xB0.
            l_stretchBox:
            c.A3 = 0u;
            c.A2 = 0x92490000u;
            c.A1 = p.ReadU16(c.S1 + 0x7Cu);
            c.A2 = c.A2 | 0x2493u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
                var product = (long)(int)c.A0 * (int)c.A2;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.V0 = 0x80u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 0x80u;
            // A1 becomes t * 2, the byte offset into four 8-entry u16 tables at 0x80181658,
            // 0x80181668, 0x80181678 and 0x80181688. Each value read from them is offset by 0xA7.
            c.V1 = p.ReadU32(c.S1 + 0x64u);
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = p.ReadU32(c.At + 0x6FECu);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Three passes starting at element 1. Element 1 puts 0x68 + A0 and 0x98 - A0 at
            // +0x20/+0x2C and T1/T0 at +0x14/+0x8; elements 2 and 3 get the mirrored assignment.
            // At t = 7, A0 = 120, so the first pair ends at 0xE0/0x20, crossed over from
            // 0x68/0x98. Each pass also lowers one colour byte pair by 0x10.
            do
            {
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    c.V0 = c.A0 + 0x68u;
                }
                else
                {
                    c.V0 = c.A0 + 0x68u;
                    p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                    c.V0 = 0x98u;
                    c.V0 = c.V0 - c.A0;
                    p.WriteU16(c.A2 + 0x14u, (ushort)(c.T1));
                    p.WriteU16(c.A2 + 0x8u, (ushort)(c.T0));
                    p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = p.ReadU16(c.At + 0x1668u);
                    c.V0 = c.V0 + 0xA7u;
                    p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                    p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
                    c.V0 = p.ReadU8(c.A2 + 0x2Au);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = p.ReadU16(c.At + 0x1658u);
                    c.V0 = c.V0 - 0x10u;
                    c.V1 = c.V1 + 0xA7u;
                    p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
                    p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
                    goto l_stretchVertical;
                }
                p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
                c.V0 = 0x98u;
                c.V0 = c.V0 - c.A0;
                p.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
                p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.T1));
                p.WriteU16(c.A2 + 0x20u, (ushort)(c.T0));
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = p.ReadU16(c.At + 0x1678u);
                c.V0 = c.V0 + 0xA7u;
                p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                p.WriteU16(c.A2 + 0xAu, (ushort)(c.V0));
                c.V0 = p.ReadU8(c.A2 + 0x11u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = p.ReadU16(c.At + 0x1688u);
                c.V0 = c.V0 - 0x10u;
                c.V1 = c.V1 + 0xA7u;
                p.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
                p.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
                l_stretchVertical:
                p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1));
                p.WriteU16(c.A2 + 0x22u, (ushort)(c.V1));
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 + 1u;
                c.V0 = (int)c.A3 < 3 ? 1u : 0u;
            }
            while (c.V0 != 0u);
            l_advanceTimer:
            c.V0 = p.ReadU16(c.S1 + 0x7Cu);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 0x7Cu, (ushort)(c.V0));
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != c.V1)
            {
                goto l_common;
            }
            c.V0 = p.ReadU16(c.S1 + 0x2Cu);
            p.WriteU16(c.S1 + 0x7Cu, 0);
            c.V0 = c.V0 + 1u;
            l_storeState:
            p.WriteU16(c.S1 + 0x2Cu, (ushort)(c.V0));
            goto l_common;
            // Uses element 0 itself: +0x32 is cleared and the u16 at +0x8 is set to 0x80 minus
            // +0x7E. The counter +0x7C, zeroed by l_advanceTimer, rises each frame. The entity is
            // destroyed on the frame the counter reaches 0x61, after 97 frames in this step.
            l_showName:
            c.V1 = p.ReadU32(c.S1 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.S1 + 0x7Eu);
            c.V0 = 0x80u;
            p.WriteU16(c.A2 + 0x32u, 0);
            c.V0 = c.V0 - c.V1;
            p.WriteU16(c.A2 + 0x8u, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 0x7Cu, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 < 0x61u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto l_common;
            }
            // DestroyEntity_bo5 receives the entity in A0, and then the saved registers are
            // restored.
            l_destroy:
            c.A0 = c.S1;
            c.RA = 0x801AD464u;
            DestroyEntity_bo5(c, m);
            goto l_return;
            // Entered from the search in l_common with A2 at an element whose +0x32 is 8. The
            // element is rebuilt around the entity's u16 at +0x2 and +0x6 plus offsets from the
            // u16 tables at 0x80181698 and 0x801816A8. The low three bits of +0x82 pick the
            // offsets, and each pair is placed 6 either side.
            l_spawnSparkle:
            Interrupts.Poll(c, m);
            c.V0 = 0x1Au;
            p.WriteU16(c.A2 + 0x1Au, (ushort)(c.V0));
            c.V0 = 0x1B1u;
            p.WriteU16(c.A2 + 0xEu, (ushort)(c.V0));
            c.V0 = 0x10u;
            p.WriteU8(c.A2 + 0x30u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x18u, (byte)(c.V0));
            c.V0 = 0x50u;
            p.WriteU8(c.A2 + 0x19u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0xDu, (byte)(c.V0));
            c.V0 = 0x60u;
            p.WriteU8(c.A2 + 0x24u, (byte)(0));
            p.WriteU8(c.A2 + 0xCu, (byte)(0));
            p.WriteU8(c.A2 + 0x31u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x25u, (byte)(c.V0));
            // Example: +0x82 = 10 gives offset index 2, read from 0x8018169C and 0x801816AC. With
            // +0x2 = 0x80 and an offset of 0, the pairs become 0x7A and 0x86.
            c.V1 = p.ReadU16(c.S1 + 0x82u);
            c.S0 = p.ReadU16(c.S1 + 0x2u);
            c.V1 = c.V1 & 7u;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU16(c.At + 0x1698u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            p.WriteU16(c.A2 + 0x20u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x8u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
            p.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
            c.S0 = p.ReadU16(c.S1 + 0x6u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = p.ReadU16(c.At + 0x16A8u);
            // All twelve colour bytes start at 0x80 and the counter byte +0x13 at 0, which
            // l_animateSparkles uses for fading and lifetime. Writing 0x37 to +0x32 takes the
            // element out of the free value 8.
            c.V0 = 0x80u;
            p.WriteU8(c.A2 + 0x28u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x1Cu, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x10u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x4u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x29u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x1Du, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x11u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x5u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            p.WriteU16(c.A2 + 0x16u, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0xAu, (ushort)(c.A0));
            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V1));
            p.WriteU16(c.A2 + 0x22u, (ushort)(c.V1));
            p.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
            p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
            c.V0 = 0x7Fu;
            p.WriteU16(c.A2 + 0x26u, (ushort)(c.V0));
            c.V0 = 0x37u;
            p.WriteU8(c.A2 + 0x13u, 0);
            p.WriteU16(c.A2 + 0x32u, (ushort)(c.V0));
            goto l_resetSparkleTimer;
            // Below step 2, calls BO5_BlinkItem with the entity and the u16 at 0x8003C998, then
            // handles sparkle spawning. Step 2 and above only animate existing sparkles.
            l_common:
            c.V0 = p.ReadU16(c.S1 + 0x2Cu);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                goto l_animateSparkles;
            }
            c.A1 = 0x80040000u;
            c.A1 = p.ReadU16(c.A1 - 0x3668u);
            c.A0 = c.S1;
            c.RA = 0x801AD580u;
            BO5_BlinkItem(c, m);
            // Moves A2 three links on from element 0 (the loop runs for A3 = 2, 1, 0), so sparkles
            // use element 3 onward.
            c.V0 = p.ReadU32(c.S1 + 0x64u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 - 1u;
            }
            while ((int)c.A3 >= 0);
            // Spawn timer at +0x80. A nonzero value is only counted down. At 0, up to four
            // elements from element 3 are searched for +0x32 == 8; found or not, the timer is
            // reloaded with 4 and +0x82 is incremented. A reload of 4 takes four frames to count
            // down, so a spawn attempt happens every fifth frame.
            c.V0 = p.ReadU16(c.S1 + 0x80u);
            if (c.V0 != 0u)
            {
                c.A3 = 0u;
                goto l_decSparkleTimer;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU16(c.A2 + 0x32u);
                if (c.V0 == c.V1)
                {
                    c.A3 = c.A3 + 1u;
                    goto l_spawnSparkle;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.V0 = (int)c.A3 < 4 ? 1u : 0u;
            }
            while (c.V0 != 0u);
            l_resetSparkleTimer:
            c.V0 = p.ReadU16(c.S1 + 0x82u);
            c.V1 = 4u;
            p.WriteU16(c.S1 + 0x80u, (ushort)(c.V1));
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S1 + 0x82u, (ushort)(c.V0));
            goto l_animateSparkles;
            l_decSparkleTimer:
            c.V0 = p.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 - 1u;
            p.WriteU16(c.S1 + 0x80u, (ushort)(c.V0));
            // Walks from element 3 to the end of the list. Elements whose +0x32 is 8 are free and
            // are skipped.
            l_animateSparkles:
            c.V0 = p.ReadU32(c.S1 + 0x64u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6FECu;
            c.A2 = c.V1 + c.V0;
            do
            {
                Interrupts.Poll(c, m);
                c.A2 = p.ReadU32(c.A2 + 0x0);
                c.A3 = c.A3 - 1u;
            }
            while ((int)c.A3 >= 0);
            if (c.A2 == 0u)
            {
                c.A3 = 8u;
            }
            else
            {
                c.A3 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU16(c.A2 + 0x32u);
                    if (c.V0 != c.A3)
                    {
                        // On three frames out of four (bits 0–1 of +0x13 nonzero), +0x16 and +0x2E
                        // drop by 1 and their old values move to +0xA and +0x22. On the fourth
                        // frame, +0x2E/+0x22 drop by 2 and +0x20/+0x2C close in by 1 each, with
                        // their old values moving to +0x8/+0x14.
                        c.V0 = p.ReadU8(c.A2 + 0x13u);
                        c.V0 = c.V0 & 3u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = p.ReadU16(c.A2 + 0x16u);
                            c.A0 = p.ReadU16(c.A2 + 0x2Eu);
                            c.V0 = c.V1 - 1u;
                            p.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            p.WriteU16(c.A2 + 0xAu, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 0x22u, (ushort)(c.A0));
                        }
                        else
                        {
                            c.V0 = p.ReadU16(c.A2 + 0x2Eu);
                            c.V1 = p.ReadU16(c.A2 + 0x20u);
                            c.A0 = p.ReadU16(c.A2 + 0x2Cu);
                            c.V0 = c.V0 - 2u;
                            p.WriteU16(c.A2 + 0x2Eu, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 0x22u, (ushort)(c.V0));
                            c.V0 = c.V1 + 1u;
                            p.WriteU16(c.A2 + 0x20u, (ushort)(c.V0));
                            c.V0 = c.A0 - 1u;
                            p.WriteU16(c.A2 + 0x8u, (ushort)(c.V1));
                            p.WriteU16(c.A2 + 0x2Cu, (ushort)(c.V0));
                            p.WriteU16(c.A2 + 0x14u, (ushort)(c.A0));
                        }
                        // Every colour byte drops by 6 and +0x13 rises by one. Once it reaches 17
                        // (0x11) the element is set back to 8 and is free again. From the spawn
                        // value 0x80, the bytes end at 0x80 - 17 * 6 = 0x1A.
                        c.V1 = p.ReadU8(c.A2 + 0x28u);
                        c.A0 = p.ReadU8(c.A2 + 0x29u);
                        c.V0 = p.ReadU8(c.A2 + 0x13u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        p.WriteU8(c.A2 + 0x13u, (byte)(c.V0));
                        c.V0 = p.ReadU8(c.A2 + 0x2Au);
                        c.A1 = p.ReadU8(c.A2 + 0x13u);
                        c.A0 = c.A0 - 6u;
                        p.WriteU8(c.A2 + 0x28u, (byte)(c.V1));
                        p.WriteU8(c.A2 + 0x1Cu, (byte)(c.V1));
                        p.WriteU8(c.A2 + 0x10u, (byte)(c.V1));
                        p.WriteU8(c.A2 + 0x4u, (byte)(c.V1));
                        p.WriteU8(c.A2 + 0x29u, (byte)(c.A0));
                        p.WriteU8(c.A2 + 0x1Du, (byte)(c.A0));
                        p.WriteU8(c.A2 + 0x11u, (byte)(c.A0));
                        p.WriteU8(c.A2 + 0x5u, (byte)(c.A0));
                        c.V0 = c.V0 - 6u;
                        c.A1 = c.A1 < 0x11u ? 1u : 0u;
                        p.WriteU8(c.A2 + 0x2Au, (byte)(c.V0));
                        p.WriteU8(c.A2 + 0x1Eu, (byte)(c.V0));
                        p.WriteU8(c.A2 + 0x12u, (byte)(c.V0));
                        if (c.A1 != 0u)
                        {
                            p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
                        }
                        else
                        {
                            p.WriteU8(c.A2 + 0x6u, (byte)(c.V0));
                            p.WriteU16(c.A2 + 0x32u, (ushort)(c.A3));
                        }
                    }
                    c.A2 = p.ReadU32(c.A2 + 0x0);
                }
                while (c.A2 != 0u);
            }
            // Restores the registers saved at the start and releases the 0x50-byte frame.
            l_return:
            c.RA = p.ReadU32(c.SP + 0x48u);
            c.S5 = p.ReadU32(c.SP + 0x44u);
            c.S4 = p.ReadU32(c.SP + 0x40u);
            c.S3 = p.ReadU32(c.SP + 0x3Cu);
            c.S2 = p.ReadU32(c.SP + 0x38u);
            c.S1 = p.ReadU32(c.SP + 0x34u);
            c.S0 = p.ReadU32(c.SP + 0x30u);
            c.SP = c.SP + 0x50u;
            return;
            // Text path, which addresses its entity through S0. After BO5_InitializeEntity, bit 16
            // of +0x34 is set and bit 27 (0x08000000) toggled. A zero +0x30 is replaced by 0x60,
            // the hold time l_textHold compares against.
            l_textInit:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x460u;
            c.RA = 0x801AD8DCu;
            BO5_InitializeEntity(c, m);
            c.V1 = 0x00010000u;
            c.V0 = p.ReadU32(c.S0 + 0x34u);
            c.A0 = p.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x08000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u)
            {
                p.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 0x60u;
                p.WriteU16(c.S0 + 0x30u, (ushort)(c.V0));
            }
            // Calls the same routine as the object path, but with A1 = 3. On -1 the step is reset
            // to 0 and the method returns.
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = p.ReadU32(c.V0 - 0x3848u);
            c.A1 = 3u;
            c.RA = 0x801AD91Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                p.WriteU16(c.S0 + 0x2Cu, 0);
                goto l_returnAlt;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            // On success, the element index goes to +0x64, bit 23 is set in +0x34, and every
            // element in the list gets 8 at +0x32.
            c.V0 = p.ReadU32(c.S0 + 0x34u);
            c.V1 = 0x00800000u;
            p.WriteU32(c.S0 + 0x64u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u)
            {
                p.WriteU32(c.S0 + 0x34u, c.V0);
            }
            else
            {
                p.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                    c.A1 = p.ReadU32(c.A1 + 0x0);
                }
                while (c.A1 != 0u);
            }
            // +0x7C points at a byte stream: the first byte becomes the width at +0x80, the second
            // the height at +0x82, and +0x7C is moved past both so it points at the text.
            c.A0 = p.ReadU32(c.S0 + 0x7Cu);
            c.V0 = p.ReadU8(c.A0 + 0x0);
            p.WriteU16(c.S0 + 0x80u, (ushort)(c.V0));
            c.V0 = p.ReadU32(c.S0 + 0x7Cu);
            c.V1 = p.ReadU8(c.A0 + 0x1u);
            c.V0 = c.V0 + 2u;
            p.WriteU32(c.S0 + 0x7Cu, c.V0);
            p.WriteU16(c.S0 + 0x82u, (ushort)(c.V1));
            goto l_returnAlt;
            l_textBox:
            c.A0 = c.SP + 0x20u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 0x180u;
            p.WriteU16(c.SP + 0x22u, (ushort)(c.V0));
            c.V0 = 0x40u;
            p.WriteU16(c.SP + 0x20u, 0);
            p.WriteU16(c.SP + 0x24u, (ushort)(c.V0));
            c.V0 = p.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            p.WriteU16(c.SP + 0x26u, (ushort)(c.V0));
            c.RA = 0x801AD9E0u;
            SoTN_main.ClearImage(c, m);
            c.V1 = p.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                c.A0 = 0x80u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u)
                    {
                        c.V0 = 3u;
                    }
                    else
                    {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        p.WriteU8(c.A1 + 0x7u, (byte)(c.V0));
                        c.V0 = 0x10u;
                        p.WriteU16(c.A1 + 0x1Au, (ushort)(c.V0));
                        c.V0 = p.ReadU16(c.S0 + 0x80u);
                        c.V1 = p.ReadU16(c.S0 + 0x2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 0x8u, (ushort)(c.V1));
                        c.V0 = p.ReadU16(c.S0 + 0x82u);
                        c.V1 = p.ReadU16(c.S0 + 0x6u);
                        p.WriteU8(c.A1 + 0xCu, (byte)(0));
                        p.WriteU8(c.A1 + 0xDu, (byte)(c.A0));
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        p.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                        c.V0 = p.ReadU8(c.S0 + 0x80u);
                        p.WriteU8(c.A1 + 0x18u, (byte)(c.V0));
                        c.V1 = p.ReadU8(c.S0 + 0x82u);
                        c.V0 = 0x1A1u;
                        p.WriteU16(c.A1 + 0xEu, (ushort)(c.V0));
                        c.V0 = 0x1FDu;
                        p.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                        c.V0 = 8u;
                        p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                        p.WriteU8(c.A1 + 0x19u, (byte)(c.V1));
                        goto l_nextBoxPrim;
                    }
                    // Each later element spans +0x2 ± (width / 2 + 4) and is flattened to one
                    // line. Element 1 sits at +0x6 - height / 2 - 4 with its +0x2A group set to
                    // 0x80; later elements sit at +0x6 + height / 2 + 4 with the +0x29 group set.
                    // With +0x2 = 0x80 and width 0x40, the span is 0x5C to 0xA4.
                    p.WriteU8(c.A1 + 0x7u, (byte)(c.V0));
                    c.V1 = p.ReadU16(c.S0 + 0x80u);
                    c.V0 = p.ReadU16(c.S0 + 0x2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    p.WriteU16(c.A1 + 0x20u, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 0x8u, (ushort)(c.V0));
                    c.V1 = p.ReadU16(c.S0 + 0x80u);
                    c.V0 = p.ReadU16(c.S0 + 0x2u);
                    p.WriteU8(c.A1 + 0x28u, (byte)(0));
                    p.WriteU8(c.A1 + 0x1Cu, (byte)(0));
                    p.WriteU8(c.A1 + 0x10u, (byte)(0));
                    p.WriteU8(c.A1 + 0x4u, (byte)(0));
                    p.WriteU8(c.A1 + 0x29u, (byte)(0));
                    p.WriteU8(c.A1 + 0x1Du, (byte)(0));
                    p.WriteU8(c.A1 + 0x11u, (byte)(0));
                    p.WriteU8(c.A1 + 0x5u, (byte)(0));
                    p.WriteU8(c.A1 + 0x2Au, (byte)(0));
                    p.WriteU8(c.A1 + 0x1Eu, (byte)(0));
                    p.WriteU8(c.A1 + 0x12u, (byte)(0));
                    p.WriteU8(c.A1 + 0x6u, (byte)(0));
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    p.WriteU16(c.A1 + 0x2Cu, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 0x14u, (ushort)(c.V0));
                    c.V0 = 1u;
                    if (c.A2 == c.V0)
                    {
                        c.V1 = p.ReadU16(c.S0 + 0x82u);
                        c.V0 = p.ReadU16(c.S0 + 0x6u);
                        p.WriteU8(c.A1 + 0x2Au, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x1Eu, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x12u, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x6u, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    }
                    else
                    {
                        c.V1 = p.ReadU16(c.S0 + 0x82u);
                        c.V0 = p.ReadU16(c.S0 + 0x6u);
                        p.WriteU8(c.A1 + 0x29u, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x1Du, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x11u, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x5u, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    p.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 0x22u, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 0x16u, (ushort)(c.V0));
                    p.WriteU16(c.A1 + 0xAu, (ushort)(c.V0));
                    c.V0 = 0x1FCu;
                    p.WriteU16(c.A1 + 0x26u, (ushort)(c.V0));
                    c.V0 = 0x11u;
                    p.WriteU16(c.A1 + 0x32u, (ushort)(c.V0));
                    l_nextBoxPrim:
                    c.A1 = p.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V0 = p.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V0 + 1u;
            goto l_storeStateAlt;
            l_textRender:
            c.V0 = p.ReadU16(c.S0 + 0x80u);
            c.V1 = p.ReadU16(c.S0 + 0x82u);
            c.V0 = c.V0 >> 1;
            {
                var product =
                    (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 0x101Cu;
            c.S1 = c.S2;
            c.A0 = p.ReadU32(c.S0 + 0x7Cu);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0)
            {
                p.WriteU16(c.SP + 0x28u, 0);
            }
            else
            {
                p.WriteU16(c.SP + 0x28u, 0);
                while (true)
                {
                    Interrupts.Poll(c, m);
                    p.WriteU8(c.S1 + 0x0, (byte)(0));
                    c.V0 = p.ReadU16(c.S0 + 0x80u);
                    c.V1 = p.ReadU16(c.S0 + 0x82u);
                    c.V0 = c.V0 >> 1;
                    {
                        var product = (long)(int)c.V0 * (int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            // Byte 0 ends the string. Byte 1 starts a new line: SP+0x28 is zeroed and the write
            // base becomes the buffer start plus width * 8, which is 16 rows of width / 2 bytes.
            // Any other byte goes to BO5_BlitChar with width / 2 as the row stride in A3.
            c.S3 = 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = p.ReadU8(c.A0 + 0x0);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 0x28u;
                }
                else
                {
                    c.A1 = c.SP + 0x28u;
                    c.V0 = p.ReadU16(c.S0 + 0x80u);
                    c.A0 = c.A0 + 1u;
                    p.WriteU16(c.SP + 0x28u, (ushort)(0));
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = p.ReadU16(c.S0 + 0x80u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801ADC2Cu;
                BO5_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // LoadTPage gets the buffer with A1–A3 zero and 0x180, width and height on the stack.
            // l_resetTextTimer then clears +0x86 and advances the step.
            c.A0 = c.S2;
            c.V0 = 0x180u;
            p.WriteU32(c.SP + 0x10u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x80u);
            c.A2 = 0u;
            p.WriteU32(c.SP + 0x14u, c.V0);
            c.V0 = p.ReadU16(c.S0 + 0x82u);
            c.A3 = 0u;
            p.WriteU32(c.SP + 0x18u, c.V0);
            c.RA = 0x801ADC5Cu;
            SoTN_main.LoadTPage(c, m);
            goto l_resetTextTimer;
            l_textReveal:
            c.V0 = p.ReadU16(c.S0 + 0x86u);
            c.V1 = p.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 0x86u, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = p.ReadU32(c.At + 0x6FECu);
            if (c.A1 == 0u)
            {
                c.A2 = 0u;
            }
            else
            {
                c.A2 = 0u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u)
                    {
                        c.V0 = p.ReadU16(c.S0 + 0x82u);
                        c.V1 = p.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        {
                            var product = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 0xAu);
                        c.A0 = p.ReadU8(c.A1 + 0x12u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 0x10u;
                        p.WriteU16(c.A1 + 0x2Eu, (ushort)(c.V1));
                        p.WriteU16(c.A1 + 0x22u, (ushort)(c.V1));
                        p.WriteU8(c.A1 + 0x12u, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x6u, (byte)(c.A0));
                    }
                    else
                    {
                        c.V0 = p.ReadU16(c.S0 + 0x82u);
                        c.V1 = p.ReadU16(c.S0 + 0x86u);
                        c.V0 = c.V0 + 8u;
                        {
                            var product = (long)(int)c.V0 * (int)c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = p.ReadU16(c.A1 + 0x22u);
                        c.A0 = p.ReadU8(c.A1 + 0x29u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 0x10u;
                        p.WriteU16(c.A1 + 0x16u, (ushort)(c.V1));
                        p.WriteU16(c.A1 + 0xAu, (ushort)(c.V1));
                        p.WriteU8(c.A1 + 0x29u, (byte)(c.A0));
                        p.WriteU8(c.A1 + 0x1Du, (byte)(c.A0));
                    }
                    c.A1 = p.ReadU32(c.A1 + 0x0);
                    if (c.A1 == 0u)
                    {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            c.V1 = p.ReadU16(c.S0 + 0x86u);
            c.V0 = 8u;
            if (c.V1 != c.V0)
            {
                goto l_returnAlt;
            }
            l_resetTextTimer:
            c.V0 = p.ReadU16(c.S0 + 0x2Cu);
            p.WriteU16(c.S0 + 0x86u, 0);
            c.V0 = c.V0 + 1u;
            l_storeStateAlt:
            p.WriteU16(c.S0 + 0x2Cu, (ushort)(c.V0));
            goto l_returnAlt;
            // 0x80080000 + i * 0x34 + 0x701E is element 0's +0x32, which is cleared. The counter
            // +0x86 then rises by one. The entity is destroyed on the first frame the counter
            // exceeds +0x30, which is frame 97 with the default 0x60.
            l_textHold:
            c.V1 = p.ReadU32(c.S0 + 0x64u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 0x701Eu, (ushort)(0));
            c.V0 = p.ReadU16(c.S0 + 0x86u);
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 0x86u, (ushort)(c.V0));
            c.V1 = p.ReadU16(c.S0 + 0x86u);
            c.V0 = p.ReadU16(c.S0 + 0x30u);
            c.V0 = c.V0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801ADDC0u;
                DestroyEntity_bo5(c, m);
            }
            // Reloads RA and S0–S3 from frame slots +0x38..+0x48 and releases the frame.
            l_returnAlt:
            c.RA = p.ReadU32(c.SP + 0x48u);
            c.S3 = p.ReadU32(c.SP + 0x44u);
            c.S2 = p.ReadU32(c.SP + 0x40u);
            c.S1 = p.ReadU32(c.SP + 0x3Cu);
            c.S0 = p.ReadU32(c.SP + 0x38u);
            c.SP = c.SP + 0x50u;
        }
    }
}
