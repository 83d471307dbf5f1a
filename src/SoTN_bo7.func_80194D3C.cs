/*
 * Runs one frame of the entity whose pointer arrives in A0 and stays in S1. The halfword at +0x2C
 * selects a state and the halfword at +0x2E a sub-state. Each state can run BO7_AnimateEntity with
 * a table near 0x80180000, spawn children through BO7_AllocEntity and BO7_CreateEntityFromEntity,
 * set the signed words at +0x8 and +0xC, and pass a value in A0 to func_8019A6A0 or func_8019A6C0.
 * The S1 states end at a shared tail that clamps +0x2 and loads +0x10, +0x12, +0x46 and +0x47 from
 * tables. The state 8 jump table can also enter a second block that works on S2, fills linked
 * records, calls SetDrawEnv and shares the flag word at 0x80180848 with the S1 states.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using Exception = System.Exception;

namespace Recompiled;
using f32 = float;
using f16 = System.Half;
using f64 = double;
using s8 = sbyte;
using s16 = short;
using s32 = int;
using s64 = long;
using u8 = byte;
using u16 = ushort;
using u32 = uint;
using u64 = ulong;

public static partial class SoTN_bo7{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80194D3C(CpuContext c, IMemory m) {
        // Every load and store goes through this PSMemory view; the cast throws if m is another
        // IMemory type.
        PSMemory a = (PSMemory) m;
        u64 product;
        // Opens a 0x30-byte frame and saves RA and S0–S4 in it. The shared tail reloads them from
        // the same offsets.
        c.SP = c.SP - 0x30;
        a.WriteU32(c.SP + 0x1C, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 0x2C, c.RA);
        a.WriteU32(c.SP + 0x28, c.S4);
        a.WriteU32(c.SP + 0x24, c.S3);
        a.WriteU32(c.SP + 0x20, c.S2);
        a.WriteU32(c.SP + 0x18, c.S0);
        // If bit 0x100 of +0x34 is set and the state is not already 8, func_8019A6A0 is called
        // with 8. The state is then reread, so the dispatch sees any change that call made.
        c.V0 = a.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 == 0) { c.V0 = 8; goto L_80194D88; }
        c.V0 = 8;
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        if (c.V1 == c.V0) { c.V0 = 6; goto L_80194D90; }
        c.V0 = 6;
        c.A0 = 8;
        c.RA = 0x80194D88;
        func_8019A6A0(c, m);
    L_80194D88:
        c.V1 = a.ReadU16(c.S1 + 0x2C);
        c.V0 = 6;
    // A compare tree dispatches on the state: 0, 2, 3, 4, 5, 6, 8, 9, 10, 11 and 255 have
    // handlers. 1, 7 and other values go straight to the tail. A0 holds 3 after this point on
    // every path, and states 4 and 5 use it as that constant.
    L_80194D90:
        if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 7 ? 1u : 0u; goto L_80195548; }
        c.V0 = (int)c.V1 < 7 ? 1u : 0u;
        if (c.V0 == 0) { c.A0 = 3; goto L_80194DE4; }
        c.A0 = 3;
        if (c.V1 == c.A0) { c.V0 = (int)c.V1 < 4 ? 1u : 0u; goto L_80194E78; }
        c.V0 = (int)c.V1 < 4 ? 1u : 0u;
        if (c.V0 == 0) goto L_80194DCC;
        if (c.V1 == 0) { c.V0 = 2; goto L_80194E2C; }
        c.V0 = 2;
        if (c.V1 != c.V0) goto L_80195914;
        goto L_80194E48;
    L_80194DCC:
        c.V0 = 4;
        if (c.V1 == c.V0) { c.V0 = 5; goto L_80195434; }
        c.V0 = 5;
        if (c.V1 == c.V0) { c.V0 = 1; goto L_80195104; }
        c.V0 = 1;
        goto L_80195914;
    L_80194DE4:
        c.V0 = 10;
        if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 11 ? 1u : 0u; goto L_801952C0; }
        c.V0 = (int)c.V1 < 11 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = 8; goto L_80194E14; }
        c.V0 = 8;
        if (c.V1 == c.V0) { c.V0 = 9; goto L_80195680; }
        c.V0 = 9;
        if (c.V1 == c.V0) { c.V0 = 1; goto L_8019538C; }
        c.V0 = 1;
        goto L_80195914;
    L_80194E14:
        c.V0 = 11;
        if (c.V1 == c.V0) { c.V0 = 255; goto L_80195088; }
        c.V0 = 255;
        if (c.V1 != c.V0) goto L_80195914;
        goto L_80195870;
    // State 0 passes 0x80180460 to BO7_InitializeEntity, clears +0x3C and calls func_8019A6A0(2).
    // It then falls into the state 2 code in the same frame.
    L_80194E2C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x460;
        c.RA = 0x80194E3C;
        BO7_InitializeEntity(c, m);
        a.WriteU16(c.S1 + 0x3C, (ushort)(0x0 & 0xFFFF));
        c.A0 = 2;
        c.RA = 0x80194E48;
        func_8019A6A0(c, m);
    // State 2 animates with 0x801806FC until bit 0x2 of 0x80180848 is set. It then writes 3 to
    // +0x3C and calls func_8019A6A0(3).
    L_80194E48:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x6FC;
        c.A1 = c.S1;
        c.RA = 0x80194E58;
        BO7_AnimateEntity(c, m);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V0 = c.V0 & 0x2;
        if (c.V0 == 0) { c.V0 = 3; goto L_80195914; }
        c.V0 = 3;
        a.WriteU16(c.S1 + 0x3C, (ushort)(c.V0 & 0xFFFF));
        goto L_80195538;
    // State 3, sub-state 0, loads the countdown at +0x80 with 0x40 and moves to sub-state 1. The
    // timeout below therefore comes after 64 frames.
    L_80194E78:
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x40;
        if (c.V0 != 0) goto L_80194E98;
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
    L_80194E98:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x708;
        c.A1 = c.S1;
        c.RA = 0x80194EA8;
        BO7_AnimateEntity(c, m);
        // 0x783 goes to BO7_PlaySfxPositional only when the animation call returns zero.
        if (c.V0 != 0) goto L_80194EB8;
        c.A0 = 0x783;
        c.RA = 0x80194EB8;
        BO7_PlaySfxPositional(c, m);
    // The byte at +0x84 becomes 1 below a distance of 0x68 and 0 at 0x81 or more. Between those
    // values it keeps its old value, so a distance of 0x70 after a 1 leaves it at 1.
    L_80194EB8:
        c.RA = 0x80194EC0;
        BO7_GetDistanceToPlayerX(c, m);
        c.V0 = (int)c.V0 < 0x68 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = 1; goto L_80194ED0; }
        c.V0 = 1;
        a.WriteU8(c.S1 + 0x84, (byte)(c.V0 & 0xFF));
    L_80194ED0:
        c.RA = 0x80194ED8;
        BO7_GetDistanceToPlayerX(c, m);
        c.V0 = (int)c.V0 < 0x81 ? 1u : 0u;
        if (c.V0 != 0) goto L_80194EE8;
        a.WriteU8(c.S1 + 0x84, (byte)(0x0 & 0xFF));
    // Only at a distance of 0x31 or more is +0x14 set to the inverted low bit of
    // BO7_GetSideToPlayer.
    L_80194EE8:
        c.RA = 0x80194EF0;
        BO7_GetDistanceToPlayerX(c, m);
        c.V0 = (int)c.V0 < 0x31 ? 1u : 0u;
        if (c.V0 != 0) goto L_80194F10;
        c.RA = 0x80194F04;
        BO7_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 0x1;
        c.V0 = c.V0 ^ 1;
        a.WriteU16(c.S1 + 0x14, (ushort)(c.V0 & 0xFFFF));
    // +0x8 becomes 0xFFFF8000 when +0x14 equals +0x84, and 0x8000 otherwise.
    L_80194F10:
        c.RA = 0x80194F18;
        func_80199E14(c, m);
        c.V1 = a.ReadU16(c.S1 + 0x14);
        c.V0 = a.ReadU8(c.S1 + 0x84);
        if (c.V1 != c.V0) { c.V0 = 0x8000; goto L_80194F30; }
        c.V0 = 0x8000;
        c.V0 = 0xFFFF8000;
    L_80194F30:
        a.WriteU32(c.S1 + 0x8, c.V0);
        // Only the low 16 bits of the countdown are tested after the decrement, so a stored 1 ends
        // it and a stored 0 wraps to 0xFFFF.
        c.V0 = a.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        c.A0 = 0xA;
        if (c.V0 != 0) goto L_80195914;
        // On timeout, S2 is +0x2 plus the signed halfword at 0x8007308E. func_8019A6A0(0xA) is
        // called first, and the tests below can add calls with 9, 6, 4 or 5 after it.
        c.V0 = (u32)(short)a.ReadU16(c.S1 + 0x2);
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x308E);
        c.S2 = c.V0 + c.V1;
        c.RA = 0x80194F64;
        func_8019A6A0(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x14);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x33D8;
        // If +0x14 is nonzero, S2 is mirrored to 0x200 - S2, so 0x150 becomes 0xB0.
        if (c.V0 == 0) { c.V0 = 0x200; goto L_80194F74; }
        c.V0 = 0x200;
        c.S2 = c.V0 - c.S2;
    // S3 has the same form as +0x14 above, so comparing them checks whether the stored side still
    // matches. If S2 < 0xD0 and they match, 9 is passed.
    L_80194F74:
        c.RA = 0x80194F84;
        BO7_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 0x1;
        c.S3 = c.V0 ^ 1;
        c.V0 = (int)c.S2 < 0xD0 ? 1u : 0u;
        if (c.V0 == 0) goto L_80194FB0;
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 != c.S3) goto L_80194FB0;
        c.A0 = 9;
        c.RA = 0x80194FB0;
        func_8019A6A0(c, m);
    // If |S2| is 0x51 or more and +0x14 differs from S3, 9 is passed. A negative S2 is negated
    // first, so -0x60 is tested as 0x60.
    L_80194FB0:
        c.V0 = c.S2;
        if ((int)c.S2 >= 0) goto L_80194FC0;
        c.V0 = 0u - c.V0;
    L_80194FC0:
        c.V0 = (int)c.V0 < 0x51 ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = (int)c.S2 < 0x141 ? 1u : 0u; goto L_80194FE4; }
        c.V0 = (int)c.S2 < 0x141 ? 1u : 0u;
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 == c.S3) { c.V0 = (int)c.S2 < 0x141 ? 1u : 0u; goto L_80194FE4; }
        c.V0 = (int)c.S2 < 0x141 ? 1u : 0u;
        c.A0 = 9;
        c.RA = 0x80194FE0;
        func_8019A6A0(c, m);
        c.V0 = (int)c.S2 < 0x141 ? 1u : 0u;
    // When +0x14 matches S3, S2 >= 0x141 passes 6 and S2 >= 0x181 then passes 4. The calls run in
    // that order, so S2 = 0x190 gives 6 and then 4.
    L_80194FE4:
        if (c.V0 != 0) { c.V0 = (int)c.S2 < 0x181 ? 1u : 0u; goto L_80195008; }
        c.V0 = (int)c.S2 < 0x181 ? 1u : 0u;
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 != c.S3) { c.V0 = (int)c.S2 < 0x181 ? 1u : 0u; goto L_80195008; }
        c.V0 = (int)c.S2 < 0x181 ? 1u : 0u;
        c.A0 = 6;
        c.RA = 0x80195004;
        func_8019A6A0(c, m);
        c.V0 = (int)c.S2 < 0x181 ? 1u : 0u;
    L_80195008:
        if (c.V0 != 0) goto L_8019502C;
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 != c.S3) goto L_8019502C;
        c.A0 = 4;
        c.RA = 0x80195028;
        func_8019A6A0(c, m);
    // Bit 0x1 of 0x80072F2C on its own leads to func_8019A6A0(5). Without it, the call needs both
    // a signed halfword at 0x800733DE below 0xA0 and bit 0x1 of 0x80072F20.
    L_8019502C:
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0x2F2C);
        c.V0 = c.V0 & 0x1;
        if (c.V0 != 0) goto L_80195068;
        c.V0 = (u32)(short)a.ReadU16(c.S0 + 0x6);
        c.V0 = (int)c.V0 < 0xA0 ? 1u : 0u;
        if (c.V0 == 0) goto L_80195914;
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0x2F20);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) goto L_80195914;
    L_80195068:
        c.A0 = 5;
        c.RA = 0x80195074;
        func_8019A6A0(c, m);
        goto L_80195914;
    // State 11, sub-state 0, animates with 0x8018071C until the result is zero. It then sets +0x8
    // to 0xFFFA0000 if +0x14 is nonzero or to 0x60000 if it is zero, sets +0x80 to 0x40 and
    // advances.
    L_80195088:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 == 0) goto L_8019509C;
        if (c.V1 != c.V0) goto L_80195914;
        goto L_801950DC;
    L_8019509C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x71C;
        c.A1 = c.S1;
        c.RA = 0x801950AC;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0) { c.V0 = 0xFFFA0000; goto L_801950C8; }
        c.V0 = 0xFFFA0000;
        c.V0 = 0x60000;
    L_801950C8:
        a.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x40;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V1 & 0xFFFF));
        goto L_80195840;
    // Sub-state 1 subtracts +0x8 shifted right arithmetically by 6 on each frame. For example,
    // 0x60000 loses 0x1800 and becomes 0x5E800, and a negative value moves toward zero.
    // func_8019A6A0(3) is called when the countdown ends.
    L_801950DC:
        c.RA = 0x801950E4;
        func_80199E14(c, m);
        c.V0 = a.ReadU32(c.S1 + 0x8);
        c.V1 = a.ReadU16(c.S1 + 0x80);
        c.A0 = (u32)((int)c.V0 >> 6);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 - 1;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V1 & 0xFFFF));
        c.V1 = c.V1 << 16;
        a.WriteU32(c.S1 + 0x8, c.V0);
        if (c.V1 != 0) goto L_80195914;
        goto L_80195538;
    // State 5: sub-state 1 goes to L_80195164. Sub-state 0 shares state 4's code that animates and
    // then calls func_8019A6C0(1), but with the table at 0x80180754.
    L_80195104:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        if (c.V1 == c.V0) { c.V0 = (int)c.V1 < 2 ? 1u : 0u; goto L_80195164; }
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0) goto L_80195130;
        if (c.V1 != 0) goto L_80195914;
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x754;
        goto L_80195478;
    L_80195130:
        c.V0 = 2;
        if (c.V1 == c.V0) goto L_801951A4;
        if (c.V1 != c.A0) goto L_80195914;
        goto L_801952A0;
    // Sub-state 1 animates with 0x80180748. On a zero result it plays 0x782 and 0x7CF, sets +0x80
    // to 0x80 and calls func_8019A6C0(2).
    L_80195164:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x748;
        c.A1 = c.S1;
        c.RA = 0x80195174;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
        c.A0 = 0x782;
        c.RA = 0x80195184;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x7CF;
        c.RA = 0x8019518C;
        BO7_PlaySfxPositional(c, m);
        c.V0 = 0x80;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
        c.A0 = 2;
        c.RA = 0x8019519C;
        func_8019A6C0(c, m);
        goto L_80195914;
    // Spawning happens only when (+0x80 & 3) is 0. That includes the first frame, since 0x80 & 3 =
    // 0, so the 0x80 frames give 32 rounds.
    L_801951A4:
        c.V0 = a.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 & 0x3;
        if (c.V0 != 0) goto L_80195290;
        c.S3 = 0;
        c.S4 = 0x80080000;
        c.S4 = c.S4 - 0x6E28;
        c.S2 = 0;
    // Each round tries three children, S3 = 0, 1 and 2, from the range that starts at 0x80080000 -
    // 0x6E28 and spans 0x4680 bytes. A zero from BO7_AllocEntity skips only that child.
    L_801951C4:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.A1 = c.S4 + 0x4680;
        c.RA = 0x801951D4;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x1E;
        if (c.S0 == 0) goto L_80195278;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801951EC;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 == 0) goto L_80195220;
        // The halfword at 0x801806F0 + S2 (stride 4) is subtracted from the child's +0x2 when
        // +0x14 is nonzero, and added when it is zero. The halfword after it is added to +0x6.
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.At = 0x80180000;
        c.At = c.At + c.S2;
        c.V1 = a.ReadU16(c.At + 0x6F0);
        c.V0 = c.V0 - c.V1;
        goto L_80195230;
    L_80195220:
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.At = 0x80180000;
        c.At = c.At + c.S2;
        c.V1 = a.ReadU16(c.At + 0x6F0);
        c.V0 = c.V0 + c.V1;
    L_80195230:
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
        // Each child stores its loop index in +0x30, the parent's +0x24 plus one in +0x24, and the
        // parent's +0x14.
        c.V0 = a.ReadU16(c.S0 + 0x6);
        c.At = 0x80180000;
        c.At = c.At + c.S2;
        c.V1 = a.ReadU16(c.At + 0x6F2);
        a.WriteU16(c.S0 + 0x30, (ushort)(c.S3 & 0xFFFF));
        c.V0 = c.V0 + c.V1;
        a.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x14);
        a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
    L_80195278:
        c.S3 = c.S3 + 1;
        c.V0 = (int)c.S3 < 3 ? 1u : 0u;
        c.S2 = c.S2 + 4;
        if (c.V0 != 0) goto L_801951C4;
    // The countdown drops every frame, whether or not children were spawned. When it reaches zero
    // the sub-state advances.
    L_80195290:
        c.V0 = a.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L_80195914;
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        goto L_80195844;
    // Sub-state 3 animates with 0x80180760, then calls func_8019A6A0(3).
    L_801952A0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x760;
        c.A1 = c.S1;
        c.RA = 0x801952B0;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
        goto L_80195538;
    // State 10: a zero result from animating with 0x8018073C calls func_8019A6A0(3). The spawn
    // check below still runs in the same frame.
    L_801952C0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x73C;
        c.A1 = c.S1;
        c.RA = 0x801952D0;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_801952E0;
        c.A0 = 3;
        c.RA = 0x801952E0;
        func_8019A6A0(c, m);
    // A child is spawned only when the word at +0x50 equals 3. The code first plays 0x7C6 and
    // 0x782, then allocates from the range at 0x80080000 - 0x56A8 that spans 0x1780 bytes, with
    // type 0x1D.
    L_801952E0:
        c.V1 = a.ReadU32(c.S1 + 0x50);
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_80195914;
        c.A0 = 0x7C6;
        c.RA = 0x801952F8;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x782;
        c.RA = 0x80195300;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x56A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x80195310;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x1D;
        if (c.S0 == 0) goto L_80195914;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x80195328;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x14);
        a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        // The child copies +0x14 and moves +0x18 when +0x14 is nonzero, or -0x18 when it is zero.
        // It takes the byte at +0x85 into +0x30 and the parent's +0x24 plus one.
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 == 0) goto L_80195354;
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 + 0x18;
        goto L_8019535C;
    L_80195354:
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 - 0x18;
    L_8019535C:
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8(c.S1 + 0x85);
        a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        goto L_80195914;
    // State 9: sub-state 0 runs the 0x80180778 animation, 1 sets the motion values, 2 falls and 3
    // runs the last animation. Other values do nothing.
    L_8019538C:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        if (c.V1 == c.V0) { c.V0 = 0xFFFA0000; goto L_801953B4; }
        c.V0 = 0xFFFA0000;
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0) { c.V0 = 2; goto L_80195454; }
        c.V0 = 2;
        if (c.V1 == c.V0) { c.V0 = 3; goto L_801953E0; }
        c.V0 = 3;
        if (c.V1 != c.V0) goto L_80195914;
        goto L_80195520;
    // Sets +0xC to 0xFFFA0000, and +0x8 to 0x28000 if +0x14 is zero or 0xFFFD8000 if it is not. It
    // then moves on to sub-state 2 in the same frame.
    L_801953B4:
        c.V1 = a.ReadU16(c.S1 + 0x14);
        a.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = 0x20000;
        if (c.V1 == 0) goto L_801953C8;
        c.V0 = 0xFFFD0000;
    L_801953C8:
        c.V0 = c.V0 | 0x8000;
        a.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
    // Each frame adds 0x3800 to +0xC, so starting at 0xFFFA0000 it takes 28 frames to stop being
    // negative (0x60000 / 0x3800 ≈ 27.4). Only bit 0x1 of func_80194CE0(0x801806D8) is used.
    L_801953E0:
        c.RA = 0x801953E8;
        func_80199E14(c, m);
        c.V0 = a.ReadU32(c.S1 + 0xC);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x6D8;
        c.V0 = c.V0 + 0x3800;
        a.WriteU32(c.S1 + 0xC, c.V0);
        c.RA = 0x80195400;
        func_80194CE0(c, m);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) goto L_80195914;
        c.A0 = 0x63D;
        c.RA = 0x80195414;
        BO7_PlaySfxPositional(c, m);
        // When that bit is set, the code plays 0x63D, calls the pointer stored at 0x80040000 -
        // 0x3840 with A0 = 1 and advances to sub-state 3.
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3840);
        c.A0 = 1;
        c.RA = 0x80195428;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        goto L_80195844;
    // State 4 has the same shape as state 9, but sub-state 1 reverses the direction: +0x14 zero
    // gives 0xFFFD8000.
    L_80195434:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 == c.V0) { c.V0 = 0xFFFA0000; goto L_801954A0; }
        c.V0 = 0xFFFA0000;
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = 2; goto L_8019545C; }
        c.V0 = 2;
    L_80195454:
        if (c.V1 != 0) goto L_80195914;
        goto L_80195470;
    L_8019545C:
        if (c.V1 == c.V0) goto L_801954CC;
        if (c.V1 != c.A0) goto L_80195914;
        goto L_80195520;
    L_80195470:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x778;
    L_80195478:
        c.A1 = c.S1;
        c.RA = 0x80195488;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
        c.A0 = 1;
        c.RA = 0x80195498;
        func_8019A6C0(c, m);
        goto L_80195914;
    L_801954A0:
        c.V1 = a.ReadU16(c.S1 + 0x14);
        a.WriteU32(c.S1 + 0xC, c.V0);
        c.V0 = 0xFFFD0000;
        if (c.V1 == 0) goto L_801954B8;
        c.V0 = 0x20000;
    L_801954B8:
        c.V0 = c.V0 | 0x8000;
        a.WriteU32(c.S1 + 0x8, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
    L_801954CC:
        c.RA = 0x801954D4;
        func_80199E14(c, m);
        c.V0 = a.ReadU32(c.S1 + 0xC);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x6D8;
        c.V0 = c.V0 + 0x3800;
        a.WriteU32(c.S1 + 0xC, c.V0);
        c.RA = 0x801954EC;
        func_80194CE0(c, m);
        c.V0 = c.V0 & 0x1;
        if (c.V0 == 0) goto L_80195914;
        c.A0 = 0x63D;
        c.RA = 0x80195500;
        BO7_PlaySfxPositional(c, m);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3840);
        c.A0 = 1;
        c.RA = 0x80195514;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        goto L_80195844;
    // Sub-state 3 of states 4 and 9 animates with 0x80180788. L_80195538 is also reached from
    // states 2, 5 and 11 and calls func_8019A6A0(3).
    L_80195520:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x788;
        c.A1 = c.S1;
        c.RA = 0x80195530;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
    L_80195538:
        c.A0 = 3;
        c.RA = 0x80195540;
        func_8019A6A0(c, m);
        goto L_80195914;
    // State 6 sets +0x86 to 8. Each zero result from the 0x8018072C animation takes one off it,
    // and func_8019A6A0(3) is called after the eighth.
    L_80195548:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = 1;
        if (c.V1 == 0) goto L_80195564;
        if (c.V1 != c.V0) goto L_80195914;
        goto L_8019557C;
    L_80195564:
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V1 = 8;
        a.WriteU8(c.S1 + 0x86, (byte)(c.V1 & 0xFF));
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
    L_8019557C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x72C;
        c.A1 = c.S1;
        c.RA = 0x8019558C;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_801955B8;
        c.V0 = a.ReadU8(c.S1 + 0x86);
        c.V0 = c.V0 - 1;
        a.WriteU8(c.S1 + 0x86, (byte)(c.V0 & 0xFF));
        c.V0 = c.V0 & 0xFF;
        if (c.V0 != 0) goto L_801955B8;
        c.A0 = 3;
        c.RA = 0x801955B8;
        func_8019A6A0(c, m);
    // As in state 10, but the check value is 5. A failed allocation skips only the child setup.
    L_801955B8:
        c.V1 = a.ReadU32(c.S1 + 0x50);
        c.V0 = 5;
        if (c.V1 != c.V0) goto L_80195914;
        c.A0 = 0x7C6;
        c.RA = 0x801955D0;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x782;
        c.RA = 0x801955D8;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x56A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x801955E8;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x1D;
        if (c.S0 == 0) goto L_80195644;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x80195600;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x14);
        a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 == 0) goto L_8019562C;
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 + 0x18;
        goto L_80195634;
    L_8019562C:
        c.V0 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 - 0x18;
    L_80195634:
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8(c.S1 + 0x85);
        a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
    // +0x85 steps 0, 1, 2 and then wraps to 0 each time +0x50 is 5, whether or not a child was
    // made.
    L_80195644:
        c.V0 = a.ReadU8(c.S1 + 0x85);
        c.V0 = c.V0 + 1;
        a.WriteU8(c.S1 + 0x85, (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU8(c.S1 + 0x85);
        c.V0 = c.V0 < 3 ? 1u : 0u;
        if (c.V0 != 0) goto L_80195914;
        a.WriteU8(c.S1 + 0x85, (byte)(0x0 & 0xFF));
        goto L_80195914;
    // State 8: an unsigned test sends sub-states 5 and up to the tail. Sub-states 0–4 index
    // four-byte addresses at 0x80192E44.
    L_80195680:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V1 < 5 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = c.V1 << 2; goto L_80195914; }
        c.V0 = c.V1 << 2;
        c.At = 0x80190000;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 0x2E44);
        // An address without a matching label goes to Dispatcher.Call, and the method returns
        // without running the tail.
        switch (c.V0) {
            case 0x801956AC: goto L_801956AC;
            case 0x801956DC: goto L_801956DC;
            case 0x8019579C: goto L_8019579C;
            case 0x8019584C: goto L_8019584C;
            case 0x80195914: goto L_80195914;
            case 0x80195C9C: goto L_80195C9C;
            case 0x80195EC4: goto L_80195EC4;
            case 0x80195F68: goto L_80195F68;
            case 0x80196034: goto L_80196034;
            case 0x80196080: goto L_80196080;
            case 0x801960D8: goto L_801960D8;
            case 0x801960F8: goto L_801960F8;
            case 0x80196188: goto L_80196188;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }
    // Sub-state 0 clears +0x3C, sets bit 0x4 of 0x80180848, plays 0x780 and falls into sub-state
    // 1.
    L_801956AC:
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        a.WriteU16(c.S1 + 0x3C, (ushort)(0x0 & 0xFFFF));
        c.V0 = c.V0 | 0x4;
        c.At = 0x80180000;
        a.WriteU32(c.At + 0x848, c.V0);
        c.A0 = 0x780;
        c.RA = 0x801956CC;
        BO7_PlaySfxPositional(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
    // A spawn is tried when the low three bits of the counter at 0x80040000 - 0x3668 are zero.
    // 0x655 is played even if the allocation fails.
    L_801956DC:
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x7;
        if (c.V0 != 0) goto L_8019576C;
        c.A0 = 0x655;
        c.RA = 0x801956FC;
        BO7_PlaySfxPositional(c, m);
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x3F28;
        c.A1 = c.A0 + 0x2F00;
        c.RA = 0x8019570C;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x20;
        if (c.S0 == 0) goto L_8019576C;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x80195724;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = 1;
        a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        // Random jitter adds (r & 0x3F) - 0x20 to +0x2, giving -32 to +31, and (r & 0x1F) - 0xC to
        // +0x6, giving -12 to +19.
        c.RA = 0x80195740;
        Random_bo7(c, m);
        c.V1 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 & 0x3F;
        c.V1 = c.V1 - 0x20;
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFF));
        c.RA = 0x80195758;
        Random_bo7(c, m);
        c.V1 = a.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 & 0x1F;
        c.V1 = c.V1 - 0xC;
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 + 0x6, (ushort)(c.V1 & 0xFFFF));
    // When the 0x8018076C animation ends, the code plays 0x7C5, sets +0x80 to 0x50 and advances.
    L_8019576C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x76C;
        c.A1 = c.S1;
        c.RA = 0x8019577C;
        BO7_AnimateEntity(c, m);
        if (c.V0 != 0) goto L_80195914;
        c.A0 = 0x7C5;
        c.RA = 0x8019578C;
        BO7_PlaySfxPositional(c, m);
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        c.V1 = 0x50;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V1 & 0xFFFF));
        goto L_80195840;
    L_8019579C:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x3F28;
        c.A1 = c.A0 + 0x2F00;
        c.RA = 0x801957AC;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x20;
        if (c.S0 == 0) goto L_8019582C;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801957C4;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = 2;
        a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 0x24);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801957E0;
        Random_bo7(c, m);
        c.V1 = a.ReadU16(c.S0 + 0x2);
        c.V0 = c.V0 & 0x3F;
        c.V1 = c.V1 - 0x20;
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V1 & 0xFFFF));
        // After the jitter, +0x2 moves -0xC when the parent's +0x14 is nonzero and +0xC when it is
        // zero. +0x6 gains 0x18.
        c.V0 = a.ReadU16(c.S1 + 0x14);
        if (c.V0 != 0) { c.V0 = c.V1 - 0xC; goto L_80195818; }
        c.V0 = c.V1 + 0xC;
    L_80195818:
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S0 + 0x6);
        c.V0 = c.V0 + 0x18;
        a.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
    // When the countdown ends, +0x56 is cleared before advancing. The tail uses +0x56 as its table
    // index.
    L_8019582C:
        c.V0 = a.ReadU16(c.S1 + 0x80);
        c.V0 = c.V0 - 1;
        a.WriteU16(c.S1 + 0x80, (ushort)(c.V0 & 0xFFFF));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L_80195914;
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        a.WriteU16(c.S1 + 0x56, (ushort)(0x0 & 0xFFFF));
    // Callers load +0x2E into V0. L_80195840 adds one; L_80195844 stores a value that is already
    // incremented.
    L_80195840:
        c.V0 = c.V0 + 1;
    L_80195844:
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V0 & 0xFFFF));
        goto L_80195914;
    L_8019584C:
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 0x8;
        c.At = 0x80180000;
        a.WriteU32(c.At + 0x848, c.V0);
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1 & 0xFFFF));
        goto L_80195914;
    // State 255: FntPrint gets the format at 0x80192E34 and the signed +0x56. A 0-to-1 change of
    // bit 0x80 at 0x80097498 adds one to +0x56, with +0x30 as a latch so a held bit adds once.
    L_80195870:
        c.A1 = (u32)(short)a.ReadU16(c.S1 + 0x56);
        c.A0 = 0x80190000;
        c.A0 = c.A0 + 0x2E34;
        c.RA = 0x80195884;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80090000;
        c.V0 = a.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x80;
        if (c.V0 == 0) goto L_801958C8;
        c.V0 = a.ReadU16(c.S1 + 0x30);
        if (c.V0 != 0) goto L_80195914;
        c.V0 = a.ReadU16(c.S1 + 0x56);
        c.V1 = a.ReadU16(c.S1 + 0x30);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | 0x1;
        a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S1 + 0x30, (ushort)(c.V1 & 0xFFFF));
        goto L_801958CC;
    L_801958C8:
        a.WriteU16(c.S1 + 0x30, (ushort)(0x0 & 0xFFFF));
    // Bit 0x20 subtracts one in the same way, with +0x2E as its latch. This check is skipped on
    // frames where the 0x80 latch is already set.
    L_801958CC:
        c.V0 = 0x80090000;
        c.V0 = a.ReadU16(c.V0 + 0x7498);
        c.V0 = c.V0 & 0x20;
        if (c.V0 == 0) goto L_8019590C;
        c.V0 = a.ReadU16(c.S1 + 0x2E);
        if (c.V0 != 0) goto L_80195914;
        c.V0 = a.ReadU16(c.S1 + 0x56);
        c.V1 = a.ReadU16(c.S1 + 0x2E);
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 | 0x1;
        a.WriteU16(c.S1 + 0x56, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S1 + 0x2E, (ushort)(c.V1 & 0xFFFF));
        goto L_80195914;
    L_8019590C:
        a.WriteU16(c.S1 + 0x2E, (ushort)(0x0 & 0xFFFF));
    // Tail: S2 = +0x2 plus the offset at 0x8007308E. If +0x8 is negative and S2 < 0x68, +0x2
    // becomes 0x68 - offset. If +0x8 is not negative and S2 >= 0x1A1, +0x2 becomes 0x1A0 - offset.
    // For example, offset 0x40 and +0x2 = 0x20 give 0x28.
    L_80195914:
        c.V0 = (u32)(short)a.ReadU16(c.S1 + 0x2);
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x308E);
        c.S2 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S1 + 0x8);
        if ((int)c.V0 >= 0) { c.V0 = (int)c.S2 < 0x1A1 ? 1u : 0u; goto L_80195944; }
        c.V0 = (int)c.S2 < 0x1A1 ? 1u : 0u;
        c.V0 = (int)c.S2 < 0x68 ? 1u : 0u;
        if (c.V0 == 0) { c.V0 = 0x68; goto L_80195954; }
        c.V0 = 0x68;
        c.V0 = c.V0 - c.V1;
        goto L_80195950;
    L_80195944:
        if (c.V0 != 0) { c.V0 = 0x1A0; goto L_80195954; }
        c.V0 = 0x1A0;
        c.V0 = c.V0 - c.V1;
    L_80195950:
        a.WriteU16(c.S1 + 0x2, (ushort)(c.V0 & 0xFFFF));
    // The byte at 0x8018081C + (signed) +0x56, times four, selects an entry at 0x801807E4. Its
    // bytes 0 and 1 go to +0x10 and +0x12, and bytes 2 and 3 to +0x46 and +0x47.
    L_80195954:
        c.V0 = (u32)(short)a.ReadU16(c.S1 + 0x56);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 0x81C);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x7E4;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        // Shifting left 24 and then arithmetically right 24 sign-extends the byte, so 0xF8 is
        // stored as 0xFFF8.
        c.V0 = (c.V0 << 24);
        c.V0 = (u32)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 0x10, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = (c.V0 << 24);
        c.V0 = (u32)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 0x12, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 0x46, (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU8(c.V1 + 0x1);
        a.WriteU8(c.S1 + 0x47, (byte)(c.V0 & 0xFF));
        c.RA = a.ReadU32(c.SP + 0x2C);
        c.S4 = a.ReadU32(c.SP + 0x28);
        c.S3 = a.ReadU32(c.SP + 0x24);
        c.S2 = a.ReadU32(c.SP + 0x20);
        c.S1 = a.ReadU32(c.SP + 0x1C);
        c.S0 = a.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x30;
        return;
    // Reached only through the state 8 jump table; S2 is the entity here. It passes 0x80180418 to
    // BO7_InitializeEntity, sets bit 0x10000 of +0x34 and calls the pointer at 0x80040000 - 0x3848
    // with 4 and 7.
    L_80195C9C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x418;
        c.RA = 0x80195CAC;
        BO7_InitializeEntity(c, m);
        c.A0 = 4;
        c.V0 = a.ReadU32(c.S2 + 0x34);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S2 + 0x34, c.V0);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3848);
        c.A1 = 7;
        c.RA = 0x80195CD4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The 16-bit result is sign-extended. -1 clears +0x2C and exits.
        c.V0 = (c.V0 << 16);
        c.S1 = (u32)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.S1 == c.V0) {
            c.V0 = c.S1 << 1;
            a.WriteU16(c.S2 + 0x2C, (ushort)(0x0 & 0xFFFF));
            goto L_801963C0;
        }
        // S0 = 0x80086FEC + 52 × index, built as 3×, then ×4, +1×, then ×4. Index 2 gives
        // 0x80087054. The index is kept in +0x64, where the drawing code reads it.
        c.V0 = c.S1 << 1;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S2 + 0x34);
        c.V1 = 0x800000;
        a.WriteU32(c.S2 + 0x64, c.S1);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S2 + 0x34, c.V0);
        // The pointer at 0x80040000 - 0x3804 is called on the record, and a zero result releases
        // it.
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3804);
        c.A0 = c.S0;
        c.RA = 0x80195D34;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.S4 = 7;
        if (c.V0 == 0) goto L_80195D6C;
        // Sets +0x7 and +0x32, follows the first word as a link and calls the same pointer on the
        // next record. The code continues only if that link is nonzero.
        c.S3 = 8;
        a.WriteU8(c.S0 + 0x7, (byte)(c.S4 & 0xFF));
        a.WriteU16(c.S0 + 0x32, (ushort)(c.S3 & 0xFFFF));
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3804);
        c.A0 = c.S0;
        c.RA = 0x80195D60;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A1 = 0;
        if (c.S0 != 0) goto L_80195DA0;
    // Release: calls the pointer at 0x80040000 - 0x384C with the index, clears +0x2C and clears
    // bit 0x800000 of +0x34 with the mask 0xFF7FFFFF.
    L_80195D6C:
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x384C);
        c.A0 = c.S1;
        c.RA = 0x80195D7C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = 0xFF7F0000;
        c.V0 = a.ReadU32(c.S2 + 0x34);
        c.V1 = c.V1 | 0xFFFF;
        a.WriteU16(c.S2 + 0x2C, (ushort)(0x0 & 0xFFFF));
        c.V0 = c.V0 & c.V1;
        a.WriteU32(c.S2 + 0x34, c.V0);
        goto L_801963C0;
    // The second record gets the same two values, and the record it links to is stored in +0x7C.
    L_80195DA0:
        c.T2 = 0x110;
        c.T1 = 0x3F;
        c.T0 = 0x10;
        c.A3 = 0xF0;
        c.A2 = 0x40;
        a.WriteU8(c.S0 + 0x7, (byte)(c.S4 & 0xFF));
        a.WriteU16(c.S0 + 0x32, (ushort)(c.S3 & 0xFFFF));
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 3;
        a.WriteU32(c.S2 + 0x7C, c.S0);
        a.WriteU8(c.S0 + 0x7, (byte)(c.V0 & 0xFF));
        a.WriteU8(c.S0 + 0x6, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0x5, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0x4, (byte)(0x0 & 0xFF));
        // Bytes +0x4 to +0x7 are set before the word at +0x4 is read, so V1 is those four bytes,
        // later copied to +0x10. In the same way, the word at +0x1C is copied to +0x28.
        c.V1 = a.ReadU32(c.S0 + 0x4);
        c.V0 = 0x42;
        a.WriteU16(c.S0 + 0x2C, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xB0;
        a.WriteU16(c.S0 + 0x2E, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x22, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xFF;
        a.WriteU8(c.S0 + 0x1C, (byte)(c.V0 & 0xFF));
        a.WriteU8(c.S0 + 0x1E, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0x1D, (byte)(0x0 & 0xFF));
        c.A0 = a.ReadU32(c.S0 + 0x1C);
        c.V0 = 0xF;
        a.WriteU16(c.S0 + 0x20, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x8, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x16, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.S0 + 0xA, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x32, (ushort)(0x0 & 0xFFFF));
        a.WriteU32(c.S0 + 0x10, c.V1);
        a.WriteU32(c.S0 + 0x28, c.A0);
        c.S0 = a.ReadU32(c.S0);
    // Fills four linked records with A1 = 0–3. Odd A1 puts 0x3F in +0x24 and +0xC and 0 in +0x30
    // and +0x18; even A1 swaps them.
    L_80195E20:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = c.A1 & 0x1;
        a.WriteU16(c.S0 + 0x1A, (ushort)(c.T2 & 0xFFFF));
        if (c.V0 == 0) goto L_80195E40;
        a.WriteU8(c.S0 + 0x24, (byte)(c.T1 & 0xFF));
        a.WriteU8(c.S0 + 0xC, (byte)(c.T1 & 0xFF));
        a.WriteU8(c.S0 + 0x30, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0x18, (byte)(0x0 & 0xFF));
        goto L_80195E50;
    L_80195E40:
        a.WriteU8(c.S0 + 0x24, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0xC, (byte)(0x0 & 0xFF));
        a.WriteU8(c.S0 + 0x30, (byte)(c.T1 & 0xFF));
        a.WriteU8(c.S0 + 0x18, (byte)(c.T1 & 0xFF));
    // +0x20 and +0x8 get A1 × 0x40. +0x2C and +0x14 get A2, which is 0x40, 0x80, 0xC0 and then
    // 0x100.
    L_80195E50:
        c.V0 = c.A1 << 6;
        c.V1 = c.A2;
        c.A1 = c.A1 + 1;
        a.WriteU16(c.S0 + 0x20, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x8, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x13;
        a.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        c.V0 = (int)c.A1 < 4 ? 1u : 0u;
        a.WriteU8(c.S0 + 0x19, (byte)(c.T0 & 0xFF));
        a.WriteU8(c.S0 + 0xD, (byte)(c.T0 & 0xFF));
        a.WriteU8(c.S0 + 0x31, (byte)(c.A3 & 0xFF));
        a.WriteU8(c.S0 + 0x25, (byte)(c.A3 & 0xFF));
        a.WriteU16(c.S0 + 0x2C, (ushort)(c.V1 & 0xFFFF));
        a.WriteU16(c.S0 + 0x14, (ushort)(c.V1 & 0xFFFF));
        a.WriteU16(c.S0 + 0x16, (ushort)(c.T0 & 0xFFFF));
        a.WriteU16(c.S0 + 0xA, (ushort)(c.T0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x2E, (ushort)(c.A3 & 0xFFFF));
        a.WriteU16(c.S0 + 0x22, (ushort)(c.A3 & 0xFFFF));
        a.WriteU16(c.S0 + 0x32, (ushort)(0x0 & 0xFFFF));
        c.S0 = a.ReadU32(c.S0);
        c.A2 = c.A2 + 0x40;
        if (c.V0 != 0) goto L_80195E20;
        // Calls the pointer at 0x80040000 - 0x3824 with 0x7C5, then continues into the next block
        // in the same frame.
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x7C5;
        c.RA = 0x80195EC4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    // S1 is the halfword at 0x800733DA plus the offset. (S1 - 0x41) < 0x17F unsigned tests 0x41 <=
    // S1 <= 0x1BF, because smaller values wrap. Inside that range, +0x2C advances and bit 0x1 of
    // 0x80180848 is set.
    L_80195EC4:
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x33DA);
        c.V0 = 0x80070000;
        c.V0 = (u32)(short)a.ReadU16(c.V0 + 0x308E);
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 - 0x41;
        c.V0 = c.V0 < 0x17F ? 1u : 0u;
        if (c.V0 == 0) goto L_80195F0C;
        c.V1 = a.ReadU16(c.S2 + 0x2C);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 0x1;
        c.At = 0x80180000;
        a.WriteU32(c.At + 0x848, c.V0);
        a.WriteU16(c.S2 + 0x2C, (ushort)(c.V1 & 0xFFFF));
    // The multiply-high by 0x58ED2309, the added half difference and the shift by 6 compute
    // counter / 95. Multiplying back by 95 (×3, ×32, minus one) and comparing means 0x7C5 is
    // passed only on multiples of 95. For example, 190 gives 2 × 95.
    L_80195F0C:
        c.V0 = 0x58ED0000;
        c.A0 = 0x80040000;
        c.A0 = a.ReadU32(c.A0 - 0x3668);
        c.V0 = c.V0 | 0x2309;
        product = (u64)c.A0 * (u64)c.V0;
        c.LO = (u32)product;
        c.HI = (u32)(product >> 32);
        c.V1 = c.HI;
        c.V0 = c.A0 - c.V1;
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 >> 6;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 - c.V1;
        if (c.A0 != c.V0) goto L_801961D0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x7C5;
        c.RA = 0x80195F60;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A3 = c.SP + 0x18;
        goto L_801961D4;
    // Makes the same call every 95 frames, then tests 0x81 <= S1 <= 0x17F. Inside that range it
    // calls the pointer at 0x80040000 - 0x37C0 with 0xD and 2, stores 1 and 0x31D at 0x80097928
    // and 0x80097910, sets bit 0x2 and advances.
    L_80195F68:
        c.V0 = 0x58ED0000;
        c.A0 = 0x80040000;
        c.A0 = a.ReadU32(c.A0 - 0x3668);
        c.V0 = c.V0 | 0x2309;
        product = (u64)c.A0 * (u64)c.V0;
        c.LO = (u32)product;
        c.HI = (u32)(product >> 32);
        c.V1 = c.HI;
        c.V0 = c.A0 - c.V1;
        c.V0 = c.V0 >> 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 >> 6;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 - c.V1;
        if (c.A0 != c.V0) goto L_80195FBC;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x7C5;
        c.RA = 0x80195FBC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L_80195FBC:
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x33DA);
        c.V0 = 0x80070000;
        c.V0 = (u32)(short)a.ReadU16(c.V0 + 0x308E);
        c.S1 = c.V1 + c.V0;
        c.V0 = c.S1 - 0x81;
        c.V0 = c.V0 < 0xFF ? 1u : 0u;
        c.A0 = 0xD;
        if (c.V0 == 0) goto L_801961D0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x37C0);
        c.A1 = 2;
        c.RA = 0x80195FF8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = a.ReadU16(c.S2 + 0x2C);
        c.V0 = 1;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7928, c.V0);
        c.V0 = 0x31D;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7910, c.V0);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 0x2;
        c.At = 0x80180000;
        a.WriteU32(c.At + 0x848, c.V0);
        a.WriteU16(c.S2 + 0x2C, (ushort)(c.V1 & 0xFFFF));
        goto L_801961D0;
    // When the pointer at 0x80040000 - 0x3808 returns zero, 0x80097928 is cleared, the word at
    // 0x80097910 is passed to the 0x3824 pointer, and +0x2C advances.
    L_80196034:
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3808);
        c.RA = 0x80196048;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) goto L_80196080;
        c.A0 = 0x80090000;
        c.A0 = a.ReadU32(c.A0 + 0x7910);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7928, 0);
        c.RA = 0x80196070;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2C);
        c.V0 = c.V0 + 1;
        a.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
    // With bit 0x4 set, the 0x37C0 pointer gets 0xD and 1 and the 0x3824 pointer gets 0x90.
    // 0x80097910 becomes 0x319 and the state advances, which can add to the advance above in the
    // same frame.
    L_80196080:
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V0 = c.V0 & 0x4;
        c.A0 = 0xD;
        if (c.V0 == 0) goto L_801961D0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x37C0);
        c.A1 = 1;
        c.RA = 0x801960AC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x90;
        c.RA = 0x801960C0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU16(c.S2 + 0x2C);
        c.V1 = 0x319;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7910, c.V1);
        c.V0 = c.V0 + 1;
        goto L_801961CC;
    // Advances once bit 0x8 of 0x80180848 is set.
    L_801960D8:
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V0 = c.V0 & 0x8;
        if (c.V0 != 0) goto L_801961C4;
        goto L_801961D0;
    // Places a type 0x21 child at 0x100 and 0x80, each minus its offset at 0x8007308E or
    // 0x80073092, with 5 in +0x30. It then sets bit 0x10 and advances.
    L_801960F8:
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x56A8;
        c.A1 = c.A0 + 0x1780;
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x308E);
        c.V0 = 0x100;
        c.S1 = c.V0 - c.V1;
        c.V1 = 0x80070000;
        c.V1 = (u32)(short)a.ReadU16(c.V1 + 0x3092);
        c.V0 = 0x80;
        c.S3 = c.V0 - c.V1;
        c.RA = 0x80196128;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x21;
        if (c.S0 == 0) goto L_80196188;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x80196140;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = 5;
        a.WriteU16(c.S0 + 0x2, (ushort)(c.S1 & 0xFFFF));
        a.WriteU16(c.S0 + 0x6, (ushort)(c.S3 & 0xFFFF));
        a.WriteU16(c.S0 + 0x30, (ushort)(c.V0 & 0xFFFF));
        c.V1 = a.ReadU16(c.S2 + 0x2C);
        c.V0 = 1;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7928, c.V0);
        c.V0 = 0x319;
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7910, c.V0);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 | 0x10;
        c.At = 0x80180000;
        a.WriteU32(c.At + 0x848, c.V0);
        a.WriteU16(c.S2 + 0x2C, (ushort)(c.V1 & 0xFFFF));
    // Whether or not the child was made, a zero from the 0x3808 pointer repeats the restart step
    // above and advances again.
    L_80196188:
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3808);
        c.RA = 0x8019619C;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) goto L_801961D0;
        c.A0 = 0x80090000;
        c.A0 = a.ReadU32(c.A0 + 0x7910);
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        c.At = 0x80090000;
        a.WriteU32(c.At + 0x7928, 0);
        c.RA = 0x801961C4;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    L_801961C4:
        c.V0 = a.ReadU16(c.S2 + 0x2C);
        c.V0 = c.V0 + 1;
    L_801961CC:
        a.WriteU16(c.S2 + 0x2C, (ushort)(c.V0 & 0xFFFF));
    L_801961D0:
        c.A3 = c.SP + 0x18;
    // Drawing for all states of this block recomputes S0 from +0x64.
    L_801961D4:
        c.V1 = a.ReadU32(c.S2 + 0x64);
        // Copies 0x5C bytes from 4 bytes past the pointer at 0x80070000 - 0x3C84 to SP + 0x18:
        // five 16-byte passes, then 12 more bytes.
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C84);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S0 = c.V0 + c.V1;
        c.A2 = c.A0 + 0x4;
        c.T0 = c.A0 + 0x54;
    L_80196200:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.A2);
        c.V1 = a.ReadU32(c.A2 + 0x4);
        c.A0 = a.ReadU32(c.A2 + 0x8);
        c.A1 = a.ReadU32(c.A2 + 0xC);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.A3 + 0x4, c.V1);
        a.WriteU32(c.A3 + 0x8, c.A0);
        a.WriteU32(c.A3 + 0xC, c.A1);
        c.A2 = c.A2 + 0x10;
        c.A3 = c.A3 + 0x10;
        if (c.A2 != c.T0) goto L_80196200;
        c.V0 = a.ReadU32(c.A2);
        c.V1 = a.ReadU32(c.A2 + 0x4);
        c.A0 = a.ReadU32(c.A2 + 0x8);
        a.WriteU32(c.A3, c.V0);
        a.WriteU32(c.A3 + 0x4, c.V1);
        a.WriteU32(c.A3 + 0x8, c.A0);
        // The copy is patched as a libgpu DRAWENV: clip 0, 0x100, 0x7F, 0xFF, moved with unaligned
        // word copies; offset 0, 0x100; isbg 1 with the colour bytes 0.
        c.V0 = 0x1;
        c.V1 = 0x100;
        a.WriteU8(c.SP + 0x30, (byte)(c.V0 & 0xFF));
        c.V0 = 0x7F;
        a.WriteU16(c.SP + 0x14, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xFF;
        a.WriteU8(c.SP + 0x31, (byte)(0x0 & 0xFF));
        a.WriteU8(c.SP + 0x32, (byte)(0x0 & 0xFF));
        a.WriteU8(c.SP + 0x33, (byte)(0x0 & 0xFF));
        a.WriteU16(c.SP + 0x10, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.SP + 0x12, (ushort)(c.V1 & 0xFFFF));
        a.WriteU16(c.SP + 0x16, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadWordLeft(c.V0, c.SP + 0x13);
        c.V0 = a.ReadWordRight(c.V0, c.SP + 0x10);
        c.A0 = a.ReadWordLeft(c.A0, c.SP + 0x17);
        c.A0 = a.ReadWordRight(c.A0, c.SP + 0x14);
        a.WriteWordLeft(c.SP + 0x1B, c.V0);
        a.WriteWordRight(c.SP + 0x18, c.V0);
        a.WriteWordLeft(c.SP + 0x1F, c.A0);
        a.WriteWordRight(c.SP + 0x1C, c.A0);
        a.WriteU16(c.SP + 0x20, (ushort)(0x0 & 0xFFFF));
        a.WriteU16(c.SP + 0x22, (ushort)(c.V1 & 0xFFFF));
        // SetDrawEnv writes to the record's +0x10 word, using the patched copy.
        c.A0 = a.ReadU32(c.S0 + 0x10);
        c.A1 = c.SP + 0x18;
        c.RA = 0x801962B4;
        SoTN_main.SetDrawEnv(c, m);
        c.V0 = 0xE;
        a.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x32, (ushort)(0x0 & 0xFFFF));
        c.S0 = a.ReadU32(c.S0);
        c.V0 = 0x11;
        a.WriteU16(c.S0 + 0x26, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x800;
        a.WriteU16(c.S0 + 0x32, (ushort)(c.V0 & 0xFFFF));
        // +0x1E grows by 0x100 each frame. While bit 0x4 is set, the +0x7C record gets
        // BO7_PrimDecreaseBrightness(4) instead of the pulse.
        c.S0 = a.ReadU32(c.S2 + 0x7C);
        c.V1 = a.ReadU16(c.S2 + 0x1E);
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V1 = c.V1 + 0x100;
        c.V0 = c.V0 & 0x4;
        a.WriteU16(c.S2 + 0x1E, (ushort)(c.V1 & 0xFFFF));
        if (c.V0 == 0) goto L_80196304;
        c.A0 = c.S0;
        c.A1 = 0x4;
        c.RA = 0x80196300;
        BO7_PrimDecreaseBrightness(c, m);
        goto L_80196330;
    // |rcos(+0x1E)| × 128 / 4096 goes into byte +0x1D, so angle 0 gives 4096 and stores 128. With
    // 4096 as a full turn, the pulse repeats every 16 frames.
    L_80196304:
        c.A0 = c.V1 << 16;
        c.A0 = (u32)((int)c.A0 >> 16);
        c.RA = 0x80196314;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 7;
        c.V0 = (u32)((int)c.V0 >> 12);
        if ((int)c.V0 >= 0) goto L_80196320;
        c.V0 = 0u - c.V0;
    L_80196320:
        a.WriteU8(c.S0 + 0x1D, (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU32(c.S0 + 0x1C);
        a.WriteU32(c.S0 + 0x28, c.V0);
    // While bit 0x4 is clear, every fourth frame spawns a type 0x20 child at x 0xA + (r & 0x3F),
    // which is 10 to 73, and y 0xB0. It sets +0x24 to 0x10 and +0x30 to 0.
    L_80196330:
        c.V0 = 0x80180000;
        c.V0 = a.ReadU32(c.V0 + 0x848);
        c.V0 = c.V0 & 0x4;
        if (c.V0 != 0) goto L_801963C0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3668);
        c.V0 = c.V0 & 0x3;
        if (c.V0 != 0) goto L_801963C0;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 0x27A8;
        c.A1 = c.A0 + 0x1780;
        c.RA = 0x80196378;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 0x20;
        if (c.S0 == 0) goto L_801963C0;
        c.A1 = c.S0;
        c.RA = 0x8019638C;
        BO7_CreateEntityFromCurrentEntity(c, m);
        c.RA = 0x80196394;
        Random_bo7(c, m);
        c.V0 = c.V0 & 0x3F;
        c.V0 = c.V0 + 0xA;
        a.WriteU16(c.S0 + 0x2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0xB0;
        a.WriteU16(c.S0 + 0x6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = 0x10;
        a.WriteU16(c.S0 + 0x24, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 0x30, (ushort)(0x0 & 0xFFFF));
    // Reloads the registers from SP + 0x78 to SP + 0x8C and adds 0x90 to SP.
    L_801963C0:
        c.RA = a.ReadU32(c.SP + 0x8C);
        c.S4 = a.ReadU32(c.SP + 0x88);
        c.S3 = a.ReadU32(c.SP + 0x84);
        c.S2 = a.ReadU32(c.SP + 0x80);
        c.S1 = a.ReadU32(c.SP + 0x7C);
        c.S0 = a.ReadU32(c.SP + 0x78);
        c.SP = c.SP + 0x90;
    }
}
