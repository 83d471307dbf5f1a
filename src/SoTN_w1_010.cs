/*
 * Helpers and per-call handlers that read and write fixed-layout records in guest memory through
 * the registers in c. Arguments arrive in A0 to A2, results leave in V0, and S registers and RA
 * are saved in a stack frame cut from SP. Other routines are reached by direct calls, or by
 * Dispatcher.Call on a guest address after RA is loaded, many of them through function pointers
 * read from slots near 0x80040000. EntityWeaponAttack, EntityWeaponShieldSpell and the two
 * non-empty func_ptr handlers advance a step halfword at record +44, sharing SetSpriteBank1,
 * SetWeaponProperties and the speed helpers. The word at 0x80180000 - 9212 selects slots
 * throughout, and linked 52-byte entries at 0x80080000 + 28652 are rebuilt from record fields.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;/*
                    * DestroyEntity
                    *
                    */


public static class SoTN_w1_010 {
    /// <summary>
    /// Clears a 188-byte record whose address arrives in A0, first running a release callback if
    /// the record asks for one. S0 keeps the record address because A0 is reused for the callback
    /// argument. The frame saves the caller's S0 and RA so both come back on exit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_010(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Bit 23 (0x800000) of the word at +52 requests the callback stored at 0x80040000 - 14412,
        // which receives the word at +100. This has to run before the clearing loop, because the
        // loop also zeroes +52 and +100.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 1 << 23;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.A0 = mem.ReadU32(c.S0 + 100);
            c.RA = 0x8017DCF8;
            Dispatcher.Call(c, m, c.V0);
        }
        // Zeroes 47 consecutive words from the record start. V1 counts completed writes and the
        // loop exits when it reaches 47, so offsets 0 through 184 are cleared; A0 only advances
        // between writes.
        c.A0 = c.S0;
        c.A1 = 47;
        c.V1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 = c.V1 + 1;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }


/*
                          * LoadWeaponPalette
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_010(CpuContext c, IMemory m) {
        // Copies one 384-halfword block, chosen by A0, into a staging buffer at 0x80070000 - 4660,
        // then uploads that buffer with LoadImage. The source is the pointer at entry A0 of a word
        // table at 0x80180000 - 9220. The block's place in the buffer depends on the selector word
        // at 0x80180000 - 9212. A null table entry skips both the copy and the upload; only the
        // unused destination address is computed.
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        c.V1 = mem.ReadU32(c.V1 - 9212);
        // A0 is scaled by 4 to index the pointer table, so A0 = 1 reads the word at 0x80180000 -
        // 9216.
        c.A0 = c.A0 << 2;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mem.ReadU32(c.At - 9220);
        // The destination offset is selector × 768 bytes, built as ((selector << 1) + selector) <<
        // 8. Selector 0 writes from the buffer start and selector 1 from 768 bytes in, which is
        // exactly one 384-halfword block per slot.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0) {
            c.V1 = c.V0 + c.V1;
        } else {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            // A0 is reused as the halfword counter. The loop copies 0x180 = 384 halfwords and
            // moves source and destination 2 bytes per pass.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A1 + 0);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.V1 + 0, (ushort)c.V0);
                c.V0 = ((int)c.A0 < 0x180) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // The rectangle on the stack is four halfwords at SP+16: x 0, y 0xF1, width 0x100 and
            // height 3. That is 768 halfwords, the size of two 768-byte slots. LoadImage receives
            // the buffer start rather than the slot just written, so both slots are sent together
            // whatever the selector is.
            c.V0 = 0x100;
            mem.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 16;
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 4660;
            mem.WriteU16(c.SP + 16, 0);
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 0x8017DDB4;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
        return;
    }


/*
                          * SetSpriteBank1
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_010(CpuContext c, IMemory m) {
        // Stores A0 into a slot of the structure pointed to by the word at 0x80040000 - 14456. The
        // slot is offset 64 when the selector word at 0x80180000 - 9212 is zero, and 72 for any
        // other value. There is no stack frame and no call.
        var mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 9212);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 64;
        } else {
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1 + 0, c.A0);
        return;
    }


    /// <summary>
    /// Same as SetSpriteBank1 but for offsets 68 and 76. For one selector the two banks sit 4 bytes
    /// apart, and the two selector settings sit 8 bytes apart.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_010(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 14456);
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 9212);
        if (c.V0 == 0) {
            c.V1 = c.V1 + 68;
        } else {
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
        }
        mem.WriteU32(c.V1 + 0, c.A0);
        return;
    }


/*
                          * SetWeaponAnimation
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_010(CpuContext c, IMemory m) {
        // Writes the byte in A0 to +172 of the record addressed by the word at 0x80070000 - 15432
        // and zeroes that record's halfwords +80 and +82. The pointer is read again before the
        // halfword stores. EntityWeaponAttack resets the same three fields on its own record.
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 + -15432));
        mem.WriteU8(c.V0 + 172, (byte)c.A0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 + -15432));
        mem.WriteU16(c.V0 + 82, 0);
        mem.WriteU16(c.V0 + 80, 0);
        return;
    }


/*
                          * DecelerateX
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_010(CpuContext c, IMemory m) {
        // Moves the signed word at +8 of the record addressed by 0x80070000 - 15432 toward zero by
        // A0 without crossing zero. For example, +8 = -0x3000 with A0 = 0x1000 becomes -0x2000. +8
        // = 0x800 with the same A0 would become -0x800, so 0 is stored instead.
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((uint)(c.V1 + -15432));
        c.V0 = mem.ReadU32(c.V1 + 8);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 8, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 8, c.V0);
            mem.WriteU32(c.V1 + 8, 0);
            return;
        }
        // A value of exactly zero takes this branch: 0 minus a positive A0 goes negative, and the
        // field ends as 0.
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 8, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 8, c.V0);
        mem.WriteU32(c.V1 + 8, 0);
        return;
    }


/*
                          * DecelerateY
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_010(CpuContext c, IMemory m) {
        // Same clamped step toward zero as DecelerateX, applied to the word at +12 of the same
        // globally addressed record.
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU32((uint)(c.V1 + -15432));
        c.V0 = mem.ReadU32(c.V1 + 12);
        if ((int)c.V0 < 0) {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0) {
                mem.WriteU32(c.V1 + 12, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12, c.V0);
            mem.WriteU32(c.V1 + 12, 0);
            return;
        }
        c.V0 = c.V0 - c.A0;
        if ((int)c.V0 >= 0) {
            mem.WriteU32(c.V1 + 12, c.V0);
            return;
        }
        mem.WriteU32(c.V1 + 12, c.V0);
        mem.WriteU32(c.V1 + 12, 0);
        return;
    }


/*
                          * SetSpeedX
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_010(CpuContext c, IMemory m) {
        // Stores A0 into +8 of the record addressed by 0x80070000 - 15432, negated when that
        // record's halfword +20 is exactly 1. For example, A0 = 0x20000 is stored as 0xFFFE0000
        // when +20 is 1, and unchanged when +20 is 0 or any other value.
        var mem = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = mem.ReadU32((uint)(c.A1 + -15432));
        c.V1 = mem.ReadU16(c.A1 + 20);
        c.V0 = 1;
        if (c.V1 == c.V0) {
            c.A0 = 0u - c.A0;
        }
        mem.WriteU32(c.A1 + 8, c.A0);
        return;
    }


/*
                          * DestroyEntityWeapon
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_010(CpuContext c, IMemory m) {
        // Acts on the mode in A0. Mode 0 hands 0x80070000 + 16280 to the routine at 0x8017DCC0.
        // Mode 1 does the same only while the halfword flag at 0x80070000 + 12136 is nonzero, then
        // clears that flag. Any other mode does nothing. S0 holds the mode across the first call
        // and is then reused for the flag address.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0) {
            mem.WriteU32(c.SP + 20, c.RA);
        } else {
            mem.WriteU32(c.SP + 20, c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 16280;
            c.RA = 0x8017DF18;
            Dispatcher.Call(c, m, 0x8017DCC0);
        }
        // In this code the flag at 0x80070000 + 12136 is set to 1 by EntityWeaponAttack step 0 and
        // cleared by its steps 3 and 4 and here. Mode 1 therefore has no effect once the flag is
        // clear.
        c.V0 = 1;
        if (c.S0 == c.V0) {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 12136;
            c.V0 = mem.ReadU16(c.S0 + 0);
            if (c.V0 != 0) {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 16280;
                c.RA = 0x8017DF4C;
                Dispatcher.Call(c, m, 0x8017DCC0);
                mem.WriteU16(c.S0 + 0, (ushort)0);
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }


/*
                          * SetWeaponProperties
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_010(CpuContext c, IMemory m) {
        // Fills stat fields of the record in A0 from a stack buffer at SP+16, below the saved
        // registers at SP+72. The callback at 0x80040000 - 14384 fills that buffer from the
        // selector word and the signed halfword at record +174. A1 decides what is copied: 0 or 1
        // copies seven fields and runs a second callback, 2 copies one field, and negative values
        // or values above 2 copy nothing.
        var mem = (PSMemory)m;
        c.SP = c.SP - 88;
        mem.WriteU32(c.SP + 72, c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = mem.ReadU32(c.A0 - 9212);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14384);
        mem.WriteU32(c.SP + 76, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 80, c.RA);
        c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174);
        c.A1 = c.SP + 16;
        c.RA = 0x8017DF98;
        Dispatcher.Call(c, m, c.V0);
        if ((int)c.S1 < 0) {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            if (c.V0 != 0) {
                // Buffer offsets map as follows: 8 to +64, 12 to +66, 40 to +60, byte 26 to +73,
                // 38 to +88, 42 to +106 and 48 to +50. For example, SP+56 is buffer offset 40 and
                // lands in +60.
                c.V0 = 2;
                c.V0 = mem.ReadU16(c.SP + 24);
                mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 28);
                mem.WriteU16(c.S0 + 66, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 56);
                mem.WriteU16(c.S0 + 60, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.SP + 42);
                mem.WriteU8(c.S0 + 73, (byte)c.V0);
                c.V0 = mem.ReadU16(c.SP + 54);
                mem.WriteU16(c.S0 + 88, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 58);
                mem.WriteU16(c.S0 + 106, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 64);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                // The callback at 0x80040000 - 14332 gets the record in A0, only in modes 0 and 1
                // and only after the seven fields are stored.
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32((uint)(c.V0 + -14332));
                c.A0 = c.S0;
                c.RA = 0x8017E020;
                Dispatcher.Call(c, m, c.V0);
            } else {
                c.V0 = 2;
                if (c.S1 == c.V0) {
                    c.V0 = mem.ReadU16(c.SP + 24);
                    mem.WriteU16(c.S0 + 64, (ushort)c.V0);
                }
            }
        }
        // This runs for every mode. When +60 holds 4, +64 is forced to 255, overriding any value
        // copied above.
        c.V1 = mem.ReadU16(c.S0 + 60);
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.V0 = 255;
        } else {
            c.V0 = 255;
            mem.WriteU16(c.S0 + 64, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 88;
        return;
    }


/*
                          * DebugShowWaitInfo
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugShowWaitInfo_w1_010(CpuContext c, IMemory m) {
        // Prints through FntPrint with the caller's A0 passed on unchanged, adding a second string
        // on half of the calls. It then waits with DrawSync(0) and VSync(0) and installs the draw
        // and display environments of the next buffer in a chain. FntFlush(-1) finally draws the
        // text gathered by the FntPrint calls.
        var mem = (PSMemory)m;
        c.V0 = 0x80070000;
        // The word at 0x80070000 - 15492 points to the current buffer, whose first word links to
        // the next. Storing that link back advances the pointer. The later PutDrawEnv and
        // PutDispEnv calls re-read it, so they use the new buffer's +4 and +96.
        c.V0 = mem.ReadU32((uint)(c.V0 + -15492));
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.V0 = mem.ReadU32(c.V0 + 0);
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At + -15492), c.V0);
        c.RA = 0x8017E084;
        SoTN_main.FntPrint(c, m);
        // The counter at 0x80180000 - 996 is incremented on every call, and its old value is
        // tested with & 4. The string at 0x80180000 - 9208 therefore prints for old values 4 to 7,
        // 12 to 15 and so on: four calls on, four off.
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 996);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 & 4;
        c.At = 0x80180000;
        mem.WriteU32(c.At - 996, c.V1);
        if (c.V0 != 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 9208;
            c.RA = 0x8017E0B8;
            SoTN_main.FntPrint(c, m);
        }
        c.A0 = 0;
        c.RA = 0x8017E0C0;
        SoTN_main.DrawSync(c, m);
        c.A0 = 0;
        c.RA = 0x8017E0C8;
        SoTN_main.VSync(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((uint)(c.A0 + -15492));
        c.A0 = c.A0 + 4;
        c.RA = 0x8017E0D8;
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((uint)(c.A0 + -15492));
        c.A0 = c.A0 + 96;
        c.RA = 0x8017E0E8;
        SoTN_main.PutDispEnv(c, m);
        c.A0 = uint.MaxValue;
        c.RA = 0x8017E0F0;
        SoTN_main.FntFlush(c, m);
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }


/*
                          * DebugInputWait
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugInputWait_w1_010(CpuContext c, IMemory m) {
        // Blocks until the pad reads zero and then nonzero. Each idle pass calls the routine at
        // 0x8017E060 with the caller's A0. S0 keeps that A0 because PadRead's argument overwrites
        // A0 on each pass. Both loops call Interrupts.Poll on every pass.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // The first loop runs while PadRead(0) reports any bit set, so input still held from
        // before does not end the wait.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x8017E118;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0) {
                break;
            }
            c.A0 = c.S0;
            c.RA = 0x8017E128;
            Dispatcher.Call(c, m, 0x8017E060);
        }
        // The second loop runs while PadRead(0) returns zero and exits on the first nonzero
        // result.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = 0;
            c.RA = 0x8017E138;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0) {
                break;
            }
            c.A0 = c.S0;
            c.RA = 0x8017E148;
            Dispatcher.Call(c, m, 0x8017E060);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }


/*
                          * EntityWeaponAttack
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_010(CpuContext c, IMemory m) {
        // Handles the record in A0 through five steps kept in the halfword at +44 and dispatched
        // through a word table at 0x80180000 - 9200. Before dispatch it can force step 3 or 4 from
        // bits in words near 0x80070000 + 12000. Until step 4 it copies position from the record
        // at 0x80070000 + 13272. In steps 1 and 2 it can run a one-shot pair of callbacks. Most
        // paths end by setting draw parameters, while steps 3 and 4 can instead release the record
        // through 0x8017DCC0.
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = 0;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = 0;
        // The mask tested against the word at 0x80070000 + 12008 is 128 when the selector word is
        // zero and 32 otherwise.
        c.V0 = 0x80180000;
        c.V0 = mem.ReadU32(c.V0 - 9212);
        c.V1 = 128;
        if (c.V0 == 0) {
            mem.WriteU32(c.SP + 28, c.RA);
        } else {
            mem.WriteU32(c.SP + 28, c.RA);
            c.V1 = 32;
        }
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12008);
        c.V0 = c.V1 & c.V0;
        // When the masked bit is clear and the step is below 3, the step jumps to 3 and halfwords
        // +80 and +82 are zeroed. Steps 3 and 4 are left alone.
        if (c.V0 != 0) {
            c.A0 = 4;
        } else {
            c.A0 = 4;
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (c.V0 < 3) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                mem.WriteU16(c.S0 + 82, 0);
                mem.WriteU16(c.S0 + 80, 0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }
        // Outside step 4 the record copies +0, +4 and +20 from the record at 0x80070000 + 13272.
        // Other absolute addresses here line up with that record's fields: 13308 is its +36, 13316
        // its +44 and 13444 its +172. In step 4 the copy is skipped and the record moves by its
        // own speeds.
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == c.A0) {
            c.V1 = 0x10000;
        } else {
            c.V1 = 0x10000;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13272);
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 13276);
            mem.WriteU32(c.S0 + 4, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13292);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        }
        // Bit 0x10000 of the word at 0x80070000 + 12076 starts step 4. +36 becomes the other
        // record's +36 plus 2. +8 takes the other record's +8, doubled when bit 0 of the word at
        // 0x80070000 + 12064 is clear. +12 becomes 0xFFFC8000 (-0x38000), +124 becomes 0x80, +52
        // becomes 0x8000000 and +86 becomes 0x3E. The step check stops this from re-running during
        // step 4.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == c.A0) {
                c.V1 = 4;
            } else {
                c.V1 = 4;
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13308);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 13280);
                    mem.WriteU32(c.S0 + 8, c.V0);
                } else {
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32(c.V0 + 13280);
                    c.V0 = c.V0 << 1;
                    mem.WriteU32(c.S0 + 8, c.V0);
                }
                c.V0 = 0xFFFC0000;
                c.V0 = c.V0 | 0x8000;
                mem.WriteU32(c.S0 + 12, c.V0);
                c.V0 = 0x80;
                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                c.V0 = 0x8000000;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 0x3E;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            }
        }
        // S2 becomes 1 only when the other record's +44 is 2 and its +46 is not 2. S2 is then
        // added to the animation numbers in steps 1 and 3 and on the step 2 fallback path.
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 13316);
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13318);
            if (c.V0 != c.V1) {
                c.S2 = c.S2 + 1;
            }
        }
        // Subtracting 1 and comparing unsigned below 2 accepts only steps 1 and 2, since step 0
        // wraps to 0xFFFFFFFF. A nonzero byte at +72 runs the callback at 0x80040000 - 14348 with
        // A1 = ((selector + 1) << 12) | 0x38, which is 0x1038 for selector 0. It then runs the
        // callback at 0x80040000 - 14304 with (0, 0x60). +72 is cleared so the pair runs once per
        // setting.
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 - 1;
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            c.V0 = mem.ReadU8(c.S0 + 72);
            if (c.V0 == 0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                c.A2 = 0;
                c.A1 = 0x80180000;
                c.A1 = mem.ReadU32(c.A1 - 9212);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14348);
                c.A1 = c.A1 + 1;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 0x38;
                c.RA = 0x8017E324;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14304);
                c.A1 = 0x60;
                c.RA = 0x8017E33C;
                Dispatcher.Call(c, m, c.V0);
                mem.WriteU8(c.S0 + 72, (byte)0);
            }
        }
        // Steps 0 to 4 jump through the table at 0x80180000 - 9200 at step × 4. A step of 5 or
        // more skips the cases and goes to the draw-parameter code with V1 holding the step.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 9200);
            switch (c.V0) {
                case 0x8017E36C: goto L_8017E36C;
                case 0x8017E400: goto L_8017E400;
                case 0x8017E424: goto L_8017E424;
                case 0x8017E4A0: goto L_8017E4A0;
                case 0x8017E4C0: goto L_8017E4C0;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
// Step 0 gives sprite bank 1 the address 0x80180000 - 12224. Fields +84, +22 and +90 get 0x8010,
// 0x110 and 0x64 for selector 0, or 0x8012, 0x128 and 0x66 otherwise. The 0xFFFF80xx constants
// keep only their low halfword when stored.
L_8017E36C:
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 12224;
            c.RA = 0x8017E37C;
            SetSpriteBank1_w1_010(c, m);
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 - 9212);
            if (c.V0 == 0) {
                c.V0 = 0xFFFF8012;
            } else {
                c.V0 = 0xFFFF8012;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x66;
                goto StoreHitboxWidth;
            }
            c.V0 = 0xFFFF8010;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = 0x64;
// Shared tail of step 0: +52 = 0x60000, +36 = the other record's +36 minus 2, the flag at
// 0x80070000 + 12136 is set, and SetWeaponProperties runs in mode 0. The step then becomes 1 and
// falls straight into step 1 in the same call.
StoreHitboxWidth:
            mem.WriteU16(c.S0 + 90, (ushort)c.V0);
            c.A0 = c.S0;
            c.V0 = 0x60000;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 1;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 12136, (ushort)c.V0);
            c.A1 = 0;
            c.RA = 0x8017E3F0;
            SetWeaponProperties_w1_010(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
// Step 1 shows animation 10 + S2 at +172 and moves to step 2 once the signed halfword at +82 goes
// negative.
L_8017E400:
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = c.S2 + 10;
            if ((int)c.V1 >= 0) {
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                goto SetDrawParams;
            }
            mem.WriteU8(c.S0 + 172, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto SetDrawParams;
// Step 2 picks its animation from the other record's byte +172. Values 7 to 26 (value - 7 below
// 20, unsigned) index a second table at 0x80180000 - 9176, whose targets fall through a chain of
// S1 increments. Entering at the first label gives S1 = 7 + 2 = 9, and entering at the last
// numbered label gives 2. Those paths copy the halfword at 0x80070000 + 13352 into +80. Other
// values fall to the path below.
L_8017E424:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU8(c.V0 + 13444);
            c.V1 = c.V0 - 7;
            c.V0 = (c.V1 < 20) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 9176);
                switch (c.V0) {
                    case 0x8017E458: goto L_8017E458;
                    case 0x8017E45C: goto L_8017E45C;
                    case 0x8017E460: goto L_8017E460;
                    case 0x8017E464: goto L_8017E464;
                    case 0x8017E468: goto L_8017E468;
                    case 0x8017E46C: goto L_8017E46C;
                    case 0x8017E470: goto L_8017E470;
                    case 0x8017E474: goto L_8017E474;
                    case 0x8017E488: goto L_8017E488;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
L_8017E458:
                c.S1 = c.S1 + 1;
L_8017E45C:
                c.S1 = c.S1 + 1;
L_8017E460:
                c.S1 = c.S1 + 1;
L_8017E464:
                c.S1 = c.S1 + 1;
L_8017E468:
                c.S1 = c.S1 + 1;
L_8017E46C:
                c.S1 = c.S1 + 1;
L_8017E470:
                c.S1 = c.S1 + 1;
L_8017E474:
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13352);
                c.S1 = c.S1 + 2;
                mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                goto StoreAnimation;
            }
// On the fallback path +80 is zeroed and the animation is just S2 (0 or 1). All step 2 paths end
// by writing the animation to +172 and 2 to +82.
L_8017E488:
            mem.WriteU16(c.S0 + 80, (ushort)0);
            c.S1 = c.S1 + c.S2;
StoreAnimation:
            c.V0 = 2;
            mem.WriteU8(c.S0 + 172, (byte)c.S1);
            mem.WriteU16(c.S0 + 82, (ushort)c.V0);
            goto SetDrawParams;
// Step 3 clears the flag at 0x80070000 + 12136 and shows animation 12 + S2. Once +82 goes
// negative, the record is released through 0x8017DCC0 and the draw-parameter code is skipped.
L_8017E4A0:
            c.At = 0x80070000;
            mem.WriteU16(c.At + 12136, (ushort)0);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = c.S2 + 12;
            if ((int)c.V1 >= 0) {
                mem.WriteU8(c.S0 + 172, (byte)c.V0);
                goto SetDrawParams;
            }
            mem.WriteU8(c.S0 + 172, (byte)c.V0);
            goto DestroySelf;
// Step 4 moves the record by its speeds. +4 gains +12, read before +12 rises by 0x2800. +0 gains
// +8, +30 gains 128, and +25 gets bit 4. The countdown at +124 is decremented twice per call.
// After the first decrement, a signed value below 16 also sets bit 0x80 in +25.
L_8017E4C0:
            mem.WriteU16(c.S0 + 60, (ushort)0);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 12136, (ushort)0);
            c.V0 = mem.ReadU8(c.S0 + 25);
            c.V1 = mem.ReadU32(c.S0 + 4);
            c.A0 = mem.ReadU32(c.S0 + 12);
            c.V0 = c.V0 | 4;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V1 = c.V1 + c.A0;
            mem.WriteU32(c.S0 + 4, c.V1);
            c.V1 = mem.ReadU32(c.S0 + 12);
            c.A0 = mem.ReadU32(c.S0 + 8);
            c.V1 = c.V1 + 10240;
            mem.WriteU32(c.S0 + 12, c.V1);
            c.V1 = mem.ReadU16(c.S0 + 30);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S0 + 0, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V1 = c.V1 + 128;
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x10) ? 1u : 0u;
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
            } else {
                mem.WriteU16(c.S0 + 30, (ushort)c.V1);
                c.V0 = mem.ReadU8(c.S0 + 25);
                c.V0 = c.V0 | 0x80;
                mem.WriteU8(c.S0 + 25, (byte)c.V0);
            }
            // From 0x80 the two decrements reach 0 on the 64th call, which releases the record.
            // The first decrement yields 127, 125 and so on, and falls below 16 (to 15) on call
            // 57, so bit 0x80 is set on the last eight calls.
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto SetDrawParams;
DestroySelf:
            c.A0 = c.S0;
            c.RA = 0x8017E560;
            Dispatcher.Call(c, m, 0x8017DCC0);
            goto Finish;
SetDrawParams:
            c.V1 = mem.ReadU16(c.S0 + 44);
        }
        // Except in step 4, the callback at 0x80040000 - 14312 runs with A0 = 0x80180000 - 9440
        // and A1 = 0x80180000 - 9368.
        c.V0 = 4;
        if (c.V1 != c.V0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 9440;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14312);
            c.A1 = 0x80180000;
            c.A1 = c.A1 - 9368;
            c.RA = 0x8017E598;
            Dispatcher.Call(c, m, c.V0);
        }
        // +25, +28 and +34 are copied from the other record's matching fields at 0x80070000 +
        // 13297, 13300 and 13306.
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU8(c.V0 + 13297);
        mem.WriteU8(c.S0 + 25, (byte)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13300);
        mem.WriteU16(c.S0 + 28, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 13306);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
Finish:
        c.RA = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }


/*
                          * FUNC_80170004
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_010(CpuContext c, IMemory m) {
        // Handles a record whose parent pointer is at +140. It releases itself through 0x8017DCC0
        // when the parent's +38 is zero or the parent's signed +174 is not 7. Otherwise it prints
        // two debug lines and copies +2 and +6 from the record at 0x80070000 + 13272. It then sets
        // itself up in step 0, or in later steps releases itself once its signed +82 goes
        // negative. A0 still holds the record at the release call, because the early branches
        // leave it untouched.
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU32(c.S0 + 140);
        c.V0 = mem.ReadU16(c.V1 + 38);
        if (c.V0 == 0) {
            c.V0 = 7;
        } else {
            c.V0 = 7;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 174);
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
            } else {
                c.A0 = c.S0;
                // FntPrint receives the string at 0x80180000 - 9096 with this record's signed +84,
                // then the string at 0x80180000 - 9080 with the parent pointer itself.
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 84);
                c.A0 = 0x80180000;
                c.A0 = c.A0 - 9096;
                c.RA = 0x8017E630;
                SoTN_main.FntPrint(c, m);
                c.A1 = mem.ReadU32(c.S0 + 140);
                c.A0 = 0x80180000;
                c.A0 = c.A0 - 9080;
                c.RA = 0x8017E644;
                SoTN_main.FntPrint(c, m);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13274);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU16(c.V0 + 13278);
                if (c.V1 != 0) {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    // Step 0 copies +84, +90 and the parent's +36 plus 4 from the parent. It sets
                    // +22 = 0x8194, +52 = 0x160000 and +76 = 0x80180000 - 9312, and calls the
                    // routine at 0x80040000 - 14372 with 0x664. It returns in step 1 without the
                    // +82 check.
                    c.V0 = mem.ReadU32(c.S0 + 140);
                    c.A0 = mem.ReadU32(c.S0 + 140);
                    c.V1 = mem.ReadU16(c.V0 + 84);
                    c.V0 = 0x8194;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 84, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.A0 + 36);
                    c.V1 = mem.ReadU32(c.S0 + 140);
                    c.V0 = c.V0 + 4;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V1 = mem.ReadU16(c.V1 + 90);
                    c.V0 = 0x160000;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 0x80180000;
                    c.V0 = c.V0 - 9312;
                    mem.WriteU32(c.S0 + 76, c.V0);
                    mem.WriteU16(c.S0 + 90, (ushort)c.V1);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 0x664;
                    c.RA = 0x8017E6BC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto Finish;
                }
                // From step 1 on, a non-negative +82 just returns, and a negative +82 falls
                // through to the release call with A0 holding the record.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                if ((int)c.V0 >= 0) {
                    c.A0 = c.S0;
                    goto Finish;
                }
                c.A0 = c.S0;
            }
        }
        c.RA = 0x8017E6E8;
        Dispatcher.Call(c, m, 0x8017DCC0);
Finish:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
        return;
    }


/*
                          * FUNC_80170008
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_010(CpuContext c, IMemory m) {
        // Returns at once and reads or writes nothing.
        return;
    }


/*
                          * FUNC_8017000C
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * FUNC_80170010
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * FUNC_80170014
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * GetWeaponId
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_010(CpuContext c, IMemory m) {
        // Puts 0xA in V0, the result register callers read; nothing else is touched.
        c.V0 = 0xA;
        return;
    }


/*
                          * EntityWeaponShieldSpell
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_010(CpuContext c, IMemory m) {
        // Runs a ten-step sequence for the record in A0 from the step halfword at +44, via the
        // table at 0x80180000 - 9064. It then rebuilds a chain of 52-byte entries around the
        // record's +2/+6 point. Step 0 takes an entry index into +100 and lays out a base entry
        // plus 32 linked entries. Later steps move +26, +128, +130 to +134 and +144 by fixed
        // amounts per call, and the last step releases the record. FP is a per-call flag that step
        // 8 sets.
        var mem = (PSMemory)m;
        c.SP = c.SP - 56;
        mem.WriteU32(c.SP + 24, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 52, c.RA);
        mem.WriteU32(c.SP + 48, c.FP);
        mem.WriteU32(c.SP + 44, c.S7);
        mem.WriteU32(c.SP + 40, c.S6);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 20, c.S1);
        mem.WriteU32(c.SP + 16, c.S0);
        // FP starts at 0 on each call. Steps 10 and above skip the cases and only rebuild the
        // entries.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        if (c.V0 == 0) {
            c.FP = 0;
        } else {
            c.FP = 0;
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 9064);
            switch (c.V0) {
                case 0x8017E784: goto L_8017E784;
                case 0x8017EB54: goto L_8017EB54;
                case 0x8017EBE8: goto L_8017EBE8;
                case 0x8017EC10: goto L_8017EC10;
                case 0x8017ECE8: goto L_8017ECE8;
                case 0x8017EDBC: goto L_8017EDBC;
                case 0x8017EE44: goto L_8017EE44;
                case 0x8017EE70: goto L_8017EE70;
                case 0x8017EE98: goto L_8017EE98;
                case 0x8017EF10: goto L_8017EF10;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
// Step 0 calls the routine at 0x80040000 - 14408 with (4, 0x21) and keeps the sign-extended low
// halfword of the result in +100 as the entry index. A result of -1 is stored and the record is
// released at once.
L_8017E784:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 0x21;
            c.RA = 0x8017E79C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                mem.WriteU32(c.S2 + 100, c.V0);
                goto DestroySelf;
            }
            mem.WriteU32(c.S2 + 100, c.V0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 - 12224;
            c.RA = 0x8017E7C0;
            SetSpriteBank1_w1_010(c, m);
            c.V0 = 0x80180000;
            c.V0 = mem.ReadU32(c.V0 - 9212);
            // Selector 0 sets +84, +22, +136 and +90 to 0x8010, 0x110, 0x111 and 0x64, and bytes
            // +124/+125 to 0x80/0. Any other selector uses 0x8012, 0x128, 0x129, 0x66 and 0/0x80.
            // +125 later sets the byte pairs in each pass.
            if (c.V0 == 0) {
                c.V0 = 0xFFFF8012;
            } else {
                c.V0 = 0xFFFF8012;
                mem.WriteU16(c.S2 + 84, (ushort)c.V0);
                c.V0 = 0x128;
                mem.WriteU16(c.S2 + 22, (ushort)c.V0);
                c.V0 = 0x129;
                mem.WriteU16(c.S2 + 136, (ushort)c.V0);
                c.V0 = 0x66;
                mem.WriteU16(c.S2 + 90, (ushort)c.V0);
                c.V0 = 0x80;
                mem.WriteU8(c.S2 + 124, (byte)0);
                mem.WriteU8(c.S2 + 125, (byte)c.V0);
                goto SetupPrims;
            }
            c.V0 = 0xFFFF8010;
            mem.WriteU16(c.S2 + 84, (ushort)c.V0);
            c.V0 = 0x110;
            mem.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = 0x111;
            mem.WriteU16(c.S2 + 136, (ushort)c.V0);
            c.V0 = 0x64;
            mem.WriteU16(c.S2 + 90, (ushort)c.V0);
            c.V0 = 0x80;
            mem.WriteU8(c.S2 + 124, (byte)c.V0);
            mem.WriteU8(c.S2 + 125, (byte)0);
// The entry address is 0x80080000 + 28652 + index × 52, built as ((((i << 1) + i) << 2) + i) << 2.
// For index 3 that is (9 × 4 + 3) × 4 = 156 bytes in. The same expression recurs in steps 3 and 4,
// in UpdatePrims and in func_ptr_80170024.
SetupPrims:
            c.S5 = 0;
            c.V0 = 0x4810000;
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 28652;
            c.S7 = 0xC0;
            mem.WriteU32(c.S2 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13308);
            c.S1 = c.V0 + c.A0;
            c.V1 = c.V1 - 2;
            mem.WriteU16(c.S2 + 36, (ushort)c.V1);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 13292);
            c.V0 = 0x3E;
            mem.WriteU16(c.S2 + 86, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU8(c.S2 + 25, (byte)c.V0);
            c.V0 = 0x19F;
            mem.WriteU16(c.S2 + 28, (ushort)0);
            mem.WriteU16(c.S2 + 26, (ushort)0);
            mem.WriteU16(c.S2 + 20, (ushort)c.V1);
            // The base entry gets fixed halfwords +14 and +26, and byte pairs at +12/+13, +24/+25,
            // +36/+37 and +48/+49 from 0x80, 0xCF and +124. It also gets 0x80 in the twelve bytes
            // of the groups +4..+6, +16..+18, +28..+30 and +40..+42, +50 = 0x75, and +38 = record
            // +36 minus 4.
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 0x19;
            c.V1 = 0x80;
            mem.WriteU16(c.S1 + 26, (ushort)c.V0);
            c.V0 = 0xCF;
            mem.WriteU8(c.S1 + 36, (byte)c.V1);
            mem.WriteU8(c.S1 + 12, (byte)c.V1);
            mem.WriteU8(c.S1 + 48, (byte)c.V0);
            mem.WriteU8(c.S1 + 24, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 124);
            c.S4 = 0x80;
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S2 + 124);
            c.S6 = 0x100;
            c.V0 = c.V0 + 0x4F;
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            mem.WriteU16(c.S2 + 130, (ushort)0);
            mem.WriteU8(c.S1 + 42, (byte)c.V1);
            mem.WriteU8(c.S1 + 41, (byte)c.V1);
            mem.WriteU8(c.S1 + 40, (byte)c.V1);
            mem.WriteU8(c.S1 + 30, (byte)c.V1);
            mem.WriteU8(c.S1 + 29, (byte)c.V1);
            mem.WriteU8(c.S1 + 28, (byte)c.V1);
            mem.WriteU8(c.S1 + 18, (byte)c.V1);
            mem.WriteU8(c.S1 + 17, (byte)c.V1);
            mem.WriteU8(c.S1 + 16, (byte)c.V1);
            mem.WriteU8(c.S1 + 6, (byte)c.V1);
            mem.WriteU8(c.S1 + 5, (byte)c.V1);
            mem.WriteU8(c.S1 + 4, (byte)c.V1);
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V1 = 0x75;
            mem.WriteU16(c.S1 + 50, (ushort)c.V1);
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            // The base entry's first word links to the next entry, and S1 walks that chain from
            // here. +130, +132, +134 and +146 start at 0, 2, 0 and 0.
            c.S1 = mem.ReadU32(c.S1 + 0);
            c.V0 = 2;
            mem.WriteU16(c.S2 + 134, (ushort)0);
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            mem.WriteU16(c.S2 + 146, (ushort)0);
            // Sixteen passes, S5 from 0 to 15, each fill two linked entries, so 32 entries follow
            // the base. S6 = (S5 + 1) × 0x100 and S0 = S5 << 8, so each pass spans angles S5 × 256
            // to (S5 + 1) × 256. The passes together cover 4096, which is one full turn for rcos
            // and rsin.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S2 + 136);
                c.V1 = 0x19;
                mem.WriteU16(c.S1 + 26, (ushort)c.V1);
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                // S3 is +1 when record +20 is zero and -1 otherwise; it multiplies the
                // cosine-derived bytes.
                if (c.V0 == 0) {
                    c.S3 = 1;
                } else {
                    c.S3 = 1;
                    c.S3 = uint.MaxValue;
                }
                mem.WriteU8(c.S1 + 12, (byte)c.S7);
                c.V0 = mem.ReadU8(c.S2 + 125);
                c.A0 = c.S6;
                c.V0 = c.V0 + 0x40;
                mem.WriteU8(c.S1 + 13, (byte)c.V0);
                c.RA = 0x8017E984;
                // Each trig result is scaled by ((v >> 4) × 62) >> 8, built as (v << 5) - v then
                // << 1, so rcos = 4096 gives 62. The cosine term is multiplied by S3 and reduced
                // by 0x40 before its low byte is stored. With 4096 and S3 = 1 that stores 62 - 64
                // = -2 as 0xFE.
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.LO = (uint)(((int)c.V1) * ((int)c.S3));
                c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S3))) >> 32));
                c.A0 = c.S6;
                c.V0 = c.LO;
                c.V0 = c.V0 - 0x40;
                mem.WriteU8(c.S1 + 24, (byte)c.V0);
                c.RA = 0x8017E9B0;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.V1 - 0x40;
                c.A0 = mem.ReadU8(c.S2 + 125);
                c.S0 = c.S5 << 8;
                mem.WriteU8(c.S1 + 36, (byte)c.S7);
                c.A0 = c.A0 - c.V1;
                mem.WriteU8(c.S1 + 25, (byte)c.A0);
                c.V0 = mem.ReadU8(c.S2 + 125);
                c.A0 = c.S0;
                c.V0 = c.V0 + 0x40;
                mem.WriteU8(c.S1 + 37, (byte)c.V0);
                c.RA = 0x8017E9F0;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.LO = (uint)(((int)c.V1) * ((int)c.S3));
                c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S3))) >> 32));
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = c.V0 - 0x40;
                mem.WriteU8(c.S1 + 48, (byte)c.V0);
                c.RA = 0x8017EA1C;
                SoTN_main.rsin(c, m);
                c.V1 = c.S1;
                c.A3 = c.V1;
                c.A0 = mem.ReadU8(c.S2 + 125);
                c.V1 = 0x1B8;
                mem.WriteU16(c.S1 + 38, (ushort)c.V1);
                c.V1 = 8;
                c.V0 = (uint)((int)c.V0 >> 4);
                mem.WriteU16(c.S1 + 50, (ushort)c.V1);
                c.V1 = c.V0 << 5;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 1;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V1 = c.V1 - 0x40;
                mem.WriteU8(c.S1 + 42, (byte)c.S4);
                mem.WriteU8(c.S1 + 41, (byte)c.S4);
                mem.WriteU8(c.S1 + 40, (byte)c.S4);
                mem.WriteU8(c.S1 + 30, (byte)c.S4);
                mem.WriteU8(c.S1 + 29, (byte)c.S4);
                mem.WriteU8(c.S1 + 28, (byte)c.S4);
                mem.WriteU8(c.S1 + 18, (byte)c.S4);
                mem.WriteU8(c.S1 + 17, (byte)c.S4);
                mem.WriteU8(c.S1 + 16, (byte)c.S4);
                mem.WriteU8(c.S1 + 6, (byte)c.S4);
                mem.WriteU8(c.S1 + 5, (byte)c.S4);
                mem.WriteU8(c.S1 + 4, (byte)c.S4);
                c.A0 = c.A0 - c.V1;
                mem.WriteU8(c.S1 + 49, (byte)c.A0);
                // Copies the entry just filled onto the next one. Three 16-byte moves leave A3 at
                // source + 48, and one more word covers bytes 48 to 51. The next entry's own link
                // is saved in T0 first and written back afterwards, because the copy overwrites it
                // with the source's link.
                c.S1 = mem.ReadU32(c.S1 + 0);
                c.T1 = c.A3 + 48;
                c.A2 = c.S1;
                c.T0 = mem.ReadU32(c.S1 + 0);
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU32(c.A3 + 0);
                    c.V1 = mem.ReadU32(c.A3 + 4);
                    c.A0 = mem.ReadU32(c.A3 + 8);
                    c.A1 = mem.ReadU32(c.A3 + 12);
                    mem.WriteU32(c.A2 + 0, c.V0);
                    mem.WriteU32(c.A2 + 4, c.V1);
                    mem.WriteU32(c.A2 + 8, c.A0);
                    mem.WriteU32(c.A2 + 12, c.A1);
                    c.A3 = c.A3 + 16;
                    if (c.A3 == c.T1) {
                        break;
                    }
                    c.A2 = c.A2 + 16;
                }
                c.A2 = c.A2 + 16;
                c.V0 = mem.ReadU32(c.A3 + 0);
                mem.WriteU32(c.A2 + 0, c.V0);
                // The copy then gets +14 = 0x15F, +38 = 0x1BA and bits 0x35 ORed into +50, and S1
                // skips past it to the next pair.
                c.S5 = c.S5 + 1;
                c.V1 = mem.ReadU16(c.S1 + 50);
                c.V0 = 0x15F;
                mem.WriteU16(c.S1 + 14, (ushort)c.V0);
                c.V0 = 0x1BA;
                mem.WriteU16(c.S1 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.S5 < 0x10 ? 1 : 0);
                mem.WriteU32(c.S1 + 0, c.T0);
                c.V1 = c.V1 | 0x35;
                mem.WriteU16(c.S1 + 50, (ushort)c.V1);
                c.S1 = mem.ReadU32(c.S1 + 0);
                if (c.V0 == 0) {
                    break;
                }
                c.S6 = c.S6 + 0x100;
            }
            // After the passes, +138 = 0xC0 and +144 = 0x100. The routines at 0x8017DEF4 (A0 = 1)
            // and 0x8017DECC (A0 = 0xFFFE0000) run and +12 is zeroed. The callback at 0x80040000 -
            // 14372 gets 0x641, and the word at 0x80090000 + 29728 is set to 1; step 5 clears it.
            c.S6 = c.S6 + 0x100;
            c.A0 = 1;
            c.V0 = 0xC0;
            mem.WriteU16(c.S2 + 138, (ushort)c.V0);
            c.V0 = 0x100;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.RA = 0x8017EB1C;
            Dispatcher.Call(c, m, 0x8017DEF4);
            c.A0 = 0xFFFE0000;
            c.RA = 0x8017EB24;
            Dispatcher.Call(c, m, 0x8017DECC);
            mem.WriteU32(c.S2 + 12, 0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x641;
            c.RA = 0x8017EB3C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1;
            c.At = 0x80090000;
            mem.WriteU32(c.At + 29728, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
// In step 1, DecelerateX(0x1000) works on the record addressed by 0x80070000 - 15432, not through
// S2. Here +12 drops by 0x2800, position words +0 and +4 gain +8 and the new +12, and +26 and +28
// grow by 12.
L_8017EB54:
            c.A0 = 0x1000;
            c.RA = 0x8017EB5C;
            DecelerateX_w1_010(c, m);
            c.V0 = mem.ReadU32(c.S2 + 12);
            c.V1 = mem.ReadU16(c.S2 + 26);
            c.A0 = mem.ReadU32(c.S2 + 8);
            c.V0 = c.V0 - 0x2800;
            mem.WriteU32(c.S2 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S2 + 0);
            c.V1 = c.V1 + 0xC;
            mem.WriteU16(c.S2 + 26, (ushort)c.V1);
            c.A1 = (uint)(short)mem.ReadU16(c.S2 + 26);
            mem.WriteU16(c.S2 + 28, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S2 + 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S2 + 0, c.V0);
            // +130 = (+26 × 40) >> 8, with 0xFF added to negative products so the shift rounds
            // toward zero; +26 = 0x80 gives 5120 >> 8 = 20. Once +26 reaches 0x100 (22 calls from
            // 0, since 12 × 22 = 264), +26 and +28 clamp to 0x100. +130 is set to 0x28, the same
            // 40 the formula gives at 0x100, +128 gets 8, and the step advances.
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = mem.ReadU32(c.S2 + 12);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)c.A1 >= 0) {
                mem.WriteU32(c.S2 + 4, c.V1);
            } else {
                mem.WriteU32(c.S2 + 4, c.V1);
                c.A1 = c.A1 + 0xFF;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 26);
            c.V1 = (uint)((int)c.A1 >> 8);
            c.V0 = ((int)c.V0 < 0x100) ? 1u : 0u;
            if (c.V0 != 0) {
                mem.WriteU16(c.S2 + 130, (ushort)c.V1);
                goto UpdatePrims;
            }
            mem.WriteU16(c.S2 + 130, (ushort)c.V1);
            c.V0 = 0x28;
            mem.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.V0 = 0x100;
            mem.WriteU16(c.S2 + 26, (ushort)c.V0);
            mem.WriteU16(c.S2 + 28, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 8;
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto NextStep;
// Step 2 counts +128 down for 8 calls, then loads 0x10 into it for step 3.
L_8017EBE8:
            c.V0 = mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V1 = 0x10;
                goto UpdatePrims;
            }
            c.V1 = 0x10;
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto NextStep;
// Step 3 alternates the base entry's +38 each call: record +36 minus 2 when +128 is odd, 0x1BC
// when it is even. +26 drops by 0x10 and stops at 0, so from 0x100 it empties in the same 16 calls
// as the +128 countdown. At the end +86 is cleared, bit 8 is cleared in the 32 chained entries,
// the 0x66A callback runs and the step advances.
L_8017EC10:
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S2 + 128);
            c.V1 = c.V1 & 1;
            if (c.V1 != 0) {
                c.S1 = c.V0 + c.A0;
            } else {
                c.S1 = c.V0 + c.A0;
                c.V0 = 0x1BC;
                goto StorePrimPage;
            }
            c.V0 = mem.ReadU16(c.S2 + 36);
            c.V0 = c.V0 - 2;
StorePrimPage:
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 26);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.S2 + 26, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 <= 0) {
                mem.WriteU16(c.S2 + 26, (ushort)0);
            }
            c.V0 = mem.ReadU16(c.S2 + 128);
            c.V1 = mem.ReadU16(c.S2 + 26);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                mem.WriteU16(c.S2 + 28, (ushort)c.V1);
                goto UpdatePrims;
            }
            mem.WriteU16(c.S2 + 28, (ushort)c.V1);
            c.S5 = 0;
            mem.WriteU16(c.S2 + 86, (ushort)0);
            c.S1 = mem.ReadU32(c.S1 + 0);
            do {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 50);
                c.S5 = c.S5 + 1;
                c.V0 = c.V0 & 0xFFF7;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                c.V0 = (uint)((int)c.S5 < 0x20 ? 1 : 0);
                c.S1 = mem.ReadU32(c.S1 + 0);
            } while (c.V0 != 0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x66A;
            c.RA = 0x8017ECDC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
// Step 4 grows +130 by 8. While the base entry's byte at +42 is 9 or more it drops by 4 (adding
// 0xFC wraps a byte by -4), and it is then copied to all twelve group bytes. +132 and +134 grow by
// 2. From +132 = 2 it takes 30 calls to reach 0x3E; by then the byte has gone from 0x80 to 8 and
// +134 is 60. +132 then clamps, bit 8 is set in the base +50, and the step advances.
L_8017ECE8:
            c.V1 = mem.ReadU32(c.S2 + 100);
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S2 + 130);
            c.S1 = c.V0 + c.A0;
            c.V1 = c.V1 + 8;
            mem.WriteU16(c.S2 + 130, (ushort)c.V1);
            c.V0 = mem.ReadU8(c.S1 + 42);
            c.V0 = (c.V0 < 9) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = mem.ReadU8(c.S1 + 42);
                c.V0 = c.V0 + 0xFC;
                mem.WriteU8(c.S1 + 42, (byte)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 42);
            mem.WriteU8(c.S1 + 41, (byte)c.V0);
            mem.WriteU8(c.S1 + 40, (byte)c.V0);
            mem.WriteU8(c.S1 + 30, (byte)c.V0);
            mem.WriteU8(c.S1 + 29, (byte)c.V0);
            mem.WriteU8(c.S1 + 28, (byte)c.V0);
            mem.WriteU8(c.S1 + 18, (byte)c.V0);
            mem.WriteU8(c.S1 + 17, (byte)c.V0);
            mem.WriteU8(c.S1 + 16, (byte)c.V0);
            mem.WriteU8(c.S1 + 6, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V0);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 132);
            c.V0 = c.V0 + 2;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 134);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = c.V0 + 2;
            c.V1 = ((int)c.V1 < 0x3E) ? 1u : 0u;
            if (c.V1 != 0) {
                mem.WriteU16(c.S2 + 134, (ushort)c.V0);
                goto UpdatePrims;
            }
            mem.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x3E;
            mem.WriteU16(c.S2 + 132, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 50);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
// Step 5 shrinks +134 by 2 per call, 30 calls from 60. At zero it runs the callback at 0x80040000
// - 14348 twice, with the record, A2 = 0 and A1 = ((selector + 1) << 14) | 0x58, then that value +
// 0x10000 (0x4058 and 0x14058 for selector 0). It then clears the word at 0x80090000 + 29728 and
// advances.
L_8017EDBC:
            c.V0 = mem.ReadU16(c.S2 + 134);
            c.V0 = c.V0 - 2;
            mem.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 > 0) {
                c.A0 = c.S2;
                goto UpdatePrims;
            }
            c.A0 = c.S2;
            c.A2 = 0;
            c.A1 = 0x80180000;
            c.A1 = mem.ReadU32(c.A1 - 9212);
            c.S0 = 0x80040000;
            c.S0 = c.S0 - 14348;
            mem.WriteU16(c.S2 + 134, (ushort)0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 | 0x58;
            c.RA = 0x8017EE04;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x10000;
            c.V1 = c.V1 | 0x58;
            c.A0 = c.S2;
            c.A2 = 0;
            c.A1 = 0x80180000;
            c.A1 = mem.ReadU32(c.A1 - 9212);
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 << 14;
            c.A1 = c.A1 + c.V1;
            c.RA = 0x8017EE30;
            Dispatcher.Call(c, m, c.V0);
            c.At = 0x80090000;
            mem.WriteU32(c.At + 29728, 0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
// Step 6 lowers +144 by 8 per call, 32 calls from 0x100. It then sets +144 to 0 and +128 to 0x40.
L_8017EE44:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 > 0) {
                c.V1 = 0x40;
                goto UpdatePrims;
            }
            c.V1 = 0x40;
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU16(c.S2 + 144, (ushort)0);
            mem.WriteU16(c.S2 + 128, (ushort)c.V1);
            goto NextStep;
// Step 7 waits 64 calls on +128 before advancing.
L_8017EE70:
            c.V0 = mem.ReadU16(c.S2 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) goto UpdatePrims;
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            goto StoreStep;
// Step 8 raises +144 by 12 up to a ceiling of 0x120, and +134 by 3. Once +134 reaches 0x36 (18
// calls from 0) it is clamped, the 0x636 callback runs, and FP = 1 for this call's rebuild.
L_8017EE98:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 + 12;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x121) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x120;
            } else {
                c.V0 = 0x120;
                mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S2 + 134);
            c.V0 = c.V0 + 3;
            mem.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x36) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0x36;
                goto UpdatePrims;
            }
            c.V0 = 0x36;
            mem.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A0 = 0x636;
            c.RA = 0x8017EEFC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.FP = 1;
// NextStep adds 1 to the step already read into V0, and StoreStep writes it back; the entries are
// still rebuilt in the same call.
NextStep:
            c.V0 = c.V0 + 1;
StoreStep:
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto UpdatePrims;
// Step 9 lowers +144 by 8 per call and releases the record on the first call where it goes
// negative. Starting from 216 (18 rises of 12), that is the 28th call.
L_8017EF10:
            c.V0 = mem.ReadU16(c.S2 + 144);
            c.V0 = c.V0 - 8;
            mem.WriteU16(c.S2 + 144, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto UpdatePrims;
// Releasing goes straight to the register restore and skips UpdatePrims.
DestroySelf:
            c.A0 = c.S2;
            c.RA = 0x8017EF34;
            Dispatcher.Call(c, m, 0x8017DCC0);
            goto Finish;
        }
// With the record's halfwords +2 and +6 as the centre (S6, S4), the base entry becomes an
// axis-aligned square of half-size r = +130. The 32 chained entries become sixteen ring segments
// between radii +134 and +132.
UpdatePrims:
        c.V1 = mem.ReadU32(c.S2 + 100);
        c.S6 = mem.ReadU16(c.S2 + 2);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S1 + 42);
        c.S4 = mem.ReadU16(c.S2 + 6);
        c.V0 = (c.V0 < 9) ? 1u : 0u;
        // While the base byte at +42 is 9 or more, bit 8 of the base +50 follows bit 0 of the word
        // at 0x80040000 - 13928 on each call. Below 9 the bit is left as it is.
        if (c.V0 == 0) {
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 50);
                c.V0 = c.V0 | 8;
            } else {
                c.V0 = mem.ReadU16(c.S1 + 50);
                c.V0 = c.V0 & 0xFFF7;
            }
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        }
        // The square's corners are +8/+10 = (x - r, y - r), +20/+22 = (x + r - 1, y - r), +32/+34
        // = (x - r, y + r - 1) and +44/+46 = (x + r - 1, y + r - 1). With x = 100 and r = 40 the x
        // span is 60 to 139.
        c.V0 = mem.ReadU16(c.S2 + 130);
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S1 + 32, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 130);
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 130);
        c.S5 = 0;
        c.V0 = c.S4 - c.V0;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 130);
        c.S7 = 0x80180000;
        c.S7 = c.S7 - 9284;
        c.V0 = c.S4 + c.V0;
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1 + 0);
        // Pass S5 uses angles a0 = S5 × 256 and a1 = a0 + 256. The signed phase +146 is added only
        // for the radius +134 corners. Offsets are ((trig >> 4) × radius) >> 8, so rcos = 4096
        // with radius 60 gives 60; x adds the cosine term and y subtracts the sine term. Corners 0
        // and 1 sit at a1 and corners 2 and 3 at a0, on radii +134 and +132.
        c.S0 = c.S5 + 1;
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            c.S0 = c.S0 << 8;
            c.A0 = c.S0 + c.A0;
            c.RA = 0x8017F020;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 134);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 + c.V0;
            mem.WriteU16(c.S1 + 8, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            c.A0 = c.S0 + c.A0;
            c.RA = 0x8017F048;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 134);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            mem.WriteU16(c.S1 + 10, (ushort)c.V0);
            c.RA = 0x8017F06C;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 + c.V0;
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 0x8017F090;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            mem.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            c.S0 = c.S5 << 8;
            c.A0 = c.S0 + c.A0;
            c.RA = 0x8017F0BC;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 134);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 + c.V0;
            mem.WriteU16(c.S1 + 32, (ushort)c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.S2 + 146);
            c.A0 = c.S0 + c.A0;
            c.RA = 0x8017F0E4;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 134);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            mem.WriteU16(c.S1 + 34, (ushort)c.V0);
            c.RA = 0x8017F108;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S6 + c.V0;
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.RA = 0x8017F12C;
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 - c.V0;
            // With FP set, on the last call of step 8, the first entry of each pair also gets bit
            // 8 in +50.
            if (c.FP == 0) {
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 50);
                c.V0 = c.V0 | 8;
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            }
            c.V1 = c.S1;
            c.A3 = c.V1;
            c.S1 = mem.ReadU32(c.S1 + 0);
            c.T1 = c.A3 + 48;
            c.A2 = c.S1;
            c.T0 = mem.ReadU32(c.S1 + 0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A3 + 0);
                c.V1 = mem.ReadU32(c.A3 + 4);
                c.A0 = mem.ReadU32(c.A3 + 8);
                c.A1 = mem.ReadU32(c.A3 + 12);
                mem.WriteU32(c.A2 + 0, c.V0);
                mem.WriteU32(c.A2 + 4, c.V1);
                mem.WriteU32(c.A2 + 8, c.A0);
                mem.WriteU32(c.A2 + 12, c.A1);
                c.A3 = c.A3 + 16;
                if (c.A3 == c.T1) {
                    break;
                }
                c.A2 = c.A2 + 16;
            }
            c.A2 = c.A2 + 16;
            c.V0 = mem.ReadU32(c.A3 + 0);
            mem.WriteU32(c.A2 + 0, c.V0);
            // The copy takes brightness from the 16-halfword phase table at S7 = 0x80180000 -
            // 9284, as ((rsin(phase) + 0x1000) >> 6) × +144 >> 8. rsin 0 with +144 = 0x100 gives
            // 64, and rsin 4096 gives 128. Bytes +40/+41 get table[S5], +16/+17 get table[(S5 + 1)
            // mod 16], and +4..+6, +18, +28..+30 and +42 are zeroed.
            c.V0 = c.S5 << 1;
            c.S3 = c.V0 + c.S7;
            mem.WriteU32(c.S1 + 0, c.T0);
            c.V0 = mem.ReadU16(c.S3 + 0);
            mem.WriteU8(c.S1 + 42, (byte)0);
            mem.WriteU8(c.S1 + 30, (byte)0);
            mem.WriteU8(c.S1 + 29, (byte)0);
            mem.WriteU8(c.S1 + 28, (byte)0);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F1D8;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.S0 = c.S5 + 1;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            c.V1 = c.S0;
            mem.WriteU8(c.S1 + 40, (byte)c.V0);
            mem.WriteU8(c.S1 + 41, (byte)c.V0);
            // (S5 + 1) mod 16 is formed as S0 - ((S0 >> 4) << 4). The negative adjustment cannot
            // apply because S0 runs from 1 to 16, and S5 = 15 wraps to index 0.
            if ((int)c.S0 < 0) {
                c.V1 = c.S5 + 0x10;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S0 - c.V0;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.S7;
            c.V0 = mem.ReadU16(c.V0 + 0);
            mem.WriteU8(c.S1 + 18, (byte)0);
            mem.WriteU8(c.S1 + 6, (byte)0);
            mem.WriteU8(c.S1 + 5, (byte)0);
            mem.WriteU8(c.S1 + 4, (byte)0);
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8017F244;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.S5 = c.S0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S1 + 16, (byte)c.V0);
            mem.WriteU8(c.S1 + 17, (byte)c.V0);
            // table[S5] then grows by +138 (0xC0 after step 0), so each segment's brightness
            // cycles over later calls. The copy gets the same +14, +38 and +50 = 0x35 values as in
            // step 0.
            c.V0 = mem.ReadU16(c.S3 + 0);
            c.V1 = mem.ReadU16(c.S2 + 138);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S3 + 0, (ushort)c.V0);
            c.V0 = 0x15F;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 0x1BA;
            mem.WriteU16(c.S1 + 38, (ushort)c.V0);
            c.V0 = 0x35;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.V0 = (uint)((int)c.S5 < 0x10 ? 1 : 0);
            c.S1 = mem.ReadU32(c.S1 + 0);
            if (c.V0 == 0) {
                break;
            }
            c.S0 = c.S5 + 1;
        }
        c.S0 = c.S5 + 1;
Finish:
        c.RA = mem.ReadU32(c.SP + 52);
        c.FP = mem.ReadU32(c.SP + 48);
        c.S7 = mem.ReadU32(c.SP + 44);
        c.S6 = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 56;
        return;
    }


/*
                          * FUNC_80170024
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_010(CpuContext c, IMemory m) {
        // Handles a record whose parent pointer is at +140, releasing itself when the parent's +38
        // is zero. Step 0 sets it up. Each later call places it on a circle around a centre kept
        // in its base entry and splits a long four-corner shape into 16 linked strips. In step 1
        // it also fades +144 and counts +160 down, then grows the radius +154 and turns angles
        // +156 and +30 while the centre drifts.
        var mem = (PSMemory)m;
        c.SP = c.SP - 112;
        mem.WriteU32(c.SP + 92, c.S5);
        c.S5 = c.A0;
        mem.WriteU32(c.SP + 108, c.RA);
        mem.WriteU32(c.SP + 104, c.FP);
        mem.WriteU32(c.SP + 100, c.S7);
        mem.WriteU32(c.SP + 96, c.S6);
        mem.WriteU32(c.SP + 88, c.S4);
        mem.WriteU32(c.SP + 84, c.S3);
        mem.WriteU32(c.SP + 80, c.S2);
        mem.WriteU32(c.SP + 76, c.S1);
        mem.WriteU32(c.SP + 72, c.S0);
        // The 7-bit value (+48 & 0x7F00) >> 8 goes to V1 for the +136 setup and to S0 for the
        // parity test; +48 = 0x0305 gives 3.
        c.V0 = mem.ReadU16(c.S5 + 48);
        c.A1 = mem.ReadU32(c.S5 + 140);
        c.V0 = c.V0 & 0x7F00;
        c.V1 = c.V0 >> 8;
        c.V0 = mem.ReadU16(c.A1 + 38);
        if (c.V0 != 0) {
            c.S0 = c.V1;
        } else {
            c.S0 = c.V1;
            c.RA = 0x8017F338;
            Dispatcher.Call(c, m, 0x8017DCC0);
            goto Finish;
        }
        // Step 0 sets up, step 1 runs the fade and motion code, and any other step only recomputes
        // position and corners.
        c.A0 = mem.ReadU16(c.S5 + 44);
        if (c.A0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.A0 != c.V0) goto UpdatePosition;
            goto FadeOut;
        }
        // Setup copies +20 and +125 from the parent and sets +136 to the parent's +136 plus the
        // value plus 1. It then takes an entry index from the routine at 0x80040000 - 14408 with
        // (4, 0x12); -1 releases the record.
        c.V0 = mem.ReadU16(c.A1 + 20);
        mem.WriteU16(c.S5 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S5 + 140);
        c.V1 = c.V1 + 1;
        c.V0 = mem.ReadU16(c.V0 + 136);
        c.A0 = mem.ReadU32(c.S5 + 140);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S5 + 136, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A0 + 125);
        c.A1 = 0x12;
        mem.WriteU8(c.S5 + 125, (byte)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A0 = 4;
        c.RA = 0x8017F3A4;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 != c.V1) {
            mem.WriteU32(c.S5 + 100, c.V0);
        } else {
            mem.WriteU32(c.S5 + 100, c.V0);
            c.A0 = c.S5;
            c.RA = 0x8017F3C0;
            Dispatcher.Call(c, m, 0x8017DCC0);
            goto Finish;
        }
        // The base entry stores state. +16/+20 hold the record's position words and +8/+10 its
        // halfwords +2/+6. +24 holds a speed of 0x24000, or 0xFFFDC000 (-0x24000) when +20 is
        // nonzero. +50 is 8 and +38 is 0.
        c.V1 = mem.ReadU32(c.S5 + 100);
        c.V0 = 0x4800000;
        mem.WriteU32(c.S5 + 52, c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        c.V0 = 8;
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        mem.WriteU16(c.S1 + 38, (ushort)0);
        c.V0 = mem.ReadU32(c.S5 + 4);
        mem.WriteU32(c.S1 + 20, c.V0);
        c.V0 = mem.ReadU32(c.S5 + 0);
        mem.WriteU32(c.S1 + 16, c.V0);
        c.V0 = mem.ReadU16(c.S5 + 2);
        c.V1 = 0x20000;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S5 + 6);
        c.V1 = c.V1 | 0x4000;
        mem.WriteU32(c.S1 + 24, c.V1);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S5 + 20);
        if (c.V0 == 0) {
            c.S6 = 0;
        } else {
            c.S6 = 0;
            c.V0 = 0xFFFD0000;
            c.V0 = c.V0 | 0xC000;
            mem.WriteU32(c.S1 + 24, c.V0);
        }
        // The first chained entry gets +14 = +136, +26 = 0x19, and byte pairs spanning 0 to 0x7F
        // across and +125 + 0x30 to +125 + 0x4F down. It also gets twelve group bytes of 0x80, +38
        // = 0x1BC and +50 = 0.
        c.S4 = mem.ReadU32(c.S1 + 0);
        c.V0 = mem.ReadU16(c.S5 + 136);
        c.T3 = 0x15F;
        mem.WriteU16(c.S4 + 14, (ushort)c.V0);
        c.V0 = 0x19;
        mem.WriteU16(c.S4 + 26, (ushort)c.V0);
        c.V0 = 0x7F;
        mem.WriteU8(c.S4 + 36, (byte)0);
        mem.WriteU8(c.S4 + 12, (byte)0);
        mem.WriteU8(c.S4 + 48, (byte)c.V0);
        mem.WriteU8(c.S4 + 24, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 125);
        c.T2 = 0x1BE;
        c.V0 = c.V0 + 0x30;
        mem.WriteU8(c.S4 + 25, (byte)c.V0);
        mem.WriteU8(c.S4 + 13, (byte)c.V0);
        c.V1 = mem.ReadU8(c.S5 + 125);
        c.V0 = 0x80;
        mem.WriteU8(c.S4 + 42, (byte)c.V0);
        mem.WriteU8(c.S4 + 41, (byte)c.V0);
        mem.WriteU8(c.S4 + 40, (byte)c.V0);
        mem.WriteU8(c.S4 + 30, (byte)c.V0);
        mem.WriteU8(c.S4 + 29, (byte)c.V0);
        mem.WriteU8(c.S4 + 28, (byte)c.V0);
        mem.WriteU8(c.S4 + 18, (byte)c.V0);
        mem.WriteU8(c.S4 + 17, (byte)c.V0);
        mem.WriteU8(c.S4 + 16, (byte)c.V0);
        mem.WriteU8(c.S4 + 6, (byte)c.V0);
        mem.WriteU8(c.S4 + 5, (byte)c.V0);
        mem.WriteU8(c.S4 + 4, (byte)c.V0);
        c.V0 = 0x1BC;
        mem.WriteU16(c.S4 + 38, (ushort)c.V0);
        mem.WriteU16(c.S4 + 50, (ushort)0);
        c.V1 = c.V1 + 0x4F;
        mem.WriteU8(c.S4 + 49, (byte)c.V1);
        mem.WriteU8(c.S4 + 37, (byte)c.V1);
        // Each of 16 passes copies the current entry onto the next, restoring the next entry's
        // link from T1, then narrows the copy to a slice. Bytes +12/+36 become i × 8 and +24/+48
        // become (i + 1) × 8 - 1, so pass 0 spans 0 to 7 and pass 15 spans 120 to 127. Each copy
        // also gets +14 = 0x15F, +38 = 0x1BE and 0x35 ORed into +50.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = c.S4;
            c.A3 = c.V0;
            c.S4 = mem.ReadU32(c.S4 + 0);
            c.T0 = c.A3 + 48;
            c.A2 = c.S4;
            c.T1 = mem.ReadU32(c.S4 + 0);
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A3 + 0);
                c.V1 = mem.ReadU32(c.A3 + 4);
                c.A0 = mem.ReadU32(c.A3 + 8);
                c.A1 = mem.ReadU32(c.A3 + 12);
                mem.WriteU32(c.A2 + 0, c.V0);
                mem.WriteU32(c.A2 + 4, c.V1);
                mem.WriteU32(c.A2 + 8, c.A0);
                mem.WriteU32(c.A2 + 12, c.A1);
                c.A3 = c.A3 + 16;
                if (c.A3 == c.T0) {
                    break;
                }
                c.A2 = c.A2 + 16;
            }
            c.A2 = c.A2 + 16;
            c.V0 = mem.ReadU32(c.A3 + 0);
            mem.WriteU32(c.A2 + 0, c.V0);
            c.A1 = c.S6 << 3;
            c.V1 = c.S6 + 1;
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - 1;
            c.A0 = mem.ReadU16(c.S4 + 50);
            c.S6 = c.V1;
            mem.WriteU8(c.S4 + 48, (byte)c.V0);
            mem.WriteU8(c.S4 + 24, (byte)c.V0);
            c.V0 = (uint)((int)c.S6 < 0x10 ? 1 : 0);
            mem.WriteU32(c.S4 + 0, c.T1);
            mem.WriteU8(c.S4 + 36, (byte)c.A1);
            mem.WriteU8(c.S4 + 12, (byte)c.A1);
            mem.WriteU16(c.S4 + 14, (ushort)c.T3);
            mem.WriteU16(c.S4 + 38, (ushort)c.T2);
            c.A0 = c.A0 | 0x35;
            if (c.V0 == 0) {
                break;
            }
            mem.WriteU16(c.S4 + 50, (ushort)c.A0);
        }
        mem.WriteU16(c.S4 + 50, (ushort)c.A0);
        // +138 = 0x80 and +144 = 0x100. If bit 0 of the value differs from bit 0 of +20, then +158
        // = 0x100, +156 = 0 and +30 = 0x600. If they match, +158 = 0xFF00 (-0x100 signed), +156 =
        // 0x800 and +30 = 0x200, so the two parities start half a turn apart and turn in opposite
        // directions.
        c.V0 = 0x80;
        mem.WriteU16(c.S5 + 138, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S5 + 20);
        c.V1 = 0x100;
        c.V0 = c.S0 ^ c.V0;
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            mem.WriteU16(c.S5 + 144, (ushort)c.V1);
        } else {
            mem.WriteU16(c.S5 + 144, (ushort)c.V1);
            c.V0 = 0xFFFFFF00;
            mem.WriteU16(c.S5 + 158, (ushort)c.V0);
            c.V0 = 0x800;
            mem.WriteU16(c.S5 + 156, (ushort)c.V0);
            c.V0 = 0x200;
            goto StoreAngle;
        }
        c.V0 = 0x600;
        mem.WriteU16(c.S5 + 158, (ushort)c.V1);
        mem.WriteU16(c.S5 + 156, (ushort)0);
StoreAngle:
        mem.WriteU16(c.S5 + 30, (ushort)c.V0);
        // +174 is copied from the parent before SetWeaponProperties (mode 0) reads it. +70/+71 =
        // 0x10 and +160 = 0x20, the 0x69D callback runs, and the step becomes 1 with position
        // computed in this same call.
        c.V0 = mem.ReadU32(c.S5 + 140);
        c.A0 = c.S5;
        c.V0 = mem.ReadU16(c.V0 + 174);
        c.A1 = 0;
        mem.WriteU16(c.S5 + 174, (ushort)c.V0);
        c.RA = 0x8017F5D4;
        SetWeaponProperties_w1_010(c, m);
        c.V0 = 0x10;
        mem.WriteU8(c.S5 + 70, (byte)c.V0);
        mem.WriteU8(c.S5 + 71, (byte)c.V0);
        c.V0 = 0x20;
        mem.WriteU16(c.S5 + 160, (ushort)c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 0x69D;
        c.RA = 0x8017F5FC;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU16(c.S5 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S5 + 44, (ushort)c.V0);
        goto UpdatePosition;
// Step 1 lowers +144 by 8 per call, with a floor of 0.
FadeOut:
        c.V0 = mem.ReadU16(c.S5 + 144);
        c.V0 = c.V0 - 8;
        mem.WriteU16(c.S5 + 144, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0) {
            mem.WriteU16(c.S5 + 144, (ushort)0);
        }
        // While +160 is nonzero it is only counted down, 32 calls from 0x20. On the call it
        // reaches 0, bit 27 (0x8000000) of +52 is set and bit 26 is cleared by & 0xFBFFFFFF.
        // Motion starts on the next call.
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 160);
        if (c.V0 == 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1;
            mem.WriteU16(c.S5 + 160, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 0xFBFF0000;
                goto UpdatePosition;
            }
            c.V0 = 0xFBFF0000;
            c.V0 = c.V0 | 0xFFFF;
            c.V1 = mem.ReadU32(c.S5 + 52);
            c.A0 = 0x8000000;
            c.V1 = c.V1 | c.A0;
            c.V1 = c.V1 & c.V0;
            mem.WriteU32(c.S5 + 52, c.V1);
            goto UpdatePosition;
        }
        // The radius +154 grows by 0x18 per call while below 0x280, so it can overshoot by up to
        // 0x17; for example 0x270 becomes 0x288.
        c.V0 = (uint)(short)mem.ReadU16(c.S5 + 154);
        c.V1 = c.V0;
        c.V0 = ((int)c.V0 < 0x280) ? 1u : 0u;
        if (c.V0 == 0) {
            c.V0 = c.V1 + 0x18;
        } else {
            c.V0 = c.V1 + 0x18;
            mem.WriteU16(c.S5 + 154, (ushort)c.V0);
        }
        // +30 gains (+158 × 7) / 4, with 3 added to negative products so the shift rounds toward
        // zero. +158 = 0x100 gives 0x1C0 per call and -0x100 gives -0x1C0. +156 gains +158.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 158);
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 - c.V1;
        if ((int)c.V0 >= 0) {
            c.A0 = (uint)((int)c.V0 >> 2);
        } else {
            c.A0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 + 3;
            c.A0 = (uint)((int)c.V0 >> 2);
        }
        c.S2 = (uint)(short)mem.ReadU16(c.S5 + 156);
        c.V1 = mem.ReadU16(c.S5 + 30);
        c.V0 = mem.ReadU16(c.S5 + 158);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + c.S2;
        mem.WriteU16(c.S5 + 156, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = c.S2 ^ c.V0;
        c.V0 = c.V0 & 0x1000;
        // When bit 0x1000 of +156 differs between the old and new value, the 0x689 callback runs
        // if bit 0x100 of +48 is set.
        if (c.V0 == 0) {
            mem.WriteU16(c.S5 + 30, (ushort)c.V1);
        } else {
            mem.WriteU16(c.S5 + 30, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S5 + 48);
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x689;
                c.RA = 0x8017F704;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        c.V1 = mem.ReadU32(c.S5 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        // The centre advances by its speed. +18, the upper halfword of the word at +16, is first
        // replaced by +8; +16 then gains +24, and the new upper halfword goes back to +8. +10 is
        // rewritten with its own value. For example, +8 = 100 with low half 0x8000 and speed
        // 0x24000 gives 0x648000 + 0x24000 = 0x66C000, so +8 becomes 102.
        c.V0 = mem.ReadU16(c.S1 + 8);
        c.A0 = mem.ReadU16(c.S1 + 10);
        c.V1 = mem.ReadU32(c.S1 + 24);
        mem.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 16);
        mem.WriteU16(c.S1 + 22, (ushort)c.A0);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S1 + 16, c.V0);
        c.V0 = mem.ReadU16(c.S1 + 22);
        c.V1 = mem.ReadU16(c.S1 + 18);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8, (ushort)c.V1);
// Places the record on the circle. +0 = base +16 + rcos(+156) × +154 and +4 = base +20 -
// rsin(+156) × +154. With rcos = 4096 and +154 = 0x280 the word gains 0x280000, which is 40 in its
// upper halfword. +152 counts calls.
UpdatePosition:
        c.V1 = mem.ReadU32(c.S5 + 100);
        c.S0 = (uint)(short)mem.ReadU16(c.S5 + 156);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        c.A0 = c.S0;
        c.RA = 0x8017F78C;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 154);
        c.LO = (uint)(((int)c.V0) * ((int)c.V1));
        c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
        c.S2 = c.LO;
        c.A0 = c.S0;
        c.RA = 0x8017F7A4;
        SoTN_main.rsin(c, m);
        c.V0 = 0u - c.V0;
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 154);
        c.A1 = mem.ReadU16(c.S5 + 152);
        c.S0 = mem.ReadU16(c.S5 + 30);
        c.LO = (uint)(((int)c.V0) * ((int)c.V1));
        c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
        c.A1 = c.A1 + 1;
        // The corners lie at angles +30 + 0x787, +0x79, +0x879 and +0xF87, each wrapped to a
        // signed 16-bit value. These are ±0x79 around +30 + 0x800 and around +30 (0xF87 is -0x79
        // in a 4096-unit turn), so corners 0 and 1, and likewise 2 and 3, are nearly opposite.
        c.S0 = c.S0 + 0x787;
        c.S0 = c.S0 << 16;
        c.V0 = mem.ReadU32(c.S1 + 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.V0 = c.S2 + c.V0;
        mem.WriteU32(c.S5 + 0, c.V0);
        c.V1 = mem.ReadU32(c.S1 + 20);
        c.S2 = mem.ReadU16(c.S5 + 2);
        mem.WriteU16(c.S5 + 152, (ushort)c.A1);
        c.V0 = c.LO;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S5 + 4, c.V0);
        c.S4 = mem.ReadU32(c.S1 + 0);
        c.S3 = mem.ReadU16(c.S5 + 6);
        c.A0 = c.S0;
        c.RA = 0x8017F7FC;
        SoTN_main.rcos(c, m);
        // Scale ((v >> 4) × 66) >> 8 is built from (v << 5) + v then << 1, so rcos = 4096 gives
        // 66. The corner values are also kept at SP+16/32/24/40 and in S1, S2, S3 and FP for the
        // strip loop.
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.V1 = c.S2 + c.V1;
        c.A0 = c.S0;
        mem.WriteU16(c.SP + 16, (ushort)c.V1);
        mem.WriteU16(c.S4 + 8, (ushort)c.V1);
        c.RA = 0x8017F824;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.V1 = c.S3 - c.V1;
        mem.WriteU16(c.SP + 32, (ushort)c.V1);
        mem.WriteU16(c.S4 + 10, (ushort)c.V1);
        c.S0 = mem.ReadU16(c.S5 + 30);
        c.S0 = c.S0 + 0x79;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x8017F860;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.S1 = c.V0 << 5;
        c.S1 = c.S1 + c.V0;
        c.S1 = c.S1 << 1;
        c.S1 = (uint)((int)c.S1 >> 8);
        c.S1 = c.S2 + c.S1;
        mem.WriteU16(c.S4 + 20, (ushort)c.S1);
        c.RA = 0x8017F884;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.V1 = c.S3 - c.V1;
        mem.WriteU16(c.SP + 40, (ushort)c.V1);
        mem.WriteU16(c.S4 + 22, (ushort)c.V1);
        c.S0 = mem.ReadU16(c.S5 + 30);
        c.S6 = 0;
        c.S0 = c.S0 + 0x879;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x8017F8C0;
        SoTN_main.rcos(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.V1 = c.S2 + c.V1;
        c.A0 = c.S0;
        mem.WriteU16(c.SP + 24, (ushort)c.V1);
        mem.WriteU16(c.S4 + 32, (ushort)c.V1);
        c.RA = 0x8017F8E8;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.FP = c.S3 - c.V1;
        mem.WriteU16(c.S4 + 34, (ushort)c.FP);
        c.S0 = mem.ReadU16(c.S5 + 30);
        c.S7 = 0x80180000;
        c.S7 = c.S7 - 9252;
        c.S0 = c.S0 + 0xF87;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x8017F924;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.S2 = c.S2 + c.V1;
        mem.WriteU16(c.S4 + 44, (ushort)c.S2);
        c.RA = 0x8017F948;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V1 = c.V0 << 5;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 1;
        c.V1 = (uint)((int)c.V1 >> 8);
        c.S3 = c.S3 - c.V1;
        c.S1 = c.S1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        c.S2 = c.S2 << 16;
        c.S2 = (uint)((int)c.S2 >> 16);
        mem.WriteU16(c.S4 + 46, (ushort)c.S3);
        c.S4 = mem.ReadU32(c.S4 + 0);
        // For strip i, +8/+10 and +20/+22 lie i/16 and (i + 1)/16 of the way from corner 0 to
        // corner 1, and +32/+34 and +44/+46 lie the same fractions from corner 2 to corner 3. 15
        // is added to negative products so >> 4 rounds toward zero. For corner x values 100 and
        // 132 with i = 3, this gives 106 and 108.
        while (true) {
            Interrupts.Poll(c, m);
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.S1 - c.V0;
            c.LO = (uint)(((int)c.V1) * ((int)c.S6));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S6))) >> 32));
            c.V0 = c.LO;
            c.S0 = c.S6 + 1;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xF;
            }
            c.LO = (uint)(((int)c.V1) * ((int)c.S0));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S0))) >> 32));
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.T4 + c.V0;
            c.V1 = c.LO;
            mem.WriteU16(c.S4 + 8, (ushort)c.V0);
            if ((int)c.V1 < 0) {
                c.V1 = c.V1 + 0xF;
            }
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = c.T4 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S2 - c.V0;
            c.LO = (uint)(((int)c.A0) * ((int)c.S6));
            c.HI = (uint)((((long)((int)c.A0) * ((long)((int)c.S6))) >> 32));
            c.T4 = mem.ReadU16(c.SP + 16);
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.T4 + c.V0;
            mem.WriteU16(c.S4 + 20, (ushort)c.V0);
            c.V0 = c.LO;
            c.LO = (uint)(((int)c.A0) * ((int)c.S0));
            c.HI = (uint)((((long)((int)c.A0) * ((long)((int)c.S0))) >> 32));
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xF;
            }
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.T4 + c.V0;
            c.A0 = c.LO;
            mem.WriteU16(c.S4 + 32, (ushort)c.V0);
            if ((int)c.A0 < 0) {
                c.A0 = c.A0 + 0xF;
            }
            c.T4 = mem.ReadU16(c.SP + 40);
            c.V0 = c.T4 << 16;
            c.T4 = mem.ReadU16(c.SP + 32);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.T4 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V0 - c.V1;
            c.LO = (uint)(((int)c.V1) * ((int)c.S6));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S6))) >> 32));
            c.T4 = mem.ReadU16(c.SP + 24);
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.T4 + c.V0;
            mem.WriteU16(c.S4 + 44, (ushort)c.V0);
            c.V0 = c.LO;
            c.LO = (uint)(((int)c.V1) * ((int)c.S0));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S0))) >> 32));
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xF;
            }
            c.T4 = mem.ReadU16(c.SP + 32);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.T4 + c.V0;
            c.A0 = c.LO;
            mem.WriteU16(c.S4 + 10, (ushort)c.V0);
            if ((int)c.A0 < 0) {
                c.A0 = c.A0 + 0xF;
            }
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.FP << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V0 - c.V1;
            c.LO = (uint)(((int)c.V1) * ((int)c.S6));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S6))) >> 32));
            c.T4 = mem.ReadU16(c.SP + 32);
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.T4 + c.V0;
            mem.WriteU16(c.S4 + 22, (ushort)c.V0);
            c.V0 = c.LO;
            c.LO = (uint)(((int)c.V1) * ((int)c.S0));
            c.HI = (uint)((((long)((int)c.V1) * ((long)((int)c.S0))) >> 32));
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.FP + c.V0;
            mem.WriteU16(c.S4 + 34, (ushort)c.V0);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xF;
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.FP + c.V0;
            mem.WriteU16(c.S4 + 46, (ushort)c.V0);
            // Strip brightness uses the 16-halfword table at 0x80180000 - 9252, walked by S7.
            // ((rsin(table[i]) + 0x1000) >> 6) × +144 >> 8 goes to groups +4..+6 and +28..+30, and
            // the (i + 1) mod 16 entry goes to +16..+18 and +40..+42. table[i] then grows by +138
            // (0x80).
            c.A0 = (uint)(short)mem.ReadU16(c.S7 + 0);
            c.RA = 0x8017FAEC;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.V1 = c.S0;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S4 + 30, (byte)c.V0);
            mem.WriteU8(c.S4 + 29, (byte)c.V0);
            mem.WriteU8(c.S4 + 28, (byte)c.V0);
            mem.WriteU8(c.S4 + 6, (byte)c.V0);
            mem.WriteU8(c.S4 + 5, (byte)c.V0);
            mem.WriteU8(c.S4 + 4, (byte)c.V0);
            if ((int)c.S0 < 0) {
                c.V1 = c.S6 + 16;
            }
            c.V0 = (uint)((int)c.V1 >> 4);
            c.V0 = c.V0 << 4;
            c.V0 = c.S0 - c.V0;
            c.V0 = c.V0 << 1;
            c.T4 = 0x80180000;
            c.T4 = c.T4 - 9252;
            c.V0 = c.V0 + c.T4;
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0);
            c.RA = 0x8017FB58;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 0x1000;
            c.V1 = (uint)(short)mem.ReadU16(c.S5 + 144);
            c.V0 = (uint)((int)c.V0 >> 6);
            c.LO = (uint)(((int)c.V0) * ((int)c.V1));
            c.HI = (uint)((((long)((int)c.V0) * ((long)((int)c.V1))) >> 32));
            c.V0 = c.LO;
            c.S6 = c.S6 + 1;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 0xFF;
            }
            c.V0 = c.V0 >> 8;
            mem.WriteU8(c.S4 + 42, (byte)c.V0);
            mem.WriteU8(c.S4 + 41, (byte)c.V0);
            mem.WriteU8(c.S4 + 40, (byte)c.V0);
            mem.WriteU8(c.S4 + 18, (byte)c.V0);
            mem.WriteU8(c.S4 + 17, (byte)c.V0);
            mem.WriteU8(c.S4 + 16, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S7 + 0);
            c.V1 = mem.ReadU16(c.S5 + 138);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S7 + 0, (ushort)c.V0);
            c.V0 = (uint)((int)c.S6 < 0x10 ? 1 : 0);
            c.S4 = mem.ReadU32(c.S4 + 0);
            if (c.V0 == 0) {
                break;
            }
            c.S7 = c.S7 + 2;
        }
        c.S7 = c.S7 + 2;
Finish:
        c.RA = mem.ReadU32(c.SP + 108);
        c.FP = mem.ReadU32(c.SP + 104);
        c.S7 = mem.ReadU32(c.SP + 100);
        c.S6 = mem.ReadU32(c.SP + 96);
        c.S5 = mem.ReadU32(c.SP + 92);
        c.S4 = mem.ReadU32(c.SP + 88);
        c.S3 = mem.ReadU32(c.SP + 84);
        c.S2 = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 112;
        return;
    }


/*
                          * FUNC_80170028
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_010(CpuContext c, IMemory m) {
        // Returns at once; the empty methods below do the same.
        return;
    }


/*
                          * WeaponUnused2C
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * WeaponUnused30
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * WeaponUnused34
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * WeaponUnused38
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_010(CpuContext c, IMemory m) {
        return;
    }


/*
                          * WeaponUnused3C
                          *
                          */


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_010(CpuContext c, IMemory m) {
        return;
    }
}
