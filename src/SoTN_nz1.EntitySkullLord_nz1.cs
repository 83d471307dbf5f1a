/*
 * Runs one update of an entity whose record address arrives in A0, using the halfword at 0x2C as a
 * step and the halfword at 0x2E as a sub-step within it. Steps 0 and 1 initialize the record,
 * spawn two companions and wait for GetDistanceToPlayerY_nz1 to return under 128. Step 2 adjusts
 * and clamps the words at 0x8 and 0xC around MoveEntity_nz1 calls and alternates the halfword at
 * 0x56. Step 3 lets those words decay for 96 calls, step 4 spawns 24 pieces, fades byte 0x6C and
 * ends in DestroyEntity_nz1, and step 255 prints 0x56 and lets two input bits change it. A shared
 * tail then updates 0x16, 0x18 and a 0..4 counter at 0x84; S3 keeps the record address across
 * every call, with S0–S4 and RA saved in a 0x38-byte stack frame.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
    public static partial class SoTN_nz1 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkullLord_nz1(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
            PSMemory a = (PSMemory)m;
            // Set only after DestroyEntity_nz1 runs, so the shared tail below does not write into
            // the record after that call.
            bool destroyed = false;
            // Reserves a 0x38-byte frame; S0–S4 and RA are saved in its upper part and restored in
            // the same slots before SP is moved back at the end.
            c.SP -= 0x38u;
            a.WriteU32(c.SP + 0x2Cu, c.S3);
            // S3 holds the entity record for the whole method because A0 is reused as an argument
            // for every call below.
            c.S3 = c.A0;
            a.WriteU32(c.SP + 0x34u, c.RA);
            a.WriteU32(c.SP + 0x30u, c.S4);
            a.WriteU32(c.SP + 0x28u, c.S2);
            a.WriteU32(c.SP + 0x24u, c.S1);
            a.WriteU32(c.SP + 0x20u, c.S0);
            // When bit 0x100 of the word at 0x34 is set, the entity is forced into step 4;
            // PlaySfxPositional_nz1 and SetStep_nz1 run only if the step is not already 4, so they
            // fire once rather than on every call.
            c.V0 = a.ReadU32(c.S3 + 0x34u);
            c.V0 = c.V0 & 0x100u;
            if (c.V0 == 0u) {
                c.V0 = 0x4u;
            } else {
                c.V0 = 4u;
                c.V1 = a.ReadU16(c.S3 + 0x2Cu);
                if (c.V1 != c.V0) {
                    c.A0 = 1855u;
                    // RA is loaded with a fixed value before each call; the caller's RA is kept in
                    // the frame and restored at exit.
                    c.RA = 2149292780u;
                    PlaySfxPositional_nz1(c, m);
                    c.A0 = 4u;
                    c.RA = 2149292788u;
                    SetStep_nz1(c, m);
                }
            }
            // The step halfword is re-read here because SetStep_nz1 may have just been called
            // above.
            c.A0 = a.ReadU16(c.S3 + 0x2Cu);
            c.V0 = 2u;
            if (c.A0 == c.V0) {
                c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
                c.V1 = a.ReadU16(c.S3 + 0x2Eu);
                c.V0 = 1u;
                bool moving;
                // Sub-step 1 goes straight to the movement block; sub-step 0 first prepares it and
                // then also moves in the same call.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    moving = true;
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    if (c.V0 != 0u) {
                        moving = c.V1 == 0u;
                        if (moving) {
                            // Sub-step 0 clears the word at 0xC, clears the countdown at 0x90,
                            // arms 0x80 and advances to sub-step 1.
                            a.WriteU32(c.S3 + 0xCu, 0u);
                            c.RA = 2149293052u;
                            // The value returned in V0 by the routine at this fixed address is cut
                            // to 0..7 and becomes a countdown of 16 to 128 for 0x80; for example 3
                            // gives (3 << 4) + 16 = 64.
                            Dispatcher.Call(c, m, 2149238496u);
                            c.V0 = c.V0 & 7u;
                            c.V0 = c.V0 << 4;
                            c.V1 = a.ReadU16(c.S3 + 0x2Eu);
                            c.V0 = c.V0 + 16u;
                            a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                            a.WriteU16(c.S3 + 0x90u, (ushort)0);
                            c.V1 = c.V1 + 1u;
                            a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V1);
                        }
                    } else {
                        moving = false;
                        // Sub-step 2 (A0 still holds the step value 2): after MoveEntity_nz1, each
                        // of the words at 0x8 and 0xC loses one sixteenth of itself, rounded
                        // toward zero.
                        if (c.V1 == c.A0) {
                            c.RA = 2149293492u;
                            MoveEntity_nz1(c, m);
                            c.V1 = a.ReadU32(c.S3 + 0x8u);
                            // Adding 15 before the arithmetic shift makes negative values round
                            // toward zero, so -100 gives (-100 + 15) >> 4 = -6 and becomes -94,
                            // mirroring 100 becoming 94.
                            if ((int)c.V1 >= 0) {
                                c.V0 = c.V1;
                            } else {
                                c.V0 = c.V1;
                                c.V0 = c.V1 + 15u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.A0 = a.ReadU32(c.S3 + 0xCu);
                            c.V0 = c.V1 - c.V0;
                            a.WriteU32(c.S3 + 0x8u, c.V0);
                            if ((int)c.A0 >= 0) {
                                c.V0 = c.A0;
                            } else {
                                c.V0 = c.A0;
                                c.V0 = c.A0 + 15u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.V1 = a.ReadU32(c.S3 + 0x8u);
                            c.V0 = c.A0 - c.V0;
                            // Only the magnitude of 0x8 is tested; once it is below 8192 the
                            // sub-step returns to 0, which rearms the 0x80 countdown on the next
                            // call.
                            if ((int)c.V1 < 0) {
                                c.V1 = 0u - c.V1;
                            }
                            c.V1 = (uint)((int)c.V1 < 8192 ? 1 : 0);
                            if (c.V1 == 0u) {
                                a.WriteU32(c.S3 + 0xCu, c.V0);
                            } else {
                                a.WriteU32(c.S3 + 0xCu, c.V0);
                                a.WriteU16(c.S3 + 0x2Eu, (ushort)0);
                            }
                        }
                    }
                }
                // Movement block for sub-steps 0 and 1: compares the entity's halfword at 0x6 with
                // a global halfword, steers the words at 0x8 and 0xC, then counts 0x80 down to
                // advance the sub-step.
                if (moving) {
                    c.RA = 2149293092u;
                    MoveEntity_nz1(c, m);
                    // A0 is the signed difference between the entity's 0x6 and the global
                    // halfword; its sign later picks whether 0xC is raised or lowered.
                    c.A0 = (uint)(short)a.ReadU16(c.S3 + 0x6u);
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
                    c.V0 = a.ReadU8(c.S3 + 0x48u);
                    c.V0 = c.V0 & 3u;
                    // When either low bit of byte 0x48 is set, 0x90 is rearmed to 64 and both
                    // words are halved with an arithmetic shift, so -3 becomes -2 and 3 becomes 1.
                    if (c.V0 == 0u) {
                        c.A0 = c.A0 - c.V1;
                    } else {
                        c.A0 = c.A0 - c.V1;
                        c.V0 = 64u;
                        a.WriteU16(c.S3 + 0x90u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S3 + 0x8u);
                        c.V1 = a.ReadU32(c.S3 + 0xCu);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = (uint)((int)c.V1 >> 1);
                        a.WriteU32(c.S3 + 8u, c.V0);
                        a.WriteU32(c.S3 + 0xCu, c.V1);
                    }
                    // While 0x90 is nonzero it counts down and bit 0 of byte 0x8C flips each call,
                    // so a rearm to 64 gives 64 alternating calls.
                    c.V0 = (uint)(short)a.ReadU16(c.S3 + 0x90u);
                    if (c.V0 == 0u) {
                        c.V1 = c.V0;
                    } else {
                        c.V1 = c.V0;
                        c.V0 = a.ReadU8(c.S3 + 0x8Cu);
                        c.V1 = c.V1 - 1u;
                        a.WriteU16(c.S3 + 0x90u, (ushort)c.V1);
                        c.V0 = c.V0 ^ 1u;
                        a.WriteU8(c.S3 + 0x8Cu, (byte)c.V0);
                    }
                    // The word at 0xC moves by 1024 per call and is clamped to -32768..32768; for
                    // example 32000 + 1024 = 33024 is set back to 32768.
                    if ((int)c.A0 <= 0) {
                        c.V1 = 32768u;
                        c.V0 = a.ReadU32(c.S3 + 0xCu);
                        c.V0 = c.V0 + 1024u;
                        a.WriteU32(c.S3 + 0xCu, c.V0);
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 != 0u) {
                            a.WriteU32(c.S3 + 0xCu, c.V1);
                        }
                    } else {
                        c.V1 = 32768u;
                        c.V0 = a.ReadU32(c.S3 + 0xCu);
                        c.V0 = c.V0 - 1024u;
                        a.WriteU32(c.S3 + 0xCu, c.V0);
                        c.V0 = (uint)((int)c.V0 < -32768 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 4294934528u;
                        } else {
                            c.V0 = 4294934528u;
                            a.WriteU32(c.S3 + 0xCu, c.V0);
                        }
                    }
                    // Byte 0x8C, possibly just flipped above, is compared with the halfword at
                    // 0x14 to choose the direction for the word at 0x8.
                    c.V1 = a.ReadU16(c.S3 + 0x14u);
                    c.V0 = a.ReadU8(c.S3 + 0x8Cu);
                    if (c.V1 == c.V0) {
                        // The lower bound is 0xFFFE0000 | 0xC000 = -81920; any result at or below
                        // it is set to -81920.
                        c.V1 = 65536u;
                        c.V1 = 4294836224u;
                        c.V0 = a.ReadU32(c.S3 + 0x8u);
                        c.V1 = c.V1 | 49152u;
                        c.V0 = c.V0 - 3072u;
                        a.WriteU32(c.S3 + 0x8u, c.V0);
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u) {
                            a.WriteU32(c.S3 + 0x8u, c.V1);
                        }
                    } else {
                        // The upper test uses 65536 | 16383 = 81919 while the stored cap is 65536
                        // | 16384 = 81920, so any result of 81920 or more ends up at exactly
                        // 81920; the range is symmetric at ±81920.
                        c.V1 = 65536u;
                        c.V0 = a.ReadU32(c.S3 + 0x8u);
                        c.V1 = c.V1 | 16383u;
                        c.V0 = c.V0 + 3072u;
                        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V1 == 0u) {
                            a.WriteU32(c.S3 + 8u, c.V0);
                        } else {
                            a.WriteU32(c.S3 + 8u, c.V0);
                            c.V0 = 65536u;
                            c.V0 = c.V0 | 16384u;
                            a.WriteU32(c.S3 + 8u, c.V0);
                        }
                    }
                    c.RA = 2149293372u;
                    // Bit 0 of the returned V0, inverted, is compared with 0x14; a match clears
                    // byte 0x8C, otherwise 0x8C is set to 1 and the distance test runs.
                    Dispatcher.Call(c, m, 2149252748u);
                    c.V0 = c.V0 & 1u;
                    c.V1 = a.ReadU16(c.S3 + 0x14u);
                    c.V0 = c.V0 ^ 1u;
                    if (c.V0 == c.V1) {
                        c.V0 = 1u;
                        a.WriteU8(c.S3 + 0x8Cu, (byte)0);
                    } else {
                        c.V0 = 1u;
                        a.WriteU8(c.S3 + 0x8Cu, (byte)c.V0);
                        c.RA = 2149293400u;
                        // A value of 33 or more from GetDistanceToPlayerX_nz1 flips bit 0 of 0x14,
                        // which reverses the direction chosen at the 0x14/0x8C comparison on the
                        // next call.
                        GetDistanceToPlayerX_nz1(c, m);
                        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = a.ReadU16(c.S3 + 0x14u);
                            c.V0 = c.V0 ^ 1u;
                            a.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        }
                    }
                    // The 16-bit countdown ends only when the stored halfword becomes 0; the shift
                    // drops the upper bits, so a halfword that was already 0 wraps to 65535
                    // instead of advancing the sub-step.
                    c.V0 = a.ReadU16(c.S3 + 0x80u);
                    c.V0 = c.V0 - 1u;
                    a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                    }
                }
                // The halfword at 0x52 is a hold timer for the value at 0x56; each time it reaches
                // zero, the flag at 0x50 picks which value comes next and flips.
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 0x52u);
                if (c.V0 != 0u) {
                    c.V1 = c.V0;
                    c.V0 = c.V1 - 1u;
                    a.WriteU16(c.S3 + 0x52u, (ushort)c.V0);
                } else {
                    c.V1 = c.V0;
                    c.V0 = a.ReadU16(c.S3 + 0x50u);
                    if (c.V0 != 0u) {
                        // With 0x50 set, 0x56 becomes 2 and the hold is 3..15 calls: the low four
                        // bits of V0 OR 3, e.g. 8 gives 11.
                        c.V0 = 2u;
                        a.WriteU16(c.S3 + 0x56u, (ushort)c.V0);
                        c.RA = 2149293660u;
                        Dispatcher.Call(c, m, 2149238496u);
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 | 3u;
                        a.WriteU16(c.S3 + 0x52u, (ushort)c.V0);
                        a.WriteU16(c.S3 + 0x50u, (ushort)0);
                    } else {
                        // With 0x50 clear, PlaySfxPositional_nz1 runs with 1702, 0x56 becomes 1
                        // and the hold is 7..127 calls: e.g. 40 OR 7 = 47.
                        c.V0 = 2u;
                        c.A0 = 1702u;
                        c.RA = 2149293620u;
                        PlaySfxPositional_nz1(c, m);
                        c.S0 = 1u;
                        a.WriteU16(c.S3 + 0x56u, (ushort)c.S0);
                        c.RA = 2149293632u;
                        Dispatcher.Call(c, m, 2149238496u);
                        c.V0 = c.V0 & 127u;
                        c.V0 = c.V0 | 7u;
                        a.WriteU16(c.S3 + 0x52u, (ushort)c.V0);
                        a.WriteU16(c.S3 + 0x50u, (ushort)c.S0);
                    }
                }
                // Bit 7 of byte 0x48 sends the entity to step 3; this test runs on every step-2
                // call after the timers.
                c.V0 = a.ReadU8(c.S3 + 0x48u);
                c.V0 = c.V0 & 128u;
                if (c.V0 != 0u) {
                    c.A0 = 3u;
                    c.RA = 2149293716u;
                    SetStep_nz1(c, m);
                }
            } else {
                c.V0 = (uint)((int)c.A0 < 3 ? 1 : 0);
                if (c.V0 != 0u) {
                    // Step 0: InitializeEntity_nz1 gets a fixed table address in A0, then the
                    // halfword at 0x10 is set to 4 before the two companions are created.
                    if (c.A0 == 0u) {
                        c.V0 = 1u;
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2976u;
                        c.RA = 2149292888u;
                        InitializeEntity_nz1(c, m);
                        c.A0 = 51u;
                        c.A1 = c.S3;
                        c.A2 = c.S3 + 188u;
                        c.V0 = 4u;
                        a.WriteU16(c.S3 + 0x10u, (ushort)c.V0);
                        c.RA = 2149292912u;
                        // The new records are placed 188 and 376 bytes after this one, so offsets
                        // 224 and 412 are the 0x24 halfword of each; they get this entity's 0x24
                        // minus 4 and minus 2.
                        CreateEntityFromEntity_nz1(c, m);
                        c.A0 = 52u;
                        c.A1 = c.S3;
                        c.V0 = a.ReadU16(c.S3 + 0x24u);
                        c.A2 = c.S3 + 376u;
                        c.V0 = c.V0 - 4u;
                        a.WriteU16(c.S3 + 224u, (ushort)c.V0);
                        c.RA = 2149292940u;
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = a.ReadU16(c.S3 + 0x24u);
                        c.V0 = c.V0 - 2u;
                        a.WriteU16(c.S3 + 412u, (ushort)c.V0);
                    } else {
                        c.V0 = 1u;
                        // Step 1 clears the sub-step and moves to step 2 once
                        // GetDistanceToPlayerY_nz1 returns a signed value below 128; until then it
                        // repeats each call.
                        if (c.A0 == c.V0) {
                            a.WriteU16(c.S3 + 0x2Eu, (ushort)0);
                            c.RA = 2149292968u;
                            GetDistanceToPlayerY_nz1(c, m);
                            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                            if (c.V0 != 0u) {
                                c.A0 = 2u;
                                c.RA = 2149293880u;
                                SetStep_nz1(c, m);
                            }
                        }
                    }
                } else {
                    c.V0 = 4u;
                    // Step 4 reads a 4-byte entry from a table at a fixed address indexed by the
                    // sub-step; sub-steps of 5 or more do nothing in this step.
                    if (c.A0 == c.V0) {
                        c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                        c.V1 = a.ReadU16(c.S3 + 0x2Eu);
                        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = c.V1 << 2;
                        } else {
                            c.V0 = c.V1 << 2;
                            c.At = 2149187584u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU32(c.At + 23360u);
                            uint target = c.V0;
                            // The table entry is compared with known addresses so that each case
                            // runs inline here; the first and second known entries share the
                            // countdown code below.
                            if (target == 2149293932u || target == 2149293956u) {
                                // The first entry clears 0x3C, arms 0x80 with 16 and advances the
                                // sub-step, then still decrements 0x80 in the same call, leaving
                                // 15.
                                if (target == 2149293932u) {
                                    c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                    c.V1 = 16u;
                                    a.WriteU16(c.S3 + 0x3Cu, (ushort)0);
                                    a.WriteU16(c.S3 + 0x80u, (ushort)c.V1);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                                }
                                c.V0 = a.ReadU16(c.S3 + 0x80u);
                                c.V0 = c.V0 - 1u;
                                a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0u) {
                                    c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                                }
                            } else if (target == 2149293992u) {
                                c.V0 = 3u;
                                a.WriteU16(c.S3 + 0x56u, (ushort)c.V0);
                                c.S4 = 0u;
                                do {
                                    Interrupts.Poll(c, m);
                                    c.A0 = 2148007936u;
                                    c.A0 = c.A0 - 10152u;
                                    c.A1 = c.A0 + 6016u;
                                    c.RA = 2149294020u;
                                    // The call's result in V0 is used as a record address; a zero
                                    // result skips that attempt, but it still counts toward the
                                    // 24.
                                    Dispatcher.Call(c, m, 2149254028u);
                                    c.S2 = c.V0;
                                    if (c.S2 == 0u) {
                                        c.A0 = 53u;
                                    } else {
                                        c.A0 = 53u;
                                        c.A1 = c.S3;
                                        c.A2 = c.S2;
                                        c.RA = 2149294044u;
                                        CreateEntityFromEntity_nz1(c, m);
                                        c.RA = 2149294052u;
                                        Dispatcher.Call(c, m, 2149238496u);
                                        // One returned value is cut to 0..127 and shifted left 4
                                        // to give an angle of 0..2032, which is stored in the new
                                        // record's 0x82 and passed to rcos and rsin.
                                        c.S0 = c.V0 & 127u;
                                        c.S1 = c.S0 << 4;
                                        c.RA = 2149294064u;
                                        Dispatcher.Call(c, m, 2149238496u);
                                        c.S0 = c.S0 << 4;
                                        c.A0 = c.S0;
                                        a.WriteU16(c.S2 + 0x82u, (ushort)c.S1);
                                        // A second returned value gives a distance of 8..39 for
                                        // this piece.
                                        c.S1 = c.V0 & 31u;
                                        c.S1 = c.S1 + 8u;
                                        c.RA = 2149294088u;
                                        // rcos's result times the distance, shifted right 12, is
                                        // added to the new record's 0x2; with angle 0 the cosine
                                        // is 4096, so a distance of 20 adds 20 * 4096 >> 12 = 20.
                                        SoTN_main.rcos(c, m);
                                        long cosProduct = (long)(int)c.S1 * (long)(int)c.V0;
                                        c.LO = (uint)cosProduct;
                                        c.HI = (uint)(cosProduct >> 32);
                                        c.A0 = c.S0;
                                        c.V1 = a.ReadU16(c.S2 + 0x2u);
                                        c.V0 = c.LO;
                                        c.V0 = (uint)((int)c.V0 >> 12);
                                        c.V1 = c.V1 + c.V0;
                                        a.WriteU16(c.S2 + 0x2u, (ushort)c.V1);
                                        c.RA = 2149294120u;
                                        // The sine product is subtracted from 0x6 instead of
                                        // added, so positive sines move the piece toward lower 0x6
                                        // values.
                                        SoTN_main.rsin(c, m);
                                        long sinProduct = (long)(int)c.S1 * (long)(int)c.V0;
                                        c.LO = (uint)sinProduct;
                                        c.HI = (uint)(sinProduct >> 32);
                                        c.V1 = a.ReadU16(c.S2 + 0x6u);
                                        c.V0 = c.LO;
                                        c.V0 = (uint)((int)c.V0 >> 12);
                                        c.V1 = c.V1 - c.V0;
                                        a.WriteU16(c.S2 + 0x6u, (ushort)c.V1);
                                        c.RA = 2149294148u;
                                        // The new record's 0x24 is set one above or one below this
                                        // entity's 0x24, chosen by bit 0 of a third returned
                                        // value.
                                        Dispatcher.Call(c, m, 2149238496u);
                                        c.V0 = c.V0 & 1u;
                                        if (c.V0 != 0u) {
                                            c.V0 = a.ReadU16(c.S3 + 0x24u);
                                            c.V0 = c.V0 + 1u;
                                        } else {
                                            c.V0 = a.ReadU16(c.S3 + 0x24u);
                                            c.V0 = c.V0 - 1u;
                                        }
                                        a.WriteU16(c.S2 + 0x24u, (ushort)c.V0);
                                    }
                                    c.S4 = c.S4 + 1u;
                                    c.V0 = (uint)((int)c.S4 < 24 ? 1 : 0);
                                } while (c.V0 != 0u);
                                // After the loop, PlaySfxPositional_nz1 runs with 1578, byte 0x19
                                // becomes 8 and byte 0x6C starts at 192 for the fade that follows.
                                c.A0 = 1578u;
                                c.RA = 2149294212u;
                                PlaySfxPositional_nz1(c, m);
                                c.V0 = 8u;
                                a.WriteU8(c.S3 + 0x19u, (byte)c.V0);
                                c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                c.V1 = 192u;
                                a.WriteU8(c.S3 + 0x6Cu, (byte)c.V1);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                            } else if (target == 2149294236u) {
                                // Adding 252 to a byte lowers it by 4 modulo 256, so 192 reaches 0
                                // after 48 calls; a starting value not divisible by 4 would wrap
                                // past 0 and never hit it.
                                c.V0 = a.ReadU8(c.S3 + 0x6Cu);
                                c.V0 = c.V0 + 252u;
                                a.WriteU8(c.S3 + 0x6Cu, (byte)c.V0);
                                c.V0 = a.ReadU8(c.S3 + 0x6Cu);
                                if (c.V0 != 0u) {
                                    c.A0 = 1650u;
                                } else {
                                    // When 0x6C reaches 0 the bytes at 0x18 and 0x19 and the
                                    // halfword at 0x56 are cleared, 0x80 is set to 256, sound 1650
                                    // is played and the sub-step advances.
                                    c.A0 = 1650u;
                                    c.V0 = 256u;
                                    a.WriteU16(c.S3 + 0x56u, (ushort)0);
                                    a.WriteU8(c.S3 + 0x19u, (byte)0);
                                    a.WriteU8(c.S3 + 0x18u, (byte)0);
                                    a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                                    c.RA = 2149294292u;
                                    PlaySfxPositional_nz1(c, m);
                                    c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                                }
                            } else if (target == 2149294312u) {
                                // Counts 0x80 down from 256; at zero the entity is passed to
                                // DestroyEntity_nz1 and the tail is skipped.
                                c.V0 = a.ReadU16(c.S3 + 0x80u);
                                c.V0 = c.V0 - 1u;
                                a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                                c.V0 = c.V0 << 16;
                                if (c.V0 == 0u) {
                                    c.A0 = c.S3;
                                    c.RA = 2149294348u;
                                    DestroyEntity_nz1(c, m);
                                    destroyed = true;
                                }
                            } else {
                                // An entry that matches none of the known cases is called through
                                // Dispatcher.Call, and the method returns at once, so neither the
                                // shared tail nor the register restore below runs on this path.
                                Dispatcher.Call(c, m, c.V0);
                                return;
                            }
                        }
                    } else {
                        // Step 3: sub-step 0 sets the words at 0x8 to ±49152 (chosen by bit 0 of
                        // V0) and 0xC to 0xFFFE0000 = -131072, sets 0x56 to 1 and arms a 96-call
                        // countdown.
                        c.V0 = (uint)((int)c.A0 < 4 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 255u;
                            c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                            if (c.V0 == 0u) {
                                c.RA = 2149293748u;
                                Dispatcher.Call(c, m, 2149252748u);
                                c.V0 = c.V0 & 1u;
                                if (c.V0 != 0u) {
                                    c.V0 = 49152u;
                                } else {
                                    c.V0 = 49152u;
                                    c.V0 = 4294901760u;
                                    c.V0 = c.V0 | 16384u;
                                }
                                a.WriteU32(c.S3 + 0x8u, c.V0);
                                c.V0 = 4294836224u;
                                a.WriteU32(c.S3 + 0xCu, c.V0);
                                c.V0 = 1u;
                                a.WriteU16(c.S3 + 0x56u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                c.V1 = 96u;
                                a.WriteU16(c.S3 + 0x80u, (ushort)c.V1);
                                c.V0 = c.V0 + 1u;
                                a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                            }
                            c.RA = 2149293816u;
                            MoveEntity_nz1(c, m);
                            // Each call both words lose a thirty-second of themselves by
                            // arithmetic shift; 49152 drops by 1536 to 47616, and -131072 drops in
                            // size by 4096 to -126976.
                            c.V0 = a.ReadU32(c.S3 + 0x8u);
                            c.V1 = a.ReadU32(c.S3 + 0xCu);
                            c.A0 = (uint)((int)c.V0 >> 5);
                            c.V0 = c.V0 - c.A0;
                            c.A0 = (uint)((int)c.V1 >> 5);
                            a.WriteU32(c.S3 + 0x8u, c.V0);
                            c.V0 = a.ReadU16(c.S3 + 0x80u);
                            c.V1 = c.V1 - c.A0;
                            a.WriteU32(c.S3 + 0xCu, c.V1);
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            // When the 96-call countdown ends, SetStep_nz1 returns the entity to
                            // step 2.
                            if (c.V0 == 0u) {
                                c.A0 = 2u;
                                c.RA = 2149293880u;
                                SetStep_nz1(c, m);
                            }
                        } else {
                            c.V0 = 255u;
                            // Step 255: FntPrint gets a fixed string address and the signed 0x56
                            // value, then two bits of a global halfword adjust 0x56.
                            if (c.A0 == c.V0) {
                                c.A1 = (uint)(short)a.ReadU16(c.S3 + 0x56u);
                                c.A0 = 2149187584u;
                                c.A0 = c.A0 + 23344u;
                                c.RA = 2149294376u;
                                SoTN_main.FntPrint(c, m);
                                c.V0 = 2148073472u;
                                // Bit 7 raises 0x56 by one only on the call where it first
                                // appears, using bit 0 of 0x30 as a latch that is cleared when bit
                                // 7 is gone.
                                c.V0 = a.ReadU16(c.V0 + 29848u);
                                c.V0 = c.V0 & 128u;
                                bool checkSecondButton = true;
                                if (c.V0 != 0u) {
                                    c.V0 = a.ReadU16(c.S3 + 0x30u);
                                    // While bit 7 stays held after the latch is set, bit 5 is not
                                    // examined on that call, so the two bits do not both act while
                                    // bit 7 is held.
                                    checkSecondButton = c.V0 == 0u;
                                    if (checkSecondButton) {
                                        c.V0 = a.ReadU16(c.S3 + 0x56u);
                                        c.V1 = a.ReadU16(c.S3 + 0x30u);
                                        c.V0 = c.V0 + 1u;
                                        c.V1 = c.V1 | 1u;
                                        a.WriteU16(c.S3 + 0x56u, (ushort)c.V0);
                                        a.WriteU16(c.S3 + 0x30u, (ushort)c.V1);
                                    }
                                } else {
                                    a.WriteU16(c.S3 + 0x30u, (ushort)0);
                                }
                                if (checkSecondButton) {
                                    c.V0 = 2148073472u;
                                    c.V0 = a.ReadU16(c.V0 + 29848u);
                                    c.V0 = c.V0 & 32u;
                                    // Bit 5 lowers 0x56 by one with the sub-step halfword 0x2E as
                                    // its latch, cleared when bit 5 is gone.
                                    if (c.V0 != 0u) {
                                        c.V0 = a.ReadU16(c.S3 + 0x2Eu);
                                        if (c.V0 == 0u) {
                                            c.V0 = a.ReadU16(c.S3 + 0x56u);
                                            c.V1 = a.ReadU16(c.S3 + 0x2Eu);
                                            c.V0 = c.V0 - 1u;
                                            c.V1 = c.V1 | 1u;
                                            a.WriteU16(c.S3 + 0x56u, (ushort)c.V0);
                                            a.WriteU16(c.S3 + 0x2Eu, (ushort)c.V1);
                                        }
                                    } else {
                                        a.WriteU16(c.S3 + 0x2Eu, (ushort)0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shared tail for every path except destruction and the unknown table entry.
            if (!destroyed) {
                c.V0 = a.ReadU16(c.S3 + 0x16u);
                c.V0 = c.V0 & 32768u;
                // With bit 15 of 0x16 set, byte 0x18 is cleared; otherwise 0x18 is set to 48 and
                // 0x16 becomes a global halfword plus the counter at 0x84.
                if (c.V0 != 0u) {
                    c.V1 = 48u;
                    a.WriteU8(c.S3 + 0x18u, (byte)0);
                } else {
                    c.V1 = 48u;
                    c.V0 = 2149056512u;
                    c.V0 = a.ReadU16(c.V0 + 2982u);
                    c.A0 = a.ReadU16(c.S3 + 0x84u);
                    a.WriteU8(c.S3 + 0x18u, (byte)c.V1);
                    c.V0 = c.V0 + c.A0;
                    a.WriteU16(c.S3 + 0x16u, (ushort)c.V0);
                }
                // The counter at 0x84 advances only when the low two bits of a global word are
                // zero, and it wraps from 5 back to 0, so it stays in 0..4; the shifts compare its
                // signed 16-bit value.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 3u;
                if (c.V0 == 0u) {
                    c.V0 = a.ReadU16(c.S3 + 0x84u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S3 + 0x84u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 == 0u) {
                        a.WriteU16(c.S3 + 0x84u, (ushort)0);
                    }
                }
            }
            // Restores the registers saved at entry and releases the 0x38-byte frame, so the
            // caller sees S0–S4, RA and SP unchanged.
            c.RA = a.ReadU32(c.SP + 0x34u);
            c.S4 = a.ReadU32(c.SP + 0x30u);
            c.S3 = a.ReadU32(c.SP + 0x2Cu);
            c.S2 = a.ReadU32(c.SP + 0x28u);
            c.S1 = a.ReadU32(c.SP + 0x24u);
            c.S0 = a.ReadU32(c.SP + 0x20u);
            c.SP += 0x38u;
        }
    }
}
