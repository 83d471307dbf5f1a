using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_te2 {

#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE2_EntityGurkha(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // This is a 136-byte frame, with RA and S0–S4 saved at 112..132. L_Return restores
            // them from the same offsets, so SP must be unchanged whenever control reaches
            // L_Return.
            c.SP = c.SP - 136U;
            mem.WriteU32(c.SP + 116U, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 132U, c.RA);
            mem.WriteU32(c.SP + 128U, c.S4);
            mem.WriteU32(c.SP + 124U, c.S3);
            mem.WriteU32(c.SP + 120U, c.S2);
            mem.WriteU32(c.SP + 112U, c.S0);
            // Only odd steps react here, and only when one of the low two bits of the byte at +72
            // is set. In that case 12 is passed to func_801D60E4.
            c.V0 = mem.ReadU16(c.S1 + 44U);
            c.V0 = c.V0 & 1U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU8(c.S1 + 72U);
                c.V0 = c.V0 & 3U;
                if (c.V0 != 0U) {
                    c.A0 = 12U;
                    c.RA = 0x801D7898;
                    // Call to 0x801D60E4
                    func_801D60E4(c, m);
                }
            }
            // Bit 0x100 of the word at +52 leads into step 24. The step < 24 test makes this fire
            // once, because after the switch the step is 24 and sound 1976 is not replayed on
            // later frames.
            c.V0 = mem.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U) {
                c.V0 = mem.ReadU16(c.S1 + 44U);
                c.V0 = (uint)(c.V0 < 24U ? 1 : 0);
                if (c.V0 != 0U) {
                    c.A0 = 1976U;
                    c.RA = 0x801D78C8;
                    // Call to TE2_PlaySfxPositional
                    TE2_PlaySfxPositional(c, m);
                    c.A0 = 24U;
                    c.RA = 0x801D78D0;
                    // Call to 0x801D60E4
                    func_801D60E4(c, m);
                }
            }
            // The jump table at 0x801C0000+4856 holds one 4-byte target per step, 25 entries for
            // steps 0–24. For example, step 3 reads the entry at 4856+12. Steps of 25 or more skip
            // the table and run only the common tail at L_801D85A0.
            c.V1 = mem.ReadU16(c.S1 + 44U);
            c.V0 = (uint)(c.V1 < 25U ? 1 : 0);
            uint dispatchOperand;
            if (c.V0 == 0U) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 4856U);
                dispatchOperand = c.V0;
                // Each table entry is compared with the known targets so the indirect jump becomes
                // a goto. An entry that matches none of them goes to Dispatcher.Call, and the
                // routine returns at once.
                if (dispatchOperand <= 0x801D7B60) {
                    if (dispatchOperand <= 0x801D7968) {
                        if (dispatchOperand == 0x801D78FC) {
                            goto L_801D78FC;
                        }
                        if (dispatchOperand == 0x801D7928) {
                            goto L_801D7928;
                        }
                        if (dispatchOperand == 0x801D7968) {
                            goto L_801D7968;
                        }
                    }
                    else {
                        if (dispatchOperand == 0x801D7A60) {
                            goto L_801D7A60;
                        }
                        if (dispatchOperand == 0x801D7A7C) {
                            goto L_801D7A7C;
                        }
                        if (dispatchOperand == 0x801D7B60) {
                            goto L_801D7B60;
                        }
                    }
                }
                else if (dispatchOperand <= 0x801D7FCC) {
                    if (dispatchOperand == 0x801D7C7C) {
                        goto L_801D7C7C;
                    }
                    if (dispatchOperand == 0x801D7EA8) {
                        goto L_801D7EA8;
                    }
                    if (dispatchOperand == 0x801D7FCC) {
                        goto L_801D7FCC;
                    }
                }
                else if (dispatchOperand <= 0x801D83FC) {
                    if (dispatchOperand == 0x801D837C) {
                        goto L_801D837C;
                    }
                    if (dispatchOperand == 0x801D83FC) {
                        goto L_801D83FC;
                    }
                }
                else {
                    if (dispatchOperand == 0x801D84A8) {
                        goto L_801D84A8;
                    }
                    if (dispatchOperand == 0x801D85A0) {
                        goto L_801D85A0;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                // Spawn step, using the params at 0x80180000+2704. It sets +86 to 3 and bytes
                // +70/+71 to 6, and copies the facing at +20 from +48.
                L_801D78FC: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2704U;
                c.RA = 0x801D790C;
                // Call to TE2_InitializeEntity
                TE2_InitializeEntity(c, m);
                c.V1 = mem.ReadU16(c.S1 + 48U);
                c.V0 = 3U;
                mem.WriteU16(c.S1 + 86U, (ushort)c.V0);
                c.V0 = 6U;
                mem.WriteU8(c.S1 + 70U, (byte)c.V0);
                mem.WriteU8(c.S1 + 71U, (byte)c.V0);
                mem.WriteU16(c.S1 + 20U, (ushort)c.V1);
                // The step holds until bit 0 of the result from 0x801C61AC (given the table at
                // 9676) is set, and until then only the tail runs. Once the bit is set, the entity
                // faces the player, using the side bit inverted, and the step advances.
                L_801D7928: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9676U;
                c.RA = 0x801D7938;
                // Call to 0x801C61AC
                Dispatcher.Call(c, m, 0x801C61AC);
                c.V0 = c.V0 & 1U;
                if (c.V0 == 0U) {
                    goto L_801D85A0;
                }
                c.RA = 0x801D794C;
                // Call to TE2_GetSideToPlayer
                TE2_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1U;
                c.V1 = mem.ReadU16(c.S1 + 44U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU16(c.S1 + 20U, (ushort)c.V0);
                c.V1 = c.V1 + 1U;
                mem.WriteU16(c.S1 + 44U, (ushort)c.V1);
                goto L_801D85A0;
                // Builds the linked parts from 10-byte records at 0x80180000+9692. A record whose
                // first halfword (the slot index, sign-extended) is zero ends the table. With an
                // empty table no parts are made and the owner's +96 ends up holding the owner
                // itself.
                L_801D7968: ;
                c.S4 = 0x80180000;
                c.S4 = c.S4 + 9692U;
                c.V0 = (uint)((short)mem.ReadU16(c.S4));
                c.V1 = mem.ReadU16(c.S4);
                if (c.V0 == 0U) {
                    c.S3 = c.S1;
                }
                else {
                    c.S3 = c.S1;
                    // S2 runs 8 bytes ahead of S4, so S2-6, S2-4, S2-2 and S2+0 are record fields
                    // +2, +4, +6 and +8.
                    c.S2 = c.S4 + 8U;
                    do {
                        Interrupts.Poll(c, m);
                        // This computes 188*index with shifts: ((3i<<4) - i)<<2 = 47i*4. For
                        // example, index 2 gives 376.
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S1 + c.V0;
                        c.A0 = 50U;
                        c.A1 = c.S0;
                        c.RA = 0x801D79B0;
                        // Call to TE2_CreateEntityFromCurrentEntity
                        TE2_CreateEntityFromCurrentEntity(c, m);
                        c.V0 = mem.ReadU16(c.S2 - 4U);
                        // The part's +158 gets record +4. The part's +160 gets the address of the
                        // slot named by record +2. The part's +48 gets record +6 plus 256. The
                        // part's +36 is the owner's +36 plus record +8.
                        mem.WriteU16(c.S0 + 158U, (ushort)c.V0);
                        c.V1 = (uint)((short)mem.ReadU16(c.S2 - 6U));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S1 + c.V0;
                        mem.WriteU32(c.S0 + 160U, c.V0);
                        c.V0 = mem.ReadU16(c.S2 - 2U);
                        c.V0 = c.V0 + 256U;
                        mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S1 + 36U);
                        c.V1 = mem.ReadU16(c.S2 + 0U);
                        c.S4 = c.S4 + 10U;
                        // Each new part's +96 gets the previously created entity (the owner, for
                        // the first part), and its +92 gets the owner. Once the owner's +96 is set
                        // to the last part, following +96 goes round the ring owner → last → … →
                        // first → owner.
                        mem.WriteU32(c.S0 + 96U, c.S3);
                        c.S3 = c.S0;
                        mem.WriteU32(c.S3 + 92U, c.S1);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S3 + 36U, (ushort)c.V0);
                        c.V0 = (uint)((short)mem.ReadU16(c.S4));
                        c.V1 = mem.ReadU16(c.S4);
                        if (c.V0 == 0U) {
                            break;
                        }
                        c.S2 = c.S2 + 10U;
                    } while (true);
                    c.S2 = c.S2 + 10U;
                }
                // Slot 15 (2820 = 15*188) is created with id 53, and its fields are written
                // through the owner's offsets. 2980 = 2820+160 gets slot 5 (940 = 5*188). 2868 =
                // 2820+48 gets 20. 2978 = 2820+158 gets 0. 2856 = 2820+36 gets the owner's +36
                // plus 3.
                c.A0 = 53U;
                c.A1 = c.S1 + 2820U;
                mem.WriteU32(c.S1 + 96U, c.S3);
                // The owner's +92 is zero, while every part's +92 holds the owner.
                mem.WriteU32(c.S1 + 92U, 0U);
                c.RA = 0x801D7A34;
                // Call to TE2_CreateEntityFromCurrentEntity
                TE2_CreateEntityFromCurrentEntity(c, m);
                c.V1 = mem.ReadU16(c.S1 + 44U);
                c.V0 = c.S1 + 940U;
                mem.WriteU32(c.S1 + 2980U, c.V0);
                c.V0 = 20U;
                mem.WriteU16(c.S1 + 2868U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 36U);
                mem.WriteU16(c.S1 + 2978U, (ushort)0);
                c.V1 = c.V1 + 1U;
                c.V0 = c.V0 + 3U;
                mem.WriteU16(c.S1 + 2856U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 44U, (ushort)c.V1);
                L_801D7A60: ;
                c.V0 = 3U;
                mem.WriteU8(c.S1 + 142U, (byte)c.V0);
                c.RA = 0x801D7A6C;
                // Call to 0x801D6124
                func_801D6124(c, m);
                c.A0 = 11U;
                c.RA = 0x801D7A74;
                // Call to 0x801D60E4
                func_801D60E4(c, m);
                goto L_801D85A0;
                // Walk step. The byte at +132 picks the table at 9988 (when it is 1) or at 10012.
                // The byte is toggled on each footstep, so the two tables alternate.
                L_801D7A7C: ;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 10012U;
                c.V1 = mem.ReadU8(c.S1 + 132U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9988U;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10192U;
                c.A2 = 0U;
                c.RA = 0x801D7AB0;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D7AB8;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D7AC0;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.RA = 0x801D7AC8;
                // Call to 0x801D7674
                func_801D7674(c, m);
                // Parts are placed after the movement calls so they follow this frame's position.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D7AD8;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                // Footsteps are not handled while +176 is below 2.
                c.V0 = mem.ReadU16(c.S1 + 176U);
                c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 9U;
                    goto L_801D85A0;
                }
                // 9 is stored at SP+40 and read back as a halfword after func_801D5F48, which
                // receives SP+16. The amount added to the foot's +6 is whatever that halfword
                // holds at that point.
                c.V0 = 9U;
                mem.WriteU32(c.SP + 40U, c.V0);
                // The foot is the slot named at +6 of the selected table.
                c.V1 = (uint)((short)mem.ReadU16(c.S2 + 6U));
                c.A1 = c.SP + 16U;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D7B18;
                // Call to 0x801D5F48
                func_801D5F48(c, m);
                c.V0 = mem.ReadU16(c.S0 + 136U);
                if (c.V0 == 0U) {
                    goto L_801D85A0;
                }
                // On this little-endian memory, +6 is the high halfword of the 32-bit value at +4.
                // Adding 9 there raises the integer part and leaves the low 16 bits as they are.
                c.V0 = mem.ReadU16(c.S0 + 6U);
                c.V1 = mem.ReadU16(c.SP + 40U);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 132U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU8(c.S1 + 132U, (byte)c.V0);
                c.RA = 0x801D7B50;
                // Call to 0x801D6124
                func_801D6124(c, m);
                c.A0 = c.S0;
                c.RA = 0x801D7B58;
                // Call to 0x801D769C
                func_801D769C(c, m);
                goto L_801D85A0;
                // On first entry (+46 == 0), +176 is seeded with 1 and the sub-step is set to 1,
                // so the seeding happens once per entry into the step.
                L_801D7B60: ;
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 != 0U) {
                    c.V1 = 1U;
                }
                else {
                    c.V1 = 1U;
                    c.V0 = mem.ReadU16(c.S1 + 46U);
                    mem.WriteU16(c.S1 + 176U, (ushort)c.V1);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                }
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 10012U;
                c.V1 = mem.ReadU8(c.S1 + 132U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9988U;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10248U;
                c.A2 = 0U;
                c.RA = 0x801D7BB4;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D7BBC;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D7BC4;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                // Parts are placed before func_801D7674 here, the reverse of the order in the
                // other walk step.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D7BD4;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.RA = 0x801D7BDC;
                // Call to 0x801D7674
                func_801D7674(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 9U;
                    goto L_801D85A0;
                }
                c.V0 = 9U;
                mem.WriteU32(c.SP + 40U, c.V0);
                c.V1 = (uint)((short)mem.ReadU16(c.S2 + 6U));
                c.A1 = c.SP + 16U;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D7C1C;
                // Call to 0x801D5F48
                func_801D5F48(c, m);
                c.V0 = mem.ReadU16(c.S0 + 136U);
                if (c.V0 == 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S0 + 6U);
                c.V1 = mem.ReadU16(c.SP + 40U);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 132U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU8(c.S1 + 132U, (byte)c.V0);
                c.RA = 0x801D7C54;
                // Call to 0x801D6124
                func_801D6124(c, m);
                // func_801D601C receives the foot and the inverted facing. A zero result ends the
                // step through func_801D769C on the owner. Otherwise 5 is passed to func_801D60E4.
                c.A1 = mem.ReadU16(c.S1 + 20U);
                c.A0 = c.S0;
                c.A1 = c.A1 ^ 1U;
                c.RA = 0x801D7C64;
                // Call to 0x801D601C
                func_801D601C(c, m);
                if (c.V0 == 0U) {
                    goto L_Finish;
                }
                c.A0 = 5U;
                c.RA = 0x801D7C74;
                // Call to 0x801D60E4
                func_801D60E4(c, m);
                goto L_801D85A0;
                // Sub-steps 0 and 1 play animations until +176 and +180 are both zero. Sub-step 2
                // sets up a leap and 3 runs it. Any other value only places parts.
                L_801D7C7C: ;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 10012U;
                c.A1 = mem.ReadU8(c.S1 + 132U);
                c.A0 = 1U;
                if (c.A1 == c.A0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9988U;
                }
                c.V1 = mem.ReadU16(c.S1 + 46U);
                if (c.V1 == c.A0) {
                    c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                }
                else {
                    c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                    if (c.V0 != 0U) {
                        if (c.V1 != 0U) {
                            goto L_PlaceParts;
                        }
                    }
                    else {
                        c.V0 = 2U;
                        if (c.V1 == c.V0) {
                            c.V0 = 3U;
                            goto L_Leap;
                        }
                        c.V0 = 3U;
                        if (c.V1 != c.V0) {
                            goto L_PlaceParts;
                        }
                        goto L_LeapUpdate;
                    }
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9904U;
                    if (c.A1 == c.A0) {
                        c.S2 = 0x80180000;
                        c.S2 = c.S2 + 9876U;
                    }
                    c.A0 = c.S2;
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 10096U;
                    c.A2 = 0U;
                    c.RA = 0x801D7D0C;
                    // Call to 0x801D5E18
                    Dispatcher.Call(c, m, 0x801D5E18);
                    c.A0 = c.S2;
                    c.RA = 0x801D7D14;
                    // Call to 0x801D5D0C
                    func_801D5D0C(c, m);
                    c.A0 = c.S2;
                    c.RA = 0x801D7D1C;
                    // Call to 0x801D61C8
                    func_801D61C8(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 176U);
                    if (c.V0 != 0U) {
                        goto L_PlaceParts;
                    }
                    c.V0 = mem.ReadU16(c.S1 + 180U);
                    goto L_CheckFlags;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10448U;
                c.A2 = 0U;
                c.RA = 0x801D7D4C;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D7D54;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D7D5C;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.RA = 0x801D7D64;
                // Call to 0x801D7674
                func_801D7674(c, m);
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    goto L_PlaceParts;
                }
                c.V0 = mem.ReadU16(c.S1 + 176U);
                L_CheckFlags: ;
                if (c.V0 != 0U) {
                    goto L_PlaceParts;
                }
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                goto L_PlaceParts;
                // Leap speeds in 16.16 terms. X is 0x28000 (+2.5) when facing is nonzero;
                // otherwise 0xFFFD0000 OR 0x8000 gives 0xFFFD8000 (-2.5). Y is 0xFFFF0000 (-1.0).
                L_Leap: ;
                c.V0 = mem.ReadU16(c.S1 + 20U);
                if (c.V0 != 0U) {
                    c.V0 = 131072U;
                }
                else {
                    c.V0 = 131072U;
                    c.V0 = 4294770688U;
                }
                c.V0 = c.V0 | 32768U;
                mem.WriteU32(c.S1 + 8U, c.V0);
                c.V0 = 4294901760U;
                mem.WriteU32(c.S1 + 12U, c.V0);
                c.RA = 0x801D7DC0;
                // Call to 0x801D6124
                func_801D6124(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                L_LeapUpdate: ;
                c.RA = 0x801D7DD8;
                // Call to 0x801C610C
                func_801C610C(c, m);
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10480U;
                c.V0 = mem.ReadU32(c.S1 + 12U);
                c.A2 = 0U;
                // 5632 (0x1600) is added to +12 each frame. Starting from -65536, it turns
                // positive on the 12th frame, since 12*5632 = 67584.
                c.V0 = c.V0 + 5632U;
                mem.WriteU32(c.S1 + 12U, c.V0);
                c.RA = 0x801D7DF8;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D7E00;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D7E08;
                // Call to 0x801D62F8
                func_801D62F8(c, m);
                c.RA = 0x801D7E10;
                // Call to 0x801D7674
                func_801D7674(c, m);
                c.A1 = c.SP + 16U;
                c.V1 = (uint)((short)mem.ReadU16(c.S2 + 6U));
                c.V0 = 9U;
                mem.WriteU32(c.SP + 40U, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.A0 = c.S0;
                c.RA = 0x801D7E40;
                // Call to 0x801D5F48
                func_801D5F48(c, m);
                // When the foot's +136 is set, sound 1606 plays, the foot's +6 grows by the value
                // at SP+40, the feet swap and the sub-step goes back to 1.
                c.V0 = mem.ReadU16(c.S0 + 136U);
                if (c.V0 != 0U) {
                    c.A0 = 1606U;
                    c.RA = 0x801D7E58;
                    // Call to TE2_PlaySfxPositional
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6U);
                    c.V1 = mem.ReadU16(c.SP + 40U);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S1 + 132U);
                    c.V0 = c.V0 ^ 1U;
                    mem.WriteU8(c.S1 + 132U, (byte)c.V0);
                    c.RA = 0x801D7E80;
                    // Call to 0x801D6124
                    func_801D6124(c, m);
                    c.A0 = c.S0;
                    c.V0 = 1U;
                    mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                    c.RA = 0x801D7E90;
                    // Call to 0x801D769C
                    func_801D769C(c, m);
                }
                L_PlaceParts: ;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D7EA0;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                goto L_801D85A0;
                // Sub-step 0 plays the animation at 10588; once +176 and +180 are clear, it zeroes
                // +128 and advances. Sub-step 1 runs the swing at L_Sway. Any other value only
                // runs the tail.
                L_801D7EA8: ;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 9904U;
                c.V0 = mem.ReadU8(c.S1 + 132U);
                c.V1 = 1U;
                if (c.V0 == c.V1) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9876U;
                }
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U) {
                    c.A0 = c.S2;
                }
                else {
                    c.A0 = c.S2;
                    if (c.V0 != c.V1) {
                        goto L_801D85A0;
                    }
                    goto L_Sway;
                }
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10588U;
                c.A2 = 0U;
                c.RA = 0x801D7EF8;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D7F00;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D7F08;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D7F18;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 46U);
                mem.WriteU16(c.S1 + 128U, (ushort)0);
                goto L_AdvanceSubstep;
                // +128 is an angle advanced by 128 each frame. rcos takes 4096 per full turn and
                // returns 4096 for 1.0, so twice its result (up to 8192) is added to the 32-bit
                // +4.
                L_Sway: ;
                c.V0 = mem.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 + 128U;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                c.RA = 0x801D7F60;
                // Call to rcos
                SoTN_main.rcos(c, m);
                // Slots 9 and 10 (1692, 1880), then slots 12 and 13 (2256, 2444), go to
                // func_801D59C4 as pairs. Each of these slots then has its +164 copied to its +156
                // (for slot 9, 1856 goes to 1848). Slots 10 and 13 also get byte +168 set to 1.
                c.A0 = c.S1 + 1692U;
                c.A1 = c.S1 + 1880U;
                c.V1 = mem.ReadU32(c.S1 + 4U);
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 4U, c.V0);
                c.RA = 0x801D7F7C;
                // Call to 0x801D59C4
                func_801D59C4(c, m);
                c.A0 = c.S1 + 2256U;
                c.A1 = c.S1 + 2444U;
                c.V0 = mem.ReadU16(c.S1 + 1856U);
                c.V1 = mem.ReadU16(c.S1 + 2044U);
                c.S0 = 1U;
                mem.WriteU8(c.S1 + 2048U, (byte)c.S0);
                mem.WriteU16(c.S1 + 1848U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 2036U, (ushort)c.V1);
                c.RA = 0x801D7FA0;
                // Call to 0x801D59C4
                func_801D59C4(c, m);
                c.V0 = mem.ReadU16(c.S1 + 2420U);
                c.V1 = mem.ReadU16(c.S1 + 2608U);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                mem.WriteU8(c.S1 + 2612U, (byte)c.S0);
                mem.WriteU16(c.S1 + 2412U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 2600U, (ushort)c.V1);
                c.RA = 0x801D7FC0;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                // The swing ends when the low 11 bits of the angle are zero, which takes 2048/128
                // = 16 frames.
                c.V0 = mem.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 & 2047U;
                goto L_CheckFinished;
                // Attack step with its own 8-entry sub-step table at 0x801C0000+4960. A sub-step
                // of 8 or more only runs the tail.
                L_801D7FCC: ;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 9904U;
                c.V1 = mem.ReadU8(c.S1 + 132U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9876U;
                }
                c.V1 = mem.ReadU16(c.S1 + 46U);
                c.V0 = (uint)(c.V1 < 8U ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = c.V1 << 2;
                    goto L_801D85A0;
                }
                c.V0 = c.V1 << 2;
                c.At = 0x801C0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 4960U);
                dispatchOperand = c.V0;
                if (dispatchOperand <= 0x801D8670) {
                    if (dispatchOperand <= 0x801D813C) {
                        if (dispatchOperand <= 0x801D80A4) {
                            if (dispatchOperand == 0x801D8018) {
                                goto L_801D8018;
                            }
                            if (dispatchOperand == 0x801D80A4) {
                                goto L_801D80A4;
                            }
                        }
                        else {
                            if (dispatchOperand == 0x801D8124) {
                                goto L_801D8124;
                            }
                            if (dispatchOperand == 0x801D813C) {
                                goto L_801D813C;
                            }
                        }
                    }
                    else if (dispatchOperand <= 0x801D81C0) {
                        if (dispatchOperand == 0x801D81AC) {
                            goto L_801D81AC;
                        }
                        if (dispatchOperand == 0x801D81C0) {
                            goto L_801D81C0;
                        }
                    }
                    else {
                        if (dispatchOperand == 0x801D829C) {
                            goto L_801D829C;
                        }
                        if (dispatchOperand == 0x801D82C0) {
                            goto L_801D82C0;
                        }
                        if (dispatchOperand == 0x801D8670) {
                            goto L_801D8670;
                        }
                    }
                }
                else if (dispatchOperand <= 0x801D87D8) {
                    if (dispatchOperand <= 0x801D86F4) {
                        if (dispatchOperand == 0x801D869C) {
                            goto L_801D869C;
                        }
                        if (dispatchOperand == 0x801D86F4) {
                            goto L_801D86F4;
                        }
                    }
                    else {
                        if (dispatchOperand == 0x801D871C) {
                            goto L_801D871C;
                        }
                        if (dispatchOperand == 0x801D87D8) {
                            goto L_801D87D8;
                        }
                    }
                }
                else if (dispatchOperand <= 0x801D8D10) {
                    if (dispatchOperand == 0x801D88E0) {
                        goto L_801D88E0;
                    }
                    if (dispatchOperand == 0x801D8D10) {
                        goto L_801D8D10;
                    }
                }
                else {
                    if (dispatchOperand == 0x801D8D38) {
                        goto L_801D8D38;
                    }
                    if (dispatchOperand == 0x801D8D78) {
                        goto L_801D8D78;
                    }
                    if (dispatchOperand == 0x801D8E9C) {
                        goto L_801D8E9C;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L_801D8018: ;
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10808U;
                c.A2 = 0U;
                c.RA = 0x801D802C;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D8034;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D803C;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D804C;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.A0 = 1974U;
                c.RA = 0x801D8074;
                // Call to TE2_PlaySfxPositional
                TE2_PlaySfxPositional(c, m);
                // +128 = 16 starts a countdown, and slot 15's +166 (2986) is cleared. The byte at
                // +140 picks the next sub-step: 1 when nonzero, 2 when zero.
                c.V1 = mem.ReadU8(c.S1 + 140U);
                c.V0 = 16U;
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                mem.WriteU16(c.S1 + 2986U, (ushort)0);
                if (c.V1 == 0U) {
                    mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                }
                else {
                    mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                    c.V0 = 1U;
                    mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                    goto L_801D85A0;
                }
                c.V0 = 2U;
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                goto L_801D85A0;
                L_801D80A4: ;
                // 2976 and 2986 are slot 15's +156 and +166. +166 moves by +16 while +156 is below
                // -2047, and by -16 otherwise.
                c.V0 = (uint)((short)mem.ReadU16(c.S1 + 2976U));
                c.V0 = (uint)(((int)c.V0) < -2047 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.S0 = c.S1 + 2820U;
                }
                else {
                    c.S0 = c.S1 + 2820U;
                    c.V0 = mem.ReadU16(c.S1 + 2986U);
                    c.V0 = c.V0 - 16U;
                    goto L_StoreSway;
                }
                c.V0 = mem.ReadU16(c.S1 + 2986U);
                c.V0 = c.V0 + 16U;
                L_StoreSway: ;
                mem.WriteU16(c.S1 + 2986U, (ushort)c.V0);
                // +166 is then held at -32 or below, because any value of -31 or more is replaced
                // by -32. For example, 0 becomes -16 and then -32, while -40 moved by -16 becomes
                // -56 and is kept.
                c.V0 = (uint)((short)mem.ReadU16(c.S0 + 166U));
                c.V0 = (uint)(((int)c.V0) < -31 ? 1 : 0);
                if (c.V0 != 0U) {
                    c.V0 = 4294967264U;
                }
                else {
                    c.V0 = 4294967264U;
                    mem.WriteU16(c.S0 + 166U, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S0 + 156U);
                c.V1 = mem.ReadU16(c.S0 + 166U);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                // Slot 15's +156 advances by +166 each frame.
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 156U, (ushort)c.V0);
                c.RA = 0x801D8108;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                // Once +156 passes -4352, it is set to -256, which is the same angle one full turn
                // (4096) later, and the sub-step advances.
                c.V0 = (uint)((short)mem.ReadU16(c.S0 + 156U));
                c.V0 = (uint)(((int)c.V0) < -4352 ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = 4294967040U;
                    goto L_801D85A0;
                }
                c.V0 = 4294967040U;
                mem.WriteU16(c.S0 + 156U, (ushort)c.V0);
                goto L_NextSubstep;
                L_801D8124: ;
                // Counts +128 down, testing only its low 16 bits, and advances on zero. Starting
                // from the 16 set earlier, that takes 16 frames.
                c.V0 = mem.ReadU16(c.S1 + 128U);
                c.V0 = c.V0 - 1U;
                mem.WriteU16(c.S1 + 128U, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                goto L_CheckDone;
                L_801D813C: ;
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10832U;
                c.A2 = 0U;
                c.RA = 0x801D8150;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D8158;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D8160;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D8170;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                // X speed becomes +4.0 (0x40000) when facing is nonzero and -4.0 (0xFFFC0000)
                // otherwise.
                c.V0 = mem.ReadU16(c.S1 + 20U);
                if (c.V0 != 0U) {
                    c.V0 = 262144U;
                }
                else {
                    c.V0 = 262144U;
                    c.V0 = 4294705152U;
                }
                mem.WriteU32(c.S1 + 8U, c.V0);
                goto L_NextSubstep;
                L_801D81AC: ;
                // Copies +140 into slot 15's +140 (2960) on entry, then falls into the next
                // sub-step in the same frame.
                c.V0 = mem.ReadU16(c.S1 + 46U);
                c.V1 = mem.ReadU8(c.S1 + 140U);
                c.V0 = c.V0 + 1U;
                mem.WriteU8(c.S1 + 2960U, (byte)c.V1);
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                L_801D81C0: ;
                c.V0 = mem.ReadU8(c.S1 + 140U);
                // When +140 is nonzero, the tables at 9960/9932 replace the ones picked on entry,
                // and slot 15's byte +168 (2988) is set.
                if (c.V0 != 0U) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9960U;
                    c.V1 = mem.ReadU8(c.S1 + 132U);
                    c.V0 = 1U;
                    if (c.V1 == c.V0) {
                        c.S2 = 0x80180000;
                        c.S2 = c.S2 + 9932U;
                    }
                    c.V0 = 1U;
                    mem.WriteU8(c.S1 + 2988U, (byte)c.V0);
                }
                // The 32-bit +0 of the slot named at +2 of the table is moved by the owner's +8.
                c.V1 = (uint)((short)mem.ReadU16(c.S2 + 2U));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 + c.V0;
                c.V0 = mem.ReadU32(c.S0 + 0U);
                c.V1 = mem.ReadU32(c.S1 + 8U);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 0U, c.V0);
                // The speed then loses an eighth, rounded toward zero; for negatives, 7 is added
                // before the arithmetic shift. For example, 0x40000 becomes 0x38000 and -8 becomes
                // -7.
                c.V1 = mem.ReadU32(c.S1 + 8U);
                if ((int)c.V1 >= 0) {
                    c.V0 = c.V1;
                }
                else {
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 7U;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10872U;
                c.A2 = 0U;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S1 + 8U, c.V0);
                c.RA = 0x801D8260;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D8268;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D8270;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D8280;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                goto L_CheckDone;
                L_801D829C: ;
                // Holds until slot 15 clears its +140 byte.
                c.V0 = mem.ReadU8(c.S1 + 2960U);
                L_CheckDone: ;
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                L_NextSubstep: ;
                c.V0 = mem.ReadU16(c.S1 + 46U);
                L_AdvanceSubstep: ;
                c.V0 = c.V0 + 1U;
                mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                goto L_801D85A0;
                L_801D82C0: ;
                c.V0 = mem.ReadU8(c.S1 + 140U);
                if (c.V0 == 0U) {
                    c.V0 = 1U;
                }
                else {
                    c.V0 = 1U;
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9960U;
                    c.V1 = mem.ReadU8(c.S1 + 132U);
                    if (c.V1 == c.V0) {
                        c.S2 = 0x80180000;
                        c.S2 = c.S2 + 9932U;
                    }
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10096U;
                c.A2 = 0U;
                c.RA = 0x801D8304;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D830C;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D8314;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                // Slot 15's +156 moves by +166, then +166 loses a sixteenth, rounded toward zero
                // (15 is added for negatives). For example, -32 becomes -30, and -15 stays at -15.
                c.V0 = mem.ReadU16(c.S1 + 2976U);
                c.V1 = mem.ReadU16(c.S1 + 2986U);
                c.A1 = (uint)((short)mem.ReadU16(c.S1 + 2986U));
                c.V0 = c.V0 + c.V1;
                c.V1 = c.A1;
                if ((int)c.A1 >= 0) {
                    mem.WriteU16(c.S1 + 2976U, (ushort)c.V0);
                }
                else {
                    mem.WriteU16(c.S1 + 2976U, (ushort)c.V0);
                    c.A1 = c.A1 + 15U;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.V0 = (uint)((int)c.A1 >> 4);
                c.V0 = c.V1 - c.V0;
                mem.WriteU16(c.S1 + 2986U, (ushort)c.V0);
                c.RA = 0x801D834C;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                // Once +176 and +180 are both clear, 5 is passed to func_801C6BEC.
                c.A0 = 5U;
                c.RA = 0x801D8374;
                // Call to 0x801C6BEC
                func_801C6BEC(c, m);
                goto L_801D85A0;
                L_801D837C: ;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 10012U;
                c.V1 = mem.ReadU8(c.S1 + 132U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9988U;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10544U;
                c.A2 = 0U;
                c.RA = 0x801D83B0;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D83B8;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D83C0;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D83D0;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                // Once +180 is clear, facing flips before func_801D769C runs on the owner.
                c.V0 = mem.ReadU16(c.S1 + 180U);
                if (c.V0 != 0U) {
                    c.A0 = c.S1;
                    goto L_801D85A0;
                }
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 20U);
                c.V0 = c.V0 ^ 1U;
                mem.WriteU16(c.S1 + 20U, (ushort)c.V0);
                c.RA = 0x801D83F4;
                // Call to 0x801D769C
                func_801D769C(c, m);
                goto L_801D85A0;
                L_801D83FC: ;
                // Sound 1975 plays only on the first frame, because the sub-step then moves to 1.
                c.V0 = mem.ReadU16(c.S1 + 46U);
                if (c.V0 == 0U) {
                    c.A0 = 1975U;
                    c.RA = 0x801D8414;
                    // Call to TE2_PlaySfxPositional
                    TE2_PlaySfxPositional(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 46U);
                    c.V0 = c.V0 + 1U;
                    mem.WriteU16(c.S1 + 46U, (ushort)c.V0);
                }
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 9904U;
                c.V1 = mem.ReadU8(c.S1 + 132U);
                c.V0 = 1U;
                if (c.V1 == c.V0) {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 9876U;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 10916U;
                c.A2 = 0U;
                c.RA = 0x801D8458;
                // Call to 0x801D5E18
                Dispatcher.Call(c, m, 0x801D5E18);
                c.A0 = c.S2;
                c.RA = 0x801D8460;
                // Call to 0x801D5D0C
                func_801D5D0C(c, m);
                c.A0 = c.S2;
                c.RA = 0x801D8468;
                // Call to 0x801D61C8
                func_801D61C8(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 9844U;
                c.RA = 0x801D8478;
                // Call to TE2_polarPlacePartsList
                TE2_polarPlacePartsList(c, m);
                c.V0 = mem.ReadU16(c.S1 + 176U);
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                c.V0 = mem.ReadU16(c.S1 + 180U);
                L_CheckFinished: ;
                if (c.V0 != 0U) {
                    goto L_801D85A0;
                }
                L_Finish: ;
                c.A0 = c.S1;
                c.RA = 0x801D84A0;
                // Call to 0x801D769C
                func_801D769C(c, m);
                goto L_801D85A0;
                // Step 24. Sub-step 0 runs once and falls into L_Dying in the same frame. Sub-step
                // 1 runs only L_Dying, and 2 or more runs only the tail.
                L_801D84A8: ;
                c.V1 = mem.ReadU16(c.S1 + 46U);
                if (c.V1 == 0U) {
                    c.V0 = 1U;
                }
                else {
                    c.V0 = 1U;
                    if (c.V1 != c.V0) {
                        goto L_801D85A0;
                    }
                    goto L_Dying;
                }
                // Every slot in the zero-terminated halfword list at 9844 is put into step 24,
                // with its +46 and +60 cleared. An empty list touches no part.
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 9844U;
                c.V0 = (uint)((short)mem.ReadU16(c.S2 + 0U));
                c.V1 = mem.ReadU16(c.S2 + 0U);
                if (c.V0 == 0U) {
                    c.A0 = 24U;
                }
                else {
                    c.A0 = 24U;
                    c.V0 = c.V1 << 16;
                    do {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S1 + c.V1;
                        c.S2 = c.S2 + 2U;
                        mem.WriteU16(c.S0 + 44U, (ushort)c.A0);
                        mem.WriteU16(c.S0 + 46U, (ushort)0);
                        mem.WriteU16(c.S0 + 60U, (ushort)0);
                        c.V0 = (uint)((short)mem.ReadU16(c.S2 + 0U));
                        c.V1 = mem.ReadU16(c.S2 + 0U);
                        if (c.V0 == 0U) {
                            break;
                        }
                        c.V0 = c.V1 << 16;
                    } while (true);
                    c.V0 = c.V1 << 16;
                }
                c.A0 = mem.ReadU16(c.S1 + 46U);
                // Owner Y speed starts at 0xFFFE0000 (-2.0), and bit 31 of +52 is set.
                c.V0 = 4294836224U;
                mem.WriteU32(c.S1 + 12U, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 52U);
                c.V1 = 2147483648U;
                mem.WriteU16(c.S1 + 60U, (ushort)0);
                c.A0 = c.A0 + 1U;
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52U, c.V0);
                mem.WriteU16(c.S1 + 46U, (ushort)c.A0);
                L_Dying: ;
                c.RA = 0x801D8550;
                // Call to 0x801C610C
                func_801C610C(c, m);
                // 12288 (0x3000) is added to +12 each frame, so from -131072 the speed turns
                // positive on the 11th frame (11*12288 = 135168).
                c.V0 = mem.ReadU32(c.S1 + 12U);
                c.V1 = 0x80040000;
                // This is the word at 0x8003C854 (0x80040000-14252). A sound plays only when its
                // low 3 bits are zero, and bit 0 of Random_te2 picks 1623 or 1619.
                c.V1 = mem.ReadU32(c.V1 - 14252U);
                c.V0 = c.V0 + 12288U;
                c.V1 = c.V1 & 7U;
                if (c.V1 != 0U) {
                    mem.WriteU32(c.S1 + 12U, c.V0);
                    // Frames at L_Dying return directly, which skips the part sync and the copy of
                    // +176/+180 below.
                    goto L_Return;
                }
                mem.WriteU32(c.S1 + 12U, c.V0);
                c.RA = 0x801D8574;
                // Call to Random_te2
                Random_te2(c, m);
                c.V0 = c.V0 & 1U;
                if (c.V0 != 0U) {
                    c.A0 = 1623U;
                    c.RA = 0x801D8588;
                    // Call to TE2_PlaySfxPositional
                    TE2_PlaySfxPositional(c, m);
                    goto L_Return;
                }
                c.A0 = 1619U;
                c.RA = 0x801D8598;
                // Call to TE2_PlaySfxPositional
                TE2_PlaySfxPositional(c, m);
                goto L_Return;
            }
            // Common tail: every slot in the list at 9844 takes the owner's facing and has byte
            // +168 cleared. Parts marked earlier in the frame lose the mark here if they are in
            // the list.
            L_801D85A0: ;
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 9844U;
            goto L_SyncPartTest;
            L_SyncPart: ;
            Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S1 + c.V0;
            c.V0 = mem.ReadU16(c.S1 + 20U);
            c.S2 = c.S2 + 2U;
            mem.WriteU8(c.S0 + 168U, (byte)0);
            mem.WriteU16(c.S0 + 20U, (ushort)c.V0);
            L_SyncPartTest: ;
            c.V0 = (uint)((short)mem.ReadU16(c.S2 + 0U));
            c.V1 = mem.ReadU16(c.S2 + 0U);
            if (c.V0 != 0U) {
                goto L_SyncPart;
            }
            // +176 and +180 are copied as words to 0x8006C240 and 0x8006C248 (0x80070000-15808 and
            // -15800).
            c.V0 = mem.ReadU16(c.S1 + 176U);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15808U, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 180U);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15800U, c.V0);
            L_Return: ;
            c.RA = mem.ReadU32(c.SP + 132U);
            c.S4 = mem.ReadU32(c.SP + 128U);
            c.S3 = mem.ReadU32(c.SP + 124U);
            c.S2 = mem.ReadU32(c.SP + 120U);
            c.S1 = mem.ReadU32(c.SP + 116U);
            c.S0 = mem.ReadU32(c.SP + 112U);
            c.SP = c.SP + 136U;
            return;
            // Init with the params at 2716 on the entity at S2. It sets +70/+71 to 8 and sets bit
            // 2 of byte +25.
            L_801D8670: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2716U;
            c.RA = 0x801D8680;
            // Call to TE2_InitializeEntity
            TE2_InitializeEntity(c, m);
            c.V0 = mem.ReadU8(c.S2 + 25U);
            c.V1 = 8U;
            mem.WriteU8(c.S2 + 70U, (byte)c.V1);
            mem.WriteU8(c.S2 + 71U, (byte)c.V1);
            c.V0 = c.V0 | 4U;
            mem.WriteU8(c.S2 + 25U, (byte)c.V0);
            goto L_801D88E0;
            L_801D869C: ;
            // +156 is copied to +30 and used as the angle. Only the low 16 bits of rsin>>8 are
            // stored, so +16 equals the signed rsin/256 even for negative results. +18 is
            // -(rcos*16)>>12, which is -rcos/256; for example, angle 0 gives +18 = -16.
            c.V0 = mem.ReadU16(c.S2 + 156U);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 30U, (ushort)c.V0);
            c.RA = 0x801D86B8;
            // Call to rsin
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S2 + 16U, (ushort)c.V0);
            c.RA = 0x801D86C8;
            // Call to rcos
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0U - c.V0;
            // +44 advances only when byte +140 is nonzero.
            c.V1 = mem.ReadU8(c.S2 + 140U);
            c.V0 = (uint)((int)c.V0 >> 12);
            if (c.V1 == 0U) {
                mem.WriteU16(c.S2 + 18U, (ushort)c.V0);
                goto L_801D88E0;
            }
            mem.WriteU16(c.S2 + 18U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)c.V0);
            goto L_801D88E0;
            L_801D86F4: ;
            // X speed starts at +8.0 (0x80000) when +20 is nonzero and at -8.0 otherwise.
            c.V0 = mem.ReadU16(c.S2 + 20U);
            if (c.V0 != 0U) {
                c.V0 = 524288U;
            }
            else {
                c.V0 = 524288U;
                c.V0 = 4294443008U;
            }
            mem.WriteU32(c.S2 + 8U, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44U);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)c.V0);
            L_801D871C: ;
            c.RA = 0x801D8724;
            // Call to 0x801C610C
            func_801C610C(c, m);
            // +30 turns by -256 each frame and is copied to +156, and +166 is set to -192.
            c.V1 = mem.ReadU16(c.S2 + 30U);
            c.V1 = c.V1 - 256U;
            mem.WriteU16(c.S2 + 30U, (ushort)c.V1);
            c.S0 = (uint)((short)mem.ReadU16(c.S2 + 30U));
            c.V0 = 4294967104U;
            mem.WriteU16(c.S2 + 166U, (ushort)c.V0);
            mem.WriteU16(c.S2 + 156U, (ushort)c.V1);
            c.A0 = c.S0;
            c.RA = 0x801D874C;
            // Call to rsin
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            mem.WriteU16(c.S2 + 16U, (ushort)c.V0);
            c.RA = 0x801D875C;
            // Call to rcos
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0U - c.V0;
            c.V1 = mem.ReadU16(c.S2 + 20U);
            c.V0 = (uint)((int)c.V0 >> 12);
            if (c.V1 == 0U) {
                mem.WriteU16(c.S2 + 18U, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.S2 + 18U, (ushort)c.V0);
                // The speed moves by 0.25 (16384) per frame: down when +20 is nonzero, up
                // otherwise.
                c.V0 = mem.ReadU32(c.S2 + 8U);
                c.V0 = c.V0 - 16384U;
                goto L_StoreSpeed;
            }
            c.V0 = mem.ReadU32(c.S2 + 8U);
            c.V0 = c.V0 + 16384U;
            L_StoreSpeed: ;
            mem.WriteU32(c.S2 + 8U, c.V0);
            c.V0 = 0x80040000;
            // This reads the same frame-counter word as step 24, and sound 1575 plays when its low
            // 4 bits are zero.
            c.V0 = mem.ReadU32(c.V0 - 14252U);
            c.V0 = c.V0 & 15U;
            if (c.V0 == 0U) {
                c.A0 = 1575U;
                c.RA = 0x801D87B0;
                // Call to TE2_PlaySfxPositional
                TE2_PlaySfxPositional(c, m);
            }
            // The loop stops when |speed| is exactly 8.0. From +8.0, 64 frames of -0.25 land
            // exactly on -8.0; then +140 is cleared and +44 is set to 1.
            c.V0 = mem.ReadU32(c.S2 + 8U);
            c.V1 = 524288U;
            if ((int)c.V0 < 0) {
                c.V0 = 0U - c.V0;
            }
            if (c.V0 != c.V1) {
                c.V0 = 1U;
                goto L_801D88E0;
            }
            c.V0 = 1U;
            mem.WriteU8(c.S2 + 140U, (byte)0);
            mem.WriteU16(c.S2 + 44U, (ushort)c.V0);
            goto L_801D88E0;
            L_801D87D8: ;
            c.V1 = mem.ReadU16(c.S2 + 46U);
            if (c.V1 == 0U) {
                c.V0 = 1U;
            }
            else {
                c.V0 = 1U;
                if (c.V1 != c.V0) {
                    goto L_801D88E0;
                }
                goto L_Fly;
            }
            c.RA = 0x801D8800;
            // Call to Random_te2
            Random_te2(c, m);
            // The flight speed is 16..47, taken from the low five bits of a random value. The
            // angle is random*6 + 2304, truncated to 16 bits and sign-extended; for example,
            // random 100 gives 2904.
            c.S1 = c.V0 & 31U;
            c.S1 = c.S1 + 16U;
            c.RA = 0x801D880C;
            // Call to Random_te2
            Random_te2(c, m);
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 2304U;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D882C;
            // Call to rcos
            SoTN_main.rcos(c, m);
            // X speed is speed*rcos/2, rounded toward zero because the sign bit is added before
            // the shift. Y speed is speed*rsin. With speed 47 and rcos 4096, X is 96256.
            long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 8U, c.V0);
            c.RA = 0x801D884C;
            // Call to rsin
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 12U, c.V0);
            c.RA = 0x801D885C;
            // Call to Random_te2
            Random_te2(c, m);
            // +128 gets a lifetime of 32..63 frames; +60 is cleared and bit 31 of +52 is set.
            c.V0 = c.V0 & 31U;
            c.A0 = mem.ReadU16(c.S2 + 46U);
            c.V0 = c.V0 + 32U;
            mem.WriteU16(c.S2 + 128U, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S2 + 52U);
            c.V1 = 2147483648U;
            mem.WriteU16(c.S2 + 60U, (ushort)0);
            c.A0 = c.A0 + 1U;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S2 + 52U, c.V0);
            mem.WriteU16(c.S2 + 46U, (ushort)c.A0);
            goto L_801D88E0;
            L_Fly: ;
            c.RA = 0x801D8894;
            // Call to 0x801C610C
            func_801C610C(c, m);
            // Each frame, Y speed gains 8192 and +30 turns by +166.
            c.V0 = mem.ReadU32(c.S2 + 12U);
            c.V1 = mem.ReadU16(c.S2 + 30U);
            c.A0 = mem.ReadU16(c.S2 + 166U);
            c.V0 = c.V0 + 8192U;
            mem.WriteU32(c.S2 + 12U, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 128U);
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2 + 30U, (ushort)c.V1);
            c.V0 = c.V0 - 1U;
            mem.WriteU16(c.S2 + 128U, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // When the lifetime reaches zero, +44, +48 and byte +25 are cleared, and +40 is set to
            // 0x801C8234 (0x801D0000-32204).
            if (c.V0 == 0U) {
                c.V0 = 0x801D0000;
                c.V0 = c.V0 - 32204U;
                mem.WriteU16(c.S2 + 44U, (ushort)0);
                mem.WriteU32(c.S2 + 40U, c.V0);
                mem.WriteU16(c.S2 + 48U, (ushort)0);
                mem.WriteU8(c.S2 + 25U, (byte)0);
            }
            L_801D88E0: ;
            c.RA = mem.ReadU32(c.SP + 28U);
            c.S2 = mem.ReadU32(c.SP + 24U);
            c.S1 = mem.ReadU32(c.SP + 20U);
            c.S0 = mem.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
            return;
            // Init with the params at 2728. It sets +86 to 0 and +70/+71 to 6, and takes facing
            // from +48.
            L_801D8D10: ;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2728U;
            c.RA = 0x801D8D20;
            // Call to TE2_InitializeEntity
            TE2_InitializeEntity(c, m);
            c.V1 = mem.ReadU16(c.S2 + 48U);
            c.V0 = 6U;
            mem.WriteU16(c.S2 + 86U, (ushort)0);
            mem.WriteU8(c.S2 + 70U, (byte)c.V0);
            mem.WriteU8(c.S2 + 71U, (byte)c.V0);
            mem.WriteU16(c.S2 + 20U, (ushort)c.V1);
            L_801D8D38: ;
            // The same wait as the first entity's second step, but with the table at 10940. Every
            // exit goes through func_801D9A28.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 10940U;
            c.RA = 0x801D8D48;
            // Call to 0x801C61AC
            Dispatcher.Call(c, m, 0x801C61AC);
            c.V0 = c.V0 & 1U;
            if (c.V0 == 0U) {
                func_801D9A28(c, m);
                return;
            }
            c.RA = 0x801D8D5C;
            // Call to TE2_GetSideToPlayer
            TE2_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1U;
            c.V1 = mem.ReadU16(c.S2 + 44U);
            c.V0 = c.V0 ^ 1U;
            mem.WriteU16(c.S2 + 20U, (ushort)c.V0);
            c.V1 = c.V1 + 1U;
            mem.WriteU16(c.S2 + 44U, (ushort)c.V1);
            func_801D9A28(c, m);
            return;
            L_801D8D78: ;
            // The same part builder as above, using the table at 10956, except that +48 gets
            // record +6 plus 512.
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 10956U;
            c.V0 = (uint)((short)mem.ReadU16(c.S4));
            c.V1 = mem.ReadU16(c.S4);
            if (c.V0 == 0U) {
                c.S3 = c.S2;
            }
            else {
                c.S3 = c.S2;
                c.S1 = c.S4 + 8U;
                do {
                    Interrupts.Poll(c, m);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.S2 + c.V0;
                    c.A0 = 50U;
                    c.A1 = c.S0;
                    c.RA = 0x801D8DC0;
                    // Call to TE2_CreateEntityFromCurrentEntity
                    TE2_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = mem.ReadU16(c.S1 - 4U);
                    mem.WriteU16(c.S0 + 158U, (ushort)c.V0);
                    c.V1 = (uint)((short)mem.ReadU16(c.S1 - 6U));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S2 + c.V0;
                    mem.WriteU32(c.S0 + 160U, c.V0);
                    c.V0 = mem.ReadU16(c.S1 - 2U);
                    c.V0 = c.V0 + 512U;
                    mem.WriteU16(c.S0 + 48U, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 36U);
                    c.V1 = mem.ReadU16(c.S1);
                    c.S4 = c.S4 + 10U;
                    mem.WriteU32(c.S0 + 96U, c.S3);
                    c.S3 = c.S0;
                    mem.WriteU32(c.S3 + 92U, c.S2);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S3 + 36U, (ushort)c.V0);
                    c.V0 = (uint)((short)mem.ReadU16(c.S4));
                    c.V1 = mem.ReadU16(c.S4);
                    if (c.V0 == 0U) {
                        break;
                    }
                    c.S1 = c.S1 + 10U;
                } while (true);
                c.S1 = c.S1 + 10U;
            }
            // Makes two id-55 entities: slot 15 (2820), linked through +160 to slot 5 (940), and
            // slot 16 (3008), linked to slot 8 (1504). Both get +158 = 12 and +48 = 19. Their +36
            // is the owner's +36 plus 3 for slot 15 and minus 4 for slot 16.
            c.A0 = 55U;
            c.A1 = c.S2 + 2820U;
            mem.WriteU32(c.S2 + 96U, c.S3);
            mem.WriteU32(c.S2 + 92U, 0U);
            c.RA = 0x801D8E44;
            // Call to TE2_CreateEntityFromCurrentEntity
            TE2_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 55U;
            c.A1 = c.S2 + 3008U;
            c.S1 = 12U;
            c.V0 = c.S2 + 940U;
            mem.WriteU32(c.S2 + 2980U, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36U);
            c.S0 = 19U;
            mem.WriteU16(c.S2 + 2978U, (ushort)c.S1);
            mem.WriteU16(c.S2 + 2868U, (ushort)c.S0);
            c.V0 = c.V0 + 3U;
            mem.WriteU16(c.S2 + 2856U, (ushort)c.V0);
            c.RA = 0x801D8E74;
            // Call to TE2_CreateEntityFromCurrentEntity
            TE2_CreateEntityFromCurrentEntity(c, m);
            c.V1 = mem.ReadU16(c.S2 + 44U);
            c.V0 = c.S2 + 1504U;
            mem.WriteU32(c.S2 + 3168U, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 36U);
            mem.WriteU16(c.S2 + 3166U, (ushort)c.S1);
            mem.WriteU16(c.S2 + 3056U, (ushort)c.S0);
            c.V1 = c.V1 + 1U;
            c.V0 = c.V0 - 4U;
            mem.WriteU16(c.S2 + 3044U, (ushort)c.V0);
            mem.WriteU16(c.S2 + 44U, (ushort)c.V1);
            L_801D8E9C: ;
            c.RA = 0x801D8EA4;
            // Call to 0x801D6124
            func_801D6124(c, m);
            c.A0 = 5U;
            c.RA = 0x801D8EAC;
            // Call to 0x801D60E4
            func_801D60E4(c, m);
            // Uses tables 11296/11272 picked by +132, the animation at 11480 and the parts list at
            // 11116.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 11296U;
            c.V1 = mem.ReadU8(c.S2 + 132U);
            c.V0 = 1U;
            if (c.V1 == c.V0) {
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11272U;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 11480U;
            c.A2 = 0U;
            c.RA = 0x801D8EE0;
            // Call to 0x801D5E18
            Dispatcher.Call(c, m, 0x801D5E18);
            c.A0 = c.S1;
            c.RA = 0x801D8EE8;
            // Call to 0x801D5D0C
            func_801D5D0C(c, m);
            c.A0 = c.S1;
            c.RA = 0x801D8EF0;
            // Call to 0x801D88FC
            func_801D88FC(c, m);
            c.RA = 0x801D8EF8;
            // Call to 0x801D8A3C
            func_801D8A3C(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 11116U;
            c.RA = 0x801D8F08;
            // Call to TE2_polarPlacePartsList
            TE2_polarPlacePartsList(c, m);
            c.V0 = mem.ReadU16(c.S2 + 176U);
            c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
            if (c.V0 != 0U) {
                c.V0 = 9U;
                func_801D9A28(c, m);
                return;
            }
            c.V0 = 9U;
            mem.WriteU32(c.SP + 40U, c.V0);
            c.V1 = (uint)((short)mem.ReadU16(c.S1 + 6U));
            c.A1 = c.SP + 16U;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801D8F48;
            // Call to 0x801D5F48
            func_801D5F48(c, m);
            c.V0 = mem.ReadU16(c.S0 + 136U);
            if (c.V0 == 0U) {
                func_801D9A28(c, m);
                return;
            }
            c.V0 = mem.ReadU16(c.S0 + 6U);
            c.V1 = mem.ReadU16(c.SP + 40U);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S0 + 6U, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 132U);
            c.V0 = c.V0 ^ 1U;
            mem.WriteU8(c.S2 + 132U, (byte)c.V0);
            c.RA = 0x801D8F80;
            // Call to 0x801D6124
            func_801D6124(c, m);
            // Here func_801D601C receives the facing without inversion. Its result is stored in
            // the owner's +136 before func_801D8A74 runs on the foot.
            c.A1 = mem.ReadU16(c.S2 + 20U);
            c.A0 = c.S0;
            c.RA = 0x801D8F8C;
            // Call to 0x801D601C
            func_801D601C(c, m);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 136U, (ushort)c.V0);
            c.RA = 0x801D8F98;
            // Call to 0x801D8A74
            func_801D8A74(c, m);
            if (c.V0 == 0U) {
                func_801D9A28(c, m);
                return;
            }
            Dispatcher.Call(c, m, 0x801D9774);
        }
#endif
    }
}
