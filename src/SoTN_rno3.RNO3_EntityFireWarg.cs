/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S2, and also writes
 * three further records at S2+0xBC, S2+0x178 and S2+0x234, which sit one, two and three 0xBC-byte
 * strides on. Before the step switch it handles two cases. When bit 0x100 of the word at 0x34 is
 * set, it resets flags and the record at S2+0xBC. Otherwise a nonzero low nibble in byte 0x48 can
 * halve the halfword at 0x86 and, in steps 2 and 3, call 0x801B7F08 with A0 = 10. The step
 * halfword at 0x2C then selects a handler through a jump table; most handlers run
 * RNO3_AnimateEntity on tables chosen by the halfword at 0x30, branch on the substep at 0x2E, and
 * finish by copying four fields from a 16-byte table entry picked by the halfword at 0x56.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        /// <summary>
        /// Takes the entity record address in A0 and works only through the guest registers in c
        /// and the memory in m. Results are left in record fields, and the callee-saved registers
        /// are restored at l44.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityFireWarg(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // before any state is touched.
            PSMemory w = (PSMemory)m;
            // Opens a 0x78-byte frame. Slots 0x58 to 0x70 hold saved registers, 0x10 to 0x18 carry
            // the extra arguments for the spawn calls below, and 0x20 receives the result word of
            // the probe called through the pointer at 0x8003C7BC.
            c.SP -= 0x78u;
            // S2 must be stored before the next line replaces it with A0. The other saves can come
            // in any order, because l44 reads them back from the same slots.
            w.WriteU32(c.SP + 0x60u, c.S2);
            c.S2 = c.A0;
            w.WriteU32(c.SP + 0x70u, c.RA);
            w.WriteU32(c.SP + 0x6Cu, c.S5);
            w.WriteU32(c.SP + 0x68u, c.S4);
            w.WriteU32(c.SP + 0x64u, c.S3);
            w.WriteU32(c.SP + 0x5Cu, c.S1);
            w.WriteU32(c.SP + 0x58u, c.S0);
            // Bit 0x100 of the word at 0x34 selects the reset block. S5 keeps the step read from
            // 0x2C at entry, and later compares mask it to 16 bits.
            c.V0 = w.ReadU32(c.S2 + 0x34u);
            c.S5 = w.ReadU16(c.S2 + 0x2Cu);
            c.V0 &= 0x100u;
            if (c.V0 != 0u)
            {
                // A nonzero halfword at 0x30 goes on to the reset block. A zero one goes to the
                // switch if the step is already 11; otherwise it zeroes the words at 0x8 and 0xC
                // and calls 0x801B7F08 with A0 = 11.
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                if (c.V0 != 0u)
                {
                    c.S4 = c.S2 + 0xBCu;
                }
                else
                {
                    c.S4 = c.S2 + 0xBCu;
                    c.V1 = c.S5 & 0xFFFFu;
                    c.V0 = 11u;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 11u;
                        goto l1;
                    }
                    c.A0 = 11u;
                    // These two stores run only on the zero-0x30 path with a step other than 11,
                    // just before the jump to l0.
                    w.WriteU32(c.S2 + 0x8u, 0u);
                    w.WriteU32(c.S2 + 0xCu, 0u);
                    goto l0;
                }
                // A0 becomes the mask 0xFEFFFEFF, which clears bits 8 and 24; a flags word of
                // 0x01000100 ANDed with it gives 0.
                c.A0 = 0xFEFF0000u;
                c.A0 |= 0xFEFFu;
                // A1 becomes 0x00400400, the bits 10 and 22 that are ORed into 0x34 afterwards.
                c.A1 = 0x400000u;
                c.A1 |= 0x400u;
                c.V1 = 0x94u;
                c.V0 = w.ReadU32(c.S2 + 0x34u);
                // S3 starts at 0 as the loop index for the byte fill further down.
                c.S3 = 0u;
                // Clears 0x30 and writes 0x94 to 0x3A and to 0xF6; 0xF6 is 0xBC + 0x3A, the same
                // field in the record at S2+0xBC.
                w.WriteU16(c.S2 + 0x30u, (ushort)0);
                w.WriteU16(c.S2 + 0xF6u, (ushort)c.V1);
                w.WriteU16(c.S2 + 0x3Au, (ushort)c.V1);
                // The flags at 0x34 are masked and then ORed with A1. The word at 0xF0 (field 0x34
                // of the record at S2+0xBC) is masked and given bit 22, but the last store copies
                // the finished 0x34 word over it, so both records end with equal flags.
                c.V0 &= c.A0;
                w.WriteU32(c.S2 + 0x34u, c.V0);
                c.V0 = w.ReadU32(c.S2 + 0xF0u);
                c.V1 = w.ReadU32(c.S2 + 0x34u);
                c.V0 &= c.A0;
                c.V1 |= c.A1;
                w.WriteU32(c.S2 + 0x34u, c.V1);
                c.V1 = 0x400000u;
                w.WriteU32(c.S2 + 0xF0u, c.V0);
                c.V0 = w.ReadU32(c.S2 + 0xF0u);
                c.A0 = w.ReadU32(c.S2 + 0x34u);
                c.V0 |= c.V1;
                w.WriteU32(c.S2 + 0xF0u, c.V0);
                w.WriteU32(c.S2 + 0xF0u, c.A0);
                // Loads a pointer from 0x8003C808 (0x80040000 - 0x37F8); its halfword at +0x1724
                // is written to 0x3E.
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU32(c.V0 - 0x37F8u);
                c.V1 = w.ReadU16(c.S2 + 0x40u);
                c.A0 = w.ReadU16(c.V0 + 0x1724u);
                c.V0 = w.ReadU16(c.S2 + 0x40u);
                c.A1 = 0x10u;
                // 0x11C is field 0x60 of the record at S2+0xBC, so that record now points back to
                // S2. 0xFC is its field 0x40 and receives this record's 0x40; the same value is
                // written twice.
                w.WriteU32(c.S2 + 0x11Cu, c.S2);
                w.WriteU16(c.S2 + 0xFCu, (ushort)c.V0);
                w.WriteU16(c.S2 + 0xFCu, (ushort)c.V1);
                w.WriteU16(c.S2 + 0x3Eu, (ushort)c.A0);
                // Fills the 11 bytes at 0x6D..0x77 with 0x10 in this record and in the one at S4 =
                // S2+0xBC. Each pass writes S2+0x6D+i before the bound test and S4+0x6D+i after
                // it. When i = 10 makes S3 reach 11, the loop breaks, and the store after it
                // writes S4+0x77.
                while (true)
                {
                    // Poll runs once per pass, 11 times in all.
                    Poll(c, m);
                    c.V0 = c.S2 + c.S3;
                    c.V1 = c.S4 + c.S3;
                    c.S3 += 1u;
                    w.WriteU8(c.V0 + 0x6Du, (byte)c.A1);
                    c.V0 = (int)c.S3 < 11 ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    w.WriteU8(c.V1 + 0x6Du, (byte)c.A1);
                }
                w.WriteU8(c.V1 + 0x6Du, (byte)c.A1);
                // Step 4 skips the rest of the reset and goes to the switch. Any other step first
                // calls 0x801B7F08 with A0 = 4, then func_801B7F28 with A0 = 1.
                c.V1 = c.S5 & 0xFFFFu;
                c.V0 = 4u;
                if (c.V1 == c.V0) goto l1;
                c.A0 = 4u;
                // RA is set to a fixed address before each call; results come back in V0.
                c.RA = 0x801BF428u;
                Dispatcher.Call(c, m, 0x801B7F08u);
                c.A0 = 1u;
                c.RA = 0x801BF430u;
                func_801B7F28(c, m);
                // Sets 0xC to 0xFFFB0000 (-0x50000). 0x8 starts from 0x10000 when 0x14 is zero or
                // 0xFFFE0000 otherwise, then 0x8000 is ORed in, giving 0x18000 or -0x18000.
                c.V1 = w.ReadU16(c.S2 + 0x14u);
                c.V0 = 0xFFFB0000u;
                w.WriteU32(c.S2 + 0xCu, c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = 0x10000u;
                }
                else
                {
                    c.V0 = 0x10000u;
                    c.V0 = 0xFFFE0000u;
                }
                c.V0 |= 0x8000u;
                w.WriteU32(c.S2 + 0x8u, c.V0);
                goto l1;
            }
            // Without bit 0x100, a zero low nibble in byte 0x48 goes straight to the switch.
            c.V0 = w.ReadU8(c.S2 + 0x48u);
            c.V0 &= 0xFu;
            if (c.V0 == 0u) goto l1;
            // The halfword at 0x86 is sign-extended by shifting left 16 and arithmetic right 16.
            // Values of 16 or more are halved, rounding toward zero, so 0x80 becomes 0x40 and 17
            // becomes 8; smaller and negative values are left as they are.
            c.V0 = w.ReadU16(c.S2 + 0x86u);
            c.A0 = c.V0 << 16;
            c.V1 = (uint)((int)c.A0 >> 16);
            c.V0 = (int)c.V1 < 16 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.S5 - 2u;
            }
            else
            {
                c.V0 = c.S5 - 2u;
                c.V0 = c.A0 >> 31;
                c.V0 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.V0 >> 1);
                w.WriteU16(c.S2 + 0x86u, (ushort)c.V0);
                c.V0 = c.S5 - 2u;
            }
            // (step - 2), masked to 16 bits and tested unsigned below 2, is true only for steps 2
            // and 3; step 0 gives 0xFFFE and fails.
            c.V0 &= 0xFFFFu;
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u) goto l1;
            // With 0x30 nonzero nothing is called here. With it zero, 0x801B7F08 runs with A0 = 10
            // before the switch.
            c.V0 = w.ReadU16(c.S2 + 0x30u);
            if (c.V0 != 0u)
            {
                c.A0 = 10u;
                goto l1;
            }
            c.A0 = 10u;
        // Shared call site, reached with A0 = 11 from the reset block or A0 = 10 from the 0x48
        // check.
        l0:
            c.RA = 0x801BF4C0u;
            Dispatcher.Call(c, m, 0x801B7F08u);
        l1:
            c.V1 = w.ReadU16(c.S2 + 0x2Cu);
            c.V0 = c.V1 < 13u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At += c.V0;
                c.V0 = w.ReadU32(c.At + 0xBCu);
                uint jumpAddress = c.V0;

                // Each known table target maps to a handler label below. Any other value is run
                // through Dispatcher.Call, and the method returns right after.
                switch (jumpAddress)
                {
                    case 0x801BF4ECu:
                        goto l2;
                    case 0x801BF5A4u:
                        goto l4;
                    case 0x801BF5D0u:
                        goto l5;
                    case 0x801BF628u:
                        goto l6;
                    case 0x801BF8C4u:
                        goto l14;
                    case 0x801BFC3Cu:
                        goto l17;
                    case 0x801BFC7Cu:
                        goto l18;
                    case 0x801BFDA0u:
                        goto l21;
                    case 0x801BFDC0u:
                        goto l22;
                    case 0x801BFDD0u:
                        goto l23;
                    case 0x801BFEC8u:
                        goto l25;
                    case 0x801C0080u:
                        goto l32;
                    case 0x801C0214u:
                        goto l34;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            // Handler at 0x801BF4EC. It creates a record at S2+0xBC from the current entity with
            // A0 = 0x20, stores that address in 0x60 and S2 in 0x118, then initializes from
            // 0x80180950, or from 0x8018095C when 0x30 is nonzero.
            l2:
                c.S4 = c.S2 + 0xBCu;
                c.A0 = 0x20u;
                c.A1 = c.S4;
                w.WriteU32(c.S2 + 0x60u, c.S4);
                c.RA = 0x801BF500u;
                RNO3_CreateEntityFromCurrentEntity(c, m);
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                if (c.V0 == 0u)
                {
                    w.WriteU32(c.S2 + 0x118u, c.S2);
                }
                else
                {
                    // A nonzero 0x30 also creates a record at S2+0x178 with A0 = 0x21, sets 0x56
                    // to 0x32, and points 0x11C at that record. It stores S2 into that record's
                    // 0x5C and 0x60 (0x1D4 and 0x1D8), and S4 moves to that record for the store
                    // at l3.
                    w.WriteU32(c.S2 + 0x118u, c.S2);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x95Cu;
                    c.S3 = c.S2 + 0x178u;
                    c.RA = 0x801BF520u;
                    RNO3_InitializeEntity(c, m);
                    c.S4 = c.S3;
                    c.A0 = 0x21u;
                    c.A1 = c.S4;
                    c.V0 = 0x32u;
                    w.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
                    w.WriteU32(c.S2 + 0x11Cu, c.S4);
                    c.RA = 0x801BF53Cu;
                    RNO3_CreateEntityFromCurrentEntity(c, m);
                    w.WriteU32(c.S2 + 0x1D4u, c.S2);
                    w.WriteU32(c.S2 + 0x1D8u, c.S2);
                    goto l3;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x950u;
                c.RA = 0x801BF558u;
                RNO3_InitializeEntity(c, m);
            // Stores S2 into field 0x60 of the last created record, held in S4.
            l3:
                w.WriteU32(c.S4 + 0x60u, c.S2);
                c.RA = 0x801BF560u;
                // 0x14 gets the inverted low bit of RNO3_GetSideToPlayer's result. When 0x14 is 1,
                // the halfword at 0x2 moves by -0x20, otherwise by +0x20. 0x86 starts at 0x80.
                RNO3_GetSideToPlayer(c, m);
                c.V0 ^= 1u;
                c.V0 &= 1u;
                w.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = w.ReadU16(c.S2 + 0x2u);
                    c.V0 -= 0x20u;
                }
                else
                {
                    c.V0 = w.ReadU16(c.S2 + 0x2u);
                    c.V0 += 0x20u;
                }
                w.WriteU16(c.S2 + 0x2u, (ushort)c.V0);
                c.V0 = 0x80u;
                w.WriteU16(c.S2 + 0x86u, (ushort)c.V0);
                goto l40;
            // Handler at 0x801BF5A4. It calls 0x801B76D8 with A0 = 0x80181E68 and, when bit 0 of
            // that result is set, calls 0x801B7F08 with A0 = 2.
            l4:
                c.A0 = 0x80180000u;
                c.A0 += 0x1E68u;
                c.RA = 0x801BF5B4u;
                Dispatcher.Call(c, m, 0x801B76D8u);
                c.V0 &= 1u;
                if (c.V0 == 0u) goto l40;
                c.A0 = 2u;
                c.RA = 0x801BF5C8u;
                Dispatcher.Call(c, m, 0x801B7F08u);
                goto l40;
            // Handler at 0x801BF5D0. It animates from 0x80181CA8, or from 0x80181CB0 when 0x30 is
            // nonzero. It then calls 0x801B7F08 with A0 = 3 when the signed X distance to the
            // player is below 0x80 or byte 0x48 is nonzero.
            l5:
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                c.A0 = 0x80180000u;
                c.A0 += 0x1CA8u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1CB0u;
                }
                c.A1 = c.S2;
                c.RA = 0x801BF5F4u;
                RNO3_AnimateEntity(c, m);
                c.RA = 0x801BF5FCu;
                RNO3_GetDistanceToPlayerX(c, m);
                c.V0 = (int)c.V0 < 0x80 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = w.ReadU8(c.S2 + 0x48u);
                    if (c.V0 == 0u) goto l40;
                }
                c.A0 = 3u;
                c.RA = 0x801BF620u;
                Dispatcher.Call(c, m, 0x801B7F08u);
                goto l40;
            // Handler at 0x801BF628. After func_801BF2A0, S5 keeps the X distance to the player.
            // While the signed halfword at 0x80 is nonzero, it is decremented, 0x52 is zeroed, and
            // nothing else runs this frame.
            l6:
                c.A0 = c.S2;
                c.RA = 0x801BF630u;
                func_801BF2A0(c, m);
                c.RA = 0x801BF638u;
                RNO3_GetDistanceToPlayerX(c, m);
                c.V1 = (uint)(short)w.ReadU16(c.S2 + 0x80u);
                c.S5 = c.V0;
                if (c.V1 == 0u)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    c.V0 = c.V1;
                    c.V0 -= 1u;
                    w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                    w.WriteU16(c.S2 + 0x52u, (ushort)0);
                    goto l40;
                }
                // Byte 0x7C picks one of two modes. Each mode animates from its own pair of tables
                // chosen by 0x30 and can set the word at 0x8 from a 4-byte-entry table indexed by
                // byte 0x50 minus 1.
                c.V0 = w.ReadU8(c.S2 + 0x7Cu);
                if (c.V0 == 0u)
                {
                    c.V0 = w.ReadU16(c.S2 + 0x30u);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1C68u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1C78u;
                    }
                    c.A1 = c.S2;
                    c.RA = 0x801BF68Cu;
                    RNO3_AnimateEntity(c, m);
                    // Mode 0 reads the table at 0x80181E78 when the animation result's low byte is
                    // 0 or has bit 0x80 set; otherwise 0x8 is left alone. The entry is negated
                    // when 0x14 is zero. Byte 0x50 of 3 reads entry 2 at 0x80181E80, and a byte of
                    // 0 wraps to entry 255.
                    c.S0 = c.V0;
                    c.V0 = c.S0 & 0xFFu;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S0 & 0x80u;
                    }
                    else
                    {
                        c.V0 = c.S0 & 0x80u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S5 & 0xFFFFu;
                            goto l8;
                        }
                        c.V0 = c.S5 & 0xFFFFu;
                    }
                    c.V0 = w.ReadU8(c.S2 + 0x50u);
                    c.V1 = w.ReadU16(c.S2 + 0x14u);
                    if (c.V1 == 0u)
                    {
                        c.S0 = c.V0 - 1u;
                    }
                    else
                    {
                        c.S0 = c.V0 - 1u;
                        c.V0 = c.S0 & 0xFFu;
                        c.V0 <<= 2;
                        c.At = 0x80180000u;
                        c.At += c.V0;
                        c.V0 = w.ReadU32(c.At + 0x1E78u);
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        goto l7;
                    }
                    c.V0 = c.S0 & 0xFFu;
                    c.V0 <<= 2;
                    c.At = 0x80180000u;
                    c.At += c.V0;
                    c.V0 = w.ReadU32(c.At + 0x1E78u);
                    c.V0 = 0u - c.V0;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                l7:
                    c.V0 = c.S5 & 0xFFFFu;
                // Mode 0 switches to mode 1 when the distance, masked to 16 bits and compared
                // unsigned, is below 0x50. 0x7C becomes 1, 0x80 becomes 0x10, and the shared store
                // below sets 0x50 to 7 minus its old value.
                l8:
                    c.V0 = c.V0 < 0x50u ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 1u;
                        goto l10;
                    }
                    c.V0 = 1u;
                    c.V1 = w.ReadU16(c.S2 + 0x50u);
                    w.WriteU8(c.S2 + 0x7Cu, (byte)c.V0);
                    c.V0 = 0x10u;
                    w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = w.ReadU16(c.S2 + 0x30u);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1C88u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1C98u;
                    }
                    c.A1 = c.S2;
                    c.RA = 0x801BF740u;
                    RNO3_AnimateEntity(c, m);
                    // Mode 1 reads the table at 0x80181E90 unless the animation result's low byte
                    // is exactly 1. The entry is negated when 0x14 is nonzero, the opposite of
                    // mode 0.
                    c.S0 = c.V0;
                    c.V1 = c.S0 & 0xFFu;
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.S5 & 0xFFFFu;
                    }
                    else
                    {
                        c.V0 = c.S5 & 0xFFFFu;
                        c.V0 = w.ReadU8(c.S2 + 0x50u);
                        c.V1 = w.ReadU16(c.S2 + 0x14u);
                        if (c.V1 == 0u)
                        {
                            c.S0 = c.V0 - 1u;
                        }
                        else
                        {
                            c.S0 = c.V0 - 1u;
                            c.V0 = c.S0 & 0xFFu;
                            c.V0 <<= 2;
                            c.At = 0x80180000u;
                            c.At += c.V0;
                            c.V0 = w.ReadU32(c.At + 0x1E90u);
                            c.V0 = 0u - c.V0;
                            goto l9;
                        }
                        c.V0 = c.S0 & 0xFFu;
                        c.V0 <<= 2;
                        c.At = 0x80180000u;
                        c.At += c.V0;
                        c.V0 = w.ReadU32(c.At + 0x1E90u);
                    l9:
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        c.V0 = c.S5 & 0xFFFFu;
                    }
                    // Mode 1 returns to mode 0 only when the unsigned 16-bit distance is 0x79 or
                    // more, so a negative distance, which masks to 0x8000 or above, qualifies. It
                    // makes the same 0x80 and 7 - 0x50 updates.
                    c.V0 = c.V0 < 0x79u ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0x10u;
                        goto l10;
                    }
                    c.V0 = 0x10u;
                    c.V1 = w.ReadU16(c.S2 + 0x50u);
                    w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                    c.V0 = 7u;
                    w.WriteU8(c.S2 + 0x7Cu, (byte)0);
                }
                // V1 holds the old halfword at 0x50 from either branch; an old value of 3 becomes
                // 4, and 6 becomes 1.
                c.V0 -= c.V1;
                w.WriteU16(c.S2 + 0x50u, (ushort)c.V0);
            // Both modes then call RNO3_UnkCollisionFunc2 with 0x80181E60. A nonzero signed
            // halfword at 0x82 is decremented, and the frame ends there.
            l10:
                c.A0 = 0x80180000u;
                c.A0 += 0x1E60u;
                c.RA = 0x801BF7D8u;
                RNO3_UnkCollisionFunc2(c, m);
                c.V0 = (uint)(short)w.ReadU16(c.S2 + 0x82u);
                if (c.V0 == 0u)
                {
                    c.V1 = c.V0;
                }
                else
                {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    w.WriteU16(c.S2 + 0x82u, (ushort)c.V0);
                    goto l40;
                }
                // When 0x14 equals RNO3_GetSideToPlayer's result, 0x801B7F08 is called with A0 =
                // 5, or with A0 = 4 if 0x30 is nonzero. When they differ, A0 = 4 is used if the
                // distance is below 0x48; otherwise the probe at l12 runs.
                c.S0 = w.ReadU16(c.S2 + 0x14u);
                c.RA = 0x801BF800u;
                RNO3_GetSideToPlayer(c, m);
                if (c.S0 != c.V0)
                {
                    c.V0 = c.S5 & 0xFFFFu;
                }
                else
                {
                    c.V0 = c.S5 & 0xFFFFu;
                    c.V0 = w.ReadU16(c.S2 + 0x30u);
                    if (c.V0 != 0u) goto l11;
                    c.A0 = 5u;
                    c.RA = 0x801BF820u;
                    Dispatcher.Call(c, m, 0x801B7F08u);
                    goto l40;
                }
                c.V0 = c.V0 < 0x48u ? 1u : 0u;
                if (c.V0 == 0u) goto l12;
            l11:
                c.A0 = 4u;
                c.RA = 0x801BF83Cu;
                Dispatcher.Call(c, m, 0x801B7F08u);
                goto l40;
            // Calls the function whose address is read from 0x8003C7BC. It passes A0 = the signed
            // halfword at 0x2 plus 0x38 (minus 0x38 when 0x14 is nonzero), A1 = the signed
            // halfword at 0x6, A2 = SP+0x20 for its result word, and A3 = 0.
            l12:
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                if (c.V0 == 0u)
                {
                    c.A2 = c.SP + 0x20u;
                }
                else
                {
                    c.A2 = c.SP + 0x20u;
                    c.A3 = 0u;
                    c.A1 = (uint)(short)w.ReadU16(c.S2 + 0x6u);
                    c.A0 = (uint)(short)w.ReadU16(c.S2 + 0x2u);
                    c.V0 = 0x80040000u;
                    c.V0 = w.ReadU32(c.V0 - 0x3844u);
                    c.A0 -= 0x38u;
                    goto l13;
                }
                c.A3 = 0u;
                c.A1 = (uint)(short)w.ReadU16(c.S2 + 0x6u);
                c.A0 = (uint)(short)w.ReadU16(c.S2 + 0x2u);
                c.V0 = 0x80040000u;
                c.V0 = w.ReadU32(c.V0 - 0x3844u);
                c.A0 += 0x38u;
            l13:
                c.RA = 0x801BF890u;
                Dispatcher.Call(c, m, c.V0);
                // func_801BF08C runs when 0x86 is zero, or when both low bits of the result word
                // at SP+0x20 are set.
                c.V0 = (uint)(short)w.ReadU16(c.S2 + 0x86u);
                if (c.V0 == 0u)
                {
                    c.V1 = 3u;
                }
                else
                {
                    c.V1 = 3u;
                    c.V0 = w.ReadU32(c.SP + 0x20u);
                    c.V0 &= 3u;
                    if (c.V0 != c.V1) goto l40;
                }
                c.A0 = c.S2;
                c.RA = 0x801BF8BCu;
                func_801BF08C(c, m);
                goto l40;
            // Handler at 0x801BF8C4, driven by the substep at 0x2E; substeps other than 0, 1 and 2
            // do nothing. Substep 0 animates from 0x80181CD4 or 0x80181CDC. Once the result's low
            // byte is 0, it calls func_801B7F28 with A0 = 1, sets 0xC to -0x50000, and sets 0x8 to
            // -0x30000 when 0x14 is nonzero or 0x30000 when zero.
            l14:
                c.A0 = c.S2;
                c.RA = 0x801BF8CCu;
                func_801BF2A0(c, m);
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u) goto l40;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) goto l40;
                        goto l16;
                    }
                    c.V0 = w.ReadU16(c.S2 + 0x30u);
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1CD4u;
                    if (c.V0 != 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1CDCu;
                    }
                    c.A1 = c.S2;
                    c.RA = 0x801BF92Cu;
                    RNO3_AnimateEntity(c, m);
                    c.S0 = c.V0;
                    c.V0 = c.S0 & 0xFFu;
                    if (c.V0 != 0u) goto l40;
                    c.A0 = 1u;
                    c.RA = 0x801BF944u;
                    func_801B7F28(c, m);
                    c.V1 = w.ReadU16(c.S2 + 0x14u);
                    c.V0 = 0xFFFB0000u;
                    if (c.V1 == 0u)
                    {
                        w.WriteU32(c.S2 + 0xCu, c.V0);
                    }
                    else
                    {
                        w.WriteU32(c.S2 + 0xCu, c.V0);
                        c.V0 = 0xFFFD0000u;
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        goto l40;
                    }
                    c.V0 = 0x30000u;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    goto l40;
                }
                // Substep 1 animates from 0x80181CE4 or 0x80181CF4; A1 then holds the word at 0x8,
                // and a zero there skips the checks.
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                c.A0 = 0x80180000u;
                c.A0 += 0x1CE4u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1CF4u;
                }
                c.A1 = c.S2;
                c.RA = 0x801BF990u;
                RNO3_AnimateEntity(c, m);
                c.A1 = w.ReadU32(c.S2 + 0x8u);
                if (c.A1 != 0u)
                {
                    // For a negative 0x8, the test point is 0x2 - 0x30, and the check is (point &
                    // 0xFFFF) + the signed halfword at 0x8007308E < 0x30. For a positive 0x8, the
                    // test point is 0x2 + 0x30, and the check is the word at 0x800730C8 minus 0x30
                    // < point plus that halfword. With 0x2 = 0x50 and a halfword of 0, the
                    // negative test compares 0x20 < 0x30 and passes.
                    if ((int)c.A1 < 0)
                    {
                        c.V0 = w.ReadU16(c.S2 + 0x2u);
                        c.V1 = 0x80070000u;
                        c.V1 = (uint)(short)w.ReadU16(c.V1 + 0x308Eu);
                        c.S5 = c.V0 - 0x30u;
                        c.V0 = c.S5 & 0xFFFFu;
                        c.V0 += c.V1;
                        c.V0 = (int)c.V0 < 0x30 ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = w.ReadU16(c.S2 + 0x2u);
                        c.A0 = 0x80070000u;
                        c.A0 = (uint)(short)w.ReadU16(c.A0 + 0x308Eu);
                        c.S5 = c.V0 + 0x30u;
                        c.V1 = c.S5 & 0xFFFFu;
                        c.V0 = 0x80070000u;
                        c.V0 = w.ReadU32(c.V0 + 0x30C8u);
                        c.V1 += c.A0;
                        c.V0 -= 0x30u;
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                    }
                    // When the check passes, the 0x8 word is subtracted from the 32-bit word at
                    // offset 0, and 0x8 is zeroed.
                    if (c.V0 != 0u)
                    {
                        c.V0 = w.ReadU32(c.S2);
                        w.WriteU32(c.S2 + 0x8u, 0u);
                        c.V0 -= c.A1;
                        w.WriteU32(c.S2, c.V0);
                    }
                    // If 0x8 is still nonzero, the probe is called at the test point with A1 = the
                    // signed halfword at 0x6. A result word with both low bits set takes 0x8 out
                    // of offset 0 the same way.
                    c.V0 = w.ReadU32(c.S2 + 0x8u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S5 & 0xFFFFu;
                    }
                    else
                    {
                        c.A0 = c.S5 & 0xFFFFu;
                        c.A2 = c.SP + 0x20u;
                        c.A1 = (uint)(short)w.ReadU16(c.S2 + 0x6u);
                        c.V0 = 0x80040000u;
                        c.V0 = w.ReadU32(c.V0 - 0x3844u);
                        c.A3 = 0u;
                        c.RA = 0x801BFA34u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = w.ReadU32(c.SP + 0x20u);
                        c.V1 = 3u;
                        c.V0 &= 3u;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = w.ReadU32(c.S2);
                            c.V1 = w.ReadU32(c.S2 + 0x8u);
                            w.WriteU32(c.S2 + 0x8u, 0u);
                            c.V0 -= c.V1;
                            w.WriteU32(c.S2, c.V0);
                        }
                    }
                }
                // S3 keeps 0x8 across the 0x801B76D8 call with A0 = 0x80181E68 and is stored back
                // afterwards. If bit 0 of the result is clear, the frame ends. If it is set and S3
                // is nonzero, func_801B7F28 runs with A0 = 2.
                c.S3 = w.ReadU32(c.S2 + 0x8u);
                c.A0 = 0x80180000u;
                c.A0 += 0x1E68u;
                c.RA = 0x801BFA70u;
                Dispatcher.Call(c, m, 0x801B76D8u);
                c.V0 &= 1u;
                if (c.V0 == 0u) goto l40;
                if (c.S3 != 0u)
                {
                    w.WriteU32(c.S2 + 0x8u, c.S3);
                    goto l27;
                }
                w.WriteU32(c.S2 + 0x8u, c.S3);
                // With S3 zero, func_801BEF38 is called twice with A1 = 4, A2 = 1 and stack
                // arguments 0x26, 1, then -4 or 4. A3 is -16 then 2 when 0x14 is nonzero, and -2
                // then 16 when it is zero. func_801B7F28 with A0 = 2 follows.
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S2;
                }
                else
                {
                    c.A0 = c.S2;
                    c.A1 = 4u;
                    c.A2 = 1u;
                    c.A3 = 0xFFFFFFF0u;
                    c.S1 = 0x26u;
                    c.S0 = 1u;
                    c.V0 = 0xFFFFFFFCu;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.S0);
                    w.WriteU32(c.SP + 0x18u, c.V0);
                    c.RA = 0x801BFABCu;
                    func_801BEF38(c, m);
                    c.A0 = c.S2;
                    c.A1 = 4u;
                    c.A2 = 1u;
                    c.A3 = 2u;
                    goto l15;
                }
                c.A1 = 4u;
                c.A2 = 1u;
                c.A3 = 0xFFFFFFFEu;
                c.S1 = 0x26u;
                c.S0 = 1u;
                c.V0 = 0xFFFFFFFCu;
                w.WriteU32(c.SP + 0x10u, c.S1);
                w.WriteU32(c.SP + 0x14u, c.S0);
                w.WriteU32(c.SP + 0x18u, c.V0);
                c.RA = 0x801BFAF8u;
                func_801BEF38(c, m);
                c.A0 = c.S2;
                c.A1 = 4u;
                c.A2 = 1u;
                c.A3 = 0x10u;
            // Second spawn call; S1 and S0 still hold 0x26 and 1 from the first.
            l15:
                c.V0 = 4u;
                w.WriteU32(c.SP + 0x10u, c.S1);
                w.WriteU32(c.SP + 0x14u, c.S0);
                w.WriteU32(c.SP + 0x18u, c.V0);
                c.RA = 0x801BFB1Cu;
                func_801BEF38(c, m);
                goto l27;
            // Substep 2 moves a nonzero 0x8 by 0x3000 toward zero and past it with no clamp, so
            // -0x7000 goes to -0x4000, then -0x1000, then 0x2000. On each such frame, two
            // RNO3_EntityExplosionVariantsSpawner calls run with A1 = A2 = 1 and stack arguments
            // 0x26, (Random_rno3() & 3) + 1 in the range 1..4, and -4 for a negative 0x8 or 4 for
            // a positive one.
            l16:
                c.S3 = w.ReadU32(c.S2 + 0x8u);
                if (c.S3 != 0u)
                {
                    if ((int)c.S3 < 0)
                    {
                        // A negative 0x8 uses A3 offsets -16 and 10; a positive one uses -10 and
                        // 16.
                        c.S3 += 0x3000u;
                        c.RA = 0x801BFB44u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0xFFFFFFF0u;
                        c.S1 = 0x26u;
                        c.V0 &= 3u;
                        c.V0++;
                        c.S0 = 0xFFFFFFFCu;
                        w.WriteU32(c.SP + 0x10u, c.S1);
                        w.WriteU32(c.SP + 0x14u, c.V0);
                        w.WriteU32(c.SP + 0x18u, c.S0);
                        c.RA = 0x801BFB74u;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.RA = 0x801BFB7Cu;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 10u;
                    }
                    else
                    {
                        c.S3 -= 0x3000u;
                        c.RA = 0x801BFB98u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0xFFFFFFF6u;
                        c.S1 = 0x26u;
                        c.V0 &= 3u;
                        c.V0++;
                        c.S0 = 4u;
                        w.WriteU32(c.SP + 0x10u, c.S1);
                        w.WriteU32(c.SP + 0x14u, c.V0);
                        w.WriteU32(c.SP + 0x18u, c.S0);
                        c.RA = 0x801BFBC8u;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.RA = 0x801BFBD0u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0x10u;
                    }
                    c.V0 &= 3u;
                    c.V0++;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801BFBF8u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                    w.WriteU32(c.S2 + 0x8u, c.S3);
                }
                // Every substep-2 frame then runs RNO3_UnkCollisionFunc2 with 0x80181E60 and
                // animates from 0x80181D04 or 0x80181D10. A zero result reaches func_801BF1B4
                // through l30.
                c.A0 = 0x80180000u;
                c.A0 += 0x1E60u;
                c.RA = 0x801BFC0Cu;
                RNO3_UnkCollisionFunc2(c, m);
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                c.A0 = 0x80180000u;
                c.A0 += 0x1D04u;
                if (c.V0 != 0u)
                {
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1D10u;
                }
                c.A1 = c.S2;
                c.RA = 0x801BFC30u;
                RNO3_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V0 = c.S0 & 0xFFu;
                goto l30;
            // Handler at 0x801BFC3C. It animates from 0x80181D1C; when that returns 0, 0x56
            // becomes 0xE, 0x14 flips between 0 and 1, and func_801BF1B4 runs.
            l17:
                c.A0 = c.S2;
                c.RA = 0x801BFC44u;
                func_801BF2A0(c, m);
                c.A0 = 0x80180000u;
                c.A0 += 0x1D1Cu;
                c.A1 = c.S2;
                c.RA = 0x801BFC54u;
                RNO3_AnimateEntity(c, m);
                if (c.V0 != 0u)
                {
                    c.V1 = 0xEu;
                    goto l40;
                }
                c.V1 = 0xEu;
                c.A0 = c.S2;
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                w.WriteU16(c.S2 + 0x56u, (ushort)c.V1);
                c.V0 ^= 1u;
                w.WriteU16(c.S2 + 0x14u, (ushort)c.V0);
                c.RA = 0x801BFC74u;
                func_801BF1B4(c, m);
                goto l40;
            // Handler at 0x801BFC7C. Substep 0 animates from 0x80181D64 and counts the halfword at
            // 0x80 down by one per frame, calling func_801B7F28 with A0 = 1 when the low 16 bits
            // reach 0; a count starting at 0 wraps to 0xFFFF first. Substep 1 goes to l19 with S4
            // = S2+0xBC, and other substeps do nothing.
            l18:
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.S4 = c.S2 + 0xBCu;
                        goto l19;
                    }
                    c.S4 = c.S2 + 0xBCu;
                    goto l40;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x1D64u;
                c.A1 = c.S2;
                c.RA = 0x801BFCACu;
                RNO3_AnimateEntity(c, m);
                c.V0 = w.ReadU16(c.S2 + 0x80u);
                c.V0 -= 1u;
                w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                c.V0 <<= 16;
                if (c.V0 != 0u) goto l40;
                c.A0 = 1u;
                c.RA = 0x801BFCD0u;
                func_801B7F28(c, m);
                goto l40;
            // Animates from 0x80181D34 and keeps the result in S0. A nonzero 0x8 moves 0x8000
            // toward zero per frame. A zero 0x8 copies 0x42 and 0x40 into 0xFE and 0xFC, the same
            // fields of the record at S2+0xBC.
            l19:
                c.A0 = 0x80180000u;
                c.A0 += 0x1D34u;
                c.A1 = c.S2;
                c.RA = 0x801BFCE8u;
                RNO3_AnimateEntity(c, m);
                c.V1 = w.ReadU32(c.S2 + 0x8u);
                if (c.V1 == 0u)
                {
                    c.S0 = c.V0;
                }
                else
                {
                    c.S0 = c.V0;
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = 0xFFFF8000u;
                    }
                    else
                    {
                        c.V0 = 0xFFFF8000u;
                        c.V0 = 0x8000u;
                    }
                    c.V0 = c.V1 + c.V0;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    goto l20;
                }
                c.V0 = w.ReadU16(c.S2 + 0x42u);
                c.V1 = w.ReadU16(c.S2 + 0x40u);
                w.WriteU16(c.S2 + 0xFEu, (ushort)c.V0);
                w.WriteU16(c.S2 + 0xFCu, (ushort)c.V1);
            // When the result has bit 0x80 and the halfword at 0x50 is 7, 0x8 becomes 0x80000 if
            // 0x14 is nonzero, or -0x80000 otherwise. Sound 0x783 plays, and the halfwords at
            // +0x1750 and +0x174E of the pointer at 0x8003C808 go to S4's 0x42 and 0x40.
            l20:
                c.V0 = c.S0 & 0x80u;
                if (c.V0 == 0u)
                {
                    c.V0 = 7u;
                }
                else
                {
                    c.V0 = 7u;
                    c.V1 = w.ReadU16(c.S2 + 0x50u);
                    if (c.V1 == c.V0)
                    {
                        c.V0 = w.ReadU16(c.S2 + 0x14u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x80000u;
                        }
                        else
                        {
                            c.V0 = 0xFFF80000u;
                        }
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        c.A0 = 0x783u;
                        c.RA = 0x801BFD64u;
                        RNO3_PlaySfxPositional(c, m);
                        c.V0 = 0x80040000u;
                        c.V0 = w.ReadU32(c.V0 - 0x37F8u);
                        c.V1 = w.ReadU16(c.V0 + 0x1750u);
                        w.WriteU16(c.S4 + 0x42u, (ushort)c.V1);
                        c.V0 = w.ReadU16(c.V0 + 0x174Eu);
                        w.WriteU16(c.S4 + 0x40u, (ushort)c.V0);
                    }
                }
                // RNO3_UnkCollisionFunc2 runs on every substep-1 frame; l30 then calls
                // func_801BF1B4 if the animation's low byte was 0.
                c.A0 = 0x80180000u;
                c.A0 += 0x1E60u;
                c.RA = 0x801BFD98u;
                RNO3_UnkCollisionFunc2(c, m);
                c.V0 = c.S0 & 0xFFu;
                goto l30;
            // Handler at 0x801BFDA0: only func_801BF2A0 and animation from 0x80181D64.
            l21:
                c.A0 = c.S2;
                c.RA = 0x801BFDA8u;
                func_801BF2A0(c, m);
                c.A0 = 0x80180000u;
                c.A0 += 0x1D64u;
                c.A1 = c.S2;
                c.RA = 0x801BFDB8u;
                RNO3_AnimateEntity(c, m);
                goto l40;
            // Handler at 0x801BFDC0: animates from 0x80181D8C and calls func_801BF1B4 when that
            // returns 0.
            l22:
                c.A0 = 0x80180000u;
                c.A0 += 0x1D8Cu;
                goto l29;
            // Handler at 0x801BFDD0. Substep 0 animates from 0x80181DB4; when that returns 0, it
            // calls func_801B7F28 with A0 = 1 and zeroes the counter at 0x80.
            l23:
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) goto l40;
                    goto l24;
                }
                c.A0 = 0x80180000u;
                c.A0 += 0x1DB4u;
                c.A1 = c.S2;
                c.RA = 0x801BFE00u;
                RNO3_AnimateEntity(c, m);
                if (c.V0 != 0u) goto l40;
                c.A0 = 1u;
                c.RA = 0x801BFE10u;
                func_801B7F28(c, m);
                w.WriteU16(c.S2 + 0x80u, (ushort)0);
                goto l40;
            // Substep 1 animates from 0x80181DD0, and a zero result calls func_801BF1B4.
            // Otherwise, only on frames where the signed 0x56 equals 0x14, the counter at 0x80 is
            // incremented. On the frame the counter is 0, RNO3_AllocEntity is asked for a record
            // with A0 = 0x8007A958 and A1 = A0 + 0x1780.
            l24:
                c.A0 = 0x80180000u;
                c.A0 += 0x1DD0u;
                c.A1 = c.S2;
                c.RA = 0x801BFE28u;
                RNO3_AnimateEntity(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x14u;
                    goto l31;
                }
                c.V0 = 0x14u;
                c.V1 = (uint)(short)w.ReadU16(c.S2 + 0x56u);
                if (c.V1 != c.V0) goto l40;
                c.V0 = (uint)(short)w.ReadU16(c.S2 + 0x80u);
                if (c.V0 == 0u)
                {
                    c.A0 = 0x80080000u;
                    c.A0 -= 0x56A8u;
                    c.A1 = c.A0 + 0x1780u;
                    c.RA = 0x801BFE60u;
                    RNO3_AllocEntity(c, m);
                    c.S4 = c.V0;
                    // A zero return skips the spawn; 0x80 still advances below.
                    if (c.S4 == 0u)
                    {
                        c.A0 = 0x1Eu;
                    }
                    else
                    {
                        c.A0 = 0x1Eu;
                        c.A1 = c.S4;
                        c.RA = 0x801BFE74u;
                        // The new record is made with A0 = 0x1E, copies this record's 0x14, and
                        // gets +0x28 on its 0x6 and +0x40 on its 0x2 when 0x14 is nonzero, or
                        // -0x40 when zero.
                        RNO3_CreateEntityFromCurrentEntity(c, m);
                        c.V1 = w.ReadU16(c.S4 + 0x6u);
                        c.V0 = w.ReadU16(c.S2 + 0x14u);
                        c.V1 += 0x28u;
                        w.WriteU16(c.S4 + 0x14u, (ushort)c.V0);
                        w.WriteU16(c.S4 + 0x6u, (ushort)c.V1);
                        c.V0 = w.ReadU16(c.S2 + 0x14u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = w.ReadU16(c.S4 + 0x2u);
                            c.V0 += 0x40u;
                        }
                        else
                        {
                            c.V0 = w.ReadU16(c.S4 + 0x2u);
                            c.V0 -= 0x40u;
                        }
                        w.WriteU16(c.S4 + 0x2u, (ushort)c.V0);
                    }
                }
                c.V0 = w.ReadU16(c.S2 + 0x80u);
                c.V0++;
                w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                goto l40;
            // Handler at 0x801BFEC8. Substep 0 calls func_801B7F28 with A0 = 1, plays sound 0x781,
            // and sets 0x8 to -0x20000 when 0x14 is nonzero or 0x20000 when zero.
            l25:
                c.A0 = c.S2;
                c.RA = 0x801BFED0u;
                func_801BF2A0(c, m);
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u) goto l40;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) goto l40;
                        goto l28;
                    }
                    c.A0 = 1u;
                    c.RA = 0x801BFF14u;
                    func_801B7F28(c, m);
                    c.A0 = 0x781u;
                    c.RA = 0x801BFF1Cu;
                    RNO3_PlaySfxPositional(c, m);
                    c.V0 = w.ReadU16(c.S2 + 0x14u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0xFFFE0000u;
                    }
                    else
                    {
                        c.V0 = 0xFFFE0000u;
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        goto l40;
                    }
                    c.V0 = 0x20000u;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    goto l40;
                }
                // Substep 1 runs RNO3_UnkCollisionFunc2, then moves a nonzero 0x8 by 0x2000 per
                // frame with no stop at zero: it adds when 0x14 is nonzero and subtracts when
                // zero. It also spawns two explosions like substep 2 of the 0x801BF8C4 handler,
                // with A3 of -32 and 2 or -2 and 32.
                c.A0 = 0x80180000u;
                c.A0 += 0x1E60u;
                c.RA = 0x801BFF50u;
                RNO3_UnkCollisionFunc2(c, m);
                c.V1 = w.ReadU32(c.S2 + 0x8u);
                if (c.V1 != 0u)
                {
                    c.V0 = w.ReadU16(c.S2 + 0x14u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 + 0x2000u;
                    }
                    else
                    {
                        c.V0 = c.V1 + 0x2000u;
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        c.RA = 0x801BFF78u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0xFFFFFFE0u;
                        c.S1 = 0x26u;
                        c.V0 &= 3u;
                        c.V0++;
                        c.S0 = 0xFFFFFFFCu;
                        w.WriteU32(c.SP + 0x10u, c.S1);
                        w.WriteU32(c.SP + 0x14u, c.V0);
                        w.WriteU32(c.SP + 0x18u, c.S0);
                        c.RA = 0x801BFFA8u;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.RA = 0x801BFFB0u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 2u;
                        goto l26;
                    }
                    c.V0 = c.V1 - 0x2000u;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    c.RA = 0x801BFFD0u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0xFFFFFFFEu;
                    c.S1 = 0x26u;
                    c.V0 &= 3u;
                    c.V0++;
                    c.S0 = 4u;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C0000u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 0x801C0008u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0x20u;
                l26:
                    c.V0 &= 3u;
                    c.V0++;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C0030u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                }
                // When the animation from 0x80181DE8 returns 0, control falls into l27, which
                // calls func_801B7F28 with A0 = 2.
                c.A0 = 0x80180000u;
                c.A0 += 0x1DE8u;
                c.A1 = c.S2;
                c.RA = 0x801C0040u;
                RNO3_AnimateEntity(c, m);
                if (c.V0 != 0u) goto l40;
            l27:
                c.A0 = 2u;
                c.RA = 0x801C0050u;
                func_801B7F28(c, m);
                goto l40;
            // Substep 2 animates from 0x80181DF0 and shares the tail through l29 to l31, where a
            // zero result calls func_801BF1B4.
            l28:
                c.A0 = 0x80180000u;
                c.A0 += 0x1DF0u;
            l29:
                c.A1 = c.S2;
                c.RA = 0x801C0068u;
                RNO3_AnimateEntity(c, m);
            // Common tail; V0 holds an animation result or its low byte, and only zero goes on to
            // func_801BF1B4.
            l30:
                if (c.V0 != 0u) goto l40;
            l31:
                c.A0 = c.S2;
                c.RA = 0x801C0078u;
                func_801BF1B4(c, m);
                goto l40;
            // Handler at 0x801C0080. Substep 0 waits for bit 0 from 0x801B76D8 (A0 = 0x80181E68).
            // It then sets byte 0x19 to 8 and byte 0x6C to 0x80, zeroes 0x80, calls func_801B7F28
            // with A0 = 1, and stores 0x80 + 1 after that call.
            l32:
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else
                {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u) goto l40;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) goto l40;
                        goto l33;
                    }
                    c.A0 = 0x80180000u;
                    c.A0 += 0x1E68u;
                    c.RA = 0x801C00CCu;
                    Dispatcher.Call(c, m, 0x801B76D8u);
                    c.V0 &= 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 8u;
                        goto l40;
                    }
                    c.V0 = 8u;
                    c.A0 = 1u;
                    w.WriteU8(c.S2 + 0x19u, (byte)c.V0);
                    c.V0 = 0x80u;
                    w.WriteU8(c.S2 + 0x6Cu, (byte)c.V0);
                    w.WriteU16(c.S2 + 0x80u, (ushort)0);
                    c.RA = 0x801C00F0u;
                    func_801B7F28(c, m);
                    // Asks RNO3_AllocEntity for a record with A0 = 0x8007D858 and A1 = 0x8007EFD8;
                    // a zero return ends the frame without a spawn.
                    c.A0 = 0x80080000u;
                    c.A0 -= 0x27A8u;
                    c.V0 = w.ReadU16(c.S2 + 0x80u);
                    c.A1 = c.A0 + 0x1780u;
                    c.V0++;
                    w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                    c.RA = 0x801C010Cu;
                    RNO3_AllocEntity(c, m);
                    c.S4 = c.V0;
                    if (c.S4 == 0u) goto l40;
                    c.A0 = 0x23u;
                    c.A1 = c.S4;
                    c.RA = 0x801C0124u;
                    // The spawned record is made with A0 = 0x23 and copies 0x5A. Its 0x16 gets
                    // this record's 0x6A when that is nonzero, otherwise this record's 0x16.
                    RNO3_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = w.ReadU16(c.S2 + 0x5Au);
                    w.WriteU16(c.S4 + 0x5Au, (ushort)c.V0);
                    c.V0 = w.ReadU16(c.S2 + 0x6Au);
                    if (c.V0 != 0u)
                    {
                        c.V0 = w.ReadU16(c.S2 + 0x6Au);
                        w.WriteU16(c.S4 + 0x16u, (ushort)c.V0);
                        goto l40;
                    }
                    c.V0 = w.ReadU16(c.S2 + 0x16u);
                    w.WriteU16(c.S4 + 0x16u, (ushort)c.V0);
                    goto l40;
                }
                // Substep 1 animates from 0x80181D8C, adds 0xFE to byte 0x6C (a byte decrement by
                // 2), and counts frames in 0x80. From 0x80, the byte reaches 0x40 after 32 frames,
                // which plays sound 0x780, and reaches 0 after 64.
                c.A0 = 0x80180000u;
                c.A0 += 0x1D8Cu;
                c.A1 = c.S2;
                c.RA = 0x801C0168u;
                RNO3_AnimateEntity(c, m);
                c.V1 = w.ReadU8(c.S2 + 0x6Cu);
                c.V0 = w.ReadU16(c.S2 + 0x80u);
                c.V1 += 0xFEu;
                w.WriteU8(c.S2 + 0x6Cu, (byte)c.V1);
                c.V1 = w.ReadU8(c.S2 + 0x6Cu);
                c.V0++;
                w.WriteU16(c.S2 + 0x80u, (ushort)c.V0);
                c.V0 = 0x40u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x780u;
                    c.RA = 0x801C0198u;
                    RNO3_PlaySfxPositional(c, m);
                }
                c.V0 = w.ReadU8(c.S2 + 0x6Cu);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x50u;
                    goto l40;
                }
                // At zero, byte 0x18 becomes 0x50, 0x16 becomes 0x15F, 0x6C is reloaded with 0x80,
                // and 0x2E advances to substep 2.
                c.V0 = 0x50u;
                w.WriteU8(c.S2 + 0x18u, (byte)c.V0);
                c.V0 = 0x15Fu;
                w.WriteU16(c.S2 + 0x16u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.S2 + 0x2Eu);
                c.V1 = 0x80u;
                w.WriteU8(c.S2 + 0x6Cu, (byte)c.V1);
                c.V0++;
                w.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                goto l40;
            // Substep 2 counts 0x6C down by 2 the same way. At 0 it calls 0x801B72C8 with S2 and
            // then with S2+0xBC, and jumps to l44, skipping the 0x56 table refresh.
            l33:
                c.A0 = 0x80180000u;
                c.A0 += 0x1D8Cu;
                c.A1 = c.S2;
                c.RA = 0x801C01DCu;
                RNO3_AnimateEntity(c, m);
                c.V0 = w.ReadU8(c.S2 + 0x6Cu);
                c.V0 += 0xFEu;
                w.WriteU8(c.S2 + 0x6Cu, (byte)c.V0);
                c.V0 = w.ReadU8(c.S2 + 0x6Cu);
                if (c.V0 != 0u) goto l40;
                c.A0 = c.S2;
                c.RA = 0x801C0204u;
                Dispatcher.Call(c, m, 0x801B72C8u);
                c.A0 = c.S2 + 0xBCu;
                c.RA = 0x801C020Cu;
                Dispatcher.Call(c, m, 0x801B72C8u);
                goto l44;
            // Handler at 0x801C0214, with S4 = the record at S2+0x178 and S3 = the record at
            // S2+0x234. Substep 0 zeroes S4's 0x52 and 0x50 (0x1CA and 0x1C8), sets S4's word 0x7C
            // (0x1F4) to 1, and sets 0x56 to 0x32.
            l34:
                c.S4 = c.S2 + 0x178u;
                c.V1 = w.ReadU16(c.S2 + 0x2Eu);
                c.A0 = 1u;
                if (c.V1 == c.A0)
                {
                    c.S3 = c.S2 + 0x234u;
                }
                else
                {
                    c.S3 = c.S2 + 0x234u;
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u) goto l40;
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 != c.V0) goto l40;
                        goto l36;
                    }
                    w.WriteU16(c.S2 + 0x1CAu, (ushort)0);
                    w.WriteU16(c.S2 + 0x1C8u, (ushort)0);
                    w.WriteU32(c.S2 + 0x1F4u, c.A0);
                    c.RA = 0x801C0268u;
                    // Random_rno3() & 7 equal to 0, one draw in eight, selects table 0x80181DF8
                    // for S4 and 0x80181E0C for this record, and substep 1. Any other draw selects
                    // 0x80181E1C and 0x80181E40, and substep 2.
                    Random_rno3(c, m);
                    c.V0 &= 7u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1DF8u;
                        c.A1 = c.S4;
                        c.RA = 0x801C0284u;
                        RNO3_AnimateEntity(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1E0Cu;
                        c.A1 = c.S2;
                        c.RA = 0x801C0294u;
                        RNO3_AnimateEntity(c, m);
                        c.V0 = w.ReadU16(c.S2 + 0x2Eu);
                        c.V0 += 1u;
                    }
                    else
                    {
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1E1Cu;
                        c.A1 = c.S4;
                        c.RA = 0x801C02B0u;
                        RNO3_AnimateEntity(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 += 0x1E40u;
                        c.A1 = c.S2;
                        c.RA = 0x801C02C0u;
                        RNO3_AnimateEntity(c, m);
                        c.V0 = w.ReadU16(c.S2 + 0x2Eu);
                        c.V0 += 2u;
                    }
                    w.WriteU16(c.S2 + 0x2Eu, (ushort)c.V0);
                    c.V0 = 0x32u;
                    w.WriteU16(c.S2 + 0x56u, (ushort)c.V0);
                    goto l40;
                }
                // Substep 1 animates S4 from 0x80181DF8, keeping the result in S5, and this record
                // from 0x80181E0C.
                c.A0 = 0x80180000u;
                c.A0 += 0x1DF8u;
                c.A1 = c.S4;
                c.RA = 0x801C02ECu;
                RNO3_AnimateEntity(c, m);
                c.S5 = c.V0;
                c.A0 = 0x80180000u;
                c.A0 += 0x1E0Cu;
                c.A1 = c.S2;
                c.RA = 0x801C0300u;
                RNO3_AnimateEntity(c, m);
                // A nonzero 0x8 moves 0x8000 toward zero per frame with two explosion spawns: A3
                // of 0 and 26 with stack argument -4 when negative, or -26 and 0 with 4 when
                // positive. A zero 0x8 zeroes S3's 0x3C (0x270) and copies 0x42 and 0x40 into S3's
                // 0x42 and 0x40 (0x276 and 0x274).
                c.V1 = w.ReadU32(c.S2 + 0x8u);
                if (c.V1 != 0u)
                {
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = 0xFFFF8000u;
                    }
                    else
                    {
                        c.V0 = 0xFFFF8000u;
                        c.V0 = 0x8000u;
                        c.V0 = c.V1 + c.V0;
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        c.RA = 0x801C0328u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0u;
                        c.S1 = 0x26u;
                        c.V0 &= 3u;
                        c.V0++;
                        c.S0 = 0xFFFFFFFCu;
                        w.WriteU32(c.SP + 0x10u, c.S1);
                        w.WriteU32(c.SP + 0x14u, c.V0);
                        w.WriteU32(c.SP + 0x18u, c.S0);
                        c.RA = 0x801C0358u;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.RA = 0x801C0360u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0x1Au;
                        goto l35;
                    }
                    c.V0 = c.V1 + c.V0;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    c.RA = 0x801C0380u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0xFFFFFFE6u;
                    c.S1 = 0x26u;
                    c.V0 &= 3u;
                    c.V0++;
                    c.S0 = 4u;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C03B0u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 0x801C03B8u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0u;
                l35:
                    c.V0 &= 3u;
                    c.V0++;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C03E0u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                    c.V0 = c.S5 & 0x80u;
                }
                else
                {
                    c.V0 = w.ReadU16(c.S2 + 0x42u);
                    c.V1 = w.ReadU16(c.S2 + 0x40u);
                    w.WriteU16(c.S2 + 0x270u, (ushort)0);
                    w.WriteU16(c.S2 + 0x276u, (ushort)c.V0);
                    w.WriteU16(c.S2 + 0x274u, (ushort)c.V1);
                    c.V0 = c.S5 & 0x80u;
                }
                // When S4's animation result has bit 0x80 and S4's halfword 0x50 is 5, 0x8 becomes
                // 0x40000 or -0x40000 by 0x14. Sound 0x6C7 plays, and S3's 0x3C and 0x42 load from
                // +0x17CC and +0x17C8 of the pointer at 0x8003C808.
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                    goto l39;
                }
                c.V0 = 5u;
                c.V1 = w.ReadU16(c.S4 + 0x50u);
                if (c.V1 != c.V0) goto l39;
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x40000u;
                }
                else
                {
                    c.V0 = 0xFFFC0000u;
                }
                w.WriteU32(c.S2 + 0x8u, c.V0);
                c.A0 = 0x6C7u;
                c.RA = 0x801C0440u;
                RNO3_PlaySfxPositional(c, m);
                c.V1 = 0x80040000u;
                c.V1 = w.ReadU32(c.V1 - 0x37F8u);
                c.V0 = w.ReadU16(c.V1 + 0x17CCu);
                w.WriteU16(c.S3 + 0x3Cu, (ushort)c.V0);
                c.V0 = w.ReadU16(c.V1 + 0x17C8u);
                w.WriteU16(c.S3 + 0x42u, (ushort)c.V0);
                // S3's 0x40 gets the signed +0x17C6 value times 3, halved toward zero: 0x20 gives
                // 0x30, and -5 gives -7.
                c.V1 = (uint)(short)w.ReadU16(c.V1 + 0x17C6u);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V1 = c.V0 >> 31;
                c.V0 += c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                goto l38;
            // Substep 2 repeats substep 1 with tables 0x80181E1C and 0x80181E40, but it fires when
            // S4's byte 0x50 is 5, 9 or 13 and writes the +0x17C6 value to S3's 0x40 unscaled.
            l36:
                c.A0 = 0x80180000u;
                c.A0 += 0x1E1Cu;
                c.A1 = c.S4;
                c.RA = 0x801C0494u;
                RNO3_AnimateEntity(c, m);
                c.S5 = c.V0;
                c.A0 = 0x80180000u;
                c.A0 += 0x1E40u;
                c.A1 = c.S2;
                c.RA = 0x801C04A8u;
                RNO3_AnimateEntity(c, m);
                c.V1 = w.ReadU32(c.S2 + 0x8u);
                if (c.V1 != 0u)
                {
                    if ((int)c.V1 >= 0)
                    {
                        c.V0 = 0xFFFF8000u;
                    }
                    else
                    {
                        c.V0 = 0xFFFF8000u;
                        c.V0 = 0x8000u;
                        c.V0 = c.V1 + c.V0;
                        w.WriteU32(c.S2 + 0x8u, c.V0);
                        c.RA = 0x801C04D0u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0u;
                        c.S1 = 0x26u;
                        c.V0 &= 3u;
                        c.V0++;
                        c.S0 = 0xFFFFFFFCu;
                        w.WriteU32(c.SP + 0x10u, c.S1);
                        w.WriteU32(c.SP + 0x14u, c.V0);
                        w.WriteU32(c.SP + 0x18u, c.S0);
                        c.RA = 0x801C0500u;
                        RNO3_EntityExplosionVariantsSpawner(c, m);
                        c.RA = 0x801C0508u;
                        Random_rno3(c, m);
                        c.A0 = c.S2;
                        c.A1 = 1u;
                        c.A2 = 1u;
                        c.A3 = 0x1Au;
                        goto l37;
                    }
                    c.V0 = c.V1 + c.V0;
                    w.WriteU32(c.S2 + 0x8u, c.V0);
                    c.RA = 0x801C0528u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0xFFFFFFE6u;
                    c.S1 = 0x26u;
                    c.V0 &= 3u;
                    c.V0++;
                    c.S0 = 4u;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C0558u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 0x801C0560u;
                    Random_rno3(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0u;
                l37:
                    c.V0 &= 3u;
                    c.V0++;
                    w.WriteU32(c.SP + 0x10u, c.S1);
                    w.WriteU32(c.SP + 0x14u, c.V0);
                    w.WriteU32(c.SP + 0x18u, c.S0);
                    c.RA = 0x801C0588u;
                    RNO3_EntityExplosionVariantsSpawner(c, m);
                }
                else
                {
                    c.V0 = w.ReadU16(c.S2 + 0x42u);
                    c.V1 = w.ReadU16(c.S2 + 0x40u);
                    w.WriteU16(c.S2 + 0x270u, (ushort)0);
                    w.WriteU16(c.S2 + 0x276u, (ushort)c.V0);
                    w.WriteU16(c.S2 + 0x274u, (ushort)c.V1);
                }
                c.S0 = w.ReadU8(c.S4 + 0x50u);
                c.V0 = c.S5 & 0x80u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.S0 & 0xFFu;
                    goto l39;
                }
                c.V1 = c.S0 & 0xFFu;
                c.V0 = 5u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 9u;
                }
                else
                {
                    c.V0 = 9u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 13u;
                    }
                    else
                    {
                        c.V0 = 13u;
                        if (c.V1 != c.V0) goto l39;
                    }
                }
                c.V0 = w.ReadU16(c.S2 + 0x14u);
                if (c.V0 != 0u)
                {
                    c.V0 = 0x40000u;
                }
                else
                {
                    c.V0 = 0x40000u;
                    c.V0 = 0xFFFC0000u;
                }
                w.WriteU32(c.S2 + 0x8u, c.V0);
                c.A0 = 0x6C7u;
                c.RA = 0x801C05F0u;
                RNO3_PlaySfxPositional(c, m);
                c.V1 = 0x80040000u;
                c.V1 = w.ReadU32(c.V1 - 0x37F8u);
                c.V0 = w.ReadU16(c.V1 + 0x17CCu);
                w.WriteU16(c.S3 + 0x3Cu, (ushort)c.V0);
                c.V0 = w.ReadU16(c.V1 + 0x17C8u);
                w.WriteU16(c.S3 + 0x42u, (ushort)c.V0);
                c.V0 = w.ReadU16(c.V1 + 0x17C6u);
            l38:
                w.WriteU16(c.S3 + 0x40u, (ushort)c.V0);
            // Both substeps then call RNO3_UnkCollisionFunc2 with 0x80181E60. If S4's animation
            // result is 0 in its low 16 bits, func_801BF1B4 runs and S4's word 0x7C is cleared.
            l39:
                c.A0 = 0x80180000u;
                c.A0 += 0x1E60u;
                c.RA = 0x801C0630u;
                RNO3_UnkCollisionFunc2(c, m);
                c.V0 = c.S5 & 0xFFFFu;
                if (c.V0 == 0u)
                {
                    c.A0 = c.S2;
                    c.RA = 0x801C0644u;
                    func_801BF1B4(c, m);
                    w.WriteU32(c.S4 + 0x7Cu, 0u);
                }
            }
        // Refreshes from the 16-byte-entry table at 0x80181ED8, indexed from the halfword at 0x56;
        // a zero there skips the refresh. With 0x30 zero, the index is value - 1 below 0x60 and
        // value - 0x30 from 0x60, so 0x32 gives entry 0x31 at 0x801821E8. With 0x30 nonzero, the
        // index is 13 below 0x39 and value - 0x39 from 0x39, so 0x32 gives entry 13 at 0x80181FA8,
        // and 0x40 gives entry 7.
        l40:
            c.S5 = w.ReadU16(c.S2 + 0x56u);
            c.V1 = c.S5 & 0xFFFFu;
            if (c.V1 != 0u)
            {
                c.V0 = w.ReadU16(c.S2 + 0x30u);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 < 0x56u ? 1u : 0u;
                }
                else
                {
                    c.V0 = c.V1 < 0x56u ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.S5 -= 0x39u;
                    }
                    else
                    {
                        c.S5 -= 0x39u;
                        c.V0 = c.V1 < 0x39u ? 1u : 0u;
                        if (c.V0 != 0u) goto l41;
                    }
                    c.V0 = c.S5 & 0xFFFFu;
                    goto l43;
                l41:
                    c.S5 = 0xDu;
                    goto l42;
                }
                c.V0 = c.V1 < 0x60u ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.S5 -= 0x30u;
                }
                else
                {
                    c.S5 -= 1u;
                }
            l42:
                c.V0 = c.S5 & 0xFFFFu;
            // The entry's halfwords at +0 and +2 go to 0x10 and 0x12, and its bytes at +4 and +6
            // go to 0x46 and 0x47; bytes +5 and +7 are not read.
            l43:
                c.V0 <<= 4;
                c.V1 = 0x80180000u;
                c.V1 += 0x1ED8u;
                c.V0 += c.V1;
                c.V1 = w.ReadU16(c.V0);
                c.V0 += 2u;
                w.WriteU16(c.S2 + 0x10u, (ushort)c.V1);
                c.V1 = w.ReadU16(c.V0);
                c.V0 += 2u;
                w.WriteU16(c.S2 + 0x12u, (ushort)c.V1);
                c.V1 = w.ReadU8(c.V0);
                w.WriteU8(c.S2 + 0x46u, (byte)c.V1);
                c.V0 = w.ReadU8(c.V0 + 2u);
                w.WriteU8(c.S2 + 0x47u, (byte)c.V0);
            }
        // Restores the registers saved at entry and pops the 0x78-byte frame; l33 jumps here
        // directly.
        l44:
            c.RA = w.ReadU32(c.SP + 0x70u);
            c.S5 = w.ReadU32(c.SP + 0x6Cu);
            c.S4 = w.ReadU32(c.SP + 0x68u);
            c.S3 = w.ReadU32(c.SP + 0x64u);
            c.S2 = w.ReadU32(c.SP + 0x60u);
            c.S1 = w.ReadU32(c.SP + 0x5Cu);
            c.S0 = w.ReadU32(c.SP + 0x58u);
            c.SP += 0x78u;
        }
    }
}
