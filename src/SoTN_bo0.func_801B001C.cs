using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;


public static partial class SoTN_bo0 {
    /// <summary>
    /// Advances a state machine for the object whose address arrives in A0. The halfword at +44
    /// selects one of fifteen cases through a table of 32-bit entries. Each case edits fields of
    /// the object or spawns other objects, and most cases end by writing a new selector back to
    /// +44. Every exit through L17 restores the six saved values and the 40-byte frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B001C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        // Reserves 40 bytes and stores RA, S4, S3, S2, S1 and S0 at offsets 36 down to 16. L17
        // reads them back from the same slots, so any new spill must stay clear of offsets 16 to
        // 39.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 24u, c.S2);
        // S2 keeps the object address for the rest of the method, because A0 is reused as a call
        // argument in several cases.
        c.S2 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 20u, c.S1);
        a.WriteU32(c.SP + 16u, c.S0);
        // The halfword at +44 is the case selector. Values of 15 and above skip the table and
        // leave through L17 with the object untouched.
        c.V1 = a.ReadU16(c.S2 + 44u);
        c.V0 = (uint)(c.V1 < 15u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Table entries are 4 bytes wide, so the selector is scaled by 4. For selector 3 the
            // word is read from 2149253120 + 12 - 27572.
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At - 27572u);
            uint b;
            b = c.V0;
            // The fetched entry is matched against fixed values through a balanced comparison
            // tree, and each hit jumps to its case label. An entry that matches none of them is
            // handed to Dispatcher.Call.
            if (b <= 2149253924u) {
                if (b <= 2149253512u) {
                    if (b == 2149253224u) {
                        goto L0;
                    }
                    if (b == 2149253468u) {
                        goto L1;
                    }
                    if (b == 2149253512u) {
                        goto L2;
                    }
                } else {
                    if (b == 2149253556u) {
                        goto L3;
                    }
                    if (b == 2149253788u) {
                        goto L4;
                    }
                    if (b == 2149253924u) {
                        goto L5;
                    }
                }
            } else if (b <= 2149254132u) {
                if (b == 2149254044u) {
                    goto L8;
                }
                if (b == 2149254076u) {
                    goto L9;
                }
                if (b == 2149254132u) {
                    goto L10;
                }
            } else if (b <= 2149254292u) {
                if (b == 2149254228u) {
                    goto L11;
                }
                if (b == 2149254292u) {
                    goto L13;
                }
            } else {
                if (b == 2149254308u) {
                    goto L14;
                }
                if (b == 2149254416u) {
                    goto L16;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1572u;
            c.RA = 2149253240u;
            BO0_InitializeEntity(c, m);
            // The 16-bit store keeps only the low half of this constant, which is 32774.
            c.V0 = 4294934534u;
            a.WriteU16(c.S2 + 84u, (ushort) c.V0);
            c.V0 = 72u;
            a.WriteU16(c.S2 + 90u, (ushort) c.V0);
            c.V0 = 521u;
            a.WriteU16(c.S2 + 22u, (ushort) c.V0);
            // If bit 256 of the halfword at +48 is set, +20 is also set to 1. The halfword at +60
            // becomes 2 either way.
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.V1 = 2u;
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                a.WriteU16(c.S2 + 60u, (ushort) c.V1);
            } else {
                a.WriteU16(c.S2 + 60u, (ushort) c.V1);
                c.V0 = 1u;
                a.WriteU16(c.S2 + 20u, (ushort) c.V0);
            }
            // The halfword at +36 drops by 4. When +48 equals exactly 1, the word at 2149056512 +
            // 2984 is cleared.
            c.V0 = a.ReadU16(c.S2 + 36u);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 - 4u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.At = 2149056512u;
                a.WriteU32(c.At + 2984u, 0u);
            }
            // From here only the low byte of +48 is used. It is copied into +86 and then chooses
            // between a table load and a selector advance.
            c.A0 = a.ReadU8(c.S2 + 48u);
            c.V0 = (uint)((int)c.A0 < 5 ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU16(c.S2 + 86u, (ushort) c.A0);
            } else {
                a.WriteU16(c.S2 + 86u, (ushort) c.A0);
                // For bytes below 5, a 12-byte record is taken at offset (byte - 1) * 12 from
                // 2149056512 + 3476. The multiply is built as ((n << 1) + n) << 2, so byte 3 gives
                // n = 2 and offset 24.
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3476u;
                c.A0 = c.A0 - 1u;
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 2u;
                // The record supplies bytes at +0 and +2, then halfwords at +4, +6, +8 and +10,
                // which go to +70, +71, +16, +18, +62 and +36 in that order. This path leaves the
                // selector unchanged, so the same case runs again on the next entry.
                a.WriteU8(c.S2 + 70u, (byte) c.V0);
                c.V0 = a.ReadU8(c.V1);
                c.V1 = c.V1 + 2u;
                a.WriteU8(c.S2 + 71u, (byte) c.V0);
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                a.WriteU16(c.S2 + 16u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.V1);
                c.V1 = c.V1 + 2u;
                a.WriteU16(c.S2 + 18u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.V1);
                a.WriteU16(c.S2 + 62u, (ushort) c.V0);
                c.V0 = a.ReadU16(c.V1 + 2u);
                a.WriteU16(c.S2 + 36u, (ushort) c.V0);
                goto L17;
            }
            // For bytes of 5 and above, the byte is added to the selector. For example, byte 5 at
            // selector 0 moves the object to selector 5.
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L17;
        L1:
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                goto L17;
            }
            c.V1 = a.ReadU8(c.S2 + 48u);
            c.V0 = a.ReadU16(c.S2 + 44u);
            a.WriteU16(c.S2 + 60u, (ushort) 0u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L17;
        L2:
            c.V0 = 10u;
            a.WriteU16(c.S2 + 86u, (ushort) c.V0);
            c.RA = 2149253524u;
            Dispatcher.Call(c, m, 2149316708u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                // An odd result stores 65536 in the word at +8; an even result stores 4294901760,
                // which is -65536 as a signed word. The selector then becomes 11.
                c.V0 = 65536u;
            } else {
                c.V0 = 65536u;
                c.V0 = 4294901760u;
            }
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = 11u;
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L17;
        L3:
            c.S1 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 10152u;
            c.S3 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149253584u;
                Dispatcher.Call(c, m, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 42u;
                } else {
                    c.A0 = 42u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149253608u;
                    Dispatcher.Call(c, m, 2149312456u);
                    // Each spawned object gets +48 = pass + 5 (values 5 to 8), and its +2 halfword
                    // moves by 48 + S3, with S3 = 0, -30, -60, -90 over the four passes. A zero
                    // result skips the writes for that pass but still counts toward the four
                    // passes.
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.S1 + 5u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                    c.V1 = c.V1 + 48u;
                    c.V1 = c.V1 + c.S3;
                    a.WriteU16(c.S0 + 2u, (ushort) c.V1);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // S3 only steps when another pass follows. The extra step after the loop is never
                // read, because S3 is reset before its next use.
                c.S3 = c.S3 - 30u;
            }
            c.S3 = c.S3 - 30u;
            // If the last pass of the first loop produced an object, its +48 is overwritten with
            // 261, replacing the 8 written inside the loop.
            if (c.S0 == 0u) {
                c.S1 = 0u;
            } else {
                c.S1 = 0u;
                c.V0 = 261u;
                a.WriteU16(c.S0 + 48u, (ushort) c.V0);
            }
            // The second loop repeats the spawn with 2 instead of 42 as the first argument and a
            // fixed +48 of 19. It offsets +2 by 48, 18, -12 and -42 in turn.
            c.S3 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149253680u;
                Dispatcher.Call(c, m, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.S1 = c.S1 + 1u;
                } else {
                    c.S1 = c.S1 + 1u;
                    c.A0 = 2u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149253708u;
                    Dispatcher.Call(c, m, 2149312456u);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = 19u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                    c.V1 = c.V1 + 48u;
                    c.V1 = c.V1 + c.S3;
                    a.WriteU16(c.S0 + 2u, (ushort) c.V1);
                }
                c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 - 30u;
            }
            c.S3 = c.S3 - 30u;
            c.S1 = 0u;
            // Sets bit 256 in the words at +240, +428 and +616 of the current object, a stride of
            // 188 bytes. The single add after the loop is not read.
            c.V1 = c.S2 + 240u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.V1);
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 | 256u;
                a.WriteU32(c.V1, c.V0);
                c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 188u;
            }
            c.V1 = c.V1 + 188u;
            // L3 then joins L7 with 32 as the new selector.
            c.V0 = 32u;
            goto L7;
        L4:
            c.S1 = 0u;
            c.S3 = 2148007936u;
            c.S3 = c.S3 - 10152u;
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016u;
                c.RA = 2149253812u;
                Dispatcher.Call(c, m, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 42u;
                } else {
                    c.A0 = 42u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149253836u;
                    Dispatcher.Call(c, m, 2149312456u);
                    c.V0 = c.S1 + 8u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    // Only the second spawned object (S1 = 1) calls the routine at 2149316708. Bit
                    // 0 of the result picks 32768 or 4294934528 (-32768) for +8, and +12 is set to
                    // 4294901760 (-65536).
                    c.V1 = c.S1 << 3;
                    c.V0 = c.V0 + c.V1;
                    if (c.S1 == 0u) {
                        a.WriteU16(c.S0 + 6u, (ushort) c.V0);
                    } else {
                        a.WriteU16(c.S0 + 6u, (ushort) c.V0);
                        c.RA = 2149253872u;
                        Dispatcher.Call(c, m, 2149316708u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0u) {
                            c.V0 = 32768u;
                        } else {
                            c.V0 = 32768u;
                            c.V0 = 4294934528u;
                        }
                        a.WriteU32(c.S0 + 8u, c.V0);
                        c.V0 = 4294901760u;
                        a.WriteU32(c.S0 + 12u, c.V0);
                    }
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // A0 is reloaded here because a successful spawn call set it to 42.
                c.A0 = c.S3;
            }
            c.A0 = c.S3;
            // L4 leaves 1681 in A0 and L5 leaves 1663; each value is the argument for
            // func_801C55AC at L6.
            c.A0 = 1681u;
            goto L6;
        L5:
            c.S1 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 10152u;
            c.S3 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149253952u;
                Dispatcher.Call(c, m, 2149317988u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 42u;
                } else {
                    c.A0 = 42u;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149253976u;
                    Dispatcher.Call(c, m, 2149312456u);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.S1 + 11u;
                    a.WriteU16(c.S0 + 48u, (ushort) c.V0);
                    c.V1 = c.V1 - 28u;
                    c.V1 = c.V1 + c.S3;
                    a.WriteU16(c.S0 + 6u, (ushort) c.V1);
                }
                c.S1 = c.S1 + 1u;
                c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 + 28u;
            }
            c.S3 = c.S3 + 28u;
            c.A0 = 1663u;
        L6:
            c.RA = 2149254028u;
            // This tail is shared by L4 and L5. L7 then clears +86 and stores 32 as the selector;
            // since 32 is 15 or more, no case runs on later entries.
            func_801C55AC(c, m);
            c.V0 = 32u;
        L7:
            a.WriteU16(c.S2 + 86u, (ushort) 0u);
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L17;
        L8:
            c.V0 = 106u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.RA = 2149254056u;
            func_801BF8A8(c, m);
            c.A1 = (uint)(short) a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short) a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = c.A1 + 8u;
            goto L12;
        L9:
            c.V0 = 108u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.V0 = a.ReadU8(c.S2 + 25u);
            c.V1 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 - 16u;
            a.WriteU8(c.S2 + 25u, (byte) c.V0);
            a.WriteU16(c.S2 + 30u, (ushort) c.V1);
            c.RA = 2149254112u;
            func_801BF8A8(c, m);
            c.A1 = (uint)(short) a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short) a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = c.A1 + 4u;
            goto L15;
        L10:
            c.V0 = 108u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.V0 = a.ReadU8(c.S2 + 25u);
            c.V1 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 + 128u;
            a.WriteU8(c.S2 + 25u, (byte) c.V0);
            a.WriteU16(c.S2 + 30u, (ushort) c.V1);
            c.RA = 2149254168u;
            func_801BF8A8(c, m);
            c.A0 = (uint)(short) a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = (uint)(short) a.ReadU16(c.S2 + 6u);
            c.V0 = c.V0 + 8192u;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.RA = 2149254192u;
            func_801AD2F0(c, m);
            // A zero result leaves the object unchanged. A nonzero result sets +38 to 2 and the
            // word at +40 to 2149318656 + 6024, and returns both +44 and +48 to 0.
            if (c.V0 == 0u) {
                c.V0 = 2u;
                goto L17;
            }
            c.V0 = 2u;
            a.WriteU16(c.S2 + 38u, (ushort) c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 6024u;
            a.WriteU32(c.S2 + 40u, c.V0);
            a.WriteU16(c.S2 + 44u, (ushort) 0u);
            a.WriteU16(c.S2 + 48u, (ushort) 0u);
            goto L17;
        L11:
            c.V0 = 106u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.RA = 2149254240u;
            func_801BF8A8(c, m);
            c.A1 = (uint)(short) a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short) a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = c.A1 + 10u;
        L12:
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // L8 and L11 raise the word at +12 by 4096 before the check. A nonzero result from
            // func_801AD2F0 moves the selector to 32.
            c.V0 = c.V0 + 4096u;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.RA = 2149254276u;
            func_801AD2F0(c, m);
            if (c.V0 == 0u) {
                c.V0 = 32u;
                goto L17;
            }
            c.V0 = 32u;
            a.WriteU16(c.S2 + 44u, (ushort) c.V0);
            goto L17;
        L13:
            c.V0 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 - 48u;
            a.WriteU16(c.S2 + 30u, (ushort) c.V0);
        L14:
            c.V0 = 107u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
            c.V0 = a.ReadU8(c.S2 + 25u);
            c.V1 = a.ReadU16(c.S2 + 30u);
            c.V0 = c.V0 | 4u;
            c.V1 = c.V1 + 40u;
            a.WriteU8(c.S2 + 25u, (byte) c.V0);
            a.WriteU16(c.S2 + 30u, (ushort) c.V1);
            c.RA = 2149254344u;
            func_801BF8A8(c, m);
            c.A1 = (uint)(short) a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short) a.ReadU16(c.S2 + 2u);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.A1 = c.A1 + 6u;
        L15:
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // L9, L13 and L14 raise +12 by 6144. A nonzero result from func_801AD2F0 triggers the
            // same reset of +38, +40, +44 and +48 as L10.
            c.V0 = c.V0 + 6144u;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.RA = 2149254380u;
            func_801AD2F0(c, m);
            if (c.V0 == 0u) {
                c.V0 = 2u;
                goto L17;
            }
            c.V0 = 2u;
            a.WriteU16(c.S2 + 38u, (ushort) c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 6024u;
            a.WriteU32(c.S2 + 40u, c.V0);
            a.WriteU16(c.S2 + 48u, (ushort) 0u);
            a.WriteU16(c.S2 + 44u, (ushort) 0u);
            goto L17;
        L16:
            c.V0 = 106u;
            a.WriteU16(c.S2 + 36u, (ushort) c.V0);
        }
    L17:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Fills two chains of linked nodes from index lists and a coordinate table. It then converts
    /// halfword pairs from that table into words with the value in the upper half.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B053C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory) m;
        // T0 is the coordinate table, with four bytes per entry and the bytes at +0 and +2 used.
        // A3 walks a byte list of entry indices. T2 and T1 are the x and y offsets, 96 and 64.
        c.T0 = 2149056512u;
        c.T0 = c.T0 + 3524u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 4092u;
        c.T2 = 96u;
        c.T1 = 64u;
        c.T3 = 0u;
        // The list head is the word at +124 of the structure whose address is read from 2147942400
        // - 15432. The first word of each node links to the next node.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.T4 = 128u;
        c.A2 = a.ReadU32(c.V0 + 124u);
        while (true) {
            Interrupts.Poll(c, m);
            // Every node gets 19 at +26 and 521 at +14, and later in the pass 208 at +38 and 53 at
            // +50.
            c.V0 = 19u;
            a.WriteU16(c.A2 + 26u, (ushort) c.V0);
            c.V0 = 521u;
            a.WriteU16(c.A2 + 14u, (ushort) c.V0);
            // Four consecutive index bytes give four byte pairs, at +12/+13, +24/+25, +36/+37 and
            // +48/+49. Index i reads the bytes at T0 + 4i and T0 + 4i + 2. Byte stores keep only
            // the low 8 bits, so a table byte of 200 plus 96 stores 40.
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 12u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 13u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 24u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 25u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 36u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 37u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 48u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.T3 = c.T3 + 1u;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            // Bytes +4 to +6 become 128. The word at +4 is read back after those stores and copied
            // to +16, +28 and +40, so all four slots share those three bytes plus whatever sits at
            // +7.
            a.WriteU8(c.A2 + 6u, (byte) c.T4);
            a.WriteU8(c.A2 + 5u, (byte) c.T4);
            a.WriteU8(c.A2 + 4u, (byte) c.T4);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 4u);
            c.A1 = a.ReadU32(c.A2 + 4u);
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 49u, (byte) c.V0);
            c.V0 = 208u;
            a.WriteU32(c.A2 + 16u, c.V1);
            a.WriteU32(c.A2 + 28u, c.A0);
            a.WriteU32(c.A2 + 40u, c.A1);
            a.WriteU16(c.A2 + 38u, (ushort) c.V0);
            c.V0 = 53u;
            a.WriteU16(c.A2 + 50u, (ushort) c.V0);
            // The count is tested before the link is followed, so after 26 nodes A2 already points
            // at the node after the last one filled. A3 is incremented three times in the body and
            // once at the end of the loop, consuming exactly four index bytes per node.
            c.V0 = (uint)((int)c.T3 < 26 ? 1 : 0);
            c.A2 = a.ReadU32(c.A2);
            if (c.V0 == 0u) {
                break;
            }
            c.A3 = c.A3 + 1u;
        }
        c.A3 = c.A3 + 1u;
        c.T0 = 2149056512u;
        c.T0 = c.T0 + 3808u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 4284u;
        c.T2 = 0u;
        c.T1 = 128u;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432u);
        c.T3 = 0u;
        // The next unfilled node is stored in the word at +128 of the same structure and becomes
        // the start of the second chain. Both chains are therefore one list split after 26 nodes.
        a.WriteU32(c.V0 + 128u, c.A2);
        // The second chain fills 39 nodes. It takes indices from 2149056512 + 4284 into the table
        // at 2149056512 + 3808, uses offsets 0 and 128, writes 272 at +26 and 523 at +14, and sets
        // bytes +4 to +6 to 0.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = 272u;
            a.WriteU16(c.A2 + 26u, (ushort) c.V0);
            c.V0 = 523u;
            a.WriteU16(c.A2 + 14u, (ushort) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 12u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 13u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 24u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 25u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 36u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            c.A3 = c.A3 + 1u;
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 37u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0);
            c.V0 = c.T2 + c.V0;
            a.WriteU8(c.A2 + 48u, (byte) c.V0);
            c.V0 = a.ReadU8(c.A3);
            c.T3 = c.T3 + 1u;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.T0;
            c.V0 = a.ReadU8(c.V0 + 2u);
            a.WriteU8(c.A2 + 6u, (byte) 0);
            a.WriteU8(c.A2 + 5u, (byte) 0);
            a.WriteU8(c.A2 + 4u, (byte) 0);
            c.V1 = a.ReadU32(c.A2 + 4u);
            c.A0 = a.ReadU32(c.A2 + 4u);
            c.A1 = a.ReadU32(c.A2 + 4u);
            c.V0 = c.T1 + c.V0;
            a.WriteU8(c.A2 + 49u, (byte) c.V0);
            c.V0 = 208u;
            a.WriteU32(c.A2 + 16u, c.V1);
            a.WriteU32(c.A2 + 28u, c.A0);
            a.WriteU32(c.A2 + 40u, c.A1);
            a.WriteU16(c.A2 + 38u, (ushort) c.V0);
            c.V0 = 53u;
            a.WriteU16(c.A2 + 50u, (ushort) c.V0);
            c.V0 = (uint)((int)c.T3 < 39 ? 1 : 0);
            c.A2 = a.ReadU32(c.A2);
            if (c.V0 == 0u) {
                break;
            }
            c.A3 = c.A3 + 1u;
        }
        c.A3 = c.A3 + 1u;
        c.T0 = 2149056512u;
        c.T0 = c.T0 + 3524u;
        // Reads 66 signed halfword pairs (528 / 8) from the table at 2149056512 + 3524 and
        // subtracts 16 from the first value of each pair and 39 from the second. Each result is
        // shifted into the upper halfword and stored as a word pair with an 8-byte stride starting
        // at 2149384192 - 10524. A first value of 100 stores 84 << 16 = 5505024.
        c.V1 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)(short) a.ReadU16(c.T0);
            c.T0 = c.T0 + 2u;
            c.V0 = c.V0 - 16u;
            c.V0 = c.V0 << 16;
            c.At = 2149384192u;
            c.At = c.At + c.V1;
            a.WriteU32(c.At - 10524u, c.V0);
            c.V0 = (uint)(short) a.ReadU16(c.T0);
            c.V0 = c.V0 - 39u;
            c.V0 = c.V0 << 16;
            c.At = 2149384192u;
            c.At = c.At + c.V1;
            a.WriteU32(c.At - 10520u, c.V0);
            c.V1 = c.V1 + 8u;
            c.V0 = (uint)((int)c.V1 < 528 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            // T0 advances 2 in the body and 2 here, so each pass consumes 4 input bytes while
            // writing 8 output bytes.
            c.T0 = c.T0 + 2u;
        }
        c.T0 = c.T0 + 2u;
    }
}
