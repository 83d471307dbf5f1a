/*
 * Runs one update of the entity passed in A0 by reading its step number at offset 48 and using it
 * to index a 16-entry table of guest code addresses. It then switches on the address it fetched.
 * Most targets store a value from 1 to 11 into a shared room-state word, or set the word next to
 * it to 1, and then fall through to destroying the entity and popping the 24-byte frame pushed on
 * entry. A second group works on the entity held in S3: it advances that entity's step at offset
 * 44 and rewrites a chain of linked primitives through EndEffect and SetPrimQuad. The remaining
 * addresses pass control to other guest code through Dispatcher or the func_ continuations,
 * without running this method's epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using Recompiled;

namespace Recompiled {
    public static partial class SoTN_tt_005 {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_UpdateEntitySetRoomSpecialState(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // here.
            PSMemory p = (PSMemory)m;
            // Reserves 24 bytes and saves S0 and RA at SP+16 and SP+20, because S0 is overwritten
            // with the entity pointer; the restore at the end reads them back from the same slots.
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);
            // V1 is the 16-bit step field and V0 becomes its byte offset into the table of 4-byte
            // words.
            c.V1 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V1 << 2;
            // Only steps 0 to 15 use the table; 16 or more skip the switch and go straight to
            // destroying the entity. For example, step 3 reads the word at 0x80173924 + 12 =
            // 0x80173930.
            if (c.V1 < 16u) {
                c.At = 0x80170000u + c.V0;
                c.V0 = p.ReadU32(c.At + 0x3924u);
                switch (c.V0) {
                    case 0x801779A0u:
                        // Besides setting state 1, this case calls func_801788B4 with A0 = 0 and
                        // A1 = 222. A nonzero result is used as an address whose 16-bit field at
                        // +44 is raised to 8 only when it is below 5.
                        SetRoomState(1u);
                        c.A0 = 0u;
                        c.A1 = 222u;
                        c.RA = 0x801779B8u;
                        func_801788B4(c, m);
                        c.V1 = c.V0;
                        if (c.V1 != 0u) {
                            c.V0 = p.ReadU16(c.V1 + 44u);
                            bool early = c.V0 < 5u;
                            c.V0 = 8u;
                            if (early) {
                                p.WriteU16(c.V1 + 44u, (ushort)c.V0);
                            }
                        }
                        // Like the other SetRoomState cases, break leads to the entity destruction
                        // after the switch.
                        break;
                    case 0x801779E0u:
                        SetRoomState(2u);
                        break;
                    case 0x801779F4u:
                        SetRoomState(3u);
                        break;
                    case 0x80177A08u:
                        SetRoomState(4u);
                        break;
                    case 0x80177A1Cu:
                        SetRoomState(5u);
                        break;
                    case 0x80177A30u:
                        SetRoomState(6u);
                        break;
                    case 0x80177A44u:
                        SetRoomState(7u);
                        break;
                    case 0x80177A58u:
                        SetRoomState(8u);
                        break;
                    case 0x80177A6Cu:
                        SetRoomState(9u);
                        break;
                    case 0x80177A80u:
                        SetRoomState(10u);
                        break;
                    case 0x80177A94u:
                        SetRoomState(11u);
                        break;
                    case 0x80177AA8u:
                        // Writes 1 to 0x8017932C, the word directly after the 0x80179328 word that
                        // SetRoomState writes.
                        c.V0 = 1u;
                        c.At = 0x80180000u;
                        p.WriteU32(c.At - 0x6CD4u, c.V0);
                        break;
                    // Does nothing but fall through to the destruction below.
                    case 0x80177AB4u:
                        break;
                    // Works on the entity in S3 as it stands on entry, since this method does not
                    // load S3. It calls the guest function whose address is stored at 0x8003C7B8,
                    // with A0 = 3 and A1 = 10.
                    case 0x80177B1Cu:
                        c.A0 = 3u;
                        c.V0 = p.ReadU32(0x8003C7B8u);
                        c.A1 = 10u;
                        c.RA = 0x80177B34u;
                        Dispatcher.Call(c, m, c.V0);
                        // The result is sign-extended and kept at S3+100 as a table index; 0xFFFF
                        // becomes -1, which ends the effect by destroying S3.
                        c.V0 = (uint)Signed16(c.V0);
                        c.V1 = uint.MaxValue;
                        p.WriteU32(c.S3 + 100u, c.V0);
                        if (c.V0 == c.V1) {
                            EndEffect(true);
                            return;
                        }
                        c.V0 = 0x0C800000u;
                        p.WriteU32(c.S3 + 52u, c.V0);
                        c.V0 = p.ReadU16(c.S3 + 20u);
                        c.V1 = (uint)(short)p.ReadU16(c.S3 + 2u);
                        // A nonzero field at +20 moves the signed x at +2 left by 4, and zero
                        // moves it right, so x = 100 becomes 96 or 104.
                        c.V0 = c.V0 != 0u ? c.V1 - 4u : c.V1 + 4u;
                        c.V1 = p.ReadU32(c.S3 + 100u);
                        c.A0 = 448u;
                        p.WriteU16(c.S3 + 2u, (ushort)c.V0);
                        // Entries are 52 bytes starting at 0x80086FEC, so index 2 gives
                        // 0x80087054.
                        c.V0 = c.V1 * 52u;
                        c.V1 = 0x80086FECu;
                        c.S2 = c.V0 + c.V1;
                        c.V0 = 255u;
                        c.V1 = 1077u;
                        // The first InitPrim writes 255, 448 and 1077 into the table entry itself.
                        // S2 then follows the entry's first word as a link to the next primitive,
                        // which the second call fills the same way.
                        InitPrim();
                        c.S2 = p.ReadU32(c.S2);
                        c.S4 = 0u;
                        InitPrim();
                        // Visits the next 8 linked primitives with S4 running from 0 to 7. Each
                        // one uses the angles S4*256 and (S4+1)*256, and S1 keeps the first angle
                        // for the second pair of calls.
                        do {
                            Interrupts.Poll(c, m);
                            c.S1 = c.S4 << 8;
                            c.A0 = c.S1;
                            c.V0 = c.S4 + 1u;
                            c.S2 = p.ReadU32(c.S2);
                            c.V1 = p.ReadU16(c.S3 + 2u);
                            c.S4 = c.V0;
                            p.WriteU16(c.S2 + 20u, (ushort)c.V1);
                            p.WriteU16(c.S2 + 8u, (ushort)c.V1);
                            p.WriteU16(c.S2 + 22u, (ushort)0);
                            p.WriteU16(c.S2 + 10u, (ushort)0);
                            c.RA = 0x80177C0Cu;
                            SoTN_main.rcos(c, m);
                            c.S0 = c.S4 << 8;
                            c.A0 = c.S0;
                            // Scales the rcos result by 96/4096, so a result of 4096 puts this
                            // edge 96 past x, for example at 196 when x is 100.
                            c.V1 = (uint)((int)(c.V0 * 96u) >> 12);
                            c.V0 = p.ReadU16(c.S3 + 2u) + c.V1;
                            p.WriteU16(c.S2 + 32u, (ushort)c.V0);
                            c.RA = 0x80177C34u;
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S1;
                            c.V1 = (uint)((int)(c.V0 * 96u) >> 12);
                            c.V0 = p.ReadU16(c.S3 + 2u) + c.V1;
                            p.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            c.RA = 0x80177C58u;
                            SoTN_main.rsin(c, m);
                            c.A0 = c.S0;
                            // (value*3)>>7 also maps 4096 to 96, giving the vertical offsets at
                            // +34 and +46.
                            c.V1 = (c.V0 * 3u) >> 7;
                            p.WriteU16(c.S2 + 34u, (ushort)c.V1);
                            c.RA = 0x80177C70u;
                            SoTN_main.rsin(c, m);
                            c.V1 = (c.V0 * 3u) >> 7;
                            c.V0 = 448u;
                            p.WriteU16(c.S2 + 38u, (ushort)c.V0);
                            c.V0 = 1077u;
                            p.WriteU16(c.S2 + 50u, (ushort)c.V0);
                            // V0 becomes the loop condition: 1 while fewer than 8 primitives have
                            // been written.
                            c.V0 = (int)c.S4 < 8 ? 1u : 0u;
                            p.WriteU16(c.S2 + 46u, (ushort)c.V1);
                        } while (c.V0 != 0u);
                        // Seeds the effect fields: +128 = 16, +130 = 0, +132 = 64, +134 = 0. It
                        // then advances the step and redraws.
                        c.V1 = p.ReadU16(c.S3 + 44u);
                        c.V0 = 16u;
                        p.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        c.V0 = 64u;
                        p.WriteU16(c.S3 + 130u, (ushort)0);
                        p.WriteU16(c.S3 + 132u, (ushort)c.V0);
                        p.WriteU16(c.S3 + 134u, (ushort)0);
                        c.V1 = c.V1 + 1u;
                        p.WriteU16(c.S3 + 44u, (ushort)c.V1);
                        EndEffect(false);
                        return;
                    case 0x80177CC0u:
                        // +130 grows by 16 and +134 by 4 on each call. Starting from 0, +130
                        // reaches 256 on the 16th call, which clears the flag that
                        // NextStepWhenDone tests.
                        c.V1 = p.ReadU16(c.S3 + 134u) + 4u;
                        c.V0 = p.ReadU16(c.S3 + 130u) + 16u;
                        p.WriteU16(c.S3 + 130u, (ushort)c.V0);
                        c.V0 = Signed16(c.V0) < 256 ? 1u : 0u;
                        p.WriteU16(c.S3 + 134u, (ushort)c.V1);
                        NextStepWhenDone();
                        EndEffect(false);
                        return;
                    case 0x80177CE8u:
                        // Counts calls in +124 and moves to the next step when the count reaches
                        // 16.
                        c.V0 = p.ReadU16(c.S3 + 124u) + 1u;
                        p.WriteU16(c.S3 + 124u, (ushort)c.V0);
                        c.V0 = Signed16(c.V0) < 16 ? 1u : 0u;
                        NextStepWhenDone();
                        EndEffect(false);
                        return;
                    case 0x80177D08u: {
                        // +132 rises by 4 per call and is set to 255 once it reaches 256 or more.
                        c.V0 = p.ReadU16(c.S3 + 132u) + 4u;
                        p.WriteU16(c.S3 + 132u, (ushort)c.V0);
                        bool belowLimit = Signed16(c.V0) < 256;
                        c.V0 = 255u;
                        if (!belowLimit) {
                            p.WriteU16(c.S3 + 132u, (ushort)c.V0);
                        }
                        // +128 rises by 4 per call, so from 16 it reaches 256 after 60 calls. At
                        // that point +124 is reset for the next counting step and the step
                        // advances.
                        c.V0 = p.ReadU16(c.S3 + 128u) + 4u;
                        p.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        c.V0 = Signed16(c.V0) < 256 ? 1u : 0u;
                        if (c.V0 == 0u) {
                            c.V0 = p.ReadU16(c.S3 + 44u);
                            p.WriteU16(c.S3 + 124u, (ushort)0);
                            c.V0 = c.V0 + 1u;
                            p.WriteU16(c.S3 + 44u, (ushort)c.V0);
                        }
                        EndEffect(false);
                        return;
                    }
                    case 0x80177D60u:
                        // Waits until +124 reaches 61 before advancing.
                        c.V0 = p.ReadU16(c.S3 + 124u) + 1u;
                        p.WriteU16(c.S3 + 124u, (ushort)c.V0);
                        c.V0 = Signed16(c.V0) < 61 ? 1u : 0u;
                        NextStepWhenDone();
                        EndEffect(false);
                        return;
                    case 0x80177D98u: {
                        // Shifting left by 16 exposes bit 15, so a decrement from 0 to 0xFFFF is
                        // caught and reset to 0.
                        c.V0 = p.ReadU16(c.S3 + 134u) - 1u;
                        p.WriteU16(c.S3 + 134u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        if ((int)c.V0 < 0) {
                            p.WriteU16(c.S3 + 134u, (ushort)0);
                        }
                        // +132 falls by 4 and is set to 64 whenever the result is below 65.
                        c.V0 = p.ReadU16(c.S3 + 132u) - 4u;
                        p.WriteU16(c.S3 + 132u, (ushort)c.V0);
                        bool belowLimit = Signed16(c.V0) < 65;
                        c.V0 = 64u;
                        if (belowLimit) {
                            p.WriteU16(c.S3 + 132u, (ushort)c.V0);
                        }
                        // +128 falls by 8, and the entity is destroyed once its signed 16-bit
                        // value is 0 or less; from 256 that takes 32 calls.
                        c.V0 = p.ReadU16(c.S3 + 128u) - 8u;
                        p.WriteU16(c.S3 + 128u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        EndEffect((int)c.V0 <= 0);
                        return;
                    }
                    // Stores 0x04020000 at S0+52. It continues in func_80178BD8 when the word at
                    // 0x8003C704 is nonzero; otherwise it calls the function stored at 0x8003C880
                    // and picks a continuation by whether that result is zero.
                    case 0x80178A78u:
                        c.V1 = p.ReadU32(0x8003C704u);
                        c.V0 = 0x04020000u;
                        p.WriteU32(c.S0 + 52u, c.V0);
                        if (c.V1 != 0u) {
                            func_80178BD8(c, m);
                            return;
                        }
                        c.V0 = p.ReadU32(0x8003C880u);
                        c.RA = 0x80178AA0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 16u;
                        if (c.V0 == 0u) {
                            func_80178BF4(c, m);
                            return;
                        }
                        c.V0 = p.ReadU32(0x8003C7DCu);
                        func_80178B74(c, m);
                        return;
                    // Calls the function stored at 0x8003C884. A zero result goes to
                    // func_80178BF4, and any other result goes to the guest code at 0x80178AD4.
                    case 0x80178AB8u:
                        c.V0 = p.ReadU32(0x8003C884u);
                        c.RA = 0x80178ACCu;
                        Dispatcher.Call(c, m, c.V0);
                        if (c.V0 == 0u) {
                            func_80178BF4(c, m);
                            return;
                        }
                        Dispatcher.Call(c, m, 0x80178AD4u);
                        return;
                    // Any table address not listed is run directly as guest code.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Destroys the entity this method was given, then restores S0, RA and SP from the
            // 24-byte frame.
            c.A0 = c.S0;
            c.RA = 0x80177ABCu;
            DestroyEntity_tt_005(c, m);
            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;

            // Sign-extends the low 16 bits: 0xFFFF gives -1 and 0x0100 gives 256.
            static int Signed16(uint value) => (int)(value << 16) >> 16;

            // Writes the state value into the word at 0x80179328.
            void SetRoomState(uint state)
            {
                c.V0 = state;
                c.At = 0x80180000u;
                p.WriteU32(c.At - 0x6CD8u, c.V0);
            }

            // Callers set V0 to 0 once their limit is reached, and only then is the step at S3+44
            // incremented.
            void NextStepWhenDone()
            {
                if (c.V0 == 0u) {
                    c.V0 = p.ReadU16(c.S3 + 44u) + 1u;
                    p.WriteU16(c.S3 + 44u, (ushort)c.V0);
                }
            }

            // Reads its inputs from the current registers: the low byte of V0 goes into six bytes,
            // A0 into +38 and V1 into +50, all at S2.
            void InitPrim()
            {
                p.WriteU8(c.S2 + 42u, (byte)c.V0);
                p.WriteU8(c.S2 + 18u, (byte)c.V0);
                p.WriteU8(c.S2 + 41u, (byte)c.V0);
                p.WriteU8(c.S2 + 17u, (byte)c.V0);
                p.WriteU8(c.S2 + 40u, (byte)c.V0);
                p.WriteU8(c.S2 + 16u, (byte)c.V0);
                p.WriteU16(c.S2 + 38u, (ushort)c.A0);
                p.WriteU16(c.S2 + 50u, (ushort)c.V1);
            }

            // Uses V1 as the outer edge (written to +32 and +8) and x from S3+2 as the inner edge
            // (+44 and +20). It writes 0 to +22 and +10, copies S3+130 into +46 and +34, and
            // copies the low byte of S3+132 into six bytes.
            void SetPrimQuad()
            {
                c.V0 = c.V1;
                p.WriteU16(c.S2 + 32u, (ushort)c.V0);
                p.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S3 + 2u);
                p.WriteU16(c.S2 + 22u, (ushort)0);
                p.WriteU16(c.S2 + 10u, (ushort)0);
                p.WriteU16(c.S2 + 44u, (ushort)c.V0);
                p.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = p.ReadU16(c.S3 + 130u);
                p.WriteU16(c.S2 + 46u, (ushort)c.V0);
                p.WriteU16(c.S2 + 34u, (ushort)c.V0);
                c.V0 = p.ReadU8(c.S3 + 132u);
                p.WriteU8(c.S2 + 30u, (byte)c.V0);
                p.WriteU8(c.S2 + 6u, (byte)c.V0);
                p.WriteU8(c.S2 + 29u, (byte)c.V0);
                p.WriteU8(c.S2 + 5u, (byte)c.V0);
                p.WriteU8(c.S2 + 28u, (byte)c.V0);
                p.WriteU8(c.S2 + 4u, (byte)c.V0);
            }

            // With destroy set, removes the S3 entity. Otherwise it redraws the chain from the
            // current effect fields. Both paths then reload RA and S0 to S4 from SP+16 to SP+36
            // and pop 40 bytes.
            void EndEffect(bool destroy)
            {
                if (destroy) {
                    c.A0 = c.S3;
                    c.RA = 0x80177E04u;
                    DestroyEntity_tt_005(c, m);
                } else {
                    // The left half spans x - half-width up to x, floored at 0; for example, x =
                    // 10 with width 16 gives -6, which becomes 0.
                    c.A0 = 0x80086FECu;
                    c.V1 = p.ReadU32(c.S3 + 100u);
                    c.A1 = (uint)(short)p.ReadU16(c.S3 + 2u);
                    c.V0 = c.V1 * 52u;
                    c.V1 = c.A1 - (uint)(short)p.ReadU16(c.S3 + 128u);
                    c.S2 = c.V0 + c.A0;
                    if ((int)c.V1 < 0) {
                        c.V1 = 0u;
                    }
                    SetPrimQuad();
                    c.V1 = (uint)(short)p.ReadU16(c.S3 + 2u);
                    c.V0 = (uint)(short)p.ReadU16(c.S3 + 128u);
                    c.S2 = p.ReadU32(c.S2);
                    c.V1 = c.V1 + c.V0;
                    c.S4 = 0u;
                    // The right half spans x up to x + half-width, capped at 256; for example, x =
                    // 250 with width 16 gives 266, which becomes 256.
                    if ((int)c.V1 >= 257) {
                        c.V1 = 256u;
                    }
                    SetPrimQuad();
                    // Walks the next 8 linked primitives. Each gets the low byte of S3+134 in six
                    // bytes and 0 in the other six.
                    do {
                        Interrupts.Poll(c, m);
                        c.S2 = p.ReadU32(c.S2);
                        c.V0 = p.ReadU8(c.S3 + 134u);
                        c.S4 = c.S4 + 1u;
                        p.WriteU8(c.S2 + 18u, (byte)c.V0);
                        p.WriteU8(c.S2 + 6u, (byte)c.V0);
                        p.WriteU8(c.S2 + 17u, (byte)c.V0);
                        p.WriteU8(c.S2 + 5u, (byte)c.V0);
                        p.WriteU8(c.S2 + 16u, (byte)c.V0);
                        p.WriteU8(c.S2 + 4u, (byte)c.V0);
                        c.V0 = (int)c.S4 < 8 ? 1u : 0u;
                        p.WriteU8(c.S2 + 42u, (byte)0);
                        p.WriteU8(c.S2 + 30u, (byte)0);
                        p.WriteU8(c.S2 + 41u, (byte)0);
                        p.WriteU8(c.S2 + 29u, (byte)0);
                        p.WriteU8(c.S2 + 40u, (byte)0);
                        p.WriteU8(c.S2 + 28u, (byte)0);
                    } while (c.V0 != 0u);
                }
                c.RA = p.ReadU32(c.SP + 36u);
                c.S4 = p.ReadU32(c.SP + 32u);
                c.S3 = p.ReadU32(c.SP + 28u);
                c.S2 = p.ReadU32(c.SP + 24u);
                c.S1 = p.ReadU32(c.SP + 20u);
                c.S0 = p.ReadU32(c.SP + 16u);
                c.SP = c.SP + 40u;
            }
        }
    }
}
