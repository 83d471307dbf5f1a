/*
 * Runs one frame of a state machine for the entity whose address arrives in A0, emulating a MIPS
 * routine through CpuContext registers and PSMemory. After CheckSwordLevel, a halfword flag at a
 * fixed address either resets the entity to state 212 with step 0, or lets the frame go on. The
 * step halfword at entity+44 then picks a phase through a nine-entry jump table read from memory.
 * The phases pick a random point near a base, turn toward it, glide to it, wait on a frame
 * counter, spin the global angle, or look for a target. They share a scratch block around
 * 0x80178568 and globals around 0x80170000. Frames that reach the shared tail then process events
 * and refresh the position values, and in steps 5 and 6 also make an optional random call and two
 * func_us_801724E8 calls.
 */
namespace Recompiled;
using Microsoft.Win32.SafeHandles;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_tt_004 {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801746BC(CpuContext c, IMemory m) {
        PSMemory psMem = (PSMemory)m;
        // The prologue reserves 24 bytes of emulated stack and saves S0 and RA at SP+16 and SP+20;
        // the epilogue restores both and releases the frame.
        c.SP -= 24u;
            psMem.WriteU32(c.SP + 16, c.S0);
            psMem.WriteU32(c.SP + 20, c.RA);
            // S0 keeps the entity pointer for the whole method, because A0 is reused as an
            // argument register by each call.
            c.S0 = c.A0;
            // Each RA assignment before a call stores the address a MIPS call would leave there;
            // the C# call itself returns normally.
            c.RA = 2149009104u;
            CheckSwordLevel(c, m);
            c.V0 = 2147942400u;
            c.V0 = psMem.ReadU16((c.V0 + 12176u));
            // A nonzero halfword at 0x80072F90 switches the entity to state 212 with step 0, then
            // goes straight to the epilogue, skipping the phases and the shared tail.
            if (c.V0 != 0) {
                c.V0 = 212u;
                psMem.WriteU16((c.S0 + 38u), (ushort)c.V0);
                psMem.WriteU16((c.S0 + 44u), unchecked((ushort)(0u)));
            } else {
                c.V0 = 212u;
                // The word at 0x80170080 becomes (x at +2, signed, minus 128) << 5; for example x
                // = 160 gives 32 << 5 = 1024. The y at +6 goes to 0x80170084 the same way.
                c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                c.V0 -= (uint)(128u);
                c.V0 <<= 5;
                c.At = 2148990976u;
                psMem.WriteU32((c.At + 128u), c.V0);
                c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)psMem.ReadU16((c.V1 + 12430u));
                c.V0 -= (uint)(128u);
                c.V0 <<= 5;
                c.At = 2148990976u;
                psMem.WriteU32((c.At + 132u), c.V0);
                c.V0 = 2147942400u;
                // entity+144 becomes (word at 0x800730B0 << 8) plus the signed halfword at
                // 0x8007308E, and entity+148 is built the same way from 0x800730B4 and 0x80073092;
                // the phases below measure from this base point.
                c.V0 = psMem.ReadU32((c.V0 + 12464u));
                c.A0 = psMem.ReadU16((c.S0 + 44u));
                c.V0 <<= 8;
                c.V0 += c.V1;
                psMem.WriteU32((c.S0 + 144u), c.V0);
                c.V0 = 2147942400u;
                c.V0 = psMem.ReadU32((c.V0 + 12468u));
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)psMem.ReadU16((c.V1 + 12434u));
                c.V0 <<= 8;
                c.V0 += c.V1;
                psMem.WriteU32((c.S0 + 148u), c.V0);
                // Only steps 0 to 8 index the jump table; a larger step skips every phase and
                // falls through to the shared tail.
                c.V0 = (uint)((c.A0 < 9u) ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.A0 << 2;
                } else {
                    c.V0 = c.A0 << 2;
                    c.At = 2148990976u;
                    c.At += c.V0;
                    // Each table word is a code address, and the switch matches it against the
                    // known phase entry points instead of jumping to it.
                    c.V0 = psMem.ReadU32((c.At + 9032u));
                    bool storeStep = false;
                    uint jumpTarget = c.V0;
                    switch (jumpTarget) {
                        case 0x8017477Cu:
                            c.A0 = c.S0;
                            c.RA = 2149009284u;
                            // This phase only calls func_us_80172940 with the entity and leaves
                            // the step unchanged.
                            func_us_80172940(c, m);
                            c.A0 = c.S0;
                            break;
                        case 0x8017478Cu:
                            c.V0 = 1u;
                            // Sets the flag at entity+152 that the step 5/6 part of the tail
                            // consumes and clears.
                            psMem.WriteU16((c.S0 + 152u), (ushort)c.V0);
                            c.RA = 2149009304u;
                            SoTN_main.rand(c, m);
                            c.A0 = c.V0;
                            // This is a signed remainder by 128 with truncation toward zero, since
                            // negatives get +127 before the shift. For r = 300: 300 >> 7 = 2, 2 <<
                            // 7 = 256, remainder 44. For r = -5: (-5 + 127) >> 7 = 0, remainder
                            // -5.
                            if ((int)c.A0 >= 0) {
                                c.V0 = (uint)((int)c.V0 >> 7);
                            } else {
                                c.V0 = (uint)((int)c.V0 >> 7);
                                c.V0 = c.A0 + 127u;
                                c.V0 = (uint)((int)c.V0 >> 7);
                            }
                            c.V0 <<= 7;
                            c.V1 = psMem.ReadU32((c.S0 + 144u));
                            c.V0 = c.A0 - c.V0;
                            // Target x = base x at +144 + 64 + remainder, so a nonnegative rand
                            // gives an offset of 64 to 191; it is stored at 0x80178578.
                            c.V1 += (uint)(64u);
                            c.V0 += c.V1;
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31368u), c.V0);
                            c.RA = 2149009360u;
                            SoTN_main.rand(c, m);
                            c.A1 = c.V0;
                            if ((int)c.A1 >= 0) {
                                c.V1 = c.A1;
                            } else {
                                c.V1 = c.A1;
                                c.V1 = c.A1 + 127u;
                            }
                            // The y remainder by 128 is added to +148 plus 64 and stored at
                            // 0x8017857C, and the step then advances by one.
                            c.V1 = (uint)((int)c.V1 >> 7);
                            c.V1 <<= 7;
                            c.V1 = c.A1 - c.V1;
                            c.V0 = psMem.ReadU16((c.S0 + 44u));
                            c.A0 = psMem.ReadU32((c.S0 + 148u));
                            c.A0 += (uint)(64u);
                            c.V1 += c.A0;
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31364u), c.V1);
                            c.V0 += (uint)(1u);
                            storeStep = true;
                            break;
                        case 0x80174810u:
                            c.A0 = 2149056512u;
                            c.A0 = psMem.ReadU32((c.A0 - 31364u));
                            c.V0 = psMem.ReadU32((c.S0 + 148u));
                            c.V1 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                            c.A1 = 2149056512u;
                            c.A1 = psMem.ReadU32((c.A1 - 31368u));
                            // The deltas are taken from the current position: dy = target y −
                            // (+148) − y at +6, and dx = target x − (+144) − x at +2. They are
                            // saved at 0x80178574 and 0x80178570 and passed to ratan2 as A0 and
                            // A1.
                            c.A0 -= c.V0;
                            c.A0 -= c.V1;
                            c.V0 = psMem.ReadU32((c.S0 + 144u));
                            c.V1 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31372u), c.A0);
                            c.A1 -= c.V0;
                            c.A1 -= c.V1;
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31376u), c.A1);
                            c.RA = 2149009496u;
                            SoTN_main.ratan2(c, m);
                            // The result is masked to 0–4095 and kept at +132 as the goal.
                            // StepAngleTowards_tt_004 gets the goal, the angle at +136 and 32, and
                            // its result is stored at +134 and +136.
                            c.A0 = c.V0 & 0xFFFu;
                            c.A1 = (uint)((short)psMem.ReadU16((c.S0 + 136u)));
                            c.A2 = 32u;
                            psMem.WriteU16((c.S0 + 132u), (ushort)c.A0);
                            c.RA = 2149009516u;
                            StepAngleTowards_tt_004(c, m);
                            c.A0 = (uint)((short)psMem.ReadU16((c.S0 + 132u)));
                            psMem.WriteU16((c.S0 + 134u), (ushort)c.V0);
                            c.V1 = (uint)((short)psMem.ReadU16((c.S0 + 134u)));
                            // The step advances only when the returned angle equals the goal;
                            // otherwise this phase repeats next frame.
                            if (c.A0 != c.V1) {
                                psMem.WriteU16((c.S0 + 136u), (ushort)c.V0);
                            } else {
                                psMem.WriteU16((c.S0 + 136u), (ushort)c.V0);
                                c.V0 = psMem.ReadU16((c.S0 + 44u));
                                c.V0 += (uint)(1u);
                                psMem.WriteU16((c.S0 + 44u), (ushort)c.V0);
                            }
                            c.V0 = psMem.ReadU16((c.S0 + 134u));
                            // The global angle halfword at 0x8017007C becomes the result minus
                            // 1024, truncated to 16 bits.
                            c.V0 -= (uint)(1024u);
                            c.At = 2148990976u;
                            psMem.WriteU16((c.At + 124u), (ushort)c.V0);
                            c.A0 = c.S0;
                            break;
                        case 0x801748B0u:
                            c.A0 = c.S0;
                            c.V0 = 2149056512u;
                            c.V0 = psMem.ReadU32((c.V0 - 31368u));
                            c.A1 = psMem.ReadU32((c.S0 + 144u));
                            c.V1 = 2149056512u;
                            c.V1 = psMem.ReadU32((c.V1 - 31364u));
                            c.A2 = psMem.ReadU32((c.S0 + 148u));
                            c.A3 = psMem.ReadU32((c.S0 + 144u));
                            // A1 and A2 get the target's offsets from the base point; they stay in
                            // place as arguments for CalculateDistance_tt_004.
                            c.A1 = c.V0 - c.A1;
                            c.A2 = c.V1 - c.A2;
                            c.V0 -= c.A3;
                            c.A3 = psMem.ReadU32((c.S0 + 0u));
                            // Velocity x at +8 = (((target x − base x) << 16) − position word at
                            // +0) >> 4, an arithmetic shift, so each frame covers a sixteenth of
                            // the remaining gap. +12 is built the same way from the y values and
                            // +4.
                            c.V0 <<= 16;
                            c.V0 -= c.A3;
                            c.A3 = psMem.ReadU32((c.S0 + 148u));
                            c.V0 = (uint)((int)c.V0 >> 4);
                            psMem.WriteU32((c.S0 + 8u), c.V0);
                            c.V0 = psMem.ReadU32((c.S0 + 4u));
                            c.V1 -= c.A3;
                            c.V1 <<= 16;
                            c.V1 -= c.V0;
                            c.V0 = psMem.ReadU32((c.S0 + 0u));
                            c.A3 = psMem.ReadU32((c.S0 + 8u));
                            c.V1 = (uint)((int)c.V1 >> 4);
                            psMem.WriteU32((c.S0 + 12u), c.V1);
                            c.V1 = psMem.ReadU32((c.S0 + 4u));
                            c.T0 = psMem.ReadU32((c.S0 + 12u));
                            c.V0 += c.A3;
                            c.V1 += c.T0;
                            // The position words at +0 and +4 are advanced by the new velocities
                            // before the distance test.
                            psMem.WriteU32((c.S0 + 0u), c.V0);
                            psMem.WriteU32((c.S0 + 4u), c.V1);
                            c.RA = 2149009712u;
                            CalculateDistance_tt_004(c, m);
                            // When the distance is below 2, the counter at 0x8017856C is cleared
                            // and the 12-bit global angle is saved at 0x80178568 for the spin
                            // phase. Then the step advances.
                            c.V0 = (uint)(((int)c.V0 < 2) ? 1 : 0);
                            if (c.V0 == 0) { break; }
                            c.V1 = psMem.ReadU16((c.S0 + 44u));
                            c.V0 = 2148990976u;
                            c.V0 = psMem.ReadU16((c.V0 + 124u));
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31380u), 0u);
                            c.V1 += (uint)(1u);
                            c.V0 &= 0xFFF;
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31384u), c.V0);
                            psMem.WriteU16((c.S0 + 44u), (ushort)c.V1);
                            break;
                        case 0x80174968u:
                            c.V0 = 2149056512u;
                            c.V0 = psMem.ReadU32((c.V0 - 31380u));
                            c.V1 = 2148990976u;
                            c.V1 = psMem.ReadU32((c.V1 + 536u));
                            // The counter rises by one each call and the phase ends once it
                            // exceeds the signed word at 0x80170218; starting from 0 with a
                            // threshold of 10, that takes 11 calls.
                            c.V0 += (uint)(1u);
                            c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31380u), c.V0);
                            if (c.V1 == 0) { break; }
                            // Calls the routine whose address is stored at 0x8003C7DC, with
                            // argument 1650, through the dispatcher; then the step advances.
                            c.V0 = 2147745792u;
                            c.V0 = psMem.ReadU32((c.V0 - 14372u));
                            c.A0 = 1650u;
                            c.RA = 2149009828u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = psMem.ReadU16((c.S0 + 44u));
                            c.V0 += (uint)(1u);
                            storeStep = true;
                            break;
                        case 0x801749B0u:
                            c.V0 = 2148990976u;
                            c.V0 += (uint)(124u);
                            c.V1 = psMem.ReadU16((c.V0 + 0u));
                            c.A0 = 2149056512u;
                            c.A0 = psMem.ReadU32((c.A0 - 31384u));
                            // Adds 128 to the global angle modulo 4096 and finishes when it
                            // matches the angle saved at 0x80178568. Starting from that angle,
                            // 4096 / 128 = 32 calls bring it back, after which the counter is
                            // cleared and the step advances.
                            c.V1 += (uint)(128u);
                            c.V1 &= 0xFFF;
                            if (c.V1 != c.A0) {
                                psMem.WriteU16((c.V0 + 0u), (ushort)c.V1);
                                break;
                            }
                            psMem.WriteU16((c.V0 + 0u), (ushort)c.V1);
                            c.V0 = psMem.ReadU16((c.S0 + 44u));
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31380u), 0u);
                            c.V0 += (uint)(1u);
                            storeStep = true;
                            break;
                        case 0x801749E8u:
                            c.V0 = 2149056512u;
                            c.V0 = psMem.ReadU32((c.V0 - 31380u));
                            c.V1 = 2148990976u;
                            c.V1 = psMem.ReadU32((c.V1 + 536u));
                            // The same counter wait against 0x80170218 as above, except that
                            // finishing only advances the step.
                            c.V0 += (uint)(1u);
                            c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
                            c.At = 2149056512u;
                            psMem.WriteU32((c.At - 31380u), c.V0);
                            if (c.V1 == 0) { break; }
                            c.V0 = psMem.ReadU16((c.S0 + 44u));
                            c.V0 += (uint)(1u);
                            storeStep = true;
                            break;
                        case 0x80174A1Cu:
                            c.A0 = psMem.ReadU32((c.S0 + 180u));
                            c.RA = 2149009960u;
                            // The pointer at +180 is kept while CheckEntityValid_tt_004 returns
                            // nonzero. Otherwise func_us_80173AA0 supplies a replacement, which is
                            // stored even when it is zero.
                            CheckEntityValid_tt_004(c, m);
                            bool haveTarget = true;
                            if (c.V0 == 0) {
                                c.A0 = c.S0;
                                c.RA = 2149009976u;
                                func_us_80173AA0(c, m);
                                psMem.WriteU32((c.S0 + 180u), c.V0);
                                haveTarget = c.V0 != 0;
                            }
                            if (haveTarget) {
                                c.V0 = 2147745792u;
                                c.V0 = psMem.ReadU32((c.V0 - 14588u));
                                // If there is a target and the word at 0x8003C704 is zero, the
                                // step returns to 1. With no target, or a nonzero word there, the
                                // entity switches to state 209 with step 0.
                                if (c.V0 == 0) {
                                    c.V0 = 1u;
                                    storeStep = true;
                                    break;
                                }
                                c.V0 = 1u;
                            }
                            c.V0 = 209u;
                            psMem.WriteU16((c.S0 + 38u), (ushort)c.V0);
                            psMem.WriteU16((c.S0 + 44u), unchecked((ushort)(0u)));
                            break;
                        default:
                            // A table word that matches none of these cases is passed to the
                            // dispatcher, and the method returns at once, skipping everything
                            // below.
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                    // Phases that finished leave the new step in V0, and it is written back to +44
                    // here.
                    if (storeStep) {
                        psMem.WriteU16((c.S0 + 44u), (ushort)c.V0);
                    }
                }
                c.A0 = c.S0;
                c.A1 = 0u;
                c.RA = 2149010036u;
                // The shared tail runs after any phase that breaks and when the step is 9 or more.
                // It calls ProcessEvent_tt_004 with A1 = 0, then recomputes 0x80170080/84 from the
                // possibly moved position.
                ProcessEvent_tt_004(c, m);
                c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                c.V0 -= (uint)(128u);
                c.V0 <<= 5;
                c.At = 2148990976u;
                psMem.WriteU32((c.At + 128u), c.V0);
                c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                c.V0 -= (uint)(128u);
                c.V0 <<= 5;
                c.At = 2148990976u;
                psMem.WriteU32((c.At + 132u), c.V0);
                c.A1 = (uint)((short)psMem.ReadU16((c.S0 + 128u)));
                c.A0 = c.S0;
                c.RA = 2149010096u;
                // func_us_80172E84 receives the entity and the signed halfword at +128.
                func_us_80172E84(c, m);
                c.V0 = psMem.ReadU16((c.S0 + 44u));
                // An unsigned compare of step − 5 against 2 selects steps 5 and 6 only, since
                // lower steps wrap to large values.
                c.V0 -= (uint)(5u);
                c.V0 = (uint)((c.V0 < 2u) ? 1 : 0);
                if (c.V0 != 0) {
                    // While the +152 flag is set, one random roll is made and the flag is then
                    // cleared, whether or not the call below fires.
                    c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 152u));
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                    } else {
                        c.A0 = c.S0;
                        c.RA = 2149010144u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        if ((int)c.V1 >= 0) {
                            // This is a signed remainder by 16, with negatives getting +15 first;
                            // any remainder below 2, negatives included, triggers the call.
                            // Remainder 0 reads the halfword at 0x80170092, and any other
                            // qualifying remainder reads 0x80170090. For example, r = 33 gives 33
                            // − 32 = 1 and uses 0x80170090.
                            c.A0 = (uint)((int)c.V0 >> 4);
                        } else {
                            c.A0 = (uint)((int)c.V0 >> 4);
                            c.V0 = c.V1 + 15u;
                            c.A0 = (uint)((int)c.V0 >> 4);
                        }
                        c.V0 = c.A0 << 4;
                        c.A0 = c.V1 - c.V0;
                        c.V0 = (uint)(((int)c.A0 < 2) ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = 2148990976u;
                            c.V0 += (uint)(144u);
                            if (c.A0 == 0u) {
                                c.V0 += (uint)(2u);
                            }
                            c.A0 = (uint)((short)psMem.ReadU16((c.V0 + 0u)));
                            c.V0 = 2147745792u;
                            c.V0 = psMem.ReadU32((c.V0 - 14372u));
                            c.RA = 2149010228u;
                            // The chosen halfword, sign-extended, is the argument for the routine
                            // whose address is at 0x8003C7DC.
                            Dispatcher.Call(c, m, c.V0);
                        }
                        psMem.WriteU16((c.S0 + 152u), unchecked((ushort)(0u)));
                        c.A0 = c.S0;
                    }
                    c.A1 = 0u;
                    c.A2 = 0u;
                    c.RA = 2149010248u;
                    // For steps 5 and 6, func_us_801724E8 runs twice with A1 = 0, first with A2 =
                    // 0 and then with A2 = 1.
                    func_us_801724E8(c, m);
                    c.A0 = c.S0;
                    c.A1 = 0u;
                    c.A2 = 1u;
                    c.RA = 2149010264u;
                    func_us_801724E8(c, m);
                }
            }
            // The epilogue restores RA and S0 from the frame and releases its 24 bytes.
            c.RA = psMem.ReadU32((c.SP + 20));
            c.S0 = psMem.ReadU32((c.SP + 16));
            c.SP += 24u;
    }

}
