/*
 * Runs one frame of a step machine for the entity whose address arrives in A0. The halfword at +44
 * picks a handler through a table of 32-bit addresses, and the sub-step counter at +46 orders the
 * work inside most handlers. The handlers set up two linked 52-byte records and then move their
 * halfword pairs. They also spawn children through RCHI_AllocEntity and call func_8019EC4C or
 * func_8019EC6C with small constants. After any handler, a shared tail runs a countdown at +144
 * that swings +146, repositions the records with rcos and rsin when bytes +132 or +133 are set,
 * and passes the entity to DestroyEntity_rchi unless the halfword 150 bytes before it equals 34.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rchi {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A848C(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        // Reserves a 160-byte stack frame. Offsets 144 to 156 hold the saved S0, S1, S2 and RA,
        // and the area from offset 16 is a buffer filled by a call in the L15 handler.
        c.SP = c.SP - 160u;
        a.WriteU32(c.SP + 152u, c.S2);
        // The entity address moves to S2 only after the caller's S2 is saved, so it survives every
        // call below; all field offsets are relative to S2.
        c.S2 = c.A0;
        a.WriteU32(c.SP + 156u, c.RA);
        a.WriteU32(c.SP + 148u, c.S1);
        a.WriteU32(c.SP + 144u, c.S0);
        // If bit 0x100 of the flag word at +52 is set while the step at +44 is below 6,
        // func_8019EC4C is called with 6. The step is read again from +44 afterwards rather than
        // reusing the value just compared.
        c.V0 = a.ReadU32(c.S2 + 52u);
        c.V0 = c.V0 & 256u;
        if ((uint)(c.V0) != 0u) {
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if ((uint)(c.V0) != 0u) {
                c.A0 = 6u;
                // RA is loaded before each call in this method; nothing here branches on the
                // stored value, and the real RA is restored from the frame at the end.
                c.RA = 0x801A84D4u;
                func_8019EC4C(c, m);
            }
        }
        // Steps 7 and above skip every handler and go straight to the shared tail at L18, because
        // all handlers sit inside the else branch.
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
        if ((uint)(c.V0) == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            // The step times four indexes the address table; step 2, for example, reads the word 8
            // bytes in. Each listed address maps to one label below.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 28420u);
            uint sw_value = (uint)c.V0;
            switch (sw_value) {
                case 0x801A8500u: goto L0;
                case 0x801A872Cu: goto L1;
                case 0x801A8804u: goto L3;
                case 0x801A8AB4u: goto L8;
                case 0x801A8AE8u: goto L9;
                case 0x801A8B70u: goto L11;
                case 0x801A8BC4u: goto L15;
                // An address not in the list goes to Dispatcher.Call and the method returns from
                // here, so neither the L18 tail nor the register restore runs.
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
    L0: ;
            // Setup: RCHI_InitializeEntity runs with A0 = 0x80180000 + 1644. The writes after it
            // set +16 to 2, +18 to 9, byte +25 to 3 and +146 to 8, and clear +26, +28, +60 and
            // +86.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1644u;
            c.S1 = 2u;
            c.RA = 0x801A8510u;
            RCHI_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 9u;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 3u;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V0 = 8u;
            a.WriteU16(c.S2 + 86u, (ushort)0);
            a.WriteU16(c.S2 + 16u, (ushort)c.S1);
            a.WriteU16(c.S2 + 28u, (ushort)0);
            a.WriteU16(c.S2 + 26u, (ushort)0);
            a.WriteU16(c.S2 + 60u, (ushort)0);
            a.WriteU16(c.S2 + 146u, (ushort)c.V0);
            // Calls the function whose address is stored at 0x80040000 - 14408, with A0 = 4 and A1
            // = 2. Its result is sign-extended from 16 bits, and -1 sends the entity to L21 to be
            // destroyed with no further setup.
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 0x801A8554u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto L21;
            }
            // Multiplies the index by 52 using shifts and adds: i<<1 plus i is 3i, shifted to 12i,
            // plus i is 13i, shifted to 52i. Index 3 gives 156, so S0 = 0x80080000 + 28652 + 156.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V1 = 8388608u;
            c.T0 = 19u;
            c.A3 = 523u;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.A2 = 24u;
            // The index goes to +100 and the record address to +124. Later handlers reach the
            // first record through +124 and the second through the first word of the first record.
            // Flag bit 0x800000 is also set in +52.
            a.WriteU32(c.S2 + 100u, c.A0);
            a.WriteU32(c.S2 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S2 + 52u, c.V0);
            c.V0 = 40u;
            // The first record gets byte constants at +12, +13, +24, +25, +36, +37, +48 and +49
            // and the values 19 and 523 at +26 and +14. The halfwords +8, +20, +32 and +44 all
            // take the entity's +2, and +10, +22, +34 and +46 take its +6, so all four pairs start
            // together.
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 80u;
            a.WriteU16(c.S0 + 26u, (ushort)c.T0);
            a.WriteU16(c.S0 + 14u, (ushort)c.A3);
            a.WriteU8(c.S0 + 36u, (byte)0);
            a.WriteU8(c.S0 + 12u, (byte)0);
            a.WriteU8(c.S0 + 48u, (byte)c.A2);
            a.WriteU8(c.S0 + 24u, (byte)c.A2);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 2u);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 6u);
            c.V0 = 128u;
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            // Reading the word at +4 back picks up the three bytes just set to 128 plus whatever
            // byte +7 already holds. Copying it to +16, +28 and +40 makes all four words match.
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            c.A1 = a.ReadU32(c.S0 + 4u);
            a.WriteU16(c.S0 + 46u, (ushort)c.V1);
            a.WriteU16(c.S0 + 34u, (ushort)c.V1);
            a.WriteU16(c.S0 + 22u, (ushort)c.V1);
            a.WriteU16(c.S0 + 10u, (ushort)c.V1);
            a.WriteU32(c.S0 + 16u, c.V0);
            a.WriteU32(c.S0 + 28u, c.A0);
            a.WriteU32(c.S0 + 40u, c.A1);
            c.V0 = a.ReadU16(c.S2 + 36u);
            // +38 gets the entity's +36 minus 1 here and minus 2 for the second record, and +50
            // gets 2 in both records.
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            a.WriteU16(c.S0 + 50u, (ushort)c.S1);
            // Follows the first word of the first record to the second record. It gets the same
            // field layout, different byte constants at +12, +13, +25, +36, +37 and +49, and its
            // +32/+44 split around the entity's +2.
            c.S0 = a.ReadU32(c.S0);
            c.V0 = 64u;
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 112u;
            a.WriteU16(c.S0 + 26u, (ushort)c.T0);
            a.WriteU16(c.S0 + 14u, (ushort)c.A3);
            a.WriteU8(c.S0 + 48u, (byte)c.A2);
            a.WriteU8(c.S0 + 24u, (byte)c.A2);
            a.WriteU8(c.S0 + 25u, (byte)0);
            a.WriteU8(c.S0 + 13u, (byte)0);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 2u);
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 6u);
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            // With the entity's +20 nonzero, +32 gets base - 20 and +44 gets base + 20; with +20
            // zero the signs swap. Base 100 with +20 = 1 gives 80 and 120.
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 20u;
                a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 20u;
            } else {
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 20u;
                a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 20u;
            }
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = a.ReadU32(c.S0 + 4u);
            c.V1 = a.ReadU32(c.S0 + 4u);
            c.A0 = a.ReadU32(c.S0 + 4u);
            a.WriteU32(c.S0 + 16u, c.V0);
            a.WriteU32(c.S0 + 28u, c.V1);
            a.WriteU32(c.S0 + 40u, c.A0);
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V1);
            c.V0 = c.V0 - 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
    // L0 falls into here in the same frame. Sub-step 0 widens the first record, sub-steps 0 and 1
    // both lower its +22/+10, 2 jumps to L2, and values above 2 do nothing this frame.
    L1: ;
            c.V0 = 1u;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.S0 = a.ReadU32(c.S2 + 124u);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    if ((uint)(c.V1) != 0u) {
                        goto L18;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 1u;
                        goto L2;
                    }
                    c.V0 = 1u;
                    goto L18;
                }
                // Sub-step 0 moves +32 and +8 down by one and +44 and +20 up by one, so the gap
                // grows by two each frame. From equal values it reaches 24 after 12 frames, and
                // then the sub-step advances.
                c.V0 = a.ReadU16(c.S0 + 32u);
                c.V1 = a.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = c.V1;
                c.V1 = c.V1 << 16;
                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A1 = c.V1 - c.V0;
                c.V0 = (uint)((int)c.A1 < 24 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
            }
            // Lowers +22 and +10 by one and measures +34 minus the new value; at 40 or more L16
            // advances the sub-step. This also runs on sub-step 0, so one frame can advance the
            // counter twice if both limits are met together.
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V0 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.A0 = c.A0 - c.V1;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 40 ? 1 : 0);
            if ((uint)(c.V0) != 0u) {
                goto L18;
            }
            goto L16;
    // Sets byte +132, which turns on the rcos/rsin block in the tail, then calls func_8019EC4C
    // with 2.
    L2: ;
            a.WriteU8(c.S2 + 132u, (byte)c.V0);
            c.A0 = 2u;
            c.RA = 0x801A87FCu;
            func_8019EC4C(c, m);
            goto L18;
    // Works on the second record, reached through the first word of the record at +124. Sub-steps
    // 0 and 1 run inline, 2 goes to L4, 3 to L5, and any other value ends the frame.
    L3: ;
            c.V0 = 1u;
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.S0 = a.ReadU32(c.S0);
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    if ((uint)(c.V1) != 0u) {
                        goto L18;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L4;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L18;
                    }
                    goto L5;
                }
                // Sub-step 0 lowers +10 and +22 by two. +8 moves one unit only while it is within
                // 10 of the entity's +2: down when the entity's +20 is nonzero, up when zero. +20
                // moves one unit the opposite way every frame, and the sub-step advances once +20
                // is 16 or more from the entity's +2.
                c.V0 = a.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.V0 = c.V0 - 2u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.A1 = c.V1 - c.V0;
                // A negative difference is negated to give its absolute value; -7 becomes 7.
                if ((int)c.A1 < 0) {
                    c.A1 = 0u - c.A1;
                }
                c.V0 = (uint)((int)c.A1 < 10 ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if ((uint)(c.V0) != 0u) {
                        c.V0 = c.V1 - 1u;
                    } else {
                        // Both assignments run on this branch, so the value written is the old +8
                        // plus one.
                        c.V0 = c.V1 - 1u;
                        c.V0 = c.V1 + 1u;
                    }
                    a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
                c.V0 = a.ReadU16(c.S2 + 20u);
                if ((uint)(c.V0) != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 + 1u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    c.V0 = c.V0 - 1u;
                }
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.A1 = c.V0 - c.V1;
                if ((int)c.A1 < 0) {
                    c.A1 = 0u - c.A1;
                }
                c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    goto L18;
                }
                goto L16;
            }
            // Sub-step 1, with the entity's +20 nonzero: +10 drops by one every frame, and +22
            // also drops while +34 minus the new +10 is under 89. With +20 zero, +10 and +22 swap
            // roles.
            c.V0 = a.ReadU16(c.S2 + 20u);
            if ((uint)(c.V0) != 0u) {
                c.V1 = a.ReadU16(c.S0 + 10u);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 34u);
                c.V1 = c.V1 - 1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.A0 - c.V0;
                c.V0 = (uint)((int)c.A0 < 89 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 10u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
            } else {
                c.V1 = a.ReadU16(c.S0 + 22u);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 34u);
                c.V1 = c.V1 - 1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.A0 - c.V0;
                c.V0 = (uint)((int)c.A0 < 89 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                } else {
                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S0 + 10u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                }
            }
            // A0 still holds the gap from above, so the value that stops the second side at 89
            // also ends this sub-step once it reaches 112.
            c.V0 = (uint)((int)c.A0 < 112 ? 1 : 0);
            if ((uint)(c.V0) != 0u) {
                goto L18;
            }
            goto L16;
    // Sub-step 2 lowers only +22 (entity +20 nonzero) or +10 (zero), measures the gap against +46
    // instead of +34, and advances once the gap reaches 112.
    L4: ;
            c.V0 = a.ReadU16(c.S2 + 20u);
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V0 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.A0 - c.V1;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            } else {
                c.V0 = a.ReadU16(c.S0 + 10u);
                c.A0 = (uint)(short)a.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V0 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.A0 - c.V1;
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            }
            c.V0 = (uint)((int)c.A0 < 112 ? 1 : 0);
            if ((uint)(c.V0) != 0u) {
                goto L18;
            }
            goto L16;
    // Sub-step 3 counts in A0 how many of +8 and +20 are already 20 or more from the entity's +2.
    // Each one that is closer moves one unit: +8 down and +20 up when the entity's +20 is nonzero,
    // the reverse when zero.
    L5: ;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 8u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.A1 = c.V1 - c.V0;
            if ((int)c.A1 < 0) {
                c.A1 = 0u - c.A1;
            }
            c.V0 = (uint)((int)c.A1 < 20 ? 1 : 0);
            if ((uint)(c.V0) == 0u) {
                c.A0 = 0u;
            } else {
                c.A0 = 0u;
                c.V0 = a.ReadU16(c.S2 + 20u);
                if ((uint)(c.V0) == 0u) {
                    c.V0 = c.V1 - 1u;
                } else {
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    goto L6;
                }
                c.V0 = c.V1 + 1u;
                a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                goto L6;
            }
            c.A0 = 1u;
    L6: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 20u);
            c.A1 = c.V0 - c.V1;
            if ((int)c.A1 < 0) {
                c.A1 = 0u - c.A1;
            }
            c.V0 = (uint)((int)c.A1 < 20 ? 1 : 0);
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU16(c.S2 + 20u);
                if ((uint)(c.V0) == 0u) {
                    c.V0 = c.V1 + 1u;
                } else {
                    c.V0 = c.V1 + 1u;
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    goto L7;
                }
                c.V0 = c.V1 - 1u;
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            } else {
                c.A0 = c.A0 + 1u;
            }
    // Only when both were already far enough (A0 = 2) does the code set byte +133, store 3 in +60
    // and call func_8019EC4C with 3. Example: +8 at 18 away and +20 at 25 away gives A0 = 1 and
    // one more frame of movement.
    L7: ;
            c.V0 = 2u;
            if (c.A0 != c.V0) {
                c.A0 = 3u;
                goto L18;
            }
            c.A0 = 3u;
            c.V0 = 1u;
            a.WriteU8(c.S2 + 133u, (byte)c.V0);
            c.V0 = 3u;
            a.WriteU16(c.S2 + 60u, (ushort)c.V0);
            c.RA = 0x801A8AACu;
            func_8019EC4C(c, m);
            goto L18;
    // +86 is set to 19 each frame. While the signed +26 is below 256, +28 grows by 8 and the sum
    // goes to both +28 and +26. From 0, as L0 leaves them, +26 reaches 256 after 32 frames, and
    // the next frame clears byte +25 and goes to L14.
    L8: ;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 26u);
            c.V1 = 19u;
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if ((uint)(c.V0) == 0u) {
                a.WriteU16(c.S2 + 86u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S2 + 86u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S2 + 28u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.S2 + 28u, (ushort)c.V0);
                a.WriteU16(c.S2 + 26u, (ushort)c.V0);
                goto L18;
            }
            a.WriteU8(c.S2 + 25u, (byte)0);
            goto L14;
    // On sub-step 0 the countdown at +128 is loaded with 128 and the sub-step becomes 1. It is
    // decremented in the same frame, so it reaches zero on the 128th frame.
    L9: ;
            c.V0 = a.ReadU16(c.S2 + 46u);
            if ((uint)(c.V0) != 0u) {
                c.V1 = 128u;
            } else {
                c.V1 = 128u;
                c.V0 = a.ReadU16(c.S2 + 46u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 = 19u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // When the countdown hits zero, bit 0 of RCHI_GetSideToPlayer's result is compared
            // with the entity's +20. A mismatch reloads +128 with 32; a match calls func_8019EC4C
            // with 5 and leaves +128 at zero.
            if ((uint)(c.V0) == 0u) {
                c.RA = 0x801A8B30u;
                RCHI_GetSideToPlayer(c, m);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != c.V1) {
                    c.V0 = 32u;
                } else {
                    c.V0 = 32u;
                    c.A0 = 5u;
                    c.RA = 0x801A8B48u;
                    func_8019EC4C(c, m);
                    goto L10;
                }
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            }
    // Separately from the timer, when bit 1 of byte +72 is set, the tail countdown at +144 is
    // loaded with 32.
    L10: ;
            c.V0 = a.ReadU8(c.S2 + 72u);
            c.V0 = c.V0 & 2u;
            if ((uint)(c.V0) == 0u) {
                c.V0 = 32u;
                goto L18;
            }
            c.V0 = 32u;
            a.WriteU16(c.S2 + 144u, (ushort)c.V0);
            goto L18;
    // Sub-step 0 loads 32 into +128 and falls through to sub-step 1. That sub-step calls
    // RCHI_AnimateEntity with A0 = 0x80180000 + 6080 and A1 = the entity, counts +128 down, and on
    // zero calls func_8019EC6C with 2. Sub-step 2 goes to L12 and 3 to L13.
    L11: ;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    if ((uint)(c.V1) != 0u) {
                        goto L18;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L12;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L18;
                    }
                    goto L13;
                }
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 32u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 6080u;
            c.A1 = c.S2;
            c.RA = 0x801A8BD8u;
            RCHI_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((uint)(c.V0) != 0u) {
                goto L18;
            }
            c.A0 = 2u;
            c.RA = 0x801A8BFCu;
            func_8019EC6C(c, m);
            goto L18;
    // +86 becomes 21, and RCHI_AllocEntity is called with A0 = 0x80080000 - 22184 and A1 = A0 +
    // 6016. A zero result skips the child setup, but the timer and sub-step still advance.
    L12: ;
            c.V0 = 21u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801A8C1Cu;
            RCHI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 36u;
            } else {
                c.A0 = 36u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A8C34u;
                // Calls the code at 0x8019D2E0 with A0 = 36, A1 = this entity and A2 = the child.
                // Afterwards the child's +36 is set one above this entity's, its +6 is raised by
                // 13, +20 is copied, and +2 shifts 4 lower when +20 is nonzero or 4 higher when
                // zero.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
                c.V0 = a.ReadU16(c.S2 + 36u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 + 13u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if ((uint)(c.V0) != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 4u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 4u;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            }
            // Loads 16 into +128 and advances the sub-step, then falls into L13 in the same frame.
            // The timer is therefore 15 after the spawn frame, and L14 runs on the 15th frame
            // after it.
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 16u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
    L13: ;
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((uint)(c.V0) != 0u) {
                goto L18;
            }
    // Reached from both L8 and L13: calls func_8019EC4C with 4.
    L14: ;
            c.A0 = 4u;
            c.RA = 0x801A8CBCu;
            func_8019EC4C(c, m);
            goto L18;
    // Sub-step 0 clears bytes +132 and +133, which stops both motion blocks in the tail, clears
    // +60, sets byte +25 to 4 and falls into sub-step 1. Sub-step 2 goes to L17, and other values
    // end the frame.
    L15: ;
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V1 < 2u ? 1 : 0);
                if ((uint)(c.V0) != 0u) {
                    if ((uint)(c.V1) != 0u) {
                        goto L18;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L18;
                    }
                    goto L17;
                }
                c.V0 = a.ReadU16(c.S2 + 46u);
                c.V1 = 4u;
                a.WriteU8(c.S2 + 132u, (byte)0);
                a.WriteU8(c.S2 + 133u, (byte)0);
                a.WriteU16(c.S2 + 60u, (ushort)0);
                a.WriteU8(c.S2 + 25u, (byte)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            }
            // Each sub-step 1 frame calls func_8019E3C0, adds 6144 to the word at +12 and 32 to
            // +30. It then calls the function stored at 0x80040000 - 14404 with A0 = the entity's
            // +2, A1 = its +6 plus 8, A2 = the buffer at SP+16 and A3 = 0.
            c.RA = 0x801A8D28u;
            func_8019E3C0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V1 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 + 6144u;
            c.V1 = c.V1 + 32u;
            a.WriteU32(c.S2 + 12u, c.V0);
            a.WriteU16(c.S2 + 30u, (ushort)c.V1);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 8u;
            c.RA = 0x801A8D64u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // If bit 0 of the first buffer word is clear, the frame ends. When it is set, the
            // function at 0x80040000 - 14372 is called with 1667 and the halfword at SP+40, 24
            // bytes into the buffer, is added to +6. A child is then requested with A0 =
            // 0x80080000 - 10152 and A1 = A0 + 6016; a returned child is set up through 0x8019D2E0
            // with A0 = 2 and gets +48 = 1.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if ((uint)(c.V0) == 0u) {
                goto L18;
            }
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1667u;
            c.RA = 0x801A8D8Cu;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 - 10152u;
            c.V0 = a.ReadU16(c.S2 + 6u);
            c.V1 = a.ReadU16(c.SP + 40u);
            c.A1 = c.A0 + 6016u;
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.RA = 0x801A8DACu;
            RCHI_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 0x801A8DC4u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Sets bit 0x100 in the word 136 bytes before the entity, clears +86, calls
            // RCHI_PlaySfxPositional with 1650, and falls into L16 to move to sub-step 2.
            c.V0 = a.ReadU32(c.S2 - 136u);
            c.A0 = 1650u;
            a.WriteU16(c.S2 + 86u, (ushort)0);
            c.V0 = c.V0 | 256u;
            a.WriteU32(c.S2 - 136u, c.V0);
            c.RA = 0x801A8DE4u;
            RCHI_PlaySfxPositional(c, m);
    // Shared by several handlers: advances the sub-step at +46 by one.
    L16: ;
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto L18;
    // +128 counts up each frame, so the first record changes only on odd counts. On those frames
    // its +50 gains bit 4, +8 and +20 step one toward each other while +8 < +20, +10 and +22 rise
    // by one while below +34 and +46, and RCHI_PrimDecreaseBrightness runs on it with 3.
    L17: ;
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 1u;
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU16(c.S0 + 50u);
                c.V0 = c.V0 | 4u;
                a.WriteU16(c.S0 + 50u, (ushort)c.V0);
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V1 = c.A0 + 1u;
                } else {
                    c.V1 = c.A0 + 1u;
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 34u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V0 = c.A0 + 1u;
                } else {
                    c.V0 = c.A0 + 1u;
                    a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 22u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 46u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V0 = c.A0 + 1u;
                } else {
                    c.V0 = c.A0 + 1u;
                    a.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                c.A0 = c.S0;
                c.A1 = 3u;
                c.RA = 0x801A8E90u;
                RCHI_PrimDecreaseBrightness(c, m);
            }
            // The second record changes every frame. +8 and +20 close in, in the order the
            // entity's +20 selects, +10 and +22 rise toward +34 and +46, bytes +37 and +49 drop
            // toward zero, and RCHI_PrimDecreaseBrightness runs with 1.
            c.S0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 4u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            if ((uint)(c.V0) != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V1 = c.A0 + 1u;
                } else {
                    c.V1 = c.A0 + 1u;
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    a.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
            } else {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 20u);
                c.V1 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.A0 = c.V0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if ((uint)(c.V0) == 0u) {
                    c.V1 = c.A0 + 1u;
                } else {
                    c.V1 = c.A0 + 1u;
                    c.V0 = a.ReadU16(c.S0 + 8u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                }
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if ((uint)(c.V0) == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 22u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 46u);
            c.A0 = c.V0;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if ((uint)(c.V0) == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 37u);
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU8(c.S0 + 37u);
                // Adding 255 and storing a byte subtracts one; the nonzero check above keeps the
                // byte from wrapping to 255.
                c.V0 = c.V0 + 255u;
                a.WriteU8(c.S0 + 37u, (byte)c.V0);
            }
            c.V0 = a.ReadU8(c.S0 + 49u);
            if ((uint)(c.V0) == 0u) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.V0 = a.ReadU8(c.S0 + 49u);
                c.V0 = c.V0 + 255u;
                a.WriteU8(c.S0 + 49u, (byte)c.V0);
            }
            c.A1 = 1u;
            c.RA = 0x801A8F8Cu;
            RCHI_PrimDecreaseBrightness(c, m);
        }
    // Shared tail. While the signed countdown at +144 is nonzero it is decremented, and +146 rises
    // by one when bit 4 of the new value is set and falls by one otherwise; at zero, +146 is reset
    // to 8. From 32, as L9 loads it, values 31..16 raise +146 and 15..0 lower it, so 8 goes to 24
    // and back to 8.
    L18: ;
        c.V0 = (uint)(short)a.ReadU16(c.S2 + 144u);
        if ((uint)(c.V0) == 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1u;
            a.WriteU16(c.S2 + 144u, (ushort)c.V0);
            c.V0 = c.V0 & 16u;
            if ((uint)(c.V0) != 0u) {
                c.V0 = a.ReadU16(c.S2 + 146u);
                c.V0 = c.V0 + 1u;
                goto L19;
            }
            c.V0 = a.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 - 1u;
            goto L19;
        }
        c.V0 = 8u;
    L19: ;
        a.WriteU16(c.S2 + 146u, (ushort)c.V0);
        // With byte +132 set, the angle at +136 advances by 256 per frame. The first record's +8
        // and +20 are placed 12 either side of the +32/+44 midpoint, shifted by rcos(angle)*2 >>
        // 12; a result of 2048 shifts them by 1.
        c.V0 = a.ReadU8(c.S2 + 132u);
        if ((uint)(c.V0) != 0u) {
            c.V0 = a.ReadU16(c.S2 + 136u);
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 + 256u;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.S2 + 136u, (ushort)c.V0);
            c.RA = 0x801A8FFCu;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 1;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 32u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 44u);
            c.A1 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.A0;
            // Adding the sign bit before the arithmetic shift halves toward zero: 201 gives 100
            // and -3 gives -1.
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.S1 = (uint)((int)c.V1 >> 1);
            c.V0 = c.A1 - 12u;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = c.A1 + 12u;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            // +138 advances by 512, and rsin's result times 4 >> 12 gives A0. +10 and +22 become
            // +34 + A0 - 40 and +34 - A0 - 40, so they move opposite ways around a value 40 less
            // than +34.
            c.V0 = a.ReadU16(c.S2 + 138u);
            c.V0 = c.V0 + 512u;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.S2 + 138u, (ushort)c.V0);
            c.RA = 0x801A9050u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 2;
            c.A0 = (uint)((int)c.V0 >> 12);
            c.S1 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.V0 = c.A0 - 40u;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.A0 + 40u;
            c.V0 = c.S1 - c.V0;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        }
        // With byte +133 set, +140 advances by 56, and rsin(+140) is multiplied by the signed +146
        // into LO/HI. The low word >> 12 offsets +8 and +20 from their +32/+44 midpoint, 20 to
        // either side, with the entity's +20 choosing which side is which. Because +146 is driven
        // by the countdown above, it sets the swing size: +146 = 8 and a result of 4096 give 32768
        // >> 12 = 8.
        c.V0 = a.ReadU8(c.S2 + 133u);
        if ((uint)(c.V0) != 0u) {
            c.S0 = a.ReadU32(c.S2 + 124u);
            c.V0 = a.ReadU16(c.S2 + 140u);
            c.S1 = (uint)(short)a.ReadU16(c.S2 + 146u);
            c.V0 = c.V0 + 56u;
            c.A0 = c.V0 << 16;
            c.S0 = a.ReadU32(c.S0);
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.S2 + 140u, (ushort)c.V0);
            c.RA = 0x801A90A8u;
            SoTN_main.rsin(c, m);
            long e = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)e;
            c.HI = (uint)(e >> 32);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 32u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.S1 = (uint)((int)c.V0 >> 1);
            c.V1 = a.ReadU16(c.S2 + 20u);
            c.V0 = c.LO;
            if ((uint)(c.V1) == 0u) {
                c.A1 = (uint)((int)c.V0 >> 12);
            } else {
                c.A1 = (uint)((int)c.V0 >> 12);
                c.V0 = c.A1 + 20u;
                c.V0 = c.S1 + c.V0;
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = c.A1 - 20u;
                goto L20;
            }
            c.V0 = c.A1 - 20u;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = c.A1 + 20u;
    L20: ;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
            // +142 advances by 100, and the rsin term times 4 >> 12 places +10 and +22 opposite
            // ways around +34 - 112.
            c.V0 = a.ReadU16(c.S2 + 142u);
            c.V0 = c.V0 + 100u;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            a.WriteU16(c.S2 + 142u, (ushort)c.V0);
            c.RA = 0x801A9120u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 2;
            c.A0 = (uint)((int)c.V0 >> 12);
            c.S1 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.V0 = c.A0 - 112u;
            c.V0 = c.S1 + c.V0;
            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.A0 + 112u;
            c.V0 = c.S1 - c.V0;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            // The entity then follows the second record: its +2 becomes +8 plus 12 (entity +20
            // nonzero) or minus 12, and its +6 becomes +10 plus 12.
            c.V0 = a.ReadU16(c.S2 + 20u);
            if ((uint)(c.V0) != 0u) {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.A1 = c.V0 + 12u;
            } else {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 8u);
                c.A1 = c.V0 - 12u;
            }
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
            a.WriteU16(c.S2 + 2u, (ushort)c.A1);
            c.A0 = c.V0 + 12u;
            a.WriteU16(c.S2 + 6u, (ushort)c.A0);
        }
        // Unless the halfword 150 bytes before the entity equals 34, DestroyEntity_rchi runs on it
        // this frame. L21 is also where setup goes when the index call returns -1.
        c.V1 = a.ReadU16(c.S2 - 150u);
        c.V0 = 34u;
        if (c.V1 == c.V0) {
            goto L22;
        }
    L21: ;
        c.A0 = c.S2;
        c.RA = 0x801A9194u;
        DestroyEntity_rchi(c, m);
    L22: ;
        // Restores RA and S0 to S2 from the frame and releases the 160 bytes.
        c.RA = a.ReadU32(c.SP + 156u);
        c.S2 = a.ReadU32(c.SP + 152u);
        c.S1 = a.ReadU32(c.SP + 148u);
        c.S0 = a.ReadU32(c.SP + 144u);
        c.SP = c.SP + 160u;
    }
}
