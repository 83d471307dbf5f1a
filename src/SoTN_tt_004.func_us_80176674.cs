/*
 * Each call moves the object whose address arrives in A0 toward a moving target point and then
 * runs one step of a small state machine for it. A phase word at 0x80178638 advances by 16 each
 * call and wraps at 4096; rcos of it sways the target vertically, and the target sits 0x180000 to
 * either side of the point read from 0x800733D8/0x800733DC. The distance to the target chooses how
 * large a fraction of the gap is added to the position. StepAngleTowards_tt_004 then turns two
 * stored angles a little toward headings from ratan2. The halfword at +0x2C picks a handler from a
 * table at 0x801723E8; most steps end in ProcessEvent_tt_004 and func_us_80172E84. The scratch
 * words from 0x8017861C to 0x80178638 carry the target, the offsets and the distance from one
 * stage to the next.
 */
namespace Recompiled {
    public static partial class SoTN_tt_004 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_80176674(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Every access below uses this PSMemory view, so m must be a PSMemory or the cast
            // throws InvalidCastException.
            ZalriVel.Runtime.Memory.PSMemory mps = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 32-byte frame keeps S0, S1 and RA at +16, +20 and +24; the exit at L11 restores
            // them and releases the frame.
            c.SP = c.SP - 32;
            mps.WriteU32(c.SP + 16, c.S0);
            // S0 holds the object address for the whole method. The words at +0 and +4 are moved
            // by adding the words at +8 and +12, which this method computes.
            c.S0 = c.A0;
            mps.WriteU32(c.SP + 24, c.RA);
            mps.WriteU32(c.SP + 20, c.S1);
            // Each RA assignment loads the return address that the following callee receives in
            // the context.
            c.RA = 0x8017668C;
            CheckSwordLevel(c, m);
            c.V0 = 0x80180000;
            // The phase word is stepped by 16 and masked to 0..4095; for example 4088 becomes 4104
            // & 4095 = 8.
            c.V0 = mps.ReadU32(c.V0 - 0x79C8);
            c.V1 = 0x80070000;
            c.V1 = mps.ReadU16(c.V1 + 0x33EC);
            c.V0 = c.V0 + 0x10;
            c.A0 = c.V0 & 4095;
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79C8, c.A0);
            // A zero halfword at 0x800733EC places the target 0x180000 to the right; any other
            // value uses 0xFFE80000, which is −0x180000 as a signed word.
            if (c.V1 == 0) {
                c.A1 = 0 + 0x180000;
            }
            else {
                c.A1 = 0 + 0x180000;
                c.A1 = 4293394432;
            }
            c.V0 = 0x80070000;
            c.V0 = mps.ReadU32(c.V0 + 0x33D8);
            c.V1 = 0x001C0000;
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79DC, c.A1);
            c.At = 0x80180000;
            // Target X is stored at 0x8017861C. 0x1C0000 is parked at 0x80178628 and is added to
            // the rcos result when target Y is formed.
            mps.WriteU32(c.At - 0x79D8, c.V1);
            c.V0 = c.V0 + c.A1;
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79E4, c.V0);
            c.RA = 0x801766E8;
            // A0 still holds the new phase value from the masking step, so rcos gets that angle.
            Recompiled.SoTN_main.rcos(c, m);
            c.A1 = 0x80180000;
            c.A1 = mps.ReadU32(c.A1 - 0x79E4);
            c.V1 = mps.ReadU32(c.S0);
            c.A1 = c.A1 - c.V1;
            // Only the upper 16 bits of the X gap are kept, so its square fits in the 32-bit LO
            // register; HI is written but not read.
            c.A1 = (uint)((int)c.A1 >> 16);
            {
                long _mr = (long)(int)c.A1 * (long)(int)c.A1;
                c.LO = (uint)_mr;
                c.HI = (uint)(_mr >> 32);
            }
            // Target Y = word at 0x800733DC − ((rcos << 8) + 0x1C0000). It goes to 0x80178620, and
            // the Y gap is taken from it.
            c.V0 = c.V0 << 8;
            c.A0 = 0x80180000;
            c.A0 = mps.ReadU32(c.A0 - 0x79D8);
            c.V1 = 0x80070000;
            c.V1 = mps.ReadU32(c.V1 + 0x33DC);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - c.V0;
            c.V0 = mps.ReadU32(c.S0 + 4);
            // MFLO a0
            c.A0 = c.LO;
            c.V0 = c.V1 - c.V0;
            c.V0 = (uint)((int)c.V0 >> 16);
            {
                long _mr = (long)(int)c.V0 * (long)(int)c.V0;
                c.LO = (uint)_mr;
                c.HI = (uint)(_mr >> 32);
            }
            c.At = 0x80180000;
            // The scratch words are overwritten here: 0x80178624 now holds the shifted X gap and
            // 0x80178628 the shifted Y gap. The ratan2 calls below read these two words.
            mps.WriteU32(c.At - 0x79DC, c.A1);
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79E0, c.V1);
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79D8, c.V0);
            // MFLO v0
            c.V0 = c.LO;
            // The sum of the two squares is shifted left by 12 for SquareRoot12, and the result is
            // shifted right by 12 before use.
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 12;
            c.RA = 0x8017675C;
            Recompiled.SoTN_main.SquareRoot12(c, m);
            c.V1 = (uint)((int)c.V0 >> 12);
            // The distance at 0x80178634 chooses the step size. Below 60, a sixty-fourth of the
            // gap is added; from 60 to 99, a thirty-second; from 100 up, a sixteenth.
            c.V0 = (int)c.V1 < (int)60 ? 1u : 0;
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79CC, c.V1);
            if (c.V0 == 0) {
                c.V0 = (int)c.V1 < (int)100 ? 1u : 0;
            }
            else {
                c.V0 = (int)c.V1 < (int)100 ? 1u : 0;
                c.V0 = 0x80180000;
                c.V0 = mps.ReadU32(c.V0 - 0x79E4);
                c.V1 = mps.ReadU32(c.S0);
                c.A0 = mps.ReadU32(c.S0 + 4);
                c.V0 = c.V0 - c.V1;
                c.V1 = 0x80180000;
                c.V1 = mps.ReadU32(c.V1 - 0x79E0);
                // For a full X gap of 0x100000 (target minus position, not the shifted value),
                // shifting by 6 stores a velocity of 0x4000 at +8. The 5 and 4 shifts below give
                // 0x8000 and 0x10000.
                c.V0 = (uint)((int)c.V0 >> 6);
                mps.WriteU32(c.S0 + 8, c.V0);
                c.V1 = c.V1 - c.A0;
                c.V1 = (uint)((int)c.V1 >> 6);
                goto L0;
            }
            if (c.V0 != 0) {
                c.V0 = 0x80180000;
                c.V0 = mps.ReadU32(c.V0 - 0x79E4);
                c.V1 = mps.ReadU32(c.S0);
                c.A0 = mps.ReadU32(c.S0 + 4);
                c.V0 = c.V0 - c.V1;
                c.V1 = 0x80180000;
                c.V1 = mps.ReadU32(c.V1 - 0x79E0);
                c.V0 = (uint)((int)c.V0 >> 5);
                mps.WriteU32(c.S0 + 8, c.V0);
                c.V1 = c.V1 - c.A0;
                c.V1 = (uint)((int)c.V1 >> 5);
            }
            else {
                c.V0 = 0x80180000;
                c.V0 = mps.ReadU32(c.V0 - 0x79E4);
                c.V1 = mps.ReadU32(c.S0);
                c.A0 = mps.ReadU32(c.S0 + 4);
                c.V0 = c.V0 - c.V1;
                c.V1 = 0x80180000;
                c.V1 = mps.ReadU32(c.V1 - 0x79E0);
                c.V0 = (uint)((int)c.V0 >> 4);
                mps.WriteU32(c.S0 + 8, c.V0);
                c.V1 = c.V1 - c.A0;
                c.V1 = (uint)((int)c.V1 >> 4);
            }
        // L0 is reached from all three distance bands, with the Y velocity in V1.
        L0:
            mps.WriteU32(c.S0 + 12, c.V1);
            c.V0 = mps.ReadU32(c.S0);
            c.V1 = mps.ReadU32(c.S0 + 8);
            c.A0 = mps.ReadU32(c.S0 + 12);
            // Each position word gets its velocity added, so the object closes a fixed fraction of
            // the gap each call.
            c.V0 = c.V0 + c.V1;
            mps.WriteU32(c.S0, c.V0);
            c.V0 = mps.ReadU32(c.S0 + 4);
            c.V1 = 0x80180000;
            c.V1 = mps.ReadU32(c.V1 - 0x79CC);
            c.V0 = c.V0 + c.A0;
            // When the distance is below 17, the heading aims at the fixed angle 1024 instead of
            // calling ratan2 on a tiny gap.
            c.V1 = (uint)((int)c.V1 < (int)17 ? 1 : 0);
            if (c.V1 != 0) {
                mps.WriteU32(c.S0 + 4, c.V0);
            }
            else {
                mps.WriteU32(c.S0 + 4, c.V0);
                c.A0 = 0x80180000;
                // ratan2 gets the shifted Y gap in A0 and the X gap in A1. Its result, masked to
                // 0..4095, is kept at +0x84 as the target heading.
                c.A0 = mps.ReadU32(c.A0 - 0x79D8);
                c.A1 = 0x80180000;
                c.A1 = mps.ReadU32(c.A1 - 0x79DC);
                c.RA = 0x80176854;
                Recompiled.SoTN_main.@ratan2(c, m);
                c.A0 = c.V0 & 4095;
                // The current heading at +0x88 is sign-extended, and 8 is passed in A2 as the step
                // size.
                c.A1 = (uint)(short)mps.ReadU16(c.S0 + 0x88);
                c.A2 = 8;
                mps.WriteU16(c.S0 + 0x84, (ushort)c.A0);
                goto L1;
            }
            c.A0 = 1024;
            c.A1 = (uint)(short)mps.ReadU16(c.S0 + 0x88);
            c.A2 = 8;
        L1:
            c.RA = 0x8017687C;
            // The stepped heading goes to +0x86 and is copied into +0x88, so the next call starts
            // from it.
            StepAngleTowards_tt_004(c, m);
            mps.WriteU16(c.S0 + 0x86, (ushort)c.V0);
            // S1 holds 0x80170088 until the rsin result is added to that word.
            c.S1 = 0x80170000;
            c.S1 = c.S1 + 0x88;
            c.V0 = 0x80180000;
            c.V0 = mps.ReadU32(c.V0 - 0x79DC);
            c.A0 = mps.ReadU16(c.S0 + 0x86);
            c.V1 = mps.ReadU16(c.S0 + 0x86);
            // Absolute X gap times 32; for example −3 becomes 96.
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 5;
            c.A1 = c.V0;
            c.V0 = 0x80180000;
            c.V0 = mps.ReadU32(c.V0 - 0x79D8);
            c.V1 = c.V1 - 1024;
            mps.WriteU16(c.S0 + 0x88, (ushort)c.A0);
            c.At = 0x80170000;
            // Heading − 1024 is written as a halfword to 0x8017007C.
            mps.WriteU16(c.At + 0x7C, (ushort)c.V1);
            c.V1 = mps.ReadU32(c.S1);
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79DC, c.A1);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.A2 = c.V0 << 5;
            // A0 = −(word at 0x80170088), and A1 becomes the larger of the two scaled absolute
            // gaps; both are also saved at 0x8017862C and 0x80178630.
            c.A0 = 0u - c.V1;
            c.V0 = (int)c.A1 < (int)c.A2 ? 1u : 0;
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79D8, c.A2);
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79D4, c.A0);
            if (c.V0 != 0) {
                c.A1 = c.A2;
            }
            c.At = 0x80180000;
            mps.WriteU32(c.At - 0x79D0, c.A1);
            c.RA = 0x80176914;
            // This second ratan2 result, masked to 0..4095, is kept at +0x8A. It is approached
            // from the angle at +0x8E in steps of 32, and the result goes to +0x8C and +0x8E.
            Recompiled.SoTN_main.@ratan2(c, m);
            c.A0 = c.V0 & 4095;
            c.A1 = (uint)(short)mps.ReadU16(c.S0 + 0x8E);
            c.A2 = 32;
            mps.WriteU16(c.S0 + 0x8A, (ushort)c.A0);
            c.RA = 0x80176928;
            StepAngleTowards_tt_004(c, m);
            mps.WriteU16(c.S0 + 0x8C, (ushort)c.V0);
            c.A0 = (uint)(short)mps.ReadU16(c.S0 + 0x8C);
            mps.WriteU16(c.S0 + 0x8E, (ushort)c.V0);
            c.RA = 0x80176938;
            Recompiled.SoTN_main.rsin(c, m);
            // The word at 0x80170088 grows by rsin × 96 >> 12; an rsin result of 4096 adds 96.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V0 = mps.ReadU32(c.S1);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V1 = c.V1 + c.V0;
            mps.WriteU32(c.S1, c.V1);
            c.V0 = mps.ReadU16(c.S0 + 0x8C);
            c.At = 0x80170000;
            // The stepped angle is also copied as a halfword to 0x80170078.
            mps.WriteU16(c.At + 0x78, (ushort)c.V0);
            c.V1 = mps.ReadU16(c.S0 + 0x2C);
            // Step indices 0 to 4 go through the table; index 5 or more skips straight to L10.
            c.V0 = (uint)(c.V1 < (uint)5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                c.At = 0x80170000;
                c.At = c.At + c.V0;
                // The table word at 0x801723E8 + 4 × index is matched against the handler
                // addresses below. Any other value is passed to Dispatcher.Call, and the method
                // returns at once.
                c.V0 = mps.ReadU32(c.At + 0x23E8);
                switch (c.V0) {
                case 0x8017698C: goto L2;
                case 0x801769BC: goto L3;
                case 0x80176AB8: goto L5;
                case 0x80176B50: goto L7;
                case 0x80176B78: goto L9;
                case 0x80177A4C: goto L12;
                case 0x80177A8C: goto L13;
                case 0x80177AB0: goto L14;
                case 0x80177AC4: goto L15;
                case 0x80177AE8: goto L16;
                case 0x80177B0C: goto L17;
                case 0x80177B68: goto L20;
                case 0x80177B8C: goto L21;
                case 0x80177BAC: goto L22;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                }
            // Calls func_us_80172940 on the object, then moves the byte at 0x8003BFBC to 3 if it
            // is 1 or 2. Because of the unsigned compare, 0 − 1 wraps high, so 0 stays unchanged.
            L2:
                c.A0 = c.S0;
                c.RA = 0x80176994;
                func_us_80172940(c, m);
                c.V1 = 0x80040000;
                c.V1 = c.V1 - 0x4044;
                c.V0 = mps.ReadU8(c.V1 + 0);
                c.V0 = c.V0 - 1;
                c.V0 = (uint)(c.V0 < (uint)2 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = (uint)3;
                    goto L10;
                }
                c.V0 = (uint)3;
                mps.WriteU8(c.V1 + 0, (byte)c.V0);
                goto L10;
            // Goes on to L4 only if all five checks fail: the call at 0x80178078 returns zero,
            // CheckAllEntitiesValid_tt_004 returns zero, the word at 0x80178B80 is not 1, the word
            // at 0x8003C704 is zero, and the word at 0x800973FC is nonzero.
            L3:
                c.A0 = 1;
                c.RA = 0x801769C4;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x80178078);
                if (c.V0 != 0) {
                    c.V0 = 209;
                }
                else {
                    c.V0 = 209;
                    c.RA = 0x801769D4;
                    CheckAllEntitiesValid_tt_004(c, m);
                    if (c.V0 != 0) {
                        c.V0 = 209;
                    }
                    else {
                        c.V0 = 209;
                        c.V1 = 0x80180000;
                        c.V1 = mps.ReadU32(c.V1 - 0x7480);
                        c.V0 = 1;
                        if (c.V1 == c.V0) {
                            c.V0 = 209;
                        }
                        else {
                            c.V0 = 209;
                            c.V0 = 0x80040000;
                            c.V0 = mps.ReadU32(c.V0 - 0x38FC);
                            if (c.V0 != 0) {
                                c.V0 = 209;
                            }
                            else {
                                c.V0 = 209;
                                c.V0 = 0x80090000;
                                c.V0 = mps.ReadU32(c.V0 + 0x73FC);
                                if (c.V0 == 0) {
                                    c.V0 = 209;
                                    goto L4;
                                }
                                c.V0 = 209;
                            }
                        }
                    }
                }
                // If any check passes, +0x26 is set to 209, the step index is reset to 0, and a
                // byte of 3 at 0x8003BFBC becomes 4. The jump to L11 then skips
                // ProcessEvent_tt_004 and func_us_80172E84.
                c.A0 = 0x80040000;
                c.A0 = c.A0 - 0x4044;
                mps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                mps.WriteU16(c.S0 + 0x2C, (ushort)0);
                c.V1 = mps.ReadU8(c.A0);
                c.V0 = 3;
                if (c.V1 != c.V0) {
                    c.V0 = 4;
                    goto L11;
                }
                c.V0 = 4;
                mps.WriteU8(c.A0 + 0, (byte)c.V0);
                goto L11;
            // Recomputes the distance from the new position to the stored target and saves it at
            // 0x80178634. A distance below 32 advances the step.
            L4:
                c.V1 = 0x80180000;
                c.V1 = mps.ReadU32(c.V1 - 0x79E4);
                c.V0 = mps.ReadU32(c.S0);
                c.V1 = c.V1 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 16);
                {
                    long _mr = (long)(int)c.V1 * (long)(int)c.V1;
                    c.LO = (uint)_mr;
                    c.HI = (uint)(_mr >> 32);
                }
                c.A1 = mps.ReadU32(c.S0 + 4);
                c.V0 = 0x80180000;
                c.V0 = mps.ReadU32(c.V0 - 0x79E0);
                // MFLO a0
                c.A0 = c.LO;
                c.V0 = c.V0 - c.A1;
                c.V0 = (uint)((int)c.V0 >> 16);
                {
                    long _mr = (long)(int)c.V0 * (long)(int)c.V0;
                    c.LO = (uint)_mr;
                    c.HI = (uint)(_mr >> 32);
                }
                c.At = 0x80180000;
                mps.WriteU32(c.At - 0x79DC, c.V1);
                c.At = 0x80180000;
                mps.WriteU32(c.At - 0x79D8, c.V0);
                // MFLO v0
                c.V0 = c.LO;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 12;
                c.RA = 0x80176A98;
                Recompiled.SoTN_main.SquareRoot12(c, m);
                c.V0 = (uint)((int)c.V0 >> 12);
                c.At = 0x80180000;
                mps.WriteU32(c.At - 0x79CC, c.V0);
                c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
                if (c.V0 != 0) goto L8;
                goto L10;
            // Clears the word at 0x8003C8B8 and creates one event entity of type 221, then
            // advances the step.
            L5:
                c.V1 = 0x80180000;
                c.V1 = mps.ReadU32(c.V1 - 0x79AC);
                c.V0 = 1;
                c.At = 0x80040000;
                mps.WriteU32(c.At - 0x3748, 0);
                // The variant is 1275 when the word at 0x80178654 is 1. Otherwise a byte of 3 at
                // 0x8003BFBC gives 1278 and sets that byte to 4. Failing both, 1276 is used when
                // the word at 0x8017864C is below 50, and 1279 when it is not.
                if (c.V1 != c.V0) {
                    c.V0 = 3;
                }
                else {
                    c.V0 = 3;
                    c.A0 = c.S0;
                    c.A1 = 221;
                    c.A2 = 1275;
                    goto L6;
                }
                c.S1 = 0x80040000;
                c.S1 = c.S1 - 0x4044;
                c.V1 = mps.ReadU8(c.S1);
                if (c.V1 != c.V0) {
                    c.A0 = c.S0;
                }
                else {
                    c.A0 = c.S0;
                    c.A1 = 221;
                    c.A2 = 1278;
                    c.RA = 0x80176B08;
                    CreateEventEntity_tt_004(c, m);
                    c.V0 = 4;
                    mps.WriteU8(c.S1 + 0, (byte)c.V0);
                    goto L8;
                }
                c.V0 = 0x80180000;
                c.V0 = mps.ReadU32(c.V0 - 0x79B4);
                c.V0 = (uint)((int)c.V0 < (int)50 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A1 = 221;
                }
                else {
                    c.A1 = 221;
                    c.A0 = c.S0;
                    c.A2 = 1276;
                    goto L6;
                }
                c.A0 = c.S0;
                c.A2 = 1279;
            L6:
                c.RA = 0x80176B48;
                CreateEventEntity_tt_004(c, m);
                goto L8;
            // Advances the step only once the word at 0x80172314 equals 99; L23 writes 99 there.
            L7:
                c.V1 = 0x80170000;
                c.V1 = mps.ReadU32(c.V1 + 0x2314);
                c.V0 = 99;
                if (c.V1 != c.V0) goto L10;
            // L8 adds one to the step index at +0x2C.
            L8:
                c.V0 = mps.ReadU16(c.S0 + 0x2C);
                c.V0 = c.V0 + 1;
                mps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                goto L10;
            // Sets the word at 0x8003C8B8 to 1 and +0x26 to 209, and resets the step index to 0.
            L9:
                c.V0 = 1;
                c.At = 0x80040000;
                mps.WriteU32(c.At - 0x3748, c.V0);
                c.V0 = 209;
                mps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                mps.WriteU16(c.S0 + 0x2C, (ushort)0);
            }
        // L10 calls ProcessEvent_tt_004 with A1 = 0, then copies two halfwords of the object into
        // words at 0x80170080 and 0x80170084.
        L10:
            c.A0 = c.S0;
            c.A1 = 0;
            c.RA = 0x80176B9C;
            ProcessEvent_tt_004(c, m);
            c.V0 = (uint)(short)mps.ReadU16(c.S0 + 2);
            // Each copied value is (halfword − 128) × 32; for example 160 becomes 1024 and 100
            // becomes −896.
            c.V0 = c.V0 - 128;
            c.V0 = c.V0 << 5;
            c.At = 0x80170000;
            mps.WriteU32(c.At + 0x80, c.V0);
            c.V0 = (uint)(short)mps.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 128;
            c.V0 = c.V0 << 5;
            c.At = 0x80170000;
            mps.WriteU32(c.At + 0x84, c.V0);
            // func_us_80172E84 gets the object in A0 and the sign-extended halfword at +0x80 in
            // A1.
            c.A1 = (uint)(short)mps.ReadU16(c.S0 + 128);
            c.A0 = c.S0;
            c.RA = 0x80176BD8;
            func_us_80172E84(c, m);
        L11:
            c.RA = mps.ReadU32(c.SP + 24);
            c.S1 = mps.ReadU32(c.SP + 20);
            c.S0 = mps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        // The code from here on lies after the return and is reached only through the table
        // switch. Each handler calls function pointers read from words near 0x8003C800.
        L12:
            c.V1 = 0x80040000;
            c.V1 = mps.ReadU32(c.V1 - 0x38FC);
            // 0x04020000 is written to +0x34 on both paths. A nonzero word at 0x8003C704 then ends
            // in L22, which destroys the object.
            c.V0 = 0x04020000;
            if (c.V1 != 0) {
                mps.WriteU32(c.S0 + 0x34, c.V0);
                goto L22;
            }
            mps.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3780);
            c.RA = 0x80177A74;
            // If the pointer at 0x8003C880 returns nonzero, the pointer at 0x8003C7DC is called
            // with 16 and the step advances; on zero the step stays.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.A0 = 16;
                goto L24;
            }
            c.A0 = 16;
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3824);
            goto L18;
        // Advances the step when the pointer at 0x8003C884 returns nonzero.
        L13:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x377C);
            c.RA = 0x80177AA0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto L19;
            goto L24;
        // Passes the halfword at +0x30 to the pointer at 0x8003C7DC, then advances the step.
        L14:
            c.A0 = mps.ReadU16(c.S0 + 0x30);
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3824);
            goto L18;
        L15:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3808);
            c.RA = 0x80177AD8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto L19;
            goto L24;
        // Uses the same pointer as L15 with the test reversed: a zero result advances the step.
        L16:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3808);
            c.RA = 0x80177AFC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0) goto L24;
            goto L19;
        // If either bit of mask 96 is set in the word at 0x8003C708, the object is destroyed with
        // 99. Otherwise this step mirrors L12, using argument 17.
        L17:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x38F8);
            c.V0 = c.V0 & 96;
            if (c.V0 != 0) {
                c.V0 = 99;
                goto L23;
            }
            c.V0 = 99;
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3780);
            c.RA = 0x80177B38;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.A0 = 17;
                goto L24;
            }
            c.A0 = 17;
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3824);
        // L18 calls the pointer held in V0 with the argument already in A0, then falls into L19.
        L18:
            c.RA = 0x80177B54;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // L19 advances the step index, then mirrors it at L24.
        L19:
            c.V0 = mps.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V0 + 1;
            mps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L24;
        // A nonzero return from the pointer at 0x8003C884 ends in L23 with 99, which destroys the
        // object.
        L20:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x377C);
            c.RA = 0x80177B7C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0) {
                c.V0 = 99;
                goto L24;
            }
            c.V0 = 99;
            goto L23;
        // Calls the pointer at 0x8003C7DC with 10 and sets the step index directly to 4.
        L21:
            c.V0 = 0x80040000;
            c.V0 = mps.ReadU32(c.V0 - 0x3824);
            c.A0 = 10;
            c.RA = 0x80177BA0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 4;
            mps.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L24;
        L22:
            c.V0 = 99;
        // L23 writes V0 to 0x80172314 and then calls DestroyEntity_tt_004 on the object; L7
        // watches that word for 99.
        L23:
            c.At = 0x80170000;
            mps.WriteU32(c.At + 0x2314, c.V0);
            c.A0 = c.S0;
            c.RA = 0x80177BC0;
            DestroyEntity_tt_004(c, m);
            goto L25;
        // L24 copies the current step index into 0x80172314, so that word tracks the step unless
        // L23 has set it.
        L24:
            c.V0 = mps.ReadU16(c.S0 + 0x2C);
            c.At = 0x80170000;
            mps.WriteU32(c.At + 0x2314, c.V0);
        // L25 reloads RA from +20 and S0 from +16 and raises SP by 24.
        L25:
            c.RA = mps.ReadU32(c.SP + 20);
            c.S0 = mps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// The body is empty, so a call changes neither the context nor memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_80176BF0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        }
    }
};
