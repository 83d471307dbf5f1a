/*
 * Runs one step of an entity's attack state machine. The entity address arrives in A0 and is kept
 * in S0, and its state halfword at offset 0x2c picks a handler through a word table at 0x801729dc.
 * The states initialize, home toward the target stored at offset 0xa4, make random indirect calls,
 * wait for an animation result, move along a fixed path, and then decide whether to repeat. Every
 * path that ends normally runs ServantUpdateAnim_tt_003 last and saves its return value in a
 * global that state 4 tests on a later call. Globals near 0x80180000 carry values between states
 * and between calls.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
public static partial class SoTN_tt_003
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateServantBasicAttack(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 - 0x792c); // 0xffff86d4
    // Opens a 0x18-byte stack frame holding the caller's S0 and RA; both are restored just before
    // the final return.
    c.SP -= 0x18;
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = c.A0;
    mem.WriteU32(c.SP + 0x14, c.RA);

        // When the word at 0x801786d4 is nonzero, halfword 0x24 is set to the halfword at
        // 0x800733fc minus 2; otherwise it is left as it was.
        if (c.V0 == 0x0) {
            goto l_80175008;
        }
    c.V0 = 0x80070000;
    c.V0 = mem.ReadU16(c.V0 + 0x33fc); // 0x33fc
    c.V0 = (uint)((int)c.V0 - 2);
    mem.WriteU16(c.S0 + 0x24, (ushort)c.V0);
    l_80175008:
    c.V1 = mem.ReadU16(c.S0 + 0x2c);
    // The state is read as an unsigned halfword, so it is never negative; states 7 and above skip
    // every handler and only run the animation update.
    c.V0 = (uint)((int)c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.V1 << 2);
            goto l_801753d8;
        }
    // Each table entry is 4 bytes, so for example state 3 reads its target from 0x801729e8.
    c.V0 = (uint)((int)c.V1 << 2);
    c.At = 0x80170000;
    c.At = (uint)((int)c.At + (int)c.V0);
    c.V0 = mem.ReadU32(c.At + 0x29dc); // 0x29dc
    uint switchCase_80175024 = c.V0;
    switch (switchCase_80175024) {
        case 0x8017502c: goto l_8017502c;
        case 0x8017503c: goto l_8017503c;
        case 0x80175058: goto l_80175058;
        case 0x80175188: goto l_80175188;
        case 0x8017529c: goto l_8017529c;
        case 0x801752bc: goto l_801752bc;
        case 0x8017532c: goto l_8017532c;
        default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
    }
    l_8017502c:
    c.A0 = c.S0;
    c.RA = 0x80175034;
    ExecuteAbilityInitialize_tt_003(c, m);
        goto l_801753d8;
    l_8017503c:
    c.V0 = mem.ReadU32(c.S0 + 0xa4);
    c.V1 = mem.ReadU16(c.S0 + 0x2c);
    c.V0 = mem.ReadU16(c.V0 + 0x14);
    c.V1 = (uint)((int)c.V1 + 1);
    mem.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x79fc, c.V0); // 0xffff8604
    l_80175058:
    c.A0 = mem.ReadU32(c.S0 + 0xa4);
    c.RA = 0x80175064;
    // State 2 keeps the current target while CheckEntityValid_tt_003 returns nonzero; otherwise it
    // asks FindValidTarget_tt_003 for a new one.
    CheckEntityValid_tt_003(c, m);

        if (c.V0 != 0x0) {
            goto l_80175084;
        }
    c.A0 = c.S0;
    c.RA = 0x80175074;
    FindValidTarget_tt_003(c, m);

        if (c.V0 != 0x0) {
            goto l_80175078;
        }
    // With no target, 0xa4 is cleared and the common exit stores 0xd1 in halfword 0x26 and resets
    // the state to 0.
    mem.WriteU32(c.S0 + 0xa4, c.V0);
    c.V0 = 0xd1;
        goto l_801753d0;
l_80175078:
    mem.WriteU32(c.S0 + 0xa4, c.V0);
l_80175084:
    c.V0 = mem.ReadU32(c.S0 + 0xa4);
    c.V1 = mem.ReadU32(c.V0 + 0x0);
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 - 0x79fc); // 0xffff8604
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a10, c.V1); // 0xffff85f0
        // The aim point is the target's X plus 0x200000 when the flag at 0x80178604 is nonzero,
        // and minus 0x200000 when it is zero.
        if (c.V0 != 0x0) {
            c.V0 = 0x200000;
            goto l_801750a8;
        }
    c.V0 = 0x200000;
    c.V0 = 0xffe00000;
l_801750a8:
    c.A3 = (uint)((int)c.V1 + (int)c.V0);
    c.A2 = 0x70000;
    c.V0 = mem.ReadU32(c.S0 + 0x0);
    c.V1 = mem.ReadU32(c.S0 + 0xa4);
    c.V0 = (uint)((int)c.A3 - (int)c.V0);
    c.A1 = mem.ReadU32(c.V1 + 0x4);
    c.V1 = mem.ReadU32(c.S0 + 0x4);
    // Each velocity is one eighth of the remaining gap, taken with an arithmetic shift. For
    // example, aim X 0x700000 and own X 0x300000 give 0x80000, which moves own X to 0x380000.
    c.V0 = (uint)((int)c.V0 >> 3);
    mem.WriteU32(c.S0 + 0x8, c.V0);
    c.V0 = mem.ReadU32(c.S0 + 0x8);
    c.A0 = mem.ReadU32(c.S0 + 0x8);
    c.V1 = (uint)((int)c.A1 - (int)c.V1);
    c.V1 = (uint)((int)c.V1 >> 3);
    mem.WriteU32(c.S0 + 0xc, c.V1);
    c.V1 = mem.ReadU32(c.S0 + 0x0);
    // Halfword 0x14 becomes 1 when the X velocity is zero or negative and 0 otherwise; state 5
    // uses it to choose a direction.
    c.V0 = (uint)((int)c.V0 < 1 ? 1 : 0);
    mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
    c.V0 = mem.ReadU32(c.S0 + 0x4);
    c.V1 = (uint)((int)c.V1 + (int)c.A0);
    c.A0 = mem.ReadU32(c.S0 + 0xc);
    c.A2 = (uint)((int)c.A2 | (int)0xffff);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a10, c.A3); // 0xffff85f0
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a0c, c.A1); // 0xffff85f4
    mem.WriteU32(c.S0 + 0x0, c.V1);
    c.V1 = mem.ReadU32(c.S0 + 0x0);
    c.V0 = (uint)((int)c.V0 + (int)c.A0);
    // The gaps left after the move are made absolute and stored at 0x801785f8 (X) and 0x801785fc
    // (Y); the aim X and target Y are stored at 0x801785f0 and 0x801785f4.
    c.V1 = (uint)((int)c.A3 - (int)c.V1);

        if ((int)c.V1 >= 0) {
            goto l_80175128;
        }
    c.V1 = 0x0 - c.V1;
l_80175128:
    mem.WriteU32(c.S0 + 0x4, c.V0);
    c.V0 = mem.ReadU32(c.S0 + 0x4);
    c.A2 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a08, c.V1); // 0xffff85f8
    c.A1 = (uint)((int)c.A1 - (int)c.V0);

        if ((int)c.A1 >= 0) {
            goto l_8017514c;
        }
    c.A1 = 0x0 - c.A1;
l_8017514c:
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a04, c.A1); // 0xffff85fc

        // The state stays at 2 while the X gap exceeds 0x7ffff or the Y gap exceeds 0xffff. Once
        // both are within range, the state becomes 3 and 0x14 takes the low halfword of
        // 0x80178604.
        if (c.A2 != 0x0) {
            c.V0 = 0xffff;
            goto l_801753d8;
        }
    c.V0 = 0xffff;
    c.V0 = (uint)((int)c.V0 < (int)c.A1 ? 1 : 0);

        if (c.V0 != 0x0) {
            goto l_801753d8;
        }
    c.V0 = mem.ReadU16(c.S0 + 0x2c);
    c.V1 = 0x80180000;
    c.V1 = mem.ReadU16(c.V1 - 0x79fc); // 0xffff8604
    c.V0 = (uint)((int)c.V0 + 1);
    mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
    mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        goto l_801753d8;
l_80175188:
    c.RA = 0x80175190;
    SoTN_main.rand(c, m);
    // The signed remainder of rand() by 2 is stored at 0x80178608. A remainder of 0 selects frame
    // 3 and then value 0x16; any other remainder selects frame 1 and value 0x15.
    c.V1 = c.V0 >> 31;
    c.V1 = (uint)((int)c.V0 + (int)c.V1);
    c.V1 = (uint)((int)c.V1 >> 1);
    c.V1 = (uint)((int)c.V1 << 1);
    c.V0 = (uint)((int)c.V0 - (int)c.V1);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x79f8, c.V0); // 0xffff8608

        if (c.V0 == 0x0) {
            c.A1 = 0x3;
            goto l_801751b8;
        }
    c.A1 = 0x3;
    c.A1 = 0x1;
l_801751b8:
    c.A0 = c.S0;
    c.RA = 0x801751c0;
    SetAnimationFrame_tt_003(c, m);
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 - 0x79f8); // 0xffff8608

        if (c.V0 == 0x0) {
            c.A1 = 0x16;
            goto l_801751d4;
        }
    c.A1 = 0x16;
    c.A1 = 0x15;
l_801751d4:
    c.A0 = c.S0;
    // The indirect call through the word at 0x8003c874 gets the entity, 0x15 or 0x16, the value 1,
    // and the address 0x80178694, which is the same global that state 6 divides.
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 0x378c); // 0xffffc874
    c.A3 = 0x80180000;
    c.A3 -= 0x796c;
    c.A2 = 0x1;
    c.RA = 0x801751f4;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.RA = 0x801751fc;
    SoTN_main.rand(c, m);
    c.V1 = c.V0;

        // This takes the signed remainder of rand() by 8, adding 7 to negatives so the quotient
        // truncates toward zero. For example, -13 gives (-6>>3)<<3 = -8, leaving a remainder of
        // -5.
        if ((int)c.V1 >= 0) {
            c.V0 = (uint)((int)c.V0 >> 3);
            goto l_80175210;
        }
    c.V0 = (uint)((int)c.V0 >> 3);
    c.V0 = (uint)((int)c.V1 + 0x7);
    c.V0 = (uint)((int)c.V0 >> 3);
l_80175210:
    c.V0 = (uint)((int)c.V0 << 3);
    c.V1 = (uint)((int)c.V1 - (int)c.V0);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x79f8, c.V1); // 0xffff8608
    c.V0 = 0x1;

        // Remainders 0, 1 and 2 load the word at 0x80171d2c, 0x80171d30 or 0x80171d34 and pass it
        // to the call through 0x8003c7dc. Any other remainder, including a negative one, skips
        // that call. In every case the state then advances to 4.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            goto l_8017525c;
        }
    c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);

        if (c.V0 != 0x0) {
            goto l_80175248;
        }
    c.V0 = 0x2;

        if (c.V1 != c.V0) {
            goto l_8017531c;
        }
        goto l_80175268;
l_80175248:

        if (c.V1 != 0x0) {
            goto l_8017531c;
        }
    c.A0 = 0x80170000;
    c.A0 = mem.ReadU32(c.A0 + 0x1d2c); // 0x1d2c
        goto l_80175270;
l_8017525c:
    c.A0 = 0x80170000;
    c.A0 = mem.ReadU32(c.A0 + 0x1d30); // 0x1d30
        goto l_80175270;
l_80175268:
    c.A0 = 0x80170000;
    c.A0 = mem.ReadU32(c.A0 + 0x1d34); // 0x1d34
l_80175270:
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 0x3824); // 0xffffc7dc
    c.RA = 0x80175294;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto l_8017531c;
l_8017529c:
    c.V1 = 0x80180000;
    c.V1 = mem.ReadU32(c.V1 - 0x7a00); // 0xffff8600
    c.V0 = 0xfffffffe;

        if (c.V1 != c.V0) {
            goto l_801753d8;
        }
    c.V0 = mem.ReadU16(c.S0 + 0x2c);
    mem.WriteU16(c.S0 + 0x8c, (ushort)0);
        goto l_80175320;
l_801752bc:
    c.V0 = mem.ReadU16(c.S0 + 0x14);

        if (c.V0 == 0x0) {
            c.V1 = 0xffffe000;
            goto l_801752cc;
        }
    c.V1 = 0xffffe000;
    c.V1 = 0x2000;
l_801752cc:
    mem.WriteU32(c.S0 + 0x8, c.V1);
    c.V1 = mem.ReadU32(c.S0 + 0x0);
    c.A0 = mem.ReadU32(c.S0 + 0x8);
    c.V0 = 0xffffc000;
    mem.WriteU32(c.S0 + 0xc, c.V0);
    c.V0 = mem.ReadU16(c.S0 + 0x8c);
    c.V1 = c.V1 + c.A0;
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.S0 + 0x8c, (ushort)c.V0);
    // The counter is compared as a signed halfword after the increment. Because state 4 reset it,
    // counts 1 through 30 stay in state 5 and the 31st call advances to state 6.
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    mem.WriteU32(c.S0 + 0x0, c.V1);
    c.V1 = mem.ReadU32(c.S0 + 0x4);
    c.A0 = mem.ReadU32(c.S0 + 0xc);
    c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
    c.V1 = c.V1 + c.A0;
    mem.WriteU32(c.S0 + 0x4, c.V1);

        if (c.V0 != 0x0) {
            goto l_801753d8;
        }
l_8017531c:
    c.V0 = mem.ReadU16(c.S0 + 0x2c);
l_80175320:
    c.V0 = c.V0 + 1;
    mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        goto l_801753d8;
l_8017532c:
    c.V0 = 0x80040000;
    c.V0 = mem.ReadU32(c.V0 - 0x38fc); // 0xffffc704
    c.V0 = 0xd1;
        if (mem.ReadU32(0x80040000 - 0x38fc) != 0x0) {
            goto l_801753d0;
        }
    c.A0 = c.S0;
    c.RA = 0x80175348;
    FindValidTarget_tt_003(c, m);

        if (c.V0 != 0x0) {
            goto l_80175350;
        }
    mem.WriteU32(c.S0 + 0xa4, c.V0);
    c.V0 = 0xd1;
        goto l_801753d0;
l_80175350:
    mem.WriteU32(c.S0 + 0xa4, c.V0);
    c.RA = 0x80175360;
    SoTN_main.rand(c, m);
    c.A1 = c.V0;
    // A0 is rand rounded toward zero to a multiple of 256, with negatives biased by 0xff, so A1 -
    // A0 is rand's signed remainder by 256.
    c.A0 = c.A1;

        if ((int)c.A1 >= 0) {
            goto l_80175370;
        }
    c.A0 = c.A1 + 0xff;
l_80175370:
    c.V1 = 0x66660000;
    c.V0 = 0x80180000;
    c.V0 = mem.ReadU32(c.V0 - 0x796c); // 0xffff8694
    c.V1 = c.V1 | 0x6667;
    // Multiplying by 0x66666667, shifting HI right by 2 and subtracting the sign bit divides the
    // value at 0x80178694 by 10, truncated. Times 12, this gives a row offset from 0x801719f0; for
    // example, 37 gives row 3 and offset 36.
    long product = (long)(int)c.V0 * (long)(int)c.V1;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.A0 = (uint)((int)c.A0 >> 8);
    c.A0 = c.A0 << 8;
    c.V0 = (uint)((int)c.V0 >> 31);
    c.V1 = c.HI;
    c.V1 = (uint)((int)c.V1 >> 2);
    c.V1 = c.V1 - c.V0;
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.At = 0x80170000;
    c.At = (uint)((int)c.At + (int)c.V0);
    c.V0 = (uint)(short)mem.ReadU16(c.At + 0x19f0); // 0x19f0
    c.A0 = (uint)((int)c.A1 - (int)c.A0);
    // If the signed halfword in that row is below the random remainder, the attack ends with 0xd3;
    // otherwise the state goes back to 1 to home in again.
    c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
        if (c.V0 != 0x0) {
            c.V0 = 0xd3;
            goto l_801753d0;
        }
    c.V0 = 0xd3;
    c.V0 = 0x1;
    mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
        goto l_801753d8;
l_801753d0:
    mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
    mem.WriteU16(c.S0 + 0x2c, (ushort)0);
l_801753d8:
    c.A1 = 0x80170000;
    c.A1 += 0x1fe8;
    c.A2 = 0x80170000;
    c.A2 += 0x2010;
    c.A0 = c.S0;
    c.RA = 0x801753f0;
    ServantUpdateAnim_tt_003(c, m);
    c.At = 0x80180000;
    mem.WriteU32(c.At - 0x7a00, c.V0); // 0xffff8600
    c.RA = mem.ReadU32(c.SP + 0x14);
    c.S0 = mem.ReadU32(c.SP + 0x10);
    c.SP += 0x18;
            return;
    }

}
}
