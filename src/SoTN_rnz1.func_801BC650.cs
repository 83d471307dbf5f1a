/*
 * Per-call update routines for several related entities. Each one takes an entity record pointer
 * in A0, keeps it in a saved register, and branches on the step halfword at offset 44, with step 0
 * passing a descriptor address to RNZ1_InitializeEntity. Motion is driven through the words at
 * offsets 8 and 12, which are set to values such as 0x10000 and 0xFFFE0000; after func_801B066C
 * runs, a fixed amount is added to the word at 12. func_801BC650 writes itself into the +136 slot
 * of the entity it spawns, and func_801BCA5C follows whatever record its own +136 holds.
 * func_801BCB9C, func_801BCD80 and func_801BCE4C spawn or launch entities from random values or
 * fixed tables. Every routine saves callee-saved registers and RA in a stack frame on entry and
 * restores them on each exit path.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;using System.Runtime.CompilerServices;

namespace Recompiled {
public static partial class SoTN_rnz1 {
    /// <summary>
    /// Handles step 0 (setup and one child spawn), step 1 (movement with a probe and a possible
    /// handover to a modified copy of itself) and step 2 (three spawns, then animation until
    /// RNZ1_AnimateEntity returns zero, which destroys the entity).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BC650(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 80-byte frame holds S0–S4 and RA because the helpers called below reuse the argument
        // and temporary registers; S1 holds the entity pointer throughout.
        c.SP = c.SP - 80u;
        mem.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 76u, c.RA);
        mem.WriteU32(c.SP + 72u, c.S4);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 56u, c.S0);
        // Step 1 skips to the update after this if/else, step 0 initializes, step 2 jumps to L1,
        // and any other value returns at once. A0 is a zero-extended halfword, so the signed < 2
        // test in the else branch only passes for 0.
        c.A0 = mem.ReadU16(c.S1 + 44u);
        c.V1 = 1;
        if (c.A0 == c.V1) {
            c.V0 = ((int)(c.A0) < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)(c.A0) < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.A0 != 0) {
                    goto L4;
                }
            } else {
                c.V0 = 2;
                if (c.A0 != c.V0) {
                    goto L4;
                }
                goto L1;
            }
            // Initializes from the descriptor at 0x80180C48 and sets +86 to 36. It then asks for a
            // slot from the range starting at 0x8007D858, with A1 set 6016 bytes past that start.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3144;
            c.RA = 0x801BC6BCu;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 36;
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801BC6D4u;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            // A zero result means no slot was available; the child is skipped but this entity's
            // setup still completes.
            if (c.S0 == 0) {
                c.A0 = 68;
            } else {
                c.A0 = 68;
                c.A1 = c.S0;
                c.RA = 0x801BC6E8u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                // The child stores this entity at +136 and gets a +36 value one higher than the
                // parent's; for example, a parent value of 5 gives the child 6.
                mem.WriteU32(c.S0 + 136u, c.S1);
                c.V0 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            }
            // The magnitude comes from +48: 0x20000 when it is nonzero, 0x10000 when it is zero.
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 != 0) {
                c.V0 = 0x00020000;
            } else {
                c.V0 = 0x00020000;
                c.V0 = 0x00010000;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = 0xFFFE0000;
            // +12 starts at 0xFFFE0000 either way. When +20 is zero, +8 is negated, so +48 = 0 and
            // +20 = 0 give 0xFFFF0000. Step 0 returns here without running the step-1 update.
            if (c.V1 != 0) {
                mem.WriteU32(c.S1 + 12u, c.V0);
                goto L4;
            }
            mem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 8u);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 8u, c.V0);
            goto L4;
        }
        // Step 1. After func_801B066C, +12 grows by 0x2000 per call, so if nothing else changes
        // it, 0xFFFE0000 reaches zero after 16 calls.
        c.RA = 0x801BC740u;
        func_801B066C(c, m);
        c.V0 = mem.ReadU32(c.S1 + 12u);
        // Bit 1 of the global word at 0x8003C998 chooses the +22 value: 566 when the bit is set,
        // 33126 when it is clear. +30 advances by 128 either way.
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 13928);
        c.V0 = c.V0 + 8192;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 30u);
        c.V1 = c.V1 & 2;
        c.V0 = c.V0 + 128;
        if (c.V1 == 0) {
            mem.WriteU16(c.S1 + 30u, (ushort)(c.V0));
        } else {
            mem.WriteU16(c.S1 + 30u, (ushort)(c.V0));
            c.V0 = 566;
            goto L0;
        }
        c.V0 = 33126;
    L0: 
        mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
        // Calls the routine whose address is stored at 0x8003C7BC. It passes the sign-extended
        // halfwords at +2 and +6 (the latter plus 4), a result buffer at SP+16, and A3 = 0. If bit
        // 0 of the first result word is set, func_801B0EF8 is called with 2.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A1 = (uint)(short)(mem.ReadU16(c.S1 + 6u));
        c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 2u));
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 4;
        c.RA = 0x801BC79Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            c.A0 = 2;
            c.RA = 0x801BC7B8u;
            func_801B0EF8(c, m);
        }
        // When +60 is not 2 and either low bit of +72 is set, the entity reverses direction. +8 is
        // negated, +72 cleared, and 0x20000 subtracted from +12, and it then tries to hand over to
        // a slot from the range at 0x80074B58 (A1 2820 bytes past it).
        c.V1 = mem.ReadU16(c.S1 + 60u);
        c.V0 = 2;
        if (c.V1 != c.V0) {
            c.V0 = mem.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0) {
                c.V1 = 0xFFFE0000;
            } else {
                c.V1 = 0xFFFE0000;
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 19288;
                c.V0 = mem.ReadU32(c.S1 + 8u);
                c.A1 = c.A0 + 2820;
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 12u);
                mem.WriteU8(c.S1 + 72u, 0);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.RA = 0x801BC808u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                // If no slot is available, the reversal values stay in place and the routine
                // returns without replacing itself.
                if (c.S0 == 0) {
                    goto L4;
                }
                // The new slot first goes through DestroyEntity_rnz1. It then receives a copy of
                // this record, so the writes below override copied fields.
                c.A0 = c.S0;
                c.RA = 0x801BC81Cu;
                DestroyEntity_rnz1(c, m);
                c.A3 = c.S0;
                c.A2 = c.S1;
                c.T0 = c.S1 + 176;
                // The loop copies eleven 16-byte blocks, from +0 up to +176, and breaks before
                // advancing A3. That is why A3 takes its final 16-byte step after the loop, before
                // the last 12 bytes: 188 bytes in total.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A2);
                    c.V1 = mem.ReadU32(c.A2 + 4u);
                    c.A0 = mem.ReadU32(c.A2 + 8u);
                    c.A1 = mem.ReadU32(c.A2 + 12u);
                    mem.WriteU32(c.A3, c.V0);
                    mem.WriteU32(c.A3 + 4u, c.V1);
                    mem.WriteU32(c.A3 + 8u, c.A0);
                    mem.WriteU32(c.A3 + 12u, c.A1);
                    c.A2 = c.A2 + 16;
                    if (c.A2 == c.T0) {
                        break;
                    }
                    c.A3 = c.A3 + 16;
                }
                c.A3 = c.A3 + 16;
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4u);
                c.A0 = mem.ReadU32(c.A2 + 8u);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4u, c.V1);
                mem.WriteU32(c.A3 + 8u, c.A0);
                // Among the overrides, +60 becomes 2. If the copy is later run through this
                // routine, that value keeps it out of the reversal path above.
                c.V0 = 67;
                mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = 2;
                mem.WriteU16(c.S0 + 60u, (ushort)(c.V0));
                c.V0 = 32768;
                mem.WriteU16(c.S0 + 66u, (ushort)(c.V0));
                c.V0 = 16;
                mem.WriteU8(c.S0 + 73u, (byte)c.V0);
                c.V0 = 4;
                mem.WriteU16(c.S0 + 88u, (ushort)(c.V0));
                c.V0 = 1;
                mem.WriteU16(c.S0 + 106u, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.S0 + 25u);
                c.V1 = 12 << 24;
                mem.WriteU16(c.S0 + 178u, 0);
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = c.V0 | 4;
                mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                // The copy is passed to the routine whose address is stored at 0x8003C804. Control
                // then reaches L3, where the original is destroyed.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14332);
                c.A0 = c.S0;
                c.RA = 0x801BC8C8u;
                Dispatcher.Call(c, m, c.V0);
                goto L3;
            }
        }
        // When no reversal happened, any nonzero +72 byte still calls func_801B0EF8 with 2. This
        // includes bits above the two tested earlier.
        c.V0 = mem.ReadU8(c.S1 + 72u);
        if (c.V0 == 0) {
            goto L4;
        }
        c.A0 = 2;
        c.RA = 0x801BC8E8u;
        func_801B0EF8(c, m);
        goto L4;
    // Step 2 branches on the substep at +46. Substep 0 runs the one-time setup below and continues
    // into the shared tail, 1 goes straight to the tail, and other values return. V1 still holds 1
    // from the dispatch, and this comparison depends on that.
    L1: 
        c.V0 = mem.ReadU16(c.S1 + 46u);
        if (c.V0 != 0) {
            if (c.V0 != c.V1) {
                goto L4;
            }
        } else {
            // A0 still holds the step value 2 here. If +60 is already 2, +22 ends as 571 and +60
            // is left alone. Otherwise +22 becomes 570 and +60 becomes 1. In both cases +84
            // receives the low halfword 0x800C.
            c.V1 = mem.ReadU16(c.S1 + 60u);
            c.V0 = 0xFFFF800C;
            mem.WriteU16(c.S1 + 84u, (ushort)(c.V0));
            c.V0 = 570;
            if (c.V1 != c.A0) {
                mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            } else {
                mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                c.V0 = 571;
                mem.WriteU16(c.S1 + 22u, (ushort)(c.V0));
                goto L2;
            }
            c.V0 = 1;
            mem.WriteU16(c.S1 + 60u, (ushort)(c.V0));
        // S3 counts spawn attempts, S2 is the byte offset into the offset-pair table at
        // 0x801823C8, and S4 keeps the slot range start for each allocation.
        L2: 
            c.S3 = 0;
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 10152;
            c.S2 = 0;
            c.V0 = 74;
            mem.WriteU16(c.S1 + 90u, (ushort)(c.V0));
            c.V0 = 1;
            mem.WriteU16(c.S1 + 86u, (ushort)(c.V0));
            c.V0 = 48;
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = 20;
            mem.WriteU8(c.S0 + 25u, 0);
            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
            // This makes exactly three attempts, and the counter advances even on failure, so a
            // failed allocation drops that table entry instead of retrying. Each spawned entity
            // gets +48 = 1, and entry n adds the halfword at 0x801823C8 + 4n to its X and the
            // following halfword to its Y.
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016;
                c.RA = 0x801BC980u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S3 = c.S3 + 1;
                } else {
                    c.S3 = c.S3 + 1;
                    c.A0 = 2;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801BC99Cu;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.V0 = 1;
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 2u);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = mem.ReadU16(c.At + 9160);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.S0 + 6u);
                    c.At = 0x80180000;
                    c.At = c.At + c.S2;
                    c.V1 = mem.ReadU16(c.At + 9162);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                }
                c.V0 = ((int)(c.S3) < 3) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S2 = c.S2 + 4;
            }
            c.S2 = c.S2 + 4;
            c.A0 = 1627;
            c.RA = 0x801BC9F0u;
            // After the spawns, sound 1627 plays and +46 advances to 1, so this setup runs only
            // once.
            RNZ1_PlaySfxPositional(c, m);
            c.V0 = mem.ReadU16(c.S1 + 46u);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 46u, (ushort)(c.V0));
        }
        // In the shared tail, +60 is cleared once +80 reaches 6 or more. The animation at
        // 0x80182394 then runs: a nonzero result keeps the entity, and a zero result falls through
        // to L3 and destroys it.
        c.V0 = mem.ReadU16(c.S1 + 80u);
        c.V0 = ((uint)(c.V0) < 6) ? 1u : 0u;
        if (c.V0 == 0) {
            mem.WriteU16(c.S1 + 60u, (ushort)(0));
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 9108;
        c.A1 = c.S1;
        c.RA = 0x801BCA28u;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L4;
        }
    L3: 
        c.A0 = c.S1;
        c.RA = 0x801BCA38u;
        DestroyEntity_rnz1(c, m);
    // All paths restore the saved registers here and release the frame.
    L4: 
        c.RA = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
    /// <summary>
    /// Follows the entity stored at +136. In step 0 or 1 it animates with 0x801821C4, copies the
    /// parent's +20, X and Y, and then offsets its position; any other step returns at once. Step 0
    /// first initializes from 0x80180C3C and then runs the same update in that call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BCA5C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L2;
            }
            goto L0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 3132;
        c.RA = 0x801BCA9Cu;
        RNZ1_InitializeEntity(c, m);
    L0: 
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 8644;
        c.A1 = c.S0;
        c.RA = 0x801BCAACu;
        RNZ1_AnimateEntity(c, m);
        c.A1 = mem.ReadU32(c.S0 + 136u);
        c.V0 = mem.ReadU16(c.A1 + 20u);
        mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.A1 + 2u);
        mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        c.A0 = mem.ReadU16(c.A1 + 6u);
        mem.WriteU16(c.S0 + 6u, (ushort)(c.A0));
        // When the parent's +86 is 36, this entity takes the parent's X and the parent's Y minus
        // 8, and skips the parent check at the end.
        c.V1 = (uint)((short)mem.ReadU16(c.A1 + 86u));
        c.V0 = 36;
        if (c.V1 != c.V0) {
            c.V0 = c.A0 - 8;
        } else {
            c.V0 = c.A0 - 8;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            goto L2;
        }
        // Otherwise the parent's +86 indexes a byte table at 0x8018249C. That byte selects the
        // two-byte entry at 0x80182484 + 2 * byte, and a byte of 0 also clears this entity's +86.
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU8(c.At + 9372);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 9348;
        if (c.V1 != 0) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            mem.WriteU16(c.S0 + 86u, (ushort)(0));
        }
        // Both entry bytes are sign-extended. The first is subtracted from X when the parent's +20
        // is nonzero and added when it is zero. The second is always added to Y. For example,
        // bytes 0xFC and 0x06 give X − 4 and Y + 6 when +20 is zero, and X + 4 when it is nonzero.
        c.V1 = mem.ReadU16(c.A1 + 20u);
        if (c.V1 == 0) {
            c.A0 = c.V0 + c.A0;
        } else {
            c.A0 = c.V0 + c.A0;
            c.V1 = mem.ReadU8(c.A0);
            c.A0 = c.A0 + 1;
            c.V0 = mem.ReadU16(c.S0 + 2u);
            c.V1 = c.V1 << 24;
            c.V1 = (uint)((int)(c.V1) >> 24);
            c.V0 = c.V0 - c.V1;
            goto L1;
        }
        c.V0 = mem.ReadU8(c.A0);
        c.A0 = c.A0 + 1;
        c.V1 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        c.V0 = c.V0 + c.V1;
    L1: 
        mem.WriteU16(c.S0 + 2u, (ushort)(c.V0));
        c.V0 = mem.ReadU8(c.A0);
        c.V1 = mem.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 6u, (ushort)(c.V0));
        // This entity destroys itself unless the parent's +38 is 65.
        c.V1 = mem.ReadU16(c.A1 + 38u);
        c.V0 = 65;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 0x801BCB88u;
            DestroyEntity_rnz1(c, m);
        }
    L2: 
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    /// <summary>
    /// When flag 0x100 is set in +52 and the step is not 2, it clears +60, plays sound 1603 and
    /// calls func_801B0EF8 with 2. It then runs the normal step dispatch in the same call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BCB9C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72u, c.RA);
        mem.WriteU32(c.SP + 68u, c.S3);
        mem.WriteU32(c.SP + 64u, c.S2);
        mem.WriteU32(c.SP + 56u, c.S0);
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 0x00000100;
        if (c.V0 == 0) {
            c.V0 = 2;
        } else {
            c.V0 = 2;
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == c.V0) {
                c.V0 = 1;
                goto L0;
            }
            c.V0 = 1;
            mem.WriteU16(c.S1 + 60u, (ushort)(0));
            c.A0 = 1603;
            c.RA = 0x801BCBE8u;
            RNZ1_PlaySfxPositional(c, m);
            c.A0 = 2;
            c.RA = 0x801BCBF0u;
            func_801B0EF8(c, m);
        }
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 1;
    // Step 0 initializes from 0x80180C60 and sets +8 and +12 the same way func_801BC650 does.
    // Unlike there, it falls straight into the step-1 update in the same call. Step 2 goes to L1
    // and other values return.
    L0: 
        if (c.V1 == c.V0) {
            c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)(c.V1) < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                if (c.V1 != 0) {
                    goto L2;
                }
            } else {
                c.V0 = 2;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L1;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3168;
            c.RA = 0x801BCC3Cu;
            RNZ1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            if (c.V0 != 0) {
                c.V0 = 0x00020000;
            } else {
                c.V0 = 0x00020000;
                c.V0 = 0x00010000;
            }
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            c.V0 = 0xFFFE0000;
            if (c.V1 != 0) {
                mem.WriteU32(c.S1 + 12u, c.V0);
            } else {
                mem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = mem.ReadU32(c.S1 + 8u);
                c.V0 = 0 - c.V0;
                mem.WriteU32(c.S1 + 8u, c.V0);
            }
        }
        // In step 1, +12 grows by 0x2000, and the probe at 0x8003C7BC is called with X and Y + 8.
        // Bit 0 of its result plays sound 1603, clears +60 and calls func_801B0EF8 with 2.
        c.RA = 0x801BCC7Cu;
        func_801B066C(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)(mem.ReadU16(c.S1 + 2u));
        c.V0 = mem.ReadU32(c.S1 + 12u);
        c.A1 = (uint)(short)(mem.ReadU16(c.S1 + 6u));
        c.V0 = c.V0 + 8192;
        mem.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 8;
        c.RA = 0x801BCCACu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            goto L2;
        }
        c.A0 = 1603;
        c.RA = 0x801BCCC8u;
        RNZ1_PlaySfxPositional(c, m);
        mem.WriteU16(c.S1 + 60u, (ushort)(0));
        c.A0 = 2;
        c.RA = 0x801BCCD4u;
        func_801B0EF8(c, m);
        goto L2;
    // Step 2 does nothing further while RNZ1_AnimateEntity with 0x8018224C returns nonzero. Once
    // it returns zero, there are seven slot attempts, counted even when allocation fails. Each
    // success is created from this entity with 70 and gets +48 = Random_rnz1 & 7, which ranges
    // from 0 to 7.
    L1: 
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 8780;
        c.A1 = c.S1;
        c.RA = 0x801BCCECu;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 != 0) {
            c.S2 = 0;
        } else {
            c.S2 = 0;
            c.S3 = 0x80080000;
            c.S3 = c.S3 - 10152;
            c.A0 = c.S3;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = c.S3 + 6016;
                c.RA = 0x801BCD08u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S2 = c.S2 + 1;
                } else {
                    c.S2 = c.S2 + 1;
                    c.A0 = 70;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801BCD24u;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.RA = 0x801BCD2Cu;
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 7;
                    mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                }
                c.V0 = ((int)(c.S2) < 7) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = c.S3;
            }
            // After spawning, +40 becomes 0x801B254C, +44, +80 and +82 are cleared, and +48
            // becomes 19.
            c.A0 = c.S3;
            c.V0 = 0x801B0000;
            c.V0 = c.V0 + 9548;
            mem.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = 19;
            mem.WriteU16(c.S1 + 44u, (ushort)(0));
            mem.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            mem.WriteU16(c.S1 + 80u, (ushort)(0));
            mem.WriteU16(c.S1 + 82u, (ushort)(0));
        }
    L2: 
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
    /// <summary>
    /// On step 0 it initializes from 0x80180C54, sets +86 to +48 plus 72, and derives +8 and +12
    /// from a random speed and angle. Every call, including the first, then runs func_801B066C and
    /// adds 0x2000 to +12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BCD80(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3156;
            c.RA = 0x801BCDB8u;
            RNZ1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S2 + 48u);
            c.V0 = c.V0 + 72;
            mem.WriteU16(c.S2 + 86u, (ushort)(c.V0));
            c.RA = 0x801BCDCCu;
            Random_rnz1(c, m);
            // Speed is (Random_rnz1 & 31) + 16, which ranges from 16 to 47. The angle is the
            // random value times 6 (built as shift, add, shift) plus 2304, truncated to a signed
            // 16-bit value; for example, a random 10 gives 60 + 2304 = 2364.
            c.S1 = c.V0 & 31;
            c.S1 = c.S1 + 16;
            c.RA = 0x801BCDD8u;
            Random_rnz1(c, m);
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 2304;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)(c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = 0x801BCDF8u;
            SoTN_main.rcos(c, m);
            // Each velocity word is the low 32 bits of speed multiplied by rcos or rsin of the
            // angle. For example, speed 20 with a cosine result of 100 stores 2000 in +8.
            long cosProduct = (long)(int)(c.S1) * (int)(c.V0);
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 8u, c.V0);
            c.RA = 0x801BCE0Cu;
            SoTN_main.rsin(c, m);
            long sinProduct = (long)(int)(c.S1) * (int)(c.V0);
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.V0 = c.LO;
            mem.WriteU32(c.S2 + 12u, c.V0);
        }
        c.RA = 0x801BCE20u;
        func_801B066C(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12u);
        c.V0 = c.V0 + 8192;
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }
    /// <summary>
    /// Step 0 reads the 16-byte entry at 0x801823D4 + 16 * (+48) to set +8, +12 and the countdown
    /// at +128. Each call then adds 0x2800 to +12, adds the entry's halfword at offset 12 to +30,
    /// and counts +128 down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BCE4C(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3156;
            c.RA = 0x801BCE7Cu;
            RNZ1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48u);
            // Bit 8 of +48 adds 2 to +22. The bit is then dropped by keeping only the low byte, so
            // 0x0103 becomes 3. The index used below therefore never exceeds 255 from this path.
            c.V0 = c.V0 & 0x00000100;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V1 = mem.ReadU8(c.S0 + 48u);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 48u, (ushort)(c.V1));
            }
            // +86 is the index plus 25. The low bit of RNZ1_GetSideToPlayer sets +8 to 0x10000
            // when set and to 0xFFFF0000 when clear, before the table adjustment.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = 4;
            mem.WriteU8(c.S0 + 25u, (byte)c.V1);
            c.V0 = c.V0 + 25;
            mem.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            c.RA = 0x801BCEBCu;
            RNZ1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = 0x00010000;
            } else {
                c.V0 = 0x00010000;
                c.V0 = 0xFFFF0000;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            // The entry's word at 4 is subtracted from +8 when +20 is nonzero and added when it is
            // zero. Its word at 8 is added to +12, and its halfword at 14 becomes the countdown.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 9172;
            c.V0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = mem.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 << 4;
            if (c.V1 == 0) {
                c.A0 = c.V0 + c.A0;
            } else {
                c.A0 = c.V0 + c.A0;
                c.V0 = mem.ReadU32(c.S0 + 8u);
                c.V1 = mem.ReadU32(c.A0 + 4u);
                c.V0 = c.V0 - c.V1;
                goto L0;
            }
            c.V0 = mem.ReadU32(c.S0 + 8u);
            c.V1 = mem.ReadU32(c.A0 + 4u);
            c.V0 = c.V0 + c.V1;
        L0: 
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 12u);
            c.V1 = mem.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 14u);
            mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        }
        c.RA = 0x801BCF38u;
        func_801B066C(c, m);
        // The index is read again from +48 each call. 0x801823E0 is the table base plus 12, which
        // is how the per-entry +30 increment is addressed.
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.A0 = mem.ReadU16(c.S0 + 30u);
        c.V0 = c.V0 + 10240;
        c.V1 = c.V1 << 4;
        mem.WriteU32(c.S0 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 9184);
        c.V0 = c.V0 - 1;
        c.A0 = c.A0 + c.V1;
        mem.WriteU16(c.S0 + 128u, (ushort)(c.V0));
        // Only the low 16 bits of the decremented countdown are tested. A countdown of 30 expires
        // on the 30th call, while 0 wraps to 0xFFFF. +30 is written on both paths.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) {
            mem.WriteU16(c.S0 + 30u, (ushort)(c.A0));
        } else {
            mem.WriteU16(c.S0 + 30u, (ushort)(c.A0));
            c.RA = 0x801BCF80u;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 1;
            // On expiry the sound is 1623 when Random_rnz1 bit 0 is set and 1627 otherwise. +40
            // then becomes 0x801B254C, +44 and +25 are cleared, and +48 is set to 1.
            if (c.V0 == 0) {
                c.A0 = 1627;
            } else {
                c.A0 = 1627;
                c.A0 = 1623;
            }
            c.RA = 0x801BCF98u;
            RNZ1_PlaySfxPositional(c, m);
            c.V0 = 0x801B0000;
            c.V0 = c.V0 + 9548;
            mem.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 44u, (ushort)(0));
            mem.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            mem.WriteU8(c.S0 + 25u, 0);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
}
