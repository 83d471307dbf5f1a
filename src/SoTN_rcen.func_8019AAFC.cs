/*
 * Updates, once per call, a multi-state record whose pointer arrives in A0 and stays in S3 for the
 * whole method. The u16 at +44 selects the state and the u16 at +46 selects the step within it,
 * and most steps count down the u16 timer at +128 before the step advances. States 0 and 1 fill
 * child slots that sit at 188-byte multiples after the record, then wait on global words, a
 * distance test and function pointers. State 2 steers the signed words at +8 and +12 with rcos,
 * rsin and ratan2, state 3 decays them, state 4 homes on a fixed point and spawns records, and
 * state 0xFF prints and edits +86. Branches that finish call func_801A44C4 with 1, 2, 3 or 4 in
 * A0, and every path except the jump-table default ends in the position clamp and the register
 * restore.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rcen {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019AAFC(CpuContext c, IMemory m) {
            PSMemory ps = (PSMemory)m;
            // Reserves a 56-byte frame: RA and S0–S6 are saved at SP+24 through SP+52 and read
            // back from the same slots at the end, so another saved register needs a new slot and
            // a larger frame.
            c.SP = c.SP - 56;
            ps.WriteU32(c.SP + 36, c.S3);
            // A0 is reused for call arguments from here on, so the record is reached only through
            // S3, and every +N offset below is relative to it.
            c.S3 = c.A0;
            ps.WriteU32(c.SP + 52, c.RA);
            ps.WriteU32(c.SP + 48, c.S6);
            ps.WriteU32(c.SP + 44, c.S5);
            ps.WriteU32(c.SP + 40, c.S4);
            ps.WriteU32(c.SP + 32, c.S2);
            ps.WriteU32(c.SP + 28, c.S1);
            ps.WriteU32(c.SP + 24, c.S0);
            // When bit 0x100 of the word at +52 is set and the state at +44 is not already 4,
            // func_801A44C4 is called with 4. The state is then read again, so a change made by
            // that call reaches the dispatch below in the same call.
            c.V0 = ps.ReadU32(c.S3 + 52);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0x0) {
                c.V0 = 0x4;
            } else {
                c.V0 = 0x4;
                c.V1 = ps.ReadU16(c.S3 + 44);
                if (c.V1 == c.V0) {
                    c.A0 = 0x2;
                    goto L_CheckState;
                }
                c.A0 = 0x2;
                c.A0 = 0x4;
                c.RA = 0x8019AB50;
                func_801A44C4(c, m);
            }
            c.V1 = ps.ReadU16(c.S3 + 44);
            c.A0 = 0x2;
        // Dispatch on the state in V1: 2 runs the block after the large else, 0 and 1 go to
        // L_State0 and L_State1, 3 and 4 to L_State3 and L_State4, 0xFF to L_StateDebug, and any
        // other value only clamps. A0 holds 2 and A1 is set to 4 here, and L_State3 later compares
        // against both registers.
        L_CheckState: ;
            if (c.V1 == c.A0) {
                c.V0 = (int)c.V1 < 0x3 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 0x3 ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.A1 = 0x4;
                } else {
                    c.A1 = 0x4;
                    if (c.V1 == 0x0) {
                        c.V0 = 0x1;
                        goto L_State0;
                    }
                    c.V0 = 0x1;
                    if (c.V1 != c.V0) goto L_ClampPosition;
                    goto L_State1;
                }
                if (c.V1 == c.A1) {
                    c.V0 = (int)c.V1 < 0x4 ? 1u : 0u;
                    goto L_State4;
                }
                c.V0 = (int)c.V1 < 0x4 ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.V0 = 0x1;
                    goto L_State3;
                }
                c.V0 = 0x1;
                c.V0 = 0xFF;
                if (c.V1 != c.V0) goto L_ClampPosition;
                goto L_StateDebug;
            L_State0: ;
                // State 0 runs in one call. It dispatches 0x801A4594 with A0 = 0x80180564, then
                // sets +25 to 8, +86 to 0x8B, byte +108 to 0, +60 to 0 and +130 to 0xFC00, which
                // state 2 reads as the signed value -1024.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1380;
                c.RA = 0x8019ABB4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A4594);
                c.A0 = 0x18;
                c.A1 = c.S3 + 188;
                c.V0 = 0x8;
                ps.WriteU8(c.S3 + 25, (byte)c.V0);
                c.V0 = 0x8B;
                ps.WriteU16(c.S3 + 86, (ushort)c.V0);
                c.V0 = 0xFFFFFC00;
                ps.WriteU8(c.S3 + 108, 0);
                ps.WriteU16(c.S3 + 130, (ushort)c.V0);
                ps.WriteU16(c.S3 + 60, 0);
                // Children go into slots at +188, +376 and +2632 (14 × 188). Each child's +36 is
                // written only after its create call returns, so the create cannot overwrite it.
                // The values are the parent's +36 plus 1, plus 0 and plus 2.
                c.RA = 0x8019ABE0;
                RCEN_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x17;
                c.V0 = ps.ReadU16(c.S3 + 36);
                c.A1 = c.S3 + 376;
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S3 + 224, (ushort)c.V0);
                c.RA = 0x8019ABF8;
                RCEN_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x19;
                c.V0 = ps.ReadU16(c.S3 + 36);
                c.A1 = c.S3 + 2632;
                ps.WriteU16(c.S3 + 412, (ushort)c.V0);
                c.RA = 0x8019AC0C;
                RCEN_CreateEntityFromCurrentEntity(c, m);
                c.V0 = ps.ReadU16(c.S3 + 36);
                c.V0 = c.V0 + 2;
                ps.WriteU16(c.S3 + 2668, (ushort)c.V0);
                // The third child's +2 and +6 become 0x1C0 minus the halfwords at 0x8007308E and
                // 0x80073092, the same offsets that the clamp adds. With an offset of 0x40 the
                // stored value is 0x180, and adding the offset back gives 0x1C0.
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 12430);
                c.V1 = 0x1C0;
                c.V0 = c.V1 - c.V0;
                ps.WriteU16(c.S3 + 2634, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU16(c.V0 + 12434);
                c.A0 = 0x1;
                c.V1 = c.V1 - c.V0;
                ps.WriteU16(c.S3 + 2638, (ushort)c.V1);
                c.RA = 0x8019AC48;
                // After func_801A44C4 is called with 1, control falls into L_State1 in the same
                // call, so step 0 of state 1 is checked at once.
                func_801A44C4(c, m);
            L_State1: ;
                // State 1 steps: 0 waits for a trigger, 1 waits for bit 2 of the word at
                // 0x8018068C, 2 waits on a function pointer, and 3 fades in and spawns. Any other
                // step value only clamps.
                c.V1 = ps.ReadU16(c.S3 + 46);
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                    if (c.V0 != 0x0) {
                        if (c.V1 != 0x0) goto L_ClampPosition;
                    } else {
                        c.V0 = 0x2;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x3;
                            goto L_State1Step2;
                        }
                        c.V0 = 0x3;
                        if (c.V1 != c.V0) goto L_ClampPosition;
                        goto L_State1Step3;
                    }
                    // Step 0: if the byte at 0x8003BECC or the word at 0x8003C9A0 or 0x80097914 is
                    // nonzero, advancing needs RCEN_GetDistanceToPlayerX under 0x30 and then
                    // func_801A3BC0 under 0x40, both compared as signed. If all three are zero,
                    // bit 2 of the word at 0x801AD38C is needed instead.
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU8(c.V0 - 16692);
                    if (c.V0 == 0x0) {
                        c.V0 = 0x80040000;
                        c.V0 = ps.ReadU32(c.V0 - 13920);
                        if (c.V0 == 0x0) {
                            c.V0 = 0x80090000;
                            c.V0 = ps.ReadU32(c.V0 + 30996);
                            if (c.V0 == 0x0) goto L_State1CheckFlag;
                        }
                    }
                    c.RA = 0x8019ACD0;
                    RCEN_GetDistanceToPlayerX(c, m);
                    c.V0 = (int)c.V0 < 0x30 ? 1u : 0u;
                    if (c.V0 == 0x0) goto L_ClampPosition;
                    c.RA = 0x8019ACE4;
                    func_801A3BC0(c, m);
                    c.V0 = (int)c.V0 < 0x40 ? 1u : 0u;
                    if (c.V0 != 0x0) goto L_State1Advance;
                    goto L_ClampPosition;
                L_State1CheckFlag: ;
                    c.V0 = 0x801B0000;
                    c.V0 = ps.ReadU32(c.V0 - 11380);
                    c.V0 = c.V0 & 0x2;
                    if (c.V0 == 0x0) goto L_ClampPosition;
                L_State1Advance: ;
                    // Advancing ORs bit 0 into the word at 0x8018068C and stores step+1 through
                    // L_StoreFlagsAndStep, a tail that state 4 also uses.
                    c.V1 = ps.ReadU16(c.S3 + 46);
                    c.V0 = 0x80180000;
                    c.V0 = ps.ReadU32(c.V0 + 1676);
                    c.V1 = c.V1 + 0x1;
                    c.V0 = c.V0 | 0x1;
                    goto L_StoreFlagsAndStep;
                }
                // Step 1 stays until bit 2 of the word at 0x8018068C is set. It then writes V1,
                // the step value 1, to 0x80097928, writes 0x334 to 0x80097910 and moves to step 2.
                c.V0 = 0x80180000;
                c.V0 = ps.ReadU32(c.V0 + 1676);
                c.V0 = c.V0 & 0x2;
                if (c.V0 == 0x0) goto L_ClampPosition;
                c.V0 = ps.ReadU16(c.S3 + 46);
                c.At = 0x80090000;
                ps.WriteU32(c.At + 31016, c.V1);
                c.V1 = 0x334;
                c.At = 0x80090000;
                ps.WriteU32(c.At + 30992, c.V1);
                c.V0 = c.V0 + 0x1;
                goto L_StoreStep;
            L_State1Step2: ;
                // Step 2 calls the pointer at 0x8003C7F8 on every call and stays while it returns
                // nonzero. On zero it clears 0x80097928, calls the pointer at 0x8003C7DC with A0
                // taken from 0x80097910 (0x334 when step 1 wrote it) and moves to step 3.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14344);
                c.RA = 0x8019AD74;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0x0) goto L_ClampPosition;
                c.A0 = 0x80090000;
                c.A0 = ps.ReadU32(c.A0 + 30992);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.At = 0x80090000;
                ps.WriteU32(c.At + 31016, 0);
                c.RA = 0x8019AD9C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L_NextStep;
            L_State1Step3: ;
                // Step 3 raises byte +108 by 4 per call from the 0 set in state 0. At 128, after
                // 32 calls, the test still holds, so the spawn runs on the 33rd call, when the
                // byte reaches 132.
                c.V0 = ps.ReadU8(c.S3 + 108);
                c.V0 = c.V0 + 0x4;
                ps.WriteU8(c.S3 + 108, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S3 + 108);
                c.V0 = c.V0 < 0x81 ? 1u : 0u;
                if (c.V0 != 0x0) {
                    c.A0 = 0x1A;
                    goto L_ClampPosition;
                }
                // Two id 0x1A children go to +564 and +752. Each gets +48 set to 0 or 1, +36 set
                // to the parent's +36 plus 8, +6 set to 0x140 and +156 set to the parent pointer.
                // Their +2 becomes 0x140 and then 0x1C0, each minus the offset at 0x8007308E.
                c.A0 = 0x1A;
                c.A1 = c.S3 + 564;
                c.V0 = 0x3;
                ps.WriteU8(c.S3 + 25, 0);
                ps.WriteU16(c.S3 + 60, (ushort)c.V0);
                c.RA = 0x8019ADDC;
                RCEN_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 0x1A;
                c.A1 = c.S3 + 752;
                // Loop registers: S2 walks the slots from +940 and S0 points at +2 of the same
                // slot, S4 counts to 4, and S5 is 0x140. S6 is 0xFFFC, which subtracts 4 once the
                // sum is stored as a halfword.
                c.S2 = c.S3 + 940;
                c.S4 = 0;
                c.S6 = 0xFFFC;
                c.S5 = 0x140;
                c.S0 = 0x80070000;
                c.S0 = c.S0 + 12430;
                c.V0 = ps.ReadU16(c.S3 + 36);
                c.S1 = 0x140;
                ps.WriteU16(c.S3 + 612, 0);
                c.V0 = c.V0 + 0x8;
                ps.WriteU16(c.S3 + 600, (ushort)c.V0);
                c.V1 = ps.ReadU16(c.S0);
                c.V0 = 0x140;
                ps.WriteU16(c.S3 + 570, (ushort)c.S1);
                ps.WriteU32(c.S3 + 720, c.S3);
                c.V0 = c.V0 - c.V1;
                ps.WriteU16(c.S3 + 566, (ushort)c.V0);
                c.RA = 0x8019AE2C;
                RCEN_CreateEntityFromCurrentEntity(c, m);
                c.V0 = ps.ReadU16(c.S3 + 36);
                c.V1 = 0x1;
                ps.WriteU16(c.S3 + 800, (ushort)c.V1);
                c.V0 = c.V0 + 0x8;
                ps.WriteU16(c.S3 + 788, (ushort)c.V0);
                c.V1 = ps.ReadU16(c.S0);
                c.S0 = c.S3 + 942;
                c.V0 = 0x1C0;
                ps.WriteU16(c.S3 + 758, (ushort)c.S1);
                ps.WriteU32(c.S3 + 908, c.S3);
                c.V0 = c.V0 - c.V1;
                ps.WriteU16(c.S3 + 754, (ushort)c.V0);
                // Creates four id 0x1F children in consecutive 188-byte slots. Each gets +156 =
                // parent, +6 = 0x140 and +36 = the parent's +36 minus 4. Its +2, as the create
                // left it, moves by 0x40 minus the low 7 bits of the 0x801A046C result, a range of
                // -0x3F to +0x40: a result of 0x10 adds 0x30.
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 0x1F;
                    c.A1 = c.S2;
                    c.RA = 0x8019AE68;
                    RCEN_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = ps.ReadU16(c.S3 + 36);
                    c.S4 = c.S4 + 0x1;
                    ps.WriteU32(c.S0 + 154, c.S3);
                    ps.WriteU16(c.S0 + 0x4, (ushort)c.S5);
                    c.V0 = c.V0 + c.S6;
                    ps.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                    c.RA = 0x8019AE84;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A046C);
                    c.S2 = c.S2 + 0xBC;
                    c.V1 = ps.ReadU16(c.S0);
                    c.V0 = c.V0 & 0x7F;
                    c.V1 = c.V1 + 0x40;
                    c.V1 = c.V1 - c.V0;
                    ps.WriteU16(c.S0, (ushort)c.V1);
                    c.V0 = (int)c.S4 < 0x4 ? 1u : 0u;
                    if (c.V0 == 0x0) break;
                    c.S0 = c.S0 + 0xBC;
                }
                c.S0 = c.S0 + 0xBC;
                // Sets +60 to 3, calls the pointer at 0x8003C7DC with 0x845, and leaves through
                // L_SetState2, which calls func_801A44C4 with 2.
                c.V0 = 0x3;
                ps.WriteU16(c.S3 + 60, (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 0x845;
                c.RA = 0x8019AEC4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                goto L_SetState2;
            }
            // State 2: on step 0 the timer is set to 0x100 and the step to 1, so steering runs for
            // 256 calls before func_801A44C4 is called with 3.
            c.V0 = ps.ReadU16(c.S3 + 46);
            if (c.V0 != 0x0) {
                c.V1 = 0x100;
            } else {
                c.V1 = 0x100;
                c.V0 = ps.ReadU16(c.S3 + 46);
                ps.WriteU16(c.S3 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.RA = 0x8019AEF4;
            func_801A3C38(c, m);
            // Angle from the signed halfword at 0x800733DA. It is halved toward zero, because the
            // sign bit is added before the arithmetic shift, then negated, then shifted left 20
            // and arithmetically right 16, which multiplies by 16 within 16 bits. 100 gives 50,
            // -50, -800; -7 gives -3, 3, 48.
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0 + 13274);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.S0 = c.S0 + c.V0;
            c.S0 = (uint)((int)c.S0 >> 1);
            c.S0 = 0 - c.S0;
            c.S0 = c.S0 << 20;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8019AF28;
            SoTN_main.rcos(c, m);
            // Each rcos and rsin result is multiplied by 9, shifted left 4 and arithmetically
            // right 12, which is ×144/4096, so 4096 gives 144. The pair is added to the signed
            // halfwords at 0x800733DA and 0x800733DE to make an aim point.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S1 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 0x8019AF40;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 4;
            c.S2 = (uint)((int)c.V1 >> 12);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13274);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13278);
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 6);
            c.A1 = (uint)(short)ps.ReadU16(c.S3 + 2);
            c.S1 = c.S1 + c.V0;
            c.S2 = c.S2 + c.V1;
            // ratan2 receives A0 = aim minus +6 and A1 = aim minus +2. func_8019A98C then receives
            // A0 = 0x20, A1 = the signed halfword at +130 and A2 = the sign-extended ratan2
            // result, and its result is stored back to +130.
            c.A0 = c.S2 - c.A0;
            c.A1 = c.S1 - c.A1;
            c.RA = 0x8019AF7C;
            SoTN_main.ratan2(c, m);
            c.A0 = 0x20;
            c.V0 = c.V0 << 16;
            c.A1 = (uint)(short)ps.ReadU16(c.S3 + 130);
            c.A2 = (uint)((int)c.V0 >> 16);
            c.RA = 0x8019AF90;
            func_8019A98C(c, m);
            c.S1 = c.V0;
            c.S0 = c.S1 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8019AFA4;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The new angle's rcos and rsin are multiplied by 7, shifted left 14 and
            // arithmetically right 12, which is ×28, and written to +8 and +12. A result of 4096
            // becomes 114688.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V1 = (uint)((int)c.V1 >> 12);
            ps.WriteU32(c.S3 + 8, c.V1);
            c.RA = 0x8019AFC0;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 14;
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V1 = (uint)((int)c.V1 >> 12);
            ps.WriteU32(c.S3 + 12, c.V1);
            ps.WriteU16(c.S3 + 130, (ushort)c.S1);
            // Only the low 16 bits of the timer are tested, so a timer that is already 0 wraps to
            // 0xFFFF and keeps counting.
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0) goto L_ClampPosition;
            c.A0 = 0x3;
            c.RA = 0x8019AFF8;
            func_801A44C4(c, m);
            goto L_ClampPosition;
        L_State3: ;
            // State 3 arrives with V0 = 1 and A0 = 2, which these tests use to pick steps 1, 2 and
            // 3. Step 0 sets the timer to 0x20 and the step to 1, then falls into the step-1 body
            // in the same call.
            c.V1 = ps.ReadU16(c.S3 + 46);
            if (c.V1 == c.V0) {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            } else {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0x0) {
                    if (c.V1 == 0x0) {
                        c.V1 = 0x20;
                        goto L_State3Step0;
                    }
                    c.V1 = 0x20;
                    goto L_ClampPosition;
                }
                if (c.V1 == c.A0) {
                    c.V0 = 0x3;
                    goto L_State3Step2;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0) goto L_ClampPosition;
                goto L_State3Step3;
            L_State3Step0: ;
                c.V0 = ps.ReadU16(c.S3 + 46);
                ps.WriteU16(c.S3 + 128, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S3 + 46, (ushort)c.V0);
            }
            c.RA = 0x8019B058;
            // Step 1 takes one sixteenth off +8 and +12 on each call, using an arithmetic shift so
            // that 1600 becomes 1500 and -1600 becomes -1500. It does this for the 0x20 timer
            // calls, then moves to step 2.
            func_801A3C38(c, m);
            c.V0 = ps.ReadU32(c.S3 + 8);
            c.V1 = ps.ReadU32(c.S3 + 12);
            c.A0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 - c.A0;
            c.A0 = (uint)((int)c.V1 >> 4);
            ps.WriteU32(c.S3 + 8, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V1 = c.V1 - c.A0;
            ps.WriteU32(c.S3 + 12, c.V1);
            goto L_DecrementTimer;
        L_State3Step2: ;
            // Step 2 copies one of three words from the table at 0x801808AC, indexed by +140 and
            // wrapping to 0 after index 2, into 0x80180690. The timer is set to 0x200 when that
            // word equals A1, which is still 4; otherwise it is set to 8.
            c.V0 = ps.ReadU16(c.S3 + 140);
            c.V1 = ps.ReadU16(c.S3 + 140);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU32(c.At + 2220);
            c.V1 = c.V1 + 0x1;
            ps.WriteU16(c.S3 + 140, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S3 + 140);
            c.V0 = c.V0 < 0x3 ? 1u : 0u;
            c.At = 0x80180000;
            ps.WriteU32(c.At + 1680, c.A0);
            if (c.V0 == 0x0) {
                ps.WriteU16(c.S3 + 140, 0);
            }
            c.V1 = 0x80180000;
            c.V1 = ps.ReadU32(c.V1 + 1680);
            c.V0 = 0x8;
            if (c.V1 != c.A1) {
                ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S3 + 128, (ushort)c.V0);
                c.V0 = 0x200;
                ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S3 + 46);
            c.V0 = c.V0 + 0x1;
            ps.WriteU16(c.S3 + 46, (ushort)c.V0);
        L_State3Step3: ;
            // Step 3 counts the timer down. Step 2 falls through, so its first decrement happens
            // in the same call and 8 becomes 7. At zero, 0x80180690 is cleared and func_801A44C4
            // is called with 2.
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0) goto L_ClampPosition;
            c.At = 0x80180000;
            ps.WriteU32(c.At + 1680, 0);
        L_SetState2: ;
            c.A0 = 0x2;
            c.RA = 0x8019B118;
            func_801A44C4(c, m);
            goto L_ClampPosition;
        L_State4: ;
            // State 4 reads a five-entry address table at 0x8019FFB4 indexed by the step, so steps
            // 5 and above only clamp. An address outside the switch is called through the
            // dispatcher and the method returns at once, bypassing the clamp and the restore.
            c.V1 = ps.ReadU16(c.S3 + 46);
            c.V0 = c.V1 < 0x5 ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.V0 = c.V1 << 2;
                goto L_ClampPosition;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 24652);
            switch (c.V0) {
                case 0x8019B14C: goto L_State4Step0;
                case 0x8019B184: goto L_State4Step1;
                case 0x8019B218: goto L_State4Step2;
                case 0x8019B2FC: goto L_State4Step3;
                case 0x8019B3B0: goto L_State4Step4;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_State4Step0: ;
            // Step 0 creates id 0x21 at 0x8007C6B8 and sets that record's +48 to 1 and its +52
            // word to 0x10000. It also sets +22 to 0x200 and moves to step 1.
            c.A1 = 0x80080000;
            c.A1 = c.A1 - 14664;
            c.A0 = 0x21;
            c.RA = 0x8019B15C;
            RCEN_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 0x1;
            c.At = 0x80080000;
            ps.WriteU16(c.At - 14616, (ushort)c.V0);
            c.V0 = 0x10000;
            c.At = 0x80080000;
            ps.WriteU32(c.At - 14612, c.V0);
            c.V0 = ps.ReadU16(c.S3 + 46);
            c.V1 = 0x200;
            ps.WriteU16(c.S3 + 22, (ushort)c.V1);
            goto L_IncrementStep;
        L_State4Step1: ;
            // Step 1 waits while the byte at 0x8003BECC and the words at 0x8003C9A0 and 0x80097914
            // are zero and bit 0x100 at 0x801AD38C is clear, rewriting +22 each call. Otherwise it
            // clears +60, ORs bit 2 into 0x8018068C, sets +25 to 8 and +108 to 0x80, and enters
            // step 2 in the same call.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU8(c.V0 - 16692);
            if (c.V0 == 0x0) {
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 13920);
                if (c.V0 == 0x0) {
                    c.V0 = 0x80090000;
                    c.V0 = ps.ReadU32(c.V0 + 30996);
                    if (c.V0 == 0x0) {
                        c.V0 = 0x801B0000;
                        c.V0 = ps.ReadU32(c.V0 - 11380);
                        c.V0 = c.V0 & 0x100;
                        if (c.V0 == 0x0) {
                            c.V0 = 0x200;
                            goto L_State4SetField22;
                        }
                        c.V0 = 0x200;
                    }
                }
            }
            c.V1 = ps.ReadU16(c.S3 + 46);
            c.V0 = 0x80180000;
            c.V0 = ps.ReadU32(c.V0 + 1676);
            ps.WriteU16(c.S3 + 60, 0);
            c.V1 = c.V1 + 0x1;
            c.V0 = c.V0 | 0x4;
            c.At = 0x80180000;
            ps.WriteU32(c.At + 1676, c.V0);
            c.V0 = 0x8;
            ps.WriteU8(c.S3 + 25, (byte)c.V0);
            c.V0 = 0x80;
            ps.WriteU8(c.S3 + 108, (byte)c.V0);
            ps.WriteU16(c.S3 + 46, (ushort)c.V1);
            goto L_State4Step2;
        L_State4SetField22: ;
            ps.WriteU16(c.S3 + 22, (ushort)c.V0);
            goto L_ClampPosition;
        L_State4Step2: ;
            c.RA = 0x8019B220;
            func_801A3C38(c, m);
            // Step 2 homes on the point 0x80, 0x80. S1 and S2 hold the remaining differences on +2
            // and +6, and +8 and +12 become rcos and rsin of the ratan2 angle times 12.
            c.A0 = 0x80;
            c.V0 = (uint)(short)ps.ReadU16(c.S3 + 2);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 6);
            c.S1 = c.A0 - c.V0;
            c.S2 = c.A0 - c.V1;
            c.A0 = c.S2;
            c.A1 = c.S1;
            c.RA = 0x8019B240;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x8019B250;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            ps.WriteU32(c.S3 + 8, c.V1);
            c.RA = 0x8019B268;
            SoTN_main.rsin(c, m);
            // Each square is a 64-bit product split into HI and LO, and only the two LO halves are
            // summed for SquareRoot0. A result under 4 sets V1 to 1 and zeroes +8 and +12;
            // otherwise V1 is 0.
            long product = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = c.LO;
            product = (long)(int)c.S2 * (long)(int)c.S2;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            ps.WriteU32(c.S3 + 12, c.V1);
            c.A0 = c.LO;
            c.A0 = c.A1 + c.A0;
            c.RA = 0x8019B298;
            SoTN_main.SquareRoot0(c, m);
            c.V0 = (int)c.V0 < 0x4 ? 1u : 0u;
            if (c.V0 == 0x0) {
                c.V1 = 0x1;
            } else {
                c.V1 = 0x1;
                ps.WriteU32(c.S3 + 8, 0);
                ps.WriteU32(c.S3 + 12, 0);
                goto L_State4Fade;
            }
            c.V1 = 0x0;
        L_State4Fade: ;
            // Byte +108 drops by 1 per call and stops at 0, so from 0x80 it takes 128 calls. The
            // step advances only when the byte is 0 and V1 is 1, and it then sets the timer to
            // 0x60 and calls the pointer at 0x8003C7DC with 0x7CE.
            c.V0 = ps.ReadU8(c.S3 + 108);
            c.V0 = c.V0 - 0x1;
            if ((int)c.V0 < 0) {
                c.V0 = 0x0;
            }
            if (c.V0 != 0x0) {
                ps.WriteU8(c.S3 + 108, (byte)c.V0);
                goto L_ClampPosition;
            }
            ps.WriteU8(c.S3 + 108, (byte)c.V0);
            if (c.V1 == 0x0) {
                c.V0 = 0x60;
                goto L_ClampPosition;
            }
            c.V0 = 0x60;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x7CE;
            c.RA = 0x8019B2F4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L_NextStep;
        L_State4Step3: ;
            // Step 3 calls RCEN_AllocEntity twice per call with A0 = 0x80077A58 and A1 =
            // 0x8007EFD8. A zero result still counts as one of the two attempts. Each nonzero
            // record gets id 0x20 from the parent through RCEN_CreateEntityFromEntity, then +48 =
            // 2 and +36 = the parent's +36 plus 0x10.
            c.S4 = 0;
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 31320;
            c.S1 = 0x2;
            c.A0 = c.S0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.S0 + 30080;
                c.RA = 0x8019B318;
                RCEN_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0x0) {
                    c.S4 = c.S4 + 0x1;
                } else {
                    c.S4 = c.S4 + 0x1;
                    c.A0 = 0x20;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 0x8019B334;
                    RCEN_CreateEntityFromEntity(c, m);
                    ps.WriteU16(c.S2 + 48, (ushort)c.S1);
                    c.V0 = ps.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 0x10;
                    ps.WriteU16(c.S2 + 36, (ushort)c.V0);
                }
                c.V0 = (int)c.S4 < 0x2 ? 1u : 0u;
                if (c.V0 == 0x0) break;
                c.A0 = c.S0;
            }
            c.A0 = c.S0;
            // When the 0x60 timer ends, it is reset to 0x20 and +86 is cleared. The pointer at
            // 0x8003C7DC is then called with 0x660, and bit 3 is ORed into 0x8018068C as the step
            // becomes 4.
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0) {
                c.V0 = 0x20;
                goto L_ClampPosition;
            }
            c.V0 = 0x20;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            ps.WriteU16(c.S3 + 86, 0);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x660;
            c.RA = 0x8019B38C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = ps.ReadU16(c.S3 + 46);
            c.V0 = 0x80180000;
            c.V0 = ps.ReadU32(c.V0 + 1676);
            c.V1 = c.V1 + 0x1;
            c.V0 = c.V0 | 0x8;
        L_StoreFlagsAndStep: ;
            c.At = 0x80180000;
            ps.WriteU32(c.At + 1676, c.V0);
            ps.WriteU16(c.S3 + 46, (ushort)c.V1);
            goto L_ClampPosition;
        L_State4Step4: ;
            // Step 4 allocates one record with +48 = 3 on each call where the timer is even, 16
            // over its 0x20 calls. When the timer reaches zero the step becomes 5.
            c.V0 = ps.ReadU16(c.S3 + 128);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 31320;
                c.A1 = c.A0 + 30080;
                c.RA = 0x8019B3D4;
                RCEN_AllocEntity(c, m);
                c.S2 = c.V0;
                if (c.S2 == 0x0) {
                    c.A0 = 0x20;
                } else {
                    c.A0 = 0x20;
                    c.A1 = c.S3;
                    c.A2 = c.S2;
                    c.RA = 0x8019B3EC;
                    RCEN_CreateEntityFromEntity(c, m);
                    c.V0 = 0x3;
                    ps.WriteU16(c.S2 + 48, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S3 + 36);
                    c.V0 = c.V0 + 0x10;
                    ps.WriteU16(c.S2 + 36, (ushort)c.V0);
                }
            }
            c.V0 = ps.ReadU16(c.S3 + 128);
        // Shared tails: L_DecrementTimer advances the step only when the timer reaches zero,
        // L_NextStep reloads the step, and L_IncrementStep expects the step already in V0.
        L_DecrementTimer: ;
            c.V0 = c.V0 - 0x1;
            ps.WriteU16(c.S3 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0x0) goto L_ClampPosition;
        L_NextStep: ;
            c.V0 = ps.ReadU16(c.S3 + 46);
        L_IncrementStep: ;
            c.V0 = c.V0 + 0x1;
        L_StoreStep: ;
            ps.WriteU16(c.S3 + 46, (ushort)c.V0);
            goto L_ClampPosition;
        L_StateDebug: ;
            // State 0xFF prints the signed +86 with FntPrint, using the format at 0x8019FFA4. Bit
            // 0x80 of the halfword at 0x80097498 adds 1 and bit 0x20 subtracts 1, each once until
            // its bit clears, with +48 and +46 as latches. While the 0x80 latch holds, the call
            // jumps to the clamp and skips the 0x20 test.
            c.A1 = (uint)(short)ps.ReadU16(c.S3 + 86);
            c.A0 = 0x801A0000;
            c.A0 = c.A0 - 24668;
            c.RA = 0x8019B448;
            SoTN_main.FntPrint(c, m);
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0x0) {
                c.V0 = ps.ReadU16(c.S3 + 48);
                if (c.V0 != 0x0) goto L_ClampPosition;
                c.V0 = ps.ReadU16(c.S3 + 86);
                c.V1 = ps.ReadU16(c.S3 + 48);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 | 0x1;
                ps.WriteU16(c.S3 + 86, (ushort)c.V0);
                ps.WriteU16(c.S3 + 48, (ushort)c.V1);
            } else {
                ps.WriteU16(c.S3 + 48, 0);
            }
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0x0) {
                c.V0 = ps.ReadU16(c.S3 + 46);
                if (c.V0 == 0x0) {
                    c.V0 = ps.ReadU16(c.S3 + 86);
                    c.V1 = ps.ReadU16(c.S3 + 46);
                    c.V0 = c.V0 - 0x1;
                    c.V1 = c.V1 | 0x1;
                    ps.WriteU16(c.S3 + 86, (ushort)c.V0);
                    ps.WriteU16(c.S3 + 46, (ushort)c.V1);
                }
            } else {
                ps.WriteU16(c.S3 + 46, 0);
            }
        // The clamp adds the signed offsets at 0x8007308E and 0x80073092 to +2 and +6 and checks
        // only the bound that the sign of +8 points toward. When +8 is negative and the sum is
        // under 0x128, +2 becomes 0x128 minus the offset: an offset of 0x100 with +2 = 0x20 sums
        // to 0x120 and sets +2 to 0x28.
        L_ClampPosition: ;
            c.A0 = (uint)(short)ps.ReadU16(c.S3 + 2);
            c.A1 = 0x80070000;
            c.A1 = (uint)(short)ps.ReadU16(c.A1 + 12430);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 6);
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0 + 12434);
            c.S2 = c.V1 + c.V0;
            c.V0 = ps.ReadU32(c.S3 + 8);
            if ((int)c.V0 >= 0) {
                c.S1 = c.A0 + c.A1;
            } else {
                c.S1 = c.A0 + c.A1;
                c.V0 = (int)c.S1 < 0x128 ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = 0x128;
                    goto L_CheckY;
                }
                c.V0 = 0x128;
                c.V0 = c.V0 - c.A1;
                goto L_StoreX;
            }
            c.V0 = (int)c.S1 < 0x1D9 ? 1u : 0u;
            if (c.V0 != 0x0) {
                c.V0 = 0x1D8;
                goto L_CheckY;
            }
            c.V0 = 0x1D8;
            c.V0 = c.V0 - c.A1;
        L_StoreX: ;
            ps.WriteU16(c.S3 + 2, (ushort)c.V0);
        L_CheckY: ;
            // +6 follows the sign of +12 with bounds 0x138 and 0x1CB, and a sum of 0x1CC or more
            // becomes 0x1CB minus the offset. The offset is re-read unsigned here, which yields
            // the same low 16 bits.
            c.V0 = ps.ReadU32(c.S3 + 12);
            if ((int)c.V0 >= 0) {
                c.V0 = (int)c.S2 < 0x1CC ? 1u : 0u;
            } else {
                c.V0 = (int)c.S2 < 0x1CC ? 1u : 0u;
                c.V0 = (int)c.S2 < 0x138 ? 1u : 0u;
                if (c.V0 == 0x0) {
                    c.V0 = 0x138;
                    goto L_Restore;
                }
                c.V0 = 0x138;
                c.V1 = 0x80070000;
                c.V1 = ps.ReadU16(c.V1 + 12434);
                c.V0 = c.V0 - c.V1;
                goto L_StoreY;
            }
            if (c.V0 != 0x0) {
                c.V0 = 0x1CB;
                goto L_Restore;
            }
            c.V0 = 0x1CB;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 - c.V1;
        L_StoreY: ;
            ps.WriteU16(c.S3 + 6, (ushort)c.V0);
        L_Restore: ;
            // Restores RA and S0–S6 from the entry slots and releases the 56-byte frame, so the
            // caller sees its saved registers unchanged.
            c.RA = ps.ReadU32(c.SP + 52);
            c.S6 = ps.ReadU32(c.SP + 48);
            c.S5 = ps.ReadU32(c.SP + 44);
            c.S4 = ps.ReadU32(c.SP + 40);
            c.S3 = ps.ReadU32(c.SP + 36);
            c.S2 = ps.ReadU32(c.SP + 32);
            c.S1 = ps.ReadU32(c.SP + 28);
            c.S0 = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 56;
        }
    }
}
