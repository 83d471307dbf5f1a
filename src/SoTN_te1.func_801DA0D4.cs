/*
 * Runs one update of a multi-step state machine for the entity whose address arrives in A0,
 * driving a linked pair of 52-byte records reached through the entity's word at +124. The halfword
 * at +44 selects the step through an address table and a switch, and the halfword at +46 is the
 * sub-step within it. Counters at +128 and +144 time the waits. Most paths end at a shared tail,
 * which moves the records from sine and cosine phases when the bytes at +132 or +133 are set, then
 * keeps or destroys the entity. Progress is handed on by calling the routine at 0x801C4578 with a
 * number from 2 to 6 in A0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// The entity address arrives in A0 and stays in S2 for the whole call. Fields are read and
        /// written through PSMemory at fixed offsets from it, and every helper gets its arguments
        /// in A0–A3 with its return address preset in RA.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DA0D4(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory makes it throw
            // InvalidCastException.
            var pm = (PSMemory)m;

            // Reserves 160 bytes. RA and S0–S2 go into its top four words and the epilogue reads
            // them back, while SP+16 onward is passed as a buffer in the last handler and read
            // back after that call.
            c.SP = c.SP - 160u;
            pm.WriteU32(c.SP + 152u, c.S2);
            c.S2 = c.A0;
            pm.WriteU32(c.SP + 156u, c.RA);
            pm.WriteU32(c.SP + 148u, c.S1);
            pm.WriteU32(c.SP + 144u, c.S0);
            // Bit 256 of the word at +52, combined with a step below 6, calls 0x801C4578 with A0 =
            // 6 before dispatch; a step of 6 or higher skips that call.
            c.V0 = pm.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 44u);
                c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = 6u;
                    c.RA = 0x801DA11Cu;
                    Dispatcher.Call(c, m, 0x801C4578u);
                }
            }

            // The step is read again after the possible call, so dispatch uses whatever value is
            // present at this point. Steps 7 and up bypass the table and go straight to the shared
            // tail.
            c.V1 = pm.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto common;
            }
            c.V0 = c.V1 << 2;
            {
                // The table entry address is 0x801C0000 + step*4 - 4524, one 32-bit word per step;
                // step 3, for example, reads 12 bytes past the entry for step 0.
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 4524u);
            }

            // Each table word is a code address. The seven known targets jump to local labels, and
            // any other address is handed to Dispatcher.Call, after which the method returns at
            // once.
            switch (c.V0)
            {
                case 0x801DA148u: goto L_0x801DA148;
                case 0x801DA374u: goto L_0x801DA374;
                case 0x801DA444u: goto L_0x801DA444;
                case 0x801DA6DCu: goto L_0x801DA6DC;
                case 0x801DA710u: goto L_0x801DA710;
                case 0x801DA798u: goto L_0x801DA798;
                case 0x801DA8ECu: goto L_0x801DA8EC;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Calls TE1_InitializeEntity with A0 = 0x80180C50, then sets the entity's starting fields.
        // The 2 held in S1 goes to +16 and later to each record's +50, and 8 goes to +146, the
        // value the tail's pulse resets to.
        L_0x801DA148:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 3152u;
            c.S1 = 2u;
            c.RA = 0x801DA158u;
            TE1_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 9u;
            pm.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 3u;
            pm.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 8u;
            pm.WriteU16(c.S2 + 86u, 0);
            pm.WriteU16(c.S2 + 16u, (ushort)c.S1);
            pm.WriteU16(c.S2 + 28u, 0);
            pm.WriteU16(c.S2 + 26u, 0);
            pm.WriteU16(c.S2 + 60u, 0);
            pm.WriteU16(c.S2 + 146u, (ushort)c.V0);
            c.V0 = 0x80040000u;
            // The function pointer stored at 0x80040000 - 14668 is called with A0 = 4 (set before
            // the field writes and untouched since) and A1 = 2. Its low 16 bits, sign-extended,
            // form an index, and -1 goes straight to TE1_DestroyEntity without running the tail.
            c.V0 = pm.ReadU32(c.V0 - 14668u);
            c.A1 = 2u;
            c.RA = 0x801DA19Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto destroy;
            }
            // The shifts and adds compute index*52: 2i+i = 3i, <<2 gives 12i, +i gives 13i, and
            // <<2 gives 52i. Index 3 yields 156, which is added to 0x80086A9C to address the first
            // record.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            {
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6A9Cu;
                c.S0 = c.V0 + c.V1;
                c.V1 = 0x800000u;
            }

            c.T0 = 0x13u;
            c.A3 = 0x23Cu;
            c.V0 = pm.ReadU32(c.S2 + 52u);
            c.A2 = 0x18u;
            // The index goes to +100 and the record address to +124, where every later handler
            // reads it back; bit 0x800000 is also ORed into the flags at +52.
            pm.WriteU32(c.S2 + 100u, c.A0);
            pm.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            pm.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 0x28u;
            // The first record has four coordinate pairs at +8/+10, +20/+22, +32/+34 and +44/+46.
            // All of them start at the entity's halfwords at +2 and +6, so the later handlers that
            // spread them begin from zero width.
            pm.WriteU8(c.S0 + 25u, (byte)c.V0);
            pm.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 0x50u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.T0);
            pm.WriteU16(c.S0 + 14u, (ushort)c.A3);
            pm.WriteU8(c.S0 + 36u, 0);
            pm.WriteU8(c.S0 + 12u, 0);
            pm.WriteU8(c.S0 + 48u, (byte)c.A2);
            pm.WriteU8(c.S0 + 24u, (byte)c.A2);
            pm.WriteU8(c.S0 + 49u, (byte)c.V0);
            pm.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 2u);
            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V1 = pm.ReadU16(c.S2 + 6u);
            // The three bytes at +4..+6 are set to 0x80, and the whole word at +4, including byte
            // +7 as it stands, is copied to +16, +28 and +40, giving all four slots the same
            // value.
            c.V0 = 0x80u;
            pm.WriteU8(c.S0 + 6u, (byte)c.V0);
            pm.WriteU8(c.S0 + 5u, (byte)c.V0);
            pm.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = pm.ReadU32(c.S0 + 4u);
            c.A0 = pm.ReadU32(c.S0 + 4u);
            c.A1 = pm.ReadU32(c.S0 + 4u);
            pm.WriteU16(c.S0 + 46u, (ushort)c.V1);
            pm.WriteU16(c.S0 + 34u, (ushort)c.V1);
            pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
            pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
            pm.WriteU32(c.S0 + 16u, c.V0);
            pm.WriteU32(c.S0 + 28u, c.A0);
            pm.WriteU32(c.S0 + 40u, c.A1);
            // The first record's +38 is the entity's +36 minus 1, and the second record's is minus
            // 2 below, so the two records take consecutive values just under the entity's.
            c.V0 = pm.ReadU16(c.S2 + 36u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 50u, (ushort)c.S1);
            // The first word of a record links to the next one. The second record is filled the
            // same way, but with other byte values and with its +32/+44 x values set 20 to either
            // side of the entity's +2.
            c.S0 = pm.ReadU32(c.S0);
            c.V0 = 0x40u;
            pm.WriteU8(c.S0 + 36u, (byte)c.V0);
            pm.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 0x70u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.T0);
            pm.WriteU16(c.S0 + 14u, (ushort)c.A3);
            pm.WriteU8(c.S0 + 48u, (byte)c.A2);
            pm.WriteU8(c.S0 + 24u, (byte)c.A2);
            pm.WriteU8(c.S0 + 25u, 0);
            pm.WriteU8(c.S0 + 13u, 0);
            pm.WriteU8(c.S0 + 49u, (byte)c.V0);
            pm.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 2u);
            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 6u);
            pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
            // A nonzero +20 puts +32 at x-20 and +44 at x+20, and zero swaps them; with x = 100
            // and +20 nonzero, +32 = 80 and +44 = 120.
            c.V0 = pm.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 20u;
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 20u;
            }
            else
            {
                c.V0 = pm.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 20u;
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 20u;
            }
            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = 0x80u;
            pm.WriteU8(c.S0 + 6u, (byte)c.V0);
            pm.WriteU8(c.S0 + 5u, (byte)c.V0);
            pm.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = pm.ReadU32(c.S0 + 4u);
            c.V1 = pm.ReadU32(c.S0 + 4u);
            c.A0 = pm.ReadU32(c.S0 + 4u);
            pm.WriteU32(c.S0 + 16u, c.V0);
            pm.WriteU32(c.S0 + 28u, c.V1);
            pm.WriteU32(c.S0 + 40u, c.A0);
            c.V0 = pm.ReadU16(c.S2 + 36u);
            c.V1 = 0x2u;
            pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 - 2u;
            pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
        // No goto precedes this label, so the first handler falls into it on the same call with
        // whatever sub-step is stored. Sub-steps 0 and 1 widen the first record and shift its y
        // values. Sub-step 2 sets the +132 byte and calls 0x801C4578 with A0 = 2, and any higher
        // sub-step only runs the tail.
        L_0x801DA374:
            c.V0 = 0x1u;
            c.V1 = pm.ReadU16(c.S2 + 46u);
            c.S0 = pm.ReadU32(c.S2 + 124u);
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    // The sub-step is an unsigned halfword, so reaching here means it is 0 and
                    // this branch is never taken.
                    if (c.V1 != 0u) goto common;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x1u;
                        goto s374_step2;
                    }
                    c.V0 = 0x1u;
                    goto common;
                }
                // In sub-step 0, +32 moves down one and +44 up one, and each is copied to +8 and
                // +20. Once +44 minus +32 reaches 24 the sub-step advances; starting from 100/100
                // that takes 12 calls, ending at 88 and 112.
                c.V0 = pm.ReadU16(c.S0 + 32u);
                c.V1 = pm.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = c.V1;
                c.V1 = c.V1 << 16;
                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A1 = c.V1 - c.V0;
                c.V0 = (uint)((int)c.A1 < 24 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = pm.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
            }
            // Sub-steps 0 and 1 both decrease +22 by one (copied to +10) and test +34 minus it
            // against 40; at 40 or more, compareDone advances the sub-step. From equal values this
            // takes 40 calls, and sub-step 0 can advance twice in one call if both limits are met
            // together.
            c.V0 = pm.ReadU16(c.S0 + 22u);
            c.A0 = (uint)(short)pm.ReadU16(c.S0 + 34u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.A0 - c.V1;
            pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 40 ? 1 : 0);
            goto compareDone;
        // Arrives with V0 = 1, so the +132 byte becomes 1. That enables the cosine/sine placement
        // of the first record in the tail on this and every later call until the byte is cleared.
        s374_step2:
            pm.WriteU8(c.S2 + 132u, (byte)c.V0);
            c.A0 = 0x2u;
            c.RA = 0x801DA43Cu;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto common;
        // Works on the second record, the first record's link. Sub-step 0 shifts the x values,
        // sub-steps 1 and 2 decrease the y values until a gap of 112, and sub-step 3 moves the x
        // values until both are 20 from the entity's x; higher sub-steps only run the tail.
        L_0x801DA444:
            c.V0 = 0x1u;
            c.S0 = pm.ReadU32(c.S2 + 124u);
            c.V1 = pm.ReadU16(c.S2 + 46u);
            c.S0 = pm.ReadU32(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto common;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto s444_step2;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto common;
                    goto s444_step3;
                }
                // In sub-step 0, +10 decreases by 2 (copied to +22). +8 moves one step only while
                // it is within 9 of the entity's +2, and +20 moves the opposite way on every call.
                // The sub-step advances once +20 is 16 or more from the entity's +2.
                c.V0 = pm.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                c.V0 = c.V0 - 2u;
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2u);
                c.A1 = c.V1 - c.V0;
                if ((int)c.A1 < 0) c.A1 = 0u - c.A1;
                c.V0 = (uint)((int)c.A1 < 10 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u)
                        c.V0 = c.V1 - 1u;
                    else
                        c.V0 = c.V1 + 1u;
                    pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
                c.V0 = pm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 + 1u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 - 1u;
                }
                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 20u);
                c.A1 = c.V0 - c.V1;
                if ((int)c.A1 < 0) c.A1 = 0u - c.A1;
                c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                goto compareDone;
            }
            // In sub-step 1 with +20 nonzero, +10 decreases on every call, and +22 follows only
            // while +34 minus the new +10 is below 89. The gap between +34 and +10 is then tested
            // against 112 at s444_checkRange.
            c.V0 = pm.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V1 = pm.ReadU16(c.S0 + 10u);
                c.A0 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                c.V1 = c.V1 - 1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.A0 - c.V0;
                c.V0 = (uint)((int)c.A0 < 89 ? 1 : 0);
                pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 - 1u;
                    pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                goto s444_checkRange;
            }
            // With +20 zero the roles swap: +22 decreases on every call, and +10 follows while +34
            // minus +22 is below 89. The value tested against 112 is +34 minus +22.
            c.V1 = pm.ReadU16(c.S0 + 22u);
            c.A0 = (uint)(short)pm.ReadU16(c.S0 + 34u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.A0 - c.V0;
            c.V0 = (uint)((int)c.A0 < 89 ? 1 : 0);
            pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
            if (c.V0 == 0u) goto s444_checkRange;
            c.V0 = pm.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - 1u;
            goto s444_storeY0;
        // Sub-step 2 decreases only the y value that followed in sub-step 1 (+22 if +20 is
        // nonzero, +10 otherwise). It measures that value against +46 instead of +34 and advances
        // once the gap reaches 112.
        s444_step2:
            c.V0 = pm.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S0 + 22u);
                c.A0 = (uint)(short)pm.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V0 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.A0 - c.V1;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                goto s444_checkRange;
            }
            c.V0 = pm.ReadU16(c.S0 + 10u);
            c.A0 = (uint)(short)pm.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.A0 - c.V1;
        s444_storeY0:
            pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
        // Shared limit test for the sub-steps above: A0 below 112 keeps the sub-step, otherwise
        // compareDone increments +46.
        s444_checkRange:
            c.V0 = (uint)((int)c.A0 < 112 ? 1 : 0);
        // A nonzero V0 means the limit is not yet met, so the sub-step stays; otherwise +46 goes
        // up by one before the tail.
        compareDone:
            if (c.V0 != 0u) goto common;
            c.V0 = pm.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto common;
        // In sub-step 3, +8 moves down and +20 up when +20 is nonzero (the reverse when zero),
        // each only while within 19 of the entity's +2. A0 counts how many of the two are already
        // outside that range.
        s444_step3:
            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 8u);
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2u);
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 < 0) c.A1 = 0u - c.A1;
            c.V0 = (uint)((int)c.A1 < 20 ? 1 : 0);
            c.A0 = 0u;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                    c.V0 = c.V1 - 1u;
                else
                    c.V0 = c.V1 + 1u;
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
            }
            else
            {
                c.A0 = 1u;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 2u);
            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 20u);
            c.A1 = c.V0 - c.V1;
            if ((int)c.A1 < 0) c.A1 = 0u - c.A1;
            c.V0 = (uint)((int)c.A1 < 20 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                    c.V0 = c.V1 + 1u;
                else
                    c.V0 = c.V1 - 1u;
                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
            }
            else
            {
                c.A0 = c.A0 + 1u;
            }
            // Only when both are out of range (A0 = 2) does it set +133 to 1 and +60 to 3 and call
            // 0x801C4578 with A0 = 3. The +133 byte turns on the second record's sine-driven
            // placement in the tail.
            c.V0 = 0x2u;
            if (c.A0 != c.V0)
            {
                c.A0 = 0x3u;
                goto common;
            }
            c.A0 = 0x3u;
            c.V0 = 0x1u;
            pm.WriteU8(c.S2 + 133u, (byte)c.V0);
            c.V0 = 0x3u;
            pm.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.RA = 0x801DA6D4u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto common;
        // Writes 0x13 to +86 on each call and raises +28 by 8 into both +28 and +26 while +26,
        // read signed, is below 256. From the zeros the first handler writes, that takes 32 calls;
        // on the 33rd, +25 is cleared and finishState calls 0x801C4578 with A0 = 4.
        L_0x801DA6DC:
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 26u);
            c.V1 = 0x13u;
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            pm.WriteU16(c.S2 + 86u, (ushort)c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 28u);
                c.V0 = c.V0 + 8u;
                pm.WriteU16(c.S2 + 28u, (ushort)c.V0);
                pm.WriteU16(c.S2 + 26u, (ushort)c.V0);
                goto common;
            }
            pm.WriteU8(c.S2 + 25u, 0);
            goto finishState;
        // Waits on +128. Sub-step 0 loads it with 0x80 and moves to sub-step 1, and every call
        // writes 0x13 to +86 and decrements the counter.
        L_0x801DA710:
            c.V0 = pm.ReadU16(c.S2 + 46u);
            c.V1 = 0x80u;
            if (c.V0 == 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 46u);
                pm.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.V0 = pm.ReadU16(c.S2 + 128u);
            c.V1 = 0x13u;
            pm.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S2 + 128u, (ushort)c.V0);
            // Only the low 16 bits are tested, matching the halfword stored at +128. At zero, bit
            // 0 of TE1_GetSideToPlayer's result is compared with +20: equal calls 0x801C4578 with
            // A0 = 5, unequal reloads +128 with 0x20 for another 32-call wait.
            c.V0 = c.V0 << 16;
            if (c.V0 == 0u)
            {
                c.RA = 0x801DA758u;
                TE1_GetSideToPlayer(c, m);
                c.V1 = pm.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == c.V1)
                {
                    c.V0 = 0x20u;
                    c.A0 = 0x5u;
                    c.RA = 0x801DA770u;
                    Dispatcher.Call(c, m, 0x801C4578u);
                    goto s710_checkHit;
                }
                c.V0 = 0x20u;
                pm.WriteU16(c.S2 + 128u, (ushort)c.V0);
            }
        // Bit 2 of the byte at +72 loads +144 with 0x20, which starts the 32-call pulse of +146 in
        // the tail; the countdown restarts on every call while that bit stays set.
        s710_checkHit:
            c.V0 = pm.ReadU8(c.S2 + 72u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = 0x20u;
                goto common;
            }
            c.V0 = 0x20u;
            pm.WriteU16(c.S2 + 144u, (ushort)c.V0);
            goto common;
        // Sub-step 0 loads +128 with 0x20 and moves to 1. Sub-steps 0 and 1 call TE1_AnimateEntity
        // with A0 = 0x80182FF8 and A1 = the entity, then count +128 down and call func_801C4598
        // with A0 = 2 when it reaches zero.
        L_0x801DA798:
            c.V1 = pm.ReadU16(c.S2 + 46u);
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto common;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3u;
                        goto s798_step2;
                    }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) goto common;
                    goto s798_step3;
                }
                c.V0 = pm.ReadU16(c.S2 + 46u);
                c.V1 = 0x20u;
                pm.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2FF8u;
            c.A1 = c.S2;
            c.RA = 0x801DA800u;
            TE1_AnimateEntity(c, m);
            c.V0 = pm.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto common;
            c.A0 = 0x2u;
            c.RA = 0x801DA824u;
            func_801C4598(c, m);
            goto common;
        // Sub-step 2 writes 0x15 to +86 and calls TE1_AllocEntity with A0 and A1 = A0 + 0x1780. A
        // nonzero V0 is treated as a new entity's address and passed to TE1_CreateEntityFromEntity
        // with A0 = 0x5E, A1 = this entity and A2 = the new one.
        s798_step2:
            c.V0 = 0x15u;
            pm.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x5BF8u;
            c.A1 = c.A0 + 0x1780u;
            c.RA = 0x801DA844u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 0x5Eu;
            if (c.S0 != 0u)
            {
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801DA85Cu;
                TE1_CreateEntityFromEntity(c, m);
                // The new entity gets a +36 one above this one's, its +6 raised by 13, and this
                // entity's +20. Its +2 moves down 4 if +20 is nonzero or up 4 if zero; a zero
                // address skips all of this, but the sub-step still advances.
                c.V0 = pm.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 6u);
                c.V1 = pm.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 + 13u;
                pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 4u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 4u;
                }
                pm.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            // Stores +128 = 0x10 and sub-step 3, then falls into s798_step3, which decrements +128
            // on this same call, so 16 calls pass in all before finishState.
            c.V0 = pm.ReadU16(c.S2 + 46u);
            c.V1 = 0x10u;
            pm.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
        s798_step3:
            c.V0 = pm.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u) goto common;
        finishState:
            c.A0 = 0x4u;
            c.RA = 0x801DA8E4u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto common;
        // Sub-step 0 clears +132, +133 and +60, which turns off both tail placements, sets +25 to
        // 4 and moves to sub-step 1. Sub-steps 0 and 1 then call func_801C3A98, followed by the
        // pointer at 0x80040000 - 14664 with A0 = +2, A1 = +6 plus 8, A2 = SP+16 and A3 = 0.
        L_0x801DA8EC:
            c.V1 = pm.ReadU16(c.S2 + 46u);
            c.V0 = 0x1u;
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto common;
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 != c.V0) goto common;
                    goto s8EC_step2;
                }
                c.V0 = pm.ReadU16(c.S2 + 46u);
                c.V1 = 0x4u;
                pm.WriteU8(c.S2 + 132u, 0);
                pm.WriteU8(c.S2 + 133u, 0);
                pm.WriteU16(c.S2 + 60u, 0);
                pm.WriteU8(c.S2 + 25u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.RA = 0x801DA950u;
            func_801C3A98(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = (uint)(short)pm.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short)pm.ReadU16(c.S2 + 2u);
            // The word at +12 gains 0x1800 and the halfword at +30 gains 0x20 on every call in
            // these sub-steps, before the call whose result is checked.
            c.V0 = pm.ReadU32(c.S2 + 12u);
            c.V1 = pm.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 + 0x1800u;
            c.V1 = c.V1 + 0x20u;
            pm.WriteU32(c.S2 + 12u, c.V0);
            pm.WriteU16(c.S2 + 30u, (ushort)c.V1);
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 8u;
            c.RA = 0x801DA98Cu;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the word at SP+16 decides the rest. If it is clear, the handler keeps
            // waiting. If it is set, the pointer at 0x80040000 - 14632 is called with A0 = 0x678
            // and the halfword at SP+40 is added to the entity's +6.
            c.V0 = pm.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto common;
            c.V0 = 0x80040000u;
            c.V0 = pm.ReadU32(c.V0 - 14632u);
            c.A0 = 0x678u;
            c.RA = 0x801DA9B4u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 0x2CF8u;
            c.V0 = pm.ReadU16(c.S2 + 6u);
            c.V1 = pm.ReadU16(c.SP + 40u);
            c.A1 = c.A0 + 0x1780u;
            c.V0 = c.V0 + c.V1;
            pm.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.RA = 0x801DA9D4u;
            // If TE1_AllocEntity returns a nonzero address, that entity is set up with A0 = 2 and
            // its +48 set to 1. Then +86 is cleared, bit 256 is set in the word 136 bytes below
            // the entity, and the sub-step advances.
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 0x2u;
            if (c.S0 != 0u)
            {
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801DA9ECu;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = 0x1u;
                pm.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.V1 = pm.ReadU16(c.S2 + 46u);
            c.V0 = pm.ReadU32(c.S2 - 136u);
            pm.WriteU16(c.S2 + 86u, 0);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 256u;
            pm.WriteU32(c.S2 - 136u, c.V0);
            pm.WriteU16(c.S2 + 46u, (ushort)c.V1);
            goto common;
        // In sub-step 2, +128 counts calls. On odd counts the first record's +50 gains bit 4, +8
        // and +20 each move one step toward the other while +8 is less, +10 and +22 rise toward
        // +34 and +46, and TE1_PrimDecreaseBrightness runs with A1 = 3.
        s8EC_step2:
            c.V0 = pm.ReadU16(c.S2 + 128u);
            c.S0 = pm.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 | 0x4u;
                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 20u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                c.V1 = c.A0 + 0x1u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 20u);
                    pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V0 = c.V0 - 0x1u;
                    pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 + 0x1u;
                    pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = c.A0 + 0x1u;
                }
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 22u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 46u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = c.A0 + 0x1u;
                    pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                else
                {
                    c.V0 = c.A0 + 0x1u;
                }
                c.A0 = c.S0;
                c.A1 = 0x3u;
                c.RA = 0x801DAAACu;
                TE1_PrimDecreaseBrightness(c, m);
            }
            // The second record is updated on every call: +50 gains bit 4, and +8 and +20 step
            // toward each other from the side that +20 selects. +10 and +22 rise toward +34 and
            // +46, and nonzero bytes at +37 and +49 drop by one.
            c.S0 = pm.ReadU32(c.S0);
            c.V0 = pm.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 0x4u;
            pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S2 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 20u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                c.V1 = c.A0 + 0x1u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 20u);
                    pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V0 = c.V0 - 0x1u;
                    pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
            }
            else
            {
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 20u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                c.V1 = c.A0 + 0x1u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S0 + 8u);
                    pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    c.V0 = c.V0 - 0x1u;
                    pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 + 0x1u;
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
            }
            else
            {
                c.V0 = c.A0 + 0x1u;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 22u);
            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 46u);
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 + 0x1u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            else
            {
                c.V0 = c.A0 + 0x1u;
            }
            c.V0 = pm.ReadU8(c.S0 + 37u);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU8(c.S0 + 37u);
                // Adding 255 and keeping the low byte is a decrement, and the nonzero check stops
                // the byte from wrapping from 0 to 255.
                c.V0 = c.V0 + 255u;
                pm.WriteU8(c.S0 + 37u, (byte)c.V0);
            }
            c.V0 = pm.ReadU8(c.S0 + 49u);
            c.A0 = c.S0;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU8(c.S0 + 49u);
                c.V0 = c.V0 + 255u;
                pm.WriteU8(c.S0 + 49u, (byte)c.V0);
            }
            // TE1_PrimDecreaseBrightness for the second record gets A1 = 1 on every call, while
            // the first record gets A1 = 3 only on odd counts.
            c.A1 = 0x1u;
            c.RA = 0x801DABA8u;
            TE1_PrimDecreaseBrightness(c, m);
        // The shared tail, reached from every local handler but not from the failed-index path. A
        // nonzero +144 counts down, and whether the new count has its 16 bit set picks whether
        // +146 goes up or down. From 0x20, counts 31..16 raise +146 sixteen times and 15..0 lower
        // it sixteen times, so from 8 it peaks at 24 and returns to 8; a zero count forces 8.
        common:
            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 144u);
            c.V1 = c.V0;
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 - 1u;
                pm.WriteU16(c.S2 + 144u, (ushort)c.V0);
                c.V0 = c.V0 & 16u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.S2 + 146u);
                    c.V0 = c.V0 + 1u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.S2 + 146u);
                    c.V0 = c.V0 - 1u;
                }
            }
            else
            {
                c.V0 = 8u;
            }
            pm.WriteU16(c.S2 + 146u, (ushort)c.V0);
            // With +132 set, +136 advances by 256 and +138 by 512 on each call. Their signed
            // values go to rcos and rsin, and the results, scaled by 2/4096 and 4/4096, place the
            // first record around its x midpoint and its +34.
            c.V0 = pm.ReadU8(c.S2 + 132u);
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S2 + 136u);
                c.S0 = pm.ReadU32(c.S2 + 124u);
                c.V0 = c.V0 + 256u;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                pm.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.RA = 0x801DAC18u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 1;
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 32u);
                c.A0 = (uint)(short)pm.ReadU16(c.S0 + 44u);
                c.A1 = (uint)((int)c.V0 >> 12);
                // The sum's sign bit is added before the arithmetic shift so that the midpoint of
                // +32 and +44 rounds toward zero: a sum of -3 gives -1 rather than -2.
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.S1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.A1 - 12u;
                c.V0 = c.S1 + c.V0;
                // +8 and +20 sit 12 either side of the midpoint plus the cosine offset. +10 gets
                // +34 plus the sine offset minus 40, and +22 gets +34 minus the offset minus 40,
                // so the two y values move in opposite directions.
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = c.A1 + 12u;
                c.V0 = c.S1 + c.V0;
                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S2 + 138u);
                c.V0 = c.V0 + 512u;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                pm.WriteU16(c.S2 + 138u, (ushort)c.V0);
                c.RA = 0x801DAC6Cu;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)((int)c.V0 >> 12);
                c.S1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                c.V0 = c.A0 - 40u;
                c.V0 = c.S1 + c.V0;
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = c.A0 + 40u;
                c.V0 = c.S1 - c.V0;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            // With +133 set, the second record is placed instead. +140 advances by 56, and its
            // sine times the pulsing +146 is formed as a 64-bit product whose low word, shifted
            // right by 12, gives the x swing.
            c.V0 = pm.ReadU8(c.S2 + 133u);
            if (c.V0 != 0u)
            {
                c.S0 = pm.ReadU32(c.S2 + 124u);
                c.V0 = pm.ReadU16(c.S2 + 140u);
                c.S1 = (uint)(short)pm.ReadU16(c.S2 + 146u);
                c.V0 = c.V0 + 56u;
                c.A0 = c.V0 << 16;
                c.S0 = pm.ReadU32(c.S0);
                c.A0 = (uint)((int)c.A0 >> 16);
                pm.WriteU16(c.S2 + 140u, (ushort)c.V0);
                c.RA = 0x801DACC4u;
                SoTN_main.rsin(c, m);
                long product = (long)(int)c.S1 * (int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 32u);
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.S1 = (uint)((int)c.V0 >> 1);
                c.V1 = pm.ReadU16(c.S2 + 20u);
                c.V0 = c.LO;
                c.A1 = (uint)((int)c.V0 >> 12);
                // A nonzero +20 puts +20 at midpoint+swing+20 and +8 at midpoint+swing-20, and
                // zero swaps the ±20, so the pair always stays 40 apart around the shifted
                // midpoint.
                if (c.V1 != 0u)
                {
                    c.V0 = c.A1 + 20u;
                    c.V0 = c.S1 + c.V0;
                    pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = c.A1 - 20u;
                }
                else
                {
                    c.V0 = c.A1 - 20u;
                    c.V0 = c.S1 + c.V0;
                    pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = c.A1 + 20u;
                }
                c.V0 = c.S1 + c.V0;
                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                // +142 advances by 100, and its sine, times 4 and shifted right by 12, sets +10
                // and +22 112 below +34, moving opposite ways. This is the first record's pattern
                // with 112 in place of 40.
                c.V0 = pm.ReadU16(c.S2 + 142u);
                c.V0 = c.V0 + 100u;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                pm.WriteU16(c.S2 + 142u, (ushort)c.V0);
                c.RA = 0x801DAD3Cu;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 2;
                c.A0 = (uint)((int)c.V0 >> 12);
                c.S1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                c.V0 = c.A0 - 112u;
                c.V0 = c.S1 + c.V0;
                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = c.A0 + 112u;
                c.V0 = c.S1 - c.V0;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                // The entity then follows the record: its +2 becomes +8 plus 12 when +20 is
                // nonzero or minus 12 when zero, and its +6 becomes +10 plus 12.
                c.V0 = pm.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                    c.A1 = c.V0 + 12u;
                }
                else
                {
                    c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                    c.A1 = c.V0 - 12u;
                }
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                pm.WriteU16(c.S2 + 2u, (ushort)c.A1);
                c.A0 = c.V0 + 12u;
                pm.WriteU16(c.S2 + 6u, (ushort)c.A0);
            }
            // The entity is kept only while the halfword 150 bytes below it equals 0x5C; any other
            // value falls into TE1_DestroyEntity with A0 = the entity.
            c.V1 = pm.ReadU16(c.S2 - 150u);
            c.V0 = 0x5Cu;
            if (c.V1 == c.V0) goto epilogue;
        destroy:
            c.A0 = c.S2;
            c.RA = 0x801DADB0u;
            TE1_DestroyEntity(c, m);
        // Restores RA and S0–S2 from the stack and releases the 160 bytes, matching the prologue.
        epilogue:
            c.RA = pm.ReadU32(c.SP + 156u);
            c.S2 = pm.ReadU32(c.SP + 152u);
            c.S1 = pm.ReadU32(c.SP + 148u);
            c.S0 = pm.ReadU32(c.SP + 144u);
            c.SP = c.SP + 160u;
        }
    }
}
