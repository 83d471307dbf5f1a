/*
 * Runs per-frame logic for one set of records on an emulated CPU: each routine reads and writes
 * registers in CpuContext and guest memory through PSMemory. Routines that call others save the
 * registers they overwrite on the guest stack and restore them before returning. TE1_Update gates
 * TE1_Update_Impl, which counts down 32 halfword timers and a word counter. It then walks a table
 * of 188-byte records, destroying those that leave a window, gating others by flag bits and
 * dispatching each remaining record's routine at +40. TE1_UpdateStageEntities walks the same table
 * with fewer checks, TE1_EntityBreakable works on the single record passed in A0, and Random_te1
 * advances a shared seed.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using System;

namespace Recompiled;

#pragma warning disable RECOMP032  // Don't truncate Int64 and Int128

public static partial class SoTN_te1 {
    /// <summary>
    /// Takes the record in A0 and branches on the halfword at +44: zero runs one-time setup;
    /// otherwise it animates, and once the halfword at +68 turns nonzero it makes a call, spawns a
    /// child and passes the record to TE1_ReplaceBreakableWithItemDrop. The top four bits of the
    /// halfword at +48 pick a row in several fixed tables; for +48 = 8192 the row is 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_EntityBreakable(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // Opens a 32-byte frame; S0, S1, S2 and RA are saved here because the code below
        // overwrites them, and they are reloaded at L1.
        c.SP -= 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) {
            // The value shifted is a zero-extended 16-bit read, so S2 is always 0 to 15.
            c.S2 = (uint)((int)c.V0 >> 12);
        } else {
            c.S2 = (uint)((int)c.V0 >> 12);
            c.S0 = c.S2 & 65535u;
            // The word table at +3704 is indexed by the row times 4; its entry goes in A0, with
            // the record in A1, to TE1_AnimateEntity.
            c.V0 = c.S0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU32(c.At + 3704u);
            c.A1 = c.S1;
            c.RA = 2149315872u;
            TE1_AnimateEntity(c, m);
            // While the halfword at +68 is zero, nothing more happens this call and the routine
            // returns through L1.
            c.V0 = a.ReadU16(c.S1 + 68u);
            if (c.V0 == 0u) {
                c.V0 = 1u;
                goto L1;
            }
            c.V0 = 1u;
            // Row 1 passes 1565 in A0 instead of 1652; both branches then call through the same
            // pointer read from the global word at -14632.
            if (c.S0 != c.V0) {
                c.A0 = 1652u;
            } else {
                c.A0 = 1652u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14632u);
                c.A0 = 1565u;
                goto L0;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14632u);
            L0:
            c.RA = 2149315932u;
            Dispatcher.Call(c,m, c.V0);
            // A0 and A1 are passed as a pair 6016 bytes apart; a zero result in V0 means no slot
            // was returned, and the child setup is skipped.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149315948u;
            TE1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.RA = 2149315968u;
                // The child is set up from the current record with A0 = 2; its halfword at +48
                // then takes the byte for this row from the table at +3744.
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = c.S2 & 65535u;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At + 3744u);
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Runs whether or not a child was made, then falls through to the shared epilogue.
            c.A0 = c.S1;
            c.RA = 2149316000u;
            TE1_ReplaceBreakableWithItemDrop(c, m);
            goto L1;
        }
        // Setup path: TE1_InitializeEntity gets the fixed address base+2384 in A0, while the
        // record stays in S1 for the writes that follow.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2384u;
        c.RA = 2149316024u;
        TE1_InitializeEntity(c, m);
        c.V0 = 2148073472u;
        // The halfword at +36 is a global halfword minus 20, stored as 16 bits, so a global value
        // below 20 wraps around.
        c.V0 = a.ReadU16(c.V0 + 28344u);
        c.V0 = c.V0 - 20u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.V0 = c.S2 & 65535u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        // Bytes at +24 and +71 come from byte tables at +3768 and +3736 indexed by the row. The
        // halfword at +84 comes from the table at +3752, and V0 is doubled first because those
        // entries are two bytes wide.
        c.V1 = a.ReadU8(c.At + 3768u);
        a.WriteU8(c.S1 + 24u, (byte)c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V1 = a.ReadU8(c.At + 3736u);
        c.V0 = c.V0 << 1;
        a.WriteU8(c.S1 + 71u, (byte)c.V1);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 3752u);
        a.WriteU16(c.S1 + 84u, (ushort)c.V0);
        // Shared epilogue for every path: reloads the saved registers and releases the 32-byte
        // frame.
        L1:
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Advances the word seed at global +29540 to seed × 257 × 65537 + 1, modulo 2^32, stores it
    /// and returns its top byte (0 to 255) in V0. From seed 1: 257 × 65537 = 16843009, plus 1 gives
    /// 16843010, whose top byte is 1; seed 0 becomes 1 and returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_te1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V1 = 2148073472u;
        c.V1 = a.ReadU32(c.V1 + 29540u);
        // Each shift-and-add pair multiplies, first by 257 and then by 65537; overflow wraps
        // modulo 2^32.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 2148073472u;
        a.WriteU32(c.At + 29540u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    /// <summary>
    /// When PreHook.Run returns false for WidescreenPatch.UpdateWide, the whole frame update is
    /// skipped; otherwise TE1_Update_Impl runs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_Update(CpuContext c, IMemory m) {
        // #region widescreen
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        // #endregion
        TE1_Update_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_Update_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 40u;
        c.A0 = 0u;
        // A2 is the base of 32 halfword timers. Adding A1 = 65535 to a nonzero timer subtracts one
        // modulo 16 bits, so each timer counts down and stops at zero.
        c.A2 = 2149449728u;
        c.A2 = c.A2 - 11040u;
        c.A1 = 65535u;
        a.WriteU32(c.SP + 32u, c.RA);
        a.WriteU32(c.SP + 28u, c.S1);
        a.WriteU32(c.SP + 24u, c.S0);
        c.V0 = c.A0 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            // Shifting left 16 and arithmetically right 15 sign-extends the index and doubles it
            // into a byte offset; index 5 gives offset 10.
            c.V0 = (uint)(((int)c.V0) >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 == 0u) {
                c.V0 = c.A0 + 1u;
            } else {
                c.V0 = c.A0 + 1u;
                c.V0 = a.ReadU16(c.V1);
                c.V0 = c.V0 + c.A1;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = c.A0 + 1u;
            }
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            // The loop ends once the sign-extended index reaches 32, after indexes 0 through 31.
            c.V0 = ((int)c.V0 < 32) ? 1u : 0;
            if (c.V0 == 0u) {
                break;
            }
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472u;
        c.V1 = c.V1 + 28352u;
        // The word at +28352 is a countdown: at zero it is left alone; otherwise it is decremented
        // and stored. Only the step that reaches zero calls the routine whose pointer is at the
        // global word -14672, with A0 = the word at +28356. Starting from 3, the call happens on
        // the third frame.
        c.V0 = a.ReadU32(c.V1);
        if (c.V0 == 0u) {
            c.V0 = c.V0 - 1u;
        } else {
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                a.WriteU32(c.V1, c.V0);
            } else {
                a.WriteU32(c.V1, c.V0);
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 28356u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14672u);
                c.RA = 2149316348u;
                Dispatcher.Call(c,m, c.V0);
            }
        }
        // S1 walks the record starts from 2147966344 to 2148002440 in 188-byte steps, which is 192
        // records. S0 stays 72 bytes ahead, so S0-32 is field +40, S0-20 is +52 and S0+1 is +73.
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 23944u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 5496u;
        c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
        if (c.V0 == 0u) {
            c.S0 = c.S1 + 72u;
        } else {
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                // A zero word at +40 means the record has no routine; it is skipped with no
                // checks.
                c.V0 = a.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 - 28u);
                    // A zero halfword at +44 skips every flag check and goes straight to dispatch.
                    if (c.V0 != 0u) {
                        c.A1 = a.ReadU32(c.S0 - 20u);
                        // With bit 31 of the flag word at +52 clear there is no window test; only
                        // the bit 25 test at L0 applies.
                        if ((int)c.A1 >= 0) {
                            c.V0 = 33554432u;
                        } else {
                            c.V0 = 33554432u;
                            // With bit 31 set, the halfwords at +2 and +6 must lie in a window, or
                            // the record is destroyed. Adding the margin and masking to 16 bits
                            // turns a signed range into one unsigned compare. With bit 30 set the
                            // ranges are -64..320 and -64..288; otherwise they are -128..384 and
                            // -128..352. For +2 = 400 and a margin of 128, the sum 528 is not
                            // below 513, so the record is destroyed.
                            c.V0 = 1073741824u;
                            c.V0 = c.A1 & c.V0;
                            c.A0 = a.ReadU16(c.S0 - 70u);
                            c.V1 = a.ReadU16(c.S0 - 66u);
                            if (c.V0 == 0u) {
                                c.V0 = c.A0 + 64u;
                            } else {
                                c.V0 = c.A0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)((c.V0 < 385u) ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = c.V1 + 64u;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)((c.V0 < 353u) ? 1 : 0);
                                if (c.V0 != 0u) {
                                    c.V0 = 33554432u;
                                    goto L0;
                                }
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = c.A0 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)((c.V0 < 513u) ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.V1 + 128u;
                                goto L1;
                            }
                            c.V0 = c.V1 + 128u;
                            c.V0 = c.V0 & 65535u;
                            c.V0 = (uint)((c.V0 < 481u) ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = 33554432u;
                                goto L1;
                            }
                            c.V0 = 33554432u;
                        }
                        L0:
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                        c.V0 = a.ReadU16(c.S0 - 66u);
                        c.A0 = 2147942400u;
                        c.A0 = a.ReadU16(c.A0 + 11074u);
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU16(c.V1 + 11096u);
                        c.V0 = c.V0 + c.A0;
                        c.V1 = c.V1 << 8;
                        c.V1 = c.V1 + 128u;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)(((int)c.V1) >> 16);
                        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0;
                        if (c.V1 == 0u) {
                            c.V0 = c.A1 & 15u;
                            goto L2;
                        }
                        c.V0 = c.A1 & 15u;
                        L1:
                        c.A0 = c.S1;
                        c.RA = 2149316604u;
                        TE1_DestroyEntity(c, m);
                        c.S1 = c.S1 + 188u;
                        goto L4;
                        L2:
                        if (c.V0 == 0u) {
                            c.V1 = c.A1 & 1u;
                        } else {
                            c.V1 = c.A1 & 1u;
                            c.V0 = a.ReadU8(c.S0 + 1u);
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V1 = a.ReadU32(c.S0 - 20u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 3816u);
                            c.V1 = c.V1 - 1u;
                            a.WriteU32(c.S0 - 20u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            } else {
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 34u);
                                a.WriteU16(c.S0 + 34u, (ushort)0);
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            }
                        }
                        c.V0 = 536870912u;
                        // Bit 29 set with bit 28 clear skips dispatch, without destroying, while
                        // +2 or +6 is outside the narrower -64 window.
                        c.V0 = c.A1 & c.V0;
                        if (c.V0 == 0u) {
                            c.V0 = 268435456u;
                        } else {
                            c.V0 = 268435456u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                c.V0 = a.ReadU16(c.S0 - 70u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)((c.V0 < 385u) ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L3;
                                }
                                c.V0 = a.ReadU16(c.S0 - 66u);
                                c.V0 = c.V0 + 64u;
                                c.V0 = c.V0 & 65535u;
                                c.V0 = (uint)((c.V0 < 353u) ? 1 : 0);
                                if (c.V0 == 0u) {
                                    goto L3;
                                }
                            }
                        }
                        // A nonzero signed halfword at +88 is decremented each frame and blocks
                        // dispatch unless flag bit 20 is set; once it is zero it no longer blocks.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 16u);
                        if (c.V0 == 0u) {
                            c.V1 = c.V0;
                        } else {
                            c.V1 = c.V0;
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                            c.V0 = 1048576u;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0u) {
                                goto L3;
                            }
                        }
                        c.V0 = 2148073472u;
                        // When the global word at +28332 is nonzero, records with flag bit 8 or 13
                        // (mask 8448) still run. Others run only if bit 9 is set and the global
                        // word at -14464 is a multiple of 4.
                        c.V0 = a.ReadU32(c.V0 + 28332u);
                        if (c.V0 == 0u) {
                            c.V0 = c.A1 & 8448u;
                        } else {
                            c.V0 = c.A1 & 8448u;
                            if (c.V0 != 0u) {
                                c.V0 = c.A1 & 512u;
                            } else {
                                c.V0 = c.A1 & 512u;
                                if (c.V0 == 0u) {
                                    goto L3;
                                }
                                c.V0 = 2147745792u;
                                c.V0 = a.ReadU32(c.V0 - 14464u);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0u) {
                                    goto L3;
                                }
                            }
                        }
                    }
                    // Dispatch stores the record pointer in the global word at -15764, passes it
                    // in A0 and calls the routine at +40; afterwards the halfword at +68 and the
                    // byte at +72 are cleared.
                    c.V0 = a.ReadU32(c.S0 - 32u);
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15764u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149316892u;
                    Dispatcher.Call(c,m, c.V0);
                    a.WriteU16(c.S0 - 4u, (ushort)0);
                    a.WriteU8(c.S0, (byte)0);
                }
                L3:
                c.S1 = c.S1 + 188u;
                L4:
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 5496u;
                c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Walks the same 192 records as TE1_Update_Impl, but with no timers, window tests or destroys;
    /// only the low-nibble countdown and a single gate precede dispatch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE1_UpdateStageEntities(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 2147942400u;
        c.S1 = c.S1 + 23944u;
        c.V0 = 2148007936u;
        c.V0 = c.V0 - 5496u;
        c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
        a.WriteU32(c.SP + 28u, c.RA);
        a.WriteU32(c.SP + 24u, c.S2);
        if (c.V0 == 0u) {
            a.WriteU32(c.SP + 16u, c.S0);
        } else {
            a.WriteU32(c.SP + 16u, c.S0);
            // S2 holds the address of the halfword table at +3816, so the countdown lookup adds
            // its offset directly.
            c.S2 = 2149056512u;
            c.S2 = c.S2 + 3816u;
            c.S0 = c.S1 + 72u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.S0 - 32u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 - 28u);
                    if (c.V0 != 0u) {
                        c.V0 = 2148073472u;
                        // When the global word at +28368 is nonzero, a record with a nonzero +44
                        // is dispatched only if flag bit 16 is set; otherwise it is skipped.
                        c.V0 = a.ReadU32(c.V0 + 28368u);
                        if (c.V0 == 0u) {
                            c.V1 = 65536u;
                        } else {
                            c.V1 = 65536u;
                            c.V0 = a.ReadU32(c.S0 - 20u);
                            c.V0 = c.V0 & c.V1;
                            if (c.V0 == 0u) {
                                goto L0;
                            }
                        }
                        c.V0 = a.ReadU32(c.S0 - 20u);
                        c.V0 = c.V0 & 15u;
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU8(c.S0 + 1u);
                            // Same countdown as in TE1_Update_Impl, with bit 0 taken from a
                            // halfword read of the flag word.
                            c.V1 = a.ReadU16(c.S0 - 20u);
                            c.V0 = c.V0 << 1;
                            c.V1 = c.V1 & 1u;
                            c.V0 = c.V0 | c.V1;
                            c.V0 = c.V0 << 1;
                            c.V0 = c.V0 + c.S2;
                            c.V1 = a.ReadU32(c.S0 - 20u);
                            c.V0 = a.ReadU16(c.V0);
                            c.V1 = c.V1 - 1u;
                            a.WriteU32(c.S0 - 20u, c.V1);
                            c.V1 = c.V1 & 15u;
                            if (c.V1 != 0u) {
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            } else {
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 34u);
                                a.WriteU16(c.S0 + 34u, (ushort)0);
                                a.WriteU16(c.S0 - 50u, (ushort)c.V0);
                            }
                        }
                    }
                    // Records whose +44 is zero arrive here directly; dispatch matches
                    // TE1_Update_Impl, including the global pointer store and the clearing of +68
                    // and +72.
                    c.V0 = a.ReadU32(c.S0 - 32u);
                    c.At = 2147942400u;
                    a.WriteU32(c.At - 15764u, c.S1);
                    c.A0 = c.S1;
                    c.RA = 2149317184u;
                    Dispatcher.Call(c,m, c.V0);
                    a.WriteU16(c.S0 - 4u, (ushort)0);
                    a.WriteU8(c.S0, (byte)0);
                }
                L0:
                c.S1 = c.S1 + 188u;
                c.V0 = 2148007936u;
                c.V0 = c.V0 - 5496u;
                c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
        }
        c.RA = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

}
