/*
 * Four entity routines work on records passed by pointer in A0. Each saves RA and the callee-saved
 * registers in a frame cut from SP and restores them on every exit. The first three branch on a
 * step halfword at offset 44: step 0 calls InitializeEntity_no1 with its own table address, and
 * later steps update, animate or draw. func_us_801B8D30 claims a 52-byte element, builds a
 * rotation and translation for the geometry library, then projects four vertices into that element
 * with RotAverage4. func_us_801B9184 works through a record reached via the first word of its
 * argument and returns a status in V0.
 */
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1 {
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_us_801B8D30(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
PSMemory a = (PSMemory)m;
    // Frame layout: saved S0 to S2 and RA sit at 104 to 116, stack arguments for RotAverage4 at 16
    // to 36, and locals at 40 to 100.
    c.SP = c.SP - 120u;
    a.WriteU32(c.SP+112u, c.S2);
    c.S2 = c.A0;
    a.WriteU32(c.SP+116u, c.RA);
    a.WriteU32(c.SP+108u, c.S1);
    a.WriteU32(c.SP+104u, c.S0);
    c.V1 = a.ReadU16(c.S2+44u);
// Step 0 initialises, step 1 tracks position, and any other step goes straight to the drawing code
// at L_801B8E3C.
if (c.V1 == 0u) { c.V0 = 1u; goto L_801B8D50; };
c.V0 = 1u;
if (c.V1 == c.V0) { c.V1 = 8u; goto L_801B8D60; };
c.V1 = 8u;
goto L_801B8E3C;
L_801B8D50:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2408u;
    c.RA = 2149289336u;
    InitializeEntity_no1(c, m);
    c.A0 = 3u;
    a.WriteU16(c.S2+84u, (ushort)0);
    a.WriteU16(c.S2+86u, (ushort)0);
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14408u);
    c.A1 = 1u;
    c.RA = 2149289368u;
    // Calls through the function pointer in a global word with A0=3 and A1=1; the low 16 bits of
    // the result are sign-extended as an element index.
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = 4294967295u;
// An index of -1 means no element was obtained, so the entity is destroyed and nothing is drawn.
if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L_801B8DDC; };
    // Shifts and adds compute index*52: ((2i+i)*4+i)*4. For example, i=2 gives 6, 24, 26 and then
    // 104 bytes into the table.
    c.V0 = c.A0 << 1;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.S1 = c.V0 + c.V1;
    c.V0 = a.ReadU32(c.S2+52u);
    c.V1 = 8388608u;
    // Both the index (offset 100) and the element address (offset 124) are kept, and later steps
    // reload the address from offset 124.
    a.WriteU32(c.S2+100u, c.A0);
    a.WriteU32(c.S2+124u, c.S1);
    c.V0 = c.V0 | c.V1;
    a.WriteU32(c.S2+52u, c.V0);
    c.V0 = 128u;
    // Bytes 4 to 6 are set to 128. The full word at offset 4, including the untouched byte 7, is
    // then copied to offsets 16, 28 and 40, so all four 12-byte groups match.
    a.WriteU8(c.S1+6u, (byte)c.V0);
    a.WriteU8(c.S1+5u, (byte)c.V0);
    a.WriteU8(c.S1+4u, (byte)c.V0);
    c.V1 = a.ReadU32(c.S1+4u);
    c.A0 = a.ReadU32(c.S1+4u);
    c.A1 = a.ReadU32(c.S1+4u);
    c.V0 = 96u;
    a.WriteU16(c.S1+38u, (ushort)c.V0);
    c.V0 = 115u;
    a.WriteU16(c.S1+50u, (ushort)c.V0);
    a.WriteU32(c.S1+16u, c.V1);
    a.WriteU32(c.S1+28u, c.A0);
    a.WriteU32(c.S1+40u, c.A1);
    goto L_801B8E3C;
L_801B8DDC:
    c.A0 = c.S2;
    c.RA = 2149289508u;
    DestroyEntity_no1(c, m);
    goto L_801B8F40;
L_801B8D60:
    c.V0 = a.ReadU16(c.S2+2u);
    c.A0 = 2147942400u;
    c.A0 = a.ReadU16(c.A0 + 13274u);
    c.S1 = a.ReadU32(c.S2+124u);
    c.V0 = c.V0 - c.A0;
    c.V0 = c.V0 - 80u;
    c.V0 = c.V0 << 16;
    // Offset 50 of the element is set to 8 first and is replaced with 115 only when the difference
    // is small.
    a.WriteU16(c.S1+50u, (ushort)c.V1);
    c.V1 = (uint)((int)c.V0 >> 16);
if ((int)c.V1 >= 0) { c.V0 = c.V1; goto L_801B8DB4; };
    c.V0 = c.V1;
    c.V0 = 0u - c.V0;
L_801B8DB4:
    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
if (c.V0 == 0u) { c.V0 = 115u; goto L_801B8DC8; };
    c.V0 = 115u;
    a.WriteU16(c.S1+50u, (ushort)c.V0);
    c.V0 = c.V1 << 6;
    a.WriteU16(c.S2+128u, (ushort)c.V0);
L_801B8DC8:
    goto L_801B8E3C;
L_801B8E3C:
    c.S1 = a.ReadU32(c.S2+124u);
    c.A0 = 512u;
    c.RA = 2149289600u;
    SoTN_main.SetGeomScreen(c, m);
    c.A0 = c.SP+40u;
    c.S0 = c.SP+64u;
    c.A1 = c.S0;
    // The rotation vector at SP+40 is (0, offset-128 halfword, 384), and RotMatrixYXZ fills the
    // matrix at SP+64.
    a.WriteU16(c.SP+40u, (ushort)0);
    c.V1 = a.ReadU16(c.S2+128u);
    c.V0 = 384u;
    a.WriteU16(c.SP+44u, (ushort)c.V0);
    a.WriteU16(c.SP+42u, (ushort)c.V1);
    c.RA = 2149289636u;
    SoTN_main.RotMatrixYXZ(c, m);
    c.A0 = c.S0;
    c.A1 = c.SP+48u;
    c.V0 = 512u;
    // The translation vector (0, 0, 512) at SP+48 is written into the same matrix.
    a.WriteU32(c.SP+48u, 0u);
    a.WriteU32(c.SP+52u, 0u);
    a.WriteU32(c.SP+56u, c.V0);
    c.RA = 2149289664u;
    SoTN_main.TransMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 2149289672u;
    SoTN_main.SetRotMatrix(c, m);
    c.A0 = c.S0;
    c.RA = 2149289680u;
    SoTN_main.SetTransMatrix(c, m);
    // The screen offset is the entity's signed halfwords at offsets 2 and 6.
    c.A0 = (uint)(short)a.ReadU16(c.S2+2u);
    c.A1 = (uint)(short)a.ReadU16(c.S2+6u);
    c.RA = 2149289696u;
    SoTN_main.SetGeomOffset(c, m);
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 5004u;
    c.A1 = 2149056512u;
    c.A1 = c.A1 + 5012u;
    // RotAverage4 reads four input vectors from the table addresses in A0 to A3. Its outputs go to
    // the element at offsets 8, 20, 32 and 44, and to the locals at SP+96 and SP+100. Its return
    // value is ignored.
    c.V0 = c.S1+8u;
    a.WriteU32(c.SP+16u, c.V0);
    c.V0 = c.S1+20u;
    a.WriteU32(c.SP+20u, c.V0);
    c.V0 = c.S1+32u;
    a.WriteU32(c.SP+24u, c.V0);
    c.V0 = c.S1+44u;
    a.WriteU32(c.SP+28u, c.V0);
    c.V0 = c.SP+96u;
    a.WriteU32(c.SP+32u, c.V0);
    c.V0 = c.SP+100u;
    c.A2 = 2149056512u;
    c.A2 = c.A2 + 5020u;
    c.A3 = 2149056512u;
    c.A3 = c.A3 + 5028u;
    a.WriteU32(c.SP+36u, c.V0);
    c.RA = 2149289780u;
    SoTN_main.RotAverage4(c, m);
L_801B8F40:
    c.RA = a.ReadU32(c.SP+116u);
    c.S2 = a.ReadU32(c.SP+112u);
    c.S1 = a.ReadU32(c.SP+108u);
    c.S0 = a.ReadU32(c.SP+104u);
    c.SP = c.SP + 120u;
    return;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_us_801B8F50(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
PSMemory a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP+16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP+20u, c.RA);
    // Step 0 initialises, step 1 waits, step 2 animates, and any other step does nothing.
    c.V1 = a.ReadU16(c.S0+44u);
    c.V0 = 1u;
if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L_801B8FEC; };
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0u) { goto L_801B8F88; };
    c.V0 = 2u;
if (c.V1 == c.V0) { goto L_801B8FF8; };
    goto L_801B9020;
L_801B8F88:
if (c.V1 != 0u) { goto L_801B9020; };
L_801B8F94:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2588u;
    c.RA = 2149289900u;
    InitializeEntity_no1(c, m);
    // The parameter at offset 48 indexes a byte table, and the chosen byte is stored at offset 86.
    c.V0 = a.ReadU16(c.S0+48u);
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V1 = a.ReadU8(c.At+5116u);
    c.V0 = 106u;
    a.WriteU16(c.S0+36u, (ushort)c.V0);
    a.WriteU16(c.S0+86u, (ushort)c.V1);
    goto L_801B9020;
L_801B8FEC:
    c.V0 = 2147745792u;
    // Step 1 advances to step 2 only once a global byte becomes nonzero, and it rechecks that byte
    // on every call.
    c.V0 = a.ReadU8(c.V0 - 16900u);
if (c.V0 == 0u) { goto L_801B9020; };
    c.V0 = a.ReadU16(c.S0+44u);
    c.V0 = c.V0 + 1u;
    a.WriteU16(c.S0+44u, (ushort)c.V0);
    goto L_801B9020;
L_801B8FF8:
    c.V0 = a.ReadU16(c.S0+48u);
    c.V0 = c.V0 << 2;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.A0 = a.ReadU32(c.At+5128u);
    c.A1 = c.S0;
    c.RA = 2149290004u;
    AnimateEntity_no1(c, m);
L_801B9020:
    c.RA = a.ReadU32(c.SP+20u);
    c.S0 = a.ReadU32(c.SP+16u);
    c.SP = c.SP + 24u;
    return;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_us_801B9028(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP+16u, c.S0);
    c.S0 = c.A0;
    a.WriteU32(c.SP+20u, c.RA);
    c.V1 = a.ReadU16(c.S0+44u);
    c.V0 = 1u;
if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L_801B9158; };
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 != 0u) { goto L_801B9060; };
    c.V0 = 2u;
if (c.V1 == c.V0) { goto L_801B9180; };
    goto L_801B9158;
L_801B9060:
if (c.V1 != 0u) { goto L_801B9158; };
L_801B906C:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2636u;
    c.RA = 2149290116u;
    InitializeEntity_no1(c, m);
    // At setup, offset 48 is the parameter. It sets offset 86 to parameter+1 and reads two tables
    // at stride 2, so byte 108 is read from even offsets only.
    c.V0 = a.ReadU16(c.S0+48u);
    c.V1 = a.ReadU16(c.S0+48u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 << 1;
    a.WriteU16(c.S0+86u, (ushort)c.V0);
    c.At = 2149056512u;
    c.At = c.At + c.V1;
    c.A0 = a.ReadU16(c.At+5164u);
    c.V1 = a.ReadU16(c.S0+48u);
    c.V0 = 8u;
    a.WriteU8(c.S0+25u, (byte)c.V0);
    c.V1 = c.V1 << 1;
    a.WriteU16(c.S0+36u, (ushort)c.A0);
    c.At = 2149056512u;
    c.At = c.At + c.V1;
    c.V0 = a.ReadU8(c.At+5184u);
    a.WriteU8(c.S0+108u, (byte)c.V0);
    goto L_801B9158;
L_801B9180:
    c.A1 = (uint)(short)a.ReadU16(c.S0+86u);
    c.A0 = 2149253120u;
    c.A0 = c.A0 + 18228u;
    c.RA = 2149290208u;
    SoTN_main.FntPrint(c, m);
    c.V0 = 2148073472u;
    c.V0 = a.ReadU16(c.V0 + 29848u);
    c.V0 = c.V0 & 128u;
// When bit 128 of the global halfword is set, offset 86 increments only if the flag at offset 48,
// reused here as a latch, is clear. Holding the bit for three calls therefore counts once, and
// clearing the bit resets the latch.
if (c.V0 == 0u) { goto L_801B91DC; };
    c.V0 = a.ReadU16(c.S0+48u);
// With bit 128 set and the latch already set, the method returns without checking bit 32.
if (c.V0 != 0u) { goto L_801B9158; };
    c.V0 = a.ReadU16(c.S0+86u);
    c.V1 = a.ReadU16(c.S0+48u);
    c.V0 = c.V0 + 1u;
    c.V1 = c.V1 | 1u;
    a.WriteU16(c.S0+86u, (ushort)c.V0);
    a.WriteU16(c.S0+48u, (ushort)c.V1);
    goto L_801B9118;
L_801B91DC:
    a.WriteU16(c.S0+48u, (ushort)0);
L_801B9118:
    c.V0 = 2148073472u;
    c.V0 = a.ReadU16(c.V0 + 29848u);
    c.V0 = c.V0 & 32u;
// Bit 32 decrements offset 86 with the same one-shot rule, using offset 46 as its latch.
if (c.V0 == 0u) { goto L_801B9150; };
    c.V0 = a.ReadU16(c.S0+46u);
if (c.V0 != 0u) { goto L_801B9158; };
    c.V0 = a.ReadU16(c.S0+86u);
    c.V1 = a.ReadU16(c.S0+46u);
    c.V0 = c.V0 - 1u;
    c.V1 = c.V1 | 1u;
    a.WriteU16(c.S0+86u, (ushort)c.V0);
    a.WriteU16(c.S0+46u, (ushort)c.V1);
    goto L_801B9158;
L_801B9150:
    a.WriteU16(c.S0+46u, (ushort)0);
    goto L_801B9158;
L_801B9158:
    c.RA = a.ReadU32(c.SP+20u);
    c.S0 = a.ReadU32(c.SP+16u);
    c.SP = c.SP + 24u;
    return;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static void func_us_801B9184(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
    PSMemory a = (PSMemory)m;
    c.SP = c.SP - 24u;
    a.WriteU32(c.SP+16u, c.S0);
    a.WriteU32(c.SP+20u, c.RA);
    c.S0 = c.A0;
    c.RA = 2149290392u;
    // A0 points to a structure whose first word is the record being stepped. The byte at record+36
    // selects the action, and V0 returns 1 only for step 3.
    UnkPrimHelper_no1(c, m);
    c.V0 = a.ReadU32(c.S0);
    c.V1 = a.ReadU8(c.V0+36u);
    c.V0 = 1u;
if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L_801B9218; };
    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
if (c.V0 == 0u) { goto L_801B91C4; };
    c.V0 = 8u;
if (c.V1 == 0u) { goto L_801B92A0; };
    c.V0 = 8u;
    c.V0 = 0u;
    goto L_801B93E4;
L_801B91C4:
    c.V0 = 2u;
if (c.V1 == c.V0) { c.V0 = 3u; goto L_801B9230; };
    c.V0 = 3u;
if (c.V1 == c.V0) { c.V0 = 1u; goto L_801B93E4; };
    c.V0 = 1u;
    c.V0 = 0u;
    goto L_801B93E4;
L_801B92A0:
    a.WriteU16(c.S0+50u, (ushort)c.V0);
    goto L_801B92B8;
L_801B9218:
    c.V1 = a.ReadU32(c.S0);
    c.V0 = 53u;
    a.WriteU16(c.S0+50u, (ushort)c.V0);
    c.V0 = a.ReadU8(c.V1+40u);
    c.V0 = c.V0 << 1;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    // Velocity = -(table[record+40] << 16) / 16, rounded toward zero by adding 15 before the
    // arithmetic shift. For example, a table value of 2 gives -8192.
    c.V0 = (uint)(short)a.ReadU16(c.At+5204u);
    c.V0 = c.V0 << 16;
    c.V0 = 0u - c.V0;
if ((int)c.V0 >= 0) { goto L_801B926C; };
    c.V0 = c.V0 + 15u;
L_801B926C:
    c.V0 = (uint)((int)c.V0 >> 4);
    a.WriteU32(c.V1+12u, c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1+36u);
    c.V0 = c.V0 + 1u;
    a.WriteU8(c.V1+36u, (byte)c.V0);
// Each call in step 2 raises byte 42 by 8 and lowers halfword 24 by 64. For example, a value of
// 256 reaches zero on the fourth call.
L_801B9230:
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1+42u);
    c.V0 = c.V0 + 8u;
    a.WriteU8(c.V1+42u, (byte)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V1+24u);
    c.V0 = c.V0 - 64u;
    a.WriteU16(c.V1+24u, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = (uint)(short)a.ReadU16(c.V1+24u);
if ((int)c.V0 > 0) { goto L_801B9340; };
    // At or below zero, the value is clamped to 0, velocity is cleared, offset 20 is loaded from a
    // second table, and the step moves to 3.
    c.V0 = 0u;
    a.WriteU16(c.V1+24u, (ushort)0);
    c.V0 = a.ReadU32(c.S0);
    a.WriteU32(c.V0+12u, 0u);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1+40u);
    c.V0 = c.V0 << 1;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = a.ReadU16(c.At+5220u);
    a.WriteU16(c.V1+20u, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1+36u);
    c.V0 = c.V0 + 1u;
    a.WriteU8(c.V1+36u, (byte)c.V0);
    c.V0 = 176u;
    a.WriteU16(c.S0+38u, (ushort)c.V0);
    a.WriteU16(c.S0+50u, (ushort)0);
L_801B92B8:
    goto L_801B9340;
L_801B9340:
    c.V0 = 0u;
    goto L_801B93E4;
L_801B93E4:
    c.RA = a.ReadU32(c.SP+20u);
    c.S0 = a.ReadU32(c.SP+16u);
    c.SP = c.SP + 24u;
    return;
}

}
