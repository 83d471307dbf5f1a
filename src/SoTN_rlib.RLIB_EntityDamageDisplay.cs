using System.Runtime.CompilerServices;
using System.Numerics;
using System.Net.Http;
using System.IO.Compression;
using System.Text.Json;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
public static partial class SoTN_rlib {

/// <summary>
/// Per-frame update for a damage number entity in A0 (kept in S0). Step 0x2C is 0 for setup (0x2E
/// counts attempts) and 1 for the animation until the timer at 0x84 runs out. Any other step
/// returns at once. The word at 0x30 holds the value in its low 14 bits plus variant bits 0x4000
/// and 0x8000.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_EntityDamageDisplay(CpuContext c, IMemory m) {
    PSMemory ram = (PSMemory) m;
    c.SP = c.SP - 32u;
    ram.WriteU32(c.SP + 16u, c.S0); // sw         $s0, 0x10($sp)
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 28u, c.RA); // sw         $ra, 0x1c($sp)
    ram.WriteU32(c.SP + 24u, c.S2); // sw         $s2, 0x18($sp)
    ram.WriteU32(c.SP + 20u, c.S1); // sw         $s1, 0x14($sp)
    // While the halfword at 0x88 is nonzero, X and Y are reloaded every frame from the words at
    // 0x800733D8 and 0x800733DC. Y has 0x100000 subtracted, which is 16 off the upper halfword
    // read at 0x6.
    c.V0 = ram.ReadU16(c.S0 + 136u); // lhu        $v0, 0x88($s0)
    if (c.V0 == 0u) {
        // nop
        c.V1 = 4293918720u;
    } else {
        // nop

    c.V1 = 4293918720u;
        c.V0 = 2147942400u;
        c.V0 = ram.ReadU32(c.V0 + 13272u); // lw         $v0, 0x33d8($v0)
        ram.WriteU32(c.S0, c.V0); // sw         $v0, 0x0($s0)
        c.V0 = 2147942400u;
        c.V0 = ram.ReadU32(c.V0 + 13276u); // lw         $v0, 0x33dc($v0)
        c.V0 = c.V0 + c.V1;
        ram.WriteU32(c.S0 + 4u, c.V0); // sw         $v0, 0x4($s0)
    }
    c.V1 = ram.ReadU16(c.S0 + 44u); // lhu        $v1, 0x2c($s0)
    if (c.V1 == 0u) {
        // nop
        c.V0 = 1u;
    } else {
        // nop
        c.V0 = 1u;
        // Step 1 enters L7 with V0 = 0xFFFF, which acts as a 16-bit decrement of the timer.
        if (c.V1 == c.V0) {
            c.V0 = 65535u;
            goto L7;
        }
        c.V0 = 65535u;
        goto L13;
    }
    c.V1 = ram.ReadU16(c.S0 + 46u); // lhu        $v1, 0x2e($s0)
    c.V0 = 9u;
    // Substep 9 means nine frames passed without records, so the entity is destroyed instead of
    // trying again.
    if (c.V1 == c.V0) {
        goto L8;
    }
    c.S1 = ram.ReadU16(c.S0 + 48u); // lhu        $s1, 0x30($s0)
    // Setup (InitializeEntity and the digit split) runs only on substep 0. Later substeps go
    // straight to L2 and just repeat the request with the counts already stored.
    if (c.V1 != 0u) {
        c.S2 = c.S0 + 126u;
    } else {
        c.S2 = c.S0 + 126u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1588u;
        c.RA = 2149204292u;
        RLIB_InitializeEntity(c, m);
        c.V1 = c.S1 & 65535u;
        c.V0 = 49152u;
        // When the low 16 bits of 0x30 are exactly 0xC000, no digits are split: only one extra
        // record is counted at 0x7C.
        if (c.V1 == c.V0) {
            ram.WriteU16(c.S0 + 44u, (ushort)0); // sh         $zero, 0x2c($s0)
        } else {
            ram.WriteU16(c.S0 + 44u, (ushort)0); // sh         $zero, 0x2c($s0)
            // 0x10624DD3 is a fixed-point reciprocal of 1000: the high word of value times
            // 0x10624DD3, shifted right 6, is value/1000 across the 14-bit range 0..16383.
            // Example: 1234 gives 1.
            c.V0 = 274857984u;
            c.V0 = c.V0 | 19923u;
            c.A2 = c.S1 & 16383u;
            // Pseudo: (LO, HI) = c.A2 * c.V0;
            ulong mult = (ulong)c.A2 * (ulong)c.V0;
            c.LO = (uint)mult;
            c.HI = (uint)(mult >> 32);
            // nop
            c.V0 = c.HI;
            c.A0 = c.V0 >> 6; // srl        $a0, $v0, 6
            c.A1 = c.A0 & 65535u;
            // Digit counters: 0x7E counts significant digits (S2 points at it) and 0x7C counts the
            // records to request. A zero after the thousands is skipped only while 0x7E is still
            // zero, so 45 yields 0x7E = 2. These counts assume both fields start at zero.
            if (c.A1 == 0u) {
                c.V0 = c.A1 << 5;
            } else {
                c.V0 = c.A1 << 5;
                c.V0 = ram.ReadU16(c.S0 + 124u); // lhu        $v0, 0x7c($s0)
                c.V1 = ram.ReadU16(c.S0 + 126u); // lhu        $v1, 0x7e($s0)
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 + 1u;
                ram.WriteU16(c.S0 + 124u, (ushort)c.V0); // sh         $v0, 0x7c($s0)
                ram.WriteU16(c.S0 + 126u, (ushort)c.V1); // sh         $v1, 0x7e($s0)
                c.V0 = c.A1 << 5;
            }
            // nop

            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 3;
            c.T0 = c.A2 - c.V0;
            // 0x51EB851F with a further shift of 5 gives T0/100, so 234 gives 2.
            c.V1 = 1374355456u;
            c.V1 = c.V1 | 34079u;
            c.V0 = c.T0 & 65535u;
            // Pseudo: (LO, HI) = c.V0 * c.V1;
            ulong mult1 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)mult1;
            c.HI = (uint)(mult1 >> 32);
            // nop

            ram.WriteU8(c.S0 + 128u, (byte)c.A0); // sb         $a0, 0x80($s0)
            c.V0 = c.HI;
            c.A0 = c.V0 >> 5; // srl        $a0, $v0, 5
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u) {
                c.V0 = ram.ReadU16(c.S0 + 126u); // lhu        $v0, 0x7e($s0)
                if (c.V0 == 0u) {
                    c.V1 = c.A0 & 65535u;
                    goto L0;
                }
                c.V1 = c.A0 & 65535u;
            }
            c.V0 = ram.ReadU16(c.S0 + 124u); // lhu        $v0, 0x7c($s0)
            c.V1 = ram.ReadU16(c.S0 + 126u); // lhu        $v1, 0x7e($s0)
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            ram.WriteU16(c.S0 + 124u, (ushort)c.V0); // sh         $v0, 0x7c($s0)
            ram.WriteU16(c.S0 + 126u, (ushort)c.V1); // sh         $v1, 0x7e($s0)
            c.V1 = c.A0 & 65535u;
        L0:;

            // ((h*2 + h)*8 + h)*4 is 100*h, so 234 - 200 leaves 34.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.T0 = c.T0 - c.V0;
            // 0xCCCCCCCD with a shift of 3 gives T0/10, so 34 gives 3. Its times 10 is (t*4 +
            // t)*2, which leaves the units 4 for 0x83.
            c.V1 = 3435921408u;
            c.V1 = c.V1 | 52429u;
            c.V0 = c.T0 & 65535u;
            // Pseudo: (LO, HI) = c.V0 * c.V1;
            ulong mult2 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)mult2;
            c.HI = (uint)(mult2 >> 32);
            // nop

            ram.WriteU8(c.S0 + 129u, (byte)c.A0); // sb         $a0, 0x81($s0)
            c.V0 = c.HI;
            c.A0 = c.V0 >> 3; // srl        $a0, $v0, 3
            c.V0 = c.A0 & 65535u;
            if (c.V0 == 0u) {
                c.V0 = ram.ReadU16(c.S2); // lhu        $v0, 0x0($s2)
                if (c.V0 == 0u) {
                    goto L1;
                }
            }
            c.V0 = ram.ReadU16(c.S0 + 124u); // lhu        $v0, 0x7c($s0)
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 124u, (ushort)c.V0); // sh         $v0, 0x7c($s0)
            c.V0 = ram.ReadU16(c.S2); // lhu        $v0, 0x0($s2)
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S2, (ushort)c.V0); // sh         $v0, 0x0($s2)
        // The units digit is always counted, so a value of 0 still shows one digit.
        L1:;
            c.V0 = ram.ReadU16(c.S0 + 124u); // lhu        $v0, 0x7c($s0)
            c.V1 = c.A0 & 65535u;
            ram.WriteU8(c.S0 + 130u, (byte)c.A0); // sb         $a0, 0x82($s0)
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 124u, (ushort)c.V0); // sh         $v0, 0x7c($s0)
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.T0 = c.T0 - c.V0;
            c.V1 = ram.ReadU16(c.S2); // lhu        $v1, 0x0($s2)
            // Without 0x4000 the count goes to L2 as digits only. With it, one more record is
            // added for the leading symbol.
            c.V0 = c.S1 & 16384u;
            c.V1 = c.V1 + 1u;
            ram.WriteU16(c.S2, (ushort)c.V1); // sh         $v1, 0x0($s2)
            if (c.V0 == 0u) {
                ram.WriteU8(c.S0 + 131u, (byte)c.T0); // sb         $t0, 0x83($s0)
                goto L2;
            }
            ram.WriteU8(c.S0 + 131u, (byte)c.T0); // sb         $t0, 0x83($s0)
        }
        c.V0 = ram.ReadU16(c.S0 + 124u); // lhu        $v0, 0x7c($s0)
        // nop
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 124u, (ushort)c.V0); // sh         $v0, 0x7c($s0)
    }
L2:;
    // Calls the function pointer at 0x8003C7B8 with A0 = 4 and A1 = the record count at 0x7C. Its
    // result, sign-extended from 16 bits, is treated as failure when zero. Otherwise it indexes
    // 52-byte records from 0x80086FEC, each linked to the next by the word at +0.
    c.V0 = 2147745792u;
    c.V0 = ram.ReadU32(c.V0 - 14408u); // lw         $v0, -0x3848($v0)
    c.A1 = ram.ReadU16(c.S0 + 124u); // lhu        $a1, 0x7c($s0)
    c.A0 = 4u;
    c.RA = 2149204684u;
    Dispatcher.Call(c, m, c.V0);
    // nop
    c.V0 = c.V0 << 16;
    c.A0 = (uint) ((int) c.V0 >> 16); // sra        $a0, $v0, 16
    if (c.A0 == 0u) {
        c.V0 = c.A0 << 1;
    } else {
        // index*52 is computed as ((i*2 + i)*4 + i)*4, so index 3 gives 156.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.T2 = 0u;
        c.V0 = ram.ReadU32(c.S0 + 52u); // lw         $v0, 0x34($s0)
        c.V1 = 8388608u;
        // The index is kept at 0x64 so step 1 can rebuild the same record address every frame.
        ram.WriteU32(c.S0 + 100u, c.A0); // sw         $a0, 0x64($s0)
        c.A0 = 4u;
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S0 + 52u, c.V0); // sw         $v0, 0x34($s0)
        c.V1 = ram.ReadU16(c.S2); // lhu        $v1, 0x0($s2)
        c.V0 = ram.ReadU16(c.S2); // lhu        $v0, 0x0($s2)
        // The first digit byte read is 0x80 + (4 - digit count). X offsets start at -2 per digit
        // and step by 4, so two digits start at 0x82 with offsets -4 and 0.
        c.A0 = c.A0 - c.V1;
        c.V0 = c.V0 << 1;
        if (c.A3 == 0u) {
            c.T0 = 0u - c.V0;
        } else {
            c.T0 = 0u - c.V0;
            c.T5 = c.S1 & 49152u;
            c.T1 = 74u;
            c.A2 = 82u;
            c.T3 = 5u;
            c.T4 = 4294967280u;
            c.V1 = c.S1 & 16384u;
            c.V0 = c.T2 & 65535u;
        // T2 marks whether the first record has been handled. With both variant bits (0xC000) or
        // 0x4000 alone, the first record becomes a fixed leading symbol. With neither, the loop
        // jumps to L6 without advancing A3, so the same record is reused for the first digit.
        while (true) {
            Interrupts.Poll(c, m);
            if (c.V0 != 0u) {
                c.V0 = 49152u;
            } else {
                c.V0 = 49152u;
                if (c.T5 != c.V0) {
                    c.T2 = c.T2 + 1u;
                } else {
                    c.T2 = c.T2 + 1u;
                    c.V0 = 67u;
                    // Record fields: 0x10/0x12 are the X/Y offset from the entity and 0x1C/0x1E
                    // the half width and half height. Step 1 turns these into the corners at 0x8,
                    // 0x14, 0x20 and 0x2C. Paired bytes at 0xC/0x24 and 0x18/0x30 take the left
                    // and right columns, and 0xD/0x19 and 0x25/0x31 take the top and bottom rows.
                    ram.WriteU8(c.A3 + 36u, (byte)c.V0); // sb         $v0, 0x24($a3)
                    ram.WriteU8(c.A3 + 12u, (byte)c.V0); // sb         $v0, 0xc($a3)
                    c.V0 = 89u;
                    ram.WriteU8(c.A3 + 48u, (byte)c.V0); // sb         $v0, 0x30($a3)
                    ram.WriteU8(c.A3 + 24u, (byte)c.V0); // sb         $v0, 0x18($a3)
                    c.V0 = 11u;
                    ram.WriteU8(c.A3 + 25u, (byte)c.T1); // sb         $t1, 0x19($a3)
                    ram.WriteU8(c.A3 + 13u, (byte)c.T1); // sb         $t1, 0xd($a3)
                    ram.WriteU8(c.A3 + 49u, (byte)c.A2); // sb         $a2, 0x31($a3)
                    ram.WriteU8(c.A3 + 37u, (byte)c.A2); // sb         $a2, 0x25($a3)
                    // Leading symbol for 0xC000: half size 11 by 5, offset 16 above the entity.
                    ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
                    ram.WriteU16(c.A3 + 30u, (ushort)c.T3); // sh         $t3, 0x1e($a3)
                    ram.WriteU16(c.A3 + 16u, (ushort)0); // sh         $zero, 0x10($a3)
                    ram.WriteU16(c.A3 + 18u, (ushort)c.T4); // sh         $t4, 0x12($a3)
                    goto L5;
                }
                // nop
                if (c.V1 == 0u) {
                    c.V0 = 32u;
                    goto L6;
                }
                c.V0 = 32u;
                ram.WriteU8(c.A3 + 36u, (byte)c.V0); // sb         $v0, 0x24($a3)
                ram.WriteU8(c.A3 + 12u, (byte)c.V0); // sb         $v0, 0xc($a3)
                c.V0 = 66u;
                ram.WriteU8(c.A3 + 48u, (byte)c.V0); // sb         $v0, 0x30($a3)
                ram.WriteU8(c.A3 + 24u, (byte)c.V0); // sb         $v0, 0x18($a3)
                c.V0 = 17u;
                // Leading symbol for 0x4000 alone: half size 17 by 5, offset 24 above.
                ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
                c.V0 = 4294967272u;
                ram.WriteU8(c.A3 + 25u, (byte)c.T1); // sb         $t1, 0x19($a3)
                ram.WriteU8(c.A3 + 13u, (byte)c.T1); // sb         $t1, 0xd($a3)
                ram.WriteU8(c.A3 + 49u, (byte)c.A2); // sb         $a2, 0x31($a3)
                ram.WriteU8(c.A3 + 37u, (byte)c.A2); // sb         $a2, 0x25($a3)
                ram.WriteU16(c.A3 + 30u, (ushort)c.T3); // sh         $t3, 0x1e($a3)
                ram.WriteU16(c.A3 + 16u, (ushort)0); // sh         $zero, 0x10($a3)
                ram.WriteU16(c.A3 + 18u, (ushort)c.V0); // sh         $v0, 0x12($a3)
                goto L5;
            }
            ram.WriteU16(c.A3 + 16u, (ushort)c.T0); // sh         $t0, 0x10($a3)
            // With 0x4000 a digit starts at its final half size of 3 by 5. Without it, a digit
            // starts at 23 by 0 and step 1 narrows and raises it.
            if (c.V1 == 0u) {
                ram.WriteU16(c.A3 + 18u, (ushort)c.T4); // sh         $t4, 0x12($a3)
            } else {
                ram.WriteU16(c.A3 + 18u, (ushort)c.T4); // sh         $t4, 0x12($a3)
                c.V0 = 3u;
                ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
                ram.WriteU16(c.A3 + 30u, (ushort)c.T3); // sh         $t3, 0x1e($a3)
                goto L3;
            }
            c.V0 = 23u;
            ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
            ram.WriteU16(c.A3 + 30u, (ushort)0); // sh         $zero, 0x1e($a3)
        L3:;
            c.V0 = c.A0 & 65535u;
            // nop
            c.V0 = c.S0 + c.V0;
            // nop
            c.V0 = ram.ReadU8(c.V0 + 128u); // lbu        $v0, 0x80($v0)
            // Glyph columns: digit d spans 8d+24 to 8d+30, and 0 sits after 9 at 104 to 110. Digit
            // 3 gives 48 to 54. Rows are 64 to 73 for every digit.
            if (c.V0 == 0u) {
                c.V0 = c.V0 << 3;
            } else {
                c.V0 = c.V0 << 3;
                c.A1 = c.V0 + 24u;
                c.V0 = c.V0 + 30u;
                ram.WriteU8(c.A3 + 36u, (byte)c.A1); // sb         $a1, 0x24($a3)
                ram.WriteU8(c.A3 + 12u, (byte)c.A1); // sb         $a1, 0xc($a3)
                goto L4;
            }
            c.V0 = 104u;
            ram.WriteU8(c.A3 + 36u, (byte)c.V0); // sb         $v0, 0x24($a3)
            ram.WriteU8(c.A3 + 12u, (byte)c.V0); // sb         $v0, 0xc($a3)
            c.V0 = 110u;
        L4:;
            ram.WriteU8(c.A3 + 48u, (byte)c.V0); // sb         $v0, 0x30($a3)
            ram.WriteU8(c.A3 + 24u, (byte)c.V0); // sb         $v0, 0x18($a3)
            c.T0 = c.T0 + 4u;
            c.A0 = c.A0 + 1u;
            c.V0 = 64u;
            ram.WriteU8(c.A3 + 25u, (byte)c.V0); // sb         $v0, 0x19($a3)
            ram.WriteU8(c.A3 + 13u, (byte)c.V0); // sb         $v0, 0xd($a3)
            c.V0 = 73u;
            ram.WriteU8(c.A3 + 49u, (byte)c.V0); // sb         $v0, 0x31($a3)
            ram.WriteU8(c.A3 + 37u, (byte)c.V0); // sb         $v0, 0x25($a3)
        L5:;
            c.V0 = 26u;
            ram.WriteU16(c.A3 + 26u, (ushort)c.V0); // sh         $v0, 0x1a($a3)
            c.V0 = 504u;
            ram.WriteU16(c.A3 + 38u, (ushort)c.V0); // sh         $v0, 0x26($a3)
            c.V0 = 8u;
            ram.WriteU16(c.A3 + 50u, (ushort)c.V0); // sh         $v0, 0x32($a3)
            // Advance along the list. A zero link ends the loop.
            c.A3 = ram.ReadU32(c.A3); // lw         $a3, 0x0($a3)
        L6:;

            // nop
            if (c.A3 == 0u) {
                break;
            }
            c.V0 = c.T2 & 65535u;
        }
            c.V0 = c.T2 & 65535u;
        }
        // On success the substep resets, the timer is set to 64 and the step moves to 1. The
        // shared increment below then leaves the substep at 1.
        c.V0 = ram.ReadU16(c.S0 + 44u); // lhu        $v0, 0x2c($s0)
        c.V1 = 64u;
        ram.WriteU16(c.S0 + 46u, (ushort)0); // sh         $zero, 0x2e($s0)
        ram.WriteU16(c.S0 + 132u, (ushort)c.V1); // sh         $v1, 0x84($s0)
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0); // sh         $v0, 0x2c($s0)
    }
    // Also counts a failed request, so the substep reaches 9 after nine failures and the entity is
    // destroyed on the next frame.
    c.V0 = ram.ReadU16(c.S0 + 46u); // lhu        $v0, 0x2e($s0)
    // nop
    c.V0 = c.V0 + 1u;
    ram.WriteU16(c.S0 + 46u, (ushort)c.V0); // sh         $v0, 0x2e($s0)
    goto L13;
L7:;
    // The timer runs from 64 toward 0, one per frame. The entity is destroyed on the frame it
    // reaches 0, so step 1 draws 63 frames.
    c.V1 = ram.ReadU16(c.S0 + 132u); // lhu        $v1, 0x84($s0)
    // nop
    c.A0 = c.V1 + c.V0;
    c.V0 = c.A0;
    ram.WriteU16(c.S0 + 132u, (ushort)c.V0); // sh         $v0, 0x84($s0)
    c.V0 = c.V0 & 65535u;
    if (c.V0 != 0u) {
        goto L9;
    }
L8:;
    c.A0 = c.S0;
    c.RA = 2149205224u;
    DestroyEntity_rlib(c, m);
    goto L13;
L9:;
    c.V1 = ram.ReadU32(c.S0 + 100u); // lw         $v1, 0x64($s0)
    c.V0 = c.V1 << 1;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.V1;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A3 = c.V0 + c.V1;
    // The table index is bits 15 to 14 of 0x30 (as 0, 2, 4 or 6) plus the timer's low bit, times
    // 2. Each variant therefore alternates frame by frame between two halfwords from 0x80181010.
    // The chosen halfword goes to +0xE of every record.
    c.V1 = ram.ReadU16(c.S0 + 48u); // lhu        $v1, 0x30($s0)
    c.V0 = c.A0 & 1u;
    c.V1 = c.V1 >> 13;
    c.V1 = c.V1 & 6u;
    c.V0 = c.V1 | c.V0;
    c.V0 = c.V0 << 1;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.T0 = ram.ReadU16(c.At + 4112u); // lhu        $t0, 0x1010($at)
    // With 0x4000 clear (0 or 4) the narrowing loop below runs. With it set (2 or 6) the pulse
    // loop runs.
    if (c.V1 == 0u) {
        c.V0 = 4u;
    } else {
        c.V0 = 4u;
        if (c.V1 != c.V0) {
            if (c.A3 != 0u) {
                c.T1 = 65535u;
            // nop
            do {
                Interrupts.Poll(c, m);
                c.V1 = ram.ReadU16(c.S0 + 132u); // lhu        $v1, 0x84($s0)
                // Pulse: timers 63 to 60 grow both half sizes by 1, timers 59 to 56 shrink them
                // back, and later frames leave them alone.
                c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                } else {
                    c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                    c.V0 = ram.ReadU16(c.A3 + 28u); // lhu        $v0, 0x1c($a3)
                    c.V1 = ram.ReadU16(c.A3 + 30u); // lhu        $v1, 0x1e($a3)
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    goto L10;
                }
                // nop
                if (c.V0 != 0u) {
                    goto L11;
                }
                c.V0 = ram.ReadU16(c.A3 + 28u); // lhu        $v0, 0x1c($a3)
                c.V1 = ram.ReadU16(c.A3 + 30u); // lhu        $v1, 0x1e($a3)
                c.V0 = c.V0 + c.T1;
                c.V1 = c.V1 + c.T1;
            L10:;
                ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
                ram.WriteU16(c.A3 + 30u, (ushort)c.V1); // sh         $v1, 0x1e($a3)
            L11:;
                c.V1 = ram.ReadU16(c.S0 + 2u); // lhu        $v1, 0x2($s0)
                c.A2 = ram.ReadU16(c.S0 + 6u); // lhu        $a2, 0x6($s0)
                c.V0 = ram.ReadU16(c.A3 + 16u); // lhu        $v0, 0x10($a3)
                c.A1 = ram.ReadU16(c.A3 + 28u); // lhu        $a1, 0x1c($a3)
                c.A0 = ram.ReadU16(c.A3 + 28u); // lhu        $a0, 0x1c($a3)
                c.V1 = c.V1 + c.V0;
                c.A1 = c.V1 - c.A1;
                c.A0 = c.A0 + c.V1;
                c.V0 = ram.ReadU16(c.A3 + 18u); // lhu        $v0, 0x12($a3)
                c.V1 = ram.ReadU16(c.A3 + 30u); // lhu        $v1, 0x1e($a3)
                ram.WriteU16(c.A3 + 14u, (ushort)c.T0); // sh         $t0, 0xe($a3)
                ram.WriteU16(c.A3 + 32u, (ushort)c.A1); // sh         $a1, 0x20($a3)
                ram.WriteU16(c.A3 + 8u, (ushort)c.A1); // sh         $a1, 0x8($a3)
                ram.WriteU16(c.A3 + 44u, (ushort)c.A0); // sh         $a0, 0x2c($a3)
                ram.WriteU16(c.A3 + 20u, (ushort)c.A0); // sh         $a0, 0x14($a3)
                c.A2 = c.A2 + c.V0;
                c.V0 = ram.ReadU16(c.A3 + 30u); // lhu        $v0, 0x1e($a3)
                c.V1 = c.V1 + c.A2;
                ram.WriteU16(c.A3 + 46u, (ushort)c.V1); // sh         $v1, 0x2e($a3)
                ram.WriteU16(c.A3 + 34u, (ushort)c.V1); // sh         $v1, 0x22($a3)
                c.V0 = c.A2 - c.V0;
                ram.WriteU16(c.A3 + 22u, (ushort)c.V0); // sh         $v0, 0x16($a3)
                ram.WriteU16(c.A3 + 10u, (ushort)c.V0); // sh         $v0, 0xa($a3)
                c.V0 = ram.ReadU16(c.S0 + 132u); // lhu        $v0, 0x84($s0)
                c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                // 0x32 becomes 19 for timer values 5 to 1 and 2 before that.
                if (c.V0 != 0u) {
                    c.V0 = 19u;
                } else {
                    c.V0 = 19u;
                    c.V0 = 2u;
                }
                ram.WriteU16(c.A3 + 50u, (ushort)c.V0); // sh         $v0, 0x32($a3)
                c.A3 = ram.ReadU32(c.A3); // lw         $a3, 0x0($a3)

                // nop
            } while (c.A3 != 0u);
            }
            // On the pulse path a nonzero 0x88 skips the rise. The narrowing path always rises.
            c.V0 = ram.ReadU16(c.S0 + 136u); // lhu        $v0, 0x88($s0)
            if (c.V0 != 0u) {
                goto L13;
            }
            goto L12;
        }
    }
    // nop
    if (c.A3 != 0u) {
        // nop
    do {
        // Narrowing: the half width drops by 1 per frame until 3, and the height grows by 1 until
        // 10.
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU16(c.A3 + 28u); // lhu        $v0, 0x1c($a3)
        c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = ram.ReadU16(c.A3 + 28u); // lhu        $v0, 0x1c($a3)
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.A3 + 28u, (ushort)c.V0); // sh         $v0, 0x1c($a3)
        }
        c.V0 = ram.ReadU16(c.A3 + 30u); // lhu        $v0, 0x1e($a3)
        c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
        // nop
        if (c.V0 != 0u) {
            c.V0 = ram.ReadU16(c.A3 + 30u); // lhu        $v0, 0x1e($a3)
            // nop
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.A3 + 30u, (ushort)c.V0); // sh         $v0, 0x1e($a3)
        }
        // The bottom edge stays at Y + offset + 5 with corners at X - 3 and X + 3. The top edge
        // rises with the height and spreads by the half width, so the shape is a trapezoid until
        // the half width reaches 3.
        c.A1 = ram.ReadU16(c.S0 + 2u); // lhu        $a1, 0x2($s0)
        c.A0 = ram.ReadU16(c.S0 + 6u); // lhu        $a0, 0x6($s0)
        c.V1 = ram.ReadU16(c.A3 + 18u); // lhu        $v1, 0x12($a3)
        c.V0 = ram.ReadU16(c.A3 + 30u); // lhu        $v0, 0x1e($a3)
        c.A2 = ram.ReadU16(c.A3 + 30u); // lhu        $a2, 0x1e($a3)
        ram.WriteU16(c.A3 + 14u, (ushort)c.T0); // sh         $t0, 0xe($a3)
        c.A0 = c.A0 + c.V1;
        c.V0 = c.V0 - 5u;
        c.A0 = c.A0 - c.V0;
        c.A2 = c.A2 + c.A0;
        c.V0 = ram.ReadU16(c.A3 + 16u); // lhu        $v0, 0x10($a3)
        c.V1 = ram.ReadU16(c.A3 + 28u); // lhu        $v1, 0x1c($a3)
        ram.WriteU16(c.A3 + 22u, (ushort)c.A0); // sh         $a0, 0x16($a3)
        ram.WriteU16(c.A3 + 10u, (ushort)c.A0); // sh         $a0, 0xa($a3)
        ram.WriteU16(c.A3 + 46u, (ushort)c.A2); // sh         $a2, 0x2e($a3)
        ram.WriteU16(c.A3 + 34u, (ushort)c.A2); // sh         $a2, 0x22($a3)
        c.A1 = c.A1 + c.V0;
        c.V0 = ram.ReadU16(c.A3 + 28u); // lhu        $v0, 0x1c($a3)
        c.V1 = c.A1 + c.V1;
        ram.WriteU16(c.A3 + 20u, (ushort)c.V1); // sh         $v1, 0x14($a3)
        c.V0 = c.A1 - c.V0;
        ram.WriteU16(c.A3 + 8u, (ushort)c.V0); // sh         $v0, 0x8($a3)
        c.V0 = c.A1 - 3u;
        c.A1 = c.A1 + 3u;
        ram.WriteU16(c.A3 + 32u, (ushort)c.V0); // sh         $v0, 0x20($a3)
        ram.WriteU16(c.A3 + 44u, (ushort)c.A1); // sh         $a1, 0x2c($a3)
        c.V0 = ram.ReadU16(c.S0 + 132u); // lhu        $v0, 0x84($s0)
        c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
        if (c.V0 != 0u) {
            c.V0 = 19u;
        } else {
            c.V0 = 19u;
            c.V0 = 2u;
        }
        ram.WriteU16(c.A3 + 50u, (ushort)c.V0); // sh         $v0, 0x32($a3)
        c.A3 = ram.ReadU32(c.A3); // lw         $a3, 0x0($a3)

        // nop
    } while (c.A3 != 0u);
    }
L12:;
    // Rise: 0x8000 is subtracted from the 32-bit Y, half a unit of the halfword at 0x6 per frame.
    c.V0 = ram.ReadU32(c.S0 + 4u); // lw         $v0, 0x4($s0)
    c.V1 = 4294934528u;
    c.V0 = c.V0 + c.V1;
    ram.WriteU32(c.S0 + 4u, c.V0); // sw         $v0, 0x4($s0)
L13:;
    c.RA = ram.ReadU32(c.SP + 28u); // lw         $ra, 0x1c($sp)
    c.S2 = ram.ReadU32(c.SP + 24u); // lw         $s2, 0x18($sp)
    c.S1 = ram.ReadU32(c.SP + 20u); // lw         $s1, 0x14($sp)
    c.S0 = ram.ReadU32(c.SP + 16u); // lw         $s0, 0x10($sp)
    c.SP = c.SP + 32u;
}

/// <summary>
/// A0 is the target entity and A1 a layout record. Its fields are +0 X, +2 Y, +4 id in bits 0 to 9
/// with a 3-bit field in bits 10 to 12, +6 whose high byte goes to 0x32, and +8 copied to 0x30.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CreateEntityFromLayout(CpuContext c, IMemory m) {
    PSMemory ram = (PSMemory) m;
    c.SP = c.SP - 32u;
    ram.WriteU32(c.SP + 16u, c.S0);                     // sw         $s0, 0x10($sp)
    c.S0 = c.A0;
    ram.WriteU32(c.SP + 20u, c.S1);                     // sw         $s1, 0x14($sp)
    ram.WriteU32(c.SP + 24u, c.RA);                     // sw         $ra, 0x18($sp)
    c.S1 = c.A1;
    c.RA = 2149205868u;
    DestroyEntity_rlib(c, m);
    // The 10-bit id is kept at 0x26 and indexes 32-bit words from 0x8018052C; the chosen word goes
    // to 0x28.
    c.V0 = ram.ReadU16(c.S1 + 4u); // lhu        $v0, 0x4($s1)
    c.V0 = c.V0 & 1023u;
    ram.WriteU16(c.S0 + 38u, (ushort)c.V0); // sh         $v0, 0x26($s0)
    c.V0 = ram.ReadU16(c.S0 + 38u); // lhu        $v0, 0x26($s0)
    // nop
    c.V0 = c.V0 << 2;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = ram.ReadU32(c.At + 1324u); // lw         $v0, 0x52c($at)
    ram.WriteU32(c.S0 + 40u, c.V0); // sw         $v0, 0x28($s0)
    // Layout coordinates are made relative to the halfwords at 0x8007308E and 0x80073092. The Y
    // one is the same origin the vertical range check uses.
    c.V0 = ram.ReadU16(c.S1 + 0u); // lhu        $v0, 0x0($s1)
    c.V1 = 2147942400u;
    c.V1 = ram.ReadU16(c.V1 + 12430u); // lhu        $v1, 0x308e($v1)
    c.V0 = c.V0 - c.V1;
    ram.WriteU16(c.S0 + 2u, (ushort)c.V0); // sh         $v0, 0x2($s0)
    c.V0 = ram.ReadU16(c.S1 + 2u); // lhu        $v0, 0x2($s1)
    c.V1 = 2147942400u;
    c.V1 = ram.ReadU16(c.V1 + 12434u); // lhu        $v1, 0x3092($v1)
    c.V0 = c.V0 - c.V1;
    ram.WriteU16(c.S0 + 6u, (ushort)c.V0); // sh         $v0, 0x6($s0)
    c.V0 = ram.ReadU16(c.S1 + 8u); // lhu        $v0, 0x8($s1)
    ram.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh         $v0, 0x30($s0)
    c.V0 = ram.ReadU16(c.S1 + 6u); // lhu        $v0, 0x6($s1)
    // nop
    c.V0 = c.V0 >> 8; // srl        $v0, $v0, 8
    ram.WriteU16(c.S0 + 50u, (ushort)c.V0); // sh         $v0, 0x32($s0)
    c.V0 = ram.ReadU16(c.S1 + 4u); // lhu        $v0, 0x4($s1)
    c.V0 = c.V0 >> 10; // srl        $v0, $v0, 10
    c.V0 = c.V0 & 7u;
    ram.WriteU16(c.S0 + 104u, (ushort)c.V0); // sh         $v0, 0x68($s0)
    c.RA = ram.ReadU32(c.SP + 24u); // lw         $ra, 0x18($sp)
    c.S1 = ram.ReadU32(c.SP + 20u); // lw         $s1, 0x14($sp)
    c.S0 = ram.ReadU32(c.SP + 16u); // lw         $s0, 0x10($sp)
    c.SP = c.SP + 32u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CreateEntityWhenInVerticalRange(CpuContext c, IMemory m) {
    // When the widescreen prehook returns false the range check is skipped. Otherwise _Impl runs.
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
    RLIB_CreateEntityWhenInVerticalRange_Impl(c, m);
}

/// <summary>
/// Spawns the layout record in A0 only when its signed Y lies between origin Y - 64 (clamped at 0)
/// and origin Y + 288, both ends inclusive. An origin of 40 gives a range of 0 to 328.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CreateEntityWhenInVerticalRange_Impl(CpuContext c, IMemory m) {
    PSMemory ram = (PSMemory) m;
    c.SP = c.SP - 24u;
    c.V1 = 2147942400u;
    c.V1 = ram.ReadU16(c.V1 + 12434u); // lhu        $v1, 0x3092($v1)
    c.A1 = c.A0;
    ram.WriteU32(c.SP + 16u, c.RA);                     // sw         $ra, 0x10($sp)
    c.V0 = c.V1 - 64u;
    c.A0 = c.V0;
    c.V0 = c.V0 << 16;
    if ((int) c.V0 >= 0) {
        c.A2 = c.V1 + 288u;
    } else {
        c.A2 = c.V1 + 288u;
        c.A0 = 0u;
    }
    c.V1 = (uint) (short) ram.ReadU16(c.A1 + 2u); // lh         $v1, 0x2($a1)
    c.V0 = c.A0 << 16;
    c.V0 = (uint) ((int) c.V0 >> 16);
    c.V0 = (uint) ((int) c.V1 < (int) c.V0 ? 1 : 0);
    if (c.V0 != 0u) {
        c.V0 = c.A2 << 16;
    } else {
        c.V0 = c.A2 << 16;
        c.V0 = (uint) ((int) c.V0 >> 16);
        c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
            // The top three bits of +4 choose the mode. 0 spawns only if the slot's id at +0x26 is
            // 0, and 0xA000 spawns over whatever the slot holds. Every other value, 0x8000
            // included, spawns nothing.
            c.V0 = ram.ReadU16(c.A1 + 4u); // lhu        $v0, 0x4($a1)
            c.V1 = c.V0 & 57344u;
            c.V0 = 32768u;
            if (c.V1 == c.V0) {
                c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
                if (c.V0 == 0u) {
                    if (c.V1 != 0u) {
                        goto L2;
                    }
                } else {
                    c.V0 = 40960u;
                    if (c.V1 != c.V0) {
                        goto L2;
                    }
                    goto L0;
                }
                c.V1 = ram.ReadU8(c.A1 + 6u); // lbu        $v1, 0x6($a1)
                // Slot = 0x800762D8 + (byte at +6)*188, with 188 built as ((b*2 + b)*16 - b)*4.
                // Byte 2 gives 376.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 25304u;
                c.A0 = c.V0 + c.V1;
                c.V0 = ram.ReadU16(c.A0 + 38u); // lhu        $v0, 0x26($a0)
                if (c.V0 != 0u) {
                    goto L2;
                }
                goto L1;
            L0:;
                c.V0 = ram.ReadU8(c.A1 + 6u); // lbu        $v0, 0x6($a1)
                // nop
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304u;
                c.A0 = c.A0 + c.V0;
            L1:;
                c.RA = 2149206300u;
                RLIB_CreateEntityFromLayout(c, m);
            }
        }
    }
L2:;
    c.RA = ram.ReadU32(c.SP + 16u); // lw         $ra, 0x10($sp)
    // nop
    c.SP = c.SP + 24u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void RLIB_CreateEntityWhenInHorizontalRange(CpuContext c, IMemory m) {
    // Same prehook pattern as the vertical check.
    if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
    RLIB_CreateEntityWhenInHorizontalRange_Impl(c, m);
}

}

}
