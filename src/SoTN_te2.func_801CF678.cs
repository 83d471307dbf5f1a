/*
 * Runs one frame of a step machine for the entity whose base address arrives in A0. It reads the
 * step halfword at +0x2C, looks up a 33-entry address table at 0x801C0FA8, and jumps to the label
 * whose address matches; a table value that matches no label goes to Dispatcher.Call instead.
 * Handlers read and write entity fields such as +0x8, +0xC, +0x14, +0x2E and +0x56, call the TE2_
 * helpers, and either bump +0x2C or pass a small code to func_801C6BEC. CpuContext registers and
 * PSMemory are the only state the handlers share. Calls that return here load RA first, and
 * handler groups leave through different epilogues or hand off to func_801D15D4, func_801D1560,
 * func_801D1378 or the dispatcher.
 */
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te2 {

/// <summary>
/// NoInlining keeps this method as its own frame in the runtime, so the register and stack handling
/// below runs exactly as written each time it is entered.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801CF678(CpuContext c, IMemory m) {
    // The cast requires m to be a PSMemory; any other IMemory makes it throw InvalidCastException
    // before any register or memory is changed.
    PSMemory _m = (PSMemory)m;

    // Reserves 0x48 bytes of stack. S0, S1 and RA are saved at +0x38, +0x3C and +0x40, and the
    // epilogue after the common tail restores them from those same slots.
    c.SP = c.SP - 0x48;
    _m.WriteU32(c.SP + 0x38, c.S0);
    // From here on S0 is the entity base, so every S0+offset access below refers to fields of the
    // entity passed in A0.
    c.S0 = c.A0;
    _m.WriteU32(c.SP + 0x40, c.RA);
    _m.WriteU32(c.SP + 0x3C, c.S1);
    // Tests bit 0x100 of the 32-bit flag word at +0x34. Only when that bit is set and the step is
    // still below 0x10 does the code clear +0x3C and call func_801C6BEC with 0x10.
    c.V0 = _m.ReadU32(c.S0 + 0x34);
    c.V0 = c.V0 & 0x100;
    if ((int)c.V0 != 0)
    {
        c.V0 = _m.ReadU16(c.S0 + 0x2C);
        // The step comparison is unsigned, so a step of 0x10 or more, such as 0x20, skips this
        // call even when flag 0x100 is set.
        c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
        if ((int)c.V0 != 0)
        {
            _m.WriteU16(c.S0 + 0x3C, 0);
            c.A0 = 0x10;
            c.RA = 0x801CF6C0;
            func_801C6BEC(c, m);
        }
    }
    // The step is read again after the optional call, so any change func_801C6BEC makes to +0x2C
    // already picks the handler for this frame.
    c.V1 = _m.ReadU16(c.S0 + 0x2C);
    // Steps of 0x21 or more skip the table lookup and go straight to the common tail at
    // _L_0x801CFCE0, so only steps 0 to 0x20 run a handler.
    c.V0 = (uint)(c.V1 < 0x21 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        c.V0 = c.V1 << 2;
    }
    else {
        // Each table entry is a 4-byte address, so the step is shifted left by 2. For step 3 the
        // offset is 12, and the word is read from 0x801C0FA8 + 12 = 0x801C0FB4.
        c.V0 = c.V1 << 2;
        c.At = 0x801C0000;
        c.At = c.At + c.V0;
        c.V0 = _m.ReadU32(c.At + 0xFA8);
        uint _jmptgt_0x801CF728 = c.V0;
        // The nested comparisons search the known handler addresses two or three at a time before
        // testing them for equality. Adding a handler means adding its address both here and as a
        // label.
        if(_jmptgt_0x801CF728 <= 0x801CFE5C) {
            if(_jmptgt_0x801CF728 <= 0x801CF99C) {
                if(_jmptgt_0x801CF728 <= 0x801CF730) {
                    if(_jmptgt_0x801CF728 == 0x801CF6EC) goto _L_0x801CF6EC;
                    if(_jmptgt_0x801CF728 == 0x801CF718) goto _L_0x801CF718;
                    if(_jmptgt_0x801CF728 == 0x801CF730) goto _L_0x801CF730;
                } else if(_jmptgt_0x801CF728 <= 0x801CF810) {
                    if(_jmptgt_0x801CF728 == 0x801CF75C) goto _L_0x801CF75C;
                    if(_jmptgt_0x801CF728 == 0x801CF810) goto _L_0x801CF810;
                } else {
                    if(_jmptgt_0x801CF728 == 0x801CF92C) goto _L_0x801CF92C;
                    if(_jmptgt_0x801CF728 == 0x801CF99C) goto _L_0x801CF99C;
                }
            } else if(_jmptgt_0x801CF728 <= 0x801CFB48) {
                if(_jmptgt_0x801CF728 <= 0x801CFA68) {
                    if(_jmptgt_0x801CF728 == 0x801CFA40) goto _L_0x801CFA40;
                    if(_jmptgt_0x801CF728 == 0x801CFA68) goto _L_0x801CFA68;
                } else {
                    if(_jmptgt_0x801CF728 == 0x801CFB20) goto _L_0x801CFB20;
                    if(_jmptgt_0x801CF728 == 0x801CFB48) goto _L_0x801CFB48;
                }
            } else if(_jmptgt_0x801CF728 <= 0x801CFCE0) {
                if(_jmptgt_0x801CF728 == 0x801CFC3C) goto _L_0x801CFC3C;
                if(_jmptgt_0x801CF728 == 0x801CFCE0) goto _L_0x801CFCE0;
            } else {
                if(_jmptgt_0x801CF728 == 0x801CFE28) goto _L_0x801CFE28;
                if(_jmptgt_0x801CF728 == 0x801CFE5C) goto _L_0x801CFE5C;
            }
        } else if(_jmptgt_0x801CF728 <= 0x801D0718) {
            if(_jmptgt_0x801CF728 <= 0x801D0220) {
                if(_jmptgt_0x801CF728 <= 0x801CFEF8) {
                    if(_jmptgt_0x801CF728 == 0x801CFE8C) goto _L_0x801CFE8C;
                    if(_jmptgt_0x801CF728 == 0x801CFEF8) goto _L_0x801CFEF8;
                } else {
                    if(_jmptgt_0x801CF728 == 0x801D0074) goto _L_0x801D0074;
                    if(_jmptgt_0x801CF728 == 0x801D0220) goto _L_0x801D0220;
                }
            } else if(_jmptgt_0x801CF728 <= 0x801D0398) {
                if(_jmptgt_0x801CF728 == 0x801D0374) goto _L_0x801D0374;
                if(_jmptgt_0x801CF728 == 0x801D0398) goto _L_0x801D0398;
            } else {
                if(_jmptgt_0x801CF728 == 0x801D0428) goto _L_0x801D0428;
                if(_jmptgt_0x801CF728 == 0x801D0718) goto _L_0x801D0718;
            }
        } else if(_jmptgt_0x801CF728 <= 0x801D091C) {
            if(_jmptgt_0x801CF728 <= 0x801D07B4) {
                if(_jmptgt_0x801CF728 == 0x801D076C) goto _L_0x801D076C;
                if(_jmptgt_0x801CF728 == 0x801D07B4) goto _L_0x801D07B4;
            } else {
                if(_jmptgt_0x801CF728 == 0x801D07C4) goto _L_0x801D07C4;
                if(_jmptgt_0x801CF728 == 0x801D091C) goto _L_0x801D091C;
            }
        } else if(_jmptgt_0x801CF728 <= 0x801D0A60) {
            if(_jmptgt_0x801CF728 == 0x801D0A1C) goto _L_0x801D0A1C;
            if(_jmptgt_0x801CF728 == 0x801D0A60) goto _L_0x801D0A60;
        } else {
            if(_jmptgt_0x801CF728 == 0x801D0BC0) goto _L_0x801D0BC0;
            if(_jmptgt_0x801CF728 == 0x801D0D80) goto _L_0x801D0D80;
        }
        // A table value that matches no label is sent to Dispatcher.Call as an address, and this
        // method returns at once without running the common tail or restoring S0, S1 and RA from
        // the frame.
        Dispatcher.Call(c, m, c.V0);
        return;
// Step handler: calls TE2_InitializeEntity with the block at 0x801809DC, writes 2 and -4 to +0x10
// and +0x12, and sets +0x56 to 1. The common tail then writes its own values for a +0x56 of 1.
_L_0x801CF6EC:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x9DC;
        c.RA = 0x801CF6FC;
        TE2_InitializeEntity(c, m);
        c.V0 = 2;
        _m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0xFFFFFFFC;
        _m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 1;
        _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        goto _L_0x801CFCE0;
// Step handler: calls 0x801C61AC with 0x80181BF8 through the dispatcher and keeps only bit 0 of
// V0. That bit decides below whether the step advances.
_L_0x801CF718:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1BF8;
        c.RA = 0x801CF728;
        Dispatcher.Call(c, m, 0x801C61AC);
        c.V0 = c.V0 & 1;
        goto _L_0x801CF740;
// Step handler: sets +0x56 to 1 and advances the step only while the signed distance from
// TE2_GetDistanceToPlayerX is below 0x60.
_L_0x801CF730:
        c.V0 = 1;
        _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.RA = 0x801CF73C;
        TE2_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
// Shared by the two handlers above. A nonzero V0 adds one to the step at +0x2C, so the next frame
// dispatches to the following table entry.
_L_0x801CF740:
        if ((int)c.V0 == 0)
        {
            goto _L_0x801CFCE0;
        }
        c.V0 = _m.ReadU16(c.S0 + 0x2C);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto _L_0x801CFCE0;
// Step handler: calls TE2_UnkCollisionFunc2 with 0x80181C08, then sets +0x8 from the facing flag
// at +0x14.
_L_0x801CF75C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C08;
        c.RA = 0x801CF76C;
        TE2_UnkCollisionFunc2(c, m);
        c.V0 = _m.ReadU16(c.S0 + 0x14);
        if ((int)c.V0 != 0)
        {
            c.V0 = 0x20000;
        }
        else {
            c.V0 = 0x20000;
            c.V0 = 0xFFFD0000;
        }
        // Facing nonzero gives 0x20000 | 0x8000 = 0x28000. Facing zero gives 0xFFFD0000 | 0x8000 =
        // 0xFFFD8000, which is -0x28000 as a signed word.
        c.V0 = c.V0 | 0x8000;
        _m.WriteU32(c.S0 + 0x8, c.V0);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C10;
        c.A1 = c.S0;
        c.RA = 0x801CF798;
        // Calls TE2_AnimateEntity with 0x80181C10 and the entity. Only when it returns zero does
        // the code call TE2_CheckColliderOffsets with 0x80181BEC and the inverted facing, and any
        // result other than 1 passes code 4 to func_801C6BEC.
        TE2_AnimateEntity(c, m);
        if ((int)c.V0 == 0)
        {
            c.A1 = _m.ReadU16(c.S0 + 0x14);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1BEC;
            c.A1 = c.A1 ^ 1;
            c.RA = 0x801CF7B4;
            TE2_CheckColliderOffsets(c, m);
            c.V1 = 1;
            if (c.V0 != c.V1) {
                c.A0 = 4;
                c.RA = 0x801CF7C8;
                func_801C6BEC(c, m);
            }
        }
        // Two signed range tests must both pass before code 7 goes to func_801C6BEC: func_801C6094
        // must return below 0x20, and TE2_GetDistanceToPlayerX must return below 0x30.
        c.RA = 0x801CF7D0;
        func_801C6094(c, m);
        c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
        if ((int)c.V0 != 0)
        {
            c.RA = 0x801CF7E4;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
            if ((int)c.V0 != 0)
            {
                c.A0 = 7;
                c.RA = 0x801CF7F8;
                func_801C6BEC(c, m);
            }
        }
        // Loads the X halfword at +0x2 and moves it 0x18 toward the facing side: +0x18 when +0x14
        // is nonzero, -0x18 when it is zero. The result goes to the shared probe at _L_0x801CF8D4.
        c.V0 = _m.ReadU16(c.S0 + 0x14);
        c.A0 = _m.ReadU16(c.S0 + 0x2);
        if ((int)c.V0 != 0)
        {
            goto _L_0x801CF8C8;
        }
        c.A0 = c.A0 - 0x18;
        goto _L_0x801CF8D4;
// Step handler driven by the substep at +0x2E. Substep 0 sets both words at +0x8 and +0xC, substep
// 1 animates and probes, and substep 2 re-faces and passes code 3. Values above 2 do nothing this
// frame.
_L_0x801CF810:
        c.V1 = _m.ReadU16(c.S0 + 0x2E);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if ((int)c.V0 != 0)
            {
                if ((int)c.V1 != 0)
                {
                    goto _L_0x801CFCE0;
                }
            }
            else {
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto _L_0x801CFCE0;
                }
                goto _L_0x801CF914;
            }
            // Facing nonzero stores 0x20000 in +0x8, and facing zero stores 0xFFFE0000 (-0x20000).
            // +0xC receives 0xFFFC0000 | 0x8000 = 0xFFFC8000, which is -0x38000.
            c.V0 = _m.ReadU16(c.S0 + 0x14);
            if ((int)c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else {
                c.V0 = 0x20000;
                c.V0 = 0xFFFE0000;
            }
            _m.WriteU32(c.S0 + 0x8, c.V0);
            c.V1 = 0xFFFC0000;
            c.V0 = _m.ReadU16(c.S0 + 0x2E);
            c.V1 = c.V1 | 0x8000;
            _m.WriteU32(c.S0 + 0xC, c.V1);
            goto _L_0x801CFBEC;
        }
        // Substep 1 animates with 0x80181C24, then moves to substep 2 once bit 0 of the 0x801C61AC
        // result for 0x80181BF8 is set. The wall probe still runs on that same frame.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C24;
        c.A1 = c.S0;
        c.RA = 0x801CF888;
        TE2_AnimateEntity(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1BF8;
        c.RA = 0x801CF898;
        Dispatcher.Call(c, m, 0x801C61AC);
        c.V0 = c.V0 & 1;
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.S0 + 0x2E);
            c.V0 = c.V0 + 1;
            _m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        }
        c.V0 = _m.ReadU16(c.S0 + 0x14);
        c.A0 = _m.ReadU16(c.S0 + 0x2);
        if ((int)c.V0 == 0)
        {
            goto _L_0x801CF8D0;
        }
// Both step handlers join here with the X halfword in A0. The +0x18 or -0x18 offset puts the probe
// point in front of the entity.
_L_0x801CF8C8:
        c.A0 = c.A0 + 0x18;
        goto _L_0x801CF8D4;
_L_0x801CF8D0:
        c.A0 = c.A0 - 0x18;
_L_0x801CF8D4:
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // Calls the function whose address is stored at 0x8003C6B8 with X in A0, the sign-extended
        // Y halfword from +0x6 in A1, the stack buffer at SP+0x10 in A2, and 0 in A3.
        c.A2 = c.SP + 0x10;
        c.A1 = (uint)(short)_m.ReadU16(c.S0 + 0x6);
        c.V0 = 0x80040000;
        c.V0 = _m.ReadU32(c.V0 - 0x3948);
        c.A3 = 0;
        c.RA = 0x801CF8F4;
        Dispatcher.Call(c, m, c.V0);
        // A nonzero first word in the stack buffer after the probe passes code 6 to func_801C6BEC.
        // A zero word leaves the step alone.
        c.V0 = _m.ReadU32(c.SP + 0x10);
        if ((int)c.V0 == 0)
        {
            goto _L_0x801CFCE0;
        }
        c.A0 = 6;
        c.RA = 0x801CF90C;
        func_801C6BEC(c, m);
        goto _L_0x801CFCE0;
// Substep 2 re-faces the entity: bit 0 of TE2_GetSideToPlayer is inverted into +0x14. It then
// passes code 3 through the shared call at _L_0x801CFB38.
_L_0x801CF914:
        c.RA = 0x801CF91C;
        TE2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        _m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        goto _L_0x801CFB38;
// Step handler: substep 0 sets +0x56 to 9, stores 0 in +0x8 and 0xFFFC0000 (-0x40000) in +0xC,
// then advances the substep. Substep 1 waits on bit 0 of 0x801C61AC for 0x80181BF8.
_L_0x801CF92C:
        c.V1 = _m.ReadU16(c.S0 + 0x2E);
        if ((int)c.V1 == 0)
        {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto _L_0x801CFCE0;
            }
            goto _L_0x801CF968;
        }
        c.V0 = 9;
        _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
        c.V0 = _m.ReadU16(c.S0 + 0x2E);
        c.V1 = 0xFFFC0000;
        _m.WriteU32(c.S0 + 0x8, 0);
        _m.WriteU32(c.S0 + 0xC, c.V1);
        goto _L_0x801CFBEC;
// When that bit is set, the entity turns toward the side TE2_GetSideToPlayer reports and passes
// code 3 to func_801C6BEC. Until then the frame goes straight to the tail.
_L_0x801CF968:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1BF8;
        c.RA = 0x801CF978;
        Dispatcher.Call(c, m, 0x801C61AC);
        c.V0 = c.V0 & 1;
        if ((int)c.V0 == 0)
        {
            goto _L_0x801CFCE0;
        }
        c.RA = 0x801CF98C;
        TE2_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1;
        c.V0 = c.V0 ^ 1;
        _m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        goto _L_0x801CFB38;
// Step handler: on substep 0 it sets +0x56 to 0xB, sets +0x8 from facing, sets +0xC to 0xFFFD0000
// (-0x30000), clears +0x1E, sets bit 4 of the byte at +0x19, and moves to substep 1.
_L_0x801CF99C:
        c.V0 = _m.ReadU16(c.S0 + 0x2E);
        if ((int)c.V0 != 0)
        {
            c.V0 = 0xB;
        }
        else {
            c.V0 = 0xB;
            c.V1 = _m.ReadU16(c.S0 + 0x14);
            _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            // The facing test here is the reverse of the handler above. Facing zero gives 0x28000,
            // and facing nonzero gives 0xFFFD8000 (-0x28000).
            if ((int)c.V1 == 0)
            {
                c.V0 = 0x20000;
            }
            else {
                c.V0 = 0x20000;
                c.V0 = 0xFFFD0000;
            }
            c.V0 = c.V0 | 0x8000;
            _m.WriteU32(c.S0 + 0x8, c.V0);
            c.V1 = _m.ReadU16(c.S0 + 0x2E);
            c.V0 = 0xFFFD0000;
            _m.WriteU32(c.S0 + 0xC, c.V0);
            c.V0 = _m.ReadU8(c.S0 + 0x19);
            _m.WriteU16(c.S0 + 0x1E, (ushort)0);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 4;
            _m.WriteU8(c.S0 + 0x19, (byte)c.V0);
            _m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
        }
        // Every frame, including the first, adds 0x100 to +0x1E; after the reset above, the first
        // frame leaves it at 0x100. The code then calls 0x801C61AC with 0x80181BF8.
        c.V0 = _m.ReadU16(c.S0 + 0x1E);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1BF8;
        c.V0 = c.V0 + 0x100;
        _m.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
        c.RA = 0x801CFA04;
        Dispatcher.Call(c, m, 0x801C61AC);
        c.V0 = c.V0 & 1;
        // While bit 0 of that result is clear, 0x1000 is subtracted from +0xC; from -0x30000, two
        // frames give -0x32000. Once the bit is set, bit 4 of +0x19 is cleared with mask 0xFB and
        // code 3 goes to func_801C6BEC.
        if ((int)c.V0 == 0)
        {
            c.A0 = 3;
        }
        else {
            c.A0 = 3;
            c.V0 = _m.ReadU8(c.S0 + 0x19);
            c.V0 = c.V0 & 0xFB;
            _m.WriteU8(c.S0 + 0x19, (byte)c.V0);
            c.RA = 0x801CFA24;
            func_801C6BEC(c, m);
            goto _L_0x801CFCE0;
        }
        c.V0 = _m.ReadU32(c.S0 + 0xC);
        c.V0 = c.V0 - 0x1000;
        _m.WriteU32(c.S0 + 0xC, c.V0);
        goto _L_0x801CFCE0;
// Step handler: calls func_801CE2B4 and passes code 8 to func_801C6BEC only when the substep at
// +0x2E reads exactly 4 afterward.
_L_0x801CFA40:
        c.RA = 0x801CFA48;
        func_801CE2B4(c, m);
        c.V1 = _m.ReadU16(c.S0 + 0x2E);
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            goto _L_0x801CFCE0;
        }
        c.A0 = 8;
        c.RA = 0x801CFA60;
        func_801C6BEC(c, m);
        goto _L_0x801CFCE0;
// Step handler: substep 0 sets +0x8 to ±0x20000 by facing, loads the countdown at +0x84 with 0x40,
// and advances the substep.
_L_0x801CFA68:
        c.V0 = _m.ReadU16(c.S0 + 0x2E);
        if ((int)c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.S0 + 0x14);
            if ((int)c.V0 != 0)
            {
                c.V0 = 0x20000;
            }
            else {
                c.V0 = 0x20000;
                c.V0 = 0xFFFE0000;
            }
            _m.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = _m.ReadU16(c.S0 + 0x2E);
            c.V1 = 0x40;
            _m.WriteU16(c.S0 + 0x84, (ushort)c.V1);
            goto _L_0x801CFBEC;
        }
        // Later substeps follow the pointer stored at +0x9C and write to the block it points to. X
        // ∓ 0x12 goes to +0x14 (minus when facing is nonzero), and Y + 2 goes to +0xA.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1C08;
        c.RA = 0x801CFAB0;
        TE2_UnkCollisionFunc2(c, m);
        c.V0 = _m.ReadU16(c.S0 + 0x14);
        c.A0 = _m.ReadU32(c.S0 + 0x9C);
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.S0 + 0x2);
            c.V1 = _m.ReadU32(c.A0);
            c.V0 = c.V0 - 0x12;
        }
        else {
            c.V0 = _m.ReadU16(c.S0 + 0x2);
            c.V1 = _m.ReadU32(c.A0);
            c.V0 = c.V0 + 0x12;
        }
        _m.WriteU16(c.V1 + 0x14, (ushort)c.V0);
        c.V0 = _m.ReadU16(c.S0 + 0x6);
        c.V1 = _m.ReadU32(c.A0);
        c.V0 = c.V0 + 2;
        _m.WriteU16(c.V1 + 0xA, (ushort)c.V0);
        // TE2_UnkPrimHelper still gets the +0x9C pointer in A0. The countdown at +0x84 then drops
        // by one, and the shift tests only its low 16 bits.
        c.RA = 0x801CFAF4;
        TE2_UnkPrimHelper(c, m);
        c.V0 = _m.ReadU16(c.S0 + 0x84);
        c.V0 = c.V0 - 1;
        _m.WriteU16(c.S0 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 != 0)
        {
            goto _L_0x801CFCE0;
        }
        // Code 9 is passed when the countdown reaches zero. Starting from 0x40, that happens on
        // the 64th frame after substep 0.
        c.A0 = 9;
        c.RA = 0x801CFB18;
        func_801C6BEC(c, m);
        goto _L_0x801CFCE0;
// Step handler: calls func_801CF0F8 and moves on only when the substep at +0x2E equals 7
// afterward.
_L_0x801CFB20:
        c.RA = 0x801CFB28;
        func_801CF0F8(c, m);
        c.V1 = _m.ReadU16(c.S0 + 0x2E);
        c.V0 = 7;
        if (c.V1 != c.V0)
        {
            goto _L_0x801CFCE0;
        }
// Shared by several handlers: passes code 3 to func_801C6BEC and then runs the common tail.
_L_0x801CFB38:
        c.A0 = 3;
        c.RA = 0x801CFB40;
        func_801C6BEC(c, m);
        goto _L_0x801CFCE0;
// Step handler: substep 0 prepares a jump, substep 1 counts +0x1E down until a condition is met,
// and substep 2 spawns a replacement entity and destroys this one. Values above 2 do nothing.
_L_0x801CFB48:
        c.V1 = _m.ReadU16(c.S0 + 0x2E);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if ((int)c.V0 != 0)
            {
                if ((int)c.V1 == 0)
                {
                    c.V0 = 0xB;
                    goto _L_0x801CFB8C;
                }
                c.V0 = 0xB;
                goto _L_0x801CFCE0;
            }
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto _L_0x801CFCE0;
            }
            goto _L_0x801CFBF8;
// Substep 0 sets +0x56 to 0xB, clears +0x1E, and sets bit 4 of +0x19. It stores 0x20000 (facing
// nonzero) or 0xFFFE0000 (facing zero) in +0x8, and 0xFFFC8000 (-0x38000) in +0xC.
_L_0x801CFB8C:
            _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            c.V0 = _m.ReadU8(c.S0 + 0x19);
            c.V1 = _m.ReadU16(c.S0 + 0x14);
            _m.WriteU16(c.S0 + 0x1E, (ushort)0);
            c.V0 = c.V0 | 4;
            if ((int)c.V1 == 0)
            {
                _m.WriteU8(c.S0 + 0x19, (byte)c.V0);
            }
            else {
                _m.WriteU8(c.S0 + 0x19, (byte)c.V0);
                c.V0 = 0x20000;
                goto _L_0x801CFBB4;
            }
            c.V0 = 0xFFFE0000;
_L_0x801CFBB4:
            _m.WriteU32(c.S0 + 0x8, c.V0);
            c.V1 = 0xFFFC0000;
            c.V0 = _m.ReadU16(c.S0 + 0x2E);
            c.V1 = c.V1 | 0x8000;
            _m.WriteU32(c.S0 + 0xC, c.V1);
            goto _L_0x801CFBEC;
        }
        // Substep 1 subtracts 0x80 from +0x1E each frame. It advances to substep 2 only when bit 0
        // of the 0x801C61AC result for 0x80181BF8 is set.
        c.V0 = _m.ReadU16(c.S0 + 0x1E);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x1BF8;
        c.V0 = c.V0 - 0x80;
        _m.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
        c.RA = 0x801CFBDC;
        Dispatcher.Call(c, m, 0x801C61AC);
        c.V0 = c.V0 & 1;
        if ((int)c.V0 == 0)
        {
            goto _L_0x801CFCE0;
        }
        c.V0 = _m.ReadU16(c.S0 + 0x2E);
// Shared substep advance: V0 must already hold the current +0x2E value, and the value plus one is
// written back.
_L_0x801CFBEC:
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
        goto _L_0x801CFCE0;
// Asks TE2_AllocEntity for a free entity in the range 0x8007D308 to 0x8007EA88. On success it
// creates type 2 from this entity and sets the new entity's +0x30 to 2.
_L_0x801CFBF8:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x2CF8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801CFC0C;
        TE2_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0)
        {
            c.A0 = 2;
        }
        else {
            c.A0 = 2;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x801CFC24;
            TE2_CreateEntityFromEntity(c, m);
            c.V0 = 2;
            _m.WriteU16(c.S1 + 0x30, (ushort)c.V0);
        }
        // TE2_DestroyEntity runs on this entity whether or not the allocation succeeded, so a
        // failed allocation simply removes it.
        c.A0 = c.S0;
        c.RA = 0x801CFC34;
        TE2_DestroyEntity(c, m);
        goto _L_0x801CFCE0;
// Step handler: calls SoTN_main.FntPrint with the format at 0x801C0F98 and the signed +0x56 value,
// then adjusts +0x56 from bits of the halfword at 0x80096F48.
_L_0x801CFC3C:
        c.A1 = (uint)(short)_m.ReadU16(c.S0 + 0x56);
        c.A0 = 0x801C0000;
        c.A0 = c.A0 + 0xF98;
        c.RA = 0x801CFC50;
        SoTN_main.FntPrint(c, m);
        // Bit 0x80 adds one to +0x56 only on the frame it turns on, using +0x30 as a latch until
        // the bit clears. While the latch is set, the frame jumps to the tail and skips the 0x20
        // check below.
        c.V0 = 0x80090000;
        c.V0 = _m.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 0x80;
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.S0 + 0x30);
            if ((int)c.V0 != 0)
            {
                goto _L_0x801CFCE0;
            }
            c.V0 = _m.ReadU16(c.S0 + 0x56);
            c.V1 = _m.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            _m.WriteU16(c.S0 + 0x30, (ushort)c.V1);
        }
        else {
            _m.WriteU16(c.S0 + 0x30, (ushort)0);
        }
        // Bit 0x20 subtracts one from +0x56 in the same once-per-press way, with +0x2E as its
        // latch. Clearing the bit resets the latch to 0.
        c.V0 = 0x80090000;
        c.V0 = _m.ReadU16(c.V0 + 0x6F48);
        c.V0 = c.V0 & 0x20;
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.S0 + 0x2E);
            if ((int)c.V0 == 0)
            {
                c.V0 = _m.ReadU16(c.S0 + 0x56);
                c.V1 = _m.ReadU16(c.S0 + 0x2E);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                _m.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
            }
        }
        else {
            _m.WriteU16(c.S0 + 0x2E, (ushort)0);
        }
    }
// Common tail for the handlers above: writes +0x10, +0x12, +0x46 and +0x47 based on the
// sign-extended +0x56. The later tests overwrite the earlier ones.
_L_0x801CFCE0:
    c.V1 = (uint)(short)_m.ReadU16(c.S0 + 0x56);
    c.V0 = 1;
    // A value of exactly 1 writes 9, 2, 0x11 and 4. The value is then read again before the next
    // test.
    if (c.V1 != c.V0)
    {
        c.V0 = 2;
    }
    else {
        c.V0 = 2;
        c.V0 = 9;
        _m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 2;
        _m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 0x11;
        _m.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 4;
        _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
        c.V1 = (uint)(short)_m.ReadU16(c.S0 + 0x56);
        c.V0 = 2;
    }
    // A value of exactly 2 writes 5, -5, 0x10 and 0xA.
    if (c.V1 != c.V0)
    {
        c.V0 = 5;
    }
    else {
        c.V0 = 5;
        _m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0xFFFFFFFB;
        _m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 0x10;
        _m.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 0xA;
        _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
    }
    // Any signed value of 3 or more writes 4, -12, 0x17 and 6. For a value of 4 this is the final
    // set.
    c.V0 = (uint)(short)_m.ReadU16(c.S0 + 0x56);
    c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        c.V0 = 4;
    }
    else {
        c.V0 = 4;
        _m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0xFFFFFFF4;
        _m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 0x17;
        _m.WriteU8(c.S0 + 0x46, (byte)c.V0);
        c.V0 = 6;
        _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
    }
    // A value of 6 or more overwrites that with -2, -4, 0xB and 0xB. A value of 7 therefore ends
    // here, while 0 or any negative value such as 0xFFFF writes nothing.
    c.V0 = (uint)(short)_m.ReadU16(c.S0 + 0x56);
    c.V0 = (uint)((int)c.V0 < 6 ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        c.V0 = 0xFFFFFFFE;
    }
    else {
        c.V0 = 0xFFFFFFFE;
        _m.WriteU16(c.S0 + 0x10, (ushort)c.V0);
        c.V0 = 0xFFFFFFFC;
        _m.WriteU16(c.S0 + 0x12, (ushort)c.V0);
        c.V0 = 0xB;
        _m.WriteU8(c.S0 + 0x46, (byte)c.V0);
        _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
    }
    // Restores RA, S1 and S0 from the slots saved in the prologue and releases the 0x48-byte
    // frame.
    c.RA = _m.ReadU32(c.SP + 0x40);
    c.S1 = _m.ReadU32(c.SP + 0x3C);
    c.S0 = _m.ReadU32(c.SP + 0x38);
    c.SP = c.SP + 0x48;
    return;
// Step handler that works on S1 as the entity: calls TE2_InitializeEntity with 0x801809B8 and
// creates type 0x20 into the block 0xBC bytes past S1. It then sets bits 0x30 of the byte at
// +0x18.
_L_0x801CFE28:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x9B8;
    c.RA = 0x801CFE38;
    TE2_InitializeEntity(c, m);
    c.A0 = 0x20;
    c.A1 = c.S1;
    c.A2 = c.S1 + 0xBC;
    c.RA = 0x801CFE48;
    TE2_CreateEntityFromEntity(c, m);
    c.V0 = _m.ReadU8(c.S1 + 0x18);
    c.V0 = c.V0 | 0x30;
    _m.WriteU8(c.S1 + 0x18, (byte)c.V0);
    goto _L_0x801D0428;
// Advances the step at S1+0x2C when bit 0 of the 0x801C61AC result for 0x80181C44 is set.
_L_0x801CFE5C:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1C44;
    c.RA = 0x801CFE6C;
    Dispatcher.Call(c, m, 0x801C61AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        goto _L_0x801D0428;
    }
    c.V0 = _m.ReadU16(c.S1 + 0x2C);
    c.V0 = c.V0 + 1;
    _m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0428;
// Animates with 0x80181C30 and faces the side TE2_GetDistanceToPlayerX is measured against. Once
// that distance is below 0x70, it sets +0x8 to ±0x20000, sets +0xC to 0xFFFF8000 (-0x8000), clears
// +0x7C, +0x50 and +0x52, and moves to step 3.
_L_0x801CFE8C:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1C30;
    c.A1 = c.S1;
    c.RA = 0x801CFE9C;
    TE2_AnimateEntity(c, m);
    c.RA = 0x801CFEA4;
    TE2_GetSideToPlayer(c, m);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    _m.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    c.RA = 0x801CFEB4;
    TE2_GetDistanceToPlayerX(c, m);
    c.V0 = (uint)((int)c.V0 < 0x70 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        goto _L_0x801D0428;
    }
    c.V0 = _m.ReadU16(c.S1 + 0x14);
    if ((int)c.V0 != 0)
    {
        c.V0 = 0x20000;
    }
    else {
        c.V0 = 0x20000;
        c.V0 = 0xFFFE0000;
    }
    _m.WriteU32(c.S1 + 0x8, c.V0);
    c.V0 = 0xFFFF8000;
    _m.WriteU32(c.S1 + 0xC, c.V0);
    c.V0 = 3;
    _m.WriteU8(c.S1 + 0x7C, (byte)0);
    _m.WriteU16(c.S1 + 0x50, (ushort)0);
    _m.WriteU16(c.S1 + 0x52, (ushort)0);
    _m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0428;
// The walking branch runs only when +0xC is zero and the byte at +0x7C is nonzero. Any other
// combination falls through to the check at 0x801C61AC further down.
_L_0x801CFEF8:
    c.V0 = _m.ReadU32(c.S1 + 0xC);
    if ((int)c.V0 == 0)
    {
        c.V0 = _m.ReadU8(c.S1 + 0x7C);
        if ((int)c.V0 != 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1C3C;
            c.A1 = c.S1;
            c.RA = 0x801CFF28;
            // The result of TE2_UnkCollisionFunc2 is kept in S0, and its bit 0x80 and low nibble
            // are tested after the timer and random checks.
            TE2_AnimateEntity(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x1C54;
            c.RA = 0x801CFF38;
            TE2_UnkCollisionFunc2(c, m);
            // The byte at +0x7D counts frames. When its low two bits reach zero, the explosion
            // spawner runs and the counter resets to 0, so a spawn happens every fourth walking
            // frame.
            c.V1 = _m.ReadU8(c.S1 + 0x7D);
            c.V1 = c.V1 + 1;
            _m.WriteU8(c.S1 + 0x7D, (byte)c.V1);
            c.V1 = _m.ReadU8(c.S1 + 0x7D);
            c.V1 = c.V1 & 3;
            if ((int)c.V1 != 0)
            {
                c.S0 = c.V0;
            }
            else {
                c.S0 = c.V0;
                c.V0 = _m.ReadU16(c.S1 + 0x14);
                if ((int)c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else {
                    // Spawner arguments are the entity, 1, 1 and 0 in registers, plus 0x10, 3 and
                    // a side value on the stack at SP+0x10 to SP+0x18. The side value is -2 when
                    // facing is nonzero and 2 when it is zero.
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.A2 = 1;
                    c.A3 = 0;
                    c.V0 = 0x10;
                    _m.WriteU32(c.SP + 0x10, c.V0);
                    c.V0 = 3;
                    _m.WriteU32(c.SP + 0x14, c.V0);
                    c.V0 = 0xFFFFFFFE;
                    goto _L_0x801CFFAC;
                }
                c.A1 = 1;
                c.A2 = 1;
                c.A3 = 0;
                c.V0 = 0x10;
                _m.WriteU32(c.SP + 0x10, c.V0);
                c.V0 = 3;
                _m.WriteU32(c.SP + 0x14, c.V0);
                c.V0 = 2;
_L_0x801CFFAC:
                _m.WriteU32(c.SP + 0x18, c.V0);
                c.RA = 0x801CFFB8;
                TE2_EntityExplosionVariantsSpawner(c, m);
                _m.WriteU8(c.S1 + 0x7D, (byte)0);
            }
            // When the low five bits of Random_te2 are zero, about one frame in 32, walking stops:
            // +0x7C is cleared, +0xC is set to -0x20000, and the distance check is skipped.
            c.RA = 0x801CFFC4;
            Random_te2(c, m);
            c.V0 = c.V0 & 0x1F;
            if ((int)c.V0 != 0)
            {
                c.V0 = 0xFFFE0000;
            }
            else {
                c.V0 = 0xFFFE0000;
                _m.WriteU8(c.S1 + 0x7C, (byte)0);
                _m.WriteU32(c.S1 + 0xC, c.V0);
                goto _L_0x801D0008;
            }
            // Otherwise a signed distance below 0x40 clears +0x50, +0x52 and the substep, then
            // switches to step 4.
            c.RA = 0x801CFFE4;
            TE2_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if ((int)c.V0 == 0)
            {
                c.V0 = 4;
            }
            else {
                c.V0 = 4;
                _m.WriteU16(c.S1 + 0x50, (ushort)0);
                _m.WriteU16(c.S1 + 0x52, (ushort)0);
                _m.WriteU16(c.S1 + 0x2E, (ushort)0);
                _m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
            }
// Bit 0x80 of the collision result also forces step 4 with substep 0. When the low nibble is
// nonzero as well, the facing flag at +0x14 is flipped first.
_L_0x801D0008:
            c.V0 = c.S0 & 0x80;
            if ((int)c.V0 == 0)
            {
                c.V0 = c.S0 & 0xF;
                goto _L_0x801D0428;
            }
            c.V0 = c.S0 & 0xF;
            if ((int)c.V0 == 0)
            {
                c.V0 = 4;
            }
            else {
                c.V0 = 4;
                c.V0 = _m.ReadU16(c.S1 + 0x14);
                c.V0 = c.V0 ^ 1;
                _m.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = 4;
            }
            _m.WriteU16(c.S1 + 0x50, (ushort)0);
            _m.WriteU16(c.S1 + 0x52, (ushort)0);
            goto _L_0x801D01B0;
        }
    }
    // When the walking branch did not run, bit 0 of the 0x801C61AC result for 0x80181C44 sets +0x8
    // to ±0x20000 and sets +0x7C to 1, which enables walking on later frames.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1C44;
    c.RA = 0x801D0044;
    Dispatcher.Call(c, m, 0x801C61AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        goto _L_0x801D0428;
    }
    c.V0 = _m.ReadU16(c.S1 + 0x14);
    if ((int)c.V0 != 0)
    {
        c.V0 = 0x20000;
    }
    else {
        c.V0 = 0x20000;
        c.V0 = 0xFFFE0000;
    }
    _m.WriteU32(c.S1 + 0x8, c.V0);
    c.V0 = 1;
    _m.WriteU8(c.S1 + 0x7C, (byte)c.V0);
    goto _L_0x801D0428;
// Step handler: on substep 0 it sets +0x8 by facing, then Random_te2 bit 0 picks one of two
// starts. One uses +0xC = -0x38000 with +0x8 quartered and sound 0x646; the other uses +0xC =
// -0x70000 with sound 0x645.
_L_0x801D0074:
    c.V0 = _m.ReadU16(c.S1 + 0x2E);
    if ((int)c.V0 == 0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x14);
        if ((int)c.V0 != 0)
        {
            c.V0 = 0x20000;
        }
        else {
            c.V0 = 0x20000;
            c.V0 = 0xFFFE0000;
        }
        _m.WriteU32(c.S1 + 0x8, c.V0);
        c.RA = 0x801D00A0;
        Random_te2(c, m);
        c.V0 = c.V0 & 1;
        if ((int)c.V0 == 0)
        {
            c.V0 = 0xFFFC0000;
        }
        else {
            c.V0 = 0xFFFC0000;
            c.V1 = _m.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 | 0x8000;
            if ((int)c.V1 >= 0)
            {
                _m.WriteU32(c.S1 + 0xC, c.V0);
            }
            else {
                _m.WriteU32(c.S1 + 0xC, c.V0);
                // Adding 3 before the arithmetic shift makes negative values round toward zero.
                // For -0x20000 this gives (-0x1FFFD) >> 2 = -0x8000, exactly a quarter.
                c.V1 = c.V1 + 3;
            }
            c.V0 = (uint)((int)c.V1 >> 2);
            _m.WriteU32(c.S1 + 0x8, c.V0);
            c.A0 = 0x646;
            goto _L_0x801D00DC;
        }
        c.V0 = 0xFFF90000;
        _m.WriteU32(c.S1 + 0xC, c.V0);
        c.A0 = 0x645;
_L_0x801D00DC:
        c.RA = 0x801D00E4;
        // After the sound, the byte flag at +0x84 is cleared and the substep advances, so this
        // start runs once per entry to the step.
        TE2_PlaySfxPositional(c, m);
        c.V0 = _m.ReadU16(c.S1 + 0x2E);
        _m.WriteU8(c.S1 + 0x84, (byte)0);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
    }
    // S2 is the signed X halfword moved 0x10 toward the sign of +0x8. For X = 0x50, +0x8 > 0 gives
    // 0x60, +0x8 < 0 gives 0x40, and +0x8 = 0 leaves 0x50.
    c.V0 = _m.ReadU32(c.S1 + 0x8);
    c.S2 = (uint)(short)_m.ReadU16(c.S1 + 0x2);
    if ((int)c.V0 > 0)
    {
        c.S2 = c.S2 + 0x10;
    }
    if ((int)c.V0 >= 0)
    {
        c.A2 = c.SP + 0x20;
    }
    else {
        c.A2 = c.SP + 0x20;
        c.S2 = c.S2 - 0x10;
    }
    // S3 keeps the pointer slot 0x8003C6B8 and S0 keeps the signed Y, so both probes below call
    // the same function with the same X.
    c.A0 = c.S2;
    c.A3 = 0;
    c.S3 = 0x80040000;
    c.S3 = c.S3 - 0x3948;
    c.S0 = (uint)(short)_m.ReadU16(c.S1 + 0x6);
    c.V0 = _m.ReadU32(c.S3);
    c.A1 = c.S0;
    c.RA = 0x801D0138;
    Dispatcher.Call(c, m, c.V0);
    // Bit 0 of the word returned at SP+0x20 zeroes +0x8.
    c.V0 = _m.ReadU32(c.SP + 0x20);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 != 0)
    {
        _m.WriteU32(c.S1 + 0x8, 0);
    }
    // The upper probe runs only while +0xC is negative. It probes 0x10 above Y, and a hit there
    // zeroes +0xC.
    c.V0 = _m.ReadU32(c.S1 + 0xC);
    if ((int)c.V0 >= 0)
    {
        c.A0 = c.S2;
    }
    else {
        c.A0 = c.S2;
        c.A1 = c.S0 - 0x10;
        c.A2 = c.SP + 0x20;
        c.V0 = _m.ReadU32(c.S3);
        c.A3 = 0;
        c.RA = 0x801D0178;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = _m.ReadU32(c.SP + 0x20);
        c.V0 = c.V0 & 1;
        if ((int)c.V0 != 0)
        {
            _m.WriteU32(c.S1 + 0xC, 0);
        }
    }
    // When bit 0 of the 0x801C61AC result for 0x80181C44 is set, step 2 starts with substep 0
    // through _L_0x801D01B0. Otherwise the +0xC checks below pick a value for +0x56.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1C44;
    c.RA = 0x801D01A0;
    Dispatcher.Call(c, m, 0x801C61AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        c.V0 = 2;
        goto _L_0x801D01BC;
    }
    c.V0 = 2;
_L_0x801D01B0:
    _m.WriteU16(c.S1 + 0x2E, (ushort)0);
    _m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0428;
// A negative +0xC first sets +0x56 to 7. Any value of -0xFFF or above then sets 8, so -0x800 ends
// at 8 and -0x2000 stays at 7.
_L_0x801D01BC:
    c.V0 = _m.ReadU32(c.S1 + 0xC);
    if ((int)c.V0 >= 0)
    {
        c.V0 = (uint)((int)c.V0 < -0xFFF ? 1 : 0);
    }
    else {
        c.V0 = (uint)((int)c.V0 < -0xFFF ? 1 : 0);
        c.V0 = 7;
        _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        c.V0 = _m.ReadU32(c.S1 + 0xC);
        c.V0 = (uint)((int)c.V0 < -0xFFF ? 1 : 0);
    }
    if ((int)c.V0 != 0)
    {
        c.V0 = 8;
    }
    else {
        c.V0 = 8;
        // Sound 0x66A plays only the first time +0x56 is set to 8 after the start above, because
        // the byte at +0x84 then latches to 1.
        c.V1 = _m.ReadU8(c.S1 + 0x84);
        if ((int)c.V1 != 0)
        {
            _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        }
        else {
            _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            c.A0 = 0x66A;
            c.RA = 0x801D01FC;
            TE2_PlaySfxPositional(c, m);
            c.V0 = 1;
            _m.WriteU8(c.S1 + 0x84, (byte)c.V0);
        }
    }
    // A +0xC of 0x1001 or more sets +0x56 to 9, so 0x2000 passes through 8 and ends at 9.
    c.V0 = _m.ReadU32(c.S1 + 0xC);
    c.V0 = (uint)((int)c.V0 < 0x1001 ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        c.V0 = 9;
        goto _L_0x801D0428;
    }
    c.V0 = 9;
    _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
    goto _L_0x801D0428;
// Step handler: spawns up to six entities in a loop, then one more entity, and resets this
// entity's flag word at +0x34 and several other fields.
_L_0x801D0220:
    c.S3 = 0;
    c.S4 = 0x80080000;
    c.S4 = c.S4 - 0x2CF8;
    c.S2 = 0;
    // S3 counts 0 to 5 and S2 steps through 8-byte entries at 0x80181C5C. The runtime is polled at
    // the top of each pass.
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = c.S4 + 0x1780;
        c.RA = 0x801D023C;
        TE2_AllocEntity(c, m);
        c.S0 = c.V0;
        // A failed TE2_AllocEntity skips only this pass. The counter still advances, so fewer than
        // six entities can appear.
        if (c.S0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801D0250;
            TE2_DestroyEntity(c, m);
            c.A0 = 0x1F;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801D0260;
            TE2_MakeEntityFromId(c, m);
            // Each new entity gets type 0x1F, bits 0xC0000000 ORed into +0x34, the value S3 + 0xA
            // in +0x56 (0xA to 0xF), the parent's facing, and step 9.
            c.V0 = _m.ReadU32(c.S0 + 0x34);
            c.V1 = 0xC0000000;
            c.V0 = c.V0 | c.V1;
            _m.WriteU32(c.S0 + 0x34, c.V0);
            c.V1 = _m.ReadU16(c.S1 + 0x14);
            c.V0 = c.S3 + 0xA;
            _m.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            _m.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V0 = _m.ReadU16(c.S1 + 0x14);
            // The entry's first word goes to +0x8, negated when the parent's facing is zero; the
            // second word, at +0x4 in the entry, goes to +0xC. Pass 2 reads offsets 0x1C6C and
            // 0x1C70.
            if ((int)c.V0 != 0)
            {
                c.At = 0x80180000;
                c.At = c.At + c.S2;
                c.V0 = _m.ReadU32(c.At + 0x1C5C);
                _m.WriteU32(c.S0 + 0x8, c.V0);
            }
            else {
                c.At = 0x80180000;
                c.At = c.At + c.S2;
                c.V0 = _m.ReadU32(c.At + 0x1C5C);
                c.V0 = 0 - c.V0;
                _m.WriteU32(c.S0 + 0x8, c.V0);
            }
            c.At = 0x80180000;
            c.At = c.At + c.S2;
            c.V1 = _m.ReadU32(c.At + 0x1C60);
            c.V0 = 9;
            _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            _m.WriteU32(c.S0 + 0xC, c.V1);
        }
        c.S3 = c.S3 + 1;
        c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
        if ((int)c.V0 == 0)
        {
            break;
        }
        c.S2 = c.S2 + 8;
    }
    c.S2 = c.S2 + 8;
    // S0 still holds the sixth pass's allocation, so bit 4 of +0x19 is set only on that entity,
    // and not at all if its allocation failed.
    if (c.S0 != 0)
    {
        c.V0 = _m.ReadU8(c.S0 + 0x19);
        c.V0 = c.V0 | 4;
        _m.WriteU8(c.S0 + 0x19, (byte)c.V0);
    }
    c.A0 = 0x80080000;
    c.A0 = c.A0 - 0x2CF8;
    c.A1 = c.A0 + 0x1780;
    c.RA = 0x801D030C;
    TE2_AllocEntity(c, m);
    // On success the extra entity is destroyed, recreated as type 2 from this one, and given 1 at
    // +0x30. The writes after it run either way.
    c.S0 = c.V0;
    if (c.S0 == 0)
    {
        c.V0 = 0x8000000;
    }
    else {
        c.V0 = 0x8000000;
        c.A0 = c.S0;
        c.RA = 0x801D0320;
        TE2_DestroyEntity(c, m);
        c.A0 = 2;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801D0330;
        TE2_CreateEntityFromEntity(c, m);
        c.V0 = 1;
        _m.WriteU16(c.S0 + 0x30, (ushort)c.V0);
        c.V0 = 0x8000000;
    }
    // Replaces the whole flag word at +0x34 with 0x8000000 and sets the other listed fields. +0x28
    // receives the address 0x801D068C.
    _m.WriteU32(c.S1 + 0x34, c.V0);
    c.V0 = 0x10;
    _m.WriteU16(c.S1 + 0x7C, (ushort)c.V0);
    c.V0 = 0x7FFF;
    _m.WriteU16(c.S1 + 0x3E, (ushort)c.V0);
    c.V0 = 0x21;
    _m.WriteU16(c.S1 + 0x26, (ushort)c.V0);
    c.V0 = 0x801D0000;
    c.V0 = c.V0 + 0x68C;
    _m.WriteU32(c.S1 + 0x8, 0);
    _m.WriteU8(c.S1 + 0x19, (byte)0);
    _m.WriteU16(c.S1 + 0x2C, (ushort)0);
    _m.WriteU32(c.S1 + 0x28, c.V0);
    goto _L_0x801D0428;
// Step handler: calls func_801C610C, then adds 0x100 to +0x1E and 0x4000 to +0xC.
_L_0x801D0374:
    c.RA = 0x801D037C;
    func_801C610C(c, m);
    c.V0 = _m.ReadU16(c.S1 + 0x1E);
    c.V1 = _m.ReadU32(c.S1 + 0xC);
    c.V0 = c.V0 + 0x100;
    c.V1 = c.V1 + 0x4000;
    _m.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
    _m.WriteU32(c.S1 + 0xC, c.V1);
    goto _L_0x801D0428;
// Same once-per-press +0x56 adjustment as the handler above, reading the halfword at 0x80096F40
// and using S1 as the entity, with +0x30 and +0x2E as latches.
_L_0x801D0398:
    c.V0 = 0x80090000;
    c.V0 = _m.ReadU16(c.V0 + 0x6F40);
    c.V0 = c.V0 & 0x80;
    if ((int)c.V0 != 0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x30);
        if ((int)c.V0 != 0)
        {
            goto _L_0x801D0428;
        }
        c.V0 = _m.ReadU16(c.S1 + 0x56);
        c.V1 = _m.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | 1;
        _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
        _m.WriteU16(c.S1 + 0x30, (ushort)c.V1);
    }
    else {
        _m.WriteU16(c.S1 + 0x30, (ushort)0);
    }
    c.V0 = 0x80090000;
    c.V0 = _m.ReadU16(c.V0 + 0x6F40);
    c.V0 = c.V0 & 0x20;
    if ((int)c.V0 != 0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x2E);
        if ((int)c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.S1 + 0x56);
            c.V1 = _m.ReadU16(c.S1 + 0x2E);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 | 1;
            _m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
            _m.WriteU16(c.S1 + 0x2E, (ushort)c.V1);
        }
    }
    else {
        _m.WriteU16(c.S1 + 0x2E, (ushort)0);
    }
// Restores RA and S0 to S4 from SP+0x48 to SP+0x5C, then adds 0x60 to SP.
_L_0x801D0428:
    c.RA = _m.ReadU32(c.SP + 0x5C);
    c.S4 = _m.ReadU32(c.SP + 0x58);
    c.S3 = _m.ReadU32(c.SP + 0x54);
    c.S2 = _m.ReadU32(c.SP + 0x50);
    c.S1 = _m.ReadU32(c.SP + 0x4C);
    c.S0 = _m.ReadU32(c.SP + 0x48);
    c.SP = c.SP + 0x60;
    return;
// Step handler: initializes with 0x801809D0 and sets +0x56 to 0x10. When bit 0 of +0x30 is set, it
// also sets facing 1, +0x8 = 0x140, +0xC = 0xA0 and step 2; otherwise it goes to step 1.
_L_0x801D0718:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x9D0;
    c.RA = 0x801D0728;
    TE2_InitializeEntity(c, m);
    c.V0 = _m.ReadU16(c.S0 + 0x30);
    c.V1 = 0x10;
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        _m.WriteU16(c.S0 + 0x56, (ushort)c.V1);
    }
    else {
        _m.WriteU16(c.S0 + 0x56, (ushort)c.V1);
        c.V0 = 1;
        _m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
        c.V0 = 0x140;
        _m.WriteU32(c.S0 + 0x8, c.V0);
        c.V0 = 0xA0;
        _m.WriteU32(c.S0 + 0xC, c.V0);
        c.V0 = 2;
        _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
        goto _L_0x801D0A08;
    }
    c.V0 = 1;
    _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0A08;
// Step handler: animates with 0x80181CC4 and updates facing. It moves to step 3 only when the
// signed distance is below 0x60 and func_801C6094 returns below 0x40.
_L_0x801D076C:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1CC4;
    c.A1 = c.S0;
    c.RA = 0x801D077C;
    TE2_AnimateEntity(c, m);
    c.RA = 0x801D0784;
    TE2_UpdateFacingDirection(c, m);
    c.RA = 0x801D078C;
    TE2_GetDistanceToPlayerX(c, m);
    c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        goto _L_0x801D0A08;
    }
    c.RA = 0x801D07A0;
    func_801C6094(c, m);
    c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        c.V0 = 3;
        goto _L_0x801D0A08;
    }
    c.V0 = 3;
    _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0A08;
// Clears +0x24 and calls func_801C610C. The step is not changed here.
_L_0x801D07B4:
    _m.WriteU16(c.S0 + 0x24, (ushort)0);
    c.RA = 0x801D07BC;
    func_801C610C(c, m);
    goto _L_0x801D0A08;
// Chooses an index from 0 to 4 for the tables at 0x80181C9C and 0x80181CB0. A nonzero halfword at
// +0x44 below 4 forces index 2; zero or 4 and above lets the random and distance rules decide.
_L_0x801D07C4:
    c.RA = 0x801D07CC;
    TE2_UpdateFacingDirection(c, m);
    c.V0 = _m.ReadU16(c.S0 + 0x44);
    if ((int)c.V0 == 0)
    {
        c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
        goto _L_0x801D07EC;
    }
    c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        goto _L_0x801D07EC;
    }
_L_0x801D07E4:
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    c.A0 = 2;
    goto _L_0x801D0890;
// S1 takes a random 0 to 7. The distance is compared unsigned, so anything at 0x80 or beyond goes
// to index 4.
_L_0x801D07EC:
    c.RA = 0x801D07F4;
    Random_te2(c, m);
    c.S1 = c.V0 & 7;
    c.RA = 0x801D07FC;
    TE2_GetDistanceToPlayerX(c, m);
    c.A1 = c.V0;
    c.V0 = (uint)(c.A1 < 0x50 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        c.V1 = c.S1 & 0xFF;
    }
    else {
        // Below 0x50: random 0 or 1 gives index 3, 2 gives 2, 3 gives 1, and 4 to 7 give 0.
        c.V1 = c.S1 & 0xFF;
        c.V0 = 2;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
            goto _L_0x801D07E4;
        }
        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        if ((int)c.V0 != 0)
        {
            c.V0 = 3;
        }
        else {
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.A0 = 1;
                goto _L_0x801D0890;
            }
            c.A0 = 1;
            c.A0 = 0;
            goto _L_0x801D0890;
        }
        if ((int)c.V1 < 0)
        {
            c.A0 = 0;
            goto _L_0x801D0890;
        }
        c.A0 = 0;
        c.A0 = 3;
        goto _L_0x801D0890;
    }
    c.V0 = (uint)(c.A1 < 0x80 ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        c.V0 = 1;
    }
    else {
        // From 0x50 up to 0x7F: random 0 gives 3, 1 gives 2, and 2 gives 0.
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto _L_0x801D07E4;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if ((int)c.V0 != 0)
        {
            if ((int)c.V1 == 0)
            {
                c.A0 = 3;
                goto _L_0x801D0890;
            }
            c.A0 = 3;
        }
        else {
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.A0 = 0;
                goto _L_0x801D0890;
            }
            c.A0 = 0;
        }
        // For random 3 to 7 in that band, the index is 1 when +0x14 equals the halfword at
        // 0x80072E9C and 0 when they differ.
        c.V0 = _m.ReadU16(c.S0 + 0x14);
        c.V1 = 0x80070000;
        c.V1 = _m.ReadU16(c.V1 + 0x2E9C);
        c.V0 = c.V0 ^ c.V1;
        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
        c.A0 = c.V0;
        goto _L_0x801D0890;
    }
    c.A0 = 4;
// The chosen index times 4 selects a word from each table. The 0x80181C9C word is stored in +0x8
// unchanged when facing is zero and negated when it is nonzero; the 0x80181CB0 word goes to +0xC.
_L_0x801D0890:
    c.V0 = c.A0 << 2;
    c.V1 = _m.ReadU16(c.S0 + 0x14);
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.A1 = _m.ReadU32(c.At + 0x1C9C);
    if ((int)c.V1 == 0)
    {
        c.V0 = 0 - c.A1;
    }
    else {
        c.V0 = 0 - c.A1;
        _m.WriteU32(c.S0 + 0x8, c.V0);
        goto _L_0x801D08B8;
    }
    _m.WriteU32(c.S0 + 0x8, c.A1);
_L_0x801D08B8:
    c.V1 = c.A0 & 0xFF;
    c.V0 = c.V1 << 2;
    c.At = 0x80180000;
    c.At = c.At + c.V0;
    c.V0 = _m.ReadU32(c.At + 0x1CB0);
    _m.WriteU32(c.S0 + 0xC, c.V0);
    c.V0 = 1;
    if (c.V1 == c.V0)
    {
        c.A0 = 0x6B3;
    }
    else {
        c.A0 = 0x6B3;
        if ((int)c.V1 == 0)
        {
            c.A0 = 0x6B4;
        }
        else {
            c.A0 = 0x6B4;
            c.V0 = 2;
            if (c.V1 != c.V0)
            {
                goto _L_0x801D0908;
            }
        }
    }
    c.RA = 0x801D0908;
    TE2_PlaySfxPositional(c, m);
_L_0x801D0908:
    c.V0 = _m.ReadU16(c.S0 + 0x2C);
    c.V0 = c.V0 + 1;
    _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    goto _L_0x801D0A08;
// Adding 0x3FFF and testing unsigned below 0x7FFF accepts +0xC from -0x3FFF to 0x3FFF. Those
// values set +0x56 to 0x13; larger values set 0x12, and smaller ones set 0x14, so 0x5000 gives
// 0x12.
_L_0x801D091C:
    c.V1 = _m.ReadU32(c.S0 + 0xC);
    c.V0 = c.V1 + 0x3FFF;
    c.V0 = (uint)(c.V0 < 0x7FFF ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        c.A0 = 0x13;
    }
    else if ((int)c.V1 >= 0)
    {
        c.A0 = 0x12;
    }
    else {
        c.A0 = 0x12;
        c.A0 = 0x14;
    }
    _m.WriteU16(c.S0 + 0x56, (ushort)c.A0);
    // Sets step 3 when bit 0 of the 0x801C61AC result for 0x80181CD0 is set. The collision checks
    // below run on every frame of this step.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1CD0;
    c.RA = 0x801D095C;
    Dispatcher.Call(c, m, 0x801C61AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        c.V0 = 3;
    }
    else {
        c.V0 = 3;
        _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
    }
    // Vertical collision uses the table at 0x80181CE0 with a count of 3, then the other check uses
    // 0x80181CEC with a count of 2.
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1CE0;
    c.A1 = 3;
    c.RA = 0x801D097C;
    TE2_CheckFieldCollisionY(c, m);
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1CEC;
    c.A1 = 2;
    c.RA = 0x801D098C;
    TE2_CheckFieldCollision(c, m);
// Restores RA, S1 and S0 from SP+0x20, SP+0x1C and SP+0x18, then adds 0x28 to SP.
_L_0x801D0A08:
    c.RA = _m.ReadU32(c.SP + 0x20);
    c.S1 = _m.ReadU32(c.SP + 0x1C);
    c.S0 = _m.ReadU32(c.SP + 0x18);
    c.SP = c.SP + 0x28;
    return;
// Step handler: initializes with 0x801809E8 and creates type 0x23 into the block at S1+0xBC. It
// clears +0x3C, +0x84, the byte at +0x81 and the word at +0x60, sets facing, and hands off to
// func_801D15D4.
_L_0x801D0A1C:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x9E8;
    c.RA = 0x801D0A2C;
    TE2_InitializeEntity(c, m);
    c.A0 = 0x23;
    c.A1 = c.S1;
    c.A2 = c.S1 + 0xBC;
    c.RA = 0x801D0A3C;
    TE2_CreateEntityFromEntity(c, m);
    _m.WriteU16(c.S1 + 0x3C, (ushort)0);
    _m.WriteU16(c.S1 + 0x84, (ushort)0);
    _m.WriteU8(c.S1 + 0x81, (byte)0);
    c.RA = 0x801D0A4C;
    TE2_GetSideToPlayer(c, m);
    c.V0 = c.V0 & 1;
    c.V0 = c.V0 ^ 1;
    _m.WriteU16(c.S1 + 0x14, (ushort)c.V0);
    _m.WriteU32(c.S1 + 0x60, 0);
    func_801D15D4(c, m);
    return;
// Waits on bit 0 of the 0x801C61AC result for 0x80181D28. Until it is set, control passes to
// func_801D15D4 with A0 = 4.
_L_0x801D0A60:
    c.A0 = 0x80180000;
    c.A0 = c.A0 + 0x1D28;
    c.RA = 0x801D0A70;
    Dispatcher.Call(c, m, 0x801C61AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 == 0)
    {
        c.A0 = 4;
        func_801D15D4(c, m);
        return;
    }
    c.A0 = 4;
    c.V0 = _m.ReadU16(c.S1 + 0x2C);
    c.V0 = c.V0 + 1;
    _m.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
    // Once the bit is set, the step advances and the function stored at 0x8003C6B4 is called with
    // A0 = 4 and A1 = 1. A sign-extended result of -1 hands off to func_801D1560.
    c.V0 = 0x80040000;
    c.V0 = _m.ReadU32(c.V0 - 0x394C);
    c.A1 = 1;
    c.RA = 0x801D0AA0;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 0xFFFFFFFF;
    if (c.A0 == c.V0)
    {
        c.V0 = c.A0 << 1;
        func_801D1560(c, m);
        return;
    }
    // The index is multiplied by 52 with shifts and adds: 2a, 3a, 12a, 13a, then 52a. Index 2
    // gives 104, so the block is at 0x80086A9C + 0x68 = 0x80086B04.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 0x80080000;
    c.V1 = c.V1 + 0x6A9C;
    c.A2 = c.V0 + c.V1;
    // Stores the index at +0x64 and the block address at +0x7C, which the next step reads back,
    // and ORs 0x800000 into +0x34.
    c.V0 = _m.ReadU32(c.S1 + 0x34);
    c.V1 = 0x800000;
    _m.WriteU32(c.S1 + 0x64, c.A0);
    _m.WriteU32(c.S1 + 0x7C, c.A2);
    c.V0 = c.V0 | c.V1;
    _m.WriteU32(c.S1 + 0x34, c.V0);
    // Fills the block: byte fields get 0x80, 0xA0, 0xA8 or 0x42, and +0x1A and +0xE get 0x12 and
    // 0x20C. +0x26 gets entity +0x24 plus 2, and bits 6 are ORed into +0x32.
    c.V0 = 0x12;
    _m.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
    c.V0 = 0x20C;
    _m.WriteU16(c.A2 + 0xE, (ushort)c.V0);
    c.V0 = 0x80;
    c.V1 = 0xA0;
    _m.WriteU8(c.A2 + 0x18, (byte)c.V1);
    _m.WriteU8(c.A2 + 0x30, (byte)c.V1);
    c.V1 = 0xA8;
    _m.WriteU8(c.A2 + 0xC, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x24, (byte)c.V0);
    _m.WriteU8(c.A2 + 0xD, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x19, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x6, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x5, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x4, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x12, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x11, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x10, (byte)c.V0);
    c.V0 = 0x42;
    _m.WriteU8(c.A2 + 0x25, (byte)c.V1);
    _m.WriteU8(c.A2 + 0x31, (byte)c.V1);
    _m.WriteU8(c.A2 + 0x1E, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x1D, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x1C, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x2A, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x29, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x28, (byte)c.V0);
    c.V0 = _m.ReadU16(c.S1 + 0x24);
    c.V1 = _m.ReadU16(c.A2 + 0x32);
    c.V0 = c.V0 + 2;
    c.V1 = c.V1 | 6;
    _m.WriteU16(c.A2 + 0x26, (ushort)c.V0);
    _m.WriteU16(c.A2 + 0x32, (ushort)c.V1);
    // X + 1 goes to the four halfwords at +0x8, +0x14, +0x20 and +0x2C. Y + 0x14 goes to +0xA and
    // +0x16, and Y + 0x16 goes to +0x22 and +0x2E.
    c.V0 = _m.ReadU16(c.S1 + 0x2);
    c.V0 = c.V0 + 1;
    _m.WriteU16(c.A2 + 0x8, (ushort)c.V0);
    _m.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
    _m.WriteU16(c.A2 + 0x20, (ushort)c.V0);
    _m.WriteU16(c.A2 + 0x14, (ushort)c.V0);
    c.V0 = _m.ReadU16(c.S1 + 0x6);
    c.V0 = c.V0 + 0x14;
    _m.WriteU16(c.A2 + 0xA, (ushort)c.V0);
    c.V0 = _m.ReadU16(c.S1 + 0x6);
    c.V0 = c.V0 + 0x16;
    _m.WriteU16(c.A2 + 0x22, (ushort)c.V0);
    c.V0 = _m.ReadU16(c.A2 + 0xA);
    c.V1 = _m.ReadU16(c.A2 + 0x22);
    _m.WriteU16(c.A2 + 0x16, (ushort)c.V0);
    _m.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
    func_801D15D4(c, m);
    return;
// Step handler: when bit 0 of the word at 0x8003C854 is set, it only hands off to func_801D15D4.
// Otherwise the byte counter at +0x80 drives changes to the block stored at +0x7C.
_L_0x801D0BC0:
    c.V0 = 0x80040000;
    c.V0 = _m.ReadU32(c.V0 - 0x37AC);
    c.V0 = c.V0 & 1;
    if ((int)c.V0 != 0)
    {
        c.V0 = 0x10;
        func_801D15D4(c, m);
        return;
    }
    c.V0 = 0x10;
    c.V1 = _m.ReadU8(c.S1 + 0x80);
    c.A2 = _m.ReadU32(c.S1 + 0x7C);
    // At a count of exactly 0x10, the block's +0x8 moves 8 against the facing direction: minus 8
    // when facing is nonzero, plus 8 when it is zero.
    if (c.V1 == c.V0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x14);
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V0 = c.V0 - 8;
        }
        else {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V0 = c.V0 + 8;
        }
        _m.WriteU16(c.A2 + 0x8, (ushort)c.V0);
    }
    // Below 0x10, +0x8 and +0x14 move one step apart each frame in opposite directions, and their
    // values are copied to +0x20 and +0x2C.
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = (uint)(c.V0 < 0x10 ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x14);
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V1 = _m.ReadU16(c.A2 + 0x14);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 - 1;
        }
        else {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V1 = _m.ReadU16(c.A2 + 0x14);
            c.V0 = c.V0 - 1;
            c.V1 = c.V1 + 1;
        }
        _m.WriteU16(c.A2 + 0x8, (ushort)c.V0);
        _m.WriteU16(c.A2 + 0x14, (ushort)c.V1);
        c.V0 = _m.ReadU16(c.A2 + 0x8);
        c.V1 = _m.ReadU16(c.A2 + 0x14);
        _m.WriteU16(c.A2 + 0x20, (ushort)c.V0);
        _m.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
    }
    else {
        // From 0x10 on, +0x16 drops by one each frame and, from 0x20 on, +0xA does as well. From
        // 0x36, +0x16 is raised back by one while +0xA drops again, so +0xA falls by 2 per frame.
        c.V0 = _m.ReadU16(c.A2 + 0x16);
        c.V0 = c.V0 - 1;
        _m.WriteU16(c.A2 + 0x16, (ushort)c.V0);
        c.V0 = _m.ReadU8(c.S1 + 0x80);
        c.V0 = (uint)(c.V0 < 0x20 ? 1 : 0);
        if ((int)c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.A2 + 0xA);
            c.V0 = c.V0 - 1;
            _m.WriteU16(c.A2 + 0xA, (ushort)c.V0);
        }
        c.V0 = _m.ReadU8(c.S1 + 0x80);
        c.V0 = (uint)(c.V0 < 0x36 ? 1 : 0);
        if ((int)c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.A2 + 0x16);
            c.V1 = _m.ReadU16(c.A2 + 0xA);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 - 1;
            _m.WriteU16(c.A2 + 0x16, (ushort)c.V0);
            _m.WriteU16(c.A2 + 0xA, (ushort)c.V1);
        }
    }
    // From 0x3D on, +0x8 moves one toward the facing side.
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = (uint)(c.V0 < 0x3D ? 1 : 0);
    if ((int)c.V0 == 0)
    {
        c.V0 = _m.ReadU16(c.S1 + 0x14);
        if ((int)c.V0 != 0)
        {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V0 = c.V0 + 1;
        }
        else {
            c.V0 = _m.ReadU16(c.A2 + 0x8);
            c.V0 = c.V0 - 1;
        }
        _m.WriteU16(c.A2 + 0x8, (ushort)c.V0);
    }
    // After the increment, the six colour-like bytes get count × 2 + 4, kept to 8 bits, so a count
    // of 0x10 writes 0x24.
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = c.V0 + 1;
    _m.WriteU8(c.S1 + 0x80, (byte)c.V0);
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 + 4;
    _m.WriteU8(c.A2 + 0x1E, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x1D, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x1C, (byte)c.V0);
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = c.V0 << 1;
    c.V0 = c.V0 + 4;
    _m.WriteU8(c.A2 + 0x2A, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x29, (byte)c.V0);
    _m.WriteU8(c.A2 + 0x28, (byte)c.V0);
    // Below 0x3E the step continues through func_801D15D4. On the frame the counter reaches 0x3E
    // it resets to 0 and control moves to func_801D1378, with +0x2C left in V0.
    c.V0 = _m.ReadU8(c.S1 + 0x80);
    c.V0 = (uint)(c.V0 < 0x3E ? 1 : 0);
    if ((int)c.V0 != 0)
    {
        func_801D15D4(c, m);
        return;
    }
    c.V0 = _m.ReadU16(c.S1 + 0x2C);
    _m.WriteU8(c.S1 + 0x80, (byte)0);
    func_801D1378(c, m);
    return;
// Tests whether the word at 0x8003C854 is a multiple of 6. The high half of the product with
// 0xAAAAAAAB, shifted right by 2, is the quotient, and the quotient times 6 is compared with the
// word.
_L_0x801D0D80:
    c.V0 = 0xAAAA0000;
    c.A0 = 0x80040000;
    c.A0 = _m.ReadU32(c.A0 - 0x37AC);
    c.V0 = c.V0 | 0xAAAB;
    ulong product = (ulong)c.A0 * (ulong)c.V0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.V1 = c.HI;
    c.V1 = c.V1 >> 2;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 1;
    // For 19 the quotient is 3 and 18 ≠ 19, so control goes to func_801D15D4. For 18 the values
    // match, and control goes to 0x801D0DB0 through the dispatcher.
    if (c.A0 != c.V0)
    {
        c.V0 = 6;
        func_801D15D4(c, m);
        return;
    }
    c.V0 = 6;
    Dispatcher.Call(c, m, 0x801D0DB0);
}
}
