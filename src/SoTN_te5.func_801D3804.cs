/*
 * Runs one update of the entity whose address arrives in A0, keeping that address in S1
 * throughout. First, if flag bit 0x100 in the word at +52 is set and the halfword at +44 is below
 * 15, it makes some calls and passes 15 to func_801C2584. Then +44 indexes a jump table of 33
 * entries (0 to 32) at 0x801C0000-13452, and the entry selects one handler. Most handlers keep a
 * sub-step in the halfword at +46 and a countdown in the halfword at +128. They animate with
 * TE5_AnimateEntity, refresh +20 from TE5_GetSideToPlayer, set the words at +8 and +12, spawn
 * children through TE5_AllocEntity and TE5_CreateEntityFromEntity, and move on by passing a small
 * number to func_801C2584. Every path except the default jump-table case ends in the shared
 * epilogue, which restores the saved registers and the stack.
 */
namespace Recompiled {
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_te5 {
        /// <summary>
        /// S1 and the other callee-saved registers are stored in the frame, so the handlers can
        /// keep the entity pointer, the probe counters and the hit results in S0–S5 across nested
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801D3804(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException when m is a different IMemory implementation,
            // so this function only works against PSMemory.
            PSMemory a = (PSMemory)m;
            // The frame is 104 bytes. SP+72..SP+96 hold the saved registers, SP+16..SP+24 carry
            // the stack arguments for TE5_EntityGreyPuffSpawner, and the area from SP+32 receives
            // results from the probe routine reached through the word at 0x80040000-14664.
            c.SP = c.SP - 104u;
            // The caller's S1 is saved before the next step overwrites it with the entity pointer;
            // doing these two in the other order would lose the caller's value.
            a.WriteU32(c.SP + 76u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 96u, c.RA);
            a.WriteU32(c.SP + 92u, c.S5);
            a.WriteU32(c.SP + 88u, c.S4);
            a.WriteU32(c.SP + 84u, c.S3);
            a.WriteU32(c.SP + 80u, c.S2);
            a.WriteU32(c.SP + 72u, c.S0);
            // Flags word at +52: the block below needs bit 0x100 and a value at +44 below 15. If
            // either test fails, dispatch starts directly. Once +44 is 15 or more, the block no
            // longer runs.
            c.V1 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V1 & 0x100;
            if (c.V0 == 0) goto L_801D38A8;
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = (c.V0 < 0xF) ? 1u : 0u;
            if (c.V0 == 0) goto L_801D38A8;
            // Bit 0x800000 adds a call through the pointer at 0x80040000-14672 with the word at
            // +100 as its argument. The bit is cleared afterwards, so that call is made once for
            // each time the bit is set.
            c.V0 = 0x800000;
            c.V0 = c.V1 & c.V0;
            if (c.V0 == 0) goto L_801D3888;
            c.A0 = a.ReadU32(c.S1 + 100u);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14672u);
            c.RA = 0x801D3874;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // 0xFF7F0000 | 0xFFFF gives 0xFF7FFFFF, the complement of 0x800000, so the AND clears
            // bit 23 alone. The word is read again after the call instead of reusing V1, so any
            // flag changes made by the called routine are kept.
            c.V1 = 0xFF7F0000;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = c.V1 | 0xFFFF;
            c.V0 = c.V0 & c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
        // Clears the halfword at +60, calls the routine at 0x80040000-14632 with 0x784, then
        // passes 15 to func_801C2584.
        L_801D3888:
            a.WriteU16(c.S1 + 60u, 0);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 0x784;
            c.RA = 0x801D38A0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 0xF;
            c.RA = 0x801D38A8;
            func_801C2584(c, m);
        // +44 is read again here rather than reused from the test above, so any change the calls
        // above made to it selects the handler. Values of 33 or more skip the table and go
        // straight to the epilogue.
        L_801D38A8:
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = (c.V1 < 0x21) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L_801D4844;
            }
            // Each table entry is 4 bytes, so index 6 reads the word at 0x801C0000 + 24 - 13452.
            // The entry holds a code address, which the switch maps to a local label. An address
            // that is not listed goes to Dispatcher.Call, and the method returns right after that
            // call.
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 13452u);
            switch (c.V0) {
                case 0x801D38D4: goto L_801D38D4;
                case 0x801D3900: goto L_801D3900;
                case 0x801D3924: goto L_801D3924;
                case 0x801D3950: goto L_801D3950;
                case 0x801D3A5C: goto L_801D3A5C;
                case 0x801D3B74: goto L_801D3B74;
                case 0x801D3BF0: goto L_801D3BF0;
                case 0x801D3D60: goto L_801D3D60;
                case 0x801D3E10: goto L_801D3E10;
                case 0x801D410C: goto L_801D410C;
                case 0x801D419C: goto L_801D419C;
                case 0x801D42CC: goto L_801D42CC;
                case 0x801D4364: goto L_801D4364;
                case 0x801D452C: goto L_801D452C;
                case 0x801D478C: goto L_801D478C;
                case 0x801D4844: goto L_801D4844;
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }
        // Initialises the entity from the data at 0x80180000+2228, zeroes +16 and sets +18 to 2.
        // It lowers the halfword at +36 by 2: 100 becomes 98, and 0 wraps to 0xFFFE when stored as
        // a halfword.
        L_801D38D4:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2228u;
            c.RA = 0x801D38E4;
            TE5_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V1 = 2;
            a.WriteU16(c.S1 + 16u, 0);
            a.WriteU16(c.S1 + 18u, (ushort)c.V1);
            c.V0 = c.V0 - 2u;
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            goto L_801D4844;
        // Only bit 0 of the TE5_UnkCollisionFunc3 result for the data at 0x80180000+7076 counts.
        // When it is set, the shared tail passes 3 to func_801C2584.
        L_801D3900:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7076u;
            c.RA = 0x801D3910;
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) goto L_801D3B64;
            goto L_801D4844;
        // +20 receives the inverse of bit 0 of TE5_GetSideToPlayer (a result of 0 stores 1, a
        // result of 1 stores 0); the same pattern recurs in most handlers. The handler then moves
        // on when the routine at 0x801C19F0 returns less than 128.
        L_801D3924:
            c.RA = 0x801D392C;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.RA = 0x801D393C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
            // This is a signed compare, so a negative result such as 0xFFFFFFF0 also counts as
            // below 128.
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            if (c.V0 != 0) goto L_801D3B64;
            goto L_801D4844;
        // While +46 is 0, the countdown at +128 is loaded with 128 and +46 becomes 1, so this
        // setup runs only once per visit.
        L_801D3950:
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = 128;
            if (c.V0 == 0) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
            c.RA = 0x801D3978;
            // The low byte of TE5_checkHit is kept in S0, a callee-saved register, so it survives
            // the animation and side calls below and can be tested again before 6 is passed to
            // func_801C2584.
            TE5_checkHit(c, m);
            c.S0 = c.V0 & 0xFF;
            if (c.S0 != 0) {
                // A nonzero hit result flips +20 between 0 and 1.
                c.V0 = a.ReadU16(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7124u;
            c.A1 = c.S1;
            c.RA = 0x801D39A4;
            TE5_AnimateEntity(c, m);
            // When TE5_AnimateEntity returns 0 for the data at 0x80180000+7124, +20 is recomputed
            // from the side check, possibly overriding the flip above.
            if (c.V0 == 0) {
                c.RA = 0x801D39B4;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            if (c.S0 != 0) {
                c.A0 = 6;
                c.RA = 0x801D39D0;
                func_801C2584(c, m);
            }
            // The countdown is decremented as a halfword, and only the call that brings it to 0
            // runs the rest. That is the 128th call counting the setup call, which already takes
            // it to 127.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) goto L_801D4844;
            // The halfword at +2 is sign-extended and masked with 0xFF00. The result is 0 only for
            // values 0 to 255, so 0xFFF0 (-16) or 256 take the other branch.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0) {
                // Inside that range a random bit decides. A 0 passes 8 to func_801C2584; a 1
                // refreshes +20, clears the byte at +132 and passes 13.
                c.RA = 0x801D3A08;
                Random_te5(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) goto L_801D418C;
                c.RA = 0x801D3A1C;
                TE5_GetSideToPlayer(c, m);
                c.A0 = 13;
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                a.WriteU8(c.S1 + 132u, 0);
                c.RA = 0x801D3A34;
                func_801C2584(c, m);
                goto L_801D4844;
            }
            // Outside that range the word at 0x80040000-14252 decides: 3 is passed when its low
            // two bits are 0 (one value in four), and 8 otherwise.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0) goto L_801D418C;
            goto L_801D3B64;
        // The halfword at +46 selects sub-step 0, 1 or 2, and other values leave the handler. For
        // sub-step 1, control leaves this if-block and continues after it.
        L_801D3A5C:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_801D4844;
                    goto L_801D3B4C;
                }
                if (c.V1 != 0) goto L_801D4844;
                // Sub-step 0 plays the animation at 0x80180000+7164 until it returns 0. Then it
                // loads +12 with 0xFFFC0000, clears +80 and +82, and advances +46 to 1. It sets +8
                // to 0x10000 when +20 is nonzero and to 0xFFFF0000 when +20 is 0.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7164u;
                c.A1 = c.S1;
                c.RA = 0x801D3AA8;
                TE5_AnimateEntity(c, m);
                if (c.V0 != 0) {
                    c.V0 = 0xFFFC0000;
                    goto L_801D4844;
                }
                c.V0 = 0xFFFC0000;
                a.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = a.ReadU16(c.S1 + 20u);
                a.WriteU16(c.S1 + 80u, 0);
                a.WriteU16(c.S1 + 82u, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                if (c.V1 != 0) {
                    c.V0 = 0x10000;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    goto L_801D4844;
                }
                c.V0 = 0xFFFF0000;
                a.WriteU32(c.S1 + 8u, c.V0);
                goto L_801D4844;
            }
            // Sub-step 1 subtracts 0x2000 from +12 on each call (0xFFFC0000, then 0xFFFBE000, then
            // 0xFFFBC000) until TE5_UnkCollisionFunc3 reports bit 0. On that call 0x645 goes to
            // the routine at 0x80040000-14632, +80 and +82 are cleared, and +46 reaches 2 through
            // the shared increment tail.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7172u;
            c.A1 = c.S1;
            c.RA = 0x801D3AF8;
            TE5_AnimateEntity(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7076u;
            c.RA = 0x801D3B08;
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x645;
                c.RA = 0x801D3B28;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU16(c.S1 + 80u, 0);
                a.WriteU16(c.S1 + 82u, 0);
                goto L_801D46A8;
            }
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V0 = c.V0 - 0x2000u;
            a.WriteU32(c.S1 + 12u, c.V0);
            goto L_801D4844;
        // Sub-step 2 uses the animation data at 0x80180000+7188. Once that returns 0, it falls
        // into the tail below, which passes 3.
        L_801D3B4C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7188u;
            c.A1 = c.S1;
            c.RA = 0x801D3B5C;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801D4844;
        // Shared tail that passes 3 to func_801C2584, reached from several handlers.
        L_801D3B64:
            c.A0 = 3;
            c.RA = 0x801D3B6C;
            func_801C2584(c, m);
            goto L_801D4844;
        // Recomputes +20 whenever the animation at 0x80180000+7196 returns 0.
        L_801D3B74:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7196u;
            c.A1 = c.S1;
            c.RA = 0x801D3B84;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 0x801D3B94;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // The 32-bit read at +80 spans the halfwords at +80 and +82, so it equals 7 only when
            // +80 is 7 and +82 is 0. In that case 0x785 goes to the routine at 0x80040000-14632.
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x785;
                c.RA = 0x801D3BC4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = 0x801D3BCC;
            func_801C1AA4(c, m);
            // 0xFFFE0000 | 0x8000 gives 0xFFFE8000 for +12, and +8 is zeroed. If the sign-extended
            // +6 is below 80 (negative values included), +12 is set back to 0 and 9 is passed to
            // func_801C2584.
            c.V1 = 0xFFFE0000;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.V1 = c.V1 | 0x8000;
            a.WriteU32(c.S1 + 8u, 0u);
            c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
            a.WriteU32(c.S1 + 12u, c.V1);
            if (c.V0 == 0) goto L_801D4844;
            a.WriteU32(c.S1 + 12u, 0u);
            goto L_801D4830;
        // Setup while +46 is 0 refreshes +20 and loads the countdown from a four-entry halfword
        // table at 0x80180000+7428. The two random bits are doubled into a byte offset, so a
        // random value of 2 selects the halfword at 0x80180000+7432.
        L_801D3BF0:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0) {
                c.RA = 0x801D3C08;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 0x801D3C18;
                Random_te5(c, m);
                c.V0 = c.V0 & 3u;
                c.V0 = c.V0 << 1;
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 7428u);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 128u, (ushort)c.V0);
                a.WriteU16(c.S1 + 46u, (ushort)c.V1);
                goto L_801D4844;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7196u;
            c.A1 = c.S1;
            c.RA = 0x801D3C50;
            TE5_AnimateEntity(c, m);
            c.RA = 0x801D3C58;
            func_801C1AA4(c, m);
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x785;
                c.RA = 0x801D3C7C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            // +8 is rewritten on every call from the current +20: 0x10000 when +20 is nonzero,
            // 0xFFFF0000 when it is 0.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0xFFFF0000;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            // Adding 0xFFFF and keeping 16 bits is a decrement: 5 + 0xFFFF = 0x10004, which stores
            // as 4. The same add on +46 takes 1 back to 0, so the setup runs again on a later
            // visit to this handler.
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.A0 = 0xFFFF;
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) goto L_801D4844;
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 & 0xFF00;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            // When +2 is outside 0 to 255, bit 0 of the word at 0x80040000-14252 chooses 10 if set
            // and 14 if clear.
            if (c.V1 != 0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14252u);
                c.V0 = c.V0 & 1u;
                c.A0 = 14;
                if (c.V0 != 0) {
                    c.A0 = 10;
                }
                goto L_801D3D38;
            }
            // Otherwise the result of 0x801C19F0 is sign-extended from 16 bits and compared with
            // 65. A result of 65 or more lets a random bit choose 4 or 12; anything lower chooses
            // 14 or 11. For example, 0xFFC0 is -64 and counts as lower.
            c.RA = 0x801D3CF0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C19F0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 65) ? 1u : 0u;
            if (c.V0 == 0) {
                c.RA = 0x801D3D0C;
                Random_te5(c, m);
                c.V0 = c.V0 & 1u;
                c.A0 = 12;
                if (c.V0 != 0) {
                    c.A0 = 4;
                }
            } else {
                c.RA = 0x801D3D28;
                Random_te5(c, m);
                c.V0 = c.V0 & 1u;
                c.A0 = 11;
                if (c.V0 != 0) {
                    c.A0 = 14;
                }
            }
        // The chosen value goes to func_801C2584. Then, if the sign-extended +6 is negative, a
        // second call passes 11, whatever value went first.
        L_801D3D38:
            c.RA = 0x801D3D40;
            func_801C2584(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            if ((int)c.V0 >= 0) goto L_801D4844;
            c.A0 = 11;
            c.RA = 0x801D3D58;
            func_801C2584(c, m);
            goto L_801D4844;
        // Setup while +46 is 0 refreshes +20, sets +8 to 0x20000 or 0xFFFE0000 from it, and loads
        // 96 into the countdown while the shared tail advances +46.
        L_801D3D60:
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 == 0) {
                c.RA = 0x801D3D78;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0) {
                    c.V0 = 0x20000;
                } else {
                    c.V0 = 0xFFFE0000;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V1 = 96;
                goto L_801D46A4;
            }
            c.RA = 0x801D3DB0;
            // On each later call, whenever the low three bits of the word at 0x80040000-14252 are
            // 0 (one value in eight), 0x60B goes to the routine at 0x80040000-14632. Ninety-six
            // calls after the setup the countdown expires and 9 is passed to func_801C2584.
            func_801C1AA4(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7224u;
            c.A1 = c.S1;
            c.RA = 0x801D3DC0;
            TE5_AnimateEntity(c, m);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 7u;
            if (c.V0 == 0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x60B;
                c.RA = 0x801D3DEC;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) goto L_801D4844;
            goto L_801D4830;
        // +46 is held in S2, a callee-saved register, because the sub-step 2 path puts it on the
        // stack for TE5_EntityGreyPuffSpawner after several other calls.
        L_801D3E10:
            c.S2 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1;
            if (c.S2 == c.V0) {
                c.V0 = ((int)c.S2 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.S2 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.S2 != c.V0) goto L_801D40F0;
                    goto L_801D3FEC;
                }
                if (c.S2 != 0) goto L_801D40F0;
                // Sub-step 0 takes the halfword at 0x80070000+11914 minus +2 as dx, and the
                // halfword at 0x80070000+11918 minus +6 into S5. dx is moved 32 toward zero based
                // on bit 15: 100 becomes 68, -100 becomes -68, and 10 becomes -22.
                c.V1 = 0x80070000;
                c.V1 = a.ReadU16(c.V1 + 11918u);
                c.V0 = a.ReadU16(c.S1 + 6u);
                c.A0 = 0x80070000;
                c.A0 = a.ReadU16(c.A0 + 11914u);
                c.V1 = c.V1 - c.V0;
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.A0 = c.A0 - c.V0;
                c.V0 = c.A0 << 16;
                c.S5 = c.V1;
                if ((int)c.V0 < 0) {
                    c.S4 = c.A0 + 32u;
                } else {
                    c.S4 = c.A0 - 32u;
                }
                // ratan2 receives -(S5 + 26) and the adjusted dx, both sign-extended to 16 bits.
                // For example, S5 = 14 and dx = 68 give ratan2(-40, 68).
                c.A0 = c.S5 + 26u;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A0 = 0u - c.A0;
                c.A1 = c.S4 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x801D3EA4;
                SoTN_main.ratan2(c, m);
                // The angle is sign-extended and kept in S0 so it can be passed to both rcos and
                // rsin. Each result is multiplied by 48 as (x*2 + x) << 4, so 4096 becomes 196608
                // (0x30000). The cosine product goes to +8 and the negated sine product to +12.
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801D3EB4;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                a.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 0x801D3ECC;
                SoTN_main.rsin(c, m);
                c.V0 = 0u - c.V0;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V1 = c.V1 << 4;
                a.WriteU32(c.S1 + 12u, c.V1);
                // +20 follows the sign of the new +8: 1 when it is positive, 0 when it is zero or
                // negative.
                if ((int)c.V0 > 0) {
                    c.V0 = 1;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S1 + 20u, 0);
                }
                // Sets +86 to 24, then calls TE5_AllocEntity with A0 = 0x80080000-23544 and A1 =
                // A0+6016. A nonzero slot is set up by TE5_CreateEntityFromEntity with 50 and this
                // entity, and its address is kept in +136; that field holds 0 when allocation
                // fails.
                c.V0 = 24;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801D3F10;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                c.A0 = 50;
                if (c.S0 != 0) {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D3F28;
                    TE5_CreateEntityFromEntity(c, m);
                    a.WriteU32(c.S1 + 136u, c.S0);
                } else {
                    a.WriteU32(c.S1 + 136u, 0u);
                }
                // Bytes +132 and +135 are cleared before +46 advances to 1. Because +135 is now 0,
                // the shared check at the end of this handler skips TE5_PunchAttack on this call.
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU8(c.S1 + 132u, 0);
                a.WriteU8(c.S1 + 135u, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L_801D40F0;
            }
            // Sub-step 1 probes at the sign-extended +2 and at +6 plus 32 through the routine at
            // 0x80040000-14664, with SP+32 as the result area. Only bit 0 of the first word there
            // is tested.
            c.RA = 0x801D3F54;
            func_801C1AA4(c, m);
            c.A2 = c.SP + 32u;
            c.A3 = 0;
            c.A1 = a.ReadU16(c.S1 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A1 = c.A1 + 32u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801D3F7C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 32u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) goto L_801D40F0;
            // On a probe hit, 0x645 goes to the routine at 0x80040000-14632, and the halfword at
            // SP+56 (24 bytes into the same result area) is added to +6. +20 is refreshed and +46
            // advances to 2. If +136 holds 0, 3 is also passed to func_801C2584.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            c.A0 = 0x645;
            c.RA = 0x801D3FA4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V1 = a.ReadU16(c.SP + 56u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 0x801D3FBC;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = a.ReadU32(c.S1 + 136u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            if (c.V1 != 0) goto L_801D40F0;
            c.A0 = 3;
            c.RA = 0x801D3FE4;
            func_801C2584(c, m);
            goto L_801D40F0;
        // Sub-step 2 loads the child address stored in +136 into S0 before animating with
        // 0x80180000+7140. When the animation returns 0, the routine at 0x801C16F0 gets the child
        // in A0, byte +132 is incremented, and 3 goes to func_801C2584.
        L_801D3FEC:
            c.S0 = a.ReadU32(c.S1 + 136u);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7140u;
            c.A1 = c.S1;
            c.RA = 0x801D4000;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.V0 = 5;
                c.A0 = c.S0;
                c.RA = 0x801D4010;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
                c.V0 = a.ReadU8(c.S1 + 132u);
                c.A0 = 3;
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.RA = 0x801D4024;
                func_801C2584(c, m);
                goto L_801D40F0;
            }
            // While the halfword at +80 is 5, the child takes this entity's +2, +6 and +20 and has
            // its +60 set to 1. For any other value, the child's +60 is cleared.
            c.V0 = 5;
            c.V1 = a.ReadU16(c.S1 + 80u);
            if (c.V1 == c.V0) {
                c.V0 = a.ReadU16(c.S1 + 2u);
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 6u);
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = 1;
                a.WriteU16(c.S0 + 60u, (ushort)c.V0);
                a.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S1 + 20u);
                c.V0 = 1;
                // Setting byte +135 makes the check at the end of this handler call
                // TE5_PunchAttack on every call until it is cleared. TE5_EntityGreyPuffSpawner
                // gets this entity, 5 and 3, plus A3 = -4 and 7 at SP+24 when +20 is nonzero, or 4
                // and -7 when it is 0. It also gets 32 at SP+16 and the sub-step value 2 from S2
                // at SP+20.
                a.WriteU8(c.S1 + 135u, (byte)c.V0);
                c.A0 = c.S1;
                c.A1 = 5;
                c.A2 = 3;
                c.V0 = 32;
                a.WriteU32(c.SP + 16u, c.V0);
                if (c.V1 != 0) {
                    c.A3 = 0xFFFFFFFC;
                    c.V0 = 7;
                } else {
                    c.A3 = 4;
                    c.V0 = 0xFFFFFFF9;
                }
                a.WriteU32(c.SP + 20u, c.S2);
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 0x801D40BC;
                TE5_EntityGreyPuffSpawner(c, m);
                // 0x611 goes to the routine at 0x80040000-14632 only when the sign-extended
                // halfword at +82 is 0.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 82u);
                if (c.V0 == 0) {
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14632u);
                    c.A0 = 0x611;
                    c.RA = 0x801D40E0;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            } else {
                a.WriteU16(c.S0 + 60u, 0);
            }
        // Every path through this handler ends here, including sub-step values other than 0 to 2,
        // and calls TE5_PunchAttack while byte +135 is nonzero.
        L_801D40F0:
            c.V0 = a.ReadU8(c.S1 + 135u);
            if (c.V0 == 0) goto L_801D4844;
            c.RA = 0x801D4104;
            TE5_PunchAttack(c, m);
            goto L_801D4844;
        // Animates with 0x80180000+7196 and sends 0x785 when the word at +80 is 7. A collision bit
        // sends 0x645 and passes 3. Separately, a sign-extended +6 of 209 or more passes 8, so
        // both calls can happen in one update.
        L_801D410C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7196u;
            c.A1 = c.S1;
            c.RA = 0x801D411C;
            TE5_AnimateEntity(c, m);
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 7;
            if (c.V1 == c.V0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x785;
                c.RA = 0x801D4140;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7076u;
            c.RA = 0x801D4150;
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 0x645;
                c.RA = 0x801D4170;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 3;
                c.RA = 0x801D4178;
                func_801C2584(c, m);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
            c.V0 = ((int)c.V0 < 209) ? 1u : 0u;
            if (c.V0 != 0) goto L_801D4844;
        // Shared tail that passes 8 to func_801C2584, reached from several handlers.
        L_801D418C:
            c.A0 = 8;
            c.RA = 0x801D4194;
            func_801C2584(c, m);
            goto L_801D4844;
        // Sub-step 0 refreshes +20 and animates with 0x80180000+7252. When the halfword at +80
        // reaches 2, it clears byte +132 and the countdown and advances +46 to 1.
        L_801D419C:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_801D4844;
                    goto L_801D42A8;
                }
                if (c.V1 != 0) goto L_801D4844;
                c.RA = 0x801D41E0;
                TE5_GetSideToPlayer(c, m);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7252u;
                c.A1 = c.S1;
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 0x801D41FC;
                TE5_AnimateEntity(c, m);
                c.V1 = a.ReadU16(c.S1 + 80u);
                c.V0 = 2;
                if (c.V1 != c.V0) goto L_801D4844;
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU8(c.S1 + 132u, 0);
                a.WriteU16(c.S1 + 128u, 0);
                goto L_801D46A8;
            }
            // Sub-step 1 waits until the low byte returned by 0x801D18D4 is nonzero, then spawns a
            // child created with 48 that copies +20. The child's +2 moves by 12 toward +20's side
            // (added when +20 is nonzero, subtracted when it is 0), so 100 with +20 = 0 becomes
            // 88. Its +6 is lowered by 8. +46 advances to 2 even when allocation fails.
            c.RA = 0x801D4224;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801D18D4);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) goto L_801D4844;
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 23544u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801D4240;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 48;
            if (c.S0 != 0) {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801D4258;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 20u);
                a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 20u);
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 12u;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 12u;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 - 8u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU8(c.S1 + 132u, 0);
            goto L_801D46A8;
        // Sub-step 2 replays the animation data at 0x80180000+7252 and passes 9 once it returns 0.
        L_801D42A8:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7252u;
            c.A1 = c.S1;
            c.RA = 0x801D42BC;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801D4844;
            goto L_801D4830;
        // Animates with 0x80180000+7264; a return of 0 clears byte +132 and passes 3. On each call
        // where the word at +80 is 3, byte +132 is incremented (even if no slot is allocated) and
        // a child created with 49 copies +20. Once the halfword at +80 is 2 or more, func_801D2348
        // runs too.
        L_801D42CC:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7264u;
            c.A1 = c.S1;
            c.RA = 0x801D42DC;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0) {
                a.WriteU8(c.S1 + 132u, 0);
                c.A0 = 3;
                c.RA = 0x801D42F0;
                func_801C2584(c, m);
            }
            c.V1 = a.ReadU32(c.S1 + 80u);
            c.V0 = 3;
            if (c.V1 == c.V0) {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 23544u;
                c.V0 = a.ReadU8(c.S1 + 132u);
                c.A1 = c.A0 + 6016u;
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.RA = 0x801D431C;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                c.A0 = 49;
                if (c.S0 != 0) {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D4334;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S1 + 80u);
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 != 0) goto L_801D4844;
            c.RA = 0x801D435C;
            func_801D2348(c, m);
            goto L_801D4844;
        // Sub-step 0 probes with the routine at 0x80040000-14664 at rising offsets from +6. A
        // nonzero result at offset 0, 16 or 32 leaves through the tail that clears +135 and passes
        // 9. After that, a hit is required at one of the seven offsets 48 to 144, or the same tail
        // is taken.
        L_801D4364:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_801D4844;
                    goto L_801D44F0;
                }
                c.S0 = 0;
                if (c.V1 != 0) goto L_801D4844;
                c.S4 = a.ReadU16(c.S1 + 2u);
                c.S5 = a.ReadU16(c.S1 + 6u);
                c.S3 = c.S4 << 16;
                c.S2 = c.S5;
                // Interrupts.Poll runs on every pass. S0 counts the probes and ends this first
                // loop after three, and S3 holds +2 shifted up so that a shift back gives its
                // sign-extended value.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = (uint)((int)c.S3 >> 16);
                    c.A1 = c.S2 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 32u;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14664u);
                    c.A3 = 0;
                    c.RA = 0x801D43DC;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 32u);
                    c.S0 = c.S0 + 1u;
                    if (c.V0 != 0) goto L_801D482C;
                    c.V0 = ((int)c.S0 < 3) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S2 = c.S2 + 16u;
                }
                c.S2 = c.S2 + 16u;
                c.S3 = 0;
                c.S0 = 3;
                // The second loop continues S0 from 3 and stops when it reaches 10, which gives
                // offsets 48, 64 and so on up to 144. A hit sets bit 0 of S3 and leaves the loop
                // at once.
                c.S4 = c.S4 << 16;
                c.S2 = c.S5 + 48u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = (uint)((int)c.S4 >> 16);
                    c.A1 = c.S2 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 32u;
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14664u);
                    c.A3 = 0;
                    c.RA = 0x801D442C;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 32u);
                    c.S0 = c.S0 + 1u;
                    if (c.V0 != 0) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.S3 = c.S3 | 1u;
                        goto L_801D444C;
                    }
                    c.V0 = ((int)c.S0 < 10) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S2 = c.S2 + 16u;
                }
                c.S2 = c.S2 + 16u;
            // Only after such a hit does it animate with 0x80180000+7276 and refresh +20. When the
            // halfword at +80 is 3, the countdown gets 224, byte +132 is cleared, and +46 advances
            // to 1.
            L_801D444C:
                c.V0 = c.S3 & 0xFF;
                if (c.V0 == 0) goto L_801D482C;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7276u;
                c.A1 = c.S1;
                c.RA = 0x801D4464;
                TE5_AnimateEntity(c, m);
                c.RA = 0x801D446C;
                TE5_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = a.ReadU16(c.S1 + 80u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    c.V1 = 224;
                    goto L_801D4844;
                }
                c.V1 = 224;
                c.V0 = a.ReadU16(c.S1 + 46u);
                a.WriteU8(c.S1 + 132u, 0);
                goto L_801D46A4;
            }
            // Sub-step 1 switches +22 between 548 and 553 according to bit 0 of the word at
            // 0x80040000-14252. On the call where the 224-count expires, +22 is forced back to
            // 548, and both +46 and byte +132 advance.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = 548;
            } else {
                c.V0 = 553;
            }
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                c.V0 = 548;
                goto L_801D451C;
            }
            c.V0 = 548;
            a.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            c.V1 = a.ReadU8(c.S1 + 132u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            a.WriteU8(c.S1 + 132u, (byte)c.V1);
            goto L_801D451C;
        // Sub-step 2 clears byte +135, increments byte +132 and passes 9 once the animation at
        // 0x80180000+7276 returns 0.
        L_801D44F0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7276u;
            c.A1 = c.S1;
            c.RA = 0x801D4500;
            TE5_AnimateEntity(c, m);
            c.A0 = 9;
            if (c.V0 == 0) {
                c.V0 = a.ReadU8(c.S1 + 132u);
                a.WriteU8(c.S1 + 135u, 0);
                c.V0 = c.V0 + 1u;
                a.WriteU8(c.S1 + 132u, (byte)c.V0);
                c.RA = 0x801D451C;
                func_801C2584(c, m);
            }
        // Sub-steps 1 and 2 both end with func_801D3028, including the call on which sub-step 2
        // passed 9.
        L_801D451C:
            c.RA = 0x801D4524;
            func_801D3028(c, m);
            goto L_801D4844;
        // Every call sets +22 to 0x8160. When the low three bits of the word at 0x80040000-14252
        // are 0, a child created with 6 (A0 = 0x80080000-11512) is shifted: +2 by -16 to +15 (rand
        // & 31, minus 16) and +6 by -32 to +31 (rand & 63, minus 32).
        L_801D452C:
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.V1 = 0x8160;
            c.V0 = c.V0 & 7u;
            a.WriteU16(c.S1 + 22u, (ushort)c.V1);
            if (c.V0 == 0) {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 11512u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801D4554;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                c.A0 = 6;
                if (c.S0 != 0) {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801D456C;
                    TE5_CreateEntityFromEntity(c, m);
                    c.RA = 0x801D4574;
                    Random_te5(c, m);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 31u;
                    c.V1 = c.V1 - 16u;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                    c.RA = 0x801D458C;
                    Random_te5(c, m);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 & 63u;
                    c.V1 = c.V1 - 32u;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
            }
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            } else {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 2;
                    if (c.V1 != c.V0) goto L_801D4844;
                    goto L_801D46B4;
                }
                if (c.V1 != 0) goto L_801D4844;
                // Sub-step 0 animates with 0x80180000+7196 and subtracts 0x3800 from +12 on each
                // call until the collision bit appears. It then clears +80 and +82 and advances
                // +46 to 1, without the 0x645 call made by the similar handlers.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7196u;
                c.A1 = c.S1;
                c.RA = 0x801D45EC;
                TE5_AnimateEntity(c, m);
                c.V1 = a.ReadU32(c.S1 + 80u);
                c.V0 = 7;
                if (c.V1 == c.V0) {
                    c.V0 = 0x80040000;
                    c.V0 = a.ReadU32(c.V0 - 14632u);
                    c.A0 = 0x785;
                    c.RA = 0x801D4610;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 7076u;
                c.RA = 0x801D4620;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.S1 + 46u);
                    a.WriteU16(c.S1 + 80u, 0);
                    a.WriteU16(c.S1 + 82u, 0);
                    goto L_801D46A8;
                }
                c.V0 = a.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 - 0x3800u;
                a.WriteU32(c.S1 + 12u, c.V0);
                goto L_801D4844;
            }
            // Sub-step 1 keeps the TE5_checkHit result in S3 across the animation call. It moves
            // on when the animation at 0x80180000+7292 returns 0 or the hit's low byte is nonzero.
            c.RA = 0x801D4658;
            TE5_checkHit(c, m);
            c.S3 = c.V0;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7292u;
            c.A1 = c.S1;
            c.RA = 0x801D466C;
            TE5_AnimateEntity(c, m);
            c.V1 = 64;
            if (c.V0 != 0) {
                c.V0 = c.S3 & 0xFF;
                if (c.V0 == 0) goto L_801D4844;
            }
            // Setup for sub-step 2 sets bytes +25 = 8, +24 = 48 and +108 = 128, and clears +80 and
            // +82. V1 = 64 becomes the countdown in the tail below.
            c.V0 = 8;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 48;
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 128;
            a.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            a.WriteU16(c.S1 + 80u, 0);
            a.WriteU16(c.S1 + 82u, 0);
        // Shared tail: stores V1 into the countdown at +128, then advances +46 by one from the
        // value each caller loaded into V0 just before jumping. Callers that skip the countdown
        // store enter one label lower.
        L_801D46A4:
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
        L_801D46A8:
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto L_801D4844;
        // Sub-step 2 passes this entity in A0 to the routine at 0x801C16F0 once the countdown
        // expires. Until then, byte +108 drops by 2 per call (adding 254 wraps in 8 bits).
        // Starting from 64 and 128, 63 calls leave it at 2, and the 64th call takes the 0x801C16F0
        // path.
        L_801D46B4:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 == 0) {
                c.A0 = c.S1;
                c.RA = 0x801D46D8;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0);
                goto L_801D4844;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 7308u;
            c.A1 = c.S1;
            c.RA = 0x801D46F0;
            TE5_AnimateEntity(c, m);
            c.V0 = a.ReadU8(c.S1 + 108u);
            // Multiplying by 0xCCCCCCCD and shifting the high word right by 2 divides by 5.
            // Rebuilding q*4 + q and comparing it with the original detects multiples of 5. For
            // 25, q = 5 and 25 matches; for 23, q = 4 and 20 differs, so no child is made on that
            // call.
            c.V1 = 0xCCCC0000;
            c.V0 = c.V0 + 254u;
            a.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.A0 = 0x80040000;
            c.A0 = a.ReadU32(c.A0 - 14252u);
            c.V1 = c.V1 | 0xCCCD;
            ulong product = (ulong)c.A0 * c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            if (c.A0 != c.V0) goto L_801D4844;
            // A child created with 2 gets +48 = 1, and its +2 and +6 are each shifted by -16 to
            // +15.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 0x801D4738;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 2;
            if (c.S0 == 0) goto L_801D4844;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D4750;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = 1;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.RA = 0x801D475C;
            Random_te5(c, m);
            c.V1 = a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 & 31u;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 2u, (ushort)c.V1);
            c.RA = 0x801D4774;
            Random_te5(c, m);
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 & 31u;
            c.V1 = c.V1 - 16u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            goto L_801D4844;
        // Prints the sign-extended halfword at +86 with FntPrint, using the format at
        // 0x801C0000-13468. Bit 0x80 of the halfword at 0x80090000+28488 adds 1 to it and bit 0x20
        // subtracts 1. Each change happens once per period the bit stays set, because +48 and +46
        // act as latches that are cleared only when the matching bit reads 0.
        L_801D478C:
            c.A1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.A0 = 0x801C0000;
            c.A0 = c.A0 - 13468u;
            c.RA = 0x801D47A0;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0) {
                // If bit 0x80 is still set and its latch is already taken, the handler leaves
                // here, so the 0x20 check is skipped on that call.
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0) goto L_801D4844;
                c.V0 = a.ReadU16(c.S1 + 86u);
                c.V1 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | 1u;
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                a.WriteU16(c.S1 + 48u, (ushort)c.V1);
            } else {
                a.WriteU16(c.S1 + 48u, 0);
            }
            c.V0 = 0x80090000;
            c.V0 = a.ReadU16(c.V0 + 28488u);
            c.V0 = c.V0 & 0x20;
            if (c.V0 == 0) goto L_801D4840;
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 != 0) goto L_801D4844;
            c.V0 = a.ReadU16(c.S1 + 86u);
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 | 1u;
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V1);
            goto L_801D4844;
        // Tail that clears byte +135 before passing 9, taken when the probe conditions in the
        // handler at 0x801D4364 are not met.
        L_801D482C:
            a.WriteU8(c.S1 + 135u, 0);
        L_801D4830:
            c.A0 = 9;
            c.RA = 0x801D4838;
            func_801C2584(c, m);
            goto L_801D4844;
        // Reached when bit 0x20 is clear; it resets the latch in +46 so the next time the bit is
        // set, it counts again.
        L_801D4840:
            a.WriteU16(c.S1 + 46u, 0);
        // Common epilogue: restores RA and S0–S5 from the slots the prologue used and releases the
        // 104-byte frame.
        L_801D4844:
            c.RA = a.ReadU32(c.SP + 96u);
            c.S5 = a.ReadU32(c.SP + 92u);
            c.S4 = a.ReadU32(c.SP + 88u);
            c.S3 = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP = c.SP + 104u;
        }
    }
}
