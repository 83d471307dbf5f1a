using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_sel
{

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void MakeMemcardPath_sel(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V0 = 0x66660000; // lui $v0, 0x6666
    c.V0 |= 0x6667; // ori $v0, $v0, 0x6667
    // MULT: $a1 * $v0
    var mult1 = (long)(int)c.A1 * (long)(int)c.V0;
    c.LO = (uint)mult1;
    c.HI = (uint)(mult1 >> 32);
    c.A3 = 0x801B0000; // lui $a3, 0x801b
    c.A3 -= 0x7FCC; // addiu $a3, $a3, -0x7fcc
    // This copies template bytes 0 to 0x12 to A0 with left/right word pairs, so neither address
    // needs word alignment. The copy must finish before the digit adds read +0x10 and +0x11.
    c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A3 + 0x3));
    c.V0 = mem.ReadWordRight(c.V0, (uint)(c.A3 + 0));
    c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.A3 + 0x7));
    c.V1 = mem.ReadWordRight(c.V1, (uint)(c.A3 + 0x4));
    c.A2 = mem.ReadWordLeft(c.A2, (uint)(c.A3 + 0xB));
    c.A2 = mem.ReadWordRight(c.A2, (uint)(c.A3 + 0x8));
    mem.WriteWordLeft((uint)(c.A0 + 0x3), c.V0);
    mem.WriteWordRight((uint)(c.A0 + 0), c.V0);
    mem.WriteWordLeft((uint)(c.A0 + 0x7), c.V1);
    mem.WriteWordRight((uint)(c.A0 + 0x4), c.V1);
    mem.WriteWordLeft((uint)(c.A0 + 0xB), c.A2);
    mem.WriteWordRight((uint)(c.A0 + 0x8), c.A2);
    c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.A3 + 0xf));
    c.V0 = mem.ReadWordRight(c.V0, (uint)(c.A3 + 0xc));
    c.V1 = (uint)(sbyte)mem.ReadU8((uint)(c.A3 + 0x10));
    c.A2 = (uint)(sbyte)mem.ReadU8((uint)(c.A3 + 0x11));
    mem.WriteWordLeft((uint)(c.A0 + 0xf), c.V0);
    mem.WriteWordRight((uint)(c.A0 + 0xc), c.V0);
    mem.WriteU8((uint)(c.A0 + 0x10), (byte)c.V1);
    mem.WriteU8((uint)(c.A0 + 0x11), (byte)c.A2);
    c.V0 = (uint)(sbyte)mem.ReadU8((uint)(c.A3 + 0x12));
    mem.WriteU8((uint)(c.A0 + 0x12), (byte)c.V0);
    c.A2 = (uint)((int)c.A1 >> 31);
    // The tens value is added to the byte copied at +0x10. Each byte moves by one decimal digit
    // only when the slot is 0 to 99. A negative slot adds negative amounts.
    c.V1 = mem.ReadU8((uint)(c.A0 + 0x10));
    c.V0 = c.HI;
    c.V0 = (uint)((int)c.V0 >> 2);
    c.V0 -= c.A2;
    c.V1 += c.V0;
    mem.WriteU8((uint)(c.A0 + 0x10), (byte)c.V1);
    // This builds 10*quotient as ((q<<2)+q)<<1, so slot 37 leaves 37-30 = 7 to add to byte 0x11.
    c.V1 = c.V0 << 2;
    c.V1 += c.V0;
    c.V1 <<= 1;
    c.V0 = mem.ReadU8((uint)(c.A0 + 0x11));
    c.A1 -= c.V1;
    c.V0 += c.A1;
    mem.WriteU8((uint)(c.A0 + 0x11), (byte)c.V0);
}


/// <summary>
/// Returns 1 only when CdSync is nonzero, the last command is not 0x10 or 0x11, and bit 0x10 of the
/// first result byte is set. The same value is stored at -0x3cbc, whose bit 0 gates func_801B99E4.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void StreamDiskIsReady(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 0x20;
    mem.WriteU32(c.SP + 0x18, c.RA);
    c.A0 = 1;
    c.A1 = c.SP + 0x10;
    c.RA = 0x801B9758;
    SoTN_main.CdSync(c, m);
    if (c.V0 != 0) {
        c.RA = 0x801B9768;
        SoTN_main.CdLastCom(c, m);
        c.V0 -= 0x10;
        // The unsigned subtract wraps every other command above 1, so only 0x10 and 0x11 take the
        // CdControlF path directly.
        c.V0 = (uint)(((uint)(c.V0) < 2) ? 1 : 0); // sltiu $v0, $v0, 0x2
        if (c.V0 != 0) {
            c.A0 = 1; // addiu $a0, $zero, 0x1
        } else {
            c.A0 = 1; // addiu $a0, $zero, 0x1
            c.V0 = mem.ReadU8((uint)(c.SP + 0x10));
            c.V0 &= 0x10;
            if (c.V0 != 0) {
                c.V0 = 1; // addiu $v0, $zero, 0x1
                goto L_Ready;
            }
            c.V0 = 1; // addiu $v0, $zero, 0x1
        }
        c.A1 = 0; // addu $a1, $zero, $zero
        c.RA = 0x801B9794;
        // Every not-ready path after a nonzero CdSync sends command 1 with a null parameter
        // pointer and reports 0.
        SoTN_main.CdControlF(c, m);
    }
    c.At = 0x801C0000; // lui $at, 0x801c
    mem.WriteU32((uint)(c.At - 15548), 0); // sw $zero, -0x3cbc($at)
    c.V0 = 0; // addu $v0, $zero, $zero
    goto L_Exit;
L_Ready:
    c.At = 0x801C0000; // lui $at, 0x801c
    mem.WriteU32((uint)(c.At - 15548), c.V0); // sw $v0, -0x3cbc($at)
L_Exit:
    c.RA = mem.ReadU32((uint)(c.SP + 0x18));
    c.SP += 0x20;
}


/// <summary>
/// Makes up to 0x40000 StGetNext attempts. It returns the frame data address, or 0 on timeout after
/// setting +0x34 to 1, which ends the wait in func_801B994C.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void StreamNext(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 0x28;
    mem.WriteU32(c.SP + 0x1c, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 0x18, c.S0);
    c.S0 = 0x40000;
    mem.WriteU32(c.SP + 0x20, c.S2);
    c.S2 = 1; // addiu $s2, $zero, 0x1
    mem.WriteU32(c.SP + 0x24, c.RA);
    c.A0 = c.SP + 0x10;
    while (true) {
        Interrupts.Poll(c, m);
        c.A1 = c.SP + 0x14;
        c.RA = 0x801B97E8;
        SoTN_main.StGetNext(c, m);
        if (c.V0 == 0) {
            c.S0 -= 1;
            goto L_GotFrame;
        }
        c.S0 -= 1;
        if (c.S0 == 0) {
            break;
        }
        c.A0 = c.SP + 0x10; // addiu $a0, $sp, 0x10
    }
    c.A0 = c.SP + 0x10; // addiu $a0, $sp, 0x10
    mem.WriteU32((uint)(c.S1 + 0x34), c.S2);
    c.V0 = 0; // addu $v0, $zero, $zero
    goto L_Exit;
L_GotFrame:
    c.A0 = mem.ReadU32((uint)(c.SP + 0x14));
    c.V1 = 0x801C0000; // lui $v1, 0x801c
    c.V1 = mem.ReadU32((uint)(c.V1 - 12236));
    c.V0 = mem.ReadU32((uint)(c.A0 + 8));
    // Once header word +8 reaches the limit at -0x2fcc, the end flag at -0x2fbc is set to 1.
    // func_801B9C18 clears it.
    c.V0 = (uint)(((uint)(c.V0) < (uint)(c.V1)) ? 1 : 0); // sltu $v0, $v0, $v1
    if (c.V0 != 0) {
        c.V0 = 1; // addiu $v0, $zero, 0x1
    } else {
        c.V0 = 1; // addiu $v0, $zero, 0x1
        c.At = 0x801C0000; // lui $at, 0x801c
        mem.WriteU32((uint)(c.At - 12220), c.V0); // sw $v0, -0x2fbc($at)
    }
    c.V0 = mem.ReadU32((uint)(c.SP + 0x10));
    c.V1 = mem.ReadU16((uint)(c.A0 + 0x12));
    c.A0 = mem.ReadU16((uint)(c.A0 + 0x10));
    c.At = 0x80190000; // lui $at, 0x8019
    mem.WriteU32((uint)(c.At - 19712), c.V1); // sw $v1, -0x4d00($at)
    // Width times 3/2 with an unsigned shift, so 320 gives 480, the value func_801B9B7C stores for
    // mode 1.
    c.V1 = c.A0 << 1;
    c.V1 += c.A0;
    c.A1 = 0x80190000; // lui $a1, 0x8019
    // Height is read back as a halfword of the word just written, so only its low 16 bits reach
    // the fields.
    c.A1 = mem.ReadU16((uint)(c.A1 - 19712));
    c.V1 >>= 1;
    c.At = 0x80190000; // lui $at, 0x8019
    mem.WriteU32((uint)(c.At - 19716), c.A0); // sw $a0, -0x4d04($at)
    mem.WriteU16((uint)(c.S1 + 0x24), (ushort)c.V1);
    mem.WriteU16((uint)(c.S1 + 0x1c), (ushort)c.V1);
    mem.WriteU16((uint)(c.S1 + 0x26), (ushort)c.A1);
    mem.WriteU16((uint)(c.S1 + 0x1e), (ushort)c.A1);
    mem.WriteU16((uint)(c.S1 + 0x32), (ushort)c.A1);
L_Exit:
    c.RA = mem.ReadU32((uint)(c.SP + 0x24));
    c.S2 = mem.ReadU32((uint)(c.SP + 0x20));
    c.S1 = mem.ReadU32((uint)(c.SP + 0x1c));
    c.S0 = mem.ReadU32((uint)(c.SP + 0x18));
    c.SP += 0x28;
}


/// <summary>
/// Calls StreamNext up to 4 times. On a frame it flips +8 between 0 and 1, VLC-decodes into the
/// buffer picked by the new index, bumps the counter at -0x3cc0 and frees the ring slot.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void StreamNextVlc(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 0x20;
    mem.WriteU32(c.SP + 0x14, c.S1);
    c.S1 = c.A0;
    mem.WriteU32(c.SP + 0x10, c.S0);
    c.S0 = 4; // addiu $s0, $zero, 0x4
    mem.WriteU32(c.SP + 0x1c, c.RA);
    mem.WriteU32(c.SP + 0x18, c.S2);
    do {
        Interrupts.Poll(c, m);
        c.A0 = c.S1;
        c.RA = 0x801B98B0;
        StreamNext(c, m);
        c.S2 = c.V0;
        if (c.S2 != 0) {
            c.S0 -= 1;
            goto L_Decode;
        }
        c.S0 -= 1;
    } while (c.S0 != 0);
    goto L_Exit;
L_Decode:
    c.V0 = mem.ReadU32((uint)(c.S1 + 8));
    c.V1 = 0x801C0000; // lui $v1, 0x801c
    c.V1 = mem.ReadU32((uint)(c.V1 - 15552));
    // Any nonzero index becomes 0, so only the pointers at +0 and +4 are ever used.
    c.V0 = (uint)(((uint)(c.V0) < 1) ? 1 : 0); // sltiu $v0, $v0, 0x1
    mem.WriteU32((uint)(c.S1 + 8), c.V0);
    c.V0 <<= 2;
    c.V0 += c.S1;
    c.A1 = mem.ReadU32((uint)(c.V0));
    c.V1 += 1;
    c.At = 0x801C0000; // lui $at, 0x801c
    mem.WriteU32((uint)(c.At - 15552), c.V1); // sw $v1, -0x3cc0($at)
    c.A0 = c.S2;
    c.RA = 0x801B9900;
    DecDCTvlc(c, m);
    c.A0 = c.S2;
    c.RA = 0x801B9908;
    // Freeing must come after DecDCTvlc, which reads the frame from the ring.
    SoTN_main.StFreeRing(c, m);
L_Exit:
    c.RA = mem.ReadU32((uint)(c.SP + 0x1c));
    c.S2 = mem.ReadU32((uint)(c.SP + 0x18));
    c.S1 = mem.ReadU32((uint)(c.SP + 0x14));
    c.S0 = mem.ReadU32((uint)(c.SP + 0x10));
    c.SP += 0x20;
}


[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B9924(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 0x28;
    mem.WriteU32(c.SP + 0x20, c.RA);
    c.A0 = 0; // addu $a0, $zero, $zero
    c.RA = 0x801B992C;
    // The display is masked off before the backbuffer is cleared.
    SoTN_main.SetDispMask(c, m);
    c.RA = 0x801B9934;
    SEL_ClearBackbuffer(c, m);
    c.RA = mem.ReadU32((uint)(c.SP + 0x20));
    c.SP += 0x28;
}


/// <summary>
/// Waits for +0x34 to become nonzero, with a countdown from 0x40000 kept in stack memory and reread
/// each pass. On timeout it sets +0x34 to 1, flips +0x28, and copies that area's origin
/// (+0x18/+0x1a or +0x20/+0x22) into +0x2c/+0x2e.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B994C(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 8;
    c.V1 = mem.ReadU32((uint)(c.A0 + 0x34));
    c.V0 = 0x40000; // lui $v0, 0x4
    mem.WriteU32(c.SP, c.V0);
    if (c.V1 != 0) {
        goto L0x801B99DC; // bnez $v1, 0x801B99DC
    }
    c.A1 = 1; // addiu $a1, $zero, 0x1
L0x801B9998:
    Interrupts.Poll(c, m);
    c.V0 = mem.ReadU32((uint)(c.SP));
    c.V0 -= 1;
    mem.WriteU32(c.SP, c.V0);
    c.V0 = mem.ReadU32((uint)(c.SP));
    if (c.V0 != 0) {
        goto L0x801B99CC; // bnez $v0, 0x801B99CC
    }
    c.V0 = mem.ReadU32((uint)(c.A0 + 0x28));
    mem.WriteU32((uint)(c.A0 + 0x34), c.A1);
    c.V0 = (uint)(((uint)(c.V0) < 1) ? 1 : 0); // sltiu $v0, $v0, 0x1
    mem.WriteU32((uint)(c.A0 + 0x28), c.V0);
    c.V0 <<= 3;
    c.V0 += c.A0;
    c.V1 = mem.ReadU16((uint)(c.V0 + 0x18));
    c.V0 = mem.ReadU32((uint)(c.A0 + 0x28));
    c.V0 <<= 3;
    c.V0 += c.A0;
    mem.WriteU16((uint)(c.A0 + 0x2c), (ushort)c.V1);
    c.V0 = mem.ReadU16((uint)(c.V0 + 0x1a));
    mem.WriteU16((uint)(c.A0 + 0x2e), (ushort)c.V0);
L0x801B99CC:
    c.V0 = mem.ReadU32((uint)(c.A0 + 0x34));
    if (c.V0 == 0) {
        goto L0x801B9998; // beqz $v0, 0x801B9998
    }
L0x801B99DC:
    mem.WriteU32((uint)(c.A0 + 0x34), 0); // sw $zero, 0x34($a0)
    c.SP += 8;
}


/// <summary>
/// Does nothing while bit 0 of the readiness word at -0x3cbc is set. Otherwise it uploads the
/// decoded strip at the rectangle in S0 and moves its x right by the width at S0+4.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B99E4(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V0 = 0x801C0000; // lui $v0, 0x801c
    c.V0 = mem.ReadU32((uint)(c.V0 - 15548));
    c.SP -= 0x28;
    mem.WriteU32(c.SP + 0x20, c.RA);
    mem.WriteU32(c.SP + 0x1c, c.S1);
    c.V0 = c.V0 & 1;
    if (c.V0 != 0) {
        mem.WriteU32(c.SP + 0x18, c.S0);
    } else {
        mem.WriteU32(c.SP + 0x18, c.S0);
        c.V1 = 0x801C0000; // lui $v1, 0x801c
        c.V1 = mem.ReadU32((uint)(c.V1 - 12232));
        c.V0 = 1; // addiu $v0, $zero, 0x1
        if (c.V1 == c.V0) {
            c.V0 = 0x80040000; // lui $v0, 0x8004
            c.V0 = mem.ReadU32((uint)(c.V0 - 14072));
            // StCdInterrupt runs only when the mode word equals 1 and the word at -0x36f8 is
            // nonzero. That word is then cleared so the call is not repeated.
            if (c.V0 != 0) {
                c.RA = 0x801B9A24;
                SoTN_main.StCdInterrupt(c, m);
                c.At = 0x80040000; // lui $at, 0x8004
                mem.WriteU32((uint)(c.At - 14072), 0); // sw $zero, -0x36f8($at)
            }
        }
        c.S0 = 0x801D0000; // lui $s0, 0x801d
        c.S0 += 0x6A78; // addiu $s0, $s0, 0x6a78
        c.V0 = mem.ReadWordLeft(c.V0, (uint)(c.S0 + 0x3));
        c.V0 = mem.ReadWordRight(c.V0, (uint)(c.S0));
        c.V1 = mem.ReadWordLeft(c.V1, (uint)(c.S0 + 0x7));
        c.V1 = mem.ReadWordRight(c.V1, (uint)(c.S0 + 0x4));
        mem.WriteWordLeft((uint)(c.SP + 0x13), c.V0);
        mem.WriteWordRight((uint)(c.SP + 0x10), c.V0);
        mem.WriteWordLeft((uint)(c.SP + 0x17), c.V1);
        mem.WriteWordRight((uint)(c.SP + 0x14), c.V1);
        c.V0 = 0x801D0000; // lui $v0, 0x801d
        c.V0 = mem.ReadU32((uint)(c.V0 + 27232));
        c.S1 = c.S0 - 32;
        c.V0 <<= 2;
        c.V0 += c.S1;
        c.A1 = mem.ReadU32((uint)(c.V0));
        c.A0 = c.S0;
        c.RA = 0x801B9A74;
        SoTN_main.LoadImage(c, m);
        c.V1 = 0x801D0000; // lui $v1, 0x801d
        c.V1 = mem.ReadU32((uint)(c.V1 + 27232));
        c.V0 = mem.ReadU16((uint)(c.S0));
        c.A2 = 0x801D0000; // lui $a2, 0x801d
        c.A2 = mem.ReadU16((uint)(c.A2 + 27260));
        c.A3 = (uint)(((uint)(c.V1) < 1) ? 1 : 0); // sltiu $a3, $v1, 0x1
        c.V0 += c.A2;
        c.At = 0x801D0000; // lui $at, 0x801d
        mem.WriteU32((uint)(c.At + 27232), c.A3);
        mem.WriteU16((uint)(c.S0), (ushort)c.V0);
        c.A1 = 0x801D0000; // lui $a1, 0x801d
        c.A1 = mem.ReadU32((uint)(c.A1 + 27252));
        c.V0 <<= 16;
        c.A0 = c.A1 << 3;
        c.At = 0x801D0000; // lui $at, 0x801d
        c.At += c.A0;
        c.V1 = (uint)((short)mem.ReadU16((uint)(c.At + 27236)));
        c.At = 0x801D0000; // lui $at, 0x801d
        c.At += c.A0;
        c.A0 = (uint)((short)mem.ReadU16((uint)(c.At + 27240)));
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 += c.A0;
        // Strips continue while the sign-extended new x is below the origin x at S1+0xC+8j plus
        // the value at S1+0x10+8j, where j is the word at S1+0x1C.
        c.V0 = (uint)(((int)(c.V0) < (int)(c.V1)) ? 1 : 0); // slt $v0, $v0, $v1
        if (c.V0 == 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V1 = 0x801D0000; // lui $v1, 0x801d
            c.V1 = (uint)((short)mem.ReadU16((uint)(c.V1 + 27262)));
            c.V0 = (uint)((int)c.V0 >> 16);
            // The next strip size is width*height/2, rounded toward zero. A width of 16 and a
            // height of 240 give 1920.
            var mult2 = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            c.V0 = c.A3 << 2;
            c.V0 += c.S1;
            c.A0 = mem.ReadU32((uint)(c.V0));
            c.A1 = c.LO;
            c.V0 = c.A1 >> 31;
            c.A1 += c.V0;
            c.A1 = (uint)((int)c.A1 >> 1);
            c.RA = 0x801B9B08;
            DecDCTout(c, m);
            goto L_Restore;
        }
        // After the last strip, j flips, x and y reset to the other area's origin, and the word at
        // S1+0x28 is set to 1.
        c.V0 = (uint)(((uint)(c.A1) < 1) ? 1 : 0); // sltiu $v0, $a1, 0x1
        c.At = 0x801D0000; // lui $at, 0x801d
        mem.WriteU32((uint)(c.At + 27252), c.V0);
        c.V0 <<= 3;
        c.At = 0x801D0000; // lui $at, 0x801d
        c.At += c.V0;
        c.V1 = mem.ReadU16((uint)(c.At + 27236));
        mem.WriteU16((uint)(c.S0), (ushort)c.V1);
        c.At = 0x801D0000; // lui $at, 0x801d
        c.At += c.V0;
        c.V1 = mem.ReadU16((uint)(c.At + 27238));
        c.V0 = 1; // addiu $v0, $zero, 0x1
        c.At = 0x801D0000; // lui $at, 0x801d
        mem.WriteU32((uint)(c.At + 27264), c.V0);
        c.At = 0x801D0000; // lui $at, 0x801d
        mem.WriteU16((uint)(c.At + 27258), (ushort)c.V1);
    }
L_Restore:
    c.RA = mem.ReadU32((uint)(c.SP + 0x20));
    c.S1 = mem.ReadU32((uint)(c.SP + 0x1c));
    c.S0 = mem.ReadU32((uint)(c.SP + 0x18));
    c.SP += 0x28;
}


/// <summary>
/// Sets up the player struct. It has pointer pairs at +0/+4 and +0xc/+0x10 (0x2D00 apart), zeroes
/// the indices and the +0x34 flag, and sets two area origins from A1, A2, A3 and the fifth argument
/// at the caller's SP+0x10. The first area becomes current.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B9B7C(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.V1 = 0x80130000; // lui $v1, 0x8013
    c.V1 |= 0xC000; // ori $v1, $v1, 0xc000
    c.V0 = 0x80150000; // lui $v0, 0x8015
    c.V0 |= 0xE000; // ori $v0, $v0, 0xe000
    mem.WriteU32((uint)(c.A0 + 4), c.V0);
    c.V0 = 0x801D0000; // lui $v0, 0x801d
    c.V0 += 0x104C; // addiu $v0, $v0, 0x104c
    mem.WriteU32((uint)(c.A0 + 0xc), c.V0);
    c.V0 += 0x2D00; // addiu $v0, $v0, 0x2d00
    mem.WriteU32((uint)(c.A0 + 0), c.V1);
    c.V1 = 1; // addiu $v1, $zero, 0x1
    mem.WriteU32((uint)(c.A0 + 0x8), 0); // sw $zero, 0x8($a0)
    mem.WriteU32((uint)(c.A0 + 0x10), c.V0);
    mem.WriteU32((uint)(c.A0 + 0x14), 0); // sw $zero, 0x14($a0)
    mem.WriteU32((uint)(c.A0 + 0x28), 0); // sw $zero, 0x28($a0)
    mem.WriteU32((uint)(c.A0 + 0x34), 0); // sw $zero, 0x34($a0)
    c.V0 = 0x801C0000; // lui $v0, 0x801c
    c.V0 = mem.ReadU32((uint)(c.V0 - 12232));
    c.T1 = mem.ReadU32((uint)(c.SP + 0x10));
    // A mode word of 1 gives width 480 and 24 at +0x30. Any other value gives 320 and 16. Height
    // is always 240.
    if (c.V0 != c.V1) {
        c.V1 = 320; // addiu $v1, $zero, 0x140
    } else {
        c.V1 = 320; // addiu $v1, $zero, 0x140
        c.V1 = 480; // addiu $v1, $zero, 0x1e0
        c.T0 = 24; // addiu $t0, $zero, 0x18
        goto L0x801B9C14; // b 0x801B9C14
    }
    c.T0 = 16; // addiu $t0, $zero, 0x10
L0x801B9C14:
    c.V0 = 240; // addiu $v0, $zero, 0xf0
    mem.WriteU16((uint)(c.A0 + 0x18), (ushort)c.A1);
    mem.WriteU16((uint)(c.A0 + 0x1a), (ushort)c.A2);
    mem.WriteU16((uint)(c.A0 + 0x1c), (ushort)c.V1);
    mem.WriteU16((uint)(c.A0 + 0x1e), (ushort)c.V0);
    mem.WriteU16((uint)(c.A0 + 0x20), (ushort)c.A3);
    mem.WriteU16((uint)(c.A0 + 0x22), (ushort)c.T1);
    mem.WriteU16((uint)(c.A0 + 0x24), (ushort)c.V1);
    mem.WriteU16((uint)(c.A0 + 0x26), (ushort)c.V0);
    mem.WriteU16((uint)(c.A0 + 0x2c), (ushort)c.A1);
    mem.WriteU16((uint)(c.A0 + 0x2e), (ushort)c.A2);
    mem.WriteU16((uint)(c.A0 + 0x30), (ushort)c.T0);
    mem.WriteU16((uint)(c.A0 + 0x32), (ushort)c.V0);
}


/// <summary>
/// Starts the stream. It clears the end flag, registers A1 as the DecDCTout callback, sets the ring
/// at -0x2fb4 with 40, and calls StSetStream with the mode word, 1, -1, 0 and a stacked 0.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_801B9C18(CpuContext c, IMemory m)
{
    var mem = (PSMemory)m;
    c.SP -= 0x20;
    mem.WriteU32(c.SP + 0x18, c.S0);
    c.S0 = c.A1;
    mem.WriteU32(c.SP + 0x1c, c.RA);
    c.A0 = 0; // addu $a0, $zero, $zero
    c.RA = 0x801B9C20;
    Dispatcher.Call(c, m, 0x801BA460);
    // A1 must move to A0 before S0 is reused as the global base.
    c.A0 = c.S0;
    c.S0 = 0x801C0000; // lui $s0, 0x801c
    c.S0 -= 12220; // addiu $s0, $s0, -0x2fbc
    mem.WriteU32((uint)(c.S0), 0);
    c.RA = 0x801B9C34;
    DecDCToutCallback(c, m);
    c.A0 = c.S0 + 8; // addiu $a0, $s0, 0x8
    c.A1 = 40; // addiu $a1, $zero, 0x28
    c.RA = 0x801B9C40;
    SoTN_main.StSetRing(c, m);
    c.A1 = 1; // addiu $a1, $zero, 0x1
    c.A2 = 0xFFFFFFFF; // addiu $a2, $zero, -0x1
    c.A0 = 0x801C0000; // lui $a0, 0x801c
    c.A0 = mem.ReadU32((uint)(c.A0 - 12232));
    c.A3 = 0; // addu $a3, $zero, $zero
    mem.WriteU32((uint)(c.SP + 0x10), 0); // sw $zero, 0x10($sp)
    c.RA = 0x801B9C5C;
    SoTN_main.StSetStream(c, m);
    c.RA = mem.ReadU32((uint)(c.SP + 0x1c));
    c.S0 = mem.ReadU32((uint)(c.SP + 0x18));
    c.SP += 0x20;
}

}
