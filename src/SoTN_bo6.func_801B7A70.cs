using ZalriVel.Runtime;
#pragma warning disable CS4014

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo6 {

    /// <summary>
    /// Codes 0 to 4 in the low halfword of V0 are dispatched through a jump table. Any other code
    /// runs the inline setup and an indirect call, then handles at most one S1 bit and restores the
    /// saved registers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7A70(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = c.V0 << 16;
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword and
        // drops any high bits. For example, 0x0001FFFF becomes 0xFFFFFFFF (-1) and 0x00010003
        // becomes 3.
        c.V1 = (uint)((int)c.V0 >> 16);
        // The compare is unsigned, so a negative code such as -1 (0xFFFFFFFF) fails it too. Only
        // codes 0 to 4 reach the jump table.
        c.V0 = c.V1 < 5U ? 1U : 0U;
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        }
        else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584U; // lui at, 0x801a
            c.At = c.At + c.V0;
            // The table starts at 0x801A0000 + 0x6C04 = 0x801A6C04 and holds 4-byte entries, so
            // code 3 reads its target from 0x801A6C10.
            c.V0 = a.ReadU32(c.At + 27652U); // lw v0, 27652(at)
            // This is a jump, not a call. The method returns right after it without restoring RA,
            // S0 to S2 or SP, so the jumped-to code must do that work.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jr v0
            return;
        }
        c.A0 = 4294836224U; // lui a0, 0xfffe
        c.V0 = 4294705152U; // lui v0, 0xfffc
        c.At = 2147942400U; // lui at, 0x8007
        a.WriteU32(c.At + 25316U, c.V0); // sw v0, 25316(at)
        // A0 becomes 0xFFFE0000 | 0xC000 = 0xFFFEC000 for func_us_801B9ACC. The store just above
        // uses V0 and AT, so A0 is unaffected.
        c.A0 = c.A0 | 49152U; // ori a0, a0, 0xc000
        // RA is set to the return address a MIPS jal at this point would leave, before control
        // passes to the callee.
        c.RA = 2149284532U;
        func_us_801B9ACC(c, m);
        c.A0 = 2105U; // ori $a0, $zero, 0x839
        c.V1 = 2147745792U; // lui $v1, 0x8004
        c.V1 = a.ReadU32(c.V1 - 14372U); // lw $v1, -0x3824($v1)
        c.V0 = 1U; // ori $v0, $zero, 1
        c.At = 2147942400U; // lui $at, 0x8007
        a.WriteU16(c.At + 25350U, (ushort)c.V0); // sh $v0, 0x6306($at)
        c.V0 = 2149056512U; // lui $v0, 0x8018
        c.V0 = c.V0 + 8732U; // addiu $v0, $v0, 0x221c
        c.At = 2147942400U; // lui $at, 0x8007
        // This stores the address 0x80180000 + 0x221C = 0x8018221C at 0x80076324.
        a.WriteU32(c.At + 25380U, c.V0); // sw $v0, 0x6324($at)
        c.RA = 2149284580U;
        // This is an indirect call through the word read from 0x80040000 - 0x3824 = 0x8003C7DC,
        // with A0 = 0x839. S1 is tested after it returns, so the callee must leave S1 unchanged.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1); // jalr $ra, $v1
        c.S0 = 2149384192U; // lui $s0, 0x801D
        c.S0 = c.S0 + 5720U; // addiu $s0, $s0, 0x1658
        c.V0 = 33126U; // ori $v0, $zero, 0x8166
        // These are the defaults, written before any bit test: 0x8166 at 0x801D1658 and 6 at
        // 0x801D15FC. Each handled bit overwrites both, and the final fallthrough leaves these
        // values in place.
        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
        c.V0 = 6U; // ori $v0, $zero, 6
        c.At = 2149384192U; // lui $at, 0x801D
        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        // S1 bits are tested in a fixed order: 0x8000, then 0x2000, 0x800 and 0x1000. Only the
        // first set bit gets its branch, and any other set bits are ignored.
        c.V0 = c.S1 & 32768U; // andi $v0, $s1, 0x8000
        // A1 is loaded before the test and completed inside the branch, so this branch passes
        // 0x10000 | 8 = 0x10008 first, then 9, then 0x430021.
        c.A1 = 65536U; // lui $a1, 1
        if (c.V0 != 0) {
            c.A1 = c.A1 | 8U; // ori $a1, $a1, 8
            c.A0 = 2147942400U; // lui $a0, 0x8007
            // A0 and A2 are reloaded before every call to 0x801BBDC0 because the callee may
            // overwrite argument registers. The first argument is always the word at 0x80070000 -
            // 0x3C48 = 0x8006C3B8.
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284820U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 9U; // ori $a1, $zero, 9
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284840U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 4390912U; // lui $a1, 0x43
            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284864U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.V0 = 33120U; // ori $v0, $zero, 0x8160
            a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            c.V0 = 16U; // ori $v0, $zero, 0x10
            c.At = 2149384192U; // lui $at, 0x801D
            a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        }
        else {
            c.V0 = c.S1 & 8192U; // andi $v0, $s1, 0x2000
            // A1 is set before the test and is used by the single call in the 0x2000 branch. If
            // the bit is clear, the next test overwrites it.
            c.A1 = 47U; // ori $a1, $zero, 0x2F
            if (c.V0 != 0) {
                c.A0 = 2147942400U; // lui $a0, 0x8007
                c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                c.A2 = 0U; // or $a2, $zero, $zero
                c.RA = 2149284920U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                c.V0 = 12U; // ori $v0, $zero, 0xC
                c.At = 2149384192U; // lui $at, 0x801D
                a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                c.V0 = 33129U; // ori $v0, $zero, 0x8169
                a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            }
            else {
                c.V0 = c.S1 & 2048U; // andi $v0, $s1, 0x800
                c.A1 = 70U; // ori $a1, $zero, 0x46
                if (c.V0 != 0) {
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284972U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.A1 = 5636096U; // lui $a1, 0x56
                    c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284996U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.V0 = 16U; // ori $v0, $zero, 0x10
                    c.At = 2149384192U; // lui $at, 0x801D
                    a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                    c.V0 = 33124U; // ori $v0, $zero, 0x8164
                    a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                }
                else {
                    c.V0 = c.S1 & 4096U; // andi $v0, $s1, 0x1000
                    c.A1 = 71U; // ori $a1, $zero, 0x47
                    if (c.V0 != 0) {
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285048U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.A1 = 5701632U; // lui $a1, 0x57
                        c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285072U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.V0 = 8U; // ori $v0, $zero, 8
                        c.At = 2149384192U; // lui $at, 0x801D
                        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                        c.V0 = 33128U; // ori $v0, $zero, 0x8168
                        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                    }
                    else {
                        // At this point bits 0x8000, 0x2000, 0x800 and 0x1000 are known to be
                        // clear, so only 0x4000 and 0x40 of the 0xF840 mask still matter. The call
                        // below runs only when both are clear.
                        c.V0 = c.S1 & 63552U; // andi $v0, $s1, 0xF840
                        c.A1 = 5439488U; // lui $a1, 0x53
                        if (c.V0 == 0) {
                            c.A0 = 2147942400U; // lui $a0, 0x8007
                            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                            c.A2 = 0U; // or $a2, $zero, $zero
                            c.RA = 2149285128U;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        }
                    }
                }
            }
        }
        // Epilogue: SP must point at a 32-byte frame with RA, S2, S1 and S0 saved at offsets 28,
        // 24, 20 and 16. S1 is restored only after its last use above.
        c.RA = a.ReadU32(c.SP + 28U); // lw $ra, 0x1C($sp)
        c.S2 = a.ReadU32(c.SP + 24U); // lw $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 20U); // lw $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 16U); // lw $s0, 0x10($sp)
        c.SP = c.SP + 32U;
    }
    /// <summary>
    /// This calls the routine whose address is in V0 on entry, then runs the same steps as
    /// func_801B7B98_bo6. It also needs S1 set and the 32-byte frame in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7B90(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        // 0x801B7B98 is the start of func_801B7B98_bo6, the code that follows this call.
        c.RA = 2149284760U;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr $ra, $v0
        c.S0 = 2149384192U; // lui $s0, 0x801D
        c.S0 = c.S0 + 5720U; // addiu $s0, $s0, 0x1658
        c.V0 = 33126U; // ori $v0, $zero, 0x8166
        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
        c.V0 = 6U; // ori $v0, $zero, 6
        c.At = 2149384192U; // lui $at, 0x801D
        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        // The priority order is the same as in func_801B7A70: only the first set bit among 0x8000,
        // 0x2000, 0x800 and 0x1000 is handled.
        c.V0 = c.S1 & 32768U; // andi $v0, $s1, 0x8000
        c.A1 = 65536U; // lui $a1, 1
        if (c.V0 != 0) {
            c.A1 = c.A1 | 8U; // ori $a1, $a1, 8
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284820U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 9U; // ori $a1, $zero, 9
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284840U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 4390912U; // lui $a1, 0x43
            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284864U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.V0 = 33120U; // ori $v0, $zero, 0x8160
            a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            c.V0 = 16U; // ori $v0, $zero, 0x10
            c.At = 2149384192U; // lui $at, 0x801D
            a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        }
        else {
            c.V0 = c.S1 & 8192U; // andi $v0, $s1, 0x2000
            c.A1 = 47U; // ori $a1, $zero, 0x2F
            if (c.V0 != 0) {
                c.A0 = 2147942400U; // lui $a0, 0x8007
                c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                c.A2 = 0U; // or $a2, $zero, $zero
                c.RA = 2149284920U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                c.V0 = 12U; // ori $v0, $zero, 0xC
                c.At = 2149384192U; // lui $at, 0x801D
                a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                c.V0 = 33129U; // ori $v0, $zero, 0x8169
                a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            }
            else {
                c.V0 = c.S1 & 2048U; // andi $v0, $s1, 0x800
                c.A1 = 70U; // ori $a1, $zero, 0x46
                if (c.V0 != 0) {
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284972U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.A1 = 5636096U; // lui $a1, 0x56
                    c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284996U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.V0 = 16U; // ori $v0, $zero, 0x10
                    c.At = 2149384192U; // lui $at, 0x801D
                    a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                    c.V0 = 33124U; // ori $v0, $zero, 0x8164
                    a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                }
                else {
                    c.V0 = c.S1 & 4096U; // andi $v0, $s1, 0x1000
                    c.A1 = 71U; // ori $a1, $zero, 0x47
                    if (c.V0 != 0) {
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285048U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.A1 = 5701632U; // lui $a1, 0x57
                        c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285072U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.V0 = 8U; // ori $v0, $zero, 8
                        c.At = 2149384192U; // lui $at, 0x801D
                        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                        c.V0 = 33128U; // ori $v0, $zero, 0x8168
                        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                    }
                    else {
                        // The earlier tests already cleared the other bits, so this effectively
                        // checks only 0x4000 and 0x40.
                        c.V0 = c.S1 & 63552U; // andi $v0, $s1, 0xF840
                        c.A1 = 5439488U; // lui $a1, 0x53
                        if (c.V0 == 0) {
                            c.A0 = 2147942400U; // lui $a0, 0x8007
                            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                            c.A2 = 0U; // or $a2, $zero, $zero
                            c.RA = 2149285128U;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        }
                    }
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 28U); // lw $ra, 0x1C($sp)
        c.S2 = a.ReadU32(c.SP + 24U); // lw $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 20U); // lw $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 16U); // lw $s0, 0x10($sp)
        c.SP = c.SP + 32U;
    }
    /// <summary>
    /// This writes the default halfwords, handles at most one S1 bit, then restores RA, S2, S1 and
    /// S0. S1 and the 32-byte frame at SP must be set up before entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7B98_bo6(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.S0 = 2149384192U; // lui $s0, 0x801D
        c.S0 = c.S0 + 5720U; // addiu $s0, $s0, 0x1658
        c.V0 = 33126U; // ori $v0, $zero, 0x8166
        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
        c.V0 = 6U; // ori $v0, $zero, 6
        c.At = 2149384192U; // lui $at, 0x801D
        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        // Priority is 0x8000, then 0x2000, 0x800 and 0x1000, and only the first set bit is acted
        // on.
        c.V0 = c.S1 & 32768U; // andi $v0, $s1, 0x8000
        c.A1 = 65536U; // lui $a1, 1
        if (c.V0 != 0) {
            c.A1 = c.A1 | 8U; // ori $a1, $a1, 8
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284820U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 9U; // ori $a1, $zero, 9
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284840U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.A1 = 4390912U; // lui $a1, 0x43
            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
            c.A0 = 2147942400U; // lui $a0, 0x8007
            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
            c.A2 = 0U; // or $a2, $zero, $zero
            c.RA = 2149284864U;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
            c.V0 = 33120U; // ori $v0, $zero, 0x8160
            a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            c.V0 = 16U; // ori $v0, $zero, 0x10
            c.At = 2149384192U; // lui $at, 0x801D
            a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
        }
        else {
            c.V0 = c.S1 & 8192U; // andi $v0, $s1, 0x2000
            c.A1 = 47U; // ori $a1, $zero, 0x2F
            if (c.V0 != 0) {
                c.A0 = 2147942400U; // lui $a0, 0x8007
                c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                c.A2 = 0U; // or $a2, $zero, $zero
                c.RA = 2149284920U;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                c.V0 = 12U; // ori $v0, $zero, 0xC
                c.At = 2149384192U; // lui $at, 0x801D
                a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                c.V0 = 33129U; // ori $v0, $zero, 0x8169
                a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
            }
            else {
                c.V0 = c.S1 & 2048U; // andi $v0, $s1, 0x800
                c.A1 = 70U; // ori $a1, $zero, 0x46
                if (c.V0 != 0) {
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284972U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.A1 = 5636096U; // lui $a1, 0x56
                    c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                    c.A0 = 2147942400U; // lui $a0, 0x8007
                    c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                    c.A2 = 0U; // or $a2, $zero, $zero
                    c.RA = 2149284996U;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                    c.V0 = 16U; // ori $v0, $zero, 0x10
                    c.At = 2149384192U; // lui $at, 0x801D
                    a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                    c.V0 = 33124U; // ori $v0, $zero, 0x8164
                    a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                }
                else {
                    c.V0 = c.S1 & 4096U; // andi $v0, $s1, 0x1000
                    c.A1 = 71U; // ori $a1, $zero, 0x47
                    if (c.V0 != 0) {
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285048U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.A1 = 5701632U; // lui $a1, 0x57
                        c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                        c.A0 = 2147942400U; // lui $a0, 0x8007
                        c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                        c.A2 = 0U; // or $a2, $zero, $zero
                        c.RA = 2149285072U;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        c.V0 = 8U; // ori $v0, $zero, 8
                        c.At = 2149384192U; // lui $at, 0x801D
                        a.WriteU16(c.At + 5628U, (ushort)c.V0); // sh $v0, 0x15FC($at)
                        c.V0 = 33128U; // ori $v0, $zero, 0x8168
                        a.WriteU16(c.S0, (ushort)c.V0); // sh $v0, 0x0($s0)
                    }
                    else {
                        // Only 0x4000 and 0x40 can still be set here, and the call runs only when
                        // both are clear.
                        c.V0 = c.S1 & 63552U; // andi $v0, $s1, 0xF840
                        c.A1 = 5439488U; // lui $a1, 0x53
                        if (c.V0 == 0) {
                            c.A0 = 2147942400U; // lui $a0, 0x8007
                            c.A0 = a.ReadU32(c.A0 - 15432U); // lw $a0, -0x3C48($a0)
                            c.A1 = c.A1 | 33U; // ori $a1, $a1, 0x21
                            c.A2 = 0U; // or $a2, $zero, $zero
                            c.RA = 2149285128U;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301696U); // jal 0x801BBDC0
                        }
                    }
                }
            }
        }
        c.RA = a.ReadU32(c.SP + 28U); // lw $ra, 0x1C($sp)
        c.S2 = a.ReadU32(c.SP + 24U); // lw $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 20U); // lw $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 16U); // lw $s0, 0x10($sp)
        c.SP = c.SP + 32U;
    }
    /// <summary>
    /// This is the shared epilogue alone: it restores RA, S2, S1 and S0 from the 32-byte frame at
    /// SP and pops that frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B7E64(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.RA = a.ReadU32(c.SP + 28U); // lw $ra, 0x1C($sp)
        c.S2 = a.ReadU32(c.SP + 24U); // lw $s2, 0x18($sp)
        c.S1 = a.ReadU32(c.SP + 20U); // lw $s1, 0x14($sp)
        c.S0 = a.ReadU32(c.SP + 16U); // lw $s0, 0x10($sp)
        c.SP = c.SP + 32U;
    }
}
