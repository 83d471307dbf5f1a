/*
 * Runs three per-frame entity state machines and a table-copy helper, all against emulated MIPS
 * registers and memory. func_801C8D34, func_801C8F38 and func_801C909C take an entity pointer in
 * A0, keep it in S0, and read a state halfword at entity+0x2C; states below 7 are dispatched
 * through a word table indexed by state*4. func_801C8D34 moves the signed halfword at 0x801815DC
 * up and down, and func_801C909C's handlers wait on that same halfword being zero or nonzero.
 * func_801C909C calls func_801C9048 to copy four halfwords from a table record into memory reached
 * through the pointer word at 0x80073084.
 */
namespace Recompiled;

public static partial class SoTN_rno4 {
    // func_801C8D34
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C8D34(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 0x38-byte stack frame and saves S0 and RA, so S0 can keep the entity pointer
        // across the calls below; the block at L_801C8F24 restores both.
        c.SP -= 0x38;
        ps.WriteU32(c.SP+0x30, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP+0x34, c.RA);
        // The state halfword at +0x2C selects the handler; states 7 and up skip the table and go
        // straight to the epilogue.
        c.V1 = ps.ReadU16(c.S0+0x2C);
        c.A0 = 0x80070000;
        c.A0 += 0x33D8;
        c.At = 0x801E0000;
        // The halfword at 0x801DCF54 is cleared on every call before dispatch, so it ends as
        // 0xFFFF after a step up of the counter at 0x801815DC, 1 after a step down, and 0
        // otherwise.
        ps.WriteU16(c.At-(0x30AC), (ushort)(0));
        c.V0 = (c.V1 < 0x00000007) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            // Jump table at 0x801C449C with 4 bytes per state; for example, state 2 reads the word
            // at 0x801C44A4.
            c.V0 = ps.ReadU32(c.At+0x449C);
            var switchTarget_801C8DB8 = c.V0;
            if (switchTarget_801C8DB8 == (0x801C8D7C)) { goto L_801C8D7C; }
            else if (switchTarget_801C8DB8 == (0x801C8DE4)) { goto L_801C8DE4; }
            else if (switchTarget_801C8DB8 == (0x801C8E04)) { goto L_801C8E04; }
            else if (switchTarget_801C8DB8 == (0x801C8E28)) { goto L_801C8E28; }
            else if (switchTarget_801C8DB8 == (0x801C8E84)) { goto L_801C8E84; }
            else if (switchTarget_801C8DB8 == (0x801C8EBC)) { goto L_801C8EBC; }
            else if (switchTarget_801C8DB8 == (0x801C8F24)) { goto L_801C8F24; }
            // A table entry that matches none of the labels above is handed to the runtime
            // dispatcher, and the method returns right after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_801C8D7C:
            c.A0 = 0x80180000;
            c.A0 += 0xB0C;
            c.RA = 0x801C8D8C;
            RNO4_InitializeEntity(c, m);
            c.V0 = 0x80180000;
            // Picks the next state from the signed counter at 0x801815DC and the byte at
            // 0x8003BEAF: counter nonzero and byte clear gives 3, counter nonzero and byte set
            // gives 5, counter zero and byte set gives 6, and counter zero and byte clear leaves
            // +0x2C unwritten here.
            c.V0 = (uint)(short)ps.ReadU16(c.V0+0x15DC);
            if (c.V0 != 0) {
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU8(c.V0-(0x4151));
                if (c.V0 == 0) {
                    c.V0 = 5;
                } else {
                    c.V0 = 5;
                    ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
                    goto L_801C8F24;
                }
                c.V0 = 3;
                ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
                goto L_801C8F24;
            }
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU8(c.V0-(0x4151));
            if (c.V0 == 0) {
                c.V0 = 6;
                goto L_801C8F24;
            }
            c.V0 = 6;
            ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
            goto L_801C8F24;
            L_801C8DE4:
            c.V0 = (uint)(short)ps.ReadU16(c.A0+0x2);
            c.V0 = ((int)(c.V0) < 0x38) ? 1u : 0;
            if (c.V0 != 0) {
                c.V1 = 0x10;
                goto L_801C8F24;
            }
            c.V1 = 0x10;
            c.V0 = ps.ReadU16(c.S0+0x2C);
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V1));
            goto L_IncrementState;
            L_801C8E04:
            c.V0 = ps.ReadU16(c.S0+0x7C);
            // Only the low 16 bits are tested, through the shift. A timer of 0x10 therefore
            // advances on the 16th call, while a timer of 0 wraps to 0xFFFF and keeps counting.
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L_801C8F24;
            }
            goto L_ReadState;
            L_801C8E28:
            c.V0 = (uint)(short)ps.ReadU16(c.S0+0x7C);
            if (c.V0 != 0) {
                c.V1 = c.V0;
                goto L_DecrementTimer;
            }
            c.V1 = c.V0;
            c.V1 = 0x80180000;
            c.V1 = (uint)(short)ps.ReadU16(c.V1+0x15DC);
            c.V0 = 3;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V0));
            c.V0 = c.V1;
            // Below 0xD0 the counter is incremented and 0x801DCF54 is set to 0xFFFF. At 0xD0 or
            // above, the timer gets 0x80 and the state advances instead. For example, 0xCF becomes
            // 0xD0, and the next step finds 0xD0 not below 0xD0 and advances.
            c.V1 = ((int)(c.V1) < 0xD0) ? 1u : 0;
            if (c.V1 == 0) {
                c.V0 = c.V0 + 1;
            } else {
                c.V0 = c.V0 + 1;
                c.At = 0x80180000;
                ps.WriteU16(c.At+0x15DC, (ushort)(c.V0));
                c.V0 = 0xFFFFFFFF;
                c.At = 0x801E0000;
                ps.WriteU16(c.At-(0x30AC), (ushort)(c.V0));
                goto L_CallUpdate;
            }
            c.V0 = ps.ReadU16(c.S0+0x2C);
            c.V1 = 0x80;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V1));
            goto L_AdvanceState;
            L_801C8E84:
            c.V0 = ps.ReadU16(c.S0+0x7C);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 1;
                goto L_801C8F24;
            }
            c.V0 = 1;
            c.At = 0x80040000;
            // When this timer expires, the byte at 0x8003BEAF is set to 1 before the state
            // advances; the initial handler tests this byte to choose between states.
            ps.WriteU8(c.At-(0x4151), (byte)(c.V0));
            L_ReadState:
            c.V0 = ps.ReadU16(c.S0+0x2C);
            L_IncrementState:
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
            goto L_801C8F24;
            L_801C8EBC:
            c.V0 = (uint)(short)ps.ReadU16(c.S0+0x7C);
            if (c.V0 == 0) {
                c.V1 = c.V0;
                goto L_ResetTimer;
            }
            c.V1 = c.V0;
            L_DecrementTimer:
            c.V0 = c.V1 - 1;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.V0));
            goto L_CallUpdate;
            L_ResetTimer:
            c.V0 = 0x80180000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0+0x15DC);
            c.A0 = 1;
            ps.WriteU16(c.S0+0x7C, (ushort)(c.A0));
            if (((int)(c.V0) <= 0)) {
                c.V1 = c.V0;
            } else {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                c.At = 0x80180000;
                ps.WriteU16(c.At+0x15DC, (ushort)(c.V0));
                c.At = 0x801E0000;
                ps.WriteU16(c.At-(0x30AC), (ushort)(c.A0));
                goto L_CallUpdate;
            }
            c.V0 = ps.ReadU16(c.S0+0x2C);
            L_AdvanceState:
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
            L_CallUpdate:
            c.RA = 0x801C8F24;
            // Every ramp path and timer path ends by calling the routine at 0x801C8C84 through the
            // dispatcher, with RA preset to the epilogue address.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C8C84);
        }
        L_801C8F24:
        c.RA = ps.ReadU32(c.SP+0x34);
        c.S0 = ps.ReadU32(c.SP+0x30);
        c.SP = c.SP + 0x38;
    }

    // func_801C8F38
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C8F38(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 0x18-byte frame and saves S0 and RA, so S0 keeps the entity pointer across the
        // init call.
        c.SP -= 0x18;
        ps.WriteU32(c.SP+0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP+0x14, c.RA);
        // Only while the state is 0: calls RNO4_InitializeEntity with A0 = 0x80180B0C and clears
        // the halfword at +0x54.
        c.V0 = ps.ReadU16(c.S0+0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 0xB0C;
            c.RA = 0x801C8F68;
            RNO4_InitializeEntity(c, m);
            ps.WriteU16(c.S0+0x54, (ushort)(0));
        }
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x15F8;
        c.V0 = ps.ReadU16(c.S0+0x30);
        c.A0 = 0x80070000;
        c.A0 = ps.ReadU16(c.A0+0x308E);
        c.V0 = c.V0 << 3;
        // Selects an 8-byte record of four halfwords at 0x801815F8 + 8*(halfword at +0x30). The
        // first pair is tested against the sum of the halfwords at 0x800733DA and 0x8007308E, and
        // the second pair against the sum of those at 0x800733DE and 0x80073092.
        c.A2 = c.V0 + c.V1;
        c.A1 = ps.ReadU16(c.A2);
        c.A2 = c.A2 + 2;
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU16(c.V0+0x33DA);
        c.V1 = (uint)(short)ps.ReadU16(c.A2);
        c.V0 = c.V0 + c.A0;
        c.A0 = c.V0 - c.A1;
        // Range test with one compare: (sum - start) is wrapped to 16 bits and must not exceed the
        // signed limit. With start 0x100 and limit 0x40, a sum of 0x120 gives 0x20 and passes,
        // while 0xF0 wraps to 0xFFF0 and fails.
        c.V0 = c.A0 & 0xFFFF;
        c.V1 = ((int)(c.V1) < (int)(c.V0)) ? 1u : 0;
        if (c.V1 != 0) {
            c.A2 = c.A2 + 2;
        } else {
            c.A2 = c.A2 + 2;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU16(c.V0+0x33DE);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1+0x3092);
            c.A0 = ps.ReadU16(c.A2);
            c.V0 = c.V0 + c.V1;
            c.A0 = c.V0 - c.A0;
            c.V0 = (uint)(short)ps.ReadU16(c.A2+0x2);
            c.V1 = c.A0 & 0xFFFF;
            // The same test on the second pair. The code below runs only when both tests pass.
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0;
            if (c.V0 == 0) {
                c.V1 = 0x80070000;
                // Acts on the word at 0x800733E4. A negative value decays toward zero by 7/8, a
                // positive value sets the byte at 0x80073421 to 1, and zero changes nothing.
                c.V1 = ps.ReadU32(c.V1+0x33E4);
                if (((int)(c.V1) >= 0x00000000)) {
                    c.V0 = c.V1 << 3;
                } else {
                    c.V0 = c.V1 << 3;
                    // Computes 7*v as v*8 - v. Adding 7 before the arithmetic shift makes the
                    // division by 8 round toward zero: -16 gives -112, then -105 >> 3 = -14, while
                    // -1 gives -7, then 0, then 0.
                    c.V0 = c.V0 - c.V1;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At+0x33E4, (uint)(c.V0));
                    if (((int)(c.V0) < 0x00000000)) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)(((int)(c.V0)) >> 3);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At+0x33E4, (uint)(c.V0));
                    goto L_Return;
                }
                if (((int)(c.V1) <= 0x00000000)) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.At = 0x80070000;
                    ps.WriteU8(c.At+0x3421, (byte)(c.V0));
                }
            }
        }
        L_Return:
        c.RA = ps.ReadU32(c.SP+0x14);
        c.S0 = ps.ReadU32(c.SP+0x10);
        c.SP = c.SP + 0x18;
    }

    // func_801C9048
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C9048(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // T0 holds the address of a pointer word; that word is reread on each pass, so the target
        // base is the value current at each write.
        c.T0 = 0x80070000;
        c.T0 += 0x3084;
        c.A3 = 0x1E0;
        // A0 is a record index: the source is 0x80181610 + 8*index, so index 1 reads the four
        // halfwords from 0x80181618.
        c.A0 = c.A0 << 3;
        c.V0 = 0x80180000;
        c.V0 = c.V0 + 0x1610;
        c.A2 = c.A0 + c.V0;
        c.A1 = 0;
        for (; ; ) {
            // Lets the runtime service pending interrupts on each loop pass.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = ps.ReadU16(c.A2);
            c.A2 = c.A2 + 2;
            c.V0 = c.A3 << 16;
            c.A1 = c.A1 + 1;
            c.V1 = ps.ReadU32(c.T0);
            // (A3 << 16) >> 15 sign-extends the low 16 bits of A3 and doubles them, turning a
            // halfword slot into a byte offset: slot 0x1E0 becomes 0x3C0.
            c.V0 = (uint)(((int)(c.V0)) >> 15);
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.V0, (ushort)(c.A0));
            // Runs exactly four passes, with slots 0x1E0, 0x230, 0x280 and 0x2D0, giving byte
            // offsets 0x3C0, 0x460, 0x500 and 0x5A0 from the base.
            c.V0 = (((int)(c.A1)) < 4) ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.A3 = c.A3 + 0x50;
        }
        c.A3 = c.A3 + 0x50;
    }

    // func_801C909C
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801C909C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 0x18-byte frame and saves S0 and RA, so S0 keeps the entity pointer across the
        // calls.
        c.SP -= 0x18;
        ps.WriteU32(c.SP+0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP+0x14, c.RA);
        c.V1 = ps.ReadU16(c.S0+0x2C);
        c.V0 = (c.V1 < 7) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            // Jump table at 0x801C44BC, 4 bytes per state, reached only for states below 7.
            c.V0 = ps.ReadU32(c.At+0x44BC);
            var switchTarget_801C9114 = c.V0;
            if (switchTarget_801C9114 == (0x801C90D8)) { goto L_801C90D8; }
            else if (switchTarget_801C9114 == (0x801C9130)) { goto L_801C9130; }
            else if (switchTarget_801C9114 == (0x801C9150)) { goto L_801C9150; }
            else if (switchTarget_801C9114 == (0x801C91DC)) { goto L_801C91DC; }
            else if (switchTarget_801C9114 == (0x801C9228)) { goto L_801C9228; }
            else if (switchTarget_801C9114 == (0x801C9248)) { goto L_801C9248; }
            else if (switchTarget_801C9114 == (0x801C92BC)) { goto L_801C92BC; }
            else if (switchTarget_801C9114 == (0x801C9E54)) { goto L_801C9E54; }
            else if (switchTarget_801C9114 == (0x801C9E70)) { goto L_801C9E70; }
            else if (switchTarget_801C9114 == (0x801C9EB0)) { goto L_801C9EB0; }
            else if (switchTarget_801C9114 == (0x801C9F58)) { goto L_801C9F58; }
            else if (switchTarget_801C9114 == (0x801C9FEC)) { goto L_801C9FEC; }
            // Addresses that match none of the labels go to the runtime dispatcher, followed by an
            // immediate return.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            L_801C90D8:
            c.A0 = 0x80180000;
            c.A0 += 0xB30;
            c.RA = 0x801C90E8;
            RNO4_InitializeEntity(c, m);
            c.V1 = 0x80180000;
            // First-call setup: sets +0x54 to 0x8001 and +0x56 to 0x25. If the counter at
            // 0x801815DC is nonzero, it copies record 1 and jumps to state 4. If the counter is
            // zero, it copies record 0 and lowers +0x6 by 0x40, leaving the state as it is.
            c.V1 = (uint)(short)ps.ReadU16(c.V1+0x15DC);
            c.V0 = 0xFFFF8001;
            ps.WriteU16(c.S0+0x54, (ushort)(c.V0));
            c.V0 = 0x25;
            if (c.V1 == 0) {
                ps.WriteU16(c.S0+0x56, (ushort)(c.V0));
            } else {
                ps.WriteU16(c.S0+0x56, (ushort)(c.V0));
                c.A0 = 1;
                c.RA = 0x801C910C;
                func_801C9048(c, m);
                c.V0 = 4;
                goto L_StoreState;
            }
            c.A0 = 0;
            c.RA = 0x801C911C;
            func_801C9048(c, m);
            c.V0 = ps.ReadU16(c.S0+0x6);
            c.V0 = c.V0 - 0x40;
            ps.WriteU16(c.S0+0x6, (ushort)(c.V0));
            goto L_801C92BC;
            L_801C9130:
            c.V0 = 0x80180000;
            c.V0 = (uint)(short)ps.ReadU16(c.V0+0x15DC);
            // Waits for the counter at 0x801815DC to become nonzero, then sets the word at +0xC to
            // 0x40000 and advances the state.
            if (c.V0 == 0) {
                c.V1 = 0x40000;
                goto L_801C92BC;
            }
            c.V1 = 0x40000;
            c.V0 = ps.ReadU16(c.S0+0x2C);
            ps.WriteU32(c.S0+0xC, (uint)(c.V1));
            goto L_IncrementState;
            L_801C9150:
            c.A0 = c.S0;
            c.A1 = 0x10;
            c.A2 = 0x20;
            // Lowers +0x2 by 8 only for the RNO4_GetPlayerCollisionWith call (A1 0x10, A2 0x20, A3
            // 9) and adds the 8 back afterwards, so the stored value ends unchanged.
            c.V0 = ps.ReadU16(c.S0+0x2);
            c.A3 = 9;
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S0+0x2, (ushort)(c.V0));
            c.RA = 0x801C9170;
            RNO4_GetPlayerCollisionWith(c, m);
            c.V0 = ps.ReadU16(c.S0+0x2);
            c.V0 = c.V0 + 8;
            ps.WriteU16(c.S0+0x2, (ushort)(c.V0));
            c.RA = 0x801C9184;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = ps.ReadU16(c.S0+0x6);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1+0x3092);
            // The sum of +0x6 and the halfword at 0x80073092, taken as signed 16-bit; while it is
            // below 0x80, the handler exits.
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = (((int)(c.V0)) < 0x80) ? 1u : 0;
            if (c.V0 != 0) {
                c.A0 = 0x655;
                goto L_801C92BC;
            }
            c.A0 = 0x655;
            c.A1 = 0x7F;
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0-(0x37A8));
            c.A2 = 0xFFFFFFFA;
            c.RA = 0x801C91C4;
            // Calls the function whose address is stored in the word at 0x8003C858, with A0 0x655,
            // A1 0x7F and A2 -6. It then copies record 1, sets +0xC to 0xFFFF0000 and advances the
            // state.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = 1;
            c.RA = 0x801C91CC;
            func_801C9048(c, m);
            c.V0 = ps.ReadU16(c.S0+0x2C);
            c.V1 = 0xFFFF0000;
            ps.WriteU32(c.S0+0xC, (uint)(c.V1));
            goto L_IncrementState;
            L_801C91DC:
            c.V0 = ps.ReadU32(c.S0+0xC);
            // +0xC rises by 0x2000 per call, so starting from 0xFFFF0000 (-0x10000) it reaches
            // zero after 8 calls.
            c.V0 = c.V0 + 0x2000;
            ps.WriteU32(c.S0+0xC, (uint)(c.V0));
            c.RA = 0x801C91F0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = ps.ReadU16(c.S0+0x6);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1+0x3092);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            c.V0 = (((int)(c.V0)) < 0x80) ? 1u : 0;
            if (c.V0 != 0) {
                c.V0 = 0x80;
                goto L_801C92BC;
            }
            c.V0 = 0x80;
            // Clamps so that +0x6 plus the halfword at 0x80073092 is exactly 0x80, then sets state
            // 6. For example, with 0x20 there, +0x6 becomes 0x60.
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S0+0x6, (ushort)(c.V0));
            c.V0 = 6;
            goto L_StoreState;
            L_801C9228:
            c.V0 = 0x80180000;
            // Waits for the counter at 0x801815DC to return to zero, then sets +0xC to 0xFFFF0000
            // and advances the state.
            c.V0 = (uint)(short)ps.ReadU16(c.V0+0x15DC);
            if (c.V0 != 0) {
                c.V1 = 0xFFFF0000;
                goto L_801C92BC;
            }
            c.V1 = 0xFFFF0000;
            c.V0 = ps.ReadU16(c.S0+0x2C);
            ps.WriteU32(c.S0+0xC, (uint)(c.V1));
            goto L_IncrementState;
            L_801C9248:
            c.A0 = c.S0;
            c.A1 = 0x10;
            c.A2 = 0x20;
            c.V0 = ps.ReadU16(c.S0+0x2);
            // Same offset collision call as the earlier handler, but with A3 = 0xB.
            c.A3 = 0xB;
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S0+0x2, (ushort)(c.V0));
            c.RA = 0x801C9268;
            RNO4_GetPlayerCollisionWith(c, m);
            c.V0 = ps.ReadU16(c.S0+0x2);
            c.V0 = c.V0 + 8;
            ps.WriteU16(c.S0+0x2, (ushort)(c.V0));
            c.RA = 0x801C927C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0);
            c.V0 = ps.ReadU16(c.S0+0x6);
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1+0x3092);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)(c.V0)) >> 16);
            // Stays while the signed sum is 0x41 or more; once it is at most 0x40, it copies
            // record 0 and advances the state.
            c.V0 = (((int)(c.V0)) < 0x41) ? 1u : 0;
            if (c.V0 == 0) {
                goto L_801C92BC;
            }
            c.A0 = 0;
            c.RA = 0x801C92AC;
            func_801C9048(c, m);
            c.V0 = ps.ReadU16(c.S0+0x2C);
            // Shared tail: increments the state value read by the caller's path, or stores an
            // explicit state value at L_StoreState.
            L_IncrementState:
            c.V0 = c.V0 + 1;
            L_StoreState:
            ps.WriteU16(c.S0+0x2C, (ushort)(c.V0));
        }
        L_801C92BC:
        c.RA = ps.ReadU32(c.SP+0x14);
        c.S0 = ps.ReadU32(c.SP+0x10);
        c.SP = c.SP + 0x18;
        return;
        L_801C9E54:
        c.A0 = 0x80180000;
        c.A0 += 0xC5C;
        c.RA = 0x801C9E64;
        // Calls RNO4_InitializeEntity with A0 = 0x80180C5C. The handlers from here on work on the
        // entity held in S2 and leave through L_Return.
        RNO4_InitializeEntity(c, m);
        c.V0 = c.S0 & 1;
        ps.WriteU16(c.S2+0x14, (ushort)(c.V0));
        goto L_UpdateHitbox;
        L_801C9E70:
        c.A0 = 0x80180000;
        c.A0 += 0x172C;
        c.A1 = c.S2;
        c.RA = 0x801C9E80;
        // Calls RNO4_AnimateEntity with 0x8018172C and S2. On a zero result, rand() & 3 gives a
        // 1-in-4 chance of calling func_801CE23C(2) and setting the word at +0x7C to 0x100.
        RNO4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_UpdateHitbox;
        }
        c.RA = 0x801C9E90;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) {
            goto L_UpdateHitbox;
        }
        c.A0 = 2;
        c.RA = 0x801C9EA4;
        func_801CE23C(c, m);
        c.V0 = 0x100;
        ps.WriteU32(c.S2+0x7C, (uint)(c.V0));
        goto L_UpdateHitbox;
        L_801C9EB0:
        c.A0 = 0x80180000;
        c.A0 += 0x1738;
        c.A1 = c.S2;
        c.RA = 0x801C9EC0;
        RNO4_AnimateEntity(c, m);
        // When bit 0x80 of the animation result is set and the halfword at +0x50 is 3 or 7, the
        // word at +0x8 is set to 0xFFFE8000 if +0x14 is set, or to 0x18000 if it is clear.
        c.V0 = c.V0 & 0x80;
        if (c.V0 == 0) {
            c.V0 = 3;
        } else {
            c.V0 = 3;
            c.V1 = ps.ReadU16(c.S2+0x50);
            if (c.V1 == c.V0) {
                c.V0 = 7;
            } else {
                c.V0 = 7;
                if (c.V1 != c.V0) {
                    goto L_ApplyVelocity;
                }
            }
            c.V0 = ps.ReadU16(c.S2+0x14);
            if (c.V0 != 0) {
                c.V0 = 0xFFFE0000;
            } else {
                c.V0 = 0xFFFE0000;
                c.V0 = 0x10000;
            }
            c.V0 = c.V0 | 0x8000;
            ps.WriteU32(c.S2+0x8, (uint)(c.V0));
        }
        L_ApplyVelocity:
        c.V1 = ps.ReadU32(c.S2+0x8);
        // A nonzero +0x8 moves by 0x400 per call: up when +0x14 is set, down when it is clear.
        // From either start value it reaches zero after 0x60 = 96 calls, and then the nonzero
        // guard stops it changing.
        if (c.V1 != 0) {
            c.V0 = ps.ReadU16(c.S2+0x14);
            if (c.V0 != 0) {
                c.V0 = c.V1 + 0x400;
            } else {
                c.V0 = c.V1 + 0x400;
                c.V0 = c.V1 - 0x400;
            }
            ps.WriteU32(c.S2+0x8, (uint)(c.V0));
        }
        c.RA = 0x801C9F30;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CD9B0);
        // The word at +0x7C counts down; from 0x100 it hits zero on the 256th call, which clears
        // +0x8 and calls func_801CE23C(3). A count of 0 wraps to 0xFFFFFFFF.
        c.V0 = ps.ReadU32(c.S2+0x7C);
        c.V0 = c.V0 - 1;
        if (c.V0 != 0) {
            ps.WriteU32(c.S2+0x7C, (uint)(c.V0));
            goto L_UpdateHitbox;
        }
        ps.WriteU32(c.S2+0x7C, (uint)(c.V0));
        ps.WriteU32(c.S2+0x8, (uint)(0));
        c.A0 = 3;
        c.RA = 0x801C9F50;
        func_801CE23C(c, m);
        goto L_UpdateHitbox;
        L_801C9F58:
        c.A0 = 0x80180000;
        c.A0 += 0x174C;
        c.A1 = c.S2;
        c.RA = 0x801C9F68;
        RNO4_AnimateEntity(c, m);
        if (c.V0 != 0) {
            goto L_UpdateHitbox;
        }
        // The word at +0x80 counts the zero results of the animation. An odd old value calls
        // func_801CE23C(1); an even one sets +0x7C to 0x100 and calls func_801CE23C(2).
        c.V0 = ps.ReadU32(c.S2+0x80);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            ps.WriteU32(c.S2+0x80, (uint)(c.V1));
        } else {
            ps.WriteU32(c.S2+0x80, (uint)(c.V1));
            c.A0 = 1;
            goto L_ChangeState;
        }
        c.V0 = 0x100;
        ps.WriteU32(c.S2+0x7C, (uint)(c.V0));
        c.A0 = 2;
        L_ChangeState:
        c.RA = 0x801C9FA4;
        func_801CE23C(c, m);
        c.V0 = ps.ReadU16(c.S2+0x14);
        // Flips bit 0 of +0x14 and sets +0x56 to 1, then moves +0x2 by 8: minus 8 when the new
        // +0x14 is set, plus 8 when it is clear, so two flips in a row cancel out.
        c.V0 = c.V0 ^ 1;
        ps.WriteU16(c.S2+0x14, (ushort)(c.V0));
        c.V1 = ps.ReadU16(c.S2+0x14);
        c.V0 = 1;
        if (c.V1 == 0) {
            ps.WriteU16(c.S2+0x56, (ushort)(c.V0));
        } else {
            ps.WriteU16(c.S2+0x56, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S2+0x2);
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S2+0x2, (ushort)(c.V0));
            goto L_UpdateHitbox;
        }
        c.V0 = ps.ReadU16(c.S2+0x2);
        c.V0 = c.V0 + 0x8;
        ps.WriteU16(c.S2+0x2, (ushort)(c.V0));
        goto L_UpdateHitbox;
        L_801C9FEC:
        c.A0 = 0x655;
        c.RA = 0x801C9FF4;
        // Plays sound 0x655, then spawns up to five entities, each offset by a halfword pair read
        // in turn from the table at 0x80181758.
        RNO4_PlaySfxPositional(c, m);
        c.S1 = 0x80180000;
        c.S1 = c.S1 + 0x1758;
        c.S3 = 0;
        c.S4 = 0x80080000;
        // S4 = 0x8007D858; each allocation searches from there to 0x8007EFD8.
        c.S4 = c.S4 - 0x27A8;
        for (; ; ) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 0x1780;
            c.RA = 0x801CA014;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            // A failed allocation stops spawning early and goes straight to destroying this
            // entity; the entities already spawned stay in place.
            if (c.S0 == 0) {
                c.A0 = 0x5F;
                goto L_DestroySelf;
            }
            c.A0 = 0x5F;
            c.A1 = c.S0;
            c.RA = 0x801CA028;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            // The first halfword of each pair is added to the new entity's +0x2 when this entity's
            // +0x14 is set and subtracted when it is clear. The second halfword is always added to
            // +0x6.
            c.V0 = ps.ReadU16(c.S2+0x14);
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S0+0x2);
                c.V1 = ps.ReadU16(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 + c.V1;
            } else {
                c.V0 = ps.ReadU16(c.S0+0x2);
                c.V1 = ps.ReadU16(c.S1);
                c.S1 = c.S1 + 2;
                c.V0 = c.V0 - c.V1;
            }
            ps.WriteU16(c.S0+0x2, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S1);
            c.S1 = c.S1 + 2;
            c.V1 = ps.ReadU16(c.S0+0x6);
            c.S3 = c.S3 + 1;
            c.V1 = c.V1 + c.V0;
            // Five iterations use five pairs, 20 bytes of the table. The last entity's +0x6 store
            // is made after the loop exits.
            c.V0 = (((int)(c.S3)) < 5) ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            ps.WriteU16(c.S0+0x6, (ushort)(c.V1));
        }
        ps.WriteU16(c.S0+0x6, (ushort)(c.V1));
        L_DestroySelf:
        c.A0 = c.S2;
        c.RA = 0x801CA088;
        // After spawning, this entity passes S2 to DestroyEntity_rno4.
        DestroyEntity_rno4(c, m);
        goto L_Return;
        L_UpdateHitbox:
        c.S0 = ps.ReadU16(c.S2+0x56);
        c.V0 = 9;
        c.V1 = c.S0 & 0xFFFF;
        if (c.V1 != c.V0) {
            c.V0 = 6;
        } else {
            c.V0 = 6;
            ps.WriteU8(c.S2+0x46, (byte)(c.V0));
            c.V0 = 0xFFFFFFF6;
            goto L_StoreHitboxOffset;
        }
        c.V0 = 0x14;
        ps.WriteU8(c.S2+0x46, (byte)(c.V0));
        c.V0 = c.S0 - 0xA;
        // One unsigned compare covers 10 to 12: for 11, 11 - 10 = 1 is below 3, while for 5, 5 -
        // 10 wraps to 0xFFFFFFFB and fails.
        c.V0 = (c.V0 < 3) ? 1u : 0;
        if (c.V0 == 0) {
            ps.WriteU16(c.S2+0x10, (ushort)(0));
            goto L_StoreHitboxHeight;
        }
        ps.WriteU16(c.S2+0x10, (ushort)(0));
        c.V0 = 0x10;
        ps.WriteU8(c.S2+0x46, (byte)(c.V0));
        c.V0 = 4;
        L_StoreHitboxOffset:
        ps.WriteU16(c.S2+0x10, (ushort)(c.V0));
        L_StoreHitboxHeight:
        c.V0 = 2;
        ps.WriteU16(c.S2+0x12, (ushort)(c.V0));
        c.V0 = 8;
        ps.WriteU8(c.S2+0x47, (byte)(c.V0));
        L_Return:
        c.RA = ps.ReadU32(c.SP+0x24);
        c.S4 = ps.ReadU32(c.SP+0x20);
        c.S3 = ps.ReadU32(c.SP+0x1C);
        c.S2 = ps.ReadU32(c.SP+0x18);
        c.S1 = ps.ReadU32(c.SP+0x14);
        c.S0 = ps.ReadU32(c.SP+0x10);
        c.SP = c.SP + 0x28;
    }
}
